/*
 * Edits an IPv4 address as four borderless three-digit text boxes inside one panel, each tagged 1
 * to 4 so that SenderTextBox can find its neighbours and Check can pick its range. Keystrokes pass
 * through KeyDown, KeyPress and KeyUp, which filter characters and move focus between boxes. The
 * shared focusChange flag makes the key handler that runs right after a programmatic focus move
 * skip once. Every text change lands in txtIP_TextChanged, which reverts non-digit text to the
 * value captured on entering the box and otherwise clamps the octet through Check, with a warning.
 * IPString and IP join the boxes into one address, and IPString's setter splits an address back
 * into them.
 */
namespace TS_500PC.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Windows.Forms;
    public class UCIPTextBox : UserControl
    {
        private bool _ReadOnly;
        /// <summary>
        /// When true, Check narrows the first octet to 1–223 and the fourth to 1–254; the second
        /// and third stay 0–255 either way.
        /// </summary>
        private bool _Limit = true;
        /// <summary>
        /// Set right after a key handler moves focus; the next KeyDown or KeyUp on any of the boxes
        /// only clears it and does nothing else.
        /// </summary>
        private bool focusChange;
        /// <summary>
        /// Text of the box as it was when that box was entered, or empty once the box was cleared;
        /// non-digit text is reverted to this, not to the last valid text.
        /// </summary>
        private string _BeforeText = string.Empty;
        private IContainer components;
        private Panel pnlIP;
        private ComboBox cbxHistory;
        private TextBox txtIP3;
        private TextBox txtIP2;
        private TextBox txtIP1;
        private TextBox txtIP4;

        public UCIPTextBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting this also paints the panel in the read-only or editable background colour;
        /// UCIPTextBox_EnabledChanged paints the same panel from Enabled alone, so whichever runs
        /// later decides the colour.
        /// </summary>
        [Category("動作"), Description("コントロール中の値を変更できるかどうかを設定します。"), DefaultValue(false), EditorBrowsable(EditorBrowsableState.Always)]
        public bool ReadOnly
        {
            get
            {
                return this._ReadOnly;
            }
            set
            {
                this._ReadOnly = value;
                this.txtIP1.ReadOnly = this._ReadOnly;
                this.txtIP2.ReadOnly = this._ReadOnly;
                this.txtIP3.ReadOnly = this._ReadOnly;
                this.txtIP4.ReadOnly = this._ReadOnly;
                if (this._ReadOnly)
                {
                    this.pnlIP.BackColor = SystemColors.Control;
                }
                else
                {
                    this.pnlIP.BackColor = SystemColors.Window;
                }
            }
        }

        [Category("IPアドレス"), Description("IPアドレスの入力制限を設定または取得します。"), DefaultValue(true), EditorBrowsable(EditorBrowsableState.Always)]
        public bool Limit
        {
            get
            {
                return this._Limit;
            }
            set
            {
                this._Limit = value;
            }
        }

        /// <summary>
        /// Assigning a value raises TextChanged on the box, so it is validated and clamped like
        /// typed input and a warning can appear; if the assignment throws, the box is emptied
        /// instead.
        /// </summary>
        [DefaultValue(""), Category("IPアドレス"), Description("１番目のレベルのIPアドレスを設定または取得します。"), EditorBrowsable(EditorBrowsableState.Always)]
        public string IP1
        {
            get
            {
                return this.txtIP1.Text;
            }
            set
            {
                try
                {
                    this.txtIP1.Text = value;
                }
                catch
                {
                    this.txtIP1.Text = string.Empty;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(""), Category("IPアドレス"), Description("２番目のレベルのIPアドレスを設定または取得します。")]
        public string IP2
        {
            get
            {
                return this.txtIP2.Text;
            }
            set
            {
                try
                {
                    this.txtIP2.Text = value;
                }
                catch
                {
                    this.txtIP2.Text = string.Empty;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(""), Category("IPアドレス"), Description("３番目のレベルのIPアドレスを設定または取得します。")]
        public string IP3
        {
            get
            {
                return this.txtIP3.Text;
            }
            set
            {
                try
                {
                    this.txtIP3.Text = value;
                }
                catch
                {
                    this.txtIP3.Text = string.Empty;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(""), Category("IPアドレス"), Description("４番目のレベルのIPアドレスを設定または取得します。")]
        public string IP4
        {
            get
            {
                return this.txtIP4.Text;
            }
            set
            {
                try
                {
                    this.txtIP4.Text = value;
                }
                catch
                {
                    this.txtIP4.Text = string.Empty;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Description("すべてのレベルを'.'区切りで結合したIPアドレスの文字列です。"), Browsable(false), DefaultValue(""), Category("IPアドレス")]
        public string IPString
        {
            get
            {
                if (this.IP1.Equals("") && this.IP2.Equals("") && this.IP3.Equals("") && this.IP4.Equals(""))
                {
                    return "";
                }
                if (this.IP1.Equals(""))
                {
                    return "";
                }
                string ip = Convert.ToInt32(this.IP1).ToString();
                string ip2 = this.IP2.Equals("") ? "0" : Convert.ToInt32(this.IP2).ToString();
                string ip3 = this.IP3.Equals("") ? "0" : Convert.ToInt32(this.IP3).ToString();
                string ip4 = this.IP4.Equals("") ? "0" : Convert.ToInt32(this.IP4).ToString();
                return string.Format("{0}.{1}.{2}.{3}", new object[] { ip, ip2, ip3, ip4 });
            }
            set
            {
                // Text that IPAddress.TryParse rejects leaves the boxes unchanged. Each byte is
                // written through IP1–IP4, so TextChanged clamps it and may warn, e.g. a last byte
                // of 0 becomes 1 while Limit is on; the final Check re-clamps the first octet
                // without a message.
                IPAddress address;
                if (IPAddress.TryParse(value, out address))
                {
                    byte[] addressBytes = address.GetAddressBytes();
                    this.IP1 = addressBytes[0].ToString();
                    this.IP2 = addressBytes[1].ToString();
                    this.IP3 = addressBytes[2].ToString();
                    this.IP4 = addressBytes[3].ToString();
                    this.Check(this.txtIP1, false);
                }
            }
        }

        /// <summary>
        /// Null when IPString is empty; otherwise the joined text parsed as an IPAddress.
        /// </summary>
        [Description("現在設定されているIPアドレスを取得します。"), Category("IPアドレス"), Browsable(false), DefaultValue((string)null), EditorBrowsable(EditorBrowsableState.Never)]
        public IPAddress IP
        {
            get
            {
                if (this.IPString.Equals(""))
                {
                    return null;
                }
                return IPAddress.Parse(this.IPString);
            }
        }

        /// <summary>
        /// Fixed3D by default, FixedSingle on Windows NT platforms reporting version 6.2 or later.
        /// </summary>
        public BorderStyle GetBorderStyle()
        {
            BorderStyle style = BorderStyle.Fixed3D;
            OperatingSystem oSVersion = Environment.OSVersion;
            if ((oSVersion.Platform == PlatformID.Win32NT) && (oSVersion.Version >= new Version(6, 2)))
            {
                style = BorderStyle.FixedSingle;
            }
            return style;
        }

        /// <summary>
        /// Maps a box, by its Tag 1 to 4, to its next and previous neighbours. At the ends the
        /// missing neighbour is the box itself (box 1 is its own previous, box 4 its own next),
        /// which callers test with Equals to stay put. Any other numeric Tag leaves both neighbours
        /// null.
        /// </summary>
        private void SenderTextBox(object sender, out TextBox txtCur, out TextBox txtNext, out TextBox txtPrev)
        {
            txtCur = (TextBox) sender;
            txtNext = null;
            txtPrev = null;
            switch (int.Parse(txtCur.Tag.ToString()))
            {
                case 1:
                    txtNext = this.txtIP2;
                    txtPrev = txtCur;
                    return;

                case 2:
                    txtNext = this.txtIP3;
                    txtPrev = this.txtIP1;
                    return;

                case 3:
                    txtNext = this.txtIP4;
                    txtPrev = this.txtIP2;
                    return;

                case 4:
                    txtNext = txtCur;
                    txtPrev = this.txtIP3;
                    return;
            }
        }

        /// <summary>
        /// True when every character is an ASCII digit 0–9, tested one character at a time; an
        /// empty string returns true.
        /// </summary>
        private bool IsNumericString(string TargetStr)
        {
            bool flag = true;
            for (int i = 0; i < TargetStr.Length; i++)
            {
                flag = System.Text.RegularExpressions.Regex.IsMatch(TargetStr.Substring(i, 1), "^[0-9]$", System.Text.RegularExpressions.RegexOptions.Singleline);
                if (!flag)
                {
                    return flag;
                }
            }
            return flag;
        }

        /// <summary>
        /// Clamps the box's value to its allowed range and, when showMessage is true, warns with
        /// the rejected value. Text must already be all digits because int.Parse reads it;
        /// txtIP_TextChanged checks that first. Each replacement of octet.Text raises TextChanged
        /// again, which runs Check on the new in-range value and returns before the warning here is
        /// shown.
        /// </summary>
        private void Check(TextBox octet, bool showMessage)
        {
            int position = int.Parse(octet.Tag.ToString());
            int value = int.Parse(octet.Text);
            int min = 0;
            int max = 0xff;
            // 127 is never kept in the first box, whatever Limit is: it is replaced with 126, and
            // its warning names no range.
            int loopback = 0x7f;
            if (octet == this.txtIP1)
            {
                // Example with Limit on: typing 2, 2, 4 gives 224, above 223, so the text becomes
                // 223 and the message reports 224 with range 1 to 223; a 0 becomes 1.
                if ((position == 1) && this._Limit)
                {
                    min = 1;
                    max = 0xdf;
                }
                if (value < min)
                {
                    octet.Text = min.ToString();
                }
                else if (value > max)
                {
                    octet.Text = max.ToString();
                }
                else if (value == loopback)
                {
                    octet.Text = (loopback - 1).ToString();
                }
                else
                {
                    return;
                }
                if (showMessage)
                {
                    if (value != loopback)
                    {
                        MessageBox.Show(string.Format("{0} の入力は無効です。\r\n有効範囲は{1}から{2}までです。", value, min, max), "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        MessageBox.Show(string.Format("{0} の入力は無効です。", value), "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            if ((octet == this.txtIP2) || (octet == this.txtIP3))
            {
                // Both branches give 0–255, so Limit has no effect here; since only digits reach
                // Check, only values from 256 to 999 are clamped.
                if (((position == 2) || (position == 3)) && this._Limit)
                {
                    min = 0;
                    max = 0xff;
                }
                if (value < min)
                {
                    octet.Text = min.ToString();
                }
                else if (value > max)
                {
                    octet.Text = max.ToString();
                }
                else
                {
                    return;
                }
                if (showMessage)
                {
                    MessageBox.Show(string.Format("{0} の入力は無効です。\r\n有効範囲は{1}から{2}までです。", value, min, max), "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            if (octet == this.txtIP4)
            {
                // With Limit on, 0 becomes 1 and 255 becomes 254; with it off the fourth box
                // accepts 0–255.
                if ((position == 4) && this._Limit)
                {
                    min = 1;
                    max = 0xfe;
                }
                if (value < min)
                {
                    octet.Text = min.ToString();
                }
                else if (value > max)
                {
                    octet.Text = max.ToString();
                }
                else
                {
                    return;
                }
                if (showMessage)
                {
                    MessageBox.Show(string.Format("{0} の入力は無効です。\r\n有効範囲は{1}から{2}までです。", value, min, max), "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Forces the control to the panel's size and also runs on FontChanged; the nested Resize
        /// this causes finds the sizes already equal.
        /// </summary>
        private void UCIPTextBox_Resize(object sender, EventArgs e)
        {
            base.Size = this.pnlIP.Size;
        }

        private void UCIPTextBox_EnabledChanged(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                this.pnlIP.BackColor = SystemColors.Window;
            }
            else
            {
                this.pnlIP.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// The boxes have TabStop off, so when focus reaches the control itself, for example by
        /// Tab, it is passed to the first box with its text selected; a click that already focused
        /// a box is left alone.
        /// </summary>
        private void UCIPTextBox_Enter(object sender, EventArgs e)
        {
            if (!this.txtIP1.Focused && !this.txtIP2.Focused && !this.txtIP3.Focused && !this.txtIP4.Focused)
            {
                this.txtIP1.Focus();
                this.txtIP1.SelectAll();
            }
        }

        /// <summary>
        /// Captures the text to revert to if this box later receives non-digit text.
        /// </summary>
        private void txtIP_Enter(object sender, EventArgs e)
        {
            this._BeforeText = ((TextBox) sender).Text;
        }

        /// <summary>
        /// Filters characters before they reach a box and moves focus for auto-advance, backspace
        /// across boxes and dot or space separators. Keys left unhandled are still processed by the
        /// box that raised the event.
        /// </summary>
        private void txtIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txtCur;
            TextBox txtNext;
            TextBox txtPrev;
            this.SenderTextBox(sender, out txtCur, out txtNext, out txtPrev);
            if ((e.KeyChar >= '0') && (e.KeyChar <= '9'))
            {
                // The digit that will fill the third place, typed at the end of the text, moves
                // focus to the next box; e.Handled stays false, so the digit is still given to
                // this box, e.g. typing 1, 9, 2 leaves 192 here and focus in the next box.
                if (((txtCur.TextLength + 1) == txtCur.MaxLength) && (txtCur.SelectionStart == txtCur.TextLength))
                {
                    txtNext.Focus();
                }
            }
            else if (e.KeyChar == '\b')
            {
                // Backspace at the very start of a box, with nothing selected, moves to the
                // previous box and deletes its last digit with the caret left at its end; the
                // first box has no previous box and is excluded.
                if (((txtCur.SelectionStart == 0) && (txtCur.SelectionLength == 0)) && (txtCur != this.txtIP1))
                {
                    txtPrev.Focus();
                    if (txtPrev.TextLength != 0)
                    {
                        txtPrev.Text = txtPrev.Text.Substring(0, txtPrev.TextLength - 1);
                        txtPrev.SelectionStart = txtPrev.TextLength;
                    }
                }
            }
            else if ((e.KeyChar == '.') || (e.KeyChar == ' '))
            {
                // A dot or space after at least one character jumps to the next box with its text
                // selected; it is always swallowed, so no separator is ever stored.
                if ((txtCur.SelectionStart != 0) && (txtCur.SelectionLength == 0))
                {
                    txtNext.Focus();
                    txtNext.SelectAll();
                }
                e.Handled = true;
            }
            else if ((e.KeyChar != '\x0003') && (e.KeyChar != '\x0016') && (e.KeyChar != '\x0018'))
            {
                // Control codes 0x03, 0x16 and 0x18 (Ctrl+C, Ctrl+V, Ctrl+X) pass; every other
                // character, letters included, is dropped. Pasted non-digits are caught later by
                // txtIP_TextChanged.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Arrow, Home and End navigation across the four boxes, skipped while Alt or Shift is
        /// held. Ctrl with an arrow jumps to the neighbouring box with its text selected, plain
        /// arrows cross only when the caret sits at the matching end of the text, Home goes to the
        /// start of the first box and End to the end of the fourth.
        /// </summary>
        private void txtIP_KeyDown(object sender, KeyEventArgs e)
        {
            // A flag left by an earlier focus move consumes this key without acting on it.
            if (this.focusChange)
            {
                this.focusChange = false;
            }
            else
            {
                if (!e.Alt && !e.Shift)
                {
                    TextBox txtCur;
                    TextBox txtNext;
                    TextBox txtPrev;
                    this.SenderTextBox(sender, out txtCur, out txtNext, out txtPrev);
                    if (e.Control)
                    {
                        if ((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Down))
                        {
                            this.focusChange = true;
                            txtNext.Focus();
                            txtNext.SelectAll();
                        }
                        else if ((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Up))
                        {
                            this.focusChange = true;
                            txtPrev.Focus();
                            txtPrev.SelectAll();
                        }
                    }
                    else
                    {
                        // Right or Down with the caret after the last digit enters the next box at
                        // its start; the fourth box has no next box, so there the key is left to
                        // the box itself.
                        if (((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Down)) && (txtCur.SelectionStart == txtCur.Text.Length))
                        {
                            if (!txtNext.Equals(txtCur))
                            {
                                this.focusChange = true;
                                txtNext.SelectionStart = 0;
                                txtNext.Focus();
                            }
                        }
                        else if ((((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Up)) && (txtCur.SelectionStart == 0)) && !txtPrev.Equals(txtCur))
                        {
                            this.focusChange = true;
                            txtPrev.SelectionStart = txtPrev.Text.Length;
                            txtPrev.Focus();
                        }
                        if (e.KeyCode == Keys.Home)
                        {
                            this.focusChange = true;
                            this.txtIP1.Focus();
                            this.txtIP1.SelectionStart = 0;
                        }
                        else if (e.KeyCode == Keys.End)
                        {
                            this.focusChange = true;
                            this.txtIP4.Focus();
                            this.txtIP4.SelectionStart = this.txtIP4.TextLength;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets focusChange when a key leaves this box full with the caret at its end and a next
        /// box exists, so the next KeyDown or KeyUp on the boxes is skipped once. Arrow keys and
        /// any modifier are ignored here.
        /// </summary>
        private void txtIP_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.focusChange)
            {
                this.focusChange = false;
            }
            else if (!e.Alt && !e.Control && !e.Shift)
            {
                if ((e.KeyCode != Keys.Right) && (e.KeyCode != Keys.Left) && (e.KeyCode != Keys.Up) && (e.KeyCode != Keys.Down))
                {
                    TextBox txtCur;
                    TextBox txtNext;
                    TextBox txtPrev;
                    this.SenderTextBox(sender, out txtCur, out txtNext, out txtPrev);
                    if ((txtCur.Text.Length == txtCur.MaxLength) && (txtCur.SelectionStart == txtCur.MaxLength) && !txtNext.Equals(txtCur))
                    {
                        this.focusChange = true;
                    }
                }
            }
        }

        /// <summary>
        /// Validates every change to a box: empty text is accepted and becomes the revert value,
        /// text with any non-digit is reverted, and digit text goes to Check with warnings on.
        /// </summary>
        private void txtIP_TextChanged(object sender, EventArgs e)
        {
            TextBox box = (TextBox) sender;
            if (box.Text == "")
            {
                this._BeforeText = "";
            }
            else if (!this.IsNumericString(box.Text))
            {
                // Example: a box entered holding 1, typed to 12 and pasted to 12x goes back to 1,
                // with all of it selected. Setting the text raises this handler again with the
                // reverted value.
                box.Text = this._BeforeText;
                box.SelectAll();
            }
            else
            {
                this.Check(box, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Four 36-pixel boxes at x = 3, 38, 73 and 108, each limited to 3 characters, tagged 1–4
        /// for SenderTextBox and Check and sharing the same handlers; TabStop is off on all of
        /// them, so focus enters through UCIPTextBox_Enter. The history combo box is filled with
        /// preset addresses but hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlIP = new Panel();
            this.txtIP3 = new TextBox();
            this.txtIP2 = new TextBox();
            this.txtIP1 = new TextBox();
            this.txtIP4 = new TextBox();
            this.cbxHistory = new ComboBox();
            this.pnlIP.SuspendLayout();
            base.SuspendLayout();
            this.pnlIP.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pnlIP.BackColor = SystemColors.Window;
            this.pnlIP.BackgroundImageLayout = ImageLayout.None;
            this.pnlIP.Controls.Add(this.txtIP3);
            this.pnlIP.Controls.Add(this.txtIP2);
            this.pnlIP.Controls.Add(this.txtIP1);
            this.pnlIP.Controls.Add(this.txtIP4);
            this.pnlIP.Controls.Add(this.cbxHistory);
            this.pnlIP.Cursor = Cursors.IBeam;
            this.pnlIP.Location = new Point(0, 0);
            this.pnlIP.Name = "pnlIP";
            this.pnlIP.Size = new Size(150, 0x12);
            this.pnlIP.TabIndex = 0;
            this.txtIP3.BorderStyle = BorderStyle.None;
            this.txtIP3.Location = new Point(0x49, 0);
            this.txtIP3.MaxLength = 3;
            this.txtIP3.Name = "txtIP3";
            this.txtIP3.Size = new Size(0x24, 12);
            this.txtIP3.TabIndex = 2;
            this.txtIP3.TabStop = false;
            this.txtIP3.Tag = "3";
            this.txtIP3.TextAlign = HorizontalAlignment.Center;
            this.txtIP3.TextChanged += new EventHandler(this.txtIP_TextChanged);
            this.txtIP3.Enter += new EventHandler(this.txtIP_Enter);
            this.txtIP3.KeyDown += new KeyEventHandler(this.txtIP_KeyDown);
            this.txtIP3.KeyPress += new KeyPressEventHandler(this.txtIP_KeyPress);
            this.txtIP3.KeyUp += new KeyEventHandler(this.txtIP_KeyUp);
            this.txtIP2.BorderStyle = BorderStyle.None;
            this.txtIP2.Location = new Point(0x26, 0);
            this.txtIP2.MaxLength = 3;
            this.txtIP2.Name = "txtIP2";
            this.txtIP2.Size = new Size(0x24, 12);
            this.txtIP2.TabIndex = 1;
            this.txtIP2.TabStop = false;
            this.txtIP2.Tag = "2";
            this.txtIP2.TextAlign = HorizontalAlignment.Center;
            this.txtIP2.TextChanged += new EventHandler(this.txtIP_TextChanged);
            this.txtIP2.Enter += new EventHandler(this.txtIP_Enter);
            this.txtIP2.KeyDown += new KeyEventHandler(this.txtIP_KeyDown);
            this.txtIP2.KeyPress += new KeyPressEventHandler(this.txtIP_KeyPress);
            this.txtIP2.KeyUp += new KeyEventHandler(this.txtIP_KeyUp);
            this.txtIP1.BorderStyle = BorderStyle.None;
            this.txtIP1.Location = new Point(3, 0);
            this.txtIP1.MaxLength = 3;
            this.txtIP1.Name = "txtIP1";
            this.txtIP1.Size = new Size(0x24, 12);
            this.txtIP1.TabIndex = 0;
            this.txtIP1.TabStop = false;
            this.txtIP1.Tag = "1";
            this.txtIP1.TextAlign = HorizontalAlignment.Center;
            this.txtIP1.TextChanged += new EventHandler(this.txtIP_TextChanged);
            this.txtIP1.Enter += new EventHandler(this.txtIP_Enter);
            this.txtIP1.KeyDown += new KeyEventHandler(this.txtIP_KeyDown);
            this.txtIP1.KeyPress += new KeyPressEventHandler(this.txtIP_KeyPress);
            this.txtIP1.KeyUp += new KeyEventHandler(this.txtIP_KeyUp);
            this.txtIP4.BorderStyle = BorderStyle.None;
            this.txtIP4.Location = new Point(0x6c, 0);
            this.txtIP4.MaxLength = 3;
            this.txtIP4.Name = "txtIP4";
            this.txtIP4.Size = new Size(0x24, 12);
            this.txtIP4.TabIndex = 3;
            this.txtIP4.TabStop = false;
            this.txtIP4.Tag = "4";
            this.txtIP4.TextAlign = HorizontalAlignment.Center;
            this.txtIP4.TextChanged += new EventHandler(this.txtIP_TextChanged);
            this.txtIP4.Enter += new EventHandler(this.txtIP_Enter);
            this.txtIP4.KeyDown += new KeyEventHandler(this.txtIP_KeyDown);
            this.txtIP4.KeyPress += new KeyPressEventHandler(this.txtIP_KeyPress);
            this.txtIP4.KeyUp += new KeyEventHandler(this.txtIP_KeyUp);
            this.cbxHistory.Cursor = Cursors.Arrow;
            this.cbxHistory.FormattingEnabled = true;
            this.cbxHistory.ItemHeight = 12;
            this.cbxHistory.Items.AddRange(new object[] { "192.168.0.100", "192.168.0.10", "192.168.0.200", "192.168.0.120", "192.168.0.250", "192.168.10.100", "192.168.10.200", "192.168.10.110", "192.168.10.220", "192.168.10.210" });
            this.cbxHistory.Location = new Point(0, -2);
            this.cbxHistory.Name = "cbxHistory";
            this.cbxHistory.Size = new Size(168, 20);
            this.cbxHistory.TabIndex = 4;
            this.cbxHistory.Tag = "0";
            this.cbxHistory.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.None;
            base.Controls.Add(this.pnlIP);
            this.ForeColor = SystemColors.ControlText;
            base.ImeMode = ImeMode.Disable;
            base.Name = "UCIPTextBox";
            base.Size = new Size(170, 0x12);
            base.EnabledChanged += new EventHandler(this.UCIPTextBox_EnabledChanged);
            base.FontChanged += new EventHandler(this.UCIPTextBox_Resize);
            base.Enter += new EventHandler(this.UCIPTextBox_Enter);
            base.Resize += new EventHandler(this.UCIPTextBox_Resize);
            this.pnlIP.ResumeLayout(false);
            this.pnlIP.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
