namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    partial class FrmDeskThing
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panLs = new System.Windows.Forms.Panel();
            this.htmEvent = new Selvetix.dorviRo.WinPc.WinUI.Controls.UcHtmlEdit();
            this.cmsHtm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParseText = new System.Windows.Forms.ToolStripMenuItem();
            this.txtEvent = new Selvetix.dorviRo.WinPc.WinUI.Things.UcThingTextBox();
            this.panTitle = new Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSkin = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnHide = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
            panel1.SuspendLayout();
            this.panLs.SuspendLayout();
            this.cmsHtm.SuspendLayout();
            this.panTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Transparent;
            panel1.Controls.Add(this.panLs);
            panel1.Controls.Add(this.panTitle);
            panel1.Cursor = System.Windows.Forms.Cursors.Default;
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(2, 2);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(498, 287);
            panel1.TabIndex = 4;
            // 
            // panLs
            // 
            this.panLs.BackColor = System.Drawing.Color.White;
            this.panLs.Controls.Add(this.htmEvent);
            this.panLs.Controls.Add(this.txtEvent);
            this.panLs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLs.Location = new System.Drawing.Point(0, 28);
            this.panLs.Name = "panLs";
            this.panLs.Size = new System.Drawing.Size(498, 259);
            this.panLs.TabIndex = 0;
            // 
            // htmEvent
            // 
            this.htmEvent.ContextMenuStrip = this.cmsHtm;
            this.htmEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmEvent.IsMin = true;
            this.htmEvent.IsWebBrowserContextMenuEnabled = false;
            this.htmEvent.Location = new System.Drawing.Point(0, 28);
            this.htmEvent.MinimumSize = new System.Drawing.Size(20, 20);
            this.htmEvent.Name = "htmEvent";
            this.htmEvent.ScriptErrorsSuppressed = true;
            this.htmEvent.Size = new System.Drawing.Size(498, 231);
            this.htmEvent.TabIndex = 2;
            this.htmEvent.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.htmEvent_PreviewKeyDown);
            // 
            // cmsHtm
            // 
            this.cmsHtm.AllowMerge = false;
            this.cmsHtm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCut,
            this.tsmiCopy,
            this.tsmiPaste,
            this.tsmiParseText,
            this.tsmiSelectAll});
            this.cmsHtm.Name = "cmsHtm";
            this.cmsHtm.ShowItemToolTips = false;
            this.cmsHtm.Size = new System.Drawing.Size(208, 136);
            // 
            // tsmiCut
            // 
            this.tsmiCut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tsmiCut.Size = new System.Drawing.Size(207, 22);
            this.tsmiCut.Text = "剪切";
            this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tsmiCopy.Size = new System.Drawing.Size(207, 22);
            this.tsmiCopy.Text = "复制";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiSelectAll
            // 
            this.tsmiSelectAll.Name = "tsmiSelectAll";
            this.tsmiSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.tsmiSelectAll.Size = new System.Drawing.Size(207, 22);
            this.tsmiSelectAll.Text = "全选";
            this.tsmiSelectAll.Click += new System.EventHandler(this.tsmiSelectAll_Click);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.NoteAdd1;
            this.tsmiPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tsmiPaste.Size = new System.Drawing.Size(207, 22);
            this.tsmiPaste.Text = "粘贴";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // tsmiParseText
            // 
            this.tsmiParseText.Name = "tsmiParseText";
            this.tsmiParseText.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.V)));
            this.tsmiParseText.Size = new System.Drawing.Size(207, 22);
            this.tsmiParseText.Text = "纯文本粘贴";
            this.tsmiParseText.Click += new System.EventHandler(this.tsmiParseText_Click);
            // 
            // txtEvent
            // 
            this.txtEvent.BackColor = System.Drawing.Color.Transparent;
            this.txtEvent.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.txtEvent.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtEvent.BtnFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtEvent.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtEvent.BtnHoverImg = null;
            this.txtEvent.BtnImg = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.view_list;
            this.txtEvent.BtnText = "";
            this.txtEvent.BtnToolTip = "打开编辑窗口";
            this.txtEvent.BtnVisible = true;
            this.txtEvent.CurrThingListParam = null;
            this.txtEvent.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtEvent.EnterAdd = false;
            this.txtEvent.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtEvent.IsDisBtnAll = true;
            this.txtEvent.Location = new System.Drawing.Point(0, 0);
            this.txtEvent.Margin = new System.Windows.Forms.Padding(4);
            this.txtEvent.Name = "txtEvent";
            this.txtEvent.Padding = new System.Windows.Forms.Padding(1);
            this.txtEvent.PrompteText = "标题 必填";
            this.txtEvent.PromptFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtEvent.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtEvent.Size = new System.Drawing.Size(498, 28);
            this.txtEvent.TabIndex = 0;
            this.txtEvent.TitleFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtEvent.txtMainMarginTop = 6;
            this.txtEvent.BtnClick += new System.EventHandler(this.txtEvent_BtnClick);
            // 
            // panTitle
            // 
            this.panTitle.BackColor = System.Drawing.Color.Transparent;
            this.panTitle.Controls.Add(this.btnSave);
            this.panTitle.Controls.Add(this.btnSkin);
            this.panTitle.Controls.Add(this.btnDel);
            this.panTitle.Controls.Add(this.btnHide);
            this.panTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTitle.Location = new System.Drawing.Point(0, 0);
            this.panTitle.Name = "panTitle";
            this.panTitle.Size = new System.Drawing.Size(498, 28);
            this.panTitle.TabIndex = 10;
            this.panTitle.MouseEnter += new System.EventHandler(this.panelMoveFrm1_MouseEnter);
            this.panTitle.MouseLeave += new System.EventHandler(this.panelMoveFrm1_MouseLeave);
            // 
            // btnSave
            // 
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.save;
            this.btnSave.Location = new System.Drawing.Point(7, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(28, 20);
            this.btnSave.TabIndex = 3;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnSave, "保存");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.MouseLeave += new System.EventHandler(this.btnSave_MouseLeave);
            this.btnSave.MouseHover += new System.EventHandler(this.btnSave_MouseHover);
            // 
            // btnSkin
            // 
            this.btnSkin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSkin.FlatAppearance.BorderSize = 0;
            this.btnSkin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSkin.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.skin;
            this.btnSkin.Location = new System.Drawing.Point(396, 4);
            this.btnSkin.Name = "btnSkin";
            this.btnSkin.Size = new System.Drawing.Size(25, 20);
            this.btnSkin.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnSkin, "设置皮肤");
            this.btnSkin.UseVisualStyleBackColor = true;
            this.btnSkin.Visible = false;
            this.btnSkin.Click += new System.EventHandler(this.btnSkin_Click);
            this.btnSkin.MouseLeave += new System.EventHandler(this.btnSave_MouseLeave);
            this.btnSkin.MouseHover += new System.EventHandler(this.btnSave_MouseHover);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.FlatAppearance.BorderSize = 0;
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDel.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.x;
            this.btnDel.Location = new System.Drawing.Point(432, 4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(25, 20);
            this.btnDel.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnDel, "删除此快捷窗口");
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnDel.MouseLeave += new System.EventHandler(this.btnSave_MouseLeave);
            this.btnDel.MouseHover += new System.EventHandler(this.btnSave_MouseHover);
            // 
            // btnHide
            // 
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHide.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHide.FlatAppearance.BorderSize = 0;
            this.btnHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHide.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.min;
            this.btnHide.Location = new System.Drawing.Point(468, 4);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(25, 20);
            this.btnHide.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnHide, "隐藏此快捷窗口");
            this.btnHide.UseVisualStyleBackColor = true;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            this.btnHide.MouseLeave += new System.EventHandler(this.btnSave_MouseLeave);
            this.btnHide.MouseHover += new System.EventHandler(this.btnSave_MouseHover);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // FrmDeskThing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(502, 291);
            this.ControlBox = false;
            this.Controls.Add(panel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(150, 200);
            this.Name = "FrmDeskThing";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmDesk";
            this.Activated += new System.EventHandler(this.FrmDesk_Activated);
            this.Deactivate += new System.EventHandler(this.FrmDeskEvent_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDeskEvent_FormClosing);
            this.Enter += new System.EventHandler(this.FrmDeskEvent_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDesk_KeyDown);
            this.MouseLeave += new System.EventHandler(this.panelMoveFrm1_MouseLeave);
            this.Move += new System.EventHandler(this.FrmDesk_Move);
            panel1.ResumeLayout(false);
            this.panLs.ResumeLayout(false);
            this.cmsHtm.ResumeLayout(false);
            this.panTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panLs;
        private System.Windows.Forms.Button btnHide;
        private System.Windows.Forms.Button btnSkin;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnDel;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm panTitle;
        private Selvetix.dorviRo.WinPc.WinUI.Things.UcThingTextBox txtEvent;
        private System.Windows.Forms.Button btnSave;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.UcHtmlEdit htmEvent;
        private System.Windows.Forms.ContextMenuStrip cmsHtm;
        private System.Windows.Forms.ToolStripMenuItem tsmiCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmiParseText;
    }
}
