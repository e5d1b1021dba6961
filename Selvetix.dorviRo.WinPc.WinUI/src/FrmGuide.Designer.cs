namespace Selvetix.dorviRo.WinPc.WinUI
{
    partial class FrmGuide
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
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(20, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(122, 22);
            label1.TabIndex = 0;
            label1.Text = "几步开始使用";
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(22, 50);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(400, 200);
            label2.TabIndex = 1;
            label2.Text = "1. 在列表上方的输入框输入标题，回车即添加事务；Ctrl + N 打开添加窗口。\r\n\r\n"
                + "2. 左侧导航有文件夹、标签、日程和常用搜索，点击即列出其中的事务。\r\n\r\n"
                + "3. 双击事务可编辑备注、标签、提醒、循环和起止时间。\r\n\r\n"
                + "4. 列表或事务可放到桌面成为桌面窗口。\r\n\r\n"
                + "5. Ctrl + F 搜索，Ctrl + K 锁定，Esc 隐藏到托盘，F1 帮助。";
            // 
            // btnStart
            // 
            this.btnStart.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnStart.Location = new System.Drawing.Point(322, 260);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(100, 28);
            this.btnStart.TabIndex = 2;
            this.btnStart.Text = "开始使用";
            this.btnStart.UseVisualStyleBackColor = true;
            // 
            // FrmGuide
            // 
            this.AcceptButton = this.btnStart;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnStart;
            this.ClientSize = new System.Drawing.Size(444, 304);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGuide";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "欢迎使用";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmGuide_FormClosed);
            this.Load += new System.EventHandler(this.FrmGuide_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnStart;
    }
}
