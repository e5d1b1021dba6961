namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    sealed partial class FrmEvMonthCaledar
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEvMonthCaledar));
            this.mth = new System.Windows.Forms.MonthCalendar();
            this.SuspendLayout();
            // 
            // mth
            // 
            this.mth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mth.Location = new System.Drawing.Point(48, 44);
            this.mth.Margin = new System.Windows.Forms.Padding(0);
            this.mth.MaxSelectionCount = 365;
            this.mth.Name = "mth";
            this.mth.TabIndex = 3;
            this.mth.TitleBackColor = System.Drawing.Color.DarkGray;
            this.mth.TrailingForeColor = System.Drawing.Color.Gray;
            this.mth.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.mth_DateChanged);
            this.mth.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.mth_DateSelected);
            // 
            // FrmEvMonthCaledar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(302, 243);
            this.Controls.Add(this.mth);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmEvMonthCaledar";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
            this.TabText = "月历";
            this.Text = "FrmEvMonthCaledar";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmEvMonthCaledar_FormClosed);
            this.Load += new System.EventHandler(this.FrmEvMonthCaledar_Load);
            this.Shown += new System.EventHandler(this.FrmEvMonthCaledar_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MonthCalendar mth;
    }
}
