namespace SoundApp
{
    partial class frmSoundImport
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoundApp.frmSoundImport));
            this.SoundPlayCmp = new TS_500PC.Control.CSoundPlayCmp();
            this.btnChannelSave = new System.Windows.Forms.Button();
            this.labChannelTitle = new System.Windows.Forms.Label();
            this.ofdFile = new System.Windows.Forms.OpenFileDialog();
            this.btnOpen = new System.Windows.Forms.Button();
            this.textFile = new System.Windows.Forms.TextBox();
            this.labChannel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // SoundPlayCmp
            // 
            this.SoundPlayCmp.BitPerSample = TS_500PC.SoundLogic.CWaveHeader.BitPerSample.B8;
            this.SoundPlayCmp.ChannelNum = TS_500PC.SoundLogic.CWaveHeader.ChannelNum.MONORAL;
            this.SoundPlayCmp.FormatId = TS_500PC.SoundLogic.CWaveHeader.FormatId.MU_LAW;
            this.SoundPlayCmp.Frequency = TS_500PC.SoundLogic.CWaveHeader.Frequency.F8;
            this.SoundPlayCmp.Location = new System.Drawing.Point(392, 119);
            this.SoundPlayCmp.MessageChannel = 0;
            this.SoundPlayCmp.Name = "SoundPlayCmp";
            this.SoundPlayCmp.PlayButtonEnable = true;
            this.SoundPlayCmp.PlayMode = TS_500PC.Control.CSoundPlayCmp.PLAY_MODE.PM_LOCAL;
            this.SoundPlayCmp.Size = new System.Drawing.Size(350, 110);
            this.SoundPlayCmp.TabIndex = 4;
            this.SoundPlayCmp.PlayClick += new System.EventHandler<TS_500PC.Control.PlayEventArgs>(this.SoundPlayCmp_PlayClick);
            this.SoundPlayCmp.SoundStop += new System.EventHandler<System.EventArgs>(this.SoundPlayCmp_SoundStop);
            // 
            // btnChannelSave
            // 
            this.btnChannelSave.Enabled = false;
            this.btnChannelSave.Location = new System.Drawing.Point(657, 233);
            this.btnChannelSave.Name = "btnChannelSave";
            this.btnChannelSave.Size = new System.Drawing.Size(75, 23);
            this.btnChannelSave.TabIndex = 5;
            this.btnChannelSave.Text = "割付";
            this.btnChannelSave.UseVisualStyleBackColor = true;
            this.btnChannelSave.Click += new System.EventHandler(this.btnChannelSave_Click);
            // 
            // labChannelTitle
            // 
            this.labChannelTitle.AutoSize = true;
            this.labChannelTitle.Location = new System.Drawing.Point(402, 238);
            this.labChannelTitle.Name = "labChannelTitle";
            this.labChannelTitle.Size = new System.Drawing.Size(47, 12);
            this.labChannelTitle.TabIndex = 0;
            this.labChannelTitle.Text = "割付先：";
            // 
            // ofdFile
            // 
            this.ofdFile.Filter = "音声ファイル(*.wav)|*.wav";
            this.ofdFile.Title = "音声ファイル選択";
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(657, 97);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 3;
            this.btnOpen.Text = "参照";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // textFile
            // 
            this.textFile.BackColor = System.Drawing.SystemColors.Control;
            this.textFile.Location = new System.Drawing.Point(404, 99);
            this.textFile.Name = "textFile";
            this.textFile.ReadOnly = true;
            this.textFile.Size = new System.Drawing.Size(247, 19);
            this.textFile.TabIndex = 0;
            this.textFile.Text = "ファイルを選択してください。";
            // 
            // labChannel
            // 
            this.labChannel.BackColor = System.Drawing.Color.Gainsboro;
            this.labChannel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labChannel.Location = new System.Drawing.Point(455, 235);
            this.labChannel.Name = "labChannel";
            this.labChannel.Size = new System.Drawing.Size(185, 18);
            this.labChannel.TabIndex = 0;
            this.labChannel.Text = "labChannel";
            this.labChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmSoundImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 649);
            this.Controls.Add(this.labChannel);
            this.Controls.Add(this.textFile);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnChannelSave);
            this.Controls.Add(this.labChannelTitle);
            this.Controls.Add(this.SoundPlayCmp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSoundImport";
            this.Text = "音声";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSoundImport_FormClosing);
            this.Controls.SetChildIndex(this.tabChannelList, 0);
            this.Controls.SetChildIndex(this.SoundMenu, 0);
            this.Controls.SetChildIndex(this.SoundPlayCmp, 0);
            this.Controls.SetChildIndex(this.labChannelTitle, 0);
            this.Controls.SetChildIndex(this.btnChannelSave, 0);
            this.Controls.SetChildIndex(this.btnOpen, 0);
            this.Controls.SetChildIndex(this.textFile, 0);
            this.Controls.SetChildIndex(this.labChannel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TS_500PC.Control.CSoundPlayCmp SoundPlayCmp;
        private System.Windows.Forms.Button btnChannelSave;
        private System.Windows.Forms.Label labChannelTitle;
        private System.Windows.Forms.OpenFileDialog ofdFile;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.TextBox textFile;
        private System.Windows.Forms.Label labChannel;
    }
}
