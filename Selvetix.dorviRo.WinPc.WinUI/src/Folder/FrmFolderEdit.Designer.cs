namespace Selvetix.dorviRo.WinPc.WinUI.Folder
{
    partial class FrmFolderEdit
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cbxParnet = new Selvetix.dorviRo.WinPc.WinUI.Controls.ComboBoxEx();
            this.cbxOften = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(15, 54);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(79, 15);
            label2.TabIndex = 27;
            label2.Text = "上级文件夹：";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 18);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(79, 15);
            label1.TabIndex = 26;
            label1.Text = "文件夹名称：";
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancle.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancle.FlatAppearance.BorderSize = 0;
            this.btnCancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancle.Location = new System.Drawing.Point(225, 111);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 25;
            this.btnCancle.Text = "取 消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Location = new System.Drawing.Point(97, 111);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 24;
            this.btnSave.Text = "保 存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(97, 14);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(138, 23);
            this.txtName.TabIndex = 23;
            // 
            // cbxParnet
            // 
            this.cbxParnet.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxParnet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxParnet.FormattingEnabled = true;
            this.cbxParnet.ItemHeight = 20;
            this.cbxParnet.Location = new System.Drawing.Point(97, 48);
            this.cbxParnet.Name = "cbxParnet";
            this.cbxParnet.Size = new System.Drawing.Size(213, 26);
            this.cbxParnet.TabIndex = 28;
            // 
            // cbxOften
            // 
            this.cbxOften.AutoSize = true;
            this.cbxOften.Location = new System.Drawing.Point(97, 82);
            this.cbxOften.Name = "cbxOften";
            this.cbxOften.Size = new System.Drawing.Size(77, 19);
            this.cbxOften.TabIndex = 29;
            this.cbxOften.Text = "常用.星标";
            this.cbxOften.UseVisualStyleBackColor = true;
            // 
            // FrmFolderEdit
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancle;
            this.ClientSize = new System.Drawing.Size(331, 141);
            this.Controls.Add(this.cbxOften);
            this.Controls.Add(this.cbxParnet);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(this.txtName);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFolderEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加文件夹";
            this.Load += new System.EventHandler(this.FrmFolderEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtName;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.ComboBoxEx cbxParnet;
        private System.Windows.Forms.CheckBox cbxOften;
    }
}
