namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    partial class FrmRepeatSet
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbxFreq;
        private System.Windows.Forms.NumericUpDown numInterval;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.FlowLayoutPanel panWeek;
        private System.Windows.Forms.FlowLayoutPanel panDate;
        private System.Windows.Forms.NumericUpDown numMonth;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.NumericUpDown numDay;
        private System.Windows.Forms.RadioButton rdbNoEnd;
        private System.Windows.Forms.RadioButton rdbCount;
        private System.Windows.Forms.NumericUpDown numCount;
        private System.Windows.Forms.RadioButton rdbUntil;
        private System.Windows.Forms.DateTimePicker dtpUntil;
        private System.Windows.Forms.Button btnNone;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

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
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblDay = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            this.cbxFreq = new System.Windows.Forms.ComboBox();
            this.numInterval = new System.Windows.Forms.NumericUpDown();
            this.lblUnit = new System.Windows.Forms.Label();
            this.panWeek = new System.Windows.Forms.FlowLayoutPanel();
            this.panDate = new System.Windows.Forms.FlowLayoutPanel();
            this.numMonth = new System.Windows.Forms.NumericUpDown();
            this.lblMonth = new System.Windows.Forms.Label();
            this.numDay = new System.Windows.Forms.NumericUpDown();
            this.rdbNoEnd = new System.Windows.Forms.RadioButton();
            this.rdbCount = new System.Windows.Forms.RadioButton();
            this.numCount = new System.Windows.Forms.NumericUpDown();
            this.rdbUntil = new System.Windows.Forms.RadioButton();
            this.dtpUntil = new System.Windows.Forms.DateTimePicker();
            this.btnNone = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCount)).BeginInit();
            this.panDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Text = "重复：";
            // 
            // cbxFreq
            // 
            this.cbxFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFreq.Location = new System.Drawing.Point(60, 12);
            this.cbxFreq.Name = "cbxFreq";
            this.cbxFreq.Size = new System.Drawing.Size(80, 23);
            this.cbxFreq.TabIndex = 0;
            this.cbxFreq.SelectedIndexChanged += new System.EventHandler(this.cbxFreq_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(152, 15);
            label2.Name = "label2";
            label2.Text = "间隔";
            // 
            // numInterval
            // 
            this.numInterval.Location = new System.Drawing.Point(188, 12);
            this.numInterval.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numInterval.Name = "numInterval";
            this.numInterval.Size = new System.Drawing.Size(50, 23);
            this.numInterval.TabIndex = 1;
            this.numInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(242, 15);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "天";
            // 
            // panWeek
            // 
            this.panWeek.Location = new System.Drawing.Point(12, 44);
            this.panWeek.Name = "panWeek";
            this.panWeek.Size = new System.Drawing.Size(300, 28);
            this.panWeek.TabIndex = 2;
            // 
            // panDate
            // 
            this.panDate.Controls.Add(this.numMonth);
            this.panDate.Controls.Add(this.lblMonth);
            this.panDate.Controls.Add(this.numDay);
            this.panDate.Controls.Add(lblDay);
            this.panDate.Location = new System.Drawing.Point(12, 44);
            this.panDate.Name = "panDate";
            this.panDate.Size = new System.Drawing.Size(300, 28);
            this.panDate.TabIndex = 3;
            // 
            // numMonth
            // 
            this.numMonth.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numMonth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMonth.Name = "numMonth";
            this.numMonth.Size = new System.Drawing.Size(45, 23);
            this.numMonth.TabIndex = 0;
            this.numMonth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblMonth
            // 
            this.lblMonth.AutoSize = true;
            this.lblMonth.Margin = new System.Windows.Forms.Padding(0, 6, 6, 0);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Text = "月";
            // 
            // numDay
            // 
            this.numDay.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numDay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDay.Name = "numDay";
            this.numDay.Size = new System.Drawing.Size(45, 23);
            this.numDay.TabIndex = 1;
            this.numDay.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblDay
            // 
            lblDay.AutoSize = true;
            lblDay.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            lblDay.Name = "lblDay";
            lblDay.Text = "日";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 82);
            label3.Name = "label3";
            label3.Text = "结束：";
            // 
            // rdbNoEnd
            // 
            this.rdbNoEnd.AutoSize = true;
            this.rdbNoEnd.Checked = true;
            this.rdbNoEnd.Location = new System.Drawing.Point(60, 80);
            this.rdbNoEnd.Name = "rdbNoEnd";
            this.rdbNoEnd.TabIndex = 4;
            this.rdbNoEnd.TabStop = true;
            this.rdbNoEnd.Text = "永远";
            this.rdbNoEnd.UseVisualStyleBackColor = true;
            this.rdbNoEnd.CheckedChanged += new System.EventHandler(this.rdbEnd_CheckedChanged);
            // 
            // rdbCount
            // 
            this.rdbCount.AutoSize = true;
            this.rdbCount.Location = new System.Drawing.Point(60, 106);
            this.rdbCount.Name = "rdbCount";
            this.rdbCount.TabIndex = 5;
            this.rdbCount.Text = "重复";
            this.rdbCount.UseVisualStyleBackColor = true;
            this.rdbCount.CheckedChanged += new System.EventHandler(this.rdbEnd_CheckedChanged);
            // 
            // numCount
            // 
            this.numCount.Enabled = false;
            this.numCount.Location = new System.Drawing.Point(130, 104);
            this.numCount.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCount.Name = "numCount";
            this.numCount.Size = new System.Drawing.Size(55, 23);
            this.numCount.TabIndex = 6;
            this.numCount.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(190, 107);
            label5.Name = "label5";
            label5.Text = "次";
            // 
            // rdbUntil
            // 
            this.rdbUntil.AutoSize = true;
            this.rdbUntil.Location = new System.Drawing.Point(60, 132);
            this.rdbUntil.Name = "rdbUntil";
            this.rdbUntil.TabIndex = 7;
            this.rdbUntil.Text = "截止到";
            this.rdbUntil.UseVisualStyleBackColor = true;
            this.rdbUntil.CheckedChanged += new System.EventHandler(this.rdbEnd_CheckedChanged);
            // 
            // dtpUntil
            // 
            this.dtpUntil.CustomFormat = "yyyy-MM-dd";
            this.dtpUntil.Enabled = false;
            this.dtpUntil.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpUntil.Location = new System.Drawing.Point(130, 130);
            this.dtpUntil.Name = "dtpUntil";
            this.dtpUntil.Size = new System.Drawing.Size(110, 23);
            this.dtpUntil.TabIndex = 8;
            // 
            // btnNone
            // 
            this.btnNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNone.Location = new System.Drawing.Point(12, 168);
            this.btnNone.Name = "btnNone";
            this.btnNone.Size = new System.Drawing.Size(75, 23);
            this.btnNone.TabIndex = 9;
            this.btnNone.Text = "不重复";
            this.btnNone.UseVisualStyleBackColor = true;
            this.btnNone.Click += new System.EventHandler(this.btnNone_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(156, 168);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "确 定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(237, 168);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmRepeatSet
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 202);
            this.Controls.Add(label1);
            this.Controls.Add(this.cbxFreq);
            this.Controls.Add(label2);
            this.Controls.Add(this.numInterval);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.panWeek);
            this.Controls.Add(this.panDate);
            this.Controls.Add(label3);
            this.Controls.Add(this.rdbNoEnd);
            this.Controls.Add(this.rdbCount);
            this.Controls.Add(this.numCount);
            this.Controls.Add(label5);
            this.Controls.Add(this.rdbUntil);
            this.Controls.Add(this.dtpUntil);
            this.Controls.Add(this.btnNone);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRepeatSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置重复 Esc关闭";
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCount)).EndInit();
            this.panDate.ResumeLayout(false);
            this.panDate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
