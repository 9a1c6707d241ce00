namespace TS_500PC_MAG
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.NotifyIcon TskTray;
        private System.Windows.Forms.ContextMenuStrip TskMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmEnd;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.TskTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.TskMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.TskMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // TskTray
            // 
            this.TskTray.ContextMenuStrip = this.TskMenu;
            this.TskTray.Icon = ((System.Drawing.Icon)(resources.GetObject("TskTray.Icon")));
            this.TskTray.Text = "TS-500PC-MAG";
            // 
            // TskMenu
            // 
            this.TskMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEnd});
            this.TskMenu.Name = "TskMenu";
            this.TskMenu.Size = new System.Drawing.Size(118, 26);
            // 
            // tsmEnd
            // 
            this.tsmEnd.Name = "tsmEnd";
            this.tsmEnd.Size = new System.Drawing.Size(117, 22);
            this.tsmEnd.Text = "終了(&E)";
            this.tsmEnd.Click += new System.EventHandler(this.tsmEnd_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 61);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.TskMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
