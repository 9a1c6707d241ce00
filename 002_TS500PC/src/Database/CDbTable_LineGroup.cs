using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using TS_500PC.Entities;

namespace TS_500PC.Database
{
    /// <summary>回線(t_Line)とグループ(t_Group)のテーブル</summary>
    public class CDbTable_LineGroup
    {
        private const string SQL_REPLACE_LINE = "REPLACE INTO \"t_Line\" (\"LineId\", \"GroupId\") VALUES (:p01, :p02)";

        private string _ErrorMessage = string.Empty;
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
        }

        public bool ReadGroupTbl(ref List<T_GROUP> GrpTbl)
        {
            return Read(ref GrpTbl, dc => dc.GetTable<T_GROUP>().OrderBy(x => x.GroupId).ToList());
        }

        public bool ReadLineGroupTbl(ref List<T_LINEGROUP> LineGrpTbl)
        {
            return Read(ref LineGrpTbl, dc => dc.GetTable<T_LINEGROUP>().OrderBy(x => x.LineId).ToList());
        }

        /// <summary>
        /// 回線設定を書き込む。2つの bool は呼び出し元がいずれも false で渡すもので、コードに意味の定めがない。
        /// </summary>
        public bool WriteLineGrpTbl(List<T_LINEGROUP> LineGrpTbl, bool Option1, bool Option2)
        {
            CSqLite db = new CSqLite();
            if (!db.Open() || !db.StartTransaction())
            {
                _ErrorMessage = db.ErrorMessage;
                db.Close(true);
                return false;
            }

            CSqLite.stParameter param = new CSqLite.stParameter();
            param.Type = new DbType[] { DbType.Int32, DbType.Int32 };
            param.Size = new int[] { 4, 4 };
            param.Direction = new ParameterDirection[] { ParameterDirection.Input, ParameterDirection.Input };
            bool ret = true;
            foreach (T_LINEGROUP line in LineGrpTbl)
            {
                param.Value = new object[] { line.LineId, line.GroupId };
                if (!db.ExecNonQuery(SQL_REPLACE_LINE, param))
                {
                    ret = false;
                    break;
                }
            }

            if (ret)
            {
                db.Commit();
            }
            else
            {
                _ErrorMessage = db.ErrorMessage;
                db.Rollback();
            }
            db.Close(true);
            return ret;
        }

        private bool Read<T>(ref List<T> tbl, Func<DataContext, List<T>> query)
        {
            CSqLite db = new CSqLite();
            if (!db.Open())
            {
                _ErrorMessage = db.ErrorMessage;
                return false;
            }
            try
            {
                tbl = query(new DataContext(db.Conn));
                return true;
            }
            catch (Exception ex)
            {
                _ErrorMessage = ex.Message;
                return false;
            }
            finally
            {
                db.Close(true);
            }
        }
    }
}
