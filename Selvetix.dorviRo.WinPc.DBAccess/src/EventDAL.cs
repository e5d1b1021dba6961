/*
 * Stores and queries events and to-dos in tbEvent by building SQL text and passing it to DAHelper,
 * and keeps the related tag links in tbEvent_Tag and alarm rows in tbAlarm in step with them. Rows
 * are keyed by UId plus RId. A repeating series keeps its RRule on the row whose RId is empty, and
 * its occurrence rows share that UId with non-empty RIds. That is why list queries filter on RRule
 * and edits pick rows with RId='' or RId!=''. ToRecycle and SetEventIsDel only mark rows with
 * IsDel, and ClearRecy and DelFromRecy later delete marked rows. Changes made of several
 * statements are collected in a list and handed to ExecTranBySql in one call, which counts as
 * success only when it returns 1.
 */
#region using

using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Selvetix.dorviRo.WinPc.Entity;
using System.Collections.Specialized;

#endregion using

namespace Selvetix.dorviRo.WinPc.DBAccess
{
    /// <summary>
    /// Has no fields that hold state, so each call builds its SQL from the Event it is given. The
    /// AlarmDAL and TagDAL helpers it uses are created fresh inside each method that needs them.
    /// </summary>
    public sealed class EventDAL
    {
        #region 表字段定义

        /// <summary>
        /// Table and column names are spliced straight into SQL and also used as indexer keys when
        /// rows are read back, so they must match the table's schema exactly.
        /// </summary>
        public const string EVENT_TB = "tbEvent";
        public const string UID_FD = "UId";
        public const string TITLE_FD = "Title";
        public const string REMARK_FD = "Remark";
        public const string DTSTART_FD = "DTStart";
        public const string DTEND_FD = "DTEnd";
        public const string STATUS_FD = "EStatus";
        public const string PRIORITY_FD = "EPriority";
        public const string DTFINISH_FD = "DTFinish";
        public const string RRULE_FD = "RRule";
        public const string ExDATE_FD = "ExDate";
        public const string RID_FD = "RId";
        public const string IS_DEL_FD = "IsDel";
        public const string CREATE_TIME_FD = "CreateTime";
        public const string LAST_MOD_FD = "LastMod";
        public const string TAGS_FD = "Tags";

        #endregion 表字段定义

        /// <summary>
        /// Only a column list with no FROM clause, so every caller appends " from tbEvent ..."
        /// itself. Remark, ExDate and IsDel are not in the list, which is why BuildEventBase does
        /// not read them.
        /// </summary>
        private const string SELECT_EV_SQL = @"select UId,DTFinish,DTEnd,DTStart,EPriority,RId,RRule,Tags,EStatus,Title,CreateTime,LastMod";

        #region public method

        /// <summary>
        /// Only the first event's UId picks the rows to delete, and an empty list throws on
        /// evLs[0]. The delete keeps the series' rule row, because that row is the one with RId '',
        /// and removes every occurrence row of that UId. The events and their alarms are then
        /// inserted in the same ExecTranBySql call.
        /// </summary>
        public bool DelAndAddRecuEventAlarm(IList<Event> evLs)
        {
            List<string> sqlLs = new List<string>();

            sqlLs.Add("delete from " + EVENT_TB + " where " + UID_FD + "=" + DAHelper.Q(DAHelper.Fs(evLs[0].UId)) + " and " + RID_FD + "!='';");
            sqlLs.AddRange(GetAddRecuEventAlarmSql(evLs));

            string errorText;
            // The error text is discarded, so callers only learn success or failure.
            return DAHelper.ExecTranBySql(sqlLs, out errorText) == 1;
        }

        /// <summary>
        /// Inserts the same statements as DelAndAddRecuEventAlarm but deletes nothing first. Like
        /// that method, it writes no tag statements, unlike Add.
        /// </summary>
        public bool AddRecuEventAlarm(IList<Event> evLs)
        {
            string errorText;
            return DAHelper.ExecTranBySql(GetAddRecuEventAlarmSql(evLs), out errorText) == 1;
        }

        /// <summary>
        /// Keeps list order: each event's insert comes right before the inserts for its own alarms.
        /// Events whose AlarmList is null add only their event insert.
        /// </summary>
        private IList<string> GetAddRecuEventAlarmSql(IList<Event> evLs)
        {
            List<string> sqlLs = new List<string>();
            AlarmDAL alarmDAL = new AlarmDAL();

            foreach (Event ev in evLs)
            {
                sqlLs.Add(GetAddEventSql(ev));

                if (ev.AlarmList != null)
                {
                    sqlLs.AddRange(alarmDAL.GetAddSql(ev.AlarmList));
                }
            }

            return sqlLs;
        }

        public bool Add(Event ev)
        {
            string errorText;
            return DAHelper.ExecTranBySql(GetAddSql(ev), out errorText) == 1;
        }

        /// <summary>
        /// Statement order is event insert, then alarms if AlarmList is not null, then the tag
        /// statements, which are always added for ev.UId.
        /// </summary>
        private IList<string> GetAddSql(Event ev)
        {
            List<string> sqlLs = new List<string>();

            sqlLs.Add(GetAddEventSql(ev));

            if (ev.AlarmList != null)
            {
                AlarmDAL alarmDAL=new AlarmDAL();
                sqlLs.AddRange(alarmDAL.GetAddSql(ev.AlarmList));
            }

            TagDAL tagDAL = new TagDAL();
            sqlLs.AddRange(tagDAL.GetEditEventTagsSql(ev.TagList, ev.UId));

            return sqlLs;
        }

