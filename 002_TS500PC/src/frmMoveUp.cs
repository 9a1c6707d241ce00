using System;
using System.Drawing;
using System.Windows.Forms;
using TS_500PC.Base;
using TS_500PC.Logic;

namespace TS_500PC
{
    /// <summary>
    /// 繰上げ応答。開始で装置に繰上げ応答を送る。通信が切れたときは DialogResult.No で閉じる(呼び出し元は接続を終える)
    /// </summary>
    public class frmMoveUp : frmWinProcBase
    {
        private CTcpLogic _TcpLogic;
        private Label lblMessage = new Label();
        private Button btnOk = new Button();
        private Button btnCancel = new Button();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="TcpLogic">接続中のTCPロジック</param>
        public frmMoveUp(CTcpLogic TcpLogic)
        {
            _TcpLogic = TcpLogic;
            Text = "繰上げ応答";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 100);
            lblMessage.SetBounds(12, 15, 276, 30);
            lblMessage.Text = "繰上げ応答を開始します。よろしいですか？";
            btnOk.SetBounds(82, 58, 100, 30);
            btnOk.Text = "開始";
            btnOk.Click += btnOk_Click;
            btnCancel.SetBounds(188, 58, 100, 30);
            btnCancel.Text = "キャンセル";
            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblMessage, btnOk, btnCancel });
        }

        /// <summary>
        /// 開始ボタンクリック
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            byte[] ResBytesRecv = new byte[256];
            if (!_TcpLogic.SendRecv(CTcpLogic.CMD_MOVE_UP, new byte[0], ref ResBytesRecv, false))
            {
                ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format("本体装置との通信に失敗しました。（繰上げ応答）({0})", _TcpLogic.ErrorMessage));
                MessageBox.Show(this, "本体装置との通信に失敗しました。", "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.No;
            }
            else if (_TcpLogic.ErrorCode != 0)
            {
                ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, CTcpLogic.ConvCodeToStr(string.Format("繰上げ応答に失敗しました。({0})", _TcpLogic.ErrorMessage), _TcpLogic.ErrorCode, true));
                MessageBox.Show(this, CTcpLogic.ConvCodeToStr("繰上げ応答に失敗しました。", _TcpLogic.ErrorCode, false), "TS-500データ入力ソフト", MessageBoxButtons.OK, CTcpLogic.ConvCodeToIcon(_TcpLogic.ErrorCode));
            }
            else
            {
                ProgramBase.WriteTextLog(LogType.INFO, ProgramBase.LOG_CODE_INFO, 0, "繰上げ応答を開始しました。");
                DialogResult = DialogResult.OK;
            }
        }
    }
}
