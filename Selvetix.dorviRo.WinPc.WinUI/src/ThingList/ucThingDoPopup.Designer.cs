namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    partial class ucThingDoPopup
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTimeOut = new System.Windows.Forms.Label();
            this.lblComp = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnLev5 = new System.Windows.Forms.Button();
            this.btnlev4 = new System.Windows.Forms.Button();
            this.btnLev3 = new System.Windows.Forms.Button();
            this.btnLev2 = new System.Windows.Forms.Button();
            this.btnLev1 = new System.Windows.Forms.Button();
            this.toolStrip1 = new Controls.ToolStripEx();
            this.tsbtnEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDate = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTAg = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAlarm = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDel = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(label1);
            panel1.Controls.Add(this.lblTimeOut);
            panel1.Controls.Add(this.lblComp);
            panel1.Controls.Add(this.lblStatus);
            panel1.Controls.Add(this.lblTime);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 68);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(230, 32);
            panel1.TabIndex = 1;
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Gainsboro;
            label1.Dock = System.Windows.Forms.DockStyle.Top;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(230, 1);
            label1.TabIndex = 4;
            // 
            // lblTimeOut
            // 
            this.lblTimeOut.AutoSize = true;
            this.lblTimeOut.ForeColor = System.Drawing.Color.Tomato;
            this.lblTimeOut.Location = new System.Drawing.Point(48, 17);
            this.lblTimeOut.Name = "lblTimeOut";
            this.lblTimeOut.Size = new System.Drawing.Size(41, 12);
            this.lblTimeOut.TabIndex = 3;
            this.lblTimeOut.Text = "已超时";
            // 
            // lblComp
            // 
            this.lblComp.AutoSize = true;
            this.lblComp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblComp.Location = new System.Drawing.Point(96, 17);
            this.lblComp.Name = "lblComp";
            this.lblComp.Size = new System.Drawing.Size(29, 12);
            this.lblComp.TabIndex = 2;
            this.lblComp.Text = "结束";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblStatus.Location = new System.Drawing.Point(6, 17);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(41, 12);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "办理中";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTime.Location = new System.Drawing.Point(6, 4);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(215, 12);
            this.lblTime.TabIndex = 0;
            this.lblTime.Text = "2001-12-11 12:23 - 2014-11-10 14:00";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnLev5
            // 
            this.btnLev5.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnLev5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLev5.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev1;
            this.btnLev5.Location = new System.Drawing.Point(193, 52);
            this.btnLev5.Name = "btnLev5";
            this.btnLev5.Size = new System.Drawing.Size(15, 15);
            this.btnLev5.TabIndex = 7;
            this.btnLev5.Tag = "5";
            this.btnLev5.UseVisualStyleBackColor = true;
            this.btnLev5.Click += new System.EventHandler(this.btnLev1_Click);
            // 
            // btnlev4
            // 
            this.btnlev4.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnlev4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnlev4.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev1;
            this.btnlev4.Location = new System.Drawing.Point(147, 52);
            this.btnlev4.Name = "btnlev4";
            this.btnlev4.Size = new System.Drawing.Size(15, 15);
            this.btnlev4.TabIndex = 6;
            this.btnlev4.Tag = "4";
            this.btnlev4.UseVisualStyleBackColor = true;
            this.btnlev4.Click += new System.EventHandler(this.btnLev1_Click);
            // 
            // btnLev3
            // 
            this.btnLev3.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnLev3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLev3.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev1;
            this.btnLev3.Location = new System.Drawing.Point(103, 52);
            this.btnLev3.Name = "btnLev3";
            this.btnLev3.Size = new System.Drawing.Size(15, 15);
            this.btnLev3.TabIndex = 5;
            this.btnLev3.Tag = "3";
            this.btnLev3.UseVisualStyleBackColor = true;
            this.btnLev3.Click += new System.EventHandler(this.btnLev1_Click);
            // 
            // btnLev2
            // 
            this.btnLev2.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnLev2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLev2.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev1;
            this.btnLev2.Location = new System.Drawing.Point(59, 52);
            this.btnLev2.Name = "btnLev2";
            this.btnLev2.Size = new System.Drawing.Size(15, 15);
            this.btnLev2.TabIndex = 4;
            this.btnLev2.Tag = "2";
            this.btnLev2.UseVisualStyleBackColor = true;
            this.btnLev2.Click += new System.EventHandler(this.btnLev1_Click);
            // 
            // btnLev1
            // 
            this.btnLev1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnLev1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLev1.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev1;
            this.btnLev1.Location = new System.Drawing.Point(15, 52);
            this.btnLev1.Name = "btnLev1";
            this.btnLev1.Size = new System.Drawing.Size(15, 15);
            this.btnLev1.TabIndex = 3;
            this.btnLev1.Tag = "1";
            this.btnLev1.UseVisualStyleBackColor = true;
            this.btnLev1.Click += new System.EventHandler(this.btnLev1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.ClickThrough = true;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnEdit,
            this.tsbtnDate,
            this.tsbtnTAg,
            this.tsbtnAlarm,
            this.tsbtnDel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(230, 51);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.TabStop = true;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbtnEdit
            // 
            this.tsbtnEdit.ForeColor = System.Drawing.Color.DimGray;
            this.tsbtnEdit.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.edit32;
            this.tsbtnEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnEdit.Name = "tsbtnEdit";
            this.tsbtnEdit.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tsbtnEdit.Size = new System.Drawing.Size(46, 48);
            this.tsbtnEdit.Text = "编辑";
            this.tsbtnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnEdit.ToolTipText = "编辑";
            this.tsbtnEdit.Click += new System.EventHandler(this.tsbtnEdit_Click);
            // 
            // tsbtnDate
            // 
            this.tsbtnDate.ForeColor = System.Drawing.Color.DimGray;
            this.tsbtnDate.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.kontact_date32;
            this.tsbtnDate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnDate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDate.Name = "tsbtnDate";
            this.tsbtnDate.Padding = new System.Windows.Forms.Padding(5, 0, 4, 0);
            this.tsbtnDate.Size = new System.Drawing.Size(45, 48);
            this.tsbtnDate.Text = "时间";
            this.tsbtnDate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnDate.ToolTipText = "重新设置时间";
            this.tsbtnDate.Click += new System.EventHandler(this.tsbtnDate_Click);
            // 
            // tsbtnTAg
            // 
            this.tsbtnTAg.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.tag;
            this.tsbtnTAg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnTAg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnTAg.Name = "tsbtnTAg";
            this.tsbtnTAg.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tsbtnTAg.Size = new System.Drawing.Size(46, 48);
            this.tsbtnTAg.Text = "标签";
            this.tsbtnTAg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnTAg.ToolTipText = "设置标签";
            this.tsbtnTAg.Click += new System.EventHandler(this.tsbtnTAg_Click);
            // 
            // tsbtnAlarm
            // 
            this.tsbtnAlarm.ForeColor = System.Drawing.Color.DimGray;
            this.tsbtnAlarm.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.stock_alarm32;
            this.tsbtnAlarm.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnAlarm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAlarm.Name = "tsbtnAlarm";
            this.tsbtnAlarm.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tsbtnAlarm.Size = new System.Drawing.Size(46, 48);
            this.tsbtnAlarm.Text = "提醒";
            this.tsbtnAlarm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnAlarm.ToolTipText = "设置提醒";
            this.tsbtnAlarm.Click += new System.EventHandler(this.tsbtnAlarm_Click);
            // 
            // tsbtnDel
            // 
            this.tsbtnDel.ForeColor = System.Drawing.Color.DimGray;
            this.tsbtnDel.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.trash_full32;
            this.tsbtnDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDel.Name = "tsbtnDel";
            this.tsbtnDel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tsbtnDel.Size = new System.Drawing.Size(46, 48);
            this.tsbtnDel.Text = "删除";
            this.tsbtnDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnDel.ToolTipText = "放入回收站";
            this.tsbtnDel.Click += new System.EventHandler(this.tsbtnDel_Click);
            // 
            // ucThingDoPopup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnLev5);
            this.Controls.Add(this.btnlev4);
            this.Controls.Add(this.btnLev3);
            this.Controls.Add(this.btnLev2);
            this.Controls.Add(this.btnLev1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(panel1);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "ucThingDoPopup";
            this.Size = new System.Drawing.Size(230, 100);
            this.Load += new System.EventHandler(this.ucEventDoPopup_Load);
            this.VisibleChanged += new System.EventHandler(this.ucEventDoPopup_VisibleChanged);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Controls.ToolStripEx toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnEdit;
        private System.Windows.Forms.ToolStripButton tsbtnDel;
        private System.Windows.Forms.Label lblComp;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton tsbtnDate;
        private System.Windows.Forms.Label lblTimeOut;
        private System.Windows.Forms.ToolStripButton tsbtnAlarm;
        private System.Windows.Forms.Button btnLev1;
        private System.Windows.Forms.Button btnLev2;
        private System.Windows.Forms.Button btnLev3;
        private System.Windows.Forms.Button btnlev4;
        private System.Windows.Forms.Button btnLev5;
        private System.Windows.Forms.ToolStripButton tsbtnTAg;
    }
}
