/*
 * Lets the user pick a .wav file, check it with the playback control and convert it into the
 * selected message channel's sound file as μ-law, 8 kHz, mono, 8-bit. btnOpen_Click sets
 * SoundPlayCmp.WaveFile and runs its import check, and only a passing check enables the assign
 * button. btnChannelSave_Click asks before overwriting, runs frmConvertDialog, then either updates
 * or deletes the channel's list entry and redraws the table and list. While sound plays, PlayClick
 * and SoundStop lock and unlock the other controls, and the grid and tab events keep labChannel in
 * step with the selected channel.
 */
using System;
using System.Windows.Forms;
using TS_500PC.Control;
using TS_500PC.SoundLogic;
using SoundApp.SoundLogic;
using SoundApp.Control;
using System.IO;

namespace SoundApp
{
    public partial class frmSoundImport : frmSoundBase
    {
        /// <summary>
        /// Set only in btnChannelSave_Click, just before it is handed to frmConvertDialog and used
        /// for the format flag.
        /// </summary>
        public CDefines.FORMAT_INFO ConvertFormat;

        public frmSoundImport()
        {
            // Must run first: it creates SoundPlayCmp and the other controls that the lines below
            // configure.
            InitializeComponent();

            SoundMenu.SelectedButton = CSoundMenu.SoundFunc.Func_SoundImport;

            // SoundPlayCmpの変換先ファイルを適切な値に更新
            SoundPlayCmp.WaveFile = "";
            SoundPlayCmp.SetFileInfo();

            // メッセージチャンネルリストのイベント追加
            dgvChannel.CellValueChanged += new DataGridViewCellEventHandler(dgvChannel_CellValueChanged);
            // All three grids share one handler, so labChannel follows whichever grid the user
            // edits or selects in.
            dgvChannelTab1.CellValueChanged += new DataGridViewCellEventHandler(dgvChannel_CellValueChanged);
            dgvChannelTab2.CellValueChanged += new DataGridViewCellEventHandler(dgvChannel_CellValueChanged);
            dgvChannel.SelectionChanged += new EventHandler(dgvChannel_SelectionChanged);
            dgvChannelTab1.SelectionChanged += new EventHandler(dgvChannel_SelectionChanged);
            dgvChannelTab2.SelectionChanged += new EventHandler(dgvChannel_SelectionChanged);
            tabChannelList.SelectedIndexChanged += new EventHandler(tabChannelList_SelectedIndexChanged);
        }

        private void frmSoundImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 再生中であればフォーム終了時に停止
            if (SoundPlayCmp.Playing)
            {
                SoundPlayCmp.StopPlaying();
            }
        }
        #region チャンネルリストの表示

