namespace SoundApp
{
    partial class frmVoiceCreate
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVoiceCreate));
            this.tbhSpeechText = new SoundApp.Control.CTextBoxForObnovikCmp();
            this.btnReadSentence = new System.Windows.Forms.Button();
            this.btnReadTemplate = new System.Windows.Forms.Button();
            this.cmbAccent = new System.Windows.Forms.ComboBox();
            this.cmbPause = new System.Windows.Forms.ComboBox();
            this.labAccent = new System.Windows.Forms.Label();
            this.labPause = new System.Windows.Forms.Label();
            this.SoundPlayCmp = new TS_500PC.Control.CSoundPlayCmp();
            this.cmbChannel = new System.Windows.Forms.ComboBox();
            this.labChannel = new System.Windows.Forms.Label();
            this.btnChannelSave = new System.Windows.Forms.Button();
            this.btnSaveSentence = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnDictionary = new System.Windows.Forms.Button();
            this.grpEdit = new System.Windows.Forms.GroupBox();
            this.cmbWasha = new System.Windows.Forms.ComboBox();
            this.lblWasha = new System.Windows.Forms.Label();
            this.bgwReadVCLibrary = new System.ComponentModel.BackgroundWorker();
            this.tipPause = new System.Windows.Forms.ToolTip(this.components);
            this.labSaveChannel = new System.Windows.Forms.Label();
            this.gbVoiceCreateSetting = new System.Windows.Forms.GroupBox();
            this.btnSettingSave = new System.Windows.Forms.Button();
            this.btnSettingRead = new System.Windows.Forms.Button();
            this.grpEdit.SuspendLayout();
            this.gbVoiceCreateSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabChannelList
            // 
            this.tabChannelList.TabIndex = 1;
            // 
            // btnSend
            // 
            this.btnSend.TabIndex = 0;
            // 
            // tbhSpeechText
            // 
            this.tbhSpeechText.CharNumByLine = 25;
            this.tbhSpeechText.CharSize = 12;
            this.tbhSpeechText.Dragging = false;
            this.tbhSpeechText.EditEnable = true;
            this.tbhSpeechText.FullWidthInputMode = true;
            this.tbhSpeechText.Location = new System.Drawing.Point(14, 66);
            this.tbhSpeechText.Margin = new System.Windows.Forms.Padding(0);
            this.tbhSpeechText.Name = "tbhSpeechText";
            this.tbhSpeechText.Size = new System.Drawing.Size(328, 158);
            this.tbhSpeechText.SpeechText = "";
            this.tbhSpeechText.TabIndex = 6;
            this.tbhSpeechText.SpeechTextInputEH += new System.EventHandler<SoundApp.Control.TextInputEventArgs>(this.tbhSpeechText_SpeechTextInput);
            this.tbhSpeechText.SpeechTextCopyEH += new System.EventHandler<SoundApp.Control.TextCopyEventArgs>(this.tbhSpeechText_SpeechTextCopy);
            this.tbhSpeechText.SpeechTextPasteEH += new System.EventHandler<SoundApp.Control.TextPasteEventArgs>(this.tbhSpeechText_SpeechTextPaste);
            this.tbhSpeechText.SpeechPictureRightClick += new System.EventHandler<System.EventArgs>(this.tbhSpeechText_SpeechPictureRightClick);
            this.tbhSpeechText.SelectionChangedSpeechText += new System.EventHandler<System.EventArgs>(this.tbhSpeechText_SelectionChangedSpeechText);
            // 
            // btnReadSentence
            // 
            this.btnReadSentence.Location = new System.Drawing.Point(396, 94);
            this.btnReadSentence.Name = "btnReadSentence";
            this.btnReadSentence.Size = new System.Drawing.Size(75, 23);
            this.btnReadSentence.TabIndex = 2;
            this.btnReadSentence.Text = "文章一覧";
            this.btnReadSentence.UseVisualStyleBackColor = true;
            this.btnReadSentence.Click += new System.EventHandler(this.btnReadSentence_Click);
            // 
            // btnReadTemplate
            // 
            this.btnReadTemplate.Location = new System.Drawing.Point(487, 94);
            this.btnReadTemplate.Name = "btnReadTemplate";
            this.btnReadTemplate.Size = new System.Drawing.Size(75, 23);
            this.btnReadTemplate.TabIndex = 3;
            this.btnReadTemplate.Text = "テンプレート";
            this.btnReadTemplate.UseVisualStyleBackColor = true;
            this.btnReadTemplate.Click += new System.EventHandler(this.btnReadTemplate_Click);
            // 
            // cmbAccent
            // 
            this.cmbAccent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccent.FormattingEnabled = true;
            this.cmbAccent.Items.AddRange(new object[] {
            "強い",
            "やや強い",
            "標準",
            "やや弱い",
            "弱い"});
            this.cmbAccent.Location = new System.Drawing.Point(14, 40);
            this.cmbAccent.Name = "cmbAccent";
            this.cmbAccent.Size = new System.Drawing.Size(80, 20);
            this.cmbAccent.TabIndex = 1;
            this.cmbAccent.SelectedIndexChanged += new System.EventHandler(this.cmbAccent_SelectedIndexChanged);
            // 
            // cmbPause
            // 
            this.cmbPause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPause.FormattingEnabled = true;
            this.cmbPause.Items.AddRange(new object[] {
            "大",
            "中",
            "小",
            "削除"});
            this.cmbPause.Location = new System.Drawing.Point(100, 40);
            this.cmbPause.Name = "cmbPause";
            this.cmbPause.Size = new System.Drawing.Size(80, 20);
            this.cmbPause.TabIndex = 3;
            this.cmbPause.SelectedIndexChanged += new System.EventHandler(this.cmbPause_SelectedIndexChanged);
            // 
            // labAccent
            // 
            this.labAccent.AutoSize = true;
            this.labAccent.Location = new System.Drawing.Point(14, 22);
            this.labAccent.Name = "labAccent";
            this.labAccent.Size = new System.Drawing.Size(73, 12);
            this.labAccent.TabIndex = 0;
            this.labAccent.Text = "アクセント強弱";
            // 
            // labPause
            // 
            this.labPause.AutoSize = true;
            this.labPause.Location = new System.Drawing.Point(100, 22);
            this.labPause.Name = "labPause";
            this.labPause.Size = new System.Drawing.Size(59, 12);
            this.labPause.TabIndex = 2;
            this.labPause.Text = "ポーズ間隔";
            // 
            // SoundPlayCmp
            // 
            this.SoundPlayCmp.BitPerSample = TS_500PC.SoundLogic.CWaveHeader.BitPerSample.B8;
            this.SoundPlayCmp.ChannelNum = TS_500PC.SoundLogic.CWaveHeader.ChannelNum.MONORAL;
            this.SoundPlayCmp.FormatId = TS_500PC.SoundLogic.CWaveHeader.FormatId.MU_LAW;
            this.SoundPlayCmp.Frequency = TS_500PC.SoundLogic.CWaveHeader.Frequency.F8;
            this.SoundPlayCmp.Location = new System.Drawing.Point(383, 395);
            this.SoundPlayCmp.MessageChannel = 0;
            this.SoundPlayCmp.Name = "SoundPlayCmp";
            this.SoundPlayCmp.PlayButtonEnable = true;
            this.SoundPlayCmp.PlayMode = TS_500PC.Control.CSoundPlayCmp.PLAY_MODE.MODE_ALL;
            this.SoundPlayCmp.Size = new System.Drawing.Size(348, 121);
            this.SoundPlayCmp.TabIndex = 7;
            this.SoundPlayCmp.PlayClick += new System.EventHandler<TS_500PC.Control.PlayEventArgs>(this.SoundPlayCmp_PlayClick);
            this.SoundPlayCmp.SoundStop += new System.EventHandler<System.EventArgs>(this.SoundPlayCmp_SoundStop);
            // 
            // cmbChannel
            // 
            this.cmbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChannel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbChannel.FormattingEnabled = true;
            this.cmbChannel.Location = new System.Drawing.Point(447, 516);
            this.cmbChannel.Name = "cmbChannel";
            this.cmbChannel.Size = new System.Drawing.Size(195, 20);
            this.cmbChannel.TabIndex = 10;
            this.cmbChannel.SelectedIndexChanged += new System.EventHandler(this.cmbChannel_SelectedIndexChanged);
            // 
            // labChannel
            // 
            this.labChannel.AutoSize = true;
            this.labChannel.Location = new System.Drawing.Point(394, 519);
            this.labChannel.Name = "labChannel";
            this.labChannel.Size = new System.Drawing.Size(47, 12);
            this.labChannel.TabIndex = 8;
            this.labChannel.Text = "割付先：";
            // 
            // btnChannelSave
            // 
            this.btnChannelSave.Location = new System.Drawing.Point(649, 514);
            this.btnChannelSave.Name = "btnChannelSave";
            this.btnChannelSave.Size = new System.Drawing.Size(75, 23);
            this.btnChannelSave.TabIndex = 11;
            this.btnChannelSave.Text = "割付";
            this.btnChannelSave.UseVisualStyleBackColor = true;
            this.btnChannelSave.Click += new System.EventHandler(this.btnChannelSave_Click);
            // 
            // btnSaveSentence
            // 
            this.btnSaveSentence.Location = new System.Drawing.Point(267, 227);
            this.btnSaveSentence.Name = "btnSaveSentence";
            this.btnSaveSentence.Size = new System.Drawing.Size(75, 23);
            this.btnSaveSentence.TabIndex = 7;
            this.btnSaveSentence.Text = "文章保存";
            this.btnSaveSentence.UseVisualStyleBackColor = true;
            this.btnSaveSentence.Click += new System.EventHandler(this.btnSaveSentence_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(669, 94);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(75, 23);
            this.btnSetting.TabIndex = 5;
            this.btnSetting.Text = "詳細設定";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnDictionary
            // 
            this.btnDictionary.Location = new System.Drawing.Point(578, 94);
            this.btnDictionary.Name = "btnDictionary";
            this.btnDictionary.Size = new System.Drawing.Size(75, 23);
            this.btnDictionary.TabIndex = 4;
            this.btnDictionary.Text = "辞書";
            this.btnDictionary.UseVisualStyleBackColor = true;
            this.btnDictionary.Click += new System.EventHandler(this.btnDictionary_Click);
            // 
            // grpEdit
            // 
            this.grpEdit.Controls.Add(this.cmbWasha);
            this.grpEdit.Controls.Add(this.lblWasha);
            this.grpEdit.Controls.Add(this.tbhSpeechText);
            this.grpEdit.Controls.Add(this.cmbAccent);
            this.grpEdit.Controls.Add(this.cmbPause);
            this.grpEdit.Controls.Add(this.btnSaveSentence);
            this.grpEdit.Controls.Add(this.labAccent);
            this.grpEdit.Controls.Add(this.labPause);
            this.grpEdit.Location = new System.Drawing.Point(383, 132);
            this.grpEdit.Name = "grpEdit";
            this.grpEdit.Size = new System.Drawing.Size(359, 257);
            this.grpEdit.TabIndex = 6;
            this.grpEdit.TabStop = false;
            this.grpEdit.Text = "文章編集";
            // 
            // cmbWasha
            // 
            this.cmbWasha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWasha.FormattingEnabled = true;
            this.cmbWasha.Location = new System.Drawing.Point(220, 40);
            this.cmbWasha.Name = "cmbWasha";
            this.cmbWasha.Size = new System.Drawing.Size(121, 20);
            this.cmbWasha.TabIndex = 5;
            // 
            // lblWasha
            // 
            this.lblWasha.AutoSize = true;
            this.lblWasha.Location = new System.Drawing.Point(220, 22);
            this.lblWasha.Name = "lblWasha";
            this.lblWasha.Size = new System.Drawing.Size(53, 12);
            this.lblWasha.TabIndex = 4;
            this.lblWasha.Text = "話者選択";
            // 
            // bgwReadVCLibrary
            // 
            this.bgwReadVCLibrary.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwReadVoiceData_DoWork);
            this.bgwReadVCLibrary.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwReadVoiceData_RunWorkerCompleted);
            // 
            // labSaveChannel
            // 
            this.labSaveChannel.BackColor = System.Drawing.Color.Gainsboro;
            this.labSaveChannel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labSaveChannel.Location = new System.Drawing.Point(449, 517);
            this.labSaveChannel.Name = "labSaveChannel";
            this.labSaveChannel.Size = new System.Drawing.Size(185, 18);
            this.labSaveChannel.TabIndex = 9;
            this.labSaveChannel.Text = "label1";
            this.labSaveChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labSaveChannel.Visible = false;
            // 
            // gbVoiceCreateSetting
            // 
            this.gbVoiceCreateSetting.Controls.Add(this.btnSettingSave);
            this.gbVoiceCreateSetting.Controls.Add(this.btnSettingRead);
            this.gbVoiceCreateSetting.Location = new System.Drawing.Point(383, 551);
            this.gbVoiceCreateSetting.Name = "gbVoiceCreateSetting";
            this.gbVoiceCreateSetting.Size = new System.Drawing.Size(187, 53);
            this.gbVoiceCreateSetting.TabIndex = 12;
            this.gbVoiceCreateSetting.TabStop = false;
            this.gbVoiceCreateSetting.Text = "文章一覧/辞書/詳細設定";
            // 
            // btnSettingSave
            // 
            this.btnSettingSave.Location = new System.Drawing.Point(98, 18);
            this.btnSettingSave.Name = "btnSettingSave";
            this.btnSettingSave.Size = new System.Drawing.Size(75, 23);
            this.btnSettingSave.TabIndex = 1;
            this.btnSettingSave.Text = "保存";
            this.btnSettingSave.UseVisualStyleBackColor = true;
            this.btnSettingSave.Click += new System.EventHandler(this.btnSettingSave_Click);
            // 
            // btnSettingRead
            // 
            this.btnSettingRead.Location = new System.Drawing.Point(14, 18);
            this.btnSettingRead.Name = "btnSettingRead";
            this.btnSettingRead.Size = new System.Drawing.Size(75, 23);
            this.btnSettingRead.TabIndex = 0;
            this.btnSettingRead.Text = "読込";
            this.btnSettingRead.UseVisualStyleBackColor = true;
            this.btnSettingRead.Click += new System.EventHandler(this.btnSettingRead_Click);
            // 
            // frmVoiceCreate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 649);
            this.Controls.Add(this.gbVoiceCreateSetting);
            this.Controls.Add(this.labSaveChannel);
            this.Controls.Add(this.grpEdit);
            this.Controls.Add(this.btnDictionary);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.btnChannelSave);
            this.Controls.Add(this.SoundPlayCmp);
            this.Controls.Add(this.labChannel);
            this.Controls.Add(this.cmbChannel);
            this.Controls.Add(this.btnReadTemplate);
            this.Controls.Add(this.btnReadSentence);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmVoiceCreate";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVoiceCreate_FormClosing);
            this.Controls.SetChildIndex(this.btnSend, 0);
            this.Controls.SetChildIndex(this.tabChannelList, 0);
            this.Controls.SetChildIndex(this.SoundMenu, 0);
            this.Controls.SetChildIndex(this.btnReadSentence, 0);
            this.Controls.SetChildIndex(this.btnReadTemplate, 0);
            this.Controls.SetChildIndex(this.cmbChannel, 0);
            this.Controls.SetChildIndex(this.labChannel, 0);
            this.Controls.SetChildIndex(this.SoundPlayCmp, 0);
            this.Controls.SetChildIndex(this.btnChannelSave, 0);
            this.Controls.SetChildIndex(this.btnSetting, 0);
            this.Controls.SetChildIndex(this.btnDictionary, 0);
            this.Controls.SetChildIndex(this.grpEdit, 0);
            this.Controls.SetChildIndex(this.labSaveChannel, 0);
            this.Controls.SetChildIndex(this.gbVoiceCreateSetting, 0);
            this.grpEdit.ResumeLayout(false);
            this.grpEdit.PerformLayout();
            this.gbVoiceCreateSetting.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private SoundApp.Control.CTextBoxForObnovikCmp tbhSpeechText;
        private System.Windows.Forms.Button btnReadSentence;
        private System.Windows.Forms.Button btnReadTemplate;
        private System.Windows.Forms.ComboBox cmbAccent;
        private System.Windows.Forms.ComboBox cmbPause;
        private System.Windows.Forms.Label labAccent;
        private System.Windows.Forms.Label labPause;
        private TS_500PC.Control.CSoundPlayCmp SoundPlayCmp;
        private System.Windows.Forms.ComboBox cmbChannel;
        private System.Windows.Forms.Label labChannel;
        private System.Windows.Forms.Button btnChannelSave;
        private System.Windows.Forms.Button btnSaveSentence;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnDictionary;
        private System.Windows.Forms.GroupBox grpEdit;
        private System.ComponentModel.BackgroundWorker bgwReadVCLibrary;
        private System.Windows.Forms.ToolTip tipPause;
        private System.Windows.Forms.Label labSaveChannel;
        private System.Windows.Forms.ComboBox cmbWasha;
        private System.Windows.Forms.Label lblWasha;
        private System.Windows.Forms.GroupBox gbVoiceCreateSetting;
        private System.Windows.Forms.Button btnSettingSave;
        private System.Windows.Forms.Button btnSettingRead;
    }
}