        /// <summary>
        /// UId and CreateTime are set only here, at insert time. SetParameter adds every other
        /// column, including LastMod, so a new row gets both timestamps from UtcNowIso.
        /// </summary>
        private string GetAddEventSql(Event ev)
        {
            NameValueCollection nvc = new NameValueCollection();

            nvc.Add(UID_FD, DAHelper.Q(DAHelper.Fs(ev.UId)));
            nvc.Add(CREATE_TIME_FD, DAHelper.Q(DateTimeSys.UtcNowIso));
            SetParameter(ev, ref nvc);
            return DAHelper.GetInsertSql(EVENT_TB, nvc);
        }

        /// <summary>
        /// The tag delete must run first. Its subquery looks for deleted rows with RId '' in
        /// tbEvent, and once the second statement has removed those rows the subquery would match
        /// nothing. Tag links of deleted occurrence rows are left alone because they are keyed by
        /// the shared UId.
        /// </summary>
        public bool ClearRecy()
        {
            List<string> spls = new List<string>();
            // 清除待办的标签
            spls.Add(@"delete from tbEvent_Tag where EventId in(select UId from tbEvent where IsDel=1 and RId='');");
            // 清除待办重复周期日程
            spls.Add(@"delete from tbEvent where IsDel=1;");
            string returnString;

            bool isSuccess = DAHelper.ExecTranBySql(spls, out returnString) == 1;

            if (isSuccess)
            {
                // Runs only after the deletes succeed, and its own result is ignored.
                DAHelper.ExecNonQuery(@"vacuum");
            }

            return isSuccess;
        }

        /// <summary>
        /// For a LiRecu occurrence the tag links are kept, because tbEvent_Tag is matched by UId
        /// alone and those links still serve the other rows of the same UId. A NoRecu event has
        /// every row with its UId deleted. Other types delete only the row that also matches
        /// ev.Rid.
        /// </summary>
        public bool DelFromRecy(Event ev)
        {
            List<string> spls = new List<string>();

            if (ev.RecuType != emEventRecuType.LiRecu)
            {
                spls.Add(@"delete from tbEvent_Tag where EventId='" + DAHelper.Fs(ev.UId) + @"';");
            }

            // 除了零次日程的删除
            spls.Add(@"delete from tbEvent where UId='" + DAHelper.Fs(ev.UId) + @"'" + (ev.RecuType == emEventRecuType.NoRecu
                ? @"" : @" and RId='"
                + DAHelper.Fs(ev.Rid) + @"'") + @";");

            string returnString;

            return DAHelper.ExecTranBySql(spls, out returnString) == 1;
        }

        /// <summary>
        /// Moves rows to the recycle bin by setting IsDel to 1 and stamping LastMod. THIS marks one
        /// row, by UId and RId. THIS_AND_FOLLOWING marks every row of the UId whose DTStart is on
        /// or after ev.DTStart. ALL marks every row of the UId, the rule row included. Any other
        /// range value throws.
        /// </summary>
        public bool ToRecycle(Event ev, emEventDoRange range)
        {
            string wheresql;

            switch (range)
            {
                case emEventDoRange.THIS:
                    wheresql = "where UId='" + DAHelper.Fs(ev.UId) + "' and RId='" + DAHelper.Fs(ev.Rid) + "'";
                    break;
                case emEventDoRange.THIS_AND_FOLLOWING:
                    wheresql = "where UId='" + DAHelper.Fs(ev.UId) + "'" + "  and " + DTSTART_FD + ">='" + DateTimeSys.ToISOString(ev.DTStart) + "'";
                    break;
                case emEventDoRange.ALL:
                    wheresql = "where UId='" + DAHelper.Fs(ev.UId) + "'";
                    break;
                default:
                    throw new System.Exception("not set the range!");
            }

            // Dates are stored as ISO text, so the >= on DTStart is a text comparison that gives
            // date order only because both sides use the same ISO format. The result reports only
            // this first update, and is true if any row changed.
            bool flag = DAHelper.ExecNonQuery(DAHelper.GetUpdateSql(@"update tbEvent set " + IS_DEL_FD + @"=1," + LAST_MOD_FD + "='" + DateTimeSys.UtcNowIso + "'", wheresql)) > 0;

            // For THIS_AND_FOLLOWING the rule row (RId '') is then given ev.RRule. This runs as a
            // separate statement, not in the same ExecTranBySql call as the update above, and its
            // row count is ignored.
            if (range == emEventDoRange.THIS_AND_FOLLOWING)
            {
                DAHelper.ExecNonQuery(@"update tbEvent set "
                    + LAST_MOD_FD + "='" + DateTimeSys.UtcNowIso + "'," + RRULE_FD + @"='" + DAHelper.Fs(ev.RRule) + @"' where UId='" + DAHelper.Fs(ev.UId) + @"' and RId='';");
            }

            return flag;
        }

        /// <summary>
        /// Sets or clears IsDel on exactly one occurrence row. The method reports true only when
        /// exactly one row changed.
        /// </summary>
        public bool SetEventIsDel(Event ev, bool isDel)
        {
            string sql = "update tbEvent set " + IS_DEL_FD + "=" + (isDel ? "1" : "0") + "," + LAST_MOD_FD + "='" + DateTimeSys.UtcNowIso + "' where UId='" + DAHelper.Fs(ev.UId) + "' and RId='" + DAHelper.Fs(ev.Rid) + "';";
            return DAHelper.ExecNonQuery(sql) == 1;
        }

