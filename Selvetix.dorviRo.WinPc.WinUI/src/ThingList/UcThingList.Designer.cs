namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    partial class UcThingList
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
            System.Windows.Forms.ToolStripMenuItem tsmSetTime;
            System.Windows.Forms.ToolStripMenuItem tsmiEditTag;
            System.Windows.Forms.ToolStripMenuItem tsmiDel;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcThingList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsSeparatorCopy = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSetWake = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDefaultList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddBrother = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddBelow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddChild = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParent = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFinish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOutline = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLev = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLev = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsItmAddDesk = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddEventToDesk = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiThingAddToSortMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panTop = new System.Windows.Forms.Panel();
            this.ucListScript = new UcListToolScript();
            this.lblName = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.panList = new System.Windows.Forms.Panel();
            this.btnViewType = new System.Windows.Forms.Button();
            this.dvUser = new Selvetix.dorviRo.WinPc.WinUI.Controls.DataGridViewMy();
            this.colTitle = new DataGridViewThingColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            tsmSetTime = new System.Windows.Forms.ToolStripMenuItem();
            tsmiEditTag = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDel = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem tsmiCollect = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMain.SuspendLayout();
            this.cmsLev.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvUser)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(199, 6);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(199, 6);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev1;
            toolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(100, 22);
            toolStripMenuItem1.Tag = "1";
            toolStripMenuItem1.Text = "级别1";
            toolStripMenuItem1.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev2;
            toolStripMenuItem2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(100, 22);
            toolStripMenuItem2.Tag = "2";
            toolStripMenuItem2.Text = "级别2";
            toolStripMenuItem2.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev3;
            toolStripMenuItem3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new System.Drawing.Size(100, 22);
            toolStripMenuItem3.Tag = "3";
            toolStripMenuItem3.Text = "级别3";
            toolStripMenuItem3.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev5;
            toolStripMenuItem5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new System.Drawing.Size(100, 22);
            toolStripMenuItem5.Tag = "5";
            toolStripMenuItem5.Text = "级别5";
            toolStripMenuItem5.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmSetTime
            // 
            tsmSetTime.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.cale;
            tsmSetTime.Name = "tsmSetTime";
            tsmSetTime.Size = new System.Drawing.Size(202, 22);
            tsmSetTime.Text = "设置起止时间";
            tsmSetTime.Click += new System.EventHandler(this.tsmiSetTime_Click);
            // 
            // tsmiEditTag
            // 
            tsmiEditTag.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.tag16;
            tsmiEditTag.Name = "tsmiEditTag";
            tsmiEditTag.Size = new System.Drawing.Size(202, 22);
            tsmiEditTag.Text = "设置标签分类";
            tsmiEditTag.Click += new System.EventHandler(this.tsmiEditTag_Click);
            // 
            // tsmiDel
            // 
            tsmiDel.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.Recycle_Bin_16px;
            tsmiDel.Name = "tsmiDel";
            tsmiDel.Size = new System.Drawing.Size(202, 22);
            tsmiDel.Text = "放入回收站";
            tsmiDel.Click += new System.EventHandler(this.tsmiDel_Click);
            // 
            // tsSeparatorCopy
            // 
            this.tsSeparatorCopy.Name = "tsSeparatorCopy";
            this.tsSeparatorCopy.Size = new System.Drawing.Size(199, 6);
            // 
            // tsmiSetWake
            // 
            this.tsmiSetWake.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.alarm16;
            this.tsmiSetWake.Name = "tsmiSetWake";
            this.tsmiSetWake.Size = new System.Drawing.Size(202, 22);
            this.tsmiSetWake.Text = "设置提醒";
            this.tsmiSetWake.Click += new System.EventHandler(this.tsmiSetAlarm_Click);
            // 
            // cmsMain
            // 
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDefaultList,
            this.tsmiAdd,
            this.tsmiAddBrother,
            this.tsmiAddBelow,
            this.tsmiAddChild,
            this.tsmiParent,
            this.tsmiMerge,
            toolStripSeparator4,
            this.tsmiFinish,
            this.tsmiEdit,
            this.tsmiOutline,
            this.tsmiLev,
            tsmSetTime,
            tsmiEditTag,
            this.tsmiSetWake,
            tsmiCollect,
            tsmiDel,
            toolStripSeparator1,
            this.tsItmAddDesk,
            this.tsmiAddEventToDesk,
            this.tsmiThingAddToSortMenu,
            this.tsSeparatorCopy,
            this.tsmiCopy});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(203, 484);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // tsmiDefaultList
            // 
            this.tsmiDefaultList.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.view_list;
            this.tsmiDefaultList.Name = "tsmiDefaultList";
            this.tsmiDefaultList.Size = new System.Drawing.Size(202, 22);
            this.tsmiDefaultList.Text = "将此列表设为默认列表";
            this.tsmiDefaultList.Click += new System.EventHandler(this.tsmiDefaultList_Click);
            // 
            // tsmiAdd
            // 
            this.tsmiAdd.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.add;
            this.tsmiAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiAdd.Name = "tsmiAdd";
            this.tsmiAdd.Size = new System.Drawing.Size(202, 22);
            this.tsmiAdd.Text = "添加";
            this.tsmiAdd.Click += new System.EventHandler(this.tsmiAdd_Click);
            // 
            // tsmiAddBrother
            // 
            this.tsmiAddBrother.Name = "tsmiAddBrother";
            this.tsmiAddBrother.Size = new System.Drawing.Size(202, 22);
            this.tsmiAddBrother.Text = "添加兄";
            this.tsmiAddBrother.Click += new System.EventHandler(this.tsmiAddBrother_Click);
            // 
            // tsmiAddBelow
            // 
            this.tsmiAddBelow.Name = "tsmiAddBelow";
            this.tsmiAddBelow.Size = new System.Drawing.Size(202, 22);
            this.tsmiAddBelow.Text = "添加弟";
            this.tsmiAddBelow.Click += new System.EventHandler(this.tsmiAddBelow_Click);
            // 
            // tsmiAddChild
            // 
            this.tsmiAddChild.Name = "tsmiAddChild";
            this.tsmiAddChild.Size = new System.Drawing.Size(202, 22);
            this.tsmiAddChild.Text = "  添加子事情";
            this.tsmiAddChild.Click += new System.EventHandler(this.tsmiAddChild_Click);
            // 
            // tsmiParent
            // 
            this.tsmiParent.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.bak;
            this.tsmiParent.Name = "tsmiParent";
            this.tsmiParent.Size = new System.Drawing.Size(202, 22);
            this.tsmiParent.Text = "设置父事情";
            this.tsmiParent.Click += new System.EventHandler(this.tsmiParent_Click);
            // 
            // tsmiMerge
            // 
            this.tsmiMerge.Name = "tsmiMerge";
            this.tsmiMerge.Size = new System.Drawing.Size(202, 22);
            this.tsmiMerge.Text = "合并";
            this.tsmiMerge.Click += new System.EventHandler(this.tsmiMerge_Click);
            // 
            // tsmiFinish
            // 
            this.tsmiFinish.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.checkedd;
            this.tsmiFinish.Name = "tsmiFinish";
            this.tsmiFinish.Size = new System.Drawing.Size(202, 22);
            this.tsmiFinish.Text = "结束";
            this.tsmiFinish.Click += new System.EventHandler(this.tsmiFinish_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.edit;
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(202, 22);
            this.tsmiEdit.Text = "打开编辑窗口(或双击)";
            this.tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
            // 
            // tsmiOutline
            // 
            this.tsmiOutline.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.list16;
            this.tsmiOutline.Name = "tsmiOutline";
            this.tsmiOutline.Size = new System.Drawing.Size(202, 22);
            this.tsmiOutline.Text = "用树形大纲窗口打开";
            this.tsmiOutline.Click += new System.EventHandler(this.tsmiOutline_Click);
            // 
            // tsmiLev
            // 
            this.tsmiLev.DropDown = this.cmsLev;
            this.tsmiLev.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev2;
            this.tsmiLev.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiLev.Name = "tsmiLev";
            this.tsmiLev.Size = new System.Drawing.Size(202, 22);
            this.tsmiLev.Text = "级别";
            // 
            // cmsLev
            // 
            this.cmsLev.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem1,
            toolStripMenuItem2,
            toolStripMenuItem3,
            this.toolStripMenuItem4,
            toolStripMenuItem5});
            this.cmsLev.Name = "cmsLev";
            this.cmsLev.OwnerItem = this.tsmiLev;
            this.cmsLev.Size = new System.Drawing.Size(101, 114);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev4;
            this.toolStripMenuItem4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem4.Tag = "4";
            this.toolStripMenuItem4.Text = "级别4";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsItmAddDesk
            // 
            this.tsItmAddDesk.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.view_list;
            this.tsItmAddDesk.Name = "tsItmAddDesk";
            this.tsItmAddDesk.Size = new System.Drawing.Size(202, 22);
            this.tsItmAddDesk.Text = "将此列表添加到桌面";
            this.tsItmAddDesk.Click += new System.EventHandler(this.tsItmAddDesk_Click);
            // 
            // tsmiAddEventToDesk
            // 
            this.tsmiAddEventToDesk.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.calendar;
            this.tsmiAddEventToDesk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiAddEventToDesk.Name = "tsmiAddEventToDesk";
            this.tsmiAddEventToDesk.Size = new System.Drawing.Size(202, 22);
            this.tsmiAddEventToDesk.Text = "将选中事情添加到桌面";
            this.tsmiAddEventToDesk.Click += new System.EventHandler(this.tsmiAddEventToDesk_Click);
            // 
            // tsmiThingAddToSortMenu
            // 
            this.tsmiThingAddToSortMenu.Name = "tsmiThingAddToSortMenu";
            this.tsmiThingAddToSortMenu.Size = new System.Drawing.Size(202, 22);
            this.tsmiThingAddToSortMenu.Text = "将选中事情添加到快捷栏";
            this.tsmiThingAddToSortMenu.Click += new System.EventHandler(this.tsmiThingAddToSortMenu_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.Size = new System.Drawing.Size(202, 22);
            this.tsmiCopy.Text = "拷贝标题到剪贴板";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panTop.Controls.Add(this.ucListScript);
            this.panTop.Controls.Add(this.lblName);
            this.panTop.Cursor = System.Windows.Forms.Cursors.Default;
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(450, 30);
            this.panTop.TabIndex = 1;
            this.toolTip1.SetToolTip(this.panTop, "按住 Ctrl / Shift，鼠标点击多选");
            // 
            // ucListScript
            // 
            this.ucListScript.BackColor = System.Drawing.Color.Transparent;
            this.ucListScript.CustomOrderFieldVisible = false;
            this.ucListScript.DisStatus = Selvetix.dorviRo.WinPc.Entity.emThingStatus.Todo;
            this.ucListScript.Dock = System.Windows.Forms.DockStyle.Right;
            this.ucListScript.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ucListScript.ForeColor = System.Drawing.Color.Black;
            this.ucListScript.Location = new System.Drawing.Point(331, 0);
            this.ucListScript.Margin = new System.Windows.Forms.Padding(0);
            this.ucListScript.Name = "ucListScript";
            this.ucListScript.OrderDir = Selvetix.dorviRo.WinPc.WinUI.Comm.emThingsOrderDir.Asc;
            this.ucListScript.OrderField = Selvetix.dorviRo.WinPc.WinUI.Comm.emThingsOrderField.StartTime;
            this.ucListScript.PrintOutShareType = FrmPrintOut.emOutType.Share;
            this.ucListScript.PrintShareBtnVisible = true;
            this.ucListScript.Size = new System.Drawing.Size(119, 30);
            this.ucListScript.StatusBtnEnabled = true;
            this.ucListScript.StatusBtnVisible = true;
            this.ucListScript.TabIndex = 1;
            this.ucListScript.UserSortVisible = false;
            this.ucListScript.OrderChanged += new System.EventHandler(this.ucListScript_OrderChanged);
            this.ucListScript.DisStautsChanged += new System.EventHandler(this.ucListScript_DisStautsChanged);
            this.ucListScript.PrintOutShareClick += new System.EventHandler(this.ucListScript_PrintOutClick);
            // 
            // lblName
            // 
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblName.AutoSize = true;
            this.lblName.ForeColor = System.Drawing.Color.Black;
            this.lblName.Location = new System.Drawing.Point(6, 9);
            this.lblName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(53, 12);
            this.lblName.TabIndex = 5;
            this.lblName.Text = "ListName";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.FillWeight = 5F;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn1.MinimumWidth = 3;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 5;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.NullValue = resources.GetObject("dataGridViewCellStyle1.NullValue");
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            this.dataGridViewImageColumn3.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewImageColumn3.HeaderText = "Column1";
            this.dataGridViewImageColumn3.MinimumWidth = 25;
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.ReadOnly = true;
            this.dataGridViewImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn3.Width = 25;
            // 
            // panList
            // 
            this.panList.Controls.Add(this.btnViewType);
            this.panList.Controls.Add(this.dvUser);
            this.panList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panList.Location = new System.Drawing.Point(0, 30);
            this.panList.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panList.Name = "panList";
            this.panList.Size = new System.Drawing.Size(450, 170);
            this.panList.TabIndex = 3;
            // 
            // btnViewType
            // 
            this.btnViewType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnViewType.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnViewType.FlatAppearance.BorderSize = 0;
            this.btnViewType.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnViewType.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnViewType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewType.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.list0;
            this.btnViewType.Location = new System.Drawing.Point(400, 142);
            this.btnViewType.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnViewType.Name = "btnViewType";
            this.btnViewType.Size = new System.Drawing.Size(25, 25);
            this.btnViewType.TabIndex = 3;
            this.btnViewType.TabStop = false;
            this.btnViewType.UseVisualStyleBackColor = false;
            this.btnViewType.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnViewType_MouseDown);
            this.btnViewType.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnViewType_MouseMove);
            this.btnViewType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnViewType_MouseUp);
            // 
            // dvUser
            // 
            this.dvUser.AllowDrop = true;
            this.dvUser.AllowUserToAddRows = false;
            this.dvUser.AllowUserToDeleteRows = false;
            this.dvUser.AllowUserToResizeColumns = false;
            this.dvUser.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.dvUser.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dvUser.BackgroundColor = System.Drawing.Color.White;
            this.dvUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dvUser.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dvUser.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dvUser.ColumnHeadersHeight = 20;
            this.dvUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dvUser.ColumnHeadersVisible = false;
            this.dvUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTitle,
            this.Column1});
            this.dvUser.ContextMenuStrip = this.cmsMain;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dvUser.DefaultCellStyle = dataGridViewCellStyle3;
            this.dvUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvUser.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dvUser.GridColor = System.Drawing.Color.WhiteSmoke;
            this.dvUser.IsMiniView = false;
            this.dvUser.IsMouseRightSelectEnable = false;
            this.dvUser.Location = new System.Drawing.Point(0, 0);
            this.dvUser.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dvUser.MultiSelect = false;
            this.dvUser.Name = "dvUser";
            this.dvUser.RowHeadersVisible = false;
            this.dvUser.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dvUser.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dvUser.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dvUser.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.AliceBlue;
            this.dvUser.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dvUser.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dvUser.RowTemplate.Height = 40;
            this.dvUser.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dvUser.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dvUser.Size = new System.Drawing.Size(450, 170);
            this.dvUser.TabIndex = 2;
            this.dvUser.VirtualMode = true;
            this.dvUser.RepeatThingsClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvUser_RepeatThingsClick);
            this.dvUser.LevelChildClicked += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvUser_ChildThingsClick);
            this.dvUser.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellClick);
            this.dvUser.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellDoubleClick);
            this.dvUser.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellEnter);
            this.dvUser.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvUser_CellMouseClick);
            this.dvUser.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvUser_CellMouseDown);
            this.dvUser.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvUser_CellMouseMove);
            this.dvUser.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellValueChanged);
            this.dvUser.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dvUser_CellValueNeeded);
            this.dvUser.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dvUser_EditingControlShowing);
            this.dvUser.DragDrop += new System.Windows.Forms.DragEventHandler(this.dvUser_DragDrop);
            this.dvUser.DragEnter += new System.Windows.Forms.DragEventHandler(this.dvUser_DragEnter);
            this.dvUser.DragOver += new System.Windows.Forms.DragEventHandler(this.dvUser_DragOver);
            this.dvUser.DragLeave += new System.EventHandler(this.dvUser_DragLeave);
            this.dvUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dvUser_KeyDown);
            this.dvUser.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dvUser_KeyUp);
            // 
            // colTitle
            // 
            this.colTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTitle.ContextMenuStrip = this.cmsMain;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colTitle.DefaultCellStyle = dataGridViewCellStyle4;
            this.colTitle.HeaderText = "事务";
            this.colTitle.Name = "colTitle";
            this.colTitle.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.MinimumWidth = 25;
            this.Column1.Name = "Column1";
            this.Column1.Width = 25;
            // 
            // tsmiCollect
            // 
            tsmiCollect.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.hearGray;
            tsmiCollect.Name = "tsmiCollect";
            tsmiCollect.Size = new System.Drawing.Size(202, 22);
            tsmiCollect.Text = "收藏";
            tsmiCollect.Click += new System.EventHandler(this.tsmiCollect_Click);
            // 
            // UcThingList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panList);
            this.Controls.Add(this.panTop);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "UcThingList";
            this.Size = new System.Drawing.Size(450, 200);
            this.Load += new System.EventHandler(this.UcEvList_Load);
            this.cmsMain.ResumeLayout(false);
            this.cmsLev.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.panList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvUser)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Label lblName;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.DataGridViewMy dvUser;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private UcListToolScript ucListScript;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem tsItmAddDesk;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddChild;
        private System.Windows.Forms.ToolStripMenuItem tsmiParent;
        private System.Windows.Forms.ToolStripMenuItem tsmiDefaultList;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.ToolStripMenuItem tsmiThingAddToSortMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiLev;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddBrother;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddBelow;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddEventToDesk;
        private System.Windows.Forms.ToolStripMenuItem tsmiMerge;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiFinish;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.Panel panList;
        private System.Windows.Forms.Button btnViewType;
        private System.Windows.Forms.ContextMenuStrip cmsLev;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutline;
        private DataGridViewThingColumn colTitle;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetWake;
        private System.Windows.Forms.ToolStripSeparator tsSeparatorCopy;
    }
}
