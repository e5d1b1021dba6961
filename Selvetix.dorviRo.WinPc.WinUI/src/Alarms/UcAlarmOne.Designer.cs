namespace Selvetix.dorviRo.WinPc.WinUI.Alarms
{
    partial class UcAlarmOne
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.cbxType = new System.Windows.Forms.ComboBox();
            this.numValue = new System.Windows.Forms.NumericUpDown();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.btnDel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxType
            // 
            this.cbxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxType.Location = new System.Drawing.Point(2, 3);
            this.cbxType.Name = "cbxType";
            this.cbxType.Size = new System.Drawing.Size(78, 20);
            this.cbxType.TabIndex = 0;
            this.cbxType.SelectedIndexChanged += new System.EventHandler(this.cbxType_SelectedIndexChanged);
            // 
            // numValue
            // 
            this.numValue.Location = new System.Drawing.Point(84, 3);
            this.numValue.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numValue.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numValue.Name = "numValue";
            this.numValue.Size = new System.Drawing.Size(50, 21);
            this.numValue.TabIndex = 1;
            this.numValue.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(84, 3);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Size = new System.Drawing.Size(118, 21);
            this.dtpTime.TabIndex = 2;
            this.dtpTime.Visible = false;
            // 
            // btnDel
            // 
            this.btnDel.FlatAppearance.BorderSize = 0;
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDel.Location = new System.Drawing.Point(205, 2);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(22, 22);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "×";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // UcAlarmOne
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cbxType);
            this.Controls.Add(this.numValue);
            this.Controls.Add(this.dtpTime);
            this.Controls.Add(this.btnDel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcAlarmOne";
            this.Size = new System.Drawing.Size(230, 27);
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox cbxType;
        private System.Windows.Forms.NumericUpDown numValue;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.Button btnDel;
    }
}
