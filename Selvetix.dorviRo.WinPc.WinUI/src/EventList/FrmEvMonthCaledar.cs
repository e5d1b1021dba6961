/*
 * Shows a docked month calendar that bolds the days covered by to-do events and passes the user's
 * selected range on through its own DateChanged event. Bolding is refreshed by SetBold, which
 * queries the visible range from EventSys; config changes call it directly, while event edits and
 * successful syncs go through the thread pool, wait briefly and marshal back to the UI thread
 * first. The oldDate field lets calendar navigation skip the query when the visible range has not
 * moved. The handlers attached in the constructor are detached again when the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    public sealed partial class FrmEvMonthCaledar : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Visible range last used for bolding; the MinValue start matches no real range, so the
        /// first comparison always differs.
        /// </summary>
        SelectionRange oldDate = new SelectionRange(DateTime.MinValue, DateTime.MinValue);

        public FrmEvMonthCaledar()
        {
            InitializeComponent();

            // The data-refresh notification reuses the time-zone handler, so both force a full
            // re-bold.
            WUITool.DataRe += new EventHandler(ConfigSys_TimeZoneChanged);
            EventSys.EventHandled += new TtEventHandler(EventSys_EventDoAfter);
            WUIConfig.TimeZoneChanged += new EventHandler(ConfigSys_TimeZoneChanged);
            WUIConfig.WeekOneDayChanged += new EventHandler(ConfigSys_WeekOneDayChanged);
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            this.Disposed += new EventHandler(EventMonthCaledar_Disposed);
        }

        
        /// <summary>
        /// Each accessor retries until CompareExchange confirms no other thread replaced dm between
        /// reading it and storing the combined or reduced delegate.
        /// </summary>
        public event DateRangeEventHandler DateChanged
        {
            add
            {
                DateRangeEventHandler handler2;
                DateRangeEventHandler dm = this.dm;
                do
                {
                    handler2 = dm;
                    DateRangeEventHandler handler3 = (DateRangeEventHandler)System.Delegate.Combine(handler2, value);
                    dm = System.Threading.Interlocked.CompareExchange(ref this.dm, handler3, handler2);
                }
                while (dm != handler2);
            }
            remove
            {
                DateRangeEventHandler handler2;
                DateRangeEventHandler dm = this.dm;
                do
                {
                    handler2 = dm;
                    DateRangeEventHandler handler3 = (DateRangeEventHandler)System.Delegate.Remove(handler2, value);
                    dm = System.Threading.Interlocked.CompareExchange(ref this.dm, handler3, handler2);
                }
                while (dm != handler2);
            }
        }
        private DateRangeEventHandler dm;

        private void FrmEvMonthCaledar_Load(object sender, EventArgs e)
        {
            // Converts DayOfWeek numbering (Sunday 0) to the WinForms Day enum (Monday 0, Sunday
            // 6): Monday 1 becomes Day 0, Sunday 0 becomes 6, which is Day.Sunday.
            mth.FirstDayOfWeek = (Day)(DateTimeSys.WeekOneDay == (int)DayOfWeek.Sunday ? (int)DayOfWeek.Saturday : (DateTimeSys.WeekOneDay - 1));
        }

        private void FrmEvMonthCaledar_Shown(object sender, EventArgs e)
        {
            // Forces the first query once the form is visible.
            this.SetBold(true);
        }

        private void mth_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Forwards only when the reported range equals the calendar's current selection.
            if (e.Start == mth.SelectionStart && e.End == mth.SelectionEnd)
            {
                if (dm != null)
                    dm(this, new DateRangeEventArgs(mth.SelectionStart, mth.SelectionEnd));
            }
        }

        /// <summary>
        /// Every selection change is forwarded; bolding is rerun only if the visible range moved.
        /// </summary>
        private void mth_DateChanged(object sender, DateRangeEventArgs e)
        {
            if (dm != null)
                dm(this, new DateRangeEventArgs(mth.SelectionStart, mth.SelectionEnd));

            this.SetBold(false);
        }

        private void EventMonthCaledar_Disposed(object sender, EventArgs e)
        {
            // Detaches from the static notifications so they no longer call into this disposed
            // form.
            EventSys.EventHandled -= new TtEventHandler(EventSys_EventDoAfter);
            WUIConfig.TimeZoneChanged -= new EventHandler(ConfigSys_TimeZoneChanged);
            WUIConfig.WeekOneDayChanged -= new EventHandler(ConfigSys_WeekOneDayChanged);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            WUITool.DataRe -= new EventHandler(ConfigSys_TimeZoneChanged);
        }

        void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            // Failed syncs leave the bolding as it is.
            if (arg.Success)
                ThreadPool.QueueUserWorkItem(new WaitCallback(DoEventAfter));
        }
        void ConfigSys_WeekOneDayChanged(object sender, EventArgs e)
        {
            mth.FirstDayOfWeek = (Day)(DateTimeSys.WeekOneDay == (int)DayOfWeek.Sunday ? (int)DayOfWeek.Saturday : (DateTimeSys.WeekOneDay - 1));
        }
        void ConfigSys_TimeZoneChanged(object sender, EventArgs e)
        {
            this.SetBold(true);
        }

        void EventSys_EventDoAfter(TtEventHandleArgs arg)
        {
            // Only these changes to event data queue a refresh; any other handle type is ignored.
            switch (arg.handleType)
            {
                case emEventHandleType.Add:
                case emEventHandleType.Modify:
                case emEventHandleType.Del:
                case emEventHandleType.AddBatch:
                case emEventHandleType.DelBatch:
                case emEventHandleType.EditGroup:
                case emEventHandleType.ToTask:
                case emEventHandleType.Categoryize:
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DoEventAfter));
                    break;
            }
        }

        private delegate void dgDoEventAfter();
        /// <summary>
        /// Thread-pool entry point: waits 200 ms, then stops early if the form is already gone; an
        /// ObjectDisposedException raised by a close during the refresh is ignored.
        /// </summary>
        private void DoEventAfter(object obj)
        {
            Thread.Sleep(200);
            if (this.IsDisposed || this.Disposing) return;
            try
            {
                this.DoEventAfter();
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // The pane closed while the refresh was waiting; nothing is left to update.
                if (!this.IsDisposed && !this.Disposing) throw;
            }
        }

        /// <summary>
        /// When called off the UI thread, re-enters itself through Invoke on the calendar, so
        /// SetBold always runs on the UI thread.
        /// </summary>
        private void DoEventAfter()
        {
            if (mth.InvokeRequired)
            {
                dgDoEventAfter d = new dgDoEventAfter(DoEventAfter);
                this.mth.Invoke(d);
            }
            else
                this.SetBold(true);
        }

        /// <summary>
        /// With isGetDate false, events are queried only if the visible range differs from oldDate;
        /// e.g. a click within the same month changes nothing.
        /// </summary>
        public void SetBold(bool isGetDate)
        {
            // Passing false includes the trailing days of neighbouring months shown in the grid.
            SelectionRange sr = mth.GetDisplayRange(false);
            TimeSpan ts = sr.End - sr.Start;
            // Large displays showing more than 100 days are not bolded at all.
            if (ts.TotalDays > 100) return;

            if (isGetDate || sr.Start != oldDate.Start || sr.End != oldDate.End)
            {
                List<DateTime> boldedDates = new List<DateTime>();

                oldDate = sr;
                IList<Event> eventList = new EventSys().GetTodoEventsDate(sr.Start,sr.End);
                for (DateTime d = sr.Start; d <= sr.End; d = d.AddDays(1))
                {
                    if (IsInEventLs(d, eventList))
                        boldedDates.Add(d);
                }
                mth.RemoveAllBoldedDates();
                // The old bolds are always cleared, so a range without events ends up with none.
                if (boldedDates.Count > 0) mth.BoldedDates = boldedDates.ToArray();
            }
        }

        /// <summary>
        /// A day counts when it falls on or after an event's start date and, if the event has an
        /// end, is not later than that end. Because d is midnight, an end of the 5th at 10:00 still
        /// bolds the 5th but not the 6th; events without an end bold every later day.
        /// </summary>
        private bool IsInEventLs(DateTime d, IList<Event> ls)
        {
            foreach (Event item in ls)
            {
                if (d >= item.DTStart.Value.Date)
                {
                    if (item.DTEnd.HasValue)
                    {
                        if (d <= item.DTEnd.Value) return true;
                    }
                    else
                        return true;
                }
            }
            return false;
        }

        private void FrmEvMonthCaledar_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only a user close unchecks the view menu item; closes for other reasons keep it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                WUIConfig.MainForm.SetViewMenuItemChecked("month", false);
            }
        }

        public void SetMonthFocus()
        {
            mth.Focus();
        }
    }
}
