using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TS_500PC
{
    /// <summary>
    /// 処理中メッセージ。_BackGroundAction があれば表示後に別スレッドで実行し、終われば閉じる。
    /// </summary>
    public class frmProcessingMessage : Form
    {
        private readonly Label lblMessage = new Label();

        public Action _BackGroundAction;

        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public frmProcessingMessage()
        {
            Text = Base.ProgramBase.APP_TITLE;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 80);
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblMessage);
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_BackGroundAction != null)
            {
                await Task.Run(_BackGroundAction);
                Close();
            }
        }
    }
}
