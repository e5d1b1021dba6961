/*
 * Models an iCal recurrence rule (RRULE) and converts it to and from its text form. The string
 * constructor splits "KEY=VALUE;..." text and fills the fields one pair at a time. ToICalString
 * writes the fields back in a fixed order. UNTIL is held in software time and converted from and
 * to UTC at the text boundary. The parameterless constructor starts as a weekly Monday-to-Friday
 * rule, while SetDef resets to a plain daily rule with no limits.
 */
using System;
using System.Collections.Generic;
using Selvetix.dorviRo.WinPc.Entity;
using System.Text;

namespace Selvetix.dorviRo.WinPc.Sys
{
    /// <summary>
    /// 重复规则
    /// 用于软件内部，ical格式转换
    /// </summary>
    public sealed class RecurRule
    {
        public RecurRule()
        {
            // These are the same five days IsWorkDay checks for, so a rule built this way reports
            // true there.
            FreqType = emFreqType.WEEKLY;
            ByDay = new List<ByDayData>();
            ByDay.Add(new ByDayData(DayOfWeek.Monday));
            ByDay.Add(new ByDayData(DayOfWeek.Tuesday));
            ByDay.Add(new ByDayData(DayOfWeek.Wednesday));
            ByDay.Add(new ByDayData(DayOfWeek.Thursday));
            ByDay.Add(new ByDayData(DayOfWeek.Friday));
        }

        public RecurRule(string freqStr)
        {
            // Fields absent from the text keep their defaults: FreqType DAILY, Interval 1, Count
            // 0, no UNTIL and all BY lists null.
            Init(freqStr);
        }

        /// <summary>
        /// 规则频率类型
        /// </summary>
        public emFreqType FreqType = emFreqType.DAILY;
       
        /// <summary>
        /// iCal标准格式
        /// </summary>
        /// <returns></returns>
        public string ToICalString()
        {
            StringBuilder sb = new StringBuilder();

            // FREQ is always written; INTERVAL only when above 1, since 1 is the default.
            sb.Append("FREQ=" + FreqType.ToString() + ";");

            if (Interval > 1)
            {
                sb.Append("INTERVAL=" + Interval.ToString() + ";");
            }

            // COUNT takes precedence, so when both are set only COUNT is written.
            if (Count > 0)
            {
                sb.Append("COUNT=" + Count.ToString() + ";");
            }
            else if (UntilDate.HasValue )
            {
                // UntilDate is held in software time and converted to UTC here, the reverse of the
                // parsing in Init.
                sb.Append("UNTIL=" + DateTimeSys.ToICalString(DateTimeSys.ToUtcTime(UntilDate).Value,true) + ";");
            }

            // BY parts follow a fixed order: BYYEARDAY, BYMONTH, BYMONTHDAY, BYWEEKNO, then BYDAY.
            SetBySomeICalStr("BYYEARDAY",ByYearDay,ref sb);
            SetBySomeICalStr("BYMONTH", ByMonth,ref sb);
            SetBySomeICalStr("BYMONTHDAY", ByMonthDay,ref sb);
            SetBySomeICalStr("BYWEEKNO", ByWeekNo,ref sb);

            if (ByDay != null && ByDay.Count > 0)
            {
                sb.Append("BYDAY=");
                foreach (var b in ByDay)
                {
                    sb.Append(GetByDayICalStr(b));
                }
                // The trailing comma of the day list is replaced by ';'.
                sb = sb.Remove(sb.Length - 1, 1).Append(";");
            }

            // Every part ends with ';', and the last one is removed. The parameterless
            // constructor's rule gives "FREQ=WEEKLY;BYDAY=MO,TU,WE,TH,FR".
            return sb.Remove(sb.Length - 1, 1).ToString();
        }


        void SetBySomeICalStr(string name, IList<int> ls, ref StringBuilder s)
        {
            // Null or empty lists are skipped. Otherwise the values are joined with commas, so [1,
            // 15] for BYMONTHDAY gives "BYMONTHDAY=1,15;".
            if (ls != null && ls.Count > 0)
            {
                s.Append(name + "=");
                foreach (int b in ls)
                {
                    s.Append(b.ToString()+ ",");
                }
                s = s.Remove(s.Length - 1, 1).Append(";");
            }
        }

       string GetByDayICalStr(ByDayData b)
        {
            // An offset of 0 is omitted. The day code is the first two letters of the DayOfWeek
            // name in upper case, so offset -1 with Friday gives "-1FR,".
            return (b.Offset == 0 ? "" : b.Offset.ToString()) 
                + b.TheDayOfWeek.ToString().Substring(0, 2).ToUpper() + ",";
        }

        /// <summary>
        /// 用于解析BYDAY元素
        /// </summary>
        public sealed class ByDayData
        {
            /// <summary>
            /// Position within the period, as in 2MO or -1FR; 0 means every matching weekday.
            /// </summary>
            public int Offset;
            public DayOfWeek TheDayOfWeek;
            public ByDayData(DayOfWeek w)
            {
                this.TheDayOfWeek = w;
            }

            public ByDayData(int offset,DayOfWeek w)
            {
                Offset = offset;
                TheDayOfWeek = w;
            }
            
        }

        void Init(string freqStr)
        {
            // Empty items, as after a trailing ';', split into a single empty key and are ignored
            // by the switch.
            string[] sList = freqStr.Split(new char[] { ';' });
            foreach (var s in sList)
            {
                Init(s.Split(new char[] { '=' }));
            }
        }

