using System.Collections.Generic;
using System.Linq;
using TS_500PC.Entities;

namespace TS_500PC.Database
{
    /// <summary>カレンダーのテーブル(t_Calendar)</summary>
    public class CDbTable_Calendar : CDbTableBase
    {
        public bool ReadCalendarTbl(ref List<T_CALENDAR> tbl)
        {
            return Read(ref tbl, t => t.OrderBy(x => x.GroupId).ThenBy(x => x.Year).ThenBy(x => x.Month).ThenBy(x => x.Day));
        }

        /// <summary>テーブルを tbl の行で置き換える</summary>
        public bool WriteCalendarTbl(List<T_CALENDAR> tbl)
        {
            return Write(tbl);
        }

        /// <summary>グループ GroupId の行を tbl の行で置き換える</summary>
        public bool WriteCalendarTbl(int GroupId, List<T_CALENDAR> tbl)
        {
            return Write(tbl, "GroupId", GroupId);
        }
    }
}