        /// <summary>
        /// Counts the live occurrence rows of the UId and returns true when there are none. It is
        /// therefore also true for a UId that never had occurrence rows.
        /// </summary>
        public bool IsInRecyAllRecuEvent(Event ev)
        {
            string sql = @"select count(*) from tbEvent where UId='" + DAHelper.Fs(ev.UId) + @"' and RId!='' and IsDel=0;";
            return int.Parse(DAHelper.ExecScalar(sql).ToString()) < 1;
        }

        /// <summary>
        /// Restores one row from the recycle bin. Like SetEventIsDel, it succeeds only when exactly
        /// one row matched UId and RId.
        /// </summary>
        public bool ReDelFromRecy(Event ev)
        {
            string sql = @"update tbEvent set IsDel=0," + LAST_MOD_FD + "='" + DateTimeSys.UtcNowIso + "'";
            return DAHelper.ExecNonQuery(DAHelper.GetUpdateSql(sql, "where UId='" + DAHelper.Fs(ev.UId) + "' and RId='" + DAHelper.Fs(ev.Rid) + "'")) == 1;
        }

        /// <summary>
        /// Empties tbEvent and tbEvent_Tag together. tbAlarm is not touched.
        /// </summary>
        public bool ClearAll()
        {
            List<string> spls = new List<string>();
            spls.Add(@"delete from tbEvent;");
            spls.Add(@"delete from tbEvent_Tag;");
            string returnString;
            return DAHelper.ExecTranBySql(spls, out returnString) == 1;
        }

        /// <summary>
        /// Reads every column of one row. BuildEvent turns a missing row into null.
        /// </summary>
        public static Event GetBase(string uid, string rid)
        {
            string sql = @"select * from tbEvent where UId='" + DAHelper.Fs(uid) + @"' and RId='" + DAHelper.Fs(rid) + @"';";
            return BuildEvent(DAHelper.GetRowBySql(sql));
        }

        /// <summary>
        /// 要想获取重复日程ExDate和Rrule，必须要先设定好UID和RID（循环时一定要给RID赋值，可取时间戳毫秒数）
        /// 如果仅设置Rid，则取到的循环日程其它数据为废数据
        /// </summary>
        /// <returns></returns>
        public Event Get(Event ev)
        {
            // A LiRecu occurrence row has no rule of its own, so its RRule is copied from the rule
            // row of the same UId (RId ''). Its Remark is copied too, but only when the
            // occurrence's Remark is empty. If that rule row is missing, the whole call returns
            // null even though the occurrence row exists.
            string sql = @"select * from tbEvent where UId='" + DAHelper.Fs(ev.UId) + @"' and RId='" + DAHelper.Fs(ev.Rid) + @"';";

            Event rEv = BuildEvent(DAHelper.GetRowBySql(sql));

            if (rEv == null) { return null; }
            // 给零次重复日程的重复规则赋值
            if (rEv.RecuType == emEventRecuType.LiRecu)
            {
                sql = @"select * from tbEvent where UId='" + DAHelper.Fs(ev.UId) + @"' and RId='';";
                DataRowView r = DAHelper.GetRowBySql(sql);

                if (r == null) { return null; }

                rEv.RRule = r[RRULE_FD].ToString();

                if (rEv.Remark == string.Empty)
                {
                    rEv.Remark = r[REMARK_FD].ToString();
                }
            }

            return rEv;
        }

        /// <summary>
        /// Returns only DTStart and DTEnd for live, unfinished rows that are not rule rows. A row
        /// qualifies when it overlaps [st, end]: it starts after the minimum DateTime and no later
        /// than end, and it either ends on or after st or has an end equal to the minimum DateTime,
        /// which these filters treat as no end.
        /// </summary>
        public IList<Event> GetTodoEventsDate(System.DateTime st, System.DateTime end)
        {
            DbDataReader r = DAHelper.GetDataReader(@"select DTEnd,DTStart from tbEvent where (DTStart>'0001-01-01T00:00:00' and DTStart<='" + DateTimeSys.ToISOString(end) + @"') and (DTEnd>='" + DateTimeSys.ToISOString(st) + @"' or DTEnd='0001-01-01T00:00:00') and RRule=''  and IsDel=0 and EStatus=" + emEventStatus.NoFinished.ToString("D"));

            List<Event> evLs = new List<Event>();

            while (r.Read())
            {
                Event ev = new Event();

                ev.DTEnd = DateTimeSys.SetDateTimeNULL(r[DTEND_FD]);
                ev.DTStart = DateTimeSys.SetDateTimeNULL(r[DTSTART_FD]);
                evLs.Add(ev);
            }

            r.Close();

            return evLs;
        }

        /// <summary>
        /// Counts every row of the UId, including the rule row and rows in the recycle bin.
        /// </summary>
        public int GetRecuEventCount(string uid)
        {
            string qStr = DAHelper.ExecScalar(@"select count(*) from tbEvent where UId='" + DAHelper.Fs(uid) + "';").ToString();
            return int.Parse(qStr);
        }

