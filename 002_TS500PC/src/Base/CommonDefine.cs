using System;

namespace TS_500PC.Base
{
    /// <summary>
    /// ログ種別。値は ProgramBase.LogTypeConv の表示名(情報/復旧/注意/警告/不明)の並びに合わせる。
    /// 同じ種別の別表記は同じ値を持つ。
    /// </summary>
    public enum LogType
    {
        INFO = 0,
        SYSTEM_LOG = INFO,
        CAUTION = 2,
        WARNING = 3,
        ERROR = WARNING,
        Fatal = WARNING,
    }

    /// <summary>システムログのコード</summary>
    public enum SYS_LOG
    {
        AUTOACCOUNT_READ_ERR = 1,
        TS500_ON,
    }

    /// <summary>自動集計モード(t_Setting AutoAccount/AutoStartMode "0"/"1"/"2")</summary>
    public enum AutoAccountMode
    {
        Time = 0,
        Day = 1,
        Week = 2,
    }

    /// <summary>動作モード(t_Setting Base/Mode "0"～"5")</summary>
    public enum ActionMode
    {
        TS500_Basic = 0,
        TS500_ExtSound = 1,
        TS500F_Basic = 2,
        TS500F_Select = 3,
        TS500B_Basic = 4,
        TS500B_Select = 5,
    }

    /// <summary>ファイル操作モード</summary>
    public enum FileOperatMode
    {
        FileRead,
        MachineRead,
        UsbRead,
        MachineWrite,
        UsbWrite,
    }

    /// <summary>装置の状態</summary>
    public enum MachineStatus
    {
        Status0 = 0, Status3 = 3, Status4, Status5, Status6, Status7, Status8, Status9, Status10,
        Status11, Status12, Status13, Status14, Status15, Status16, Status17, Status18, Status19, Status20,
        Status21, Status22, Status23, Status24, Status25, Status26, Status27, Status28, Status29, Status30,
        Status31, Status32, Status33, Status34, Status35, Status36,
    }

    /// <summary>ログインしている利用者(Security の User1 / User2)</summary>
    public enum LoginUserMode
    {
        User1 = 1,
        User2 = 2,
    }

    /// <summary>ログのメッセージID</summary>
    public enum MessageId
    {
        MSGID_256 = 256,
    }

    /// <summary>ログ1行分</summary>
    public struct stEventLog
    {
        public LogType Type;
        public string UserName;
        public DateTime LogDateTime;
        public int Code;
        public int SubCode;
        public string Source;
        public string Message;
        public string Notes;
        public string HostName;
    }

    /// <summary>自動集計設定</summary>
    public struct stAutoAccount
    {
        public bool AutoAccount;
        public AutoAccountMode AutoStartMode;
        public int AutoStartWeek;
        public int AutoStartTimeHour;
        public int AutoStartTimeMinute;
    }

    /// <summary>初期起動パラメータ</summary>
    public struct stInitSelect
    {
        public string MachineName;
        public string DataName;
        public string IpAdr;
        public int Port;
        public ActionMode ActMode;
        public bool ScheduleUse;
        public bool GroupUse;
        public bool NewSet;
    }

    /// <summary>本体設定</summary>
    public struct stSetting
    {
        public string ReservationTime, DisconnectCheck, MessageTime, PreMessage, HolidayInLieu;
        public string TimeAccount, DayAccount, WeekAccount, MonthAccount, Overwrite;
        public string CorrectionWay, MakeTime, NtpIpAddress;
        public int NtpHour, NtpMinute;
        public string SnmpTrap, TrapIpAddress1, TrapIpAddress2, Community;
        public int TrapPort, PollingPort;
    }

