namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    partial class FrmListThing
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panMain = new System.Windows.Forms.Panel();
            this.txtThing = new Selvetix.dorviRo.WinPc.WinUI.Things.UcThingTextBox();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Margin = new System.Windows.Forms.Padding(0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(292, 453);
            this.panMain.TabIndex = 4;
            // 
            // txtThing
            // 
            this.txtThing.BackColor = System.Drawing.Color.Transparent;
            this.txtThing.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtThing.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtThing.BtnFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtThing.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtThing.BtnHoverImg = null;
            this.txtThing.BtnImg = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.add;
            this.txtThing.BtnText = "";
            this.txtThing.BtnToolTip = "打开新窗口添加";
            this.txtThing.BtnVisible = true;
            this.txtThing.CurrThingListParam = null;
            this.txtThing.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtThing.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtThing.IsDisBtnAll = true;
            this.txtThing.Location = new System.Drawing.Point(0, 453);
            this.txtThing.Margin = new System.Windows.Forms.Padding(0);
            this.txtThing.Name = "txtThing";
            this.txtThing.Padding = new System.Windows.Forms.Padding(1);
            this.txtThing.PrompteText = "添加当前列表事务，Enter键添加。F5 说明。";
            this.txtThing.PromptFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtThing.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtThing.Size = new System.Drawing.Size(292, 25);
            this.txtThing.TabIndex = 3;
            this.txtThing.TitleFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtThing.txtMainMarginTop = 4;
            this.txtThing.BtnClick += new System.EventHandler(this.txtThing_BtnClick);
            // 
            // FrmListThing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(292, 478);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.txtThing);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmListThing";
            this.Text = "FrmThingListNew";
            this.Load += new System.EventHandler(this.FrmListThingNew_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Selvetix.dorviRo.WinPc.WinUI.Things.UcThingTextBox txtThing;
        private System.Windows.Forms.Panel panMain;
    }
}
