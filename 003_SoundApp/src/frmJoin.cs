/*
 * Joins two stored voice messages into one temporary clip and assigns that clip to a channel.
 * Picking a source in cmbSound1 or cmbSound2 sets the matching player's MessageChannel, clears
 * JoinFile, disables the assign button and starts JoinTimer. On each tick, OnElapsed_JoinTimer
 * copies the sound data of both players' wave files, without their headers, into
 * CDefines.TempVoiceFile and loads that file into PlayCmp; the assign button follows whether that
 * file exists. btnChannelSave_Click then writes the clip into the channel chosen in cmbChannel and
 * refreshes the lists. A named mutex, "JoinMutex", is held by the tick while it builds the file,
 * and FormClosing briefly waits on the same mutex.
 */
using System;
using System.IO;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using TS_500PC.SoundLogic;
using SoundApp.SoundLogic;
using System.Diagnostics;
using TS_500PC.Control;

namespace SoundApp
{
    public partial class frmJoin : frmSoundBase
    {
        /// <summary>
        /// Serves both as the timer interval in milliseconds and as the mutex wait timeout in
        /// FormClosing and OnElapsed_JoinTimer, so changing it changes both.
        /// </summary>
        private const int JoinWait = 100;

        #region　フィールド
        /// <summary>
        /// Used in btnChannelSave_Click to write the raw joined clip into the target channel's file
        /// and to report its error text.
        /// </summary>
        private CVoiceCreateLogic VCLogic;
        /// <summary>
        /// Disposed and set to null on closing; uses outside the constructor go through ?. so a
        /// late call does nothing once the timer is gone.
        /// </summary>
        private System.Timers.Timer JoinTimer;
        /// <summary>
        /// The two source paths concatenated, e.g. "a.wav" + "b.wav" gives "a.wavb.wav"; the tick
        /// compares it with the current pair to skip rebuilding a clip it already made.
        /// </summary>
        private string JoinFile;
        #endregion

        #region 初期化
        /// <summary>
        /// InitializeComponent must run first because every later step touches the designer's
        /// controls and the base class's grids and menu.
        /// </summary>
        public frmJoin() : base()
        {
            InitializeComponent();

            //合成結果ファイルが残っていたら削除する。
            try
            {
                // Clears a clip left from an earlier session so PlayCmp.SetTempFileInfo below
                // starts with no file; File.Delete does not throw for a missing file, and other
                // failures are ignored, leaving the file in place.
                File.Delete(CDefines.TempVoiceFile);
            }
            catch (Exception)
            {
            }

            //標準メニューバー初期化
            SoundMenu.SelectedButton = SoundApp.Control.CSoundMenu.SoundFunc.Func_Join;

            //音声結合コンボボックスを初期化
            ShowChannelCmb(this.cmbSound1);
            // The combo indexes filled here are later used directly as row indexes into
            // ChLogic.MesTbl in cmbSound_SelectedIndexChanged.
            ShowChannelCmb(this.cmbSound2);

            //割付コンボボックスを初期化
            ShowChannelCmb(this.cmbChannel);

            VCLogic = new CVoiceCreateLogic();
            // This format is passed to CopyRawFileToPrivateFile and stored, cast to int, with the
            // channel in btnChannelSave_Click.
            base.Format = CWaveHeader.FormatFlag.MU_LAW8;
            PlayCmp1.WaveFile = "";
            PlayCmp1.SetFileInfo();
            PlayCmp2.WaveFile = "";
            PlayCmp2.SetFileInfo();
            // The joined-clip player starts from whatever state the temp file is in, which after
            // the delete above is normally absent.
            PlayCmp.SetTempFileInfo();

            //グループを選択したときのリスト更新と、音声結合一時ファイルの作成
            dgvChannel.CellValueChanged += new DataGridViewCellEventHandler(dgvChannel_CellValueChanged);
            // All three grids share one handler, so the combos refresh whichever list is shown.
            dgvChannelTab1.CellValueChanged += new DataGridViewCellEventHandler(dgvChannel_CellValueChanged);
            dgvChannelTab2.CellValueChanged += new DataGridViewCellEventHandler(dgvChannel_CellValueChanged);

            //チャンネルを選択したときのコンボボックス更新処理
            dgvChannel.SelectionChanged += new EventHandler(this.dgvChannel_SelectionChanged);
            dgvChannelTab1.SelectionChanged += new EventHandler(dgvChannel_SelectionChanged);
            dgvChannelTab2.SelectionChanged += new EventHandler(dgvChannel_SelectionChanged);

            //2階層のリスト切り替え時処理
            tabChannelList.SelectedIndexChanged += new EventHandler(tabChannelList_SelectedIndexChanged);

            //タイマー初期化
            this.JoinTimer = new System.Timers.Timer();
            // Elapsed runs on the form's thread, since it uses the form's controls.
            this.JoinTimer.SynchronizingObject = this;
            // The timer is not started here; the first start comes from a source selection.
            // AutoReset is left at its default of true, so ticks repeat every JoinWait ms until a
            // Stop.
            this.JoinTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnElapsed_JoinTimer);
            JoinTimer.Interval = JoinWait;              //タイマー間隔（msec単位)
        }
        #endregion

