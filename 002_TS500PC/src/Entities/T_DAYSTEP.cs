using System.Data.Linq.Mapping;

namespace TS_500PC.Entities
{
    /// <summary>t_DayStep の1行(日パターンの時間帯と流すメッセージチャンネル)</summary>
    [Table(Name = "t_DayStep")]
    public class T_DAYSTEP
    {
        [Column(IsPrimaryKey = true)] public int GroupId { get; set; }
        [Column(IsPrimaryKey = true)] public int PatternId { get; set; }
        [Column(IsPrimaryKey = true)] public int StartHour { get; set; }
        [Column(IsPrimaryKey = true)] public int StartMinute { get; set; }
        [Column] public int EndHour { get; set; }
        [Column] public int EndMinute { get; set; }
        [Column] public int MessageChannel { get; set; }
    }
}
