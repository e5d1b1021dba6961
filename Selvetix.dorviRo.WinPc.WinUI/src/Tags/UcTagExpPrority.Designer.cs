namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    partial class UcTagExpPrority
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnMain;
        private System.Windows.Forms.ComboBox cbxType;
        private System.Windows.Forms.Panel panValue;
        private System.Windows.Forms.ComboBox cbxValue;
        private System.Windows.Forms.Panel panRange;
        private System.Windows.Forms.ComboBox cbxEnd;
        private System.Windows.Forms.ComboBox cbxStart;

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
            this.lblName = new System.Windows.Forms.Label();
            this.btnMain = new System.Windows.Forms.Button();
            this.cbxType = new System.Windows.Forms.ComboBox();
            this.panValue = new System.Windows.Forms.Panel();
            this.cbxValue = new System.Windows.Forms.ComboBox();
            this.panRange = new System.Windows.Forms.Panel();
            this.cbxEnd = new System.Windows.Forms.ComboBox();
            this.cbxStart = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.panValue.SuspendLayout();
            this.panRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.White;
            label2.Location = new System.Drawing.Point(60, 4);
            label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(15, 18);
            label2.TabIndex = 25;
            label2.Text = "~";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(1, 5);
            this.lblName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(69, 20);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "事务级别";
            // 
            // btnMain
            // 
            this.btnMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMain.BackColor = System.Drawing.Color.Transparent;
            this.btnMain.FlatAppearance.BorderSize = 0;
            this.btnMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMain.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close;
            this.btnMain.Location = new System.Drawing.Point(285, 2);
            this.btnMain.Margin = new System.Windows.Forms.Padding(4);
            this.btnMain.Name = "btnMain";
            this.btnMain.Size = new System.Drawing.Size(25, 25);
            this.btnMain.TabIndex = 20;
            this.btnMain.UseVisualStyleBackColor = false;
            this.btnMain.Click += new System.EventHandler(this.btnMain_Click);
            // 
            // cbxType
            // 
            this.cbxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxType.FormattingEnabled = true;
            this.cbxType.Items.AddRange(new object[] {
            "值",
            "区间"});
            this.cbxType.Location = new System.Drawing.Point(80, 0);
            this.cbxType.Margin = new System.Windows.Forms.Padding(0);
            this.cbxType.Name = "cbxType";
            this.cbxType.Size = new System.Drawing.Size(65, 28);
            this.cbxType.TabIndex = 21;
            this.cbxType.SelectedIndexChanged += new System.EventHandler(this.cbxType_SelectedIndexChanged);
            // 
            // panValue
            // 
            this.panValue.Controls.Add(this.cbxValue);
            this.panValue.Location = new System.Drawing.Point(166, 0);
            this.panValue.Margin = new System.Windows.Forms.Padding(0);
            this.panValue.Name = "panValue";
            this.panValue.Size = new System.Drawing.Size(76, 28);
            this.panValue.TabIndex = 22;
            // 
            // cbxValue
            // 
            this.cbxValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxValue.FormattingEnabled = true;
            this.cbxValue.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cbxValue.Location = new System.Drawing.Point(5, 0);
            this.cbxValue.Margin = new System.Windows.Forms.Padding(0);
            this.cbxValue.Name = "cbxValue";
            this.cbxValue.Size = new System.Drawing.Size(52, 28);
            this.cbxValue.TabIndex = 23;
            this.cbxValue.SelectedIndexChanged += new System.EventHandler(this.cbxValue_SelectedIndexChanged);
            // 
            // panRange
            // 
            this.panRange.Controls.Add(label2);
            this.panRange.Controls.Add(this.cbxEnd);
            this.panRange.Controls.Add(this.cbxStart);
            this.panRange.Location = new System.Drawing.Point(142, 42);
            this.panRange.Margin = new System.Windows.Forms.Padding(4);
            this.panRange.Name = "panRange";
            this.panRange.Size = new System.Drawing.Size(138, 28);
            this.panRange.TabIndex = 24;
            this.panRange.Visible = false;
            // 
            // cbxEnd
            // 
            this.cbxEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEnd.FormattingEnabled = true;
            this.cbxEnd.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cbxEnd.Location = new System.Drawing.Point(82, 0);
            this.cbxEnd.Margin = new System.Windows.Forms.Padding(4);
            this.cbxEnd.Name = "cbxEnd";
            this.cbxEnd.Size = new System.Drawing.Size(52, 28);
            this.cbxEnd.TabIndex = 24;
            this.cbxEnd.SelectedIndexChanged += new System.EventHandler(this.cbxValue_SelectedIndexChanged);
            // 
            // cbxStart
            // 
            this.cbxStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStart.FormattingEnabled = true;
            this.cbxStart.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cbxStart.Location = new System.Drawing.Point(4, 0);
            this.cbxStart.Margin = new System.Windows.Forms.Padding(4);
            this.cbxStart.Name = "cbxStart";
            this.cbxStart.Size = new System.Drawing.Size(52, 28);
            this.cbxStart.TabIndex = 23;
            this.cbxStart.SelectedIndexChanged += new System.EventHandler(this.cbxValue_SelectedIndexChanged);
            // 
            // UcTagExpPrority
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panRange);
            this.Controls.Add(this.panValue);
            this.Controls.Add(this.cbxType);
            this.Controls.Add(this.btnMain);
            this.Controls.Add(this.lblName);
            this.Name = "UcTagExpPrority";
            this.Size = new System.Drawing.Size(312, 89);
            this.panValue.ResumeLayout(false);
            this.panRange.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
