/*
 * Shows a borderless month calendar that bolds the days on which the thing store has to-do items,
 * and passes the user's chosen date range to its owner through DateChanged. SetBold is the shared
 * refresh path. Shown, a time-zone change and a data reload call it directly. Thing edits and
 * finished syncs queue a thread-pool item that waits 200 ms and then invokes it on the calendar's
 * thread. oldDate holds the last range loaded, so paging reloads only when the visible range
 * differs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 文本事务视图--月历
    /// </summary>
    public sealed class FrmMonthCaledar : Form
    {
        /// <summary>
        /// Raised with the calendar's current SelectionStart and SelectionEnd, from both a date
        /// click and any selection change.
        /// </summary>
        public event DateRangeEventHandler DateChanged;
        private System.ComponentModel.IContainer components = null;
        private MonthCalendar mth;
        /// <summary>
        /// 日期范围
        /// </summary>
        private SelectionRange oldDate = new SelectionRange(DateTime.MinValue, DateTime.MinValue);

        public FrmMonthCaledar()
        {
            InitializeComponent();
            // Mono's MonthCalendar draws no day numbers at the 9pt font of this form; at 8pt it does.
            if (Type.GetType("Mono.Runtime") != null)
            {
                mth.Font = new Font(this.Font.FontFamily, 8F);
            }
            Tool.DataReload += ConfigSys_TimeZoneChanged;
            ThingSys.EventHandled += EventSys_EventDoAfter;
            ConfigCenter.TimeZoneChanged += ConfigSys_TimeZoneChanged;
            SyncDataSys.SyncDataCompleted += SyncDataSys_SyncDataCompleted;
            // All four subscriptions are to static events, which would otherwise keep this form
            // reachable and call SetBold on a disposed calendar; the Disposed handler removes
            // them.
            this.Disposed += EventMonthCaledar_Disposed;
        }

        private void FrmEvMonthCaledar_Shown(object sender, EventArgs e)
        {
            SetBold(true);
        }

        /// <summary>
        ///选中日期中或改变选中日期时，触发，用来改变选中或前显示日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mth_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Forwards the range only when the event's range equals the control's current
            // selection.
            if (e.Start == mth.SelectionStart && e.End == mth.SelectionEnd && DateChanged != null)
            {
                DateChanged(this, new DateRangeEventArgs(mth.SelectionStart, mth.SelectionEnd));
            }
        }
        /// <summary>
        /// 选中日期中或改变选中日期时，触发，用来新增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mth_DateChanged(object sender, DateRangeEventArgs e)
        {
            if (DateChanged != null)
            {
                DateChanged(this, new DateRangeEventArgs(mth.SelectionStart, mth.SelectionEnd));
            }
            // false reloads bolding only if the change also moved the visible range, for example
            // paging to the next month.
            SetBold(false);
        }
        /// <summary>
        /// 日历界面关闭，释放事绑定的件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EventMonthCaledar_Disposed(object sender, EventArgs e)
        {
            ThingSys.EventHandled -= EventSys_EventDoAfter;
            ConfigCenter.TimeZoneChanged -= ConfigSys_TimeZoneChanged;
            SyncDataSys.SyncDataCompleted -= SyncDataSys_SyncDataCompleted;
            Tool.DataReload -= ConfigSys_TimeZoneChanged;
        }
        /// <summary>
        /// 在有数据更新情况下进行数据重加载
        /// </summary>
        /// <param name="arg"></param>
        private void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            // Reloads only on a successful, final sync notification whose ReturnCode is non-zero;
            // other notifications leave the bolding as it is.
            if (arg.Success && arg.IsEnd && arg.ReturnCode != 0)
            {
                ThreadPool.QueueUserWorkItem(DoEventAfter);
            }
        }
        /// <summary>
        /// 时区变化，数据加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigSys_TimeZoneChanged(object sender, EventArgs e)
        {
            SetBold(true);
        }
        delegate void dgDoEventAfter();
        private void EventSys_EventDoAfter(ThingHandleArgs arg)
        {
            switch (arg.handleType)
            {
                case emThingHandleType.Add:
                case emThingHandleType.SetTime:
                case emThingHandleType.ToRecycle:
                case emThingHandleType.Edit:
                case emThingHandleType.Revert:
                case emThingHandleType.SetCompleted:
                case emThingHandleType.Del:
                    ThreadPool.QueueUserWorkItem(DoEventAfter);
                    break;
            }
        }
        /// <summary>
        /// 主要是防止主数据库修改在明细前执行
        /// </summary>
        /// <param name="obj"></param>
        private void DoEventAfter(object obj)
        {
            // Runs on a thread-pool thread, so the refresh happens at least 200 ms after the
            // triggering event.
            Thread.Sleep(200);
            if (mth.IsDisposed)
            {
                return;
            }
            try
            {
                DoEventAfter();
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // The form may be disposed between the IsDisposed check and Invoke; an
                // InvalidOperationException is swallowed only when the calendar is disposed or
                // being disposed, otherwise it propagates.
                if (!mth.IsDisposed && !mth.Disposing)
                {
                    throw;
                }
            }
        }
        private void DoEventAfter()
        {
            // When called from the thread pool, this method re-enters itself through Invoke, so
            // SetBold runs on the thread that owns the calendar.
            if (mth.InvokeRequired)
            {
                dgDoEventAfter d = DoEventAfter;
                mth.Invoke(d);
            }
            else if (!mth.IsDisposed)
            {
                SetBold(true);
            }
        }
        /// <summary>
        /// 设置粗体日期
        /// </summary> 
        public void SetBold(bool isGetDate)
        {
            SelectionRange selDates = mth.GetDisplayRange(false);
            // Skips bolding when the visible range, trailing days included, spans more than 100
            // days.
            if ((selDates.End - selDates.Start).TotalDays > 100)
            {
                return;
            }
            // true forces a reload; false reloads only when the visible start or end differs from
            // oldDate, the range last loaded.
            if (isGetDate || selDates.Start != oldDate.Start || selDates.End != oldDate.End)
            {
                List<DateTime> ls = new List<DateTime>();
                // oldDate is recorded before the query, so if GetTodoThings throws, a later
                // SetBold(false) for the same range does nothing.
                oldDate = selDates;
                IList<Thing> listTodoThing = new ThingSys().GetTodoThings(selDates.Start, selDates.End);
                for (DateTime d = selDates.Start; d <= selDates.End; d = d.AddDays(1))
                {
                    if (IsInEventLs(d, listTodoThing))
                    {
                        ls.Add(d);
                    }
                }
                // Existing bolds are cleared first, so a range with no to-do days ends up with
                // none.
                mth.RemoveAllBoldedDates();
                if (ls.Count > 0)
                {
                    mth.BoldedDates = ls.ToArray();
                }
                // Redraws the calendar, also when the last bold date was removed.
                mth.UpdateBoldedDates();
            }
        }
        /// <summary>
        /// 指定日期是否包含待办事项
        /// </summary>
        /// <param name="d"></param>
        /// <param name="ls"></param>
        /// <returns></returns>
        private bool IsInEventLs(DateTime d, IList<Thing> ls)
        {
            foreach (Thing e in ls)
            {
                // A thing covers day d from the date part of DTStart through DTEnd, or with no end
                // if DTEnd is null. A thing from day 3 at 14:00 to day 5 at 09:00 bolds days 3, 4
                // and 5, because midnight of day 5 is not after 09:00.
                if (d >= e.DTStart.Value.Date && (!e.DTEnd.HasValue || d <= e.DTEnd))
                {
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shown triggers the first forced bold load, and MaxSelectionCount lets a range of up to
        /// 365 days reach DateChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMonthCaledar));
            this.mth = new MonthCalendar();
            this.SuspendLayout();
            // 
            // mth
            // 
            this.mth.Anchor = AnchorStyles.Top;
            this.mth.ImeMode = ImeMode.NoControl;
            this.mth.Location = new Point(9, 0);
            this.mth.Margin = new Padding(0);
            this.mth.MaxSelectionCount = 365;
            this.mth.Name = "mth";
            this.mth.TabIndex = 3;
            this.mth.TitleBackColor = Color.DarkGray;
            this.mth.TrailingForeColor = Color.Gray;
            this.mth.DateChanged += new DateRangeEventHandler(this.mth_DateChanged);
            this.mth.DateSelected += new DateRangeEventHandler(this.mth_DateSelected);
            // 
            // FrmMonthCaledar
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(225, 178);
            this.Controls.Add(this.mth);
            this.Font = new Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMonthCaledar";
            this.Text = "FrmEvMonthCaledar";
            this.Shown += new EventHandler(this.FrmEvMonthCaledar_Shown);
            this.ResumeLayout(false);
        }
    }
}
