namespace TS_500PC
{
    partial class frmTimerSet
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTimerSet));
            this.lblResponse = new System.Windows.Forms.Label();
            this.tbxMachineName = new System.Windows.Forms.TextBox();
            this.gpbTimer = new System.Windows.Forms.GroupBox();
            this.lblTimerStatus = new System.Windows.Forms.Label();
            this.pnlTimer = new System.Windows.Forms.Panel();
            this.rdbTimerFalse = new System.Windows.Forms.RadioButton();
            this.rdbTimerTrue = new System.Windows.Forms.RadioButton();
            this.lblTimere = new System.Windows.Forms.Label();
            this.pnlResponse = new System.Windows.Forms.Panel();
            this.lblResponce = new System.Windows.Forms.Label();
            this.rdbResponceFalse = new System.Windows.Forms.RadioButton();
            this.rdbResponceTrue = new System.Windows.Forms.RadioButton();
            this.lblResponseStatus = new System.Windows.Forms.Label();
            this.lblEmer = new System.Windows.Forms.Label();
            this.btnMovingSet = new System.Windows.Forms.Button();
            this.btnReturn = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.gpbTimer.SuspendLayout();
            this.pnlTimer.SuspendLayout();
            this.pnlResponse.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblResponse
            // 
            this.lblResponse.AutoSize = true;
            this.lblResponse.Location = new System.Drawing.Point(33, 141);
            this.lblResponse.Name = "lblResponse";
            this.lblResponse.Size = new System.Drawing.Size(29, 12);
            this.lblResponse.TabIndex = 6;
            this.lblResponse.Text = "応答";
            // 
            // tbxMachineName
            // 
            this.tbxMachineName.Location = new System.Drawing.Point(35, 41);
            this.tbxMachineName.Name = "tbxMachineName";
            this.tbxMachineName.ReadOnly = true;
            this.tbxMachineName.Size = new System.Drawing.Size(203, 19);
            this.tbxMachineName.TabIndex = 1;
            this.tbxMachineName.Text = "TS-500PC";
            // 
            // gpbTimer
            // 
            this.gpbTimer.Controls.Add(this.lblTimerStatus);
            this.gpbTimer.Controls.Add(this.pnlTimer);
            this.gpbTimer.Controls.Add(this.pnlResponse);
            this.gpbTimer.Controls.Add(this.lblResponseStatus);
            this.gpbTimer.Location = new System.Drawing.Point(30, 24);
            this.gpbTimer.Name = "gpbTimer";
            this.gpbTimer.Size = new System.Drawing.Size(418, 141);
            this.gpbTimer.TabIndex = 2;
            this.gpbTimer.TabStop = false;
            this.gpbTimer.Text = "応答・タイマーセット";
            // 
            // lblTimerStatus
            // 
            this.lblTimerStatus.AutoSize = true;
            this.lblTimerStatus.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblTimerStatus.Location = new System.Drawing.Point(282, 100);
            this.lblTimerStatus.Name = "lblTimerStatus";
            this.lblTimerStatus.Size = new System.Drawing.Size(0, 12);
            this.lblTimerStatus.TabIndex = 1;
            // 
            // pnlTimer
            // 
            this.pnlTimer.Controls.Add(this.rdbTimerFalse);
            this.pnlTimer.Controls.Add(this.rdbTimerTrue);
            this.pnlTimer.Controls.Add(this.lblTimere);
            this.pnlTimer.Location = new System.Drawing.Point(33, 87);
            this.pnlTimer.Name = "pnlTimer";
            this.pnlTimer.Size = new System.Drawing.Size(223, 35);
            this.pnlTimer.TabIndex = 1;
            // 
            // rdbTimerFalse
            // 
            this.rdbTimerFalse.AutoSize = true;
            this.rdbTimerFalse.Checked = true;
            this.rdbTimerFalse.Location = new System.Drawing.Point(165, 11);
            this.rdbTimerFalse.Name = "rdbTimerFalse";
            this.rdbTimerFalse.Size = new System.Drawing.Size(47, 16);
            this.rdbTimerFalse.TabIndex = 2;
            this.rdbTimerFalse.TabStop = true;
            this.rdbTimerFalse.Text = "解除";
            this.rdbTimerFalse.UseVisualStyleBackColor = true;
            // 
            // rdbTimerTrue
            // 
            this.rdbTimerTrue.AutoSize = true;
            this.rdbTimerTrue.Location = new System.Drawing.Point(73, 11);
            this.rdbTimerTrue.Name = "rdbTimerTrue";
            this.rdbTimerTrue.Size = new System.Drawing.Size(48, 16);
            this.rdbTimerTrue.TabIndex = 1;
            this.rdbTimerTrue.Text = "セット";
            this.rdbTimerTrue.UseVisualStyleBackColor = true;
            // 
            // lblTimere
            // 
            this.lblTimere.AutoSize = true;
            this.lblTimere.Location = new System.Drawing.Point(10, 13);
            this.lblTimere.Name = "lblTimere";
            this.lblTimere.Size = new System.Drawing.Size(41, 12);
            this.lblTimere.TabIndex = 0;
            this.lblTimere.Text = "タイマー";
            // 
            // pnlResponse
            // 
            this.pnlResponse.Controls.Add(this.lblResponce);
            this.pnlResponse.Controls.Add(this.rdbResponceFalse);
            this.pnlResponse.Controls.Add(this.rdbResponceTrue);
            this.pnlResponse.Location = new System.Drawing.Point(33, 29);
            this.pnlResponse.Name = "pnlResponse";
            this.pnlResponse.Size = new System.Drawing.Size(223, 35);
            this.pnlResponse.TabIndex = 0;
            // 
            // lblResponce
            // 
            this.lblResponce.AutoSize = true;
            this.lblResponce.Location = new System.Drawing.Point(10, 13);
            this.lblResponce.Name = "lblResponce";
            this.lblResponce.Size = new System.Drawing.Size(29, 12);
            this.lblResponce.TabIndex = 0;
            this.lblResponce.Text = "応答";
            // 
            // rdbResponceFalse
            // 
            this.rdbResponceFalse.AutoSize = true;
            this.rdbResponceFalse.Checked = true;
            this.rdbResponceFalse.Location = new System.Drawing.Point(165, 11);
            this.rdbResponceFalse.Name = "rdbResponceFalse";
            this.rdbResponceFalse.Size = new System.Drawing.Size(47, 16);
            this.rdbResponceFalse.TabIndex = 2;
            this.rdbResponceFalse.TabStop = true;
            this.rdbResponceFalse.Text = "解除";
            this.rdbResponceFalse.UseVisualStyleBackColor = true;
            // 
            // rdbResponceTrue
            // 
            this.rdbResponceTrue.AutoSize = true;
            this.rdbResponceTrue.Location = new System.Drawing.Point(73, 11);
            this.rdbResponceTrue.Name = "rdbResponceTrue";
            this.rdbResponceTrue.Size = new System.Drawing.Size(48, 16);
            this.rdbResponceTrue.TabIndex = 1;
            this.rdbResponceTrue.Text = "セット";
            this.rdbResponceTrue.UseVisualStyleBackColor = true;
            // 
            // lblResponseStatus
            // 
            this.lblResponseStatus.AutoSize = true;
            this.lblResponseStatus.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblResponseStatus.Location = new System.Drawing.Point(282, 42);
            this.lblResponseStatus.Name = "lblResponseStatus";
            this.lblResponseStatus.Size = new System.Drawing.Size(0, 12);
            this.lblResponseStatus.TabIndex = 0;
            // 
            // lblEmer
            // 
            this.lblEmer.AutoSize = true;
            this.lblEmer.BackColor = System.Drawing.SystemColors.Control;
            this.lblEmer.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblEmer.Location = new System.Drawing.Point(234, 9);
            this.lblEmer.Name = "lblEmer";
            this.lblEmer.Size = new System.Drawing.Size(0, 15);
            this.lblEmer.TabIndex = 6;
            // 
            // btnMovingSet
            // 
            this.btnMovingSet.Location = new System.Drawing.Point(30, 190);
            this.btnMovingSet.Name = "btnMovingSet";
            this.btnMovingSet.Size = new System.Drawing.Size(100, 30);
            this.btnMovingSet.TabIndex = 3;
            this.btnMovingSet.Text = "繰上げ応答";
            this.btnMovingSet.UseVisualStyleBackColor = true;
            this.btnMovingSet.Click += new System.EventHandler(this.btnMovingSet_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(348, 190);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(100, 30);
            this.btnReturn.TabIndex = 5;
            this.btnReturn.Text = "閉じる";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(136, 190);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 30);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "送信";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmTimerSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 232);
            this.Controls.Add(this.lblEmer);
            this.Controls.Add(this.gpbTimer);
            this.Controls.Add(this.btnMovingSet);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(500, 270);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 270);
            this.Name = "frmTimerSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "応答/タイマー";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTimerSet_FormClosing);
            this.Load += new System.EventHandler(this.frmTimerSet_Load);
            this.Shown += new System.EventHandler(this.frmTimerSet_Shown);
            this.gpbTimer.ResumeLayout(false);
            this.gpbTimer.PerformLayout();
            this.pnlTimer.ResumeLayout(false);
            this.pnlTimer.PerformLayout();
            this.pnlResponse.ResumeLayout(false);
            this.pnlResponse.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnReturn;
        private System.Windows.Forms.Button btnMovingSet;
        private System.Windows.Forms.GroupBox gpbTimer;
        private System.Windows.Forms.Label lblResponse;
        private System.Windows.Forms.TextBox tbxMachineName;
        private System.Windows.Forms.Panel pnlTimer;
        private System.Windows.Forms.RadioButton rdbTimerFalse;
        private System.Windows.Forms.RadioButton rdbTimerTrue;
        private System.Windows.Forms.Label lblTimere;
        private System.Windows.Forms.Panel pnlResponse;
        private System.Windows.Forms.Label lblResponce;
        private System.Windows.Forms.RadioButton rdbResponceFalse;
        private System.Windows.Forms.RadioButton rdbResponceTrue;
        private System.Windows.Forms.Label lblTimerStatus;
        private System.Windows.Forms.Label lblResponseStatus;
        private System.Windows.Forms.Label lblEmer;
    }
}
