/*
 * Turns one line of quick-entry text into a Thing, and tells an editor which mark the cursor sits
 * after. Parse removes marks one kind at a time with regular expressions, in this order: priority
 * (^), tags (#), alarms (!), date range (&), repeat (*), then a quoted body; each also has /x. and
 * long forms. Whatever text is left, with escaped marks restored, becomes the title. ParseMarkType
 * and GetKeyStr look only at the text before the cursor to find the open mark and the partial word
 * typed after it. A mark preceded by / is treated as escaped.
 */
using System.Text.RegularExpressions;
using System.Text;
using System;
using System.Collections.Generic;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.Sys
{
    public sealed class TextThingParse
    {
        public enum emThingMarkType
        {
            /// <summary>
            /// #
            /// </summary>
            Tag,
            /// <summary>
            /// &
            /// </summary>
            Time,
            /// <summary>
            /// ^
            /// </summary>
            Priority,
            /// <summary>
            /// !
            /// </summary>
            Alarm,
            /// <summary>
            /// *
            /// </summary>
            Repeat,
            /// <summary>
            /// / 或空格
            /// </summary>
            End,
            /// <summary>
            /// '""
            /// </summary>
            Remark,
            None,
        }

        /// <summary>
        /// Each blank pattern matches the end of the text before the cursor: an unescaped mark,
        /// optionally followed by items already finished with a comma (tags, alarms) or by a start
        /// time and ~ (dates).
        /// </summary>
        private const string blankTagReg = "(?<!/)(#|/t\\.|(/tag\\.))(([^/]*[,，])*)$";
        private const string blankTimeReg = "(?<!/)(&|/d\\.|(/date\\.))(([\\d-tT:：]*\\~)?)$";
        /// <summary>
        /// A trailing space, a trailing slash, or a slash followed by one of t, a, d, r or l counts
        /// as End.
        /// </summary>
        private const string endMarkReg = "([/\\s]|(/[tadrl]))$";
        private const string blankPriortyReg = "(?<!/)(\\^|/l\\.|(/level\\.))$";
        private const string blankAlarmReg = "(?<!/)(\\!|/a\\.|(/alarm\\.))(([^/\\s]*[,，])*)$";
        private const string blankRepeatReg = "(?<!/)(\\*|/r\\.|(/repeat\\.))$";

        /// <summary>
        /// 判断最后的字符类型,注意:.d 空格分开的
        /// </summary>
        public static emThingMarkType ParseMarkType(string str, int index)
        {
            // Empty text is End. An index outside 0..length checks the whole string; otherwise
            // only the text before the index is checked.
            if (str == string.Empty)
            {
                return emThingMarkType.End;
            }
            string lastS = (index < 0 || index > str.Length) ? str : str.Substring(0, index);
            // The first match wins, in this order. For example 'buy #' is Tag, 'buy #home,' is
            // still Tag because finished comma items are allowed, and 'buy #home ' is End because
            // of the trailing space.
            if (RegexIsMatch(lastS, blankTagReg))
            {
                return emThingMarkType.Tag;
            }
            if (RegexIsMatch(lastS, blankTimeReg))
            {
                return emThingMarkType.Time;
            }
            if (RegexIsMatch(lastS, endMarkReg))
            {
                return emThingMarkType.End;
            }
            if (RegexIsMatch(lastS, blankPriortyReg))
            {
                return emThingMarkType.Priority;
            }
            if (RegexIsMatch(lastS, blankAlarmReg))
            {
                return emThingMarkType.Alarm;
            }
            if (RegexIsMatch(lastS, blankRepeatReg))
            {
                return emThingMarkType.Repeat;
            }
            return emThingMarkType.None;
        }
        /// <summary>
        /// Returns the partial word typed after the open mark. For Tag, 'buy #wo' gives 'wo'. For
        /// Alarm and Repeat the lookbehind skips digits right after the mark, so '!10mi' gives
        /// 'mi'. Strings shorter than two characters give an empty string.
        /// </summary>
        public static string GetKeyStr(string s, emThingMarkType markType)
        {
            if (s.Length < 2)
            {
                return "";
            }
            string reg;
            switch (markType)
            {
                case emThingMarkType.Alarm: reg = "(?<=((，|,|\\!|\\*|(/a|/alarm)\\.)\\d*))[^,，\\s\\d]+$"; break;
                case emThingMarkType.Repeat: reg = "(?<=((，|,|\\!|\\*|(/r|/repeat)\\.)\\d*))[^,，\\s\\d]+$"; break;
                case emThingMarkType.Priority: reg = "(?<=(\\^|/l\\.|(/level\\.)))[^\\s]+$"; break;
                case emThingMarkType.Time: reg = "(?<=((\\~|&|/d\\.|(/date\\.))\\d*))[^\\s]+$"; break;
                case emThingMarkType.Tag: reg = "(?<=(，|,|#|\\$|/[t]\\.|(/tag\\.)))[^/,，]+$"; break;
                default: reg = "(?<=([\\^\\&\\.]))[^/,，]+$"; break;
            }
            return Regex.Match(s, reg, RegexOptions.IgnoreCase).Value;
        }

        /// <summary>
        /// 如果字符串为空返回null
        /// </summary>
        public static Thing Parse(string str)
        {
            // Gives null when the trimmed input is empty, or when no title is left once every mark
            // has been removed.
            string s = str.Trim();
            if (s == string.Empty)
            {
                return null;
            }
            Thing ev = new Thing();
            // GetParsedStr removes every match from s but returns only the last one, so '^1 ^3'
            // removes both and sets priority 3.
            string pStr = GetParsedStr(ref s, "(?<!/)(\\^|/l\\.|(/level\\.))\\d+\\s?");
            if (pStr != string.Empty)
            {
                // The pattern needs digits after the mark, so removing the mark text (lower-cased,
                // which also covers /L.) leaves only the number.
                ev.Priority = int.Parse(pStr.ToLower().Replace("^", "").Replace("/l.", "").Replace("/level.", ""));
            }

            // Tags keep every match, joined by commas, so '#a #b' hands '#a,#b' to ParseStrSetTag;
            // '//' inside a tag stands for an escaped slash.
            pStr = GetParsedStrMore(ref s, "(?<!/)(#|/t\\.|(/tag\\.))([^/!#&\"\\'\\$\\^\\*]|(?://))*\\s?");
            ParseStrSetTag(ref ev, pStr);

            pStr = GetParsedStr(ref s, "(?<!/)(\\!|/a\\.|(/alarm\\.))[^/!$#&\\^\\*\\s]*\\s?");
            // With no alarm mark, ParseAlarmStr receives an empty string.
            ev.AlarmList = AlarmSys.ParseAlarmStr(pStr.ToLower().Replace("!", "").Replace("/a.", "").Replace("/alarm.", ""));

            pStr = GetParsedStr(ref s, "(?<!/)(&|/d\\.|(/date\\.))([\\d-tT\\~:：/])*\\s?");
            ParseTime(ref ev, pStr);

            pStr = GetParsedStr(ref s, "(?<!/)(\\*|/r\\.|(/repeat\\.))\\w+\\s?");
            // Repeat is parsed after the date so that ParseRRuleStr can take the weekday, day or
            // month from DTStart.
            ev.RecurRule = ParseRRuleStr(pStr.ToLower().Replace("*", "").Replace("/r.", "").Replace("/repeat.", ""), ev);

            // The body is text inside straight double or single quotes (a doubled quote is allowed
            // inside) or inside curly quotes. Its first and last characters, the quotes, are cut
            // off, and the quoted text is removed from the title.
            pStr = GetParsedStr(ref s, "(?<!/)((\"(([^\"]|(?:\"\"))+)\")|('(([^']|(?:''))+)')|(“.+”)|(‘.+’))");
            if (!string.IsNullOrWhiteSpace(pStr))
            {
                ev.Body = pStr.Remove(0, 1);
                ev.Body = ev.Body.Remove(ev.Body.Length - 1);
            }

            //Process the exit marks,such as special symbol.
            s = s.Replace("/#", "#").Replace("/&", "&").Replace("/!", "!").Replace("/*", "*").Replace("/^", "^").Trim();
            if (s == string.Empty)
            {
                return null;
            }
            ev.Title = s;
            return ev;
        }
        /// <summary>
        /// timeStr :20140101T010101~20140102T020202
        ///        20140101T010101~
        ///        20140101T010101
        ///        ~20140102T020202
        ///        20140101T020202
        ///        01-01~02-02
        ///        01-01
        ///        ~01-02
        /// </summary>
        /// <param name="ev"></param>
        /// <param name="timeStr"></param>
        private static void ParseTime(ref Thing ev, string timeStr)
        {
            // After the mark is removed, the text is split on '~' into start and end, and either
            // side may be empty; '~01-02' sets only an end.
            if (string.IsNullOrWhiteSpace(timeStr))
            {
                return;
            }
            string[] timeS = timeStr.ToLower().Replace("&", "").Replace("/d.", "").Replace("/date.", "").Split(new char[] { '~' });
            DateTime d;
            if (timeS[0].Length > 0 && TryParseTime(timeS[0], out d))
            {
                ev.DTStart = d;
            }
            if (timeS.Length > 1 && timeS[1].Length > 0 && TryParseTime(timeS[1], out d))
            {
                ev.DTEnd = d;
            }
            // When only an end is given, the start becomes midnight of the end's day.
            if (!ev.DTStart.HasValue && ev.DTEnd.HasValue)
            {
                ev.DTStart = ev.DTEnd.Value.Date;
            }
            //判断时的12-1情况
            else if (ev.DTEnd.HasValue && ev.DTStart.HasValue)
            {
                var dts = ev.DTStart.Value;
                var dte = ev.DTEnd.Value;
                // When the end is not after the start: a December start with a January end in the
                // same year moves the end a year on, so &12-30~01-02 spans the new year. Otherwise
                // the end becomes 23:59 of the start day.
                if (dts >= dte)
                {
                    if (dts.Month == 12 && dte.Month == 1 && dts.Year == dte.Year)
                    {
                        ev.DTEnd = dte.AddYears(1);
                    }
                    else
                    {
                        ev.DTEnd = dts.Date.AddDays(1).AddMinutes(-1);
                    }
                }
            }
            // With a repeat rule present, a missing start becomes now plus one day, and a missing
            // end becomes 23:59 of the start day.
            if (ev.RecurRule != string.Empty)
            {
                if (!ev.DTStart.HasValue)
                {
                    ev.DTStart = System.DateTime.Now.AddDays(1);
                }
                if (!ev.DTEnd.HasValue)
                {
                    ev.DTEnd = ev.DTStart.Value.Date.AddDays(1).AddMinutes(-1);
                }
            }
            // An alarm trigger containing -P is a negative duration relative to the start, so with
            // no start the start is set to now plus one day.
            if (!ev.DTStart.HasValue && ev.AlarmList != null)
            {
                foreach (var a in ev.AlarmList)
                {
                    if (a.Trigger.Contains("-P"))
                    {
                        ev.DTStart = System.DateTime.Now.AddDays(1);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Tries the text as a full date first, then with the current year and a dash in front, so
        /// a month-day text such as '01-05' falls in this year.
        /// </summary>
        private static bool TryParseTime(string s, out DateTime d)
        {
            return (DateTime.TryParse(s, out d) ||
                DateTime.TryParse(DateTime.Now.ToString("yyyy-") + s, out d));
        }
        /// <summary>
        /// Marks are stripped and full-width commas turned into commas; each name is then looked up
        /// by full name in TagSys's cache. Names with no cached tag are dropped, and TagList is
        /// replaced even when no name matches.
        /// </summary>
        private static void ParseStrSetTag(ref Thing ev, string tagStr)
        {
            if (string.IsNullOrEmpty(tagStr))
            {
                return;
            }
            string[] tagStrArr = tagStr.Replace("#", "").Replace("/t.", "").Replace("/T.", "").Replace("/tag.", "").Replace("，", ",").Split(new char[] { ',' });
            IList<Tag> qt = new List<Tag>();
            foreach (var t in tagStrArr)
            {
                string tn = t.Trim().Replace("//", "/");
                //可以摸糊加上之前的标签，但不新建标签
                if (tn != string.Empty)
                {
                    Tag nowTag = TagSys.GetFormCacheByFullName(tn);
                    if (nowTag != null)
                    {
                        qt.Add(nowTag);
                    }
                }
            }
            ev.TagList = qt;
        }
        /// <summary>
        /// Digits give the interval (default 1), and the non-digit word that ends at a word
        /// boundary picks the frequency. For example '2day' gives FREQ=DAILY;INTERVAL=2 with UNTIL
        /// one year after the start. The work rule ignores the interval, year rules run for 60
        /// years, and an unknown word gives an empty rule.
        /// </summary>
        private static string ParseRRuleStr(string rruleStr, Thing ev)
        {
            if (string.IsNullOrEmpty(rruleStr))
            {
                return "";
            }

            string rrule = "FREQ=";
            Match mInt = Regex.Match(rruleStr, "\\d+", RegexOptions.IgnoreCase);
            string intv = (mInt.Value == string.Empty ? "1" : mInt.Value);
            Match mchar = Regex.Match(rruleStr, "\\D+\\b", RegexOptions.IgnoreCase);//work不能截断为wor,所以用\b结束符
            DateTime untilV = ev.DTStart.HasValue ? ev.DTStart.Value : System.DateTime.Now.AddDays(1);
            switch (mchar.Value.ToLower())
            {
                #region rrule
                case "work":
                    rrule = rrule + "WEEKLY;BYDAY=MO,TU,WE,TH,FR";
                    untilV = untilV.AddYears(1);
                    break;
                case "day":
                    rrule = rrule + "DAILY;INTERVAL=" + intv;
                    untilV = untilV.AddYears(1);
                    break;
                case "week":
                    // The weekday and month day come from the start date, or from tomorrow without
                    // one. The first two letters of the English day name give the iCalendar code,
                    // for example "Monday" gives "MO".
                    rrule = rrule + "WEEKLY;BYDAY=" + untilV.DayOfWeek.ToString().Substring(0, 2).ToUpper() + ";INTERVAL=" + intv;
                    untilV = untilV.AddYears(1);
                    break;
                case "month":
                    rrule = rrule + "MONTHLY;BYMONTHDAY=" + untilV.Day.ToString() +
                     ";INTERVAL=" + intv;
                    untilV = untilV.AddYears(1);
                    break;
                case "year":
                    rrule = rrule + "YEARLY;BYMONTH=" + untilV.Month.ToString() +
                    ";BYMONTHDAY=" + untilV.Day.ToString() +
                     ";INTERVAL=" + intv;
                    untilV = untilV.AddYears(60);
                    break;
                default:
                    rrule = "";
                    break;
                    #endregion rrule
            }
            if (rrule != string.Empty)
            {
                // UNTIL is the limit date converted to UTC and written in iCalendar form.
                rrule = rrule + ";UNTIL=" + DateTimeSys.ToICalString(DateTimeSys.ToUtcTime(untilV), true);
            }
            return rrule;
        }

        #region help
        /// <summary>
        /// Removes every match from s and returns only the last match, trimmed, or an empty string
        /// when nothing matches.
        /// </summary>
        private static string GetParsedStr(ref string s, string reg)
        {
            MatchCollection mc = Regex.Matches(s, reg, RegexOptions.IgnoreCase);
            string tagName = "";
            foreach (Match tag in mc)
            {
                tagName = tag.Value;
                if (tagName != string.Empty)
                {
                    s = s.Replace(tagName, "");
                }
                //不用在这里分开，在其它地方再分开
            }
            return tagName.Trim();
        }
        /// <summary>
        /// Removes every match from s and returns all of them, each trimmed, joined by commas.
        /// </summary>
        private static string GetParsedStrMore(ref string s, string reg)
        {
            StringBuilder sb = new StringBuilder();
            MatchCollection mc = Regex.Matches(s, reg, RegexOptions.IgnoreCase);
            foreach (Match tag in mc)
            {
                s = s.Replace(tag.Value, "");
                sb.Append(tag.Value.Trim() + ",");
            }
            return sb.Length > 0 ? sb.Remove(sb.Length - 1, 1).ToString() : "";
        }
        private static bool RegexIsMatch(string s, string reg)
        {
            return Regex.IsMatch(s, reg, RegexOptions.IgnoreCase);
        }
        #endregion help
    }
}
