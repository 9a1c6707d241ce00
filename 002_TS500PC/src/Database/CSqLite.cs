using System;
using System.Data;
using System.Data.SQLite;
using TS_500PC.Base;

namespace TS_500PC.Database
{
    /// <summary>
    /// SQLite 接続。パラメータ :p01, :p02 … には stParameter の配列を先頭から順に割り当てる。
    /// </summary>
    public class CSqLite : IDisposable
    {
        public struct stParameter
        {
            public DbType[] Type;
            public int[] Size;
            public ParameterDirection[] Direction;
            public object[] Value;
        }

        private SQLiteTransaction _Tran;
        private SQLiteDataReader _Reader;

        public SQLiteConnection Conn { get; private set; }
        public string ErrorMessage { get; private set; } = string.Empty;

        /// <summary>既定のデータベース(ProgramBase._DataBaseFilePath)を開く</summary>
        public bool Open()
        {
            return Open(string.Format("Data Source={0}", ProgramBase.LocalPath(ProgramBase._DataBaseFilePath)));
        }

        public bool Open(string connectionString)
        {
            try
            {
                // ネイティブの SQLite に渡すファイル名の区切り文字(\)を実行環境のものにする
                SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(connectionString);
                builder.DataSource = ProgramBase.LocalPath(builder.DataSource);
                Conn = new SQLiteConnection(builder.ConnectionString);
                Conn.Open();
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
        }

        public void Close(bool dispose)
        {
            CloseReader();
            _Tran?.Dispose();
            _Tran = null;
            Conn?.Close();
            if (dispose)
            {
                Conn?.Dispose();
            }
        }

        public void Dispose()
        {
            Close(true);
        }

        public bool StartTransaction()
        {
            return Run(() => _Tran = Conn.BeginTransaction());
        }

        public bool Commit()
        {
            return Run(() => { _Tran?.Commit(); _Tran = null; });
        }

        public bool Rollback()
        {
            return Run(() => { _Tran?.Rollback(); _Tran = null; });
        }

        public bool ExecNonQuery(string sql)
        {
            return Run(() => MakeCommand(sql).ExecuteNonQuery());
        }

        public bool ExecNonQuery(string sql, stParameter param)
        {
            return Run(() =>
            {
                SQLiteCommand cmd = MakeCommand(sql);
                for (int i = 0; i < param.Value.Length; i++)
                {
                    SQLiteParameter p = new SQLiteParameter(string.Format(":p{0:D2}", i + 1), param.Type[i]);
                    p.Size = param.Size[i];
                    p.Direction = param.Direction[i];
                    p.Value = param.Value[i] ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
                cmd.ExecuteNonQuery();
            });
        }

        public bool ExecFill(string sql, ref DataTable table)
        {
            DataTable result = table ?? new DataTable();
            bool ret = Run(() => new SQLiteDataAdapter(MakeCommand(sql)).Fill(result));
            table = result;
            return ret;
        }

        public bool ExecReader(string sql)
        {
            CloseReader();
            return Run(() => _Reader = MakeCommand(sql).ExecuteReader());
        }

        public bool FetchNext()
        {
            return _Reader != null && _Reader.Read();
        }

        public object GetColumnData(string column)
        {
            return _Reader[column];
        }

        public void CloseReader()
        {
            _Reader?.Close();
            _Reader = null;
        }

        private SQLiteCommand MakeCommand(string sql)
        {
            return new SQLiteCommand(sql, Conn, _Tran);
        }

        private bool Run(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
        }
    }
}
