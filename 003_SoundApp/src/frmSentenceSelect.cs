using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SoundApp.SoundLogic;
using TS_500PC.SoundLogic;
using static SoundApp.SoundLogic.CMessageDialog;

namespace SoundApp
{
    /// <summary>
    /// 文章一覧・テンプレートの文章を選ぶ画面(文章ファイル VoiceSentence(Eng).xml、CSentenceFileLogic)。
    /// 選んだ文章とタグは SelectedSentenceText / SelectedSentenceTag、選択で DialogResult.OK。
    /// 保存する文章を渡して開くと(一覧が満杯のとき)、選んだ文章をその文章で上書きして保存する。
    /// </summary>
    public class frmSentenceSelect : Form
    {
        public enum ViewMode
        {
            Select,     // 文章一覧(ユーザ文章)
            Template,   // テンプレート
        }

        /// <summary>表示する文章(開く前に設定する)</summary>
        public ViewMode Mode { get; set; }

        /// <summary>選んだ文章(改行は \r\n)</summary>
        public string SelectedSentenceText { get; private set; }

        /// <summary>選んだ文章のタグ</summary>
        public CTagList SelectedSentenceTag { get; private set; }

        private readonly CSentenceFileLogic FileLogic = new CSentenceFileLogic();
        private readonly CDefines.VT_LANGUAGE Language;
        private readonly string SentenceFile;

        /// <summary>上書きで保存する文章(null なら選択)</summary>
        private readonly string NewTitle;
        private readonly string NewText;
        private readonly CTagList NewTag;

        /// <summary>ファイルの文章(番号 - 1 の位置)と、一覧の行が指す位置</summary>
        private List<CSentenceFileLogic.VoiceSentence> Sentences;
        private List<int> RowIndex = new List<int>();

        private readonly ListBox lstSentence = new ListBox();
        private readonly TextBox textSentence = new TextBox();
        private readonly Button btnSelect = new Button();
        private readonly Button btnClose = new Button();

        public frmSentenceSelect(CDefines.VT_LANGUAGE language, string file)
        {
            Language = language;
            SentenceFile = file;

            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(560, 330);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            lstSentence.Location = new Point(12, 12);
            lstSentence.Size = new Size(200, 268);
            lstSentence.SelectedIndexChanged += lstSentence_SelectedIndexChanged;
            lstSentence.DoubleClick += btnSelect_Click;
            textSentence.Location = new Point(222, 12);
            textSentence.Size = new Size(326, 268);
            textSentence.Multiline = true;
            textSentence.ReadOnly = true;
            textSentence.ScrollBars = ScrollBars.Vertical;
            btnSelect.Text = "選択";
            btnSelect.Location = new Point(380, 292);
            btnSelect.Size = new Size(75, 23);
            btnSelect.Enabled = false;
            btnSelect.Click += btnSelect_Click;
            btnClose.Text = "閉じる";
            btnClose.Location = new Point(470, 292);
            btnClose.Size = new Size(75, 23);
            btnClose.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new System.Windows.Forms.Control[] { lstSentence, textSentence, btnSelect, btnClose });
            CancelButton = btnClose;
            ResumeLayout(false);
        }

        /// <summary>満杯の文章一覧で、選んだ文章を title・text・tag で上書きする</summary>
        public frmSentenceSelect(string title, string text, CTagList tag, CDefines.VT_LANGUAGE language, string file)
            : this(language, file)
        {
            NewTitle = title;
            NewText = text;
            NewTag = tag;
            btnSelect.Text = "上書き";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            bool template = Mode == ViewMode.Template;
            Text = NewText != null ? "上書きする文章の選択" : template ? "テンプレート" : "文章一覧";

            // 読み込みは番号の位置に入れるので、件数分の空の文章を用意しておく
            Sentences = Enumerable.Repeat(new CSentenceFileLogic.VoiceSentence(), template ? CDefines.TemplateSentenceNum : CDefines.UserSentenceNum).ToList();
            if (!FileLogic.OpenSentenceFile(SentenceFile, Language)
                || !(template ? FileLogic.ReadTemplateText(ref Sentences) : FileLogic.ReadUserSentenceText(ref Sentences)))
            {
                ShowMessageDialog(DialogMessage.SentenceSelect_SentenceFileReadError, FileLogic.ErrorMessage, Text);
                return;
            }
            for (int i = 0; i < Sentences.Count; i++)
            {
                if (Sentences[i].Title != null)
                {
                    RowIndex.Add(i);
                    lstSentence.Items.Add(string.Format("{0,3} {1}", i + 1, Sentences[i].Title));
                }
            }
        }

        private void lstSentence_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnSelect.Enabled = lstSentence.SelectedIndex >= 0;
            textSentence.Text = lstSentence.SelectedIndex < 0 ? "" : ToScreenText(Sentences[RowIndex[lstSentence.SelectedIndex]].Text);
        }

        /// <summary>ファイルから読んだ文章の改行(\n)を文章編集の改行(\r\n)にする。タグの位置は \r\n で数えている。</summary>
        private static string ToScreenText(string text)
        {
            return text.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (lstSentence.SelectedIndex < 0)
            {
                return;
            }
            int index = RowIndex[lstSentence.SelectedIndex];
            if (NewText != null)
            {
                if (FileLogic.OverWriteUserSentence(index, NewTitle, NewText, NewTag) && FileLogic.SaveFile(SentenceFile))
                {
                    ShowMessageDialog(DialogMessage.VoiceCreate_SentenceSave, Text);
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    ShowMessageDialog(DialogMessage.VoiceCreate_SentenceSaveError, FileLogic.ErrorMessage, Text);
                }
                return;
            }

            CTagList tag = new CTagList();
            if (!(Mode == ViewMode.Template ? FileLogic.ReadTemplateTag(index, ref tag) : FileLogic.ReadUserSentenceTag(index, ref tag)))
            {
                ShowMessageDialog(DialogMessage.SentenceSelect_SentenceFileReadError, FileLogic.ErrorMessage, Text);
                return;
            }
            SelectedSentenceText = ToScreenText(Sentences[index].Text);
            SelectedSentenceTag = tag;
            DialogResult = DialogResult.OK;
        }
    }
}
