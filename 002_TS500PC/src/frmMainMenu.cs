using System;
using System.Drawing;
using System.Windows.Forms;
using TS_500PC.Base;

namespace TS_500PC
{
    /// <summary>
    /// メインメニュー: データ入力ソフトの各画面を開く。
    /// </summary>
    public class frmMainMenu : frmWinProcBase
    {
        private readonly bool _LoginMode;
        private readonly FlowLayoutPanel pnlMenu = new FlowLayoutPanel();

        public frmMainMenu(bool LoginMode)
        {
            _LoginMode = LoginMode;
            Text = ProgramBase.APP_TITLE;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(240, 300);
            pnlMenu.Dock = DockStyle.Fill;
            pnlMenu.FlowDirection = FlowDirection.TopDown;
            pnlMenu.Padding = new Padding(20, 10, 20, 10);
            Controls.Add(pnlMenu);

            AddButton("btnFile", "データ書込み", (s, e) => ShowDialogOf(new frmFile()));
            AddButton("btnDataRead", "データ読込", (s, e) => ShowDialogOf(new frmExportImport(FileOperatMode.FileRead)));
            AddButton("btnTimerSet", "応答/タイマー", (s, e) => ShowDialogOf(new frmTimerSet()));
            AddButton("btnSelectMachine", "接続先装置", (s, e) => ShowDialogOf(new frmSelectMachine()));
            AddButton("btnSystemInfo", "バージョン情報", (s, e) => ShowDialogOf(new frmSystemInfo(_LoginMode)));
            AddButton("btnMessageEdit", "メッセージ編集", btnMessageEdit_Click);
        }

        private void AddButton(string name, string text, EventHandler click)
        {
            Button button = new Button { Name = name, Text = text, Size = new Size(200, 36), Margin = new Padding(0, 4, 0, 4) };
            button.Click += click;
            pnlMenu.Controls.Add(button);
        }

        private void ShowDialogOf(Form form)
        {
            using (form)
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>メッセージ編集(SoundApp)を起動し、終了を待つ。</summary>
        private void btnMessageEdit_Click(object sender, EventArgs e)
        {
            int exitCode = 0;
            this.Hide();
            ProgramBase.ExecuteOtherApplication(ref exitCode, true, "メッセージ編集", ProgramBase.MakeFullPath(ProgramBase.APP_NAME_SOUND),
                ProgramBase.MakeUserLoginArguments(ProgramBase._stInitSelect.NewSet, ProgramBase._stInitSelect.ScheduleUse));
            this.Show();
        }
    }
}
