namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    partial class FrmInputNote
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
            this.button1 = new System.Windows.Forms.Button();
            Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm panelMoveFrm1 = new Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            panelMoveFrm1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMoveFrm1
            // 
            panelMoveFrm1.BackColor = System.Drawing.Color.White;
            panelMoveFrm1.Controls.Add(label10);
            panelMoveFrm1.Controls.Add(label4);
            panelMoveFrm1.Controls.Add(label9);
            panelMoveFrm1.Controls.Add(label8);
            panelMoveFrm1.Controls.Add(label7);
            panelMoveFrm1.Controls.Add(label6);
            panelMoveFrm1.Controls.Add(label5);
            panelMoveFrm1.Controls.Add(label3);
            panelMoveFrm1.Controls.Add(label2);
            panelMoveFrm1.Controls.Add(this.button1);
            panelMoveFrm1.Controls.Add(label1);
            panelMoveFrm1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelMoveFrm1.Location = new System.Drawing.Point(1, 1);
            panelMoveFrm1.Name = "panelMoveFrm1";
            panelMoveFrm1.Size = new System.Drawing.Size(268, 164);
            panelMoveFrm1.TabIndex = 0;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(14, 123);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(140, 15);
            label10.TabIndex = 11;
            label10.Text = "\"*\"或'*'  备注(如 '工作...')";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(30, 142);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(165, 15);
            label4.TabIndex = 10;
            label4.Text = "F6 打开添加窗口   转义字符 /";
            // 
            // label9
            // 
            label9.Font = new System.Drawing.Font("微软雅黑", 10F);
            label9.Location = new System.Drawing.Point(12, 104);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(15, 12);
            label9.TabIndex = 9;
            label9.Text = "^";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(28, 106);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(66, 15);
            label8.TabIndex = 8;
            label8.Text = "或 /l.  级别";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(16, 89);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(183, 15);
            label7.TabIndex = 7;
            label7.Text = "! 或 /a.  提醒 (可多个，‘,’号分隔)";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(18, 72);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(101, 15);
            label6.TabIndex = 6;
            label6.Text = "* 或 /r.  循环重复";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(14, 55);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(85, 15);
            label5.TabIndex = 5;
            label5.Text = "&& 或 /d. 时间 ";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(16, 38);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(219, 15);
            label3.TabIndex = 3;
            label3.Text = "# 或 /t.  标签 (可多个，如：#工作，家)";
            // 
            // label2
            // 
            label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            label2.BackColor = System.Drawing.Color.Gainsboro;
            label2.Location = new System.Drawing.Point(11, 30);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(247, 1);
            label2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close;
            this.button1.Location = new System.Drawing.Point(237, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 25);
            this.button1.TabIndex = 1;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(11, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(219, 15);
            label1.TabIndex = 0;
            label1.Text = "事务输入快捷键 (Esc关闭，F1更多帮助)";
            // 
            // FrmInputNote
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(270, 166);
            this.Controls.Add(panelMoveFrm1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmInputNote";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmInputNote";
            panelMoveFrm1.ResumeLayout(false);
            panelMoveFrm1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button button1;
    }
}
