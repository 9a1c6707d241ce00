/*
 * Records when the user last pressed a key or used the mouse. A form passes each window message to
 * LastCtrlTime, which for the listed keyboard and mouse message codes calls UpdateLastCtrlTime to
 * store the current time and clear TimeOutCounter. Setting OperateTimeOutEnable also clears
 * TimeOutCounter, so turning the check on or off starts the count from zero. LastOperateTime stays
 * at DateTime's default value until the first update.
 */
using System;
using System.Windows.Forms;

namespace TS_500PC.SoundLogic
{
    /// <summary>
    /// 無操作チェック
    /// </summary>
    public static class CLastOperateCheck
    {
        // 変数定義
        public const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// Standard Win32 keyboard message codes; the system variants cover keys pressed together
        /// with Alt.
        /// </summary>
        public const int WM_KEYUP = 0x101;
        public const int WM_SYSKEYDOWN = 0x104;
        public const int WM_SYSKEYUP = 0x105;

        /// <summary>
        /// These two are mouse_event flags rather than window message codes, and LastCtrlTime does
        /// not test them.
        /// </summary>
        public const int MOUSEEVENTF_LEFTDOWN = 0x0002; //  左ボタンスクリーン座標 ﾎﾞﾀﾝの状態をダウンにする
        public const int MOUSEEVENTF_LEFTUP = 0x0004; //  左ボタンスクリーン座標 ﾎﾞﾀﾝの状態をアップにする
        /// <summary>
        /// Decimal 512 to 526 are the consecutive mouse message codes 0x200 to 0x20E, all of which
        /// LastCtrlTime treats as activity.
        /// </summary>
        public const int WM_MOUSEMOVE = 512;           // ※マウスが動いた
        public const int WM_LBUTTONDOWN = 513;         // ※マウスの左ボタンが押された
        public const int WM_LBUTTONUP = 514;           // ※マウスの左ボタンが離された
        public const int WM_LBUTTONDBLCLK = 515;       // ※マウスの左ボタンをダブルクリックした
        public const int WM_RBUTTONDOWN = 516;         // ※マウスの右ボタンが押された
        public const int WM_RBUTTONUP = 517;           // ※マウスの右ボタンが離された
        public const int WM_RBUTTONDBLCLK = 518;       // ※マウスの右ボタンをダブルクリックした
        public const int WM_MBUTTONDOWN = 519;         // ※マウスの中ボタンが押された
        public const int WM_MBUTTONUP = 520;           // ※マウスの中ボタンが離された
        public const int WM_MBUTTONDBLCLK = 521;       // ※マウスの中ボタンをダブルクリックした
        public const int WM_MOUSEWHEEL = 522;          // ※マウスホイールが回転した
        public const int WM_XBUTTONDOWN = 523;         // ※マウスの拡張ボタンかボタンが押された
        public const int WM_XBUTTONUP = 524;           // ※マウスの拡張ボタンかボタンが離された
        public const int WM_XBUTTONDBLCLK = 525;       // ※マウスの拡張ボタンかボタンをダブルクリックした
        public const int WM_MOUSEHWHEEL = 526;         // ※マウスホイールが左回転（=-）した

        // Windowsメッセージ
        public const int WM_COMMAND = 273;             // ボタンのクリックやキーボードのショートカット

        // 時間定義
        public const int OperateTimeOut = 10 * 60;     // タイムアウト時間

        // 現在値
        public static DateTime LastOperateTime;          // 最終操作時間
        /// <summary>
        /// Public and shared; it is only ever set back to 0 in this class, by UpdateLastCtrlTime
        /// and by the OperateTimeOutEnable setter.
        /// </summary>
        public static int TimeOutCounter = 0;

        // 有効フラグ
        private static bool _OperateTimeOutEnable = true;      // 無操作チェック有効
        /// <summary>
        /// The setter clears TimeOutCounter before storing the value, whether the check is being
        /// turned on or off.
        /// </summary>
        public static bool OperateTimeOutEnable
        {
            set
            {
                TimeOutCounter = 0;
                _OperateTimeOutEnable = value;
            }
            get { return _OperateTimeOutEnable; }
        }

        // ***********************************************************************
        // 最終操作時間を更新（WndProcに記述）
        public static void LastCtrlTime(Message m)
        {
            // Keyboard and mouse codes both lead to the same update; every other message,
            // WM_COMMAND included, leaves the stored time unchanged.
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                case WM_KEYUP:
                case WM_SYSKEYDOWN:
                case WM_SYSKEYUP:

                    // キーボードが押された
                    CLastOperateCheck.UpdateLastCtrlTime();
                    break;

                case WM_MOUSEMOVE:
                case WM_LBUTTONDOWN:
                case WM_LBUTTONUP:
                case WM_LBUTTONDBLCLK:
                case WM_RBUTTONDOWN:
                case WM_RBUTTONUP:
                case WM_RBUTTONDBLCLK:
                case WM_MBUTTONDOWN:
                case WM_MBUTTONUP:
                case WM_MBUTTONDBLCLK:
                case WM_MOUSEWHEEL:
                case WM_XBUTTONDOWN:
                case WM_XBUTTONUP:
                case WM_XBUTTONDBLCLK:
                case WM_MOUSEHWHEEL:

                    // マウスが動いた
                    CLastOperateCheck.UpdateLastCtrlTime();
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Public so code can mark activity directly; DateTime.Now records local time, and clearing
        /// TimeOutCounter restarts the idle count from zero.
        /// </summary>
        public static void UpdateLastCtrlTime()
        {
            LastOperateTime = DateTime.Now;
            TimeOutCounter = 0;
        }
    }
}
