/*
 * A TextBox that limits typed and pasted characters to a set chosen by InputMode, widened by
 * OptionCharAdd and narrowed by OptionCharDelete. Setting any of those three rebuilds
 * AllowKeyChars through ResetAllowKeyChars; the array stays null until then, and the default mode
 * Free never reads it. OnKeyPress filters typing, WndProc blocks or filters clipboard messages,
 * and Init loads DefaultValue under the same filter and MaxLength.
 */
namespace TS_500PC.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public class UCTextBox : TextBox
    {
        /// <summary>
        /// Standard Windows cut, copy and paste message codes intercepted in WndProc.
        /// </summary>
        private const int WM_CUT = 0x0300;
        private const int WM_COPY = 0x0301;
        private const int WM_PASTE = 0x0302;

        /// <summary>
        /// Control characters pass OnKeyPress regardless of these sets; the sets also filter pasted
        /// text and DefaultValue.
        /// </summary>
        private const string AllowKeyCharsNumber = "\x00081234567890";
        private const string AllowKeyCharsPhoneNumber = "\x00081234567890*#";
        private const string AllowKeyCharsPhoneNumberPause = "\x00081234567890*#/";
        private const string AllowKeyCharsMailAddress = "\x00081234567890ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz!#$%&'*+-/=?^_`{|}~()<>[]:;@,.";
        private const string AllowKeyCharsStandardInput = "\x00081234567890ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz !\"#$%&'()-^\\=~|[]{}@`;:+*,.<>_･､｡ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜｦﾝｰﾞﾟｧｨｩｪｫｯｬｭｮ１２３４５６７８９０ＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚあいうえおかきくけこさしすせそたちつてとなにぬねのはひふへほまみむめもやゆよらりるれろわをんーぁぃぅぇぉっゎゃゅょアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワヲンヴーァィゥェォヵッヮャュョ\x3000！”＃＄％＆’（）ー＾￥｜～＝「」｛｝＠｀；：＋＊、。＜＞＿※◎○●□■◇◆△▲▽▼☆★－×↑↓→←♂♀〒〆々〃ヽヾゝゞ【】『』…‥";

        private char[] AllowKeyChars;

        private INPUT_MODE inputMode;
        private string optionCharAdd = string.Empty;
        private string optionCharDelete = string.Empty;

        [Category("データ"), Description("コントロールの初期値を設定します。"), EditorBrowsable(EditorBrowsableState.Never)]
        public string DefaultValue { get; set; } = string.Empty;

        public UCTextBox() :base()
        {

        }

        /// <summary>
        /// Besides rebuilding the allowed set, disables the IME for the digit, phone and mail
        /// modes; Free, StandardInput and OptionCharOnly leave it uncontrolled.
        /// </summary>
        public INPUT_MODE InputMode
        {
            get
            {
                return inputMode;
            }
            set
            {
                inputMode = value;

                this.ResetAllowKeyChars();

                switch (inputMode)
                {
                    case INPUT_MODE.Numbers:
                    case INPUT_MODE.PhoneNumber:
                    case INPUT_MODE.PhoneNumberPause:
                    case INPUT_MODE.MailAddress:
                        this.ImeMode = ImeMode.Disable;
                        break;
                    default:
                        this.ImeMode = ImeMode.NoControl;
                        break;
                }
            }
        }

        public COPY_PASTE_MODE CopyMode { get; set; }

        public COPY_PASTE_MODE PasteMode { get; set; }

        /// <summary>
        /// Characters appended to the mode's set; OptionCharDelete is applied afterwards, so a
        /// character in both is refused.
        /// </summary>
        public string OptionCharAdd
        {
            get
            {
                return optionCharAdd;
            }
            set
            {
                optionCharAdd = value;
                ResetAllowKeyChars();
            }
        }

        public string OptionCharDelete
        {
            get
            {
                return optionCharDelete;
            }
            set
            {
                optionCharDelete = value;
                ResetAllowKeyChars();
            }
        }

        /// <summary>
        /// 初期値をセットする
        /// </summary>
        public void Init()
        {
            // Null or empty DefaultValue clears the box. Otherwise, outside Free mode, characters
            // not in AllowKeyChars are dropped before cutting to MaxLength, e.g. Numbers mode with
            // 03-1234 and MaxLength 5 gives 03123.
            if (string.IsNullOrEmpty(DefaultValue))
            {
                this.Text = string.Empty;
                return;
            }

            string result = this.inputMode == INPUT_MODE.Free ?
                DefaultValue :
                new string(DefaultValue.ToCharArray().Where(w => AllowKeyChars.Any(a => a == w)).ToArray());

            if (this.MaxLength < result.Length)
            {
                result = result.Substring(0, this.MaxLength);
            }

            this.Text = result;
        }

        /// <summary>
        /// OptionCharOnly and Free start from an empty set, so OptionCharOnly allows only the added
        /// characters, while Free never consults the set.
        /// </summary>
        private void ResetAllowKeyChars()
        {
            string allowKeyChars = string.Empty;

            switch (this.inputMode)
            {
                case INPUT_MODE.Numbers:
                    allowKeyChars = AllowKeyCharsNumber;
                    break;
                case INPUT_MODE.PhoneNumber:
                    allowKeyChars = AllowKeyCharsPhoneNumber;
                    break;
                case INPUT_MODE.PhoneNumberPause:
                    allowKeyChars = AllowKeyCharsPhoneNumberPause;
                    break;
                case INPUT_MODE.MailAddress:
                    allowKeyChars = AllowKeyCharsMailAddress;
                    break;
                case INPUT_MODE.StandardInput:
                    allowKeyChars = AllowKeyCharsStandardInput;
                    break;
                case INPUT_MODE.Free:
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(this.optionCharAdd))
            {
                allowKeyChars += this.optionCharAdd;
            }

            if (!string.IsNullOrEmpty(this.optionCharDelete))
            {
                foreach (char chr in this.optionCharDelete.ToCharArray())
                {
                    // Removes every occurrence of the character, including duplicates added
                    // through OptionCharAdd.
                    allowKeyChars = allowKeyChars.Replace(chr.ToString(), "");
                }
            }

            AllowKeyChars = allowKeyChars.ToCharArray();
        }

        /// <summary>
        /// Base runs first so KeyPress subscribers see the key; control characters such as
        /// backspace and Ctrl combinations, and every key in Free mode, pass, while others are
        /// marked handled unless found in AllowKeyChars.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (Char.IsControl(e.KeyChar)) return;

            if (inputMode == INPUT_MODE.Free) return;

            if (Array.IndexOf(AllowKeyChars, e.KeyChar) < 0)
            {
                e.Handled = true;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // With CopyMode OFF, cut and copy messages are dropped without reaching the base
            // control.
            if (m.Msg == WM_CUT || m.Msg == WM_COPY)
                if (CopyMode == COPY_PASTE_MODE.OFF) return;

            // A text paste is never passed to the base control: with PasteMode OFF it is dropped,
            // with ON the filtered text replaces the selection directly. A paste with no text on
            // the clipboard goes to the base as usual.
            if (m.Msg == WM_PASTE && Clipboard.ContainsText())
            {
                if (PasteMode == COPY_PASTE_MODE.ON)
                {
                    List<char> clipboard = Clipboard.GetText().ToCharArray().ToList();

                    string result = this.inputMode == INPUT_MODE.Free ?
                        new string(clipboard.ToArray()) :
                        new string(clipboard.Where(w => AllowKeyChars.Any(a => a == w)).ToArray());

                    // Room left once the selection is replaced, e.g. MaxLength 10 with 8
                    // characters and 2 selected gives 4, so 12-34-56 pasted in Numbers mode
                    // becomes 123456 and then 1234.
                    int pasteLength = this.MaxLength - (TextLength - SelectedText.Length);
                    if (pasteLength < result.Length)
                    {
                        result = result.Substring(0, pasteLength);
                    }

                    SelectedText = result;
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// 入力モード
        /// </summary>
        public enum INPUT_MODE
        {
            /// <summary>
            /// 制限なし
            /// </summary>
            Free = 0,
            /// <summary>
            /// 数値入力
            /// </summary>
            Numbers = 1,
            /// <summary>
            /// 電話番号入力
            /// </summary>
            PhoneNumber = 2,
            /// <summary>
            /// 電話番号（ポーズ）入力
            /// </summary>
            PhoneNumberPause = 3,
            /// <summary>
            /// メールアドレス入力
            /// </summary>
            MailAddress = 4,
            /// <summary>
            /// 標準入力
            /// </summary>
            StandardInput = 5,
            /// <summary>
            /// オプション入力のみ
            /// </summary>
            OptionCharOnly = 6,
        }

        /// <summary>
        /// コピー＆ペーストモード
        /// </summary>
        public enum COPY_PASTE_MODE
        {
            /// <summary>
            /// ON is 0, so CopyMode and PasteMode default to allowing cut, copy and paste.
            /// </summary>
            ON = 0, OFF
        }
    }
}
