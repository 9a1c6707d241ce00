using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SoundApp.Control;
using SoundApp.SoundLogic;
using TS_500PC.SoundLogic;

namespace TS_500PC.Control
{
    /// <summary>再生ボタンが押されたときのイベント引数(Continue = false で再生を取りやめる)</summary>
    public class PlayEventArgs : EventArgs
    {
        public bool Continue { get; set; } = true;
    }

    /// <summary>
    /// 音声再生コントロール。再生/停止ボタン、時間(再生位置 / 長さ)、再生位置のタイムバー、レベルを表示する。
    /// 再生する音声は PlayMode で決まる: SOUND・EDIT・PM_LOCAL は WaveFile(ヘッダ付き。MessageChannel を設定すると
    /// そのチャンネルの音声ファイル)、APPEND は WaveFile の生データ、MODE_ALL・MODE_RANGE は PlayClick の後の
    /// 一時ファイル(CDefines.TempVoiceFile)の生データ。生データの形式は FormatId・ChannelNum・Frequency・BitPerSample。
    /// </summary>
    public class CSoundPlayCmp : UserControl
    {
        public enum PLAY_MODE
        {
            SOUND,
            EDIT,
            APPEND,
            PM_LOCAL,
            MODE_ALL,
            MODE_RANGE,
        }

        public enum IMPORT_CHECK_RESULT
        {
            IMPORT_CHECK_RESULT_OK,
            IMPORT_CHECK_RESULT_FMT_ERR,
            IMPORT_CHECK_RESULT_LEN_ERR,
        }

        private readonly Button btnPlay = new Button();
        private readonly Label labPlayTitle = new Label();
        private readonly Label labTime = new Label();
        private readonly TrackBar tbrTime = new TrackBar();
        private readonly CSoundLevelCmp slcLevel = new CSoundLevelCmp();
        private readonly Timer timPlay = new Timer();
        private readonly CSoundPlay Player = new CSoundPlay();
        private int _MessageChannel;
        private bool _Playing;

        public CSoundPlayCmp()
        {
            SuspendLayout();
            btnPlay.Location = new Point(10, 10);
            btnPlay.Size = new Size(40, 40);
            btnPlay.FlatStyle = FlatStyle.Flat;
            btnPlay.FlatAppearance.BorderSize = 0;
            btnPlay.BackgroundImageLayout = ImageLayout.None;
            btnPlay.Click += btnPlay_Click;
            labPlayTitle.Location = new Point(17, 54);
            labPlayTitle.AutoSize = true;
            labTime.Location = new Point(60, 12);
            labTime.AutoSize = true;
            labTime.Font = new Font("ＭＳ ゴシック", 11.25F);
            slcLevel.Location = new Point(60, 34);
            slcLevel.Size = new Size(270, 20);
            tbrTime.Location = new Point(60, 62);
            tbrTime.Size = new Size(270, 25);
            tbrTime.AutoSize = false;
            tbrTime.TickStyle = TickStyle.None;
            tbrTime.SmallChange = 100;
            tbrTime.LargeChange = 500;
            tbrTime.ValueChanged += tbrTime_ValueChanged;
            timPlay.Interval = CDefines.SoundStatusCheckInterval;
            timPlay.Tick += timPlay_Tick;
            Controls.AddRange(new System.Windows.Forms.Control[] { btnPlay, labPlayTitle, labTime, slcLevel, tbrTime });
            BorderStyle = BorderStyle.FixedSingle;
            ResumeLayout(false);
            PlayButtonEnable = true;
            ShowStopped();
        }

        public CWaveHeader.BitPerSample BitPerSample { get; set; }
        public CWaveHeader.ChannelNum ChannelNum { get; set; }
        public CWaveHeader.FormatId FormatId { get; set; }
        public CWaveHeader.Frequency Frequency { get; set; }
        public PLAY_MODE PlayMode { get; set; }

        /// <summary>再生する音声ファイル</summary>
        public string WaveFile { get; set; }
        /// <summary>再生する音声の形式とデータ長</summary>
        public CDefines.FORMAT_INFO FormatInfo { get; private set; }
        /// <summary>音声ファイルの情報を読めたか</summary>
        public bool SetDataResult { get; private set; }
        public string ErrorMessage { get; private set; } = "";

        /// <summary>再生中か</summary>
        public bool Playing
        {
            get { return _Playing; }
        }

        /// <summary>再生ボタンを押せるか</summary>
        public bool PlayButtonEnable
        {
            get { return btnPlay.Enabled; }
            set
            {
                btnPlay.Enabled = value;
                btnPlay.BackgroundImage = value ? SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_再生 : SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_再生不可;
            }
        }

        /// <summary>再生するメッセージチャンネル。設定するとそのチャンネルの音声ファイルの情報を読む。</summary>
        public int MessageChannel
        {
            get { return _MessageChannel; }
            set
            {
                _MessageChannel = value;
                WaveFile = CDefines.SoundDirectory + new CChannelLogic().GetWaveFile(value);
                SetFileInfo();
            }
        }

        public event EventHandler<PlayEventArgs> PlayClick;
        public event EventHandler<EventArgs> SoundStop;

