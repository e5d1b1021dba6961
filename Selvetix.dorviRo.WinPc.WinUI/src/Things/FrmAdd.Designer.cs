namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    partial class FrmAdd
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要删除或修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm panelMoveFrm1;
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnMoreAdd = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panMain = new System.Windows.Forms.Panel();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAdd));
            panelMoveFrm1 = new Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm();
            panelMoveFrm1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMoveFrm1
            // 
            panelMoveFrm1.Controls.Add(this.btnAdd);
            panelMoveFrm1.Controls.Add(this.btnCancel);
            panelMoveFrm1.Controls.Add(this.btnMoreAdd);
            panelMoveFrm1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelMoveFrm1.Location = new System.Drawing.Point(0, 366);
            panelMoveFrm1.Name = "panelMoveFrm1";
            panelMoveFrm1.Size = new System.Drawing.Size(605, 35);
            panelMoveFrm1.TabIndex = 4;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Location = new System.Drawing.Point(366, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "保 存 &S";
            this.toolTip1.SetToolTip(this.btnAdd, "保存并关闭窗口 Ctrl + S");
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(485, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取 消 &Q";
            this.toolTip1.SetToolTip(this.btnCancel, "关闭窗口不保存 Ctrl + Q");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnMoreAdd
            // 
            this.btnMoreAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMoreAdd.FlatAppearance.BorderSize = 0;
            this.btnMoreAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoreAdd.Location = new System.Drawing.Point(28, 6);
            this.btnMoreAdd.Name = "btnMoreAdd";
            this.btnMoreAdd.Size = new System.Drawing.Size(104, 23);
            this.btnMoreAdd.TabIndex = 2;
            this.btnMoreAdd.Text = "保存并继续添加";
            this.btnMoreAdd.UseVisualStyleBackColor = true;
            this.btnMoreAdd.Click += new System.EventHandler(this.btnMoreAdd_Click);
            // 
            // panMain
            // 
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(605, 366);
            this.panMain.TabIndex = 5;
            // 
            // FrmAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(605, 401);
            this.Controls.Add(this.panMain);
            this.Controls.Add(panelMoveFrm1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "FrmAdd";
            this.Text = "添加";
            this.Activated += new System.EventHandler(this.FrmAdd_Activated);
            this.Deactivate += new System.EventHandler(this.FrmAdd_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAdd_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAdd_FormClosed);
            this.Load += new System.EventHandler(this.FrmAdd_Load);
            this.Shown += new System.EventHandler(this.FrmAdd_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAdd_KeyDown);
            panelMoveFrm1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnMoreAdd;
        private System.Windows.Forms.ToolTip toolTip1;



        private System.Windows.Forms.Panel panMain;

    }
}
