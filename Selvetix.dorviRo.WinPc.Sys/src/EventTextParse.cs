/*
 * Turns one line of typed text into an Event by taking inline marks out of it and keeping what is
 * left as the title. It also reports which mark is being typed before a cursor position and the
 * partial word after that mark. Each mark has a symbol form and a slash form: # or /t. for tags, &
 * or /d. for times, ^ or /l. for priority, ! or /a. for alarms, and * or /r. for repeats. A quoted
 * span is the remark. Parse strips the marks from a working string in a fixed order, so each later
 * pattern sees only what the earlier steps left.
 */
using System;
using System.Collections.Generic;
using Selvetix.dorviRo.WinPc.Entity;
using System.Text.RegularExpressions;
using System.Text;

namespace Selvetix.dorviRo.WinPc.Sys
{
    public sealed class EventTextParse
    {
        /// <summary>
        /// Kind of mark that ParseMarkType finds open at the end of the text; End also covers empty
        /// text and text ending in whitespace or a slash, and None means no pattern matched.
        /// </summary>
        public enum emEventMarkType
        {
            Tag,
            Time,
            Priority,
            Alarm,
            Repeat,
            End,
            Remark,
            None
        }

        #region ------reg test------

        /// <summary>
        /// Tests anchored patterns in a fixed order, and the first one that matches wins; a
        /// negative index, or one past the length, tests the whole string. Example: "buy milk
        /// #home," gives Tag because every item after # is closed by a comma, while "buy milk
        /// #home" gives None.
        /// </summary>
        public static emEventMarkType ParseMarkType(string str,int index)
        {
            if (str == string.Empty)
                return emEventMarkType.End;
            string s = (index < 0 || index > str.Length) ? str : str.Substring(0, index);

            if (RegexIsMatch(s, @"(?<!/)(#|/t\.)(([^/]*[,，])*)$"))
                return emEventMarkType.Tag;
            // A time stays open right after & or /d., or after a start value followed by ~, so an
            // end can still be typed.
            if (RegexIsMatch(s, @"(?<!/)(&|/d\.)(([\d-tT:：]*\~)?)$"))
                return emEventMarkType.Time;
            // A bare /t, /a, /d, /r or /l without its dot also counts as End.
            if (RegexIsMatch(s, @"([/\s]|(/[tadrl]))$"))
                return emEventMarkType.End;
            if (RegexIsMatch(s, @"(?<!/)(\^|/l\.)$"))
                return emEventMarkType.Priority;
           
            if (RegexIsMatch(s, @"(?<!/)(\!|/a\.)(([^/\s]*[,，])*)$"))
                return emEventMarkType.Alarm;          
            if (RegexIsMatch(s, @"(?<!/)(\*|/r\.)$"))
                return emEventMarkType.Repeat;

            return emEventMarkType.None;
        }

        /// <summary>
        /// Returns the word typed after the last mark or separator, found with a lookbehind and
        /// anchored to the end; text shorter than two characters gives "". Example: Alarm with
        /// "!5mi" skips the digits and returns "mi", and Tag with "#home,wo" returns "wo", since
        /// the result may not contain a comma.
        /// </summary>
        public static string GetKeyStr(string s, emEventMarkType markType)
        {
            if (s.Length < 2)
                return "";
            string reg;
            switch (markType)
            {
                case emEventMarkType.Alarm:
                case emEventMarkType.Repeat:
                    reg = @"(?<=((，|,|\!|\*|(/[ar])\.)\d*))[^,，\s\d]+$";
                    break;
                case emEventMarkType.Priority:
                    reg = @"(?<=((\^|l)\.))[^\s]+$";
                    break;
                case emEventMarkType.Time:
                    // The leftmost match starts just after the mark, so "&12-3" returns "12-3".
                    reg = @"(?<=((\~|&|/d\.)\d*))[^\s]+$";
                    break;
                case emEventMarkType.Tag:
                    reg = @"(?<=(，|,|#|\$|/[t]\.))[^/,，]+$";
                    break;
                default:
                    reg = @"(?<=([\^\&\.]))[^/,，]+$";
                    break;
            }
            return Regex.Match(s, reg, RegexOptions.IgnoreCase).Value;
        }

        #endregion

