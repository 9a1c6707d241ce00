using System.Drawing;
using System.Windows.Forms;

namespace TS_500PC
{
    /// <summary>ウィザード画面の遷移先</summary>
    public enum TabForm
    {
        MAIN_MENU,
        FILE,
        SCHEDULE_EDIT,
        LINE_SETTING,
    }

    /// <summary>
    /// ウィザード画面の基底クラス。上部にタイトル画像(picWizardTitle)と手順表示(wmcWizard)を持ち、
    /// 閉じた後に呼び出し元が読む次画面(NextForm)を保持する。
    /// </summary>
    public class frmWizardBase : frmWinProcBase
    {
        protected PictureBox picWizardTitle = new PictureBox();
        protected Label wmcWizard = new Label();

        private int _WizardNum;
        private int _WizardPosition;

        /// <summary>閉じた後に表示する画面(既定はメインメニュー)</summary>
        public TabForm NextForm { get; set; } = TabForm.MAIN_MENU;

        public frmWizardBase()
        {
            picWizardTitle.Location = new Point(0, 0);
            picWizardTitle.Size = new Size(770, 40);
            picWizardTitle.SizeMode = PictureBoxSizeMode.StretchImage;
            wmcWizard.Location = new Point(0, 40);
            wmcWizard.Size = new Size(770, 20);
            wmcWizard.TextAlign = ContentAlignment.MiddleRight;
            Controls.Add(picWizardTitle);
            Controls.Add(wmcWizard);
        }

        /// <summary>
        /// 画面の大きさは派生画面が決まった値で設定するので、部品はフォントで拡大(AutoScaleMode.Font)しない
        /// (Mono の既定フォントは設計時の 6x12 より大きく、拡大した部品が画面からはみ出す)。
        /// </summary>
        protected override bool ScaleChildren => false;

        /// <summary>ウィザードの手順数</summary>
        public int WizardNum
        {
            set { _WizardNum = value; ShowStep(); }
        }

        /// <summary>この画面の手順番号</summary>
        public int WizardPosition
        {
            set { _WizardPosition = value; ShowStep(); }
        }

        /// <summary>タイトル画像と手順表示の表示・非表示</summary>
        public bool WizardVisible
        {
            set { picWizardTitle.Visible = value; wmcWizard.Visible = value; }
        }

        public Image WizardTitleImage
        {
            set { picWizardTitle.Image = value; }
        }

        private void ShowStep()
        {
            wmcWizard.Text = string.Format("{0} / {1}", _WizardPosition, _WizardNum);
        }
    }
}
