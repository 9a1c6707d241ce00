using System.Data.Linq.Mapping;

namespace TS_500PC.Entities
{
    /// <summary>t_DayPattern の1行(グループの日課パターン名称)</summary>
    [Table(Name = "t_DayPattern")]
    public class T_DAYPATTERN
    {
        [Column(IsPrimaryKey = true)] public int GroupId { get; set; }
        [Column(IsPrimaryKey = true)] public int PatternId { get; set; }
        [Column] public string PatternName { get; set; }
        [Column] public string PatternNamePBS { get; set; }
        [Column] public int StepFlag { get; set; }
        [Column] public int UseFlag { get; set; }
    }
}