    /// <summary>本体設定(BF)</summary>
    public struct stBSetting
    {
        public string BousaiGuideTime, SelectGuideUse, SelectAlarmUse, OperatGuideUse, FastPlaybackUse;
        public string BousaiRecPriority, BousaiRecMethod, TimeStampUse, SelectSignalDigits, RecCount, RecStart;
        public string SelectDisableStartTime, SelectDisableEndTime, EmergencyAllDelete, DeleteTimer, IndivisualDelete;
        public string BulkDeleteHour1, BulkDeleteHour2, BulkDeleteHour3, BulkDeleteMin1, BulkDeleteMin2, BulkDeleteMin3;
        public string Command1, Command2, Command3, Command4, Command5, Command6, Command7, Command8, Command9, Command10;
    }

    /// <summary>利用者のセキュリティ設定</summary>
    public struct stUser
    {
        public string UserUse, Pass, PassCheck, PassPeriodStartTime, PassPeriodEndTime;
        public string Auth1, Auth2, Auth3, Auth4, Auth5, Auth6, Auth7, Auth8, Auth9, Auth10, Auth11;
    }

    /// <summary>セキュリティ設定</summary>
    public struct stSecurity
    {
        public string PassUse, Pass, PassCheck, PassPeriodStartTime, PassPeriodEndTime, LogoffTime, PassLimit, PassPeriod;
        public stUser[] stUser;

        /// <summary>初期値に戻す(利用者は2名)</summary>
        public void init(ref stSecurity st)
        {
            st.PassUse = ProgramBase.DEFAULT_INIT_PASSWORDUSE;
            st.Pass = ProgramBase.DEFAULT_INIT_PASSWORD;
            st.PassCheck = ProgramBase.DEFAULT_INIT_PASSWORDCHECK;
            st.PassPeriodStartTime = ProgramBase.DEFAULT_INIT_STARTIME;
            st.PassPeriodEndTime = ProgramBase.DEFAULT_INIT_ENDTIME;
            st.LogoffTime = ProgramBase.DEFAULT_INIT_LOGOFFTIME;
            st.PassLimit = ProgramBase.DEFAULT_INIT_PASSWORDLIMIT;
            st.PassPeriod = ProgramBase.DEFAULT_INIT_PASSWORDPERIOD;
            st.stUser = new stUser[2];
            for (int i = 0; i < st.stUser.Length; i++)
            {
                st.stUser[i].UserUse = ProgramBase.DEFAULT_INIT_USE;
                st.stUser[i].Pass = ProgramBase.DEFAULT_INIT_PASSWORD;
                st.stUser[i].PassCheck = ProgramBase.DEFAULT_INIT_PASSWORDCHECK;
                st.stUser[i].PassPeriodStartTime = ProgramBase.DEFAULT_INIT_STARTIME;
                st.stUser[i].PassPeriodEndTime = ProgramBase.DEFAULT_INIT_ENDTIME;
                st.stUser[i].Auth1 = st.stUser[i].Auth2 = st.stUser[i].Auth3 = st.stUser[i].Auth4 = ProgramBase.DEFAULT_INIT_AUTH1;
                st.stUser[i].Auth5 = st.stUser[i].Auth6 = st.stUser[i].Auth7 = st.stUser[i].Auth8 = ProgramBase.DEFAULT_INIT_AUTH1;
                st.stUser[i].Auth9 = st.stUser[i].Auth10 = st.stUser[i].Auth11 = ProgramBase.DEFAULT_INIT_AUTH1;
            }
        }
    }

    /// <summary>このPCだけの実行時データ</summary>
    public struct stLocalData
    {
        public int DebugLevel;
        public DateTime LastAccessTime;
        public LoginUserMode LoginUser;
        public bool LoginStatus;
    }

    /// <summary>エクスポートするメッセージチャンネル</summary>
    public struct stExportMes
    {
        public int MesCh;
        public bool MesCheck;
    }

    /// <summary>確認画面(frmCheckData)に並べる1行: 種別と内容</summary>
    public struct stErrorMes
    {
        public string Type;
        public string ErrorMes;
    }
}
