/*
 * Turns calendar events, recurrence rules and date ranges into short Chinese display strings,
 * icons and date bounds for the WinForms UI. Static members can be used directly;
 * TimeDescEncoding, StartBuildRecuEvNext, GetRangeStr and GetDateTimeByExpr are instance members,
 * so callers must create an EventHelper first. GetRRuleDescription writes into one StringBuilder
 * that it passes by ref to the week, month and year helpers, and the year helper then calls the
 * month helper. StartBuildRecuEvNext and st_Tick share WUIConfig.BuildEventNextDate, so the
 * deferred rebuild of open-ended recurring events runs at most once per calendar day.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Properties;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    public sealed class EventHelper
    {
        /// <summary>
        /// A 12-pixel underlined font, created once and shared by the whole process.
        /// </summary>
        internal static readonly Font finanshFont = new Font("宋体", 12, FontStyle.Underline, GraphicsUnit.Pixel);

        /// <summary>
        /// Backing field for LevelImgLs. It stays null until the getter runs for the first time.
        /// </summary>
        private static ImageList levelImgLs;

        public static ImageList LevelImgLs
        {
            get
            {
                // Built on first access only. Five 10x10 images, lev1.gif to lev5.gif, are loaded
                // from the img folder under the startup path, so the image index runs from 0 to 4.
                if (levelImgLs == null)
                {
                    levelImgLs = new ImageList();
                    levelImgLs.ImageSize = new System.Drawing.Size(10, 10);
                    for (int i = 1; i < 6; i++)
                    {
                        levelImgLs.Images.Add(Image.FromFile(Application.StartupPath + "/img/lev" + i + ".gif"));
                    }
                }
                return levelImgLs;
            }
        }

        /// <summary>
        /// Backing field for RepeatDescEncoding, filled on first access.
        /// </summary>
        private static IList<EventEncoding> _repeatDescEncoding;

        public static IList<EventEncoding> RepeatDescEncoding
        {
            get
            {
                if (_repeatDescEncoding == null)
                {
                    // Six fixed pairs, each of a display label and a short code ("one", "day",
                    // "work", "week", "month", "year"). The same list instance is returned on
                    // every call.
                    _repeatDescEncoding = new List<EventEncoding>();
                    _repeatDescEncoding.Add(new EventEncoding("一次性", "one"));
                    _repeatDescEncoding.Add(new EventEncoding("每*天(循环1年)", "day"));
                    _repeatDescEncoding.Add(new EventEncoding("每周工作日(循环1年)", "work"));
                    _repeatDescEncoding.Add(new EventEncoding("每*周(循环1年)", "week"));
                    _repeatDescEncoding.Add(new EventEncoding("每*月(循环1年)", "month"));
                    _repeatDescEncoding.Add(new EventEncoding("每*年(循环60年)", "year"));
                }
                return _repeatDescEncoding;
            }
        }

        public IList<EventEncoding> TimeDescEncoding
        {
            get
            {
                // Rebuilt on each get from the current clock, so the ranges move with the day the
                // property is read. Apart from the first entry, each range runs from 08:00 on its
                // first day to 23:00 on its last day.
                DateTime n = DateTime.Now;
                string format = "MM-ddTHH:00";
                // Month range example: on day 15, AddDays(-14) gives the 1st, and
                // AddMonths(1).AddDays(-1) gives the last day of the month. The year entries work
                // the same way: AddDays(-DayOfYear) lands on the last day of the previous year.
                return new List<EventEncoding>() {
                    new EventEncoding("今天", n.ToString(format) + "~" + n.Date.AddHours(23).ToString(format)),
                    new EventEncoding("明天", GetTimeEncoding(n.AddDays(1), 0)),
                    new EventEncoding("后天", GetTimeEncoding(n.AddDays(2), 0)), 
                    new EventEncoding("大后天", GetTimeEncoding(n.AddDays(3), 0)),
                    new EventEncoding("今明", GetTimeEncoding(n, 1)),
                    new EventEncoding("今明后", GetTimeEncoding(n, 2)),
                    new EventEncoding("明后", GetTimeEncoding(n.AddDays(1), 1)),
                    new EventEncoding("本周", GetTimeEncoding(n, (DateTimeSys.GetWeekOneDate(n).AddDays(7) - n).Days)),
                    new EventEncoding("下周", GetTimeEncoding(DateTimeSys.GetWeekOneDate(n).AddDays(7), 6)),
                    new EventEncoding("本月", GetTimeEncoding(n, n.AddDays(-n.Day + 1).AddMonths(1).AddDays(-1))),
                    new EventEncoding("下月", GetTimeEncoding(n.AddDays(-n.Day + 1).AddMonths(1), n.AddDays(-n.Day + 1).AddMonths(2).AddDays(-1))),
                    new EventEncoding("今年", GetTimeEncoding(n, n.AddDays(-n.DayOfYear).AddYears(1))),
                    new EventEncoding("明年", GetTimeEncoding(n.AddDays(-n.DayOfYear + 1).AddYears(1), n.AddDays(-n.DayOfYear).AddYears(2)))
                };
            }
        }

        /// <summary>
        /// Range between two explicit dates. Only their date parts are used, because the hours are
        /// fixed by the format strings.
        /// </summary>
        private string GetTimeEncoding(DateTime s, DateTime e)
        {
            return s.ToString("yyyy-MM-ddT08:00") + "~" + e.ToString("yyyy-MM-ddT23:00");
        }
        /// <summary>
        /// Range that starts on d and covers n further days. For example, n = 1 means today through
        /// tomorrow.
        /// </summary>
        private string GetTimeEncoding(DateTime d, int n)
        {
            return d.ToString("yyyy-MM-ddT08:00") + "~" + d.AddDays(n).ToString("yyyy-MM-ddT23:00");
        }

        public static string GetRRuleDescription(RRule r)
        {
            // A null rule gives an empty string rather than an exception.
            if (r == null)
            {
                return "";
            }
            StringBuilder s = new StringBuilder();
            s.Append("每");
            // A frequency type that matches no case adds nothing after the leading character.
            switch (r.FreqType)
            {
                case RRule.emFreqType.Daily:
                    // An interval of 1 or less adds no number. For example, Daily with Interval 2
                    // and Count 5 gives "每2天,5次".
                    s.Append((r.Interval > 1 ? r.Interval.ToString() : "") + "天");
                    break;
                case RRule.emFreqType.Weekly:
                    SetWeekDesc(r, ref s);
                    break;
                case RRule.emFreqType.Monthly:
                    s.Append((r.Interval > 1 ? r.Interval.ToString() : "") + "月:");
                    SetMonthDesc(r, ref s);
                    break;
                case RRule.emFreqType.Yearly:
                    SetYearDesc(r, ref s);
                    break;
            }

            s.Append(",");
            // A positive Count takes precedence over UntilDate. When neither is set, the rule is
            // described as endless.
            if (r.Count > 0)
            {
                s.Append(r.Count.ToString() + "次");
            }
            else
            {
                if (r.UntilDate.HasValue)
                {
                    s.Append(r.UntilDate.Value.ToString("yyyy-MM-dd") + "结束");
                }
                else
                {
                    s.Append("永远");
                }
            }
            return s.ToString();

        }

        private static void SetWeekDesc(RRule r, ref StringBuilder s)
        {
            // With interval 1 and ByDay holding Monday and Wednesday, this produces "周周一三".
            s.Append((r.Interval > 1 ? r.Interval.ToString() : "") + "周");
            // A work-day rule skips ByDay altogether.
            if (r.IsWorkDay)
            {
                s.Append("工作日");
                return;
            }
            s.Append("周");
            foreach (RRule.ByDayData e in r.ByDay)
            {
                s.Append(GetWeekString(e.TheDayOfWeek));
            }
        }
        /// <summary>
        /// Each entry ends with a comma. Negative values count back from the end of the month, so
        /// -1 becomes "倒数第1天".
        /// </summary>
        private static void SetMonthDesc(RRule r, ref StringBuilder s)
        {
            if (r.ByMonthDay != null)
            {
                foreach (int day in r.ByMonthDay)
                {
                    if (day < 0)
                    {
                        s.Append("倒数第" + Math.Abs(day) + "天,");
                    }
                    else
                    {
                        s.Append(day + "日,");
                    }
                }
            }
            if (r.ByDay != null)
            {
                foreach (RRule.ByDayData e in r.ByDay)
                {
                    if (e.Offset < 0)
                    {
                        s.Append("倒数第" + Math.Abs(e.Offset) + "个周" + GetWeekString(e.TheDayOfWeek) + ",");
                    }
                    else
                    {
                        s.Append("第" + e.Offset + "个周" + GetWeekString(e.TheDayOfWeek) + ",");
                    }
                }
            }
            // Drops the final character. Normally this is the comma after the last entry; if
            // neither list added anything, it is whatever the caller appended last, such as the
            // colon after "月".
            s.Remove(s.Length - 1, 1);
        }
        private static void SetYearDesc(RRule r, ref StringBuilder s)
        {
            s.Append((r.Interval > 1 ? r.Interval.ToString() : "") + "年:");
            if (r.ByMonth != null)
            {
                foreach (int m in r.ByMonth)
                {
                    s.Append(m + "月,");
                }
            }
            // The month list is followed by the month-day and weekday parts, and SetMonthDesc's
            // final trim also removes the trailing comma of the months.
            SetMonthDesc(r, ref s);
        }

        private static string GetWeekString(DayOfWeek d)
        {
            string[] s = { "日", "一", "二", "三", "四", "五", "六" };
            // DayOfWeek.Sunday is 0, so the array starts with Sunday.
            return s[(int)d];
        }

        public void StartBuildRecuEvNext()
        {
            // Skips scheduling if the rebuild already ran today.
            if (WUIConfig.BuildEventNextDate.Date == DateTime.Now.Date) { return; }
            // Being a System.Windows.Forms timer, it raises Tick on the UI thread. The rebuild is
            // delayed by one minute.
            Timer st = new Timer();
            st.Interval = 60000;
            st.Tick += new EventHandler(st_Tick);
            st.Start();
        }

        void st_Tick(object sender, EventArgs e)
        {
            // The timer is stopped and disposed on its first tick, so it fires only once. The date
            // is stored after the rebuild, so the check in StartBuildRecuEvNext passes for the
            // rest of the day.
            Timer s = (Timer)sender;
            s.Stop();
            s.Dispose();
            new EventSys().BuildNoEndRecuNextEvent();
            WUIConfig.BuildEventNextDate = System.DateTime.Now;
        }

        public static string GetDtStartStr(Event ev)
        {
            // Recurrence source events show a fixed label instead of a start date.
            if (ev.RecuType == emEventRecuType.More)
            {
                return "循环源";
            }
            return GetDateStr(ev.DTStart, false);
        }

        public static string GetDtEndStr(Event ev)
        {
            // The finish date wins over the planned end when both are set.
            if (!ev.DTEnd.HasValue && !ev.DTFinish.HasValue) { return ""; }
            if (ev.DTFinish.HasValue)
            {
                return GetDateStr(ev.DTFinish, false);
            }
            else
            {
                return GetDateStr(ev.DTEnd, false);
            }
        }

        public static string GetDateStr(DateTime? d, bool hasHm)
        {
            if (!d.HasValue) { return ""; }
            DateTime n = DateTime.Now;
            DateTime dt = d.Value;
            string s;
            // All comparisons use dates only, so times are ignored. For example, any time tomorrow
            // matches dt.Date.AddDays(-1) == today. Other dates in the current year are shown as
            // month/day, and all remaining dates include the year.
            if (dt.Date == n.Date)
            {
                s = "今天";
            }
            else if (dt.Date.AddDays(-1) == n.Date)
            {
                s = "明天";
            }
            else if (dt.Date.AddDays(-2) == n.Date)
            {
                s = "后天";
            }
            else if (dt.Date.AddDays(1) == n.Date)
            {
                s = "昨天";
            }
            else if (dt.Year == n.Year)
            {
                s = dt.ToString("M/d");
            }
            else
            {
                s = dt.ToString("yyyy/M/d");
            }
            // When hasHm is true, 24-hour hours and minutes are appended after a space.
            if (!hasHm) { return s; }
            return s + dt.ToString(" HH:mm");
        }

        public static Image GetRecuImg(Event ev)
        {
            switch (ev.RecuType)
            {
                case emEventRecuType.Once:
                    return WinUI.Properties.Resources.loop12;
                case emEventRecuType.More:
                    return WinUI.Properties.Resources.loop_h10;
            }
            // Any recurrence type other than Once or More gets the null_1 resource.
            return WinUI.Properties.Resources.null_1;
        }

        public static string GetStatusStr(emEventStatus e)
        {
            switch (e)
            {
                case emEventStatus.Finish:
                    return "结束";
                case emEventStatus.Waiting:
                    return "待办";
                case emEventStatus.All:
                    return "全部";
            }
            // Any status value outside these three cases throws, unlike GetRangeStr, which falls
            // back to an empty string.
            throw new Exception("not exist the emEventStatus.");
        }

        public string GetRangeStr(emEventDoRange r)
        {
            switch (r)
            {
                case emEventDoRange.Recu:
                    return "修改全部";
                case emEventDoRange.ThisAndFuture:
                    return "修改此事务及未来事务";
                case emEventDoRange.This:
                    return "仅修改此事务";
            }
            return "";
        }

        public DateTime[] GetDateTimeByExpr(string expr)
        {
            // Both slots begin at the current time. An unknown expression returns them unchanged,
            // and ToLower makes the match case-insensitive.
            DateTime[] r = { DateTime.Now, DateTime.Now };
            switch (expr.ToLower())
            {
                case "0d":
                    // "0d" keeps the current moment as the start and ends at 23:59 today. Each end
                    // bound is one minute before the next period begins.
                    r[1] = r[1].Date.AddDays(1).AddMinutes(-1);
                    break;
                case "1d":
                    r[0] = r[0].Date.AddDays(1);
                    r[1] = r[0].AddDays(1).AddMinutes(-1);
                    break;
                case "2d":
                    r[0] = r[0].Date.AddDays(2);
                    r[1] = r[0].AddDays(1).AddMinutes(-1);
                    break;
                case "0d~2d":
                    r[1] = r[1].Date.AddDays(3).AddMinutes(-1);
                    break;
                case "1d~2d":
                    r[0] = r[0].Date.AddDays(1);
                    r[1] = r[1].Date.AddDays(3).AddMinutes(-1);
                    break;
                case "0w":
                    // The week starts at midnight of the date returned by
                    // DateTimeSys.GetWeekOneDate and spans seven days.
                    r[0] = DateTimeSys.GetWeekOneDate(r[0]).Date;
                    r[1] = r[0].AddDays(7).AddMinutes(-1);
                    break;
                case "1w":
                    r[0] = DateTimeSys.GetWeekOneDate(r[0]).Date.AddDays(7);
                    r[1] = r[0].AddDays(7).AddMinutes(-1);
                    break;
                case "0m":
                    // On day 15, AddDays(-14) moves to the 1st, and .Date clears the time. The end
                    // is the 1st of the next month minus one minute, which is 23:59 on the last
                    // day.
                    r[0] = r[0].AddDays(-(r[0].Day - 1)).Date;
                    r[1] = r[0].AddMonths(1).AddMinutes(-1);
                    break;
                case "1m":
                    r[0] = r[0].AddDays(-(r[0].Day - 1)).Date.AddMonths(1);
                    r[1] = r[0].AddMonths(1).AddMinutes(-1);
                    break;
                case "0y":
                    // Subtracting DayOfYear - 1 lands on the first day of the year, and the end is
                    // 23:59 on the last day of the year.
                    r[0] = r[0].AddDays(-(r[0].DayOfYear - 1)).Date;
                    r[1] = r[0].AddYears(1).AddMinutes(-1);
                    break;
                case "1y":
                    r[0] = r[0].AddDays(-(r[0].DayOfYear - 1)).Date.AddYears(1);
                    r[1] = r[0].AddYears(1).AddMinutes(-1);
                    break;
            }
            return r;
        }
    }
}
