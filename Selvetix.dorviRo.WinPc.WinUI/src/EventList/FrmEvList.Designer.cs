namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    partial class FrmEvList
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkDef = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucEvList = new Selvetix.dorviRo.WinPc.WinUI.EventList.UcEvList();
            this.txtEvent = new Selvetix.dorviRo.WinPc.WinUI.Events.UcEventTextBox();
            this.SuspendLayout();
            // 
            // chkDef
            // 
            this.chkDef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDef.AutoSize = true;
            this.chkDef.BackColor = System.Drawing.Color.WhiteSmoke;
            this.chkDef.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.chkDef.FlatAppearance.BorderSize = 0;
            this.chkDef.Location = new System.Drawing.Point(521, 7);
            this.chkDef.Name = "chkDef";
            this.chkDef.Size = new System.Drawing.Size(15, 14);
            this.chkDef.TabIndex = 7;
            this.toolTip1.SetToolTip(this.chkDef, "设为默认显示列表");
            this.chkDef.UseVisualStyleBackColor = false;
            this.chkDef.CheckedChanged += new System.EventHandler(this.chkDef_CheckedChanged);
            // 
            // ucEvList
            // 
            this.ucEvList.BackColor = System.Drawing.Color.Transparent;
            this.ucEvList.DisTitleAndPrint = true;
            this.ucEvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEvList.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ucEvList.Location = new System.Drawing.Point(0, 0);
            this.ucEvList.Margin = new System.Windows.Forms.Padding(0);
            this.ucEvList.Name = "ucEvList";
            this.ucEvList.Size = new System.Drawing.Size(754, 401);
            this.ucEvList.TabIndex = 6;
            this.ucEvList.EventSelected += new Selvetix.dorviRo.WinPc.Sys.TtEventHandler(this.ucEvList_EventSelected);
            this.ucEvList.ListOrderChanged += new System.EventHandler(this.ucEvList_ListOrderChanged);
            // 
            // txtEvent
            // 
            this.txtEvent.BackColor = System.Drawing.Color.Transparent;
            this.txtEvent.BorderColor = System.Drawing.Color.Silver;
            this.txtEvent.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtEvent.BtnFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Pixel);
            this.txtEvent.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtEvent.BtnHoverImg = null;
            this.txtEvent.BtnImg = null;
            this.txtEvent.BtnText = "I";
            this.txtEvent.BtnToolTip = "快捷键Ctrl+I，点击/F6打开添加窗口";
            this.txtEvent.BtnVisible = true;
            this.txtEvent.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtEvent.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEvent.IsDisBtnAll = true;
            this.txtEvent.Location = new System.Drawing.Point(0, 401);
            this.txtEvent.Margin = new System.Windows.Forms.Padding(0);
            this.txtEvent.Name = "txtEvent";
            this.txtEvent.Padding = new System.Windows.Forms.Padding(1);
            this.txtEvent.PrompteText = "在这里输入事务后，Enter键添加。F5 快捷输入说明。";
            this.txtEvent.PromptFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEvent.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtEvent.Size = new System.Drawing.Size(754, 25);
            this.txtEvent.TabIndex = 2;
            this.txtEvent.BtnClick += new System.EventHandler(this.txtEvent_BtnClick);
            this.txtEvent.Enter += new System.EventHandler(this.txtEvent_Enter);
            // 
            // FrmEvList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(754, 426);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.Controls.Add(this.chkDef);
            this.Controls.Add(this.ucEvList);
            this.Controls.Add(this.txtEvent);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FrmEvList";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.TabText = "";
            this.ToolTipText = "";
            this.Load += new System.EventHandler(this.FrmEvList_Load);
            this.Shown += new System.EventHandler(this.FrmEvList_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Selvetix.dorviRo.WinPc.WinUI.Events.UcEventTextBox txtEvent;
        private UcEvList ucEvList;
        private System.Windows.Forms.CheckBox chkDef;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
