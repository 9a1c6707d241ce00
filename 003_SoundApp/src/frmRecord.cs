/*
 * Records, monitors and plays back the sound stored for the selected channel. The record, monitor
 * and play buttons start CSoundRecord or CSoundPlay, switch the button set through a SetControl*
 * method, and start timSound. Each tick shows time and level while anything is running. Once
 * nothing is running, the tick handles a length overrun or an error, saves the recording to the
 * channel's wave file and updates the channel list, then restores the controls. SetChannelInfo
 * reloads the player and trackbar from the selected channel after every selection change and save.
 * Channel selection stays disabled while sound is active, so the channel a recording is saved to
 * cannot change.
 */
using SoundApp.Control;
using SoundApp.SoundLogic;
using System;
using System.Windows.Forms;
using TS_500PC.SoundLogic;

namespace SoundApp
{
    public class frmRecord : frmSoundBase
    {
        /// <summary>
        /// Player for the selected channel's wave file; SetChannelInfo loads it, and
        /// tbrTime_ValueChanged sets where playback starts.
        /// </summary>
        private CSoundPlay Player;
        /// <summary>
        /// Single recorder shared by monitoring and recording; Stop with a path saves the take,
        /// Stop with null discards it.
        /// </summary>
        private CSoundRecord Recorder;
        private System.ComponentModel.IContainer components;
        private Button btnRecord;
        private Button btnPlay;
        private Button btnVolumeCtrl;
        private Timer timSound;
        private CSoundLevelCmp slcLeve;
        private Button btnMonitor;
        private TrackBar tbrTime;
        private Label labTotalTime;
        private Label labPlayTime;
        private Label labTotalTimeTitle;
        private Label labPlayTimeTitle;
        private GroupBox grpTime;
        private Label labMonitorTitle;
        private Label labRecordTitle;
        private Label labPlayTitle;
        private Label labChannel;

        public frmRecord()
        {
            InitializeComponent();
            SoundMenu.SelectedButton = CSoundMenu.SoundFunc.Func_Record;
            //規定値は21（※サポートページ和訳［5.2_TS500&TS-770_proのRIFFファイル（440）.pdf］参照）
            this.Format = CWaveHeader.FormatFlag.Format_WaveFormatPCM | CWaveHeader.FormatFlag.Format_SamplingRate_8kHz | CWaveHeader.FormatFlag.Format_Bit_16Bit;
            this.Player = new CSoundPlay();
            // Format must be assigned before this line, because the recorder is built with these
            // header flags for a mono stream; the same Format value is later written to the
            // channel list on every save.
            this.Recorder = new CSoundRecord(this.Format, CWaveHeader.ChannelNum.MONORAL);
            this.labPlayTime.Text = "  00:00";
            this.labTotalTime.Text = "  00:00";
            this.slcLeve.Value = 0;
            // All three grids share one handler pair, so whichever grid is visible keeps the
            // channel label and player in step with the selection.
            this.dgvChannel.CellValueChanged += new DataGridViewCellEventHandler(dgvChannel_CellValueChanged);
            this.dgvChannelTab1.CellValueChanged += new DataGridViewCellEventHandler(dgvChannel_CellValueChanged);
            this.dgvChannelTab2.CellValueChanged += new DataGridViewCellEventHandler(dgvChannel_CellValueChanged);
            this.dgvChannel.SelectionChanged += new EventHandler(dgvChannel_SelectionChanged);
            this.dgvChannelTab1.SelectionChanged += new EventHandler(dgvChannel_SelectionChanged);
            this.dgvChannelTab2.SelectionChanged += new EventHandler(dgvChannel_SelectionChanged);
            this.tabChannelList.SelectedIndexChanged += new EventHandler(tabChannelList_SelectedIndexChanged);
        }

