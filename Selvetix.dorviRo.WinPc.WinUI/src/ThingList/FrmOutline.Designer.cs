namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    partial class FrmOutline
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer spcMain;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.spcMain = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).BeginInit();
            this.spcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Size = new System.Drawing.Size(900, 600);
            this.spcMain.SplitterDistance = 380;
            this.spcMain.TabIndex = 0;
            // 
            // FrmOutline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.spcMain);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "FrmOutline";
            this.Text = "大纲";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOutline_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmOutline_FormClosed);
            this.Load += new System.EventHandler(this.FrmOutline_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmOutline_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).EndInit();
            this.spcMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
