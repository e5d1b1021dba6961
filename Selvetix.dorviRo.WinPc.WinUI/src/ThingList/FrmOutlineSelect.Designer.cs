namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    partial class FrmOutlineSelect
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
            System.Windows.Forms.Panel panel2;
            System.Windows.Forms.PictureBox pictureBox1;
            System.Windows.Forms.Panel panel3;
            System.Windows.Forms.PictureBox pictureBox2;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOutlineSelect));
            this.ucStatusOrder = new UcListToolScript();
            this.lblTagName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtSearch = new Selvetix.dorviRo.WinPc.WinUI.Controls.BtnTextbox();
            this.btnClose = new System.Windows.Forms.Button();
            this.cbxAutoClose = new System.Windows.Forms.CheckBox();
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.tvTag = new Selvetix.dorviRo.WinPc.WinUI.Controls.SelvetixTreeView();
            this.cmsTag = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTagDisStop = new System.Windows.Forms.ToolStripMenuItem();
            this.imgListTree = new System.Windows.Forms.ImageList(this.components);
            this.dvList = new System.Windows.Forms.DataGridView();
            this.colLev = new System.Windows.Forms.DataGridViewImageColumn();
            this.colThing = new DataGridViewOutlineThingColumn();
            this.colOften = new System.Windows.Forms.DataGridViewImageColumn();
            this.cmsOutline = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCollect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imgListHeart = new System.Windows.Forms.ImageList(this.components);
            this.dataGridViewOutlineThingColumn1 = new DataGridViewOutlineThingColumn();
            this.dataGridViewOutlineThingColumn2 = new DataGridViewOutlineThingColumn();
            this.dataGridViewOutlineThingColumn3 = new DataGridViewOutlineThingColumn();
            panel2 = new System.Windows.Forms.Panel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            panel3 = new System.Windows.Forms.Panel();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).BeginInit();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.cmsTag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).BeginInit();
            this.cmsOutline.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            panel2.Controls.Add(pictureBox1);
            panel2.Controls.Add(this.ucStatusOrder);
            panel2.Controls.Add(this.lblTagName);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(266, 30);
            panel2.TabIndex = 1;
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImage = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.hearGray;
            pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            pictureBox1.Location = new System.Drawing.Point(6, 10);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(12, 12);
            pictureBox1.TabIndex = 3;
            pictureBox1.TabStop = false;
            // 
            // ucStatusOrder
            // 
            this.ucStatusOrder.CustomOrderFieldVisible = false;
            this.ucStatusOrder.DisStatus = Selvetix.dorviRo.WinPc.Entity.emThingStatus.All;
            this.ucStatusOrder.Dock = System.Windows.Forms.DockStyle.Right;
            this.ucStatusOrder.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ucStatusOrder.Location = new System.Drawing.Point(176, 0);
            this.ucStatusOrder.Margin = new System.Windows.Forms.Padding(4);
            this.ucStatusOrder.Name = "ucStatusOrder";
            this.ucStatusOrder.OrderDir = Selvetix.dorviRo.WinPc.WinUI.Comm.emThingsOrderDir.Desc;
            this.ucStatusOrder.OrderField = Selvetix.dorviRo.WinPc.WinUI.Comm.emThingsOrderField.Level;
            this.ucStatusOrder.PrintOutShareType = FrmPrintOut.emOutType.Share;
            this.ucStatusOrder.PrintShareBtnVisible = false;
            this.ucStatusOrder.Size = new System.Drawing.Size(90, 30);
            this.ucStatusOrder.StatusBtnEnabled = true;
            this.ucStatusOrder.StatusBtnVisible = true;
            this.ucStatusOrder.TabIndex = 2;
            this.ucStatusOrder.UserSortVisible = false;
            this.ucStatusOrder.OrderChanged += new System.EventHandler(this.ucStatusOrder_OrderChanged);
            this.ucStatusOrder.DisStautsChanged += new System.EventHandler(this.ucStatusOrder_DisStautsChanged);
            // 
            // lblTagName
            // 
            this.lblTagName.AutoSize = true;
            this.lblTagName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTagName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTagName.Location = new System.Drawing.Point(24, 10);
            this.lblTagName.Name = "lblTagName";
            this.lblTagName.Size = new System.Drawing.Size(53, 12);
            this.lblTagName.TabIndex = 1;
            this.lblTagName.Text = "常用收藏";
            this.lblTagName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.WhiteSmoke;
            panel3.Controls.Add(pictureBox2);
            panel3.Controls.Add(this.label1);
            panel3.Dock = System.Windows.Forms.DockStyle.Top;
            panel3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            panel3.Location = new System.Drawing.Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(162, 30);
            panel3.TabIndex = 2;
            // 
            // pictureBox2
            // 
            pictureBox2.BackgroundImage = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.tag16;
            pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            pictureBox2.Location = new System.Drawing.Point(8, 8);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(15, 15);
            pictureBox2.TabIndex = 3;
            pictureBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(28, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "标签分类";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.cbxAutoClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.panel1.Location = new System.Drawing.Point(0, 433);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(432, 35);
            this.panel1.TabIndex = 0;
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.White;
            this.txtSearch.BorderColor = System.Drawing.Color.Transparent;
            this.txtSearch.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtSearch.BtnFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearch.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSearch.BtnHoverImg = null;
            this.txtSearch.BtnImg = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.search16h;
            this.txtSearch.BtnText = "";
            this.txtSearch.BtnToolTip = "";
            this.txtSearch.BtnVisible = true;
            this.txtSearch.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSearch.IsDisBtnAll = true;
            this.txtSearch.Location = new System.Drawing.Point(8, 7);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Padding = new System.Windows.Forms.Padding(1);
            this.txtSearch.PrompteText = "按标题搜索收藏";
            this.txtSearch.PromptFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.txtSearch.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtSearch.Size = new System.Drawing.Size(203, 21);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.txtMainMarginTop = 2;
            this.txtSearch.BtnClick += new System.EventHandler(this.txtSearch_BtnClick);
            this.txtSearch.EnterKeyUp += new System.EventHandler(this.txtSearch_BtnClick);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(354, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关 闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cbxAutoClose
            // 
            this.cbxAutoClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAutoClose.AutoSize = true;
            this.cbxAutoClose.Location = new System.Drawing.Point(277, 10);
            this.cbxAutoClose.Name = "cbxAutoClose";
            this.cbxAutoClose.Size = new System.Drawing.Size(72, 16);
            this.cbxAutoClose.TabIndex = 0;
            this.cbxAutoClose.Text = "自动关闭";
            this.toolTip1.SetToolTip(this.cbxAutoClose, "点击选中时，自动关闭此窗口");
            this.cbxAutoClose.UseVisualStyleBackColor = true;
            // 
            // spcMain
            // 
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Name = "spcMain";
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.Controls.Add(this.tvTag);
            this.spcMain.Panel1.Controls.Add(panel3);
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.dvList);
            this.spcMain.Panel2.Controls.Add(panel2);
            this.spcMain.Size = new System.Drawing.Size(432, 433);
            this.spcMain.SplitterDistance = 162;
            this.spcMain.TabIndex = 1;
            this.spcMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spcMain_SplitterMoved);
            // 
            // tvTag
            // 
            this.tvTag.BackColor = System.Drawing.Color.White;
            this.tvTag.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvTag.CausesValidation = false;
            this.tvTag.ContextMenuStrip = this.cmsTag;
            this.tvTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvTag.EnterColor = System.Drawing.Color.Gainsboro;
            this.tvTag.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tvTag.FullRowSelect = true;
            this.tvTag.ImageIndex = 0;
            this.tvTag.ImageList = this.imgListTree;
            this.tvTag.Indent = 15;
            this.tvTag.ItemHeight = 25;
            this.tvTag.Location = new System.Drawing.Point(0, 30);
            this.tvTag.Name = "tvTag";
            this.tvTag.SelectedImageIndex = 0;
            this.tvTag.ShowLines = false;
            this.tvTag.ShowNodeToolTips = true;
            this.tvTag.Size = new System.Drawing.Size(162, 403);
            this.tvTag.TabIndex = 3;
            this.tvTag.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTag_AfterSelect);
            this.tvTag.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTag_NodeMouseClick);
            // 
            // cmsTag
            // 
            this.cmsTag.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTagDisStop});
            this.cmsTag.Name = "cmsTag";
            this.cmsTag.ShowCheckMargin = true;
            this.cmsTag.ShowImageMargin = false;
            this.cmsTag.Size = new System.Drawing.Size(155, 26);
            this.cmsTag.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTag_Opening);
            // 
            // tsmiTagDisStop
            // 
            this.tsmiTagDisStop.Name = "tsmiTagDisStop";
            this.tsmiTagDisStop.Size = new System.Drawing.Size(154, 22);
            this.tsmiTagDisStop.Text = "显示已关闭标签";
            this.tsmiTagDisStop.Click += new System.EventHandler(this.tsmiTagDisStop_Click);
            // 
            // imgListTree
            // 
            this.imgListTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgListTree.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListTree.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dvList
            // 
            this.dvList.AllowUserToAddRows = false;
            this.dvList.AllowUserToDeleteRows = false;
            this.dvList.AllowUserToResizeColumns = false;
            this.dvList.AllowUserToResizeRows = false;
            this.dvList.BackgroundColor = System.Drawing.Color.White;
            this.dvList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dvList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvList.ColumnHeadersVisible = false;
            this.dvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLev,
            this.colThing,
            this.colOften});
            this.dvList.ContextMenuStrip = this.cmsOutline;
            this.dvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dvList.GridColor = System.Drawing.Color.WhiteSmoke;
            this.dvList.Location = new System.Drawing.Point(0, 30);
            this.dvList.Name = "dvList";
            this.dvList.ReadOnly = true;
            this.dvList.RowHeadersVisible = false;
            this.dvList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dvList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.AliceBlue;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dvList.RowTemplate.Height = 35;
            this.dvList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dvList.Size = new System.Drawing.Size(266, 403);
            this.dvList.TabIndex = 2;
            this.dvList.VirtualMode = true;
            this.dvList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_CellMouseClick);
            this.dvList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_CellMouseDown);
            this.dvList.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dvUser_CellValueNeeded);
            // 
            // colLev
            // 
            this.colLev.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = resources.GetObject("dataGridViewCellStyle1.NullValue");
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(2, 0, 5, 0);
            this.colLev.DefaultCellStyle = dataGridViewCellStyle1;
            this.colLev.FillWeight = 3F;
            this.colLev.HeaderText = "Column1";
            this.colLev.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev5;
            this.colLev.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.colLev.MinimumWidth = 10;
            this.colLev.Name = "colLev";
            this.colLev.ReadOnly = true;
            this.colLev.Width = 10;
            // 
            // colThing
            // 
            this.colThing.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colThing.HeaderText = "Column1";
            this.colThing.Name = "colThing";
            this.colThing.ReadOnly = true;
            this.colThing.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colOften
            // 
            this.colOften.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colOften.HeaderText = "Column1";
            this.colOften.MinimumWidth = 30;
            this.colOften.Name = "colOften";
            this.colOften.ReadOnly = true;
            this.colOften.Width = 30;
            // 
            // cmsOutline
            // 
            this.cmsOutline.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCollect});
            this.cmsOutline.Name = "cmsTag";
            this.cmsOutline.Size = new System.Drawing.Size(143, 26);
            // 
            // tsmiCollect
            // 
            this.tsmiCollect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsmiCollect.Name = "tsmiCollect";
            this.tsmiCollect.Size = new System.Drawing.Size(142, 22);
            this.tsmiCollect.Text = "从收藏中移除";
            this.tsmiCollect.Click += new System.EventHandler(this.tsmiCollect_Click);
            // 
            // imgListHeart
            // 
            this.imgListHeart.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgListHeart.ImageSize = new System.Drawing.Size(12, 12);
            this.imgListHeart.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dataGridViewOutlineThingColumn1
            // 
            this.dataGridViewOutlineThingColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewOutlineThingColumn1.HeaderText = "Column1";
            this.dataGridViewOutlineThingColumn1.Name = "dataGridViewOutlineThingColumn1";
            this.dataGridViewOutlineThingColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewOutlineThingColumn2
            // 
            this.dataGridViewOutlineThingColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewOutlineThingColumn2.HeaderText = "Column1";
            this.dataGridViewOutlineThingColumn2.Name = "dataGridViewOutlineThingColumn2";
            this.dataGridViewOutlineThingColumn2.ReadOnly = true;
            this.dataGridViewOutlineThingColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewOutlineThingColumn3
            // 
            this.dataGridViewOutlineThingColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewOutlineThingColumn3.HeaderText = "Column1";
            this.dataGridViewOutlineThingColumn3.Name = "dataGridViewOutlineThingColumn3";
            this.dataGridViewOutlineThingColumn3.ReadOnly = true;
            this.dataGridViewOutlineThingColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // FrmOutlineSelect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(432, 468);
            this.Controls.Add(this.spcMain);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "FrmOutlineSelect";
            this.Text = "收藏 Esc关闭";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOutlineSelect_FormClosing);
            this.Load += new System.EventHandler(this.FrmOutlineSelect_Load);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).EndInit();
            this.spcMain.ResumeLayout(false);
            this.cmsTag.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).EndInit();
            this.cmsOutline.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer spcMain;
        private UcListToolScript ucStatusOrder;
        private System.Windows.Forms.Label lblTagName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dvList;
        private System.Windows.Forms.DataGridViewImageColumn colLev;
        private DataGridViewOutlineThingColumn colThing;
        private System.Windows.Forms.DataGridViewImageColumn colOften;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox cbxAutoClose;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.SelvetixTreeView tvTag;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip cmsOutline;
        private System.Windows.Forms.ToolStripMenuItem tsmiCollect;
        private System.Windows.Forms.ImageList imgListTree;
        private System.Windows.Forms.ImageList imgListHeart;
        private System.Windows.Forms.ContextMenuStrip cmsTag;
        private System.Windows.Forms.ToolStripMenuItem tsmiTagDisStop;
        private DataGridViewOutlineThingColumn dataGridViewOutlineThingColumn1;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.BtnTextbox txtSearch;
        private DataGridViewOutlineThingColumn dataGridViewOutlineThingColumn2;
        private DataGridViewOutlineThingColumn dataGridViewOutlineThingColumn3;
    }
}
