/*
 * Startup for the sound editing program. Main installs handlers for unhandled exceptions, checks
 * that the per-user settings can be loaded and saved, initialises the database, reads up to two
 * flags from the command line into the public static fields, prepares folders and removes
 * temporary sound files, loads the security settings, and then runs frmMessageEdit. A failure at
 * an earlier step returns from Main before the form opens. CheckUserConfig deletes a settings file
 * that fails to load, so the next start recreates it from defaults.
 */
using System;
using System.Windows.Forms;
using System.Configuration;

namespace SoundApp
{
    /// <summary>
    /// アプリケーションのメイン エントリ ポイントです。
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Set from the first argument: true only when it is exactly "1", so "0", "yes" or "" all
        /// give false.
        /// </summary>
        public static bool _NewSet = true;
        /// <summary>
        /// Set from the second argument by the same rule; with a single argument it keeps its
        /// default of true. For example, args {"1"} gives true and true, and args {"0","2"} gives
        /// false and false.
        /// </summary>
        public static bool _UseSchedule = true;

        /// <summary>
        /// Static initialiser reading the const below; this works because a const is fixed when
        /// compiled, whatever its position in the class.
        /// </summary>
        private static string _ApplicationTitle = APP_TITLE_TEXT_CLI;


        /// <summary>
        /// アプリケーションのタイトルを出力
        /// </summary>
        private const string APP_TITLE_TEXT_CLI = @"FENTEBEX 音声処理アプリ";

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Exceptions from the startup steps reach the catch at the end of Main. Once
            // Application.Run is going, the CatchException mode sends exceptions on the UI thread
            // to OnGuiUnhandledException instead.
            try
            {
                //ハンドルされないエラー CatchException
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                //Gui
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnGuiUnhandledException);
                //Console
                AppDomain.CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(OnUnhandledException);

                //user.configの設定確認
                if (CheckUserConfig() == false)
                {
                    // By this point CheckUserConfig has logged the error, tried to delete
                    // user.config and shown the restart dialog, so Main exits without opening the
                    // form.
                    return;
                }

                //データベース初期化
                Common.Database.CSqLiteCommandConnectionHelper.Initialise();


                // Position of the current argument; only positions 0 and 1 are read, and any later
                // arguments are ignored.
                int i = 0;
                if ( args.Length == 0 )
                {
                    // With no arguments the program exits here, after the database initialisation
                    // but before any folder or file work.
                    Console.WriteLine("コマンドライン引数はありません。");
                    return;
                }   
                else
                {
                    foreach (string s in args)
                    {
                        switch ( i )
                        {
                            //出力設定
                            case 0:
                                //更新設定
                                if (s == "1")
                                {
                                    _NewSet = true;
                                }
                                else
                                {
                                    _NewSet = false;
                                }

                                break;

                            case 1:
                                //スケジュール設定
                                if (s == "1")
                                {
                                    _UseSchedule = true;
                                }
                                else
                                {
                                    _UseSchedule = false;
                                }

                                break;
                        }

                        i++;
                    }
                }

                //格納先ディレクトリ
                if (TS_500PC.Base.ProgramBase.IsFolderAccessPermissionCheck(TS_500PC.Base.ProgramBase.FileSavePathHistory) == false)
                {
                    // A stored save path that fails the access check is reset to empty rather than
                    // kept.
                    TS_500PC.Base.ProgramBase.FileSavePathHistory = string.Empty;
                }

                //音声フォルダ
                if (System.IO.Directory.Exists(TS_500PC.SoundLogic.CDefines.SoundDirectory) == false)
                {
                    // CreateDirectory also creates any missing parent folders.
                    System.IO.Directory.CreateDirectory(TS_500PC.SoundLogic.CDefines.SoundDirectory);
                }

                string sTempFile = string.Empty;

