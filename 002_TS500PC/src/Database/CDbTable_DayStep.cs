using System.Collections.Generic;
using System.Linq;
using TS_500PC.Entities;

namespace TS_500PC.Database
{
    /// <summary>日課ステップのテーブル(t_DayStep)</summary>
    public class CDbTable_DayStep : CDbTableBase
    {
        public bool ReadDayStepTbl(ref List<T_DAYSTEP> tbl)
        {
            return Read(ref tbl, t => t.OrderBy(x => x.GroupId).ThenBy(x => x.PatternId).ThenBy(x => x.StartHour).ThenBy(x => x.StartMinute));
        }

        /// <summary>テーブルを tbl の行で置き換える</summary>
        public bool WriteDayStepTbl(List<T_DAYSTEP> tbl)
        {
            return Write(tbl);
        }
    }
}
