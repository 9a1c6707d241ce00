using System.Data.Linq.Mapping;

namespace TS_500PC.Entities
{
    /// <summary>t_Calendar の1行(グループの1日分の日課パターン)</summary>
    [Table(Name = "t_Calendar")]
    public class T_CALENDAR
    {
        [Column(IsPrimaryKey = true)] public int GroupId { get; set; }
        [Column(IsPrimaryKey = true)] public int Year { get; set; }
        [Column(IsPrimaryKey = true)] public int Month { get; set; }
        [Column(IsPrimaryKey = true)] public int Day { get; set; }
        [Column] public int WeekNum { get; set; }
        [Column] public int Week { get; set; }
        [Column] public int ScheduleType { get; set; }
        [Column] public int Priority { get; set; }
        [Column] public int HolidayFlag { get; set; }
        [Column] public int PatternId { get; set; }
        [Column] public string Comment { get; set; }
    }
}