        /// <summary>
        /// リストの値に変更があったとき
        /// </summary>
        private void dgvChannel_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, so header changes and edits to other columns
            // leave the label alone.
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                // タイトルの場合はラベル更新
                ShowChannelLabel(labChannel);
            }
        }

        /// <summary>
        /// リストの行が選択されたとき
        /// </summary>
        private void dgvChannel_SelectionChanged(object sender, EventArgs e)
        {
            // ラベルを更新
            ShowChannelLabel(labChannel);
        }

        /// <summary>
        /// タブページが切り替わったとき
        /// </summary>
        private void tabChannelList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the channel tabs are hidden, switching tabs changes neither selection nor
            // label.
            if (ChannelListTabVisible)
            {
                // 前面に来たタブページの最初の行を選択
                if (((TabControl)sender).SelectedIndex == 0)
                {
                    // Tab index 0 maps to dgvChannelTab1, and any other index maps to
                    // dgvChannelTab2.
                    dgvChannelTab1.Rows[0].Selected = true;
                }
                else
                {
                    dgvChannelTab2.Rows[0].Selected = true;
                }

                // ラベルを更新
                ShowChannelLabel(labChannel);
            }
        }
        #endregion

        #region コントロールの操作
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // On cancel nothing changes, so the previous file and button state stay as they were.
            if (ofdFile.ShowDialog() == DialogResult.OK)
            {
                textFile.Text = ofdFile.FileName;
                // WaveFile must be set before SetImportFileInfo, which checks that file.
                SoundPlayCmp.WaveFile = textFile.Text;

                // Each failing result puts the placeholder text back in textFile, so the
                // File.Exists tests in btnChannelSave_Click and SetControlActive fail and
                // assigning stays off.
                switch (SoundPlayCmp.SetImportFileInfo())
                {
                    case CSoundPlayCmp.IMPORT_CHECK_RESULT.IMPORT_CHECK_RESULT_OK:
                        btnChannelSave.Enabled = true;
                        break;

                    case CSoundPlayCmp.IMPORT_CHECK_RESULT.IMPORT_CHECK_RESULT_FMT_ERR:
                        // ファイル形式エラー
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.SoundImport_WaveFileFormatError,
                            SoundPlayCmp.WaveFile, this.Text);

                        textFile.Text = "ファイルを選択してください。";
                        btnChannelSave.Enabled = false;
                        break;

                    case CSoundPlayCmp.IMPORT_CHECK_RESULT.IMPORT_CHECK_RESULT_LEN_ERR:
                        // ファイルサイズエラー
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.SoundImport_WaveFileLengthError,
                            SoundPlayCmp.WaveFile, this.Text);

                        textFile.Text = "ファイルを選択してください。";
                        btnChannelSave.Enabled = false;
                        break;

                    // Any other result is handled like an error, but no message is shown.
                    default:
                        textFile.Text = "ファイルを選択してください。";
                        btnChannelSave.Enabled = false;
                        break;
                }
            }
        }

        private void SoundPlayCmp_PlayClick(object sender, PlayEventArgs e)
        {
            // Locks the other controls for the length of playback; SoundStop undoes this.
            SetControlNonActive();
        }

        private void SoundPlayCmp_SoundStop(object sender, EventArgs e)
        {
            SetControlActive();
        }

        private void btnChannelSave_Click(object sender, EventArgs e)
        {
            // File.Exists rules out the placeholder text; because of short-circuiting, the
            // overwrite question is asked only when the file exists.
            if (File.Exists(textFile.Text) && (ShowDialogChannelOverwrite() == DialogResult.Yes))
            {
                // Stays disabled while the conversion dialog runs, so a second click cannot start
                // another conversion.
                btnChannelSave.Enabled = false;

                // 変換フォーマット (μ-law - サンプリング8K - モノラル - 8bit)
                ConvertFormat.FormatId = CWaveHeader.FormatId.MU_LAW;
                ConvertFormat.ChannelNum = CWaveHeader.ChannelNum.MONORAL;
                ConvertFormat.Frequency = CWaveHeader.Frequency.F8;
                ConvertFormat.BitPerSample = CWaveHeader.BitPerSample.B8;

                // 変換中ダイアログ表示
                frmConvertDialog dlg = new frmConvertDialog(textFile.Text, ConvertFormat,
                    CDefines.SoundDirectory + ChLogic.GetWaveFile(SelectedChannelId),
                    SelectedChannelId);

                // Only Abort counts as cancelled; any other dialog result is taken as finished,
                // and dlg.OutputLength is recorded for the channel.
                if (dlg.ShowDialog() == DialogResult.Abort)
                {
                    // 中止された場合はチャンネルリスト設定もクリア
                    ChLogic.DeleteChannelList(SelectedChannelId);

                    CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.SoundImport_ConvertCancel, this.Text);
                }
                else
                {
                    // 変換終了後、チャンネルリストにフォーマット情報を更新して書き戻し
                    ChLogic.UpdateChannelList(SelectedChannelId, dlg.OutputLength,
                        0,
                        1, // 8khz固定
                        (int)CWaveHeader.GetFormatFlag(ConvertFormat.FormatId, ConvertFormat.Frequency),
                        0);
                }
                // Disposed only after OutputLength has been read, because a form shown with
                // ShowDialog is not disposed when it closes.
                dlg.Dispose();

                // メッセージテーブル更新
                UpdateMessageTbl();

                // リストビュー更新
                ShowListView();

                // フォーム更新
                this.Refresh();
                // Turned back on whatever the outcome, since textFile still names the file and it
                // can be assigned again or to another channel.
                btnChannelSave.Enabled = true;
                btnChannelSave.Focus();
            }
        }
        #endregion

        #region 再生中有効/無効
        private void SetControlNonActive()
        {
            // Menu, grids, tabs and file selection are locked so the channel and file cannot
            // change while a sound plays.
            SoundMenu.Enabled = false;
            dgvChannel.Enabled = false;
            tabChannelList.Enabled = false;
            textFile.Enabled = false;
            btnOpen.Enabled = false;
            btnChannelSave.Enabled = false;
        }
        private void SetControlActive()
        {
            // Mirrors SetControlNonActive, except that the assign button depends on the file.
            SoundMenu.Enabled = true;
            dgvChannel.Enabled = true;
            tabChannelList.Enabled = true;
            textFile.Enabled = true;
            btnOpen.Enabled = true;
            // textFile names a file only while one has passed the import check.
            btnChannelSave.Enabled = File.Exists(textFile.Text);
        }
        #endregion
    }
}
