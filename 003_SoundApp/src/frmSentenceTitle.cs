using System;
using System.Drawing;
using System.Windows.Forms;
using TS_500PC.SoundLogic;

namespace SoundApp
{
    /// <summary>
    /// 文章保存で文章に付けるタイトルの入力(CDefines.SentenceTitleLength 文字まで)。保存で DialogResult.OK。
    /// </summary>
    public class frmSentenceTitle : Form
    {
        private readonly TextBox textTitle = new TextBox();
        private readonly Button btnSave = new Button();
        private readonly Button btnCancel = new Button();

        /// <summary>入力したタイトル</summary>
        public string SentenceTitle
        {
            get { return textTitle.Text; }
        }

        public frmSentenceTitle()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(294, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "文章保存";

            Label labTitle = new Label { Text = "タイトル：", AutoSize = true, Location = new Point(14, 19) };
            textTitle.Location = new Point(80, 16);
            textTitle.Size = new Size(200, 19);
            textTitle.MaxLength = CDefines.SentenceTitleLength;
            // タイトルが空白だけのあいだは保存できない
            textTitle.TextChanged += (s, e) => btnSave.Enabled = textTitle.Text.Trim(' ', '　').Length > 0;

            btnSave.Text = "保存";
            btnSave.Location = new Point(108, 55);
            btnSave.Size = new Size(75, 23);
            btnSave.Enabled = false;
            btnSave.DialogResult = DialogResult.OK;
            btnCancel.Text = "キャンセル";
            btnCancel.Location = new Point(200, 55);
            btnCancel.Size = new Size(75, 23);
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new System.Windows.Forms.Control[] { labTitle, textTitle, btnSave, btnCancel });
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
