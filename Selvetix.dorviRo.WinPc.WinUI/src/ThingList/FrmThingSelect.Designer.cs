namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    partial class FrmThingSelect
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSelectThis = new Selvetix.dorviRo.WinPc.WinUI.Controls.BtnMoveFrm();
            this.txtSearch = new Selvetix.dorviRo.WinPc.WinUI.Controls.BtnTextbox();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblTitle = new Selvetix.dorviRo.WinPc.WinUI.Controls.LabalMoveFrm();
            this.splMain = new System.Windows.Forms.SplitContainer();
            Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm panfre = new Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm();
            panfre.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splMain)).BeginInit();
            this.splMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panfre
            // 
            panfre.Controls.Add(this.btnSelectThis);
            panfre.Controls.Add(this.txtSearch);
            panfre.Controls.Add(this.btnClose);
            panfre.Controls.Add(this.lblTitle);
            panfre.Cursor = System.Windows.Forms.Cursors.Default;
            panfre.Dock = System.Windows.Forms.DockStyle.Top;
            panfre.Location = new System.Drawing.Point(6, 3);
            panfre.Name = "panTop";
            panfre.Size = new System.Drawing.Size(631, 30);
            panfre.TabIndex = 1;
            // 
            // btnSelectThis
            // 
            this.btnSelectThis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectThis.FlatAppearance.BorderSize = 0;
            this.btnSelectThis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectThis.Location = new System.Drawing.Point(515, 2);
            this.btnSelectThis.Name = "btnSelectThis";
            this.btnSelectThis.Size = new System.Drawing.Size(75, 25);
            this.btnSelectThis.TabIndex = 26;
            this.btnSelectThis.Text = "选中这里";
            this.btnSelectThis.UseVisualStyleBackColor = true;
            this.btnSelectThis.Click += new System.EventHandler(this.btnSelectThis_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.BackColor = System.Drawing.Color.White;
            this.txtSearch.BorderColor = System.Drawing.Color.Transparent;
            this.txtSearch.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtSearch.BtnFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtSearch.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSearch.BtnHoverImg = null;
            this.txtSearch.BtnImg = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.search_a;
            this.txtSearch.BtnText = "";
            this.txtSearch.BtnToolTip = "快捷键Ctrl+F";
            this.txtSearch.BtnVisible = true;
            this.txtSearch.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtSearch.IsDisBtnAll = true;
            this.txtSearch.Location = new System.Drawing.Point(311, 5);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Padding = new System.Windows.Forms.Padding(1);
            this.txtSearch.PrompteText = "按标题备注搜索";
            this.txtSearch.PromptFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtSearch.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtSearch.Size = new System.Drawing.Size(198, 21);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.txtMainMarginTop = 1;
            this.txtSearch.BtnClick += new System.EventHandler(this.txtSearch_BtnClick);
            this.txtSearch.EnterKeyUp += new System.EventHandler(this.txtSearch_BtnClick);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close_hei;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(596, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(35, 30);
            this.btnClose.TabIndex = 25;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(7, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(82, 15);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "选择  Esc关闭";
            // 
            // splMain
            // 
            this.splMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.splMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splMain.Location = new System.Drawing.Point(6, 33);
            this.splMain.Name = "splMain";
            // 
            // splMain.Panel1
            // 
            this.splMain.Panel1.BackColor = System.Drawing.Color.White;
            // 
            // splMain.Panel2
            // 
            this.splMain.Panel2.BackColor = System.Drawing.Color.White;
            this.splMain.Size = new System.Drawing.Size(631, 393);
            this.splMain.SplitterDistance = 204;
            this.splMain.TabIndex = 3;
            // 
            // FrmThingSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(643, 432);
            this.Controls.Add(this.splMain);
            this.Controls.Add(panfre);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmThingSelect";
            this.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择事情 Esc关闭";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmThingSelect_FormClosing);
            this.Load += new System.EventHandler(this.FrmThingSelect_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmThingSelect_KeyDown);
            panfre.ResumeLayout(false);
            panfre.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splMain)).EndInit();
            this.splMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Controls.BtnTextbox txtSearch;
        private System.Windows.Forms.SplitContainer splMain;
        private System.Windows.Forms.Button btnClose;
        private Controls.LabalMoveFrm lblTitle;
        private Controls.BtnMoveFrm btnSelectThis;
    }
}
