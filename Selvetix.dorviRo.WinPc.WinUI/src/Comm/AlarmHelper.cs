using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Alarms;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 提醒：定时查看到期的提醒（AlarmSys.GetDueAlarms），有则在提醒窗口 FrmAlarm 中显示
    /// </summary>
    public sealed class AlarmHelper
    {
        /// <summary>
        /// 查看间隔，毫秒
        /// </summary>
        private const int CHECK_INTERVAL = 30000;

        private static Timer tmAlarm;

        /// <summary>
        /// 上次交给提醒窗口的提醒 ID。到期的提醒没有变化时不再刷新窗口：勾选不丢失，关闭的窗口不再弹出。
        /// </summary>
        private static string shownIds = "";

        /// <summary>
        /// 在界面线程上调用；已启动时不再启动。启动时立即查看一次。
        /// </summary>
        public void StartAlarm()
        {
            if (tmAlarm != null)
                return;
            tmAlarm = new Timer();
            tmAlarm.Interval = CHECK_INTERVAL;
            tmAlarm.Tick += new EventHandler(tmAlarm_Tick);
            tmAlarm.Start();
            CheckAlarm();
        }

        private static void tmAlarm_Tick(object sender, EventArgs e)
        {
            CheckAlarm();
        }

        private static void CheckAlarm()
        {
            try
            {
                IList<Alarm> ls = AlarmSys.GetDueAlarms();
                if (ls.Count < 1)
                {
                    shownIds = "";
                    return;
                }
                List<string> ids = new List<string>();
                foreach (Alarm a in ls)
                    ids.Add(a.AlarmId);
                string idStr = string.Join(",", ids);
                if (idStr == shownIds)
                    return;
                shownIds = idStr;
                FrmAlarm.SingFrmAlarm.AddArarms(ls);
            }
            catch (Exception ex)
            {
                Log.WriteLog(Log.FormatException(ex, "alarm check err."));
            }
        }

        /// <summary>
        /// 提醒的说明，如 "开始前15分钟"、"2024-01-01 09:00"
        /// </summary>
        public static string GetAlarmNote(Alarm a)
        {
            if (a == null || string.IsNullOrWhiteSpace(a.Trigger))
                return "";
            AlarmTrigger t = new AlarmTrigger(a.Trigger.Trim());
            string unit;
            switch (t.timeType)
            {
                case emTriggerType.NOW:
                    return "开始时";
                case emTriggerType.VALUE:
                    DateTime d = t.alarmTime.Value;
                    // A fixed time ending in Z is stored in UTC.
                    if (a.Trigger.Trim().EndsWith("Z", StringComparison.OrdinalIgnoreCase))
                        d = DateTimeSys.UtcToSoftwareTime(d);
                    return DateTimeSys.ToShortDateTimeStr(d);
                case emTriggerType.MINUTE:
                    unit = "分钟";
                    break;
                case emTriggerType.HOUR:
                    unit = "小时";
                    break;
                case emTriggerType.DAY:
                    unit = "天";
                    break;
                case emTriggerType.WEEK:
                    unit = "周";
                    break;
                case emTriggerType.MONTH:
                    unit = "个月";
                    break;
                default:
                    return a.AlarmTime.HasValue ? DateTimeSys.ToShortDateTimeStr(a.AlarmTime) : "";
            }
            // A negative num is before the start.
            return (t.num < 0 ? "开始前" : "开始后") + Math.Abs(t.num) + unit;
        }
    }
}
