using System.Collections.Generic;
using System.Linq;
using TS_500PC.Entities;

namespace TS_500PC.Database
{
    /// <summary>回線(t_Line)とグループ(t_Group)のテーブル</summary>
    public class CDbTable_LineGroup : CDbTableBase
    {
        /// <summary>Db を渡すとその接続で読み書きする(開閉・コミットは呼び出し元)</summary>
        public CDbTable_LineGroup(CSqLite Db = null)
        {
            _Db = Db;
        }

        public bool ReadGroupTbl(ref List<T_GROUP> GrpTbl)
        {
            return Read(ref GrpTbl, t => t.OrderBy(x => x.GroupId));
        }

        public bool ReadLineGroupTbl(ref List<T_LINEGROUP> LineGrpTbl)
        {
            return Read(ref LineGrpTbl, t => t.OrderBy(x => x.LineId));
        }

        /// <summary>
        /// 回線設定を書き込む(t_Line を LineGrpTbl の行で置き換える)。2つの bool は呼び出し元がいずれも false で渡すもので、コードに意味の定めがない。
        /// </summary>
        public bool WriteLineGrpTbl(List<T_LINEGROUP> LineGrpTbl, bool Option1, bool Option2)
        {
            return Write(LineGrpTbl);
        }
    }
}
