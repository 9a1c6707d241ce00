using System.Collections.Generic;
using System.Linq;
using System.Net;
using TS_500PC.Base;
using TS_500PC.Entities;
using B = TS_500PC.Base.ProgramBase;

namespace TS_500PC.Logic
{
    /// <summary>入力値の範囲チェック(ProgramBase の MIN_* / MAX_* に対して)</summary>
    public class CInputCheckLogic
    {
        private string _ErrorMessage = string.Empty;
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
        }

        /// <summary>回線設定のチェック</summary>
        public bool CheckLineData(List<T_LINEGROUP> LineGrpTbl)
        {
            return LineGrpTbl.All(x => InRange("回線番号", x.LineId, B.MIN_LINE_LINEID, B.MAX_LINE_LINEID)
                && InRange("グループ", x.GroupId, B.MIN_LINE_GROUP, B.MAX_LINE_GROUP)
                && InRange("回線使用", x.UseFlag, B.MIN_LINE_USEFLAG, B.MAX_LINE_USEFLAG)
                && InRange("回線の種類", x.LineType, B.MIN_LINE_LINETYPE, B.MAX_LINE_LINETYPE)
                && InRange("着信確定ベル回数", x.BellCount, B.MIN_LINE_BELLCOUNT, B.MAX_LINE_BELLCOUNT)
                && InRange("切断検出", x.DisconnectCheck, B.MIN_LINE_DISCONNECTCHECK, B.MAX_LINE_DISCONNECTCHECK)
                && InRange("ベルON時間", x.BellOnTime, B.MIN_LINE_BELLONTIME, B.MAX_LINE_BELLONTIME)
                && InRange("ベルOFF時間", x.BellOffTime, B.MIN_LINE_BELLOFFTIME, B.MAX_LINE_BELLOFFTIME)
                && InRange("ベル不応期", x.BellNoFixTime, B.MIN_LINE_BELLNOFIXTIME, B.MAX_LINE_BELLNOFIXTIME)
                && InRange("発信あり監視", x.DialActiveGuard, B.MIN_LINE_DIALACTIVEGUARD, B.MAX_LINE_DIALACTIVEGUARD)
                && InRange("パラレルテル", x.ParaTel, B.MIN_LINE_PARATEL, B.MAX_LINE_PARATEL)
                && InRange("接続保留時間", x.ParaTelDeley, B.MIN_LINE_PARATELDELEY, B.MAX_LINE_PARATELDELEY)
                && InRange("メッセージ送出開始時間", x.MesageDeley, B.MIN_LINE_MESAGEDELEY, B.MAX_LINE_MESAGEDELEY)
                && InRange("話中検出方式", x.BusyDetectMethod, B.MIN_LINE_BUSYDETECTMETHOD, B.MAX_LINE_BUSYDETECTMETHOD)
                && InRange("話中判定カウント回数", x.BusyJudgCount, B.MIN_LINE_BUSYJUDGCOUNT, B.MAX_LINE_BUSYJUDGCOUNT)
                && InRange("話中検出周波数", x.BusyDetectFreq, B.MIN_LINE_BUSYDETECTFREQ, B.MAX_LINE_BUSYDETECTFREQ)
                && InRange("LINE極性検出", x.ReverseCheck, B.MIN_LINE_REVERSECHECK, B.MAX_LINE_REVERSECHECK)
                && InRange("話中トーン検出", x.BusyToneCheck, B.MIN_LINE_BUSYTONECHECK, B.MAX_LINE_BUSYTONECHECK)
                && InRange("通話終了遅延", x.TalkEndDeley, B.MIN_LINE_TALKENDDELEY, B.MAX_LINE_TALKENDDELEY)
                && InRange("プリペイドカードホン音", x.Cpc, B.MIN_LINE_CPC, B.MAX_LINE_CPC)
                && InRange("プリペイド音検出時間", x.CpcTime, B.MIN_LINE_CPC_TIME, B.MAX_LINE_CPC_TIME)
                && InRange("話中ON継続時間", x.BusyOnDeley, B.MIN_LINE_BUSYONDELEY, B.MAX_LINE_BUSYONDELEY)
                && InRange("話中OFF継続時間", x.BusyOffDeley, B.MIN_LINE_BUSYOFFDELEY, B.MAX_LINE_BUSYOFFDELEY)
                && InRange("エコーキャンセラー", x.BusyEchoCancel, B.MIN_LINE_BUSYECHOCANCEL, B.MAX_LINE_BUSYECHOCANCEL)
                && InRange("回線の抵抗値", x.LineLevel, B.MIN_LINE_LINELEVEL, B.MAX_LINE_LINELEVEL)
                && InRange("案内メッセージ", x.OpeMessage, B.MIN_GROUP_OPEMESSAGE, B.MAX_GROUP_OPEMESSAGE));
        }

