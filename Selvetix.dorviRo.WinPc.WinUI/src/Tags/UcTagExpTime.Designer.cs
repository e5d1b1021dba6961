namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    partial class UcTagExpTime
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            this.lblName = new System.Windows.Forms.Label();
            this.panDateR = new System.Windows.Forms.Panel();
            this.cbxTEnd = new System.Windows.Forms.ComboBox();
            this.cbxDayEnd = new System.Windows.Forms.ComboBox();
            this.numEnd = new Selvetix.dorviRo.WinPc.WinUI.Controls.MyNumericUpDown();
            this.numStart = new Selvetix.dorviRo.WinPc.WinUI.Controls.MyNumericUpDown();
            this.cbxDayStart = new System.Windows.Forms.ComboBox();
            this.cbxTStart = new System.Windows.Forms.ComboBox();
            this.panDateAbs = new System.Windows.Forms.Panel();
            this.dtpEnd = new Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker();
            this.dtpStart = new Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker();
            this.btnMain = new System.Windows.Forms.Button();
            this.cbxTimeType = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            this.panDateR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
            this.panDateAbs.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(141, 4);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(12, 18);
            label1.TabIndex = 8;
            label1.Text = "~";
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(130, 2);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(12, 14);
            label2.TabIndex = 9;
            label2.Text = "~";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(2, 3);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(55, 15);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "起止时间";
            // 
            // panDateR
            // 
            this.panDateR.BackColor = System.Drawing.Color.Transparent;
            this.panDateR.Controls.Add(this.comboBox1);
            this.panDateR.Controls.Add(label1);
            this.panDateR.Controls.Add(this.cbxTEnd);
            this.panDateR.Controls.Add(this.cbxDayEnd);
            this.panDateR.Controls.Add(this.numEnd);
            this.panDateR.Controls.Add(this.numStart);
            this.panDateR.Controls.Add(this.cbxDayStart);
            this.panDateR.Controls.Add(this.cbxTStart);
            this.panDateR.Location = new System.Drawing.Point(115, 0);
            this.panDateR.Margin = new System.Windows.Forms.Padding(0);
            this.panDateR.Name = "panDateR";
            this.panDateR.Size = new System.Drawing.Size(296, 22);
            this.panDateR.TabIndex = 10;
            // 
            // cbxTEnd
            // 
            this.cbxTEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTEnd.FormattingEnabled = true;
            this.cbxTEnd.Items.AddRange(new object[] {
            "前",
            "后",
            "当前"});
            this.cbxTEnd.Location = new System.Drawing.Point(246, 0);
            this.cbxTEnd.Name = "cbxTEnd";
            this.cbxTEnd.Size = new System.Drawing.Size(50, 23);
            this.cbxTEnd.TabIndex = 7;
            this.cbxTEnd.SelectedIndexChanged += new System.EventHandler(this.cbxTEnd_SelectedIndexChanged);
            // 
            // cbxDayEnd
            // 
            this.cbxDayEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDayEnd.FormattingEnabled = true;
            this.cbxDayEnd.Items.AddRange(new object[] {
            "年",
            "月",
            "周",
            "天",
            "小时",
            "分",
            "本年",
            "本月",
            "本周"});
            this.cbxDayEnd.Location = new System.Drawing.Point(196, 0);
            this.cbxDayEnd.Name = "cbxDayEnd";
            this.cbxDayEnd.Size = new System.Drawing.Size(50, 23);
            this.cbxDayEnd.TabIndex = 6;
            this.cbxDayEnd.SelectedIndexChanged += new System.EventHandler(this.cbxDayEnd_SelectedIndexChanged);
            // 
            // numEnd
            // 
            this.numEnd.Location = new System.Drawing.Point(156, 0);
            this.numEnd.Maximum = new decimal(new int[] {
            3650,
            0,
            0,
            0});
            this.numEnd.Name = "numEnd";
            this.numEnd.Size = new System.Drawing.Size(41, 23);
            this.numEnd.TabIndex = 5;
            this.numEnd.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numEnd.ValueChanged += new System.EventHandler(this.numStart_ValueChanged);
            // 
            // numStart
            // 
            this.numStart.Location = new System.Drawing.Point(0, 0);
            this.numStart.Maximum = new decimal(new int[] {
            3650,
            0,
            0,
            0});
            this.numStart.Name = "numStart";
            this.numStart.Size = new System.Drawing.Size(41, 23);
            this.numStart.TabIndex = 1;
            this.numStart.ValueChanged += new System.EventHandler(this.numStart_ValueChanged);
            // 
            // cbxDayStart
            // 
            this.cbxDayStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDayStart.FormattingEnabled = true;
            this.cbxDayStart.Items.AddRange(new object[] {
            "年",
            "月",
            "周",
            "天",
            "小时",
            "分",
            "本年",
            "本月",
            "本周"});
            this.cbxDayStart.Location = new System.Drawing.Point(40, 0);
            this.cbxDayStart.Name = "cbxDayStart";
            this.cbxDayStart.Size = new System.Drawing.Size(50, 23);
            this.cbxDayStart.TabIndex = 2;
            this.cbxDayStart.SelectedIndexChanged += new System.EventHandler(this.cbxDayStart_SelectedIndexChanged);
            // 
            // cbxTStart
            // 
            this.cbxTStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTStart.FormattingEnabled = true;
            this.cbxTStart.Items.AddRange(new object[] {
            "前",
            "后",
            "当前"});
            this.cbxTStart.Location = new System.Drawing.Point(91, 0);
            this.cbxTStart.Name = "cbxTStart";
            this.cbxTStart.Size = new System.Drawing.Size(50, 23);
            this.cbxTStart.TabIndex = 3;
            this.cbxTStart.SelectedIndexChanged += new System.EventHandler(this.cbxTStart_SelectedIndexChanged);
            // 
            // panDateAbs
            // 
            this.panDateAbs.BackColor = System.Drawing.Color.Transparent;
            this.panDateAbs.Controls.Add(label2);
            this.panDateAbs.Controls.Add(this.dtpEnd);
            this.panDateAbs.Controls.Add(this.dtpStart);
            this.panDateAbs.Location = new System.Drawing.Point(111, 33);
            this.panDateAbs.Margin = new System.Windows.Forms.Padding(0);
            this.panDateAbs.Name = "panDateAbs";
            this.panDateAbs.Size = new System.Drawing.Size(287, 22);
            this.panDateAbs.TabIndex = 17;
            this.panDateAbs.Visible = false;
            // 
            // dtpEnd
            // 
            this.dtpEnd.AllowNull = false;
            this.dtpEnd.BackColor = System.Drawing.Color.White;
            this.dtpEnd.BorderColor = System.Drawing.Color.Gray;
            this.dtpEnd.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.dtpEnd.DefaultHour = 9;
            this.dtpEnd.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.dtpEnd.Location = new System.Drawing.Point(150, 0);
            this.dtpEnd.Margin = new System.Windows.Forms.Padding(4);
            this.dtpEnd.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtpEnd.MinDate = new System.DateTime(((long)(0)));
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Padding = new System.Windows.Forms.Padding(1);
            this.dtpEnd.Size = new System.Drawing.Size(124, 22);
            this.dtpEnd.TabIndex = 3;
            this.dtpEnd.Value = null;
            this.dtpEnd.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // dtpStart
            // 
            this.dtpStart.AllowNull = false;
            this.dtpStart.BackColor = System.Drawing.Color.White;
            this.dtpStart.BorderColor = System.Drawing.Color.Gray;
            this.dtpStart.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.dtpStart.DefaultHour = 9;
            this.dtpStart.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.dtpStart.Location = new System.Drawing.Point(2, 0);
            this.dtpStart.Margin = new System.Windows.Forms.Padding(4);
            this.dtpStart.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtpStart.MinDate = new System.DateTime(((long)(0)));
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Padding = new System.Windows.Forms.Padding(1);
            this.dtpStart.Size = new System.Drawing.Size(124, 22);
            this.dtpStart.TabIndex = 1;
            this.dtpStart.Value = null;
            this.dtpStart.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // btnMain
            // 
            this.btnMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMain.BackColor = System.Drawing.Color.Transparent;
            this.btnMain.FlatAppearance.BorderSize = 0;
            this.btnMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMain.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close;
            this.btnMain.Location = new System.Drawing.Point(432, 0);
            this.btnMain.Name = "btnMain";
            this.btnMain.Size = new System.Drawing.Size(20, 20);
            this.btnMain.TabIndex = 18;
            this.btnMain.UseVisualStyleBackColor = false;
            this.btnMain.Click += new System.EventHandler(this.btnMain_Click);
            // 
            // cbxTimeType
            // 
            this.cbxTimeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTimeType.Items.AddRange(new object[] {
            "相对",
            "绝对"});
            this.cbxTimeType.Location = new System.Drawing.Point(64, 0);
            this.cbxTimeType.Name = "cbxTimeType";
            this.cbxTimeType.Size = new System.Drawing.Size(49, 23);
            this.cbxTimeType.TabIndex = 19;
            this.cbxTimeType.SelectedIndexChanged += new System.EventHandler(this.cbxTimeType_SelectedIndexChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] {
            "相对",
            "绝对"});
            this.comboBox1.Location = new System.Drawing.Point(-55, 0);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(49, 23);
            this.comboBox1.TabIndex = 19;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.cbxTimeType_SelectedIndexChanged);
            // 
            // UcTagExpTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cbxTimeType);
            this.Controls.Add(this.btnMain);
            this.Controls.Add(this.panDateAbs);
            this.Controls.Add(this.panDateR);
            this.Controls.Add(this.lblName);
            this.Name = "UcTagExpTime";
            this.Size = new System.Drawing.Size(454, 65);
            this.Load += new System.EventHandler(this.UcTagExpTime_Load);
            this.panDateR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
            this.panDateAbs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Panel panDateR;
        private System.Windows.Forms.ComboBox cbxTEnd;
        private System.Windows.Forms.ComboBox cbxDayEnd;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.MyNumericUpDown numEnd;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.MyNumericUpDown numStart;
        private System.Windows.Forms.ComboBox cbxDayStart;
        private System.Windows.Forms.ComboBox cbxTStart;
        private System.Windows.Forms.Panel panDateAbs;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker dtpEnd;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker dtpStart;
        private System.Windows.Forms.Button btnMain;
        private System.Windows.Forms.ComboBox cbxTimeType;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox comboBox1;
    }
}
