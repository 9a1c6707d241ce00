using System;
using System.Windows.Forms;
using TS_500PC.Base;
using TS_500PC.Logic;

namespace TS_500PC
{
    internal static class Program
    {
        /// <summary>
        /// データ入力ソフトの起動: データベースを用意し、設定を ProgramBase に読み込んで、メインメニューを開く。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!Start())
            {
                MessageBox.Show("設定読み込みに失敗しました。", ProgramBase.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.Run(new frmMainMenu(ProgramBase._stLocalData.LoginStatus));
        }

        /// <summary>データベース作成と設定の読み込み。設定変更はトレイ常駐プログラムへ IPC で知らせる。</summary>
        internal static bool Start()
        {
            Common.Database.CSqLiteCommandConnectionHelper.Initialise();

            CSettingLogic logic = new CSettingLogic();
            ProgramBase._stSecurity.init(ref ProgramBase._stSecurity);
            if (!logic.ReadInitSelect(ref ProgramBase._stInitSelect)
                || !logic.ReadSecurity(ref ProgramBase._stSecurity)
                || !logic.ReadSetting(ref ProgramBase._stSetting)
                || !logic.ReadBSetting(ref ProgramBase._stBSetting))
            {
                ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format("設定読み込みに失敗しました。({0})", logic.ErrorMessage));
                return false;
            }

            ProgramBase._IpcCli = new CIpcClient();
            return true;
        }
    }
}
