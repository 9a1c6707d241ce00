using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SoundApp.Interface;
using SoundApp.SoundLogic;
using TS_500PC.Controls;
using TS_500PC.SoundLogic;
using static SoundApp.SoundLogic.CMessageDialog;

namespace SoundApp
{
    /// <summary>
    /// 日本語のユーザ辞書(CDefines.DictionaryFile、CDictionaryLogic)。単語と読み(カタカナ)を登録・変更・削除し、
    /// 読みを試聴する。閉じるときに辞書ファイルへ書き込む。
    /// </summary>
    public class frmDictionary : Form, IfrmDictionary
    {
        /// <summary>新しく登録する単語の品詞</summary>
        private const string DefaultPart = "名詞";

        /// <summary>読みに入力できる文字</summary>
        private const string KatakanaChars = "アイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワヲンガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポヴーァィゥェォヵヶヮャュョッ";

        private readonly CDictionaryLogic DicLogic = new CDictionaryLogic();
        private readonly CVoiceCreateLogic VCLogic;
        private readonly CWaveHeader.FormatFlag Format;
        private readonly CSoundPlay Player = new CSoundPlay();

        private readonly DataGridView dgvWord = new DataGridView();
        private readonly UCTextBox textWord = new UCTextBox();
        private readonly UCTextBox textPronun = new UCTextBox();
        private readonly Button btnSave = new Button();
        private readonly Button btnDelete = new Button();
        private readonly Button btnPlay = new Button();
        private readonly Button btnReturn = new Button();
        private readonly Timer timSound = new Timer();

        /// <summary>辞書を変更したか</summary>
        public bool Updated { get; set; }

        /// <param name="vcl">読み込み済みの日本語音声合成(試聴に使う)</param>
        /// <param name="talker">話者(日本語の音声合成は読み込んだ話者で作るので使わない)</param>
        /// <param name="format">試聴の音声形式</param>
        public frmDictionary(CVoiceCreateLogic vcl, CDefines.Talker talker, CWaveHeader.FormatFlag format)
        {
            VCLogic = vcl;
            Format = format;
            Player.FormatInfo.FormatId = CWaveHeader.FormatFlagToFormatId(format);
            Player.FormatInfo.ChannelNum = CWaveHeader.ChannelNum.MONORAL;
            Player.FormatInfo.Frequency = CWaveHeader.FormatFlagToFs(format);
            Player.FormatInfo.BitPerSample = CWaveHeader.FormatFlagToBPS(format);
            InitializeComponent();

            try
            {
                DicLogic.ReadDictionaryFile(CDefines.DictionaryFile);
            }
            catch (Exception ex)
            {
                // 読めない辞書ファイルは削除し、閉じるときに書き直す
                File.Delete(CDefines.DictionaryFile);
                DicLogic.WordList.Clear();
                ShowMessageDialog(DialogMessage.VoiceCreate_DictionaryFileReadError, ex.Message, Text);
            }
            DicLogic.WordList = DicLogic.WordList.OrderBy(x => x.Word).Take(CDefines.DictionaryWordNum).ToList();
            ShowWordList(DicLogic.WordList.Count);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(649, 332);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "辞書";

            dgvWord.Location = new Point(12, 12);
            dgvWord.Size = new Size(359, 308);
            dgvWord.AllowUserToAddRows = false;
            dgvWord.AllowUserToDeleteRows = false;
            dgvWord.MultiSelect = false;
            dgvWord.ReadOnly = true;
            dgvWord.RowHeadersVisible = false;
            dgvWord.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvWord.Columns.Add("colNumber", "No");
            dgvWord.Columns.Add("colWord", "単語");
            dgvWord.Columns.Add("colPronun", "読み");
            dgvWord.Columns[0].Width = 40;
            dgvWord.Columns[1].Width = 150;
            dgvWord.Columns[2].Width = 150;
            dgvWord.SelectionChanged += dgvWord_SelectionChanged;

            Controls.Add(new Label { Text = "単語：", AutoSize = true, Location = new Point(385, 19) });
            textWord.Location = new Point(430, 16);
            textWord.Size = new Size(200, 19);
            textWord.MaxLength = CDefines.PronunTextMaxLength;
            Controls.Add(new Label { Text = "読み：", AutoSize = true, Location = new Point(385, 47) });
            textPronun.Location = new Point(430, 44);
            textPronun.Size = new Size(200, 19);
            textPronun.MaxLength = CDefines.PronunTextMaxLength;
            textPronun.ImeMode = ImeMode.Katakana;
            textPronun.InputMode = UCTextBox.INPUT_MODE.OptionCharOnly;
            textPronun.OptionCharAdd = KatakanaChars;

            SetButton(btnPlay, "再生", new Point(430, 76), btnPlay_Click);
            SetButton(btnDelete, "削除", new Point(470, 196), btnDelete_Click);
            SetButton(btnSave, "登録", new Point(555, 196), btnSave_Click);
            SetButton(btnReturn, "閉じる", new Point(555, 297), (s, e) => Close());
            timSound.Interval = 100;
            timSound.Tick += timSound_Tick;

            Controls.AddRange(new System.Windows.Forms.Control[] { dgvWord, textWord, textPronun });
            ResumeLayout(false);
        }

        private void SetButton(Button button, string text, Point location, EventHandler click)
        {
            button.Text = text;
            button.Location = location;
            button.Size = new Size(75, 23);
            button.Click += click;
            Controls.Add(button);
        }