        /// <summary>
        /// Builds the full mapping from a DataRowView, Remark and ExDate included, and returns null
        /// for a null row. Priority and EStatus are parsed from text, so a non-numeric value
        /// throws. LastMod and CreateTime are cast directly, so those columns must come back as
        /// DateTime values.
        /// </summary>
        private static Event BuildEvent(DataRowView r)
        {
            if (r == null) { return null; }

            Event ev = new Event();

            ev.UId = r[UID_FD].ToString();
            ev.Remark = r[REMARK_FD].ToString();
            ev.DTEnd = DateTimeSys.SetDateTimeNULL(r[DTEND_FD]);
            ev.DTStart = DateTimeSys.SetDateTimeNULL(r[DTSTART_FD]);
            ev.DTFinish = DateTimeSys.SetDateTimeNULL(r[DTFINISH_FD]);
            ev.ExDate = r[ExDATE_FD].ToString();
            // IsDel is true only when the column's text is exactly "1". Any other value, such as
            // "0" or an empty string, gives false.
            ev.IsDel = (r[IS_DEL_FD].ToString() == "1" ? 1 : 0) != 0;
            ev.Priority = int.Parse(r[PRIORITY_FD].ToString());
            ev.Rid = r[RID_FD].ToString();
            ev.RRule = r[RRULE_FD].ToString();
            ev.Status = (emEventStatus)int.Parse(r[STATUS_FD].ToString());
            ev.Title = r[TITLE_FD].ToString();
            ev.LastMod = (System.DateTime)r[LAST_MOD_FD];
            ev.CreateTime = (System.DateTime)r[CREATE_TIME_FD];
            ev.Tags = r[TAGS_FD].ToString();

            return ev;
        }

        /// <summary>
        /// Recycle-bin listing: deleted rows that are not rule rows, mapped with the narrower
        /// column set.
        /// </summary>
        public IList<Event> GetRecyEvents()
        {
            DbDataReader dr = DAHelper.GetDataReader(SELECT_EV_SQL + @" from tbEvent where IsDel=1  and RRule='';");

            List<Event> evLs = new List<Event>();

            while (dr.Read())
            {
                evLs.Add(BuildEventBase(dr));
            }

            dr.Close();

            return evLs;
        }

        /// <summary>
        /// whereSql must hold the FROM clause and a WHERE clause, because " and RRule=''" is
        /// appended to it directly. count(distinct UId) counts a series with many occurrence rows
        /// once. Status All adds no status filter; any other status is compared by its underlying
        /// integer, written by ToString("D").
        /// </summary>
        public static int GetEventCount(string whereSql, emEventStatus status)
        {
            string sql = @"select count(distinct UId) " + whereSql + @" and RRule='' " + (status == emEventStatus.All ? "" : @" and EStatus=" + status.ToString("D")) + ";";
            string qStr = DAHelper.ExecScalar(sql).ToString();
            return System.Convert.ToInt32(qStr);
        }

        /// <summary>
        /// Uses the same overlap test as GetTodoEventsDate but returns the base columns, with an
        /// optional status filter instead of a fixed unfinished one.
        /// </summary>
        public static IList<Event> GetByDate(System.DateTime dtStart, System.DateTime dtEnd, emEventStatus status)
        {
            DbDataReader dr = DAHelper.GetDataReader(SELECT_EV_SQL + @" from tbEvent where (DTStart>'0001-01-01T00:00:00' and DTStart<='" + DateTimeSys.ToISOString(dtEnd) + @"') and (DTEnd>='" + DateTimeSys.ToISOString(dtStart) + @"' or DTEnd='0001-01-01T00:00:00') and RRule=''  and IsDel=0 " + (status == emEventStatus.All ? "" : @" and EStatus=" + status.ToString("D")));

            List<Event> evLs = new List<Event>();

            while (dr.Read())
            {
                evLs.Add(BuildEventBase(dr));
            }

            dr.Close();

            return evLs;
        }

        /// <summary>
        /// Unlike GetByDate, these ranges require the chosen column itself to lie within [dtStart,
        /// dtEnd], inclusive at both ends. FINISHED tests DTFinish, OUT_TIMES tests DTEnd, and any
        /// other value tests DTStart. No status filter is applied.
        /// </summary>
        public static IList<Event> GetBySpecificDate(System.DateTime dtStart, System.DateTime dtEnd, emEventSelectTimeRange timeRange)
        {
            // 没有选择时间范围
            if (timeRange == emEventSelectTimeRange.NO_RANDE)
            {
                return GetByDate(dtStart, dtEnd, emEventStatus.All);
            }

            string t = DTSTART_FD;

            switch (timeRange)
            {
                case emEventSelectTimeRange.FINISHED:
                    t = DTFINISH_FD;
                    break;
                case emEventSelectTimeRange.OUT_TIMES:
                    t = DTEND_FD;
                    break;
            }

            DbDataReader dr = DAHelper.GetDataReader(SELECT_EV_SQL + @" from tbEvent where " + t + ">='" + DateTimeSys.ToISOString(dtStart) + @"' and " + t + "<='" + DateTimeSys.ToISOString(dtEnd) + @"' and RRule=''  and IsDel=0;");

            List<Event> evLs = new List<Event>();

            while (dr.Read())
            {
                evLs.Add(BuildEventBase(dr));
            }

            dr.Close();

            return evLs;
        }

        /// <summary>
        /// sql is appended straight after "e.LastMod", so it must start with whitespace and a FROM
        /// clause that defines alias e, followed by a WHERE clause that the RRule filter can extend
        /// with "and". distinct drops duplicate rows that a join in the caller's clause could
        /// produce.
        /// </summary>
        public static IList<Event> GetBySql(string sql, emEventStatus status)
        {
            DbDataReader dr = DAHelper.GetDataReader(@"select distinct UId,DTFinish,DTEnd,DTStart,EPriority,RId,RRule,Tags,EStatus,Title,e.CreateTime,e.LastMod" + sql + @" and RRule='' " + (status == emEventStatus.All ? "" : @" and EStatus=" + status.ToString("D")));

            List<Event> evLs = new List<Event>();
            while (dr.Read())
            {
                evLs.Add(BuildEventBase(dr));
            }

            dr.Close();

            return evLs;
        }

