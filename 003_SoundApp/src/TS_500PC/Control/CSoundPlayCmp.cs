using System;
using System.Drawing;
using System.Windows.Forms;
using TS_500PC.SoundLogic;

namespace TS_500PC.Control
{
    /// <summary>再生ボタンが押されたときのイベント引数(Continue = false で再生を取りやめる)</summary>
    public class PlayEventArgs : EventArgs
    {
        public bool Continue { get; set; } = true;
    }

    /// <summary>
    /// 音声再生コントロール。ここにあるのは割付削除画面が使う部分だけで、選んだチャンネルの音声の長さを表示する。
    /// 再生・停止・タイムバー・レベル表示はまだ無い(音声取込・録音・結合と同じ課題で加える)。
    /// </summary>
    public class CSoundPlayCmp : UserControl
    {
        public enum PLAY_MODE
        {
            SOUND,
        }

        private readonly Label labTime = new Label();
        private int _MessageChannel;

        public CSoundPlayCmp()
        {
            labTime.Location = new Point(10, 10);
            labTime.AutoSize = true;
            Controls.Add(labTime);
            BorderStyle = BorderStyle.FixedSingle;
        }

        public CWaveHeader.BitPerSample BitPerSample { get; set; }
        public CWaveHeader.ChannelNum ChannelNum { get; set; }
        public CWaveHeader.FormatId FormatId { get; set; }
        public CWaveHeader.Frequency Freaquency { get; set; }
        public PLAY_MODE PlayMode { get; set; }
        public bool PlayButtonEnable { get; set; }

        /// <summary>再生中か(再生はまだ無いので常に false)</summary>
        public bool Playing
        {
            get { return false; }
        }

        /// <summary>再生するメッセージチャンネル。設定するとそのチャンネルの音声ファイルの長さを表示する。</summary>
        public int MessageChannel
        {
            get { return _MessageChannel; }
            set
            {
                _MessageChannel = value;
                CDefines.FORMAT_INFO info = new CDefines.FORMAT_INFO();
                string file = CDefines.SoundDirectory + new CChannelLogic().GetWaveFile(value);
                if (CSoundFileRead.ReadFileHeader(file, ref info))
                {
                    int bytesPerSec = (int)info.Frequency * (int)info.ChannelNum * (int)info.BitPerSample / 8;
                    labTime.Text = TimeSpan.FromSeconds(info.SoundDataLength / bytesPerSec).ToString(@"mm\:ss");
                }
                else
                {
                    labTime.Text = "--:--";
                }
            }
        }

        public event EventHandler<PlayEventArgs> PlayClick;
        public event EventHandler<EventArgs> SoundStop;

        /// <summary>再生を止める</summary>
        public void StopPlaying()
        {
        }
    }
}
