/*
 * Holds an iCalendar recurrence rule. The string constructor splits "KEY=VALUE;..." text into
 * frequency, interval, count, until and the BY lists, and ToICalString writes these fields back in
 * the same form. The parameterless constructor builds a weekly Monday-to-Friday rule, which
 * IsWorkDay recognises, and SetDef clears everything back to a plain daily rule.
 */
using System;
using Selvetix.dorviRo.WinPc.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Selvetix.dorviRo.WinPc.Sys
{
    public sealed class RRule
    {
        public enum emFreqType
        {
            HOURLY,
            DAILY,
            WEEKLY,
            MONTHLY,
            YEARLY
        }


        /// <summary>
        /// One BYDAY entry, where Offset is the signed number before the weekday code, such as -1
        /// in "-1FR", and 0 when there is none.
        /// </summary>
        public sealed class ByDayData
        {
            public int Offset;
            public DayOfWeek TheDayOfWeek;
            public ByDayData(DayOfWeek w)
            {
                TheDayOfWeek =w ;
            }
            public ByDayData(int offset,DayOfWeek w)
            {
                Offset = offset;
                TheDayOfWeek = w;
            }
        }

        private DateTime? _until;
        private int _count;

        /// <summary>
        /// Stays DAILY for a rule string that has no FREQ clause.
        /// </summary>
        public emFreqType FreqType = emFreqType.DAILY;

        public IList<ByDayData> ByDay;

        public IList<int> ByMonthDay, ByYearDay, ByMonth, ByWeekNo;

        public RRule()
        {
            FreqType = emFreqType.WEEKLY;
            ByDay =new List<ByDayData>() ;
            ByDay.Add(new ByDayData(DayOfWeek.Monday));
            ByDay.Add(new ByDayData(DayOfWeek.Tuesday));
            ByDay.Add(new ByDayData(DayOfWeek.Wednesday));
            ByDay.Add(new ByDayData(DayOfWeek.Thursday));
            ByDay.Add(new ByDayData(DayOfWeek.Friday));            
        }

        public RRule(string freqStr)
        {
            Init(freqStr);
        }

        #region------parse-------

        /// <summary>
        /// Clauses are applied in order, so a repeated key overwrites the earlier one; keys are
        /// case-sensitive, and unknown keys are ignored.
        /// </summary>
        private void Init(string freqStr)
        {
            string[] clauses = freqStr.Split(';');
            foreach (string clause in clauses)
                Init(clause.Split('='));
        }

        private void Init(string[] s)
        {
            switch (s[0])
            {

                case "FREQ":
                    // Enum.Parse is case-sensitive here and throws for any name outside the five
                    // listed.
                    FreqType = (emFreqType)Enum.Parse(typeof(emFreqType), s[1]);
                    break;
                case "INTERVAL":
                    // int.TryParse stores 0 into _interval when the text is not a number.
                    int.TryParse(s[1], out _interval);
                    break;
                case "UNTIL":
                    DateTime ud;
                    // An UNTIL value that cannot be parsed throws; a valid one is converted by
                    // DateTimeSys.UtcToSoftwareTime before it is stored.
                    if (!DateTimeSys.TryParseCaleDateStr(s[1],out ud))
                        throw new Exception("this event until format error");
                    UntilDate = DateTimeSys.UtcToSoftwareTime(ud);
                    break;
                case "COUNT":
                    int.TryParse(s[1], out _count);
                    break;
                case "BYDAY":
                    ByDay = new List<ByDayData>();
                    string[] ls = s[1].Split(',');
                    for (int i = 0; i < ls.Length; i++)
                    {
                        string s1 = ls[i];
                        // The last two characters are the weekday code and anything before them is
                        // the offset, so "-1FR" gives -1 and Friday while "MO" gives 0 and Monday;
                        // a bad part throws.
                        ByDay.Add(new ByDayData(s1.Length < 3 ? 0 : int.Parse(s1.Substring(0, s1.Length - 2)), GetDayOfWeek(s1.Substring(s1.Length - 2))));
                    }
                    break;
                case "BYMONTH":
                    InitBySome(ref ByMonth, s[1]);
                    break;
                case "BYMONTHDAY":
                    InitBySome(ref ByMonthDay, s[1]);
                    break;
                case "BYWEEKNO":
                    InitBySome(ref ByWeekNo, s[1]);
                    break;
                case "BYYEARDAY":
                    InitBySome(ref ByYearDay, s[1]);
                    break;


                default:
                    return;
            }
        }

        /// <summary>
        /// Replaces the list with a new one, and int.Parse throws on any item that is not a number.
        /// </summary>
        private void InitBySome(ref IList<int> ls, string s)
        {
            ls = new List<int>();
            string[] s1 = s.Split(',');
            foreach (string s2 in s1)
                ls.Add(int.Parse(s2));
        }

        private DayOfWeek GetDayOfWeek(string s)
        {
            switch (s)
            {
                case "FR":
                    return DayOfWeek.Friday;
                case "MO":
                    return DayOfWeek.Monday;
                case "SA":
                    return DayOfWeek.Saturday;
                case "SU":
                    return DayOfWeek.Sunday;
                case "TH":
                    return DayOfWeek.Thursday;
                case "TU":
                    return DayOfWeek.Tuesday;
                case "WE":
                    return DayOfWeek.Wednesday;
                default:
                    throw new Exception("not exist ByDay code:" + s);
            }
        }

        #endregion

        /// <summary>
        /// True only when neither a positive count nor an until date is set.
        /// </summary>
        public bool IsNotEnd
        {
            get { return Count < 1 && !UntilDate.HasValue ; }
        }

        public DateTime? UntilDate
        {
            get
            {
                return _until;
            }
            set
            {
                _until = value;
            }
        }

        private int _interval=1;

        /// <summary>
        /// Values below 1 are stored as 1.
        /// </summary>
        public int Interval
        {
            get
            {
                return _interval;
            }
            set
            {
                if (value < 1)
                    value = 1;
                _interval = value;
            }
        }

        /// <summary>
        /// Negative values are stored as 0, which ToICalString treats as having no count.
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                if (value < 0)
                    value = 0;
                _count = value;
            }
        }

        /// <summary>
        /// True only for WEEKLY with exactly five entries, none with an offset, whose DayOfWeek
        /// values all fall from 1 (Monday) to 5 (Friday).
        /// </summary>
        public bool IsWorkDay
        {
            get
            {
                if (FreqType != emFreqType.WEEKLY || ByDay == null || ByDay.Count != 5)
                    return false;
                int c = 0;
                foreach(ByDayData b in ByDay)
                {
                    if (b.Offset != 0)
                        return false;
                    int i = (int)b.TheDayOfWeek;
                    if (i > 0 && i < 6)
                        c++;
                }
                return c == 5;
            }
}

        #region ------to string-----

        #region --------to string---------

        /// <summary>
        /// Writes FREQ, then INTERVAL only when it is above 1, then COUNT, or UNTIL in UTC when
        /// there is no count, then the BY lists in a fixed order. Each part ends with ";", and the
        /// final one is removed, so the parameterless constructor's rule gives
        /// "FREQ=WEEKLY;BYDAY=MO,TU,WE,TH,FR".
        /// </summary>
        public string ToICalString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("FREQ=" + FreqType.ToString() + ";");
            if (Interval > 1)
                sb.Append("INTERVAL=" + Interval.ToString() + ";");
            if (Count > 0)
                sb.Append("COUNT=" + Count.ToString() + ";");
            else if (UntilDate.HasValue)
                sb.Append("UNTIL=" + DateTimeSys.ToICalString(DateTimeSys.ToUtcTime(UntilDate).Value, true) + ";");

            SetBySomeICalStr("BYYEARDAY", ByYearDay, ref sb);
            SetBySomeICalStr("BYMONTH", ByMonth, ref sb);
            SetBySomeICalStr("BYMONTHDAY", ByMonthDay, ref sb);
            SetBySomeICalStr("BYWEEKNO", ByWeekNo, ref sb);

            if (ByDay != null && ByDay.Count > 0)
            {
                sb.Append("BYDAY=");
                foreach (ByDayData data in ByDay)
                {
                    sb.Append(GetByDayICalStr(data));
                }
                // Turns the last day's trailing comma into the ";" that closes this part.
                sb = sb.Remove(sb.Length - 1, 1).Append(";");
            }

            return sb.Remove(sb.Length - 1, 1).ToString();
        }

        /// <summary>
        /// Skips null or empty lists; otherwise writes, for example, "BYMONTH=1,6;".
        /// </summary>
        private void SetBySomeICalStr(string name, IList<int> ls, ref StringBuilder s)
        {
            if (ls != null && ls.Count > 0)
            {
                s.Append(name + "=");
                foreach (int i in ls)
                    s.Append(i.ToString() + ",");
                s = s.Remove(s.Length - 1, 1).Append(";");
            }
        }

        /// <summary>
        /// An offset of 0 is left out, and the code is the first two letters of the weekday name in
        /// upper case, so Friday with -1 gives "-1FR,".
        /// </summary>
        private string GetByDayICalStr(ByDayData b)
        {
            return (b.Offset==0?"":b.Offset.ToString())
                + b.TheDayOfWeek.ToString().Substring(0, 2).ToUpper() + ",";
        }

        /// <summary>
        /// Writes the fields directly, giving a daily rule with interval 1 and no count, until date
        /// or BY lists.
        /// </summary>
        public void SetDef()
        {
            ByDay = null;
            ByWeekNo = null;
            ByYearDay = null;
            ByMonth = null;
            ByMonthDay = null;
            _count = 0;
            _interval = 1;
            _until = null;
            FreqType = emFreqType.DAILY;
        }

        #endregion

        #endregion
    }
}
