using System.Data.Linq.Mapping;

namespace TS_500PC.Entities
{
    /// <summary>
    /// t_Year の1行(年間スケジュール)。Year はファイルと同じ 2000 年からの年数、Year～Week の 0 は「指定なし」。
    /// </summary>
    [Table(Name = "t_Year")]
    public class T_YEAR
    {
        [Column] public int GroupId { get; set; }
        [Column] public int ScheduleType { get; set; }
        [Column] public int Priority { get; set; }
        [Column] public int Year { get; set; }
        [Column] public int Month { get; set; }
        [Column] public int Day { get; set; }
        [Column] public int WeekNum { get; set; }
        [Column] public int Week { get; set; }
        [Column] public int PatternId { get; set; }
        [Column] public string Comment { get; set; }
    }
}
