/*
 * Shows a single shared reminder popup that lists due alarms in a grid. Each row holds the Thing
 * object and the alarm id in hidden columns, then a priority image, a check box, a clickable title
 * and a start time. AddArarms refills the grid; when the window is hidden it also docks it at the
 * bottom-right, shows it without focus and plays a sound unless muted. Clicking a title or
 * pressing 知道了 stamps the current time through AlarmSys for the affected rows and removes them,
 * and the form hides once the grid is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Selvetix.dorviRo.WinPc.WinUI.Properties;

namespace Selvetix.dorviRo.WinPc.WinUI.Alarms
{
    /// <summary>
    /// 事务提醒窗口
    /// </summary>
    public sealed class FrmAlarm : Form
    {
        /// <summary>
        /// This is the only instance, and callers reach it through SingFrmAlarm; FormClosing turns
        /// user closes into Hide so it stays usable.
        /// </summary>
        private static readonly FrmAlarm _formAlarm = new FrmAlarm();

        private FrmAlarm()
        {
            InitializeComponent();
            Text = ProductName + " 提醒 (Esc 关闭)";
            // Setting Checked raises chkNoVoical_CheckedChanged, which writes the same value back
            // to ConfigCenter.
            chkNoVoical.Checked = new ConfigCenter().IsAlarmNoVoice;
        }

        /// <summary>
        /// 窗口实例
        /// </summary>
        public static FrmAlarm SingFrmAlarm
        {
            get { return _formAlarm; }
        }

        /// <summary>
        /// 添加提醒
        /// </summary>
        public void AddArarms(IList<Alarm> ls)
        {
            // Each call replaces the list. Unticking chkAll runs its handler over the now-empty
            // grid, so nothing else changes, and empty input leaves an already visible window
            // open.
            dvUser.Rows.Clear();
            chkAll.Checked = false;
            if (ls == null || ls.Count < 1)
            {
                return;
            }

            ThingSys sys = new ThingSys();
            foreach (Alarm alarm in ls)
            {
                Thing th = ThingSys.GetBase(alarm.ThingId, alarm.ThingRId);
                // Cell order must match the designer columns 0 to 5. Priority is 1-based, so
                // priority 1 takes image index 0.
                int index = dvUser.Rows.Add(th, alarm.AlarmId, ThingHelper.LevelImgLs.Images[th.Priority - 1], false, th.Title, ThingHelper.GetDateStr(th.DTStart, true));
                // Overdue items get their start-time cell, column 5, drawn in tomato.
                if (th.IsTimeout()) dvUser.SetDvCellFontTomato(index, 5, Color.Tomato);
            }

            // Refills while the window is visible are silent and keep its position.
            if (Visible == false)
            {
                chkNoVoical.Checked = new ConfigCenter().IsAlarmNoVoice;
                Rectangle rect = Screen.GetWorkingArea(this);
                // A working area ending at (1920, 1040) and a 530x190 window place it at (1390,
                // 850).
                Location = new Point(rect.Right - Width, rect.Bottom - Height);
                Show();
                // The mute setting is re-read from config just above so a change made elsewhere is
                // honoured.
                if (chkNoVoical.Checked) return;
                try
                {
                    SoundPlayer sp = new SoundPlayer(Application.StartupPath + "/wav/" + ConfigCenter.AlarmWavFile);
                    // Loads here, so a missing file throws into this catch and not on Mono's play thread.
                    sp.Load();
                    // Any exception while loading or playing the sound is swallowed, so the
                    // reminder still shows.
                    sp.Play();
                }
                catch
                {
                }
            }
        }

        private void dvUser_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the title link column reacts, and header clicks with RowIndex -1 are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != 4) return;
            new FrmEdit((Thing)dvUser.Rows[e.RowIndex].Cells[0].Value, emThingDoRange.One).Show();

            // Cell 1 holds the alarm id; stamping it records that this alarm was handled now.
            new AlarmSys().SetLastAlarmTime(dvUser.Rows[e.RowIndex].Cells[1].Value.ToString(), DateTime.Now);
            dvUser.Rows.RemoveAt(e.RowIndex);
            if (dvUser.Rows.Count < 1)
            {
                Hide();
                return;
            }
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in dvUser.Rows) dr.Cells[3].Value = chkAll.Checked;
        }

        private void btnKonw_Click(object sender, EventArgs e)
        {
            AlarmSys sys = new AlarmSys();
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow dr in dvUser.Rows)
            {
                // Rows are added with false in column 3, so the cast has a bool to read.
                if (((bool)dr.Cells[3].Value))
                {
                    sys.SetLastAlarmTime(dr.Cells[1].Value.ToString(), DateTime.Now);
                    rows.Add(dr);
                }
            }

            // Removal happens after the loop because removing rows while enumerating dvUser.Rows
            // would change the collection mid-loop.
            foreach (DataGridViewRow dr in rows) dvUser.Rows.Remove(dr);

            if (dvUser.Rows.Count < 1)
            {
                Hide();
                return;
            }
        }

        private void btnKnowAll_Click(object sender, EventArgs e)
        {
            AlarmSys sys = new AlarmSys();

            foreach (DataGridViewRow dr in dvUser.Rows)
            {
                sys.SetLastAlarmTime(dr.Cells[1].Value.ToString(), DateTime.Now);
            }
            // Rows stay in the grid while hidden, and the next AddArarms clears them.
            Hide();

        }

        private void chkNoVoical_CheckedChanged(object sender, EventArgs e)
        {
            new ConfigCenter().IsAlarmNoVoice = chkNoVoical.Checked;
        }

        private void FrmAlarm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shutdown and Application.Exit close normally; every other close is cancelled and
            // just hides.
            if (e.CloseReason == CloseReason.WindowsShutDown || e.CloseReason == CloseReason.ApplicationExitCall) return;
            e.Cancel = true;
            Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        protected override bool ShowWithoutActivation
        {
            // The popup appears without taking focus from the window being used.
            get { return true; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cpar = base.CreateParams;
                // WS_EX_TOPMOST keeps the popup above other windows.
                cpar.ExStyle |= 0x00000008;
                return cpar;
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.btnKonw = new System.Windows.Forms.Button();
            this.chkNoVoical = new System.Windows.Forms.CheckBox();
            this.btnKnowAll = new System.Windows.Forms.Button();
            this.dvUser = new Selvetix.dorviRo.WinPc.WinUI.Controls.DataGridViewMy();
            this.colEvent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLev = new System.Windows.Forms.DataGridViewImageColumn();
            this.colChk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colTitle = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dvUser)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(430, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "关 闭";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(7, 137);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(50, 19);
            this.chkAll.TabIndex = 6;
            this.chkAll.Text = "全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // btnKonw
            // 
            this.btnKonw.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnKonw.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnKonw.FlatAppearance.BorderSize = 0;
            this.btnKonw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKonw.Location = new System.Drawing.Point(63, 135);
            this.btnKonw.Name = "btnKonw";
            this.btnKonw.Size = new System.Drawing.Size(55, 23);
            this.btnKonw.TabIndex = 7;
            this.btnKonw.TabStop = false;
            this.btnKonw.Text = "知道了";
            this.btnKonw.UseVisualStyleBackColor = true;
            this.btnKonw.Click += new System.EventHandler(this.btnKonw_Click);
            // 
            // chkNoVoical
            // 
            this.chkNoVoical.AutoSize = true;
            this.chkNoVoical.Location = new System.Drawing.Point(376, 138);
            this.chkNoVoical.Name = "chkNoVoical";
            this.chkNoVoical.Size = new System.Drawing.Size(50, 19);
            this.chkNoVoical.TabIndex = 8;
            this.chkNoVoical.Text = "静音";
            this.chkNoVoical.UseVisualStyleBackColor = true;
            this.chkNoVoical.CheckedChanged += new System.EventHandler(this.chkNoVoical_CheckedChanged);
            // 
            // btnKnowAll
            // 
            this.btnKnowAll.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnKnowAll.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnKnowAll.FlatAppearance.BorderSize = 0;
            this.btnKnowAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKnowAll.Location = new System.Drawing.Point(128, 135);
            this.btnKnowAll.Name = "btnKnowAll";
            this.btnKnowAll.Size = new System.Drawing.Size(85, 23);
            this.btnKnowAll.TabIndex = 9;
            this.btnKnowAll.TabStop = false;
            this.btnKnowAll.Text = "全都知道了";
            this.btnKnowAll.UseVisualStyleBackColor = true;
            this.btnKnowAll.Click += new System.EventHandler(this.btnKnowAll_Click);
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
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.dvUser.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dvUser.ColumnHeadersHeight = 20;
            this.dvUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dvUser.ColumnHeadersVisible = false;
            this.dvUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEvent,
            this.colAlarmId,
            this.colLev,
            this.colChk,
            this.colTitle,
            this.colTime});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dvUser.DefaultCellStyle = dataGridViewCellStyle3;
            this.dvUser.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dvUser.GridColor = System.Drawing.Color.Gainsboro;
            this.dvUser.IsMouseRightSelectEnable = true;
            this.dvUser.Location = new System.Drawing.Point(0, 0);
            this.dvUser.MultiSelect = false;
            this.dvUser.Name = "dvUser";
            this.dvUser.RowHeadersVisible = false;
            this.dvUser.RowTemplate.Height = 30;
            this.dvUser.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dvUser.Size = new System.Drawing.Size(521, 128);
            this.dvUser.TabIndex = 5;
            this.dvUser.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvUser_CellContentClick);
            // 
            // colEvent
            // 
            this.colEvent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colEvent.HeaderText = "Thing";
            this.colEvent.Name = "colEvent";
            this.colEvent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colEvent.Visible = false;
            // 
            // colAlarmId
            // 
            this.colAlarmId.HeaderText = "alarmId";
            this.colAlarmId.Name = "colAlarmId";
            this.colAlarmId.Visible = false;
            // 
            // colLev
            // 
            this.colLev.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colLev.FillWeight = 3F;
            this.colLev.HeaderText = "Lev";
            this.colLev.Image = Resources.lev1;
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
            this.colTitle.HeaderText = "事务";
            this.colTitle.Name = "colTitle";
            this.colTitle.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colTime
            // 
            this.colTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.colTime.DefaultCellStyle = dataGridViewCellStyle4;
            this.colTime.FillWeight = 75F;
            this.colTime.HeaderText = "起始时间";
            this.colTime.MinimumWidth = 75;
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            this.colTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTime.Width = 75;
            // 
            // FrmAlarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(521, 163);
            this.Controls.Add(this.btnKnowAll);
            this.Controls.Add(this.chkNoVoical);
            this.Controls.Add(this.btnKonw);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.dvUser);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAlarm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "事务提醒";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAlarm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dvUser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Button btnCancel;
        private Controls.DataGridViewMy dvUser;
        private CheckBox chkAll;
        private Button btnKonw;
        private CheckBox chkNoVoical;
        private Button btnKnowAll;
        /// <summary>
        /// colEvent holds the Thing object and colAlarmId the id that the click and button handlers
        /// read back.
        /// </summary>
        private DataGridViewTextBoxColumn colEvent;
        private DataGridViewTextBoxColumn colAlarmId;
        private DataGridViewImageColumn colLev;
        private DataGridViewCheckBoxColumn colChk;
        private DataGridViewLinkColumn colTitle;
        private DataGridViewTextBoxColumn colTime;
        #endregion

    }
}
