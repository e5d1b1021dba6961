/*
 * Holds shared helpers for the things screens in the WinForms client. It turns recurrence rules,
 * schedule keys and dates into display text and start/end ranges, and opens the edit, add, merge,
 * copy, recycle and tag dialogs with the arguments each one expects. It also runs encryption or
 * decryption of things and their attachment files on a single shared BackgroundWorker, whose
 * settings live in instance fields written just before each run. It renders a set of things and
 * all their descendants as nested HTML lists, decrypting encrypted bodies in memory first. Lazily
 * built static lists (level icons, repeat labels) are created on first access and kept for the
 * life of the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using Selvetix.dorviRo.WinPc.WinUI.Tags;

using Selvetix.dorviRo.WinPc.WinUI.Properties;
using Selvetix.dorviRo.WinPc.WinUI.Account;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    public sealed class ThingHelper
    {
        /// <summary>
        /// Separates a thing id from its recurrence id inside each entry handed to
        /// getBodyIncludeClilds, as in "id,recurId".
        /// </summary>
        public const char SPLIT_MARK = ',';
        /// <summary>
        /// Joins the start and end parts of the range string built by GetScheduleTimeStrForAdd.
        /// </summary>
        public const char TIME_SPLITER = '~';
        public const string ROOT_NAME = "根目录";

        /// <summary>
        /// Schedule keys accepted by GetScheduleTime, GetScheduleName and GetScheduleNameAndTime;
        /// an unknown key is treated the same as ScheToday by all three.
        /// </summary>
        public const string ScheToday = "ScheToday";
        public const string ScheTomorrow = "ScheTomorrow";
        public const string ScheAfterTomorrow = "ScheAfterTomorrow";
        public const string Sche7day = "Sche7day";
        public const string ScheThisWeek = "ScheThisWeek";
        public const string ScheNextWeek = "ScheNextWeek";
        public const string ScheNextMonth = "ScheNextMonth";
        public const string ScheThisMonth = "ScheThisMonth";

        /// <summary>
        /// Built on first access of LevelImgLs and reused afterwards.
        /// </summary>
        private static ImageList levelImgLs;
        public static ImageList LevelImgLs
        {
            get
            {
                // Loads lev1.png to lev5.png from the img folder under the startup path, so image
                // indexes 0 to 4 correspond to those files in order; a missing file makes
                // Image.FromFile throw on this first access.
                if (levelImgLs == null)
                {
                    levelImgLs = new ImageList();
                    levelImgLs.ImageSize = new Size(10, 10);
                    
                    for (int i = 1; i < 6; i++)
                    {
                        levelImgLs.Images.Add(Image.FromFile(Application.StartupPath + "/img/lev" + i + ".png"));
                    }
                }
                return levelImgLs;
            }
        }

        /// <summary>
        /// Filled once on first access; every caller afterwards gets the same list instance.
        /// </summary>
        private static IList<ThingEncoding> _repeatDescEncoding;

        public static IList<ThingEncoding> RepeatDescEncoding
        {
            get
            {
                if (_repeatDescEncoding == null)
                {
                    // Six entries, each pairing a display label with a short key string ("one",
                    // "day", "work", "week", "month", "year").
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

        /// <summary>
        /// Rebuilt from DateTime.Now on every read, so the ranges follow the current date. Each
        /// value is a "start~end" string whose start is formatted at 09:00 and whose end at 23:59.
        /// </summary>
        public IList<ThingEncoding> TimeDescEncoding
        {
            get
            {
                // Month and year spans are derived from this one value. For "本月",
                // date.AddDays(-date.Day+1) goes back to the 1st; adding a month and then
                // subtracting a day gives the last day of the current month. On the 17th, -17+1 =
                // -16 days reaches the 1st.
                DateTime date = DateTime.Now;
                return new List<ThingEncoding>
                {
                    new ThingEncoding("今天", date.ToString("MM-ddT09:00")+"~"+date.ToString("MM-ddT23:59")),
                    new ThingEncoding("明天", GetTimeEncoding(date.AddDays(1),0)),
                    new ThingEncoding("后天", GetTimeEncoding(date.AddDays(2),0)),
                    new ThingEncoding("大后天", GetTimeEncoding(date.AddDays(3),0)),
                    new ThingEncoding("今明", GetTimeEncoding(date,1)),
                    new ThingEncoding("今明后", GetTimeEncoding(date,2)),
                    new ThingEncoding("明后", GetTimeEncoding(date.AddDays(1),1)),
                    new ThingEncoding("本周", GetTimeEncoding(date,(DateTimeSys.GetWeekOneDate(date).AddDays(7)-date).Days)),
                    new ThingEncoding("下周", GetTimeEncoding(DateTimeSys.GetWeekOneDate(date).AddDays(7),6)),
                    new ThingEncoding("本月", GetTimeEncoding(date, date.AddDays(-date.Day+1).AddMonths(1).AddDays(-1))),
                    new ThingEncoding("下月", GetTimeEncoding(date.AddDays(-date.Day+1).AddMonths(1), date.AddDays(-date.Day+1).AddMonths(2).AddDays(-1))),
                    new ThingEncoding("今年", GetTimeEncoding(date, date.AddDays(-date.DayOfYear).AddYears(1))),
                    new ThingEncoding("明年", GetTimeEncoding(date.AddDays(-date.DayOfYear+1).AddYears(1), date.AddDays(-date.DayOfYear).AddYears(2)))
                };
            }
        }

        /// <summary>
        /// Formats an explicit start and end day; only the date parts of s and e are used, since
        /// the times are fixed text in the format.
        /// </summary>
        private string GetTimeEncoding(DateTime s, DateTime e)
        {
            return s.ToString("yyyy-MM-ddT09:00")+"~"+e.ToString("yyyy-MM-ddT23:59");
        }
        /// <summary>
        /// Covers n+1 calendar days starting at d: n = 0 gives a single day, n = 2 gives d and the
        /// two following days.
        /// </summary>
        private string GetTimeEncoding(DateTime d, int n)
        {
            return d.ToString("yyyy-MM-ddT09:00")+"~"+d.AddDays(n).ToString("yyyy-MM-ddT23:59");
        }
        /// <summary>
        /// Builds a short description of a recurrence rule: a leading "每", a frequency part, a
        /// comma, then the count, the end date or "永远". With DAILY, Interval 3 and Count 10 the
        /// result is "每3天,10次"; an Interval of 1 omits the number. A positive Count wins over
        /// UntilDate. A null rule gives an empty string.
        /// </summary>
        public static string GetRRuleDescription(RecurRule r)
        {
            if (r == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("每");
            switch (r.FreqType)
            {
                case RecurRule.emFreqType.DAILY:
                    sb.Append((r.Interval > 1 ? r.Interval.ToString() : "") + "天");
                    break;
                case RecurRule.emFreqType.WEEKLY:
                    // Weekly and yearly rules write their own interval text inside the helper;
                    // monthly writes it here before the month-day detail.
                    SetWeekDesc(r, ref sb);
                    break;
                case RecurRule.emFreqType.MONTHLY:
                    sb.Append((r.Interval > 1 ? r.Interval.ToString() : "") + "月:");
                    SetMonthDesc(r, ref sb);
                    break;
                case RecurRule.emFreqType.YEARLY:
                    SetYearDesc(r, ref sb);
                    break;
                // Any other frequency adds nothing between "每" and the trailing comma.
                default: break;
            }
            sb.Append(",");
            if (r.Count > 0)
            {
                sb.Append(r.Count.ToString() + "次");
            }
            else if (r.UntilDate != null)
            {
                sb.Append( ((DateTime)r.UntilDate).ToString("yyyy-MM-dd") + "结束");
            }
            else
            {
                sb.Append("永远");
            }
            return sb.ToString();
        }
        /// <summary>
        /// StringBuilder is already a reference type, so the ref parameter only lets the helper
        /// replace the caller's builder; appending works the same without it.
        /// </summary>
        private static void SetWeekDesc(RecurRule r, ref StringBuilder s)
        {
            s.Append((r.Interval > 1 ? r.Interval.ToString() : "") + "周");
            // A workday rule prints a fixed workday label and ignores ByDay.
            if (r.IsWorkDay)
            {
                s.Append("工作日");
            }
            else
            {
                s.Append("周");
                // Each weekday adds one character after a single "周": with Interval 2 and ByDay
                // Monday and Wednesday the text is "2周周一三".
                foreach (RecurRule.ByDayData b in r.ByDay)
                {
                    s.Append(GetWeekString(b.TheDayOfWeek));
                }
            }
        }
        /// <summary>
        /// Writes month days, then nth-weekday entries, each followed by a comma, and finally
        /// removes the last character. ByMonthDay {1, -1} yields "1日,倒数第1天"; a ByDay entry with
        /// Offset -1 on Friday yields "倒数第1个周五".
        /// </summary>
        private static void SetMonthDesc(RecurRule r, ref StringBuilder s)
        {
            if (r.ByMonthDay != null)
            {
                foreach (int i in r.ByMonthDay)
                {
                    // Negative values count back from the end of the month; the absolute value is
                    // printed after the "倒数第" prefix.
                    if (i < 0)
                    {
                        s.Append("倒数第" + Math.Abs(i) + "天,");
                    }
                    else
                    {
                        s.Append(i + "日,");
                    }
                }
            }
            if (r.ByDay != null)
            {
                foreach (RecurRule.ByDayData i in r.ByDay)
                {
                    if (i.Offset < 0)
                    {
                        s.Append("倒数第" + Math.Abs(i.Offset) + "个周" + GetWeekString(i.TheDayOfWeek) + ",");
                    }
                    else
                    {
                        s.Append("第" + i.Offset + "个周" + GetWeekString(i.TheDayOfWeek) + ",");
                    }
                }
            }
            // Drops the trailing comma left by the last entry written above.
            s.Remove(s.Length - 1, 1);
        }
        /// <summary>
        /// Lists the months first, each with its own comma, then reuses SetMonthDesc, whose final
        /// trim removes only the last comma of the whole year text.
        /// </summary>
        private static void SetYearDesc(RecurRule r, ref StringBuilder s)
        {
            s.Append((r.Interval>1?r.Interval.ToString():"") +"年:");
            if (r.ByMonth != null)
            {
                foreach (int i in r.ByMonth)
                {
                    s.Append(i+ "月,");
                }
            }
            SetMonthDesc(r, ref s);
        }
        private static string GetWeekString(DayOfWeek d)
        {
            // Indexed by (int)DayOfWeek, which places Sunday at 0, so the array starts with "日".
            string[] s = new string[] { "日","一","二","三","四","五","六"};
            return s[(int)d];
        }

        /// <summary>
        /// Skips when ConfigCenter.BuildEventNextDate already falls on today. Otherwise it starts a
        /// one-minute WinForms timer whose first tick builds the next occurrences of open-ended
        /// recurring things and records today as done.
        /// </summary>
        public void StartBuildRecuEvNext()
        {
            if (ConfigCenter.BuildEventNextDate.Date == DateTime.Now.Date)
            {
                return;
            }
            Timer stTimer = new Timer();
            stTimer.Interval = 60000;
            stTimer.Tick+=new EventHandler(st_Tick);
            stTimer.Start();
        }
        void st_Tick(object sender, EventArgs e)
        {
            // The timer is stopped and disposed on its first tick, so each call to
            // StartBuildRecuEvNext results in at most one build.
            Timer t = (Timer)sender;
            t.Stop();
            t.Dispose();
            new ThingSys().BuildNoEndRecurNextThing();
            // Written after the build so that the date check in StartBuildRecuEvNext skips later
            // calls on the same day.
            ConfigCenter.BuildEventNextDate = DateTime.Now;
        }


        public static string GetDtStartStr(Thing ev)
        {
            // A recurrence source has no date of its own to show, so a fixed label is returned
            // instead.
            if(ev.RecuType == emThingRecurType.MetaRecur)
            {
                return "循环源";
            }
            return ThingHelper.GetDateStr(ev.DTStart,false);
        }
        public static string GetDtEndOrFinishStr(Thing ev)
        {
            if (ev.DTEnd == null && ev.DTFinish == null)
            {
                return "";
            }
            // A finish time takes precedence over the planned end when both are set.
            if(ev.DTFinish!=null)
            {
                return ThingHelper.GetDateStr(ev.DTFinish,false);
            }
            else
            {
                return ThingHelper.GetDateStr(ev.DTEnd, false);
            }
        }

        /// <summary>
        /// Today, tomorrow, the day after and yesterday get a relative word plus H:mm, whatever
        /// hasHm says. Other dates use M/d within the current year and yyyy/M/d otherwise, with "
        /// H:mm" added only when hasHm is true. On the 10th, a value on the 12th at 15:05 gives
        /// "后天15:05".
        /// </summary>
        public static string GetDateStr(DateTime? d, bool hasHm)
        {
            if (d == null)
            {
                return "";
            }
            DateTime d1 = d.Value;
            DateTime d2 = DateTime.Now;
            if (d1.Date == d2.Date)
            {
                return "今天" + d1.ToString("H:mm");
            }
            // Shifting d1 back one day and comparing it with today matches when d1 is tomorrow;
            // the -2 and +1 checks below match the day after tomorrow and yesterday in the same
            // way.
            if (d1.Date.AddDays(-1) == d2.Date)
            {
                return "明天" + d1.ToString("H:mm");
            }
            if (d1.Date.AddDays(-2) == d2.Date)
            {
                return "后天" + d1.ToString("H:mm");
            }
            if (d1.Date.AddDays(1) == d2.Date)
            {
                return "昨天" + d1.ToString("H:mm");
            }
            string s = "";
            if (d1.Year == d2.Year)
            {
                s = d1.ToString("M/d");
            }
            else
            {
                s = d1.ToString("yyyy/M/d");
            }
            if (!hasHm)
            {
                return s;
            }
            return s + d1.ToString(" H:mm");
        }


        public static Image GetRecuImg(Thing ev)
        {
            // Only the two recurring kinds have an icon; every other type gets the fallback image
            // resource.
            switch (ev.RecuType)
            {
                case emThingRecurType.MetaRecur:
                    return Resources.loop_h10;
                case emThingRecurType.EvRecur:
                    return Resources.loop12;
            }
            return Resources.null_1;
        }
        public static string GetStatusStr(emThingStatus e)
        {
            switch (e)
            {
                case emThingStatus.Finish:
                    return "结束";
                case emThingStatus.Todo:
                    return "待办";
                case emThingStatus.All:
                    return "全部";
                default:
                    // Any value outside the three handled statuses throws rather than returning a
                    // label.
                    throw new Exception("not exist the emThingStatus.");
            }
        }

        public string GetRangeStr(emThingDoRange r)
        {
            switch (r)
            {
                case emThingDoRange.All:
                    return "修改全部";
                case emThingDoRange.Next:
                    return "修改此事务及未来事务";
                case emThingDoRange.One:
                    return "仅修改此事务";
                default:
                    // Unlike GetStatusStr, an unknown range returns an empty string instead of
                    // throwing.
                    return "";
            }
        }

        /// <summary>
        /// Returns {start, end} where start is midnight and end is one second before the next
        /// period begins. ScheThisMonth on the 17th: start = today minus 16 days = the 1st at
        /// 00:00, end = the 1st of next month minus one second = 23:59:59 on the last day. Unknown
        /// keys fall to today.
        /// </summary>
        public static DateTime[] GetScheduleTime(string scheStr)
        {
            DateTime s,e;
            switch (scheStr)
            {
                case ThingHelper.ScheNextWeek:
                    // Both week ranges are built from DateTimeSys.GetWeekOneDate and last seven
                    // days each, the next week's range beginning seven days after this week's.
                    s = DateTimeSys.GetWeekOneDate(DateTime.Now).Date.AddDays(7);
                    e = s.AddDays(7).AddSeconds(-1);
                    break;
                case ThingHelper.ScheThisWeek:
                    s = DateTimeSys.GetWeekOneDate(DateTime.Now).Date;
                    e = s.AddDays(7).AddSeconds(-1);
                    break;
                case ThingHelper.Sche7day:
                    s = DateTime.Now.Date;
                    e = s.AddDays(7).AddSeconds(-1);
                    break;
                case ThingHelper.ScheAfterTomorrow:
                    s = DateTime.Now.Date.AddDays(2);
                    e = s.AddDays(1).AddSeconds(-1);
                    break;
                case ThingHelper.ScheTomorrow:
                    s = DateTime.Now.Date.AddDays(1);
                    e = s.AddDays(1).AddSeconds(-1);
                    break;
                case ThingHelper.ScheThisMonth:
                    s = DateTime.Now.Date.AddDays(-DateTime.Now.Day+1);
                    e = s.AddMonths(1).AddSeconds(-1);
                    break;
                case ThingHelper.ScheNextMonth:
                    s = DateTime.Now.Date.AddDays(-DateTime.Now.Day+1).AddMonths(1);
                    e = s.AddMonths(1).AddSeconds(-1); 
                    break;
                default:
                    s = DateTime.Now.Date;
                    e = s.AddDays(1).AddSeconds(-1);
                    break;
            }
            return new DateTime[]{s,e};
        }

        /// <summary>
        /// Produces "start~end" for a new item: the start is passed through
        /// DateTimeSys.SetDayDefaultHour, while the end keeps the final second computed by
        /// GetScheduleTime.
        /// </summary>
        public static string GetScheduleTimeStrForAdd(string scheStr)
        {
            DateTime[] dates = GetScheduleTime(scheStr);
            DateTime s = dates[0];
            s = DateTimeSys.SetDayDefaultHour(s);
            return DateTimeSys.ToShortDateTimeStr(s) + ThingHelper.TIME_SPLITER + DateTimeSys.ToShortDateTimeStr(dates[1]);
        }

        /// <summary>
        /// Prefixes the schedule name. Week and seven-day keys add a month-day range, single-day
        /// keys add that day's month, day and weekday, and the month keys add nothing after the
        /// name.
        /// </summary>
        public static string GetScheduleNameAndTime(string scheStr)
        {

            StringBuilder s = new StringBuilder().Append(GetScheduleName(scheStr));
            switch (scheStr)
            {
                case ThingHelper.ScheNextWeek:
                    s.Append(" ");
                    DateTime[] dates = GetScheduleTime(scheStr);
                    s.Append(DateTimeSys.ToMonthDay(dates[0])).Append("~").Append(DateTimeSys.ToMonthDay(dates[1]));
                    break;
                case ThingHelper.ScheThisWeek:
                    s.Append(" ");
                    DateTime[] dates1 = GetScheduleTime(scheStr);
                    s.Append(DateTimeSys.ToMonthDay(dates1[0])).Append("~").Append(DateTimeSys.ToMonthDay(dates1[1]));
                    break;
                case ThingHelper.Sche7day:
                    s.Append(" ");
                    DateTime[] dates2 = GetScheduleTime(scheStr);
                    s.Append(DateTimeSys.ToMonthDay(dates2[0])).Append("~").Append(DateTimeSys.ToMonthDay(dates2[1]));
                    break;
                case ThingHelper.ScheAfterTomorrow:
                    s.Append(" ");
                    // Uses DateTime.Now plus days directly instead of GetScheduleTime; only the
                    // date part matters to the displayed text.
                    DateTime afterTomorrow = DateTime.Now.AddDays(2);
                    s.Append(DateTimeSys.ToMonthDayWeek(afterTomorrow));
                    break;
                case ThingHelper.ScheTomorrow:
                    s.Append(" ");
                    DateTime tomorrow = DateTime.Now.AddDays(1);
                    s.Append(DateTimeSys.ToMonthDayWeek(tomorrow));
                    break;
                case ThingHelper.ScheThisMonth:
                case ThingHelper.ScheNextMonth:
                    break;
                case ThingHelper.ScheToday:
                default:
                    s.Append(" ");
                    s.Append(DateTimeSys.ToMonthDayWeek(DateTime.Now));
                    break;
            }
            return s.ToString();
        }

        public static string GetScheduleName(string scheStr)
        {
            switch (scheStr)
            {
                case ThingHelper.ScheNextWeek:
                    return "下周";
                case ThingHelper.ScheThisWeek:
                    return "本周";
                case ThingHelper.Sche7day:
                    return "7天";
                case ThingHelper.ScheAfterTomorrow:
                    return "后天";
                case ThingHelper.ScheTomorrow:
                    return "明天";
                case ThingHelper.ScheThisMonth:
                    return "本月";
                case ThingHelper.ScheNextMonth:
                    return "下月";
                case ThingHelper.ScheToday:
                default:
                    return "今天";
            }
        }

        /// <summary>
        /// Turns a short expression into {start, end}. Start defaults to today 09:00 and end to the
        /// current moment; expressions that match no case return those defaults unchanged. Matching
        /// ignores case. Each end is 23:59 of its last day, and the digit before d, w, m or y is an
        /// offset of 0 or 1 periods.
        /// </summary>
        public DateTime[] GetDateTimeByExpr(string expr)
        {
            DateTime[] se = new DateTime[] { DateTime.Now.Date.AddHours(9), DateTime.Now};
            switch (expr.ToLower())
            { 
                case "0d"://今天
                    se[1] = se[1].Date.AddDays(1).AddMinutes(-1);
                    break;
                case "1d":
                    se[0] = se[0].AddDays(1);
                    se[1] = se[0].Date.AddDays(1).AddMinutes(-1);
                    break;
                case "2d":
                    se[0] = se[0].AddDays(2);
                    se[1] = se[0].Date.AddDays(1).AddMinutes(-1);
                    break;
                case "0d~1d":
                    // Ranges with "~" keep today's start and move only the end, so "0d~1d" ends at
                    // 23:59 tomorrow.
                    se[1] = se[1].Date.AddDays(2).AddMinutes(-1);
                    break;
                case "0d~2d":
                    se[1] = se[1].Date.AddDays(3).AddMinutes(-1);
                    break;
                case "1d~2d":
                    se[0]=se[0].AddDays(1);
                    // Start moves to tomorrow 09:00; the end is still computed from today, giving
                    // 23:59 two days ahead.
                    se[1] = se[1].Date.AddDays(3).AddMinutes(-1);
                    break;
                case "0w":
                    se[0] = DateTimeSys.GetWeekOneDate(se[0]).AddHours(9);
                    se[1] = se[0].Date.AddDays(7).AddMinutes(-1);
                    break;
                case "1w":
                    // Built from the 09:00 start so that d keeps the 09:00 time; the next week
                    // then starts seven days later at that hour.
                    DateTime d = DateTimeSys.GetWeekOneDate(se[0]).AddHours(9);
                    se[0] = d.AddDays(7);
                    se[1] = se[0].Date.AddDays(7).AddMinutes(-1);
                    break;
                case "0m":
                    // Subtracting Day-1 days lands on the 1st of the month at 09:00; on the 17th
                    // that is 16 days back. The end is the 1st at midnight plus one month minus
                    // one minute.
                    se[0] = se[0].AddDays(-(se[0].Day-1));
                    se[1] = se[0].Date.AddMonths(1).AddMinutes(-1);
                    break;
                case "1m":
                    se[0] = se[0].AddDays(-(se[0].Day-1)).AddMonths(1);
                    se[1] = se[0].Date.AddMonths(1).AddMinutes(-1);
                    break;
                case "0y":
                    // DayOfYear-1 days back reaches 1 January at 09:00; the end is the next 1
                    // January at midnight minus one minute.
                    se[0] = se[0].AddDays(-(se[0].DayOfYear - 1));
                    se[1] = se[0].Date.AddYears(1).AddMinutes(-1);
                    break;
                case "1y":
                    se[0] = se[0].AddDays(-(se[0].DayOfYear - 1)).AddYears(1);
                    se[1] = se[0].Date.AddYears(1).AddMinutes(-1);
                    break;
            }
            return se;
        }
        
        #region 操作
        /// <summary>
        /// Non-recurring things are edited with range One without asking. Recurring things first
        /// show a range dialog, and closing it without OK cancels the edit. The edit form opens
        /// modeless with frm as owner.
        /// </summary>
        public void OpenEditFrom(Form frm, Thing t)
        {
            emThingDoRange range = emThingDoRange.One;
            if (t.RecuType != emThingRecurType.NoRecur)
            {
                FrmDoRangeSelect f = new FrmDoRangeSelect(t, emThingHandleType.Edit);
                if (f.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                range = f.DoRange;
            }
            new FrmEdit(t, range).Show(frm);
        }
        /// <summary>
        /// Chooses which FrmAdd argument receives param.Factor from the list type: folder-like
        /// lists pass it as the folder, tag lists as the tag, date lists as the time text. Schedule
        /// lists first turn the schedule key into a "start~end" string. Other list types keep the
        /// configured default folder and empty tag and time.
        /// </summary>
        public void OpenAddChildFrom(Form frm, ThingListParam param, string title)
        { 
            string folderId = ConfigCenter.DefaultFolderId;
            string tagOne = "";
            string dateTime = "";
            switch (param.ListType)
            {
                case emThingListType.Folder:
                case emThingListType.Tree:
                case emThingListType.Thing:
                    folderId = param.Factor;
                    break;
                case emThingListType.Tag:
                    tagOne = param.Factor;
                    break;
                case emThingListType.Date:
                    dateTime = param.Factor;
                    break;
                case emThingListType.Schedule:
                    dateTime = ThingHelper.GetScheduleTimeStrForAdd(param.Factor);
                    break;
            }
            new FrmAdd(emThingDoType.AddChild, title, folderId,tagOne,dateTime).Show(frm);
        }
        /// <summary>
        /// Collects only plain non-recurring things of type Thing, each id followed by '&amp;', and
        /// passes that string in the FrmAdd argument slot used for the folder in other calls.
        /// </summary>
        public void OpenMergeFrom(Form frm, IList<Thing> ls)
        {
            if(ls==null)
            {
                return;
            }
            StringBuilder s = new StringBuilder();
            foreach(Thing t in ls)
            {
                if (t.ThingType == emThingType.Thing && t.RecuType == emThingRecurType.NoRecur)
                {
                    s.Append(t.ThingId + "&");
                }
            }
            // Fewer than two characters means no id with its '&' was collected, so a message is
            // shown instead of opening the form.
            if (s.Length < 2)
            {
                Tool.DisFrmMsg("没有需合并的事情，循环事情禁止合并！",frm);
                return;
            }
            new FrmAdd(emThingDoType.Merge, "", s.ToString(), "","").Show(frm);
        }
        /// <summary>
        /// Encodes every selected item as "thingId,recurId" joined by '&amp;'; the Substring call
        /// removes the trailing '&amp;' from the last entry.
        /// </summary>
        public void OpenCopyToOneFrom(Form frm, IList<Thing> ls)
        {
            if (ls == null)
            {
                return;
            }
            StringBuilder s = new StringBuilder();
            foreach (Thing t in ls)
            {
                s.Append(t.ThingId + "," + t.RecurId + "&");
            }
            new FrmAdd(emThingDoType.CopyToOne, "", s.ToString().Substring(0,s.Length-1), "", "").Show(frm);
        }
        public void OpenRecurListFrom(Form frm, string thingId)
        {
           new  WinUI.ThingList.FrmRecurList(thingId).Show(frm);
        }

        /// <summary>
        /// When no entry password is configured, opens the setup dialog and returns false whatever
        /// that dialog does, so callers must ask again after the user has set one.
        /// </summary>
        public static bool IsSetEncrityPw(Form frm)
        {
            if (string.IsNullOrEmpty(ConfigCenter.EntryPw))
            {
                new EncrtyPwSet().ShowDialog(frm);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same password-setup check, then returns true only when the password dialog closes with
        /// OK.
        /// </summary>
        public static bool VaildNotePw(Form frm)
        {
            if (string.IsNullOrEmpty(ConfigCenter.EntryPw))
            {
                new EncrtyPwSet().ShowDialog(frm);
                return false;
            }
            return new FrmEncrityPw().ShowDialog(frm) == DialogResult.OK;
        }

        /// <summary>
        /// 设置数据加密，备注与附件硬盘文件。
        /// </summary>
        public bool DataAndAnnexEncryDecry(IList<Thing> ls, bool isEncrypt,bool isTouchSetEncryEvent)
        {
            if (ls == null || ls.Count < 1)
            {
                return true;
            }
            // One worker is created per ThingHelper instance and reused; handlers are attached
            // only at creation so they are not added twice.
            if(bwDataEncryDecry==null)
            {
                bwDataEncryDecry=new System.ComponentModel.BackgroundWorker();
                bwDataEncryDecry.DoWork += new System.ComponentModel.DoWorkEventHandler(bwDataEncryDecry_DoWork);
                bwDataEncryDecry.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bwDataEncryDecry_RunWorkerCompleted);
            }
            if (bwDataEncryDecry.IsBusy)
                return false;
            // These fields are read by the worker thread, so they are written only after the
            // IsBusy check to avoid changing the settings of a run in progress.
            mIsEncrypt=isEncrypt;
            mIsTouchSetEncryEvent = isTouchSetEncryEvent;
            mEncryDecryList = null;
            mEncryDecryList=ls;
            bwDataEncryDecry.RunWorkerAsync();
            return true;
        }
        System.ComponentModel.BackgroundWorker bwDataEncryDecry;
        private IList<Thing> mEncryDecryList;
        private bool mIsEncrypt;
        private bool mIsTouchSetEncryEvent;
        void bwDataEncryDecry_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            DataAndAnnexEncryDecry();
        }
        void bwDataEncryDecry_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on completion of the whole batch, and only when the caller asked for the
            // encryption event to be raised.
            if (mIsTouchSetEncryEvent)
            {
                new ThingSys().TouchSetEncryptEvent();
            }
        }
        private void DataAndAnnexEncryDecry()
        {
            if (mEncryDecryList == null || mEncryDecryList.Count < 1)
            {
                return;
            }
            // The list is expanded to include every descendant, so encrypting a parent also covers
            // its subtree.
            IList<Thing> ls1 = new ThingSys().GetDescendantsAndOwn(mEncryDecryList);
            string ap = AnnexUtil.GetAnnexDirPath();
            foreach (Thing t in ls1)
            {
                // On encryption the record flag is set before the files are processed, and a
                // failed file does not undo it.
                if (mIsEncrypt)
                {
                    new ThingSys().SetEncrypt(t, mIsEncrypt);
                    EncryDecryAnnex(t, mIsEncrypt, ap);
                }
                else
                {
                   // On decryption the flag is cleared only when every attachment file decrypted,
                   // so a thing whose files could not all be decrypted stays marked as encrypted.
                   if (EncryDecryAnnex(t, mIsEncrypt, ap))
                   {
                        new ThingSys().SetEncrypt(t, mIsEncrypt);
                    }
                }
            }
        }
        /// <summary>
        /// 事情加密或解密附件
        /// </summary>
        /// <returns>true为全成功，false为其中有失败</returns>
        private bool EncryDecryAnnex(Thing t, bool isEncrypt, string annexDir)
        {
            // Attachments are looked up by both thing id and recurrence id, and each file path is
            // the attachment directory joined directly with the stored file name.
            IList<Entity.Annex> ls = AnnexSys.GetByThing(t.ThingId, t.RecurId);
            bool r = true;
            foreach (Entity.Annex a in ls)
            {
                // A failure on one file is caught so the rest are still processed; it is reported
                // only through the false return value.
                try
                {
                    if (isEncrypt)
                    {
                        PubSecurity.SimpleEncryptFile(annexDir + a.FileName, annexDir);
                    }
                    else
                    {
                        PubSecurity.SimpleDecryptFile(annexDir + a.FileName, annexDir);
                    }
                }
                catch (Exception ) {
                    r = false;
                }
            }
            return r;
        }
        #endregion

        #region 删除

        /// <summary>
        /// Recurring things ask for the deletion range. Non-recurring things with children ask for
        /// confirmation showing the child count, while those without children go straight to the
        /// recycle bin. Declining either dialog returns without changes.
        /// </summary>
        public void ToRecycle(Form frm, Thing t)
        { 
            emThingDoRange range =  emThingDoRange.One;
            if (t.RecuType != emThingRecurType.NoRecur)
            {
                FrmDoRangeSelect f = new FrmDoRangeSelect(t, emThingHandleType.ToRecycle);
                if (f.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                range = f.DoRange;
            }
            else
            {
                // The count uses emThingStatus.All, so finished children are counted as well as
                // open ones.
                int childCount = ThingSys.GetChildSum(t.ThingId, emThingStatus.All);
                if (childCount > 0)
                {
                    if (MessageBoxMy.MsgBoxMy(frm, 
                        t.Title + "\r\n\r\n"+
                        "有 " + childCount + " 条子事情，确定将此事情及所有子孙事情放入回收站？", true) != DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            if (new ThingSys().ToRecycleIncludeChild(t,range))
            {
                Tool.DisMsgAtMain("放入回收站");
            }
            else
            {
                Tool.DisFrmMsg("删除失败！", frm);
            }
        }

        #endregion

        #region 标签

        public void SetTag(Form frm, IList<Thing> ls)
        {
            if (ls == null || ls.Count < 1)
            {
                return;
            }
            IList<Tag> ts = null;
            // Existing tags are preloaded only for a single thing; with several selected the
            // dialog is given null.
            if (ls.Count == 1)
            {
                ts = new TagSys().GetByThing(ls[0].ThingId);
            }
            FrmTagSelect f = new FrmTagSelect(ts);
            if (f.ShowDialog(frm) == DialogResult.OK)
            {
                IList<Tag> ls1 = f.SelectedTags;
                // The chosen tags are applied to every selected thing in one call; a failure shows
                // a message, and cancelling the dialog changes nothing.
                if (!new ThingSys().SetTags(ls, ls1))
	            {
                    Tool.DisFrmMsg("设置标签失败",frm);
                    return;
	            }
            }
        }

        #endregion

        #region navigate_body
        /// <summary>
        /// Each entry in ids is "thingId" or "thingId,recurId"; empty entries and ids that do not
        /// load are skipped. With exactly one entry only body paragraphs are written for that
        /// thing, without its title or an outer list. With several, each thing becomes a
        /// &lt;ul&gt;&lt;li&gt; block with its title and body, followed by its sorted descendants.
        /// </summary>
        public string getBodyIncludeClilds(string[] ids)
        {
            // Shared with the recursive helper and keyed by thing id alone, so a thing listed both
            // as a root and as a descendant, or twice with different recurrence ids, is rendered
            // once.
            List<string> mAlreadyBuildIdLs = new List<string>();
            StringBuilder sb = new StringBuilder();
            // Counts entries before blanks are skipped, so one id plus an empty entry uses list
            // mode rather than body-only mode.
            bool onlyBody = ids.Count() == 1;
            foreach (string id in ids)
            {
                if (id=="")
                {
                    continue;
                }
                string[] d= id.Split(ThingHelper.SPLIT_MARK);
                if (mAlreadyBuildIdLs.Contains(d[0]))
                {
                    continue;
                }
                Thing t = ThingSys.GetBase(d[0], d.Length>1?d[1]:"");
                if (t == null)
                    continue;

                mAlreadyBuildIdLs.Add(d[0]);
                if (onlyBody)
                {
                    if (t.hasRemark())
                    {
                        if (t.IsEncrypt)
                        {
                            // Decrypts the body on the loaded object only for rendering; no save
                            // call follows here.
                            t.Body = PubSecurity.SimpleDecryptStr(t.Body);
                            AnnexUtil.DecryptAnnex(t);
                        }
                        sb.Append("<p>" + AnnexUtil.ReplaceAnnexPath(t, null) + "</p>");
                    }
                }
                else
                { 
                    sb.Append("<ul>");
                    sb.Append("<li>" + t.Title);
                    if (!t.hasRemark())
                    {
                        sb.Append("</li>");
                    }
                    else
                    {
                        if (t.IsEncrypt)
                        {
                            t.Body = PubSecurity.SimpleDecryptStr(t.Body);
                            AnnexUtil.DecryptAnnex(t);
                        }
                        sb.Append("<p>" + AnnexUtil.ReplaceAnnexPath(t, null) + "</p></li>");
                    }
                }
                // Children of every status are included and sorted into tree order before the
                // recursive walk, which puts them inside this thing's list in list mode.
                IList<Thing> childs = ThingSys.GetChilds(t.ThingId, emThingStatus.All);
                ThingSort.SortListTree(childs);
                buildBodyIncludeClilds(childs, sb,mAlreadyBuildIdLs);
                if (!onlyBody)
                {
                    sb.Append("</ul>");
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Depth-first walk: each child opens a &lt;ul&gt;, writes its title and body, recurses
        /// into its own children, then closes the &lt;ul&gt;, so nesting depth follows the tree.
        /// Ids already in mAlreadyBuildIdLs are skipped along with their subtrees.
        /// </summary>
        private void buildBodyIncludeClilds(IList<Thing> notes, StringBuilder sb, List<string> mAlreadyBuildIdLs)
        {
            foreach (Thing n in notes)
            {
                string id = n.ThingId;
                if (!mAlreadyBuildIdLs.Contains(id))
                {
                    mAlreadyBuildIdLs.Add(id);
                    sb.Append("<ul>");
                    sb.Append("<li>" + n.Title);
                    if (!n.hasRemark())
                    {
                        sb.Append("</li>");
                    }
                    else
                    {
                        // The full record is loaded with GetBase before the body is decrypted and
                        // written.
                        Thing t = ThingSys.GetBase(id, n.RecurId);
                        if (t.IsEncrypt)
                        {
                            t.Body = PubSecurity.SimpleDecryptStr(t.Body);
                            AnnexUtil.DecryptAnnex(t);
                        }
                        sb.Append("<p>" + AnnexUtil.ReplaceAnnexPath(t, null) + "</p>");
                    }
                    IList<Thing> childs = ThingSys.GetChilds(id, emThingStatus.All);
                    ThingSort.SortListTree(childs);
                    buildBodyIncludeClilds(childs, sb, mAlreadyBuildIdLs);
                    sb.Append("</ul>");
                }
            }
        }
        #endregion

        /// <summary>
        /// A shared static 9-point underlined font created once for the class.
        /// </summary>
        internal static readonly Font finanshFont = new Font("宋体", 9f, FontStyle.Underline, GraphicsUnit.Point);
    }
}
