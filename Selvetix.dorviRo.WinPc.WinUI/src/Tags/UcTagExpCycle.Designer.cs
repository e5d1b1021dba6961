namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    partial class UcTagExpCycle
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.cbxCycle = new System.Windows.Forms.ComboBox();
            this.btnMain = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbxCycle
            // 
            this.cbxCycle.FormattingEnabled = true;
            this.cbxCycle.Items.AddRange(new object[] {
            "是",
            "否"});
            this.cbxCycle.Location = new System.Drawing.Point(60, 5);
            this.cbxCycle.Name = "cbxCycle";
            this.cbxCycle.Size = new System.Drawing.Size(44, 20);
            this.cbxCycle.TabIndex = 23;
            this.cbxCycle.SelectedIndexChanged += new System.EventHandler(this.cbxCycle_SelectedIndexChanged);
            // 
            // btnMain
            // 
            this.btnMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMain.BackColor = System.Drawing.Color.Transparent;
            this.btnMain.FlatAppearance.BorderSize = 0;
            this.btnMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMain.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close;
            this.btnMain.Location = new System.Drawing.Point(290, 3);
            this.btnMain.Name = "btnMain";
            this.btnMain.Size = new System.Drawing.Size(20, 20);
            this.btnMain.TabIndex = 22;
            this.btnMain.UseVisualStyleBackColor = false;
            this.btnMain.Click += new System.EventHandler(this.btnMain_Click);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(2, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(53, 12);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "是否循环";
            // 
            // UcTagExpCycle
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cbxCycle);
            this.Controls.Add(this.btnMain);
            this.Controls.Add(this.lblName);
            this.Name = "UcTagExpCycle";
            this.Size = new System.Drawing.Size(313, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbxCycle;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnMain;
    }
}
