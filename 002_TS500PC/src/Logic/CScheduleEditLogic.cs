using System;
using System.Collections.Generic;
using System.Linq;
using TS_500PC.Base;
using TS_500PC.Database;
using TS_500PC.Entities;

namespace TS_500PC.Logic
{
    /// <summary>スケジュール編集(祝日と年間スケジュールからカレンダーを作る)</summary>
    public class CScheduleEditLogic
    {
        /// <summary>
        /// 期間内の祝日を日付にする(GroupId 0、HolidayFlag 1)。パターンは日曜なら SundayPattern、月曜なら MondayPattern、それ以外は NationalHolidayPattern。
        /// </summary>
        public List<T_CALENDAR> GetHolidays(DateTime StartDate, DateTime EndDate)
        {
            List<T_HOLIDAY> holidays = new List<T_HOLIDAY>();
            List<T_CALENDAR> days = new List<T_CALENDAR>();
            if (!new CDbTable_Holiday().ReadHolidayTbl(ref holidays))
            {
                return days;
            }

            for (int year = StartDate.Year; year <= EndDate.Year; year++)
            {
                foreach (T_HOLIDAY holiday in holidays)
                {
                    DateTime? date = HolidayDate(holiday, year);
                    if (date == null || date < StartDate || date > EndDate)
                    {
                        continue;
                    }
                    int pattern = holiday.NationalHolidayPattern;
                    if (date.Value.DayOfWeek == DayOfWeek.Sunday) { pattern = holiday.SundayPattern; }
                    else if (date.Value.DayOfWeek == DayOfWeek.Monday) { pattern = holiday.MondayPattern; }
                    days.Add(MakeDay(0, date.Value, ProgramBase.DEFAULT_CALENDAR_SCHEDULETYPE, ProgramBase.DEFAULT_CALENDAR_PRIORITY, 1, pattern));
                }
            }
            return days;
        }

        /// <summary>
        /// グループのカレンダーを StartDate から MAX_CALENDAR_DAY_SIZE 日分作り、t_Calendar のそのグループの行と置き換える。
        /// 日ごとに、合う年間スケジュール(Priority の小さいもの)か、無ければ祝日のパターンを割り当てる。どちらも無い日は行を作らない。
        /// </summary>
        public bool CreateCalendars(int GroupId, DateTime StartDate, List<T_CALENDAR> Holidays)
        {
            List<T_YEAR> years = new List<T_YEAR>();
            if (!new CDbTable_Year().ReadYearTbl(ref years))
            {
                return false;
            }
            years = years.Where(x => x.GroupId == GroupId).OrderBy(x => x.Priority).ToList();

            List<T_CALENDAR> calendar = new List<T_CALENDAR>();
            for (int i = 0; i < ProgramBase.MAX_CALENDAR_DAY_SIZE; i++)
            {
                DateTime date = StartDate.AddDays(i);
                T_CALENDAR holiday = Holidays.FirstOrDefault(x => x.Year == date.Year && x.Month == date.Month && x.Day == date.Day);
                T_YEAR year = years.FirstOrDefault(x => (x.Year == 0 || x.Year + 2000 == date.Year) && (x.Month == 0 || x.Month == date.Month)
                    && (x.Day == 0 || x.Day == date.Day) && (x.WeekNum == 0 || x.WeekNum == WeekNum(date)) && (x.Week == 0 || x.Week == Week(date)));
                if (year != null)
                {
                    calendar.Add(MakeDay(GroupId, date, year.ScheduleType, year.Priority, holiday == null ? 0 : 1, year.PatternId));
                }
                else if (holiday != null)
                {
                    calendar.Add(MakeDay(GroupId, date, holiday.ScheduleType, holiday.Priority, 1, holiday.PatternId));
                }
            }
            return new CDbTable_Calendar().WriteCalendarTbl(GroupId, calendar);
        }

        /// <summary>祝日のその年の日付(無い日付は null)</summary>
        private static DateTime? HolidayDate(T_HOLIDAY holiday, int year)
        {
            if (holiday.Month < 1 || holiday.Month > 12)
            {
                return null;
            }
            int day = holiday.Day;
            if (holiday.Category == 1)
            {
                // 第N曜日: Day = 週番号×10＋曜日(1=日～7=土)
                int first = (int)new DateTime(year, holiday.Month, 1).DayOfWeek + 1;
                day = 1 + (holiday.Day % 10 - first + 7) % 7 + (holiday.Day / 10 - 1) * 7;
            }
            else if (holiday.Category == 2)
            {
                // 春分日(3月)・秋分日(9月)
                double baseDay = holiday.Month == 3 ? 20.8431 : 23.2488;
                day = (int)(baseDay + 0.242194 * (year - 1980)) - (year - 1980) / 4;
            }
            if (day < 1 || day > DateTime.DaysInMonth(year, holiday.Month))
            {
                return null;
            }
            return new DateTime(year, holiday.Month, day);
        }

        /// <summary>第何週(1～5)</summary>
        private static int WeekNum(DateTime date)
        {
            return (date.Day - 1) / 7 + 1;
        }

        /// <summary>曜日(1=日～7=土)</summary>
        private static int Week(DateTime date)
        {
            return (int)date.DayOfWeek + 1;
        }

        private static T_CALENDAR MakeDay(int GroupId, DateTime date, int ScheduleType, int Priority, int HolidayFlag, int PatternId)
        {
            return new T_CALENDAR()
            {
                GroupId = GroupId,
                Year = date.Year,
                Month = date.Month,
                Day = date.Day,
                WeekNum = WeekNum(date),
                Week = Week(date),
                ScheduleType = ScheduleType,
                Priority = Priority,
                HolidayFlag = HolidayFlag,
                PatternId = PatternId,
                Comment = ProgramBase.DEFAULT_CALENDAR_COMMENT,
            };
        }
    }
}
