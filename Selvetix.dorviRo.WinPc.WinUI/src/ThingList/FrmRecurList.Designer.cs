using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    partial class FrmRecurList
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRecurList));
            this.dvList = new DataGridViewMy();
            this.colImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colItem = new DataGridViewListColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOpenEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetTime = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancel = new System.Windows.Forms.Button();
            System.Windows.Forms.ToolStripMenuItem tsmiDel = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).BeginInit();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsmiDel
            // 
            tsmiDel.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.Recycle_Bin_16px;
            tsmiDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiDel.Name = "tsmiDel";
            tsmiDel.Size = new System.Drawing.Size(152, 22);
            tsmiDel.Text = "放入回收站";
            tsmiDel.Click += new System.EventHandler(this.tsmiDel_Click);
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
            this.dvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dvList.ColumnHeadersVisible = false;
            this.dvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colImage,
            this.colItem,
            this.colStatus});
            this.dvList.ContextMenuStrip = this.cmsMain;
            this.dvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvList.GridColor = System.Drawing.Color.WhiteSmoke;
            this.dvList.IsMouseRightSelectEnable = false;
            this.dvList.Location = new System.Drawing.Point(0, 0);
            this.dvList.Name = "dvList";
            this.dvList.ReadOnly = true;
            this.dvList.RowHeadersVisible = false;
            this.dvList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.AliceBlue;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dvList.RowTemplate.Height = 45;
            this.dvList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dvList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dvList.Size = new System.Drawing.Size(302, 415);
            this.dvList.TabIndex = 3;
            this.dvList.VirtualMode = true;
            this.dvList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellClick);
            this.dvList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_CellMouseDown);
            this.dvList.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dvList_CellValueNeeded);
            this.dvList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dvList_KeyDown);
            // 
            // colImage
            // 
            this.colImage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle1.NullValue")));
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.colImage.DefaultCellStyle = dataGridViewCellStyle1;
            this.colImage.HeaderText = "colImg";
            this.colImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colImage.MinimumWidth = 40;
            this.colImage.Name = "colImage";
            this.colImage.ReadOnly = true;
            this.colImage.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colImage.Width = 40;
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
            // cmsMain
            // 
            this.cmsMain.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenEdit,
            this.tsmiSetTime,
            tsmiDel});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(153, 92);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // tsmiOpenEdit
            // 
            this.tsmiOpenEdit.Name = "tsmiOpenEdit";
            this.tsmiOpenEdit.Size = new System.Drawing.Size(152, 22);
            this.tsmiOpenEdit.Text = "打开窗口编辑";
            this.tsmiOpenEdit.Click += new System.EventHandler(this.tsmiOpenEdit_Click);
            // 
            // tsmiSetTime
            // 
            this.tsmiSetTime.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.cale;
            this.tsmiSetTime.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiSetTime.Name = "tsmiSetTime";
            this.tsmiSetTime.Size = new System.Drawing.Size(152, 22);
            this.tsmiSetTime.Text = "设置起止时间";
            this.tsmiSetTime.Click += new System.EventHandler(this.tsmSetTime_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(191, 380);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmRecurList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(302, 415);
            this.Controls.Add(this.dvList);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRecurList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRecurList_FormClosing);
            this.Load += new System.EventHandler(this.FrmRecurList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).EndInit();
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DataGridViewMy dvList;
        private ContextMenuStrip cmsMain;
        private ToolStripMenuItem tsmiOpenEdit;
        private ToolStripMenuItem tsmiSetTime;
        private Button btnCancel;
        private DataGridViewImageColumn colImage;
        private DataGridViewListColumn colItem;
        private DataGridViewCheckBoxColumn colStatus;
    }
}