        private void frmRecord_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Playback is stopped and its file closed before the form goes away.
            if (this.Player.Playing)
            {
                this.Player.Stop();
                this.Player.Close();
            }
            if (this.Recorder.Recording)
            {
                // An active recording with time on it goes through the normal record-button path,
                // so it is saved to the selected channel before closing.
                this.btnRecord_Click(sender, e);
            }
            // A recording that has no time yet is not saved by the record button; it is
            // discarded like a monitor, so the input device is closed either way.
            if (this.Recorder.Recording || this.Recorder.Monitoring)
            {
                this.Recorder.Stop(null, 0);
            }
        }

        private void dgvChannel_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits in column 2 of a data row refresh the label; RowIndex is -1 for the
            // header row.
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                base.ShowChannelLabel(labChannel);
            }
        }

        private void dgvChannel_SelectionChanged(object sender, EventArgs e)
        {
            base.ShowChannelLabel(labChannel);
            // Changing the channel reloads the player, so play, total time and trackbar limits
            // match the new channel.
            this.SetChannelInfo();
        }

        private void tabChannelList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (base.ChannelListTabVisible)
            {
                if (tabChannelList.SelectedIndex == 0)
                {
                    // Selecting the first row of the newly shown tab's grid gives the channel
                    // label and player a defined channel.
                    dgvChannelTab1.Rows[0].Selected = true;
                }
                else
                {
                    dgvChannelTab2.Rows[0].Selected = true;
                }
                base.ShowChannelLabel(labChannel);
                this.SetChannelInfo();
            }
        }

        private void tbrTime_ValueChanged(object sender, EventArgs e)
        {
            // Runs only when idle, so the trackbar acts as a seek control. The timer writes
            // tbrTime.Value during playback and SetChannelInfo resets it to 0; the guard stops the
            // timer's updates from moving StartTime, while the reset to 0 rewinds it.
            if (!this.Player.Playing && !this.Recorder.Recording && !this.Recorder.Monitoring)
            {
                this.labPlayTime.Text = CCommonLogic.GetSoundTimeStamp(tbrTime.Value);
                this.Player.StartTime = tbrTime.Value;
            }
        }

        private void btnRecord_Click(object sender, EventArgs e)
        {
            // The button is disabled for the whole handler, which can block on dialogs, and is
            // re-enabled at the end in every branch.
            this.btnRecord.Enabled = false;
            if (!this.Recorder.Recording)
            {
                // Recording starts only after the user confirms overwriting the selected channel.
                if (ShowDialogChannelOverwrite() == DialogResult.Yes)
                {
                    SetControlRecording();
                    // Zeroing the trackbar while controls are already locked rewinds the player
                    // start position through tbrTime_ValueChanged.
                    tbrTime.Value = 0;
                    if (!this.Recorder.Record())
                    {
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Record_SoundRecordError, this.Recorder.ErrorMessage, this.Text);
                        // On a failed start the recorder is stopped without a path, so nothing is
                        // saved, and the controls and player return to the idle state.
                        this.Recorder.Stop(null, 0);
                        this.SetControlActive();
                        this.SetChannelInfo();
                    }
                    else
                    {
                        this.timSound.Start();
                    }
                }
            }
            else if (this.Recorder.RecordTime > 0)
            {
                // Saves the take to the channel's wave file under the sound directory, tagged with
                // the channel id. The timer is left running, and its next tick sees no activity
                // and restores the controls.
                if (!this.Recorder.Stop(CDefines.SoundDirectory + ChLogic.GetWaveFile(this.SelectedChannelId), this.SelectedChannelId))
                {
                    CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Record_RecordStopError, this.Recorder.ErrorMessage, this.Text);
                }
                else
                {
                    // Writes the recorded length and the Format flags into the channel list; the
                    // other arguments are fixed values.
                    ChLogic.UpdateChannelList(this.SelectedChannelId, this.Recorder.RecordLength,0, 1, (int)this.Format, 0);
                    this.UpdateMessageTbl();
                    this.ShowListView();
                    base.Refresh();
                    this.SetChannelInfo();
                }
            }
            this.btnRecord.Enabled = true;
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (!this.Player.Playing)
            {
                this.btnPlay.Enabled = false;
                this.SetControlPlaying();
                // If Play fails, the timer is still started; its first tick then finds nothing
                // active and falls through to the reset branch, which restores the controls.
                if (!this.Player.Play())
                {
                    CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.SoundPlayError, this.Player.ErrorMessage, this.Text);
                }
                // The total time label switches from the recorded length to the loaded file's
                // length while playing.
                this.labTotalTime.Text = CCommonLogic.GetSoundTimeStamp(this.Player.TotalTime);
                this.timSound.Start();
                this.btnPlay.Enabled = true;
            }
            else
            {
                // Only stops playback; the timer's next tick closes the player and restores the
                // controls.
                this.Player.Stop();
            }
        }

        /// <summary>
        /// モニターボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMonitor_Click(object sender, EventArgs e)
        {
            if (!this.Recorder.Monitoring)
            {
                this.btnMonitor.Enabled = false;
                this.SetControlMonitoring();
                // While monitoring, btnMonitor stays enabled and acts as the stop button, and
                // btnRecord stays enabled.
                if (!this.Recorder.Monitor())
                {
                    CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Record_RecordMonitorError, this.Recorder.ErrorMessage, this.Text);
                    this.Recorder.Stop(null, 0);
                    this.SetControlActive();
                    this.SetChannelInfo();
                }
                else
                {
                    this.timSound.Start();
                }
                this.btnMonitor.Enabled = true;
            }
            else
            {
                // Discards the monitored input; the following tick takes the idle branch and
                // resets the UI.
                this.Recorder.Stop(null, 0);
            }
        }

        private void btnVolumeCtrl_Click(object sender, EventArgs e)
        {
            // Opens the Windows Sound control panel on its Recording tab.
            System.Diagnostics.Process.Start("control.exe", "mmsys.cpl,,1");
        }

        private void timSound_Tick(object sender, EventArgs e)
        {
            // The branch order matters. Active playback or capture only refreshes the display. The
            // later branches run only after the recorder has stopped by itself, either from the
            // length limit or an error. The final branch handles any other stop, such as a play or
            // monitor stop or the end of playback.
            if (this.Player.Playing)
            {
                this.labPlayTime.Text = CCommonLogic.GetSoundTimeStamp(this.Player.PlayTime);
                this.slcLeve.Value = this.Player.Level;
                // Moves the trackbar with playback; tbrTime_ValueChanged ignores this because
                // Playing is true.
                this.tbrTime.Value = this.Player.PlayTime;
                return;
            }
            if (this.Recorder.Recording || this.Recorder.Monitoring)
            {
                // During monitoring and recording the total-time label shows the elapsed capture
                // time.
                this.labTotalTime.Text = CCommonLogic.GetSoundTimeStamp(this.Recorder.RecordTime);
                this.slcLeve.Value = this.Recorder.Level;
                return;
            }
            if (this.Recorder.StopLengthOver)
            {
                // The timer is stopped first so no tick re-enters while the save and the modal
                // dialog run.
                this.timSound.Stop();
                //こっちは録音時間オーバー！
                if (this.Recorder.Stop(CDefines.SoundDirectory + ChLogic.GetWaveFile(this.SelectedChannelId), this.SelectedChannelId))
                {
                    ChLogic.UpdateChannelList(this.SelectedChannelId, this.Recorder.RecordLength,0, 1, (int)this.Format, 0);
                    this.UpdateMessageTbl();
                    this.ShowListView();
                    this.SetChannelInfo();
                }
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Record_MaxLengthError, this.Text);
                this.slcLeve.Value = 0;
                this.SetControlActive();
                return;
            }
            if (this.Recorder.MonitoringError)
            {
                //こっちはエラーだね
                this.timSound.Stop();
                // A monitor error discards the input with a null path; nothing is saved.
                this.Recorder.Stop(null, 0);
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Record_RecordMonitorError, this.Recorder.ErrorMessage, this.Text);
                this.slcLeve.Value = 0;
                this.SetControlActive();
                this.SetChannelInfo();
                return;
            }
            if (this.Recorder.RecordingError)
            {
                this.timSound.Stop();
                // On a recording error the data captured so far is still saved. The channel list
                // is updated and the error is then reported; if the save fails, only the stop
                // error is shown.
                if (!this.Recorder.Stop(CDefines.SoundDirectory + ChLogic.GetWaveFile(this.SelectedChannelId), this.SelectedChannelId))
                {
                    CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Record_RecordStopError, this.Recorder.ErrorMessage, this.Text);
                }
                else
                {
                    ChLogic.UpdateChannelList(this.SelectedChannelId, this.Recorder.RecordLength, 0, 1, (int)this.Format, 0);
                    this.UpdateMessageTbl();
                    this.ShowListView();
                    base.Refresh();
                    this.SetChannelInfo();
                    CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Record_SoundRecordError, this.Recorder.ErrorMessage, this.Text);
                }
                this.slcLeve.Value = 0;
                this.SetControlActive();
                return;
            }
            // Fallback once nothing is running: closes the player, stops the timer and rewinds.
            // SetChannelInfo then reloads the player from the selected channel.
            this.Player.Stop();
            this.Player.Close();
            this.timSound.Stop();
            this.tbrTime.Value = 0;
            this.slcLeve.Value = 0;
            this.SetControlActive();
            this.SetChannelInfo();
        }

        private void SetChannelInfo()
        {
            // GetExistFlag equal to 1 is the only case that loads a file; any other value leaves
            // play and seeking disabled with a zero-length trackbar.
            if (ChLogic.GetExistFlag(this.SelectedChannelId) == 1)
            {
                if (!this.Player.SetData(CDefines.SoundDirectory + ChLogic.GetWaveFile(this.SelectedChannelId)))
                {
                    CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.SoundDataSetError, this.Player.ErrorMessage, this.Text);
                    // A load failure puts the controls in the same state as a channel with no
                    // sound.
                    this.tbrTime.Maximum = 0;
                    this.labTotalTime.Text = "  00:00";
                    this.btnPlay.Enabled = false;
                    btnPlay.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_再生不可;
                    this.tbrTime.Enabled = false;
                }
                else
                {
                    this.labTotalTime.Text = CCommonLogic.GetSoundTimeStamp(this.Player.TotalTime);
                    // The trackbar range becomes the file's total time, so seek positions share
                    // units with Player.StartTime and PlayTime.
                    this.tbrTime.Maximum = this.Player.TotalTime;
                    this.btnPlay.Enabled = true;
                    btnPlay.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_再生;
                    this.tbrTime.Enabled = true;
                }
            }
            else
            {
                this.tbrTime.Maximum = 0;
                this.labTotalTime.Text = "  00:00";
                this.btnPlay.Enabled = false;
                btnPlay.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_再生不可;
                this.tbrTime.Enabled = false;
            }
            // Always rewinds. When idle, this also resets Player.StartTime through
            // tbrTime_ValueChanged.
            this.tbrTime.Value = 0;
        }

        private void SetControlRecording()
        {
            // The menu, grid and tabs are locked so SelectedChannelId cannot change before the
            // take is saved to it. btnRecord is left for btnRecord_Click to re-enable as the stop
            // button.
            this.SoundMenu.Enabled = false;
            this.dgvChannel.Enabled = false;
            this.tabChannelList.Enabled = false;
            this.tbrTime.Enabled = false;
            btnRecord.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_停止;
            this.labRecordTitle.Text = "停止";
            this.btnPlay.Enabled = false;
            btnPlay.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_再生不可;
            this.labPlayTitle.Text = "再生";
            this.btnMonitor.Enabled = false;
            btnMonitor.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_モニタ不可;
            this.labMonitorTitle.Text = "モニター";
            this.btnVolumeCtrl.Enabled = false;
            this.tbrTime.Enabled = false;
        }

        private void SetControlPlaying()
        {
            // Same lockout as recording, but btnPlay stays enabled as the stop button and
            // recording is blocked.
            this.SoundMenu.Enabled = false;
            this.dgvChannel.Enabled = false;
            this.tabChannelList.Enabled = false;
            this.tbrTime.Enabled = false;
            this.btnRecord.Enabled = false;
            btnRecord.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_録音不可;
            this.labRecordTitle.Text = "録音";
            btnPlay.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_停止;
            this.labPlayTitle.Text = "停止";
            this.btnMonitor.Enabled = false;
            btnMonitor.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_モニタ不可;
            this.labMonitorTitle.Text = "モニター";
            this.btnVolumeCtrl.Enabled = false;
            this.tbrTime.Enabled = false;
        }

        private void SetControlActive()
        {
            // Unlocks everything, including play. Callers follow with SetChannelInfo where play
            // must be disabled again for a channel without sound.
            this.SoundMenu.Enabled = true;
            this.dgvChannel.Enabled = true;
            this.tabChannelList.Enabled = true;
            this.tbrTime.Enabled = true;
            btnRecord.Enabled = true;
            btnRecord.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_録音;
            this.labRecordTitle.Text = "録音";
            btnPlay.Enabled = true;
            btnPlay.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_再生;
            this.labPlayTitle.Text = "再生";
            btnMonitor.Enabled = true;
            btnMonitor.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_モニタ;
            this.labMonitorTitle.Text = "モニター";
            this.btnVolumeCtrl.Enabled = true;
            this.tbrTime.Enabled = true;
        }

        /// <summary>
        /// モニタリング中のコントロール制御
        /// </summary>
        private void SetControlMonitoring()
        {
            // Monitoring keeps recording and device settings available, and the monitor button
            // shows stop.
            this.SoundMenu.Enabled = false;
            this.dgvChannel.Enabled = false;
            this.tabChannelList.Enabled = false;
            this.tbrTime.Enabled = false;
            this.btnRecord.Enabled = true;
            btnRecord.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_録音;
            this.labRecordTitle.Text = "録音";
            this.btnPlay.Enabled = false;
            btnPlay.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_再生不可;
            this.labPlayTitle.Text = "再生";
            this.btnMonitor.BackgroundImage = SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_停止;
            this.labMonitorTitle.Text = "　停止";
            this.btnVolumeCtrl.Enabled = true;
        }

        /// <summary>
        /// リソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns timSound, before the base form's own
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecord));
            this.btnRecord = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnVolumeCtrl = new System.Windows.Forms.Button();
            this.timSound = new System.Windows.Forms.Timer(this.components);
            this.slcLeve = new SoundApp.Control.CSoundLevelCmp();
            this.btnMonitor = new System.Windows.Forms.Button();
            this.tbrTime = new System.Windows.Forms.TrackBar();
            this.labTotalTime = new System.Windows.Forms.Label();
            this.labPlayTime = new System.Windows.Forms.Label();
            this.labTotalTimeTitle = new System.Windows.Forms.Label();
            this.labPlayTimeTitle = new System.Windows.Forms.Label();
            this.grpTime = new System.Windows.Forms.GroupBox();
            this.labMonitorTitle = new System.Windows.Forms.Label();
            this.labRecordTitle = new System.Windows.Forms.Label();
            this.labPlayTitle = new System.Windows.Forms.Label();
            this.labChannel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbrTime)).BeginInit();
            this.grpTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRecord
            // 
            this.btnRecord.BackgroundImage = global::SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_録音;
            this.btnRecord.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnRecord.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnRecord.FlatAppearance.BorderSize = 0;
            this.btnRecord.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnRecord.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnRecord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecord.Location = new System.Drawing.Point(405, 203);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(40, 40);
            this.btnRecord.TabIndex = 0x4;
            this.btnRecord.UseVisualStyleBackColor = true;
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.BackgroundImage = global::SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_再生;
            this.btnPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPlay.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnPlay.FlatAppearance.BorderSize = 0;
            this.btnPlay.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnPlay.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlay.Location = new System.Drawing.Point(405, 267);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(40, 40);
            this.btnPlay.TabIndex = 0x5;
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnVolumeCtrl
            // 
            this.btnVolumeCtrl.Location = new System.Drawing.Point(626, 339);
            this.btnVolumeCtrl.Name = "btnVolumeCtrl";
            this.btnVolumeCtrl.Size = new System.Drawing.Size(114, 20);
            this.btnVolumeCtrl.TabIndex = 0x7;
            this.btnVolumeCtrl.Text = "録音デバイス設定";
            this.btnVolumeCtrl.UseVisualStyleBackColor = true;
            this.btnVolumeCtrl.Click += new System.EventHandler(this.btnVolumeCtrl_Click);
            // 
            // timSound
            // 
            this.timSound.Tick += new System.EventHandler(this.timSound_Tick);
            // 
            // slcLeve
            // 
            this.slcLeve.Level = 0;
            this.slcLeve.Location = new System.Drawing.Point(6, 21);
            this.slcLeve.Name = "slcLeve";
            this.slcLeve.Size = new System.Drawing.Size(240, 60);
            this.slcLeve.TabIndex = 0x0;
            this.slcLeve.Value = 75;
            // 
            // btnMonitor
            // 
            this.btnMonitor.BackgroundImage = global::SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_モニタ;
            this.btnMonitor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnMonitor.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnMonitor.FlatAppearance.BorderSize = 0;
            this.btnMonitor.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnMonitor.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnMonitor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMonitor.Location = new System.Drawing.Point(405, 139);
            this.btnMonitor.Name = "btnMonitor";
            this.btnMonitor.Size = new System.Drawing.Size(40, 40);
            this.btnMonitor.TabIndex = 0x3;
            this.btnMonitor.UseVisualStyleBackColor = true;
            this.btnMonitor.Click += new System.EventHandler(this.btnMonitor_Click);
            // 
            // tbrTime
            // 
            this.tbrTime.AutoSize = false;
            this.tbrTime.LargeChange = 500;
            this.tbrTime.Location = new System.Drawing.Point(6, 145);
            this.tbrTime.Maximum = 10000;
            this.tbrTime.Name = "tbrTime";
            this.tbrTime.Size = new System.Drawing.Size(265, 25);
            this.tbrTime.SmallChange = 100;
            this.tbrTime.TabIndex = 0x0;
            this.tbrTime.TickFrequency = 1000;
            this.tbrTime.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbrTime.ValueChanged += new System.EventHandler(this.tbrTime_ValueChanged);
            // 
            // labTotalTime
            // 
            this.labTotalTime.AutoSize = true;
            this.labTotalTime.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labTotalTime.Location = new System.Drawing.Point(72, 97);
            this.labTotalTime.Name = "labTotalTime";
            this.labTotalTime.Size = new System.Drawing.Size(63, 15);
            this.labTotalTime.TabIndex = 0x0;
            this.labTotalTime.Text = "  00:00";
            // 
            // labPlayTime
            // 
            this.labPlayTime.AutoSize = true;
            this.labPlayTime.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labPlayTime.Location = new System.Drawing.Point(72, 120);
            this.labPlayTime.Name = "labPlayTime";
            this.labPlayTime.Size = new System.Drawing.Size(63, 15);
            this.labPlayTime.TabIndex = 0x0;
            this.labPlayTime.Text = "  00:00";
            // 
            // labTotalTimeTitle
            // 
            this.labTotalTimeTitle.AutoSize = true;
            this.labTotalTimeTitle.Location = new System.Drawing.Point(12, 98);
            this.labTotalTimeTitle.Name = "labTotalTimeTitle";
            this.labTotalTimeTitle.Size = new System.Drawing.Size(53, 12);
            this.labTotalTimeTitle.TabIndex = 0x0;
            this.labTotalTimeTitle.Text = "録音時間";
            // 
            // labPlayTimeTitle
            // 
            this.labPlayTimeTitle.AutoSize = true;
            this.labPlayTimeTitle.Location = new System.Drawing.Point(12, 121);
            this.labPlayTimeTitle.Name = "labPlayTimeTitle";
            this.labPlayTimeTitle.Size = new System.Drawing.Size(53, 12);
            this.labPlayTimeTitle.TabIndex = 0x0;
            this.labPlayTimeTitle.Text = "再生時間";
            // 
            // grpTime
            // 
            this.grpTime.Controls.Add(this.labPlayTimeTitle);
            this.grpTime.Controls.Add(this.tbrTime);
            this.grpTime.Controls.Add(this.slcLeve);
            this.grpTime.Controls.Add(this.labTotalTime);
            this.grpTime.Controls.Add(this.labPlayTime);
            this.grpTime.Controls.Add(this.labTotalTimeTitle);
            this.grpTime.Location = new System.Drawing.Point(460, 133);
            this.grpTime.Name = "grpTime";
            this.grpTime.Size = new System.Drawing.Size(280, 189);
            this.grpTime.TabIndex = 0x6;
            this.grpTime.TabStop = false;
            // 
            // labMonitorTitle
            // 
            this.labMonitorTitle.AutoSize = true;
            this.labMonitorTitle.Location = new System.Drawing.Point(404, 183);
            this.labMonitorTitle.Name = "labMonitorTitle";
            this.labMonitorTitle.Size = new System.Drawing.Size(41, 12);
            this.labMonitorTitle.TabIndex = 0x0;
            this.labMonitorTitle.Text = "モニター";
            // 
            // labRecordTitle
            // 
            this.labRecordTitle.AutoSize = true;
            this.labRecordTitle.Location = new System.Drawing.Point(410, 247);
            this.labRecordTitle.Name = "labRecordTitle";
            this.labRecordTitle.Size = new System.Drawing.Size(29, 12);
            this.labRecordTitle.TabIndex = 0x0;
            this.labRecordTitle.Text = "録音";
            // 
            // labPlayTitle
            // 
            this.labPlayTitle.AutoSize = true;
            this.labPlayTitle.Location = new System.Drawing.Point(410, 311);
            this.labPlayTitle.Name = "labPlayTitle";
            this.labPlayTitle.Size = new System.Drawing.Size(29, 12);
            this.labPlayTitle.TabIndex = 0x0;
            this.labPlayTitle.Text = "再生";
            // 
            // labChannel
            // 
            this.labChannel.BackColor = System.Drawing.Color.Gainsboro;
            this.labChannel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labChannel.Location = new System.Drawing.Point(404, 96);
            this.labChannel.Name = "labChannel";
            this.labChannel.Size = new System.Drawing.Size(185, 18);
            this.labChannel.TabIndex = 0x0;
            this.labChannel.Text = "labChannel";
            this.labChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 649);
            this.Controls.Add(this.labChannel);
            this.Controls.Add(this.labPlayTitle);
            this.Controls.Add(this.labRecordTitle);
            this.Controls.Add(this.labMonitorTitle);
            this.Controls.Add(this.grpTime);
            this.Controls.Add(this.btnMonitor);
            this.Controls.Add(this.btnVolumeCtrl);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.btnRecord);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRecord";
            this.Text = "音声";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRecord_FormClosing);
            this.Controls.SetChildIndex(this.btnRecord, 0);
            this.Controls.SetChildIndex(this.btnPlay, 0);
            this.Controls.SetChildIndex(this.btnVolumeCtrl, 0);
            this.Controls.SetChildIndex(this.btnMonitor, 0);
            this.Controls.SetChildIndex(this.grpTime, 0);
            this.Controls.SetChildIndex(this.labMonitorTitle, 0);
            this.Controls.SetChildIndex(this.labRecordTitle, 0);
            this.Controls.SetChildIndex(this.labPlayTitle, 0);
            this.Controls.SetChildIndex(this.labChannel, 0);
            this.Controls.SetChildIndex(this.tabChannelList, 0);
            this.Controls.SetChildIndex(this.SoundMenu, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tbrTime)).EndInit();
            this.grpTime.ResumeLayout(false);
            this.grpTime.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows フォーム デザイナで生成されたコード
    }
}
