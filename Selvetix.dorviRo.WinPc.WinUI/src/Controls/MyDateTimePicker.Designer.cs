using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    /// <summary>
    /// 自定义日期选择控件
    /// </summary>
    public sealed partial class MyDateTimePicker //Designer 申明控件
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">true 如果应释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer 生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSelect = new Button();
            this.txtDate = new TextDateTime();
            this.SuspendLayout();
            // 
            // btnSelect
            // 
            this.btnSelect.Dock = DockStyle.Right;
            this.btnSelect.FlatAppearance.BorderColor = Color.White;
            this.btnSelect.FlatAppearance.BorderSize = 0;
            this.btnSelect.FlatStyle = FlatStyle.Flat;
            this.btnSelect.Image = Properties.Resources.cale;
            this.btnSelect.Location = new Point(135, 1);
            this.btnSelect.Margin = new Padding(4, 4, 4, 4);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Padding = new Padding(0, 0, 0, 4);
            this.btnSelect.Size = new Size(20, 26);
            this.btnSelect.TabIndex = 0;
            this.btnSelect.TabStop = false;
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // txtDate
            // 
            this.txtDate.AllowNull = true;
            this.txtDate.BorderStyle = BorderStyle.None;
            this.txtDate.Cursor = Cursors.Default;
            this.txtDate.DefaultHour = 9;
            this.txtDate.Dock = DockStyle.Fill;
            this.txtDate.Location = new Point(1, 1);
            this.txtDate.Margin = new Padding(4, 4, 4, 4);
            this.txtDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.txtDate.MinDate = new System.DateTime(0);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new Size(134, 20);
            this.txtDate.TabIndex = 1;
            this.txtDate.Value = null;
            this.txtDate.Enter += new System.EventHandler(this.txtDate_Enter);
            this.txtDate.Leave += new System.EventHandler(this.txtDate_Leave);
            // 
            // MyDateTimePicker
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.btnSelect);
            this.Font = new Font("Microsoft YaHei UI", 9F);
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "MyDateTimePicker";
            this.Padding = new Padding(1);
            this.Size = new Size(156, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion//Designer 生成的代码

        #region  申明控件

        //Windows消息
        private static int WM_NCPAINT = 0x0085;
        private static int WM_ERASEBKGND = 0x0014;
        private static int WM_PAINT = 0x0F;

        public event System.EventHandler ValueChanged;

        private Color _borderColor = Color.Transparent;
        private Color _borderColorHover = Color.FromArgb(164, 200, 239);

        private Button btnSelect;
        public TextDateTime txtDate;


        #endregion
    }
}
