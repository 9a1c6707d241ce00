/*
 * Lets the user select one or more channel rows and clear the sound file data of those that have
 * one, after a confirmation prompt. The three list grids share one selection handler, which points
 * the embedded player at a singly selected channel and enables the delete button only while some
 * selected row has a sound file. Clicking delete reads each selected row's use and file flags
 * through ChLogic, asks for confirmation, clears and renames the channels that have files, writes
 * the table, redraws the list and re-runs the selection handler. Starting playback locks the menu,
 * list and delete button until the player reports that it has stopped.
 */
using System;
using System.Windows.Forms;
using TS_500PC;
using SoundApp.SoundLogic;
using SoundApp.Control;
using System.Linq;

namespace SoundApp
{
    /// <summary>
    /// チャンネル削除画面
    /// </summary>
    public partial class frmChannelDelete : frmSoundBase
    {
        #region イベント

        #region 画面
        /// <summary>
        /// チャンネル削除画面
        /// </summary>
        public frmChannelDelete()
        {
            InitializeComponent();

            //メニューボタンの設定
            SoundMenu.SelectedButton = Control.CSoundMenu.SoundFunc.Func_ChannelDelete;
            // The flat list and both tab grids share one handler, so whichever grid the user works
            // in drives the player channel and the delete button.
            this.dgvChannel.SelectionChanged += new EventHandler(dgvChannel_SelectionChanged);
            this.dgvChannelTab1.SelectionChanged += new EventHandler(dgvChannel_SelectionChanged);
            this.dgvChannelTab2.SelectionChanged += new EventHandler(dgvChannel_SelectionChanged);
        }

        /// <summary>
        /// 画面_Load
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void frmChannelDelete_Load(object sender, EventArgs e)
        {
            // 複数行選択を設定
            dgvChannel.MultiSelect = true;
            // Multi-select on every grid lets the delete loop handle several channels in one
            // click.
            this.dgvChannelTab1.MultiSelect = true;
            this.dgvChannelTab2.MultiSelect = true;
        }

        /// <summary>
        /// 画面_FormClosing
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void frmChannelDelete_FormClosing(object sender, FormClosingEventArgs e)
        {
            //音声を停止
            if (SoundPlayCmp.Playing)
            {
                // Playback is stopped before the form closes so that sound does not continue after
                // the screen is gone.
                SoundPlayCmp.StopPlaying();
            }
        }
        #endregion

        #region ボタン

        #region 削除
        /// <summary>
        /// 削除ボタン_Click
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Holds the message channel id of the row being processed in the deletion loop below.
            int msgChId = 0;

            //データが選択されているか確認
            if (this.GetSelectedDataGridView().SelectedRows.Count == 0)
            {
                // With no row selected in the active grid, only a notice is shown and no deletion
                // takes place.
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.DeleteChannel_NotSelected, this.Text);
                return;
            }

            // These flags are collected across all selected rows and decide which confirmation
            // prompt is shown.
            bool SoundFileExist = false;
            bool UsedChannelExist = false;

            DataGridView dgv = this.GetSelectedDataGridView();
            foreach (DataGridViewRow row in dgv.SelectedRows)
            {
                // 利用中がある場合
                if (ChLogic.GetUseFlag(ChLogic.MesTbl[this.GetChannelIndex(row.Index)].MessageChannelId) == 1)
                {
                    // A use flag of 1 on any one selected row marks the whole selection as
                    // containing a channel in use.
                    UsedChannelExist = true;
                }

                // 音声ファイルがある場合
                if (ChLogic.GetExistFlag(ChLogic.MesTbl[this.GetChannelIndex(row.Index)].MessageChannelId) == 1)
                {
                    SoundFileExist = true;
                }
            }

            // Starts as No, so if no selected row is in use or has a sound file, no prompt appears
            // and the deletion block is skipped; for example, two rows with use flags 0 and 1 show
            // the in-use prompt, which takes precedence over the sound-file prompt.
            DialogResult MessageResult = DialogResult.No;

