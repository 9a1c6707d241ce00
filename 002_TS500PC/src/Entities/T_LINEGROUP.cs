using System.Data.Linq.Mapping;

namespace TS_500PC.Entities
{
    /// <summary>t_Group の1行(グループ)</summary>
    [Table(Name = "t_Group")]
    public class T_GROUP
    {
        [Column(IsPrimaryKey = true)] public int GroupId { get; set; }
        [Column] public string GroupName { get; set; }
    }

    /// <summary>t_Line の1行(回線とその所属グループ)</summary>
    [Table(Name = "t_Line")]
    public class T_LINEGROUP
    {
        [Column(IsPrimaryKey = true)] public int LineId { get; set; }
        [Column] public int GroupId { get; set; }
    }
}
