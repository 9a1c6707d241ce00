/*
 * Lets the user view and edit an English user dictionary and hear a preview of a word. The
 * constructor reads the dictionary file into DicLogicEng, sorts it by word and mirrors it into the
 * grid, with one blank row at the end for new entries while there is room. Grid row index equals
 * WordList index, and selection, save and delete all depend on that match. Save and delete change
 * WordList and then rebuild the grid, and closing the form writes WordList back to the file.
 * Preview builds a temporary one-word dictionary, synthesizes the word and plays it, while
 * timSound polls playback and restores the controls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SoundApp.Interface;
using SoundApp.SoundLogic;
using TS_500PC.SoundLogic;
using System.Data;

namespace SoundApp
{
    /// <summary>
    /// 単語のリストを辞書ファイルから読み出して表示する
    /// 単語を検索して登録・変更・削除する
    /// 単語を選択して試聴する
    /// </summary>
    public partial class frmDictionaryEng : Form, IfrmDictionary
    {
        /// <summary>
        /// Holds the word list for the whole session; every edit changes this in memory, and it is
        /// written to file only in FormClosing.
        /// </summary>
        CDictionaryLogicEng DicLogicEng = null;
        /// <summary>
        /// Supplied by the caller and used only for preview synthesis with the temporary
        /// dictionary.
        /// </summary>
        CVoiceCreateLogicEng VCLogicEng = null;
        /// <summary>
        /// Configured once in the constructor from Format; its Playing flag drives the play/stop
        /// toggle and the timer.
        /// </summary>
        CSoundPlay Player;
        CDefines.Talker Talker;
        CWaveHeader.FormatFlag Format;

        /// <summary>
        /// 辞書の最大単語数
        /// </summary>
        const int DictionaryMaxSize = CDefines.DictionaryWordNum;

        /// <summary>
        /// 単語リストの要素
        /// </summary>
        public enum WordList
        {
            /// <summary>
            /// Cell indexes for each grid row; they must stay in the same order as the designer's
            /// colNumber, colWord, colPronum columns.
            /// </summary>
            NUMBER = 0,
            WORD,
            PRONUM
        };

        /// <summary>
        /// 辞書更新判定用
        /// </summary>
        public bool Updated { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmDictionaryEng(CVoiceCreateLogicEng vcl, CDefines.Talker talker, CWaveHeader.FormatFlag format)
            : base()
        {
            // Must run first, because ShowWordList below fills dgvWord, which is created here.
            InitializeComponent();

            // 音声作成LogicEng
            VCLogicEng = vcl;
            Talker = talker;
            Format = format;

            // 辞書LogicEng
            this.DicLogicEng = new CDictionaryLogicEng();

            // 音声プレイヤー
            Player = new CSoundPlay();
            // The preview is always mono, and its format id, sample rate and bits per sample all
            // come from the same Format flag that synthesis uses.
            Player.FormatInfo.FormatId = CWaveHeader.FormatFlagToFormatId(Format);
            Player.FormatInfo.ChannelNum = CWaveHeader.ChannelNum.MONORAL;
            Player.FormatInfo.Frequency = CWaveHeader.FormatFlagToFs(Format);
            Player.FormatInfo.BitPerSample = CWaveHeader.FormatFlagToBPS(Format);

            // 辞書ファイルから単語を抽出して表示
            ShowWordList();

            // 辞書更新判定		
            Updated = false;
        }

        /// <summary>
        /// 単語のリストを辞書ファイルから読み出して表示する
        /// </summary>
        void ShowWordList()
        {
            // ワードリスト消去
            this.dgvWord.Rows.Clear();

            // ユーザ辞書の読込	
            if (DicLogicEng.ReadDictionaryFile(CDefines.DictionaryFileEng) == false)
            {
                //辞書ファイルが存在していれば
                string strErr = string.Empty;
                // When the file cannot be read, any existing file is deleted; a failure to delete
                // is only added to the error text.
                try
                {
                    if (File.Exists(CDefines.DictionaryFileEng))
                        File.Delete(CDefines.DictionaryFileEng);
                }
                catch (System.Exception e)
                {
                    strErr = e.Message;
                }

                // Shows the read error text followed by any delete exception message.
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.VoiceCreate_DictionaryFileReadError, DicLogicEng.ErrorMessage + strErr, this.Text);
                // A single blank row still lets the Load handler select a last row and lets the
                // user register new words.
                this.dgvWord.Rows.Add(1);
                return;
            }

            // WordListを辞書の登録順で表示
            if (DicLogicEng.WordList.Count() != 0)
            {
                // Replaces WordList with a sorted copy cut to DictionaryMaxSize, so from here on
                // the grid rows and WordList indexes line up.
                this.DicLogicEng.WordList = this.DicLogicEng.WordList.OrderBy(x => x.Word).Take(DictionaryMaxSize).ToList();	// ソート＆最大単語数を制限
                this.dgvWord.Rows.Add(this.DicLogicEng.WordList.Count());
                foreach (var item in this.DicLogicEng.WordList)
                {
                    // The row index comes from the item's position in the list, so the number
                    // column is index+1, padded to width 3 (index 4 gives "  5").
                    int i = DicLogicEng.WordList.IndexOf(item);
                    this.dgvWord.Rows[i].Cells[(int)WordList.NUMBER].Value = string.Format("{0,3}", i + 1);
                    this.dgvWord.Rows[i].Cells[(int)WordList.WORD].Value = item.Word;
                    this.dgvWord.Rows[i].Cells[(int)WordList.PRONUM].Value = item.Pronunciation;
                }
            }
            // 単語リストの最後に空行を追加（登録用）
            if (this.DicLogicEng.WordList.Count() < DictionaryMaxSize)
            {
                // At the maximum size no blank row is added, so new words can't be entered until
                // one is deleted.
                this.dgvWord.Rows.Add(1);
            }

            // ConstWordListを辞書順に並び替えし、辞書全体の語数制限をする。
            if (this.DicLogicEng.ConstWordList.Count() != 0)
            {
                // ConstWordList is sorted and cut the same way but is not shown in the grid.
                this.DicLogicEng.ConstWordList = this.DicLogicEng.ConstWordList.OrderBy(x => x.Word).Take(DictionaryMaxSize).ToList();
            }
        }


        /// <summary>
        /// 検索した単語を表示する
        /// </summary>
        void ShowWordList(List<CDictionaryElementEng> list)
        {
            // ワードリスト消去
            this.dgvWord.Rows.Clear();

            // SearchListを表示		
            if (list.Count() != 0)
            {
                // Fills the grid like the file-loading overload but does not sort, so rows follow
                // the list's current order.
                this.dgvWord.Rows.Add(list.Count());
                foreach (var item in list)
                {
                    // Each row's number column is its list index plus one, so numbering stays
                    // continuous after an add or delete.
                    int i = list.IndexOf(item);
                    this.dgvWord.Rows[i].Cells[(int)WordList.NUMBER].Value = string.Format("{0,3}", i + 1);
                    this.dgvWord.Rows[i].Cells[(int)WordList.WORD].Value = item.Word;
                    this.dgvWord.Rows[i].Cells[(int)WordList.PRONUM].Value = item.Pronunciation;
                }
            }

            // 単語リストの最後に空行を追加（登録用）
            if (this.DicLogicEng.WordList.Count() < DictionaryMaxSize)
            {
                // Checks WordList rather than the list passed in; every caller here passes
                // WordList, so both counts agree.
                this.dgvWord.Rows.Add(1);
            }

            // Selecting the last row raises SelectionChanged, which loads that row into the edit
            // fields; callers that want another row reselect it afterwards.
            this.dgvWord.Rows[this.dgvWord.RowCount - 1].Selected = true;
            this.dgvWord.FirstDisplayedScrollingRowIndex = this.dgvWord.RowCount - 1;
        }

        /// <summary>
        /// 閉じるボタンクリック処理
        /// </summary>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 単語リスト行選択時処理
        /// </summary>
        private void dgvWord_SelectionChanged(object sender, EventArgs e)
        {
            // 選択行なしの場合、強制的に最新行を選択させる
            if ((sender as DataGridView).SelectedRows.Count == 0 && (sender as DataGridView).CurrentCell != null)
            {
                (sender as DataGridView).Rows[(sender as DataGridView).CurrentCell.RowIndex].Selected = true;
            }

            // 選択行がある場合
            if ((sender as DataGridView).SelectedRows.Count == 1)
            {
                // The selected row index is also the WordList index, since the grid is filled in
                // WordList order.
                int b = (sender as DataGridView).SelectedRows[0].Index;

                // 最終行（空行）
                if (b >= DicLogicEng.WordList.Count)
                {
                    // A row index at or past WordList.Count is the blank entry row, so the fields
                    // are cleared and Delete stays off.
                    textNumber.Text = "";
                    this.textWord.Text = "";
                    this.textPronun.Text = "";
                    btnDelete.Enabled = false;
                }
                else // 最終行ではない
                {
                    // The number box shows the same index+1 as the grid's number column.
                    textNumber.Text = (b + 1).ToString();
                    this.textWord.Text = DicLogicEng.WordList[b].Word;
                    this.textPronun.Text = DicLogicEng.WordList[b].Pronunciation;
                    btnDelete.Enabled = true;
                }

            }
            else // 選択行がない場合
            {
                // With no selection the fields are cleared and Delete is disabled, matching the
                // blank-row case.
                textNumber.Text = "";
                this.textWord.Text = "";
                this.textPronun.Text = "";
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// 登録ボタンクリック処理
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // 選択行がない
            if (this.dgvWord.SelectedRows.Count == 0)
            {
                // Save needs a target row, either the blank row for a new entry or an existing
                // word to overwrite.
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Dictionary_NotSelected, this.Text);
                return;
            }

            // 入力欄チェック
            if (CheckInputText() == false)
            {
                // CheckInputText has already shown the reason for the failure.
                return;
            }

            // Captured before any rebuild, because ShowWordList moves the selection to the last
            // row.
            int idx = dgvWord.SelectedRows[0].Index;
            string strWord = this.textWord.Text;

            // 同じ単語が存在するか？
            if (this.DicLogicEng.ExistSameWord(strWord))
            {
                // 確認ダイアログ
                if (CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Dictionary_ExistSameWordEng, strWord, this.Text) == DialogResult.Yes)
                {
                    // A matching word is updated by its text, whatever row is selected, after the
                    // user confirms.
                    this.DicLogicEng.UpdateWord(strWord, this.textPronun.Text, CDictionaryLogicEng.EnglishDictionaryCategory.a.ToString(), "");
                    this.Updated = true;       // 辞書更新判定

                    ShowWordList(DicLogicEng.WordList);

                    // Finds the updated word by exact match; if not found, -1 falls back to the
                    // last row.
                    idx = DicLogicEng.WordList.IndexOf(DicLogicEng.WordList.FirstOrDefault(x => x.Word.Equals(strWord)));

                    if (idx < 0)
                    {
                        idx = dgvWord.Rows.Count - 1;
                    }

                    dgvWord.Rows[idx].Selected = true;
                    dgvWord.FirstDisplayedScrollingRowIndex = idx;
                }
            }
            else  // 同じ単語がない場合
            {
                // 空白行なら新規登録
                if (dgvWord.Rows[idx].Cells[(int)WordList.WORD].Value == null && dgvWord.Rows[idx].Cells[(int)WordList.PRONUM].Value == null)
                {
                    // A row whose word and pronunciation cells are both null is the blank row, so
                    // the entry is added as new.
                    this.DicLogicEng.AddWord(strWord, this.textPronun.Text, CDictionaryLogicEng.EnglishDictionaryCategory.a.ToString(), "");
                    this.Updated = true;       // 辞書更新判定

                    // After adding, the rebuild leaves the last row selected.
                    ShowWordList(this.DicLogicEng.WordList);
                }
                else // 選択行を上書き
                {
                    // 確認ダイアログ
                    if (CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Dictionary_OverWrite, this.Text) == DialogResult.Yes)
                    {
                        // Overwrites by position, which is valid only because the grid row index
                        // equals the WordList index.
                        this.DicLogicEng.UpdateWord(dgvWord.SelectedRows[0].Index, strWord, this.textPronun.Text, CDictionaryLogicEng.EnglishDictionaryCategory.a.ToString(), "");
                        this.Updated = true;       // 辞書更新判定

                        ShowWordList(this.DicLogicEng.WordList);

                        // Reselects the edited row, since the rebuild moved the selection to the
                        // last row.
                        dgvWord.Rows[idx].Selected = true;
                        dgvWord.FirstDisplayedScrollingRowIndex = idx;
                    }
                }
            }
        }

        /// <summary>
        /// 削除ボタンクリック処理
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // 確認ダイアログ
            if (CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Dictionary_Delete, this.Text) == DialogResult.Yes)
            {
                // Delete is enabled only on word rows, so this index is within WordList.
                int idx = dgvWord.SelectedRows[0].Index;
                // 単語リストから削除
                this.DicLogicEng.DeleteWord(idx);
                // The file itself is not changed until the form closes.
                this.Updated = true;       // 辞書更新判定

                ShowWordList(this.DicLogicEng.WordList);

                // After the delete, this index points at the next word or, if the last word was
                // removed, at the blank row (with 3 words, deleting index 2 selects blank row 2).
                this.dgvWord.Rows[idx].Selected = true;
            }
        }

        /// <summary>
        /// 再生ボタンクリック処理
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            // 再生中でない場合
            if (this.Player.Playing == false)
            {
                // Preview uses the unsaved text in the edit fields, so words can be heard before
                // they are registered.
                if (CheckInputText())
                {
                    // 辞書データ作成
                    CDictionaryLogicEng TmpDicLogicEng = new CDictionaryLogicEng();
                    // A temporary dictionary with only this entry, kept apart from DicLogicEng.
                    TmpDicLogicEng.AddWord(textWord.Text, textPronun.Text, CDictionaryLogicEng.EnglishDictionaryCategory.a.ToString(), "");

                    // ユーザ辞書一時ファイルの作成・音声の一時ファイルを作成・ロードユーザ辞書・再生・アンロードユーザ辞書
                    // 作成できなければエラー
                    if (TmpDicLogicEng.WriteDictionaryFile(CDefines.DictionaryFileEngTmp) == false ||
                        VCLogicEng.LoadUserDictionary(CDefines.DictionaryFileEngTmp, CDefines.DictionaryIndexEngTmp) == false ||
                        VCLogicEng.CreateVoiceToRawFile(textWord.Text, CDefines.TempVoiceFile, Format, Talker, CDefines.DictionaryIndexEngTmp) == false)
                    {
                        // The || chain stops at the first failing step, and the message joins both
                        // error texts.
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.VoiceCreate_VoiceCreateError, TmpDicLogicEng.ErrorMessage + VCLogicEng.ErrorMessage, Text);
                    }
                    else
                    {
                        // 音声データセット
                        if (Player.SetData() == false)
                        {
                            CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.SoundDataSetError, Player.ErrorMessage, Text);
                        }
                        else // 音声再生
                        {
                            if (this.Player.Play() == false)
                            {
                                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.SoundPlayError, Player.ErrorMessage, Text);
                            }
                        }
                        // Runs whenever synthesis succeeded, even if setting the data or playing
                        // failed; the timer's next tick then restores the controls.
                        SetControlNonActive();
                    }
                    // Runs after every preview attempt, including when loading the temporary
                    // dictionary failed.
                    VCLogicEng.UnloadUserDictionary(CDefines.DictionaryIndexEngTmp);
                }
                // Started even when input checks fail; the first tick then sees Playing false and
                // restores the controls. With no Interval set, the default of 100 ms applies.
                this.timSound.Start();
            }
            else // 再生中なら停止
            {
                // Only stops playback; the timer tick notices Playing is false and re-enables the
                // controls.
                this.Player.Stop();
            }
        }

        /// <summary>
        /// カタカナ入力ボタンクリック処理(カタカナから変換した発音記号を読みにする)
        /// </summary>
        private void btnKatakana_Click(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed when the block ends.
            using (frmKatakanaEng dlg = new frmKatakanaEng())
            {
                dlg.ShowDialog(this);
                // The pronunciation is replaced only when the dialog reports a result; cancelling
                // leaves it as it was.
                if (dlg.Updated)
                {
                    this.textPronun.Text = dlg.PhoneticSymbols;
                }
            }
        }

        /// <summary>
        /// 再生ボタン再生中表示処理
        /// </summary>
        private void timSound_Tick(object sender, EventArgs e)
        {
            // Polls playback; once it has ended, the player is stopped, polling ends and the edit
            // controls come back.
            if (this.Player.Playing == false)
            {
                this.Player.Stop();

                this.timSound.Stop();
                this.SetControlActive();
            }
        }

        /// <summary>
        /// 表示ロード時処理
        /// </summary>
        private void frmDictionaryEng_Load(object sender, EventArgs e)
        {
            // 強制的に最新行を選択
            this.dgvWord.Rows[this.dgvWord.RowCount - 1].Selected = true;
        }

        /// <summary>
        /// 表示クローズ処理
        /// </summary>
        private void frmDictionaryEng_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 音声が再生中なら音声を停止
            if (this.Player.Playing == true)
            {
                // Stops any preview before the dictionary is saved.
                this.Player.Stop();
            }

            // WordList is written on every close, whether or not Updated is set.
            if (this.DicLogicEng.WriteDictionaryFile(CDefines.DictionaryFileEng) == false)
            {
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.VoiceCreate_DictionaryFileWriteError, DicLogicEng.ErrorMessage, this.Text);
                // Cancelling keeps the form open, so it cannot close while the write keeps
                // failing.
                e.Cancel = true;
                return;
            }

        }

        /// <summary>
        /// 登録時の入力チェック
        /// </summary>
        private bool CheckInputText()
        {
            // 単語が入力されていない
            if (this.textWord.Text.Equals(""))
            {
                // The checks run in order and only the first failure is reported: empty word,
                // empty pronunciation, then a leading space in the pronunciation.
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Dictionary_InputWordNullError, this.Text);
                return false;
            }

            if (this.textPronun.Text.Equals(""))
            {
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Dictionary_InputPronunNullError, this.Text);
                return false;
            }

            // Only a space at position 0 is rejected; spaces later in the pronunciation are
            // allowed.
            if (this.textPronun.Text.IndexOf(' ') == 0)
            {
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Dictionary_InputPronunTextTopSpaceError, this.Text);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 試聴中のコントロール非活性処理
        /// </summary>
        private void SetControlNonActive()
        {
            // Play stays enabled and shows the stop image, so the same button stops the preview;
            // the Katakana button is left as it is.
            btnPlay.BackgroundImage = global::SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_停止;
            btnSave.Enabled = false;
            btnDelete.Enabled = false;
            btnReturn.Enabled = false;
            labPlay.Text = "停止";
            textPronun.Enabled = false;
            textWord.Enabled = false;
            // Disabling the grid stops the selection from changing during playback.
            dgvWord.Enabled = false;
        }

        /// <summary>
        /// 試聴中のコントロール活性処理
        /// </summary>
        private void SetControlActive()
        {
            btnPlay.BackgroundImage = global::SoundApp.Properties.Resources.TS500メッセージ編集_音声操作_再生;
            btnSave.Enabled = true;
            // Delete comes back only for a selected word row, the same rule that SelectionChanged
            // uses.
            if (dgvWord.SelectedRows.Count == 1)
            {
                if(dgvWord.SelectedRows[0].Index < DicLogicEng.WordList.Count)
                {
                    btnDelete.Enabled = true;
                }
            }
            btnReturn.Enabled = true;
            labPlay.Text = "再生";
            textPronun.Enabled = true;
            textWord.Enabled = true;
            dgvWord.Enabled = true;
        }
    }
}
