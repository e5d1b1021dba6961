/*
 * Builds a text package of local changes for a server and applies server changes to a local SQLite
 * database. On the outgoing path, GetToServerData stores a cutoff time, then queries each synced
 * table for rows whose LastMod is at or after it. Rows created since the cutoff go under "add:"
 * and older ones under "edit:", with free-text fields escaped by FsSync. All deletion-log rows are
 * appended as well. On the incoming path, HandleServerSyncData routes each DataTable of a server
 * DataSet to a handler, which checks the local row and the deletion log and then queues insert,
 * update or delete statements. Those statements run in one batch once the lookups finish.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.DBAccess
{
    /// <summary>
    /// The only mutable state is the cutoff time kept between GetToServerData and its builders, so
    /// one instance should not build two packages at once.
    /// </summary>
    public sealed class SyncDAL
    {
        /// <summary>
        /// Names of the deletion log and its columns; DUId and DRId hold the deleted row's keys
        /// (UId and RId for events, EventId and TagId for event-tag links, UKey for user config).
        /// </summary>
        private const string DEL_INFO_TB = "tbDelInfo";
        private const string UID_FD = "UId";
        private const string TABLE_FD = "DTable";
        private const string DUID_FD = "DUId";
        private const string DRID_FD = "DRId";
        private const string DOTIME_FD = "DoTime";

        /// <summary>
        /// Used as the Thread.Sleep argument after each incoming row (20 milliseconds) and also
        /// passed to DAHelper.ExecMoreSql.
        /// </summary>
        const int sleepSec = 20;

        #region 数据本地同步给服务器的数据
        /// <summary>
        /// Cutoff set by GetToServerData and read by every table builder below; a second call
        /// overwrites it.
        /// </summary>
        private System.DateTime _oldLastAyncTime;
        /// <summary>
        /// 获取发送给服务器的本地更改数据
        /// </summary>
        public string GetToServerData(System.DateTime oldLastAyncTime)
        {
            // Stored first because the builders take no parameter and read the cutoff from the
            // field.
            _oldLastAyncTime = oldLastAyncTime;
            System.Text.StringBuilder tsSql = new System.Text.StringBuilder(500);
            // Blocks are concatenated in a fixed order: tags, events, event-tag links, alarms,
            // user config, then deletions; a table with no changes contributes an empty string.
            tsSql.Append(GetTagToServerData());
            tsSql.Append(GetEventToServerData());
            tsSql.Append(GetEvent_TagToServerData());
            tsSql.Append(GetAlarmToServerData());
            tsSql.Append(GetUserConfigToServerData());
            tsSql.Append(GetDelToServerData());
            return tsSql.ToString();
        }

        private StringBuilder GetEventToServerData()
        {
            System.Text.StringBuilder addMsg = new System.Text.StringBuilder(300);
            System.Text.StringBuilder upMsg = new System.Text.StringBuilder(300);

            // LastMod is compared with the cutoff rendered by DateTimeSys.ToISOString, and rows
            // come out oldest change first.
            DbDataReader r = DAHelper.GetDataReader("select * from tbEvent where LastMod>='" + DateTimeSys.ToISOString(_oldLastAyncTime) + "' order by LastMod asc;");
            while (r.Read())
            {
                // Example with a 10:00 cutoff: a row created at 10:05 and modified at 10:07 lands
                // in "add:", while one created at 09:00 and modified at 10:07 lands in "edit:".
                if ((DateTime)r["CreateTime"] >= _oldLastAyncTime)
                {
                    addMsg.AppendLine(GetEventData(r));
                }
                else
                {
                    upMsg.AppendLine(GetEventData(r));
                }
            }
            r.Close();
            // Returning an empty builder keeps the header and column lines out of the package when
            // nothing changed.
            if (addMsg.Length < 1 && upMsg.Length < 1)
            {
                return new StringBuilder(0);
            }

            System.Text.StringBuilder tsSql = new System.Text.StringBuilder(500);
            // The block layout is a "@tt.<table>" line, a column list line, then optional "add:"
            // and "edit:" sections each followed by a blank line.
            tsSql.AppendLine("@tt.tbEvent");
            tsSql.AppendLine("UId,RId,Title,EPriority,EStatus,RRule,DTStart,DTEnd,DTFinish,ExDate,Remark,Tags,IsDel,LastMod,CreateTime");

            if (addMsg.Length > 0)
            {
                tsSql.AppendLine("add:").Append(addMsg).AppendLine();
            }
            if (upMsg.Length > 0)
            {
                tsSql.AppendLine("edit:").Append(upMsg).AppendLine();
            }
            return tsSql;
        }

        /// <summary>
        /// Column order here must match the column list line written by GetEventToServerData; text
        /// columns go through FsSync so their commas and line breaks cannot split the row.
        /// </summary>
        private string GetEventData(DbDataReader r)
        {
            return r[UID_FD] + ","
                + r["RId"] + ","
                + FsSync(r["Title"].ToString()) + ","
                + r["EPriority"] + ","
                + r["EStatus"] + ","
                + FsSync(r["RRule"].ToString()) + ","
                + r["DTStart"] + ","
                + r["DTEnd"] + ","
                + r["DTFinish"] + ","
                + FsSync(r["ExDate"].ToString()) + ","
                + FsSync(r["Remark"].ToString()) + ","
                + FsSync(r["Tags"].ToString()) + ","
                + r["IsDel"] + ","
                + r["LastMod"] + ","
                + r["CreateTime"];
        }

        /// <summary>
        /// Same add/edit split as the event builder, applied to tbTag.
        /// </summary>
        private StringBuilder GetTagToServerData()
        {
            System.Text.StringBuilder addMsg = new System.Text.StringBuilder(300);
            System.Text.StringBuilder upMsg = new System.Text.StringBuilder(300);
            DbDataReader r = DAHelper.GetDataReader("select * from tbTag where LastMod>='" + DateTimeSys.ToISOString(_oldLastAyncTime) + "' order by LastMod asc;");
            while (r.Read())
            {

                if ((DateTime)r["CreateTime"] >= _oldLastAyncTime)
                {
                    addMsg.AppendLine(GetTagData(r));
                }
                else
                {
                    upMsg.AppendLine(GetTagData(r));
                }
            }
            r.Close();
            if (addMsg.Length < 1 && upMsg.Length < 1)
            {
                return new StringBuilder(0);
            }
            System.Text.StringBuilder tsSql = new System.Text.StringBuilder(500);
            tsSql.AppendLine("@tt.tbTag");
            tsSql.AppendLine("UId,TName,ParentId,TStatus,TagExpr,SortNO,Remark,LastMod,CreateTime");
            if (addMsg.Length > 0)
            {
                tsSql.AppendLine("add:").Append(addMsg).AppendLine();
            }
            if (upMsg.Length > 0)
            {
                tsSql.AppendLine("edit:").Append(upMsg).AppendLine();
            }
            return tsSql;
        }

        /// <summary>
        /// Joins the tag columns in the header's order; only TName, TagExpr and Remark are escaped.
        /// </summary>
        string GetTagData(DbDataReader r)
        {
            return r[UID_FD] + ","
                + FsSync(r["TName"].ToString()) + ","
                + r["ParentId"] + ","
                + r["TStatus"] + ","
                + FsSync(r["TagExpr"].ToString()) + ","
                + r["SortNO"] + ","
                + FsSync(r["Remark"].ToString()) + ","
                + r["LastMod"] + ","
                + r["CreateTime"];
        }

        /// <summary>
        /// Same split for event-tag links, but rows are ordered by CreateTime rather than LastMod.
        /// </summary>
        private StringBuilder GetEvent_TagToServerData()
        {
            System.Text.StringBuilder addMsg = new System.Text.StringBuilder(300);
            System.Text.StringBuilder upMsg = new System.Text.StringBuilder(300);
            // Link rows have no UId, so the header lists TagId and EventId as the identifying
            // pair.
            DbDataReader r = DAHelper.GetDataReader("select * from tbEvent_Tag where LastMod>='" + DateTimeSys.ToISOString(_oldLastAyncTime) + "' order by CreateTime asc;");
            while (r.Read())
            {
                if ((DateTime)r["CreateTime"] >= _oldLastAyncTime)
                {
                    addMsg.AppendLine(GetEvent_TagData(r));
                }
                else
                {
                    upMsg.AppendLine(GetEvent_TagData(r));
                }
            }
            r.Close();
            if (addMsg.Length < 1 && upMsg.Length < 1)
            {
                return new StringBuilder(0);
            }
            System.Text.StringBuilder tsSql = new System.Text.StringBuilder(500);
            tsSql.AppendLine("@tt.tbEvent_Tag");
            tsSql.AppendLine("TagId,EventId,LastMod,CreateTime");
            if (addMsg.Length > 0)
            {
                tsSql.AppendLine("add:").Append(addMsg).AppendLine();
            }
            if (upMsg.Length > 0)
            {
                tsSql.AppendLine("edit:").Append(upMsg).AppendLine();
            }
            return tsSql;
        }

        /// <summary>
        /// Contains no free-text columns, so nothing passes through FsSync.
        /// </summary>
        string GetEvent_TagData(DbDataReader r)
        {
            return r["TagId"] + ","
                + r["EventId"] + ","
                + r["LastMod"] + ","
                + r["CreateTime"];
        }

        /// <summary>
        /// Same add/edit split applied to tbAlarm.
        /// </summary>
        private StringBuilder GetAlarmToServerData()
        {
            System.Text.StringBuilder addMsg = new System.Text.StringBuilder(300);
            System.Text.StringBuilder upMsg = new System.Text.StringBuilder(300);
            DbDataReader r = DAHelper.GetDataReader("select * from tbAlarm where LastMod>='" + DateTimeSys.ToISOString(_oldLastAyncTime) + "' order by LastMod asc;");
            while (r.Read())
            {
                if ((DateTime)r["CreateTime"] >= _oldLastAyncTime)
                {
                    addMsg.AppendLine(GetAlarmData(r));
                }
                else
                {
                    upMsg.AppendLine(GetAlarmData(r));
                }
            }
            r.Close();
            if (addMsg.Length < 1 && upMsg.Length < 1)
            {
                return new StringBuilder(0);
            }
            System.Text.StringBuilder tsSql = new System.Text.StringBuilder(500);
            tsSql.AppendLine("@tt.tbAlarm");
            tsSql.AppendLine("UId,EventUId,EventRId,AAction,ATrigger,AlarmTime,LastAlarm,LastMod,CreateTime");
            if (addMsg.Length > 0)
            {
                tsSql.AppendLine("add:").Append(addMsg).AppendLine();
            }
            if (upMsg.Length > 0)
            {
                tsSql.AppendLine("edit:").Append(upMsg).AppendLine();
            }
            return tsSql;
        }

        /// <summary>
        /// Only ATrigger is escaped; the other alarm columns are written with their default string
        /// form.
        /// </summary>
        private string GetAlarmData(DbDataReader r)
        {
            return r[UID_FD] + ","
                + r["EventUId"] + ","
                + r["EventRId"] + ","
                + r["AAction"] + ","
                + FsSync(r["ATrigger"].ToString()) + ","
                + r["AlarmTime"] + ","
                + r["LastAlarm"] + ","
                + r["LastMod"] + ","
                + r["CreateTime"];
        }

        /// <summary>
        /// Same split for user settings, ordered by CreateTime.
        /// </summary>
        private StringBuilder GetUserConfigToServerData()
        {
            System.Text.StringBuilder addMsg = new System.Text.StringBuilder(300);
            System.Text.StringBuilder upMsg = new System.Text.StringBuilder(300);
            DbDataReader r = DAHelper.GetDataReader("select * from tbUserConfig where LastMod>='" + DateTimeSys.ToISOString(_oldLastAyncTime) + "' order by CreateTime asc;");
            while (r.Read())
            {
                if ((DateTime)r["CreateTime"] >= _oldLastAyncTime)
                {
                    addMsg.AppendLine(GetUserConfigData(r));
                }
                else
                {
                    upMsg.AppendLine(GetUserConfigData(r));
                }
            }
            r.Close();
            if (addMsg.Length < 1 && upMsg.Length < 1)
            {
                return new StringBuilder(0);
            }
            System.Text.StringBuilder tsSql = new System.Text.StringBuilder(500);
            tsSql.AppendLine("@tt.tbUserConfig");
            tsSql.AppendLine("UKey,UValue,LastMod,CreateTime");
            if (addMsg.Length > 0)
            {
                tsSql.AppendLine("add:").Append(addMsg).AppendLine();
            }
            if (upMsg.Length > 0)
            {
                tsSql.AppendLine("edit:").Append(upMsg).AppendLine();
            }
            return tsSql;
        }

        /// <summary>
        /// Both key and value are escaped, because either may hold commas or line breaks.
        /// </summary>
        private string GetUserConfigData(DbDataReader r)
        {
            return FsSync(r["UKey"].ToString()) + ","
                + FsSync(r["UValue"].ToString()) + ","
                + r["LastMod"] + ","
                + r["CreateTime"];
        }

        /// <summary>
        /// Emits the whole deletion log as one block with no add/edit sections.
        /// </summary>
        private StringBuilder GetDelToServerData()
        {
            System.Text.StringBuilder objStr = new System.Text.StringBuilder(300);
            // The log is not filtered by the cutoff, so every entry is resent until ClearDelInfo
            // removes it.
            DbDataReader r = DAHelper.GetDataReader("select * from tbDelInfo order by DoTime asc;");
            while (r.Read())
            {
                objStr.AppendLine(r[UID_FD] + ","
                + r[DUID_FD] + ","
                + r[DRID_FD] + ","
                + r[TABLE_FD] + ","
                + r[DOTIME_FD])
                ;
            }
            r.Close();
            if (objStr.Length < 1)
            {
                return new StringBuilder(0);
            }
            System.Text.StringBuilder tsSql = new System.Text.StringBuilder();
            tsSql.AppendLine("@tt.tbDelInfo");
            tsSql.AppendLine("UId,DUId,DRId,DTable,DoTime");
            // Rows follow the column line directly, in DoTime order.
            return tsSql.Append(objStr);
        }
        #endregion

        #region 保存服务器数据到本地
        /// <summary>
        /// Processes the server tables in the DataSet's order.
        /// </summary>
        public bool HandleServerSyncData(DataSet ds)
        {
            foreach (DataTable dt in ds.Tables)
            {
                // Tables with any other name are ignored.
                switch (dt.TableName)
                {
                    case "tbAlarm":
                        HandleAlarmData(dt);
                        break;
                    case DEL_INFO_TB:
                        HandleDelData(dt);
                        break;
                    case "tbEvent":
                        HandleEventData(dt);
                        break;
                    case "tbEvent_Tag":
                        HandleTag_EventData(dt);
                        break;
                    case "tbTag":
                        HandleTagData(dt);
                        break;
                    case "tbUserConfig":
                        HandleUserConfigData(dt);
                        break;
                }
            }
            // Returns true in every case that does not throw.
            return true;
        }

        /// <summary>
        /// Column names are returned in column-index order, which GetInsertSql and GetUpdateSql
        /// rely on to pair names[i] with row[i].
        /// </summary>
        private string[] GetColumnsName(DataTable t)
        {
            int colen = t.Columns.Count;
            string[] colName = new string[colen];
            for (int i = 0; i < colen; i++)
            {
                colName[i] = t.Columns[i].ColumnName;
            }
            return colName;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal, for example
        /// O'Neil becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string SqlVal(object v)
        {
            return v == null ? "" : v.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Wraps an identifier in double quotes and doubles any embedded double quote.
        /// </summary>
        private static string QuoteName(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Builds one INSERT from a server row using the server's column names; the table name is
        /// used unquoted.
        /// </summary>
        private string GetInsertSql(DataRow r, string[] columnsName, string tableName)
        {
            System.Text.StringBuilder sqlStr = new System.Text.StringBuilder();
            sqlStr.Append("insert into " + tableName + "(");
            foreach (string c in columnsName)
            {
                string c1 = c.ToLower();
                // UserId and ServerLastMod (matched case-insensitively) are left out of the column
                // list, and the value loop below skips the same names so names and values stay
                // aligned.
                if (c1 == "userid" || c1 == "serverlastmod")
                {
                    continue;
                }
                sqlStr.Append(QuoteName(c) + ",");
            }
            // Drops the trailing comma left by the loop before opening the VALUES list.
            sqlStr.Remove(sqlStr.Length - 1, 1).Append(") VALUES(");
            for (int i = 0; i < columnsName.Length; i++)
            {
                string c1 = columnsName[i].ToLower();
                if (c1 == "userid" || c1 == "serverlastmod")
                {
                    continue;
                }
                // r[i] is read by index, so columnsName must come from the same table as the row;
                // each value is converted with ToString and passed through DAHelper.Fs and
                // DAHelper.Q.
                sqlStr.Append(DAHelper.Q(DAHelper.Fs(r[i].ToString())) + ",");
            }
            return sqlStr.Remove(sqlStr.Length - 1, 1).Append(");").ToString();
        }

        /// <summary>
        /// Builds one UPDATE that sets every column except UserId, UId and ServerLastMod; the
        /// caller supplies the whole WHERE condition.
        /// </summary>
        private string GetUpdateSql(DataRow r, string[] columnsName, string tableName, string whereStr)
        {
            System.Text.StringBuilder sqlStr = new System.Text.StringBuilder();
            sqlStr.Append("update " + tableName + " set ");
            for (int i = 0; i < columnsName.Length; i++)
            {
                string c1 = columnsName[i].ToLower();
                // UId is skipped because it is already part of the WHERE key, and the other two
                // columns are left out as in the insert.
                if (c1 == "userid" || c1 == "uid" || c1 == "serverlastmod")
                {
                    continue;
                }
                sqlStr.Append(QuoteName(columnsName[i]) + "=");
                sqlStr.Append(DAHelper.Q(DAHelper.Fs(r[i].ToString())) + ",");
            }
            // Example: for columns UId, TName and LastMod the result is update tbTag set
            // "TName"=...,"LastMod"=... where UId='x' and LastMod<='...';
            return sqlStr.Remove(sqlStr.Length - 1, 1).Append(" where " + whereStr + ";").ToString();
        }

        /// <summary>
        /// Merges server alarms. A row missing locally is inserted unless the deletion log shows it
        /// was deleted here. A row present locally is updated only when the local LastMod is not
        /// newer than the server's.
        /// </summary>
        private void HandleAlarmData(DataTable dt)
        {
            string[] columnsName = GetColumnsName(dt);
            List<string> sqlStr = new List<string>();
            // The connection is used only for lookups; the queued statements run after it is
            // disposed.
            using (DAHelper.SQLiteAccess db = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                string where;
                object localLastCTime;
                foreach (DataRow r in dt.Rows)
                {
                    where = UID_FD + "='" + SqlVal(r[UID_FD]) + "'";
                    #region 根据UId 查询是否存在
                    // A null result means no local row with this UId exists.
                    localLastCTime = db.ExecScalar("select LastMod from tbAlarm where " + where + ";");
                    #endregion
                    if (localLastCTime == null)
                    {
                        #region 如果不存在，则将 添加到sqlStr数组;根据UId查询被删除表
                        // A matching deletion-log entry stops the insert, so a row deleted locally
                        // is not brought back by the server.
                        localLastCTime = db.ExecScalar("select DoTime from tbDelInfo where DTable='tbAlarm' and DUId='" + SqlVal(r[UID_FD]) + "';");
                        if (localLastCTime == null)
                        {
                            sqlStr.Add(GetInsertSql(r, columnsName, "tbAlarm"));
                        }
                        #endregion
                    }
                    else
                    {
                        //根据修改时间，更新
                        sqlStr.Add(GetUpdateSql(r, columnsName, "tbAlarm", where + " and LastMod<='" + SqlVal(r["LastMod"]) + "'"));
                    }
                    // Pauses after each row, including rows that queue nothing.
                    System.Threading.Thread.Sleep(sleepSec);
                }
            }
            // All queued inserts and updates for this table are handed over in one batch.
            DAHelper.ExecMoreSql(sqlStr, sleepSec);
        }

        /// <summary>
        /// Merges server events; an event is identified by UId together with RId, both in the
        /// lookup and in the update condition.
        /// </summary>
        private void HandleEventData(DataTable dt)
        {
            string[] columnsName = GetColumnsName(dt);
            List<string> sqlStr = new List<string>();
            using (DAHelper.SQLiteAccess db = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                string where;
                object localLastCTime;
                foreach (DataRow r in dt.Rows)
                {
                    where = UID_FD + "='" + SqlVal(r[UID_FD]) + "' and RId='" + SqlVal(r["RId"]) + "'";
                    #region 根据UId 查询是否存在
                    localLastCTime = db.ExecScalar("select LastMod from tbEvent where " + where + ";");
                    #endregion
                    if (localLastCTime == null)
                    {
                        #region 如果不存在，则将 添加到sqlStr数组;根据UId查询被删除表
                        // Event deletions are matched on DUId = UId and DRId = RId.
                        localLastCTime = db.ExecScalar("select DoTime from tbDelInfo where DTable='tbEvent' and DUId='" + SqlVal(r[UID_FD]) + "' and DRId='" + SqlVal(r["RId"]) + "';");
                        if (localLastCTime == null)
                        {
                            sqlStr.Add(GetInsertSql(r, columnsName, "tbEvent"));
                        }
                        #endregion
                    }
                    else
                    {
                        //根据修改时间，更新
                        sqlStr.Add(GetUpdateSql(r, columnsName, "tbEvent", where + " and LastMod<='" + SqlVal(r["LastMod"]) + "'"));
                    }
                    System.Threading.Thread.Sleep(sleepSec);
                }
            }
            DAHelper.ExecMoreSql(sqlStr, sleepSec);
        }

        /// <summary>
        /// Merges server tags keyed by UId, with the same deletion check and LastMod guard as
        /// alarms.
        /// </summary>
        private void HandleTagData(DataTable dt)
        {
            string[] columnsName = GetColumnsName(dt);
            List<string> sqlStr = new List<string>();
            using (DAHelper.SQLiteAccess db = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                string where;
                object localLastCTime;
                foreach (DataRow r in dt.Rows)
                {
                    where = UID_FD + "='" + SqlVal(r[UID_FD]) + "'";
                    #region 根据UId 查询是否存在
                    localLastCTime = db.ExecScalar("select LastMod from tbTag where " + where + ";");
                    #endregion
                    if (localLastCTime == null)
                    {
                        #region 如果不存在，则将 添加到sqlStr数组;根据UId查询被删除表
                        localLastCTime = db.ExecScalar("select DoTime from tbDelInfo where DTable='tbTag' and DUId='" + SqlVal(r[UID_FD]) + "';");
                        if (localLastCTime == null)
                        {
                            sqlStr.Add(GetInsertSql(r, columnsName, "tbTag"));
                        }
                        #endregion
                    }
                    else
                    {
                        //根据修改时间，更新
                        sqlStr.Add(GetUpdateSql(r, columnsName, "tbTag", where + " and LastMod<='" + SqlVal(r["LastMod"]) + "'"));
                    }
                    System.Threading.Thread.Sleep(sleepSec);
                }
            }
            DAHelper.ExecMoreSql(sqlStr, sleepSec);
        }

        /// <summary>
        /// Merges event-tag links keyed by the TagId and EventId pair; only the presence of
        /// CreateTime is checked, not its value.
        /// </summary>
        private void HandleTag_EventData(DataTable dt)
        {
            string[] columnsName = GetColumnsName(dt);
            List<string> sqlStr = new List<string>();
            using (DAHelper.SQLiteAccess db = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                string where;
                object localLastCTime;
                foreach (DataRow r in dt.Rows)
                {
                    where = "TagId='" + SqlVal(r["TagId"]) + "' and EventId='" + SqlVal(r["EventId"]) + "'";
                    #region 根据TagId和EventId 查询是否存在
                    localLastCTime = db.ExecScalar("select CreateTime from tbEvent_Tag where " + where + ";");
                    #endregion
                    if (localLastCTime == null)
                    {
                        #region 如果不存在，则将 添加到sqlStr数组;查询被删除表
                        // Link deletions store EventId in DUId and TagId in DRId, the reverse of
                        // the where clause's order.
                        localLastCTime = db.ExecScalar("select DoTime from tbDelInfo where DTable='tbEvent_Tag' and DUId='" + SqlVal(r["EventId"]) + "' and DRId='" + SqlVal(r["TagId"]) + "';");
                        if (localLastCTime == null)
                        {
                            sqlStr.Add(GetInsertSql(r, columnsName, "tbEvent_Tag"));
                        }
                        #endregion
                    }
                    else
                    {
                        //根据修改时间，更新
                        sqlStr.Add(GetUpdateSql(r, columnsName, "tbEvent_Tag", where + " and LastMod<='" + SqlVal(r["LastMod"]) + "'"));
                    }
                    System.Threading.Thread.Sleep(sleepSec);
                }
            }
            DAHelper.ExecMoreSql(sqlStr, sleepSec);
        }

        /// <summary>
        /// Merges user settings keyed by UKey. There is no deletion-log check, so a missing key is
        /// always inserted.
        /// </summary>
        private void HandleUserConfigData(DataTable dt)
        {
            string[] columnsName = GetColumnsName(dt);
            List<string> sqlStr = new List<string>();
            using (DAHelper.SQLiteAccess db = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                string where;
                foreach (DataRow r in dt.Rows)
                {
                    where = "UKey='" + SqlVal(r["UKey"]) + "'";
                    #region 根据UKey 查询是否存在
                    object localLastCTime = db.ExecScalar("select UKey from tbUserConfig where " + where + ";");
                    #endregion
                    if (localLastCTime == null)
                    {
                        sqlStr.Add(GetInsertSql(r, columnsName, "tbUserConfig"));//不存在则添加
                    }
                    else
                    {
                        // The LastMod guard keeps a local setting that was changed later than the
                        // server copy.
                        sqlStr.Add(GetUpdateSql(r, columnsName, "tbUserConfig", where + " and LastMod<='" + SqlVal(r["LastMod"]) + "'"));
                    }
                    System.Threading.Thread.Sleep(sleepSec);
                }
            }
            DAHelper.ExecMoreSql(sqlStr, sleepSec);
        }

        /// <summary>
        /// Applies server deletions unconditionally, with no LastMod comparison, turning each log
        /// row into a DELETE on the named table.
        /// </summary>
        private void HandleDelData(DataTable dt)
        {
            List<string> sqlStr = new List<string>();
            string tbName;
            string w;
            foreach (DataRow r in dt.Rows)
            {
                tbName = r[TABLE_FD].ToString();
                w = "";
                // The table name is matched case-insensitively and determines which log columns
                // form the key.
                switch (tbName.ToLower())
                {
                    case "tbalarm":
                        w = UID_FD + "='" + SqlVal(r[DUID_FD]) + "'";
                        break;
                    case "tbevent":
                        w = UID_FD + "='" + SqlVal(r[DUID_FD]) + "' and RId='" + SqlVal(r[DRID_FD]) + "'";
                        break;
                    case "tbtag":
                        w = UID_FD + "='" + SqlVal(r[DUID_FD]) + "'";
                        break;
                    case "tbevent_tag":
                        w = "EventId='" + SqlVal(r[DUID_FD]) + "' and TagId='" + SqlVal(r[DRID_FD]) + "'";
                        break;
                    case "tbuserconfig":
                        w = "UKey='" + SqlVal(r[DUID_FD]) + "'";
                        break;
                }
                // Rows naming any other table produce no statement.
                if (w.Length == 0)
                {
                    continue;
                }
                // The statement uses the table name exactly as received, not the lower-cased form.
                sqlStr.Add("delete from " + tbName + " where " + w + ";");
            }
            // All deletes for this DataSet table run as one batch.
            DAHelper.ExecMoreSql(sqlStr, sleepSec);
        }

        /// <summary>
        /// 清除一段时间前的删除记录
        /// </summary>
        public void ClearDelInfo(System.DateTime doTime)
        {
            // Deletes log entries strictly older than doTime, which limits how many entries
            // GetDelToServerData keeps resending.
            DAHelper.ExecNonQuery("delete from tbDelInfo where DoTime<'" + DateTimeSys.ToISOString(doTime) + "';");
        }
        #endregion

        #region 转化逗号字符
        /// <summary>
        /// Escapes text for the comma-separated row format: a comma becomes "^~" and CR or LF
        /// become the text \r or \n, each inside double quotes. For example, a,b becomes a"^~"b.
        /// </summary>
        public static string FsSync(string s)
        {
            // Null, empty or whitespace-only input is returned as is.
            if (string.IsNullOrWhiteSpace(s))
            {
                return s;
            }
            return s.Replace(",", "\"^~\"").Replace("\r", "\"\\r\"").Replace("\n", "\"\\n\"");
        }

        /// <summary>
        /// Reverses FsSync, turning the quoted markers back into a comma, CR and LF.
        /// </summary>
        public static string ReFsSync(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return s;
            }
            // Replacements mirror FsSync, so for input without these marker sequences
            // ReFsSync(FsSync(s)) returns s.
            return s.Replace("\"^~\"", ",").Replace("\"\\r\"", "\r").Replace("\"\\n\"", "\n");
        }
        #endregion
    }
}
