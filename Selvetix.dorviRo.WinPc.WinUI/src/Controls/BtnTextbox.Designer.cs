namespace Selvetix.dorviRo.WinPc.WinUI.Controls {
    partial class BtnTextbox {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panMain = new System.Windows.Forms.Panel();
            this.txtMain = new Selvetix.dorviRo.WinPc.WinUI.Controls.PromptedTextBox();
            this.btnMain = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.txtMain);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(1, 1);
            this.panMain.Margin = new System.Windows.Forms.Padding(4);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(4);
            this.panMain.Size = new System.Drawing.Size(484, 36);
            this.panMain.TabIndex = 0;
            // 
            // txtMain
            // 
            this.txtMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMain.FocusSelect = true;
            this.txtMain.Location = new System.Drawing.Point(4, 4);
            this.txtMain.Margin = new System.Windows.Forms.Padding(0);
            this.txtMain.Name = "txtMain";
            this.txtMain.PromptFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtMain.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtMain.PromptText = "";
            this.txtMain.Size = new System.Drawing.Size(476, 20);
            this.txtMain.TabIndex = 0;
            this.txtMain.Enter += new System.EventHandler(this.txtMain_Enter);
            this.txtMain.Leave += new System.EventHandler(this.txtMain_Leave);
            // 
            // btnMain
            // 
            this.btnMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnMain.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMain.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnMain.FlatAppearance.BorderSize = 0;
            this.btnMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMain.Location = new System.Drawing.Point(485, 1);
            this.btnMain.Margin = new System.Windows.Forms.Padding(4);
            this.btnMain.Name = "btnMain";
            this.btnMain.Size = new System.Drawing.Size(26, 36);
            this.btnMain.TabIndex = 1;
            this.btnMain.TabStop = false;
            this.btnMain.Text = "A";
            this.btnMain.Click += new System.EventHandler(this.picBtn_Click);
            this.btnMain.MouseLeave += new System.EventHandler(this.picBtn_MouseLeave);
            this.btnMain.MouseHover += new System.EventHandler(this.picBtn_MouseHover);
            // 
            // BtnTextbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.btnMain);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "BtnTextbox";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(512, 38);
            this.Load += new System.EventHandler(this.BtnTextbox_Load);
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 带有提示的文本框
        /// </summary>
        public PromptedTextBox txtMain;
        private System.Windows.Forms.Button btnMain;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.Panel panMain;
    }
}