        #region フォームクロージング
        /// <summary>
        /// フォームクロージング
        /// </summary>
        private void frmJoin_FormClosing(object sender, FormClosingEventArgs e)
        {
            //タイマー停止
            JoinTimer?.Stop();
            // Nulling after disposal turns the ?. calls in the source handler and the tick into
            // no-ops if they run after closing.
            JoinTimer?.Dispose();
            JoinTimer = null;
            // Any player still sounding is stopped before the form goes away.
            if (PlayCmp1.Playing)
            {
                PlayCmp1.StopPlaying();
            }
            if (PlayCmp2.Playing)
            {
                PlayCmp2.StopPlaying();
            }
            if (PlayCmp.Playing)
            {
                PlayCmp.StopPlaying();
            }

            //キャンセルのイベントは、音声結合ファイルを作成しているタイマーの処理が終わるまでUIを待たせて
            //おくためにあります。
            using (Mutex _Mutex = new Mutex(false, "JoinMutex"))
            {
                // Waiting up to JoinWait ms lets a join in progress finish before the close
                // continues; on timeout the close goes on anyway. Release happens only when the
                // wait succeeded, since releasing an unowned mutex throws.
                if(_Mutex.WaitOne(JoinWait))
                {
                    _Mutex.ReleaseMutex();
                }
                _Mutex.Close();
            }
        }
        #endregion

        #region メッセージ選択時のイベント
        /// <summary>
        /// 割付済みテーブルメッセージ選択時のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvChannel_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //ボイスチャンネル選択
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                // The handlers are detached while the combos are refilled, because restoring
                // SelectedIndex would otherwise clear JoinFile and restart the join timer.
                cmbSound1.SelectedIndexChanged -= this.cmbSound_SelectedIndexChanged;
                cmbSound2.SelectedIndexChanged -= this.cmbSound_SelectedIndexChanged;

                // Refilling resets the selection, so each combo's index is saved and put back,
                // keeping the same position in the refreshed list.
                int _SelectedIndex = cmbSound1.SelectedIndex;
                this.ShowChannelCmb(cmbSound1);
                cmbSound1.SelectedIndex = _SelectedIndex;
                _SelectedIndex = cmbSound2.SelectedIndex;
                this.ShowChannelCmb(cmbSound2);
                cmbSound2.SelectedIndex = _SelectedIndex;

                cmbSound1.SelectedIndexChanged += this.cmbSound_SelectedIndexChanged;
                cmbSound2.SelectedIndexChanged += this.cmbSound_SelectedIndexChanged;

