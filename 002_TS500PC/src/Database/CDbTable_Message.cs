/*
 * Reads and updates rows of the SQLite table t_Message, either on a connection that each call
 * opens and closes itself or on a CSqLite handed in by the caller. The constructor used fixes the
 * mode in _ConnectMode. In self-connecting mode every method creates a new CSqLite, opens it, does
 * its work and closes it. In shared mode it uses the caller's _Db as is and never opens, closes,
 * commits or rolls back. Reads go through ExecFill or a LINQ to SQL DataContext over _Db.Conn.
 * Writes send parameterized UPDATEs built from SQL_UPDATE_MESSAGE, and ErrorMessage reports the
 * last error copied from _Db.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TS_500PC.Database
{
    public class CDbTable_Message
    {
        /// <summary>
        /// {0} is the table, {1} to {10} are the columns set from :p01 to :p10, and {11} is the key
        /// column compared with :p11, so every Value array must list its ten new values first and
        /// the key last.
        /// </summary>
        private const string SQL_UPDATE_MESSAGE = "UPDATE \"{0}\" SET \"{1}\" = :p01, \"{2}\" = :p02, \"{3}\" = :p03," + " \"{4}\" = :p04, \"{5}\" = :p05, \"{6}\" = :p06, \"{7}\" = :p07, \"{8}\" = :p08, \"{9}\" = :p09," + " \"{10}\" = :p10 WHERE \"{11}\" = :p11";

        private CSqLite _Db;
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
        }

        /// <summary>
        /// True means each call manages its own connection; false means the caller owns _Db's
        /// connection and transaction.
        /// </summary>
        private bool _ConnectMode = true;
        private string _ErrorMessage = string.Empty;

        /// <summary>
        /// Self-connecting mode: _Db stays null until a method creates its own CSqLite.
        /// </summary>
        public CDbTable_Message()
        {
            _ConnectMode = true;
        }

        /// <summary>
        /// Shared mode: the caller must open db beforehand and handles commit, rollback and
        /// closing.
        /// </summary>
        public CDbTable_Message(CSqLite db)
        {
            _ConnectMode = false;
            _Db = db;
        }

        /// <summary>
        /// Returns ExecFill's result, and copies _Db.ErrorMessage whether it succeeds or fails, so
        /// ErrorMessage always reflects this fill.
        /// </summary>
        public bool ReadMessageTbl(ref DataTable messageTbl)
        {
            if (_ConnectMode)
            {
                this._Db = new CSqLite();
                //接続OPEN
                if (!this._Db.Open())
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return false;
                }
            }

            string SQL = "SELECT * FROM \"" + "t_Message" + "\"";
            bool ret = _Db.ExecFill(SQL, ref messageTbl);
            _ErrorMessage = _Db.ErrorMessage;

            if (_ConnectMode)
            {
                //切断
                _Db.Close(true);
            }

            return ret;
        }

        /// <summary>
        /// Once the connection opens this always returns true, since no query failure is detected
        /// here.
        /// </summary>
        public bool ReadMessageTbl(ref List<Entities.T_MESSAGE> messageTbl)
        {
            bool ret = true;

            if (_ConnectMode)
            {
                this._Db = new CSqLite();
                //接続OPEN
                if (!this._Db.Open())
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return false;
                }
            }

            System.Data.Linq.DataContext dc = new System.Data.Linq.DataContext(_Db.Conn);
            dc.Log = System.Console.Out; //ログ出力に追加
            // ToList runs the deferred query now; it has to run before the connection is closed
            // below.
            messageTbl = dc.GetTable<Entities.T_MESSAGE>().ToList();

            if (_ConnectMode)
            {
                //切断
                _Db.Close(true);
            }

            return ret;
        }

        public bool ReadMessageTbl(ref List<Entities.T_MESSAGE> messageTbl, int id)
        {
            bool ret = true;

            if (_ConnectMode)
            {
                this._Db = new CSqLite();
                //接続OPEN
                if (!this._Db.Open())
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return false;
                }
            }

            System.Data.Linq.DataContext dc = new System.Data.Linq.DataContext(_Db.Conn);
            dc.Log = System.Console.Out; //ログ出力に追加
            // Yields an empty list when no row has MessageId equal to id.
            messageTbl = dc.GetTable<Entities.T_MESSAGE>().Where(x => x.MessageId == id).ToList();

            if (_ConnectMode)
            {
                //切断
                _Db.Close(true);
            }

            return ret;
        }

        public bool ReadMessageTbl(ref List<Entities.T_MESSAGE> messageTbl, int start_id, int channel_num)
        {
            bool ret = true;

            if (_ConnectMode)
            {
                this._Db = new CSqLite();
                //接続OPEN
                if (!this._Db.Open())
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return false;
                }
            }

            System.Data.Linq.DataContext dc = new System.Data.Linq.DataContext(_Db.Conn);
            dc.Log = System.Console.Out; //ログ出力に追加
            // Keeps ids from start_id to start_id + channel_num - 1; for example, start_id 5 and
            // channel_num 3 give 5, 6 and 7, and a channel_num of 0 or less gives an empty list.
            messageTbl = dc.GetTable<Entities.T_MESSAGE>().Where(x => start_id - 1 < x.MessageId && x.MessageId < start_id + channel_num).ToList();

            if (_ConnectMode)
            {
                //切断
                _Db.Close(true);
            }

            return ret;
        }

        /// <summary>
        /// Sets UseFlag to 1 on each message whose MessageId equals GetMessageId of some channel
        /// used in dayStep under the current ActMode, and to 0 on every other message. It returns
        /// nothing, so an open failure shows up only in ErrorMessage.
        /// </summary>
        public void UpdateUseFlag(List<Entities.T_DAYSTEP> dayStep)
        {
            // Distinct channel numbers; the query is lazy and runs again on each use inside the
            // loop below.
            var stepDataList = dayStep.Select(x => x.MessageChannel).Distinct();

            if (_ConnectMode)
            {
                this._Db = new CSqLite();
                //接続OPEN
                if (!this._Db.Open())
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return;
                }
            }

            System.Data.Linq.DataContext dc = new System.Data.Linq.DataContext(_Db.Conn);
            // The entities are tracked by dc, so the UseFlag assignments below are turned into
            // UPDATE statements when SubmitChanges runs.
            foreach (Entities.T_MESSAGE item in dc.GetTable<Entities.T_MESSAGE>()
                .OrderBy(x => x.MessageChannelId).ToList())
            {
                // A message counts as used when at least one channel maps to its MessageId.
                if (stepDataList.Select(x => x).Where(
                        x => SoundLogic.CCommonLogic.GetMessageId(x, Base.ProgramBase._stInitSelect.ActMode) == item.MessageId).ToList().Count == 0)
                {
                    item.UseFlag = 0;
                }
                else
                {
                    item.UseFlag = 1;
                }
            }
            dc.Log = System.Console.Out; //ログ出力に追加
            // Writes every changed UseFlag in one submit; no transaction is started by this
            // method.
            dc.SubmitChanges();

            if (_ConnectMode)
            {
                //切断
                _Db.Close(true);
            }
        }

        /// <summary>
        /// Updates the single row whose MessageId is id, setting the channel id to ch along with
        /// the other columns. Returns false if opening, starting the transaction or the update
        /// fails.
        /// </summary>
        public bool WriteMessageTbl(int id, int ch, string name, string wavefile, int length, int color, int obnovik, int use,
                                    int exist, int format, uint washa)
        {
            CSqLite.stParameter param = new CSqLite.stParameter();
            bool ret = true;

            if (_ConnectMode)
            {
                this._Db = new CSqLite();
                //接続OPEN
                if (!this._Db.Open())
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return false;
                }
                //トランザクション開始
                if (!this._Db.StartTransaction())
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    _Db.Close(true);
                    return false;
                }
            }

            //SQL文のパラメータ部分をparamに定義する。
            param.Type = new DbType[] { DbType.String, DbType.String, DbType.Int32, DbType.Int32, DbType.Int32, DbType.Int32, DbType.Int32, DbType.Int32, DbType.UInt32, DbType.Int32, DbType.Int32 };
            param.Size = new int[] { 30, 200, 4, 4, 1, 1, 1, 1, 4, 4, 4 };
            param.Direction = new ParameterDirection[] { ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input };
            // id comes last because it fills :p11 in the WHERE clause.
            param.Value = new object[] { name, wavefile, length, color, obnovik, use, exist, format, washa, ch, id };

            string SQL = string.Format(SQL_UPDATE_MESSAGE, "t_Message", "MessageChannelName", "WaveFile", "RecordLength", "ViewColor", "ObnovikFlag", "UseFlag", "ExistFlag", "Format", "Washa", "MessageChannelId", "MessageId");
            // In shared mode a failure is only reported; what happens to the caller's transaction
            // is up to the caller.
            if (!this._Db.ExecNonQuery(SQL, param))
            {
                _ErrorMessage = _Db.ErrorMessage;
                ret = false;
            }

            // Commit or rollback happens only in self-connecting mode, where this method started
            // the transaction.
            if (_ConnectMode)
            {
                //コミット
                if (ret)
                {
                    _Db.Commit();
                }
                else
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    _Db.Rollback();
                }

                //切断
                _Db.Close(true);
            }

            return ret;
        }

        /// <summary>
        /// Updates each listed message by MessageId and stops at the first failing row. In
        /// self-connecting mode that failure rolls back every earlier update in the batch, and in
        /// shared mode the earlier updates stay in the caller's transaction.
        /// </summary>
        public bool WriteMessageTbl(List<Entities.T_MESSAGE> tblMes)
        {
            CSqLite.stParameter param = new CSqLite.stParameter();
            bool ret = true;
            string SQL = string.Empty;

            if (this._ConnectMode)
            {
                this._Db = new CSqLite();
                //接続OPEN
                if (!this._Db.Open())
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    return false;
                }
                //トランザクション開始
                if (!this._Db.StartTransaction())
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    _Db.Close(true);
                    return false;
                }
            }

            //SQL文のパラメータ部分をparamに定義する。
            param.Type = new DbType[] { DbType.String, DbType.String, DbType.Int32, DbType.Int32, DbType.Int32, DbType.Int32, DbType.Int32, DbType.Int32, DbType.UInt32, DbType.Int32, DbType.Int32 };
            param.Size = new int[] { 30, 200, 4, 4, 1, 1, 1, 1, 4, 4, 4 };
            param.Direction = new ParameterDirection[] { ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input };


            foreach (var mes in tblMes)
            {
                // Only Value changes per row, in the same order as the placeholders, with
                // MessageId last for the WHERE clause.
                param.Value = new object[] { mes.MessageChannelName, mes.WaveFile, mes.RecordLength, mes.ViewColor, mes.ObnovikFlag, mes.UseFlag, mes.ExistFlag, mes.Format, mes.Washa, mes.MessageChannelId, mes.MessageId };
                SQL = string.Format(SQL_UPDATE_MESSAGE, "t_Message", "MessageChannelName", "WaveFile", "RecordLength", "ViewColor", "ObnovikFlag", "UseFlag", "ExistFlag", "Format", "Washa", "MessageChannelId", "MessageId");
                if (!this._Db.ExecNonQuery(SQL, param))
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    ret = false;
                    // Leaving at once keeps ret false and the failing row's message in
                    // ErrorMessage.
                    break;
                }
            }

            if (this._ConnectMode)
            {
                //コミット
                if (ret)
                {
                    _Db.Commit();
                }
                else
                {
                    _ErrorMessage = _Db.ErrorMessage;
                    _Db.Rollback();
                }

                //切断
                this._Db.Close(true);
            }

            return ret;
        }


    }
}
