/*
 * Shows a small fixed dialog where the user types katakana, converts it to a phonetic-symbol
 * string with one button, and confirms it with another. The conversion button runs the static
 * replacement routine on the katakana box and writes the result into the phonetic box, which is
 * disabled so it is filled only by code. Saving copies that result into PhoneticSymbols, sets
 * Updated and closes. Closing any other way leaves Updated false, so a caller should check Updated
 * after the dialog closes before it reads PhoneticSymbols.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using SoundApp.SoundLogic;
using TS_500PC.Controls;

namespace SoundApp
{
	public class frmKatakanaEng : Form
	{
		/// <summary>
		/// Set false by the constructor and true only by a successful save, so it tells the caller
		/// whether PhoneticSymbols holds a result from this dialog.
		/// </summary>
		public bool Updated;

		/// <summary>
		/// Written only by the save handler, with the phonetic box text that has already passed the
		/// non-blank check.
		/// </summary>
		public string PhoneticSymbols;

		private IContainer components;

		private Button btnReturn;

		private Label labKatakana;

		private Label labPhoneticSymbols;

		private UCTextBox textKatakana;

		private UCTextBox textPhoneticSymbols;

		private Button btnPhoneticConversion;

		private Button btnSave;

		public frmKatakanaEng()
		{
			this.InitializeComponent();
			this.Updated = false;
			// Must come after InitializeComponent, which sets this box's ImeMode to NoControl and
			// would otherwise overwrite the Katakana setting.
			this.textKatakana.ImeMode = ImeMode.Katakana;
		}

		private void btnPhoneticConversion_Click(object sender, EventArgs e)
		{
			// Whitespace-only input counts as empty, so it shows the error and leaves any earlier
			// conversion result in place.
			if (string.IsNullOrWhiteSpace(this.textKatakana.Text))
			{
				CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Dictionary_InputKatakanaNullError, this.Text);
			}
			else
			{
				this.textPhoneticSymbols.Text = frmKatakanaEng.KatakanaToPhoneticSymbols(this.textKatakana.Text);
			}
		}

		private void btnReturn_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// The phonetic box is disabled, so within this form it holds text only after a
			// conversion; saving before converting hits this error.
			if (string.IsNullOrWhiteSpace(this.textPhoneticSymbols.Text))
			{
				CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.Dictionary_InputPhoneticSymbolsNullError, this.Text);
			}
			else
			{
				this.PhoneticSymbols = this.textPhoneticSymbols.Text;
				this.Updated = true;
				base.Close();
			}
		}

		/// <summary>
		/// Works by ordered string replacement, and the order carries the meaning. Long-vowel marks
		/// go first, then two-kana combinations, then lone small kana, then full-size kana, and
		/// small ッ is resolved last. Combinations must run before their base kana: if キ ran first,
		/// キャ would become "ki" followed by the small ャ's "jʌ", giving "kijʌ" instead of "kja". Any
		/// character not in a table passes through unchanged.
		/// </summary>
		private static string KatakanaToPhoneticSymbols(string katakana)
		{
			string text = katakana;
			text = text.Replace("ー", "");
			// One Replace pass is not enough, because matches do not overlap: ッッッ becomes ッッ after
			// the first pass and ッ after the second.
			while (text.Contains("ッッ"))
			{
				text = text.Replace("ッッ", "ッ");
			}
			text = text.Replace("ウァ", "wa");
			text = text.Replace("ウィ", "wi");
			text = text.Replace("ウェ", "we");
			text = text.Replace("ウォ", "woU");
			text = text.Replace("ファ", "fʌ");
			text = text.Replace("フィ", "fi");
			text = text.Replace("フェ", "fe");
			text = text.Replace("フォ", "foU");
			text = text.Replace("キャ", "kja");
			text = text.Replace("キュ", "kju");
			text = text.Replace("キョ", "kjoU");
			text = text.Replace("ギャ", "gjʌ");
			text = text.Replace("ギュ", "gju");
			text = text.Replace("ギョ", "gjoU");
			text = text.Replace("シャ", "ʃa");
			text = text.Replace("シュ", "ʃu");
			text = text.Replace("ショ", "ʃoU");
			text = text.Replace("ジャ", "ʤʌ");
			text = text.Replace("ジュ", "ʤu");
			text = text.Replace("ジョ", "ʤoU");
			text = text.Replace("チャ", "tʃa");
			text = text.Replace("チュ", "tʃu");
			text = text.Replace("チョ", "ʧoU");
			text = text.Replace("ニャ", "ŋʌ");
			text = text.Replace("ニュ", "ŋu");
			text = text.Replace("ニョ", "ŋoU");
			text = text.Replace("ヒャ", "hja");
			text = text.Replace("ヒュ", "hju");
			text = text.Replace("ヒョ", "hjoU");
			text = text.Replace("ビャ", "bjʌ");
			text = text.Replace("ビュ", "bju");
			text = text.Replace("ビョ", "bjoU");
			text = text.Replace("ピャ", "pjʌ");
			text = text.Replace("ピュ", "pju");
			text = text.Replace("ピョ", "pjoU");
			text = text.Replace("ミャ", "mjʌ");
			text = text.Replace("ミュ", "mju");
			text = text.Replace("ミョ", "mjoU");
			text = text.Replace("リャ", "ljʌ");
			text = text.Replace("リュ", "lju");
			text = text.Replace("リョ", "ljoU");
			text = text.Replace("イェ", "je");
			text = text.Replace("キェ", "kje");
			text = text.Replace("ギェ", "gje");
			text = text.Replace("クァ", "kwa");
			text = text.Replace("クィ", "kwi");
			text = text.Replace("クェ", "kwe");
			text = text.Replace("クォ", "kwo");
			text = text.Replace("グァ", "gwa");
			text = text.Replace("グィ", "gwi");
			text = text.Replace("グェ", "gwe");
			text = text.Replace("グォ", "gwo");
			text = text.Replace("シェ", "ʃe");
			text = text.Replace("ジェ", "ʤe");
			text = text.Replace("スィ", "swi");
			text = text.Replace("ズィ", "zwi");
			text = text.Replace("チェ", "ʧe");
			text = text.Replace("ツァ", "tsə");
			text = text.Replace("ツィ", "tswi");
			text = text.Replace("ツェ", "tswe");
			text = text.Replace("ツォ", "tswo");
			text = text.Replace("ティ", "ti");
			text = text.Replace("テャ", "tjʌ");
			text = text.Replace("テュ", "tju");
			text = text.Replace("テョ", "tjoU");
			text = text.Replace("ディ", "di");
			text = text.Replace("トゥ", "tu");
			text = text.Replace("ドゥ", "du");
			text = text.Replace("ヒェ", "hje");
			text = text.Replace("ビェ", "bje");
			text = text.Replace("ピェ", "pje");
			text = text.Replace("ヴァ", "va");
			text = text.Replace("ヴィ", "vi");
			text = text.Replace("ヴェ", "ve");
			text = text.Replace("ヴォ", "voU");
			// Small vowels reach this point only when no combination above consumed them, for
			// example a leading ァ.
			text = text.Replace("ァ", "a");
			text = text.Replace("ィ", "i");
			text = text.Replace("ゥ", "u");
			text = text.Replace("ェ", "e");
			text = text.Replace("ォ", "o");
			text = text.Replace("ヵ", "kʌ");
			text = text.Replace("ヮ", "wa");
			text = text.Replace("ャ", "jʌ");
			text = text.Replace("ュ", "ju");
			text = text.Replace("ョ", "joU");
			text = text.Replace("ア", "a");
			text = text.Replace("イ", "i");
			text = text.Replace("ウ", "u");
			text = text.Replace("エ", "e");
			text = text.Replace("オ", "o");
			text = text.Replace("カ", "kʌ");
			text = text.Replace("キ", "ki");
			text = text.Replace("ク", "ku");
			text = text.Replace("ケ", "ke");
			text = text.Replace("コ", "kou");
			text = text.Replace("サ", "sa");
			text = text.Replace("シ", "ʃi");
			text = text.Replace("ス", "su");
			text = text.Replace("セ", "se");
			text = text.Replace("ソ", "sou");
			text = text.Replace("タ", "tʌ");
			text = text.Replace("チ", "ʧi");
			text = text.Replace("ツ", "tsu");
			text = text.Replace("テ", "te");
			text = text.Replace("ト", "tou");
			text = text.Replace("ナ", "nʌ");
			text = text.Replace("ニ", "ni");
			text = text.Replace("ヌ", "nu");
			text = text.Replace("ネ", "ne");
			text = text.Replace("ノ", "nou");
			text = text.Replace("ハ", "hʌ");
			text = text.Replace("ヒ", "hi");
			text = text.Replace("フ", "fu");
			text = text.Replace("ヘ", "he");
			text = text.Replace("ホ", "hou");
			text = text.Replace("マ", "ma");
			text = text.Replace("ミ", "mi");
			text = text.Replace("ム", "mu");
			text = text.Replace("メ", "me");
			text = text.Replace("モ", "mou");
			text = text.Replace("ヤ", "jʌ");
			text = text.Replace("ユ", "ju");
			text = text.Replace("ヨ", "jou");
			text = text.Replace("ラ", "lʌ");
			text = text.Replace("リ", "li");
			text = text.Replace("ル", "lu");
			text = text.Replace("レ", "le");
			text = text.Replace("ロ", "lou");
			text = text.Replace("ワ", "wa");
			text = text.Replace("ン", "n");
			text = text.Replace("ガ", "ga");
			text = text.Replace("ギ", "gi");
			text = text.Replace("グ", "gu");
			text = text.Replace("ゲ", "ge");
			text = text.Replace("ゴ", "gou");
			text = text.Replace("ザ", "dza");
			text = text.Replace("ジ", "dʒi");
			text = text.Replace("ズ", "dzu");
			text = text.Replace("ゼ", "dze");
			text = text.Replace("ゾ", "dzou");
			text = text.Replace("ダ", "da");
			text = text.Replace("ヂ", "ʤi");
			text = text.Replace("ヅ", "dzu");
			text = text.Replace("デ", "de");
			text = text.Replace("ド", "dou");
			text = text.Replace("バ", "ba");
			text = text.Replace("ビ", "bi");
			text = text.Replace("ブ", "bu");
			text = text.Replace("ベ", "be");
			text = text.Replace("ボ", "bou");
			text = text.Replace("パ", "pʌ");
			text = text.Replace("ピ", "pi");
			text = text.Replace("プ", "pu");
			text = text.Replace("ペ", "pe");
			text = text.Replace("ポ", "pou");
			text = text.Replace("ヴ", "vu");
			// Each pass rewrites the first remaining ッ, which by now sits among romanized letters.
			// Runs of ッ were collapsed earlier, so the character after one is never another ッ, and
			// the loop ends once every ッ has been rewritten.
			while (true)
			{
				int index = text.IndexOf('ッ');
				if (index < 0)
				{
					break;
				}
				string replacement;
				// A string made of a lone ッ becomes "tsu".
				if (text.Length == 1)
				{
					replacement = "tsu";
				}
				else if (index == text.Length - 1)
				{
					replacement = "";
				}
				else
				{
					string next = text.Substring(index + 1, 1);
					// A following consonant is doubled, so カッタ, which reads "kʌッtʌ" here, becomes
					// "kʌttʌ". Before a vowel or one of the listed marks the ッ is simply removed.
					if (!(next == "a") && !(next == "ʌ") && !(next == "e") && !(next == "i") && !(next == "o") && !(next == "ɔ") && !(next == "u") && !(next == "ə") && !(next == "ɛ") && !(next == "æ") && !(next == "`") && !(next == "'") && !(next == "ɚ"))
					{
						replacement = next;
					}
					else
					{
						replacement = "";
					}
				}
				// Removing one character and inserting at the same index swaps out exactly that ッ,
				// and an empty replacement deletes it.
				text = text.Remove(index, 1).Insert(index, replacement);
			}
			return text;
		}

		/// <summary>
		/// Disposes the designer component container only when disposing managed resources and it
		/// exists, then defers to the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The katakana box is set to OptionCharOnly with an added list of the
		/// kana, small kana, ッ and ー that the converter handles, and copy and paste are off. The
		/// phonetic box gets a list of the symbols the converter can produce.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmKatakanaEng));
			this.btnReturn = new Button();
			this.labKatakana = new Label();
			this.labPhoneticSymbols = new Label();
			this.btnPhoneticConversion = new Button();
			this.btnSave = new Button();
			this.textKatakana = new UCTextBox();
			this.textPhoneticSymbols = new UCTextBox();
			base.SuspendLayout();
			this.btnReturn.Location = new Point(200, 107);
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.Size = new Size(75, 23);
			this.btnReturn.TabIndex = 6;
			this.btnReturn.Text = "閉じる";
			this.btnReturn.UseVisualStyleBackColor = true;
			this.btnReturn.Click += new EventHandler(this.btnReturn_Click);
			this.labKatakana.AutoSize = true;
			this.labKatakana.Location = new Point(20, 19);
			this.labKatakana.Name = "labKatakana";
			this.labKatakana.Size = new Size(47, 12);
			this.labKatakana.TabIndex = 0;
			this.labKatakana.Text = "カタカナ：";
			this.labPhoneticSymbols.AutoSize = true;
			this.labPhoneticSymbols.Location = new Point(20, 79);
			this.labPhoneticSymbols.Name = "labPhoneticSymbols";
			this.labPhoneticSymbols.Size = new Size(35, 12);
			this.labPhoneticSymbols.TabIndex = 3;
			this.labPhoneticSymbols.Text = "発音：";
			this.btnPhoneticConversion.Location = new Point(73, 44);
			this.btnPhoneticConversion.Name = "btnPhoneticConversion";
			this.btnPhoneticConversion.Size = new Size(75, 23);
			this.btnPhoneticConversion.TabIndex = 2;
			this.btnPhoneticConversion.TabStop = false;
			this.btnPhoneticConversion.Text = "↓発音変換";
			this.btnPhoneticConversion.UseVisualStyleBackColor = true;
			this.btnPhoneticConversion.Click += new EventHandler(this.btnPhoneticConversion_Click);
			this.btnSave.Location = new Point(108, 107);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(75, 23);
			this.btnSave.TabIndex = 5;
			this.btnSave.Text = "設定";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.textKatakana.CopyMode = UCTextBox.COPY_PASTE_MODE.OFF;
			this.textKatakana.DefaultValue = "";
			this.textKatakana.Font = new Font("ＭＳ ゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.textKatakana.ImeMode = ImeMode.NoControl;
			this.textKatakana.InputMode = UCTextBox.INPUT_MODE.OptionCharOnly;
			this.textKatakana.Location = new Point(74, 16);
			this.textKatakana.MaxLength = 30;
			this.textKatakana.Name = "textKatakana";
			this.textKatakana.OptionCharAdd = "アイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワンガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポヴーァィゥェォヵヮャュョッ";
			this.textKatakana.OptionCharDelete = "";
			this.textKatakana.PasteMode = UCTextBox.COPY_PASTE_MODE.OFF;
			this.textKatakana.Size = new Size(200, 19);
			this.textKatakana.TabIndex = 1;
			this.textPhoneticSymbols.CopyMode = UCTextBox.COPY_PASTE_MODE.OFF;
			this.textPhoneticSymbols.DefaultValue = "";
			this.textPhoneticSymbols.Enabled = false;
			this.textPhoneticSymbols.ImeMode = ImeMode.NoControl;
			this.textPhoneticSymbols.InputMode = UCTextBox.INPUT_MODE.OptionCharOnly;
			this.textPhoneticSymbols.Location = new Point(74, 76);
			this.textPhoneticSymbols.Name = "textPhoneticSymbols";
			this.textPhoneticSymbols.OptionCharAdd = "bdfghklmnprstvzʧʤɵðʃŋwjʒaeɔiʌoɛuəæɚ'`";
			this.textPhoneticSymbols.OptionCharDelete = "";
			this.textPhoneticSymbols.PasteMode = UCTextBox.COPY_PASTE_MODE.OFF;
			this.textPhoneticSymbols.Size = new Size(200, 19);
			this.textPhoneticSymbols.TabIndex = 4;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			base.ClientSize = new Size(294, 141);
			base.Controls.Add(this.btnSave);
			base.Controls.Add(this.btnReturn);
			base.Controls.Add(this.labKatakana);
			base.Controls.Add(this.textPhoneticSymbols);
			base.Controls.Add(this.textKatakana);
			base.Controls.Add(this.labPhoneticSymbols);
			base.Controls.Add(this.btnPhoneticConversion);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmKatakanaEng";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "カタカナ入力";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
