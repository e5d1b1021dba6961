using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Events;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Tags;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    partial class FrmDeskEvent
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
            this.panLs = new System.Windows.Forms.Panel();
            this.htmEvent = new Selvetix.dorviRo.WinPc.WinUI.Controls.UcHtmlEdit();
            this.ucTags = new Selvetix.dorviRo.WinPc.WinUI.Tags.UcTagsTextBox();
            this.txtEvent = new Selvetix.dorviRo.WinPc.WinUI.Events.UcEventTextBox();
            this.panTitle = new Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm();
            this.chkAutoSave = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSkin = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnHide = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            panel1.SuspendLayout();
            this.panLs.SuspendLayout();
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
            this.panLs.Controls.Add(this.ucTags);
            this.panLs.Controls.Add(this.txtEvent);
            this.panLs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panLs.Location = new System.Drawing.Point(0, 28);
            this.panLs.Name = "panLs";
            this.panLs.Size = new System.Drawing.Size(498, 259);
            this.panLs.TabIndex = 0;
            // 
            // htmEvent
            // 
            this.htmEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmEvent.IsMin = true;
            this.htmEvent.Location = new System.Drawing.Point(0, 47);
            this.htmEvent.MinimumSize = new System.Drawing.Size(20, 20);
            this.htmEvent.Name = "htmEvent";
            this.htmEvent.Size = new System.Drawing.Size(498, 212);
            this.htmEvent.TabIndex = 2;
            // 
            // ucTags
            // 
            this.ucTags.AutoSize = true;
            this.ucTags.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucTags.BackColor = System.Drawing.Color.Transparent;
            this.ucTags.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucTags.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ucTags.Location = new System.Drawing.Point(0, 22);
            this.ucTags.Margin = new System.Windows.Forms.Padding(0);
            this.ucTags.Name = "ucTags";
            this.ucTags.Size = new System.Drawing.Size(498, 25);
            this.ucTags.TabIndex = 1;
            // 
            // txtEvent
            // 
            this.txtEvent.BackColor = System.Drawing.Color.Transparent;
            this.txtEvent.BorderColor = System.Drawing.Color.Silver;
            this.txtEvent.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtEvent.BtnFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEvent.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtEvent.BtnHoverImg = null;
            this.txtEvent.BtnImg = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.view_list;
            this.txtEvent.BtnText = "";
            this.txtEvent.BtnToolTip = "打开编辑窗口";
            this.txtEvent.BtnVisible = true;
            this.txtEvent.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtEvent.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEvent.IsDisBtnAll = true;
            this.txtEvent.Location = new System.Drawing.Point(0, 0);
            this.txtEvent.Name = "txtEvent";
            this.txtEvent.Padding = new System.Windows.Forms.Padding(1);
            this.txtEvent.PrompteText = "标题 必填";
            this.txtEvent.PromptFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEvent.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtEvent.Size = new System.Drawing.Size(498, 22);
            this.txtEvent.TabIndex = 0;
            this.txtEvent.BtnClick += new System.EventHandler(this.txtEvent_BtnClick);
            // 
            // panTitle
            // 
            this.panTitle.BackColor = System.Drawing.Color.Transparent;
            this.panTitle.Controls.Add(this.chkAutoSave);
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
            // chkAutoSave
            // 
            this.chkAutoSave.AutoSize = true;
            this.chkAutoSave.Checked = true;
            this.chkAutoSave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoSave.Location = new System.Drawing.Point(41, 7);
            this.chkAutoSave.Name = "chkAutoSave";
            this.chkAutoSave.Size = new System.Drawing.Size(72, 16);
            this.chkAutoSave.TabIndex = 4;
            this.chkAutoSave.Text = "自动保存";
            this.chkAutoSave.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.file;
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
            // FrmDeskEvent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(502, 291);
            this.ControlBox = false;
            this.Controls.Add(panel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(150, 200);
            this.Name = "FrmDeskEvent";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmDesk";
            this.Activated += new System.EventHandler(this.FrmDesk_Activated);
            this.Deactivate += new System.EventHandler(this.FrmDeskEvent_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDeskEvent_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDesk_KeyDown);
            this.MouseLeave += new System.EventHandler(this.panelMoveFrm1_MouseLeave);
            this.Move += new System.EventHandler(this.FrmDesk_Move);
            panel1.ResumeLayout(false);
            this.panLs.ResumeLayout(false);
            this.panLs.PerformLayout();
            this.panTitle.ResumeLayout(false);
            this.panTitle.PerformLayout();
            this.ResumeLayout(false);

        }
      
        #endregion

        private Panel panLs;
        private Button btnHide;
        private ToolTip toolTip1;
        private Button btnDel;
        private Button btnSkin;
        private PanelMoveFrm panTitle;
        private UcEventTextBox txtEvent;
        private Button btnSave;
        private CheckBox chkAutoSave;
        private UcHtmlEdit htmEvent;
        private UcTagsTextBox ucTags;
      
       

    }
}
