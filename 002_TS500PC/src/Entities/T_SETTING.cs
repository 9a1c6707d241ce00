using System.Data.Linq.Mapping;

namespace TS_500PC.Entities
{
    /// <summary>t_Setting の1行(Section, KeyName で一意)</summary>
    [Table(Name = "t_Setting")]
    public class T_SETTING
    {
        [Column(IsPrimaryKey = true)] public string Section { get; set; }
        [Column(IsPrimaryKey = true)] public string KeyName { get; set; }
        [Column] public string KeyValue { get; set; }
    }
}
