/*
 * Dialog that reads the device's response/timer setting over TCP, shows it, and sends back a new
 * combination chosen with two pairs of radio buttons. On load it starts a worker thread running
 * GetSetting and shows a modal wait message; the worker connects, locks the device screen, reads
 * the status and then closes the wait message. A once-a-second timer sends a keep-alive every 30
 * ticks and closes the form after 600 ticks. The UI thread, the worker thread and the timer share
 * one connection, and _TcpSending with WaitTcpSend keeps their sends apart. _MachineLock records
 * that the device screen is locked, and FormClosing unlocks it only while the flag is true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TS_500PC.Base;
using TS_500PC.Logic;
using System.Threading;
using System.Timers;

namespace TS_500PC
{
    public partial class frmTimerSet : frmWinProcBase
    {
        /// <summary>
        /// Set by GetSetting from the status byte; the move-up button is enabled only when this and
        /// _TimerMode are both true.
        /// </summary>
        private bool _ResponseMode;
        /// <summary>
        /// Set only for status codes 1 to 4; codes 5 to 8 leave it at its last value, which is
        /// false unless an earlier code set it.
        /// </summary>
        private bool _TimerMode;
        /// <summary>
        /// Written for status codes 5 to 8 together with the lblEmer text.
        /// </summary>
        private bool _EmerMode;

        /// <summary>
        /// 装置ロックフラグ
        /// </summary>
        private bool _MachineLock;

        /// <summary>
        /// TCPロジック
        /// </summary>
        private CTcpLogic _TcpLogic;

        /// <summary>
        /// tcp送信フラグ
        /// </summary>
        private bool _TcpSending = false;

        /// <summary>
        /// タイマーフラグ初期化
        /// </summary>
        private System.Timers.Timer _Timer = new System.Timers.Timer();

        /// <summary>
        /// 送信時間フラグ
        /// </summary>
        private int _Cnt = 0;

        /// <summary>
        /// 作業メッセージ
        /// </summary>
        private frmProcessingMessage _printMessage = new frmProcessingMessage();

        /// <summary>
        /// 装置モード
        /// </summary>
        private ActionMode _MachineMode;

        #region 各種メソッド

        /// <summary>
        /// 装置名称セット
        /// </summary>
        /// <param name="LpClassName"> LpClassName </param>
        /// <param name="lpWindowName"> lpWindowName </param>
        /// <returns> IntPtr </returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string LpClassName, string lpWindowName);

        /// <summary>
        /// 装置にメッセージ送信
        /// </summary>
        /// <param name="hwnd"> ウィンドウハンドル </param>
        /// <param name="msg"> メッセージ </param>
        /// <param name="wParam"> wParam </param>
        /// <param name="lParam"> lParam </param>
        /// <returns> int </returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern int SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

        #endregion 各種メソッド

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmTimerSet()
        {
            // All three buttons stay disabled until GetSetting has read the device status; a
            // failed read closes the form before they are ever enabled.
            InitializeComponent();
            // Enabled later only when both the response and the timer are set, by GetSetting or by
            // a successful send.
            this.btnMovingSet.Enabled = false;
            this.btnOk.Enabled = false;
            this.btnReturn.Enabled = false;
        }
        #endregion コンストラクタ・デストラクタ

        #region イベントハンドラ

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="sender"> 送信元オブジェクト </param>
        /// <param name="e"> イベントパラメータ </param>
        private void frmTimerSet_Load(object sender, EventArgs e)
        {
            // Elapsed runs on a pool thread, not the UI thread, so the handler reaches the form
            // through Invoke.
            _Timer.Elapsed += new System.Timers.ElapsedEventHandler(OnElapsed_TimersTimer);
            // One tick per second, so _Cnt counts seconds of activity: 30 ticks between
            // keep-alives and 600 ticks to the timeout.
            _Timer.Interval = 1000;

            // Built from the saved connection settings; it is not connected here, and GetSetting
            // connects it if needed.
            _TcpLogic = new CTcpLogic(TS_500PC.Base.ProgramBase._stInitSelect.IpAdr, TS_500PC.Base.ProgramBase._stInitSelect.Port, 3000);

            // The device exchange runs on its own thread so the UI thread stays free to show the
            // wait message and process GetSetting's Invoke calls.
            Thread th = new Thread(new ThreadStart(GetSetting));
            th.Name = "GetSet";
            th.Start();

            // タイマー開始
            _Timer.Start();
        }

        // メッセージを表示してからメイン処理を行う
        private void frmTimerSet_Shown(object sender, EventArgs e)
        {
            // ShowDialog blocks this handler until GetSetting closes the wait message in its
            // finally block, so the user cannot use the form while the status is being read.
            _printMessage.Message = "しばらくお待ちください。";
            _printMessage.ShowDialog(this);
            _printMessage.Refresh();
            // The message form is disposed once the modal loop returns, after GetSetting has
            // closed it.
            _printMessage.Dispose();
        }

        /// <summary>
        /// 終了
        /// </summary>
        /// <param name="sender"> 送信元オブジェクト </param>
        /// <param name="e"> イベントパラメータ </param>
        private void frmTimerSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer first keeps a keep-alive from being sent while the unlock command
            // and the disconnect run.
            _Timer.Stop();
            _Timer.Dispose();
            try
            {
                // Only a lock that GetSetting actually obtained is released; paths that clear
                // _MachineLock before closing skip the unlock.
                if (_MachineLock)
                {
                    // Waits for any send still in progress on another thread before claiming the
                    // connection.
                    this.WaitTcpSend();
                    this._TcpSending = true;
                    bool Res = _TcpLogic.MachineMonitorLock(false);
                    this._TcpSending = false;
                    // A failed unlock is logged and reported, but the close goes ahead; the event
                    // is not cancelled.
                    if (!Res)
                    {
                        TS_500PC.Base.ProgramBase.WriteTextLog(TS_500PC.Base.LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0,
                            CTcpLogic.ConvCodeToStr(
                            string.Format("本体装置との通信に失敗しました。（画面ロック）({0})", this._TcpLogic.ErrorMessage), _TcpLogic.ErrorCode, true));
                        MessageBox.Show(CTcpLogic.ConvCodeToStr("本体装置との通信に失敗しました。", _TcpLogic.ErrorCode, false), "TS-500データ入力ソフト", MessageBoxButtons.OK, CTcpLogic.ConvCodeToIcon(_TcpLogic.ErrorCode));
                    }
                }
                // Disconnects only an open connection, so closing after a failed connect makes no
                // extra call.
                if (_TcpLogic.TcpStatus())
                {
                    _TcpLogic.DisConnect();
                }
            }
            catch (Exception ex)
            {
                // Clears the busy flag so a waiting sender is not held for the full WaitTcpSend
                // period.
                this._TcpSending = false;
                TS_500PC.Base.ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format("本体装置との通信に失敗しました。({0})", ex.Message));
                MessageBox.Show("本体装置との通信に失敗しました。", "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path so no other sender is left waiting for a send that has
                // already ended.
                this._TcpSending = false;
            }
        }

        /// <summary>
        /// タイマーが経過したとき
        /// </summary>
        /// <param name="sender"> 送信元オブジェクト </param>
        /// <param name="e"> イベント付加情報 </param>
        private void OnElapsed_TimersTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            // 600秒経過でフォームロックを開放して、アプリケーション終了
            if (_Cnt >= 600)
            {
                // With 1-second ticks, _Cnt reaches 600 after about ten minutes counted while the
                // timer runs; the move-up dialog stops the timer, and _Cnt is not reset when it
                // restarts.
                _Timer.Stop();
                _Timer.Dispose();
                // Cleared before the connection is dropped so that FormClosing does not try to
                // send the unlock over a closed connection.
                _MachineLock = false;

                _TcpLogic.DisConnect();
                // The message box and Close must run on the UI thread, and Invoke waits for each
                // to finish.
                this.Invoke(new System.Action(() => { MessageBox.Show("一定時間が経過したため、処理を中断しました。", "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Warning); }));
                this.Invoke(new System.Action(() => { Close(); }));
            }
            // 30秒ごとにキープコマンド送信
            if (_Cnt % 30 == 0)
            {
                // A keep-alive is skipped while another send is in progress.
                if (!this._TcpSending)
                {
                    if (this._TcpLogic.TcpStatus())
                    {
                        this._TcpSending = true;
                        _TcpLogic.KeepCmd();
                        this._TcpSending = false;
                    }
                }
                else
                {
                    // Returning here leaves _Cnt unchanged, so the keep-alive is tried again on
                    // the next tick; for example, if _Cnt is 30 while a send is busy, it stays 30
                    // until a tick finds the connection free.
                    return;
                }
            }
            // Incremented only after a tick is handled, so _Cnt 0 sends a keep-alive on the first
            // tick.
            _Cnt++;
        }

        /// <summary>
        /// 繰上げ応答ボタンクリック
        /// </summary>
        /// <param name="sender"> 送信元オブジェクト </param>
        /// <param name="e"> イベントパラメータ </param>
        private void btnMovingSet_Click(object sender, EventArgs e)
        {
            // The timer is stopped while the move-up dialog runs, so no keep-alive competes with
            // that dialog's use of the shared connection.
            this._Timer.Stop();
            this.WaitTcpSend();
            // The move-up dialog gets the same TCP logic, so it works over the connection and lock
            // this form holds.
            using (var frm = new frmMoveUp(_TcpLogic))
            {
                // A No result from the move-up dialog clears the lock flag, and the form then
                // closes without sending the unlock.
                if (frm.ShowDialog(this) == DialogResult.No)
                {
                    _MachineLock = false;
                }
            }
            // The timer restarts only when the lock is still held; otherwise this form closes.
            if (_MachineLock)
            {
                _Timer.Start();
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// 送信ボタンクリック
        /// </summary>
        /// <param name="sender"> 送信元オブジェクト </param>
        /// <param name="e"> イベントパラメータ </param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Messes collects one caution per missing message and is shown to the user in
            // frmCheckData before anything is sent.
            List<stErrorMes> Messes = new List<stErrorMes>();
            List<short> Messages = new List<short>();
            List<short> FileList = new List<short>();
            List<short> SetMessage = new List<short>();
            List<short> HaltMessage = new List<short>();

            // Only byte 0 is filled; the other three bytes stay zero.
            byte[] ArrayRequest = new byte[4];
            byte[] ResBytesRecv = new byte[256];
            stErrorMes Messe = new stErrorMes();

            //装置設定コード作成
            if (rdbResponceTrue.Checked == false && rdbTimerTrue.Checked == false)
            {
                // The four branches cover every combination of the two radio groups, so byte 0 is
                // always 1 to 4; for example, response set and timer cleared gives 2, the same
                // numbering GetSetting uses to read the status byte.
                ArrayRequest[0] = 1;
            }
            else if (this.rdbResponceTrue.Checked == true && this.rdbTimerTrue.Checked == false)
            {
                ArrayRequest[0] = 2;
            }
            else if (this.rdbResponceTrue.Checked == false && this.rdbTimerTrue.Checked == true)
            {
                ArrayRequest[0] = 3;
            }
            else if (this.rdbResponceTrue.Checked == true && this.rdbTimerTrue.Checked == true)
            {
                ArrayRequest[0] = 4;
            }
            // Disabled during the exchange to stop repeated clicks; the finally block turns it
            // back on, even after an early return.
            btnOk.Enabled = false;

            try
            {
                ResBytesRecv = new byte[256];
                this.WaitTcpSend();
                this._TcpSending = true;
                // Fills the four lists with message numbers from the device; SetMessage holds the
                // numbers the later checks treat as recorded.
                bool IsMachineMon = this._TcpLogic.GetMesStatusCommand(ref Messages, ref SetMessage, ref FileList, ref HaltMessage, false);
                this._TcpSending = false;

                if ((!IsMachineMon))
                {
                    // Cleared so that the Close below skips the unlock command.
                    this._MachineLock = false;
                    // A non-zero error code is reported as a communication failure, a zero code as
                    // a connection failure.
                    if (this._TcpLogic.ErrorCode != 0)
                    {
                        TS_500PC.Base.ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0,
                            CTcpLogic.ConvCodeToStr(
                            string.Format("本体装置との通信に失敗しました。({0})", this._TcpLogic.ErrorMessage), _TcpLogic.ErrorCode, true));
                        MessageBox.Show(this, CTcpLogic.ConvCodeToStr("本体装置との通信に失敗しました。", _TcpLogic.ErrorCode, false), "TS-500データ入力ソフト", MessageBoxButtons.OK, CTcpLogic.ConvCodeToIcon(_TcpLogic.ErrorCode));
                    }
                    else
                    {
                        TS_500PC.Base.ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0,
                            CTcpLogic.ConvCodeToStr(
                            string.Format("本体装置との接続に失敗しました。({0})", this._TcpLogic.ErrorMessage), _TcpLogic.ErrorCode, true));
                        MessageBox.Show(this, CTcpLogic.ConvCodeToStr("本体装置との接続に失敗しました。", _TcpLogic.ErrorCode, false), "TS-500データ入力ソフト", MessageBoxButtons.OK, CTcpLogic.ConvCodeToIcon(_TcpLogic.ErrorCode));
                    }
                    // Returning from inside the try still runs the finally block, which clears the
                    // busy flag and re-enables the send button.
                    this.Close();
                    return;
                }
                //応答メッセージチェック
                if (ArrayRequest[0] == 4 || ArrayRequest[0] == 3)
                {
                    foreach (var temp in HaltMessage)
                    {
                        // Zero and negative numbers are skipped; a positive number counts as
                        // missing when it is not in SetMessage.
                        if (temp > 0)
                        {
                            if (!SetMessage.Contains(temp))
                            {
                                // Number 300 gets its own caution text; every other missing number
                                // is named in the general caution.
                                if (temp == 300)
                                {
                                    Messe.Type = TS_500PC.Base.ProgramBase.LogTypeConv(LogType.CAUTION);
                                    Messe.ErrorMes = string.Format("挨拶メッセージが録音されていません。（不足）");
                                    Messes.Add(Messe);
                                }
                                else
                                {
                                    Messe.Type = TS_500PC.Base.ProgramBase.LogTypeConv(LogType.CAUTION);
                                    Messe.ErrorMes = string.Format("割付されている案内メッセージ{0}が録音されていません。（不足）", temp);
                                    Messes.Add(Messe);
                                }
                            }
                        }
                    }
                }
                else if (ArrayRequest[0] == 2)
                {
                    // Same check as above, but over FileList.
                    foreach (var temp in FileList)
                    {
                        if (temp > 0)
                        {
                            if (!SetMessage.Contains(temp))
                            {
                                if (temp == 300)
                                {
                                    Messe.Type = TS_500PC.Base.ProgramBase.LogTypeConv(LogType.CAUTION);
                                    Messe.ErrorMes = string.Format("挨拶メッセージが録音されていません。（不足）");
                                    Messes.Add(Messe);
                                }
                                else
                                {
                                    Messe.Type = TS_500PC.Base.ProgramBase.LogTypeConv(LogType.CAUTION);
                                    Messe.ErrorMes = string.Format("割付されている案内メッセージ{0}が録音されていません。（不足）", temp);
                                    Messes.Add(Messe);
                                }
                            }
                        }
                    }
                }

                //未登録メッセージ確認
                using (frmCheckData frm = new frmCheckData(FileOperatMode.UsbWrite, Messes))
                {
                    // The check dialog is shown even when no message is missing; any result other
                    // than OK cancels the send and leaves the device setting unchanged.
                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // 応答/タイマー設定更新
                this.WaitTcpSend();
                this._TcpSending = true;
                // Sends the one-byte setting code with command 60201; the reply goes into
                // ResBytesRecv but is not read here.
                bool IsResvRecv = _TcpLogic.SendRecv(60201, ArrayRequest, ref ResBytesRecv, false);
                this._TcpSending = false;

                if (IsResvRecv)
                {
                    // A completed exchange can still carry a device error code; only code 0 counts
                    // as success.
                    if (_TcpLogic.ErrorCode == 0)
                    {
                        // ログ出力
                        TS_500PC.Base.ProgramBase.WriteTextLog(LogType.INFO, ProgramBase.LOG_CODE_INFO, 0, "設定を更新しました。");

                        // The status labels are set from the radio buttons that were sent, not
                        // from a fresh read of the device.
                        if (this.rdbResponceTrue.Checked == true)
                        {
                            this.lblResponseStatus.Text = "応答セット中";
                        }
                        else
                        {
                            this.lblResponseStatus.Text = "応答解除中";
                        }
                        if (this.rdbTimerTrue.Checked == true)
                        {
                            this.lblTimerStatus.Text = "タイマー応答中";
                        }
                        else
                        {
                            this.lblTimerStatus.Text = "タイマー解除中";
                        }
                        // Same rule as GetSetting: move-up is available only when the response and
                        // the timer are both set.
                        if (this.rdbResponceTrue.Checked == true && this.rdbTimerTrue.Checked == true)
                        {
                            this.btnMovingSet.Enabled = true;
                        }
                        else
                        {
                            this.btnMovingSet.Enabled = false;
                        }

                        MessageBox.Show("設定を更新しました。", "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Thread.Sleep(500);
                    }
                    else
                    {
                        TS_500PC.Base.ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0,
                            CTcpLogic.ConvCodeToStr(string.Format("設定更新に失敗しました。({0})", this._TcpLogic.ErrorMessage), _TcpLogic.ErrorCode, true));
                        MessageBox.Show(CTcpLogic.ConvCodeToStr("設定更新に失敗しました。", _TcpLogic.ErrorCode, false), "TS-500データ入力ソフト", MessageBoxButtons.OK, CTcpLogic.ConvCodeToIcon(_TcpLogic.ErrorCode));
                    }
                }
                // タイムアウト
                else
                {
                    _MachineLock = false;
                    // A dropped connection is logged as a timeout, a live one as a plain failure,
                    // and both cases then close the form.
                    if (!_TcpLogic.TcpStatus())
                    {
                        TS_500PC.Base.ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, "本体装置との通信にタイムアウトしました。");
                        MessageBox.Show("本体装置との通信に失敗しました。", "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        TS_500PC.Base.ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, "本体装置との通信に失敗しました。");
                        MessageBox.Show("本体装置との通信に失敗しました。", "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                this._TcpSending = false;
                // Cleared so that the Close below skips the unlock.
                _MachineLock = false;
                TS_500PC.Base.ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format("設定更新に失敗しました。({0})", ex.Message));
                MessageBox.Show("設定更新に失敗しました。", "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
            finally
            {
                this._TcpSending = false;
                this.btnOk.Enabled = true;
            }
        }

        /// <summary>
        /// 閉じるボタンクリック
        /// </summary>
        /// <param name="sender"> 送信元オブジェクト </param>
        /// <param name="e"> イベントパラメータ </param>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Hiding first removes the form from view before FormClosing performs the unlock and
            // disconnect.
            this.Visible = false;
            this.Close();
        }

        #endregion イベントハンドラ

        /// <summary>
        /// 設定状況など情報取得
        /// </summary>
        private void GetSetting()
        {
            // Starts true, so the finally block closes the form only when a step below sets it to
            // false.
            bool IsRes = true;
            byte[] ResBytesRecv = new byte[256];
            bool Result = true;
            int WaitCnt = 0;
            try
            {

                // Form初期化中は待ち状態
                while (true)
                {
                    // The loop proceeds once the wait dialog is visible, meaning it has been
                    // shown and can be closed, or after 31 polls of 100 ms (about 3.1
                    // seconds). Each check is read on the UI thread through Invoke.
                    this.Invoke(new System.Action(() => { Result = this._printMessage.Visible; }));
                    // For example, if the dialog becomes visible on the fourth poll, the loop
                    // leaves after about 0.3 seconds.
                    if (Result || WaitCnt > 30)
                    {
                        break;
                    }
                    ++WaitCnt;
                    Thread.Sleep(100);
                }

                // IPアドレス未設定
                if (string.IsNullOrEmpty(TS_500PC.Base.ProgramBase._stInitSelect.IpAdr))
                {
                    // False makes the finally block clear the lock flag and close the form after
                    // the message.
                    IsRes = false;
                    this.Invoke(new System.Action(() => { MessageBox.Show(this, "接続先IPアドレスが設定されていません。", "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Warning); }));
                    return;
                }

                // TCP接続
                if (!_TcpLogic.TcpStatus())
                {
                    // Set before connecting so that a failed Connect leaves it false and the form
                    // closes.
                    IsRes = false;
                    if (!_TcpLogic.Connect())
                    {
                        TS_500PC.Base.ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, "本体装置との接続に失敗しました。");
                        this.Invoke(new System.Action(() => { MessageBox.Show(this, "本体装置との接続に失敗しました。", "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Error); })); 
                        return;
                    }
                }

                // 装置画面ロック
                this.WaitTcpSend();
                this._TcpSending = true;
                // The lock result replaces IsRes, so a successful connect followed by a failed
                // lock still closes the form.
                IsRes = _TcpLogic.MachineMonitorLock(true);
                this._TcpSending = false;

                if (!IsRes)
                {
                    TS_500PC.Base.ProgramBase.WriteTextLog(LogType.WARNING,
                        ProgramBase.LOG_CODE_WARNING, 0,
                        CTcpLogic.ConvCodeToStr(
                            string.Format("本体装置との通信に失敗しました。（画面ロック）({0})", this._TcpLogic.ErrorMessage), _TcpLogic.ErrorCode, true));
                    this.Invoke(new System.Action(() => { MessageBox.Show(this, CTcpLogic.ConvCodeToStr("本体装置との通信に失敗しました。", _TcpLogic.ErrorCode, false), "TS-500データ入力ソフト", MessageBoxButtons.OK, CTcpLogic.ConvCodeToIcon(_TcpLogic.ErrorCode)); }));
                    IsRes = false;
                    return;
                }
                else
                {
                    // From here on, FormClosing sends the unlock.
                    _MachineLock = true;
                }

                // 応答/タイマー設定状況取得
                ResBytesRecv = new byte[256];
                this.WaitTcpSend();
                this._TcpSending = true;
                // The reply buffer is read at index 4 below as the current setting code.
                IsRes = _TcpLogic.GetMachineStatusCommand(ref ResBytesRecv, false);
                this._TcpSending = false;
                if (IsRes)
                {
                    // Values 1 to 4 use the same numbering btnOk_Click sends; 5 to 8 report the
                    // response state together with the emergency/guidance state, and any other
                    // value changes no label or mode.
                    int ResponseRes = ResBytesRecv[4];
                    // The send and close buttons are enabled only after a successful status read.
                    if (!this.btnOk.Enabled) { this.Invoke(new System.Action(() => { this.btnOk.Enabled = true; })); }
                    if (!this.btnReturn.Enabled) { this.Invoke(new System.Action(() => { this.btnReturn.Enabled = true; })); }
                    // 応答/タイマー状態表示
                    if (ResponseRes == 1)
                    {
                        this.Invoke(new System.Action(() => { this.lblResponseStatus.Text = "応答解除中"; }));
                        this.Invoke(new System.Action(() => { this.lblTimerStatus.Text = "タイマー解除中"; }));
                        _TimerMode = false;
                        _ResponseMode = false;
                    }
                    else if (ResponseRes == 2)
                    {
                        this.Invoke(new System.Action(() => { this.lblResponseStatus.Text = "応答セット中"; }));
                        this.Invoke(new System.Action(() => { this.lblTimerStatus.Text = "タイマー解除中"; }));
                        _TimerMode = false;
                        _ResponseMode = true;
                    }
                    else if (ResponseRes == 3)
                    {
                        this.Invoke(new System.Action(() => { this.lblResponseStatus.Text = "応答解除中"; }));
                        this.Invoke(new System.Action(() => { this.lblTimerStatus.Text = "タイマー応答中"; }));
                        _TimerMode = true;
                        _ResponseMode = false;
                    }
                    else if (ResponseRes == 4)
                    {
                        this.Invoke(new System.Action(() => { this.lblResponseStatus.Text = "応答セット中"; }));
                        this.Invoke(new System.Action(() => { this.lblTimerStatus.Text = "タイマー応答中"; }));
                        _ResponseMode = true;
                        _TimerMode = true;
                    }
                    else if (ResponseRes == 5)
                    {
                        // Codes 5 to 8 write only lblEmer and leave _TimerMode untouched, so for
                        // them the move-up button ends up enabled only if _TimerMode was already
                        // true.
                        this.Invoke(new System.Action(() => { this.lblEmer.Text = "応答解除中／防災・通常案内中"; }));
                        _ResponseMode = false;
                        _EmerMode = false;
                    }
                    else if (ResponseRes == 7)
                    {
                        this.Invoke(new System.Action(() => { this.lblEmer.Text = "応答解除中／緊急案内中"; }));
                        _ResponseMode = false;
                        _EmerMode = true;
                    }
                    else if (ResponseRes == 6)
                    {
                        this.Invoke(new System.Action(() => { this.lblEmer.Text = "応答セット中／防災・通常案内中"; }));
                        _ResponseMode = true;
                        _EmerMode = false;
                    }
                    else if (ResponseRes == 8)
                    {
                        this.Invoke(new System.Action(() => { this.lblEmer.Text = "応答セット中／緊急案内中"; }));
                        _ResponseMode = true;
                        _EmerMode = true;
                    }

                    // The move-up button is set on every successful read, enabled only when both
                    // modes are true.
                    if (_ResponseMode == true && _TimerMode == true)
                    {
                        this.Invoke(new System.Action(() => { this.btnMovingSet.Enabled = true; }));
                    }
                    else
                    {
                        this.Invoke(new System.Action(() => { this.btnMovingSet.Enabled = false; }));
                    }
                }
                else
                {
                    // A failed status read leaves the lock held, but false here makes the finally
                    // block clear the flag and close the form without the unlock.
                    IsRes = false;
                    TS_500PC.Base.ProgramBase.WriteTextLog(LogType.WARNING,
                        ProgramBase.LOG_CODE_WARNING, 0,
                        CTcpLogic.ConvCodeToStr(
                            string.Format("本体装置との通信に失敗しました。({0})", this._TcpLogic.ErrorMessage), _TcpLogic.ErrorCode, true));
                    this.Invoke(new System.Action(() => { MessageBox.Show(this, CTcpLogic.ConvCodeToStr("本体装置との通信に失敗しました。", _TcpLogic.ErrorCode, false), "TS-500データ入力ソフト", MessageBoxButtons.OK, CTcpLogic.ConvCodeToIcon(_TcpLogic.ErrorCode)); }));
                }
            }
            catch (Exception ex)
            {
                IsRes = false;
                // Cleared so the finally block and any waiting thread see the connection as free.
                this._TcpSending = false;
                TS_500PC.Base.ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format("本体装置との通信に失敗しました。({0})", ex.Message));
                this.Invoke(new System.Action(() => { MessageBox.Show(this, "本体装置との通信に失敗しました。", "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Error); })); 
            }
            finally
            {
                this._TcpSending = false;

                // ﾒｯｾｰｼﾞ閉じる
                this.Invoke(new System.Action(() => { this._printMessage.Close(); }));

                // Any failure closes this form through the UI thread after clearing the lock flag,
                // so FormClosing does not send the unlock.
                if (!IsRes)
                {
                    this._MachineLock = false;
                    this.Invoke(new System.Action(() => { this.Close(); }));
                }
            }
        }

        /// <summary>
        /// TCP送信中待機
        /// </summary>
        private void WaitTcpSend()
        {
            // Polls every 500 ms and stops when the flag clears or after 11 sleeps, about 5.5
            // seconds, whichever comes first; it does not set the flag itself, so each caller sets
            // _TcpSending right after it returns.
            int Cnt = 0;
            if (this._TcpSending)
            {
                while (true)
                {
                    // When Cnt passes 10 the loop ends even if the other send is still in
                    // progress.
                    if (!this._TcpSending || Cnt > 10)
                    {
                        break;
                    }
                    ++Cnt;
                    Thread.Sleep(500);
                }
            }
        }
    }
}
