/*
 * Supplies display helpers for task items in the Windows UI: cached lookup tables for level icons
 * and repeat modes, relative date-range codes with their start~end strings, and text for
 * recurrence rules, dates, statuses and edit scopes. It also starts a one-shot timer that triggers
 * the daily build of upcoming recurring items. Static tables are built on first read and then
 * shared by every caller. TimeDescEncoding and GetDateTimeByExpr are recomputed from DateTime.Now
 * on each call. GetRRuleDescription drives SetWeekDesc, SetMonthDesc and SetYearDesc, which all
 * append into the one StringBuilder it passes by reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.DAL;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    public sealed class ThingHelper
    {
        /// <summary>
        /// Underlined 9-point font that the list cell uses for the titles of finished items.
        /// </summary>
        internal static readonly Font finanshFont = new Font("宋体", 9, FontStyle.Underline, GraphicsUnit.Point);

        private static ImageList levelImgLs;
        public static ImageList LevelImgLs
        {
            get
            {
                // Built once and then reused; it loads lev1.png to lev5.png from the img folder
                // under the startup path, so index 0 holds lev1, and Image.FromFile throws if a
                // file is missing.
                if (levelImgLs == null)
                {
                    levelImgLs = new ImageList();
                    levelImgLs.ImageSize = new Size(10, 10);//图标宽高
                    for (int i = 1; i < 6; i++)
                    {
                        levelImgLs.Images.Add(Image.FromFile(Application.StartupPath + @"/img/lev"+ i + ".png"));//images为图标
                    }
                }
                return levelImgLs;
            }
        }

        private static IList<ThingEncoding> _repeatDescEncoding;
        public static IList<ThingEncoding> RepeatDescEncoding
        {
            get
            {
                // Six fixed entries pair a display label with the repeat code stored for it. The
                // same list instance is returned to every caller, so any change made through it is
                // seen by all.
                if (_repeatDescEncoding == null)
                {
                    _repeatDescEncoding = new List<ThingEncoding>();
                    _repeatDescEncoding.Add(new ThingEncoding("一次性", "one"));
                    _repeatDescEncoding.Add(new ThingEncoding("每*天(循环1年)", "day"));
                    _repeatDescEncoding.Add(new ThingEncoding("每周工作日(循环1年)", "work"));
                    _repeatDescEncoding.Add(new ThingEncoding("每*周(循环1年)", "week"));
                    _repeatDescEncoding.Add(new ThingEncoding("每*月(循环1年)", "month"));
                    _repeatDescEncoding.Add(new ThingEncoding("每*年(循环60年)", "year"));
                }
                return _repeatDescEncoding;
            }
        }

        public IList<ThingEncoding> TimeDescEncoding
        {
            get
            {
                DateTime n = DateTime.Now;
                // Each entry is a label with a range running from T09:00 on its first day to
                // T23:59 on its last. The first entry formats only month and day; the others go
                // through GetTimeEncoding and include the year. n.AddDays(-n.Day+1) is the first
                // of the month. n.AddDays(-n.DayOfYear) is the last day of the previous year, so
                // adding one year gives the last day of this year.
                return new List<ThingEncoding>() { new ThingEncoding("今天", n.ToString("MM-ddT09:00") + "~" + n.ToString("MM-ddT23:59")), 
                    new ThingEncoding("明天", GetTimeEncoding(n.AddDays(1),0)), 
                    new ThingEncoding("后天", GetTimeEncoding(n.AddDays(2),0)), 
                    new ThingEncoding("大后天", GetTimeEncoding(n.AddDays(3),0)), 
                    new ThingEncoding("今明", GetTimeEncoding(n,1)),
                    new ThingEncoding("今明后", GetTimeEncoding(n,2)),
                    new ThingEncoding("明后", GetTimeEncoding(n.AddDays(1),1)),
                    new ThingEncoding("本周", GetTimeEncoding(n,(DateTimeSys.GetWeekOneDate(n).AddDays(7)-n).Days)),
                    new ThingEncoding("下周", GetTimeEncoding(DateTimeSys.GetWeekOneDate(n).AddDays(7),6)),
                    new ThingEncoding("本月", GetTimeEncoding(n,n.AddDays(-n.Day+1).AddMonths(1).AddDays(-1))),
                    new ThingEncoding("下月", GetTimeEncoding(n.AddDays(-n.Day+1).AddMonths(1),n.AddDays(-n.Day+1).AddMonths(2).AddDays(-1))),
                    new ThingEncoding("今年", GetTimeEncoding(n,n.AddDays(-n.DayOfYear).AddYears(1))),
                    new ThingEncoding("明年", GetTimeEncoding(n.AddDays(-n.DayOfYear + 1).AddYears(1),n.AddDays(-n.DayOfYear).AddYears(2))) };
            }
        }

        private string GetTimeEncoding(DateTime s, DateTime e)
        {
            return s.ToString("yyyy-MM-ddT09:00") + "~" + e.ToString("yyyy-MM-ddT23:59");
        }
        /// <summary>
        /// Covers d and the n days after it, so n = 0 is a single day and n = 1 spans two days.
        /// </summary>
        private string GetTimeEncoding(DateTime d, int n)
        {
            return d.ToString("yyyy-MM-ddT09:00") + "~" + d.AddDays(n).ToString("yyyy-MM-ddT23:59");
        }

        /// <summary>
        /// Writes the frequency part, a comma, then the end condition: a positive Count wins over
        /// UntilDate, and if neither is set the text for 'forever' is used. An Interval of 1 or
        /// less omits the number, so a daily rule with Interval 3 and Count 5 gives 每3天,5次. A null
        /// rule gives an empty string.
        /// </summary>
        public static string GetRRuleDescription(RecurRule r)
        {
            if (r == null) return "";
            StringBuilder sb = new StringBuilder();
            sb.Append("每");
            switch (r.FreqType)
            {
                case RecurRule.emFreqType.day: sb.Append((r.Interval > 1 ? r.Interval.ToString() : "") + "天"); break;
                case RecurRule.emFreqType.week: SetWeekDesc(r, ref sb); break;
                case RecurRule.emFreqType.month: sb.Append((r.Interval > 1 ? r.Interval.ToString() : "") + "月:"); SetMonthDesc(r, ref sb); break;
                case RecurRule.emFreqType.year: SetYearDesc(r, ref sb); break;
            }
            sb.Append(",");
            if (r.Count > 0)
            {
                sb.Append(r.Count.ToString() + "次");
            }
            else if (r.UntilDate != null)
            {
                sb.Append(r.UntilDate.Value.ToString("yyyy-MM-dd") + "结束");
            }
            else
            {
                sb.Append("永远");
            }

            return sb.ToString();
        }
        /// <summary>
        /// Appends the interval and 周, then either the workday text or 周 followed by one weekday
        /// character per ByDay entry. For example, weekly on Monday and Wednesday becomes 每周周一三.
        /// </summary>
        static private void SetWeekDesc(RecurRule r, ref StringBuilder s)
        {
            s.Append((r.Interval > 1 ? r.Interval.ToString() : "") + "周");
            if (r.IsWorkDay)
                s.Append("工作日");
            else
            {
                s.Append("周");
                foreach (RecurRule.ByDayData d in r.ByDay)
                    s.Append(ThingHelper.GetWeekString(d.TheDayOfWeek));
            }
        }
        /// <summary>
        /// Writes month days and then nth weekdays, each followed by a comma, and negative values
        /// count from the month's end. The final Remove drops the last character, so ByMonthDay {1,
        /// -1} gives 1日,倒数第1天. When neither list adds anything, the character removed is the last
        /// one the caller appended.
        /// </summary>
        static private void SetMonthDesc(RecurRule r, ref StringBuilder s)
        {
            if (r.ByMonthDay != null)
                foreach (int d in r.ByMonthDay)
                {
                    if (d < 0)
                        s.Append("倒数第" + Math.Abs(d).ToString() + "天,");
                    else
                        s.Append(d.ToString() + "日,");
                }
            if (r.ByDay != null)
                foreach (RecurRule.ByDayData d in r.ByDay)
                {
                    if (d.Offset < 0)
                        s.Append("倒数第" + Math.Abs(d.Offset) + "个周" + ThingHelper.GetWeekString(d.TheDayOfWeek) + ",");
                    else
                        s.Append("第" + d.Offset.ToString() + "个周" + ThingHelper.GetWeekString(d.TheDayOfWeek) + ",");
                }
            s.Remove(s.Length - 1, 1);
        }
        /// <summary>
        /// Each month is written with a trailing comma before SetMonthDesc runs, so its final trim
        /// also covers a month list with no day entries after it.
        /// </summary>
        static private void SetYearDesc(RecurRule r, ref StringBuilder s)
        {
            s.Append((r.Interval > 1 ? r.Interval.ToString() : "") + "年:");
            if (r.ByMonth != null)
                foreach (int m in r.ByMonth)
                    s.Append(m.ToString() + "月,");
            SetMonthDesc(r, ref s);
        }
        /// <summary>
        /// DayOfWeek numbers Sunday as 0, which matches the array order.
        /// </summary>
        static private string GetWeekString(DayOfWeek d)
        {
            string[] wk = new string[] { "日", "一", "二", "三", "四", "五", "六" };
            return wk[(int)d];
        }

        /// <summary>
        /// Does nothing if the stored build date is already today. Otherwise it starts a WinForms
        /// timer that ticks once, 60 seconds later, on the UI thread.
        /// </summary>
        public void StartBuildRecuEvNext()
        {
            DateTime d = ConfigCenter.BuildEventNextDate;
            if (d.Date == DateTime.Now.Date) return;
            System.Windows.Forms.Timer t = new Timer();
            t.Interval = 60000;
            t.Tick += new EventHandler(st_Tick);
            t.Start();
        }
        /// <summary>
        /// The timer is stopped and disposed first, so each started timer builds only once.
        /// Recording now as the build date makes later calls on the same day return early.
        /// </summary>
        private void st_Tick(object sender, EventArgs e)
        {
            Timer t = (System.Windows.Forms.Timer)sender;
            t.Stop();
            t.Dispose();
            new ThingSys().BuildNoEndRecurNextThing();
            ConfigCenter.BuildEventNextDate = DateTime.Now;            
        }

        public static string GetDtStartStr(Thing ev)
        {
            if (ev.RecuType == emThingRecurType.Recur_Rule)
                return "循环源";
            return GetDateStr(ev.DTStart, false);
        }
        public static string GetDtEndStr(Thing ev)
        {
            if (ev.DTEnd == null && ev.DTFinish == null) return "";
            if (ev.DTFinish != null)
                return GetDateStr(ev.DTFinish, false);
            return GetDateStr(ev.DTEnd, false);
        }

        /// <summary>
        /// Dates from yesterday to two days ahead get a relative label plus H:mm, whatever hasHm
        /// says. Other dates show M/d in the current year and yyyy/M/d otherwise, with the time
        /// added only when hasHm is true.
        /// </summary>
        public static string GetDateStr(DateTime? d, bool hasHm)
        {
            if (!d.HasValue) return "";
            DateTime dt1 = d.Value;
            DateTime n = DateTime.Now;
            if (dt1.Date == n.Date)
                return "今天" + dt1.ToString("H:mm");
            else if (dt1.Date.AddDays(-1) == n.Date)
                return "明天" + dt1.ToString("H:mm");
            else if (dt1.Date.AddDays(-2) == n.Date)
                return "后天" + dt1.ToString("H:mm");
            else if (dt1.Date.AddDays(1) == n.Date)
                return "昨天" + dt1.ToString("H:mm");

            string ds;
            if (dt1.Year == n.Year)
                ds = dt1.ToString("M/d");
            else
                ds = dt1.ToString("yyyy/M/d");
            if (!hasHm) return ds;
            return ds + dt1.ToString(" H:mm");
        }

        public static Image GetRecuImg(Thing ev)
        {
            switch (ev.RecuType)
            {
                case emThingRecurType.Recur_Instance: return Properties.Resources.loop12;
                case emThingRecurType.Recur_Rule: return Properties.Resources.loop_h10;
                default: return Properties.Resources.null_1;
            }
        }
        /// <summary>
        /// Only three statuses have labels; any other value throws.
        /// </summary>
        public static string GetStatusStr(emThingStatus e)
        {
            switch (e)
            {
                case emThingStatus.Finanshed: return "结束";
                case emThingStatus.Active: return "待办";
                case emThingStatus.ShowAll: return "全部";
                default: throw new Exception("not exist the emThingStatus.");
            }
        }
        public string GetRangeStr(emThingDoRange r)
        {
            switch (r)
            {
                case emThingDoRange.All: return "修改全部";
                case emThingDoRange.Future: return "修改此事务及未来事务";
                case emThingDoRange.Present: return "仅修改此事务";
                default: return "";
            }
        }

        /// <summary>
        /// Returns {start, end} for a case-insensitive range code. Both values begin as today 09:00
        /// and now, which is also the result for an unknown code; a null code throws on ToLower.
        /// For example, 1d~2d runs from tomorrow 09:00 to 23:59 the day after.
        /// </summary>
        public DateTime[] GetDateTimeByExpr(string expr)
        {
            DateTime[] dts=new DateTime[] { DateTime.Now.Date.AddHours(9), DateTime.Now };
            switch (expr.ToLower())
            {
                //今天
                case "0d": dts[1] = dts[1].Date.AddDays(1).AddMinutes(-1); break;
                //明天
                case "1d": dts[0] = dts[0].AddDays(1); dts[1] = dts[0].Date.AddDays(1).AddMinutes(-1); break;
                //后天
                case "2d": dts[0] = dts[0].AddDays(2); dts[1] = dts[0].Date.AddDays(1).AddMinutes(-1); break;
                //今天明天
                case "0d~1d": dts[1] = dts[1].Date.AddDays(2).AddMinutes(-1); break;
                //今明后 
                case "0d~2d": dts[1] = dts[1].Date.AddDays(3).AddMinutes(-1); break;
                case "1d~2d": dts[0] = dts[0].AddDays(1); dts[1] = dts[1].Date.AddDays(3).AddMinutes(-1); break;

                // Week codes start at 09:00 on the day given by DateTimeSys.GetWeekOneDate and end
                // 23:59 six days later; 1w shifts that start seven days on.
                case "0w": dts[0] = DateTimeSys.GetWeekOneDate(dts[0]).AddHours(9); dts[1] = dts[0].Date.AddDays(7).AddMinutes(-1); break;
                case "1w": DateTime d = DateTimeSys.GetWeekOneDate(dts[0]).AddHours(9); dts[0] = d.AddDays(7); dts[1] = dts[0].Date.AddDays(7).AddMinutes(-1); break;

                // Steps back Day - 1 days to the 1st, keeping 09:00. The end is that date plus one
                // month minus one minute, which is 23:59 on the month's last day.
                case "0m": dts[0] = dts[0].AddDays(-(dts[0].Day - 1)); dts[1] = dts[0].Date.AddMonths(1).AddMinutes(-1); break;
                case "1m": dts[0] = dts[0].AddDays(-(dts[0].Day - 1)).AddMonths(1); dts[1] = dts[0].Date.AddMonths(1).AddMinutes(-1); break;

                case "0y": dts[0] = dts[0].AddDays(-(dts[0].DayOfYear - 1)); dts[1] = dts[0].Date.AddYears(1).AddMinutes(-1); break;
                case "1y": dts[0] = dts[0].AddDays(-(dts[0].DayOfYear - 1)).AddYears(1); dts[1] = dts[0].Date.AddYears(1).AddMinutes(-1); break;
            }
            return dts;
        }
        
    }
}