                ShowChannelCmb(cmbChannel);
                // The assign combo is refilled and then set from GetSelectedIndex, the same call
                // the grid selection handler uses.
                cmbChannel.SelectedIndex = GetSelectedIndex();
            }
        }

        /// <summary>
        /// 割付済み一覧テーブルメッセージ選択時のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvChannel_SelectionChanged(object sender, EventArgs e)
        {
            // A changed index raises cmbChannel_SelectedIndexChanged, which passes it on to
            // ShowChannelSelect.
            cmbChannel.SelectedIndex = GetSelectedIndex();
        }

        /// <summary>
        /// 割付コンボボックス選択時のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index may be -1 when the combo has no selection; it is passed on unchanged.
            ShowChannelSelect(((ComboBox)sender).SelectedIndex);
        }

        /// <summary>
        /// 2階層のチャンネル選択リストの切り替え時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabChannelList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Row 0 of the newly shown tab's grid is selected, so that grid must have at least one
            // row.
            if (ChannelListTabVisible)
            {
                if (((TabControl)sender).SelectedIndex == 0)
                {
                    dgvChannelTab1.Rows[0].Selected = true;
                }
                else
                {
                    dgvChannelTab2.Rows[0].Selected = true;
                }

                //割付コンボボックスを初期化
                this.ShowChannelCmb(cmbChannel);
            }
        }
        #endregion

        /// <summary>
        /// コメントクリック時の音声合成の音声選択ボックスのドロップを開く処理
        /// </summary>
        private void labSound1Comment_Click(object sender, EventArgs e)
        {
            //クリックで開くようにする。
            this.cmbSound1.DroppedDown = true;
            // The comment label sits over the combo until the first selection hides it, so
            // clicking the label opens the list and gives the combo keyboard focus.
            this.cmbSound1.Focus();
        }

        /// <summary>
        /// コメントクリック時の音声合成の音声選択ボックスのドロップを開く処理
        /// </summary>
        private void labSound2Comment_Click(object sender, EventArgs e)
        {
            //クリックで開くようにする。
            this.cmbSound2.DroppedDown = true;
            // Same as for the first source, for the second combo.
            this.cmbSound2.Focus();
        }

        /// <summary>
        /// 音声合成の音声選択ボックス選択時のイベント処理
        /// </summary>
        private void cmbSound_SelectedIndexChanged(object sender, EventArgs e)
        {
            // One handler serves both source combos; the sender picks which player and label are
            // updated.
            try
            {
                ((ComboBox)sender).Enabled = false;

                // Any sender other than cmbSound1 is treated as cmbSound2.
                CSoundPlayCmp _PlayCmp = sender.Equals(cmbSound1) ? this.PlayCmp1 : this.PlayCmp2;
                Label _Comment = sender.Equals(cmbSound1) ? this.labSound1Comment : this.labSound2Comment;
                if (_Comment.Visible)
                {
                    _Comment.Visible = false;
                }
                // The combo index selects the MesTbl row whose channel id goes to the player;
                // WaveFile and SetDataResult are read after this assignment, so they are checked
                // for the new choice.
                _PlayCmp.MessageChannel = ChLogic.MesTbl[((ComboBox)sender).SelectedIndex].MessageChannelId;
                // An error shows only when the file exists but the player reports a failed load; a
                // missing file passes silently and the tick then builds nothing.
                if (File.Exists(_PlayCmp.WaveFile))
                {
                    if (!_PlayCmp.SetDataResult)
                    {
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Join_SourceSelectError, _PlayCmp.ErrorMessage, this.Text);
                    }
                }
            }
            catch(Exception ex)
            {
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Join_SourceSelectError, ex.Message, this.Text);
            }
            finally
            {
                // Clearing JoinFile forces the next tick to rebuild even if the same pair is
                // chosen again, and the assign button stays off until that rebuild finishes.
                JoinFile = "";
                this.btnChannelSave.Enabled = false;    //割付けボタンを非アクティブに
                ((ComboBox)sender).Enabled = true;
                ((ComboBox)sender).Focus();

                // Any change of source restarts the timer. The join then runs JoinWait ms later,
                // after this handler has returned.
                JoinTimer?.Start();
            }
        }

        /// <summary>
        /// 音声結合ファイル作成タイマー
        /// </summary>
        void OnElapsed_JoinTimer(object sender, ElapsedEventArgs e)
        {
            // Paths and format info are read once at the start of the tick, and both checks and
            // copies use these values.
            string _WaveFile1 = PlayCmp1.WaveFile;
            string _WaveFile2 = PlayCmp2.WaveFile;
            CDefines.FORMAT_INFO _Info1 = PlayCmp1.FormatInfo;
            CDefines.FORMAT_INFO _Info2 = PlayCmp2.FormatInfo;
            // When both files exist and match the pair already built, the timer stops and nothing
            // is redone.
            if (File.Exists(_WaveFile1) && File.Exists(_WaveFile2))
            {
                //音声合成ファイルが同じ場合は作らない
                if (JoinFile == (_WaveFile1 + _WaveFile2))
                {
                    JoinTimer?.Stop();
                    return;
                }
            }

            using (Mutex _Mutex = new Mutex(false, "JoinMutex"))
            {
                try
                {
                    // If the mutex is not obtained within JoinWait ms the timer keeps running, so
                    // the next tick tries again.
                    if (_Mutex.WaitOne(JoinWait))
                    {
                        JoinTimer?.Stop();
                        //割付ボタンを無効
                        this.btnChannelSave.Enabled = false;

                        //合成結果ファイルが残っていたら削除する。
                        File.Delete(CDefines.TempVoiceFile);
                        // The old result is removed first, so a skipped or failed join leaves
                        // PlayCmp empty and the finally block disables the assign button.
                        PlayCmp.WaveFile = "";
                        PlayCmp.SetTempFileInfo();

                        // With either source missing, the timer is already stopped, the clip stays
                        // deleted and JoinFile keeps its old value.
                        if (File.Exists(_WaveFile1) && File.Exists(_WaveFile2))
                        {
                            // Recorded before the copy, so even an over-length pair is not retried
                            // until the selection changes.
                            JoinFile = _WaveFile1 + _WaveFile2;

                            //結合後のデータ長が上限以内の場合
                            if (_Info1.SoundDataLength + _Info2.SoundDataLength <= CDefines.MessageMaxLength)
                            {
                                using (FileStream outFile = new FileStream(CDefines.TempVoiceFile, FileMode.Create))
                                {
                                    int numberOfBytesRead = 0;
                                    // Data is copied in chunks of up to 8000 bytes.
                                    byte[] bytes = new byte[8000];

                                    using (FileStream inFile = new FileStream(_WaveFile1, FileMode.Open, FileAccess.Read))
                                    {
                                        // Skipping each source's header copies only its samples,
                                        // so the temp file is raw data with no header of its own.
                                        inFile.Seek(_Info1.HeaderLength, SeekOrigin.Begin);
                                        int totalReadBytes = 0;
                                        // With SoundDataLength 20000, the reads request 8000, 8000
                                        // and then 4000 bytes.
                                        while (totalReadBytes < _Info1.SoundDataLength)
                                        {
                                            // Reads stop at the data length, so what follows the audio (a synthesized
                                            // channel's sentence) is not copied.
                                            numberOfBytesRead = inFile.Read(bytes, 0, (int)Math.Min(bytes.Length, _Info1.SoundDataLength - totalReadBytes));
                                            outFile.Write(bytes, 0, numberOfBytesRead);
                                            totalReadBytes += bytes.Length;
                                        }
                                    }
                                    // The second source is appended to the same output stream, so
                                    // the clip plays source 1 then source 2.
                                    using (FileStream inFile = new FileStream(_WaveFile2, FileMode.Open, FileAccess.Read))
                                    {
                                        inFile.Seek(_Info2.HeaderLength, SeekOrigin.Begin);
                                        int totalReadBytes = 0;
                                        while (totalReadBytes < _Info2.SoundDataLength)
                                        {
                                            numberOfBytesRead = inFile.Read(bytes, 0, (int)Math.Min(bytes.Length, _Info2.SoundDataLength - totalReadBytes));
                                            outFile.Write(bytes, 0, numberOfBytesRead);
                                            totalReadBytes += bytes.Length;
                                        }
                                    }
                                }
                                // Loaded only after both inner streams and the output stream are
                                // closed by their using blocks.
                                PlayCmp.WaveFile = CDefines.TempVoiceFile;
                                PlayCmp.SetTempFileInfo();
                            }
                            else
                            {
                                //上限を超える場合
                                this.Invoke((Action)(() =>
                                {
                                    // Over the limit no temp file is written, so the finally block
                                    // leaves the assign button disabled.
                                    CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Join_MaxLengthError, this.Text);
                                }));
                            }
                        }
                        // Released inside the acquired branch, since only the owning thread may
                        // release the mutex.
                        _Mutex.ReleaseMutex();
                    }
                }
                catch (Exception ex)
                {
                    this.Invoke((Action)(() =>
                    {
                        // The dialog shows the exception message followed by its stack trace.
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Join_SoundJoinError, ex.Message + ex.StackTrace, this.Text);
                    }));
                }
                finally
                {
                    // Also runs when the mutex wait timed out; the button tracks whether the
                    // joined clip exists.
                    this.btnChannelSave.Enabled = File.Exists(this.PlayCmp.WaveFile);
                    _Mutex.Close();
                }
            }
        }

        /// <summary>
        /// 再生ボタンクリック時のイベント
        /// </summary>
        private void PlayCmp_PlayClick(object sender, PlayEventArgs e)
        {
            // While one player plays, the other controls are locked.
            SetControlNonActive(sender);
        }

        /// <summary>
        /// 音声停止時のイベント
        /// </summary>
        private void PlayCmp_SoundStop(object sender, EventArgs e)
        {
            // Stopping playback restores the controls and recomputes which buttons may be used.
            SetControlActive();
        }

        /// <summary>
        /// 割付けボタンのクリックイベント処理
        /// </summary>
        private void btnChannelSave_Click(object sender, EventArgs e)
        {
            int _SelectedChannelId = 0;
            // The target channel comes from the base class's current selection.
            _SelectedChannelId = SelectedChannelId;

            // Both sources on the same channel, e.g. both channel 3, are rejected before anything
            // is written.
            if (PlayCmp1.MessageChannel == PlayCmp2.MessageChannel)
            {
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Join_SourceSelectionDuplicate, this.Text);
            }
            else if (PlayCmp1.MessageChannel == _SelectedChannelId || PlayCmp2.MessageChannel == _SelectedChannelId)
            {
                // A target equal to either source is rejected so a source's own file is not
                // overwritten by the join.
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Join_SourceSoundOverwrite, this.Text);
            }
            else
            {
                // Nothing is written unless the overwrite confirmation returns Yes.
                if (ShowDialogChannelOverwrite() == DialogResult.Yes)
                {
                    //set cursor to hour grass
                    this.Cursor = Cursors.WaitCursor;

                    TS_500PC.SoundLogic.CWaveHeader.PRIVATE_FILE_HEADER _PrivateHeader1 = new CWaveHeader.PRIVATE_FILE_HEADER();
                    TS_500PC.SoundLogic.CWaveHeader.PRIVATE_FILE_HEADER _PrivateHeader2 = new CWaveHeader.PRIVATE_FILE_HEADER();

                    CSoundFileRead.ReadPrivateHeader(PlayCmp1.WaveFile, ref _PrivateHeader1);
                    CSoundFileRead.ReadPrivateHeader(PlayCmp2.WaveFile, ref _PrivateHeader2);

                    // The flags of both sources are OR'ed, e.g. 1 | 2 gives 3, so the target keeps
                    // every flag set in either source.
                    uint _WashaFlag = _PrivateHeader1.WashaFlag | _PrivateHeader2.WashaFlag;

                    // Writes the raw temp clip to the target channel's file path, built from
                    // CDefines.SoundDirectory and ChLogic.GetWaveFile.
                    if (!VCLogic.CopyRawFileToPrivateFile(CDefines.TempVoiceFile,
                                                         CDefines.SoundDirectory + ChLogic.GetWaveFile(_SelectedChannelId),
                                                         _SelectedChannelId,
                                                         Format,
                                                         CWaveHeader.ObnovikFlag.NONE,
                                                         _WashaFlag,
                                                         ""))
                    {
                        // The cursor is reset before the dialog appears; the line after this
                        // branch resets it again on both paths.
                        this.Cursor = Cursors.Default;
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Join_SoundFileExistError, VCLogic.ErrorMessage, this.Text);
                    }
                    else
                    {
                        // The size recorded for the channel is the raw clip's length in bytes. The
                        // cast to int holds because the join is capped at CDefines.MessageMaxLength bytes.
                        ChLogic.UpdateChannelList(_SelectedChannelId, (int)new FileInfo(CDefines.TempVoiceFile).Length, 0, 1, (int)Format, _WashaFlag);
                        //一時テーブル更新
                        UpdateMessageTbl();
                        //割付済みメッセージ一覧表示
                        ShowListView();
                        // Redraws the form after the message table and list view have been
                        // rebuilt.
                        this.Refresh();
                    }
                    this.Cursor = Cursors.Default;
                }
            }
        }

        #region 共通メソッド
        /// <summary>
        /// コントロールを操作不可にする処理
        /// </summary>
        private void SetControlNonActive(object sender)
        {
            // Only the player that sent the click stays enabled; e.g. playing PlayCmp2 disables
            // PlayCmp1 and PlayCmp along with the selection and assign controls.
            SoundMenu.Enabled = false;
            dgvChannel.Enabled = false;
            tabChannelList.Enabled = false;
            cmbSound1.Enabled = false;
            cmbSound2.Enabled = false;
            this.PlayCmp1.Enabled = sender.Equals(PlayCmp1);
            this.PlayCmp2.Enabled = sender.Equals(PlayCmp2);
            this.PlayCmp.Enabled = sender.Equals(PlayCmp);
            btnChannelSave.Enabled = false;
            cmbChannel.Enabled = false;
        }

        /// <summary>
        /// コントロールを操作不可から元の状態に戻す処理
        /// </summary>
        private void SetControlActive()
        {
            SoundMenu.Enabled = true;
            dgvChannel.Enabled = true;
            tabChannelList.Enabled = true;
            cmbSound1.Enabled = true;
            cmbSound2.Enabled = true;
            PlayCmp1.Enabled = true;
            PlayCmp2.Enabled = true;
            this.PlayCmp.Enabled = true;

            // A fresh header is built for each read so a value from PlayCmp1's file cannot carry
            // over into PlayCmp2's check; a source plays only when its DataSize is nonzero.
            CWaveHeader.PRIVATE_FILE_HEADER _PrivateHeader = new CWaveHeader.PRIVATE_FILE_HEADER();
            CSoundFileRead.ReadPrivateHeader(PlayCmp1.WaveFile, ref _PrivateHeader);
            PlayCmp1.PlayButtonEnable = _PrivateHeader.DataSize != 0;

            _PrivateHeader = new CWaveHeader.PRIVATE_FILE_HEADER();
            CSoundFileRead.ReadPrivateHeader(PlayCmp2.WaveFile, ref _PrivateHeader);
            PlayCmp2.PlayButtonEnable = _PrivateHeader.DataSize != 0;

            // The joined-clip player and the assign button both follow whether the temp file
            // exists, matching the tick's finally block.
            PlayCmp.PlayButtonEnable = File.Exists(this.PlayCmp.WaveFile);

            btnChannelSave.Enabled = File.Exists(this.PlayCmp.WaveFile);

            cmbChannel.Enabled = true;
        }

        #endregion
    }
}
