namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    sealed partial class FrmDeskList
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel1;
            this.panLs = new System.Windows.Forms.Panel();
            this.ucEventLs = new Selvetix.dorviRo.WinPc.WinUI.EventList.UcEvList();
            this.txtEvent = new Selvetix.dorviRo.WinPc.WinUI.Events.UcEventTextBox();
            this.panTitle = new Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm();
            this.btnSkin = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnHide = new System.Windows.Forms.Button();
            this.lblTitle = new Selvetix.dorviRo.WinPc.WinUI.Controls.LabalMoveFrm();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            panel1 = new System.Windows.Forms.Panel();
            panel1.SuspendLayout();
            this.panLs.SuspendLayout();
            this.panTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.White;
            panel1.Controls.Add(this.panLs);
            panel1.Controls.Add(this.panTitle);
            panel1.Cursor = System.Windows.Forms.Cursors.Default;
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(2, 2);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(226, 296);
            panel1.TabIndex = 4;
            // 
            // panLs
            // 
            this.panLs.BackColor = System.Drawing.Color.White;
            this.panLs.Controls.Add(this.ucEventLs);
            this.panLs.Controls.Add(this.txtEvent);
            this.panLs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLs.Location = new System.Drawing.Point(0, 28);
            this.panLs.Name = "panLs";
            this.panLs.Size = new System.Drawing.Size(226, 268);
            this.panLs.TabIndex = 0;
            // 
            // ucEventLs
            // 
            this.ucEventLs.BackColor = System.Drawing.Color.Transparent;
            this.ucEventLs.DisTitleAndPrint = false;
            this.ucEventLs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEventLs.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ucEventLs.ForeColor = System.Drawing.Color.Black;
            this.ucEventLs.Location = new System.Drawing.Point(0, 0);
            this.ucEventLs.MouseInDisPopRect = false;
            this.ucEventLs.Name = "ucEventLs";
            this.ucEventLs.Size = new System.Drawing.Size(226, 245);
            this.ucEventLs.TabIndex = 1;
            // 
            // txtEvent
            // 
            this.txtEvent.BackColor = System.Drawing.Color.White;
            this.txtEvent.BorderColor = System.Drawing.Color.Silver;
            this.txtEvent.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtEvent.BtnFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEvent.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtEvent.BtnHoverImg = null;
            this.txtEvent.BtnImg = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.add;
            this.txtEvent.BtnText = "";
            this.txtEvent.BtnToolTip = "";
            this.txtEvent.BtnVisible = true;
            this.txtEvent.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtEvent.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEvent.IsDisBtnAll = true;
            this.txtEvent.Location = new System.Drawing.Point(0, 245);
            this.txtEvent.Name = "txtEvent";
            this.txtEvent.Padding = new System.Windows.Forms.Padding(1);
            this.txtEvent.PrompteText = "添加事务，F5输入帮助";
            this.txtEvent.PromptFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEvent.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtEvent.Size = new System.Drawing.Size(226, 23);
            this.txtEvent.TabIndex = 0;
            this.txtEvent.BtnClick += new System.EventHandler(this.txtEvent_BtnClick);
            // 
            // panTitle
            // 
            this.panTitle.BackColor = System.Drawing.Color.Transparent;
            this.panTitle.Controls.Add(this.btnSkin);
            this.panTitle.Controls.Add(this.btnDel);
            this.panTitle.Controls.Add(this.btnHide);
            this.panTitle.Controls.Add(this.lblTitle);
            this.panTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTitle.Location = new System.Drawing.Point(0, 0);
            this.panTitle.Name = "panTitle";
            this.panTitle.Size = new System.Drawing.Size(226, 28);
            this.panTitle.TabIndex = 10;
            this.panTitle.MouseEnter += new System.EventHandler(this.panelMoveFrm1_MouseEnter);
            this.panTitle.MouseLeave += new System.EventHandler(this.panelMoveFrm1_MouseLeave);
            // 
            // btnSkin
            // 
            this.btnSkin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSkin.FlatAppearance.BorderSize = 0;
            this.btnSkin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSkin.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.skin;
            this.btnSkin.Location = new System.Drawing.Point(150, 3);
            this.btnSkin.Name = "btnSkin";
            this.btnSkin.Size = new System.Drawing.Size(20, 20);
            this.btnSkin.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnSkin, "设置皮肤");
            this.btnSkin.UseVisualStyleBackColor = true;
            this.btnSkin.Visible = false;
            this.btnSkin.Click += new System.EventHandler(this.btnSkin_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.FlatAppearance.BorderSize = 0;
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDel.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.x;
            this.btnDel.Location = new System.Drawing.Point(177, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(20, 20);
            this.btnDel.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnDel, "删除此快捷窗口");
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnHide
            // 
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHide.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHide.FlatAppearance.BorderSize = 0;
            this.btnHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHide.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.min;
            this.btnHide.Location = new System.Drawing.Point(203, 3);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(20, 20);
            this.btnHide.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnHide, "隐藏此快捷窗口");
            this.btnHide.UseVisualStyleBackColor = true;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(3, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(35, 12);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title";
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // FrmDeskList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(230, 300);
            this.ControlBox = false;
            this.Controls.Add(panel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(150, 200);
            this.Name = "FrmDeskList";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmDesk";
            this.Activated += new System.EventHandler(this.FrmDesk_Activated);
            this.Deactivate += new System.EventHandler(this.FrmDeskList_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDeskList_FormClosing);
            this.LocationChanged += new System.EventHandler(this.FrmDeskList_VisibleChanged);
            this.SizeChanged += new System.EventHandler(this.FrmDeskList_VisibleChanged);
            this.VisibleChanged += new System.EventHandler(this.FrmDeskList_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDesk_KeyDown);
            this.MouseLeave += new System.EventHandler(this.panelMoveFrm1_MouseLeave);
            this.Move += new System.EventHandler(this.FrmDesk_Move);
            panel1.ResumeLayout(false);
            this.panLs.ResumeLayout(false);
            this.panTitle.ResumeLayout(false);
            this.panTitle.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private Events.UcEventTextBox txtEvent;
        private System.Windows.Forms.Panel panLs;
        private UcEvList ucEventLs;
        private Controls.LabalMoveFrm lblTitle;
        private System.Windows.Forms.Button btnHide;
        private System.Windows.Forms.Button btnSkin;
        private CmsDeskWinSkin _cmsSkin;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnDel;
        private Controls.PanelMoveFrm panTitle;
    }
}
