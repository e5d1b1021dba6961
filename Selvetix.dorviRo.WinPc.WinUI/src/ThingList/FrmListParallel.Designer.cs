namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    partial class FrmListParallel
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel1;
            System.Windows.Forms.ToolStripMenuItem tsmiStart;
            System.Windows.Forms.ToolStripMenuItem tsmiFinishTime;
            System.Windows.Forms.ToolStripMenuItem tsmiLevelSort;
            System.Windows.Forms.ToolStripMenuItem tsmiTitle;
            System.Windows.Forms.ToolStripMenuItem tsmiCreateTime;
            System.Windows.Forms.ToolStripMenuItem tsmiLastMod;
            System.Windows.Forms.ToolStripMenuItem tsmiTodo;
            System.Windows.Forms.ToolStripMenuItem tsmiComp;
            System.Windows.Forms.ToolStripMenuItem tsmiAllStatus;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ToolStripMenuItem tsmiSetOften;
            System.Windows.Forms.ToolStripMenuItem tsmiDel;
            System.Windows.Forms.ToolStripMenuItem tsmiLev1;
            System.Windows.Forms.ToolStripMenuItem tsmiLev2;
            System.Windows.Forms.ToolStripMenuItem tsmiLev3;
            System.Windows.Forms.ToolStripMenuItem tsmiLev4;
            System.Windows.Forms.ToolStripMenuItem tsmiLev5;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmListParallel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmsOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDrag = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOutToFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOutEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOutList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiListToDesk = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsStatu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lblTitle = new System.Windows.Forms.Label();
            this.tsmiSetTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditTag = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddBrother = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddBelow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddChild = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParent = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFinish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCancleOften = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEncrity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDecrypt = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLev = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLevel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSetAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRecurLook = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiThingAddToSortMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiThingAddToDesk = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopyToOne = new System.Windows.Forms.ToolStripMenuItem();
            this.tsp1 = new System.Windows.Forms.ToolStripSeparator();
            this.dvList = new Selvetix.dorviRo.WinPc.WinUI.Controls.DataGridViewMy();
            this.colImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colItem = new DataGridViewListColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSelect = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tsMain = new Selvetix.dorviRo.WinPc.WinUI.Controls.ToolStripEx();
            this.tsbtnOrder = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbtnAddNote = new System.Windows.Forms.ToolStripButton();
            this.tsbtnToParent = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAddFolder = new System.Windows.Forms.ToolStripButton();
            this.tsbtnStatus = new System.Windows.Forms.ToolStripSplitButton();
            panel1 = new System.Windows.Forms.Panel();
            tsmiStart = new System.Windows.Forms.ToolStripMenuItem();
            tsmiFinishTime = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLevelSort = new System.Windows.Forms.ToolStripMenuItem();
            tsmiTitle = new System.Windows.Forms.ToolStripMenuItem();
            tsmiCreateTime = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLastMod = new System.Windows.Forms.ToolStripMenuItem();
            tsmiTodo = new System.Windows.Forms.ToolStripMenuItem();
            tsmiComp = new System.Windows.Forms.ToolStripMenuItem();
            tsmiAllStatus = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tsmiSetOften = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDel = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLev1 = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLev2 = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLev3 = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLev4 = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLev5 = new System.Windows.Forms.ToolStripMenuItem();
            panel1.SuspendLayout();
            this.cmsOrder.SuspendLayout();
            this.cmsStatu.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.cmsLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).BeginInit();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            panel1.Controls.Add(this.tsMain);
            panel1.Controls.Add(this.lblTitle);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(277, 30);
            panel1.TabIndex = 2;
            // 
            // cmsOrder
            // 
            this.cmsOrder.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsOrder.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiStart,
            this.tsmiEnd,
            tsmiFinishTime,
            tsmiLevelSort,
            tsmiTitle,
            tsmiCreateTime,
            tsmiLastMod,
            this.tsmiDrag,
            this.toolStripSeparator2,
            this.tsmiOrder,
            this.toolStripSeparator3,
            this.tsmiOutToFolder,
            this.tsmiOutList,
            this.tsmiOutEmail,
            this.tsmiListToDesk});
            this.cmsOrder.Name = "cmsOrderField";
            this.cmsOrder.OwnerItem = this.tsbtnOrder;
            this.cmsOrder.Size = new System.Drawing.Size(208, 302);
            this.cmsOrder.Opening += new System.ComponentModel.CancelEventHandler(this.cmsOrder_Opening);
            // 
            // tsmiStart
            // 
            tsmiStart.Name = "tsmiStart";
            tsmiStart.Size = new System.Drawing.Size(207, 22);
            tsmiStart.Text = "按起始时间排序";
            tsmiStart.Click += new System.EventHandler(this.tsmiStart_Click);
            // 
            // tsmiEnd
            // 
            this.tsmiEnd.Name = "tsmiEnd";
            this.tsmiEnd.Size = new System.Drawing.Size(207, 22);
            this.tsmiEnd.Text = "按截止时间排序";
            this.tsmiEnd.Click += new System.EventHandler(this.tsmiEnd_Click);
            // 
            // tsmiFinishTime
            // 
            tsmiFinishTime.Name = "tsmiFinishTime";
            tsmiFinishTime.Size = new System.Drawing.Size(207, 22);
            tsmiFinishTime.Text = "按结束时间排序";
            tsmiFinishTime.Click += new System.EventHandler(this.tsmiFinishTime_Click);
            // 
            // tsmiLevelSort
            // 
            tsmiLevelSort.Name = "tsmiLevelSort";
            tsmiLevelSort.Size = new System.Drawing.Size(207, 22);
            tsmiLevelSort.Text = "按级别排序";
            tsmiLevelSort.Click += new System.EventHandler(this.tsmiLevelSort_Click);
            // 
            // tsmiTitle
            // 
            tsmiTitle.Name = "tsmiTitle";
            tsmiTitle.Size = new System.Drawing.Size(207, 22);
            tsmiTitle.Text = "按标题排序";
            tsmiTitle.Click += new System.EventHandler(this.tsmiTitle_Click);
            // 
            // tsmiCreateTime
            // 
            tsmiCreateTime.Name = "tsmiCreateTime";
            tsmiCreateTime.Size = new System.Drawing.Size(207, 22);
            tsmiCreateTime.Text = "按创建时间排序";
            tsmiCreateTime.Click += new System.EventHandler(this.tsmiCreateTime_Click);
            // 
            // tsmiLastMod
            // 
            tsmiLastMod.Name = "tsmiLastMod";
            tsmiLastMod.Size = new System.Drawing.Size(207, 22);
            tsmiLastMod.Text = "按最后更改排序";
            tsmiLastMod.Click += new System.EventHandler(this.tsmiLastMod_Click);
            // 
            // tsmiDrag
            // 
            this.tsmiDrag.Name = "tsmiDrag";
            this.tsmiDrag.Size = new System.Drawing.Size(207, 22);
            this.tsmiDrag.Text = "自由拖动排序";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(204, 6);
            // 
            // tsmiOrder
            // 
            this.tsmiOrder.Name = "tsmiOrder";
            this.tsmiOrder.Size = new System.Drawing.Size(207, 22);
            this.tsmiOrder.Text = "排序倒序";
            this.tsmiOrder.Click += new System.EventHandler(this.tsmiOrder_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(204, 6);
            // 
            // tsmiOutToFolder
            // 
            this.tsmiOutToFolder.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.export;
            this.tsmiOutToFolder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiOutToFolder.Name = "tsmiOutToFolder";
            this.tsmiOutToFolder.Size = new System.Drawing.Size(207, 22);
            this.tsmiOutToFolder.Text = "整体导出到文件夹";
            this.tsmiOutToFolder.Click += new System.EventHandler(this.tsmiOut_Click);
            // 
            // tsmiOutEmail
            // 
            this.tsmiOutEmail.Name = "tsmiOutEmail";
            this.tsmiOutEmail.Size = new System.Drawing.Size(207, 22);
            this.tsmiOutEmail.Text = "Email发送";
            this.tsmiOutEmail.Click += new System.EventHandler(this.tsmiOutEmail_Click);
            // 
            // tsmiOutList
            // 
            this.tsmiOutList.Name = "tsmiOutList";
            this.tsmiOutList.Size = new System.Drawing.Size(207, 22);
            this.tsmiOutList.Text = "导出列表到Word、Pdf...";
            this.tsmiOutList.Click += new System.EventHandler(this.tsmiOutList_Click);
            // 
            // tsmiListToDesk
            // 
            this.tsmiListToDesk.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.view_list;
            this.tsmiListToDesk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiListToDesk.Name = "tsmiListToDesk";
            this.tsmiListToDesk.Size = new System.Drawing.Size(207, 22);
            this.tsmiListToDesk.Text = "将此列表发送到桌面";
            this.tsmiListToDesk.Click += new System.EventHandler(this.tsmiListToDesk_Click);
            // 
            // cmsStatu
            // 
            this.cmsStatu.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsStatu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsStatu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiTodo,
            tsmiComp,
            tsmiAllStatus});
            this.cmsStatu.Name = "cmsStatu";
            this.cmsStatu.OwnerItem = this.tsbtnStatus;
            this.cmsStatu.ShowImageMargin = false;
            this.cmsStatu.Size = new System.Drawing.Size(86, 70);
            // 
            // tsmiTodo
            // 
            tsmiTodo.Name = "tsmiTodo";
            tsmiTodo.Size = new System.Drawing.Size(85, 22);
            tsmiTodo.Text = "待  办";
            tsmiTodo.Click += new System.EventHandler(this.tsmiTodo_Click);
            // 
            // tsmiComp
            // 
            tsmiComp.Name = "tsmiComp";
            tsmiComp.Size = new System.Drawing.Size(85, 22);
            tsmiComp.Text = "已结束";
            tsmiComp.Click += new System.EventHandler(this.tsmiComp_Click);
            // 
            // tsmiAllStatus
            // 
            tsmiAllStatus.Name = "tsmiAllStatus";
            tsmiAllStatus.Size = new System.Drawing.Size(85, 22);
            tsmiAllStatus.Text = "全  部";
            tsmiAllStatus.Click += new System.EventHandler(this.tsmiAllStatus_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(131, 16);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "label1";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(203, 6);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(203, 6);
            // 
            // tsmiSetOften
            // 
            tsmiSetOften.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.star;
            tsmiSetOften.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiSetOften.Name = "tsmiSetOften";
            tsmiSetOften.Size = new System.Drawing.Size(206, 22);
            tsmiSetOften.Text = "设置常用.星标";
            tsmiSetOften.Click += new System.EventHandler(this.tsmiSetOften_Click);
            // 
            // tsmiDel
            // 
            tsmiDel.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.Recycle_Bin_16px;
            tsmiDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiDel.Name = "tsmiDel";
            tsmiDel.Size = new System.Drawing.Size(206, 22);
            tsmiDel.Text = "放入回收站";
            tsmiDel.Click += new System.EventHandler(this.tsmiDel_Click);
            // 
            // tsmiLev1
            // 
            tsmiLev1.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev1;
            tsmiLev1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev1.Name = "tsmiLev1";
            tsmiLev1.Size = new System.Drawing.Size(105, 22);
            tsmiLev1.Tag = "1";
            tsmiLev1.Text = "级别1";
            tsmiLev1.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev2
            // 
            tsmiLev2.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev2;
            tsmiLev2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev2.Name = "tsmiLev2";
            tsmiLev2.Size = new System.Drawing.Size(105, 22);
            tsmiLev2.Tag = "2";
            tsmiLev2.Text = "级别2";
            tsmiLev2.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev3
            // 
            tsmiLev3.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev3;
            tsmiLev3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev3.Name = "tsmiLev3";
            tsmiLev3.Size = new System.Drawing.Size(105, 22);
            tsmiLev3.Tag = "3";
            tsmiLev3.Text = "级别3";
            tsmiLev3.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev4
            // 
            tsmiLev4.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev4;
            tsmiLev4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev4.Name = "tsmiLev4";
            tsmiLev4.Size = new System.Drawing.Size(105, 22);
            tsmiLev4.Tag = "4";
            tsmiLev4.Text = "级别4";
            tsmiLev4.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev5
            // 
            tsmiLev5.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev5;
            tsmiLev5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev5.Name = "tsmiLev5";
            tsmiLev5.Size = new System.Drawing.Size(105, 22);
            tsmiLev5.Tag = "5";
            tsmiLev5.Text = "级别5";
            tsmiLev5.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiSetTime
            // 
            this.tsmiSetTime.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.cale;
            this.tsmiSetTime.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiSetTime.Name = "tsmiSetTime";
            this.tsmiSetTime.Size = new System.Drawing.Size(206, 22);
            this.tsmiSetTime.Text = "设置起止时间";
            this.tsmiSetTime.Click += new System.EventHandler(this.tsmSetTime_Click);
            // 
            // tsmiEditTag
            // 
            this.tsmiEditTag.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.tag16;
            this.tsmiEditTag.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiEditTag.Name = "tsmiEditTag";
            this.tsmiEditTag.Size = new System.Drawing.Size(206, 22);
            this.tsmiEditTag.Text = "设置标签";
            this.tsmiEditTag.Click += new System.EventHandler(this.tsmiEditTag_Click);
            // 
            // cmsMain
            // 
            this.cmsMain.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenEdit,
            this.tsmiAddBrother,
            this.tsmiAddBelow,
            this.tsmiAddChild,
            this.tsp1,
            this.tsmiParent,
            this.tsmiCopyToOne,
            this.tsmiMerge,
            toolStripSeparator4,
            this.tsmiFinish,
            this.tsmiSetTime,
            this.tsmiEditTag,
            this.tsmiSetAlarm,
            this.tsmiLev,
            tsmiSetOften,
            this.tsmiCancleOften,
            this.tsmiEncrity,
            this.tsmiDecrypt,
            this.tsmiRecurLook,
            toolStripSeparator1,
            this.tsmiThingAddToSortMenu,
            this.tsmiCopy,
            this.tsmiThingAddToDesk,
            tsmiDel});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(207, 506);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // tsmiAddBrother
            // 
            this.tsmiAddBrother.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.add;
            this.tsmiAddBrother.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiAddBrother.Name = "tsmiAddBrother";
            this.tsmiAddBrother.Size = new System.Drawing.Size(206, 22);
            this.tsmiAddBrother.Text = "添加兄";
            this.tsmiAddBrother.Click += new System.EventHandler(this.tsmiAddBrother_Click);
            // 
            // tsmiAddBelow
            // 
            this.tsmiAddBelow.Name = "tsmiAddBelow";
            this.tsmiAddBelow.Size = new System.Drawing.Size(206, 22);
            this.tsmiAddBelow.Text = "添加弟";
            this.tsmiAddBelow.Click += new System.EventHandler(this.tsmiAddBelow_Click);
            // 
            // tsmiAddChild
            // 
            this.tsmiAddChild.Name = "tsmiAddChild";
            this.tsmiAddChild.Size = new System.Drawing.Size(206, 22);
            this.tsmiAddChild.Text = "  添加子事情";
            this.tsmiAddChild.Click += new System.EventHandler(this.tsmiAddChild_Click);
            // 
            // tsmiParent
            // 
            this.tsmiParent.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.bak;
            this.tsmiParent.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiParent.Name = "tsmiParent";
            this.tsmiParent.Size = new System.Drawing.Size(206, 22);
            this.tsmiParent.Text = "移动到";
            this.tsmiParent.ToolTipText = "移动到其它位置";
            this.tsmiParent.Click += new System.EventHandler(this.tsmiParent_Click_1);
            // 
            // tsmiOpenEdit
            // 
            this.tsmiOpenEdit.Name = "tsmiOpenEdit";
            this.tsmiOpenEdit.Size = new System.Drawing.Size(206, 22);
            this.tsmiOpenEdit.Text = "打开窗口编辑";
            this.tsmiOpenEdit.Click += new System.EventHandler(this.tsmiOpenEdit_Click);
            // 
            // tsmiMerge
            // 
            this.tsmiMerge.Name = "tsmiMerge";
            this.tsmiMerge.Size = new System.Drawing.Size(206, 22);
            this.tsmiMerge.Text = "合并";
            this.tsmiMerge.ToolTipText = "将选中条目合并到一个新条目，合并成功后删除原条目，原条目的下级归于新条目";
            this.tsmiMerge.Click += new System.EventHandler(this.tsmiMerge_Click);
            // 
            // tsmiFinish
            // 
            this.tsmiFinish.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.checkedd;
            this.tsmiFinish.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiFinish.Name = "tsmiFinish";
            this.tsmiFinish.Size = new System.Drawing.Size(206, 22);
            this.tsmiFinish.Text = "结束";
            this.tsmiFinish.Click += new System.EventHandler(this.tsmiFinish_Click);
            // 
            // tsmiCancleOften
            // 
            this.tsmiCancleOften.Name = "tsmiCancleOften";
            this.tsmiCancleOften.Size = new System.Drawing.Size(206, 22);
            this.tsmiCancleOften.Text = "取消常用.星标";
            this.tsmiCancleOften.Click += new System.EventHandler(this.tsmiCancleOften_Click);
            // 
            // tsmiEncrity
            // 
            this.tsmiEncrity.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lock_1;
            this.tsmiEncrity.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiEncrity.Name = "tsmiEncrity";
            this.tsmiEncrity.Size = new System.Drawing.Size(206, 22);
            this.tsmiEncrity.Text = "加密";
            this.tsmiEncrity.Click += new System.EventHandler(this.tsmiEncrity_Click);
            // 
            // tsmiDecrypt
            // 
            this.tsmiDecrypt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiDecrypt.Name = "tsmiDecrypt";
            this.tsmiDecrypt.Size = new System.Drawing.Size(206, 22);
            this.tsmiDecrypt.Text = "解密";
            this.tsmiDecrypt.Click += new System.EventHandler(this.tsmiDecrypt_Click);
            // 
            // tsmiLev
            // 
            this.tsmiLev.DropDown = this.cmsLevel;
            this.tsmiLev.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev2;
            this.tsmiLev.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiLev.Name = "tsmiLev";
            this.tsmiLev.Size = new System.Drawing.Size(206, 22);
            this.tsmiLev.Text = "设置级别";
            // 
            // cmsLevel
            // 
            this.cmsLevel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsLevel.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsLevel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiLev1,
            tsmiLev2,
            tsmiLev3,
            tsmiLev4,
            tsmiLev5});
            this.cmsLevel.Name = "cmsLevel";
            this.cmsLevel.OwnerItem = this.tsmiLev;
            this.cmsLevel.Size = new System.Drawing.Size(106, 114);
            // 
            // tsmiSetAlarm
            // 
            this.tsmiSetAlarm.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.alarm16;
            this.tsmiSetAlarm.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiSetAlarm.Name = "tsmiSetAlarm";
            this.tsmiSetAlarm.Size = new System.Drawing.Size(206, 22);
            this.tsmiSetAlarm.Text = "设置提醒";
            this.tsmiSetAlarm.Click += new System.EventHandler(this.tsmiSetAlarm_Click);
            // 
            // tsmiRecurLook
            // 
            this.tsmiRecurLook.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.cycle;
            this.tsmiRecurLook.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiRecurLook.Name = "tsmiRecurLook";
            this.tsmiRecurLook.Size = new System.Drawing.Size(206, 22);
            this.tsmiRecurLook.Text = "查看周期序列";
            this.tsmiRecurLook.Click += new System.EventHandler(this.tsmiRecurLook_Click);
            // 
            // tsmiThingAddToSortMenu
            // 
            this.tsmiThingAddToSortMenu.Name = "tsmiThingAddToSortMenu";
            this.tsmiThingAddToSortMenu.Size = new System.Drawing.Size(206, 22);
            this.tsmiThingAddToSortMenu.Text = "将选中事情添加到快捷栏";
            this.tsmiThingAddToSortMenu.Click += new System.EventHandler(this.tsmiThingAddToSortMenu_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.Size = new System.Drawing.Size(206, 22);
            this.tsmiCopy.Text = "拷贝标题到剪贴板";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiThingAddToDesk
            // 
            this.tsmiThingAddToDesk.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.view_list;
            this.tsmiThingAddToDesk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiThingAddToDesk.Name = "tsmiThingAddToDesk";
            this.tsmiThingAddToDesk.Size = new System.Drawing.Size(206, 22);
            this.tsmiThingAddToDesk.Text = "将选中事情添加到桌面";
            this.tsmiThingAddToDesk.Click += new System.EventHandler(this.tsmiThingToDesk_Click);
            // 
            // tsmiCopyToOne
            // 
            this.tsmiCopyToOne.Name = "tsmiCopyToOne";
            this.tsmiCopyToOne.Size = new System.Drawing.Size(206, 22);
            this.tsmiCopyToOne.Text = "拷贝为一";
            this.tsmiCopyToOne.ToolTipText = "将选中条目，包括下级、内容，拷贝到一个新条目中，不影响原条目。";
            this.tsmiCopyToOne.Click += new System.EventHandler(this.tsmiCopyToOne_Click);
            // 
            // tsp1
            // 
            this.tsp1.Name = "tsp1";
            this.tsp1.Size = new System.Drawing.Size(203, 6);
            // 
            // dvList
            // 
            this.dvList.AllowDrop = true;
            this.dvList.AllowUserToAddRows = false;
            this.dvList.AllowUserToDeleteRows = false;
            this.dvList.AllowUserToResizeColumns = false;
            this.dvList.AllowUserToResizeRows = false;
            this.dvList.BackgroundColor = System.Drawing.Color.White;
            this.dvList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dvList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dvList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dvList.ColumnHeadersHeight = 29;
            this.dvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dvList.ColumnHeadersVisible = false;
            this.dvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colImage,
            this.colItem,
            this.colStatus,
            this.colSelect});
            this.dvList.ContextMenuStrip = this.cmsMain;
            this.dvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvList.GridColor = System.Drawing.Color.WhiteSmoke;
            this.dvList.IsMouseRightSelectEnable = false;
            this.dvList.Location = new System.Drawing.Point(0, 30);
            this.dvList.Name = "dvList";
            this.dvList.ReadOnly = true;
            this.dvList.RowHeadersVisible = false;
            this.dvList.RowHeadersWidth = 51;
            this.dvList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.AliceBlue;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dvList.RowTemplate.Height = 45;
            this.dvList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dvList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dvList.Size = new System.Drawing.Size(277, 462);
            this.dvList.TabIndex = 2;
            this.dvList.VirtualMode = true;
            this.dvList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellClick);
            this.dvList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_CellMouseClick);
            this.dvList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_CellMouseDoubleClick);
            this.dvList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_CellMouseDown);
            this.dvList.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_CellMouseMove);
            this.dvList.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dvList_CellValueNeeded);
            this.dvList.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvList_RowEnter);
            this.dvList.DragDrop += new System.Windows.Forms.DragEventHandler(this.dvList_DragDrop);
            this.dvList.DragEnter += new System.Windows.Forms.DragEventHandler(this.dvList_DragEnter);
            this.dvList.DragOver += new System.Windows.Forms.DragEventHandler(this.dvList_DragOver);
            this.dvList.DragLeave += new System.EventHandler(this.dvList_DragLeave);
            this.dvList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dvList_KeyDown);
            // 
            // colImage
            // 
            this.colImage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = resources.GetObject("dataGridViewCellStyle1.NullValue");
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(3);
            this.colImage.DefaultCellStyle = dataGridViewCellStyle1;
            this.colImage.HeaderText = "colImg";
            this.colImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colImage.MinimumWidth = 35;
            this.colImage.Name = "colImage";
            this.colImage.ReadOnly = true;
            this.colImage.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colImage.Width = 35;
            // 
            // colItem
            // 
            this.colItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colItem.HeaderText = "colItem";
            this.colItem.MinimumWidth = 100;
            this.colItem.Name = "colItem";
            this.colItem.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colStatus.HeaderText = "colStatus";
            this.colStatus.MinimumWidth = 25;
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 25;
            // 
            // colSelect
            // 
            this.colSelect.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colSelect.DefaultCellStyle = dataGridViewCellStyle2;
            this.colSelect.HeaderText = "colSelect";
            this.colSelect.MinimumWidth = 40;
            this.colSelect.Name = "colSelect";
            this.colSelect.ReadOnly = true;
            this.colSelect.Text = "选中";
            this.colSelect.Visible = false;
            this.colSelect.Width = 40;
            // 
            // tsMain
            // 
            this.tsMain.BackColor = System.Drawing.Color.Transparent;
            this.tsMain.CanOverflow = false;
            this.tsMain.ClickThrough = true;
            this.tsMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnOrder,
            this.tsbtnAddNote,
            this.tsbtnToParent,
            this.tsbtnAddFolder,
            this.tsbtnStatus});
            this.tsMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsMain.Location = new System.Drawing.Point(115, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(162, 30);
            this.tsMain.TabIndex = 2;
            this.tsMain.Text = "toolStripEx1";
            // 
            // tsbtnOrder
            // 
            this.tsbtnOrder.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnOrder.AutoSize = false;
            this.tsbtnOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnOrder.DropDown = this.cmsOrder;
            this.tsbtnOrder.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.ar_down;
            this.tsbtnOrder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnOrder.Name = "tsbtnOrder";
            this.tsbtnOrder.ShowDropDownArrow = false;
            this.tsbtnOrder.Size = new System.Drawing.Size(25, 27);
            this.tsbtnOrder.Text = "排序";
            this.tsbtnOrder.ToolTipText = "排序、导出";
            // 
            // tsbtnAddNote
            // 
            this.tsbtnAddNote.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnAddNote.AutoSize = false;
            this.tsbtnAddNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAddNote.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.NoteAdd1;
            this.tsbtnAddNote.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnAddNote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAddNote.Name = "tsbtnAddNote";
            this.tsbtnAddNote.Size = new System.Drawing.Size(25, 22);
            this.tsbtnAddNote.Text = "在当前列表添加";
            this.tsbtnAddNote.Click += new System.EventHandler(this.tsbtnAddThing_Click);
            // 
            // tsbtnToParent
            // 
            this.tsbtnToParent.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnToParent.AutoSize = false;
            this.tsbtnToParent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnToParent.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.return_parent;
            this.tsbtnToParent.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnToParent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnToParent.Name = "tsbtnToParent";
            this.tsbtnToParent.Size = new System.Drawing.Size(25, 22);
            this.tsbtnToParent.Text = "上级";
            this.tsbtnToParent.ToolTipText = "上级";
            this.tsbtnToParent.Click += new System.EventHandler(this.tsbtnToParent_Click);
            // 
            // tsbtnAddFolder
            // 
            this.tsbtnAddFolder.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnAddFolder.AutoSize = false;
            this.tsbtnAddFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAddFolder.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.folder_yellow;
            this.tsbtnAddFolder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnAddFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAddFolder.Name = "tsbtnAddFolder";
            this.tsbtnAddFolder.Size = new System.Drawing.Size(24, 20);
            this.tsbtnAddFolder.Text = "新建文件夹";
            this.tsbtnAddFolder.Click += new System.EventHandler(this.tsbtnAddFolder_Click);
            // 
            // tsbtnStatus
            // 
            this.tsbtnStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnStatus.AutoSize = false;
            this.tsbtnStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnStatus.DropDown = this.cmsStatu;
            this.tsbtnStatus.ForeColor = System.Drawing.Color.Black;
            this.tsbtnStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnStatus.Name = "tsbtnStatus";
            this.tsbtnStatus.Size = new System.Drawing.Size(60, 27);
            this.tsbtnStatus.Text = "待 办";
            this.tsbtnStatus.ToolTipText = "切换显示‘待办’、‘已结束’的事务";
            this.tsbtnStatus.ButtonClick += new System.EventHandler(this.tsbtnStatus_ButtonClick);
            // 
            // FrmListParallel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(277, 492);
            this.Controls.Add(this.dvList);
            this.Controls.Add(panel1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmListParallel";
            this.Text = "FrmThingListNew";
            this.Load += new System.EventHandler(this.FrmListParallel_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.cmsOrder.ResumeLayout(false);
            this.cmsStatu.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            this.cmsLevel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).EndInit();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Selvetix.dorviRo.WinPc.WinUI.Controls.ToolStripEx tsMain;
        private System.Windows.Forms.ToolStripButton tsbtnAddNote;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ToolStripButton tsbtnAddFolder;
        private System.Windows.Forms.ToolStripButton tsbtnToParent;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.DataGridViewMy dvList;
        private System.Windows.Forms.ToolStripDropDownButton tsbtnOrder;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddBrother;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddBelow;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddChild;
        private System.Windows.Forms.ToolStripMenuItem tsmiParent;
        private System.Windows.Forms.ToolStripMenuItem tsmiMerge;
        private System.Windows.Forms.ToolStripMenuItem tsmiFinish;
        private System.Windows.Forms.ToolStripMenuItem tsmiLev;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetAlarm;
        private System.Windows.Forms.ToolStripMenuItem tsmiThingAddToDesk;
        private System.Windows.Forms.ToolStripMenuItem tsmiThingAddToSortMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripSplitButton tsbtnStatus;
        private System.Windows.Forms.ContextMenuStrip cmsStatu;
        private System.Windows.Forms.ContextMenuStrip cmsOrder;
        private System.Windows.Forms.ToolStripMenuItem tsmiEnd;
        private System.Windows.Forms.ToolStripMenuItem tsmiDrag;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiOrder;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutToFolder;
        private System.Windows.Forms.ContextMenuStrip cmsLevel;
        private System.Windows.Forms.ToolStripMenuItem tsmiCancleOften;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetTime;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditTag;
        private System.Windows.Forms.ToolStripMenuItem tsmiListToDesk;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutEmail;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutList;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecurLook;
        private System.Windows.Forms.ToolStripMenuItem tsmiEncrity;
        private System.Windows.Forms.ToolStripMenuItem tsmiDecrypt;
        private System.Windows.Forms.DataGridViewImageColumn colImage;
        private DataGridViewListColumn colItem;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewLinkColumn colSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyToOne;
        private System.Windows.Forms.ToolStripSeparator tsp1;
    }
}
