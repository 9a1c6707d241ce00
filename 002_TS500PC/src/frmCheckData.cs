using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TS_500PC.Base;

namespace TS_500PC
{
    /// <summary>
    /// データ確認。注意・警告の一覧を見せ、続行(OK)かキャンセルかを返す
    /// </summary>
    public class frmCheckData : frmWinProcBase
    {
        private ListView lvwMessage = new ListView();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Mode">読込み/書込みの別(題名に出す)</param>
        /// <param name="Messages">一覧に並べる行</param>
        public frmCheckData(FileOperatMode Mode, List<stErrorMes> Messages)
        {
            bool Write = Mode == FileOperatMode.MachineWrite || Mode == FileOperatMode.UsbWrite;
            Text = Write ? "書込みデータ確認" : "読込みデータ確認";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(500, 280);

            Label lblMessage = new Label();
            lblMessage.SetBounds(12, 12, 476, 20);
            lblMessage.Text = "以下の内容を確認してください。続行しますか？";
            lvwMessage.SetBounds(12, 36, 476, 190);
            lvwMessage.View = View.Details;
            lvwMessage.FullRowSelect = true;
            lvwMessage.Columns.Add("種別", 60);
            lvwMessage.Columns.Add("内容", 400);
            foreach (stErrorMes Mes in Messages)
            {
                lvwMessage.Items.Add(new ListViewItem(new[] { Mes.Type, Mes.ErrorMes }));
            }
            Button btnOk = new Button();
            btnOk.SetBounds(282, 238, 100, 30);
            btnOk.Text = "続行";
            btnOk.DialogResult = DialogResult.OK;
            Button btnCancel = new Button();
            btnCancel.SetBounds(388, 238, 100, 30);
            btnCancel.Text = "キャンセル";
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblMessage, lvwMessage, btnOk, btnCancel });
        }
    }
}
