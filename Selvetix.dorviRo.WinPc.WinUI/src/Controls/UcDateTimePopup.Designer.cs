using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    public sealed partial class UcDateTimePopup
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.calMain = new MonthCalendar();
            this.panBottom = new FlowLayoutPanel();
            this.dtpTime = new DateTimePicker();
            this.btnToday = new Button();
            this.btnDel = new Button();
            this.btnOk = new Button();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // calMain
            // 
            this.calMain.Location = new Point(0, 0);
            this.calMain.MaxSelectionCount = 1;
            this.calMain.Name = "calMain";
            this.calMain.ShowTodayCircle = true;
            this.calMain.TabIndex = 0;
            this.calMain.DateChanged += new DateRangeEventHandler(this.calMain_DateChanged);
            this.calMain.DateSelected += new DateRangeEventHandler(this.calMain_DateSelected);
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.dtpTime);
            this.panBottom.Controls.Add(this.btnToday);
            this.panBottom.Controls.Add(this.btnDel);
            this.panBottom.Controls.Add(this.btnOk);
            this.panBottom.Dock = DockStyle.Bottom;
            this.panBottom.Name = "panBottom";
            this.panBottom.Padding = new Padding(2);
            this.panBottom.Size = new Size(230, 32);
            this.panBottom.TabIndex = 1;
            this.panBottom.WrapContents = false;
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "HH:mm";
            this.dtpTime.Format = DateTimePickerFormat.Custom;
            this.dtpTime.Margin = new Padding(2);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new Size(62, 23);
            this.dtpTime.TabIndex = 0;
            this.dtpTime.ValueChanged += new System.EventHandler(this.dtpTime_ValueChanged);
            // 
            // btnToday
            // 
            this.btnToday.FlatStyle = FlatStyle.Flat;
            this.btnToday.FlatAppearance.BorderSize = 0;
            this.btnToday.Margin = new Padding(2);
            this.btnToday.Name = "btnToday";
            this.btnToday.Size = new Size(48, 24);
            this.btnToday.TabIndex = 1;
            this.btnToday.Text = "今天";
            this.btnToday.Click += new System.EventHandler(this.btnToday_Click);
            // 
            // btnDel
            // 
            this.btnDel.FlatStyle = FlatStyle.Flat;
            this.btnDel.FlatAppearance.BorderSize = 0;
            this.btnDel.Margin = new Padding(2);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(48, 24);
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "清除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.Margin = new Padding(2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(48, 24);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // UcDateTimePopup
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.calMain);
            this.Font = new Font("Microsoft YaHei UI", 9F);
            this.Name = "UcDateTimePopup";
            this.Size = new Size(230, 200);
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MonthCalendar calMain;
        private FlowLayoutPanel panBottom;
        private DateTimePicker dtpTime;
        private Button btnToday;
        private Button btnDel;
        private Button btnOk;
    }
}