        /// <summary>構成選択のチェック</summary>
        public bool CheckInitSelData(stInitSelect stSel)
        {
            return InRange("動作モード", (int)stSel.ActMode, B.MIN_INIT_MODE, B.MAX_INIT_MODE)
                && InRange("ポート番号", stSel.Port, B.MIN_INIT_CONTROLPORT, B.MAX_INIT_CONTROLPORT);
        }

        /// <summary>機能設定のチェック。IpCheck のときは NTP・通報先の IP アドレス(空可)も調べる。</summary>
        public bool CheckInitSetData(stSetting stSet, bool IpCheck)
        {
            return InRange("予約登録時間", stSet.ReservationTime, B.MIN_INIT_RESERVATIONTIME, B.MAX_INIT_RESERVATIONTIME)
                && InRange("切断確認時間", stSet.DisconnectCheck, B.MIN_INIT_DISCONNECTCHECK, B.MAX_INIT_DISCONNECTCHECK)
                && InRange("メッセージ送出時間", stSet.MessageTime, B.MIN_INIT_MESSAGETIME, B.MAX_INIT_MESSAGETIME)
                && InRange("プレ送出時間", stSet.PreMessage, B.MIN_INIT_PREMESSAGE, B.MAX_INIT_PREMESSAGE)
                && InRange("時報再送時間", stSet.TimeAccount, B.MIN_INIT_TIMEACCOUNT, B.MAX_INIT_TIMEACCOUNT)
                && InRange("定時アラーム時報更新単位", stSet.DayAccount, B.MIN_INIT_DAYACCOUNT, B.MAX_INIT_DAYACCOUNT)
                && InRange("週次アラーム時報更新単位", stSet.WeekAccount, B.MIN_INIT_WEEKACCOUNT, B.MAX_INIT_WEEKACCOUNT)
                && InRange("月次アラーム時報更新単位", stSet.MonthAccount, B.MIN_INIT_MONTHACCOUNT, B.MAX_INIT_MONTHACCOUNT)
                && InRange("時報時刻上書き", stSet.Overwrite, B.MIN_INIT_OVERWRITE, B.MAX_INIT_OVERWRITE)
                && InRange("時刻補正方式", stSet.CorrectionWay, B.MIN_INIT_CORRECTWAY, B.MAX_INIT_CORRECTWAY)
                && InRange("独自受信", stSet.MakeTime, B.MIN_INIT_MAKETIME, B.MAX_INIT_MAKETIME)
                && InRange("NTP取得間隔時間", stSet.NtpHour, B.MIN_INIT_NTPHOUR, B.MAX_INIT_NTPHOUR)
                && InRange("NTP取得間隔分", stSet.NtpMinute, B.MIN_INIT_NTPMINITE, B.MAX_INIT_NTPMINITE)
                && InRange("SNMP Trap通報", stSet.SnmpTrap, B.MIN_INIT_SNMPTRAP, B.MAX_INIT_SNMPTRAP)
                && InRange("通報先ポート", stSet.TrapPort, B.MIN_INIT_TRAPPORT, B.MAX_INIT_TRAPPORT)
                && InRange("ポーリングポート", stSet.PollingPort, B.MIN_INIT_POLLINGPORT, B.MAX_INIT_POLLINGPORT)
                && (!IpCheck || (IsIpAddress("NTPサーバIP", stSet.NtpIpAddress)
                    && IsIpAddress("通報先IP1", stSet.TrapIpAddress1) && IsIpAddress("通報先IP2", stSet.TrapIpAddress2)));
        }