        /// <summary>
        /// All live rows that are not rule rows, with the same optional status filter as the other
        /// list queries.
        /// </summary>
        public IList<Event> GetAll(emEventStatus status)
        {
            DbDataReader dr = DAHelper.GetDataReader(
                SELECT_EV_SQL + @" from tbEvent where IsDel=0 and RRule='' " +
                (status == emEventStatus.All ? "" : @" and EStatus=" + status.ToString("D")));

            List<Event> evLs = new List<Event>();

            while (dr.Read())
            {
                evLs.Add(BuildEventBase(dr));
            }

            dr.Close();

            return evLs;
        }

        /// <summary>
        /// The key is matched as a substring of Title or Remark. isDel chooses between recycle-bin
        /// rows and live rows, and status can narrow the result further.
        /// </summary>
        public IList<Event> GetBySearch(string key, emEventStatus status, bool isDel)
        {
            DbDataReader dr = DAHelper.GetDataReader(
                SELECT_EV_SQL + @" from tbEvent where (Title like '%" + DAHelper.Fs(key) + @"%' or Remark like '%" + DAHelper.Fs(key) + @"%') and RRule='' and IsDel=" + (isDel ? "1" : "0") + (status == emEventStatus.All ? "" : @" and EStatus=" + status.ToString("D")));

            List<Event> evLs = new List<Event>();

            while (dr.Read())
            {
                evLs.Add(BuildEventBase(dr));
            }

            dr.Close();

            return evLs;
        }

        /// <summary>
        /// Returns every rule row (RRule not empty), whether deleted or not and whatever its
        /// status.
        /// </summary>
        public IList<Event> GetAllRecuMetaData()
        {
            List<Event> lsEvent = new List<Event>();

            DbDataReader dr = DAHelper.GetDataReader(SELECT_EV_SQL + @" from tbEvent where  RRule!='';");

            while (dr.Read())
            {
                lsEvent.Add(BuildEventBase(dr));
            }

            dr.Close();
            return lsEvent;
        }

        /// <summary>
        /// Mapping for reader rows that use the SELECT_EV_SQL columns. Remark, ExDate and IsDel are
        /// not read and keep whatever Event's constructor gives them. Adding a column here also
        /// requires adding it to SELECT_EV_SQL and to GetBySql's list, because reading a column
        /// absent from the select fails.
        /// </summary>
        private static Event BuildEventBase(DbDataReader r)
        {
            Event ev = new Event();

            ev.UId = r[UID_FD].ToString();
            ev.DTEnd = DateTimeSys.SetDateTimeNULL(r[DTEND_FD]);
            ev.DTStart = DateTimeSys.SetDateTimeNULL(r[DTSTART_FD]);
            ev.DTFinish = DateTimeSys.SetDateTimeNULL(r[DTFINISH_FD]);
            ev.Priority = int.Parse(r[PRIORITY_FD].ToString());
            ev.Rid = r[RID_FD].ToString();
            ev.RRule = r[RRULE_FD].ToString();
            ev.Status = (emEventStatus)int.Parse(r[STATUS_FD].ToString());
            ev.Title = r[TITLE_FD].ToString();
            ev.Tags = r[TAGS_FD].ToString();
            ev.CreateTime = (System.DateTime)r[CREATE_TIME_FD];
            ev.LastMod = (System.DateTime)r[LAST_MOD_FD];
            return ev;
        }

        /// <summary>
        /// Overdue to-dos: live, unfinished rows that are not rule rows, whose DTEnd is set and
        /// earlier than now.
        /// </summary>
        public IList<Event> GetAllOutTimeTodo(System.DateTime now)
        {
            DbDataReader dr = DAHelper.GetDataReader(SELECT_EV_SQL + @" from tbEvent where DTEnd!='0001-01-01T00:00:00' and DTEnd<'" + DateTimeSys.ToISOString(now) + @"' and RRule='' and IsDel=0 and EStatus=" + emEventStatus.NoFinished.ToString("D"));

            List<Event> evLs = new List<Event>();

            while (dr.Read())
            {
                evLs.Add(BuildEventBase(dr));
            }

            dr.Close();

            return evLs;
        }

        /// <summary>
        /// Must keep the same filter as GetAllOutTimeTodo so that the count matches that list.
        /// </summary>
        public int GetCountByOutTimeTodo(System.DateTime now)
        {
            return int.Parse(DAHelper.ExecScalar(@"select count(*) from tbEvent where DTEnd!='0001-01-01T00:00:00' and DTEnd<'" + DateTimeSys.ToISOString(now) + @"' and RRule='' and IsDel=0 and EStatus=" + emEventStatus.NoFinished.ToString("D")).ToString());
        }

        /// <summary>
        /// 没有完成的待办重复日程
        /// </summary>
        /// <returns></returns>
        public IList<Event> GetRecuMetaDataForNoFinish()
        {
            List<Event> lsEvent = new List<Event>();

            // Rule rows only, narrowed to those that are unfinished and not in the recycle bin.
            DbDataReader dr = DAHelper.GetDataReader(SELECT_EV_SQL + @" from tbEvent where  RRule!='' and EStatus=" + emEventStatus.NoFinished.ToString("D") + " and IsDel=0;");

            while (dr.Read())
            {
                lsEvent.Add(BuildEventBase(dr));
            }

            dr.Close();

            return lsEvent;
        }

