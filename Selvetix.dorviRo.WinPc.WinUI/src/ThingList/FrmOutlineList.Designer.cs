namespace Selvetix.dorviRo.WinPc.WinUI.ThingList {
    partial class FrmOutlineList {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel1;
            System.Windows.Forms.PictureBox pictureBox1;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.ToolStripMenuItem tsmiEdit;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOutlineList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ucStatusOrder = new UcListToolScript();
            this.lblTagName = new System.Windows.Forms.Label();
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.splTag = new System.Windows.Forms.SplitContainer();
            this.dvList = new System.Windows.Forms.DataGridView();
            this.colLev = new System.Windows.Forms.DataGridViewImageColumn();
            this.colThing = new DataGridViewOutlineThingColumn();
            this.colOften = new System.Windows.Forms.DataGridViewImageColumn();
            this.cmsOutline = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOften = new System.Windows.Forms.ToolStripMenuItem();
            this.tvTag = new Selvetix.dorviRo.WinPc.WinUI.Controls.SelvetixTreeView();
            this.cmsTag = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTagDisStop = new System.Windows.Forms.ToolStripMenuItem();
            this.imgListTree = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnTag = new System.Windows.Forms.Button();
            this.spcListEdit = new System.Windows.Forms.SplitContainer();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imgListHeart = new System.Windows.Forms.ImageList(this.components);
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            panel1 = new System.Windows.Forms.Panel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            label1 = new System.Windows.Forms.Label();
            tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).BeginInit();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splTag)).BeginInit();
            this.splTag.Panel1.SuspendLayout();
            this.splTag.Panel2.SuspendLayout();
            this.splTag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).BeginInit();
            this.cmsOutline.SuspendLayout();
            this.cmsTag.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcListEdit)).BeginInit();
            this.spcListEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(this.ucStatusOrder);
            panel1.Controls.Add(this.lblTagName);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(255, 30);
            panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.skin;
            pictureBox1.Location = new System.Drawing.Point(8, 10);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(11, 15);
            pictureBox1.TabIndex = 3;
            pictureBox1.TabStop = false;
            // 
            // ucStatusOrder
            // 
            this.ucStatusOrder.CustomOrderFieldVisible = false;
            this.ucStatusOrder.DisStatus = Selvetix.dorviRo.WinPc.Entity.emThingStatus.All;
            this.ucStatusOrder.Dock = System.Windows.Forms.DockStyle.Right;
            this.ucStatusOrder.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ucStatusOrder.Location = new System.Drawing.Point(165, 0);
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
            this.lblTagName.Text = "常用大纲";
            this.lblTagName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(29, 12);
            label1.TabIndex = 2;
            label1.Text = "选择";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tsmiEdit
            // 
            tsmiEdit.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.edit;
            tsmiEdit.Name = "tsmiEdit";
            tsmiEdit.Size = new System.Drawing.Size(142, 22);
            tsmiEdit.Text = "修改(或双击)";
            tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
            // 
            // spcMain
            // 
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Name = "spcMain";
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.BackColor = System.Drawing.Color.White;
            this.spcMain.Panel1.Controls.Add(this.splTag);
            this.spcMain.Panel1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.spcMain.Panel1.ForeColor = System.Drawing.Color.Black;
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.spcListEdit);
            this.spcMain.Size = new System.Drawing.Size(932, 505);
            this.spcMain.SplitterDistance = 255;
            this.spcMain.TabIndex = 1;
            this.spcMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spcMain_SplitterMoved);
            // 
            // splTag
            // 
            this.splTag.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splTag.Location = new System.Drawing.Point(0, 0);
            this.splTag.Name = "splTag";
            this.splTag.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splTag.Panel1
            // 
            this.splTag.Panel1.Controls.Add(this.dvList);
            this.splTag.Panel1.Controls.Add(panel1);
            this.splTag.Panel1MinSize = 100;
            // 
            // splTag.Panel2
            // 
            this.splTag.Panel2.Controls.Add(this.tvTag);
            this.splTag.Panel2.Controls.Add(this.panel2);
            this.splTag.Panel2MinSize = 15;
            this.splTag.Size = new System.Drawing.Size(255, 505);
            this.splTag.SplitterDistance = 325;
            this.splTag.TabIndex = 0;
            this.splTag.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splTag_SplitterMoved);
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
            this.dvList.MultiSelect = false;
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
            this.dvList.Size = new System.Drawing.Size(255, 295);
            this.dvList.TabIndex = 0;
            this.dvList.VirtualMode = true;
            this.dvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvList_CellDoubleClick);
            this.dvList.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvList_CellEnter);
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
            tsmiEdit,
            this.tsmiOften});
            this.cmsOutline.Name = "cmsTag";
            this.cmsOutline.Size = new System.Drawing.Size(143, 48);
            // 
            // tsmiOften
            // 
            this.tsmiOften.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.heartRed;
            this.tsmiOften.Name = "tsmiOften";
            this.tsmiOften.Size = new System.Drawing.Size(142, 22);
            this.tsmiOften.Text = "设为常用大纲";
            this.tsmiOften.Click += new System.EventHandler(this.tsmiOften_Click);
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
            this.tvTag.Location = new System.Drawing.Point(0, 15);
            this.tvTag.Name = "tvTag";
            this.tvTag.SelectedImageIndex = 0;
            this.tvTag.ShowLines = false;
            this.tvTag.ShowNodeToolTips = true;
            this.tvTag.Size = new System.Drawing.Size(255, 161);
            this.tvTag.TabIndex = 0;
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
            this.cmsTag.Size = new System.Drawing.Size(143, 26);
            this.cmsTag.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTag_Opening);
            // 
            // tsmiTagDisStop
            // 
            this.tsmiTagDisStop.Name = "tsmiTagDisStop";
            this.tsmiTagDisStop.Size = new System.Drawing.Size(142, 22);
            this.tsmiTagDisStop.Text = "显示停用标签";
            this.tsmiTagDisStop.Click += new System.EventHandler(this.tsmiTagDisStop_Click);
            // 
            // imgListTree
            // 
            this.imgListTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgListTree.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListTree.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnTag);
            this.panel2.Controls.Add(label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(255, 15);
            this.panel2.TabIndex = 0;
            this.panel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseClick);
            // 
            // btnTag
            // 
            this.btnTag.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnTag.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnTag.FlatAppearance.BorderSize = 0;
            this.btnTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTag.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.Arrow_Down;
            this.btnTag.Location = new System.Drawing.Point(220, 0);
            this.btnTag.Name = "btnTag";
            this.btnTag.Size = new System.Drawing.Size(35, 15);
            this.btnTag.TabIndex = 3;
            this.btnTag.UseVisualStyleBackColor = true;
            this.btnTag.Click += new System.EventHandler(this.btnTag_Click);
            // 
            // spcListEdit
            // 
            this.spcListEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcListEdit.Location = new System.Drawing.Point(0, 0);
            this.spcListEdit.Name = "spcListEdit";
            // 
            // spcListEdit.Panel1
            // 
            this.spcListEdit.Panel1.BackColor = System.Drawing.Color.White;
            this.spcListEdit.Panel1MinSize = 200;
            // 
            // spcListEdit.Panel2
            // 
            this.spcListEdit.Panel2.BackColor = System.Drawing.Color.White;
            this.spcListEdit.Panel2MinSize = 300;
            this.spcListEdit.Size = new System.Drawing.Size(673, 505);
            this.spcListEdit.SplitterDistance = 327;
            this.spcListEdit.TabIndex = 0;
            this.spcListEdit.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spcListEdit_SplitterMoved);
            // 
            // imgListHeart
            // 
            this.imgListHeart.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgListHeart.ImageSize = new System.Drawing.Size(12, 12);
            this.imgListHeart.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = resources.GetObject("dataGridViewCellStyle2.NullValue");
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewImageColumn1.FillWeight = 3F;
            this.dataGridViewImageColumn1.HeaderText = "Column1";
            this.dataGridViewImageColumn1.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev5;
            this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn1.MinimumWidth = 3;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Width = 3;
            // 
            // FrmOutlineList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(932, 505);
            this.Controls.Add(this.spcMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmOutlineList";
            this.Text = "FrmOutlineList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOutlineList_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmOutlineList_FormClosed);
            this.Load += new System.EventHandler(this.FrmOutlineList_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).EndInit();
            this.spcMain.ResumeLayout(false);
            this.splTag.Panel1.ResumeLayout(false);
            this.splTag.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splTag)).EndInit();
            this.splTag.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).EndInit();
            this.cmsOutline.ResumeLayout(false);
            this.cmsTag.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcListEdit)).EndInit();
            this.spcListEdit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer spcMain;
        private System.Windows.Forms.SplitContainer spcListEdit;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblTagName;
        private UcListToolScript ucStatusOrder;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.SelvetixTreeView tvTag;
        private System.Windows.Forms.DataGridView dvList;
        private System.Windows.Forms.ImageList imgListHeart;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.ImageList imgListTree;
        private System.Windows.Forms.SplitContainer splTag;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnTag;
        private System.Windows.Forms.ContextMenuStrip cmsTag;
        private System.Windows.Forms.ToolStripMenuItem tsmiTagDisStop;
        private System.Windows.Forms.ContextMenuStrip cmsOutline;
        private System.Windows.Forms.ToolStripMenuItem tsmiOften;
        private System.Windows.Forms.DataGridViewImageColumn colLev;
        private DataGridViewOutlineThingColumn colThing;
        private System.Windows.Forms.DataGridViewImageColumn colOften;
        private Selvetix.dorviRo.WinPc.WinUI.Things.FrmThingEdit thingEditView;
    }
}