        /// <summary>WaveFile のヘッダ(WAV・独自形式)から形式とデータ長を読む</summary>
        public void SetFileInfo()
        {
            CDefines.FORMAT_INFO info = new CDefines.FORMAT_INFO();
            SetDataResult = CSoundFileRead.ReadFileHeader(WaveFile, ref info);
            ErrorMessage = SetDataResult ? "" : "音声ファイルを読み込めません。\r\n" + WaveFile;
            FormatInfo = info;
            TimeBarReset(SetDataResult);
        }

        /// <summary>WaveFile を生データ(ヘッダ無し、このコントロールの形式)として形式とデータ長を決める</summary>
        public void SetTempFileInfo()
        {
            SetDataResult = File.Exists(WaveFile);
            ErrorMessage = SetDataResult ? "" : "音声ファイルがありません。\r\n" + WaveFile;
            FormatInfo = new CDefines.FORMAT_INFO
            {
                FormatId = FormatId, ChannelNum = ChannelNum, Frequency = Frequency, BitPerSample = BitPerSample,
                SoundDataLength = SetDataResult ? (uint)new FileInfo(WaveFile).Length : 0,
            };
            TimeBarReset(SetDataResult);
        }

        /// <summary>
        /// 取り込む WAV ファイル(WaveFile)を調べる。読めない形式と、このコントロールの形式と違う μ-law は形式エラー、
        /// データが無いかこのコントロールの形式にしてお知らせの最大長を超えるものは長さエラー。
        /// </summary>
        public IMPORT_CHECK_RESULT SetImportFileInfo()
        {
            SetFileInfo();
            CDefines.FORMAT_INFO info = FormatInfo;
            if (!SetDataResult || (info.FormatId == CWaveHeader.FormatId.MU_LAW
                && (info.Frequency != Frequency || info.ChannelNum != ChannelNum || info.BitPerSample != BitPerSample)))
            {
                return IMPORT_CHECK_RESULT.IMPORT_CHECK_RESULT_FMT_ERR;
            }
            long length = (long)info.SoundDataLength * (int)Frequency * (int)ChannelNum * (int)BitPerSample
                / ((int)info.Frequency * (int)info.ChannelNum * (int)info.BitPerSample);
            if (info.SoundDataLength == 0 || length > CDefines.MessageMaxLength)
            {
                return IMPORT_CHECK_RESULT.IMPORT_CHECK_RESULT_LEN_ERR;
            }
            return IMPORT_CHECK_RESULT.IMPORT_CHECK_RESULT_OK;
        }

        /// <summary>タイムバーを先頭に戻し、長さを表示する(enable: タイムバーを動かせるか)</summary>
        public void TimeBarReset(bool enable)
        {
            CDefines.FORMAT_INFO info = FormatInfo;
            long bytesPerSec = (long)info.Frequency * (int)info.ChannelNum * (int)info.BitPerSample / 8;
            tbrTime.Value = 0;
            tbrTime.Maximum = bytesPerSec == 0 ? 0 : (int)(info.SoundDataLength * 1000L / bytesPerSec);
            tbrTime.Enabled = enable;
            ShowTime(0);
        }

        private void ShowTime(int time)
        {
            labTime.Text = CCommonLogic.GetSoundTimeStamp(time) + " /" + CCommonLogic.GetSoundTimeStamp(tbrTime.Maximum);
        }

        private void tbrTime_ValueChanged(object sender, EventArgs e)
        {
            ShowTime(tbrTime.Value);
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (_Playing)
            {
                StopPlaying();
                return;
            }
            PlayEventArgs args = new PlayEventArgs();
            PlayClick?.Invoke(this, args);
            if (!args.Continue)
            {
                return;
            }
            if (PlayMode == PLAY_MODE.MODE_ALL || PlayMode == PLAY_MODE.MODE_RANGE)
            {
                WaveFile = CDefines.TempVoiceFile;
                SetTempFileInfo();
            }
            int start = tbrTime.Value;
            bool raw = PlayMode == PLAY_MODE.APPEND || PlayMode == PLAY_MODE.MODE_ALL || PlayMode == PLAY_MODE.MODE_RANGE;
            Player.FormatInfo = FormatInfo;
            if (!(raw ? Player.SetData() : Player.SetData(WaveFile)))
            {
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.SoundDataSetError, Player.ErrorMessage, ParentForm?.Text ?? "");
                SoundStop?.Invoke(this, EventArgs.Empty);
                return;
            }
            Player.StartTime = start;
            Player.Play();
            _Playing = true;
            btnPlay.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_停止;
            labPlayTitle.Text = "停止";
            tbrTime.Enabled = false;
            timPlay.Start();
        }

        private void timPlay_Tick(object sender, EventArgs e)
        {
            if (Player.Playing)
            {
                tbrTime.Value = Math.Min(Player.PlayTime, tbrTime.Maximum);
                slcLevel.Value = Player.Level;
                return;
            }
            StopPlaying();
        }

        /// <summary>再生を止める(再生中だったら SoundStop を起こす)</summary>
        public void StopPlaying()
        {
            timPlay.Stop();
            Player.Close();
            bool wasPlaying = _Playing;
            _Playing = false;
            ShowStopped();
            if (wasPlaying)
            {
                SoundStop?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ShowStopped()
        {
            PlayButtonEnable = btnPlay.Enabled;
            labPlayTitle.Text = "再生";
            slcLevel.Value = 0;
            tbrTime.Value = 0;
            tbrTime.Enabled = SetDataResult;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timPlay.Dispose();
                Player.Close();
            }
            base.Dispose(disposing);
        }
    }
}