        public string GetRecuEventLastItemRId(Event ev)
        {
            // RIds are ordered as text, so the largest numeric value comes first only when all
            // RIds have the same length. For example, between "100" and "99" this returns "99".
            string rid = DAHelper.ExecScalar(@"select RId from tbEvent where UId='" + DAHelper.Fs(ev.UId) + @"' order by RId desc limit 1;").ToString();

            return rid;
        }

        /// <summary>
        /// True when the UId has no live, unfinished occurrence rows left. Rows in the recycle bin
        /// are ignored.
        /// </summary>
        public bool IsCompleteAllRecuEvent(Event ev)
        {
            string sql = @"select count(*) from tbEvent where UId='" + DAHelper.Fs(ev.UId) + @"' and RId!='' and EStatus=" + emEventStatus.NoFinished.ToString("D") + " and IsDel=0;";

            return (int.Parse(DAHelper.ExecScalar(sql).ToString()) < 1);
        }

        /// <summary>
        /// When the rule changed, every occurrence row of the old UId is deleted and only the rule
        /// row is rewritten. Otherwise Remark, Priority, Status, Tags, Title and LastMod are copied
        /// onto every occurrence row, while each keeps its own dates and RId. In both cases the
        /// rule row then gets every SetParameter column from newEv, including newEv.Rid, so
        /// newEv.Rid must be empty for that row to still match RId '' afterwards.
        /// </summary>
        public bool EditAll(Event oldEv, Event newEv, bool isRuleChange, bool isReAlarm)
        {
            if (newEv == null) { return false; }

            NameValueCollection nvc = new NameValueCollection();
            List<string> spls = new List<string>();

            if (isRuleChange)
            {
                spls.Add(@"delete from " + EVENT_TB + @" where UId='" + DAHelper.Fs(oldEv.UId) + @"' and RId!='';");
            }
            else
            {
                nvc.Add(REMARK_FD, DAHelper.Q(DAHelper.Fs(newEv.Remark)));
                nvc.Add(PRIORITY_FD, newEv.Priority.ToString());
                nvc.Add(STATUS_FD, newEv.Status.ToString("D"));
                nvc.Add(TAGS_FD, DAHelper.Q(DAHelper.Fs(newEv.Tags)));
                nvc.Add(TITLE_FD, DAHelper.Q(DAHelper.Fs(newEv.Title)));
                nvc.Add(LAST_MOD_FD, DAHelper.Q(DateTimeSys.UtcNowIso));

                spls.Add(DAHelper.GetUpdateSql(EVENT_TB, nvc, @"where " + UID_FD + @"='" + DAHelper.Fs(newEv.UId) + @"' and " + RID_FD + @"!=''"));
            }

            // The same collection is reused. NameValueCollection.Add appends to an existing key
            // instead of replacing it, so without Clear, keys such as Title would carry two joined
            // values.
            nvc.Clear();

            SetParameter(newEv, ref nvc);
            spls.Add(DAHelper.GetUpdateSql(EVENT_TB, nvc, @"where " + UID_FD + @"='" + DAHelper.Fs(newEv.UId) + @"' and " + RID_FD + @"=''"));
            // 提醒
            if (isReAlarm)
            {
                // Alarms are replaced for the whole UId, not one occurrence: every alarm of
                // oldEv.UId is deleted before the new list is inserted.
                AlarmDAL alarmDAL = new AlarmDAL();
                spls.Add(@"delete from tbAlarm where EventUId='" + DAHelper.Fs(oldEv.UId) + @"';");
                spls.AddRange(alarmDAL.GetAddSql(newEv.AlarmList));
            }
            // 标签开始
            TagDAL tagDAL = new TagDAL();
            spls.AddRange(tagDAL.GetEditEventTagsSql(newEv.TagList, newEv.UId));
            // 标签结束

            string returnString;
            return DAHelper.ExecTranBySql(spls, out returnString) == 1;
        }

        /// <summary>
        /// Splits a series at oldEv. The rule row is first given oldEv.RRule and oldEv.LastMod, the
        /// caller's values rather than the current time. Rows from oldEv.DTStart onward are then
        /// removed, and newEv is inserted with its alarms and tags, all in one ExecTranBySql call.
        /// </summary>
        public bool EditNext(Event oldEv, Event newEv)
        {
            if (newEv == null) { return false; }

            List<string> spls = new List<string>();

            NameValueCollection nvc = new NameValueCollection();
            nvc.Add(RRULE_FD, DAHelper.Q(DAHelper.Fs(oldEv.RRule)));
            nvc.Add(LAST_MOD_FD, DAHelper.Q(DateTimeSys.ToISOString(oldEv.LastMod)));
            spls.Add(DAHelper.GetUpdateSql(EVENT_TB, nvc, @" where UId='" + DAHelper.Fs(oldEv.UId) + @"' and RId=''"));

            // The alarms must be deleted before the rows: their subquery reads RIds from tbEvent,
            // and after the next statement those rows are gone.
            spls.Add(@"delete from tbAlarm where EventUId='" + DAHelper.Fs(oldEv.UId) + @"' and EventRId in(select RId from tbEvent where UId='" + DAHelper.Fs(oldEv.UId) + @"' and DTStart>='" + DateTimeSys.ToISOString(oldEv.DTStart) + @"');");
            spls.Add(@"delete from " + EVENT_TB + @" where UId='" + DAHelper.Fs(oldEv.UId) + @"' and " + DTSTART_FD + @">='" + DateTimeSys.ToISOString(oldEv.DTStart) + @"';");

            spls.AddRange(GetAddSql(newEv));

            string returnString;
            return DAHelper.ExecTranBySql(spls, out returnString) == 1;
        }

