/*
 * Floating panel for one event. It shows the event's start–end time, status, finish time and
 * timeout flag, plus buttons for edit, reschedule, tag, alarm, delete and five priority levels.
 * The buttons do not act themselves: each raises EventDoSelected with the current event and a
 * handle type, and the host decides what happens. While the panel is visible, a timer checks every
 * 200 ms whether the cursor has left it and raises MouseOut. Assign CurrEvent before showing the
 * panel so the labels are filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Properties;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    /// <summary>
    /// 事件浮动界面 ucEventDoPopup
    /// </summary>
    [ToolboxItem(false)]
    public sealed class ucEventDoPopup : UserControl
    {
        private IContainer components;
        private Label lblComp;
        private Label lblStatus;
        private Label lblTime;
        private Controls.ToolStripEx toolStrip1;
        private ToolStripButton tsbtnEdit;
        private ToolStripButton tsbtnDel;
        private Timer timer1;
        private ToolStripButton tsbtnDate;
        private Label lblTimeOut;
        private ToolStripButton tsbtnAlarm;
        private Button btnLev1;
        private Button btnLev2;
        private Button btnLev3;
        private Button btnlev4;
        private Button btnLev5;
        private ToolStripButton tsbtnTAg;

        /// <summary>
        /// 事件选择时事件
        /// </summary>
        public event TtEventHandler EventDoSelected;

        /// <summary>
        /// 鼠标离开时,作为窗体则点击窗体外才为至关闭
        /// </summary>
        public event EventHandler MouseOut;

        public ucEventDoPopup()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so it overrides the designer's 1000 ms with a 200 ms
            // mouse poll.
            timer1.Interval = 200;
        }        

        void ucEventDoPopup_Load(object sender, EventArgs e)
        {                            
            // Replaces the designer placeholder images; indexes 0–4 map to levels 1–5, so
            // LevelImgLs needs at least five images.
            btnLev1.Image = EventHelper.LevelImgLs.Images[0];
            btnLev2.Image = EventHelper.LevelImgLs.Images[1];
            btnLev3.Image = EventHelper.LevelImgLs.Images[2];
            btnlev4.Image = EventHelper.LevelImgLs.Images[3];
            btnLev5.Image = EventHelper.LevelImgLs.Images[4];            
        }

        private Event _currEvent;
        public Event CurrEvent
        {
            set
            {
                _currEvent = value;
                // Bind reads members of the new value, so assigning null throws.
                Bind();
            }

            get { return _currEvent; }
        }

        /// <summary>
        /// 绑定
        /// </summary>
        private void Bind()
        {                        
            //时间
            string timeStr = GStr(_currEvent.DTStart);
            // With no start time, 16 spaces stand in for it so the range keeps its shape; start
            // null and end set gives "                 至 <end>".
            lblTime.Text = (timeStr == string.Empty ? "                " : timeStr) + " 至 " + GStr(_currEvent.DTEnd);
            //状态
            lblStatus.Text = EventHelper.GetStatusStr(_currEvent.Status);
            //完成时间
            lblComp.Text = !_currEvent.DTFinish.HasValue ? "" : "结束 " + GStr(_currEvent.DTFinish);
            //是否超时
            lblTimeOut.Visible = _currEvent.IsTimeout();
            //重现按钮显示?
            tsbtnDate.Visible = _currEvent.RecuType != emEventRecuType.无;                
        }

        /// <summary>
        /// 获取字符串
        /// </summary>
        /// <param name="d">The d.</param>
        /// <returns></returns>
        private string GStr(DateTime? d)
        {
            // A missing date becomes an empty string, which Bind tests for and lblComp relies on.
            if (d.HasValue)
                return DateTimeSys.ToShortDateTimeStr(d.Value);
            else
                return "";
        }

        /// <summary>
        /// 隐藏/显示
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ucEventDoPopup_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
                timer1.Start();
            else
                timer1.Stop();
        }

        /// <summary>
        /// Exposes the poll timer so the host can stop or start it directly.
        /// </summary>
        public Timer mTimer
        {
            get { return timer1; }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Control.MousePosition is in screen coordinates, so the client rectangle is converted
            // to screen coordinates first. MouseOut then repeats on every tick until the cursor
            // returns or the panel hides.
            if (!RectangleToScreen(ClientRectangle).Contains(MousePosition))
            {
                if (MouseOut != null)                
                    MouseOut(this, EventArgs.Empty);                
            }
        }

        private void tsbtnEdit_Click(object sender, EventArgs e)
        {
            if (EventDoSelected != null)
                EventDoSelected(new TtEventHandleArgs (_currEvent, emEventHandleType.编辑));
        }

        private void tsbtnDel_Click(object sender, EventArgs e)
        {
            if (EventDoSelected != null)
                EventDoSelected(new TtEventHandleArgs(_currEvent, emEventHandleType.删除));
        }

        private void tsbtnDate_Click(object sender, EventArgs e)
        {
            if (EventDoSelected != null)
                EventDoSelected(new TtEventHandleArgs(_currEvent, emEventHandleType.复审));
        }

        private void tsbtnAlarm_Click(object sender, EventArgs e)
        {
            if (EventDoSelected != null)
                EventDoSelected(new TtEventHandleArgs(_currEvent, emEventHandleType.提醒));
        }

        private void btnLev1_Click(object sender, EventArgs e)
        {
            // Without a listener the priority is left unchanged, so the event object is never
            // edited silently.
            if (EventDoSelected == null)
                return;
            // Shared by all five level buttons; the Tag holds the level, e.g. btnlev4 has Tag "4",
            // which sets Priority 4. The event is changed in place before listeners are told.
            this._currEvent.Priority = int.Parse(((Button)sender).Tag.ToString());
            EventDoSelected(new TtEventHandleArgs(_currEvent, emEventHandleType.事件级别));
        }

        private void tsbtnTAg_Click(object sender, EventArgs e)
        {
            if (EventDoSelected != null)
                EventDoSelected(new TtEventHandleArgs(_currEvent, emEventHandleType.事件标签));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The timer is created with this container, so it is disposed here along with the
                // control.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 and label1 are locals because nothing else refers to them. label1 is a 1-pixel
        /// grey rule above the time and status labels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblTimeOut = new Label();
            this.lblComp = new Label();
            this.lblStatus = new Label();
            this.lblTime = new Label();
            this.timer1 = new Timer(this.components);
            this.btnLev5 = new Button();
            this.btnlev4 = new Button();
            this.btnLev3 = new Button();
            this.btnLev2 = new Button();
            this.btnLev1 = new Button();
            this.toolStrip1 = new Controls.ToolStripEx();
            this.tsbtnEdit = new ToolStripButton();
            this.tsbtnDate = new ToolStripButton();
            this.tsbtnTAg = new ToolStripButton();
            this.tsbtnAlarm = new ToolStripButton();
            this.tsbtnDel = new ToolStripButton();
            Panel panel1 = new Panel();
            Label label1 = new Label();
            panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(label1);
            panel1.Controls.Add(this.lblTimeOut);
            panel1.Controls.Add(this.lblComp);
            panel1.Controls.Add(this.lblStatus);
            panel1.Controls.Add(this.lblTime);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 68);
            panel1.Name = "panel1";
            panel1.Size = new Size(230, 32);
            panel1.TabIndex = 1;
            // 
            // label1
            // 
            label1.BackColor = Color.Gainsboro;
            label1.Dock = DockStyle.Top;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(230, 1);
            label1.TabIndex = 4;
            // 
            // lblTimeOut
            // 
            this.lblTimeOut.AutoSize = true;
            this.lblTimeOut.ForeColor = Color.Tomato;
            this.lblTimeOut.Location = new Point(48, 17);
            this.lblTimeOut.Name = "lblTimeOut";
            this.lblTimeOut.Size = new Size(41, 12);
            this.lblTimeOut.TabIndex = 3;
            this.lblTimeOut.Text = "已超时";
            // 
            // lblComp
            // 
            this.lblComp.AutoSize = true;
            this.lblComp.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblComp.Location = new Point(96, 17);
            this.lblComp.Name = "lblComp";
            this.lblComp.Size = new Size(29, 12);
            this.lblComp.TabIndex = 2;
            this.lblComp.Text = "结束";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblStatus.Location = new Point(6, 17);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(41, 12);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "办理中";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblTime.Location = new Point(6, 4);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new Size(215, 12);
            this.lblTime.TabIndex = 0;
            this.lblTime.Text = "2001-12-11 12:23 - 2014-11-10 14:00";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // btnLev5
            // 
            this.btnLev5.FlatAppearance.BorderColor = Color.Silver;
            this.btnLev5.FlatStyle = FlatStyle.Flat;
            this.btnLev5.Image = Resources.lev1;
            this.btnLev5.Location = new Point(193, 52);
            this.btnLev5.Name = "btnLev5";
            this.btnLev5.Size = new Size(15, 15);
            this.btnLev5.TabIndex = 7;
            this.btnLev5.Tag = "5";
            this.btnLev5.UseVisualStyleBackColor = true;
            this.btnLev5.Click += new EventHandler(this.btnLev1_Click);
            // 
            // btnlev4
            // 
            this.btnlev4.FlatAppearance.BorderColor = Color.Silver;
            this.btnlev4.FlatStyle = FlatStyle.Flat;
            this.btnlev4.Image = Resources.lev1;
            this.btnlev4.Location = new Point(147, 52);
            this.btnlev4.Name = "btnlev4";
            this.btnlev4.Size = new Size(15, 15);
            this.btnlev4.TabIndex = 6;
            this.btnlev4.Tag = "4";
            this.btnlev4.UseVisualStyleBackColor = true;
            this.btnlev4.Click += new EventHandler(this.btnLev1_Click);
            // 
            // btnLev3
            // 
            this.btnLev3.FlatAppearance.BorderColor = Color.Silver;
            this.btnLev3.FlatStyle = FlatStyle.Flat;
            this.btnLev3.Image = Resources.lev1;
            this.btnLev3.Location = new Point(103, 52);
            this.btnLev3.Name = "btnLev3";
            this.btnLev3.Size = new Size(15, 15);
            this.btnLev3.TabIndex = 5;
            this.btnLev3.Tag = "3";
            this.btnLev3.UseVisualStyleBackColor = true;
            this.btnLev3.Click += new EventHandler(this.btnLev1_Click);
            // 
            // btnLev2
            // 
            this.btnLev2.FlatAppearance.BorderColor = Color.Silver;
            this.btnLev2.FlatStyle = FlatStyle.Flat;
            this.btnLev2.Image = Resources.lev1;
            this.btnLev2.Location = new Point(59, 52);
            this.btnLev2.Name = "btnLev2";
            this.btnLev2.Size = new Size(15, 15);
            this.btnLev2.TabIndex = 4;
            this.btnLev2.Tag = "2";
            this.btnLev2.UseVisualStyleBackColor = true;
            this.btnLev2.Click += new EventHandler(this.btnLev1_Click);
            // 
            // btnLev1
            // 
            this.btnLev1.FlatAppearance.BorderColor = Color.Silver;
            this.btnLev1.FlatStyle = FlatStyle.Flat;
            this.btnLev1.Image = Resources.lev1;
            this.btnLev1.Location = new Point(15, 52);
            this.btnLev1.Name = "btnLev1";
            this.btnLev1.Size = new Size(15, 15);
            this.btnLev1.TabIndex = 3;
            this.btnLev1.Tag = "1";
            this.btnLev1.UseVisualStyleBackColor = true;
            this.btnLev1.Click += new EventHandler(this.btnLev1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.BackColor = Color.White;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.ClickThrough = true;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.tsbtnEdit,
                this.tsbtnDate,
                this.tsbtnTAg,
                this.tsbtnAlarm,
                this.tsbtnDel});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(230, 51);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.TabStop = true;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbtnEdit
            // 
            this.tsbtnEdit.ForeColor = Color.DimGray;
            this.tsbtnEdit.Image = Resources.edit32;
            this.tsbtnEdit.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbtnEdit.ImageTransparentColor = Color.Magenta;
            this.tsbtnEdit.Name = "tsbtnEdit";
            this.tsbtnEdit.Padding = new Padding(5, 0, 5, 0);
            this.tsbtnEdit.Size = new Size(46, 48);
            this.tsbtnEdit.Text = "编辑";
            this.tsbtnEdit.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbtnEdit.ToolTipText = "编辑";
            this.tsbtnEdit.Click += new EventHandler(this.tsbtnEdit_Click);
            // 
            // tsbtnDate
            // 
            this.tsbtnDate.ForeColor = Color.DimGray;
            this.tsbtnDate.Image = Resources.kontact_date32;
            this.tsbtnDate.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbtnDate.ImageTransparentColor = Color.Magenta;
            this.tsbtnDate.Name = "tsbtnDate";
            this.tsbtnDate.Padding = new Padding(5, 0, 4, 0);
            this.tsbtnDate.Size = new Size(45, 48);
            this.tsbtnDate.Text = "时间";
            this.tsbtnDate.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbtnDate.ToolTipText = "重新设置时间";
            this.tsbtnDate.Click += new EventHandler(this.tsbtnDate_Click);
            // 
            // tsbtnTAg
            // 
            this.tsbtnTAg.Image = Resources.tag;
            this.tsbtnTAg.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbtnTAg.ImageTransparentColor = Color.Magenta;
            this.tsbtnTAg.Name = "tsbtnTAg";
            this.tsbtnTAg.Padding = new Padding(5, 0, 5, 0);
            this.tsbtnTAg.Size = new Size(46, 48);
            this.tsbtnTAg.Text = "标签";
            this.tsbtnTAg.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbtnTAg.ToolTipText = "设置标签";
            this.tsbtnTAg.Click += new EventHandler(this.tsbtnTAg_Click);
            // 
            // tsbtnAlarm
            // 
            this.tsbtnAlarm.ForeColor = Color.DimGray;
            this.tsbtnAlarm.Image = Resources.stock_alarm32;
            this.tsbtnAlarm.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbtnAlarm.ImageTransparentColor = Color.Magenta;
            this.tsbtnAlarm.Name = "tsbtnAlarm";
            this.tsbtnAlarm.Padding = new Padding(5, 0, 5, 0);
            this.tsbtnAlarm.Size = new Size(46, 48);
            this.tsbtnAlarm.Text = "提醒";
            this.tsbtnAlarm.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbtnAlarm.ToolTipText = "设置提醒";
            this.tsbtnAlarm.Click += new EventHandler(this.tsbtnAlarm_Click);
            // 
            // tsbtnDel
            // 
            this.tsbtnDel.ForeColor = Color.DimGray;
            this.tsbtnDel.Image = Resources.trash_full32;
            this.tsbtnDel.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbtnDel.ImageTransparentColor = Color.Magenta;
            this.tsbtnDel.Name = "tsbtnDel";
            this.tsbtnDel.Padding = new Padding(5, 0, 5, 0);
            this.tsbtnDel.Size = new Size(46, 48);
            this.tsbtnDel.Text = "删除";
            this.tsbtnDel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbtnDel.ToolTipText = "放入回收站";
            this.tsbtnDel.Click += new EventHandler(this.tsbtnDel_Click);
            // 
            // ucEventDoPopup
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.btnLev5);
            this.Controls.Add(this.btnlev4);
            this.Controls.Add(this.btnLev3);
            this.Controls.Add(this.btnLev2);
            this.Controls.Add(this.btnLev1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(panel1);
            this.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Name = "ucEventDoPopup";
            this.Size = new Size(230, 100);
            this.Load += new EventHandler(this.ucEventDoPopup_Load);
            this.VisibleChanged += new EventHandler(this.ucEventDoPopup_VisibleChanged);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
