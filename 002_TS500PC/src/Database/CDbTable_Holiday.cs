using System.Collections.Generic;
using System.Linq;
using TS_500PC.Entities;

namespace TS_500PC.Database
{
    /// <summary>祝日のテーブル(t_Holiday)</summary>
    public class CDbTable_Holiday : CDbTableBase
    {
        public bool ReadHolidayTbl(ref List<T_HOLIDAY> tbl)
        {
            return Read(ref tbl, t => t);
        }

        /// <summary>テーブルを tbl の行で置き換える</summary>
        public bool WriteHolidayTbl(List<T_HOLIDAY> tbl)
        {
            return Write(tbl);
        }
    }
}
