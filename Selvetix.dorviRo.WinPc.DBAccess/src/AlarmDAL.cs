/*
 * Persists alarms tied to events in tbAlarm, building each SQL statement as a string and passing
 * it to DAHelper to run. SetAlarm and Add share the insert builder GetAddSql, whose list overload
 * turns each Alarm into one insert statement. Reads go through a DbDataReader that BuildAlarm maps
 * row by row back into Alarm objects. GetNoFinansh and SetLastAlarmTime work as a pair: the first
 * lists due alarms whose LastAlarm is still earlier than AlarmTime, and the second records a
 * firing time, which removes the alarm from later results once that time reaches AlarmTime.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Common;

using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.DBAccess
{
    /// <summary>
    /// 事件闹钟数据访问类
    /// </summary>
    public sealed class AlarmDAL
    {
        /// <summary>
        /// 表名
        /// </summary>
        public const string ALARM_TB = "tbAlarm";
        
        /// <summary>
        /// Uid
        /// </summary>
        public const string UID_FD = "UId";
        /// <summary>
        /// 闹钟
        /// </summary>
        public const string ALARM_TIME_FD = "AlarmTime";
        /// <summary>
        /// 事件Uid
        /// </summary>
        public const string EV_UID_FD = "EventUId";
        /// <summary>
        /// 事件Rid
        /// </summary>
        public const string EV_RID_FD = "EventRId";
        /// <summary>
        /// 闹钟动作
        /// </summary>
        public const string ACTION_FD = "AAction";
        /// <summary>
        /// 触发事件
        /// </summary>
        public const string TRIGGER_FD = "ATrigger";
        /// <summary>
        /// 上次闹钟时间
        /// </summary>
        public const string LAST_ALARM_FD = "LastAlarm";
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public const string LAST_MOD_FD = "LastMod";
        /// <summary>
        /// 创建时间
        /// </summary>
        public const string CREATE_TIME_FD = "CreateTime";
        
        /// <summary>
        /// 给事件添加闹钟
        /// </summary>
        /// <param name="ev">事件</param>
        /// <param name="alarmLs">闹钟列表</param>
        /// <returns>true，成功</returns>
        public bool SetAlarm(Event ev,IList<Alarm> alarmLs)
        {
            // Replaces all alarms of the event, but the delete is keyed on ev.UId and ev.Rid while
            // the inserts take their event keys from each Alarm, so callers must set EventUId and
            // EventRId to match ev or the new rows are stored under another event.
            List<string> ls = new List<string>();
            ls.Add("delete from " + ALARM_TB + " where " + EV_UID_FD + "='" + DAHelper.Fs(ev.UId) + "' and " + EV_RID_FD + "='" + DAHelper.Fs(ev.Rid) + "';");
            // A null list adds no inserts, so the call then only clears the event's alarms.
            ls.AddRange(this.GetAddSql(alarmLs));

            string ex;
            // The delete and the inserts go to ExecTranBySql as one list, in this order; the error
            // text in ex is discarded and only the status is returned.
            return DAHelper.ExecTranBySql(ls, out ex) == DAHelper.SUCCESS;
        }

        /// <summary>
        /// 添加闹钟
        /// </summary>
        /// <param name="a">闹钟</param>
        /// <returns>true，成功</returns>
        public bool Add(Alarm a)
        {
            return DAHelper.ExecNonQuery(this.GetAddSql(a)) == DAHelper.SUCCESS;   
        }

        #region 其它内部方法

        internal IList<string> GetAddSql(IList<Alarm> alarmLs)
        {
            List<string> ls = new List<string>();
            if (alarmLs == null)
                return ls;

            foreach (Alarm a in alarmLs)
            {
                ls.Add(this.GetAddSql(a));
            }
            return ls;
        }

        private string GetAddSql(Alarm a)
        {
            // Each column name maps to a ready SQL literal: text and dates pass through
            // DAHelper.Q, while Action is written bare as its numeric enum value, so a member with
            // value 1 is written as 1 and read back by int.Parse in BuildAlarm.
            NameValueCollection nc = new NameValueCollection();
            nc.Add(UID_FD, DAHelper.Q(a.UId));
            nc.Add(ALARM_TIME_FD, DAHelper.Q(DateTimeSys.ToISOString(a.AlarmTime)));
            nc.Add(EV_UID_FD, DAHelper.Q(a.EventUId));
            nc.Add(EV_RID_FD, DAHelper.Q(a.EventRId));
            nc.Add(ACTION_FD, a.Action.ToString("D"));
            nc.Add(TRIGGER_FD, DAHelper.Q(a.Trigger));
            nc.Add(LAST_ALARM_FD, DAHelper.Q(DateTimeSys.ToISOString(a.LastAlarm)));
            // One timestamp is taken for both LastMod and CreateTime, so a new row has equal
            // values in the two columns.
            string utcIso = DAHelper.Q(DateTimeSys.UtcNowIso);
            nc.Add(LAST_MOD_FD, utcIso);
            nc.Add(CREATE_TIME_FD, utcIso);

            return DAHelper.GetInsertSql(ALARM_TB, nc);
        }

        /// <summary>
        /// 设置上次闹钟时间
        /// </summary>
        /// <param name="uid">闹钟Uid</param>
        /// <param name="d">上次闹钟时间</param>
        /// <returns>true,成功</returns>
        public bool SetLastAlarmTime(string uid,DateTime d)
        {
            // Changes only the row with this UId and refreshes LastMod alongside LastAlarm;
            // AlarmTime is left unchanged.
            return DAHelper.ExecNonQuery("update " + ALARM_TB + " set " + LAST_ALARM_FD + "='" + DateTimeSys.ToISOString(d) + "',"
                + LAST_MOD_FD + "='" + DateTimeSys.UtcNowIso + "' where " + UID_FD + "='" + DAHelper.Fs(uid) + "';")
                == DAHelper.SUCCESS;
        }

        /// <summary>
        /// 获得未完成的闹钟
        /// </summary>
        /// <param name="d">d之前的闹钟</param>
        /// <returns>闹钟列表</returns>
        public static IList<Alarm> GetNoFinansh(DateTime d)
        {
            List<Alarm> ls = new List<Alarm>();
            // Keeps alarms of events that are not deleted, are Confirmed and have an empty RRule,
            // whose AlarmTime is after the literal floor and due by d, and that have not fired
            // since AlarmTime. Example: AlarmTime 10:00, d 10:05 and LastAlarm at the floor is
            // returned; once SetLastAlarmTime sets LastAlarm to 10:00, the strict
            // LastAlarm<AlarmTime test fails and the alarm drops out.
            string sql = "select a.* from tbAlarm as a inner join tbEvent as e on a.EventUId=e.UId and a.EventRId=e.RId"
                + " where e.IsDel=0 and e.EStatus=" + emEventStatus.Confirmed.ToString("D")
                + " and e.RRule='' and a.LastAlarm<a.AlarmTime"
                + " and a.AlarmTime>'0001-01-01T00:00:00"
                + "' and a.AlarmTime<='" + Entity.DateTimeSys.ToISOString(d) + "';";
            
            DbDataReader r = DAHelper.GetDataReader(sql);
            while (r.Read())
            {
                Alarm a = AlarmDAL.BuildAlarm(r);
                ls.Add(a);
            }
            r.Close();

            return ls;
        }

        /// <summary>
        /// 获得事件的闹钟
        /// </summary>
        /// <param name="eventUId">事件Uid</param>
        /// <param name="eventRId">事件Rid</param>
        /// <returns>闹钟列表</returns>
        public IList<Alarm> GetByEvent(string eventUId,string eventRId)
        {
            DbDataReader r = DAHelper.GetDataReader("select * from " + ALARM_TB 
                + " where " + EV_UID_FD + "='" + DAHelper.Fs(eventUId) + "' and " + EV_RID_FD + "='" + DAHelper.Fs(eventRId) + "';");
            
            List<Alarm> ls = new List<Alarm>();
            while(r.Read())
            {
                ls.Add(AlarmDAL.BuildAlarm(r));
            }
            r.Close();

            return ls;
        }

        /// <summary>
        /// Maps the current reader row to an Alarm and does not read LastMod or CreateTime.
        /// LastAlarm is cast straight to DateTime, so a NULL in that column throws
        /// InvalidCastException, unlike AlarmTime, which goes through DateTimeSys.SetDateTimeNULL.
        /// </summary>
        static Alarm BuildAlarm(DbDataReader r)
        {
            Alarm a = new Alarm();
            a.UId = r[UID_FD].ToString();
            a.AlarmTime = DateTimeSys.SetDateTimeNULL(r[ALARM_TIME_FD]);
            a.EventUId = r[EV_UID_FD].ToString();
            a.EventRId = r[EV_RID_FD].ToString();
            a.Action = (emAlarmAction)int.Parse(r[ACTION_FD].ToString());
            a.Trigger = r[TRIGGER_FD].ToString();
            a.LastAlarm = (DateTime)r[LAST_ALARM_FD];
            
            return a;
        }

        #endregion
    }
}
