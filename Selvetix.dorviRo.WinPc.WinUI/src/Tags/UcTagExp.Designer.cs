using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    sealed partial class UcTagExp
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lnkTest = new System.Windows.Forms.LinkLabel();
            this.panItem = new System.Windows.Forms.Panel();
            this.panItems = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkAddItem = new System.Windows.Forms.LinkLabel();
            this.txtExp = new System.Windows.Forms.TextBox();

            System.Windows.Forms.LinkLabel lnkClearExp;
            System.Windows.Forms.LinkLabel lnkBuildItem;
            System.Windows.Forms.LinkLabel lnkHelp;
            lnkClearExp = new System.Windows.Forms.LinkLabel();
            lnkBuildItem = new System.Windows.Forms.LinkLabel();
            lnkHelp = new System.Windows.Forms.LinkLabel();
            this.panItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkClearExp
            // 
            lnkClearExp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lnkClearExp.AutoSize = true;
            lnkClearExp.Location = new System.Drawing.Point(62, 265);
            lnkClearExp.Name = "lnkClearExp";
            lnkClearExp.Size = new System.Drawing.Size(55, 15);
            lnkClearExp.TabIndex = 21;
            lnkClearExp.TabStop = true;
            lnkClearExp.Text = "清除公式";
            lnkClearExp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClearExp_LinkClicked);
            // 
            // lnkBuildItem
            // 
            lnkBuildItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lnkBuildItem.AutoSize = true;
            lnkBuildItem.Location = new System.Drawing.Point(3, 265);
            lnkBuildItem.Name = "lnkBuildItem";
            lnkBuildItem.Size = new System.Drawing.Size(55, 15);
            lnkBuildItem.TabIndex = 19;
            lnkBuildItem.TabStop = true;
            lnkBuildItem.Text = "生成公式";
            lnkBuildItem.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBuildItem_LinkClicked);
            // 
            // lnkHelp
            // 
            lnkHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lnkHelp.AutoSize = true;
            lnkHelp.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            lnkHelp.Location = new System.Drawing.Point(465, 6);
            lnkHelp.Name = "lnkHelp";
            lnkHelp.Size = new System.Drawing.Size(55, 15);
            lnkHelp.TabIndex = 14;
            lnkHelp.TabStop = true;
            lnkHelp.Text = "帮助说明";
            lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // lnkTest
            // 
            this.lnkTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.lnkTest.AutoSize = true;
            this.lnkTest.Location = new System.Drawing.Point(465, 264);
            this.lnkTest.Name = "lnkTest";
            this.lnkTest.Size = new System.Drawing.Size(55, 15);
            this.lnkTest.TabIndex = 18;
            this.lnkTest.TabStop = true;
            this.lnkTest.Text = "测试公式";
            this.lnkTest.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTest_LinkClicked);
            // 
            // panItem
            // 
            this.panItem.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panItem.Controls.Add(lnkClearExp);
            this.panItem.Controls.Add(lnkBuildItem);
            this.panItem.Controls.Add(this.panItems);
            this.panItem.Controls.Add(lnkHelp);
            this.panItem.Controls.Add(this.lnkTest);
            this.panItem.Controls.Add(this.lnkAddItem);
            this.panItem.Controls.Add(this.txtExp);
            this.panItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panItem.Location = new System.Drawing.Point(0, 0);
            this.panItem.Name = "panItem";
            this.panItem.Size = new System.Drawing.Size(530, 288);
            this.panItem.TabIndex = 20;
            // 
            // panItems
            // 
            this.panItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panItems.AutoScroll = true;
            this.panItems.BackColor = System.Drawing.Color.White;
            this.panItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panItems.Location = new System.Drawing.Point(0, 26);
            this.panItems.Name = "panItems";
            this.panItems.Size = new System.Drawing.Size(530, 158);
            this.panItems.TabIndex = 15;
            this.panItems.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.panItems_ControlRemoved);
            // 
            // lnkAddItem
            // 
            this.lnkAddItem.AutoSize = true;
            this.lnkAddItem.Location = new System.Drawing.Point(3, 5);
            this.lnkAddItem.Name = "lnkAddItem";
            this.lnkAddItem.Size = new System.Drawing.Size(55, 15);
            this.lnkAddItem.TabIndex = 16;
            this.lnkAddItem.TabStop = true;
            this.lnkAddItem.Text = "添加条件";
            this.lnkAddItem.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddItem_LinkClicked);

            // 
            // txtExp
            // 
            this.txtExp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExp.BackColor = System.Drawing.Color.White;
            this.txtExp.Location = new System.Drawing.Point(0, 192);
            this.txtExp.Multiline = true;
            this.txtExp.Name = "txtExp";
            this.txtExp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtExp.Size = new System.Drawing.Size(530, 67);
            this.txtExp.TabIndex = 17;
            // 
            // UcTagExp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panItem);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.Name = "UcTagExp";
            this.Size = new System.Drawing.Size(530, 288);
            this.panItem.ResumeLayout(false);
            this.panItem.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panItem;
        private System.Windows.Forms.FlowLayoutPanel panItems;
        private System.Windows.Forms.LinkLabel lnkAddItem;
        private System.Windows.Forms.TextBox txtExp;
        private System.Windows.Forms.LinkLabel lnkTest;
    }
}
