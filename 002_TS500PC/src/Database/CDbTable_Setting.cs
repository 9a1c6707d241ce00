/*
 * Reads and writes rows of the t_Setting table over an SQLite connection wrapped by CSqLite, where
 * each row is addressed by a Section and a KeyName and carries a KeyValue text. Reads run LINQ to
 * SQL queries through a DataContext built on that connection, while writes run parameterized
 * UPDATE or REPLACE statements through CSqLite.ExecNonQuery. The constructor chosen sets
 * _ConnectMode, which each read and write method checks first. With no argument, every call opens
 * its own connection, runs its writes in one transaction and closes again; with a passed CSqLite,
 * calls use that connection as it is and never open, commit, roll back or close it. Each read and
 * write method returns false on failure and leaves the reason in ErrorMessage.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;

using TS_500PC.Entities;

#endregion Using

namespace TS_500PC.Database
{
    /// <summary>
    /// Holds either a per-call connection that it creates itself or a borrowed one, and disposing
    /// releases only the per-call kind.
    /// </summary>
    public class CDbTable_Setting : IDisposable
    {
        /// <summary>
        /// Texts to pass as the Section argument; SECTION_ACCOUNT_AUTO has the same text as
        /// KEYNAME_AUTO_ACCOUNT, which the read methods keep apart because each argument is
        /// compared only with its own column.
        /// </summary>
        public const string SECTION_BASE = "Base";
        public const string SECTION_BASE_BF = "BaseBF";
        public const string SECTION_NETWORK = "Network";
        public const string SECTION_ACCOUNT = "Account";
        public const string SECTION_ACCOUNT_AUTO = "AutoAccount";
        public const string SECTION_TIME_CORRECTION = "TimeCorrection";
        public const string SECTION_SNMP = "Snmp";
        public const string SECTION_OBNOVIK = "Obnovik";
        public const string SECTION_OBNOVIK_ENG = "ObnovikEng";
        public const string SECTION_SECURITY = "Security";
        public const string SECTION_USER1 = "User1";
        public const string SECTION_USER2 = "User2";
        public const string SECTION_PATTERN_NAME_TEMPLATE = "PatternNameTemplate";

        /// <summary>
        /// Texts to pass as the KeyName argument; the list overload of ReadSystemSetting matches
        /// them exactly, so the stored text in each value is what counts, not the constant name, as
        /// with KEYNAME_REC_START_TIME, whose text is SelectDisableStartTime.
        /// </summary>
        public const string KEYNAME_MACHINE_NAME = "MachineName";
        public const string KEYNAME_DATA_NAME = "DataName";
        public const string KEYNAME_MODE = "Mode";
        public const string KEYNAME_LASTDATA_USE = "LastDataUse";
        public const string KEYNAME_TIMER = "Timer";
        public const string KEYNAME_GROUP = "Group";
        public const string KEYNAME_MESSAGE_REPEAT = "MessageRepeat";
        public const string KEYNAME_MESSAGE_TIME = "MessageTime";
        public const string KEYNAME_RESERVATION_TIME = "ReservationTime";
        public const string KEYNAME_DISCONNECT_CHECK = "DisconnectCheck";
        public const string KEYNAME_PREMESSAGE = "PreMessage";
        public const string KEYNAME_HOLIDAY_IN_LIEU = "HolidayInLieu";

        public const string KEYNAME_IP_ADDRESS = "IpAddress";
        public const string KEYNAME_SUBNETMASK = "SubnetMask";
        public const string KEYNAME_DEFAULT_GATEWAY = "DefaultGateway";
        public const string KEYNAME_CONTROL_PORT = "ControlPort";
        public const string KEYNAME_DATA_PORT = "DataPort";

        public const string KEYNAME_TIME_ACCOUNT = "TimeAccount";
        public const string KEYNAME_DAY_ACCOUNT = "DayAccount";
        public const string KEYNAME_WEEK_ACCOUNT = "WeekAccount";
        public const string KEYNAME_MONTH_ACCOUNT = "MonthAccount";
        public const string KEYNAME_OVERWRITE = "Overwrite";

        public const string KEYNAME_AUTO_ACCOUNT = "AutoAccount";
        public const string KEYNAME_AUTO_START_MODE = "AutoStartMode";
        public const string KEYNAME_AUTO_START_WEEK = "AutoStartWeek";
        public const string KEYNAME_AUTO_START_HOUR = "AutoStartTimeHour";
        public const string KEYNAME_AUTO_START_MINUTE = "AutoStartTimeMinute";

        public const string KEYNAME_CORRECTION_WAY = "CorrectionWay";
        public const string KEYNAME_MAKE_TIME = "MakeTime";
        public const string KEYNAME_NTP_ADDRESS = "NtpIpAddress";
        public const string KEYNAME_NTP_HOUR = "NtpHour";
        public const string KEYNAME_NTP_MINUTE = "NtpMinute";

        public const string KEYNAME_SNMP_TRAP = "SnmpTrap";
        public const string KEYNAME_TRAP_IP_ADDRESS1 = "TrapIpAddress1";
        public const string KEYNAME_TRAP_IP_ADDRESS2 = "TrapIpAddress2";
        public const string KEYNAME_TRAP_PORT = "TrapPort";
        public const string KEYNAME_POLLING_PORT = "PollingPort";
        public const string KEYNAME_COMMUNITY = "Community";

        public const string KEYNAME_BOUSAI_GUIDE_TIME = "BousaiGuideTime";
        public const string KEYNAME_SELECT_GUIDE_USE = "SelectGuideUse";
        public const string KEYNAME_SELECT_ALARM_USE = "SelectAlarmUse";
        public const string KEYNAME_OPERAT_GUIDE_USE = "OperatGuideUse";
        public const string KEYNAME_FAST_PLAYBACK_USE = "FastPlaybackUse";
        public const string KEYNAME_BOUSAI_REC_PRIORITY = "BousaiRecPriority";
        public const string KEYNAME_BOUSAI_REC_METHOD = "BousaiRecMethod";
        public const string KEYNAME_TIME_STAMP_USE = "TimeStampUse";
        public const string KEYNAME_PAUSE_TIME = "PauseTime";
        public const string KEYNAME_SELECT_SIGNAL_DIGITS = "SelectSignalDigits";
        public const string KEYNAME_REC_COUNT = "RecCount";
        public const string KEYNAME_REC_START = "RecStart";
        public const string KEYNAME_REC_START_TIME = "SelectDisableStartTime";
        public const string KEYNAME_REC_END_TIME = "SelectDisableEndTime";
        public const string KEYNAME_EMERGENCY_DELETE = "EmergencyAllDelete";
        public const string KEYNAME_DELETE_TIMER = "DeleteTimer";
        public const string KEYNAME_INDIVISUAL_DELETE = "IndivisualDelete";
        public const string KEYNAME_BULK_DELETE_HOUR1 = "BulkDeleteHour1";
        public const string KEYNAME_BULK_DELETE_MIN1 = "BulkDeleteMin1";
        public const string KEYNAME_BULK_DELETE_HOUR2 = "BulkDeleteHour2";
        public const string KEYNAME_BULK_DELETE_MIN2 = "BulkDeleteMin2";
        public const string KEYNAME_BULK_DELETE_HOUR3 = "BulkDeleteHour3";
        public const string KEYNAME_BULK_DELETE_MIN3 = "BulkDeleteMin3";
        public const string KEYNAME_END_MESSAGE_USE = "EndMessageUse";

        /// <summary>
        /// Under the substring search of the three-argument ReadSystemSetting, the KeyName Command1
        /// also returns Command10 to Command19 and Command100, so fetch a single numbered key with
        /// the exact-match list overload.
        /// </summary>
        public const string KEYNAME_MF_COMMAND1 = "Command1";
        public const string KEYNAME_MF_COMMAND2 = "Command2";
        public const string KEYNAME_MF_COMMAND3 = "Command3";
        public const string KEYNAME_MF_COMMAND4 = "Command4";
        public const string KEYNAME_MF_COMMAND5 = "Command5";
        public const string KEYNAME_MF_COMMAND6 = "Command6";
        public const string KEYNAME_MF_COMMAND7 = "Command7";
        public const string KEYNAME_MF_COMMAND8 = "Command8";
        public const string KEYNAME_MF_COMMAND9 = "Command9";
        public const string KEYNAME_MF_COMMAND10 = "Command10";
        public const string KEYNAME_MF_COMMAND11 = "Command11";
        public const string KEYNAME_MF_COMMAND12 = "Command12";
        public const string KEYNAME_MF_COMMAND13 = "Command13";
        public const string KEYNAME_MF_COMMAND14 = "Command14";
        public const string KEYNAME_MF_COMMAND15 = "Command15";
        public const string KEYNAME_MF_COMMAND16 = "Command16";
        public const string KEYNAME_MF_COMMAND17 = "Command17";
        public const string KEYNAME_MF_COMMAND18 = "Command18";
        public const string KEYNAME_MF_COMMAND19 = "Command19";
        public const string KEYNAME_MF_COMMAND20 = "Command20";
        public const string KEYNAME_MF_COMMAND21 = "Command21";
        public const string KEYNAME_MF_COMMAND22 = "Command22";
        public const string KEYNAME_MF_COMMAND23 = "Command23";
        public const string KEYNAME_MF_COMMAND24 = "Command24";
        public const string KEYNAME_MF_COMMAND25 = "Command25";
        public const string KEYNAME_MF_COMMAND26 = "Command26";
        public const string KEYNAME_MF_COMMAND27 = "Command27";
        public const string KEYNAME_MF_COMMAND28 = "Command28";
        public const string KEYNAME_MF_COMMAND29 = "Command29";
        public const string KEYNAME_MF_COMMAND30 = "Command30";
        public const string KEYNAME_MF_COMMAND31 = "Command31";
        public const string KEYNAME_MF_COMMAND32 = "Command32";
        public const string KEYNAME_MF_COMMAND33 = "Command33";
        public const string KEYNAME_MF_COMMAND34 = "Command34";
        public const string KEYNAME_MF_COMMAND35 = "Command35";
        public const string KEYNAME_MF_COMMAND36 = "Command36";
        public const string KEYNAME_MF_COMMAND37 = "Command37";
        public const string KEYNAME_MF_COMMAND38 = "Command38";
        public const string KEYNAME_MF_COMMAND39 = "Command39";
        public const string KEYNAME_MF_COMMAND40 = "Command40";
        public const string KEYNAME_MF_COMMAND41 = "Command41";
        public const string KEYNAME_MF_COMMAND42 = "Command42";
        public const string KEYNAME_MF_COMMAND43 = "Command43";
        public const string KEYNAME_MF_COMMAND44 = "Command44";
        public const string KEYNAME_MF_COMMAND45 = "Command45";
        public const string KEYNAME_MF_COMMAND46 = "Command46";
        public const string KEYNAME_MF_COMMAND47 = "Command47";
        public const string KEYNAME_MF_COMMAND48 = "Command48";
        public const string KEYNAME_MF_COMMAND49 = "Command49";
        public const string KEYNAME_MF_COMMAND50 = "Command50";
        public const string KEYNAME_MF_COMMAND51 = "Command51";
        public const string KEYNAME_MF_COMMAND52 = "Command52";
        public const string KEYNAME_MF_COMMAND53 = "Command53";
        public const string KEYNAME_MF_COMMAND54 = "Command54";
        public const string KEYNAME_MF_COMMAND55 = "Command55";
        public const string KEYNAME_MF_COMMAND56 = "Command56";
        public const string KEYNAME_MF_COMMAND57 = "Command57";
        public const string KEYNAME_MF_COMMAND58 = "Command58";
        public const string KEYNAME_MF_COMMAND59 = "Command59";
        public const string KEYNAME_MF_COMMAND60 = "Command60";
        public const string KEYNAME_MF_COMMAND61 = "Command61";
        public const string KEYNAME_MF_COMMAND62 = "Command62";
        public const string KEYNAME_MF_COMMAND63 = "Command63";
        public const string KEYNAME_MF_COMMAND64 = "Command64";
        public const string KEYNAME_MF_COMMAND65 = "Command65";
        public const string KEYNAME_MF_COMMAND66 = "Command66";
        public const string KEYNAME_MF_COMMAND67 = "Command67";
        public const string KEYNAME_MF_COMMAND68 = "Command68";
        public const string KEYNAME_MF_COMMAND69 = "Command69";
        public const string KEYNAME_MF_COMMAND70 = "Command70";
        public const string KEYNAME_MF_COMMAND71 = "Command71";
        public const string KEYNAME_MF_COMMAND72 = "Command72";
        public const string KEYNAME_MF_COMMAND73 = "Command73";
        public const string KEYNAME_MF_COMMAND74 = "Command74";
        public const string KEYNAME_MF_COMMAND75 = "Command75";
        public const string KEYNAME_MF_COMMAND76 = "Command76";
        public const string KEYNAME_MF_COMMAND77 = "Command77";
        public const string KEYNAME_MF_COMMAND78 = "Command78";
        public const string KEYNAME_MF_COMMAND79 = "Command79";
        public const string KEYNAME_MF_COMMAND80 = "Command80";
        public const string KEYNAME_MF_COMMAND81 = "Command81";
        public const string KEYNAME_MF_COMMAND82 = "Command82";
        public const string KEYNAME_MF_COMMAND83 = "Command83";
        public const string KEYNAME_MF_COMMAND84 = "Command84";
        public const string KEYNAME_MF_COMMAND85 = "Command85";
        public const string KEYNAME_MF_COMMAND86 = "Command86";
        public const string KEYNAME_MF_COMMAND87 = "Command87";
        public const string KEYNAME_MF_COMMAND88 = "Command88";
        public const string KEYNAME_MF_COMMAND89 = "Command89";
        public const string KEYNAME_MF_COMMAND90 = "Command90";
        public const string KEYNAME_MF_COMMAND91 = "Command91";
        public const string KEYNAME_MF_COMMAND92 = "Command92";
        public const string KEYNAME_MF_COMMAND93 = "Command93";
        public const string KEYNAME_MF_COMMAND94 = "Command94";
        public const string KEYNAME_MF_COMMAND95 = "Command95";
        public const string KEYNAME_MF_COMMAND96 = "Command96";
        public const string KEYNAME_MF_COMMAND97 = "Command97";
        public const string KEYNAME_MF_COMMAND98 = "Command98";
        public const string KEYNAME_MF_COMMAND99 = "Command99";
        public const string KEYNAME_MF_COMMAND100 = "Command100";

        public const string KEYNAME_VOLUME = "Volume";
        public const string KEYNAME_SPEED = "Speed";
        public const string KEYNAME_PITCH = "Pitch";
        /// <summary>
        /// The stored key texts here are spelled Pouse, so lookups must go through these constants
        /// rather than retyped names.
        /// </summary>
        public const string KEYNAME_PAUSE_SHORT = "PouseShort";
        public const string KEYNAME_PAUSE_MIDDLE = "PouseMiddle";
        public const string KEYNAME_PAUSE_LONG = "PouseLong";

        public const string KEYNAME_PASSWORD_USE = "PasswordUse";
        public const string KEYNAME_PASSWORD = "Password";
        public const string KEYNAME_PASSWORD_CHECK = "PasswordCheck";
        public const string KEYNAME_START_TIME = "StartTime";
        public const string KEYNAME_END_TIME = "EndTime";
        public const string KEYNAME_LOGOFF_TIME = "LogoffTime";
        public const string KEYNAME_PASSWORD_LIMIT = "PasswordLimit";
        public const string KEYNAME_PASSWORD_PERIOD = "PasswordPeriod";
        public const string KEYNAME_USER_USE = "UserUse";
        /// <summary>
        /// Auth1 likewise also matches Auth10 to Auth15 under the substring search.
        /// </summary>
        public const string KEYNAME_AUTH1 = "Auth1";
        public const string KEYNAME_AUTH2 = "Auth2";
        public const string KEYNAME_AUTH3 = "Auth3";
        public const string KEYNAME_AUTH4 = "Auth4";
        public const string KEYNAME_AUTH5 = "Auth5";
        public const string KEYNAME_AUTH6 = "Auth6";
        public const string KEYNAME_AUTH7 = "Auth7";
        public const string KEYNAME_AUTH8 = "Auth8";
        public const string KEYNAME_AUTH9 = "Auth9";
        public const string KEYNAME_AUTH10 = "Auth10";
        public const string KEYNAME_AUTH11 = "Auth11";
        public const string KEYNAME_AUTH12 = "Auth12";
        public const string KEYNAME_AUTH13 = "Auth13";
        public const string KEYNAME_AUTH14 = "Auth14";
        public const string KEYNAME_AUTH15 = "Auth15";

        public const string KEYNAME_PATTERN_NAME_TEMPLATE1 = "PatternNameTemplate1";
        public const string KEYNAME_PATTERN_NAME_TEMPLATE2 = "PatternNameTemplate2";
        public const string KEYNAME_PATTERN_NAME_TEMPLATE3 = "PatternNameTemplate3";
        public const string KEYNAME_PATTERN_NAME_TEMPLATE4 = "PatternNameTemplate4";
        public const string KEYNAME_PATTERN_NAME_TEMPLATE5 = "PatternNameTemplate5";
        public const string KEYNAME_PATTERN_NAME_TEMPLATE6 = "PatternNameTemplate6";
        public const string KEYNAME_PATTERN_NAME_TEMPLATE7 = "PatternNameTemplate7";
        public const string KEYNAME_PATTERN_NAME_TEMPLATE8 = "PatternNameTemplate8";
        public const string KEYNAME_PATTERN_NAME_TEMPLATE9 = "PatternNameTemplate9";
        public const string KEYNAME_PATTERN_NAME_TEMPLATE10 = "PatternNameTemplate10";

        public const string KEYNAME_DATABASE_VERSION = "DatabaseVer";
        public const string KEYNAME_SOUND_VERSION = "SoundVer";
        public const string KEYNAME_OBNOVIK_VERSION = "ObnovikVer";

        /// <summary>
        /// A plain Section, KeyName, KeyValue triple; the methods in this class take and return
        /// T_SETTING instead.
        /// </summary>
        public struct stSetting
        {
            public string Section;
            public string KeyName;
            public string KeyValue;
        }

        /// <summary>
        /// Reason for the most recent failure. No method clears it on success, so read it only
        /// after a call has returned false.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
        }

        /// <summary>
        /// In per-call mode this is replaced by a fresh CSqLite at the start of every read or
        /// write; in borrowed mode it is the caller's instance for the object's whole lifetime.
        /// </summary>
        private CSqLite _Db;
        /// <summary>
        /// True unless the CSqLite constructor was used; decides whether methods open, transact and
        /// close the connection themselves.
        /// </summary>
        private bool _ConnectMode = true;
        private string _ErrorMessage = String.Empty;

        #region SQLを準備
        /// <summary>
        /// Table and column names are inserted by string.Format inside double quotes, while the
        /// values go through :p01 to :p03; the callers list KeyValue first for the SET placeholder
        /// and then Section and KeyName for the WHERE placeholders.
        /// </summary>
        private const string SQL_UPDATE_SETTING = "UPDATE \"{0}\" SET \"{1}\" = :p01 WHERE \"{2}\" = :p02 AND \"{3}\" = :p03";
        /// <summary>
        /// REPLACE INTO is the SQLite insert-or-replace form: the row is inserted, and a row that
        /// clashes on a unique or primary key is deleted first, so any column not listed takes its
        /// default rather than keeping its old value.
        /// </summary>
        private const string SQL_REPLACE_SETTING = "REPLACE INTO \"{0}\" (\"{1}\", \"{2}\", \"{3}\", \"{4}\") VALUES (:p01, :p02, :p03, :p04)";
        #endregion

        #region コンストラクタ
        //--------------------------------------------------------------------------------------------
        // 新規作成
        //--------------------------------------------------------------------------------------------
        public CDbTable_Setting()
        {
            // Per-call mode: every read or write method creates, opens and closes its own CSqLite.
            _ConnectMode = true;
        }

        public CDbTable_Setting(CSqLite Db)
        {
            // Borrowed mode: the caller keeps Db open, owns any transaction around these calls and
            // disposes it; Dispose here only drops the reference.
            _Db = Db;
            _ConnectMode = false;
        }
        #endregion

        /// <summary>
        /// 全テーブルの読み込み
        /// </summary>
        public bool ReadSystemSetting(ref List<T_SETTING> SetTbl)
        {
            string Section = string.Empty;
            string KeyName = string.Empty;

            // In per-call mode a new connection is opened first; if that fails, nothing is queried
            // and the caller's list is left as it was.
            if (_ConnectMode)
            {
                _Db = new CSqLite();
                if (_Db.Open() == false)
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return false;
                }
            }
            try
            {
                // Linq関連
                var db = new DataContext(_Db.Conn);
                // The generated SQL of every query is echoed to the console.
                db.Log = Console.Out;

                // Each entry serves only as a key and is overwritten by the stored row. For
                // example, an item from MakeSettingItem(SECTION_NETWORK, KEYNAME_IP_ADDRESS)
                // becomes the Network/IpAddress row with its KeyValue, and if no such row exists
                // the slot becomes null, so callers must check every entry.
                for (int i = 0; i < SetTbl.Count; i++)
                {
                    // The query lambda captures these locals; ToList runs it within the same
                    // iteration, before the next pass reassigns them, so each lookup sees its own
                    // pair.
                    Section = SetTbl[i].Section;
                    KeyName = SetTbl[i].KeyName;

                    // Matching is exact on both columns; ToList fetches every match and
                    // FirstOrDefault keeps the first, so duplicate Section/KeyName rows yield one
                    // entry.
                    SetTbl[i] = db.GetTable<T_SETTING>().Where(x => x.Section.Equals(Section) && x.KeyName.Equals(KeyName)).ToList().FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                // Entries replaced before the failure stay replaced, so the list can be partly
                // filled when false is returned.
                _ErrorMessage = _Db.ErrorMessage + ex.ToString();
                if (_ConnectMode)
                {
                    _Db.Close(true);
                }
                return false;
            }

            if (_ConnectMode)
            {
                _Db.Close(true);
            }
            return true;
        }

       /// <summary>
       /// Substring search: each non-empty argument filters its column with Contains, and an empty
       /// argument drops that filter, so two empty arguments return the whole table. For example,
       /// Section Obnovik returns the rows of both Obnovik and ObnovikEng, and Section User returns
       /// those of User1 and User2.
       /// </summary>
       public bool ReadSystemSetting(ref List<T_SETTING> SetTbl, string Section, string KeyName)
       {
            if(_ConnectMode)
            {
                _Db = new CSqLite();
                if (_Db.Open() == false)
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return false;
                }
            }
            try
            {
                var db = new DataContext(_Db.Conn);
                db.Log = Console.Out;
                // The caller's list is replaced, not appended to, so earlier entries are lost even
                // if the query then fails. A null Section or KeyName throws at the Length check
                // below, which lands in the catch and returns false.
                SetTbl = new List<T_SETTING>();
                if ((Section.Length > 0) && (KeyName.Length > 0))
                {
                    // Both filters apply together, so a row must contain both texts; Section User
                    // with KeyName Auth1 returns Auth1 and Auth10 to Auth15 from User1 and User2.
                    SetTbl = db.GetTable<T_SETTING>().Where(x => x.Section.Contains(Section)).Where(x => x.KeyName.Contains(KeyName)).ToList();
                }
                else if ((Section.Length > 0) && (KeyName.Length == 0))
                {
                    SetTbl = db.GetTable<T_SETTING>().Where(x => x.Section.Contains(Section)).ToList();
                }
                else if ((Section.Length == 0) && (KeyName.Length > 0))
                {
                    SetTbl = db.GetTable<T_SETTING>().Where(x => x.KeyName.Contains(KeyName)).ToList();
                }
                else
                {
                    SetTbl = db.GetTable<T_SETTING>().ToList();
                }
                if(_ConnectMode)
                {
                    _Db.Close(true);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is kept here, while the other methods store the
                // CSqLite message followed by the full exception text.
                _ErrorMessage = ex.Message;
                if (_ConnectMode)
                {
                    _Db.Close(true);
                }
                return false;
            }
            return true;
        }

       /// <summary>
       /// Sets KeyValue on rows that already exist. UPDATE creates no row for a Section/KeyName
       /// pair that is missing, so new keys need the four-argument overload.
       /// </summary>
       public bool WriteSystemSetting(List<T_SETTING> SetTbl)
        {
            CSqLite.stParameter stParam = new CSqLite.stParameter();
            bool bRet = true;

            if (_ConnectMode)
            {
                _Db = new CSqLite();
                if (_Db.Open() == false)
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return false;
                }

                // In per-call mode all updates share one transaction, so the list is applied
                // entirely or not at all.
                bRet = _Db.StartTransaction();
                if (bRet == false)
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    _Db.Close(true);
                    return false;
                }
            }

            try
            {
                // The loop stops at the first failed statement. In borrowed mode the earlier
                // updates remain on the caller's connection, and the caller decides whether to
                // roll them back.
                for (int i = 0; i < SetTbl.Count; i++)
                {
                    stParam.Type = new DbType[] { DbType.String, DbType.String, DbType.String };
                    stParam.Size = new int[] { 20, 20, 256 };
                    stParam.Direction = new ParameterDirection[] { ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input };
                    // Value order KeyValue, Section, KeyName lines up with :p01 in SET and :p02,
                    // :p03 in WHERE; swapping them would update the wrong column or match no row.
                    stParam.Value = new object[] { SetTbl[i].KeyValue, SetTbl[i].Section, SetTbl[i].KeyName };
                    string SQL_STR = string.Format(SQL_UPDATE_SETTING, "t_Setting", "KeyValue", "Section", "KeyName");
                    if (_Db.ExecNonQuery(SQL_STR, stParam) == false)
                    {
                        _ErrorMessage = _Db.ErrorMessage;
                        bRet = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                _ErrorMessage = _Db.ErrorMessage + ex.ToString();
                if (_ConnectMode)
                {
                    _Db.Rollback();
                    _Db.Close(true);
                }
                return false;
            }

            // Commits only when every statement succeeded and otherwise rolls back, so a failure
            // at the third of five entries leaves none of the five applied.
            if (_ConnectMode)
            {
                if (bRet)
                    _Db.Commit();
                else
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    _Db.Rollback();
                }
                _Db.Close(true);
            }
            // In borrowed mode bRet is returned with no commit or rollback, leaving the outcome to
            // the caller.
            return bRet;
        }

        /// <summary>
        /// Single-row form of the list overload: one UPDATE of KeyValue for the given Section and
        /// KeyName, in its own transaction in per-call mode; a missing row is not created.
        /// </summary>
        public bool WriteSystemSetting(string Section, string KeyName, string KeyValue)
        {
            CSqLite.stParameter stParam = new CSqLite.stParameter();
            bool bRet = true;

            if (_ConnectMode)
            {
                _Db = new CSqLite();
                if (_Db.Open() == false)
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return false;
                }

                bRet = _Db.StartTransaction();
                if (bRet == false)
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    _Db.Close(true);
                    return false;
                }
            }

            try
            {
                {
                    stParam.Type = new DbType[] { DbType.String, DbType.String, DbType.String };
                    stParam.Size = new int[] { 30, 30, 30 };
                    stParam.Direction = new ParameterDirection[] { ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input };
                    // Same order as the list overload: the new KeyValue first, then the two WHERE
                    // values.
                    stParam.Value = new object[] { KeyValue, Section, KeyName };
                    string SQL_STR = string.Format(SQL_UPDATE_SETTING, "t_Setting", "KeyValue", "Section", "KeyName");
                    if (_Db.ExecNonQuery(SQL_STR, stParam) == false)
                    {
                        _ErrorMessage = _Db.ErrorMessage;
                        bRet = false;
                    }
                }
            }
            catch (Exception ex)
            {
                _ErrorMessage = _Db.ErrorMessage + ex.ToString();
                if (_ConnectMode)
                {
                    _Db.Rollback();
                    _Db.Close(true);
                }
                return false;
            }

            // Same ending as the list overload: commit on success, otherwise roll back, and close
            // only a per-call connection.
            if (_ConnectMode)
            {
                if (bRet)
                    _Db.Commit();
                else
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    _Db.Rollback();
                }
                _Db.Close(true);
            }
            return bRet;
        }
        /// <summary>
        /// 設定の書き出し（引数：Section、KeyName、KeyValue、DefaultValue）
        /// </summary>
        public bool WriteSystemSetting(string Section, string KeyName, string KeyValue, string DefaultValue)
        {
            // Unlike the other writes, this one also creates the row when it is missing and stores
            // DefaultValue beside KeyValue; in per-call mode it runs in its own transaction.
            CSqLite.stParameter stParam = new CSqLite.stParameter();
            bool bRet = true;

            if (_ConnectMode)
            {
                _Db = new CSqLite();
                if (_Db.Open() == false)
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return false;
                }

                bRet = _Db.StartTransaction();
                if (bRet == false)
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    _Db.Close(true);
                    return false;
                }
            }

            try
            {
                {
                    stParam.Type = new DbType[] { DbType.String, DbType.String, DbType.String, DbType.String };
                    stParam.Size = new int[] { 20, 20, 256, 256 };
                    stParam.Direction = new ParameterDirection[] { ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input };
                    // Value order follows the column list Section, KeyName, KeyValue,
                    // DefaultValue, bound to :p01 to :p04.
                    stParam.Value = new object[] { Section, KeyName, KeyValue, DefaultValue };
                    // Writing the same Section and KeyName twice leaves a single row only if the
                    // table has a unique key on those columns; REPLACE then swaps the old row for
                    // the new one, including its DefaultValue.
                    string SQL_STR = string.Format(SQL_REPLACE_SETTING, "t_Setting", "Section", "KeyName", "KeyValue", "DefaultValue");
                    if (_Db.ExecNonQuery(SQL_STR, stParam) == false)
                    {
                        _ErrorMessage = _Db.ErrorMessage;
                        bRet = false;
                    }
                }
            }
            catch (Exception e)
            {
                _ErrorMessage = _Db.ErrorMessage + e.ToString();
                if (_ConnectMode)
                {
                    _Db.Rollback();
                    _Db.Close(true);
                }
                return false;
            }

            if (_ConnectMode)
            {
                if (bRet)
                    _Db.Commit();
                else
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    _Db.Rollback();
                }
                _Db.Close(true);
            }
            return bRet;
        }

        /// <summary>
        /// Builds a key-only item with an empty KeyValue, the shape the list overload of
        /// ReadSystemSetting takes as input before it overwrites each entry with the stored row.
        /// </summary>
        public static T_SETTING MakeSettingItem(string section, string key)
        {
            return MakeSettingItem(section, key, string.Empty);
        }

        /// <summary>
        /// Reached only through the public two-argument overload, so callers outside this class
        /// cannot set KeyValue this way.
        /// </summary>
        private static T_SETTING MakeSettingItem(string section, string key, string value)
        {
            return new T_SETTING()
            {
                Section = section,
                KeyName = key,
                KeyValue = value,
            };
        }

        #region IDisposable Support
        /// <summary>
        /// Guards against releasing twice; once set, later calls to Dispose do nothing.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Only a per-call CSqLite is disposed, since a borrowed one belongs to its
                    // caller; the reference is dropped in both modes so it is not reused after
                    // disposal.
                    if (_ConnectMode)
                    {
                        _Db?.Dispose();
                    }
                    _Db = null;
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Runs the release path above with disposing set to true.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