        /// <summary>
        /// 单次修改主要支持“字段”编辑,不支持日程的重复规则修改,只改内部的信息不改变重复行为
        /// </summary>
        /// <returns></returns>
        public bool EditOne(Event oldEv, Event newEv, bool isReAlarm)
        {
            if (newEv == null) { return false; }

            List<string> spls = new List<string>();

            NameValueCollection nvc = new NameValueCollection();
            // Every SetParameter column, RRule and RId included, is written from newEv onto the
            // one row chosen by oldEv's UId and RId.
            SetParameter(newEv, ref nvc);
            spls.Add(DAHelper.GetUpdateSql(EVENT_TB, nvc, @" where UId='" + DAHelper.Fs(oldEv.UId) + @"' and RId='" + DAHelper.Fs(oldEv.Rid) + @"'"));

            // 如果标签不一样，设置所有日程标签
            if (oldEv.Tags != newEv.Tags)
            {
                // Tags are stored on every row of the UId, so a change made on one occurrence is
                // stamped on all of them along with LastMod.
                spls.Add(@"update tbEvent set " + TAGS_FD + @"='" + DAHelper.Fs(newEv.Tags) + @"'," + LAST_MOD_FD + @"='" + DateTimeSys.UtcNowIso + @"' where UId='" + DAHelper.Fs(oldEv.UId) + @"';");
            }

            // 提醒
            if (isReAlarm)
            {
                AlarmDAL alarmDAL = new AlarmDAL();
                // Only the alarms of this one occurrence (UId plus RId) are replaced.
                spls.Add(@"delete from tbAlarm where EventUId='" + DAHelper.Fs(oldEv.UId) + @"' and EventRId='" + DAHelper.Fs(oldEv.Rid) + @"';");
                spls.AddRange(alarmDAL.GetAddSql(newEv.AlarmList));
            }
            // 标签开始
            TagDAL tagDAL = new TagDAL();
            spls.AddRange(tagDAL.GetEditEventTagsSql(newEv.TagList, newEv.UId));
            // 标签结束

            string returnString;
            return DAHelper.ExecTranBySql(spls, out returnString) == 1;
        }

        /// <summary>
        /// Writes only Remark, DTEnd, DTStart, Tags, Title and LastMod on one row. Status,
        /// Priority, DTFinish, ExDate, IsDel, RRule and RId stay as stored.
        /// </summary>
        public bool EditTitleRemarkAndTags(Event oldEv, Event newEv, bool isReAlarm)
        {
            if (newEv == null) { return false; }

            List<string> spls = new List<string>();

            NameValueCollection nvc = new NameValueCollection();
            nvc.Add(REMARK_FD, DAHelper.Q(DAHelper.Fs(newEv.Remark)));
            //Rrule这个日程行为没有变
            nvc.Add(DTEND_FD, DAHelper.Q(DateTimeSys.ToISOString(newEv.DTEnd)));
            nvc.Add(DTSTART_FD, DAHelper.Q(DateTimeSys.ToISOString(newEv.DTStart)));
            nvc.Add(TAGS_FD, DAHelper.Q(DAHelper.Fs(newEv.Tags)));
            nvc.Add(TITLE_FD, DAHelper.Q(DAHelper.Fs(newEv.Title)));
            nvc.Add(LAST_MOD_FD, DAHelper.Q(DateTimeSys.UtcNowIso));

            spls.Add(DAHelper.GetUpdateSql(EVENT_TB, nvc, @" where UId='" + DAHelper.Fs(oldEv.UId) + @"' and RId='" + DAHelper.Fs(oldEv.Rid) + @"'"));

            // 如果标签不一样，设置所有日程标签
            if (oldEv.Tags != newEv.Tags)
            {
                spls.Add(@"update tbEvent set " + TAGS_FD + @"='" + DAHelper.Fs(newEv.Tags) + @"'," + LAST_MOD_FD + @"='" + DateTimeSys.UtcNowIso + @"' where UId='" + DAHelper.Fs(oldEv.UId) + @"';");
            }

            // 标签开始
            TagDAL tagDAL = new TagDAL();
            spls.AddRange(tagDAL.GetEditEventTagsSql(newEv.TagList, newEv.UId));
            // 标签结束

            // 提醒
            if (isReAlarm)
            {
                AlarmDAL alarmDAL = new AlarmDAL();
                spls.Add(@"delete from tbAlarm where EventUId='" + DAHelper.Fs(oldEv.UId) + @"' and EventRId='" + DAHelper.Fs(oldEv.Rid) + @"';");
                spls.AddRange(alarmDAL.GetAddSql(newEv.AlarmList));
            }

            string returnString;
            return DAHelper.ExecTranBySql(spls, out returnString) == 1;
        }

        /// <summary>
        /// Shares its SQL with SetComplete, and succeeds only when exactly one row is updated.
        /// </summary>
        public bool EditOneSimple(Event ev)
        {
            if (ev == null) { return false; }
            return DAHelper.ExecNonQuery(GetEditOneSimpleSql(ev)) == 1;
        }

