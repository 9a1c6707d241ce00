namespace SoundApp.Control
{
	partial class CSoundMenu
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnVoiceCreate = new System.Windows.Forms.Button();
			this.btnRecord = new System.Windows.Forms.Button();
			this.btnSoundImport = new System.Windows.Forms.Button();
			this.btnMixing = new System.Windows.Forms.Button();
			this.btnLevelControl = new System.Windows.Forms.Button();
			this.btnChannelDelete = new System.Windows.Forms.Button();
			this.btnJoin = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnVoiceCreate
			// 
			this.btnVoiceCreate.BackgroundImage = global::SoundApp.Properties.Resources.TS500上部タブ_メッセージ編集_音声合成02;
			this.btnVoiceCreate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnVoiceCreate.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.btnVoiceCreate.FlatAppearance.BorderSize = 0;
			this.btnVoiceCreate.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.btnVoiceCreate.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.btnVoiceCreate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnVoiceCreate.Location = new System.Drawing.Point(30, 8);
			this.btnVoiceCreate.Margin = new System.Windows.Forms.Padding(0);
			this.btnVoiceCreate.Name = "btnVoiceCreate";
			this.btnVoiceCreate.Size = new System.Drawing.Size(110, 35);
			this.btnVoiceCreate.TabIndex = 0;
			this.btnVoiceCreate.UseVisualStyleBackColor = true;
			this.btnVoiceCreate.Click += new System.EventHandler(this.btnVoiceCreate_Click);
			this.btnVoiceCreate.MouseEnter += new System.EventHandler(this.btnVoiceCreate_MouseEnter);
			this.btnVoiceCreate.MouseLeave += new System.EventHandler(this.btnVoiceCreate_MouseLeave);
			// 
			// btnRecord
			// 
			this.btnRecord.BackgroundImage = global::SoundApp.Properties.Resources.TS500上部タブ_メッセージ編集_録音再生02;
			this.btnRecord.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnRecord.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.btnRecord.FlatAppearance.BorderSize = 0;
			this.btnRecord.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.btnRecord.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.btnRecord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRecord.Location = new System.Drawing.Point(150, 8);
			this.btnRecord.Margin = new System.Windows.Forms.Padding(0);
			this.btnRecord.Name = "btnRecord";
			this.btnRecord.Size = new System.Drawing.Size(110, 35);
			this.btnRecord.TabIndex = 1;
			this.btnRecord.UseVisualStyleBackColor = true;
			this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
			this.btnRecord.MouseEnter += new System.EventHandler(this.btnRecord_MouseEnter);
			this.btnRecord.MouseLeave += new System.EventHandler(this.btnRecord_MouseLeave);
			// 
			// btnSoundImport
			// 
			this.btnSoundImport.AutoSize = true;
			this.btnSoundImport.BackgroundImage = global::SoundApp.Properties.Resources.TS500上部タブ_メッセージ編集_音声取込02;
			this.btnSoundImport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnSoundImport.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.btnSoundImport.FlatAppearance.BorderSize = 0;
			this.btnSoundImport.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.btnSoundImport.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.btnSoundImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSoundImport.Location = new System.Drawing.Point(270, 8);
			this.btnSoundImport.Name = "btnSoundImport";
			this.btnSoundImport.Size = new System.Drawing.Size(110, 35);
			this.btnSoundImport.TabIndex = 2;
			this.btnSoundImport.UseVisualStyleBackColor = true;
			this.btnSoundImport.Click += new System.EventHandler(this.btnSoundImport_Click);
			this.btnSoundImport.MouseEnter += new System.EventHandler(this.btnSoundImport_MouseEnter);
			this.btnSoundImport.MouseLeave += new System.EventHandler(this.btnSoundImport_MouseLeave);
			// 
			// btnMixing
			// 
			this.btnMixing.AutoSize = true;
			this.btnMixing.BackgroundImage = global::SoundApp.Properties.Resources.TS500上部タブ_メッセージ編集_ミキシング02;
			this.btnMixing.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnMixing.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.btnMixing.FlatAppearance.BorderSize = 0;
			this.btnMixing.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.btnMixing.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.btnMixing.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMixing.Location = new System.Drawing.Point(390, 8);
			this.btnMixing.Name = "btnMixing";
			this.btnMixing.Size = new System.Drawing.Size(110, 35);
			this.btnMixing.TabIndex = 4;
			this.btnMixing.UseVisualStyleBackColor = true;
			this.btnMixing.Visible = false;
			this.btnMixing.Click += new System.EventHandler(this.btnMixing_Click);
			this.btnMixing.MouseEnter += new System.EventHandler(this.btnMixing_MouseEnter);
			this.btnMixing.MouseLeave += new System.EventHandler(this.btnMixing_MouseLeave);
			// 
			// btnLevelControl
			// 
			this.btnLevelControl.AutoSize = true;
			this.btnLevelControl.BackgroundImage = global::SoundApp.Properties.Resources.TS500上部タブ_メッセージ編集_音量調整02;
			this.btnLevelControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnLevelControl.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.btnLevelControl.FlatAppearance.BorderSize = 0;
			this.btnLevelControl.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.btnLevelControl.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.btnLevelControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLevelControl.Location = new System.Drawing.Point(510, 8);
			this.btnLevelControl.Name = "btnLevelControl";
			this.btnLevelControl.Size = new System.Drawing.Size(110, 35);
			this.btnLevelControl.TabIndex = 5;
			this.btnLevelControl.UseVisualStyleBackColor = true;
			this.btnLevelControl.Visible = false;
			this.btnLevelControl.Click += new System.EventHandler(this.btnLevelControl_Click);
			this.btnLevelControl.MouseEnter += new System.EventHandler(this.btnLevelControl_MouseEnter);
			this.btnLevelControl.MouseLeave += new System.EventHandler(this.btnLevelControl_MouseLeave);
			// 
			// btnChannelDelete
			// 
			this.btnChannelDelete.AutoSize = true;
			this.btnChannelDelete.BackgroundImage = global::SoundApp.Properties.Resources.TS500上部タブ_メッセージ編集_割付削除02;
			this.btnChannelDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnChannelDelete.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.btnChannelDelete.FlatAppearance.BorderSize = 0;
			this.btnChannelDelete.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.btnChannelDelete.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.btnChannelDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnChannelDelete.Location = new System.Drawing.Point(630, 8);
			this.btnChannelDelete.Name = "btnChannelDelete";
			this.btnChannelDelete.Size = new System.Drawing.Size(110, 35);
			this.btnChannelDelete.TabIndex = 6;
			this.btnChannelDelete.UseVisualStyleBackColor = true;
			this.btnChannelDelete.Click += new System.EventHandler(this.btnChannelDelete_Click);
			this.btnChannelDelete.MouseEnter += new System.EventHandler(this.btnChannelDelete_MouseEnter);
			this.btnChannelDelete.MouseLeave += new System.EventHandler(this.btnChannelDelete_MouseLeave);
			// 
			// btnJoin
			// 
			this.btnJoin.AutoSize = true;
			this.btnJoin.BackgroundImage = global::SoundApp.Properties.Resources.TS500上部タブ_メッセージ編集_音声結合02;
			this.btnJoin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnJoin.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.btnJoin.FlatAppearance.BorderSize = 0;
			this.btnJoin.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.btnJoin.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.btnJoin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnJoin.Location = new System.Drawing.Point(390, 8);
			this.btnJoin.Name = "btnJoin";
			this.btnJoin.Size = new System.Drawing.Size(110, 35);
			this.btnJoin.TabIndex = 3;
			this.btnJoin.UseVisualStyleBackColor = true;
			this.btnJoin.Click += new System.EventHandler(this.btnJoin_Click);
			this.btnJoin.MouseEnter += new System.EventHandler(this.btnJoin_MouseEnter);
			this.btnJoin.MouseLeave += new System.EventHandler(this.btnJoin_MouseLeave);
			// 
			// CSoundMenu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = global::SoundApp.Properties.Resources.TS500最上部帯;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.btnJoin);
			this.Controls.Add(this.btnChannelDelete);
			this.Controls.Add(this.btnLevelControl);
			this.Controls.Add(this.btnMixing);
			this.Controls.Add(this.btnSoundImport);
			this.Controls.Add(this.btnRecord);
			this.Controls.Add(this.btnVoiceCreate);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "CSoundMenu";
			this.Size = new System.Drawing.Size(770, 43);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button btnVoiceCreate;
		private System.Windows.Forms.Button btnRecord;
		private System.Windows.Forms.Button btnSoundImport;
		private System.Windows.Forms.Button btnMixing;
		private System.Windows.Forms.Button btnLevelControl;
		private System.Windows.Forms.Button btnChannelDelete;
		private System.Windows.Forms.Button btnJoin;
	}
}
