using System.Data.Linq.Mapping;

namespace TS_500PC.Entities
{
    /// <summary>t_Message の1行(メッセージチャンネル)</summary>
    [Table(Name = "t_Message")]
    public class T_MESSAGE
    {
        [Column(IsPrimaryKey = true)] public int MessageId { get; set; }
        [Column] public int MessageChannelId { get; set; }
        [Column] public string MessageChannelName { get; set; }
        [Column] public string MessageChannelNamePBS { get; set; }
        [Column] public string WaveFile { get; set; }
        [Column] public int RecordLength { get; set; }
        [Column] public int ViewColor { get; set; }
        [Column] public int ObnovikFlag { get; set; }
        [Column] public int UseFlag { get; set; }
        [Column] public int ExistFlag { get; set; }
        [Column] public int Format { get; set; }
        [Column] public uint Washa { get; set; }
    }
}
