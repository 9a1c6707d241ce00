using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TS_500PC.Base;
using TS_500PC.Database;
using TS_500PC.Entities;
using TS_500PC.Properties;
using TS_500PC.SoundLogic;

namespace TS_500PC
{
	/// <summary>
	/// システム情報
	/// </summary>
	public class frmSystemInfo : frmWinProcBase
	{
		/// <summary>
		/// Set once in the constructor and read only by btnClose_Click.
		/// </summary>
		private bool _LoginMode = false;
		public frmSystemInfo( bool LoginMode )
		{
			// この呼び出しは、お客様デザイナで必要です。
			InitializeComponent();
			_LoginMode = LoginMode;
		}

		private void frmSystemInfo_Load( object sender, EventArgs e )
		{
			List<T_SETTING> settingList = new List<T_SETTING>();
			CDbTable_Setting dbSetting = new CDbTable_Setting();
			//-----------
			//バージョン
			//-----------
			//データ入力
			FileVersionInfo appInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

			//製品名
			AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));
			//著作権情報
			AssemblyCopyrightAttribute copyRight = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));

			// The read-back database version is shown only in service mode, but it is still filled
			// in below in every mode.
			if( Settings.Default.ServiceMode == true ) {
				lblReadDbVerson.Visible = true;
			} else {
				lblReadDbVerson.Visible = false;
			}

			//ソフト名称
			lblApplicationName.Text = title.Title;
			//著作権
			lblCopyright.Text = copyRight.Copyright;
			//TS-500PC
			lblTs500PcVersion.Text = string.Format( "Ver.{0}", appInfo.FileVersion );
			//データベース
			lblDbVerson.Text = string.Format( "Ver.{0}", "1.0.3.0" );
			//MAG
			string fileName = string.Format( @"{0}\{1}", Application.StartupPath, "TS-500PC-MAG.exe" );
			// FileVersionInfo.GetVersionInfo throws for a missing file, so each lookup is guarded
			// by File.Exists; the same pattern repeats for the sound editor and the synthesis
			// DLLs.
			if( File.Exists( fileName ) ) {
				FileVersionInfo magInfo = FileVersionInfo.GetVersionInfo(fileName);
				lblMag.Text = string.Format( "Ver.{0}", magInfo.ProductVersion );
			} else {
				lblMag.Text = "Ver.-----";
			}
			//読み込んだDBバージョン
			if( dbSetting.ReadSystemSetting( ref settingList, "Base", "DatabaseVer" ) == false ) {
				// The log text says writing although this is a read; the remaining version labels
				// are still set below.
				ProgramBase.WriteTextLog( LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format( "設定書き込みに失敗しました。({0})", dbSetting.ErrorMessage ) );
				MessageBox.Show( "設定読み込みに失敗しました。", "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Error );
			} else {
				lblReadDbVerson.Text = string.Format( "({0})", settingList[ 0 ].KeyValue );
			}

			//音声編集モジュール
			fileName = string.Format( @"{0}\{1}", Application.StartupPath, "SoundApp.exe" );
			if( File.Exists( fileName ) ) {
				FileVersionInfo seInfo = FileVersionInfo.GetVersionInfo(fileName);
				lblSoundEdit.Text = string.Format( "Ver.{0}", seInfo.ProductVersion );
			} else {
				lblSoundEdit.Text = "Ver.-----";
			}
			// 音声合成エンジン
			fileName = string.Format( @"{0}\{1}", Application.StartupPath, "vt_jpn.dll" );
			if( File.Exists( fileName ) ) {
				FileVersionInfo synInfo = FileVersionInfo.GetVersionInfo(fileName);
				lblSynthesis.Text = string.Format( "Ver.{0}", synInfo.ProductVersion );
			} else {
				lblSynthesis.Text = "Ver.-----";
			}
			// 音声合成エンジン(英語)
			if( Directory.Exists( string.Format( @"{0}\data-{1}", @".\VoiceDB", CDefines.Talker.Ashley ) ) == true ) {
				fileName = Application.StartupPath + @"\vt_eng.dll";
				if( File.Exists( fileName ) ) {
					var synEng = FileVersionInfo.GetVersionInfo(fileName);
					lblSynthesisEng.Text = @"Ver." + synEng.ProductVersion;
				} else {
					lblSynthesisEng.Text = @"Ver.-----";
				}
			} else {
				lblSynthesisEng.Text = @"Ver.-----";
			}
		}

		private void btnLogFolder_Click( object sender, EventArgs e )
		{
			// Creating the folder first means the open call below gets an existing directory.
			if( Directory.Exists( ProgramBase._PcLogPath ) == false ) {
				Directory.CreateDirectory( ProgramBase._PcLogPath );
			}
			// Mono opens no folder through the shell: on Unix the desktop's opener gets it.
			if( Environment.OSVersion.Platform == PlatformID.Unix ) {
				// The path is wrapped in quotes so that a path with spaces reaches xdg-open as one
				// argument.
				Process.Start( "xdg-open", "\"" + ProgramBase.LocalPath( ProgramBase._PcLogPath ) + "\"" );
			} else {
				Process.Start( ProgramBase._PcLogPath );
			}
		}

		private void btnClose_Click( object sender, EventArgs e )
		{
			// Outside login mode the form is hidden before it is closed; in login mode it is
			// closed directly.
			if( _LoginMode == false ) {
				this.Visible = false;
			}
			this.Close();
		}

		protected override void Dispose( bool disposing )
		{
			// components is never assigned in InitializeComponent, so this check skips it.
			if( disposing && ( this.components != null ) ) {
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TS_500PC.frmSystemInfo));
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.lblApplicationName = new System.Windows.Forms.Label();
			this.gpbVersion = new System.Windows.Forms.GroupBox();
			this.lblSynthesisEng = new System.Windows.Forms.Label();
			this.lblSynthesisNameEng = new System.Windows.Forms.Label();
			this.lblReadDbVerson = new System.Windows.Forms.Label();
			this.lblMagDisp = new System.Windows.Forms.Label();
			this.lblMag = new System.Windows.Forms.Label();
			this.lblSynthesis = new System.Windows.Forms.Label();
			this.lblSynthesisName = new System.Windows.Forms.Label();
			this.lblDb = new System.Windows.Forms.Label();
			this.lblTs500Pc = new System.Windows.Forms.Label();
			this.lblSoundEdit = new System.Windows.Forms.Label();
			this.lblTs500PcVersion = new System.Windows.Forms.Label();
			this.lblSoundName = new System.Windows.Forms.Label();
			this.lblDbVerson = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnLogFolder = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)this.picIcon).BeginInit();
			this.gpbVersion.SuspendLayout();
			this.SuspendLayout();
			//
			//picIcon
			//
			this.picIcon.ErrorImage = TS_500PC.Properties.Resources.TS500アイコン32px;
			this.picIcon.Image = TS_500PC.Properties.Resources.TS500アイコン32px;
			this.picIcon.InitialImage = TS_500PC.Properties.Resources.TS500アイコン32px;
			this.picIcon.Location = new System.Drawing.Point(32, 22);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(32, 32);
			this.picIcon.TabIndex = 36;
			this.picIcon.TabStop = false;
			//
			//lblCopyright
			//
			this.lblCopyright.AutoSize = true;
			this.lblCopyright.Location = new System.Drawing.Point(83, 42);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(198, 12);
			this.lblCopyright.TabIndex = 1;
			this.lblCopyright.Text = "Copyright FENTEBEX CORPORATION";
			//
			//lblApplicationName
			//
			this.lblApplicationName.AutoSize = true;
			this.lblApplicationName.Location = new System.Drawing.Point(83, 22);
			this.lblApplicationName.Name = "lblApplicationName";
			this.lblApplicationName.Size = new System.Drawing.Size(159, 12);
			this.lblApplicationName.TabIndex = 0;
			this.lblApplicationName.Text = "FENTEBEX TS-500 データソフト";
			//
			//gpbVersion
			//
			this.gpbVersion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gpbVersion.Controls.Add(this.lblSynthesisEng);
			this.gpbVersion.Controls.Add(this.lblSynthesisNameEng);
			this.gpbVersion.Controls.Add(this.lblReadDbVerson);
			this.gpbVersion.Controls.Add(this.lblMagDisp);
			this.gpbVersion.Controls.Add(this.lblMag);
			this.gpbVersion.Controls.Add(this.lblSynthesis);
			this.gpbVersion.Controls.Add(this.lblSynthesisName);
			this.gpbVersion.Controls.Add(this.lblDb);
			this.gpbVersion.Controls.Add(this.lblTs500Pc);
			this.gpbVersion.Controls.Add(this.lblSoundEdit);
			this.gpbVersion.Controls.Add(this.lblTs500PcVersion);
			this.gpbVersion.Controls.Add(this.lblSoundName);
			this.gpbVersion.Controls.Add(this.lblDbVerson);
			this.gpbVersion.Location = new System.Drawing.Point(32, 60);
			this.gpbVersion.Name = "gpbVersion";
			this.gpbVersion.Size = new System.Drawing.Size(417, 136);
			this.gpbVersion.TabIndex = 2;
			this.gpbVersion.TabStop = false;
			//
			//lblSynthesisEng
			//
			this.lblSynthesisEng.AutoSize = true;
			this.lblSynthesisEng.Location = new System.Drawing.Point(180, 112);
			this.lblSynthesisEng.Name = "lblSynthesisEng";
			this.lblSynthesisEng.Size = new System.Drawing.Size(55, 12);
			this.lblSynthesisEng.TabIndex = 12;
			this.lblSynthesisEng.Text = "Ver.1.0.0.0";
			//
			//lblSynthesisNameEng
			//
			this.lblSynthesisNameEng.AutoSize = true;
			this.lblSynthesisNameEng.Location = new System.Drawing.Point(57, 112);
			this.lblSynthesisNameEng.Name = "lblSynthesisNameEng";
			this.lblSynthesisNameEng.Size = new System.Drawing.Size(122, 12);
			this.lblSynthesisNameEng.TabIndex = 11;
			this.lblSynthesisNameEng.Text = "音声合成エンジン(英語)";
			//
			//lblReadDbVerson
			//
			this.lblReadDbVerson.AutoSize = true;
			this.lblReadDbVerson.Location = new System.Drawing.Point(241, 55);
			this.lblReadDbVerson.Name = "lblReadDbVerson";
			this.lblReadDbVerson.Size = new System.Drawing.Size(43, 12);
			this.lblReadDbVerson.TabIndex = 6;
			this.lblReadDbVerson.Text = "(1.0.0.0)";
			this.lblReadDbVerson.Visible = false;
			//
			//lblMagDisp
			//
			this.lblMagDisp.AutoSize = true;
			this.lblMagDisp.Location = new System.Drawing.Point(57, 36);
			this.lblMagDisp.Name = "lblMagDisp";
			this.lblMagDisp.Size = new System.Drawing.Size(68, 12);
			this.lblMagDisp.TabIndex = 2;
			this.lblMagDisp.Text = "TS-500MAG";
			//
			//lblMag
			//
			this.lblMag.AutoSize = true;
			this.lblMag.Location = new System.Drawing.Point(180, 36);
			this.lblMag.Name = "lblMag";
			this.lblMag.Size = new System.Drawing.Size(55, 12);
			this.lblMag.TabIndex = 3;
			this.lblMag.Text = "Ver.1.0.0.0";
			//
			//lblSynthesis
			//
			this.lblSynthesis.AutoSize = true;
			this.lblSynthesis.Location = new System.Drawing.Point(180, 93);
			this.lblSynthesis.Name = "lblSynthesis";
			this.lblSynthesis.Size = new System.Drawing.Size(55, 12);
			this.lblSynthesis.TabIndex = 10;
			this.lblSynthesis.Text = "Ver.1.0.0.0";
			//
			//lblSynthesisName
			//
			this.lblSynthesisName.AutoSize = true;
			this.lblSynthesisName.Location = new System.Drawing.Point(57, 93);
			this.lblSynthesisName.Name = "lblSynthesisName";
			this.lblSynthesisName.Size = new System.Drawing.Size(90, 12);
			this.lblSynthesisName.TabIndex = 9;
			this.lblSynthesisName.Text = "音声合成エンジン";
			//
			//lblDb
			//
			this.lblDb.AutoSize = true;
			this.lblDb.Location = new System.Drawing.Point(57, 55);
			this.lblDb.Name = "lblDb";
			this.lblDb.Size = new System.Drawing.Size(62, 12);
			this.lblDb.TabIndex = 4;
			this.lblDb.Text = "データベース";
			//
			//lblTs500Pc
			//
			this.lblTs500Pc.AutoSize = true;
			this.lblTs500Pc.Location = new System.Drawing.Point(57, 17);
			this.lblTs500Pc.Name = "lblTs500Pc";
			this.lblTs500Pc.Size = new System.Drawing.Size(58, 12);
			this.lblTs500Pc.TabIndex = 0;
			this.lblTs500Pc.Text = "TS-500PC";
			//
			//lblSoundEdit
			//
			this.lblSoundEdit.AutoSize = true;
			this.lblSoundEdit.Location = new System.Drawing.Point(180, 74);
			this.lblSoundEdit.Name = "lblSoundEdit";
			this.lblSoundEdit.Size = new System.Drawing.Size(55, 12);
			this.lblSoundEdit.TabIndex = 8;
			this.lblSoundEdit.Text = "Ver.1.0.0.0";
			//
			//lblTs500PcVersion
			//
			this.lblTs500PcVersion.AutoSize = true;
			this.lblTs500PcVersion.Location = new System.Drawing.Point(180, 17);
			this.lblTs500PcVersion.Name = "lblTs500PcVersion";
			this.lblTs500PcVersion.Size = new System.Drawing.Size(55, 12);
			this.lblTs500PcVersion.TabIndex = 1;
			this.lblTs500PcVersion.Text = "Ver.1.0.0.0";
			//
			//lblSoundName
			//
			this.lblSoundName.AutoSize = true;
			this.lblSoundName.Location = new System.Drawing.Point(57, 74);
			this.lblSoundName.Name = "lblSoundName";
			this.lblSoundName.Size = new System.Drawing.Size(100, 12);
			this.lblSoundName.TabIndex = 7;
			this.lblSoundName.Text = "音声編集モジュール";
			//
			//lblDbVerson
			//
			this.lblDbVerson.AutoSize = true;
			this.lblDbVerson.Location = new System.Drawing.Point(180, 55);
			this.lblDbVerson.Name = "lblDbVerson";
			this.lblDbVerson.Size = new System.Drawing.Size(55, 12);
			this.lblDbVerson.TabIndex = 5;
			this.lblDbVerson.Text = "Ver.1.0.0.0";
			//
			//btnClose
			//
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.Location = new System.Drawing.Point(349, 202);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 35);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			//
			//btnLogFolder
			//
			this.btnLogFolder.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnLogFolder.Location = new System.Drawing.Point(243, 202);
			this.btnLogFolder.Name = "btnLogFolder";
			this.btnLogFolder.Size = new System.Drawing.Size(100, 35);
			this.btnLogFolder.TabIndex = 4;
			this.btnLogFolder.Text = "ログフォルダ";
			this.btnLogFolder.UseVisualStyleBackColor = true;
			this.btnLogFolder.Click += new System.EventHandler(this.btnLogFolder_Click);
			//
			//frmSystemInfo
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 249);
			this.Controls.Add(this.btnLogFolder);
			this.Controls.Add(this.picIcon);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblApplicationName);
			this.Controls.Add(this.gpbVersion);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSystemInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "バージョン情報";
			this.Load += new System.EventHandler(this.frmSystemInfo_Load);
			((System.ComponentModel.ISupportInitialize)this.picIcon).EndInit();
			this.gpbVersion.ResumeLayout(false);
			this.gpbVersion.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblTs500Pc;
		private System.Windows.Forms.Label lblTs500PcVersion;
		private System.Windows.Forms.Label lblDbVerson;
		private System.Windows.Forms.Label lblDb;
		private System.Windows.Forms.Label lblSoundEdit;
		private System.Windows.Forms.Label lblSoundName;
		private System.Windows.Forms.GroupBox gpbVersion;
		private System.Windows.Forms.Label lblApplicationName;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.PictureBox picIcon;
		private System.Windows.Forms.Label lblSynthesis;
		private System.Windows.Forms.Label lblSynthesisName;
		private System.Windows.Forms.Label lblMagDisp;
		private System.Windows.Forms.Label lblMag;
		private System.Windows.Forms.Label lblReadDbVerson;
		private System.Windows.Forms.Button btnLogFolder;
		private System.Windows.Forms.Label lblSynthesisEng;
		private System.Windows.Forms.Label lblSynthesisNameEng;
	}
}