        /// <summary>カレンダーのチェック</summary>
        public bool CheckCalendarData(List<T_CALENDAR> CalendarTbl)
        {
            return CalendarTbl.All(x => InRange("グループ", x.GroupId, B.MIN_CALENDAR_GROUPID, B.MAX_CALENDAR_GROUPID)
                && InRange("年", x.Year, B.MIN_CALENDAR_YEAR, B.MAX_CALENDAR_YEAR)
                && InRange("月", x.Month, B.MIN_CALENDAR_MONTH, B.MAX_CALENDAR_MONTH)
                && InRange("日", x.Day, B.MIN_CALENDAR_DAY, B.MAX_CALENDAR_DAY)
                && InRange("週", x.WeekNum, B.MIN_CALENDAR_WEEKNUM, B.MAX_CALENDAR_WEEKNUM)
                && InRange("曜日", x.Week, B.MIN_CALENDAR_WEEK, B.MAX_CALENDAR_WEEK)
                && InRange("種別", x.ScheduleType, B.MIN_CALENDAR_SCHEDULETYPE, B.MAX_CALENDAR_SCHEDULETYPE)
                && InRange("優先度", x.Priority, B.MIN_CALENDAR_PRIORITY, B.MAX_CALENDAR_PRIORITY)
                && InRange("休日", x.HolidayFlag, B.MIN_CALENDAR_HOLIDAYFLAG, B.MAX_CALENDAR_HOLIDAYFLAG)
                && InRange("パターン", x.PatternId, B.MIN_CALENDAR_PATTERNID, B.MAX_CALENDAR_PATTERNID));
        }

        /// <summary>日課ステップのチェック</summary>
        public bool CheckDayStepData(List<T_DAYSTEP> DayStepTbl)
        {
            return DayStepTbl.All(x => InRange("グループ", x.GroupId, B.MIN_DAYSTEP_GROUPID, B.MAX_DAYSTEP_GROUPID)
                && InRange("パターン", x.PatternId, B.MIN_DAYSTEP_PATTERNID, B.MAX_DAYSTEP_PATTERNID)
                && InRange("開始時", x.StartHour, B.MIN_DAYSTEP_STARTHOUR, B.MAX_DAYSTEP_STARTHOUR)
                && InRange("開始分", x.StartMinute, B.MIN_DAYSTEP_STARTMINUTE, B.MAX_DAYSTEP_STARTMINUTE)
                && InRange("終了時", x.EndHour, B.MIN_DAYSTEP_ENDHOUR, B.MAX_DAYSTEP_ENDHOUR)
                && InRange("終了分", x.EndMinute, B.MIN_DAYSTEP_ENDMINUTE, B.MAX_DAYSTEP_ENDMINUTE)
                && InRange("案内メッセージ", x.MessageChannel, B.MIN_DAYSTEP_GUIDEMESSAGE, B.MAX_DAYSTEP_GUIDEMESSAGE));
        }

        /// <summary>日課パターンのチェック</summary>
        public bool CheckDaypatternData(List<T_DAYPATTERN> DayPatternTbl)
        {
            return DayPatternTbl.All(x => InRange("グループ", x.GroupId, B.MIN_DAYPATTERN_GROUPID, B.MAX_DAYPATTERN_GROUPID)
                && InRange("パターン", x.PatternId, B.MIN_DAYPATTERN_PATTERNID, B.MAX_DAYPATTERN_PATTERNID)
                && InRange("ステップ", x.StepFlag, B.MIN_DAYPATTERN_STEPFLAG, B.MAX_DAYPATTERN_STEPFLAG)
                && InRange("使用", x.UseFlag, B.MIN_DAYPATTERN_USEFLAG, B.MAX_DAYPATTERN_USEFLAG));
        }

