/*
 * Appends text to log files under a named mutex, rotating a file into numbered generations before
 * writing once it has reached 1 MiB. One WriteLog overload formats an event record as a
 * comma-separated line and writes it to a fixed file named TS500PC under ProgramBase._PcLogPath;
 * the other appends caller-supplied text to a caller-given path. Both take the same named mutex
 * with a 2000 ms wait, then lock the instance, create the parent folder, rotate and append in
 * Shift_JIS, in that order. If the mutex is not obtained in time, the write is skipped without
 * error.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace TS_500PC.Base
{
    /// <summary>
    /// 共通のログファイル、状態ファイルの書き込みを行うクラスです。
    /// </summary>
    public class CLogFile
    {
        /// <summary>
        /// ログファイルのローテート契機となるしきい値を定義します。1048576=1(M byte)
        /// </summary>
        private const int MAX_FILESIZE = 1048576;

        /// <summary>
        /// cycle回数
        /// </summary>
        private const int MAX_CYCLICNUMBER = 10;

        /// <summary>
        /// ミューテックスによるファイルアクセスロックの待ち時間
        /// </summary>
        private const int MAX_WAITTIME_LOG = 2000;
        /// <summary>
        /// 状態ファイルを採用した場合の、ミューテックスによるファイルアクセスロックの待ち時間
        /// </summary>
        private const int MAX_WAITTIME_STATE = 4000;

        /// <summary>
        /// 排他制御用のオブジェクト
        /// </summary>
        private Mutex LogMutex;

        /// <summary>
        /// 番号付きチケット名を定数で宣言します（ログ）
        /// </summary>
        private const string NUMBERDED_TICKET_NAME_LOG = "WriteFileLog";
        /// <summary>
        /// 番号付きチケット名を定数で宣言します（状態ファイル）
        /// </summary>
        private const string NUMBERDED_TICKET_NAME_STATE = "WriteFileState";


        #region Publicメソッド
        /// <summary>
        /// ログファイルを書き込みます
        /// </summary>
        /// <param name="eventLog">イベントログ</param>
        public void WriteLog(stEventLog eventLog)
        {

            int MAX_WAITTIME = 0;
            string NAME = "";

            //対象ファイルの判定
            NAME = NUMBERDED_TICKET_NAME_LOG;
            // The name and 2000 ms wait match the other overload, so both overloads wait on one
            // named mutex and exclude each other, including from other processes that open the
            // same name.
            MAX_WAITTIME = MAX_WAITTIME_LOG;

            // A Mutex object is created per call; the name, not this object, ties the calls
            // together.
            Mutex LogMutex = new Mutex(false, NAME);
            bool acquired = false;

            try
            {
                // When the wait times out, the block is skipped and the event is dropped without
                // an exception.
                if (LogMutex.WaitOne(MAX_WAITTIME, false) == true)
                {
                    // Set only after ownership is taken, so the finally block releases only a
                    // mutex this call actually holds; releasing an unowned mutex throws.
                    acquired = true;
                    lock (this)
                    {
                        //ログ文字列生成
                        string strLog = MakeLogLine(eventLog);

                        //保存ファイルパス生成
                        string filePath = string.Format("{0}\\{1}", ProgramBase._PcLogPath, "TS500PC");

                        //対象ファイルが格納されているフォルダが存在しない場合、対象ファイルのフォルダを作成します
                        MakeParentDirectory(filePath);

                        //サイズが基準以上の場合は世代交代を行う
                        FileCyclic(filePath);

                        //ファイルに出力する
                        System.IO.File.AppendAllText(filePath, strLog, System.Text.Encoding.GetEncoding("Shift_JIS"));

                    }
                }
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying only the message text of the original
                // error.
                throw new Exception(ex.Message);
            }
            finally
            {
                if (acquired)
                {
                    LogMutex.ReleaseMutex();
                }
                // Runs even when the wait timed out, so the handle is freed on every path.
                LogMutex.Close();
            }
        }

        /// <summary>
        /// ログファイルを書き込みます
        /// </summary>
        /// <param name="logDat">ログデータ</param>
        /// <param name="logFile">ログファイル(絶対パス)</param>
        public void WriteLog(string logDat, string logFile)
        {
            //ログデータ無効ならなにもせず終了
            if (string.IsNullOrWhiteSpace(logDat) || string.IsNullOrWhiteSpace(logFile))
            {
                // Blank data or a blank path writes nothing and is not reported as an error.
                return;
            }

            //フォルダに書き込めるか確認
            if (ProgramBase.IsFolderAccessPermissionCheck(logFile) == false)
            {
                // If ProgramBase.IsFolderAccessPermissionCheck returns false for the target, the
                // call returns before any locking or folder creation.
                return;
            }

            int MAX_WAITTIME = MAX_WAITTIME_LOG;
            string NAME = NUMBERDED_TICKET_NAME_LOG;
            // Same name as the event overload, so the two serialize against each other.
            using (Mutex mutex = new Mutex(false, NAME))
            {
                bool acquired = false;
                try
                {
                    // As in the other overload, a timeout silently skips the write.
                    if (mutex.WaitOne(MAX_WAITTIME, false) == true)
                    {
                        acquired = true;
                        lock (this)
                        {
                            //保存ファイルパス生成
                            string filePath = logFile;

                            //対象ファイルが格納されているフォルダが存在しない場合、対象ファイルのフォルダを作成します
                            MakeParentDirectory(filePath);

                            //サイズが基準以上の場合は世代交代を行う
                            FileCyclicExt(filePath);

                            //ファイルに出力する
                            System.IO.File.AppendAllText(filePath, logDat, System.Text.Encoding.GetEncoding("Shift_JIS"));

                        }
                    }
                }
                catch (Exception)
                {
                    // Rethrows the original exception unchanged, keeping its type and stack.
                    throw;
                }
                finally
                {
                    if (acquired)
                    {
                        mutex.ReleaseMutex();
                    }
                    // Close on a mutex that the using block will also dispose is harmless; the
                    // handle is freed once.
                    mutex.Close();
                }
            }
        }
        #endregion


        #region Privateメソッド
        /// <summary>
        /// 書き込むログのログ文字列を作ります
        /// </summary>
        /// <returns>ログ文字列</returns>
        private string MakeLogLine(stEventLog eventLog)
        {
            // Builds nine fields separated by commas, with no trailing comma, then CRLF.
            StringBuilder line = new StringBuilder();

            line.AppendFormat(@"{0},", ProgramBase.LogTypeConv(eventLog.Type));             // ログ種別
            line.AppendFormat(@"{0},", eventLog.UserName);                                  // ユーザ名
            line.AppendFormat(@"{0:yyyy/MM/dd HH:mm:ss.fff},", eventLog.LogDateTime);       // ログ日時
            // Code and SubCode are written as 0x plus eight uppercase hex digits; for example 255
            // becomes 0x000000FF.
            line.AppendFormat(@"0x{0:X8},", eventLog.Code);                                 // コード
            line.AppendFormat(@"0x{0:X8},", eventLog.SubCode);                              // サブコード
            line.AppendFormat(@"{0},", eventLog.Source);                                    // ソース
            line.AppendFormat(@"{0},", eventLog.Message);                                   // メッセージ
            line.AppendFormat(@"{0},", eventLog.Notes);                                     // ノート
            line.AppendFormat(@"{0}", eventLog.HostName);                                   // ホスト名
            line.Append("\r\n");

            return line.ToString();
        }

        /// <summary>
        /// サイズを確認してファイルを入れ替えます。
        /// </summary>
        /// <param name="FileFullPath"></param>
        private void FileCyclic(string FileFullPath)
        {
            // Rotation is checked before each append, so a file can grow past 1 MiB by one write
            // and is rotated on the next call.
            FileInfo fileInfo = new FileInfo(FileFullPath);
            if (!fileInfo.Exists)
            {
                return;
            }
            else
            {
                //ファイルサイズが基準以下なら終了
                if (fileInfo.Length < MAX_FILESIZE)
                {
                    // Exactly 1048576 bytes does not return here, so a file of that size is
                    // rotated.
                    return;
                }
            }

            //これより先はファイル入れ替え処理

            string FileDir = Path.GetDirectoryName(FileFullPath);
            // The fixed log file has no extension, so the name here equals the file name and
            // numbered copies look like TS500PC.01.
            string FileName = Path.GetFileNameWithoutExtension(FileFullPath);

            // Runs from 10 down to 0 so each slot is emptied before the next older file moves into
            // it; going upward would overwrite generations.
            for (int wc = MAX_CYCLICNUMBER; 0 <= wc; wc--)
            {
                if (wc == MAX_CYCLICNUMBER)
                {
                    // The oldest generation, .10, is deleted to make room, keeping at most ten
                    // numbered copies plus the current file.
                    if (File.Exists(FileDir + "\\" + FileName + "." + string.Format("{0:D2}", wc)))
                    {
                        File.Delete(FileDir + "\\" + FileName + "." + string.Format("{0:D2}", wc));
                    }
                }
                else if (wc == 0)
                {
                    // Last step: the current file becomes .01 and the following AppendAllText
                    // creates a new, empty current file.
                    System.IO.File.Move(FileDir + "\\" + FileName, FileDir + "\\" + FileName + "." + string.Format("{0:D2}", (wc + 1)));
                }
                else
                {
                    // Gaps are tolerated; a missing generation is skipped and the others still
                    // shift up by one.
                    if (File.Exists(FileDir + "\\" + FileName + "." + string.Format("{0:D2}", wc)))
                    {
                        File.Move(FileDir + "\\" + FileName + "." + string.Format("{0:D2}", wc),
                            FileDir + "\\" + FileName + "." + string.Format("{0:D2}", wc + 1));
                    }
                }
            }
        }

        /// <summary>
        /// サイズを確認してファイルを入れ替えます(比較拡張子あり)
        /// </summary>
        /// <param name="FileFullPath"></param>
        private void FileCyclicExt(string FileFullPath)
        {
            try
            {
                // Same size rule and descending shift as FileCyclic, but the extension stays at
                // the end of each numbered name.
                FileInfo fileInfo = new FileInfo(FileFullPath);
                if (!fileInfo.Exists)
                {
                    return;
                }
                else
                {
                    //ファイルサイズが基準以下なら終了
                    if (fileInfo.Length < MAX_FILESIZE)
                    {
                        return;
                    }
                }

                //これより先はファイル入れ替え処理

                string FileDir = Path.GetDirectoryName(FileFullPath);
                string FileName = Path.GetFileNameWithoutExtension(FileFullPath);
                // Empty when the path has no extension, in which case names match FileCyclic's
                // pattern.
                string FileExt = Path.GetExtension(FileFullPath);

                for (int wc = MAX_CYCLICNUMBER; 0 <= wc; wc--)
                {
                    if (wc == MAX_CYCLICNUMBER)
                    {
                        if (File.Exists(FileDir + "\\" + FileName + "." + string.Format("{0:D2}", wc) + FileExt))
                        {
                            File.Delete(FileDir + "\\" + FileName + "." + string.Format("{0:D2}", wc) + FileExt);
                        }
                    }
                    else if (wc == 0)
                    {
                        // For example C:\log\app.txt becomes C:\log\app.01.txt, while the earlier
                        // steps moved app.01.txt to app.02.txt and deleted app.10.txt.
                        System.IO.File.Move(FileDir + "\\" + FileName + FileExt, FileDir + "\\" + FileName + "." + string.Format("{0:D2}", (wc + 1)) + FileExt);
                    }
                    else
                    {
                        if (File.Exists(FileDir + "\\" + FileName + "." + string.Format("{0:D2}", wc) + FileExt))
                        {
                            File.Move(FileDir + "\\" + FileName + "." + string.Format("{0:D2}", wc) + FileExt,
                                FileDir + "\\" + FileName + "." + string.Format("{0:D2}", wc + 1) + FileExt);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Errors from delete or move propagate to WriteLog, so the append does not happen
                // when rotation fails.
                throw;
            }
        }

        /// <summary>
        /// 出力先のファイルが存在するかチェックして格納するフォルダが無い場合は作成する
        /// </summary>
        /// <param name="path">ログファイルの出力先(フルパス)</param>
        private void MakeParentDirectory(string path)
        {
            //親ディレクトリが存在しない場合、親ディレクトリを作成する
            if (!Directory.GetParent(path).Exists)
            {
                // CreateDirectory also creates any missing intermediate folders, so a deep path
                // needs only this one call.
                Directory.CreateDirectory(Directory.GetParent(path).FullName);
            }
        }
        #endregion
    }
}
