namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    partial class FrmReview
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
            System.Windows.Forms.Panel panLeft = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel panLeftTop = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel panRightTop = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.ColumnHeader chTitle = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader chStatus = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader chStart = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader chEnd = new System.Windows.Forms.ColumnHeader();
            this.tvReview = new System.Windows.Forms.TreeView();
            this.chkSingle = new System.Windows.Forms.CheckBox();
            this.cbxOP = new System.Windows.Forms.ComboBox();
            this.cbxTimeField = new System.Windows.Forms.ComboBox();
            this.cbxOrder = new System.Windows.Forms.ComboBox();
            this.chkDesc = new System.Windows.Forms.CheckBox();
            this.lblCount = new System.Windows.Forms.Label();
            this.lvThings = new System.Windows.Forms.ListView();
            panLeft.SuspendLayout();
            panLeftTop.SuspendLayout();
            panRightTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panLeft
            // 
            panLeft.Controls.Add(this.tvReview);
            panLeft.Controls.Add(panLeftTop);
            panLeft.Dock = System.Windows.Forms.DockStyle.Left;
            panLeft.Location = new System.Drawing.Point(0, 0);
            panLeft.Name = "panLeft";
            panLeft.Padding = new System.Windows.Forms.Padding(4);
            panLeft.Size = new System.Drawing.Size(230, 466);
            panLeft.TabIndex = 0;
            // 
            // tvReview
            // 
            this.tvReview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvReview.HideSelection = false;
            this.tvReview.Location = new System.Drawing.Point(4, 70);
            this.tvReview.Name = "tvReview";
            this.tvReview.Size = new System.Drawing.Size(222, 392);
            this.tvReview.TabIndex = 1;
            this.tvReview.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvReview_AfterCheck);
            this.tvReview.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvReview_AfterSelect);
            this.tvReview.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvReview_AfterExpandCollapse);
            this.tvReview.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvReview_AfterExpandCollapse);
            // 
            // panLeftTop
            // 
            panLeftTop.Controls.Add(this.chkSingle);
            panLeftTop.Controls.Add(this.cbxOP);
            panLeftTop.Controls.Add(label1);
            panLeftTop.Controls.Add(this.cbxTimeField);
            panLeftTop.Dock = System.Windows.Forms.DockStyle.Top;
            panLeftTop.Location = new System.Drawing.Point(4, 4);
            panLeftTop.Name = "panLeftTop";
            panLeftTop.Size = new System.Drawing.Size(222, 66);
            panLeftTop.TabIndex = 0;
            // 
            // chkSingle
            // 
            this.chkSingle.AutoSize = true;
            this.chkSingle.Location = new System.Drawing.Point(2, 6);
            this.chkSingle.Name = "chkSingle";
            this.chkSingle.Size = new System.Drawing.Size(51, 21);
            this.chkSingle.TabIndex = 0;
            this.chkSingle.Text = "单选";
            this.chkSingle.UseVisualStyleBackColor = true;
            this.chkSingle.CheckedChanged += new System.EventHandler(this.chkSingle_CheckedChanged);
            // 
            // cbxOP
            // 
            this.cbxOP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOP.Items.AddRange(new object[] {
            "且（同时满足）",
            "或（满足其一）"});
            this.cbxOP.Location = new System.Drawing.Point(70, 4);
            this.cbxOP.Name = "cbxOP";
            this.cbxOP.Size = new System.Drawing.Size(150, 25);
            this.cbxOP.TabIndex = 1;
            this.cbxOP.SelectedIndexChanged += new System.EventHandler(this.cbxOP_SelectedIndexChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(0, 39);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(68, 17);
            label1.TabIndex = 2;
            label1.Text = "时间字段：";
            // 
            // cbxTimeField
            // 
            this.cbxTimeField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTimeField.Location = new System.Drawing.Point(70, 36);
            this.cbxTimeField.Name = "cbxTimeField";
            this.cbxTimeField.Size = new System.Drawing.Size(150, 25);
            this.cbxTimeField.TabIndex = 3;
            this.cbxTimeField.SelectedIndexChanged += new System.EventHandler(this.cbxTimeField_SelectedIndexChanged);
            // 
            // panRightTop
            // 
            panRightTop.Controls.Add(label2);
            panRightTop.Controls.Add(this.cbxOrder);
            panRightTop.Controls.Add(this.chkDesc);
            panRightTop.Controls.Add(this.lblCount);
            panRightTop.Dock = System.Windows.Forms.DockStyle.Top;
            panRightTop.Location = new System.Drawing.Point(230, 0);
            panRightTop.Name = "panRightTop";
            panRightTop.Size = new System.Drawing.Size(672, 36);
            panRightTop.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 10);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(44, 17);
            label2.TabIndex = 0;
            label2.Text = "排序：";
            // 
            // cbxOrder
            // 
            this.cbxOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOrder.Items.AddRange(new object[] {
            "开始时间",
            "截止时间",
            "完成时间",
            "重要级别",
            "标题",
            "创建时间",
            "编辑时间"});
            this.cbxOrder.Location = new System.Drawing.Point(52, 6);
            this.cbxOrder.Name = "cbxOrder";
            this.cbxOrder.Size = new System.Drawing.Size(110, 25);
            this.cbxOrder.TabIndex = 1;
            this.cbxOrder.SelectedIndexChanged += new System.EventHandler(this.Order_Changed);
            // 
            // chkDesc
            // 
            this.chkDesc.AutoSize = true;
            this.chkDesc.Location = new System.Drawing.Point(172, 8);
            this.chkDesc.Name = "chkDesc";
            this.chkDesc.Size = new System.Drawing.Size(51, 21);
            this.chkDesc.TabIndex = 2;
            this.chkDesc.Text = "降序";
            this.chkDesc.UseVisualStyleBackColor = true;
            this.chkDesc.CheckedChanged += new System.EventHandler(this.Order_Changed);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(240, 10);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 17);
            this.lblCount.TabIndex = 3;
            // 
            // chTitle
            // 
            chTitle.Text = "标题";
            chTitle.Width = 360;
            // 
            // chStatus
            // 
            chStatus.Text = "状态";
            chStatus.Width = 50;
            // 
            // chStart
            // 
            chStart.Text = "开始";
            chStart.Width = 100;
            // 
            // chEnd
            // 
            chEnd.Text = "结束/完成";
            chEnd.Width = 100;
            // 
            // lvThings
            // 
            this.lvThings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            chTitle,
            chStatus,
            chStart,
            chEnd});
            this.lvThings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvThings.FullRowSelect = true;
            this.lvThings.HideSelection = false;
            this.lvThings.Location = new System.Drawing.Point(230, 36);
            this.lvThings.MultiSelect = false;
            this.lvThings.Name = "lvThings";
            this.lvThings.Size = new System.Drawing.Size(672, 430);
            this.lvThings.TabIndex = 2;
            this.lvThings.UseCompatibleStateImageBehavior = false;
            this.lvThings.View = System.Windows.Forms.View.Details;
            this.lvThings.DoubleClick += new System.EventHandler(this.lvThings_DoubleClick);
            // 
            // FrmReview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(902, 466);
            this.Controls.Add(this.lvThings);
            this.Controls.Add(panRightTop);
            this.Controls.Add(panLeft);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmReview";
            this.Text = "回顾";
            this.Load += new System.EventHandler(this.FrmReview_Load);
            panLeft.ResumeLayout(false);
            panLeftTop.ResumeLayout(false);
            panLeftTop.PerformLayout();
            panRightTop.ResumeLayout(false);
            panRightTop.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TreeView tvReview;
        private System.Windows.Forms.CheckBox chkSingle;
        private System.Windows.Forms.ComboBox cbxOP;
        private System.Windows.Forms.ComboBox cbxTimeField;
        private System.Windows.Forms.ComboBox cbxOrder;
        private System.Windows.Forms.CheckBox chkDesc;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.ListView lvThings;
    }
}