        /// <summary>祝日のチェック</summary>
        public bool CheckHolidayData(List<T_HOLIDAY> HolidayTbl)
        {
            return HolidayTbl.All(x => InRange("種別", x.Category, B.MIN_HOLIDAY_CATEGORY, B.MAX_HOLIDAY_CATEGORY)
                && InRange("月", x.Month, B.MIN_HOLIDAY_MONTH, B.MAX_HOLIDAY_MONTH)
                && InRange("日", x.Day, B.MIN_HOLIDAY_DAY, B.MAX_HOLIDAY_DAY)
                && InRange("祝日パターン", x.NationalHolidayPattern, B.MIN_HOLIDAY_NATIONALHOLIDAYPATTERN, B.MAX_HOLIDAY_NATIONALHOLIDAYPATTERN)
                && InRange("月曜パターン", x.MondayPattern, B.MIN_HOLIDAY_MONDAYPATTERN, B.MAX_HOLIDAY_MONDAYPATTERN)
                && InRange("日曜パターン", x.SundayPattern, B.MIN_HOLIDAY_SUNDAYPATTERN, B.MAX_HOLIDAY_SUNDAYPATTERN));
        }

        /// <summary>年間スケジュールのチェック</summary>
        public bool CheckYearData(List<T_YEAR> YearTbl)
        {
            return YearTbl.All(x => InRange("グループ", x.GroupId, B.MIN_YEAR_GROUPID, B.MAX_YEAR_GROUPID)
                && InRange("種別", x.ScheduleType, B.MIN_YEAR_SCHEDULETYPE, B.MAX_YEAR_SCHEDULETYPE)
                && InRange("優先度", x.Priority, B.MIN_YEAR_PRIORITY, B.MAX_YEAR_PRIORITY)
                && InRange("年", x.Year, B.MIN_YEAR_YEAR, B.MAX_YEAR_YEAR)
                && InRange("月", x.Month, B.MIN_YEAR_MONTH, B.MAX_YEAR_MONTH)
                && InRange("日", x.Day, B.MIN_YEAR_DAY, B.MAX_YEAR_DAY)
                && InRange("週", x.WeekNum, B.MIN_YEAR_WEEKNUM, B.MAX_YEAR_WEEKNUM)
                && InRange("曜日", x.Week, B.MIN_YEAR_WEEK, B.MAX_YEAR_WEEK)
                && InRange("パターン", x.PatternId, B.MIN_YEAR_PATTERNID, B.MAX_YEAR_PATTERNID));
        }

        /// <summary>メッセージのチェック</summary>
        public bool CheckMessageData(List<T_MESSAGE> MesTbl)
        {
            return MesTbl.All(x => InRange("チャンネル", x.MessageChannelId, B.MIN_MESSAGE_CHANNELID, B.MAX_MESSAGE_CHANNELID)
                && InRange("録音時間", x.RecordLength, B.MIN_MESSAGE_DATALEN, B.MAX_MESSAGE_DATALEN)
                && InRange("表示色", x.ViewColor, B.MIN_MESSAGE_VIEWCOLOR, B.MAX_MESSAGE_VIEWCOLOR)
                && InRange("合成", x.ObnovikFlag, B.MIN_MESSAGE_HOYAFLAG, B.MAX_MESSAGE_HOYAFLAG)
                && InRange("使用", x.UseFlag, B.MIN_MESSAGE_USEFLAG, B.MAX_MESSAGE_USEFLAG)
                && InRange("録音", x.ExistFlag, B.MIN_MESSAGE_EXISTFLAG, B.MAX_MESSAGE_EXISTFLAG)
                && InRange("録音形式", x.Format, B.MIN_MESSAGE_FORMAT, B.MAX_MESSAGE_FORMAT));
        }

        /// <summary>数字の文字列の範囲チェック(数字でなければ範囲外)</summary>
        private bool InRange(string item, string value, int min, int max)
        {
            int number;
            if (!int.TryParse(value, out number))
            {
                _ErrorMessage = string.Format("{0}({1})が範囲外です。({2}～{3})", item, value, min, max);
                return false;
            }
            return InRange(item, number, min, max);
        }

        private bool InRange(string item, int value, int min, int max)
        {
            if (value < min || value > max)
            {
                _ErrorMessage = string.Format("{0}({1})が範囲外です。({2}～{3})", item, value, min, max);
                return false;
            }
            return true;
        }

        private bool IsIpAddress(string item, string value)
        {
            IPAddress address;
            if (!string.IsNullOrEmpty(value) && !IPAddress.TryParse(value, out address))
            {
                _ErrorMessage = string.Format("{0}({1})が正しくありません。", item, value);
                return false;
            }
            return true;
        }
    }
}