        /// <summary>
        /// 按照键值方式进行解析
        /// </summary>
        /// <param name="s"></param>
        void Init(string[] s)
        {
            DateTime until;
            // Keys are matched case-sensitively, and unknown keys are ignored.
            switch (s[0])
            {
                case "FREQ":
                    // Enum.Parse is case-sensitive here and throws on a name outside emFreqType.
                    FreqType = (emFreqType)Enum.Parse(typeof(emFreqType), s[1]);
                    break;
                case "INTERVAL":
                    int.TryParse(s[1], out _interval);
                    break;
                case "UNTIL":
                    if (!DateTimeSys.TryParseCaleDateStr(s[1], out until))
                    {
                        throw new Exception("this event until format error");
                    }
                    // The UNTIL text is parsed as a calendar date and stored after conversion from
                    // UTC to software time.
                    UntilDate = DateTimeSys.UtcToSoftwareTime(until);
                    break;
                case "COUNT":
                    int.TryParse(s[1], out _count);
                    break;
                case "BYDAY":
                    // A BYDAY pair replaces any earlier day list instead of adding to it.
                    ByDay = new List<ByDayData>();
                    foreach (var b in s[1].Split(new char[] { ',' }))
                    {
                        // Items shorter than three characters carry no offset. Otherwise
                        // everything before the last two characters is the offset, so "-1FR" gives
                        // -1 and Friday, and "MO" gives 0 and Monday.
                        ByDay.Add(new ByDayData(b.Length < 3 ? 0 : int.Parse(b.Substring(0, b.Length - 2)),//-2 对第一个数字
                                                GetDayOfWeek(b.Substring(b.Length - 2))));//最后二个字符
                    }
                    break;
                case "BYMONTH":
                    InitBySome(ref ByMonth,s[1]);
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
            }
        }

        void InitBySome(ref IList<int> ls, string s)
        {
            // Replaces the target list. int.Parse throws on a non-numeric or empty item.
            ls = new List<int>();
            foreach (var v in s.Split(new char[] { ',' }))
            {
                ls.Add(int.Parse(v));
            }
        }

        public DateTime? UntilDate
        {
            get { return _until; }
            set { _until = value; }
        }
        DateTime? _until=null;

        public bool IsNotEnd
        {
            get {
                // The rule is open-ended when there is neither a positive COUNT nor an UNTIL date.
                return Count < 1 && !UntilDate.HasValue;
            }
        }

        /// <summary>
        /// 重复间隔
        /// </summary>
        public int Interval
        {
            get { return _interval; }
            set
            {
                // Values below 1 are stored as 1.
                if (value < 1) { value = 1; }
                _interval = value;
            }
        }
        int _interval = 1;

        /// <summary>
        /// 总数
        /// </summary>
        public int Count
        {
            get { return _count; }
            set
            {
                // Negative values become 0, which means no count limit.
                if (value < 0) { value = 0; }
                _count = value;
            }
        }
        int _count;

        /// <summary>
        /// 工作日
        /// </summary>
        public IList<ByDayData> ByDay;
        /// <summary>
        /// 月日期
        /// </summary>
        public IList<int> ByMonthDay;
        /// <summary>
        /// 年日期
        /// </summary>
        public IList<int> ByYearDay;
        /// <summary>
        /// 月 1~12
        /// </summary>
        public IList<int> ByMonth;
        /// <summary>
        /// 年第n周 1~52
        /// </summary>
        public IList<int> ByWeekNo;

        /// <summary>
        /// 检查是否周一到周五工作日
        /// </summary>
        public bool IsWorkDay
        {
            get
            {
                // True only for a weekly rule with exactly five BYDAY entries, none with an offset
                // and each falling Monday to Friday.
                if (FreqType != emFreqType.WEEKLY || ByDay == null || ByDay.Count != 5)
                {
                    return false;
                }

                int num = 0;
                foreach (var d in ByDay)
                {
                    if (d.Offset != 0)
                    {
                        return false;
                    }
                    int dayOfWeek = (int)d.TheDayOfWeek;
                    // DayOfWeek numbers Sunday 0 through Saturday 6, so 1 to 5 are Monday to
                    // Friday.
                    if (dayOfWeek >0 && dayOfWeek<6)
                    {
                        num++;
                    }
                }

                return num == 5;
            }
        }

        public void SetDef()
        {
            // Unlike the parameterless constructor, this leaves a daily rule with no BYDAY days,
            // no COUNT or UNTIL, and interval 1.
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

        DayOfWeek GetDayOfWeek(string s)
        {
            DayOfWeek day;
            switch (s)
            {
                case "FR":
                    day = DayOfWeek.Friday;
                    break;
                case "MO":
                    day = DayOfWeek.Monday;
                    break;
                case "SA":
                    day = DayOfWeek.Saturday;
                    break;
                case "SU":
                    day = DayOfWeek.Sunday;
                    break;
                case "TH":
                    day = DayOfWeek.Thursday;
                    break;
                case "TU":
                    day = DayOfWeek.Tuesday;
                    break;
                case "WE":
                    day = DayOfWeek.Wednesday;
                    break;
                default:
                    // Any code other than the seven two-letter day codes throws, which ends
                    // parsing of the whole rule.
                    throw new Exception("not exist ByDay code:" + s);
            }
            return day;
        }

        /// <summary>
        /// 频率类型
        /// </summary>
        public enum emFreqType
        {
            /// <summary>
            /// 小时
            /// </summary>
            HOURLY,
            /// <summary>
            /// 天
            /// </summary>
            DAILY,
            /// <summary>
            /// 周
            /// </summary>
            WEEKLY,
            /// <summary>
            /// 月
            /// </summary>
            MONTHLY,
            /// <summary>
            /// 年
            /// </summary>
            YEARLY
        }
    }
}