        /// <summary>
        /// Builds an update of DTFinish, Priority, Status, Title and LastMod for the row chosen by
        /// ev's UId and RId. Other columns are untouched.
        /// </summary>
        private string GetEditOneSimpleSql(Event ev)
        {
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add(DTFINISH_FD, DAHelper.Q(DateTimeSys.ToISOString(ev.DTFinish)));
            nvc.Add(PRIORITY_FD, ev.Priority.ToString());
            nvc.Add(STATUS_FD, ev.Status.ToString("D"));
            nvc.Add(TITLE_FD, DAHelper.Q(DAHelper.Fs(ev.Title)));
            nvc.Add(LAST_MOD_FD, DAHelper.Q(DateTimeSys.UtcNowIso));

            return DAHelper.GetUpdateSql(EVENT_TB, nvc, @" where UId='" + DAHelper.Fs(ev.UId) + @"' and RId='" + DAHelper.Fs(ev.Rid) + @"'");
        }

        /// <summary>
        /// 待办一次完成
        /// </summary>
        /// <returns></returns>
        public bool SetComplete(Event ev)
        {
            if (ev == null) { return false; }

            // Marks completion only through the values already set on ev, since Status and
            // DTFinish are taken from it as given.
            return DAHelper.ExecNonQuery(GetEditOneSimpleSql(ev)) == 1;
        }

        /// <summary>
        /// 仅设置时间和标签，用在普通日程的拖动
        /// </summary>
        /// <returns></returns>
        public bool SetTimeAndTags(Event ev)
        {
            // Dates and Tags are written on one row.
            if (ev == null) { return false; }

            List<string> spls = new List<string>();
            NameValueCollection nvc = new NameValueCollection();

            nvc.Add(DTEND_FD, DAHelper.Q(DateTimeSys.ToISOString(ev.DTEnd)));
            nvc.Add(DTSTART_FD, DAHelper.Q(DateTimeSys.ToISOString(ev.DTStart)));
            nvc.Add(LAST_MOD_FD, DAHelper.Q(DateTimeSys.UtcNowIso));
            nvc.Add(TAGS_FD, DAHelper.Q(DAHelper.Fs(ev.Tags)));

            spls.Add(DAHelper.GetUpdateSql(EVENT_TB, nvc, @" where UId='" + DAHelper.Fs(ev.UId) + @"' and RId='" + DAHelper.Fs(ev.Rid) + @"'"));

            // 修改标签后要让UID相同的所有日程视为经过编辑，新下载的其它机子也会更新标签
            if (ev.RecuType != emEventRecuType.OnlyOne)
            {
                // Runs for every recurrence type except OnlyOne and covers all rows of the UId,
                // the row updated just above included.
                spls.Add(@"update tbEvent set " + TAGS_FD + @"='" + DAHelper.Fs(ev.Tags) + @"'," + LAST_MOD_FD + @"='" + DateTimeSys.UtcNowIso + @"' where UId='" + DAHelper.Fs(ev.UId) + @"';");
            }
            // 标签开始
            TagDAL tagDAL = new TagDAL();
            spls.AddRange(tagDAL.GetEditEventTagsSql(ev.TagList, ev.UId));
            // 标签结束

            string returnString;
            return DAHelper.ExecTranBySql(spls, out returnString) == 1;
        }

        public static bool SaveDescription(Event ev, string desc)
        {
            // Only Remark and LastMod change, on exactly one row.
            return DAHelper.ExecNonQuery(@"update tbEvent set Remark='" + DAHelper.Fs(desc) + @"',LastMod='" + DateTimeSys.UtcNowIso + @"' where UId='" + DAHelper.Fs(ev.UId) + @"' and RId='" + DAHelper.Fs(ev.Rid) + @"';") == 1;
        }

        /// <summary>
        /// Adds 13 columns: every stored column except UId and CreateTime, which are set only on
        /// insert. Text and date values go through Q, while IsDel, Priority and Status are written
        /// as bare numbers. Because Add appends to existing keys, v must not already hold any of
        /// these keys.
        /// </summary>
        private void SetParameter(Event ev, ref NameValueCollection v)
        {
            v.Add(DTFINISH_FD, DAHelper.Q(DateTimeSys.ToISOString(ev.DTFinish)));
            v.Add(REMARK_FD, DAHelper.Q(DAHelper.Fs(ev.Remark)));
            v.Add(DTEND_FD, DAHelper.Q(DateTimeSys.ToISOString(ev.DTEnd)));
            v.Add(DTSTART_FD, DAHelper.Q(DateTimeSys.ToISOString(ev.DTStart)));
            v.Add(ExDATE_FD, DAHelper.Q(DAHelper.Fs(ev.ExDate)));
            v.Add(IS_DEL_FD, (ev.IsDel ? "1" : "0"));
            v.Add(PRIORITY_FD, ev.Priority.ToString());
            v.Add(RID_FD, DAHelper.Q(DAHelper.Fs(ev.Rid)));
            v.Add(RRULE_FD, DAHelper.Q(DAHelper.Fs(ev.RRule)));
            v.Add(STATUS_FD, ev.Status.ToString("D"));
            v.Add(TAGS_FD, DAHelper.Q(DAHelper.Fs(ev.Tags)));
            v.Add(TITLE_FD, DAHelper.Q(DAHelper.Fs(ev.Title)));
            v.Add(LAST_MOD_FD, DAHelper.Q(DateTimeSys.UtcNowIso));
        }

        #endregion public method
    }
}
