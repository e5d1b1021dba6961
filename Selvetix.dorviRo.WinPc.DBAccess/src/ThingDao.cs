using Selvetix.dorviRo.WinPc.Entity;
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections.Specialized;
using System.Text;


namespace Selvetix.dorviRo.WinPc.DBAccess
{
    public sealed class ThingDao
    {
        public const String TB_THING = "tbThing";
        public const String THING_ID = "ThingId";
        public const String RECUR_ID = "RecurId";
        public const String PARENT_ID = "ParentId";
        public const String THING_TYPE = "ThingType";
        public const String TITLE = "Title";
        public const String REMARK = "Remark";
        public const String DT_START = "DTStart";
        public const String DT_END = "DTEnd";
        public const String DT_FINISH = "DTFinish";
        public const String STATUS = "Status";
        public const String PRIORITY = "Priority";
        public const String RECUR_RULE = "RecurRule";
        public const String FLAG = "Flag";
        public const String SORT_NUMBER = "SortNumber";
        public const String IS_DEL = "IsDel";
        public const String IS_GOAL = "IsGoal";
        public const String IS_Schedule = "IsSchedule";
        public const String IS_Encrypt = "IsEncrypt";
        public const String SET_ANNEX_PATH = "SetAnnexPath";
        public const String TAGS = "Tags";
        public const String LAST_EDIT_TIME = "LastEditTime";
        public const String CREATE_TIME = "CreateTime";
        public const String LAST_MODIFY = "LastModify";

        private const String SELECT_THING_SQL = "select " + THING_ID + ","
                + DT_FINISH + "," + DT_END + "," + DT_START + "," + PRIORITY + ","
                + RECUR_ID + "," + PARENT_ID + "," + THING_TYPE + "," + RECUR_RULE
                + "," + TAGS + "," + STATUS + "," + TITLE + "," + FLAG + ","
                + SORT_NUMBER + "," + IS_GOAL + "," + IS_DEL + "," + IS_Schedule 
                + "," + IS_Encrypt + "," + LAST_EDIT_TIME + "," 
                + CREATE_TIME + "," + LAST_MODIFY;
        private const String ORDER_SQL = " order by " + THING_ID + "," + RECUR_ID + " asc;";
        //---------------------------------------------------------------------------
        public Boolean DelAndAddRecurThingAndAlarm(IList<Thing> thingLs)
        {
            List<String> ls = new List<String>();
            // Clears every generated item of the series but keeps the master row, whose RecurId is
            // empty; all thingLs items are taken to share the first item's ThingId. An empty list
            // (a rule that ends before it starts) has no items to replace.
            if (thingLs.Count < 1) return true;
            ls.Add("delete from " + TB_THING + " where " + THING_ID + "=" + DAHelper.Q(DAHelper.Fs(thingLs[0].ThingId)) + " and " + RECUR_ID + "!='';");
            ls.AddRange(GetAddRecurThingAndAlarmSql(thingLs));
            string err;
            // The insert runs in the same transaction as the delete, so a failed insert leaves the
            // old items in place.
            return DAHelper.ExecTranBySql(ls, out err) == 1;
        }
        //----------------------------------------------
        public Boolean AddRecurThingAndAlarm(IList<Thing> thingLs)
        {
            string err;
            return DAHelper.ExecTranBySql(GetAddRecurThingAndAlarmSql(thingLs), out err) == 1;
        }
        //----------------------------------------------
        private IList<String> GetAddRecurThingAndAlarmSql(IList<Thing> thingLs)
        {
            List<String> ls = new List<String>();
            AlarmDao aDao = new AlarmDao();
            foreach (Thing t in thingLs)
            {
                ls.Add(GetAddThingSql(t));
                if (t.AlarmList != null)
                {
                    ls.AddRange(aDao.GetAddSql(t.AlarmList));
                }
            }
            return ls;
        }

