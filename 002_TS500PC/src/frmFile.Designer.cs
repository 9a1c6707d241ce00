namespace TS_500PC
{
    partial class frmFile
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFile));
            this.btnReturn = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnUsbWrite = new System.Windows.Forms.Button();
            this.btnMachineWrite = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picWizardTitle)).BeginInit();
            this.pnlMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(12, 607);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(100, 30);
            this.btnReturn.TabIndex = 2;
            this.btnReturn.Text = "戻る";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(658, 607);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(100, 30);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "次へ";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnUsbWrite
            // 
            this.btnUsbWrite.BackgroundImage = global::TS_500PC.Properties.Resources.TS500データ書込みアイコン_USB;
            this.btnUsbWrite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnUsbWrite.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnUsbWrite.FlatAppearance.BorderSize = 0;
            this.btnUsbWrite.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnUsbWrite.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnUsbWrite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsbWrite.Location = new System.Drawing.Point(30, 47);
            this.btnUsbWrite.Name = "btnUsbWrite";
            this.btnUsbWrite.Size = new System.Drawing.Size(138, 122);
            this.btnUsbWrite.TabIndex = 0;
            this.btnUsbWrite.UseVisualStyleBackColor = true;
            this.btnUsbWrite.Click += new System.EventHandler(this.btnUsbWrite_Click);
            this.btnUsbWrite.MouseEnter += new System.EventHandler(this.btnUsbWrite_MouseEnter);
            this.btnUsbWrite.MouseLeave += new System.EventHandler(this.btnUsbWrite_MouseLeave);
            // 
            // btnMachineWrite
            // 
            this.btnMachineWrite.BackgroundImage = global::TS_500PC.Properties.Resources.TS500データ書込みアイコン_装置;
            this.btnMachineWrite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnMachineWrite.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnMachineWrite.FlatAppearance.BorderSize = 0;
            this.btnMachineWrite.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnMachineWrite.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnMachineWrite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMachineWrite.Location = new System.Drawing.Point(178, 47);
            this.btnMachineWrite.Name = "btnMachineWrite";
            this.btnMachineWrite.Size = new System.Drawing.Size(138, 122);
            this.btnMachineWrite.TabIndex = 1;
            this.btnMachineWrite.UseVisualStyleBackColor = true;
            this.btnMachineWrite.Click += new System.EventHandler(this.btnMachineWrite_Click);
            this.btnMachineWrite.MouseEnter += new System.EventHandler(this.btnMachineWrite_MouseEnter);
            this.btnMachineWrite.MouseLeave += new System.EventHandler(this.btnMachineWrite_MouseLeave);
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = global::TS_500PC.Properties.Resources.TS500データ書込みアイコン_ファイル;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Location = new System.Drawing.Point(346, 47);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(138, 122);
            this.btnSave.TabIndex = 2;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.MouseEnter += new System.EventHandler(this.btnSave_MouseEnter);
            this.btnSave.MouseLeave += new System.EventHandler(this.btnSave_MouseLeave);
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.SystemColors.Window;
            this.pnlMenu.Controls.Add(this.btnClose);
            this.pnlMenu.Controls.Add(this.btnUsbWrite);
            this.pnlMenu.Controls.Add(this.btnSave);
            this.pnlMenu.Controls.Add(this.btnMachineWrite);
            this.pnlMenu.Location = new System.Drawing.Point(154, 246);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(505, 220);
            this.pnlMenu.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(195, 185);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(770, 649);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.btnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ファイル管理";
            this.Controls.SetChildIndex(this.wmcWizard, 0);
            this.Controls.SetChildIndex(this.picWizardTitle, 0);
            this.Controls.SetChildIndex(this.btnNext, 0);
            this.Controls.SetChildIndex(this.btnReturn, 0);
            this.Controls.SetChildIndex(this.pnlMenu, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picWizardTitle)).EndInit();
            this.pnlMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnReturn;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnMachineWrite;
        private System.Windows.Forms.Button btnUsbWrite;
        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Button btnClose;
    }
}
