using System.Data.Linq.Mapping;

namespace TS_500PC.Entities
{
    /// <summary>
    /// t_Holiday の1行(祝日)。Category 0=月日固定、1=第N曜日(Day = 週番号×10＋曜日 1=日～7=土)、2=春分・秋分(Month 3/9)。
    /// </summary>
    [Table(Name = "t_Holiday")]
    public class T_HOLIDAY
    {
        [Column] public int Category { get; set; }
        [Column] public int Month { get; set; }
        [Column] public int Day { get; set; }
        [Column] public string Name { get; set; }
        [Column] public int NationalHolidayPattern { get; set; }
        [Column] public int MondayPattern { get; set; }
        [Column] public int SundayPattern { get; set; }
    }
}
