using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

using TS_500PC.Base;

namespace TS_500PC.Logic
{
    /// <summary>
    /// 本体装置の制御ポート(Network/ControlPort)との TCP 通信。
    ///
    /// 電文の形(整数はすべてビッグエンディアン):
    ///   要求: コマンド番号(int32) | データ長(int32) | データ
    ///   応答: コマンド番号(int32, 要求と同じ) | エラーコード(int32, 0=正常, 他は ProgramBase.SOC_PLATF_COM_LAN_*) | データ長(int32) | データ
    /// コマンド:
    ///   60001 キープ             要求データなし / 応答データなし
    ///   60101 画面ロック         要求 [0]=1 ロック, 0 解除 / 応答データなし
    ///   60102 装置状態取得       要求データなし / 応答 8 バイト、[4]=応答/タイマー状態(1～8)
    ///   60103 メッセージ状態取得 要求データなし / 応答 4 つの一覧(メッセージ, 録音済み, 応答割付, タイマー割付)、
    ///                            各一覧は 件数(int16) と その件数分のメッセージ番号(int16)
    ///   60201 応答/タイマー設定  要求 4 バイト、[0]=1 両方解除, 2 応答セット, 3 タイマーセット, 4 両方セット / 応答データなし
    ///   60202 繰上げ応答         要求データなし / 応答データなし
    /// </summary>
    public class CTcpLogic
    {
        const int CMD_KEEP = 60001;
        const int CMD_LOCK = 60101;
        const int CMD_MACHINE_STATUS = 60102;
        const int CMD_MES_STATUS = 60103;
        /// <summary>繰上げ応答コマンド</summary>
        public const int CMD_MOVE_UP = 60202;

        string _IpAdr;
        int _Port;
        int _TimeOut;
        TcpClient _Client;
        NetworkStream _Stream;
        readonly object _SendLock = new object();

        /// <summary>
        /// エラーコード(0=正常)
        /// </summary>
        public int ErrorCode
        {
            get { return _ErrorCode; }
        }
        int _ErrorCode = 0;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
        }
        string _ErrorMessage = string.Empty;

        /// <summary>
        /// TCP ロジック コンストラクタ
        /// </summary>
        /// <param name="IpAdr">装置IPアドレス</param>
        /// <param name="Port">制御ポート</param>
        /// <param name="TimeOut">接続・送受信のタイムアウト(ms)</param>
        public CTcpLogic(string IpAdr, int Port, int TimeOut)
        {
            _IpAdr = IpAdr;
            _Port = Port;
            _TimeOut = TimeOut;
        }

