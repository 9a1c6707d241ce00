using System.Collections.Generic;
using System.Linq;
using TS_500PC.Entities;

namespace TS_500PC.Database
{
    /// <summary>日課パターンのテーブル(t_DayPattern)</summary>
    public class CDbTable_DayPattern : CDbTableBase
    {
        public bool ReadDayPatternTbl(ref List<T_DAYPATTERN> tbl)
        {
            return Read(ref tbl, t => t.OrderBy(x => x.GroupId).ThenBy(x => x.PatternId));
        }

        /// <summary>テーブルを tbl の行で置き換える</summary>
        public bool WriteDayPatternTbl(List<T_DAYPATTERN> tbl)
        {
            return Write(tbl);
        }
    }
}
