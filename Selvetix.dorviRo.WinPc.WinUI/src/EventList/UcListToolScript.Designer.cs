using Selvetix.dorviRo.WinPc.WinUI.Controls;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    sealed partial class UcListToolScript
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
            System.Windows.Forms.ToolStripMenuItem tsmiStart;
            System.Windows.Forms.ToolStripMenuItem tsmiFinish;
            System.Windows.Forms.ToolStripMenuItem tsmiLev;
            System.Windows.Forms.ToolStripMenuItem 按标题排序ToolStripMenuItem;
            System.Windows.Forms.ContextMenuStrip cmsOrderField;
            System.Windows.Forms.ToolStripMenuItem 按起始时间排序ToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem tsmiCreateTime;
            System.Windows.Forms.ToolStripMenuItem tsmiLastMod;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
            System.Windows.Forms.ContextMenuStrip cmsOut;
            System.Windows.Forms.ToolStripMenuItem tsmiOut;
            System.Windows.Forms.ToolStripMenuItem tsmiTodo;
            System.Windows.Forms.ToolStripMenuItem tsmiComp;
            System.Windows.Forms.ToolStripMenuItem tsmiAllEv;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcListToolScript));
            this.tsbtnStatus = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbtnOrderDesc = new System.Windows.Forms.ToolStripButton();
            this.tsbtnOrder = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCustom = new System.Windows.Forms.ToolStripMenuItem();
            tsmiCreateTime = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLastMod = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbPrint = new System.Windows.Forms.ToolStripSplitButton();
            this.cmsStatu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsbtnShare = new System.Windows.Forms.ToolStripButton();
            this.tsMain = new ToolStripEx();
            tsmiStart = new System.Windows.Forms.ToolStripMenuItem();
            tsmiFinish = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLev = new System.Windows.Forms.ToolStripMenuItem();
            按标题排序ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            cmsOrderField = new System.Windows.Forms.ContextMenuStrip(this.components);
            按起始时间排序ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            cmsOut = new System.Windows.Forms.ContextMenuStrip(this.components);
            tsmiOut = new System.Windows.Forms.ToolStripMenuItem();
            tsmiTodo = new System.Windows.Forms.ToolStripMenuItem();
            tsmiComp = new System.Windows.Forms.ToolStripMenuItem();
            tsmiAllEv = new System.Windows.Forms.ToolStripMenuItem();
            cmsOrderField.SuspendLayout();
            cmsOut.SuspendLayout();
            this.cmsStatu.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsmiStart
            // 
            tsmiStart.Name = "tsmiStart";
            tsmiStart.Size = new System.Drawing.Size(129, 22);
            tsmiStart.Text = "按起始时间排序";
            tsmiStart.Click += new System.EventHandler(this.按起始时间排序ToolStripMenuItem_Click);
            // 
            // tsmiFinish
            // 
            tsmiFinish.Name = "tsmiFinish";
            tsmiFinish.Size = new System.Drawing.Size(129, 22);
            tsmiFinish.Text = "按结束时间排序";
            tsmiFinish.Click += new System.EventHandler(this.按完成时间排序ToolStripMenuItem_Click);
            // 
            // tsmiLev
            // 
            tsmiLev.Name = "tsmiLev";
            tsmiLev.Size = new System.Drawing.Size(129, 22);
            tsmiLev.Text = "按级别排序";
            tsmiLev.Click += new System.EventHandler(this.按级别排序ToolStripMenuItem_Click);
            // 
            // 按标题排序ToolStripMenuItem
            // 
            按标题排序ToolStripMenuItem.Name = "tsmiTitle";
            按标题排序ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            按标题排序ToolStripMenuItem.Text = "按标题排序";
            按标题排序ToolStripMenuItem.Click += new System.EventHandler(this.按标题排序ToolStripMenuItem_Click);
            // 
            // cmsOrderField
            // 
            cmsOrderField.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            cmsOrderField.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiStart,
            this.tsmiEnd,
            tsmiFinish,
            tsmiLev,
            按标题排序ToolStripMenuItem,
            tsmiCreateTime,
            tsmiLastMod,
            this.tsmiCustom});
            cmsOrderField.Name = "cmsOrderField";
            cmsOrderField.ShowImageMargin = false;
            cmsOrderField.Size = new System.Drawing.Size(130, 180);
            // 
            // tsmiEnd
            // 
            this.tsmiEnd.Name = "tsmiEnd";
            this.tsmiEnd.Size = new System.Drawing.Size(129, 22);
            this.tsmiEnd.Text = "按截止时间排序";
            this.tsmiEnd.Click += new System.EventHandler(this.按截止时间排序ToolStripMenuItem_Click);
            // 
            // tsmiCreateTime
            // 
            tsmiCreateTime.Name = "tsmiCreateTime";
            tsmiCreateTime.Size = new System.Drawing.Size(129, 22);
            tsmiCreateTime.Text = "按创建时间排序";
            tsmiCreateTime.Click += new System.EventHandler(this.tsmiCreateTime_Click);
            // 
            // tsmiLastMod
            // 
            tsmiLastMod.Name = "tsmiLastMod";
            tsmiLastMod.Size = new System.Drawing.Size(129, 22);
            tsmiLastMod.Text = "按最后更改排序";
            tsmiLastMod.Click += new System.EventHandler(this.tsmiLastMod_Click);
            // 
            // tsmiCustom
            // 
            this.tsmiCustom.Name = "tsmiCustom";
            this.tsmiCustom.Size = new System.Drawing.Size(129, 22);
            this.tsmiCustom.Text = "按用户排序";
            this.tsmiCustom.Click += new System.EventHandler(this.tsmiCustom_Click);
            // 
            // 按起始时间排序ToolStripMenuItem
            // 
            按起始时间排序ToolStripMenuItem.Name = "toolStripMenuItem1";
            按起始时间排序ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            按起始时间排序ToolStripMenuItem.Text = "按起始时间排序";
            按起始时间排序ToolStripMenuItem.Click += new System.EventHandler(this.按起始时间排序ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(154, 22);
            toolStripMenuItem2.Text = "按结束时间排序";
            toolStripMenuItem2.Click += new System.EventHandler(this.按完成时间排序ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new System.Drawing.Size(154, 22);
            toolStripMenuItem3.Text = "按级别排序";
            toolStripMenuItem3.Click += new System.EventHandler(this.按级别排序ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new System.Drawing.Size(154, 22);
            toolStripMenuItem4.Text = "按标题排序";
            toolStripMenuItem4.Click += new System.EventHandler(this.按标题排序ToolStripMenuItem_Click);
            // 
            // cmsOut
            // 
            cmsOut.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            cmsOut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiOut});
            cmsOut.Name = "cmsOut";
            cmsOut.ShowImageMargin = false;
            cmsOut.Size = new System.Drawing.Size(172, 26);
            // 
            // tsmiOut
            // 
            tsmiOut.Name = "tsmiOut";
            tsmiOut.Size = new System.Drawing.Size(171, 22);
            tsmiOut.Text = "导出到 Word/Excel/Htm";
            tsmiOut.Click += new System.EventHandler(this.tsmiOut_Click);
            // 
            // tsmiTodo
            // 
            tsmiTodo.Name = "tsmiTodo";
            tsmiTodo.Size = new System.Drawing.Size(127, 22);
            tsmiTodo.Text = "待  办";
            tsmiTodo.Click += new System.EventHandler(this.待办ToolStripMenuItem_Click);
            // 
            // tsmiComp
            // 
            tsmiComp.Name = "tsmiComp";
            tsmiComp.Size = new System.Drawing.Size(127, 22);
            tsmiComp.Text = "已结束";
            tsmiComp.Click += new System.EventHandler(this.已完成ToolStripMenuItem_Click);
            // 
            // tsmiAllEv
            // 
            tsmiAllEv.Name = "tsmiAllEv";
            tsmiAllEv.Size = new System.Drawing.Size(127, 22);
            tsmiAllEv.Text = "全  部";
            tsmiAllEv.Click += new System.EventHandler(this.全部ToolStripMenuItem_Click);
            // 
            // tsbtnStatus
            // 
            this.tsbtnStatus.AutoSize = false;
            this.tsbtnStatus.DropDown = this.cmsStatu;
            this.tsbtnStatus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnStatus.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbtnStatus.Name = "tsbtnStatus";
            this.tsbtnStatus.Size = new System.Drawing.Size(55, 22);
            this.tsbtnStatus.Text = "待 办";
            this.tsbtnStatus.ToolTipText = "切换显示‘待办’、‘已结束’的事务";
            this.tsbtnStatus.ButtonClick += new System.EventHandler(this.tsbtnStatus_ButtonClick);
            // 
            // tsbtnOrderDesc
            // 
            this.tsbtnOrderDesc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnOrderDesc.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.ar_up;
            this.tsbtnOrderDesc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnOrderDesc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnOrderDesc.Name = "tsbtnOrderDesc";
            this.tsbtnOrderDesc.Size = new System.Drawing.Size(23, 22);
            this.tsbtnOrderDesc.Text = "toolStripButton1";
            this.tsbtnOrderDesc.ToolTipText = "正序/倒序切换";
            this.tsbtnOrderDesc.Click += new System.EventHandler(this.tsbtnOrderDesc_Click);
            // 
            // tsbtnOrder
            // 
            this.tsbtnOrder.AutoSize = false;
            this.tsbtnOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnOrder.DropDown = cmsOrderField;
            this.tsbtnOrder.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnOrder.Image")));
            this.tsbtnOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnOrder.Name = "tsbtnOrder";
            this.tsbtnOrder.Size = new System.Drawing.Size(70, 22);
            this.tsbtnOrder.Text = "起始时间";
            this.tsbtnOrder.ToolTipText = "选择排序类型";
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.DropDown = cmsOut;
            this.tsbPrint.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.print;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(32, 22);
            this.tsbPrint.Text = "打印";
            this.tsbPrint.ToolTipText = "打印、导出";
            this.tsbPrint.ButtonClick += new System.EventHandler(this.tsbPrint_ButtonClick);
            // 
            // cmsStatu
            // 
            this.cmsStatu.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmsStatu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiTodo,
            tsmiComp,
            tsmiAllEv});
            this.cmsStatu.Name = "cmsStatu";
            this.cmsStatu.ShowImageMargin = false;
            this.cmsStatu.Size = new System.Drawing.Size(128, 92);
            // 
            // tsbtnShare
            // 
            this.tsbtnShare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnShare.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.share_16px;
            this.tsbtnShare.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnShare.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.tsbtnShare.Name = "tsbtnShare";
            this.tsbtnShare.Size = new System.Drawing.Size(23, 22);
            this.tsbtnShare.Text = "toolStripSplitButton1";
            this.tsbtnShare.ToolTipText = "分享";
            this.tsbtnShare.Click += new System.EventHandler(this.tsbtnShare_ButtonClick);
            // 
            // tsMain
            // 
            this.tsMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tsMain.BackColor = System.Drawing.Color.Transparent;
            this.tsMain.CanOverflow = false;
            this.tsMain.ClickThrough = true;
            this.tsMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMain.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPrint,
            this.tsbtnShare,
            this.tsbtnStatus,
            this.tsbtnOrder,
            this.tsbtnOrderDesc});
            this.tsMain.Location = new System.Drawing.Point(13, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(209, 25);
            this.tsMain.TabIndex = 2;
            this.tsMain.Text = "toolStrip1";
            // 
            // UcListToolScript
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tsMain);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "UcListToolScript";
            this.Size = new System.Drawing.Size(223, 28);
            cmsOrderField.ResumeLayout(false);
            cmsOut.ResumeLayout(false);
            this.cmsStatu.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.ToolStripSplitButton tsbtnStatus;
        private System.Windows.Forms.ToolStripButton tsbtnOrderDesc;
        private System.Windows.Forms.ToolStripDropDownButton tsbtnOrder;
        private ToolStripEx tsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiEnd;
        private System.Windows.Forms.ToolStripMenuItem tsmiCustom;
        private System.Windows.Forms.ToolStripSplitButton tsbPrint;
        private System.Windows.Forms.ContextMenuStrip cmsStatu;
        private System.Windows.Forms.ToolStripButton tsbtnShare;
    }
}
