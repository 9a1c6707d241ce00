using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;

namespace TS_500PC.Database
{
    /// <summary>
    /// エンティティ(T_*)のテーブル読み書きの共通部分。列はエンティティの [Column] 属性、テーブル名は [Table] 属性から取る。
    /// </summary>
    public abstract class CDbTableBase
    {
        protected string _ErrorMessage = string.Empty;
        /// <summary>呼び出し元の接続。null なら呼び出しごとに自分で開いて閉じる。渡されたときは開閉・コミット・ロールバックを呼び出し元に任せる。</summary>
        protected CSqLite _Db;
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
        }

        /// <summary>テーブルを読み込む(並びは query で指定)</summary>
        protected bool Read<T>(ref List<T> tbl, Func<IQueryable<T>, IQueryable<T>> query) where T : class
        {
            CSqLite db = _Db ?? new CSqLite();
            if (_Db == null && !db.Open())
            {
                _ErrorMessage = db.ErrorMessage;
                return false;
            }
            try
            {
                tbl = query(new DataContext(db.Conn).GetTable<T>()).ToList();
                return true;
            }
            catch (Exception ex)
            {
                _ErrorMessage = ex.Message;
                return false;
            }
            finally
            {
                if (_Db == null)
                {
                    db.Close(true);
                }
            }
        }

        /// <summary>
        /// テーブルの行を tbl で置き換える。KeyName を渡したときは、その列が KeyValue の行だけを置き換える。
        /// </summary>
        protected bool Write<T>(List<T> tbl, string KeyName = null, int KeyValue = 0)
        {
            string table = typeof(T).GetCustomAttribute<TableAttribute>().Name;
            PropertyInfo[] cols = typeof(T).GetProperties().Where(p => p.IsDefined(typeof(ColumnAttribute))).ToArray();
            string sql = string.Format("INSERT INTO \"{0}\" ({1}) VALUES ({2})", table,
                string.Join(", ", cols.Select(p => "\"" + p.Name + "\"")),
                string.Join(", ", cols.Select((p, i) => string.Format(":p{0:D2}", i + 1))));

            CSqLite db = _Db ?? new CSqLite();
            if (_Db == null && (!db.Open() || !db.StartTransaction()))
            {
                _ErrorMessage = db.ErrorMessage;
                db.Close(true);
                return false;
            }

            bool ret;
            if (KeyName == null)
            {
                ret = db.ExecNonQuery(string.Format("DELETE FROM \"{0}\"", table));
            }
            else
            {
                ret = db.ExecNonQuery(string.Format("DELETE FROM \"{0}\" WHERE \"{1}\" = :p01", table, KeyName), MakeParameter(new[] { typeof(int) }, new object[] { KeyValue }));
            }

            Type[] types = cols.Select(p => p.PropertyType).ToArray();
            foreach (T row in tbl)
            {
                if (!ret)
                {
                    break;
                }
                ret = db.ExecNonQuery(sql, MakeParameter(types, cols.Select(p => p.GetValue(row)).ToArray()));
            }

            if (_Db != null)
            {
                // 呼び出し元の接続: コミット・ロールバックは呼び出し元が行う
                if (!ret)
                {
                    _ErrorMessage = db.ErrorMessage;
                }
                return ret;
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

        private static CSqLite.stParameter MakeParameter(Type[] types, object[] values)
        {
            CSqLite.stParameter param = new CSqLite.stParameter();
            param.Type = types.Select(t => t == typeof(string) ? DbType.String : DbType.Int32).ToArray();
            param.Size = new int[types.Length];
            param.Direction = Enumerable.Repeat(ParameterDirection.Input, types.Length).ToArray();
            param.Value = values;
            return param;
        }
    }
}
