/*
 * Lets the user edit the stored device address and port. The constructor fills the two inputs from
 * ProgramBase._stInitSelect. The connect handler checks the entered pair with CInputCheckLogic,
 * stores it back into ProgramBase._stInitSelect and passes it to CSettingLogic.WriteInitSelect
 * before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TS_500PC.Base;
using TS_500PC.Logic;
using TS_500PC.Properties;

namespace TS_500PC
{
	/// <summary>
	/// Dialog for entering the device's address and port: 接続 writes them to the settings
	/// (Network/IpAddress, Network/ControlPort), キャンセル closes without a change.
	/// </summary>
	public class frmSelectMachine : Form
	{
		#region 初期化

		/// <summary>
		/// 初期化
		/// </summary>
		public frmSelectMachine()
		{
			// Controls are created here, so the fields below must not be used before this call.
			this.InitializeComponent();
			this.iptxbIpAdr.IPString = ProgramBase._stInitSelect.IpAdr;
			this.txtPort.Text = ProgramBase._stInitSelect.Port.ToString();
		}
		#endregion

		private void btnConnect_Click(object sender, EventArgs e)
		{
			stInitSelect entered = ProgramBase._stInitSelect;
			entered.IpAdr = this.iptxbIpAdr.IPString;
			entered.Port = ProgramBase.ToInt(this.txtPort.Text, 0);
			CInputCheckLogic check = new CInputCheckLogic();
			// When the check fails, the message is shown and the dialog stays open;
			// ProgramBase._stInitSelect is not assigned.
			if (!check.CheckInitSelData(entered)) {
				MessageBox.Show(check.ErrorMessage, "TS-500データ入力ソフト", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			ProgramBase._stInitSelect = entered;
			CSettingLogic logic = new CSettingLogic();
			// A failed write is only logged: the dialog still closes and the in-memory setting
			// keeps the new values.
			if (!logic.WriteInitSelect(ProgramBase._stInitSelect)) {
				ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format("設定書き込みに失敗しました。({0})", logic.ErrorMessage));
			}
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#region icontainerコンポーネント-デザイナによって生成される破棄

		protected override void Dispose(bool disposing)
		{
			// components is never assigned in InitializeComponent, so this check skips it.
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TS_500PC.frmSelectMachine));
			this.btnConnect = new System.Windows.Forms.Button();
			this.lblServerName = new System.Windows.Forms.Label();
			this.lblPort = new System.Windows.Forms.Label();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.iptxbIpAdr = new TS_500PC.Controls.UCIPTextBox();
			this.SuspendLayout();
			//
			//btnConnect
			//
			this.btnConnect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnConnect.Location = new System.Drawing.Point(56, 126);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(99, 24);
			this.btnConnect.TabIndex = 14;
			this.btnConnect.Text = "接続";
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			//
			//lblServerName
			//
			this.lblServerName.AutoSize = true;
			this.lblServerName.Location = new System.Drawing.Point(26, 54);
			this.lblServerName.Name = "lblServerName";
			this.lblServerName.Size = new System.Drawing.Size(41, 12);
			this.lblServerName.TabIndex = 9;
			this.lblServerName.Text = "接続先";
			//
			//lblPort
			//
			this.lblPort.AutoSize = true;
			this.lblPort.Location = new System.Drawing.Point(26, 87);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(57, 12);
			this.lblPort.TabIndex = 2;
			this.lblPort.Text = "ポート番号";
			//
			//txtPort
			//
			this.txtPort.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtPort.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(128));
			this.txtPort.Location = new System.Drawing.Point(90, 84);
			this.txtPort.MaxLength = 20;
			this.txtPort.Name = "txtPort";
			this.txtPort.ShortcutsEnabled = false;
			this.txtPort.Size = new System.Drawing.Size(75, 19);
			this.txtPort.TabIndex = 3;
			//
			//lblMessage
			//
			this.lblMessage.AutoSize = true;
			this.lblMessage.Location = new System.Drawing.Point(12, 21);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(133, 12);
			this.lblMessage.TabIndex = 8;
			this.lblMessage.Text = "接続先を入力してください。";
			//
			//btnCancel
			//
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point(161, 126);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(99, 24);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			//iptxbIpAdr
			//
			this.iptxbIpAdr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.iptxbIpAdr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.iptxbIpAdr.ForeColor = System.Drawing.SystemColors.ControlText;
			this.iptxbIpAdr.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.iptxbIpAdr.Location = new System.Drawing.Point(90, 48);
			this.iptxbIpAdr.Name = "iptxbIpAdr";
			this.iptxbIpAdr.Size = new System.Drawing.Size(170, 18);
			this.iptxbIpAdr.TabIndex = 16;
			//
			//frmSelectMachine
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(274, 162);
			this.Controls.Add(this.iptxbIpAdr);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.txtPort);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.lblServerName);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(290, 200);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(290, 200);
			this.Name = "frmSelectMachine";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "接続先装置";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.Label lblServerName;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnCancel;
		#region IPアドレス

		private TS_500PC.Controls.UCIPTextBox iptxbIpAdr;
		#endregion

	}
}
