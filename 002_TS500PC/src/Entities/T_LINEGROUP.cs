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

    /// <summary>t_Line の1行(回線とその所属グループ、回線設定、グループの案内メッセージ)</summary>
    [Table(Name = "t_Line")]
    public class T_LINEGROUP
    {
        [Column(IsPrimaryKey = true)] public int LineId { get; set; }
        [Column] public int GroupId { get; set; }
        [Column] public int UseFlag { get; set; }
        [Column] public int LineType { get; set; }
        [Column] public int BellCount { get; set; }
        [Column] public int DisconnectCheck { get; set; }
        [Column] public int BellOnTime { get; set; }
        [Column] public int BellOffTime { get; set; }
        [Column] public int BellNoFixTime { get; set; }
        [Column] public int DialActiveGuard { get; set; }
        [Column] public int ParaTel { get; set; }
        [Column] public int ParaTelDeley { get; set; }
        [Column] public int MesageDeley { get; set; }
        [Column] public int BusyDetectMethod { get; set; }
        [Column] public int BusyJudgCount { get; set; }
        [Column] public int BusyDetectFreq { get; set; }
        [Column] public int ReverseCheck { get; set; }
        [Column] public int BusyToneCheck { get; set; }
        [Column] public int TalkEndDeley { get; set; }
        [Column] public int Cpc { get; set; }
        [Column] public int CpcTime { get; set; }
        [Column] public int BusyOnDeley { get; set; }
        [Column] public int BusyOffDeley { get; set; }
        [Column] public int BusyEchoCancel { get; set; }
        [Column] public int LineLevel { get; set; }
        [Column] public int OpeMessage { get; set; }
    }
}
