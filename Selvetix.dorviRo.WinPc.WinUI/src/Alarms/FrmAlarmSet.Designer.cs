namespace Selvetix.dorviRo.WinPc.WinUI.Alarms {
  partial class FrmAlarmSet {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.Button btnClear;
    private System.Windows.Forms.FlowLayoutPanel flowPlan;
    private System.Windows.Forms.Button btnCancel;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.btnClear = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnAdd = new System.Windows.Forms.Button();
      this.flowPlan = new System.Windows.Forms.FlowLayoutPanel();
      System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
      panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      panel1.Controls.Add(this.btnClear);
      panel1.Controls.Add(this.btnCancel);
      panel1.Controls.Add(this.btnOk);
      panel1.Controls.Add(this.btnAdd);
      panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      panel1.Location = new System.Drawing.Point(0, 109);
      panel1.Name = "panel1";
      panel1.Size = new System.Drawing.Size(251, 31);
      panel1.TabIndex = 1;
      // 
      // btnClear
      // 
      this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnClear.Location = new System.Drawing.Point(4, 4);
      this.btnClear.Name = "btnClear";
      this.btnClear.Size = new System.Drawing.Size(70, 23);
      this.btnClear.TabIndex = 2;
      this.btnClear.Text = "无提醒";
      this.btnClear.UseVisualStyleBackColor = true;
      this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnCancel.Location = new System.Drawing.Point(12, 6);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(12, 21);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOk
      // 
      this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnOk.Location = new System.Drawing.Point(94, 4);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(70, 23);
      this.btnOk.TabIndex = 1;
      this.btnOk.Text = "完 成";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnAdd
      // 
      this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.btnAdd.Location = new System.Drawing.Point(172, 4);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(70, 23);
      this.btnAdd.TabIndex = 0;
      this.btnAdd.Text = "添 加";
      this.btnAdd.UseVisualStyleBackColor = true;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // flowPlan
      // 
      this.flowPlan.BackColor = System.Drawing.Color.White;
      this.flowPlan.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flowPlan.Location = new System.Drawing.Point(0, 0);
      this.flowPlan.Name = "flowPlan";
      this.flowPlan.Size = new System.Drawing.Size(251, 109);
      this.flowPlan.TabIndex = 2;
      this.flowPlan.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.flowPlan_ControlRemoved);
      // 
      // FrmAlarmSet
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(251, 140);
      this.Controls.Add(this.flowPlan);
      this.Controls.Add(panel1);
      this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmAlarmSet";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "设置提醒 Esc关闭";
      panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion


  }
}
