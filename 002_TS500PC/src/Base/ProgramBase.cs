/*
 * Gathers the application's shared constants, process-wide state and helper routines in one static
 * class that other code reaches directly. The constant blocks fix device modes, communication
 * result codes, default setting values and the MIN/MAX bounds that setting values are checked
 * against. Static fields such as _stSecurity and _stLocalData are shared by every caller and are
 * read by the helpers here, so LogoffTime and DebugLevel must hold usable values before
 * UpdateLastCtrlTime or WriteTextLog run. The helpers cover idle-time tracking from window
 * messages, filtered logging with retries, folder dialogs, launching other executables,
 * Shift_JIS-based text checks, UTF-8 byte slicing and device-status mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Security.Principal;
using System.Security.AccessControl;

using System.Drawing;

using TS_500PC.Logic;
using TS_500PC.Entities;

namespace TS_500PC.Base
{
    /// <summary>
    /// プログラム基礎モジュール クラス
    /// </summary>
    public static class ProgramBase
    {

        //**************************************************************************
        // --- Ver.1.0.0  2016.09.16
        //**************************************************************************
        #region 定数定義

        /// <summary>コーポレーション名</summary>
        public const string CORPORAT_NAME           = "FENTEBEX";
        /// <summary>アプリケーション機器名</summary>
        public const string APP_MACHINE_NAME        = "TS-500";
        /// <summary>データベースのバージョン</summary>
        public const string DATABASE_VERSION        = "1.0.3.0";
        /// <summary>アプリケーション名</summary>
        public const string APP_NAME                = "TS-500PC";
        /// <summary>アプリケーション名(外部アプリ用)</summary>
        public const string APP_NONE                = "TS-500";
        /// <summary>アプリケーションタイトル</summary>
        public const string APP_TITLE               = "TS-500データ入力ソフト";
        /// <summary>アプリケーションファイル名(メンテ用)</summary>
        public const string APP_NAME_MNG            = "TS-500PC-MAG.exe"; 
        /// <summary>アプリケーションファイル名(サウンド用)</summary>
        public const string APP_NAME_SOUND          = "SoundApp.exe"; 
        /// <summary>アプリケーションファイル名(外部機器用)</summary>
        public const string APP_EXT_NAME            = "外部ｼｽﾃﾑ";
        /// <summary>アプリケーション機器ディレクトリー名</summary>
        public const string APP_MACHINE_NAME_DIR    = "TS-500_NORBERIA";
        /// <summary>設定フォルダ名</summary>
        public const string SETTING_DIR             = "Reg";
        /// <summary>テンポラリフォルダ名</summary>
        public const string WORK_DIR                = "Work";
        /// <summary>テンポラリフォルダ名</summary>
        public const string LOG_DIR                 = "Log";
        /// <summary>テンポラリフォルダ名</summary>
        public const string TEMP_DIR                = "Temp";
        /// <summary>アプリケーション拡張子</summary>
        public const string EXT_EXE                 = ".exe";
        /// <summary>基本モード</summary>
        public const string MODE_NORMAL             = "0";
        /// <summary>外部音源モード</summary>
        public const string MODE_EXTSOUND           = "1";
        /// <summary>F仕様 基本モード</summary>
        public const string MODE_F_BASIC            = "2";
        /// <summary>F仕様 選択モード</summary>
        public const string MODE_F_SELECT           = "3";
        /// <summary>B仕様 標準モード</summary>
        public const string MODE_B_BASIC            = "4";
        /// <summary>B仕様 選択モード</summary>
        public const string MODE_B_SELECT           = "5";
        /// <summary>基本モード</summary>
        public const int MODE_INDDEX_NORMAL         = 0;
        /// <summary>外部音源モード</summary>
        public const int MODE_INDDEX_EXTSOUND       = 1;
        /// <summary>F仕様 基本モード</summary>
        public const int MODE_INDDEX_F_BASIC        = 2;
        /// <summary>F仕様 選択モード</summary>
        public const int MODE_INDDEX_F_SELECT       = 3;
        /// <summary>B仕様 標準モード</summary>
        public const int MODE_INDDEX_B_BASIC        = 4;
        /// <summary>B仕様 選択モード</summary>
        public const int MODE_INDDEX_B_SELECT       = 5;
        /// <summary>基本モード</summary>
        public const string MODE_NAME_NORMAL        = "基本モード";
        /// <summary>外部音源モード</summary>
        public const string MODE_NAME_EXTSOUND      = "外部音源モード";
        /// <summary>F仕様 基本モード</summary>
        public const string MODE_NAME_F_BASIC       = "基本モード";
        /// <summary>F仕様 選択モード</summary>
        public const string MODE_NAME_F_SELECT      = "選択モード";
        /// <summary>B仕様 標準モード</summary>
        public const string MODE_NAME_B_BASIC       = "標準モード";
        /// <summary>B仕様 選択モード</summary>
        public const string MODE_NAME_B_SELECT      = "選択モード";
        
        /// <summary>自動集計モード(1時間ごと)</summary>
        public const string AUTO_ACOOUNT_MODE_TIME  = "0";
        /// <summary>自動集計モード(1日ごと)</summary>
        public const string AUTO_ACOOUNT_MODE_DAY   = "1";
        /// <summary>自動集計モード(1週間ごと)</summary>
        public const string AUTO_ACOOUNT_MODE_WEEK  = "2";

        /// <summary>防災予備機能 自動削除設定(指定時刻)</summary>
        public const string BOUSAI_DELETE_TIMER_MODE_NONE = "0";
        /// <summary>防災予備機能 自動削除設定(指定時刻)</summary>
        public const string BOUSAI_DELETE_TIMER_MODE_INDIVISUAL = "1";
        /// <summary>防災予備機能 自動削除設定(指定時刻)</summary>
        public const string BOUSAI_DELETE_TIMER_MODE_BULK  = "2";
        /// <summary>選択信号設定(2桁)</summary>
        public const string SELECT_SIGNAL_SINGLE    = "1";
        /// <summary>選択信号設定(3桁)</summary>
        public const string SELECT_SIGNAL_DOUBLE    = "2";
        /// <summary>真</summary>
        public const string TRUE_INT_STR            = "1";
        /// <summary>偽</summary>
        public const string FALSE_INT_STR           = "0";
        /// <summary>有効</summary>
        public const string ENABLE_STR              = "する";
        /// <summary>無効</summary>
        public const string DISABLE_STR             = "しない";
        /// <summary>30秒</summary>
        public const string STRING_TIME_30S         = "30秒";
        /// <summary>通常</summary>
        public const string STRING_LINETYPE_NORMAL  = "通常";
        /// <summary>ナンバーディスプレイ</summary>
        public const string STRING_LINETYPE_ND      = "ナンバーディスプレイ";
        /// <summary>100ms</summary>
        public const string STRING_TIME_100MS       = "100ms";
        /// <summary>300ms</summary>
        public const string STRING_TIME_300MS       = "300ms";
        /// <summary>500ms</summary>
        public const string STRING_TIME_500MS       = "500ms";
        /// <summary>700ms</summary>
        public const string STRING_TIME_700MS       = "700ms";
        /// <summary>2.5秒</summary>
        public const string STRING_TIME_2_5S        = "2.5秒";
        /// <summary>3.0秒</summary>
        public const string STRING_TIME_3_0S        = "3.0秒";
        /// <summary>3.5秒</summary>
        public const string STRING_TIME_3_5S        = "3.5秒";
        /// <summary>4.0秒</summary>
        public const string STRING_TIME_4_0S        = "4.0秒";
        /// <summary>なし</summary>
        public const string STRING_TIME_NON         = "なし";
        /// <summary>0秒</summary>
        public const string STRING_TIME_0S          = "0秒";
        /// <summary>1秒</summary>
        public const string STRING_TIME_1S          = "1秒";
        /// <summary>2秒</summary>
        public const string STRING_TIME_2S          = "2秒";
        /// <summary>3秒</summary>
        public const string STRING_TIME_3S          = "3秒";
        /// <summary>しない</summary>
        public const string STRING_TIME_NO          = "しない";
        /// <summary>6ms</summary>
        public const string STRING_TIME_6MS         = "6ms";
        /// <summary>600ms</summary>
        public const string STRING_TIME_600MS       = "600ms";
        /// <summary>1秒周期</summary>
        public const string STRING_DETECT_1S        = "1秒周期";
        /// <summary>周期性</summary>
        public const string STRING_DETECT_PATTERN   = "周期性";
        /// <summary>2回</summary>
        public const string STRING_COUNT_2          = "2回";
        /// <summary>4回</summary>
        public const string STRING_COUNT_4          = "4回";
        /// <summary>8回</summary>
        public const string STRING_COUNT_8         = "8回";
        /// <summary>無効</summary>
        public const string STRING_ECHO_CANCEL_FALSE    = "無効";
        /// <summary>有効</summary>
        public const string STRING_ECHO_CANCEL_TRUE     = "有効";
        /// <summary>標準</summary>
        public const string STRING_LEVEL_NORMAL         = "標準";
        /// <summary>大</summary>
        public const string STRING_LEVEL_MAX            = "大";
        /// <summary>最大</summary>
        public const string STRING_LEVEL_BIGGEST        = "最大";

        /// <summary>操作ログ表示数</summary>
        public const int LOG_DISP_COUNT             = 1000;
        /// <summary>操作ログページ数</summary>
        public const int LOG_PAGE_COUNT             = 50;
        /// <summary>操作ログ最大数</summary>
        public const int LOG_MAX_COUNT              = 50 * LOG_DISP_COUNT;

        /// <summary>定時通信スレッドの周期(秒)</summary>
        public const int REGULAR_COMM_TIME          = 30;
        /// <summary>表示ロックモードの遷移となるタイムアウト時間(秒)</summary>
        public const int DISPLAY_LOCK_TIMEOUT       = 10 * 60;

        /// <summary>windows WM_KEYDOWN</summary>
        private const int WM_KEYDOWN                = 0x0100;
        /// <summary>windows WM_KEYUP</summary>
        private const int WM_KEYUP                  = 0x0101;
        /// <summary>windows WM_SYSKEYDOWN</summary>
        private const int WM_SYSKEYDOWN             = 0x0104;
        /// <summary>windows WM_SYSKEYUP</summary>
        private const int WM_SYSKEYUP               = 0x0105;
        /// <summary>windows MOUSEEVENTF_LEFTDOWN</summary>
        private const int MOUSEEVENTF_LEFTDOWN      = 0x0002;
        /// <summary>windows MOUSEEVENTF_LEFTUP</summary>
        private const int MOUSEEVENTF_LEFTUP        = 0x0004;
        /// <summary>windows WM_MOUSEMOVE</summary>
        private const int WM_MOUSEMOVE              = 0x0200;
        /// <summary>windows WM_LBUTTONDOWN</summary>
        private const int WM_LBUTTONDOWN            = 0x0201;
        /// <summary>windows WM_LBUTTONUP</summary>
        private const int WM_LBUTTONUP              = 0x0202;
        /// <summary>windows WM_LBUTTONDBLCLK</summary>
        private const int WM_LBUTTONDBLCLK          = 0x0203;
        /// <summary>windows WM_RBUTTONDOWN</summary>
        private const int WM_RBUTTONDOWN            = 0x0204;
        /// <summary>windows WM_RBUTTONUP</summary>
        private const int WM_RBUTTONUP              = 0x0205;
        /// <summary>windows WM_RBUTTONDBLCLK</summary>
        private const int WM_RBUTTONDBLCLK          = 0x0206;
        /// <summary>windows WM_MBUTTONDOWN</summary>
        private const int WM_MBUTTONDOWN            = 0x0207;
        /// <summary>windows WM_MBUTTONUP</summary>
        private const int WM_MBUTTONUP              = 0x0208;
        /// <summary>windows WM_MBUTTONDBLCLK</summary>
        private const int WM_MBUTTONDBLCLK          = 0x0209;
        /// <summary>windows WM_MOUSEWHEEL</summary>
        private const int WM_MOUSEWHEEL             = 0x020A;
        /// <summary>windows WM_XBUTTONDOWN</summary>
        private const int WM_XBUTTONDOWN            = 0x020B;
        /// <summary>windows WM_XBUTTONUP</summary>
        private const int WM_XBUTTONUP              = 0x020C;
        /// <summary>windows WM_XBUTTONDBLCLK</summary>
        private const int WM_XBUTTONDBLCLK          = 0x020D;
        /// <summary>windows WM_MOUSEHWHEEL</summary>
        private const int WM_MOUSEHWHEEL            = 0x020E;

        #endregion 定数定義

        #region 列挙定義

        /// <summary> mStatus (1:初期状態 2:回線レベル検出中 3:着信待ち(Bell待ち) 4:着信待ち(IR-RVS待ち) 5:着信待ち(IR待ち） 17:着信応動中 33:通話待ち(OnHook待ち) 34:通話中(TK) 35:通話中(ND受信中) 49:回線異常 50:自装置通信中) </summary>
        public const int	SMEM_LINE_ST_INITIAL           = 0x01;
        /// <summary>回線レベル検出中</summary>
        public const int	SMEM_LINE_ST_LINE_LV_DET       = 0x02;
        /// <summary>着信待ち(Bell待ち)</summary>
        public const int	SMEM_LINE_ST_WATING_BELL       = 0x03;
        /// <summary>着信待ち(IR-RVS待ち)</summary>
        public const int	SMEM_LINE_ST_WATING_IR_CAR     = 0x04;
        /// <summary>着信待ち(IR待ち）</summary>
        public const int	SMEM_LINE_ST_WATING_IR         = 0x05;
        /// <summary>着信応動中</summary>
        public const int	SMEM_LINE_ST_INCOMING_BELL     = 0x11;
        /// <summary>通話待ち(OnHook待ち)</summary>
        public const int	SMEM_LINE_ST_WATING_ON_HOOK    = 0x21;
        /// <summary>通話中(TK)</summary>
        public const int	SMEM_LINE_ST_TK                = 0x22;
        /// <summary>通話中(ND受信中)</summary>
        public const int	SMEM_LINE_ST_GETTING_ND        = 0x23;
        /// <summary>回線異常</summary>
        public const int	SMEM_LINE_ST_LINELOSS          = 0x31;
        /// <summary>自装置通信中</summary>
        public const int	SMEM_LINE_ST_UN_COMMUNICATE_SOC  = 0x32;

        #endregion 列挙

        #region ログデバッグレベル
        /// <summary>デバッグ設定Level0</summary>
        public const int DEBUG_LEVEL0 = 0x00000000;
        /// <summary>デバッグ設定Level1</summary>
        public const int DEBUG_LEVEL1 = 0x00000001;
        /// <summary>デバッグ設定Level2</summary>
        public const int DEBUG_LEVEL2 = 0x00000002;
        /// <summary>デバッグ設定Level3</summary>
        public const int DEBUG_LEVEL3 = 0x00000003;
        #endregion
        #region ログ共通用定数
        /// <summary>情報コード</summary>
        public const int LOG_CODE_INFO          = 0x00000001;
        /// <summary>警告コード</summary>
        public const int LOG_CODE_WARNING       = 0x00000100;
        /// <summary>注意コード</summary>
        public const int LOG_CODE_CAUTION       = 0x00001000;
        /// <summary>通信ログコード</summary>
        public const int LOG_CODE_NETWORK       = 0x00010000;
        /// <summary>操作ログコード</summary>
        public const int LOG_CODE_OPERAT        = 0x00100000;
        /// <summary>デバックログコード</summary>
        public const int LOG_CODE_DEBUG         = 0x01000000;

        /// <summary>エラーコード(ログのコード)</summary>
        public enum ErrorCode
        {
            /// <summary>設定ファイル(user.config)にアクセスできない</summary>
            ConfigFileCouldNotBeAccessed = LOG_CODE_WARNING,
        }

        #endregion

        #region TCP/IP CONSTANT DEFINE

        // ----------------------------------------------------------------------------
        /// <summary>ACTIVE状態</summary>
        public const int	SOC_PLATF_COM_LAN_ACT_MODE              =   10;
        /// <summary>サーバ接続中</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_CLIENT_OVER       =   100;		
        /// <summary>サーバ接続中(正常終了)</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_CLIENT_OVER_IMMED_CLOSE  = 101;
        /// <summary>ソケット接続中</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_SOCKET_OVER       =   110;
        /// <summary>ソケット接続中(正常終了)</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_SOCKET_OVER_IMMED_CLOSE  = 111;
        /// <summary>ソケット開放</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_SOCKET_CLOSE     =   112;
        /// <summary>ソケット開放(タイムアウト)</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_SOCKET_CLOSE_TIMEOUT = 113;
        /// <summary>受信した電文応答コマンドの不一致</summary>
        public const int    SOC_PLATF_COM_LAN_ERR_RECIEVE_COMMAND_SEQUENCE = 114;

        /// <summary>機種区分コード(TS200)不一致</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_PRODUCT_ID       =   200;

        /// <summary>受信電文サイズ不一致</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_RECEIVE_SIZE     =   201;
        /// <summary>受信電文内容不一致</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_RECEIVE_CONT     =   202;	

        /// <summary>防災状態</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_LOCK             =   203;
        /// <summary>LAN操作中(要求コード:0x00FA)</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_LAN_OPE          =   204;
        /// <summary>装置操作中</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_PRODUCT_OPE      =   205;
        /// <summary>システム停止中</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_SYS              =   206;
        /// <summary>装置停止中</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_POWER_OFF        =   207;

        /// <summary>緊急案内LOCK中</summary>
        public const int    SOC_PLATF_COM_LAN_ERR_EMER_LOCK        =   208;
        /// <summary>緊急案内操作中</summary>
        public const int    SOC_PLATF_COM_LAN_ERR_EMER_OPERAT      =   209;



        // ----------------------------------------------------------------------------
        /// <summary>被受信設定ファイル不終結</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_SET_FILE_RECEIVE   = 210;

        /// <summary>設定ファイル転送エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_SET_SETTING =   211;

        /// <summary>スケジュールファイル転送エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_SET_SCHED   =   212;

        /// <summary>メッセージファイル転送エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_SET_MES     =   213;

        /// <summary>受信予告メッセージ設定無し(一斉放送中)</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_SET_MESSAGE_NONE_REM =   214;

        /// <summary>一斉通報設定エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_SET_MESSAGE_NONE_ALL =   215;

        /// <summary>不一致着時応答 有り</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_SET_MISMATCH_CALL_RESP_ON = 216;

        /// <summary>不一致着時応答 無し</summary>
        public const int	SOC_PLATF_COM_LAN_NOM_DATA_SET_MISMATCH_CALL_RESP_OFF = 217;
        
        /// <summary>モード切り替え状態</summary>
        public const int    SOC_PLATF_COM_LAN_ERR_MODE_CHANGE   =   218;

        // ----------------------------------------------------------------------------
        /// <summary>機器動作中通知</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_GET        =   221;
        // ----------------------------------------------------------------------------
        /// <summary>ファイル作成エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_GET_SETTING =   222;

        /// <summary>ファイル作成エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_GET_SCHED =   223;

        /// <summary>ファイル作成エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_GET_MESSAGE =   224;
        /// <summary>ファイル作成エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_GET_CALL_HIS_ALL =   225;
        /// <summary>ファイル作成エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_GET_CALL_HIS_REGULAR =   226;
        /// <summary>ファイル作成エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_GET_CALL_HIS_EXT =   227;
        /// <summary>ファイル作成エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DATA_GET_SYS_LOG =   228;


        // ----------------------------------------------------------------------------
        /// <summary>時刻合わせエラー(タイムサーバからの時刻受信)</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_NTP             =   230;

        // ----------------------------------------------------------------------------
        /// <summary>回線転送エラー(着信応答OFF)</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_FWD_CALL_RESP_OFF = 240;

        /// <summary>タイマーOFF動作に失敗</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_FWD_TIMER_OFF   =   241;


        // ----------------------------------------------------------------------------
        /// <summary>時刻設定エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_TIME_GET        =   250;

        // ----------------------------------------------------------------------------
        /// <summary>切断</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_DISC            =   251;

        // ----------------------------------------------------------------------------
        /// <summary>装置内蔵データ設定エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_PRODUCT_SET     =   260;
        // ----------------------------------------------------------------------------
        /// <summary>スケジュール初期化エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_PRODUCT_SET_SCHED_INIT =   261;
        /// <summary>スケジュール期間エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_PRODUCT_SET_SCHED_PERIOD =   262;
        /// <summary>装置内蔵データ設定エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_PRODUCT_SET_NO_TAPE =   263;

        // ----------------------------------------------------------------------------
        /// <summary>メッセージ回線設定エラー(専用)</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_MESSAGE_CH      =   270;

        // ----------------------------------------------------------------------------
        /// <summary>メッセージ回線設定エラー(専用)</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_MESSAGE_CH_GROUP    =   271;

        // ----------------------------------------------------------------------------
        /// <summary>ロック設定エラー</summary>
        public const int	SOC_PLATF_COM_LAN_ERR_LOCK_ON         =   280;

        /// <summary>DB初期値 初期設定個数</summary>
        public const int DATA_COUNT_INIT_SET = 24;
        /// <summary>DB初期値 回線設定個数</summary>
        public const int DATA_COUNT_LINE_SET = 842;
        /// <summary>DB初期値 初期設定個数（回線対応）</summary>
        public const int DATA_COUNT_INIT_INITLINEPC_SET = 66;

        /// <summary>ガイドメッセージ設定個数</summary>
        public const int DATA_COUNT_GUIDE_MES = 10;
        /// <summary>メッセージ設定個数</summary>
        public const int DATA_COUNT_MES_SET = 1280;
        /// <summary>ディレクトリ名(Ver1.3.0以前)</summary>
        public const string DIR_NAME_SETTING        = "SETTEI";
        /// <summary>ディレクトリ名</summary>
        public const string DIR_NAME_SCHEDULE       = "SCHEDULE";
        /// <summary>ディレクトリ名</summary>
        public const string DIR_NAME_MESSAGE        = "MESSAGE";
        /// <summary>ディレクトリ名</summary>
        public const string DIR_NAME_LOG            = "LOG";
        /// <summary>ディレクトリ名</summary>
        public const string DIR_NAME_SYUKEI         = "SYUKEI";
        /// <summary>
        /// Firmware directory name, kept beside the other upper-case directory names above; like
        /// them it holds only the folder name, with no path separator before or after it.
        /// </summary>
        public const string DIR_NAME_FIRMWARE       = "FIRMWARE";
        /// <summary>受け渡しファイルの終了文字</summary>
        public const string EXPORT_FILE_EOF         = "EOF";
        /// <summary>受け渡しファイルの終了文字</summary>
        public const string DUMMY_STRING            = "*";
        /// <summary>デフォルト拡張子</summary>
        public const string DEFAULT_EXT_EXPORT_FILE = ".bin";
        /// <summary>デフォルト出力形式</summary>
        public const string DEFAULT_EXPORT_FILTER   = "システム設定ファイル (*.bin)|*.bin";
        /// <summary>デフォルト出力形式 読込専用</summary>
        public const string DEFAULT_LOG_READ_FILTER = "ログファイル (*.bin)|*.bin";
        /// <summary>デフォルト出力形式 書込専用</summary>
        public const string DEFAULT_LOG_WRITE_FILTER= "ログファイル (*.log)|*.log";

        /// <summary>デフォルトファイル名(本機)</summary>
        public const string DEFAULT_FILE_NAME_INITSET     = "ts500set.bin";
        /// <summary>
        /// Default names for the line, operation-message and message setting files, each with the
        /// .bin extension used by DEFAULT_EXT_EXPORT_FILE and the export filter above.
        /// </summary>
        public const string DEFAULT_FILE_NAME_LINESET     = "ts500lin.bin";
        public const string DEFAULT_FILE_NAME_OPEMESSAGESET = "ts500opm.bin";
        public const string DEFAULT_FILE_NAME_MESSAGESET  = "ts500mes.bin";
        /// <summary>
        /// Unlike the .bin names around them, the schedule and pattern names carry no extension, so
        /// whatever suffix they get is added where they are used.
        /// </summary>
        public const string DEFAULT_FILE_NAME_SHEDULESET  = "ts500sch";
        public const string DEFAULT_FILE_NAME_PATTERNSET  = "ts500pat";
        public const string DEFAULT_FILE_NAME_HIDESET     = "ts500hid.bin";
        public const string DEFAULT_FILE_NAME_DOWNLOAD    = "ts500syu.bin";
        /// <summary>
        /// The log exists under two names: this .bin name matches DEFAULT_LOG_READ_FILTER, while
        /// the .log name on the next line matches DEFAULT_LOG_WRITE_FILTER.
        /// </summary>
        public const string DEFAULT_FILE_NAME_LOG         = "ts500log.bin";
        public const string DEFAULT_OUT_FILE_NAME_LOG     = "ts500log.log";
        public const string DEFAULT_DIR_NAME_DOWNLOAD    = "";

        /// <summary>デフォルトファイル名(PC保存)</summary>
        public const string DEFAULT_FILE_NAME_INITSETPC     = "ts500setpc.bin";
        /// <summary>
        /// PC-side names for the day-pattern, holiday and year-schedule files; their four-character
        /// tags dpat, hday and ysch are listed further down as import-only.
        /// </summary>
        public const string DEFAULT_FILE_NAME_DAYPATTERNSET = "ts500dpa.bin";
        public const string DEFAULT_FILE_NAME_HOLODAYSET    = "ts500hda.bin";
        public const string DEFAULT_FILE_NAME_YEARSET       = "ts500ysh.bin";

        /// <summary>ファイル名の先頭4バイト Init設定</summary>
        public const string DEFAULT_NAME_INITSET            = "init";
        /// <summary>ファイル名の先頭4バイト OpeMessage設定</summary>
        public const string DEFAULT_NAME_OPEMESSAGESET      = "opme";
        /// <summary>ファイル名の先頭4バイト Line設定</summary>
        public const string DEFAULT_NAME_LINESET            = "line";
        /// <summary>ファイル名の先頭4バイト OpeMessage設定</summary>
        public const string DEFAULT_NAME_MESSAGESET         = "mess";
        /// <summary>ファイル名の先頭4バイト Schdule設定</summary>
        public const string DEFAULT_NAME_SCHDULESET         = "sche";
        /// <summary>ファイル名の先頭4バイト Pattern設定</summary>
        public const string DEFAULT_NAME_PATTERNSET         = "patt";
        /// <summary>ファイル名の先頭4バイト Hide設定</summary>
        public const string DEFAULT_NAME_HIDESET            = "hide";
        /// <summary>ファイル名の先頭4バイト Download設定</summary>
        public const string DEFAULT_NAME_STATISTIC          = "syu ";
        /// <summary>ファイル名の先頭4バイト Log設定</summary>
        public const string DEFAULT_NAME_LOG                = "log ";

        /// <summary>取込専用ファイル名の先頭4バイト DayPattern設定</summary>
        public const string DEFAULT_NAME_DAYPATTERNSET     = "dpat";
        /// <summary>取込専用ファイル名の先頭4バイト Holoday設定</summary>
        public const string DEFAULT_NAME_HOLODAYSET       = "hday";
        /// <summary>取込専用ファイル名の先頭4バイト Year設定</summary>
        public const string DEFAULT_NAME_YEARSET           = "ysch";
        
        #region エンコード
        /// <summary>
        /// Encoding name used to build the ENC field at the bottom of the class, which both
        /// LengthCheck overloads and the two dependent-character checks use to round-trip and
        /// classify characters.
        /// </summary>
        public const string ENCODING_SHIFT_JIS  = "Shift_JIS";
        /// <summary>
        /// Encoding name used by LenB, MidB and RightB, so every byte count and byte offset in
        /// those helpers is measured in UTF-8, not in Shift_JIS.
        /// </summary>
        public const string ENCODING_UTF8       = "utf-8";
        #endregion

        #region 入力規則
        /// <summary>休日名称入力規則(文字列)</summary>
        public const int HOLIDAY_NAME_MAX_LENGTH  = 10;
        /// <summary>時間帯名称入力規則(文字列)</summary>
        public const int PATTERN_NAME_MAX_LENGTH  = 10;
        #endregion

        #region StringBuilder の初期バッファサイズ
        /// <summary>
        /// Starting capacity constant for StringBuilder instances; a builder given it can hold 256
        /// characters before it has to grow its buffer.
        /// </summary>
        public const int STRINGBUILDER_INITIAL_BUFFER_SIZE = 256;
        #endregion


        /// <summary>通信先(メッセージ編集)</summary>
        public const string APP_MESSAGE_EDIT    = "SoundApp.exe";
        /// <summary>通信先(TS-500PC)</summary>
        public const string APP_TS500PC         = "TS-500PC.exe";
        /// <summary>通信先(TS-500PCメンテ)</summary>
        public const string APP_TS500PCMAG      = "TS-500PC-MAG.exe";

        /// <summary>アプリケーション名(メッセージ編集)</summary>
        public const string APP_MESSAGE_EDIT_NAME   = "メッセージ編集";
        /// <summary>アプリケーションが見つからなかった時のメッセージ</summary>
        public const string APP_NOT_EXISTS          = "{0}が見つかりませんでした。\nインストールされていないか、削除された可能性があります。";
        /// <summary>アプリケーションの起動に失敗した時のメッセージ</summary>
        public const string APP_EXE_ERROR           = "{0}の実行に失敗しました。\n実行権限がないか、ファイルが壊れている可能性があります。";
        /// <summary>用途別収集ホームへ戻る（ｱﾌﾟﾘｹｰｼｮﾝ終了ボタン）</summary>
        public const int APP_EXIT_CODE_CLOSE        = 0;
        /// <summary>用途別収集ホームへ戻る（ｱﾌﾟﾘｹｰｼｮﾝ移行ボタン）</summary>
        public const int APP_EXIT_CODE_RETURN       = 1;
        /// <summary>各ｱﾌﾟﾘｹｰｼｮﾝへ連続遷移する(受け渡しデータ作成画面へ戻る)</summary>
        public const int APP_EXIT_CODE_NEXT         = 2;
        /// <summary>操作認証エラー画面へ戻る</summary>
        public const int APP_EXIT_CODE_TIMEOUT      = 3;
        /// <summary>IP区切り文字</summary>
        public const char IP_DELIMITER              = '.';
        /// <summary>IP区切り文字</summary>
        public const char IP_ENDPOINT_DELIMITER     = ':';
        /// <summary>時刻区切り文字</summary>
        public const char TIME_DELIMITER            = ':';
        /// <summary>バージョン区切り文字</summary>
        public const char VERSION_DELIMITER         = '.';

        /// <summary>初期値設定情報(機器名)</summary>
        public const string DEFAULT_INIT_MACHINENAME = "TS-500";
        /// <summary>初期値設定情報(データ名)</summary>
        public const string DEFAULT_INIT_DATANAME = "";
        /// <summary>初期値設定情報(モード)</summary>
        public const string DEFAULT_INIT_MODE = "1";
        /// <summary>初期値設定情報(使用する最後のデータ)</summary>
        public const string DEFAULT_INIT_LASTDATAUSE = "1";
        /// <summary>初期値設定情報(グループ)</summary>
        public const string DEFAULT_INIT_GROUP = "0";
        /// <summary>初期値設定情報(タイマー)</summary>
        public const string DEFAULT_INIT_TIMER = "0";
        /// <summary>初期値設定情報(トップ・リピート・エンド)</summary>
        public const string DEFAULT_INIT_MESSAGEREPEAT = "0";
        /// <summary>初期値設定情報(各ボタン押下時の動作)</summary>
        public const string DEFAULT_INIT_MESSAGETIME = "1";
        /// <summary>初期値設定情報(業務利用予約リトライ時間)</summary>
        public const string DEFAULT_INIT_RESERVATIONTIME = "30";
        /// <summary>初期値設定情報(切断検出)</summary>
        public const string DEFAULT_INIT_DISCONNECTCHECK = "0";
        /// <summary>初期値設定情報(受信予告)</summary>
        public const string DEFAULT_INIT_PREMESSAGE = "0";
        /// <summary>初期値設定情報(休日代休)</summary>
        public const string DEFAULT_INIT_HOLIDAYINLIEU = "1";
        /// <summary>初期値設定情報(IPアドレス 未使用)</summary>
        public const string DEFAULT_INIT_IPADR = "0.0.0.0";
        /// <summary>初期値設定情報(IPアドレス)</summary>
        public const string DEFAULT_INIT_IPADDRESS = "192.168.0.100";
        /// <summary>初期値設定情報(サブネットマスク)</summary>
        public const string DEFAULT_INIT_SUBMASK = "255.255.255.0";
        /// <summary>初期値設定情報(ゲートウェイ)</summary>
        public const string DEFAULT_INIT_DEFAULTGATEWAY = "0.0.0.0";
        /// <summary>初期値設定情報(制御ポート)</summary>
        public const string DEFAULT_INIT_CONTROLPORT = "55100";
        /// <summary>初期値設定情報(データ受け渡しポート)</summary>
        public const string DEFAULT_INIT_DATAPORT = "55101";
        /// <summary>初期値設定情報(自動集計モード)</summary>
        public const string DEFAULT_INIT_TIMEACCOUNT = "0";
        /// <summary>初期値設定情報(自動集計モード)</summary>
        public const string DEFAULT_INIT_DAYACCOUNT = "1";
        /// <summary>初期値設定情報(自動集計モード)</summary>
        public const string DEFAULT_INIT_WEEKACCOUNT = "1";
        /// <summary>初期値設定情報(自動集計モード)</summary>
        public const string DEFAULT_INIT_MONTHACCOUNT = "1";
        /// <summary>初期値設定情報(同ファイル上書き)</summary>
        public const string DEFAULT_INIT_OVERWRITE = "1";
        /// <summary>初期値設定情報(補正)</summary>
        public const string DEFAULT_INIT_CORRECTWAY = "0";
        /// <summary>初期値設定情報(ファイル形式)</summary>
        public const string DEFAULT_INIT_MAKETIME = "0";
        /// <summary>初期値設定情報(時刻合わせ)</summary>
        public const string DEFAULT_INIT_NTPIPADDRESS = "";
        /// <summary>
        /// Default hour for the time-sync setting, kept as a string like the other DEFAULT_INIT
        /// values; MIN_INIT_NTPHOUR and MAX_INIT_NTPHOUR bound it to 0–23.
        /// </summary>
        public const string DEFAULT_INIT_NTPHOUR = "0";
        /// <summary>
        /// Default minute, bounded to 0–59 by MIN_INIT_NTPMINITE and MAX_INIT_NTPMINITE; together
        /// with the hour above the default time is 0:30.
        /// </summary>
        public const string DEFAULT_INIT_NTPMINITE = "30";
        /// <summary>初期値設定情報(SNMPトラップ送信)</summary>
        public const string DEFAULT_INIT_SNMPTRAP = "0";
        /// <summary>初期値設定情報(IPアドレス)</summary>
        public const string DEFAULT_INIT_TRAPIPADDRESS1 = "";
        /// <summary>初期値設定情報(IPアドレス)</summary>
        public const string DEFAULT_INIT_TRAPIPADDRESS2 = "";
        /// <summary>初期値設定情報(ポート番号)</summary>
        public const string DEFAULT_INIT_TRAPPORT = "162";
        /// <summary>初期値設定情報(ポート番号)</summary>
        public const string DEFAULT_INIT_POLLINGPORT = "161";
        /// <summary>初期値設定情報(コミュニティ名)</summary>
        public const string DEFAULT_INIT_COMMUNITY = "public";
        /// <summary>初期値設定情報(業務利用予約リトライ回数)</summary>
        public const int DEFAULT_INIT_MESSAGETIME_INT = 1;
        /// <summary>初期値設定情報(制御ポート)</summary>
        public const int DEFAULT_INIT_CONTROLPORT_INT = 55100;
        /// <summary>初期値設定情報(データ受け渡しポート)</summary>
        public const int DEFAULT_INIT_DATAPORT_INT = 55101;
        /// <summary>初期値設定情報(トラップポート)</summary>
        public const int DEFAULT_INIT_TRAPPORT_INT = 162;
        /// <summary>初期値設定情報(ポーリングポート)</summary>
        public const int DEFAULT_INIT_POLLINGPORT_INT = 161;

        /// <summary>初期値設定情報(防災予備機能 録音ガイド時間(秒))</summary>
        public const int DEFAULT_INIT_BOUSAI_GUIDE_TIME = 300;
        /// <summary>初期値設定情報(選択信号発信ガイド)</summary>
        public const int DEFAULT_INIT_SELECT_GUIDE_USE = 1;
        /// <summary>初期値設定情報(選択信号発信アラーム)</summary>
        public const int DEFAULT_INIT_SELECT_ALARM_USE = 0;
        /// <summary>初期値設定情報(操作ガイド)</summary>

        public const int DEFAULT_INIT_OPERATION_GUIDE_USE = 0;
        /// <summary>初期値設定情報(早送り·巻き戻し)</summary>
        public const int DEFAULT_INIT_FASTPLAYBACK_USE = 0;
        /// <summary>初期値設定情報(防災予備録音再生 優先度)</summary>
        public const int DEFAULT_INIT_BOUSAI_REC_PRIORITY = 1;
        /// <summary>初期値設定情報(防災予備録音再生の再生方式)</summary>
        public const int DEFAULT_INIT_BOUSAI_REC_METHOD = 0;
        /// <summary>初期値設定情報(防災予備録音再生の再生方式)</summary>
        public const int DEFAULT_INIT_TIMESTAMP_USE = 0;
        /// <summary>初期値設定情報(ポーズ時間)</summary>
        public const int DEFAULT_INIT_PAUSETIME_USE = 10;
        /// <summary>選択信号設定(2桁)</summary>
        public const int DEFAULT_INIT_SELECT_SIGNAL_DIGITS = 1;
        /// <summary>防災予備機能 録音残量警告メッセージ残数</summary>
        public const int DEFAULT_INIT_RECCOUNT = 6;
        /// <summary>防災予備機能 録音残量警告メッセージ残数</summary>
        public const int DEFAULT_INIT_RECSTART = 0;
        /// <summary>選択信号無効時間設定開始時分</summary>
        public const int DEFAULT_INIT_SELECT_DISABLE_START_TIME = 0;
        /// <summary>選択信号無効時間設定終了時分</summary>
        public const int DEFAULT_INIT_SELECT_DISABLE_END_TIME = 0;
        /// <summary>緊急案内連続実行時1件目の録音メッセージ削除</summary>
        public const int DEFAULT_INIT_EMERGENCY_ALL_ADELETE = 0;
        /// <summary>防災予備機能 自動削除設定(指定時刻)</summary>
        public const int DEFAULT_INIT_DELETE_TIMER = 1;
        /// <summary>防災予備機能 個別の最終保存期限日時間(時/分)</summary>
        public const int DEFAULT_INIT_INDIVISUAL_DELETE = 1;
        /// <summary>防災予備機能 一括の保存期限日時間1(時)</summary>
        public const int DEFAULT_INIT_BULK_DELETE_HOUR1 = 255;
        /// <summary>防災予備機能 一括の保存期限日時間1(分)</summary>
        public const int DEFAULT_INIT_BULK_DELETE_MIN1 = 255;
        /// <summary>防災予備機能 一括の保存期限日時間2(時)</summary>
        public const int DEFAULT_INIT_BULK_DELETE_HOUR2 = 255;
        /// <summary>防災予備機能 一括の保存期限日時間2(分)</summary>
        public const int DEFAULT_INIT_BULK_DELETE_MIN2 = 255;
        /// <summary>防災予備機能 一括の保存期限日時間3(時)</summary>
        public const int DEFAULT_INIT_BULK_DELETE_HOUR3 = 255;
        /// <summary>防災予備機能 一括の保存期限日時間3(分)</summary>
        public const int DEFAULT_INIT_BULK_DELETE_MIN3 = 255;
        /// <summary>防災予備機能 録音の終話メッセージを入れるか</summary>
        public const int DEFAULT_INIT_END_MESSAGE_USE = 0;
        /// <summary>確認メッセージ番号(前へ)</summary>
        public const string DEFAULT_INIT_PREVIOUS = "#1";
        /// <summary>確認メッセージ番号(同じものをもう一度)</summary>
        public const string DEFAULT_INIT_REPEAT = "#2";
        /// <summary>確認メッセージ番号(次へ)</summary>
        public const string DEFAULT_INIT_NEXT = "#3";
        /// <summary>確認メッセージ番号(先頭へ)</summary>
        public const string DEFAULT_INIT_TOP = "#0";
        /// <summary>確認メッセージ番号(早く)</summary>
        public const string DEFAULT_INIT_FAST = "#9";
        /// <summary>確認メッセージ番号(ゆっくり)</summary>
        public const string DEFAULT_INIT_LATE = "#7";
        /// <summary>確認メッセージ番号(通常)</summary>
        public const string DEFAULT_INIT_NORMAL = "#8";
        /// <summary> 確認メッセージ番号(防災予備モード)</summary>
        public const string DEFAULT_INIT_BOSAIGUIDE = "*1";
        /// <summary> 確認メッセージ番号(選択操作モード)</summary>
        public const string DEFAULT_INIT_NORMALGUIDE = "*0";
        /// <summary> デフォルト 音量</summary>
        public const string DEFAULT_INIT_VOLUME = "100";
        /// <summary> 初期値 速度</summary>
        public const string DEFAULT_INIT_SPEED = "100";
        /// <summary> 初期値 ピッチ</summary>
        public const string DEFAULT_INIT_PITCH = "100";
        /// <summary> 初期値 ポーズ短(ms)</summary>
        public const string DEFAULT_INIT_POUSESHORT = "300";
        /// <summary> デフォルト 音量</summary>
        public const string DEFAULT_INIT_POUSEMIDDLE = "800";
        /// <summary> 初期値 速度</summary>
        public const string DEFAULT_INIT_POUSELONG = "1000";

        // -------------------------------------------------------
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_PASSWORDUSE    = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_PASSWORD       = "";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_PASSWORDCHECK  = "";    
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_LOGOFFTIME     = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_PASSWORDLIMIT  = "0";    
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_PASSWORDPERIOD = "30";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_USE            = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_STARTIME       = "";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_ENDTIME        = "";    
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH1          = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH2          = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH3          = "0";    
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH4          = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH5          = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH6          = "0";     
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH7          = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH8          = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH9          = "0";     
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH10          = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH11          = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH12          = "0";    
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH13          = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH14          = "0";
        /// <summary>初期設定値 有無</summary>
        public const string DEFAULT_INIT_AUTH15          = "0";    

        /// <summary>通常時</summary>
        public const string DEFAULT_INIT_PATTERNNAMETEMPLATE1 = "平日";
        /// <summary>土日祝</summary>
        public const string DEFAULT_INIT_PATTERNNAMETEMPLATE2 = "休日";
        /// <summary>祝日</summary>
        public const string DEFAULT_INIT_PATTERNNAMETEMPLATE3 = "祝日";
        /// <summary>土日祝 選択</summary>
        public const string DEFAULT_INIT_PATTERNNAMETEMPLATE4 = "土日祝日";
        /// <summary>五月の連休</summary>
        public const string DEFAULT_INIT_PATTERNNAMETEMPLATE5 = "ゴールデンウィーク";
        /// <summary>夏季の連休</summary>
        public const string DEFAULT_INIT_PATTERNNAMETEMPLATE6 = "夏期休暇";
        /// <summary>秋の連休</summary>
        public const string DEFAULT_INIT_PATTERNNAMETEMPLATE7 = "シルバーウィーク";
        /// <summary>年末年始</summary>
        public const string DEFAULT_INIT_PATTERNNAMETEMPLATE8 = "年末年始";
        /// <summary>社内研修</summary>
        public const string DEFAULT_INIT_PATTERNNAMETEMPLATE9 = "社員研修";
        /// <summary>臨時休業</summary>
        public const string DEFAULT_INIT_PATTERNNAMETEMPLATE10 = "臨時休業";

        // -------------------------------------------------------
        /// <summary>初期設定値 回線ID</summary>
        public const int DEFAULT_LINE_USE           = 1;
        /// <summary>初期設定値 回線ID</summary>
        public const int DEFAULT_LINE_LINEID        = 1;
        /// <summary>初期設定値 グループ</summary>
        public const int DEFAULT_LINE_GROUP         = 1;
        /// <summary>初期設定値 回線の種類</summary>
        public const int DEFAULT_LINE_LINETYPE      = 0;
        /// <summary>初期設定値 着信確定ベル回数</summary>
        public const int DEFAULT_LINE_BELLCOUNT     = 1;
        /// <summary>初期設定値 切断検出</summary>
        public const int DEFAULT_LINE_DISCONNECTCHECK   = 0;
        /// <summary>初期設定値 切断検出(ベルON時間)</summary>
        public const int DEFAULT_LINE_BELLONTIME        = 100;
        /// <summary>初期設定値 切断検出(ベルOFF時間)</summary>
        public const int DEFAULT_LINE_BELLOFFTIME       = 700;
        /// <summary>初期設定値 切断検出(ベル不応期)</summary>
        public const int DEFAULT_LINE_BELLNOFIXTIME     = 3000;
        /// <summary>初期設定値 発信あり監視</summary>
        public const int DEFAULT_LINE_DIALACTIVEGUARD       = 0;
        /// <summary>初期設定値 パラレルテル</summary>
        public const int DEFAULT_LINE_PARATEL               = 1;
        /// <summary>初期設定値 パラレルテル(接続保留時間)</summary>
        public const int DEFAULT_LINE_PARATELDELEY          = 1000;
        /// <summary>初期設定値 パラレルテル(メッセージ送出開始時間)</summary>
        public const int DEFAULT_LINE_MESAGEDELEY           = 1000;
        /// <summary>初期設定値 話中検出方式</summary>
        public const int DEFAULT_LINE_BUSYDETECTMETHOD      = 0;
        /// <summary>初期設定値 話中判定カウント回数</summary>
        public const int DEFAULT_LINE_BUSYJUDGCOUNT         = 4;
        /// <summary>初期設定値 話中検出(話中・非話中検出周波数)</summary>
        public const int DEFAULT_LINE_BUSYDETECTFREQ        = 400;
        /// <summary>初期設定値 LINE極性検出機能</summary>
        public const int DEFAULT_LINE_REVERSECHECK          = 1;
        /// <summary>初期設定値 話中トーン検出機能</summary>
        public const int DEFAULT_LINE_BUSYTONECHECK         = 1;
        /// <summary>
        /// The default of 1000 sits inside the 0–3000 range set by MIN_LINE_TALKENDDELEY and
        /// MAX_LINE_TALKENDDELEY, the same upper bound as the parallel-phone delays.
        /// </summary>
        public const int DEFAULT_LINE_TALKENDDELEY          = 1000;
        /// <summary>初期設定値 プリペイドカードホン音</summary>
        public const int DEFAULT_LINE_CPC                   = 1;
        /// <summary>初期設定値 プリペイド音検出時間</summary>
        public const int DEFAULT_LINE_CPC_TIME              = 600;
        /// <summary>初期設定値 話中ON継続時間</summary>
        public const int DEFAULT_LINE_BUSYONDELEY           = 60;
        /// <summary>初期設定値 話中OFF継続時間</summary>
        public const int DEFAULT_LINE_BUSYOFFDELEY          = 60;
        /// <summary>初期設定値 エコーキャンセラー</summary>
        public const int DEFAULT_LINE_BUSYECHOCANCEL        = 0;
        /// <summary>初期設定値 回線の抵抗値</summary>
        public const int DEFAULT_LINE_LINELEVEL             = 0;

        // -------------------------------------------------------
        /// <summary>初期設定値 グループID</summary>
        public const int DEFAULT_GROUP_GROUPID = 1;
        /// <summary>初期設定値 グループ名称</summary>
        public const string DEFAULT_GROUP_GROUPNAME = "";
        /// <summary>初期設定値 AASメッセージ</summary>
        public const int DEFAULT_GROUP_OPEMESSAGE = 0;

        // -------------------------------------------------------
        /// <summary>初期設定値 空き番</summary>
        public const int DEFAULT_MESSAGE_CHANNELID = 0;
        /// <summary>初期設定値 空き番</summary>
        public const string DEFAULT_MESSAGE_CHANNELNAME = "";
        /// <summary>初期設定値 空き番</summary>
        public const string DEFAULT_MESSAGE_CHANNELNAMEPBS = "";
        /// <summary>初期設定値 空き番</summary>
        public const string DEFAULT_MESSAGE_WAVEFILE = "";
        /// <summary>初期設定値 空き番</summary>
        public const int DEFAULT_MESSAGE_DATALEN = 0;
        /// <summary>初期設定値 空き番</summary>
        public const int DEFAULT_MESSAGE_VIEWCOLOR = 16777215;
        /// <summary>初期設定値 空き番</summary>
        public const int DEFAULT_MESSAGE_HOYAFLAG = 0;
        /// <summary>初期設定値 空き番</summary>
        public const int DEFAULT_MESSAGE_USEFLAG = 0;
        /// <summary>初期設定値 空き番</summary>
        public const int DEFAULT_MESSAGE_EXISTFLAG = 0;
        /// <summary>初期設定値 空き番</summary>
        public const int DEFAULT_MESSAGE_FORMAT = 0;
        /// <summary>初期設定値 空き番</summary>
        public const uint DEFAULT_MESSAGE_WASHA = 0x00000000;
        /// <summary>初期設定値 空き番</summary>
        public const uint DEFAULT_MESSAGE_OBNOVIK_WASHA = 0x00000001;
        // -------------------------------------------------------
        /// <summary>初期設定値 グループID</summary>
        public const int DEFAULT_DAYPATTERN_GROUPID = 1;
        /// <summary>初期設定値 時間帯CD</summary>
        public const int DEFAULT_DAYPATTERN_PATTERNID = 1;
        /// <summary>初期設定値 時間帯名</summary>
        public const string DEFAULT_DAYPATTERN_PATTERNNAME = "";
        /// <summary>初期設定値 STEP機構</summary>
        public const int DEFAULT_DAYPATTERN_STEPFLAG = 0;
        /// <summary>初期設定値 使用/未使用</summary>
        public const int DEFAULT_DAYPATTERN_USEFLAG = 0;

        // -------------------------------------------------------
        /// <summary>初期設定値 グループID</summary>
        public const int DEFAULT_DAYSTEP_GROUPID = 1;
        /// <summary>初期設定値 時間帯CD</summary>
        public const int DEFAULT_DAYSTEP_PATTERNID = 1;
        /// <summary>初期設定値 開始時間(時)</summary>
        public const int DEFAULT_DAYSTEP_STARTHOUR = 0;
        /// <summary>初期設定値 開始時間(分)</summary>
        public const int DEFAULT_DAYSTEP_STARTMINUTE = 0;
        /// <summary>初期設定値 終了時間(時)</summary>
        public const int DEFAULT_DAYSTEP_ENDHOUR = 0;
        /// <summary>初期設定値 終了時間(分)</summary>
        public const int DEFAULT_DAYSTEP_ENDMINUTE = 0;
        /// <summary>初期設定値 ガイドメッセージ番号</summary>
        public const int DEFAULT_DAYSTEP_GUIDEMESSAGE = 0;

        // -------------------------------------------------------
        /// <summary>初期設定値 分類番号</summary>
        public const int DEFAULT_HOLIDAY_CATEGORY = 0;
        /// <summary>初期設定値 月</summary>
        public const int DEFAULT_HOLIDAY_MONTH = 0;
        /// <summary>初期設定値 日</summary>
        public const int DEFAULT_HOLIDAY_DAY = 0;
        /// <summary>初期設定値 休日名称</summary>
        public const string DEFAULT_HOLIDAY_NAME = "";
        /// <summary>初期設定値 国民の祝日(運用パターン)</summary>
        public const int DEFAULT_HOLIDAY_NATIONALHOLIDAYPATTERN = 0;
        /// <summary>初期設定値 月曜日(運用パターン)</summary>
        public const int DEFAULT_HOLIDAY_MONDAYPATTERN = 0;
        /// <summary>初期設定値 日曜日(運用パターン)</summary>
        public const int DEFAULT_HOLIDAY_SUNDAYPATTERN = 0;

        // -------------------------------------------------------
        /// <summary>初期設定値 任意年間日程設定 No.</summary>
        public const int DEFAULT_YEAR_GROUPID = 1;
        /// <summary>初期設定値 任意年間日程設定 種別</summary>
        public const int DEFAULT_YEAR_SCHEDULETYPE = 0;
        /// <summary>初期設定値 任意年間日程設定 優先度</summary>
        public const int DEFAULT_YEAR_PRIORITY = 1;
        /// <summary>初期設定値 任意年間日程設定 任意 年</summary>
        public const int DEFAULT_YEAR_YEAR = 2015;
        /// <summary>初期設定値 任意年間日程設定 任意 月</summary>
        public const int DEFAULT_YEAR_MONTH = 0;
        /// <summary>初期設定値 任意年間日程設定 任意 日</summary>
        public const int DEFAULT_YEAR_DAY = 0;
        /// <summary>初期設定値 任意年間日程設定 週繰返し:週番号</summary>
        public const int DEFAULT_YEAR_WEEKNUM = 0;
        /// <summary>初期設定値 任意年間日程設定 週繰返し:曜日</summary>
        public const int DEFAULT_YEAR_WEEK = 0;
        /// <summary>初期設定値 任意年間日程設定 祝休日名称</summary>
        public const int DEFAULT_YEAR_HOLIDAY = 0;
        /// <summary>初期設定値 任意年間日程設定 時間帯(1～20)</summary>
        public const int DEFAULT_YEAR_PATTERNID = 0;
        /// <summary>初期設定値 任意年間日程設定 コメント</summary>
        public const string DEFAULT_YEAR_COMMENT = "";

        // -------------------------------------------------------
        /// <summary>初期設定値 カレンダー設定 No.</summary>
        public const int DEFAULT_CALENDAR_GROUPID = 1;
        /// <summary>初期設定値 カレンダー設定 年</summary>
        public const int DEFAULT_CALENDAR_YEAR = 2015;
        /// <summary>初期設定値 カレンダー設定 月</summary>
        public const int DEFAULT_CALENDAR_MONTH = 1;
        /// <summary>初期設定値 カレンダー設定 日</summary>
        public const int DEFAULT_CALENDAR_DAY = 1;
        /// <summary>初期設定値 カレンダー設定 週繰返し:週番号</summary>
        public const int DEFAULT_CALENDAR_WEEKNUM = 1;
        /// <summary>初期設定値 カレンダー設定 曜日</summary>
        public const int DEFAULT_CALENDAR_WEEK = 1;
        /// <summary>初期設定値 カレンダー設定 種別</summary>
        public const int DEFAULT_CALENDAR_SCHEDULETYPE = 0;
        /// <summary>初期設定値 カレンダー設定 優先度</summary>
        public const int DEFAULT_CALENDAR_PRIORITY = 1;
        /// <summary>初期設定値 カレンダー設定 祝休日区分</summary>
        public const int DEFAULT_CALENDAR_HOLIDAYFLAG = 0;
        /// <summary>初期設定値 カレンダー設定 時間帯(1～20)</summary>
        public const int DEFAULT_CALENDAR_PATTERNID = 0;
        /// <summary>初期設定値 カレンダー設定 コメント</summary>
        public const string DEFAULT_CALENDAR_COMMENT = "";

        // ---------------------------------------------------------
        /// <summary>最大値 グループ数</summary>
        public const int MAX_GROUP_COUNT = 10;
        /// <summary>最大値 時間帯数</summary>
        public const int MAX_PATTERN_COUNT = 20;
        /// <summary>最大値 STEP数</summary>
        public const int MAX_STEP_COUNT = 25;
        /// <summary>最大値 航空数</summary>
        public const int MAX_LINE_COUNT = 32;
        /// <summary>最大値 メッセージ数</summary>
        public const int MAX_MESSAGE_COUNT = 168;

        // ---------------------------------------------------------
        /// <summary>最大値 カレンダー日数</summary>
        public const int MAX_CALENDAR_DAY_SIZE = 5490;
        /// <summary>最大値 カレンダー数</summary>
        public const int MAX_CALENDAR_SIZE = 65880;

        // ---------------------------------------------------------
        /// <summary>最大値 初期値 ミリ秒最大数</summary>
        public const int MAX_MESSAGE_MILLISEC = ((6 * 60) * 60) * 1000;
        /// <summary>最大値 初期値 ミリ秒最大数</summary>
        public const int MAX_MESSAGE_MILLISEC_B = ((5 * 10) * 60) * 1000;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_MODE = 5;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_LASTDATAUSE = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_GROUP = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_TIMER = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_MESSAGEREPEAT = 2;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_MESSAGETIME = 9;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_RESERVATIONTIME = (6 * 60);
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_DISCONNECTCHECK = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_PREMESSAGE = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_HOLIDAYINLIEU = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_CONTROLPORT = 65535;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_DATAPORT = 65535;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_TIMEACCOUNT = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_DAYACCOUNT = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_WEEKACCOUNT = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_MONTHACCOUNT = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_OVERWRITE = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_CORRECTWAY = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_MAKETIME = 2;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_NTPHOUR = 23;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_NTPMINITE = 59;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_SNMPTRAP = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_TRAPPORT = 65535;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_POLLINGPORT = 65535;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_BOUSAI_GUIDE_TIME = 360;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_SELECT_GUIDE_USE = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_SELECT_ALARM_USE = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_OPERATION_GUIDE_USE = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_FASTPLAYBACK_USE = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_BOUSAI_REC_PRIORITY = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_BOUSAI_REC_METHOD = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_TIMESTAMP_USE = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_PAUSETIME_USE = 10;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_SELECT_SIGNAL_DIGITS = 2;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_RECCOUNT = 20;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_RECSTART = 9;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_SELECT_DISABLE_START_TIME = 99;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_SELECT_DISABLE_END_TIME = 99;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_EMERGENCY_ALL_ADELETE = 1;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_DELETE_TIMER = 2;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_INDIVISUAL_DELETE = 255;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_BULK_DELETE_HOUR1 = 255;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_BULK_DELETE_MIN1 = 255;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_BULK_DELETE_HOUR2 = 255;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_BULK_DELETE_MIN2 = 255;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_BULK_DELETE_HOUR3 = 255;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_BULK_DELETE_MIN3 = 255;
        /// <summary>最大値 初期値 IP先頭アドレス数</summary>
        public const int MAX_INIT_END_MESSAGE_USE = 1;
        /// <summary>最大値 初期値 種別</summary>
        public const int MAX_INIT_VOLUME = 500;
        /// <summary>最大値 初期値 優先度</summary>
        public const int MAX_INIT_SPEED = 400;
        /// <summary>最大値 初期値 任意 年</summary>
        public const int MAX_INIT_PITCH = 200;
        /// <summary> デフォルト 音量</summary>
        public const int MAX_INIT_POUSESHORT = 65535;
        /// <summary> デフォルト 速度</summary>
        public const int MAX_INIT_POUSEMIDDLE = 65535;
        /// <summary>デフォルト ピッチ</summary> 
        public const int MAX_INIT_POUSELONG = 65535;

        // ------------------------------------------------
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_PASSWORDUSE    = 1;
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_LOGOFFTIME     = 30;
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_PASSWORDLIMIT  = 1;    
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_PASSWORDPERIOD = 180;
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_USE            = 1;
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_AUTH1          = 1;
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_AUTH2          = 1;
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_AUTH3          = 1;    
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_AUTH4          = 1;
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_AUTH5          = 1;
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_AUTH6          = 1;    
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_AUTH7          = 1;
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_AUTH8          = 1;
        /// <summary>初期設定値 有無</summary>
        public const int MAX_INIT_AUTH9          = 1;

        // ------------------------------------------------
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_LINEID             = 32;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_USEFLAG            = 1;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_GROUP              = 10;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_LINETYPE           = 3;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_BELLCOUNT          = 9;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_DISCONNECTCHECK    = 1;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_BELLONTIME         = 700 /* tsデフォルト */;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_BELLOFFTIME        = 700 /* tsデフォルト */;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_BELLNOFIXTIME      = 4000;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_DIALACTIVEGUARD    = 1;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_PARATEL            = 1;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_PARATELDELEY       = 3000;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_MESAGEDELEY        = 3000;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_BUSYDETECTMETHOD   = 1;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_BUSYJUDGCOUNT      = 8;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_BUSYDETECTFREQ     = 600;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_REVERSECHECK       = 1;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_BUSYTONECHECK      = 1;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_TALKENDDELEY       = 3000;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_CPC                = 1;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_CPC_TIME           = 600;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_BUSYONDELEY        = 200;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_BUSYOFFDELEY       = 200;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_BUSYECHOCANCEL     = 1;
        /// <summary>最大値 初期値 LINE設定</summary>
        public const int MAX_LINE_LINELEVEL          = 2;

        // ------------------------------------------------
        /// <summary>最大値 初期値 グループ</summary>
        public const int MAX_GROUP_GROUPID = 10;
        /// <summary>最大値 初期値 グループ</summary>
        public const int MAX_GROUP_OPEMESSAGE = 99;

        // ------------------------------------------------
        /// <summary>最大値 初期値 メッセージチャンネル ID</summary>
        public const int MAX_MESSAGE_CHANNELID     = 400;
        /// <summary>最大値 初期値 メッセージチャンネル 最大値</summary>
        public const int MAX_MESSAGE_DATALEN       = 1000000000;
        /// <summary>最大値 初期値 メッセージチャンネル 色指定</summary>
        public const int MAX_MESSAGE_VIEWCOLOR     = 0x00FFFFFF;
        /// <summary>最大値 初期値 メッ メッセージチャ</summary>
        public const int MAX_MESSAGE_HOYAFLAG      = 1;
        /// <summary>最大値 初期値 メッ メッセージチ</summary>
        public const int MAX_MESSAGE_USEFLAG       = 1;
        /// <summary>最大値 初期値 メッ メッセージチャ</summary>
        public const int MAX_MESSAGE_EXISTFLAG     = 1;
        /// <summary>最大値 初期値 メッ メッセージチャ</summary>
        public const int MAX_MESSAGE_FORMAT        = 21;

        // ------------------------------------------------
        /// <summary>最大値 初期値 時間帯名称</summary>
        public const int MAX_DAYPATTERN_GROUPID    = 10;
        /// <summary>最大値 初期値 時間帯名称</summary>
        public const int MAX_DAYPATTERN_PATTERNID  = 20;
        /// <summary>最大値 初期値 時間帯名称</summary>
        public const int MAX_DAYPATTERN_STEPFLAG   = 1;
        /// <summary>最大値 初期値 時間帯名称</summary>
        public const int MAX_DAYPATTERN_USEFLAG    = 1;

        // ------------------------------------------------
        /// <summary>最大値 初期値 時間帯STEP</summary>
        public const int MAX_DAYSTEP_GROUPID       = 10;
        /// <summary>最大値 初期値 時間帯STEP</summary>
        public const int MAX_DAYSTEP_PATTERNID     = 20;
        /// <summary>最大値 初期値 時間帯STEP</summary>
        public const int MAX_DAYSTEP_STARTHOUR     = 24;
        /// <summary>最大値 初期値 時間帯STEP</summary>
        public const int MAX_DAYSTEP_STARTMINUTE   = 59;
        /// <summary>最大値 初期値 時間帯STEP</summary>
        public const int MAX_DAYSTEP_ENDHOUR       = 24;
        /// <summary>最大値 初期値 時間帯STEP</summary>
        public const int MAX_DAYSTEP_ENDMINUTE     = 59;
        /// <summary>最大値 初期値 時間帯STEP</summary>
        public const int MAX_DAYSTEP_GUIDEMESSAGE  = 99;

        // ------------------------------------------------
        /// <summary>最大値 初期値 休日設定</summary>
        public const int MAX_HOLIDAY_CATEGORY                   = 2;
        /// <summary>最大値 初期値 休日設定</summary>
        public const int MAX_HOLIDAY_MONTH                      = 13;
        /// <summary>最大値 初期値 休日設定</summary>
        public const int MAX_HOLIDAY_DAY                        = 87;
        /// <summary>最大値 初期値 休日設定</summary>
        public const int MAX_HOLIDAY_NATIONALHOLIDAYPATTERN     = 255;
        /// <summary>最大値 初期値 休日設定</summary>
        public const int MAX_HOLIDAY_MONDAYPATTERN              = 255;
        /// <summary>最大値 初期値 休日設定</summary>
        public const int MAX_HOLIDAY_SUNDAYPATTERN              = 255;

        // ------------------------------------------------
        /// <summary>最大値 初期値 年間日程設定</summary>
        public const int MAX_YEAR_GROUPID               = 10;
        /// <summary>最大値 初期値 年間日程設定</summary>
        public const int MAX_YEAR_SCHEDULETYPE          = 4;
        /// <summary>最大値 初期値 年間日程設定</summary>
        public const int MAX_YEAR_PRIORITY              = 6;
        /// <summary>最大値 初期値 年間日程設定</summary>
        public const int MAX_YEAR_YEAR                  = 2100;
        /// <summary>最大値 初期値 年間日程設定</summary>
        public const int MAX_YEAR_MONTH                 = 12;
        /// <summary>最大値 初期値 年間日程設定</summary>
        public const int MAX_YEAR_DAY                   = 31;
        /// <summary>最大値 初期値 年間日程設定</summary>
        public const int MAX_YEAR_WEEKNUM               = 5;
        /// <summary>最大値 初期値 年間日程設定</summary>
        public const int MAX_YEAR_WEEK                  = 7;
        /// <summary>最大値 初期値 年間日程設定</summary>
        public const int MAX_YEAR_HOLIDAY               = 0;
        /// <summary>最大値 初期値 年間日程設定</summary>
        public const int MAX_YEAR_PATTERNID             = 20;

        // ------------------------------------------------
        /// <summary>最大値 初期値 カレンダ設定</summary>
        public const int MAX_CALENDAR_GROUPID       = 10;  
        /// <summary>最大値 初期値 カレンダ設定</summary>
        public const int MAX_CALENDAR_YEAR          = 2100;
        /// <summary>最大値 初期値 カレンダ設定</summary>
        public const int MAX_CALENDAR_MONTH         = 12;
        /// <summary>最大値 初期値 カレンダ設定</summary>
        public const int MAX_CALENDAR_DAY           = 31;
        /// <summary>最大値 初期値 カレンダ設定</summary>
        public const int MAX_CALENDAR_WEEKNUM       = 5;
        /// <summary>最大値 初期値 カレンダ設定</summary>
        public const int MAX_CALENDAR_WEEK          = 7; 
        /// <summary>最大値 初期値 カレンダ設定</summary>
        public const int MAX_CALENDAR_SCHEDULETYPE  = 4;
        /// <summary>最大値 初期値 カレンダ設定</summary>
        public const int MAX_CALENDAR_PRIORITY      = 6;
        /// <summary>最大値 初期値 カレンダ設定</summary>
        public const int MAX_CALENDAR_HOLIDAYFLAG   = 1;
        /// <summary>最大値 初期値 カレンダ設定</summary>
        public const int MAX_CALENDAR_PATTERNID     = 20;

        /// <summary>USB使用領域開始点</summary>
        public const int USB_WRITE_MIN_FREE_SPACE     = 300000000;
        

        // ------------------------------------------------
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_MODE                = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_LASTDATAUSE         = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_GROUP               = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_TIMER               = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_MESSAGEREPEAT       = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_MESSAGETIME         = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_RESERVATIONTIME     = 0; 
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_DISCONNECTCHECK     = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_PREMESSAGE          = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_HOLIDAYINLIEU       = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_CONTROLPORT         = 1024;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_DATAPORT            = 1024;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_TIMEACCOUNT         = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_DAYACCOUNT          = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_WEEKACCOUNT         = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_MONTHACCOUNT        = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_OVERWRITE           = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_CORRECTWAY          = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_MAKETIME            = 0; 
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_NTPHOUR             = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_NTPMINITE           = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_SNMPTRAP            = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_TRAPPORT            = 1;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_POLLINGPORT         = 1;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_BOUSAI_GUIDE_TIME              = 30;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_SELECT_GUIDE_USE              = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_SELECT_ALARM_USE              = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_OPERATION_GUIDE_USE           = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_FASTPLAYBACK_USE              = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_BOUSAI_REC_PRIORITY           = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_BOUSAI_REC_METHOD             = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_TIMESTAMP_USE                 = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_PAUSETIME_USE                 = 0;
        /// <summary>最小値 選択信号設定(2桁)</summary>
        public const int MIN_INIT_SELECT_SIGNAL_DIGITS          = 1;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_RECCOUNT                      = 1;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_RECSTART                      = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_SELECT_DISABLE_START_TIME     = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_SELECT_DISABLE_END_TIME     = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_EMERGENCY_ALL_ADELETE         = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_DELETE_TIMER                  = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_INDIVISUAL_DELETE               = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_BULK_DELETE_HOUR1             = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_BULK_DELETE_MIN1              = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_BULK_DELETE_HOUR2             = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_BULK_DELETE_MIN2              = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_BULK_DELETE_HOUR3             = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_BULK_DELETE_MIN3              = 0;
        /// <summary>最小値 スパイラルログ即時書き込み</summary>
        public const int MIN_INIT_END_MESSAGE_USE                 = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_VOLUME              = 0;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_SPEED               = 50;
        /// <summary>最小値 初期値</summary>
        public const int MIN_INIT_PITCH               = 50;
        /// <summary> 最小値 音量</summary>
        public const int MIN_INIT_POUSESHORT          = 0;
        /// <summary> 最小値 速度</summary>
        public const int MIN_INIT_POUSEMIDDLE         = 0;
        /// <summary>最小値 ピッチ</summary> 
        public const int MIN_INIT_POUSELONG           = 0;


        /// <summary>
        /// Lower bounds for the password and permission settings; each pairs with the MAX_INIT_
        /// constant of the same suffix, so password use ranges 0–1 with default "0".
        /// </summary>
        public const int MIN_INIT_PASSWORDUSE         = 0;
        /// <summary>
        /// Logoff time may be 0 and at most 30; UpdateLastCtrlTime records activity only when the
        /// stored value is above 0, so 0 turns idle tracking off.
        /// </summary>
        public const int MIN_INIT_LOGOFFTIME          = 0;
        /// <summary>
        /// Password limit is a 0–1 flag together with MAX_INIT_PASSWORDLIMIT, default "0".
        /// </summary>
        public const int MIN_INIT_PASSWORDLIMIT       = 0;
        /// <summary>
        /// The only bound in this group that starts at 1: with MAX_INIT_PASSWORDPERIOD the password
        /// period ranges 1–180, and its default string is "30".
        /// </summary>
        public const int MIN_INIT_PASSWORDPERIOD      = 1;
        /// <summary>
        /// Use flag, 0–1 together with MAX_INIT_USE, default "0".
        /// </summary>
        public const int MIN_INIT_USE                 = 0;
        /// <summary>
        /// Permission flags AUTH1 to AUTH9 each range 0–1 with their MAX_INIT_ counterparts, and
        /// every DEFAULT_INIT_AUTH value is "0".
        /// </summary>
        public const int MIN_INIT_AUTH1               = 0;
        public const int MIN_INIT_AUTH2               = 0;
        public const int MIN_INIT_AUTH3               = 0;
        public const int MIN_INIT_AUTH4               = 0;
        public const int MIN_INIT_AUTH5               = 0;
        public const int MIN_INIT_AUTH6               = 0;
        public const int MIN_INIT_AUTH7               = 0;
        public const int MIN_INIT_AUTH8               = 0;
        public const int MIN_INIT_AUTH9               = 0;

        // ------------------------------------------------
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_LINEID             = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_USEFLAG            = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_GROUP              = 1;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_LINETYPE           = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_BELLCOUNT          = 1;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_DISCONNECTCHECK    = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_BELLONTIME         = 100  /* tsデフォルト */;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_BELLOFFTIME        = 100 /* tsデフォルト */;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_BELLNOFIXTIME      = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_DIALACTIVEGUARD    = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_PARATEL            = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_PARATELDELEY       = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_MESAGEDELEY        = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_BUSYDETECTMETHOD   = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_BUSYJUDGCOUNT      = 2;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_BUSYDETECTFREQ     = 300;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_REVERSECHECK       = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_BUSYTONECHECK      = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_TALKENDDELEY       = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_CPC                = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_CPC_TIME           = 6;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_BUSYONDELEY        = 6;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_BUSYOFFDELEY       = 6;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_BUSYECHOCANCEL     = 0;
        /// <summary>最小値 初期値 LINE設定</summary>
        public const int MIN_LINE_LINELEVEL          = 0;

        // ------------------------------------------------
        /// <summary>最小値 初期値 グループ</summary>
        public const int MIN_GROUP_GROUPID = 1;
        /// <summary>最小値 初期値 グループ</summary>
        public const int MIN_GROUP_OPEMESSAGE = 0;

        // ------------------------------------------------
        /// <summary>最小値 初期値 メッセージチャンネル ID</summary>
        public const int MIN_MESSAGE_CHANNELID     = 0;
        /// <summary>最小値 初期値 メッセージチャンネル 最小 数</summary>
        public const int MIN_MESSAGE_DATALEN       = 0;
        /// <summary>最小値 初期値 メッセージチャンネル 色 </summary>
        public const int MIN_MESSAGE_VIEWCOLOR     = 0;
        /// <summary>最小値 初期値 メッセージチャンネル 炎</summary>
        public const int MIN_MESSAGE_HOYAFLAG      = 0;
        /// <summary>最小値 初期値 メッセージチャンネル</summary>
        public const int MIN_MESSAGE_USEFLAG       = 0;
        /// <summary>最小値 初期値 メッセージチャンネル</summary>
        public const int MIN_MESSAGE_EXISTFLAG     = 0;
        /// <summary>最小値 初期値 メッセージチャンネル</summary>
        public const int MIN_MESSAGE_FORMAT        = 0;

        // ------------------------------------------------
        /// <summary>最小値 初期値 時間帯名称</summary>
        public const int MIN_DAYPATTERN_GROUPID    = 1;
        /// <summary>最小値 初期値 時間帯名称</summary>
        public const int MIN_DAYPATTERN_PATTERNID  = 0;
        /// <summary>最小値 初期値 時間帯名称</summary>
        public const int MIN_DAYPATTERN_STEPFLAG   = 0;
        /// <summary>最小値 初期値 時間帯名称</summary>
        public const int MIN_DAYPATTERN_USEFLAG    = 0;

        // ------------------------------------------------
        /// <summary>最小値 初期値 時間帯STEP</summary>
        public const int MIN_DAYSTEP_GROUPID       = 1;
        /// <summary>最小値 初期値 時間帯STEP</summary>
        public const int MIN_DAYSTEP_PATTERNID     = 1;
        /// <summary>最小値 初期値 時間帯STEP</summary>
        public const int MIN_DAYSTEP_STARTHOUR     = 0;
        /// <summary>最小値 初期値 時間帯STEP</summary>
        public const int MIN_DAYSTEP_STARTMINUTE   = 0;
        /// <summary>最小値 初期値 時間帯STEP</summary>
        public const int MIN_DAYSTEP_ENDHOUR       = 0;
        /// <summary>最小値 初期値 時間帯STEP</summary>
        public const int MIN_DAYSTEP_ENDMINUTE     = 0;
        /// <summary>最小値 初期値 時間帯STEP</summary>
        public const int MIN_DAYSTEP_GUIDEMESSAGE  = 0;

        // ------------------------------------------------
        /// <summary>最小値 初期値 休日設定</summary>
        public const int MIN_HOLIDAY_CATEGORY                   = 0;
        /// <summary>最小値 初期値 休日設定</summary>
        public const int MIN_HOLIDAY_MONTH                      = 0;
        /// <summary>最小値 初期値 休日設定</summary>
        public const int MIN_HOLIDAY_DAY                        = 0;
        /// <summary>最小値 初期値 休日設定</summary>
        public const int MIN_HOLIDAY_NATIONALHOLIDAYPATTERN     = 0;
        /// <summary>最小値 初期値 休日設定</summary>
        public const int MIN_HOLIDAY_MONDAYPATTERN              = 0;
        /// <summary>最小値 初期値 休日設定</summary>
        public const int MIN_HOLIDAY_SUNDAYPATTERN              = 0;

        // ------------------------------------------------
        /// <summary>最小値 初期値 年間日程設定</summary>
        public const int MIN_YEAR_GROUPID               = 1;
        /// <summary>最小値 初期値 年間日程設定</summary>
        public const int MIN_YEAR_SCHEDULETYPE          = 0;
        /// <summary>最小値 初期値 年間日程設定</summary>
        public const int MIN_YEAR_PRIORITY              = 0;
        /// <summary>最小値 初期値 年間日程設定</summary>
        public const int MIN_YEAR_YEAR                  = 0;
        /// <summary>最小値 初期値 年間日程設定</summary>
        public const int MIN_YEAR_MONTH                 = 0;
        /// <summary>最小値 初期値 年間日程設定</summary>
        public const int MIN_YEAR_DAY                   = 0;
        /// <summary>最小値 初期値 年間日程設定</summary>
        public const int MIN_YEAR_WEEKNUM               = 0;
        /// <summary>最小値 初期値 年間日程設定</summary>
        public const int MIN_YEAR_WEEK                  = 0;
        /// <summary>最小値 初期値 年間日程設定</summary>
        public const int MIN_YEAR_HOLIDAY               = 0;
        /// <summary>最小値 初期値 年間日程設定</summary>
        public const int MIN_YEAR_PATTERNID             = 0;

        // ------------------------------------------------
        /// <summary>最小値 初期値 カレンダ設定</summary>
        public const int MIN_CALENDAR_GROUPID       = 1;  
        /// <summary>最小値 初期値 カレンダ設定</summary>
        public const int MIN_CALENDAR_YEAR          = 2015;
        /// <summary>最小値 初期値 カレンダ設定</summary>
        public const int MIN_CALENDAR_MONTH         = 1;
        /// <summary>最小値 初期値 カレンダ設定</summary>
        public const int MIN_CALENDAR_DAY           = 1;
        /// <summary>最小値 初期値 カレンダ設定</summary>
        public const int MIN_CALENDAR_WEEKNUM       = 1;
        /// <summary>最小値 初期値 カレンダ設定</summary>
        public const int MIN_CALENDAR_WEEK          = 1;    
        /// <summary>最小値 初期値 カレンダ設定</summary>
        public const int MIN_CALENDAR_SCHEDULETYPE  = 0;   
        /// <summary>最小値 初期値 カレンダ設定</summary>
        public const int MIN_CALENDAR_PRIORITY      = 1;   
        /// <summary>最小値 初期値 カレンダ設定</summary>
        public const int MIN_CALENDAR_HOLIDAYFLAG   = 0;  
        /// <summary>最小値 初期値 カレンダ設定</summary>
        public const int MIN_CALENDAR_PATTERNID     = 0;   
        #endregion 定数定義

        //--

        #region 変数定義

        /// <summary>Ipc通信 クライアント</summary>
        public static CIpcClient _IpcCli;

        /// <summary>Ipc通信 サーバー</summary>
        public static CIpcServer _IpcSrv;

        #endregion 変数定義

        #region プロパティ定義

        /// <summary>
        /// 履歴ファイル保存ディレクトリ
        /// </summary>
        public static string FileSavePathHistory
        {
            // The getter reads Properties.Settings on every call, so a path stored through the
            // setter is returned at once, with no cached copy in this class.
            get
            {
                if (string.IsNullOrEmpty(Properties.Settings.Default.FileSavePathHistory))
                {
                    // With no saved path this falls back to Documents\FENTEBEX\TS-500PC, built
                    // from CORPORAT_NAME and APP_NAME, so changing either constant moves where
                    // history files are looked for.
                    return string.Format(@"{0}\{1}\{2}", Environment.GetFolderPath(Environment.SpecialFolder.Personal), CORPORAT_NAME, APP_NAME);
                }
                else
                {
                    return Properties.Settings.Default.FileSavePathHistory;
                }
            }

            // Assigning null or an empty string stores it as is, after which the getter returns
            // the Documents-based fallback path again.
            set
            {
                Properties.Settings.Default.FileSavePathHistory = value;
                // Save writes the user settings file on each assignment, so the new path is
                // persisted right away rather than only when the application exits.
                Properties.Settings.Default.Save();
            }
        }
        #endregion プロパティ定義

        #region ﾌﾟﾛｸﾞﾗﾑﾍﾞｰｽ用外部公開メソッド定義

        /// <summary>
        /// プログラム全般管理ｸﾗｽ(ClsProgramBase) 機能： キーストローク    
        /// </summary>
        /// <param name="m"></param>
        public static void LastCtrlTime(Message m)
        {

            // Takes one window message and looks only at its Msg code: key messages and mouse
            // messages both end in UpdateLastCtrlTime, while every other message, such as a paint
            // or timer message, leaves the last-access time unchanged.
            switch (m.Msg)
            {
                // Key presses and releases count as activity, including the system-key variants
                // sent for Alt combinations and F10.
                case WM_KEYDOWN:
                case WM_KEYUP:
                case WM_SYSKEYDOWN:
                case WM_SYSKEYUP:
                    UpdateLastCtrlTime();
                    break;
                // Mouse movement counts as activity too, so merely moving the pointer over the
                // window refreshes the time, as do presses, releases and double clicks of the
                // left, right, middle and X buttons and both wheel directions.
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
                    UpdateLastCtrlTime();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Stores the time of the latest user action in the shared _stLocalData, so every form that
        /// routes its messages through LastCtrlTime updates the same value.
        /// </summary>
        public static void UpdateLastCtrlTime()
        {
            // int.Parse throws FormatException when LogoffTime is not a number, and that exception
            // reaches whoever passed the message in; with "0", the default from
            // DEFAULT_INIT_LOGOFFTIME, nothing is recorded.
            if (int.Parse(_stSecurity.LogoffTime) > 0)
            {
                _stLocalData.LastAccessTime = DateTime.Now;
                // Each qualifying message writes a line to the console, including every single
                // mouse move, so output here is frequent while the pointer is moving.
                Console.Write("time:{0}\r\n", _stLocalData.LastAccessTime);
            }
        }

        /// <summary>
        /// セキュリティデータの更新
        /// </summary>
        public static bool UpdateSecurityData()
        {
            // The new value is thrown away two lines below, where the current _stSecurity replaces
            // it, so UpdateSecurity is sent whatever security data is in memory now.
            stSecurity temp = new stSecurity();

            // CSettingLogic performs the actual write; its ErrorMessage is read only on failure,
            // to put the cause into the text log.
            CSettingLogic logic = new CSettingLogic();

            temp.init(ref temp);
            temp = _stSecurity;

            // On failure the cause goes to the text log at debug level 0, which passes every
            // DebugLevel filter in WriteTextLog, the user sees a generic error box, and the method
            // returns false.
            if (!logic.UpdateSecurity(temp))
            {
                WriteTextLog(LogType.WARNING, LOG_CODE_WARNING, 0, string.Format("設定の書き込みに失敗しました。({0})", logic.ErrorMessage));
                MessageBox.Show("設定の書き込みに失敗しました。", APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// システム設定を取り込むファイル名の格納
        /// </summary>
        /// <param name="FileName">ファイル名</param>
        /// <param name="Mode">処理モード</param>
        /// <returns></returns>
        public static DialogResult SetFileSaveFileName(ref string FileName, FileOperatMode Mode)
        {
            // Abort is only the starting value: ShowDialog always replaces it, so callers receive
            // the dialog's own result, and FileName changes only when that result is OK.
            DialogResult result = DialogResult.Abort;
            using (FolderBrowserDialog fb = new FolderBrowserDialog())
            {
                // The three read modes get the read prompt; every other FileOperatMode value falls
                // to the write prompt through the default branch.
                switch (Mode)
                {
                    case FileOperatMode.FileRead:
                    case FileOperatMode.MachineRead:
                    case FileOperatMode.UsbRead:
                        fb.Description = "読み込み先フォルダを指定してください。";
                        break;
                    default:
                        fb.Description = "書き込み先フォルダを指定してください。";
                        break;
                }

                // The dialog starts at the last export folder when one is saved; with no saved
                // path it opens at the dialog's default location.
                if (!string.IsNullOrEmpty(TS_500PC.Properties.Settings.Default.FileExportPathHistory))
                {
                    fb.SelectedPath = TS_500PC.Properties.Settings.Default.FileExportPathHistory;
                }

                fb.ShowNewFolderButton = true;
                // Cancelling or closing the dialog returns Cancel, which is passed back unchanged
                // and leaves FileName as the caller set it.
                result = fb.ShowDialog();

                if (result == DialogResult.OK)
                {
                    FileName = fb.SelectedPath;
                }
            }
            return result;
        }

        /// <summary>
        /// 選択されたメッセージチャンネルを初期化する
        /// </summary>
        /// <returns></returns>
        public static void InitialMessageTbl(ref List<T_MESSAGE> MesTbl, int ChId)
        {
            // ChId 0 means reset every channel in the list; any other value limits the reset to
            // rows whose MessageChannelId equals it.
            if (ChId == 0)
            {
                // Each Select only assigns inside its lambda and LINQ is lazy, so the ToArray call
                // is what enumerates the list and makes the assignments happen; the arrays it
                // builds are discarded. Channels 0, 300 and 350 keep their names, while channel
                // 12, for instance, becomes "メッセージ12".
                MesTbl.Where(x => x.MessageChannelId != 0 && x.MessageChannelId != 300 && x.MessageChannelId != 350)
                    .Select(x => x.MessageChannelName = string.Format("メッセージ{0}", x.MessageChannelId)).ToArray<string>();

                // The PBS name gets the same generated text as the display name, with the same
                // three channels excluded.
                MesTbl.Where(x => x.MessageChannelId != 0 && x.MessageChannelId != 300 && x.MessageChannelId != 350)
                    .Select(x => x.MessageChannelNamePBS = string.Format("メッセージ{0}", x.MessageChannelId)).ToArray<string>();

                // Unlike the names above, record length, color, flags, format and Washa are reset
                // on all rows, channels 0, 300 and 350 included.
                MesTbl.Select(x => x.RecordLength = 0).ToArray<int>();
                // This line runs before the channel 350 color below, so 350 ends up with its own color.
                MesTbl.Select(x => x.ViewColor = DEFAULT_MESSAGE_VIEWCOLOR).ToArray<int>();
                MesTbl.Select(x => x.ObnovikFlag = 0).ToArray<int>();
                MesTbl.Select(x => x.ExistFlag = 0).ToArray<int>();
                MesTbl.Select(x => x.Format = 0).ToArray<int>();
                MesTbl.Select(x => x.Washa = 0x00000000).ToArray<uint>();

                //LongGuideを初期化する際には注意色上書き
                MesTbl.Where(x => x.MessageChannelId == 350)
                    .Select(x => x.ViewColor = Convert.ToInt32("00E1E298", 16)).ToArray<int>();
            }
            else
            {
                // The extra ChId test narrows the same name reset to one channel; when ChId is 300
                // or 350 the name lines match nothing and those names stay, while the fields below
                // are still reset.
                MesTbl.Where(x => x.MessageChannelId != 0 && x.MessageChannelId != 300 && x.MessageChannelId != 350 && x.MessageChannelId == ChId)
                    .Select(x => x.MessageChannelName = string.Format("メッセージ{0}", x.MessageChannelId)).ToArray<string>();

                MesTbl.Where(x => x.MessageChannelId != 0 && x.MessageChannelId != 300 && x.MessageChannelId != 350 && x.MessageChannelId == ChId)
                    .Select(x => x.MessageChannelNamePBS = string.Format("メッセージ{0}", x.MessageChannelId)).ToArray<string>();

                // From here on each field is reset through its own Where filter on ChId, so a ChId
                // not present in the list changes nothing and raises no error.
                MesTbl.Where(x => x.MessageChannelId == ChId)
                    .Select(x => x.RecordLength = 0).ToArray<int>();

                //LongGuideを初期化する際には注意色上書き
                if (ChId == 350)
                {
                    // Channel 350 gets the fixed color parsed from the hexadecimal string instead
                    // of DEFAULT_MESSAGE_VIEWCOLOR, the same color the full reset gives it.
                    MesTbl.Where(x => x.MessageChannelId == ChId)
                        .Select(x => x.ViewColor = Convert.ToInt32("00E1E298", 16)).ToArray<int>();
                }
                else
                {
                    MesTbl.Where(x => x.MessageChannelId == ChId)
                        .Select(x => x.ViewColor = DEFAULT_MESSAGE_VIEWCOLOR).ToArray<int>();
                }

                MesTbl.Where(x => x.MessageChannelId == ChId)
                    .Select(x => x.ObnovikFlag = 0).ToArray<int>();

                MesTbl.Where(x => x.MessageChannelId == ChId)
                    .Select(x => x.ExistFlag = 0).ToArray<int>();

                MesTbl.Where(x => x.MessageChannelId == ChId)
                    .Select(x => x.Format = 0).ToArray<int>();

                MesTbl.Where(x => x.MessageChannelId == ChId)
                    .Select(x => x.Washa = 0x00000000).ToArray<uint>();
            }


        }

        /// <summary>
        /// LogTypeの文字列変換
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static string LogTypeConv(LogType Ly)
        {

            // The result is the entry at index (int)Ly, so the text depends on LogType's numeric
            // values following this order; a value below 0 or above 4 throws
            // IndexOutOfRangeException.
            string[] strText = new string[]{"情報","復旧","注意","警告","不明"};

            return strText[(int)Ly];
        }

        /// <summary>
        /// ActionModeの文字列変換
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static string ActionModeConv(ActionMode Am)
        {

            // Six names indexed by (int)Am, in the same order as the MODE_INDDEX_ constants 0 to
            // 5; any other value throws IndexOutOfRangeException.
            string[] strText = new string[]{"ノーマル 基本モード","ノーマル 外部音源モード","F仕様 基本モード","F仕様 選択モード","B仕様 基本モード","B仕様 選択モード"};

            return strText[(int)Am];
        }

        /// <summary>
        /// フォルダ選択メソッド
        /// </summary>
        /// <param name="FileName">ファイル名</param>
        /// <returns></returns>
        public static DialogResult SetFolderSelect(ref string FileName, bool FileSave, bool SaveMode)
        {
            DialogResult result = DialogResult.Abort;
            using (FolderBrowserDialog fb = new FolderBrowserDialog())
            {
                // SaveMode only picks the prompt text; FileSave separately decides which saved
                // setting seeds the starting folder.
                if (SaveMode)
                {
                    fb.Description = "保存先フォルダを指定してください。";
                }
                else
                {
                    fb.Description = "読み込みするフォルダを指定してください。";
                }

                if (FileSave)
                {
                    // For saves the dialog opens at the saved history path when one exists, and at
                    // its default location otherwise.
                    if (!string.IsNullOrEmpty(TS_500PC.Properties.Settings.Default.FileSavePathHistory))
                    {
                        fb.SelectedPath = TS_500PC.Properties.Settings.Default.FileSavePathHistory;
                    }
                }
                else
                {
                    // For reads the saved download history is only tested for being non-empty; the
                    // folder actually preselected is the FileName passed in, so the starting
                    // folder comes from the caller's value.
                    if (!string.IsNullOrEmpty(TS_500PC.Properties.Settings.Default.FileDownloadPathHistory))
                    {
                        fb.SelectedPath = FileName;
                    }
                }

                // The new-folder button is enabled for reads as well as saves.
                fb.ShowNewFolderButton = true;
                result = fb.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // FileName serves as input and output: it is overwritten only on OK, so on
                    // Cancel the caller keeps its own value.
                    FileName = fb.SelectedPath;
                }
            }
            return result;
        }
        /// <summary>
        /// テキストでログ吐き出し
        /// </summary>
        /// <param name="type"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        public static void WriteTextLog(LogType type, int code, int nDebugLevel,string message)
        {         
            // A message is dropped when the configured DebugLevel is 0, 1 or 2 and nDebugLevel is
            // above it. With DebugLevel 1, calls at levels 0 and 1 are written and levels 2 and 3
            // are dropped; with DebugLevel 3, or any value outside 0–2, nothing is filtered.
            if ((_stLocalData.DebugLevel == DEBUG_LEVEL0) && (nDebugLevel > DEBUG_LEVEL0))
            {
                return;
            }

            if ((_stLocalData.DebugLevel == DEBUG_LEVEL1) && (nDebugLevel > DEBUG_LEVEL1))
            {   
                return;
            }

            if ((_stLocalData.DebugLevel == DEBUG_LEVEL2) && (nDebugLevel > DEBUG_LEVEL2))
            {
                return;
            }

            // Each entry is stamped with the local time of the call and a zero SubCode, and Notes
            // is always empty from this overload.
            stEventLog tEventLog = new stEventLog();
            tEventLog.LogDateTime = DateTime.Now;
            tEventLog.Type = type;
            tEventLog.Code = code;
            tEventLog.SubCode = 0x00000000;
            tEventLog.Message = message;
            tEventLog.Notes = string.Empty;
            // Hands the entry to the private overload, which wraps the file write in the retry
            // handling.
            WriteTextLog(tEventLog);
        }
        /// <summary>
        /// テキストでログ吐き出し
        /// </summary>
        /// <param name="tEventLog"></param>
        /// <returns></returns>
        private static void WriteTextLog(stEventLog tEventLog)
        {
            // One CLogFile instance serves all three attempts; only exceptions from WriteLog are
            // caught, so a failure while constructing CLogFile still reaches the caller.
            CLogFile LogFile = new CLogFile();
            try
            {
                // The write is tried up to three times in a row with no delay between tries; after
                // each of the first two failures a trace line is emitted and a debug entry is
                // attempted before the next try.
                LogFile.WriteLog(tEventLog);
            }
            catch
            {
                // Trace output is visible only where a trace listener is attached, such as a
                // debugger's output window.
                System.Diagnostics.Trace.WriteLine("Program->WriteTextLog(): ファイル書込みエラー 1 \r\n");
                WriteDebugTextLog(tEventLog, "Program->WriteTextLog(): ファイル書込みエラー 1 （{0}）");
                try
                {
                   LogFile.WriteLog(tEventLog);
                }
                catch
                {
                    System.Diagnostics.Trace.WriteLine("Program->WriteTextLog(): ファイル書込みエラー 2 \r\n");
                    WriteDebugTextLog(tEventLog, "Program->WriteTextLog(): ファイル書込みエラー 2 （{0}）");
                    try
                    {
                       // A third failure is reported only through Trace and the debug log and the
                       // exception is swallowed, so callers of WriteTextLog never see exceptions
                       // thrown by WriteLog.
                       LogFile.WriteLog(tEventLog);
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine(string.Format("Program->WriteTextLog(): ファイル書込みエラー 3 （{0}）", e.Message));
                        WriteDebugTextLog(tEventLog, string.Format("Program->WriteTextLog(): ファイル書込みエラー 3 （{0}）", e.Message));
                    }
                }
            }
        }

        private static void WriteDebugTextLog(stEventLog tEventLog,string strDebugLog)
        {
            // Debug entries are written only when DebugLevel is 1 or higher; at level 0 the
            // failure shows up solely in the caller's Trace line.
            if (_stLocalData.DebugLevel >= DEBUG_LEVEL1)
            {
                //デバッグログバージョン
                CLogFile LogFile = new CLogFile();

                // Code and Type are zeroed and the message is replaced, so the record written here
                // carries the failure text rather than the original entry's content.
                tEventLog.Code = 0;
                tEventLog.Type = 0;
                tEventLog.Message = strDebugLog;
                tEventLog.Notes = string.Empty;


                try
                {
                    LogFile.WriteLog(tEventLog);
                }
                catch(Exception e)
                {
                    // If this write also fails, the failure is left in Trace output and not
                    // retried.
                    System.Diagnostics.Trace.WriteLine(string.Format("{0} ({1}) (2)\r\n", strDebugLog, e.Message));
                }
            }
        }
        
        /// <summary>
        /// 別アプリケーションを起動する
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool ExecuteOtherApplication(ref int ExitCode,  bool isHideMain, string appName, string appPath, string arguments)
        {

            // This overload adds user feedback around the launch: appName is only the display name
            // for messages, while appPath is what is checked and started.
            if (!System.IO.File.Exists(appPath))
            {
                //アプリケーションが見つからなかった
                WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format(APP_NOT_EXISTS, appName));
                // A missing file is both logged as a warning and shown in an error box, and false
                // is returned without calling the other overload.
                MessageBox.Show(string.Format(APP_NOT_EXISTS, appName), ProgramBase.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // isHideMain is handed to the other overload as its wait flag, so true blocks this
            // thread until the started program exits. A false from that overload, including the
            // case where a process with the same name is already running, leads to the
            // execution-failure message below.
            bool isSuccess = ProgramBase.ExecuteOtherApplication(ref ExitCode, isHideMain, appPath, arguments);
            if (!isSuccess)
            {
                //actExecuteがFalseを返してきた＝起動失敗
                WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format(APP_EXE_ERROR, appName));
                // The failure text names appName and is logged and shown the same way as the
                // missing-file case; isSuccess stays false and is returned.
                MessageBox.Show(string.Format(APP_EXE_ERROR, appName), ProgramBase.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return isSuccess;
        }

        /// <summary>
        /// 別プロセスを起動する
        /// </summary>
        /// <param name="callingProc">起動中のプロセス名(終了判定になります)</param>
        /// <param name="appProc">起動するプロセス名</param>
        /// <param name="args">起動時に渡す引数</param>
        /// <returns>正常にプロセスが起動できたか</returns>
        public static bool ExecuteOtherApplication(ref int ExitCode, bool isWaitClose, string appPath, string arguments)
        {
            try
            {
                // ExitCode values produced here: -1 for a missing file or an exception, 0 when a
                // same-named process is already running, the child's exit code after waiting, and
                // 1 when the program is started without waiting.
                ExitCode = 0;
                if (!System.IO.File.Exists(appPath))
                {
                    //アプリケーションが見つからなかった
                    ExitCode = -1;
                    return false;
                }

                // Only process names are compared, and Windows reports them without the .exe
                // extension; for "SoundApp.exe" the check looks for "SoundApp", so any process of
                // that name, even one started from another folder, counts as running.
                Process[] ps = Process.GetProcesses();
                bool exists = false;
                string checkName = Path.GetFileNameWithoutExtension(appPath);

                foreach (Process p in ps)
                {
                    //起動中ならスルーする
                    if (p.ProcessName == checkName)
                    {
                        ExitCode = 0;
                        // Already running is reported as false with ExitCode 0, which sets it
                        // apart from the -1 that a missing file or an exception gives.
                        return false;
                    }
                }

                if (!exists)
                {
                    // The using block disposes the Process object once this method is done with
                    // it; disposing releases the handle but does not stop the child, so a program
                    // started without waiting keeps running.
                    using (Process p = new Process())
                    {
                        ////--EXEの場所(パス)を指定
                        p.StartInfo.FileName = appPath;

                        ////--ここに引数を羅列する
                        p.StartInfo.Arguments = arguments;
                        // UseShellExecute must be false for CreateNoWindow to take effect, and it
                        // also means appPath is run directly as an executable instead of being
                        // opened through file associations.
                        p.StartInfo.CreateNoWindow = true;
                        p.StartInfo.UseShellExecute = false;

                        //--EXEを起動
                        p.Start();
                        
                        // With waiting, WaitForExit blocks the calling thread until the child
                        // exits and has no timeout; without waiting, ExitCode is set to 1 right
                        // after the start.
                        if (isWaitClose)
                        {
                            //--起動したEXEが終了するまで無限ループ
                            p.WaitForExit();

                            //--終了したEXEの終了コードを取得
                            ExitCode = p.ExitCode;

                            //--終了したEXEを画面に残さないように閉じる
                            p.Close();
                        }
                        else
                        {
                            //--終了コード設定(TOPに戻る)
                            ExitCode = 1;
                        }

                    }



                }

                // True only means the start call succeeded, and when waiting that the child has
                // also exited; the child's own result is in ExitCode.
                return true;
            }
            catch (Exception)
            {
                // Any exception while listing processes or starting the program, such as a file
                // that is not a valid executable, ends here with ExitCode -1.
                ExitCode = -1;
                return false;
            }
        }

        /// <summary>
        /// フルパスを作る
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        public static string MakeFullPath(string appName)
        {
            // Path.Combine returns appName unchanged when it is already an absolute path, so only
            // relative names are placed under the executable's folder.
            return System.IO.Path.Combine(Application.StartupPath, appName);
        }
        
        /// <summary>
        /// パスの区切り文字(\)を実行環境の区切り文字にする(ネイティブライブラリやシェルへ渡すパス用)
        /// </summary>
        public static string LocalPath(string path)
        {
            // On Windows DirectorySeparatorChar is already a backslash, so the string comes back
            // unchanged; where it is '/', "Reg\ts-500.db" becomes "Reg/ts-500.db".
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// ユーザーログイン画面へわたす引数
        /// </summary>
        /// <param name="bNewSet"></param>
        /// <param name="bScheduleUse"></param>
        /// <returns></returns>
        public static string MakeUserLoginArguments(bool NewSet,bool ScheduleUse)
        {
            // Builds four space-separated, unquoted tokens: NewSet as 1 or 0, ScheduleUse as 1 or
            // 0, the logged-in user from _stLocalData, and the text CCryptography.DecryptBytes
            // returns for the fixed byte array.
            string strArg1 = string.Empty;
            string strArg2 = string.Empty;

            if (ScheduleUse)
            {
                strArg2 = "1";
            }
            else
            {
                strArg2 = "0";
            }

            if (NewSet)
            {
                strArg1 = "1";
            }
            else
            {
                strArg1 = "0";
            }

            // With NewSet true and ScheduleUse false the string starts "1 0 ", followed by the
            // user name and the decrypted text; a user name containing a space would split into
            // more tokens, since nothing is quoted.
            return string.Format("{0} {1} {2} {3}", strArg1, strArg2, _stLocalData.LoginUser, CCryptography.DecryptBytes(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }));
        }

        /// <summary>
        /// 文字列の入力規則チェック
        /// </summary>
        /// <param name="itemName">項目名(エラーメッセージ)</param>
        /// <param name="workText">入力値</param>
        /// <param name="maxLength">格納値</param>
        /// <param name="isAnkOnly">ANKのみ</param>
        /// <param name="mes">エラーメッセージ</param>
        /// <returns></returns>
        public static bool LengthCheck(string itemName, string workText, int maxLength, bool isAnkOnly, ref string mes)
        {
            // The checks run in order and stop at the first failure, so mes holds at most one
            // message; on success mes is left as the caller passed it. A null workText throws at
            // the first LenB call.
            bool isValid = true;

            // ANKのみ時の制限チェック
            // 幅じゃなくてバイト数でﾁｪｯｸしよう
            if (isValid)
            {
                // LenB counts UTF-8 bytes, so it equals Length only when every character is ASCII:
                // "ABC" passes, while "Aあ" gives 4 bytes against 2 characters and is rejected, as
                // is half-width "ｱ", which takes 3 UTF-8 bytes.
                if (isAnkOnly && (LenB(workText) != workText.Length))
                {
                    mes = string.Format("{0}に全角文字は指定できません。", itemName);
                    isValid = false;
                }
            }

            // 最大バイト数が超えてないか検証
            if (isValid && (LenB(workText) > maxLength))
            {
                // maxLength is compared with the UTF-8 byte count, so "あいう" counts as 9 bytes and
                // passes a limit of 10, while four such characters (12 bytes) fail with the byte
                // count shown in the message.
                mes = string.Format("{0}の最大入力可能文字数({1}バイト) を超えています。({2}バイト)", itemName, maxLength, LenB(workText));
                isValid = false;
            }

            // 半角・全角両方に同じマッピングされてて、
            {
                if (isValid)
                {
                    //以下の工程でエラーになます
                    //エンコード・デコードすると半角文字がUnicodeマッピングで置き換わる
                    //
                    // 例）半角文字 0x81、0xF0 または 全角文字 0x99F0、0xFC47 は
                    // どちらも同じUnicode文字「plus-minus sign」(Unicode:00B1)に
                    // マッピングされて0x81、0x99F0は反対側へ丸められる。
                    //--
                    // 対象Unicodeマッピング一覧
                    //+------------------------------------------------------------+
                    //| JIS X 0208:1990 文字 | 0x81  | 0xF0 | 0x99F0 | 0xFC47 |
                    //+------------------------------------------------------------+
                    //| (Unicode: 00B1)      | 半角  | 半角 | 全角   | 全角   |
                    //| (Unicode: 00AC)      | 半角  | 半角 | 全角   | 全角   |
                    //| (Unicode: 2131)      | 半角  | 半角 | 全角   | 全角   |
                    //| (Unicode: FFE2)      | 半角  | 半角 | 全角   | 全角   |
                    //+------------------------------------------------------------+
                    //--
                    //エンコードで
                    //    Unicodeへのマッピングは
                    //    0x81 -> 00B1
                    //    0x99F0 -> 00B1 と 2通りがある。
                    //
                    //関連参考URL
                    //+-1---------------------------------------------------------------------+
                    //| 第02回 Unicodeへの変換とマッピング --データを正しく処理するには－   |
                    //| http://www.nii.ac.jp/CAT-ILL/wpc/japanese/unicode-mapping.html       |
                    //+---------------------------------------------------------------------+

                    byte[] data = ENC.GetBytes(workText);
                    // Two tests on the Shift_JIS form: a character that does not survive encoding
                    // and decoding changes the string, and CheckDependentChar flags half-width
                    // kana, platform-specific and extended codes; either makes the text invalid.
                    if (workText != ENC.GetString(data) || workText.Any(elm => CheckDependentChar(elm)))
                    {
                        //---入力できない文字あり エラー
                        mes = string.Format("{0}に使用できない文字が含まれています。", itemName);
                        isValid = false;
                    }
                }
            }

            // The single result covers all three checks; a caller shows mes only when this is
            // false.
            return isValid;
        }

        /// <summary>
        /// 文字列の入力規則チェック
        /// </summary>
        /// <param name="itemName">項目名(エラーメッセージ)</param>
        /// <param name="workText">入力値</param>
        /// <param name="maxLength">格納値</param>
        /// <returns></returns>
        public static bool LengthCheck(string itemName, string workText, int maxLength, ref string mes)
        {
            // Unlike the ANK overload, the limit here is in characters (UTF-16 units), not bytes,
            // and there is no ASCII-only test, so "あいう" counts as 3.
            bool isValid = true;

            // 最大バイト数が超えてないか検証
            if (isValid && (workText.Length > maxLength))
            {
                // The message reports characters rather than bytes, matching the Length comparison
                // above; a null workText throws here.
                mes = string.Format("{0}の最大入力可能文字数({1}文字) を超えています。({2}文字)", itemName, maxLength, workText.Length);
                isValid = false;
            }

            // 半角・全角両方に同じマッピングされてて、
            {
                if (isValid)
                {
                    //以下の工程でエラーになます
                    //エンコード・デコードすると半角文字がUnicodeマッピングで置き換わる
                    //
                    // 例）半角文字 0x81、0xF0 または 全角文字 0x99F0、0xFC47 は
                    // どちらも同じUnicode文字「plus-minus sign」(Unicode:00B1)に
                    // マッピングされて0x81、0x99F0は反対側へ丸められる。
                    //--
                    // 対象Unicodeマッピング一覧
                    //+------------------------------------------------------------+
                    //| JIS X 0208:1990 文字 | 0x81  | 0xF0 | 0x99F0 | 0xFC47 |
                    //+------------------------------------------------------------+
                    //| (Unicode: 00B1)      | 半角  | 半角 | 全角   | 全角   |
                    //| (Unicode: 00AC)      | 半角  | 半角 | 全角   | 全角   |
                    //| (Unicode: 2131)      | 半角  | 半角 | 全角   | 全角   |
                    //| (Unicode: FFE2)      | 半角  | 半角 | 全角   | 全角   |
                    //+------------------------------------------------------------+
                    //--
                    //エンコードで
                    //    Unicodeへのマッピングは
                    //    0x81 -> 00B1
                    //    0x99F0 -> 00B1 と 2通りがある。
                    //
                    //関連参考URL
                    //+-1---------------------------------------------------------------------+
                    //| 第02回 Unicodeへの変換とマッピング --データを正しく処理するには－   |
                    //| http://www.nii.ac.jp/CAT-ILL/wpc/japanese/unicode-mapping.html       |
                    //+---------------------------------------------------------------------+

                    byte[] data = ENC.GetBytes(workText);
                    // Uses CheckDependentCharForName, which accepts every single-byte code, so
                    // half-width kana allowed by this overload are refused by the ANK overload.
                    if (workText != ENC.GetString(data) || workText.Any(elm => CheckDependentCharForName(elm)))
                    {
                        //---入力できない文字あり エラー
                        mes = string.Format("{0}に使用できない文字が含まれています。", itemName);
                        isValid = false;
                    }
                }
            }

            return isValid;
        }
        /// <summary>
        /// 半角カナ・機種依存文字をチェックする
        /// </summary>
        /// <param name="chr">チェックする文字</param>
        /// <returns>trueの場合、エラー</returns>
        private static bool CheckDependentChar(char chr)
        {
            // Encodes one character with Shift_JIS and classifies it by byte count and value; true
            // means the character is refused.
            byte[] data = ENC.GetBytes(new char[1] { chr });
            // Single bytes 0x00–0x9F pass, so 'A' (0x41) is accepted; 0xA0–0xFF, where Shift_JIS
            // puts half-width katakana such as 'ｱ', is refused.
            if (data.Length == 1)
            {
                //--半角カナ等はエラー
                if (0xA0 <= data[0] && data[0] <= 0xFF)
                {
                    return true;
                }
                else
                {
                    //--半角英数記号なのでOK
                    return false;
                }
            }
            else if (data.Length == 2)
            {
                //--全角
                //--ビッグエンディアン e.g.) 0x99 0xf0 -> 0x99f0 -(END)-
                UInt16 bige = (UInt16)((data[0] << 8) | (data[1]));
                // The two bytes are combined high byte first, so 0x88 0x9E becomes 0x889E, the
                // last refused value of the first range, while 0x889F passes. The refused ranges
                // are 0x8540–0x889E, 0xEB40–0xEFFC and 0xF040 upward; any other length of encoding
                // is refused too.
                if (0x8540 <= bige && bige <= 0x889E)
                {
                    //--機種依存文字。エラー
                    return true;
                }
                else if (0xEB40 <= bige && bige <= 0xEFFC)
                {
                    //--機種依存文字。エラー
                    return true;
                }
                else if (0xF040 <= bige && bige <= 0xFFFF)
                {
                    //--外字・拡張文字。エラー
                    return true;
                }
                else
                {
                    //--該当なし。OK
                    return false;
                }
            }
            else
            {
                //--その他はエラー4
                return true;
            }
        }

        /// <summary>
        /// Same two-byte ranges and the same refusal of other lengths as CheckDependentChar, but
        /// every single-byte code passes, half-width katakana included; the character-count
        /// LengthCheck relies on it.
        /// </summary>
        private static bool CheckDependentCharForName(char chr)
        {
            byte[] data = ENC.GetBytes(new char[1] { chr });
            if (data.Length == 1)
            {
                return false;
                
            }
            else if (data.Length == 2)
            {
                //--全角
                //--ビッグエンディアン e.g.) 0x99 0xf0 -> 0x99f0 -(END)-
                UInt16 bige = (UInt16)((data[0] << 8) | (data[1]));
                // High byte first, as above: 0x87 0x40 becomes 0x8740, which lies in the first
                // refused range.
                if (0x8540 <= bige && bige <= 0x889E)
                {
                    //--機種依存文字。エラー
                    return true;
                }
                else if (0xEB40 <= bige && bige <= 0xEFFC)
                {
                    //--機種依存文字。エラー
                    return true;
                }
                else if (0xF040 <= bige && bige <= 0xFFFF)
                {
                    //--外字・拡張文字。エラー
                    return true;
                }
                else
                {
                    //--該当なし。OK
                    return false;
                }
            }
            else
            {
                //--その他はエラー4
                return true;
            }
        }

        /// <summary>
        /// フォルダ＋ファイル名が218文字を超えていないか
        /// </summary>
        /// <param name="file_path_first">フォルダパラメータ</param>
        /// <param name="file_path_second">ファイル名</param>
        public static bool ExcelFilePathLengthCheck(string file_path_first, string file_path_second)
        {
            // The two parts are joined without adding a separator, so the count matches the real
            // path only when file_path_first already ends with one; "C:\out\" (7) plus "a.xlsx"
            // (6) is 13 and passes, and exactly 218 characters still returns true.
            return (file_path_first + file_path_second).Length <= 218 ? true : false;
        }

        /// <summary>
        /// ファイル名に次の文字が含まれていないか
        /// '<', '>', '?', '[', ']', '|', '*'
        /// </summary>
        /// <param name="file_name"></param>
        /// <returns></returns>
        public static bool ExcelFilePathCharCheck(string file_name)
        {
            // Returns true when a forbidden character is present, the opposite sense to the length
            // check above; "report[1].xlsx" returns true because of '['.
            return new char[] { '<', '>', '?', '[', ']', '|', '*' }.Any(c => file_name.Contains(c));
        }

        public static string EditEscapeSequence(string str)
        {
            // Doubles each single quote, the escape form used inside single-quoted SQL literals:
            // it's becomes it''s. Other characters, backslashes included, pass through unchanged,
            // and a null str throws NullReferenceException in the foreach.
            StringBuilder result = new StringBuilder();
            foreach (char c in str)
            {
                if (c == '\'')
                {
                    //'を''に (^_^メ)
                    result.Append("''");
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        #region 文字列用バイト指定メソッド
        /// <summary>
        /// 文字列のバイト数返却メソッド
        /// </summary>
        /// <param name="target">指定する文字列</param>
        /// <returns></returns>
        public static int LenB(string target)
        {
            // Counts UTF-8 bytes: ASCII letters take 1 and most kana and kanji take 3, so "aあ"
            // returns 4. A null target throws ArgumentNullException.
            return Encoding.GetEncoding(ENCODING_UTF8).GetByteCount(target);
        }

        /// <summary>
        /// 文字列の左側から指定文字数分抜き出すメソッド
        /// </summary>
        /// <param name="target"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string LeftB(string target, int size)
        {
            // Byte positions in MidB are 1-based, so passing 1 takes size bytes from the very
            // start: LeftB("abcdef", 3) is "abc".
            return MidB(target, 1, size);
        }
        /// <summary>
        /// 文字列の指定文字から終了文字までを抜き出すメソッド
        /// </summary>
        /// <param name="target"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public static string MidB(string target, int pos)
        {
            Encoding enc = Encoding.GetEncoding(ENCODING_UTF8);
            byte[] bytes = enc.GetBytes(target);
            // pos is 1-based, hence pos - 1 as the array index, and the length runs to the end:
            // MidB("abcdef", 3) reads byte indexes 2 to 5 and returns "cdef". Cutting inside a
            // multi-byte UTF-8 character decodes the stray bytes as replacement characters rather
            // than throwing.
            return enc.GetString(bytes, pos - 1, bytes.Length - pos + 1);
        }
        /// <summary>
        /// 文字列の指定文字から指定した文字数を抜き出すメソッド
        /// </summary>
        /// <param name="target"></param>
        /// <param name="pos"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string MidB(string target, int pos, int size)
        {
            Encoding enc = Encoding.GetEncoding(ENCODING_UTF8);
            byte[] bytes = enc.GetBytes(target);
            // Takes size bytes from the 1-based pos; if pos - 1 + size exceeds the byte length,
            // GetString throws ArgumentOutOfRangeException. MidB("abcdef", 2, 3) returns "bcd".
            return enc.GetString(bytes, pos - 1, size);
        }

        /// <summary>
        /// 文字列の右側から指定文字数分抜き出すメソッド
        /// </summary>
        /// <param name="target"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string RightB(string target, int size)
        {
            Encoding enc = Encoding.GetEncoding(ENCODING_UTF8);
            byte[] bytes = enc.GetBytes(target);
            // Starts size bytes before the end: RightB("abcdef", 2) reads from index 4 and returns
            // "ef"; a size larger than the byte length makes the start negative and GetString
            // throws.
            return enc.GetString(bytes, bytes.Length - size, size);
        }


        public static byte[] BytesCopy(byte[] In,int pos,int Cnt)
        {
            // The result is always exactly Cnt bytes long. When In holds no more than Cnt bytes
            // from pos, all of them are copied and the rest is left as zero. For example
            // In = {1,2,3} with pos 1 and Cnt 4 gives {2,3,0,0}.
            byte[] temp = new byte[Cnt];

            // When pos is past the end of In, In.Length - pos is negative and Array.Copy throws
            // ArgumentOutOfRangeException; pos equal to In.Length copies nothing and returns Cnt
            // zero bytes.
            if (In.Length - pos > Cnt)
            {
                Array.Copy(In, pos, temp, 0, Cnt);
            }
            else
            {
                Array.Copy(In, pos, temp, 0, In.Length - pos);
            }
            return temp;
        }

        /// <summary>
        /// バイト配列からサブ配列を取得する
        /// </summary>
        /// <param name="val">Byte配列</param>
        /// <returns></returns>
        public static byte[] GetSubArray(byte[] val, int idx, int cnt)
        {
            // Any failure ends in an empty array plus a CAUTION log entry, so callers get no
            // exception but must check the length: a range past the end of val, a negative idx or
            // a negative cnt all return byte[0].
            byte[] tempBufer = null;


            try
            {
                // A null val is treated as empty, so cnt 0 quietly returns an empty array, while
                // any cnt above 0 fails in Array.Copy and is logged.
                if (val == null)
                {
                    val = new byte[0];
                }

                // On success the result always has exactly cnt bytes; unlike BytesCopy, a source
                // too short for the range is not zero-padded but rejected.
                tempBufer = new byte[cnt];

                Array.Copy(val, idx, tempBufer, 0, cnt);

            }
            catch (Exception e)
            {
                tempBufer = new byte[0];
                ProgramBase.WriteTextLog(LogType.CAUTION, ProgramBase.LOG_CODE_CAUTION, 0, MethodBase.GetCurrentMethod().Name + "():" + e.Message);

            }

            return tempBufer;
        }
        #endregion 文字列用バイト指定メソッド

        /// <summary>
        /// 文字列をint型に変換するメソッド
        /// </summary>
        /// <param name="Output"></param>
        /// <param name="Input"></param>
        /// <param name="DefaultVal"></param>
        /// <returns></returns>
        public static bool ToInt(ref int Output, string Input, int DefaultVal)
        {
            // Output is always written: the parsed value on success, DefaultVal otherwise, and the
            // return value says which; "12" gives 12 and true, while "1.5" or null give DefaultVal
            // and false.
            int iHolder;
            if (int.TryParse(Input, out iHolder))
            {
                Output = iHolder;
                return true;
            }
            Output = DefaultVal;
            return false;
        }

        /// <summary>
        /// 文字列をint型に変換するメソッド
        /// </summary>
        /// <param name="Output"></param>
        /// <param name="Input"></param>
        /// <param name="DefaultVal"></param>
        /// <returns></returns>
        public static int ToInt(string Input, int DefaultVal)
        {
            int iHolder;

            // Same parsing without the success flag, so a genuine "0" and a failed parse with
            // DefaultVal 0 look alike. TryParse accepts a sign and surrounding white space, so " 7
            // " gives 7.
            if (int.TryParse(Input, out iHolder))
            {
                return iHolder;
            }

            return DefaultVal;
        }

        /// <summary>
        /// IPアドレス文字列をByte配列に変換するメソッド
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static byte[] IpToBinary(string ip)
        {

            // Split on '.', then Array.Resize pads a short result with nulls, which ToInt turns
            // into 0, and drops parts beyond the fourth: "192.168.1" gives {192,168,1,0} and
            // "10.0.0.1.5" gives {10,0,0,1}.
            string[] strIP = ip.Split(IP_DELIMITER);
            Array.Resize(ref strIP, 4);

            // Each part is cast to byte without a range check, so in an unchecked context "300"
            // becomes 44 and "-1" becomes 255; non-numeric parts become 0.
            return new byte[] { (byte)ToInt(strIP[0], 0) }.Concat(new byte[] { (byte)ToInt(strIP[1], 0) })
                                             .Concat(new byte[] { (byte)ToInt(strIP[2], 0) })
                                             .Concat(new byte[] { (byte)ToInt(strIP[3], 0) }).ToArray();
        }

        /// <summary>
        /// 機器状態を取得して問題がないか判定する
        /// </summary>
        /// <param name="MachineSta">現在の状態</param>
        /// <param name="isEmer">緊急案内のLOCK状態取得ならTRUE</param>
        /// <returns></returns>
        public static DialogResult GetMachineStatus(MachineStatus MachineSta,ref string ErrMes, bool EmerMode)
        {
            // Maps the device status to OK (go ahead), No (refused while the device is busy) or
            // Abort (connection failure), with a user message in ErrMes. ErrMes is written only by
            // the cases that set it; the others keep whatever text the caller passed in.
            DialogResult GetSta = DialogResult.OK;

            // In emergency mode several busy statuses still return OK but set a message asking
            // whether to interrupt the device, so an OK with new ErrMes text differs from the
            // plain OK of Status3 and Status4.
            if (EmerMode)
            {
                switch (MachineSta)
                {
                    case MachineStatus.Status3:
                    case MachineStatus.Status4:
                        GetSta = DialogResult.OK;
                        break;
                    case MachineStatus.Status7:
                    case MachineStatus.Status8:
                    case MachineStatus.Status9:
                    case MachineStatus.Status10:
                    case MachineStatus.Status14:
                    case MachineStatus.Status15:
                    case MachineStatus.Status35:
                        GetSta = DialogResult.OK;
                        // Operating statuses 7–10, 14, 15 and 35 get the interrupt-operation
                        // question; recording statuses below get a separate question about ending
                        // the recording.
                        ErrMes = "本体操作中です。\r\n本体装置の操作を中断し、緊急案内の操作を開始しますか？";
                        break;
                    case MachineStatus.Status11:
                    case MachineStatus.Status12:
                    case MachineStatus.Status13:
                    case MachineStatus.Status27:
                    case MachineStatus.Status28:
                    case MachineStatus.Status29:
                        GetSta = DialogResult.OK;
                        ErrMes = "本体装置でメッセージの録音中です。\r\n録音を終了し、緊急案内の操作を開始しますか？";
                        break; 
                    // These statuses refuse communication only in emergency mode; the normal
                    // branch below lets every one of them through with OK.
                    case MachineStatus.Status5:
                    case MachineStatus.Status6:
                    case MachineStatus.Status16:
                    case MachineStatus.Status17:
                    case MachineStatus.Status18:
                    case MachineStatus.Status19:
                    case MachineStatus.Status30:
                    case MachineStatus.Status31:
                    case MachineStatus.Status32:
                    case MachineStatus.Status33:
                    case MachineStatus.Status34:
                        GetSta = DialogResult.No;
                        ErrMes = "本体操作中のため通信できません";
                        break;
                    // The emergency-guidance statuses 20–26 are refused with the same message in
                    // both modes.
                    case MachineStatus.Status20:
                    case MachineStatus.Status21:
                    case MachineStatus.Status22:
                    case MachineStatus.Status23:
                    case MachineStatus.Status24:
                    case MachineStatus.Status25:
                    case MachineStatus.Status26:
                        GetSta = DialogResult.No;
                        ErrMes = "本体装置が緊急案内操作中のため通信できません。";
                        break;
                    case MachineStatus.Status0:
                    case MachineStatus.Status36:
                    default:
                        // Status0, Status36 and any value not listed are treated as a failed
                        // connection and return Abort.
                        GetSta = DialogResult.Abort;
                        ErrMes = "本体装置との接続に失敗しました。";
                        break;
                }
            }
            else
            {
                // Outside emergency mode every listed busy or recording status is allowed and
                // leaves ErrMes untouched; only 20–26 and the failure group set a message.
                switch (MachineSta)
                {
                    case MachineStatus.Status3:
                    case MachineStatus.Status4:
                    case MachineStatus.Status5:
                    case MachineStatus.Status6:
                    case MachineStatus.Status7:
                    case MachineStatus.Status8:
                    case MachineStatus.Status9:
                    case MachineStatus.Status10:
                    case MachineStatus.Status11:
                    case MachineStatus.Status12:
                    case MachineStatus.Status13:
                    case MachineStatus.Status14:
                    case MachineStatus.Status15:
                    case MachineStatus.Status16:
                    case MachineStatus.Status17:
                    case MachineStatus.Status18:
                    case MachineStatus.Status19:
                    case MachineStatus.Status27:
                    case MachineStatus.Status28:
                    case MachineStatus.Status29:
                    case MachineStatus.Status30:
                    case MachineStatus.Status31:
                    case MachineStatus.Status32:
                    case MachineStatus.Status33:
                    case MachineStatus.Status34:
                    case MachineStatus.Status35:
                        GetSta = DialogResult.OK;
                        break;
                    case MachineStatus.Status20:
                    case MachineStatus.Status21:
                    case MachineStatus.Status22:
                    case MachineStatus.Status23:
                    case MachineStatus.Status24:
                    case MachineStatus.Status25:
                    case MachineStatus.Status26:
                        GetSta = DialogResult.No;
                        ErrMes = "本体装置が緊急案内操作中のため通信できません。";
                        break;
                    case MachineStatus.Status0:
                    case MachineStatus.Status36:
                    default:
                        GetSta = DialogResult.Abort;
                        ErrMes = "本体装置との接続に失敗しました。";
                        break;
                }
            }

            return GetSta;
        }
        /// <summary>
        /// バージョンチェック
        /// </summary>
        /// <param name="target"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public static bool VerCheck(string target, string version)
        {
            bool flg = true;
            
            string[] iTarget = target.Split(VERSION_DELIMITER);
            string[] iVer = version.Split(VERSION_DELIMITER);

            if (iTarget[0] != iVer[0] || iTarget[1] != iVer[1])
            {
                flg = false;
            }

            return flg;
        }

        public static bool IsFolderAccessPermissionCheck(string path)
        {
            // Starts as allowed and turns false only on a matching Deny rule, an exception, or a
            // path with no existing ancestor folder.
            bool isPermission = true;
            try
            {
                //--ユーザ情報取得
                WindowsPrincipal userInfo = new WindowsPrincipal(WindowsIdentity.GetCurrent());

                // Rules are read from the nearest existing folder: for a path whose last two
                // folders do not exist yet, the check runs on the grandparent.
                // Path.GetDirectoryName returns null once it has passed the root.
                string checkFolderPath = path;
                //--存在しないフォルダの場合、親フォルダをたどる
                while (!Directory.Exists(checkFolderPath))
                {
                    checkFolderPath = Path.GetDirectoryName(checkFolderPath);

                    if (checkFolderPath == null)
                    {
                        return false;
                    }
                }

                //--フォルダアクセス権を取得しループ
                foreach (FileSystemAccessRule accRule in 
                    Directory.GetAccessControl(checkFolderPath).GetAccessRules(true, true, typeof(NTAccount)))
                {
                    //--ユーザが該当するアカウントの場合のみチェックする
                    if (userInfo.IsInRole(accRule.IdentityReference.Value))
                    {
                        //--読み込みおよび書き込みアクセス権の場合
                        if ((accRule.FileSystemRights & FileSystemRights.FullControl) > 0)
                        {
                            //--拒否する場合、エラーで抜ける
                            if (accRule.AccessControlType == AccessControlType.Deny)
                            {
                                // The mask test above is true for a rule carrying any right inside
                                // FullControl, not only full control itself, so a Deny on write
                                // alone also counts. A matching Deny ends the scan; Allow rules
                                // are never weighed, so a folder with only Allow rules, or none
                                // naming the user, is reported as accessible.
                                isPermission = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (PlatformNotSupportedException)
            {
                //--アクセス権(ACL)の無い実行環境(Mono)では拒否されないものとする
            }
            catch (Exception ex)
            {
                //--エラーの場合
                isPermission = false; 
                // Any other exception counts as no access and is logged with the CAUTION type but
                // the WARNING code, together with the method name and exception text.
                ProgramBase.WriteTextLog(LogType.CAUTION, LOG_CODE_WARNING, 0, MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }

            //--アクセス権の判定結果を返す
            return isPermission;
        }

        /// <summary>
        /// 通信中メッセージ表示ﾒｿｯﾄﾞ
        /// </summary>
        /// <param name="message"></param>
        /// <param name="action"></param>
        public static void ShowProcessingMessage(Action action, string message = null)
        {
            // ShowDialog blocks until the form closes; the action and message are handed to the
            // form before it opens, and the using block disposes the form afterwards. A null
            // message is passed through as is.
            using (frmProcessingMessage frm = new frmProcessingMessage())
            {
                frm.Message = message;
                frm._BackGroundAction = action;

                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 処理時間を時間分秒に変換したテキストを返却する
        /// </summary>
        /// <param name="sw"></param>
        /// <returns></returns>
        public static string SwToString(Stopwatch sw)
        {
            // Elapsed.Hours is only the hours component, so 25 hours show as 1 hour and whole days
            // are lost; 1 h 2 min 3.045 s gives "1時間 2分 3秒 045ミリ秒". With a null sw each ?. yields
            // null, which string.Format prints as empty, leaving only the unit labels.
            return string.Format("{0}時間 {1}分 {2}秒 {3:000}ミリ秒", sw?.Elapsed.Hours, sw?.Elapsed.Minutes, sw?.Elapsed.Seconds, sw?.Elapsed.Milliseconds);
        }
        #endregion プロジェクト外部公開メソッド定義



        #region ﾌﾟﾛﾊﾟﾃｨ

        /// <summary>アプリケーション終了用フラグ</summary> 
        public static bool _AppExit = false;
        /// <summary>ts_500 初期設定ｸﾗｽ</summary>
        public static stInitSelect _stInitSelect = new stInitSelect();
        /// <summary>ts_500 初期設定ｸﾗｽ</summary>
        public static stSetting _stSetting = new stSetting();
        /// <summary>ts_500 初期設定ｸﾗｽ</summary>
        public static stBSetting _stBSetting = new stBSetting();
        /// <summary>ts_500 初期設定ｸﾗｽ</summary>
        public static stSecurity _stSecurity = new stSecurity();
        /// <summary>ts_500 初期設定ｸﾗｽ</summary>
        public static stAutoAccount _stAutoAccount = new stAutoAccount();
        /// <summary>ts_500 初期設定ｸﾗｽ</summary>
        public static stLocalData _stLocalData = new stLocalData();
        /// <summary>ﾃﾞｰﾀﾍﾞｰｽﾌｧｲﾙﾊﾟｽ</summary>
        public static string _DataBaseFilePath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}\{3}", CORPORAT_NAME, APP_NAME, SETTING_DIR, "ts-500.db");
        /// <summary>ﾃﾞｰﾀﾍﾞｰｽﾌｧｲﾙﾊﾟｽ</summary>
        public static string _DataBaseTempFilePath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}\{3}", CORPORAT_NAME, APP_NAME, TEMP_DIR, "ts-500.db");
        /// <summary>設定ﾌｧｲﾙﾊﾟｽ</summary>
        public static string _RegPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}", CORPORAT_NAME, APP_NAME, SETTING_DIR);
        /// <summary>設定ﾌｧｲﾙﾊﾟｽ</summary>
        public static string _FtpWorkPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}", CORPORAT_NAME, APP_NAME, WORK_DIR);
        /// <summary>設定ﾌｧｲﾙﾊﾟｽ</summary>
        public static string _PcLogPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}", CORPORAT_NAME, APP_NAME, LOG_DIR);

        #region ListView.置換有線
        /// <summary>
        /// LIST NEW LINE BACK COLOR ODD
        /// </summary>
        public static Color LISTVIEW_ODDROW_COLOR = Color.FromArgb(230, 230, 230);
        /// <summary>
        /// LIST NEW LINE BACK COLOR ODD
        /// </summary>
        public static Color LISTVIEW_EVENROW_COLOR = Color.White;
        #endregion

        // ENCODING クラス　文字失われるならShiftJISだから
        private static readonly Encoding ENC = Encoding.GetEncoding(ENCODING_SHIFT_JIS);
        #endregion
    }
}
