using System.Collections.Generic;
using System.Linq;
using TS_500PC.Entities;

namespace TS_500PC.Database
{
    /// <summary>年間スケジュールのテーブル(t_Year)</summary>
    public class CDbTable_Year : CDbTableBase
    {
        public bool ReadYearTbl(ref List<T_YEAR> tbl)
        {
            return Read(ref tbl, t => t);
        }

        /// <summary>テーブルを tbl の行で置き換える</summary>
        public bool WriteYearTbl(List<T_YEAR> tbl)
        {
            return Write(tbl);
        }
    }
}
