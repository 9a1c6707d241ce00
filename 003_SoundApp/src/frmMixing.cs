/*
 * Mixing screen built on the shared sound base form; it marks its own menu button and shows only a
 * label.
 */
using System.Windows.Forms;
using SoundApp.Control;

namespace SoundApp
{
    /// <summary>
    /// 音声ミキシング画面
    /// </summary>
    public partial class frmMixing : frmSoundBase
    {
        /// <summary>
        /// 音声ミキシング画面
        /// </summary>
        public frmMixing()
        {
            InitializeComponent();

            //メニューボタンの設定
            SoundMenu.SelectedButton = CSoundMenu.SoundFunc.Func_Mixing;
        }
    }
}