                //音声ファイル
                {
                    //一時音声ファイル
                    sTempFile = TS_500PC.SoundLogic.CDefines.TempVoiceFile;
                    // An existing temporary voice file is deleted before the form opens.
                    if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(sTempFile))
                    {
                        //音声ファイル削除
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(string.Format(sTempFile));
                    }
                }
                //録音ファイル
                {
                    //一時録音ファイル
                    sTempFile = TS_500PC.SoundLogic.CDefines.TempRecordFile;
                    if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(sTempFile))
                    {
                        //録音ファイル削除
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(string.Format(sTempFile));
                    }
                }

                //基本設定ファイルの読み込み
                TS_500PC.Logic.CSettingLogic CSettingLogic = new TS_500PC.Logic.CSettingLogic();
                // The struct is reset and then filled in place through ref, so the shared static
                // copy holds the values read from the file.
                TS_500PC.Base.ProgramBase._stSecurity.init(ref TS_500PC.Base.ProgramBase._stSecurity);
                if (CSettingLogic.ReadSecurity(ref TS_500PC.Base.ProgramBase._stSecurity) == false)
                {
                    // The reader's ErrorMessage is appended to the text, and the form is not
                    // shown.
                    MessageBox.Show("設定の読み込みに失敗しました。" + CSettingLogic.ErrorMessage, _ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Both calls must come before any window is created, so they sit right before Run.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Blocks until the main form closes.
                Application.Run(new frmMessageEdit());
            }
            catch (Exception ex)
            {
                // Only the message is shown; Main then returns and the program ends.
                SoundApp.SoundLogic.CMessageDialog.ShowMessageDialog(SoundLogic.CMessageDialog.DialogMessage.Exception, ex.Message, "");
            }
        }


        private static void HandleUnhandledException(object o)
        {
            // ExceptionObject is typed as object and need not be an Exception, so any other object
            // is ignored without a dialog.
            Exception ex = o as Exception;
            if (ex != null)
            {
                SoundApp.SoundLogic.CMessageDialog.ShowMessageDialog(SoundLogic.CMessageDialog.DialogMessage.Exception, ex.Message, "");
            }
        }
        
        /// <summary>
        /// ハンドルされない例外をキャッチする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Receives exceptions that no handler caught, including those raised on threads other
            // than the UI thread.
            HandleUnhandledException(e.ExceptionObject);
        }

        /// <summary>
        /// ハンドルされないエラーをキャッチする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void OnGuiUnhandledException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            HandleUnhandledException(e.Exception);
        }

        /// <summary>
        /// user.configの設定確認
        /// </summary>
        private static bool CheckUserConfig()
        {
            // Only the catch below sets this to false.
            bool bRet = true;
            try
            {
                // 設定値を読み書きし、user.configが破損していないか確認する
                foreach (SettingsProperty item in SoundApp.Properties.Settings.Default.Properties)
                {
                    // Reading and writing back each property forces user.config to load, and Save
                    // writes it, so an unreadable or corrupt file throws here.
                    SoundApp.Properties.Settings.Default[item.Name] = SoundApp.Properties.Settings.Default[item.Name];
                }
                SoundApp.Properties.Settings.Default.Save();
            }
            catch (System.Exception ex)
            {
                TS_500PC.Base.ProgramBase.WriteTextLog(TS_500PC.Base.LogType.ERROR, (int)TS_500PC.Base.ProgramBase.ErrorCode.ConfigFileCouldNotBeAccessed, 0, "user.configのアクセスに失敗しました。" + ex.Message);
                bRet = false;

                string CorruptedConfigFilePath;
                try
                {
                    // Opening the configuration can itself throw on a corrupt file, so the catch
                    // takes the path from the exception's Filename.
                    CorruptedConfigFilePath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                }
                catch (ConfigurationErrorsException ex_o)
                {
                    TS_500PC.Base.ProgramBase.WriteTextLog(TS_500PC.Base.LogType.ERROR, (int)TS_500PC.Base.ProgramBase.ErrorCode.ConfigFileCouldNotBeAccessed, 0, "user.configのパス取得に失敗しました。" + ex_o.Message);
                    CorruptedConfigFilePath = ex_o.Filename;
                }
                try
                {
                    // Clears the read-only attribute on the containing folder before the delete.
                    TS_500PC.Share.Utility.RemoveReadonlyAttribute(System.IO.Path.GetDirectoryName(CorruptedConfigFilePath));
                    // With the file gone, the next start falls back to the DefaultSettingValue of
                    // each setting.
                    System.IO.File.Delete(CorruptedConfigFilePath);
                    //ユーザ設定ファイル破損と再起動要求を表示
                    SoundApp.SoundLogic.CMessageDialog.ShowMessageDialog(SoundLogic.CMessageDialog.DialogMessage.RebootDueToConfigCorruption, "", "");
                }
                catch (System.Exception ex2)
                {
                    //ユーザ設定ファイル削除失敗と再起動要求を表示
                    SoundApp.SoundLogic.CMessageDialog.ShowMessageDialog(SoundLogic.CMessageDialog.DialogMessage.RebootDueToConfigCorruption, ex2.Message, "");
                }
            }
            // False makes Main return without initialising anything further.
            return bRet;
        }

    }
}