        /// <summary>
        /// Returns null for blank input, or when only marks were typed and nothing is left for the
        /// title. The title keeps the spaces that removed marks leave behind, so "call mom ^2"
        /// gives priority 2 and the title "call mom " with its trailing space. Lowercasing lets
        /// "/L." be stripped the same way as "/l.".
        /// </summary>
        public Event Parse(string str, Tag defTag, DateTime? defDTStart)
        {
            string s = str.Trim();
            if (s == string.Empty)
                return null;

            Event ev = new Event();          

            string result = GetParsedStr(ref s, @"(?<!/)(\^|/l\.)\d+\s?");
            if (result != string.Empty)
            {
                ev.Priority = int.Parse(result.ToLower().Replace("^", "").Replace("/l.", ""));
            }

            // A tag runs up to the next /, !, #, &, $, ^ or * (a doubled slash may stay inside
            // it), so any words typed after a tag become part of it; every tag mark is collected.
            result = GetParsedStrMore(ref s, @"(?<!/)(#|/t\.)([^/!#&\$\^\*]|(?://))*\s?");
            ParseStrSetTag(ref ev, result, defTag);

            // Only the last alarm mark is kept, and its text stops at whitespace.
            result = GetParsedStr(ref s, @"(?<!/)(\!|/a\.)[^/!$#&\^\*\s]*\s?");
            ev.AlarmList = new AlarmSys().ParseAlarmStr(
                result.ToLower().Replace("!", "").Replace("/a.", ""));
           
            // The repeat step runs before the time step, so ParseTime can see ev.RRule. The rule is
            // built again after ParseTime so that it follows the final start.
            result = GetParsedStr(ref s, @"(?<!/)(\*|/r\.)\w+\s?");
            string rruleStr = result.ToLower().Replace("*", "").Replace("/r.","");
            ev.RRule = ParseRRuleStr(rruleStr,ev); 

            // This runs after the alarm step, so ParseTime can see AlarmList.
            result = GetParsedStr(ref s, @"(?<!/)(&|/d\.)([\d-tT\~:：/])*\s?");
            ParseTime(ref ev, result, defDTStart);
            ev.RRule = ParseRRuleStr(rruleStr,ev);

            // Quoted spans in straight quotes may contain doubled quotes; after the match, only
            // the first and last characters are removed.
            result = GetParsedStr(ref s, @"(?<!/)((""(([^""]|(?:""""))+)"")|('(([^']|(?:''))+)')|(“.+”)|(‘.+’))");
            if (!string.IsNullOrWhiteSpace(result))
            {
                ev.Remark = result.Remove(0, 1);
                ev.Remark = ev.Remark.Remove(ev.Remark.Length - 1);
            }

            if (s == string.Empty)
                return null;
            ev.Title = s;
            return ev;
        }

        /// <summary>
        /// Fills the start and end from the time mark. When the event has no start yet, the default
        /// start is used, and the end becomes 23:59 of that day. The time text is split on ~ into
        /// start and end, and a side that is empty or does not parse leaves its value unchanged.
        /// </summary>
        private void ParseTime(ref Event ev, string timeStr, DateTime? defDTStart)
        {
            if(defDTStart.HasValue && !ev.DTStart.HasValue)
            {
                ev.DTStart = defDTStart;
                ev.DTEnd = defDTStart.Value.AddDays(1).Date.AddMinutes(-1);
            }
            if (string.IsNullOrWhiteSpace(timeStr))
                return;
            string[] strArr = timeStr.ToLower().Replace("&", "").Replace("/d.", "").Split('~');
            if (strArr[0].Length > 0 && TryParseTime(strArr[0], out DateTime d1))
                ev.DTStart = d1;
            if (strArr.Length > 1 && strArr[1].Length > 0 && TryParseTime(strArr[1], out DateTime d2))
                ev.DTEnd = d2;
            // An end with no start sets the start to midnight of the end's day.
            if (ev.DTEnd.HasValue && !ev.DTStart.HasValue)
                ev.DTStart = ev.DTEnd.Value.Date;
            else if (ev.DTEnd.HasValue && ev.DTStart.HasValue)
            {
                DateTime dt1 = ev.DTStart.Value;
                DateTime dt2 = ev.DTEnd.Value;
                // A December start with a January end in the same year means the range crosses the
                // new year, so "12-30~1-2" moves the end one year forward; any other reversed
                // range ends at 23:59 of the start day.
                if (dt1 >= dt2)
                {
                    if(dt1.Month==12 && dt2.Month == 1 && dt1.Year==dt2.Year)
                    {
                        ev.DTEnd = dt2.AddYears(1);
                    }
                    else
                    {
                        ev.DTEnd = ev.DTStart.Value.Date.AddDays(1).AddMinutes(-1);
                    }
                }
            }

            // Parse assigns ev.RRule before it calls this method, so this check sees the parsed
            // rule.
            if (ev.RRule != "")
            {
                // A repeating event needs a start, so it gets tomorrow at the current time if it
                // has none, plus an end at 23:59 of that day.
                if(!ev.DTStart.HasValue)
                {
                    ev.DTStart = DateTime.Now.AddDays(1);

                }
                if(!ev.DTEnd.HasValue)
                {
                    ev.DTEnd = ev.DTStart.Value.Date.AddDays(1).AddMinutes(-1);
                }
            }

            // An alarm whose trigger contains "-P", an iCalendar offset before the start, also
            // needs a start, so the start is set to tomorrow.
            if(!ev.DTStart.HasValue&&ev.AlarmList!=null)
            {
                foreach(Alarm alarm in ev.AlarmList)
                {
                    if(alarm.Trigger.Contains("-P"))
                    {
                        ev.DTStart = DateTime.Now.AddDays(1);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Text that fails to parse alone is tried again with the current year and a dash in front,
        /// so month-day text can resolve to this year.
        /// </summary>
        private bool TryParseTime(string s,out DateTime d)
        {
            if (DateTime.TryParse(s, out d))
                return true;          
            return DateTime.TryParse(DateTime.Now.ToString("yyyy-") + s, out d);
        }

        #region ------string parse-------

        /// <summary>
        /// Splits the tag text on commas and full-width commas and passes each trimmed name, with a
        /// shared list, to TagSys.ParseFullName. The default tag is added only for the four listed
        /// types. TagList is left untouched only when there is neither tag text nor a default tag.
        /// </summary>
        private void ParseStrSetTag(ref Event ev, string tagStr, Tag defTag)
        {
            if (string.IsNullOrEmpty(tagStr) && defTag == null)
                return;
            string[] tagNames = tagStr.Replace("#", "").Replace("/t.", "").Replace("/T.", "").Replace("，", ",").Split(',');

            IList<Tag> ls = new List<Tag>();           
            foreach (string s in tagNames)
            {
                string str = s.Trim();
                TagSys.ParseFullName(str, ref ls);


            }
            if(defTag!=null&&(defTag.TagType == emTagType.Default
                    || defTag.TagType == emTagType.Task
                    || defTag.TagType == emTagType.Task_List
                    || defTag.TagType == emTagType.Note_NoteBook))
                TagSys.ParseFullName(defTag.FullName, ref ls);
            ev.TagList = ls;
        }

        /// <summary>
        /// Maps a repeat word to an RRULE string, or "" for empty or unknown text. The first run of
        /// digits is the interval (1 if absent), and work ignores it. Example: "2week" on a Tuesday
        /// start gives "FREQ=WEEKLY;BYDAY=TU;INTERVAL=2;UNTIL=" followed by the start plus one year
        /// in UTC.
        /// </summary>
        private string ParseRRuleStr(string rruleStr,Event ev)
        {
            if (string.IsNullOrEmpty(rruleStr))
                return "";
            string result = "FREQ=";

            Match m = Regex.Match(rruleStr, @"\d+", RegexOptions.IgnoreCase);
            string count = m.Value == string.Empty ? "1" : m.Value;
            m = Regex.Match(rruleStr, @"\D+\b", RegexOptions.IgnoreCase);

            DateTime d = ev.DTStart.HasValue?ev.DTStart.Value:DateTime.Now.AddDays(1);
            switch (m.Value)
            {
                case "work":
                    result += "WEEKLY;BYDAY=MO,TU,WE,TH,FR";
                    d = d.AddYears(1);
                    break;
                case "day":
                    result += "DAILY;INTERVAL=" + count;
                    d = d.AddYears(1);
                    break;
                case "week":
                    // The weekday, month day and month are taken from the event start.
                    result += "WEEKLY;BYDAY=" + d.DayOfWeek.ToString().Substring(0, 2).ToUpper()
                        + ";INTERVAL=" + count;
                    d = d.AddYears(1);
                    break;
                case "month":
                    result += "MONTHLY;BYMONTHDAY=" + d.Day.ToString()
                        + ";INTERVAL=" + count;
                    d = d.AddYears(1);
                    break;
                case "year":
                    result += "YEARLY;BYMONTH=" + d.Month.ToString()
                        + ";BYMONTHDAY=" + d.Day.ToString()
                        + ";INTERVAL=" + count;
                    d = d.AddYears(60);
                    break;
                default:
                    return "";
            }
            if(result!=string.Empty)
            result += ";UNTIL=" + DateTimeSys.ToICalString(DateTimeSys.ToUtcTime(d), true);
            
            return result;
        }

        /// <summary>
        /// Removes every match from s with string.Replace, so identical text elsewhere in s also
        /// goes, and returns only the last match trimmed, or "" when nothing matched.
        /// </summary>
        private string GetParsedStr(ref string s,string reg)
        {
            MatchCollection c = Regex.Matches(s, reg, RegexOptions.IgnoreCase);
            string result = "";
            foreach (Match m in c)
            {
                result = m.Value;
                if (result != string.Empty)
                    s =s.Replace(result, "");
            }
            return result.Trim();
        }

        /// <summary>
        /// Keeps all matches: each one is removed from s, and the trimmed values are joined with
        /// commas, so "#a " and "#b" give "#a,#b".
        /// </summary>
        private string GetParsedStrMore(ref string s, string reg)
        {
            StringBuilder sb = new StringBuilder();
            MatchCollection c = Regex.Matches(s, reg, RegexOptions.IgnoreCase);
            foreach (Match m in c)
            {
                s = s.Replace(m.Value, "");
                sb.Append(m.Value.Trim()+",");
            }
            if (sb.Length > 0)
                return (sb.Remove(sb.Length - 1, 1).ToString());
            return "";
        }

        #endregion

        #region ------string methom------

        private static bool RegexIsMatch(string s, string reg)
        {
            return Regex.IsMatch(s, reg, RegexOptions.IgnoreCase);
        }

        #endregion


   
    }
}