        /// <summary>単語の一覧を表示する(最後の空行は登録用)。select の行を選ぶ。</summary>
        private void ShowWordList(int select)
        {
            dgvWord.Rows.Clear();
            for (int i = 0; i < DicLogic.WordList.Count; i++)
            {
                dgvWord.Rows.Add(string.Format("{0,3}", i + 1), DicLogic.WordList[i].Word, DicLogic.WordList[i].Pronunciation);
            }
            if (DicLogic.WordList.Count < CDefines.DictionaryWordNum)
            {
                dgvWord.Rows.Add();
            }
            if (dgvWord.RowCount > 0)
            {
                select = Math.Min(select, dgvWord.RowCount - 1);
                dgvWord.Rows[select].Selected = true;
                dgvWord.FirstDisplayedScrollingRowIndex = select;
            }
        }

        /// <summary>選んだ単語の位置(空行・未選択は -1)</summary>
        private int SelectedWord()
        {
            int row = dgvWord.SelectedRows.Count == 1 ? dgvWord.SelectedRows[0].Index : -1;
            return row < DicLogic.WordList.Count ? row : -1;
        }

        private void dgvWord_SelectionChanged(object sender, EventArgs e)
        {
            int idx = SelectedWord();
            textWord.Text = idx < 0 ? "" : DicLogic.WordList[idx].Word;
            textPronun.Text = idx < 0 ? "" : DicLogic.WordList[idx].Pronunciation;
            btnDelete.Enabled = idx >= 0;
        }

        /// <summary>登録: 同じ単語があればその読みを、空行なら新しい単語を、それ以外は選んだ単語を書き換える</summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvWord.SelectedRows.Count == 0)
            {
                ShowMessageDialog(DialogMessage.Dictionary_NotSelected, Text);
                return;
            }
            if (!CheckInputText())
            {
                return;
            }
            string word = textWord.Text;
            int idx = SelectedWord();
            if (DicLogic.ExistSameWord(word))
            {
                if (ShowMessageDialog(DialogMessage.Dictionary_ExistSameWordEng, word, Text) != DialogResult.Yes)
                {
                    return;
                }
                idx = DicLogic.WordList.FindIndex(x => x.Word == word);
                DicLogic.UpdateWord(word, textPronun.Text, DicLogic.WordList[idx].Part);
            }
            else if (idx < 0)
            {
                DicLogic.AddWord(word, textPronun.Text, DefaultPart);
                idx = DicLogic.WordList.Count - 1;
            }
            else if (ShowMessageDialog(DialogMessage.Dictionary_OverWrite, Text) == DialogResult.Yes)
            {
                DicLogic.UpdateWord(idx, word, textPronun.Text, DicLogic.WordList[idx].Part);
            }
            else
            {
                return;
            }
            Updated = true;
            ShowWordList(idx);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int idx = SelectedWord();
            if (idx >= 0 && ShowMessageDialog(DialogMessage.Dictionary_Delete, Text) == DialogResult.Yes)
            {
                DicLogic.DeleteWord(idx);
                Updated = true;
                ShowWordList(idx);
            }
        }

        /// <summary>再生: 読みを音声合成して再生する(再生中なら停止)</summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (Player.Playing)
            {
                Player.Stop();
                return;
            }
            if (!CheckInputText())
            {
                return;
            }
            if (!VCLogic.CreateVoiceToRawFile(textPronun.Text, CDefines.TempVoiceFile, Format))
            {
                ShowMessageDialog(DialogMessage.VoiceCreate_VoiceCreateError, VCLogic.ErrorMessage, Text);
            }
            else if (!Player.SetData())
            {
                ShowMessageDialog(DialogMessage.SoundDataSetError, Player.ErrorMessage, Text);
            }
            else if (!Player.Play())
            {
                ShowMessageDialog(DialogMessage.SoundPlayError, Player.ErrorMessage, Text);
            }
            else
            {
                SetControlEnabled(false);
                timSound.Start();
            }
        }

        private void timSound_Tick(object sender, EventArgs e)
        {
            if (!Player.Playing)
            {
                Player.Stop();
                timSound.Stop();
                SetControlEnabled(true);
            }
        }

        /// <summary>試聴中は停止のほかを使えなくする</summary>
        private void SetControlEnabled(bool enabled)
        {
            btnPlay.Text = enabled ? "再生" : "停止";
            btnSave.Enabled = enabled;
            btnDelete.Enabled = enabled && SelectedWord() >= 0;
            btnReturn.Enabled = enabled;
            textWord.Enabled = enabled;
            textPronun.Enabled = enabled;
            dgvWord.Enabled = enabled;
        }

        private bool CheckInputText()
        {
            if (textWord.Text.Length == 0)
            {
                ShowMessageDialog(DialogMessage.Dictionary_InputWordNullError, Text);
                return false;
            }
            if (textPronun.Text.Length == 0)
            {
                ShowMessageDialog(DialogMessage.Dictionary_InputPronunNullError, Text);
                return false;
            }
            return true;
        }

        /// <summary>閉じるときに辞書ファイルへ書き込む。書けなければ閉じない。</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (Player.Playing)
            {
                Player.Stop();
            }
            try
            {
                DicLogic.WriteDictionaryFile(CDefines.DictionaryFile);
            }
            catch (Exception ex)
            {
                ShowMessageDialog(DialogMessage.VoiceCreate_DictionaryFileWriteError, ex.Message, Text);
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }
}
