using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace TS_500PC_MAG
{
    internal static class Program
    {
        private const string APP_TITLE_TEXT_CLI = "FENTEBEX TS-500 MAG";
        private readonly static string _ApplicationTitle = APP_TITLE_TEXT_CLI;

		static Mutex _mutex;
		static FileStream _lockFile;

        [STAThread]
        private static void Main()
        {
			// ミューテックスの作成を試みる
			try
			{
				// The named mutex is shared by every process on the session and is used to stop
				// this helper from running twice.
				_mutex = new Mutex(false, "TS-500 MAG");
			}
			catch (UnauthorizedAccessException ex)
			{
				// Thrown when the mutex already exists but was created under another account
				// without access for this one.
				System.Console.WriteLine(ex.Message + "\n別のユーザーで実行されている可能性があります。");
				return;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return;
			}

			// ミューテックスの所有権を要求する
			// Mono's named mutexes do not reach other processes, so a lock on a file in the temp
			// folder is taken as well.
			if (!_mutex.WaitOne(0, false) || !LockInstanceFile())
			{
				// 多重起動で起動できない
				MessageBox.Show("既に起動しています。", _ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

            // 起動
            Application.EnableVisualStyles();
            // Must run before any window is created, so it comes before the form is constructed.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }

        /// <summary>Takes the lock that a running helper holds until it exits.</summary>
        private static bool LockInstanceFile()
        {
            try
            {
                _lockFile = new FileStream(Path.Combine(Path.GetTempPath(), "TS-500 MAG.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                _lockFile.Lock(0, 1);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
