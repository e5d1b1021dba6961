/*
 * Stores and reads alarm rows tied to a thing, which is identified by the pair of thing id and
 * recurrence id. SetAlarm replaces a thing's whole alarm set by queuing a delete, a flag update on
 * tbThing and one insert per alarm from GetAddSql, then running them as one batch. GetNoFinansh
 * and GetByThing read rows back through the shared BuildAlarm mapper, and SetLastAlarmTime stamps
 * one alarm by id.
 */
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Collections.Specialized;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.DBAccess
{
    public sealed class AlarmDao
    {
        #region const define

		/// <summary>
		/// Table and column names for every statement here; the join in GetNoFinansh names tbThing
		/// columns directly.
		/// </summary>
		public const string ALARM_TB = "tbAlarm";
        public const string ALARM_ID_FD = "AlarmId";
        public const string ALARM_TIME_FD = "AlarmTime";
        public const string THING_ID_FD = "ThingId";
        public const string THING_RID_FD = "ThingRId";
        public const string ACTION_FD = "AlarmAction";
        public const string TRIGGER_FD = "AlarmTrigger";
        public const string LAST_ALARM_FD = "LastAlarm";

        /// <summary>
        /// Both are set to the current UTC time on insert; updates touch only LastModify.
        /// </summary>
        public const string MODIFY_FD = "LastModify";
        public const string CREATE_TIME_FD = "CreateTime";

        #endregion

        #region method Set/Delete Alarm 

		public bool SetAlarm(Thing t, IList<Alarm> alarmLs)
        {
			//clear alarm, update flag
            List<string> sqlLs = new List<string>();
			// Deleting first makes the inserts below replace the thing's alarms rather than add to
			// them.
			sqlLs.Add("delete from " + ALARM_TB + " where ThingId='" + DAHelper.Fs(t.ThingId) + "' and ThingRId='" + DAHelper.Fs(t.RecurId) + "';");
			sqlLs.Add("update tbThing set Flag=" + t.Flag.ToString("D") + ","
				+ MODIFY_FD + "='" + DateTimeSys.UtcNowIso + "' where ThingId='" + DAHelper.Fs(t.ThingId) + "' and "
				+ "RecurId='" + DAHelper.Fs(t.RecurId) + "';");
			//add alarm
			sqlLs.AddRange(GetAddSql(alarmLs));
            string etr; 
            // Success means the helper returned exactly 1; the error text in etr is discarded.
            return DAHelper.ExecTranBySql(sqlLs, out etr) == 1;
        }

		internal IList<string> GetAddSql(IList<Alarm> alarmLs)
        {
            List<string> sqlLs = new List<string>();
            // A null list yields no inserts, so SetAlarm then only clears alarms and updates the
            // flag.
            if (alarmLs == null)
            {
                return sqlLs;
            }
            foreach (var a in alarmLs)
            {
                sqlLs.Add(GetAddSql(a));
            }
            return sqlLs;
        }

        string GetAddSql(Alarm a)
        {
			NameValueCollection kd = new NameValueCollection();

			kd.Add(ALARM_ID_FD, DAHelper.Q(DAHelper.Fs(a.AlarmId)));
			kd.Add(ALARM_TIME_FD, DAHelper.Q(DateTimeSys.ToISOString(a.AlarmTime)));
			kd.Add(THING_ID_FD, DAHelper.Q(DAHelper.Fs(a.ThingId)));
			kd.Add(THING_RID_FD, DAHelper.Q(DAHelper.Fs(a.ThingRId)));
			// Text and dates become quoted literals through Q, but the action enum is written as a
			// bare decimal number.
			kd.Add(ACTION_FD, ((int)a.Action).ToString("D"));
			kd.Add(TRIGGER_FD, DAHelper.Q(DAHelper.Fs(a.Trigger)));
			kd.Add(LAST_ALARM_FD, DAHelper.Q(DateTimeSys.ToISOString(a.LastAlarm)));

			// One timestamp serves both columns, so a new row's LastModify equals its CreateTime.
			string time = DAHelper.Q(DateTimeSys.UtcNowIso);
			kd.Add(MODIFY_FD, time);
			kd.Add(CREATE_TIME_FD, time);

			return DAHelper.GetInsertSql(ALARM_TB, kd);
            
        }

        public bool SetLastAlarmTime(string alarmId, DateTime d)
        {
			string setClause = " SET [LastAlarm]='" + DateTimeSys.ToISOString(d) + "',[LastModify]='" + DateTimeSys.UtcNowIso + "'";
			// True only when exactly one row matched the alarm id.
			return DAHelper.ExecNonQuery("update " + ALARM_TB + setClause
				+ " where [" + ALARM_ID_FD + "]='" + DAHelper.Fs(alarmId) + "';") == 1;
        }

        #endregion

        #region Get AlarmList

        /// <summary>
        /// get now is nessary; general task&& not recur task
        /// </summary>
        /// <returns></returns>
        public static IList<Alarm> GetNoFinansh(DateTime d)
        {
			string sql = "select a.* from " + ALARM_TB + " as a inner join tbThing as e on a."
					+ THING_ID_FD + "=e.ThingId and a." + THING_RID_FD + "=e.RecurId where e.IsDel=0 and e.Status=" 
					+ ((int)emThingStatus.Todo).ToString("D") + " and e.RecurRule='' and a." + LAST_ALARM_FD
					+ '<' + "a." + ALARM_TIME_FD + " and a." + ALARM_TIME_FD + ">'0001-01-01T00:00:00' and a." + ALARM_TIME_FD
					+ "<='" + DateTimeSys.ToISOString(d) + "';";

			IList<Alarm> alarmLs = new List<Alarm>();
            // Errors are swallowed and the rows read so far are returned, so a failure looks like
            // fewer due alarms.
            try
            {
				var r = DAHelper.GetDataReader(sql);
				while (r.Read())
				{
					Alarm a = BuildAlarm(r);
					alarmLs.Add(a);
				}
				r.Close();
                
            }
            catch
            {
            }
            return alarmLs;
        }

        public IList<Alarm> GetByThing(string thingId, string thingRId)
        {
			// Unlike GetNoFinansh, errors here reach the caller.
			var r = DAHelper.GetDataReader("select * from " + ALARM_TB + " where " + THING_ID_FD + "='" + DAHelper.Fs(thingId) + "' and " 
				+ THING_RID_FD + "='" + DAHelper.Fs(thingRId) + "';");
			IList<Alarm> ls = new List<Alarm>();
			while (r.Read())
			{
				ls.Add(BuildAlarm(r));
			}
			r.Close();
			return ls;
        }

        static Alarm BuildAlarm(System.Data.Common.DbDataReader r)
        {
            Alarm a = new Alarm();
            a.AlarmId = r[ALARM_ID_FD].ToString();
            a.AlarmTime = DateTimeSys.SetDateTimeNULL(r[ALARM_TIME_FD]);
            a.ThingId = r[THING_ID_FD].ToString();
            a.ThingRId = r[THING_RID_FD].ToString();
            // The action column must hold an integer text, or int.Parse throws.
            a.Action = (emAlarmAction)int.Parse(r[ACTION_FD].ToString());
            a.Trigger = r[TRIGGER_FD].ToString();
            // Cast directly, so this column must come back as a DateTime.
            a.LastAlarm = (DateTime)r[LAST_ALARM_FD];
            return a;
        }

        #endregion        

    }
}
