using System;
using SoundApp;
using TS_500PC.Control;

namespace SoundApp
{
    partial class frmJoin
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
        /// デザイナのサポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJoin));
            this.btnChannelSave = new System.Windows.Forms.Button();
            this.labChannelTitle = new System.Windows.Forms.Label();
            this.labChannel = new System.Windows.Forms.Label();
            this.labSound1 = new System.Windows.Forms.Label();
            this.labSound2 = new System.Windows.Forms.Label();
            this.gbParts = new System.Windows.Forms.GroupBox();
            this.labSound2Comment = new System.Windows.Forms.Label();
            this.labSound1Comment = new System.Windows.Forms.Label();
            this.cmbSound2 = new System.Windows.Forms.ComboBox();
            this.cmbSound1 = new System.Windows.Forms.ComboBox();
            this.PlayCmp1 = new TS_500PC.Control.CSoundPlayCmp();
            this.PlayCmp2 = new TS_500PC.Control.CSoundPlayCmp();
            this.pctConfirmationCompleted = new System.Windows.Forms.PictureBox();
            this.cmbChannel = new System.Windows.Forms.ComboBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.PlayCmp = new TS_500PC.Control.CSoundPlayCmp();
            this.gbParts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctConfirmationCompleted)).BeginInit();
            this.SuspendLayout();
            // 
            // tabChannelList
            // 
            this.tabChannelList.TabIndex = 1;
            // 
            // btnSend
            // 
            this.btnSend.TabIndex = 9;
            // 
            // btnChannelSave
            // 
            this.btnChannelSave.Enabled = false;
            this.btnChannelSave.Location = new System.Drawing.Point(660, 530);
            this.btnChannelSave.Name = "btnChannelSave";
            this.btnChannelSave.Size = new System.Drawing.Size(75, 23);
            this.btnChannelSave.TabIndex = 7;
            this.btnChannelSave.Text = "割付";
            this.btnChannelSave.UseVisualStyleBackColor = true;
            this.btnChannelSave.Click += new System.EventHandler(this.btnChannelSave_Click);
            // 
            // labChannelTitle
            // 
            this.labChannelTitle.AutoSize = true;
            this.labChannelTitle.Location = new System.Drawing.Point(402, 535);
            this.labChannelTitle.Name = "labChannelTitle";
            this.labChannelTitle.Size = new System.Drawing.Size(47, 12);
            this.labChannelTitle.TabIndex = 4;
            this.labChannelTitle.Text = "割付先：";
            // 
            // labChannel
            // 
            this.labChannel.BackColor = System.Drawing.Color.Gainsboro;
            this.labChannel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labChannel.Location = new System.Drawing.Point(458, 532);
            this.labChannel.Name = "labChannel";
            this.labChannel.Size = new System.Drawing.Size(185, 18);
            this.labChannel.TabIndex = 5;
            this.labChannel.Text = "labChannel";
            this.labChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labChannel.Visible = false;
            // 
            // labSound1
            // 
            this.labSound1.AutoSize = true;
            this.labSound1.Location = new System.Drawing.Point(16, 26);
            this.labSound1.Name = "labSound1";
            this.labSound1.Size = new System.Drawing.Size(41, 12);
            this.labSound1.TabIndex = 0;
            this.labSound1.Text = "音声1：";
            // 
            // labSound2
            // 
            this.labSound2.AutoSize = true;
            this.labSound2.Location = new System.Drawing.Point(16, 154);
            this.labSound2.Name = "labSound2";
            this.labSound2.Size = new System.Drawing.Size(41, 12);
            this.labSound2.TabIndex = 4;
            this.labSound2.Text = "音声2：";
            // 
            // gbParts
            // 
            this.gbParts.Controls.Add(this.labSound2Comment);
            this.gbParts.Controls.Add(this.labSound1Comment);
            this.gbParts.Controls.Add(this.cmbSound2);
            this.gbParts.Controls.Add(this.cmbSound1);
            this.gbParts.Controls.Add(this.labSound1);
            this.gbParts.Controls.Add(this.labSound2);
            this.gbParts.Controls.Add(this.PlayCmp1);
            this.gbParts.Controls.Add(this.PlayCmp2);
            this.gbParts.Location = new System.Drawing.Point(386, 86);
            this.gbParts.Name = "gbParts";
            this.gbParts.Size = new System.Drawing.Size(368, 280);
            this.gbParts.TabIndex = 2;
            this.gbParts.TabStop = false;
            // 
            // labSound2Comment
            // 
            this.labSound2Comment.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labSound2Comment.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.labSound2Comment.Location = new System.Drawing.Point(76, 154);
            this.labSound2Comment.Name = "labSound2Comment";
            this.labSound2Comment.Size = new System.Drawing.Size(169, 11);
            this.labSound2Comment.TabIndex = 6;
            this.labSound2Comment.Text = "メッセージを選択してください。";
            this.labSound2Comment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labSound2Comment.Click += new System.EventHandler(this.labSound2Comment_Click);
            // 
            // labSound1Comment
            // 
            this.labSound1Comment.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labSound1Comment.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.labSound1Comment.Location = new System.Drawing.Point(76, 26);
            this.labSound1Comment.Name = "labSound1Comment";
            this.labSound1Comment.Size = new System.Drawing.Size(169, 11);
            this.labSound1Comment.TabIndex = 2;
            this.labSound1Comment.Text = "メッセージを選択してください。";
            this.labSound1Comment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labSound1Comment.Click += new System.EventHandler(this.labSound1Comment_Click);
            // 
            // cmbSound2
            // 
            this.cmbSound2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSound2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbSound2.FormattingEnabled = true;
            this.cmbSound2.Location = new System.Drawing.Point(71, 150);
            this.cmbSound2.Name = "cmbSound2";
            this.cmbSound2.Size = new System.Drawing.Size(195, 20);
            this.cmbSound2.TabIndex = 5;
            this.cmbSound2.SelectedIndexChanged += new System.EventHandler(this.cmbSound_SelectedIndexChanged);
            // 
            // cmbSound1
            // 
            this.cmbSound1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSound1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbSound1.FormattingEnabled = true;
            this.cmbSound1.Location = new System.Drawing.Point(71, 22);
            this.cmbSound1.Name = "cmbSound1";
            this.cmbSound1.Size = new System.Drawing.Size(195, 20);
            this.cmbSound1.TabIndex = 1;
            this.cmbSound1.SelectedIndexChanged += new System.EventHandler(this.cmbSound_SelectedIndexChanged);
            // 
            // PlayCmp1
            // 
            this.PlayCmp1.BitPerSample = TS_500PC.SoundLogic.CWaveHeader.BitPerSample.B8;
            this.PlayCmp1.ChannelNum = TS_500PC.SoundLogic.CWaveHeader.ChannelNum.MONORAL;
            this.PlayCmp1.FormatId = TS_500PC.SoundLogic.CWaveHeader.FormatId.MU_LAW;
            this.PlayCmp1.Frequency = TS_500PC.SoundLogic.CWaveHeader.Frequency.F8;
            this.PlayCmp1.Location = new System.Drawing.Point(6, 38);
            this.PlayCmp1.MessageChannel = 0;
            this.PlayCmp1.Name = "PlayCmp1";
            this.PlayCmp1.PlayButtonEnable = true;
            this.PlayCmp1.PlayMode = TS_500PC.Control.CSoundPlayCmp.PLAY_MODE.EDIT;
            this.PlayCmp1.Size = new System.Drawing.Size(350, 110);
            this.PlayCmp1.TabIndex = 3;
            this.PlayCmp1.PlayClick += new System.EventHandler<TS_500PC.Control.PlayEventArgs>(this.PlayCmp_PlayClick);
            this.PlayCmp1.SoundStop += new System.EventHandler<System.EventArgs>(this.PlayCmp_SoundStop);
            // 
            // PlayCmp2
            // 
            this.PlayCmp2.BitPerSample = TS_500PC.SoundLogic.CWaveHeader.BitPerSample.B8;
            this.PlayCmp2.ChannelNum = TS_500PC.SoundLogic.CWaveHeader.ChannelNum.MONORAL;
            this.PlayCmp2.FormatId = TS_500PC.SoundLogic.CWaveHeader.FormatId.MU_LAW;
            this.PlayCmp2.Frequency = TS_500PC.SoundLogic.CWaveHeader.Frequency.F8;
            this.PlayCmp2.Location = new System.Drawing.Point(6, 166);
            this.PlayCmp2.MessageChannel = 0;
            this.PlayCmp2.Name = "PlayCmp2";
            this.PlayCmp2.PlayButtonEnable = true;
            this.PlayCmp2.PlayMode = TS_500PC.Control.CSoundPlayCmp.PLAY_MODE.EDIT;
            this.PlayCmp2.Size = new System.Drawing.Size(350, 110);
            this.PlayCmp2.TabIndex = 7;
            this.PlayCmp2.PlayClick += new System.EventHandler<TS_500PC.Control.PlayEventArgs>(this.PlayCmp_PlayClick);
            this.PlayCmp2.SoundStop += new System.EventHandler<System.EventArgs>(this.PlayCmp_SoundStop);
            // 
            // pctConfirmationCompleted
            // 
            this.pctConfirmationCompleted.Image = ((System.Drawing.Image)(resources.GetObject("pctConfirmationCompleted.Image")));
            this.pctConfirmationCompleted.Location = new System.Drawing.Point(533, 379);
            this.pctConfirmationCompleted.Name = "pctConfirmationCompleted";
            this.pctConfirmationCompleted.Size = new System.Drawing.Size(74, 34);
            this.pctConfirmationCompleted.TabIndex = 25;
            this.pctConfirmationCompleted.TabStop = false;
            // 
            // cmbChannel
            // 
            this.cmbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChannel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbChannel.FormattingEnabled = true;
            this.cmbChannel.Location = new System.Drawing.Point(457, 531);
            this.cmbChannel.Name = "cmbChannel";
            this.cmbChannel.Size = new System.Drawing.Size(195, 20);
            this.cmbChannel.TabIndex = 6;
            this.cmbChannel.SelectedIndexChanged += new System.EventHandler(this.cmbChannel_SelectedIndexChanged);
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(150, 616);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(470, 12);
            this.lblComment.TabIndex = 8;
            this.lblComment.Text = "※結合された音声の内容は、音声合成画面では表示されません。";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PlayCmp
            // 
            this.PlayCmp.BitPerSample = TS_500PC.SoundLogic.CWaveHeader.BitPerSample.B8;
            this.PlayCmp.ChannelNum = TS_500PC.SoundLogic.CWaveHeader.ChannelNum.MONORAL;
            this.PlayCmp.FormatId = TS_500PC.SoundLogic.CWaveHeader.FormatId.MU_LAW;
            this.PlayCmp.Frequency = TS_500PC.SoundLogic.CWaveHeader.Frequency.F8;
            this.PlayCmp.Location = new System.Drawing.Point(392, 411);
            this.PlayCmp.MessageChannel = 0;
            this.PlayCmp.Name = "PlayCmp";
            this.PlayCmp.PlayButtonEnable = true;
            this.PlayCmp.PlayMode = TS_500PC.Control.CSoundPlayCmp.PLAY_MODE.APPEND;
            this.PlayCmp.Size = new System.Drawing.Size(350, 103);
            this.PlayCmp.TabIndex = 3;
            this.PlayCmp.PlayClick += new System.EventHandler<TS_500PC.Control.PlayEventArgs>(this.PlayCmp_PlayClick);
            this.PlayCmp.SoundStop += new System.EventHandler<System.EventArgs>(this.PlayCmp_SoundStop);
            // 
            // frmJoin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 649);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.labChannelTitle);
            this.Controls.Add(this.labChannel);
            this.Controls.Add(this.pctConfirmationCompleted);
            this.Controls.Add(this.btnChannelSave);
            this.Controls.Add(this.gbParts);
            this.Controls.Add(this.cmbChannel);
            this.Controls.Add(this.PlayCmp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmJoin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmJoin_FormClosing);
            this.Controls.SetChildIndex(this.btnSend, 0);
            this.Controls.SetChildIndex(this.tabChannelList, 0);
            this.Controls.SetChildIndex(this.SoundMenu, 0);
            this.Controls.SetChildIndex(this.PlayCmp, 0);
            this.Controls.SetChildIndex(this.cmbChannel, 0);
            this.Controls.SetChildIndex(this.gbParts, 0);
            this.Controls.SetChildIndex(this.btnChannelSave, 0);
            this.Controls.SetChildIndex(this.pctConfirmationCompleted, 0);
            this.Controls.SetChildIndex(this.labChannel, 0);
            this.Controls.SetChildIndex(this.labChannelTitle, 0);
            this.Controls.SetChildIndex(this.lblComment, 0);
            this.gbParts.ResumeLayout(false);
            this.gbParts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctConfirmationCompleted)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnChannelSave;
        private System.Windows.Forms.Label labChannelTitle;
        private System.Windows.Forms.Label labChannel;
        private System.Windows.Forms.Label labSound1;
        private TS_500PC.Control.CSoundPlayCmp PlayCmp1;
        private System.Windows.Forms.Label labSound2;
        private TS_500PC.Control.CSoundPlayCmp PlayCmp2;
        private System.Windows.Forms.GroupBox gbParts;
        private System.Windows.Forms.ComboBox cmbChannel;
        private System.Windows.Forms.PictureBox pctConfirmationCompleted;
        private System.Windows.Forms.ComboBox cmbSound2;
        private System.Windows.Forms.ComboBox cmbSound1;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Label labSound2Comment;
        private System.Windows.Forms.Label labSound1Comment;
        private CSoundPlayCmp PlayCmp;
    }
}
