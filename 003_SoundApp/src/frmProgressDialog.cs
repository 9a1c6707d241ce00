using System.Drawing;
using System.Windows.Forms;

namespace SoundApp
{
    /// <summary>
    /// 処理中ダイアログ(メッセージ・進捗バー・ボタン)。処理中はボタンがキャンセル(押したときの結果は派生側が決める)、
    /// 終わったら閉じる(OK)になる。
    /// </summary>
    public class frmProgressDialog : Form
    {
        private readonly Label labMessage = new Label();
        private readonly ProgressBar pgbProgress = new ProgressBar();
        protected Button btnCancel = new Button();

        public frmProgressDialog()
        {
            SuspendLayout();
            labMessage.Location = new Point(12, 12);
            labMessage.Size = new Size(260, 24);
            pgbProgress.Location = new Point(12, 42);
            pgbProgress.Size = new Size(260, 20);
            btnCancel.Location = new Point(197, 77);
            btnCancel.Size = new Size(75, 23);
            Controls.Add(labMessage);
            Controls.Add(pgbProgress);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        /// <summary>表示するメッセージ</summary>
        public string Message
        {
            set { labMessage.Text = value; }
        }

        /// <summary>進捗(%)</summary>
        public int Progress
        {
            set { pgbProgress.Value = value; }
        }

        /// <summary>処理中の表示(進捗 0、ボタンはキャンセル)</summary>
        public void SetControlProcessing()
        {
            pgbProgress.Value = 0;
            btnCancel.Text = "キャンセル";
            btnCancel.Enabled = true;
        }

        /// <summary>終了の表示(ボタンは閉じる、結果は OK)</summary>
        public void SetControlFinish()
        {
            btnCancel.Text = "閉じる";
            btnCancel.DialogResult = DialogResult.OK;
            btnCancel.Focus();
        }
    }
}