        //-----------------------------
        public Boolean Add(Thing t)
        {
            string err;
            return DAHelper.ExecTranBySql(GetAddSql(t), out err) == 1;
        }
        //-------------------------------------------------
        private IList<String> GetAddSql(Thing t)
        {
            List<String> ls = new List<String>();
            ls.Add(GetAddThingSql(t));
            if (t.AlarmList != null)
            {
                ls.AddRange(new AlarmDao().GetAddSql(t.AlarmList));
            }
            // Tag link SQL is always added, even when TagList is empty, so the caller controls
            // what the tag relation ends up holding.
            ls.AddRange(new TagDao().GetEditThingTagLsSql(t.TagList, t.ThingId));
            return ls;
        }
        //------------------------------
        private String GetAddThingSql(Thing t)
        {
            NameValueCollection nv = new NameValueCollection();
            nv.Add(THING_ID, DAHelper.Q(DAHelper.Fs(t.ThingId)));
            // New rows start with SetAnnexPath=1; SetNoSetAnnexPath resets the flag for every row
            // in the table.
            nv.Add(SET_ANNEX_PATH, "1");
            nv.Add(SORT_NUMBER, t.SortNumber.ToString(CultureInfo.InvariantCulture));
            nv.Add(THING_TYPE, ((Int32)t.ThingType).ToString("D"));
            nv.Add(CREATE_TIME, DAHelper.Q(DateTimeSys.UtcNowIso));
            //--------
            SetParameter(t, ref nv);
            return DAHelper.GetInsertSql(TB_THING, nv);
        }
        //--------------------------------------------
        /// <summary>
        /// delete all relation
        /// </summary>
        /// <returns>exec statu</returns>
        public Boolean ClearRecycle()
        {
            List<String> ls = new List<String>();
            // Tag links are removed only for deleted rows with an empty RecurId, since links are
            // stored per ThingId and generated items share it with their master.
            ls.Add("delete from tbTagThing where " + THING_ID + " in"
                    + "(select " + THING_ID + " from " + TB_THING + " where "
                    + IS_DEL + "=1 and " + RECUR_ID + "='');");
            ls.Add("delete from tbAlarm where exists(select 1 from " + TB_THING + " where " + THING_ID + "=tbAlarm.ThingId and "
                    + RECUR_ID + "=tbAlarm.ThingRId and " + IS_DEL + "=1);");
            ls.Add("delete from " + TB_THING + " where " + IS_DEL + "=1;");
            string err;
            Boolean isOk = DAHelper.ExecTranBySql(ls, out err) == 1;
            if (isOk)
            {
                // Vacuum runs outside the transaction and only after the deletes commit; its
                // result is not checked.
                DAHelper.ExecNonQuery("vacuum");
            }
            return isOk;
        }
        //--------------------------------------------
        /// <summary>
        /// delete all relation
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public Boolean DelFromRecycle(Thing t)
        {
            List<String> ls = new List<String>();
            // A generated item shares its tag links with the rest of the series, so the links are
            // kept when only a child is deleted.
            if (t.RecuType != emThingRecurType.EvRecur)
            {
                ls.Add("delete from tbTagThing where " + THING_ID + "='"
                        + DAHelper.Fs(t.ThingId) + "';");
            }
            // A non-recurring thing is deleted by ThingId alone; any other kind also matches on
            // RecurId, so only that one row goes.
            ls.Add("delete from " + TB_THING + " where " + THING_ID + "='"
                + DAHelper.Fs(t.ThingId) + "'" + (t.RecuType == emThingRecurType.NoRecur ? "" :
                    " and " + RECUR_ID + "='" + DAHelper.Fs(t.RecurId) + "'") + ";");
            String err;
            Boolean isOk = DAHelper.ExecTranBySql(ls, out err) == 1;
            if (isOk)
            {
                // The alarms of the rows just deleted, matched the same way.
                DAHelper.ExecNonQuery("delete from tbAlarm where ThingId=@id" + (t.RecuType == emThingRecurType.NoRecur ? "" : " and ThingRId=@rid") + ";",
                    new SQLiteParameter("@id", t.ThingId), new SQLiteParameter("@rid", t.RecurId));
            }
            return isOk;
        }
        //------------------------------------------
        public Boolean ToRecycle(Thing t, emThingDoRange range)
        {
            String where;
            switch (range)
            {
                case emThingDoRange.One:
                    where = "where " + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "' and "
                            + RECUR_ID + "='" + DAHelper.Fs(t.RecurId) + "'";
                    break;
                // "Next" marks every row of this ThingId starting at or after this item, including
                // the master if its start qualifies.
                case emThingDoRange.Next:
                    where = "where " + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "'  and "
                            + DT_START + ">='" + DateTimeSys.ToISOString(t.DTStart) + "'";
                    break;
                case emThingDoRange.All:
                    where = "where " + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "'";
                    break;
                default:
                    throw new Exception("not set the range!");
            }
            Boolean isOK = (DAHelper.ExecNonQuery
                            (DAHelper.GetUpdateSql("update " + TB_THING + " set "
                                + IS_DEL + "=1,LastModify='"
                                + DateTimeSys.UtcNowIso + "'", where)) > 0);
            // After a "Next" delete the master row gets the rule carried by t, which is expected
            // to end the series before this item; this update runs outside any transaction and its
            // result is ignored.
            if (range == emThingDoRange.Next)
            {
                DAHelper.ExecNonQuery("update " + TB_THING + " set "
                                + LAST_MODIFY + "='" + DateTimeSys.UtcNowIso
                                + "'," + RECUR_RULE + "='" + DAHelper.Fs(t.RecurRule) + "' where "
                                + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "' and " + RECUR_ID + "='';");
            }
            return isOK;
        }
        //-------------------------------------------------------
        public Boolean SetThingIsDel(Thing ev, Boolean isDel)
        {
            String sql = "update " + TB_THING + " set " + IS_DEL + "=" +
                (isDel ? "1" : "0") + "," + LAST_MODIFY + "='" +
                    DateTimeSys.UtcNowIso + "'"
                    + " where " + THING_ID + "='" + DAHelper.Fs(ev.ThingId) +
                    "' and " + RECUR_ID + "='" + DAHelper.Fs(ev.RecurId) + "';";
            return DAHelper.ExecNonQuery(sql) == 1;
        }
        //-------------------------------------------
        public Boolean IsInRecycleAllRecurThing(Thing t)
        {
            // True when no undeleted generated item remains; the master row is not counted.
            String sql = "select count(*) from " + TB_THING + " where " + THING_ID + "='" + DAHelper.Fs(t.ThingId)
                            + "' and " + RECUR_ID + "!='' and " + IS_DEL + "=0;";
            return (int.Parse(DAHelper.ExecScalar(sql).ToString()) < 1);
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// recover a delete thing
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public Boolean ReDelFromRecycle(Thing t)
        {
            return (DAHelper.ExecNonQuery(DAHelper.GetUpdateSql("update " + TB_THING + " set "
                                    + IS_DEL + "=0,LastModify='" + DateTimeSys.UtcNowIso + "'",
                                    ("where " + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "' and " + RECUR_ID + "='" + DAHelper.Fs(t.RecurId) + "'"))) == 1);
        }

        //-----------------------
        public Boolean ClearAllThing()
        {
            List<String> ls = new List<String>();
            // Removes only rows of the Thing type and every tag link; rows of other types such as
            // folders remain.
            String type = ((Int32)emThingType.Thing).ToString("D");
            ls.Add("delete from " + TB_THING + " where " + THING_TYPE + "=" + type + ";");
            ls.Add("delete from tbTagThing;");
            String err;
            return DAHelper.ExecTranBySql(ls, out err) == 1;
        }

        //-----------------------------
        public static IList<Thing> GetFolderChilds(String parentId)
        {
            DbDataReader r = DAHelper.GetDataReader(SELECT_THING_SQL + " FROM " + TB_THING
                    + " WHERE " + PARENT_ID + "='" + DAHelper.Fs(parentId) + "' and "
                    + IS_DEL + "=0 and "
                    + THING_TYPE + "=" + ((Int32)emThingType.Folder).ToString("D")
                    + " Order by " + SORT_NUMBER + " asc;");
            return BuildThingList(r);
        }
        //--------------
        private static String GetSelectListSql(emThingStatus status)
        {
            // A status of 250 means no status filter; every list built from this also excludes
            // deleted rows and rows that carry a RecurRule, so recurrence master rows never appear
            // in these lists, only their generated items and plain items.
            return SELECT_THING_SQL + " FROM " + TB_THING + " WHERE " +
                    ((Int32)status == 250 ? "" : STATUS + "=" + ((Int32)status).ToString("D") + " and ") +
                     IS_DEL + "=0 and " + RECUR_RULE + "=''";
        }
        //----------------
        private static Thing BuildThingBase(DbDataReader r)
        {
            Thing t = new Thing();
            t.ThingId = r[THING_ID].ToString();
            t.RecurId = r[RECUR_ID].ToString();
            t.ParentId = r[PARENT_ID].ToString();
            // The cast goes through int.Parse of the text form, so a null column throws; Status is
            // narrowed to a byte before the enum cast.
            t.ThingType = (emThingType)int.Parse(r[THING_TYPE].ToString());
            t.Title = r[TITLE].ToString();
            t.DTEnd = DateTimeSys.SetDateTimeNULL(r[DT_END]);
            t.DTStart = DateTimeSys.SetDateTimeNULL(r[DT_START]);
            t.DTFinish = DateTimeSys.SetDateTimeNULL(r[DT_FINISH]);
            t.Priority = int.Parse(r[PRIORITY].ToString());
            t.RecurRule = r[RECUR_RULE].ToString();
            t.Status = (emThingStatus)(Byte)int.Parse(r[STATUS].ToString());
            t.Flag = Int16.Parse(r[FLAG].ToString());
            t.Tags = r[TAGS].ToString();
            // Boolean.Parse accepts only "True" or "False", so these columns must come back from
            // the reader as booleans; a raw 0 or 1 string would throw.
            t.IsDel = Boolean.Parse(r[IS_DEL].ToString());
            t.IsOften = Boolean.Parse(r[IS_GOAL].ToString());
            t.IsSchedule = Boolean.Parse(r[IS_Schedule].ToString());
            t.IsEncrypt = Boolean.Parse(r[IS_Encrypt].ToString());
            t.SortNumber = double.Parse(r[SORT_NUMBER].ToString());
            // A direct cast, so a null or text value in these columns throws InvalidCastException.
            t.LastEditTime = (DateTime)r[LAST_EDIT_TIME];
            t.CreateTime = (DateTime)r[CREATE_TIME];
            t.LastModify = (DateTime)r[LAST_MODIFY];
            return t;
        }
        //----------------------------
        private static Thing BuildThing(DataRowView r)
        {
            if (r == null)
            {
                return null;
            }
            Thing t = new Thing();
            t.ThingId = r[THING_ID].ToString();
            t.RecurId = r[RECUR_ID].ToString();
            t.ParentId = r[PARENT_ID].ToString();
            t.ThingType = (emThingType)int.Parse(r[THING_TYPE].ToString());
            t.Title = r[TITLE].ToString();
            t.Status = (emThingStatus)(Byte)int.Parse(r[STATUS].ToString());
            t.Body = r[REMARK].ToString();
            t.DTEnd = DateTimeSys.SetDateTimeNULL(r[DT_END]);
            t.DTStart = DateTimeSys.SetDateTimeNULL(r[DT_START]);
            t.DTFinish = DateTimeSys.SetDateTimeNULL(r[DT_FINISH]);
            t.Flag = Int16.Parse(r[FLAG].ToString());
            t.SortNumber = double.Parse(r[SORT_NUMBER].ToString());
            t.IsDel = Boolean.Parse(r[IS_DEL].ToString());
            t.IsOften = Boolean.Parse(r[IS_GOAL].ToString());
            t.IsSchedule = Boolean.Parse(r[IS_Schedule].ToString());
            t.IsEncrypt = Boolean.Parse(r[IS_Encrypt].ToString());
            t.IsSetAnnexPath = Boolean.Parse(r[SET_ANNEX_PATH].ToString());
            t.Priority = int.Parse(r[PRIORITY].ToString());
            t.RecurRule = r[RECUR_RULE].ToString();
            t.LastEditTime = (DateTime)r[LAST_EDIT_TIME];
            t.LastModify = (DateTime)r[LAST_MODIFY];
            t.CreateTime = (DateTime)r[CREATE_TIME];
            t.Tags = r[TAGS].ToString();
            return t;
        }
        /// <summary>
        /// get only one recur item
        /// </summary>
        /// <param name="thingId"></param>
        /// <param name="thingRId"></param>
        /// <returns></returns>
        public static Thing GetBase(String thingId, String thingRId)
        {
            String sql = "select * from " + TB_THING + " where " + THING_ID + "='" + DAHelper.Fs(thingId) + "'" +
                            " and " + RECUR_ID + "='" + DAHelper.Fs(thingRId) + "';";
            return BuildThing(DAHelper.GetRowBySql(sql));
        }
        //---------------------------
        /// <summary>
        /// get recur info when RecuType==2
        /// </summary>
        /// <param name="thing"></param>
        /// <returns></returns>
        public Thing Get(Thing thing)
        {
            String sql = "select * from " + TB_THING + " where " + THING_ID + "='"
                            + DAHelper.Fs(thing.ThingId) + "'" + " and " + RECUR_ID + "='" + DAHelper.Fs(thing.RecurId)
                            + "';";
            Thing t = BuildThing(DAHelper.GetRowBySql(sql));
            if (t == null)
            {
                return null;
            }
            // A generated item takes the rule from its master row, and the master's remark only
            // when its own is empty.
            if (t.RecuType == emThingRecurType.EvRecur)
            {
                sql = "select * from " + TB_THING + " where "
                            + THING_ID + "='" + DAHelper.Fs(thing.ThingId) + "' and "
                            + RECUR_ID + "='';";
                DataRowView r = DAHelper.GetRowBySql(sql);
                if (r == null)
                {
                    return t;
                }
                t.RecurRule = r[RECUR_RULE].ToString();
                if (t.Body == string.Empty)
                {
                    t.Body = r[REMARK].ToString();
                }
            }
            return t;
        }
        //-------------------------------------------------------
        public IList<Thing> GetAll(emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status) + ORDER_SQL);
            return BuildThingList(r);
        }
        //---------------------------------
        public IList<Thing> GetOutTimeTodo(DateTime now)
        {
            DbDataReader r = DAHelper.GetDataReader("select " + THING_ID + ","
                    + DT_FINISH
                    + "," + DT_END + "," + DT_START + "," + PRIORITY + ","
                    + RECUR_ID + "," + PARENT_ID + "," + THING_TYPE + "," + RECUR_RULE
                    + "," + TAGS + "," + STATUS + "," + TITLE + "," + FLAG + ","
                    + SORT_NUMBER + "," + IS_GOAL + "," + IS_DEL + "," + IS_Schedule + "," + IS_Encrypt + ","
                    + LAST_EDIT_TIME + "," + CREATE_TIME + "," + LAST_MODIFY
                    + " from " + ThingDao.TB_THING
                    + " where " + DT_END + "!='0001-01-01T00:00:00' and " + DT_END + "<'"
                    + DateTimeSys.ToISOString(now) + "' and " + RECUR_RULE
                    + "='' and " + IS_DEL + "=0 and " + IS_Schedule + "=1 and " + STATUS + "=" + ((Int32)emThingStatus.Todo).ToString("D")
                    + ORDER_SQL);
            return BuildThingList(r);
        }
        //-----------------------------------
        public IList<Thing> GetLately(int sum, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                    + " and " + THING_TYPE + "=" + ((Int32)emThingType.Thing).ToString("D")
                    + " Order by " + LAST_EDIT_TIME + " desc limit 0," + sum + ";");
            return BuildThingList(r);
        }
        //--------------------
        public IList<Thing> GetOftenList(emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                    + " and " + IS_GOAL + "=1;");
            return BuildThingList(r);
        }
        //------------------
        public IList<Thing> GetByTag(String tagId, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader("select t.ThingId,t.RecurId,t.ParentId,t.ThingType,"
                        + "t.RecurRule,t.Title,t.DTStart,t.DTEnd,t.DTFinish,t.Priority,"
                        + "t.Tags,t.Status,t.Flag,t.SortNumber,t.IsGoal,t.IsDel,t.IsSchedule,t.IsEncrypt,t.CreateTime,"
                        + "t.LastModify,t.LastEditTime"
                        + " from "
                        + TB_THING + " as t inner join tbTagThing as g on t."
                        + THING_ID + "=g.ThingId and g.TagId"
                        + "='" + DAHelper.Fs(tagId) + "' and t." + IS_DEL + "=0 and t."
                        + RECUR_RULE + "=''" +
                        ((Int32)status == 250 ? "" : " and t." + STATUS + "=" + ((Int32)status).ToString("D")) +
                        " order by t." + THING_ID + ",t." + RECUR_ID + " asc;");
            return BuildThingList(r);
        }
        //-------------------------------------
        public IList<Thing> GetByTagName(String tagName, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                                + " and " + TAGS + " like'%," + DAHelper.Fs(tagName)
                                + ",%' order by " + THING_ID + "," + RECUR_ID + " asc;");
            return BuildThingList(r);
        }
        //----------------------------------
        public IList<Thing> GetByTitle(String key, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                                + " and " + TITLE + " like'%" + DAHelper.Fs(key)
                                + "%' order by " + THING_ID + "," + RECUR_ID + " asc;");
            return BuildThingList(r);
        }
        //------------------------------------
        public IList<Thing> GetByRemark(String key, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                                + " and " + REMARK + " like'%" + DAHelper.Fs(key)
                                + "%' order by " + THING_ID + "," + RECUR_ID + " asc;");
            return BuildThingList(r);
        }
        //--------------------------------------
        public static IList<Thing> GetByInTime(DateTime start, DateTime end, emThingStatus status)
        {
            // Keeps items that start before or at the end of the range and either end after its
            // start or have no end date; an unset start never matches.
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                    + "and " + IS_Schedule + "=1 and (" + DT_START + ">'0001-01-01T00:00:00' and " + DT_START + "<='"
                    + DateTimeSys.ToISOString(end) + "') and (" + DT_END + ">='"
                    + DateTimeSys.ToISOString(start) + "' or " + DT_END + "='0001-01-01T00:00:00') order by "
                    + THING_ID + "," + RECUR_ID + " asc;");
            return BuildThingList(r);
        }
        //-----------------------------------------------------------
        public IList<Thing> GetByTimeField(emTagType type, DateTime start, DateTime end, emThingStatus status)
        {
            String field;
            switch (type)
            {
                case emTagType.InTime:
                    return GetByInTime(start, end, status);
                case emTagType.CreateTime:
                    field = CREATE_TIME;
                    break;
                case emTagType.StartTime:
                    field = DT_START;
                    break;
                case emTagType.EndTime:
                    field = DT_END;
                    break;
                case emTagType.FinishTime:
                    field = DT_FINISH;
                    break;
                case emTagType.ModifyTime:
                    field = LAST_MODIFY;
                    break;
                default:
                    field = DT_START;
                    break;
            }
            // The Finish search ignores the given status and uses undefine instead.
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(type == emTagType.FinishTime ? emThingStatus.All : status)
                    + " and " + field + ">='" + DateTimeSys.ToISOString(start) + "' and "
                    + field + "<='" + DateTimeSys.ToISOString(end) + "' order by "
                    + THING_ID + "," + RECUR_ID + " asc;");
            return BuildThingList(r);
        }
        //-----------------
        /// <param name="key"></param>
        /// <param name="isDel">search the removed items instead of the others</param>
        /// <returns></returns>
        public IList<Thing> GetBySearch(String key, Boolean isDel)
        {
            DbDataReader r = DAHelper.GetDataReader("select " + THING_ID + ","
                    + DT_FINISH
                    + "," + DT_END + "," + DT_START + "," + PRIORITY + ","
                    + RECUR_ID + "," + PARENT_ID + "," + THING_TYPE + "," + RECUR_RULE
                    + "," + TAGS + "," + STATUS + "," + TITLE + "," + FLAG + ","
                    + SORT_NUMBER + "," + IS_GOAL + "," + IS_DEL + "," + IS_Schedule + "," + IS_Encrypt + ","
                    + LAST_EDIT_TIME + "," + CREATE_TIME + "," + LAST_MODIFY
                    + " from " + ThingDao.TB_THING
                    + " where " + TITLE + " like '%" + DAHelper.Fs(key)
                    + "%' and " + RECUR_RULE + "='' and " + IS_DEL + "=" + (isDel ? "1" : "0") + ORDER_SQL);
            return BuildThingList(r);
        }
        //-----------------------------
        public IList<Thing> GetRecycle()
        {
            DbDataReader r = DAHelper.GetDataReader("select " + THING_ID + ","
                        + DT_FINISH + "," + DT_END + "," + DT_START + "," + PRIORITY + ","
                        + RECUR_ID + "," + PARENT_ID + "," + THING_TYPE + "," + RECUR_RULE
                        + "," + TAGS + "," + STATUS + "," + TITLE + "," + FLAG + ","
                        + SORT_NUMBER + "," + IS_GOAL + "," + IS_DEL + "," + IS_Schedule + "," + IS_Encrypt + ","
                        + LAST_EDIT_TIME + "," + CREATE_TIME + "," + LAST_MODIFY
                        + " from " + ThingDao.TB_THING
                        + " where " + IS_DEL + "=1  and " + RECUR_RULE + "='' order by "
                        + THING_ID + "," + RECUR_ID + " asc;");
            return BuildThingList(r);
        }
        //------------------------
        public IList<Thing> GetByPriority(int priority, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                    + " and " + PRIORITY + "=" + priority + ORDER_SQL);
            return BuildThingList(r);
        }
        //------------------
        public IList<Thing> GetByPriority(int from, int to, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status) +
                    " and (" + PRIORITY + ">=" + from + " and " + PRIORITY
                    + "<=" + to + ") order by " + THING_ID + "," + RECUR_ID + " asc;");
            return BuildThingList(r);
        }
        //---------------------
        public IList<Thing> GetByIsCycle(Boolean isCycle, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                    + " and " + RECUR_ID + (isCycle ? "!=''" : "=''") + ORDER_SQL);
            return BuildThingList(r);
        }
        //---------------------
        public IList<Thing> GetByIsGoal(Boolean isGoal, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                    + " and " + IS_GOAL + (isGoal ? "=1" : "=0") + ORDER_SQL);
            return BuildThingList(r);
        }
        //-------------------------
        public IList<Thing> GetByHasAlarm(Boolean isAlarm, emThingStatus status)
        {
            // With isAlarm the condition is the bare expression "Flag & bit", which SQLite treats
            // as true when nonzero.
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                        + " and " + (isAlarm ? FLAG + " & " +
                        FlagBit.ALARM : "(" + FLAG + " & " + FlagBit.ALARM + ")=0 ") + ORDER_SQL);
            return BuildThingList(r);
        }
        //------------------------
        public IList<Thing> getByHasRemark(Boolean hasRemark, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                        + " and " + (hasRemark ? FLAG + " & " +
                        FlagBit.REMARK : "(" + FLAG + " & " + FlagBit.REMARK + ")=0 ") + ORDER_SQL);
            return BuildThingList(r);
        }
        //-------------------------
        /// <summary>
        /// if have tags
        /// </summary>
        /// <param name="hasTag"></param>
        /// <returns></returns>
        public IList<Thing> GetByHasTag(Boolean hasTag, emThingStatus status)
        {
            // Tags are stored as ",a,b," with surrounding commas, so a value of length 2 or less
            // holds no tag; GetByTagName relies on the same commas to match whole names.
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                        + " and length(" + TAGS + ")" +
                        (hasTag ? ">2" : "<3") + ORDER_SQL);
            return BuildThingList(r);
        }
        //-----------------------
        public IList<Thing> GetByHasInTime(Boolean hasInTime, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                        + " and " + DT_START + (hasInTime ? "!=" : "=") + "'" +
                            "0001-01-01T00:00:00' order by " + THING_ID + "," + RECUR_ID + " asc;");
            return BuildThingList(r);
        }
        //-------------------------
        /// <summary>
        /// test if have child 
        /// </summary>
        /// <param name="hasChild"></param>
        /// <returns></returns>
        public IList<Thing> GetByHasChild(Boolean hasChild, emThingStatus status)
        {
            // The subquery reads deleted rows as well, so a thing whose only children are in the
            // recycle bin still counts as having children.
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                       + " and " + THING_ID + (hasChild ? " in " : " not in ") +
                       "(select " + PARENT_ID + " from " + TB_THING + " where " +
                           PARENT_ID + "!='') order by " + THING_ID + "," + RECUR_ID + " asc;");
            return BuildThingList(r);
        }
        //---------------------
        public IList<Thing> GetByHasParent(Boolean hasParent, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                       + " and " + PARENT_ID + (hasParent ? "!=" : "=") + "''  order by "
                       + THING_ID + "," + RECUR_ID + " asc;");
            return BuildThingList(r);
        }
        public IList<Thing> GetRecurList(String thingId)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(emThingStatus.All)
                        + " and " + THING_ID + "='" + DAHelper.Fs(thingId) + "' and " + RECUR_ID
                        + "!='' order by " + DT_START + " asc;");
            return BuildThingList(r);
        }
        public IList<Thing> GetTodoThings(DateTime start, DateTime end)
        {
            DbDataReader r = DAHelper.GetDataReader("select " + DT_END + "," + DT_START
                                + " from " + ThingDao.TB_THING
                                + " where (" + DT_START + ">'0001-01-01T00:00:00' and " + DT_START + "<='"
                                + DateTimeSys.ToISOString(end) + "') and (" + DT_END + ">='"
                                + DateTimeSys.ToISOString(start) + "' or " + DT_END + "='0001-01-01T00:00:00') and " + RECUR_RULE
                                + "=''  and " + IS_DEL + "=0 and " + IS_Schedule + "=1 and " + STATUS + "=" + ((Int32)emThingStatus.Todo).ToString("D"));
            List<Thing> ls = new List<Thing>();
            Thing t;
            while (r.Read())
            {
                t = new Thing();
                t.DTEnd = DateTimeSys.SetDateTimeNULL(r[DT_END]);
                t.DTStart = DateTimeSys.SetDateTimeNULL(r[DT_START]);
                ls.Add(t);
            }
            r.Close();
            return ls;
        }
        /// <summary>
        /// impl query method
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        private static List<Thing> BuildThingList(DbDataReader r)
        {
            List<Thing> ls = new List<Thing>();
            while (r.Read())
            {
                ls.Add(BuildThingBase(r));
            }
            r.Close();
            return ls;
        }
        //-------------------------------
        public Int32 GetRecurThingCount(String thingId)
        {
            String sql = "select count(*) from " + TB_THING + " where " + THING_ID
                            + "='" + DAHelper.Fs(thingId) + "';";
            String num = DAHelper.ExecScalar(sql).ToString();
            return Int32.Parse(num);
        }
        //----------------------------------------------
        public IList<Thing> GetAllRecurMetaData()
        {
            List<Thing> ls = new List<Thing>();
            DbDataReader r = DAHelper.GetDataReader("select " + THING_ID + ",DTFinish"
                                + ",DTEnd,DTStart,Priority,RecurId,ParentId,ThingType,RecurRule"
                                + ",Tags,Status,Title,Flag,SortNumber,IsGoal,IsDel,IsSchedule,IsEncrypt,"
                                + LAST_EDIT_TIME + "," + CREATE_TIME + "," + LAST_MODIFY
                                + " from " + ThingDao.TB_THING
                                + " where " + " " + RECUR_RULE + "!='';");
            while (r.Read())
            {
                ls.Add(BuildThingBase(r));
            }
            r.Close();
            return ls;
        }
        //----------------------------
        public IList<Thing> GetRecurMetaDataForNoFinish()
        {
            List<Thing> ls = new List<Thing>();
            DbDataReader r = DAHelper.GetDataReader("select " + THING_ID + ",DTFinish"
                    + ",DTEnd,DTStart,Priority,RecurId,ParentId,ThingType,RecurRule"
                    + ",Tags,Status,Title,Flag,SortNumber,IsGoal,IsDel,IsSchedule,IsEncrypt,"
                    + LAST_EDIT_TIME + "," + CREATE_TIME + "," + LAST_MODIFY
                    + " from " + ThingDao.TB_THING
                    + " where " + " " + RECUR_RULE + "!='' and " + STATUS + "="
                    + ((Int32)emThingStatus.Todo).ToString("D") + " and " + IS_DEL + "=0;");
            while (r.Read())
            {
                ls.Add(BuildThingBase(r));
            }
            r.Close();
            return ls;
        }
        //-------------------------------
        public String GetRecurThingLastItemRId(Thing t)
        {
            // Ordered as text, so recur ids must sort as strings in creation order; with no rows
            // ExecScalar gives null and ToString throws.
            String rId = DAHelper.ExecScalar("select " + RECUR_ID + " from " + TB_THING
                    + " where " + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "' order by " + RECUR_ID
                    + " desc limit 1;").ToString();
            return rId;
        }
        public Int32 GetTodoSumOutTime(DateTime time)
        {
            String sql = "select count(" + THING_ID + ") from " + TB_THING + " where " + STATUS + "=" + ((Int32)emThingStatus.Todo).ToString("D")
                            + " and " + IS_DEL + "=0 and " + IS_Schedule + "=1 and " + RECUR_RULE + "='' and "
                            + DT_END + "!='0001-01-01T00:00:00' and " + DT_END + "<'"
                            + DateTimeSys.ToISOString(time) + "';";
            String cnt = DAHelper.ExecScalar(sql).ToString();
            return Convert.ToInt32(cnt);
        }
        //------------------------
        public static void SetChildsSum(IList<Thing> ls, Boolean isDel)
        {
            if (ls == null)
            {
                return;
            }
            String cnt;
            Int32 icnt;
            foreach (Thing t in ls)
            {
                // Counts only non-recurring and master rows, with the given deletion flag; a count
                // that fails to parse leaves zero.
                cnt = DAHelper.ExecScalar("select count(*) from " + TB_THING + " where " +
                        IS_DEL + "=" + (isDel ? "1" : "0") + " and " + RECUR_ID +
                        "='' and " + PARENT_ID + "='" + DAHelper.Fs(t.ThingId) + "';").ToString();
                icnt = 0;
                int.TryParse(cnt, out icnt);

                t.ChildSum = icnt;
            }
        }
        //-------------
        /// <summary>
        /// item count by type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Int32 GetThingCount(emThingType type)
        {
            String sql;
            switch (type)
            {
                case emThingType.Folder:
                    sql = "select count(DISTINCT " + THING_ID + ") from " +
                            TB_THING + " where " + IS_DEL + "=0 and " +
                            THING_TYPE + "=" +
                            ((Int32)emThingType.Folder).ToString("D") + ";";
                    break;
                case emThingType.All:
                    sql = "select count(DISTINCT " + THING_ID + ") from " +
                             TB_THING + " where " + IS_DEL + "=0;";
                    break;
                default:
                    sql = "select count(DISTINCT " + THING_ID + ") from " +
                            TB_THING + " where " + IS_DEL + "=0 and " +
                            THING_TYPE + "=" +
                            ((Int32)emThingType.Thing).ToString("D") + ";";
                    break;
            }
            String cnt = DAHelper.ExecScalar(sql).ToString();
            // A count that fails to parse leaves 0, not -1, because TryParse always overwrites the
            // out value.
            Int32 icnt = -1;
            int.TryParse(cnt, out icnt);
            return icnt;
        }
        //-------------
        public Int32 GetRecycleCount()
        {
            String cnt = DAHelper.ExecScalar("select count(*) from " +
                                TB_THING + " where " + IS_DEL + "=1;").ToString();
            Int32 icnt = -1;
            int.TryParse(cnt, out icnt);
            return icnt;
        }
        //----------------------------------
        public void EditFolder(Thing t)
        {
            String sql = "update " + TB_THING + " set " + TITLE + "='" + DAHelper.Fs(t.Title)
                            + "'," + PARENT_ID + "='" + DAHelper.Fs(t.ParentId) + "'," + IS_GOAL
                            + "=" + (t.IsOften ? "1" : "0") + "," + LAST_MODIFY + "='"
                            + DateTimeSys.UtcNowIso + "'," + LAST_EDIT_TIME + "='"
                            + DateTimeSys.UtcNowIso + "' where " + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "';";
            DAHelper.ExecNonQuery(sql);
        }
        //--------------------------------------------
        public void SetAnnexPathAndBody(String thingId, String rId, String body)
        {
            String sql = "update " + TB_THING + " set " + REMARK + "='" + DAHelper.Fs(body)
                + "'," + SET_ANNEX_PATH + "=1 where " + THING_ID + "='" + DAHelper.Fs(thingId) + "' and "
                + RECUR_ID + "='" + DAHelper.Fs(rId) + "';";
            DAHelper.ExecNonQuery(sql);
        }
        //-------------------------
        public void SetNoSetAnnexPath()
        {
            String sql = "update " + TB_THING + " set " + SET_ANNEX_PATH + "=0;";
            DAHelper.ExecNonQuery(sql);
        }
        //------------------------
        /// <summary>
        /// test if is complete
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public Boolean IsCompleteAllRecurThing(Thing t)
        {
            String sql = "select count(*) from " + TB_THING + " where " + THING_ID + "='" + DAHelper.Fs(t.ThingId)
                            + "' and " + RECUR_ID + "!='' and " + STATUS + "="
                            + ((Int32)emThingStatus.Todo).ToString("D") + " and " + IS_DEL + "=0;";
            return (int.Parse(DAHelper.ExecScalar(sql).ToString()) < 1);
        }
        //----------------------------------------
        public Boolean EditAll(Thing oldThing, Thing newThing,
                Boolean isRecurChange, Boolean isReAlarm, Boolean isTagChange)
        {
            if (newThing == null)
            {
                return false;
            }
            NameValueCollection nv = new NameValueCollection();
            List<String> ls = new List<String>();
            // When the recurrence changes, all generated items are removed and only the master row
            // is updated below; the caller is expected to add fresh items afterwards, since this
            // transaction adds none.
            if (isRecurChange)
            {
                ls.Add("delete from " + TB_THING + " where " + THING_ID + "='" +
                        DAHelper.Fs(oldThing.ThingId) + "' and " + RECUR_ID + "!='';");
            }
            else
            {
                // Without a recurrence change, the shared fields are copied onto every generated
                // item, but their dates and recur ids stay as they are.
                nv.Add(PARENT_ID, DAHelper.Q(DAHelper.Fs(newThing.ParentId)));
                nv.Add(REMARK, DAHelper.Q(DAHelper.Fs(newThing.Body)));
                nv.Add(PRIORITY, newThing.Priority.ToString());
                nv.Add(STATUS, ((Int32)newThing.Status).ToString("D"));
                nv.Add(IS_Schedule, (newThing.IsSchedule ? "1" : "0"));
                nv.Add(TAGS, DAHelper.Q(DAHelper.Fs(newThing.Tags)));
                nv.Add(FLAG, newThing.Flag.ToString("D"));
                nv.Add(TITLE, DAHelper.Q(DAHelper.Fs(newThing.Title)));
                nv.Add(LAST_EDIT_TIME, DAHelper.Q(DateTimeSys.UtcNowIso));
                nv.Add(LAST_MODIFY, DAHelper.Q(DateTimeSys.UtcNowIso));

                ls.Add(DAHelper.GetUpdateSql(TB_THING, nv, ("where " + THING_ID + "='" +
                       DAHelper.Fs(newThing.ThingId) + "' and " + RECUR_ID + "!=''")));
            }
            // The same collection is reused for the master row, so it is cleared first; otherwise
            // keys added above would appear twice in the master update.
            nv.Clear();
            SetParameter(newThing, ref nv);
            ls.Add(DAHelper.GetUpdateSql(TB_THING, nv, ("where " + THING_ID + "='" +
                       DAHelper.Fs(newThing.ThingId) + "' and " + RECUR_ID + "=''")));
            /////----------
            if (isReAlarm)
            {
                // Alarms are removed for every recur id of the thing, not just the master, before
                // the new list is added.
                ls.Add("delete from tbAlarm where ThingId='" + DAHelper.Fs(oldThing.ThingId) + "';");
                ls.AddRange(new AlarmDao().GetAddSql(newThing.AlarmList));
            }
            if (isTagChange)
            {
                ls.AddRange(new TagDao().GetEditThingTagLsSql(newThing.TagList, newThing.ThingId));
            }
            String err;
            return DAHelper.ExecTranBySql(ls, out err) == 1;
        }
        //--------------------------
        /// <summary>
        /// edit next recur items and self
        /// </summary>
        /// <param name="oldThing"></param>
        /// <param name="newThing"></param>
        /// <returns></returns>
        public Boolean EditNext(Thing oldThing, Thing newThing)
        {
            if (newThing == null)
            {
                return false;
            }
            List<String> ls = new List<String>();
            NameValueCollection nv = new NameValueCollection();
            // The master row keeps the old rule and its old LastModify, so the series before the
            // split still exists; the new thing passed in becomes a separate series through
            // GetAddSql.
            nv.Add(RECUR_RULE, DAHelper.Q(DAHelper.Fs(oldThing.RecurRule)));
            nv.Add(LAST_MODIFY, DAHelper.Q(DateTimeSys.ToISOString(oldThing.LastModify)));
            ls.Add(DAHelper.GetUpdateSql(TB_THING, nv, " where " + THING_ID + "='" +
                   DAHelper.Fs(oldThing.ThingId) + "' and " + RECUR_ID + "=''"));
            // The alarms go first: their subquery reads the items that the next statement removes.
            ls.Add("delete from tbAlarm where ThingId='"
                    + DAHelper.Fs(oldThing.ThingId) + "' and ThingRId in" +
                    "(select " + RECUR_ID + " from " + TB_THING + " where " + THING_ID + "='"
                    + DAHelper.Fs(oldThing.ThingId) + "' and " + DT_START + ">='"
                    + DateTimeSys.ToISOString(oldThing.DTStart) + "');");
            // Only items starting at or after the edited item's start are removed; earlier items
            // of the series are kept.
            ls.Add("delete from " + TB_THING + " where " + THING_ID + "='" +
                   DAHelper.Fs(oldThing.ThingId) + "' and " + RECUR_ID + "!='' and " + DT_START + ">='"
                   + DateTimeSys.ToISOString(oldThing.DTStart) + "';");
            //-----------------
            ls.AddRange(GetAddSql(newThing));
            /////----------
            String err;
            return DAHelper.ExecTranBySql(ls, out err) == 1;
        }
        ///<summary>
        /// update a recur thing one item
        /// </summary>
        /// <param name="oldThing"></param>
        /// <param name="newThing"></param>
        /// <returns></returns>
        public Boolean EditOne(Thing oldThing, Thing newThing, Boolean isReAlarm, Boolean isTagChange)
        {
            if (newThing == null)
            {
                return false;
            }
            List<String> ls = new List<String>();
            NameValueCollection nv = new NameValueCollection();
            SetParameter(newThing, ref nv);
            // The row is found by the old ids, so a new ThingId or RecurId in newThing is written
            // over the old one.
            ls.Add(DAHelper.GetUpdateSql(TB_THING, nv, " where " + THING_ID + "='" +
                    DAHelper.Fs(oldThing.ThingId) + "' and " + RECUR_ID + "='" + DAHelper.Fs(oldThing.RecurId) + "'"));
            //-----------------
            if (oldThing.Tags != newThing.Tags)
            {
                ls.Add("update " + TB_THING + " set " + TAGS + "='" + DAHelper.Fs(newThing.Tags) + "',"
                            + LAST_MODIFY + "='" + DateTimeSys.UtcNowIso + "' where "
                            + THING_ID + "='" + DAHelper.Fs(oldThing.ThingId) + "';");
            }
            if (isReAlarm)
            {
                ls.Add("delete from tbAlarm where ThingId='" + DAHelper.Fs(oldThing.ThingId) +
                        "' and ThingRId='" + DAHelper.Fs(oldThing.RecurId) + "';");
                ls.AddRange(new AlarmDao().GetAddSql(newThing.AlarmList));
            }
            if (isTagChange)
            {
                ls.AddRange(new TagDao().GetEditThingTagLsSql(newThing.TagList, newThing.ThingId));
            }
            /////----------
            String err;
            return DAHelper.ExecTranBySql(ls, out err) == 1;
        }
        //------------------------
        public Boolean EditTitleRemark(Thing thing)
        {
            if (thing == null)
            {
                return false;
            }
            NameValueCollection nv = new NameValueCollection();
            nv.Add(REMARK, DAHelper.Q(DAHelper.Fs(thing.Body)));
            nv.Add(TITLE, DAHelper.Q(DAHelper.Fs(thing.Title)));
            nv.Add(FLAG, thing.Flag.ToString());
            nv.Add(LAST_MODIFY, DAHelper.Q(DateTimeSys.UtcNowIso));
            nv.Add(LAST_EDIT_TIME, DAHelper.Q(DateTimeSys.UtcNowIso));
            return (DAHelper.ExecNonQuery(DAHelper.GetUpdateSql(TB_THING, nv, " where "
                                + THING_ID + "='" + DAHelper.Fs(thing.ThingId) + "';")) >= 1);
        }
        //------------------------
        public Boolean EditOneSimple(Thing t)
        {
            if (t == null)
            {
                return false;
            }
            return DAHelper.ExecNonQuery(GetEditOneSimpleSql(t)) == 1;
        }
        //---------------------
        private String GetEditOneSimpleSql(Thing t)
        {
            NameValueCollection nv = new NameValueCollection();
            nv.Add(DT_FINISH, DAHelper.Q(DateTimeSys.ToISOString(t.DTFinish)));
            nv.Add(PRIORITY, t.Priority.ToString());
            nv.Add(STATUS, ((Int32)t.Status).ToString("D"));
            nv.Add(TITLE, DAHelper.Q(DAHelper.Fs(t.Title)));
            nv.Add(LAST_MODIFY, DAHelper.Q(DateTimeSys.UtcNowIso));
            return DAHelper.GetUpdateSql(TB_THING, nv, " where "
                                + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "' and " + RECUR_ID
                                + "='" + DAHelper.Fs(t.RecurId) + "'");
        }
        //-------------------------
        public Boolean SetComplete(Thing t)
        {
            if (t == null)
            {
                return false;
            }
            return DAHelper.ExecNonQuery(GetEditOneSimpleSql(t)) == 1;
        }
        //-------------------------
        public Boolean setPriority(IList<Thing> ls, Int32 priority)
        {
            IList<String> lsSql = new List<String>();
            String modify = DateTimeSys.UtcNowIso;
            foreach (Thing t in ls)
            {
                lsSql.Add("update " + TB_THING + " set " + PRIORITY + "=" +
                priority.ToString() + "," + LAST_MODIFY + "='" + modify + "',"
                + LAST_EDIT_TIME + "='" + modify + "' where "
                + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "';");
            }
            String err;
            return DAHelper.ExecTranBySql(lsSql, out err) == 1;
        }
        //---------
        public Boolean SetOften(IList<Thing> ls, Boolean isOften)
        {
            IList<String> lsSql = new List<String>();
            String modify = DateTimeSys.UtcNowIso;
            foreach (Thing t in ls)
            {
                lsSql.Add("update " + TB_THING + " set " + IS_GOAL + "=" +
                (isOften ? "1" : "0") + "," + LAST_MODIFY + "='"
                + modify + "'," + LAST_EDIT_TIME + "='" + modify + "' where "
                + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "';");
            }
            String err;
            return DAHelper.ExecTranBySql(lsSql, out err) == 1;
        }
        //--------
        public Boolean SetTags(Thing t, IList<Tag> tags)
        {
            if (t == null)
            {
                return false;
            }
            IList<String> ls = new TagDao().GetEditThingTagLsSql(tags, t.ThingId);
            String modify = DateTimeSys.UtcNowIso;
            ls.Add("update " + TB_THING + " set " + TAGS + "='" + DAHelper.Fs(t.Tags) + "'," + LAST_MODIFY
                            + "='" + modify + "'," + LAST_EDIT_TIME + "='" + modify
                            + "' where " + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "';");

            String err;
            return DAHelper.ExecTranBySql(ls, out err) == 1;
        }
        //--------
        public Boolean SetTime(Thing t)
        {
            String modify = DateTimeSys.UtcNowIso;
            String sql = "update " + TB_THING + " set " + DT_START + "='"
                            + DateTimeSys.ToISOString(t.DTStart) + "'," + DT_END + "='"
                            + DateTimeSys.ToISOString(t.DTEnd) + "'," + LAST_MODIFY + "='"
                            + modify + "'," + LAST_EDIT_TIME + "='" + modify + "' where "
                            + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "' and " + RECUR_ID + "='"
                            + DAHelper.Fs(t.RecurId) + "';";
            return DAHelper.ExecNonQuery(sql) == 1;
        }
        //-------------------------
        public void SetEncrypt(Thing t, Boolean isEncrypt)
        {
            String sql = "update " + TB_THING + " set " + REMARK + "='" + DAHelper.Fs(t.Body)
                        + "'," + IS_Encrypt + "=" + (isEncrypt ? "1" : "0")
                        + "," + LAST_MODIFY + "='" + DateTimeSys.UtcNowIso
                        + "' where " + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "' and " + RECUR_ID
                        + "='" + DAHelper.Fs(t.RecurId) + "';";
            DAHelper.ExecNonQuery(sql);
        }
        //-------------------------
        public Double GetChildMaxSortNumber(String parentId)
        {
            // Only the first row of the sorted result is used, so this is the largest SortNumber
            // among undeleted children; 100 is returned when there are none.
            Object v = DAHelper.ExecScalar("select " + SORT_NUMBER + " from " + TB_THING
                    + " WHERE " + IS_DEL + "=0 and " + PARENT_ID + "='" + DAHelper.Fs(parentId)
                    + "' order by " + SORT_NUMBER + " desc;");
            if (v != null)
            {
                return double.Parse(v.ToString());
            }
            return 100d;
        }
        //---------------------
        public Boolean SetParent(IList<Thing> ls, String parentId)
        {
            IList<String> lsSql = new List<String>();
            String modify = DateTimeSys.UtcNowIso;
            foreach (Thing t in ls)
            {
                // Each item keeps its own SortNumber, which the caller must set for the new
                // parent; numbers are written with a dot, whatever the current culture.
                lsSql.Add("update " + TB_THING + " set " + PARENT_ID + "='" + DAHelper.Fs(parentId)
                        + "'," + SORT_NUMBER + "=" + t.SortNumber.ToString(CultureInfo.InvariantCulture) + "," + LAST_MODIFY + "='"
                        + modify + "'," + LAST_EDIT_TIME + "='" + modify + "' where "
                        + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "';");
            }
            String err;
            return DAHelper.ExecTranBySql(lsSql, out err) == 1;
        }
        //------------
        public static List<Thing> GetChilds(String parentId, emThingStatus status)
        {
            DbDataReader r = DAHelper.GetDataReader(GetSelectListSql(status)
                               + " and " + PARENT_ID + "='" + DAHelper.Fs(parentId) + "';");
            return BuildThingList(r);
        }
        //---------------------------
        /// <summary>
        /// get all child info for undefined info
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public static IList<Thing> GetChildsAllNotRecur(String parentId)
        {
            DbDataReader r = DAHelper.GetDataReader(SELECT_THING_SQL
                               + " FROM " + TB_THING + " WHERE "
                               + IS_DEL + "=0 and "
                               + RECUR_ID + "='' and "
                               + PARENT_ID + "='" + DAHelper.Fs(parentId)
                               + "' order by " + SORT_NUMBER + " asc;");
            return BuildThingList(r);
        }
        //-------------------
        public Boolean isSelfOrChild(String thingId, String parentId)
        {
            // A null id counts as a match, so callers treat that move as not allowed.
            if (thingId == null || parentId == null)
            {
                return true;
            }
            if (thingId.Equals(parentId))
            {
                return true;
            }
            // Walks the tree depth-first with one query per level; a cycle already in the data
            // would recurse without end.
            IList<String[]> ls = getChildsId(thingId);
            String cId;
            foreach (String[] s in ls)
            {
                cId = s[0];
                if (parentId.Equals(cId))
                {
                    return true;
                }
                else if (isSelfOrChild(cId, parentId))
                {
                    return true;
                }
            }
            return false;
        }
        //--------------------
        private IList<String[]> getChildsId(String thingId)
        {
            IList<String[]> ls = new List<String[]>();
            DbDataReader r = DAHelper.GetDataReader("select " + THING_ID
                                + " from " + TB_THING
                                + " where " + PARENT_ID + "='" + DAHelper.Fs(thingId) + "';");
            while (r.Read())
            {
                ls.Add(new String[] { r.GetString(0) });
            }
            r.Close();
            return ls;
        }
        //--------------------
        /// <summary>
        /// get child count
        /// </summary>
        /// <param name="thingId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static Int32 getChildSum(String thingId, emThingStatus status)
        {
            String num = DAHelper.ExecScalar("select count(*) from " + TB_THING
                    + " WHERE " + (status == emThingStatus.All ? "" :
                        STATUS + "=" + ((Int32)status).ToString("D") + " and ")
                        + IS_DEL + "=0 and " + RECUR_RULE + "='' and "
                        + PARENT_ID + "='" + DAHelper.Fs(thingId) + "'").ToString();
            // ExecScalar result is converted to a string before this check, so a null scalar
            // throws earlier.
            if (num != null)
            {
                return int.Parse(num);
            }
            return 0;
        }
        //------------------------
        public void SetSortNumber(Thing thing)
        {
            String sql = "update " + TB_THING + " set " + SORT_NUMBER + "=" + thing.SortNumber.ToString(CultureInfo.InvariantCulture)
                        + "," + LAST_MODIFY + "='" + DateTimeSys.UtcNowIso + "' where "
                        + THING_ID + "='" + DAHelper.Fs(thing.ThingId) + "';";
            DAHelper.ExecNonQuery(sql);
        }
        //--------------------
        public Boolean SetSort(Thing t, IList<Thing> moveLs)
        {
            if (t == null)
            {
                return false;
            }
            String modify = DateTimeSys.UtcNowIso;
            IList<String> ls = new List<String>();
            // Sibling sort numbers are written first, then the moved item's sort number and
            // parent, all in one transaction.
            if (moveLs != null)
            {
                foreach (Thing item in moveLs)
                {
                    ls.Add("update " + TB_THING + " set " + SORT_NUMBER + "="
                                + item.SortNumber.ToString(CultureInfo.InvariantCulture) + "," + LAST_MODIFY + "='"
                                + modify + "' where " + THING_ID + "='" + DAHelper.Fs(item.ThingId) + "';");
                }
            }

            ls.Add("update " + TB_THING + " set " + SORT_NUMBER + "="
                            + t.SortNumber.ToString(CultureInfo.InvariantCulture) + "," + PARENT_ID + "='" + DAHelper.Fs(t.ParentId) + "'," + LAST_MODIFY + "='"
                            + modify + "' where " + THING_ID + "='" + DAHelper.Fs(t.ThingId) + "';");
            String err;
            return DAHelper.ExecTranBySql(ls, out err) == 1;
        }
        //--------------------------
        public Boolean mergeThings(IList<Thing> things, Thing toThing)
        {
            if (things == null || toThing == null)
            {
                return false;
            }
            IList<String> ls = new List<String>();
            foreach (Thing t in things)
            {
                // Children of each merged thing move to the target before the thing and its tag
                // links are deleted; every row with that ThingId goes, including generated items,
                // while their alarms stay.
                ls.Add("update " + TB_THING + " set " + PARENT_ID + "='" + DAHelper.Fs(toThing.ThingId) + "',"
                        + LAST_MODIFY + "='" + DateTimeSys.UtcNowIso +
                        "' where " + PARENT_ID + "='" + DAHelper.Fs(t.ThingId) + "';");
                ls.Add("delete from tbTagThing where " + THING_ID + "='" +
                        DAHelper.Fs(t.ThingId) + "';");
                ls.Add("delete from " + TB_THING + " where " + THING_ID + "='" +
                        DAHelper.Fs(t.ThingId) + "';");
            }
            String err;
            return DAHelper.ExecTranBySql(ls, out err) == 1;
        }
        //impl ------------
        private void SetParameter(Thing ev, ref NameValueCollection v)
        {
            v.Add(PARENT_ID, DAHelper.Q(DAHelper.Fs(ev.ParentId)));
            v.Add(DT_FINISH, DAHelper.Q(DateTimeSys.ToISOString(ev.DTFinish)));
            v.Add(REMARK, DAHelper.Q(DAHelper.Fs(ev.Body)));
            v.Add(DT_END, DAHelper.Q(DateTimeSys.ToISOString(ev.DTEnd)));
            v.Add(DT_START, DAHelper.Q(DateTimeSys.ToISOString(ev.DTStart)));
            v.Add(FLAG, ev.Flag.ToString("D"));
            v.Add(IS_DEL, (ev.IsDel ? "1" : "0"));
            v.Add(IS_GOAL, (ev.IsOften ? "1" : "0"));
            v.Add(IS_Schedule, ev.IsSchedule ? "1" : "0");
            v.Add(IS_Encrypt, ev.IsEncrypt ? "1" : "0");
            v.Add(PRIORITY, ev.Priority.ToString());
            // RecurId is written as given; an empty RecurId marks the row as the master or
            // non-recurring row, which many queries in this class select with RecurId=''.
            v.Add(RECUR_ID, DAHelper.Q(DAHelper.Fs(ev.RecurId)));
            v.Add(RECUR_RULE, DAHelper.Q(DAHelper.Fs(ev.RecurRule)));
            v.Add(STATUS, ((Int32)ev.Status).ToString("D"));
            v.Add(TAGS, DAHelper.Q(DAHelper.Fs(ev.Tags)));
            v.Add(TITLE, DAHelper.Q(DAHelper.Fs(ev.Title)));
            // Both timestamps are read from the clock separately, so they can differ by a tick
            // within one call.
            v.Add(LAST_MODIFY, DAHelper.Q(DateTimeSys.UtcNowIso));
            v.Add(LAST_EDIT_TIME, DAHelper.Q(DateTimeSys.UtcNowIso));
        }

    }
}
