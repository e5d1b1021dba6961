/*
 * Turns alarm settings into concrete alarm times and moves trigger times between the stored UTC
 * form and the software's local time. ParseAlarmStr builds relative iCal-style TRIGGER strings
 * from short user text. SetAlarmTimeUtc resolves such a trigger against a thing's DTStart into
 * AlarmTime. The two Trigger* methods rewrite absolute DATE-TIME triggers in place when data moves
 * to or from the web side. Reads go through AlarmDao with a UTC time, and the returned alarms are
 * shifted to software time before callers see them.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Selvetix.dorviRo.WinPc.DBAccess;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.Sys
{
    public sealed class AlarmSys
    {
        /// <summary>
        /// 闹钟数据到期 Utc时间判断，列表返回 为当前软件时间
        /// </summary>
        /// <returns></returns>
        public static IList<Alarm> GetDueAlarms()
        {
            // The cutoff passed to AlarmDao is the current time in UTC. Each returned AlarmTime is
            // then rewritten in place to software time, so callers get local values, not the
            // stored UTC ones.
            var alarms = AlarmDao.GetNoFinansh(DateTimeSys.ToUtcTime(DateTime.Now));
            foreach (var alarm in alarms)
            {
                alarm.AlarmTime = DateTimeSys.UtcToSoftwareTime(alarm.AlarmTime);
            }
            return alarms;
        }

        /// <summary>
        /// 设置闹钟时间
        /// </summary>
        /// <param name="a"></param>
        /// <param name="thing">需要预先设置 计算参考起点时间：DTStart</param>
        /// <returns></returns>
        public static bool SetAlarmTimeUtc(Alarm a, Thing thing)
        {
            // Returns false without touching AlarmTime when thing, the alarm or its trigger text
            // is missing.
            if (thing==null || a == null || string.IsNullOrWhiteSpace(a.Trigger))
            {
                return false;
            }

            // The master of a repeating thing keeps no fixed alarm time: each instance gets its
            // own. AlarmTime is cleared and the call still reports success.
            if (thing.RecuType == emThingRecurType.MetaRecur)
            {
                a.AlarmTime = null;
                return true;
            }

            // AlarmTrigger parses the trimmed trigger text. An absolute VALUE trigger carries its
            // own time and ERROR means it could not be read, so both are settled here before
            // DTStart is needed.
            AlarmTrigger t = new AlarmTrigger(a.Trigger.Trim());
            switch (t.timeType)
            {
                case emTriggerType.VALUE:
                    a.AlarmTime = t.alarmTime;
                    return true;
                case emTriggerType.ERROR:
                    return false;

            }

            // Every remaining trigger type is relative to the thing's start, so without DTStart no
            // time can be derived.
            if (thing.DTStart == null)
            {
                return false;
            }

            DateTime start = thing.DTStart.Value;

            // Offsets are added to the start as given: if t.num is -15 and the type is MINUTE, a
            // start of 10:00 gives an AlarmTime of 9:45.
            switch (t.timeType)
            {
                // NOW uses the start time itself and ignores t.num.
                case emTriggerType.NOW:
                    a.AlarmTime = start;
                    return true;
                case emTriggerType.MINUTE:
                    a.AlarmTime = start.AddMinutes(t.num);
                    return true;
                case emTriggerType.HOUR:
                    a.AlarmTime = start.AddHours(t.num);
                    return true;
                case emTriggerType.DAY:
                    a.AlarmTime = start.AddDays(t.num);
                    return true;
                case emTriggerType.WEEK:
                    // Weeks are converted to days, so a t.num of 2 adds 14 days.
                    a.AlarmTime = start.AddDays(t.num * 7);
                    return true;
                case emTriggerType.MONTH:
                    // AddMonths clamps to the last day of the target month, so 31 January plus one
                    // month gives 28 or 29 February.
                    a.AlarmTime = start.AddMonths(t.num);
                    return true;
            }

            // Reached only for a trigger type that neither switch handles; AlarmTime is left
            // unchanged.
            return false;

        }

        /// <summary>
        /// 解析提醒文本, 如 "15,2hour,1day", 每项为一个事前提醒; 为空时返回null
        /// </summary>
        public static IList<Alarm> ParseAlarmStr(string alarmStr)
        {
            // Null or empty text yields null rather than an empty list.
            if (string.IsNullOrEmpty(alarmStr))
            {
                return null;
            }
            List<Alarm> lA = new List<Alarm>();
            // Lower-casing makes unit names case-insensitive, and full-width commas are accepted
            // as separators alongside ASCII ones. An empty item, as after a trailing comma, still
            // produces an alarm with count 1 and the default unit.
            string[] alarms = alarmStr.ToLower().Replace("，", ",").Split(new char[] { ',' });
            foreach (var oneAlarmStr in alarms)
            {
                Alarm alarm = new Alarm();
                // Everything from the first '.' on is dropped, unit included, so "1.5hour" is read
                // as "1" and becomes a one-minute alarm.
                string countAndUnit = oneAlarmStr.Contains(".") ? oneAlarmStr.Remove(oneAlarmStr.IndexOf('.')) : oneAlarmStr;
                Match mInt = Regex.Match(countAndUnit, "\\d+", RegexOptions.IgnoreCase);
                // The first run of digits is the count, or 1 when there is none. A digit run too
                // large for int makes int.Parse throw.
                int i = mInt.Value == string.Empty ? 1 : int.Parse(mInt.Value);
                // The first run of non-digits, trimmed, names the unit: "2 hour" gives count 2 and
                // unit hour.
                Match mchar = Regex.Match(countAndUnit, "\\D+", RegexOptions.IgnoreCase);
                string mIntStr;
                string s;
                // Every result is a negative duration, so the alarm fires before the start:
                // "2hour" becomes "-PT2H", "1day" becomes "-P1D" and "3month" becomes "-P3M".
                switch (mchar.Value.Trim())
                {
                    // Hours are capped at 100, so "150hour" gives "-PT100H".
                    case "hour":
                        s = "-PT";
                        if (i <= 100)
                        {
                            mIntStr = i.ToString();
                        }
                        else
                        {
                            mIntStr = "100";
                        };
                        mIntStr = s + mIntStr + "H";
                        break;
                    // Days are capped at 100 as well and use the date form without T.
                    case "day":
                        s = "-P";
                        if (i > 100)
                        {
                            mIntStr = "100";
                        }
                        else
                        {
                            mIntStr = i.ToString();
                        };
                        mIntStr = s + mIntStr + "D";
                        break;
                    // Months are capped at 3, so "5month" gives "-P3M". Because there is no T, M
                    // here means months.
                    case "month":
                        s = "-P";
                        if (i > 3)
                        {
                            mIntStr = "3";
                        }
                        else
                        {
                            mIntStr = i.ToString();
                        };
                        mIntStr = s + mIntStr + "M";
                        break;
                    // A bare number or any unrecognised unit is taken as minutes, so "15" gives
                    // "-PT15M".
                    default:
                        s = "-PT";
                        if (i > 100)
                        {
                            mIntStr = "3";
                        }
                        else
                        {
                            mIntStr = i.ToString();
                        };
                        mIntStr = s + mIntStr + "M";
                        break;
                }
                // Only Trigger is set here; AlarmTime stays unset until SetAlarmTimeUtc resolves
                // it against a thing.
                alarm.Trigger = "TRIGGER:" + mIntStr;
                lA.Add(alarm);
            }
            return lA;
        }
        /// <summary>
        /// TRIGGER_VALUE_STR is 24 characters long, which is why the converters below take
        /// Substring(24) to reach the date text.
        /// </summary>
        public const string TRIGGER_STR = "TRIGGER:";
        public const string TRIGGER_VALUE_STR ="TRIGGER;VALUE=DATE-TIME:";
        
        /// <summary>
        /// 转换成待办时间，
        /// 用于web版数据交互
        /// </summary>
        /// <param name="a"></param>
        public static void TriggerToTodoTime(Alarm a)
        {
            // Only absolute DATE-TIME triggers are rewritten; relative ones are left as they are.
            // The date is read from index 24, so the prefix is expected at the start of Trigger.
            if (a.Trigger.Contains(TRIGGER_VALUE_STR))
            {
                DateTime triggerTime;
                if (DateTimeSys.TryParseCaleDateStr(a.Trigger.Substring(24), out triggerTime))
                {
                    // The parsed UTC time is shifted to software time and formatted with the flag
                    // false; TriggerToUtcTime goes the other way and passes true.
                    a.Trigger = TRIGGER_VALUE_STR +
                        DateTimeSys.ToICalString(DateTimeSys.UtcToSoftwareTime(triggerTime), false);
                }
                else
                {
                    // Unparsable date text throws instead of leaving the trigger unchanged.
                    throw new Exception("this alarm trigger error");
                }
            }
        }
        
        /// <summary>
        /// 转换成utc时间，
        /// 用于软件数据交互
        /// </summary>
        /// <param name="a"></param>
        public static void TriggerToUtcTime(Alarm a)
        {
            // Works like TriggerToTodoTime in reverse: software time is converted to UTC before
            // being written back, and relative triggers are untouched.
            if (a.Trigger.Contains(TRIGGER_VALUE_STR))
            {
                DateTime triggerTime;
                if (DateTimeSys.TryParseCaleDateStr(a.Trigger.Substring(24), out triggerTime))
                {
                    a.Trigger = TRIGGER_VALUE_STR +
                        DateTimeSys.ToICalString(DateTimeSys.ToUtcTime(triggerTime), true);
                }
                else
                {
                    throw new Exception("this alarm trigger error");
                }
            }
        }

        /// <summary>
        /// 记录闹钟最后一次通知时间
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public bool SetLastAlarmTime(string uid, DateTime d)
        {
            // The time is converted to UTC before AlarmDao stores it, matching the UTC comparison
            // used by GetDueAlarms.
            AlarmDao dao = new AlarmDao();
            return dao.SetLastAlarmTime(uid, DateTimeSys.ToUtcTime(d));
        }

    }
}
