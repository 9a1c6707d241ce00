/*
 * Reads and writes groups of device settings as section/key/value rows through CDbTable_Setting,
 * and mirrors saved values into the shared ProgramBase structures. Each group has a template list
 * of section/key entries and a matching set of INDEX constants. A read method copies the template,
 * fills it from the database, and picks values out by position into the caller's struct. A write
 * method does the reverse and stores the whole list in one call. On failure every method returns
 * false and leaves the reason in ErrorMessage. CorrectSetting brings an existing database up to
 * the expected layout: it adds missing keys, adds a column and normalises line-group rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using TS_500PC.Base;
using TS_500PC.Database;
using TS_500PC.Entities;

namespace TS_500PC.Logic
{
    /// <summary>
    /// 設定情報を操作するロジック
    /// </summary>
    public class CSettingLogic
    {
        #region メンバ定数
        #region 自動手動モード
        /// <summary>
        /// Positions in READ_LIST_ACCOUNT_AUTO. The read and write methods index the list with
        /// these, so they must follow the order of the template entries exactly.
        /// </summary>
        private const int INDEX_AUTO_ACCOUNT = 0;
        private const int INDEX_AUTO_START_MODE = 1;
        private const int INDEX_AUTO_START_WEEK = 2;
        private const int INDEX_AUTO_START_HOUR = 3;
        private const int INDEX_AUTO_START_MINUTE = 4;
        #endregion

        #region 初期起動パラメータ
        /// <summary>
        /// Positions in READ_LIST_INIT_SELECT. These run across two sections, Base and Network, but
        /// the template list's order alone decides the numbering.
        /// </summary>
        private const int INDEX_MACHINE_NAME = 0;
        private const int INDEX_DATA_NAME = 1;
        private const int INDEX_IP_ADDRESS = 2;
        private const int INDEX_IP_PORTNO = 3;
        private const int INDEX_ACT_MODE = 4;
        private const int INDEX_SCHEDULE_USE = 5;
        #endregion

        #region セキュリティ設定
        /// <summary>
        /// Positions in READ_LIST_SECURITY. Positions 0 to 7 hold the master settings, 8 to 23 hold
        /// User1 and 24 to 39 hold User2, for 40 entries in all.
        /// </summary>
        private const int INDEX_PASSWORD_USE = 0;
        private const int INDEX_MASTER_PASSWORD = 1;
        private const int INDEX_MASTER_PASSWORD_CHECK = 2;
        private const int INDEX_MASTER_PASSWORD_PERIOD_START_TIME = 3;
        private const int INDEX_MASTER_PASSWORD_PERIOD_END_TIME = 4;
        private const int INDEX_LOGOFF_TIME = 5;
        private const int INDEX_PASSWORD_LIMIT = 6;
        private const int INDEX_PASSWORD_PERIOD = 7;
        /// <summary>
        /// The User1 block is 16 entries starting at 8: use flag, password, check, start time, end
        /// time, then eleven Auth keys at 13 to 23.
        /// </summary>
        private const int INDEX_USER1 = 8;
        private const int INDEX_USER1_PASSWORD = 9;
        private const int INDEX_USER1_PASSWORD_CHECK = 10;
        private const int INDEX_USER1_PASSWORD_PERIOD_START_TIME = 11;
        private const int INDEX_USER1_PASSWORD_PERIOD_END_TIME = 12;
        private const int INDEX_USER1_AUTH1 = 13;
        private const int INDEX_USER1_AUTH2 = 14;
        private const int INDEX_USER1_AUTH3 = 15;
        private const int INDEX_USER1_AUTH4 = 16;
        private const int INDEX_USER1_AUTH5 = 17;
        private const int INDEX_USER1_AUTH6 = 18;
        private const int INDEX_USER1_AUTH7 = 19;
        private const int INDEX_USER1_AUTH8 = 20;
        private const int INDEX_USER1_AUTH9 = 21;
        private const int INDEX_USER1_AUTH10 = 22;
        private const int INDEX_USER1_AUTH11 = 23;
        /// <summary>
        /// The User2 block has the same layout shifted by 16. For example, User1 Auth1 at 13
        /// becomes User2 Auth1 at 13 + 16 = 29.
        /// </summary>
        private const int INDEX_USER2 = 24;
        private const int INDEX_USER2_PASSWORD = 25;
        private const int INDEX_USER2_PASSWORD_CHECK = 26;
        private const int INDEX_USER2_PASSWORD_PERIOD_START_TIME = 27;
        private const int INDEX_USER2_PASSWORD_PERIOD_END_TIME = 28;
        private const int INDEX_USER2_AUTH1 = 29;
        private const int INDEX_USER2_AUTH2 = 30;
        private const int INDEX_USER2_AUTH3 = 31;
        private const int INDEX_USER2_AUTH4 = 32;
        private const int INDEX_USER2_AUTH5 = 33;
        private const int INDEX_USER2_AUTH6 = 34;
        private const int INDEX_USER2_AUTH7 = 35;
        private const int INDEX_USER2_AUTH8 = 36;
        private const int INDEX_USER2_AUTH9 = 37;
        private const int INDEX_USER2_AUTH10 = 38;
        private const int INDEX_USER2_AUTH11 = 39;
        #endregion

        #region TS-500本体設定
        /// <summary>
        /// Positions 0 to 19 line up with the 20 entries of READ_LIST_SETTING. ReadSetting and
        /// WriteSetting use only those.
        /// </summary>
        private const int INDEX_RESERVATION_TIME = 0;
        private const int INDEX_DISCONNECT_CHECK = 1;
        private const int INDEX_MESSAGE_TIME = 2;
        private const int INDEX_PREMESSAGE = 3;
        private const int INDEX_TIME_ACCOUNT = 4;
        private const int INDEX_DAY_ACCOUNT = 5;
        private const int INDEX_WEEK_ACCOUNT = 6;
        private const int INDEX_MONTH_ACCOUNT = 7;
        private const int INDEX_OVERWRITE = 8;
        private const int INDEX_CORRECTION_WAY = 9;
        private const int INDEX_MAKE_TIME = 10;
        private const int INDEX_NTP_ADDRESS = 11;
        private const int INDEX_NTP_HOUR = 12;
        private const int INDEX_NTP_MINUTE = 13;
        private const int INDEX_SNMP_TRAP = 14;
        private const int INDEX_TRAP_IP_ADDRESS1 = 15;
        private const int INDEX_TRAP_IP_ADDRESS2 = 16;
        private const int INDEX_TRAP_PORT = 17;
        private const int INDEX_POLLING_PORT = 18;
        private const int INDEX_COMMUNITY = 19;
        private const int INDEX_END_MESSAGE_USE = 20;
        private const int INDEX_REC_START = 21;
        private const int INDEX_PAUSE_TIME  = 22;
        private const int INDEX_B_PAUSE_TIME  = 20;

        private const int INDEX_MF_COMMAND1 = 23;
        private const int INDEX_MF_COMMAND2 = 24;
        private const int INDEX_MF_COMMAND11 = 25;
        private const int INDEX_MF_COMMAND12 = 26;
        private const int INDEX_MF_COMMAND13 = 27;
        private const int INDEX_MF_COMMAND14 = 28;
        private const int INDEX_MF_COMMAND15 = 29;
        private const int INDEX_MF_COMMAND16 = 30;
        private const int INDEX_MF_COMMAND17 = 31;
        private const int INDEX_MF_COMMAND18 = 32;
        private const int INDEX_MF_COMMAND19 = 33;
        private const int INDEX_MF_COMMAND20 = 34;
        private const int INDEX_MF_COMMAND21 = 35;
        private const int INDEX_MF_COMMAND22 = 36;
        private const int INDEX_MF_COMMAND23 = 37;
        private const int INDEX_MF_COMMAND24 = 38;
        private const int INDEX_MF_COMMAND25 = 39;
        private const int INDEX_MF_COMMAND26 = 40;
        private const int INDEX_MF_COMMAND27 = 41;
        private const int INDEX_MF_COMMAND28 = 42;
        private const int INDEX_MF_COMMAND29 = 43;
        private const int INDEX_MF_COMMAND30 = 44;
        private const int INDEX_MF_COMMAND31 = 45;
        private const int INDEX_MF_COMMAND32 = 46;
        private const int INDEX_MF_COMMAND33 = 47;
        private const int INDEX_MF_COMMAND34 = 48;
        private const int INDEX_MF_COMMAND35 = 49;
        private const int INDEX_MF_COMMAND36 = 50;
        private const int INDEX_MF_COMMAND37 = 51;
        private const int INDEX_MF_COMMAND38 = 52;
        private const int INDEX_MF_COMMAND39 = 53;
        private const int INDEX_MF_COMMAND40 = 54;

        #endregion

        #region 防災情報設定
        /// <summary>
        /// Positions in READ_LIST_B_SETTING for its 22 named BaseBF keys (0 to 21). The ten Command
        /// keys that follow are reached by counting on from INDEX_BULK_DELETE_MIN3.
        /// </summary>
        private const int INDEX_BOUSAI_GUIDE_TIME = 0;
        private const int INDEX_SELECT_GUIDE_USE = 1;
        private const int INDEX_SELECT_ALARM_USE = 2;
        private const int INDEX_OPERAT_GUIDE_USE = 3;
        private const int INDEX_FAST_PLAYBACK_USE = 4;
        private const int INDEX_BOUSAI_REC_PRIORITY = 5;
        private const int INDEX_BOUSAI_REC_METHOD = 6;
        private const int INDEX_TIME_STAMP_USE = 7;
        private const int INDEX_SELECT_SIGNAL_DIGITS  = 8;
        private const int INDEX_REC_COUNT = 9;
        /// <summary>
        /// Separate from INDEX_REC_START in the body-setting group. This one points at BaseBF
        /// RecStart, position 10 of READ_LIST_B_SETTING.
        /// </summary>
        private const int INDEX_B_REC_START = 10;
        private const int INDEX_REC_START_TIME = 11;
        private const int INDEX_REC_END_TIME = 12;
        private const int INDEX_EMERGENCY_DELETE = 13;
        private const int INDEX_DELETE_TIMER = 14;
        private const int INDEX_INDIVISUAL_DELETE = 15;
        private const int INDEX_BULK_DELETE_HOUR1 = 16;
        private const int INDEX_BULK_DELETE_MIN1 = 17;
        private const int INDEX_BULK_DELETE_HOUR2 = 18;
        private const int INDEX_BULK_DELETE_MIN2 = 19;
        private const int INDEX_BULK_DELETE_HOUR3 = 20;
        /// <summary>
        /// This is the last named position in the BaseBF list. ReadBSetting and WriteBSetting start
        /// the Command entries at this value + 1 = 22.
        /// </summary>
        private const int INDEX_BULK_DELETE_MIN3 = 21;
        #endregion
        #endregion

        #region メンバ変数
        /// <summary>
        /// Template for the automatic tally settings. Each entry starts with an empty value, and
        /// the read and write methods copy this list before filling it in.
        /// </summary>
        private readonly List<T_SETTING> READ_LIST_ACCOUNT_AUTO = new List<T_SETTING>()
        {
            MakeSettingItem("AutoAccount",  "AutoAccount"),
            MakeSettingItem("AutoAccount",  "AutoStartMode"),
            MakeSettingItem("AutoAccount",  "AutoStartWeek"),
            MakeSettingItem("AutoAccount",  "AutoStartTimeHour"),
            MakeSettingItem("AutoAccount",  "AutoStartTimeMinute"),
        };
        /// <summary>
        /// Template for the start-up parameters. Moving an entry here needs the matching INDEX_
        /// constant changed too, because the read and write methods use fixed positions.
        /// </summary>
        private readonly List<T_SETTING> READ_LIST_INIT_SELECT = new List<T_SETTING>()
        {
            MakeSettingItem("Base",     "MachineName"),
            MakeSettingItem("Base",     "DataName"),
            MakeSettingItem("Network",  "IpAddress"),
            MakeSettingItem("Network",  "ControlPort"),
            MakeSettingItem("Base",     "Mode"),
            MakeSettingItem("Base",     "Timer"),
        };
        /// <summary>
        /// Holds the reason for the most recent failure. It is set only on failure paths, so after
        /// a successful call it still shows any earlier message.
        /// </summary>
        private string _ErrorMessage = string.Empty;
        /// <summary>
        /// Template for the security group: eight master entries, then the User1 and User2 blocks
        /// of 16 each, giving 40 entries that match INDEX_PASSWORD_USE to INDEX_USER2_AUTH11.
        /// </summary>
        private readonly List<T_SETTING> READ_LIST_SECURITY = new List<T_SETTING>()
        {
            MakeSettingItem("Security", "PasswordUse"),
            MakeSettingItem("Security", "Password"),
            MakeSettingItem("Security", "PasswordCheck"),
            MakeSettingItem("Security", "StartTime"),
            MakeSettingItem("Security", "EndTime"),
            MakeSettingItem("Security", "LogoffTime"),
            MakeSettingItem("Security", "PasswordLimit"),
            MakeSettingItem("Security", "PasswordPeriod"),
            MakeSettingItem("User1",    "UserUse"),
            MakeSettingItem("User1",    "Password"),
            MakeSettingItem("User1",    "PasswordCheck"),
            MakeSettingItem("User1",    "StartTime"),
            MakeSettingItem("User1",    "EndTime"),
            MakeSettingItem("User1",    "Auth1"),
            MakeSettingItem("User1",    "Auth2"),
            MakeSettingItem("User1",    "Auth3"),
            MakeSettingItem("User1",    "Auth4"),
            MakeSettingItem("User1",    "Auth5"),
            MakeSettingItem("User1",    "Auth6"),
            MakeSettingItem("User1",    "Auth7"),
            MakeSettingItem("User1",    "Auth8"),
            MakeSettingItem("User1",    "Auth9"),
            MakeSettingItem("User1",    "Auth10"),
            MakeSettingItem("User1",    "Auth11"),
            MakeSettingItem("User2",    "UserUse"),
            MakeSettingItem("User2",    "Password"),
            MakeSettingItem("User2",    "PasswordCheck"),
            MakeSettingItem("User2",    "StartTime"),
            MakeSettingItem("User2",    "EndTime"),
            MakeSettingItem("User2",    "Auth1"),
            MakeSettingItem("User2",    "Auth2"),
            MakeSettingItem("User2",    "Auth3"),
            MakeSettingItem("User2",    "Auth4"),
            MakeSettingItem("User2",    "Auth5"),
            MakeSettingItem("User2",    "Auth6"),
            MakeSettingItem("User2",    "Auth7"),
            MakeSettingItem("User2",    "Auth8"),
            MakeSettingItem("User2",    "Auth9"),
            MakeSettingItem("User2",    "Auth10"),
            MakeSettingItem("User2",    "Auth11"),
        };
        /// <summary>
        /// Template for the body settings, with 20 entries in Base, Account, TimeCorrection and
        /// Snmp order, matching positions 0 to 19.
        /// </summary>
        private readonly List<T_SETTING> READ_LIST_SETTING = new List<T_SETTING>()
        {
            MakeSettingItem("Base",          "ReservationTime"),
            MakeSettingItem("Base",          "DisconnectCheck"),
            MakeSettingItem("Base",          "MessageTime"),
            MakeSettingItem("Base",          "PreMessage"),
            MakeSettingItem("Account",       "TimeAccount"),
            MakeSettingItem("Account",       "DayAccount"),
            MakeSettingItem("Account",       "WeekAccount"),
            MakeSettingItem("Account",       "MonthAccount"),
            MakeSettingItem("Account",       "Overwrite"),
            MakeSettingItem("TimeCorrection","CorrectionWay"),
            MakeSettingItem("TimeCorrection","MakeTime"),
            MakeSettingItem("TimeCorrection","NtpIpAddress"),
            MakeSettingItem("TimeCorrection","NtpHour"),
            MakeSettingItem("TimeCorrection","NtpMinute"),
            MakeSettingItem("Snmp",          "SnmpTrap"),
            MakeSettingItem("Snmp",          "TrapIpAddress1"),
            MakeSettingItem("Snmp",          "TrapIpAddress2"),
            MakeSettingItem("Snmp",          "TrapPort"),
            MakeSettingItem("Snmp",          "PollingPort"),
            MakeSettingItem("Snmp",          "Community"),
        };
        /// <summary>
        /// Template for the BaseBF group: 22 named keys followed by Command1 to Command10, 32
        /// entries in all. The last ten are read and written by counting, not by named constants.
        /// </summary>
        private readonly List<T_SETTING> READ_LIST_B_SETTING = new List<T_SETTING>()
        {
            MakeSettingItem("BaseBF", "BousaiGuideTime"),
            MakeSettingItem("BaseBF", "SelectGuideUse"),
            MakeSettingItem("BaseBF", "SelectAlarmUse"),
            MakeSettingItem("BaseBF", "OperatGuideUse"),
            MakeSettingItem("BaseBF", "FastPlaybackUse"),
            MakeSettingItem("BaseBF", "BousaiRecPriority"),
            MakeSettingItem("BaseBF", "BousaiRecMethod"),
            MakeSettingItem("BaseBF", "TimeStampUse"),
            MakeSettingItem("BaseBF", "SelectSignalDigits"),
            MakeSettingItem("BaseBF", "RecCount"),
            MakeSettingItem("BaseBF", "RecStart"),
            MakeSettingItem("BaseBF", "SelectDisableStartTime"),
            MakeSettingItem("BaseBF", "SelectDisableEndTime"),
            MakeSettingItem("BaseBF", "EmergencyAllDelete"),
            MakeSettingItem("BaseBF", "DeleteTimer"),
            MakeSettingItem("BaseBF", "IndivisualDelete"),
            MakeSettingItem("BaseBF", "BulkDeleteHour1"),
            MakeSettingItem("BaseBF", "BulkDeleteMin1"),
            MakeSettingItem("BaseBF", "BulkDeleteHour2"),
            MakeSettingItem("BaseBF", "BulkDeleteMin2"),
            MakeSettingItem("BaseBF", "BulkDeleteHour3"),
            MakeSettingItem("BaseBF", "BulkDeleteMin3"),
            MakeSettingItem("BaseBF", "Command1"),
            MakeSettingItem("BaseBF", "Command2"),
            MakeSettingItem("BaseBF", "Command3"),
            MakeSettingItem("BaseBF", "Command4"),
            MakeSettingItem("BaseBF", "Command5"),
            MakeSettingItem("BaseBF", "Command6"),
            MakeSettingItem("BaseBF", "Command7"),
            MakeSettingItem("BaseBF", "Command8"),
            MakeSettingItem("BaseBF", "Command9"),
            MakeSettingItem("BaseBF", "Command10"),
        };
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 本体設定読込　自動手動モード
        /// </summary>
        /// <param name="stVal">設定情報 自動手動モード</param>
        /// <returns>true=正常 false=異常</returns>
        public bool ReadAutoAccount(ref stAutoAccount stVal)
        {
            // Starts from a new list holding the template's entries in the same order. After the
            // read, values are taken from fixed positions. int.Parse throws on an empty or
            // non-numeric value and nothing here catches it. Because stVal is passed by ref,
            // fields assigned before such a throw have already reached the caller.
            List<T_SETTING> linqVal = new List<T_SETTING>(READ_LIST_ACCOUNT_AUTO);
            CDbTable_Setting SelSetting = new CDbTable_Setting();

            //本体設定情報読込
            if (!SelSetting.ReadSystemSetting(ref linqVal))
            {
                // Returning before any assignment leaves the caller's stVal exactly as it was
                // passed in.
                _ErrorMessage = SelSetting.ErrorMessage;
                return false;
            }

            //自動起動ON/OFF
            if (linqVal[INDEX_AUTO_ACCOUNT].KeyValue == "1")
            {
                // Only the exact string "1" turns automatic tallying on. An empty or any other
                // stored value reads as off.
                stVal.AutoAccount = true;
            }
            else
            {
                stVal.AutoAccount = false;
            }

            //集計モード
            if (linqVal[INDEX_AUTO_START_MODE].KeyValue == "0")
            {
                // Mapping: "0" gives Time and "1" gives Day. Anything else, including "2", an
                // empty string or an unknown code, falls through to Week.
                stVal.AutoStartMode = AutoAccountMode.Time;
            }
            else if (linqVal[INDEX_AUTO_START_MODE].KeyValue == "1")
            {
                stVal.AutoStartMode = AutoAccountMode.Day;
            }
            else
            {
                stVal.AutoStartMode = AutoAccountMode.Week;
            }

            //開始曜日
            stVal.AutoStartWeek = int.Parse(linqVal[INDEX_AUTO_START_WEEK].KeyValue);
            //開始時間（時）
            stVal.AutoStartTimeHour = int.Parse(linqVal[INDEX_AUTO_START_HOUR].KeyValue);
            //開始時間（分）
            stVal.AutoStartTimeMinute = int.Parse(linqVal[INDEX_AUTO_START_MINUTE].KeyValue);

            // Reaching here means the week, hour and minute values all parsed as integers. No
            // range check is applied to them.
            return true;
        }

        /// <summary>
        /// 本体設定書込み 自動手動モード
        /// </summary>
        /// <param name="stVal">設定情報 自動手動モード</param>
        /// <returns>true=正常 false=異常</returns>
        public bool WriteAutoAccount(stAutoAccount stVal)
        {
            // Builds the full five-entry list from the struct and stores it with one
            // WriteSystemSetting call. A partly filled struct is still written in full.
            List<T_SETTING> linqVal = new List<T_SETTING>(READ_LIST_ACCOUNT_AUTO);
            CDbTable_Setting SelSetting = new CDbTable_Setting();

            //自動起動ON/OFF
            if (stVal.AutoAccount)
            {
                // Stores the flag as "1" or "0", the inverse of the test in ReadAutoAccount.
                linqVal[INDEX_AUTO_ACCOUNT].KeyValue = "1";
            }
            else
            {
                linqVal[INDEX_AUTO_ACCOUNT].KeyValue = "0";
            }

            //集計モード
            if (stVal.AutoStartMode == AutoAccountMode.Time)
            {
                linqVal[INDEX_AUTO_START_MODE].KeyValue = "0";
            }
            else if (stVal.AutoStartMode == AutoAccountMode.Day)
            {
                linqVal[INDEX_AUTO_START_MODE].KeyValue = "1";
            }
            else
            {
                // Week, and any other mode value, is stored as "2". ReadAutoAccount maps "2" back
                // to Week, so Time, Day and Week each survive a write-then-read round trip.
                linqVal[INDEX_AUTO_START_MODE].KeyValue = "2";
            }

            //開始曜日
            linqVal[INDEX_AUTO_START_WEEK].KeyValue = stVal.AutoStartWeek.ToString();
            //開始時間（時）
            linqVal[INDEX_AUTO_START_HOUR].KeyValue = stVal.AutoStartTimeHour.ToString();
            //開始時間（分）
            linqVal[INDEX_AUTO_START_MINUTE].KeyValue = stVal.AutoStartTimeMinute.ToString();

            //本体設定情報書込み
            if (!SelSetting.WriteSystemSetting(linqVal))
            {
                // The database layer's message is copied here so callers can read it from this
                // object's ErrorMessage.
                _ErrorMessage = SelSetting.ErrorMessage;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 本体設定読込 初期起動パラメータ
        /// </summary>
        /// <param name="stVal">設定情報 初期起動パラメータ</param>
        /// <returns>true=正常 false=異常</returns>
        public bool ReadInitSelect(ref stInitSelect stVal)
        {
            // Same copy-read-pick pattern as ReadAutoAccount. Only the port is parsed as an
            // integer; the name and address strings pass through unchanged.
            List<T_SETTING> linqVal = new List<T_SETTING>(READ_LIST_INIT_SELECT);
            CDbTable_Setting SelSetting = new CDbTable_Setting();

            //本体設定情報読込
            if (!SelSetting.ReadSystemSetting(ref linqVal))
            {
                _ErrorMessage = SelSetting.ErrorMessage;
                return false;
            }

            //機器名称
            stVal.MachineName = linqVal[INDEX_MACHINE_NAME].KeyValue;
            //データ名称
            stVal.DataName = linqVal[INDEX_DATA_NAME].KeyValue;
            //IPアドレス
            stVal.IpAdr = linqVal[INDEX_IP_ADDRESS].KeyValue;
            //ポート番号
            stVal.Port = int.Parse(linqVal[INDEX_IP_PORTNO].KeyValue);
            //動作モード
            if (linqVal[INDEX_ACT_MODE].KeyValue == "1")
            {
                // Codes "1" to "5" select the five named modes, in the order shown in this chain.
                stVal.ActMode = ActionMode.TS500_ExtSound;
            }
            else if (linqVal[INDEX_ACT_MODE].KeyValue == "2")
            {
                stVal.ActMode = ActionMode.TS500F_Basic;
            }
            else if (linqVal[INDEX_ACT_MODE].KeyValue == "3")
            {
                stVal.ActMode = ActionMode.TS500F_Select;
            }
            else if (linqVal[INDEX_ACT_MODE].KeyValue == "4")
            {
                stVal.ActMode = ActionMode.TS500B_Basic;
            }
            else if (linqVal[INDEX_ACT_MODE].KeyValue == "5")
            {
                stVal.ActMode = ActionMode.TS500B_Select;
            }
            else
            {
                // "0", an empty value or any unknown code all give TS500_Basic.
                stVal.ActMode = ActionMode.TS500_Basic;
            }

            //回線スケジュール
            if (linqVal[INDEX_SCHEDULE_USE].KeyValue == "1")
            {
                // As with the other flags, only "1" means enabled.
                stVal.ScheduleUse = true;
            }
            else
            {
                stVal.ScheduleUse = false;
            }

            return true;
        }

        /// <summary>
        /// 本体設定書込み 初期起動パラメータ
        /// </summary>
        /// <param name="stVal">設定情報 初期起動パラメータ</param>
        /// <returns>true=正常 false=異常</returns>
        public bool WriteInitSelect(stInitSelect stVal)
        {
            // The mode branches below are checked in a different order from ReadInitSelect, but
            // each mode gets the same code that ReadInitSelect maps back to it.
            List<T_SETTING> linqVal = new List<T_SETTING>(READ_LIST_INIT_SELECT);
            CDbTable_Setting SelSetting = new CDbTable_Setting();

            //機器名称
            linqVal[INDEX_MACHINE_NAME].KeyValue = stVal.MachineName;
            //データ名称
            linqVal[INDEX_DATA_NAME].KeyValue = stVal.DataName;
            //IPアドレス
            linqVal[INDEX_IP_ADDRESS].KeyValue = stVal.IpAdr;
            //ポート番号
            linqVal[INDEX_IP_PORTNO].KeyValue = stVal.Port.ToString();
            //動作モード
            if (stVal.ActMode == ActionMode.TS500_ExtSound)
            {
                // Example: TS500_ExtSound becomes "1" here and reads back as TS500_ExtSound.
                linqVal[INDEX_ACT_MODE].KeyValue = "1";
            }
            else if (stVal.ActMode == ActionMode.TS500B_Basic)
            {
                linqVal[INDEX_ACT_MODE].KeyValue = "4";
            }
            else if (stVal.ActMode == ActionMode.TS500B_Select)
            {
                linqVal[INDEX_ACT_MODE].KeyValue = "5";
            }
            else if (stVal.ActMode == ActionMode.TS500F_Basic)
            {
                linqVal[INDEX_ACT_MODE].KeyValue = "2";
            }
            else if (stVal.ActMode == ActionMode.TS500F_Select)
            {
                linqVal[INDEX_ACT_MODE].KeyValue = "3";
            }
            else
            {
                // TS500_Basic, and any value not matched above, is stored as "0".
                linqVal[INDEX_ACT_MODE].KeyValue = "0";
            }
            //回線スケジュール
            if (stVal.ScheduleUse)
            {
                linqVal[INDEX_SCHEDULE_USE].KeyValue = "1";
            }
            else
            {
                linqVal[INDEX_SCHEDULE_USE].KeyValue = "0";
            }

            //本体設定情報書込み
            if (!SelSetting.WriteSystemSetting(linqVal))
            {
                // Nothing is rolled back here; the outcome of a failed write is whatever
                // WriteSystemSetting leaves in the database.
                _ErrorMessage = SelSetting.ErrorMessage;
                return false;
            }

            return true;
        }
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string ErrorMessage
        {
            // Read-only view of _ErrorMessage. It is meaningful only after a call has returned
            // false.
            get { return _ErrorMessage; }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// Shorthand that builds an entry with an empty value. Both overloads are static because
        /// the readonly list fields are filled by instance field initializers, which in C# cannot
        /// call instance methods.
        /// </summary>
        private static T_SETTING MakeSettingItem(string section, string key)
        {
            return MakeSettingItem(section, key, string.Empty);
        }
        private static T_SETTING MakeSettingItem(string section, string key, string value)
        {
            // Each call builds a new T_SETTING object.
            return new T_SETTING()
            {
                Section = section,
                KeyName = key,
                KeyValue = value
            };
        }
        #endregion

        #region パスワード設定
        /// <summary>
        /// 本体設定読込　セキュリティ設定
        /// </summary>
        /// <param name="stVal">設定情報　セキュリティ設定</param>
        /// <returns>true=正常 false=異常</returns>
        public bool ReadSecurity(ref stSecurity stVal)
        {
            // Every security value is kept as a string, so unlike the other readers nothing here
            // can throw on parsing. stVal.stUser must already hold at least two elements, because
            // indexes 0 and 1 are written.
            List<T_SETTING> linqVal = new List<T_SETTING>(READ_LIST_SECURITY);
            CDbTable_Setting SelSetting = new CDbTable_Setting();

            //本体設定情報読込
            if (!SelSetting.ReadSystemSetting(ref linqVal))
            {
                _ErrorMessage = SelSetting.ErrorMessage;
                return false;
            }

            //パスワード設定
            //本体設定情報読込
            stVal.PassUse = linqVal[INDEX_PASSWORD_USE].KeyValue;
            // The master password fields come straight from the Security section; no check is made
            // here between Pass and PassCheck.
            stVal.Pass = linqVal[INDEX_MASTER_PASSWORD].KeyValue;
            stVal.PassCheck = linqVal[INDEX_MASTER_PASSWORD_CHECK].KeyValue;

            //マスターパスワード有効期間
            stVal.PassPeriodStartTime = linqVal[INDEX_MASTER_PASSWORD_PERIOD_START_TIME].KeyValue;
            stVal.PassPeriodEndTime = linqVal[INDEX_MASTER_PASSWORD_PERIOD_END_TIME].KeyValue;

            //自動ログオフ時間
            stVal.LogoffTime = linqVal[INDEX_LOGOFF_TIME].KeyValue;

            //パスワード失敗回数
            stVal.PassLimit = linqVal[INDEX_PASSWORD_LIMIT].KeyValue;

            //期限切れパスワード有効期間
            stVal.PassPeriod = linqVal[INDEX_PASSWORD_PERIOD].KeyValue;
            // These two lines assign the same positions again as the lines above, so the result
            // does not change.
            stVal.PassPeriodStartTime = linqVal[INDEX_MASTER_PASSWORD_PERIOD_START_TIME].KeyValue;
            stVal.PassPeriodEndTime = linqVal[INDEX_MASTER_PASSWORD_PERIOD_END_TIME].KeyValue;

            //利用者（１）
            //利用者情報
            stVal.stUser[0].UserUse = linqVal[INDEX_USER1].KeyValue;
            // stUser[0] is fed only from the User1 section entries, at positions 8 to 23.
            stVal.stUser[0].Pass = linqVal[INDEX_USER1_PASSWORD].KeyValue;
            stVal.stUser[0].PassCheck = linqVal[INDEX_USER1_PASSWORD_CHECK].KeyValue;

            //パスワード有効期間
            stVal.stUser[0].PassPeriodStartTime = linqVal[INDEX_USER1_PASSWORD_PERIOD_START_TIME].KeyValue;
            stVal.stUser[0].PassPeriodEndTime = linqVal[INDEX_USER1_PASSWORD_PERIOD_END_TIME].KeyValue;

            //権限
            stVal.stUser[0].Auth1 = linqVal[INDEX_USER1_AUTH1].KeyValue;
            // Auth1 to Auth11 map to consecutive positions 13 to 23, one to one.
            stVal.stUser[0].Auth2 = linqVal[INDEX_USER1_AUTH2].KeyValue;
            stVal.stUser[0].Auth3 = linqVal[INDEX_USER1_AUTH3].KeyValue;
            stVal.stUser[0].Auth4 = linqVal[INDEX_USER1_AUTH4].KeyValue;
            stVal.stUser[0].Auth5 = linqVal[INDEX_USER1_AUTH5].KeyValue;
            stVal.stUser[0].Auth6 = linqVal[INDEX_USER1_AUTH6].KeyValue;
            stVal.stUser[0].Auth7 = linqVal[INDEX_USER1_AUTH7].KeyValue;
            stVal.stUser[0].Auth8 = linqVal[INDEX_USER1_AUTH8].KeyValue;
            stVal.stUser[0].Auth9 = linqVal[INDEX_USER1_AUTH9].KeyValue;
            stVal.stUser[0].Auth10 = linqVal[INDEX_USER1_AUTH10].KeyValue;
            stVal.stUser[0].Auth11 = linqVal[INDEX_USER1_AUTH11].KeyValue;

            //利用者（２）
            //利用者情報
            stVal.stUser[1].UserUse = linqVal[INDEX_USER2].KeyValue;
            // stUser[1] is fed from the User2 section, positions 24 to 39.
            stVal.stUser[1].Pass = linqVal[INDEX_USER2_PASSWORD].KeyValue;
            stVal.stUser[1].PassCheck = linqVal[INDEX_USER2_PASSWORD_CHECK].KeyValue;

            //パスワード有効期間
            stVal.stUser[1].PassPeriodStartTime = linqVal[INDEX_USER2_PASSWORD_PERIOD_START_TIME].KeyValue;
            stVal.stUser[1].PassPeriodEndTime = linqVal[INDEX_USER2_PASSWORD_PERIOD_END_TIME].KeyValue;

            //権限
            stVal.stUser[1].Auth1 = linqVal[INDEX_USER2_AUTH1].KeyValue;
            stVal.stUser[1].Auth2 = linqVal[INDEX_USER2_AUTH2].KeyValue;
            stVal.stUser[1].Auth3 = linqVal[INDEX_USER2_AUTH3].KeyValue;
            stVal.stUser[1].Auth4 = linqVal[INDEX_USER2_AUTH4].KeyValue;
            stVal.stUser[1].Auth5 = linqVal[INDEX_USER2_AUTH5].KeyValue;
            stVal.stUser[1].Auth6 = linqVal[INDEX_USER2_AUTH6].KeyValue;
            stVal.stUser[1].Auth7 = linqVal[INDEX_USER2_AUTH7].KeyValue;
            stVal.stUser[1].Auth8 = linqVal[INDEX_USER2_AUTH8].KeyValue;
            stVal.stUser[1].Auth9 = linqVal[INDEX_USER2_AUTH9].KeyValue;
            stVal.stUser[1].Auth10 = linqVal[INDEX_USER2_AUTH10].KeyValue;
            stVal.stUser[1].Auth11 = linqVal[INDEX_USER2_AUTH11].KeyValue;

            // On success every one of the 40 entries has been copied into stVal.
            return true;
        }

        /// <summary>
        /// 本体設定書込み　セキュリティ設定
        /// </summary>
        /// <param name="stVal">設定情報　セキュリティ設定</param>
        /// <returns>true=正常 false=異常</returns>
        public bool WriteSecurity(stSecurity stVal)
        {
            // Fills all 40 positions from the struct, so every security key is rewritten on each
            // save. stVal.stUser must hold at least two elements.
            List<T_SETTING> linqVal = new List<T_SETTING>(READ_LIST_SECURITY);
            CDbTable_Setting SelSetting = new CDbTable_Setting();

            //パスワード設定
            linqVal[INDEX_PASSWORD_USE].KeyValue = stVal.PassUse;
            // Values are stored exactly as given, including null or empty strings.
            linqVal[INDEX_MASTER_PASSWORD].KeyValue = stVal.Pass;
            linqVal[INDEX_MASTER_PASSWORD_CHECK].KeyValue = stVal.PassCheck;
            //マスターパスワード有効期間
            linqVal[INDEX_MASTER_PASSWORD_PERIOD_START_TIME].KeyValue = stVal.PassPeriodStartTime;
            linqVal[INDEX_MASTER_PASSWORD_PERIOD_END_TIME].KeyValue = stVal.PassPeriodEndTime;
            //自動ログオフ時間
            linqVal[INDEX_LOGOFF_TIME].KeyValue = stVal.LogoffTime;
            //パスワード失敗回数
            linqVal[INDEX_PASSWORD_LIMIT].KeyValue = stVal.PassLimit;
            //期限切れパスワード有効期間
            linqVal[INDEX_PASSWORD_PERIOD].KeyValue = stVal.PassPeriod;

            //利用者(1)
            //利用者情報
            linqVal[INDEX_USER1].KeyValue = stVal.stUser[0].UserUse;
            // User1 entries are taken from stUser[0], the same pairing ReadSecurity uses.
            linqVal[INDEX_USER1_PASSWORD].KeyValue = stVal.stUser[0].Pass;
            linqVal[INDEX_USER1_PASSWORD_CHECK].KeyValue = stVal.stUser[0].PassCheck;
            //パスワード有効期間
            linqVal[INDEX_USER1_PASSWORD_PERIOD_START_TIME].KeyValue = stVal.stUser[0].PassPeriodStartTime;
            linqVal[INDEX_USER1_PASSWORD_PERIOD_END_TIME].KeyValue = stVal.stUser[0].PassPeriodEndTime;
            //権限
            linqVal[INDEX_USER1_AUTH1].KeyValue = stVal.stUser[0].Auth1;
            linqVal[INDEX_USER1_AUTH2].KeyValue = stVal.stUser[0].Auth2;
            linqVal[INDEX_USER1_AUTH3].KeyValue = stVal.stUser[0].Auth3;
            linqVal[INDEX_USER1_AUTH4].KeyValue = stVal.stUser[0].Auth4;
            linqVal[INDEX_USER1_AUTH5].KeyValue = stVal.stUser[0].Auth5;
            linqVal[INDEX_USER1_AUTH6].KeyValue = stVal.stUser[0].Auth6;
            linqVal[INDEX_USER1_AUTH7].KeyValue = stVal.stUser[0].Auth7;
            linqVal[INDEX_USER1_AUTH8].KeyValue = stVal.stUser[0].Auth8;
            linqVal[INDEX_USER1_AUTH9].KeyValue = stVal.stUser[0].Auth9;
            linqVal[INDEX_USER1_AUTH10].KeyValue = stVal.stUser[0].Auth10;
            linqVal[INDEX_USER1_AUTH11].KeyValue = stVal.stUser[0].Auth11;

            //利用者(2)
            //利用者情報
            linqVal[INDEX_USER2].KeyValue = stVal.stUser[1].UserUse;
            // User2 entries are taken from stUser[1].
            linqVal[INDEX_USER2_PASSWORD].KeyValue = stVal.stUser[1].Pass;
            linqVal[INDEX_USER2_PASSWORD_CHECK].KeyValue = stVal.stUser[1].PassCheck;
            //パスワード有効期間
            linqVal[INDEX_USER2_PASSWORD_PERIOD_START_TIME].KeyValue = stVal.stUser[1].PassPeriodStartTime;
            linqVal[INDEX_USER2_PASSWORD_PERIOD_END_TIME].KeyValue = stVal.stUser[1].PassPeriodEndTime;
            //権限
            linqVal[INDEX_USER2_AUTH1].KeyValue = stVal.stUser[1].Auth1;
            linqVal[INDEX_USER2_AUTH2].KeyValue = stVal.stUser[1].Auth2;
            linqVal[INDEX_USER2_AUTH3].KeyValue = stVal.stUser[1].Auth3;
            linqVal[INDEX_USER2_AUTH4].KeyValue = stVal.stUser[1].Auth4;
            linqVal[INDEX_USER2_AUTH5].KeyValue = stVal.stUser[1].Auth5;
            linqVal[INDEX_USER2_AUTH6].KeyValue = stVal.stUser[1].Auth6;
            linqVal[INDEX_USER2_AUTH7].KeyValue = stVal.stUser[1].Auth7;
            linqVal[INDEX_USER2_AUTH8].KeyValue = stVal.stUser[1].Auth8;
            linqVal[INDEX_USER2_AUTH9].KeyValue = stVal.stUser[1].Auth9;
            linqVal[INDEX_USER2_AUTH10].KeyValue = stVal.stUser[1].Auth10;
            linqVal[INDEX_USER2_AUTH11].KeyValue = stVal.stUser[1].Auth11;

            //本体設定情報書込み
            if (!SelSetting.WriteSystemSetting(linqVal))
            {
                // The shared ProgramBase copy is not touched here; UpdateSecurity does that after
                // a successful write.
                _ErrorMessage = SelSetting.ErrorMessage;
                return false;
            }

            return true;
        }

        /// <summary>
        /// セキュリティ設定の更新
        /// </summary>
        /// <param name="stSeq">セキュリティ設定情報</param>
        /// <returns>true=正常 false=異常</returns>
        public bool UpdateSecurity(stSecurity stSeq)
        {
            // The write goes through a separate instance, so its failure message is copied to
            // this object's ErrorMessage.
            CSettingLogic SetLogic = new CSettingLogic();

            //セキュリティ設定情報書込み
            if (!SetLogic.WriteSecurity(stSeq))
            {
                _ErrorMessage = SetLogic.ErrorMessage;
                return false;
            }

            //共通変数の更新
            //パスワード設定
            ProgramBase._stSecurity.PassUse = stSeq.PassUse;
            // These assignments are reached only after the database write succeeded, so the shared
            // ProgramBase._stSecurity never holds values that failed to save.
            ProgramBase._stSecurity.Pass = stSeq.Pass;
            ProgramBase._stSecurity.PassCheck = stSeq.PassCheck;
            //マスターパスワード有効期間
            ProgramBase._stSecurity.PassPeriodStartTime = stSeq.PassPeriodStartTime;
            ProgramBase._stSecurity.PassPeriodEndTime = stSeq.PassPeriodEndTime;
            //自動ログオフ時間
            ProgramBase._stSecurity.LogoffTime = stSeq.LogoffTime;
            //パスワード失敗回数
            ProgramBase._stSecurity.PassLimit = stSeq.PassLimit;
            //期限切れパスワード有効期間
            ProgramBase._stSecurity.PassPeriod = stSeq.PassPeriod;

            // 利用者
            // 利用者(1)
            //利用者情報
            ProgramBase._stSecurity.stUser[0].UserUse = stSeq.stUser[0].UserUse;
            // Both user slots of the shared structure are overwritten field by field from stSeq,
            // so ProgramBase._stSecurity.stUser must also hold at least two elements.
            ProgramBase._stSecurity.stUser[0].Pass = stSeq.stUser[0].Pass;
            ProgramBase._stSecurity.stUser[0].PassCheck = stSeq.stUser[0].PassCheck;
            //パスワード有効期間
            ProgramBase._stSecurity.stUser[0].PassPeriodStartTime = stSeq.stUser[0].PassPeriodStartTime;
            ProgramBase._stSecurity.stUser[0].PassPeriodEndTime = stSeq.stUser[0].PassPeriodEndTime;
            //権限
            ProgramBase._stSecurity.stUser[0].Auth1 = stSeq.stUser[0].Auth1;
            ProgramBase._stSecurity.stUser[0].Auth2 = stSeq.stUser[0].Auth2;
            ProgramBase._stSecurity.stUser[0].Auth3 = stSeq.stUser[0].Auth3;
            ProgramBase._stSecurity.stUser[0].Auth4 = stSeq.stUser[0].Auth4;
            ProgramBase._stSecurity.stUser[0].Auth5 = stSeq.stUser[0].Auth5;
            ProgramBase._stSecurity.stUser[0].Auth6 = stSeq.stUser[0].Auth6;
            ProgramBase._stSecurity.stUser[0].Auth7 = stSeq.stUser[0].Auth7;
            ProgramBase._stSecurity.stUser[0].Auth8 = stSeq.stUser[0].Auth8;
            ProgramBase._stSecurity.stUser[0].Auth9 = stSeq.stUser[0].Auth9;
            ProgramBase._stSecurity.stUser[0].Auth10 = stSeq.stUser[0].Auth10;
            ProgramBase._stSecurity.stUser[0].Auth11 = stSeq.stUser[0].Auth11;

            // 利用者(2)
            //利用者情報
            ProgramBase._stSecurity.stUser[1].UserUse = stSeq.stUser[1].UserUse;
            ProgramBase._stSecurity.stUser[1].Pass = stSeq.stUser[1].Pass;
            ProgramBase._stSecurity.stUser[1].PassCheck = stSeq.stUser[1].PassCheck;
            //パスワード有効期間
            ProgramBase._stSecurity.stUser[1].PassPeriodStartTime = stSeq.stUser[1].PassPeriodStartTime;
            ProgramBase._stSecurity.stUser[1].PassPeriodEndTime = stSeq.stUser[1].PassPeriodEndTime;
            //権限
            ProgramBase._stSecurity.stUser[1].Auth1 = stSeq.stUser[1].Auth1;
            ProgramBase._stSecurity.stUser[1].Auth2 = stSeq.stUser[1].Auth2;
            ProgramBase._stSecurity.stUser[1].Auth3 = stSeq.stUser[1].Auth3;
            ProgramBase._stSecurity.stUser[1].Auth4 = stSeq.stUser[1].Auth4;
            ProgramBase._stSecurity.stUser[1].Auth5 = stSeq.stUser[1].Auth5;
            ProgramBase._stSecurity.stUser[1].Auth6 = stSeq.stUser[1].Auth6;
            ProgramBase._stSecurity.stUser[1].Auth7 = stSeq.stUser[1].Auth7;
            ProgramBase._stSecurity.stUser[1].Auth8 = stSeq.stUser[1].Auth8;
            ProgramBase._stSecurity.stUser[1].Auth9 = stSeq.stUser[1].Auth9;
            ProgramBase._stSecurity.stUser[1].Auth10= stSeq.stUser[1].Auth10;
            ProgramBase._stSecurity.stUser[1].Auth11 = stSeq.stUser[1].Auth11;

            // Returning true means the database and the shared security structure now hold the
            // same values.
            return true;
        }
        #endregion

        #region 本体設定
        /// <summary>
        /// 本体設定読込　本体設定
        /// </summary>
        /// <param name="stVal">設定情報</param>
        /// <returns>true=正常 false=異常</returns>
        public bool ReadSetting(ref stSetting stVal)
        {
            // Most values pass through as strings. NtpHour, NtpMinute, TrapPort and PollingPort go
            // through int.Parse, which throws on empty or non-numeric text, and fields assigned
            // before a throw stay set in the caller's stVal.
            List<T_SETTING> linqVal = new List<T_SETTING>(READ_LIST_SETTING);
            CDbTable_Setting SelSetting = new CDbTable_Setting();

            //本体設定情報読込
            if (!SelSetting.ReadSystemSetting(ref linqVal))
            {
                _ErrorMessage = SelSetting.ErrorMessage;
                return false;
            }

            //本体設定
            stVal.ReservationTime = linqVal[INDEX_RESERVATION_TIME].KeyValue;
            stVal.DisconnectCheck = linqVal[INDEX_DISCONNECT_CHECK].KeyValue;
            stVal.MessageTime = linqVal[INDEX_MESSAGE_TIME].KeyValue;
            stVal.PreMessage = linqVal[INDEX_PREMESSAGE].KeyValue;

            //集計設定
            stVal.TimeAccount = linqVal[INDEX_TIME_ACCOUNT].KeyValue;
            stVal.DayAccount = linqVal[INDEX_DAY_ACCOUNT].KeyValue;
            stVal.WeekAccount = linqVal[INDEX_WEEK_ACCOUNT].KeyValue;
            stVal.MonthAccount = linqVal[INDEX_MONTH_ACCOUNT].KeyValue;
            stVal.Overwrite = linqVal[INDEX_OVERWRITE].KeyValue;

            //時刻補正設定
            stVal.CorrectionWay = linqVal[INDEX_CORRECTION_WAY].KeyValue;
            stVal.MakeTime = linqVal[INDEX_MAKE_TIME].KeyValue;
            if (linqVal[INDEX_NTP_ADDRESS].KeyValue == "0.0.0.0")
            {
                stVal.NtpIpAddress = "";
            }
            else
            {
                stVal.NtpIpAddress = linqVal[INDEX_NTP_ADDRESS].KeyValue;
            }

            // Example: a stored "3" gives NtpHour 3. An empty stored value would throw
            // FormatException here.
            stVal.NtpHour = int.Parse(linqVal[INDEX_NTP_HOUR].KeyValue);
            stVal.NtpMinute = int.Parse(linqVal[INDEX_NTP_MINUTE].KeyValue);

            //ＳＮＭＰ設定
            stVal.SnmpTrap = linqVal[INDEX_SNMP_TRAP].KeyValue;
            if (linqVal[INDEX_TRAP_IP_ADDRESS1].KeyValue == "0.0.0.0")
            {
                stVal.TrapIpAddress1 = "";
            }
            else
            {
                stVal.TrapIpAddress1 = linqVal[INDEX_TRAP_IP_ADDRESS1].KeyValue;
            }

            if (linqVal[INDEX_TRAP_IP_ADDRESS2].KeyValue == "0.0.0.0")
            {
                stVal.TrapIpAddress2 = "";
            }
            else
            {
                stVal.TrapIpAddress2 = linqVal[INDEX_TRAP_IP_ADDRESS2].KeyValue;
            }

            // Port values are parsed without range checks, so any integer that parses is accepted.
            stVal.TrapPort = int.Parse(linqVal[INDEX_TRAP_PORT].KeyValue);
            stVal.PollingPort = int.Parse(linqVal[INDEX_POLLING_PORT].KeyValue);
            stVal.Community = linqVal[INDEX_COMMUNITY].KeyValue;

            return true;
        }

        /// <summary>
        /// 本体設定読込　防災情報設定
        /// </summary>
        /// <param name="stVal">設定情報</param>
        /// <returns>true=正常 false=異常</returns>
        public bool ReadBSetting(ref stBSetting stVal)
        {
            // Named positions 0 to 21 are read through the INDEX_ constants; the ten Command
            // values after them are read by a running counter.
            List<T_SETTING> linqVal = new List<T_SETTING>(READ_LIST_B_SETTING);
            CDbTable_Setting SelSetting = new CDbTable_Setting();
            // Counter for the Command entries. It is set just before use, so this initial 0 is
            // never used for indexing.
            int ix = 0;
            //本体設定情報読込
            if (!SelSetting.ReadSystemSetting(ref linqVal))
            {
                _ErrorMessage = SelSetting.ErrorMessage;
                return false;
            }

            //本体設定
            stVal.BousaiGuideTime = linqVal[INDEX_BOUSAI_GUIDE_TIME].KeyValue;
            stVal.SelectGuideUse = linqVal[INDEX_SELECT_GUIDE_USE].KeyValue;
            stVal.SelectAlarmUse = linqVal[INDEX_SELECT_ALARM_USE].KeyValue;
            stVal.OperatGuideUse = linqVal[INDEX_OPERAT_GUIDE_USE].KeyValue;
            stVal.FastPlaybackUse = linqVal[INDEX_FAST_PLAYBACK_USE].KeyValue;
            stVal.BousaiRecPriority = linqVal[INDEX_BOUSAI_REC_PRIORITY].KeyValue;
            stVal.BousaiRecMethod = linqVal[INDEX_BOUSAI_REC_METHOD].KeyValue;
            stVal.TimeStampUse = linqVal[INDEX_TIME_STAMP_USE].KeyValue;
            stVal.SelectSignalDigits = linqVal[INDEX_SELECT_SIGNAL_DIGITS ].KeyValue;

            //録音・削除設定
            stVal.RecCount  = linqVal[INDEX_REC_COUNT ].KeyValue;
            stVal.RecStart = linqVal[INDEX_B_REC_START].KeyValue;
            stVal.SelectDisableStartTime = linqVal[INDEX_REC_START_TIME].KeyValue;
            stVal.SelectDisableEndTime = linqVal[INDEX_REC_END_TIME].KeyValue;
            stVal.EmergencyAllDelete = linqVal[INDEX_EMERGENCY_DELETE].KeyValue;
            stVal.DeleteTimer = linqVal[INDEX_DELETE_TIMER].KeyValue;
            stVal.IndivisualDelete = linqVal[INDEX_INDIVISUAL_DELETE].KeyValue;
            stVal.BulkDeleteHour1 = linqVal[INDEX_BULK_DELETE_HOUR1].KeyValue;
            stVal.BulkDeleteMin1 = linqVal[INDEX_BULK_DELETE_MIN1].KeyValue;
            stVal.BulkDeleteHour2 = linqVal[INDEX_BULK_DELETE_HOUR2].KeyValue;
            stVal.BulkDeleteMin2 = linqVal[INDEX_BULK_DELETE_MIN2].KeyValue;
            stVal.BulkDeleteHour3 = linqVal[INDEX_BULK_DELETE_HOUR3].KeyValue;
            stVal.BulkDeleteMin3 = linqVal[INDEX_BULK_DELETE_MIN3].KeyValue;

            //コマンド設定
            ix = INDEX_BULK_DELETE_MIN3 + 1;
            // ix starts at 21 + 1 = 22 and rises by one per line: Command1 comes from 22 and
            // Command10 from 31, the last of the 32 template entries.
            stVal.Command1 = linqVal[ix++].KeyValue;
            stVal.Command2 = linqVal[ix++].KeyValue;
            stVal.Command3 = linqVal[ix++].KeyValue;
            stVal.Command4 = linqVal[ix++].KeyValue;
            stVal.Command5 = linqVal[ix++].KeyValue;
            stVal.Command6 = linqVal[ix++].KeyValue;
            stVal.Command7 = linqVal[ix++].KeyValue;
            stVal.Command8 = linqVal[ix++].KeyValue;
            stVal.Command9 = linqVal[ix++].KeyValue;
            stVal.Command10 = linqVal[ix++].KeyValue;


            // Every BaseBF value is handed over as a string; nothing in this method parses
            // numbers.
            return true;
        }

        /// <summary>
        /// 本体設定書込み　本体設定
        /// </summary>
        /// <param name="stVal">設定情報</param>
        /// <returns>true=正常 false=異常</returns>
        public bool WriteSetting(stSetting stVal)
        {
            // Writes all 20 body settings in one call. The address fields are stored exactly as
            // given, so an empty address is written as an empty string.
            List<T_SETTING> linqVal = new List<T_SETTING>(READ_LIST_SETTING);
            CDbTable_Setting SelSetting = new CDbTable_Setting();

            //本体設定
            linqVal[INDEX_RESERVATION_TIME].KeyValue = stVal.ReservationTime;
            linqVal[INDEX_DISCONNECT_CHECK].KeyValue = stVal.DisconnectCheck;
            linqVal[INDEX_MESSAGE_TIME].KeyValue = stVal.MessageTime;
            linqVal[INDEX_PREMESSAGE].KeyValue = stVal.PreMessage;

            //集計設定
            linqVal[INDEX_TIME_ACCOUNT].KeyValue = stVal.TimeAccount;
            linqVal[INDEX_DAY_ACCOUNT].KeyValue = stVal.DayAccount;
            linqVal[INDEX_WEEK_ACCOUNT].KeyValue = stVal.WeekAccount;
            linqVal[INDEX_MONTH_ACCOUNT].KeyValue = stVal.MonthAccount;
            linqVal[INDEX_OVERWRITE].KeyValue = stVal.Overwrite;

            //時刻補正設定
            linqVal[INDEX_CORRECTION_WAY].KeyValue = stVal.CorrectionWay;
            linqVal[INDEX_MAKE_TIME].KeyValue = stVal.MakeTime;
            linqVal[INDEX_NTP_ADDRESS].KeyValue = stVal.NtpIpAddress;

            // The integer fields are turned back into decimal strings that ReadSetting's int.Parse
            // can read again.
            linqVal[INDEX_NTP_HOUR].KeyValue = stVal.NtpHour.ToString();
            linqVal[INDEX_NTP_MINUTE].KeyValue = stVal.NtpMinute.ToString();

            //ＳＮＭＰ設定
            linqVal[INDEX_SNMP_TRAP].KeyValue = stVal.SnmpTrap;
            linqVal[INDEX_TRAP_IP_ADDRESS1].KeyValue = stVal.TrapIpAddress1;
            linqVal[INDEX_TRAP_IP_ADDRESS2].KeyValue = stVal.TrapIpAddress2;
            linqVal[INDEX_TRAP_PORT].KeyValue = stVal.TrapPort.ToString();
            linqVal[INDEX_POLLING_PORT].KeyValue = stVal.PollingPort.ToString();
            linqVal[INDEX_COMMUNITY].KeyValue = stVal.Community;

            //本体設定情報書込み
            if (!SelSetting.WriteSystemSetting(linqVal))
            {
                _ErrorMessage = SelSetting.ErrorMessage;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 本体設定書込み　防災情報
        /// </summary>
        /// <param name="stVal">設定情報</param>
        /// <returns>true=正常 false=異常</returns>
        public bool WriteBSetting(stBSetting stVal)
        {
            // Mirror of ReadBSetting: named positions first, then Command1 to Command10 at 22 to
            // 31 by counter.
            List<T_SETTING> linqVal = new List<T_SETTING>(READ_LIST_B_SETTING);
            CDbTable_Setting SelSetting = new CDbTable_Setting();
            int ix = 0;

            //本体設定
            linqVal[INDEX_BOUSAI_GUIDE_TIME].KeyValue = stVal.BousaiGuideTime;
            linqVal[INDEX_SELECT_GUIDE_USE].KeyValue = stVal.SelectGuideUse;
            linqVal[INDEX_SELECT_ALARM_USE].KeyValue = stVal.SelectAlarmUse;
            linqVal[INDEX_OPERAT_GUIDE_USE].KeyValue = stVal.OperatGuideUse;
            linqVal[INDEX_FAST_PLAYBACK_USE].KeyValue = stVal.FastPlaybackUse;
            linqVal[INDEX_BOUSAI_REC_PRIORITY].KeyValue = stVal.BousaiRecPriority;
            linqVal[INDEX_BOUSAI_REC_METHOD].KeyValue = stVal.BousaiRecMethod;
            linqVal[INDEX_TIME_STAMP_USE].KeyValue = stVal.TimeStampUse;
            linqVal[INDEX_SELECT_SIGNAL_DIGITS  ].KeyValue = stVal.SelectSignalDigits;

            //録音・削除設定
            linqVal[INDEX_REC_COUNT].KeyValue = stVal.RecCount;
            linqVal[INDEX_B_REC_START].KeyValue = stVal.RecStart;
            linqVal[INDEX_REC_START_TIME].KeyValue = stVal.SelectDisableStartTime;
            linqVal[INDEX_REC_END_TIME].KeyValue = stVal.SelectDisableEndTime;
            linqVal[INDEX_EMERGENCY_DELETE].KeyValue = stVal.EmergencyAllDelete;
            linqVal[INDEX_DELETE_TIMER].KeyValue = stVal.DeleteTimer;
            linqVal[INDEX_INDIVISUAL_DELETE].KeyValue = stVal.IndivisualDelete;
            linqVal[INDEX_BULK_DELETE_HOUR1].KeyValue = stVal.BulkDeleteHour1;
            linqVal[INDEX_BULK_DELETE_MIN1].KeyValue = stVal.BulkDeleteMin1;
            linqVal[INDEX_BULK_DELETE_HOUR2].KeyValue = stVal.BulkDeleteHour2;
            linqVal[INDEX_BULK_DELETE_MIN2].KeyValue = stVal.BulkDeleteMin2;
            linqVal[INDEX_BULK_DELETE_HOUR3].KeyValue = stVal.BulkDeleteHour3;
            linqVal[INDEX_BULK_DELETE_MIN3].KeyValue = stVal.BulkDeleteMin3;

            //コマンド設定
            ix = INDEX_BULK_DELETE_MIN3 + 1;
            // The counter order here must stay the same as in ReadBSetting, or commands would be
            // stored under the wrong Command keys.
            linqVal[ix++].KeyValue = stVal.Command1;
            linqVal[ix++].KeyValue = stVal.Command2;
            linqVal[ix++].KeyValue = stVal.Command3;
            linqVal[ix++].KeyValue = stVal.Command4;
            linqVal[ix++].KeyValue = stVal.Command5;
            linqVal[ix++].KeyValue = stVal.Command6;
            linqVal[ix++].KeyValue = stVal.Command7;
            linqVal[ix++].KeyValue = stVal.Command8;
            linqVal[ix++].KeyValue = stVal.Command9;
            linqVal[ix++].KeyValue = stVal.Command10;

            //本体設定情報書込み
            if (!SelSetting.WriteSystemSetting(linqVal))
            {
                _ErrorMessage = SelSetting.ErrorMessage;
                return false;
            }

            // After a successful write, callers can use UpdateBSettingData to mirror the same
            // values into ProgramBase._stBSetting.
            return true;
        }

        /// <summary>
        /// 本体設定更新
        /// </summary>
        /// <param name="stSet">本体設定</param>
        public void UpdateSettingData(stSetting stSet)
        {
            //本体設定
            ProgramBase._stSetting.ReservationTime = stSet.ReservationTime;
            // UpdateSettingData copies each field of stSet into the shared ProgramBase._stSetting
            // and writes nothing to the database; saving is WriteSetting's job.
            ProgramBase._stSetting.DisconnectCheck = stSet.DisconnectCheck;
            ProgramBase._stSetting.MessageTime = stSet.MessageTime;
            ProgramBase._stSetting.PreMessage = stSet.PreMessage;

            //集計設定
            ProgramBase._stSetting.TimeAccount = stSet.TimeAccount;
            ProgramBase._stSetting.DayAccount = stSet.DayAccount;
            ProgramBase._stSetting.WeekAccount = stSet.WeekAccount;
            ProgramBase._stSetting.MonthAccount = stSet.MonthAccount;
            ProgramBase._stSetting.Overwrite = stSet.Overwrite;

            //時刻補正設定
            ProgramBase._stSetting.CorrectionWay = stSet.CorrectionWay;
            ProgramBase._stSetting.MakeTime = stSet.MakeTime ;
            ProgramBase._stSetting.NtpIpAddress = stSet.NtpIpAddress;

            ProgramBase._stSetting.NtpHour = stSet.NtpHour;
            ProgramBase._stSetting.NtpMinute = stSet.NtpMinute;

            //ＳＮＭＰ設定
            ProgramBase._stSetting.SnmpTrap = stSet.SnmpTrap;
            ProgramBase._stSetting.TrapIpAddress1 = stSet.TrapIpAddress1;
            ProgramBase._stSetting.TrapIpAddress2 = stSet.TrapIpAddress2;
            ProgramBase._stSetting.TrapPort = stSet.TrapPort;
            ProgramBase._stSetting.PollingPort = stSet.PollingPort;
            ProgramBase._stSetting.Community = stSet.Community;

        }


        /// <summary>
        /// 防災情報設定更新
        /// </summary>
        /// <param name="stSet">防災情報設定</param>
        public void UpdateBSettingData(stBSetting stSet)
        {
            //本体設定
            ProgramBase._stBSetting.BousaiGuideTime = stSet.BousaiGuideTime;
            // UpdateBSettingData copies every BaseBF value into the shared ProgramBase._stBSetting
            // field by field, without touching the database.
            ProgramBase._stBSetting.SelectGuideUse = stSet.SelectGuideUse;
            ProgramBase._stBSetting.SelectAlarmUse = stSet.SelectAlarmUse;
            ProgramBase._stBSetting.OperatGuideUse = stSet.OperatGuideUse;
            ProgramBase._stBSetting.FastPlaybackUse = stSet.FastPlaybackUse;
            ProgramBase._stBSetting.BousaiRecPriority = stSet.BousaiRecPriority;
            ProgramBase._stBSetting.BousaiRecMethod = stSet.BousaiRecMethod;
            ProgramBase._stBSetting.TimeStampUse = stSet.TimeStampUse;
            ProgramBase._stBSetting.SelectSignalDigits  = stSet.SelectSignalDigits;

            //録音・削除設定
            ProgramBase._stBSetting.RecCount  = stSet.RecCount ;
            ProgramBase._stBSetting.RecStart = stSet.RecStart;
            ProgramBase._stBSetting.SelectDisableStartTime = stSet.SelectDisableStartTime;
            ProgramBase._stBSetting.SelectDisableEndTime = stSet.SelectDisableEndTime;
            ProgramBase._stBSetting.EmergencyAllDelete = stSet.EmergencyAllDelete;
            ProgramBase._stBSetting.DeleteTimer = stSet.DeleteTimer;
            ProgramBase._stBSetting.IndivisualDelete = stSet.IndivisualDelete;
            ProgramBase._stBSetting.BulkDeleteHour1 = stSet.BulkDeleteHour1;
            ProgramBase._stBSetting.BulkDeleteMin1 = stSet.BulkDeleteMin1;
            ProgramBase._stBSetting.BulkDeleteHour2 = stSet.BulkDeleteHour2;
            ProgramBase._stBSetting.BulkDeleteMin2 = stSet.BulkDeleteMin2;
            ProgramBase._stBSetting.BulkDeleteHour3 = stSet.BulkDeleteHour3;
            ProgramBase._stBSetting.BulkDeleteMin3 = stSet.BulkDeleteMin3;

            //コマンド設定
            ProgramBase._stBSetting.Command1 = stSet.Command1;
            // All ten command strings are copied, matching the ten Command entries that
            // WriteBSetting stores.
            ProgramBase._stBSetting.Command2 = stSet.Command2;
            ProgramBase._stBSetting.Command3 = stSet.Command3;
            ProgramBase._stBSetting.Command4 = stSet.Command4;
            ProgramBase._stBSetting.Command5 = stSet.Command5;
            ProgramBase._stBSetting.Command6 = stSet.Command6;
            ProgramBase._stBSetting.Command7 = stSet.Command7;
            ProgramBase._stBSetting.Command8 = stSet.Command8;
            ProgramBase._stBSetting.Command9 = stSet.Command9;
            ProgramBase._stBSetting.Command10 = stSet.Command10;
        }

        /// <summary>
        /// 本体設定更新（選択情報のみ）
        /// </summary>
        /// <param name="stSel">初期起動パラメータ</param>
        public void UpdateSelectData(stInitSelect stSel)
        {
            //機器名称
            ProgramBase._stInitSelect.MachineName = stSel.MachineName;
            //データ名称
            ProgramBase._stInitSelect.DataName = stSel.DataName;
            //IPアドレス
            ProgramBase._stInitSelect.IpAdr = stSel.IpAdr;
            //動作モード
            ProgramBase._stInitSelect.ActMode = stSel.ActMode;
            //回線スケジュール
            ProgramBase._stInitSelect.ScheduleUse = stSel.ScheduleUse;

        }

        /// <summary>
        /// 設定テーブルの補正
        /// </summary>
        /// <param name="Db">データ操作クラス</param>
        /// <returns>true=正常 false=異常</returns>
        public bool CorrectSetting(CSqLite Db = null)
        {
            // The six ObnovikEng keys whose presence is checked below. Values are left unset,
            // because only Section and KeyName are compared afterwards.
            List<T_SETTING> SettingData = new List<T_SETTING>()
            {
                new T_SETTING(){Section="ObnovikEng",KeyName="Speed"},
                new T_SETTING(){Section="ObnovikEng",KeyName="Volume"},
                new T_SETTING(){Section="ObnovikEng",KeyName="Pitch"},
                new T_SETTING(){Section="ObnovikEng",KeyName="PouseLong"},
                new T_SETTING(){Section="ObnovikEng",KeyName="PouseMiddle"},
                new T_SETTING(){Section="ObnovikEng",KeyName="PouseShort"}
            };//更新項目用設定情報
            // When a caller passes Db, settings access goes through that connection; otherwise
            // CDbTable_Setting is created without one.
            CDbTable_Setting DbTblSetting = (Db == null ? new CDbTable_Setting() : new CDbTable_Setting(Db));
            // Becomes true when any key or column is added, and then triggers the DatabaseVer
            // update at the end.
            bool IsChange = false;//データベース更新有無

            // A read failure stops the method before any repair is attempted.
            if (!DbTblSetting.ReadSystemSetting(ref SettingData))
            {
                //取得失敗
                _ErrorMessage = DbTblSetting.ErrorMessage + "「設定テーブル全項目取得」項目取得失敗";
                return false;
            }

            // Each key is tested separately. Every one not present in SettingData after the read
            // is written with its default, and the method stops at the first write that fails.
            if (!SettingData.Any(x => x?.Section == "ObnovikEng" && x?.KeyName == "Volume"))
            {
                //英語独立時の音量がない
                IsChange = true;
                // Volume, Speed and Pitch default to "100", with the same value passed in both
                // value arguments.
                if (!DbTblSetting.WriteSystemSetting("ObnovikEng", "Volume", "100", "100"))
                {
                    //DB出力失敗
                    _ErrorMessage = DbTblSetting.ErrorMessage + "「英語 Volume」項目追加失敗";
                    return false;
                }
            }
            if (!SettingData.Any(x => x?.Section == "ObnovikEng" && x?.KeyName == "Speed"))
            {
                //英語独立時の速度がない
                IsChange = true;
                if (!DbTblSetting.WriteSystemSetting("ObnovikEng", "Speed", "100", "100"))
                {
                    //DB出力失敗
                    _ErrorMessage = DbTblSetting.ErrorMessage + "「英語 Speed」項目追加失敗";
                    return false;
                }
            }
            if (!SettingData.Any(x => x?.Section == "ObnovikEng" && x?.KeyName == "Pitch"))
            {
                //英語独立時の高さがない
                IsChange = true;
                if (!DbTblSetting.WriteSystemSetting("ObnovikEng", "Pitch", "100", "100"))
                {
                    //DB出力失敗
                    _ErrorMessage = DbTblSetting.ErrorMessage + "「英語 Pitch」項目追加失敗";
                    return false;
                }
            }
            if (!SettingData.Any(x => x?.Section == "ObnovikEng" && x?.KeyName == "PouseShort"))
            {
                //英語独立時の短いポーズがない
                IsChange = true;
                // The pause defaults are "300" for short, "800" for middle and "1000" for long.
                if (!DbTblSetting.WriteSystemSetting("ObnovikEng", "PouseShort", "300", "300"))
                {
                    //DB出力失敗
                    _ErrorMessage = DbTblSetting.ErrorMessage + "「英語 PauseShort」項目追加失敗";
                    return false;
                }
            }
            if (!SettingData.Any(x => x?.Section == "ObnovikEng" && x?.KeyName == "PouseMiddle"))
            {
                //英語独立時の中間ポーズがない
                IsChange = true;
                if (!DbTblSetting.WriteSystemSetting("ObnovikEng", "PouseMiddle", "800", "800"))
                {
                    //DB出力失敗
                    _ErrorMessage = DbTblSetting.ErrorMessage + "「英語 PauseMiddle」項目追加失敗";
                    return false;
                }
            }
            if (!SettingData.Any(x => x?.Section == "ObnovikEng" && x?.KeyName == "PouseLong"))
            {
                //英語独立時の長いポーズがない
                IsChange = true;
                if (!DbTblSetting.WriteSystemSetting("ObnovikEng", "PouseLong", "1000", "1000"))
                {
                    //DB出力失敗
                    _ErrorMessage = DbTblSetting.ErrorMessage + "「英語 PauseLong」項目追加失敗";
                    return false;
                }
            }
            // Uses the caller's connection when given, otherwise a new CSqLite that this method
            // opens and closes itself.
            CSqLite SqLite = Db ?? new CSqLite();
            bool Result = true;

            // Open and transaction handling happen only for the method's own connection. A
            // caller-supplied Db is assumed to be open already, and its transaction is left to the
            // caller.
            if (Db == null)
            {
                //自分でDB接続操作
                if (!SqLite.Open())
                {
                    //データベースの接続に失敗
                    _ErrorMessage = SqLite.ErrorMessage + "「話者」項目追加失敗";
                    return false;
                }

                if (!SqLite.StartTransaction())
                {
                    //データベース トランザクションの開始失敗
                    _ErrorMessage = SqLite.ErrorMessage + "「話者」項目追加失敗";
                    // The connection opened above is closed before returning, so a failed
                    // transaction start leaves no connection open.
                    SqLite.Close(true);
                    return false;
                }
            }
            try
            {
                // This flag decides whether the column is added.
                bool MessageWashaExists = false;//message t_messageテーブルに話者カラムがあるか

                if (SqLite.ExecReader("PRAGMA table_info(t_Message);"))
                {
                    while (SqLite.FetchNext())
                    {
                        //テーブル項目情報が返ってくる
                        if (SqLite.GetColumnData("name").ToString() == "Washa")
                        {
                            //カラムがある
                            MessageWashaExists = true;
                            // Stop at the first match; the remaining rows are not needed.
                            break;
                        }
                    }

                    // The new column is NOT NULL with DEFAULT 0, so existing rows get a value
                    // before they are copied from ObnovikFlag. The UPDATE runs only if the ALTER
                    // succeeded.
                    if (!MessageWashaExists)
                    {
                        //カラムがない場合
                        IsChange = true;
                        //項目追加
                        if (!SqLite.ExecNonQuery("ALTER TABLE t_Message ADD COLUMN Washa INTEGER NOT NULL DEFAULT 0;"))
                        {
                            // On failure Result is set false instead of returning at once, so the
                            // finally block can still close the reader and roll back.
                            _ErrorMessage = SqLite.ErrorMessage + "「話者」項目追加失敗";
                            Result = false;
                        }
                        else if (!SqLite.ExecNonQuery("UPDATE t_Message SET Washa = ObnovikFlag;"))
                        {
                            _ErrorMessage = SqLite.ErrorMessage + "「話者」項目追加失敗";
                            Result = false;
                        }
                    }
                }
                else
                {
                    // The column list could not be read, so the table is left unchanged and this
                    // step counts as failed.
                    _ErrorMessage = SqLite.ErrorMessage + "「話者」項目追加失敗";
                    Result = false;
                }
            }
            catch (Exception e)
            {
                // Any exception from the reader or the statements ends up here, so the finally
                // block's rollback runs instead of the error escaping the method.
                _ErrorMessage = e.Message + "「話者」項目追加失敗";
                Result = false;
            }
            finally
            {
                // CloseReader always runs. Commit or rollback and close happen only for the
                // method's own connection, which keeps the column addition and the copy from
                // ObnovikFlag together: both are kept or both are undone.
                if (SqLite != null)
                {
                    SqLite.CloseReader();
                    if (Db == null)
                    {
                        if (Result)
                        {
                            // Reached only when the column check, and any ALTER and UPDATE, all
                            // succeeded.
                            SqLite.Commit();
                        }
                        else
                        {
                            SqLite.Rollback();
                        }
                        SqLite.Close(true);
                    }
                }
            }

            // A failed column step ends the method before the line-group step runs.
            if (!Result)
            {
                return false;
            }

            //回線設定データの補正
            List<T_LINEGROUP> LineGroupData = new List<T_LINEGROUP>();
            // Receives the same Db argument, which is null when the caller gave none.
            CDbTable_LineGroup DbTblLine = new CDbTable_LineGroup(Db);
            CInputCheckLogic InputCheck = new CInputCheckLogic();

            // All line-group rows are read first so they can be checked and written back as a
            // whole.
            if (!DbTblLine.ReadLineGroupTbl(ref LineGroupData))//回線設定を文字列変数に詰めるためのデータベース読み込み
            {
                //データ取得失敗
                _ErrorMessage = DbTblLine.ErrorMessage + "「回線設定」データ取得失敗";
                return false;
            }
            InputCheck.CheckLineData(LineGroupData);//回線設定の要素がnullの場合""に変更
            // The checked rows are written back. This step does not set IsChange, so it alone
            // never triggers the version update.
            if (!DbTblLine.WriteLineGrpTbl(LineGroupData, false, false))
            {
                //データ修正失敗
                _ErrorMessage = DbTblLine.ErrorMessage + "「回線設定」データ修正失敗";
                return false;
            }

            if (IsChange)
            {
                // The version value is written only when a key or the column was added in this
                // run, so an already corrected database is left at its current version.
                if (!DbTblSetting.WriteSystemSetting("Base", "DatabaseVer", "1.0.3.0", "1.0.3.0"))
                {
                    //DB出力失敗
                    _ErrorMessage = DbTblSetting.ErrorMessage + "「データベースのバージョン」項目更新失敗";
                    return false;
                }
            }
            // True means every step succeeded, whether or not anything needed to change.
            return true;
        }
        #endregion




    }
}