            // 利用中が存在する場合
            if (UsedChannelExist)
            {
                //利用中チャンネルを削除しますか？
                MessageResult = CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.DeleteChannel_ChannelUsed, this.Text);
            }
            // 音声ファイルがある場合
            else if (SoundFileExist)
            {
                // 音声ファイルのあるチャンネルを削除しますか？
                MessageResult = CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.DeleteChannel_SoundFileExist, this.Text);
            }

            // 了承した場合
            if (MessageResult == DialogResult.Yes)
            {
                // Second pass over the same selection; rows without a sound file are left
                // unchanged even after the user confirms.
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    // Row index is mapped through GetChannelIndex to the MesTbl entry, then to its
                    // channel id, in the same way as in the first pass.
                    msgChId = ChLogic.MesTbl[this.GetChannelIndex(row.Index)].MessageChannelId;

                    // 音声ファイルが有る場合
                    if (ChLogic.GetExistFlag(msgChId) == 1)
                    {

                        //音声ファイル情報を削除
                        ChLogic.DeleteChannelList(msgChId);

                        // チャンネルリストのチャンネル名を既定の名称に更新する
                        ChLogic.UpdateChannelList(msgChId, ChLogic.GetDefaultChannelName(msgChId, this.Mode));
                    }
                }

                // チャンネルリストをDBに書き込む
                UpdateMessageTbl();

                // チャンネルリスト一覧
                ShowListView();

                // Re-evaluates the selection against the refreshed list so that the player channel
                // and the delete button match the cleared data.
                this.dgvChannel_SelectionChanged(dgv, e);
            }
        }
        #endregion

        #endregion

        #region 音声再生
        /// <summary>
        /// 音声再生クリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void SoundPlayCmp_PlayClick(object sender, TS_500PC.Control.PlayEventArgs e)
        {
            // Locks the screen while sound is playing so that the selection and list cannot change
            // under the player.
            this.SetControlNonActive();
        }

        /// <summary>
        /// 停止したとき
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void SoundPlayCmp_SoundStop(object sender, EventArgs e)
        {
            // Unlocks the screen after playback ends; the delete button is enabled here whatever
            // the current selection is.
            this.SetControlActive();
        }

        #endregion

        #region 一覧の選択
        /// <summary>
        /// 一覧の選択変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void dgvChannel_SelectionChanged(object sender, EventArgs e)
        {
            // 1行だけ選択されている場合
            if ((!this._ChannelListTabVisible && this.dgvChannel.SelectedRows.Count == 1) ||
                (this._ChannelListTabVisible && this.tabChannelList.SelectedIndex == 0 && this.dgvChannelTab1.SelectedRows.Count == 1) ||
                (this._ChannelListTabVisible && this.tabChannelList.SelectedIndex == 1 && this.dgvChannelTab2.SelectedRows.Count == 1))
            {
                // SoundPlayCmpのメッセージチャンネルを設定する
                SoundPlayCmp.MessageChannel = SelectedChannelId;

            }
            else
            {
                // SoundPlayCmpの再生ボタンを無効にする
                SoundPlayCmp.PlayButtonEnable = false;
            }

            // Uses the same grid lookup as the delete click; for example, three selected rows with
            // file flags 0, 1 and 0 enable the button, while all zeros disable it.
            DataGridView dgv = this.GetSelectedDataGridView();

            // 音声ファイルのある行が選択されている場合、削除ボタンを有効にする
            if (dgv.SelectedRows.Cast<DataGridViewRow>().Any(x => ChLogic.GetExistFlag(ChLogic.MesTbl[this.GetChannelIndex(x.Index)].MessageChannelId) == 1))
            {
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }
        }
        #endregion

        #endregion

        #region メソッド
        /// <summary>
        /// コントロールを操作不可能な状態にする
        /// </summary>
        private void SetControlNonActive()
        {
            // The menu, the flat list, the tab container and the delete button are disabled
            // together so that no other screen action runs during playback.
            this.SoundMenu.Enabled = false;
            this.dgvChannel.Enabled = false;
            this.tabChannelList.Enabled = false;
            this.btnDelete.Enabled = false;
        }

        /// <summary>
        /// コントロールを操作可能な状態にする
        /// </summary>
        private void SetControlActive()
        {
            this.SoundMenu.Enabled = true;
            this.dgvChannel.Enabled = true;
            this.tabChannelList.Enabled = true;
            this.btnDelete.Enabled = true;
        }
        #endregion
    }
}
