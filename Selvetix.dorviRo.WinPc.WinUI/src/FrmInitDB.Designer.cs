namespace Selvetix.dorviRo.WinPc.WinUI
{
    partial class FrmInitDB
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
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.btnInit = new System.Windows.Forms.Button();
            this.btnSync = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(20, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(340, 60);
            label1.TabIndex = 0;
            label1.Text = "本账户在本机还没有数据。\r\n新用户请选择“新建数据库”，将添加一些示例事务；\r\n已在其他电脑使用过的账户，可选择“同步网络数据”。";
            // 
            // btnInit
            // 
            this.btnInit.Location = new System.Drawing.Point(60, 90);
            this.btnInit.Name = "btnInit";
            this.btnInit.Size = new System.Drawing.Size(120, 30);
            this.btnInit.TabIndex = 1;
            this.btnInit.Text = "新建数据库";
            this.btnInit.UseVisualStyleBackColor = true;
            this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
            // 
            // btnSync
            // 
            this.btnSync.Location = new System.Drawing.Point(200, 90);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(120, 30);
            this.btnSync.TabIndex = 2;
            this.btnSync.Text = "同步网络数据";
            this.btnSync.UseVisualStyleBackColor = true;
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            // 
            // FrmInitDB
            // 
            this.AcceptButton = this.btnInit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(380, 140);
            this.ControlBox = false;
            this.Controls.Add(this.btnSync);
            this.Controls.Add(this.btnInit);
            this.Controls.Add(label1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInitDB";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "初始化数据";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnInit;
        private System.Windows.Forms.Button btnSync;
    }
}