        /// <summary>
        /// 接続
        /// </summary>
        public bool Connect()
        {
            _ErrorCode = 0;
            _ErrorMessage = string.Empty;
            TcpClient Client = new TcpClient();
            try
            {
                IAsyncResult Ar = Client.BeginConnect(_IpAdr, _Port, null, null);
                if (!Ar.AsyncWaitHandle.WaitOne(_TimeOut))
                {
                    Client.Close();
                    _ErrorMessage = "接続がタイムアウトしました。";
                    return false;
                }
                Client.EndConnect(Ar);
                Client.ReceiveTimeout = _TimeOut;
                Client.SendTimeout = _TimeOut;
                _Client = Client;
                _Stream = Client.GetStream();
                return true;
            }
            catch (Exception ex)
            {
                Client.Close();
                _ErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 切断
        /// </summary>
        public void DisConnect()
        {
            if (_Client != null)
            {
                _Client.Close();
            }
            _Client = null;
            _Stream = null;
        }

        /// <summary>
        /// 接続状態
        /// </summary>
        public bool TcpStatus()
        {
            return _Client != null && _Client.Connected;
        }

        /// <summary>
        /// 装置画面ロック/解除
        /// </summary>
        public bool MachineMonitorLock(bool Lock)
        {
            byte[] Resp = null;
            return SendRecv(CMD_LOCK, new byte[] { (byte)(Lock ? 1 : 0) }, ref Resp, false) && _ErrorCode == 0;
        }

        /// <summary>
        /// キープコマンド
        /// </summary>
        public bool KeepCmd()
        {
            byte[] Resp = null;
            return SendRecv(CMD_KEEP, new byte[0], ref Resp, false) && _ErrorCode == 0;
        }

        /// <summary>
        /// 装置状態取得。ResBytes[4] が応答/タイマー状態(1～8)
        /// </summary>
        /// <param name="EmerMode">呼び出し元はすべて false。使わない</param>
        public bool GetMachineStatusCommand(ref byte[] ResBytes, bool EmerMode)
        {
            return SendRecv(CMD_MACHINE_STATUS, new byte[0], ref ResBytes, EmerMode) && _ErrorCode == 0;
        }

        /// <summary>
        /// メッセージ状態取得
        /// </summary>
        /// <param name="Messages">装置のメッセージ</param>
        /// <param name="SetMessage">録音済みメッセージ</param>
        /// <param name="FileList">応答に割り付けたメッセージ</param>
        /// <param name="HaltMessage">タイマーに割り付けたメッセージ</param>
        /// <param name="EmerMode">呼び出し元はすべて false。使わない</param>
        public bool GetMesStatusCommand(ref List<short> Messages, ref List<short> SetMessage, ref List<short> FileList, ref List<short> HaltMessage, bool EmerMode)
        {
            byte[] Resp = null;
            if (!SendRecv(CMD_MES_STATUS, new byte[0], ref Resp, EmerMode) || _ErrorCode != 0)
            {
                return false;
            }
            int Pos = 0;
            foreach (List<short> List in new[] { Messages, SetMessage, FileList, HaltMessage })
            {
                int Count = ReadInt16(Resp, ref Pos);
                for (int i = 0; i < Count; i++)
                {
                    List.Add(ReadInt16(Resp, ref Pos));
                }
            }
            return true;
        }

        /// <summary>
        /// コマンド送信・応答受信。応答を受け取れば true(ErrorCode は装置の返したコード)、
        /// 未接続・タイムアウト・切断・応答不一致なら false
        /// </summary>
        /// <param name="EmerMode">呼び出し元はすべて false。使わない</param>
        public bool SendRecv(int Command, byte[] Request, ref byte[] Response, bool EmerMode)
        {
            lock (_SendLock)
            {
                _ErrorCode = 0;
                _ErrorMessage = string.Empty;
                if (!TcpStatus())
                {
                    _ErrorMessage = "本体装置に接続されていません。";
                    return false;
                }
                try
                {
                    byte[] Frame = new byte[8 + Request.Length];
                    WriteInt32(Frame, 0, Command);
                    WriteInt32(Frame, 4, Request.Length);
                    Request.CopyTo(Frame, 8);
                    _Stream.Write(Frame, 0, Frame.Length);

                    byte[] Head = ReadExact(12);
                    int Pos = 0;
                    int ResCommand = ReadInt32(Head, ref Pos);
                    int Code = ReadInt32(Head, ref Pos);
                    Response = ReadExact(ReadInt32(Head, ref Pos));
                    if (ResCommand != Command)
                    {
                        _ErrorCode = ProgramBase.SOC_PLATF_COM_LAN_ERR_RECIEVE_COMMAND_SEQUENCE;
                        _ErrorMessage = string.Format("応答コマンド不一致({0}/{1})", Command, ResCommand);
                        DisConnect();
                        return false;
                    }
                    _ErrorCode = Code;
                    return true;
                }
                catch (IOException ex)
                {
                    SocketException Sex = ex.InnerException as SocketException;
                    _ErrorCode = (Sex != null && Sex.SocketErrorCode == SocketError.TimedOut)
                        ? ProgramBase.SOC_PLATF_COM_LAN_ERR_SOCKET_CLOSE_TIMEOUT : ProgramBase.SOC_PLATF_COM_LAN_ERR_DISC;
                    _ErrorMessage = ex.Message;
                    DisConnect();
                    return false;
                }
            }
        }

        /// <summary>
        /// エラーコードを文言に添える
        /// </summary>
        /// <param name="Message">元の文言</param>
        /// <param name="Code">エラーコード</param>
        /// <param name="ForLog">ログ用(コード番号も付ける)なら true</param>
        public static string ConvCodeToStr(string Message, int Code, bool ForLog)
        {
            if (Code == 0)
            {
                return Message;
            }
            string Text;
            if (!CodeText.TryGetValue(Code, out Text))
            {
                Text = "不明なエラー";
            }
            return ForLog ? string.Format("{0} [{1}:{2}]", Message, Code, Text) : string.Format("{0}\r\n（{1}）", Message, Text);
        }

        /// <summary>
        /// エラーコードに合うアイコン。装置の状態によるもの(防災・操作中・停止中・緊急案内・モード切替・動作中)は警告、他はエラー
        /// </summary>
        public static MessageBoxIcon ConvCodeToIcon(int Code)
        {
            switch (Code)
            {
                case ProgramBase.SOC_PLATF_COM_LAN_ERR_LOCK:
                case ProgramBase.SOC_PLATF_COM_LAN_ERR_LAN_OPE:
                case ProgramBase.SOC_PLATF_COM_LAN_ERR_PRODUCT_OPE:
                case ProgramBase.SOC_PLATF_COM_LAN_ERR_SYS:
                case ProgramBase.SOC_PLATF_COM_LAN_ERR_POWER_OFF:
                case ProgramBase.SOC_PLATF_COM_LAN_ERR_EMER_LOCK:
                case ProgramBase.SOC_PLATF_COM_LAN_ERR_EMER_OPERAT:
                case ProgramBase.SOC_PLATF_COM_LAN_ERR_MODE_CHANGE:
                case ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_GET:
                    return MessageBoxIcon.Warning;
                default:
                    return MessageBoxIcon.Error;
            }
        }

        /// <summary>
        /// エラーコードの文言(ProgramBase の SOC_PLATF_COM_LAN_* の説明)
        /// </summary>
        static readonly Dictionary<int, string> CodeText = new Dictionary<int, string>()
        {
            { ProgramBase.SOC_PLATF_COM_LAN_ACT_MODE, "ACTIVE状態" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_CLIENT_OVER, "サーバ接続中" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_CLIENT_OVER_IMMED_CLOSE, "サーバ接続中(正常終了)" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_SOCKET_OVER, "ソケット接続中" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_SOCKET_OVER_IMMED_CLOSE, "ソケット接続中(正常終了)" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_SOCKET_CLOSE, "ソケット開放" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_SOCKET_CLOSE_TIMEOUT, "ソケット開放(タイムアウト)" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_RECIEVE_COMMAND_SEQUENCE, "受信した電文応答コマンドの不一致" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_PRODUCT_ID, "機種区分コード不一致" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_RECEIVE_SIZE, "受信電文サイズ不一致" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_RECEIVE_CONT, "受信電文内容不一致" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_LOCK, "防災状態" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_LAN_OPE, "LAN操作中" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_PRODUCT_OPE, "装置操作中" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_SYS, "システム停止中" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_POWER_OFF, "装置停止中" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_EMER_LOCK, "緊急案内LOCK中" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_EMER_OPERAT, "緊急案内操作中" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_SET_FILE_RECEIVE, "被受信設定ファイル不終結" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_SET_SETTING, "設定ファイル転送エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_SET_SCHED, "スケジュールファイル転送エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_SET_MES, "メッセージファイル転送エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_SET_MESSAGE_NONE_REM, "受信予告メッセージ設定無し(一斉放送中)" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_SET_MESSAGE_NONE_ALL, "一斉通報設定エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_SET_MISMATCH_CALL_RESP_ON, "不一致着時応答 有り" },
            { ProgramBase.SOC_PLATF_COM_LAN_NOM_DATA_SET_MISMATCH_CALL_RESP_OFF, "不一致着時応答 無し" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_MODE_CHANGE, "モード切り替え状態" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_GET, "機器動作中通知" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_GET_SETTING, "ファイル作成エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_GET_SCHED, "ファイル作成エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_GET_MESSAGE, "ファイル作成エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_GET_CALL_HIS_ALL, "ファイル作成エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_GET_CALL_HIS_REGULAR, "ファイル作成エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_GET_CALL_HIS_EXT, "ファイル作成エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DATA_GET_SYS_LOG, "ファイル作成エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_NTP, "時刻合わせエラー(タイムサーバからの時刻受信)" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_FWD_CALL_RESP_OFF, "回線転送エラー(着信応答OFF)" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_FWD_TIMER_OFF, "タイマーOFF動作に失敗" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_TIME_GET, "時刻設定エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_DISC, "切断" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_PRODUCT_SET, "装置内蔵データ設定エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_PRODUCT_SET_SCHED_INIT, "スケジュール初期化エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_PRODUCT_SET_SCHED_PERIOD, "スケジュール期間エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_PRODUCT_SET_NO_TAPE, "装置内蔵データ設定エラー" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_MESSAGE_CH, "メッセージ回線設定エラー(専用)" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_MESSAGE_CH_GROUP, "メッセージ回線設定エラー(専用)" },
            { ProgramBase.SOC_PLATF_COM_LAN_ERR_LOCK_ON, "ロック設定エラー" },
        };

        byte[] ReadExact(int Length)
        {
            byte[] Buf = new byte[Length];
            for (int Got = 0, n; Got < Length; Got += n)
            {
                n = _Stream.Read(Buf, Got, Length - Got);
                if (n == 0)
                {
                    throw new IOException("本体装置が接続を閉じました。");
                }
            }
            return Buf;
        }

        static void WriteInt32(byte[] Buf, int Pos, int Value)
        {
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(Value)).CopyTo(Buf, Pos);
        }

        static int ReadInt32(byte[] Buf, ref int Pos)
        {
            int Value = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(Buf, Pos));
            Pos += 4;
            return Value;
        }

        static short ReadInt16(byte[] Buf, ref int Pos)
        {
            short Value = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(Buf, Pos));
            Pos += 2;
            return Value;
        }
    }
}
