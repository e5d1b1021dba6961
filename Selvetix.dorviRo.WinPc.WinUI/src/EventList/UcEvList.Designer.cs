namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    partial class UcEvList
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripMenuItem tsmiDisTodo;
            System.Windows.Forms.ToolStripMenuItem tsmiDisFinish;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ToolStripMenuItem tsmiEdit;
            System.Windows.Forms.ToolStripMenuItem tsmiAdd;
            System.Windows.Forms.ToolStripMenuItem tsmiDel;
            System.Windows.Forms.ToolStripMenuItem tsmSetTime;
            System.Windows.Forms.ToolStripMenuItem tsmiPrint;
            System.Windows.Forms.ToolStripMenuItem tsmiOut;
            System.Windows.Forms.ToolStripMenuItem tsmiDisAll;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
            System.Windows.Forms.ToolStripMenuItem tsmiEditTag;
            System.Windows.Forms.ToolStripMenuItem tsmiSetWake;
            System.Windows.Forms.ToolStripMenuItem tsmiShare;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            System.Windows.Forms.ToolStripMenuItem tsmiAddEventToDesk;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsItmAddDesk = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.panTop = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dvUser = new Selvetix.dorviRo.WinPc.WinUI.Controls.DataGridViewMy();
            this.colEvent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLev = new System.Windows.Forms.DataGridViewImageColumn();
            this.colChk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colTitle = new DataGridViewEventColumn();
            this.ucListScript = new UcListToolScript();
            tsmiDisTodo = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDisFinish = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDel = new System.Windows.Forms.ToolStripMenuItem();
            tsmSetTime = new System.Windows.Forms.ToolStripMenuItem();
            tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            tsmiOut = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDisAll = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            tsmiEditTag = new System.Windows.Forms.ToolStripMenuItem();
            tsmiSetWake = new System.Windows.Forms.ToolStripMenuItem();
            tsmiShare = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            tsmiAddEventToDesk = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsMain.SuspendLayout();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvUser)).BeginInit();
            this.SuspendLayout();
            // 
            // tsmiDisTodo
            // 
            tsmiDisTodo.Name = "tsmiDisTodo";
            tsmiDisTodo.Size = new System.Drawing.Size(190, 22);
            tsmiDisTodo.Text = "显示待办";
            tsmiDisTodo.Click += new System.EventHandler(this.显示待办ToolStripMenuItem_Click);
            // 
            // tsmiDisFinish
            // 
            tsmiDisFinish.Name = "tsmiDisFinish";
            tsmiDisFinish.Size = new System.Drawing.Size(190, 22);
            tsmiDisFinish.Text = "显示已结束";
            tsmiDisFinish.Click += new System.EventHandler(this.显示已结束ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(187, 6);
            // 
            // tsmiEdit
            // 
            tsmiEdit.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.@set;
            tsmiEdit.Name = "tsmiEdit";
            tsmiEdit.Size = new System.Drawing.Size(190, 22);
            tsmiEdit.Text = "编辑";
            tsmiEdit.Click += new System.EventHandler(this.编辑ToolStripMenuItem_Click);
            // 
            // tsmiAdd
            // 
            tsmiAdd.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.@add;
            tsmiAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiAdd.Name = "tsmiAdd";
            tsmiAdd.Size = new System.Drawing.Size(190, 22);
            tsmiAdd.Text = "添加";
            tsmiAdd.Click += new System.EventHandler(this.添加ToolStripMenuItem_Click);
            // 
            // tsmiDel
            // 
            tsmiDel.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.trash;
            tsmiDel.Name = "tsmiDel";
            tsmiDel.Size = new System.Drawing.Size(190, 22);
            tsmiDel.Text = "放入回收站";
            tsmiDel.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // tsmSetTime
            // 
            tsmSetTime.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.cale;
            tsmSetTime.Name = "tsmSetTime";
            tsmSetTime.Size = new System.Drawing.Size(190, 22);
            tsmSetTime.Text = "重新设置日期";
            tsmSetTime.Click += new System.EventHandler(this.重新设置日期ToolStripMenuItem_Click);
            // 
            // tsmiPrint
            // 
            tsmiPrint.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.print;
            tsmiPrint.Name = "tsmiPrint";
            tsmiPrint.Size = new System.Drawing.Size(190, 22);
            tsmiPrint.Tag = "print";
            tsmiPrint.Text = "打印";
            tsmiPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            // 
            // tsmiOut
            // 
            tsmiOut.Name = "tsmiOut";
            tsmiOut.Size = new System.Drawing.Size(190, 22);
            tsmiOut.Tag = "out";
            tsmiOut.Text = "导出到 Word...";
            tsmiOut.Click += new System.EventHandler(this.tsmiPrint_Click);
            // 
            // tsmiDisAll
            // 
            tsmiDisAll.Name = "tsmiDisAll";
            tsmiDisAll.Size = new System.Drawing.Size(190, 22);
            tsmiDisAll.Text = "显示全部";
            tsmiDisAll.Click += new System.EventHandler(this.显示全部ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(187, 6);
            // 
            // tsmiEditTag
            // 
            tsmiEditTag.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.tag;
            tsmiEditTag.Name = "tsmiEditTag";
            tsmiEditTag.Size = new System.Drawing.Size(190, 22);
            tsmiEditTag.Text = "修改标签";
            tsmiEditTag.Click += new System.EventHandler(this.tsmiEditTag_Click);
            // 
            // tsmiSetWake
            // 
            tsmiSetWake.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.stock_alarm32;
            tsmiSetWake.Name = "tsmiSetWake";
            tsmiSetWake.Size = new System.Drawing.Size(190, 22);
            tsmiSetWake.Text = "设置提醒";
            tsmiSetWake.Click += new System.EventHandler(this.设置提醒ToolStripMenuItem_Click);
            // 
            // tsmiShare
            // 
            tsmiShare.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.share_16px;
            tsmiShare.Name = "tsmiShare";
            tsmiShare.Size = new System.Drawing.Size(190, 22);
            tsmiShare.Tag = "share";
            tsmiShare.Text = "分享给他人";
            tsmiShare.Click += new System.EventHandler(this.tsmiPrint_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(187, 6);
            // 
            // tsmiAddEventToDesk
            // 
            tsmiAddEventToDesk.Name = "tsmiAddEventToDesk";
            tsmiAddEventToDesk.Size = new System.Drawing.Size(190, 22);
            tsmiAddEventToDesk.Text = "将选中事务添加到桌面";
            tsmiAddEventToDesk.Click += new System.EventHandler(this.tsmiAddEventToDesk_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(187, 6);
            // 
            // tsItmAddDesk
            // 
            this.tsItmAddDesk.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.view_list;
            this.tsItmAddDesk.Name = "tsItmAddDesk";
            this.tsItmAddDesk.Size = new System.Drawing.Size(190, 22);
            this.tsItmAddDesk.Text = "将此列表添加到桌面";
            this.tsItmAddDesk.Click += new System.EventHandler(this.tsItmAddDesk_Click);
            // 
            // cmsMain
            // 
            this.cmsMain.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiAdd,
            tsmiEdit,
            tsmiEditTag,
            tsmSetTime,
            tsmiSetWake,
            tsmiDel,
            toolStripSeparator1,
            tsmiDisTodo,
            tsmiDisFinish,
            tsmiDisAll,
            toolStripSeparator3,
            this.tsItmAddDesk,
            tsmiAddEventToDesk,
            toolStripSeparator2,
            tsmiPrint,
            tsmiOut,
            tsmiShare,
            toolStripSeparator4,
            this.tsmiCopy,
            this.tsmiPaste});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(191, 380);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.Size = new System.Drawing.Size(190, 22);
            this.tsmiCopy.Text = "拷贝";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Enabled = false;
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.Size = new System.Drawing.Size(190, 22);
            this.tsmiPaste.Text = "粘贴";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.FillWeight = 5F;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev1;
            this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn1.MinimumWidth = 3;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 5;
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.Color.Transparent;
            this.panTop.BackgroundImage = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.bg1;
            this.panTop.Controls.Add(this.ucListScript);
            this.panTop.Controls.Add(this.lblName);
            this.panTop.Cursor = System.Windows.Forms.Cursors.Default;
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(598, 25);
            this.panTop.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 7);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(53, 12);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "ListName";
            // 
            // dvUser
            // 
            this.dvUser.AllowDrop = true;
            this.dvUser.AllowUserToAddRows = false;
            this.dvUser.AllowUserToDeleteRows = false;
            this.dvUser.AllowUserToOrderColumns = true;
            this.dvUser.AllowUserToResizeColumns = false;
            this.dvUser.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dvUser.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dvUser.BackgroundColor = System.Drawing.Color.White;
            this.dvUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dvUser.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dvUser.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dvUser.ColumnHeadersHeight = 20;
            this.dvUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dvUser.ColumnHeadersVisible = false;
            this.dvUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEvent,
            this.colLev,
            this.colChk,
            this.colTitle});
            this.dvUser.ContextMenuStrip = this.cmsMain;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dvUser.DefaultCellStyle = dataGridViewCellStyle2;
            this.dvUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvUser.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dvUser.GridColor = System.Drawing.Color.Gainsboro;
            this.dvUser.Location = new System.Drawing.Point(0, 25);
            this.dvUser.MultiSelect = false;
            this.dvUser.Name = "dvUser";
            this.dvUser.RowHeadersVisible = false;
            this.dvUser.RowTemplate.Height = 35;
            this.dvUser.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dvUser.Size = new System.Drawing.Size(598, 125);
            this.dvUser.TabIndex = 2;
            this.dvUser.VirtualMode = true;
            this.dvUser.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellContentClick);
            this.dvUser.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellDoubleClick);
            this.dvUser.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellEndEdit);
            this.dvUser.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellMouseLeave);
            this.dvUser.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvUser_CellMouseMove);
            this.dvUser.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellValueChanged);
            this.dvUser.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dvUser_CellValueNeeded);
            this.dvUser.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dvUser_EditingControlShowing);
            this.dvUser.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_RowEnter);
            this.dvUser.DragDrop += new System.Windows.Forms.DragEventHandler(this.dvUser_DragDrop);
            this.dvUser.DragEnter += new System.Windows.Forms.DragEventHandler(this.dvUser_DragEnter);
            this.dvUser.DragOver += new System.Windows.Forms.DragEventHandler(this.dvUser_DragOver);
            this.dvUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dvUser_KeyDown);
            this.dvUser.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dvUser_KeyUp);
            // 
            // colEvent
            // 
            this.colEvent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colEvent.HeaderText = "Event";
            this.colEvent.Name = "colEvent";
            this.colEvent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colEvent.Visible = false;
            // 
            // colLev
            // 
            this.colLev.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colLev.FillWeight = 3F;
            this.colLev.HeaderText = "Lev";
            this.colLev.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev1;
            this.colLev.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.colLev.MinimumWidth = 3;
            this.colLev.Name = "colLev";
            this.colLev.ReadOnly = true;
            this.colLev.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colLev.Width = 3;
            // 
            // colChk
            // 
            this.colChk.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colChk.FillWeight = 20F;
            this.colChk.HeaderText = "结束";
            this.colChk.MinimumWidth = 20;
            this.colChk.Name = "colChk";
            this.colChk.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colChk.Width = 20;
            // 
            // colTitle
            // 
            this.colTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTitle.ContextMenuStrip = this.cmsMain;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colTitle.DefaultCellStyle = dataGridViewCellStyle3;
            this.colTitle.HeaderText = "事务";
            this.colTitle.Name = "colTitle";
            this.colTitle.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ucListScript
            // 
            this.ucListScript.DisStatus = Selvetix.dorviRo.WinPc.Entity.emEventStatus.Todo;
            this.ucListScript.Dock = System.Windows.Forms.DockStyle.Right;
            this.ucListScript.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ucListScript.Location = new System.Drawing.Point(375, 0);
            this.ucListScript.Margin = new System.Windows.Forms.Padding(0);
            this.ucListScript.Name = "ucListScript";
            this.ucListScript.OrderDir = Selvetix.dorviRo.WinPc.WinUI.Comm.emEventListOrderDir.Asc;
            this.ucListScript.OrderField = Selvetix.dorviRo.WinPc.WinUI.Comm.emEventListOrderField.StartTime;
            this.ucListScript.PrintOutShareType = FrmPrintOut.emOutType.Share;
            this.ucListScript.PrintShareBtnVisible = true;
            this.ucListScript.Size = new System.Drawing.Size(223, 25);
            this.ucListScript.StatusBtnEnabled = true;
            this.ucListScript.StatusBtnVisible = true;
            this.ucListScript.TabIndex = 1;
            this.ucListScript.OrderChanged += new System.EventHandler(this.ucListScript_OrderChanged);
            this.ucListScript.DisStautsChanged += new System.EventHandler(this.ucListScript_DisStautsChanged);
            this.ucListScript.PrintOutShareClick += new System.EventHandler(this.ucListScript_PrintOutClick);
            // 
            // UcEvList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dvUser);
            this.Controls.Add(this.panTop);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "UcEvList";
            this.Size = new System.Drawing.Size(598, 150);
            this.Load += new System.EventHandler(this.UcEvList_Load);
            this.Leave += new System.EventHandler(this.UcEvList_Leave);
            this.cmsMain.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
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
        private System.Windows.Forms.Timer timer1;
        private UcListToolScript ucListScript;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem tsItmAddDesk;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEvent;
        private System.Windows.Forms.DataGridViewImageColumn colLev;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colChk;
        private DataGridViewEventColumn colTitle;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
    }
}
