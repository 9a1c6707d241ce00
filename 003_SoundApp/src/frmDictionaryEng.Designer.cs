namespace SoundApp
{
    partial class frmDictionaryEng
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDictionaryEng));
            this.labTitle = new System.Windows.Forms.Label();
            this.dgvWord = new System.Windows.Forms.DataGridView();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWord = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPronum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnReturn = new System.Windows.Forms.Button();
            this.textNumber = new System.Windows.Forms.TextBox();
            this.labNumber = new System.Windows.Forms.Label();
            this.labWord = new System.Windows.Forms.Label();
            this.labPronun = new System.Windows.Forms.Label();
            this.textWord = new TS_500PC.Controls.UCTextBox();
            this.textPronun = new TS_500PC.Controls.UCTextBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpWord = new System.Windows.Forms.GroupBox();
            this.labPlay = new System.Windows.Forms.Label();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnKatakana = new System.Windows.Forms.Button();
            this.timSound = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWord)).BeginInit();
            this.grpWord.SuspendLayout();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labTitle.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labTitle.Location = new System.Drawing.Point(5, 9);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(639, 21);
            this.labTitle.TabIndex = 0;
            this.labTitle.Text = "辞書";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dgvWord
            // 
            this.dgvWord.AllowUserToAddRows = false;
            this.dgvWord.AllowUserToDeleteRows = false;
            this.dgvWord.AllowUserToResizeColumns = false;
            this.dgvWord.AllowUserToResizeRows = false;
            this.dgvWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvWord.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvWord.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWord.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumber,
            this.colWord,
            this.colPronum});
            this.dgvWord.Location = new System.Drawing.Point(12, 33);
            this.dgvWord.MultiSelect = false;
            this.dgvWord.Name = "dgvWord";
            this.dgvWord.ReadOnly = true;
            this.dgvWord.RowHeadersVisible = false;
            this.dgvWord.RowTemplate.Height = 21;
            this.dgvWord.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvWord.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvWord.Size = new System.Drawing.Size(359, 240);
            this.dgvWord.StandardTab = true;
            this.dgvWord.TabIndex = 1;
            this.dgvWord.SelectionChanged += new System.EventHandler(this.dgvWord_SelectionChanged);
            // 
            // colNumber
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colNumber.DefaultCellStyle = dataGridViewCellStyle2;
            this.colNumber.FillWeight = 30F;
            this.colNumber.HeaderText = "No";
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            this.colNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNumber.Width = 30;
            // 
            // colWord
            // 
            this.colWord.FillWeight = 155F;
            this.colWord.HeaderText = "単語";
            this.colWord.MaxInputLength = 29;
            this.colWord.Name = "colWord";
            this.colWord.ReadOnly = true;
            this.colWord.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colWord.Width = 155;
            // 
            // colPronum
            // 
            this.colPronum.FillWeight = 155F;
            this.colPronum.HeaderText = "読み方";
            this.colPronum.MaxInputLength = 29;
            this.colPronum.Name = "colPronum";
            this.colPronum.ReadOnly = true;
            this.colPronum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPronum.Width = 155;
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(537, 290);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(100, 30);
            this.btnReturn.TabIndex = 5;
            this.btnReturn.Text = "閉じる";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // textNumber
            // 
            this.textNumber.Location = new System.Drawing.Point(50, 18);
            this.textNumber.Name = "textNumber";
            this.textNumber.ReadOnly = true;
            this.textNumber.Size = new System.Drawing.Size(62, 19);
            this.textNumber.TabIndex = 1;
            // 
            // labNumber
            // 
            this.labNumber.AutoSize = true;
            this.labNumber.Location = new System.Drawing.Point(9, 21);
            this.labNumber.Name = "labNumber";
            this.labNumber.Size = new System.Drawing.Size(25, 12);
            this.labNumber.TabIndex = 0;
            this.labNumber.Text = "No：";
            // 
            // labWord
            // 
            this.labWord.AutoSize = true;
            this.labWord.Location = new System.Drawing.Point(9, 46);
            this.labWord.Name = "labWord";
            this.labWord.Size = new System.Drawing.Size(35, 12);
            this.labWord.TabIndex = 2;
            this.labWord.Text = "単語：";
            // 
            // labPronun
            // 
            this.labPronun.AutoSize = true;
            this.labPronun.Location = new System.Drawing.Point(10, 71);
            this.labPronun.Name = "labPronun";
            this.labPronun.Size = new System.Drawing.Size(34, 12);
            this.labPronun.TabIndex = 4;
            this.labPronun.Text = "読み：";
            // 
            // textWord
            // 
            this.textWord.CopyMode = TS_500PC.Controls.UCTextBox.COPY_PASTE_MODE.ON;
            this.textWord.DefaultValue = "";
            this.textWord.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textWord.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textWord.InputMode = TS_500PC.Controls.UCTextBox.INPUT_MODE.OptionCharOnly;
            this.textWord.Location = new System.Drawing.Point(50, 43);
            this.textWord.MaxLength = 30;
            this.textWord.Name = "textWord";
            this.textWord.OptionCharAdd = "0123456789 \',.?:ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
            this.textWord.OptionCharDelete = "";
            this.textWord.PasteMode = TS_500PC.Controls.UCTextBox.COPY_PASTE_MODE.ON;
            this.textWord.Size = new System.Drawing.Size(200, 19);
            this.textWord.TabIndex = 3;
            // 
            // textPronun
            // 
            this.textPronun.CopyMode = TS_500PC.Controls.UCTextBox.COPY_PASTE_MODE.ON;
            this.textPronun.DefaultValue = "";
            this.textPronun.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textPronun.InputMode = TS_500PC.Controls.UCTextBox.INPUT_MODE.OptionCharOnly;
            this.textPronun.Location = new System.Drawing.Point(50, 68);
            this.textPronun.MaxLength = 30;
            this.textPronun.Name = "textPronun";
            this.textPronun.OptionCharAdd = "ABCDEFGHIJKLMNOPQRSTUVWXYZ abcdefghijklmnopqrstuvwxyz";
            this.textPronun.OptionCharDelete = "";
            this.textPronun.PasteMode = TS_500PC.Controls.UCTextBox.COPY_PASTE_MODE.ON;
            this.textPronun.Size = new System.Drawing.Size(200, 19);
            this.textPronun.TabIndex = 5;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(427, 196);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "削除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(508, 196);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "登録";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpWord
            // 
            this.grpWord.Controls.Add(this.labPlay);
            this.grpWord.Controls.Add(this.btnPlay);
            this.grpWord.Controls.Add(this.textWord);
            this.grpWord.Controls.Add(this.textNumber);
            this.grpWord.Controls.Add(this.labNumber);
            this.grpWord.Controls.Add(this.labWord);
            this.grpWord.Controls.Add(this.labPronun);
            this.grpWord.Controls.Add(this.textPronun);
            this.grpWord.Controls.Add(this.btnKatakana);
            this.grpWord.Location = new System.Drawing.Point(377, 32);
            this.grpWord.Name = "grpWord";
            this.grpWord.Size = new System.Drawing.Size(260, 158);
            this.grpWord.TabIndex = 2;
            this.grpWord.TabStop = false;
            this.grpWord.Text = "編集";
            // 
            // labPlay
            // 
            this.labPlay.AutoSize = true;
            this.labPlay.Location = new System.Drawing.Point(116, 137);
            this.labPlay.Name = "labPlay";
            this.labPlay.Size = new System.Drawing.Size(29, 12);
            this.labPlay.TabIndex = 7;
            this.labPlay.Text = "再生";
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
            this.btnPlay.Location = new System.Drawing.Point(109, 94);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(40, 40);
            this.btnPlay.TabIndex = 6;
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnKatakana
            // 
            this.btnKatakana.Location = new System.Drawing.Point(156, 100);
            this.btnKatakana.Name = "btnKatakana";
            this.btnKatakana.Size = new System.Drawing.Size(95, 23);
            this.btnKatakana.TabIndex = 8;
            this.btnKatakana.Text = "カタカナ入力";
            this.btnKatakana.UseVisualStyleBackColor = true;
            this.btnKatakana.Click += new System.EventHandler(this.btnKatakana_Click);
            // 
            // timSound
            // 
            this.timSound.Tick += new System.EventHandler(this.timSound_Tick);
            // 
            // frmDictionaryEng
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(649, 332);
            this.Controls.Add(this.grpWord);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.dgvWord);
            this.Controls.Add(this.labTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDictionaryEng";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "辞書";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDictionaryEng_FormClosing);
            this.Load += new System.EventHandler(this.frmDictionaryEng_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWord)).EndInit();
            this.grpWord.ResumeLayout(false);
            this.grpWord.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.DataGridView dgvWord;
        private System.Windows.Forms.Button btnReturn;
        private System.Windows.Forms.TextBox textNumber;
        private System.Windows.Forms.Label labNumber;
        private System.Windows.Forms.Label labWord;
        private System.Windows.Forms.Label labPronun;
        private TS_500PC.Controls.UCTextBox textWord;
        private TS_500PC.Controls.UCTextBox textPronun;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox grpWord;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Button btnKatakana;
        private System.Windows.Forms.Timer timSound;
        private System.Windows.Forms.Label labPlay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWord;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPronum;
    }
}
