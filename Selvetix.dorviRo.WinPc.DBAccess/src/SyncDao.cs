/*
 * Turns local SQLite changes into a line-based text payload for the server, and applies server
 * data sets back into the same local tables. GetToServerData stores the cutoff time in
 * _oldLastAyncTime, and each per-table builder reads it to pick changed rows and split them into
 * new and edited ones. DoServerSyncData applies incremental rows. A missing local row is inserted
 * only if the local tbDoInfo log holds no entry for it. An existing row is updated only when its
 * local LastModify is not newer. DoServerFullSyncData does the same for a full download, clearing
 * old rows first on page one; FsSync and ReFsSync keep field text from breaking the comma and line
 * layout.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Selvetix.dorviRo.WinPc.Entity;

using System.Data;

namespace Selvetix.dorviRo.WinPc.DBAccess
{
	/// <summary>
	/// 与服务器同步数据
	/// </summary>
	public sealed class SyncDao
	{
		#region 服务器端的一些属性

		/// <summary>
		/// Table and column names of the local operation log tbDoInfo, used both when uploading it
		/// and when matching server log rows against local tables.
		/// </summary>
		private const string DO_INFO_TB = "tbDoInfo";
		private const string DO_ID_FD = "DoId";
		private const string DO_TABLE_FD = "DoTable";
		private const string DO_UID_FD = "DoUId";
		private const string DO_RID_FD = "DoRId";
		private const string DOTIME_FD = "DoTime";
		private const string DO_INFO_FD = "DoInfo";

		/// <summary>
		/// Passed to every DAHelper.ExecMoreSql call in this class together with the batch of
		/// statements.
		/// </summary>
		private const int sleepSec = 20;

		#endregion

		/// <summary>
		/// Cutoff shared by the private upload builders; only GetToServerData sets it, so they must
		/// run after it.
		/// </summary>
		private DateTime _oldLastAyncTime;

		/// <summary>
		/// 从表中 获取 所有 要 同步的 数据
		/// </summary>
		/// <returns></returns>
		public StringBuilder GetToServerData(DateTime oldLastAyncTime)
		{
			// Must be set before the builders below run, because each filters on LastModify and
			// splits rows on CreateTime using this field.
			_oldLastAyncTime = oldLastAyncTime;
			StringBuilder fullSql = new StringBuilder(500);
			// Blocks are appended in this fixed order: log, tags, things, tag links, alarms, user
			// config; a table with no changes contributes an empty builder and so no block at all.
			fullSql.Append(GetDoInfoToServerData());
			fullSql.Append(GetTagToServerData());
			fullSql.Append(GetThingToServerData());
			fullSql.Append(GetThing_TagToServerData());
			fullSql.Append(GetAlarmToServerData());
			fullSql.Append(GetUserConfigToServerData());
			return fullSql;
		}

		#region 从 表中 获取 数据

		/// <summary>
		/// 获取tbThing要同步的数据
		/// </summary>
		/// <returns></returns>
		private StringBuilder GetThingToServerData()
		{
			var valuesAdd = new StringBuilder(300);//新增部分
			var valuesEdit = new StringBuilder(300);//更新部分
			// Rows come oldest change first; the cutoff is inclusive, so a row modified exactly at
			// the last sync time is sent again.
			using (DbDataReader r = DAHelper.GetDataReader("select * from tbThing where LastModify>='" + _oldLastAyncTime.ToISOString() + "' order by LastModify asc;"))
			{
				while (r.Read())
				{
					// A row created at or after the cutoff is new to the server; an older row that
					// was modified since is an edit. Example: cutoff 10:00, row created 09:00 and
					// modified 10:30 goes to the edit list.
					if ((DateTime)r["CreateTime"] >= _oldLastAyncTime)
					{
						valuesAdd.AppendLine(GetThingData(r));
					}
					else
					{
						valuesEdit.AppendLine(GetThingData(r));
					}
				}
				r.Close();
			}
			// With nothing changed the block is omitted entirely, so the caller sees no table
			// marker for this table.
			if (valuesAdd.Length < 1 && valuesEdit.Length < 1)
			{
				return new StringBuilder(0);
			}
			var tbAlarmSqlStr = new StringBuilder(500);
			//写入标识符 与表名 与 行
			tbAlarmSqlStr.AppendLine("@tt.tbThing");
			// Header order must match the field order built by GetThingData, since the receiver
			// pairs values with names by position.
			tbAlarmSqlStr.AppendLine("ThingId,RecurId,ParentId,ThingType,Title,Priority,Status,RecurRule,DTStart,DTEnd,DTFinish,Flag,Remark,Tags,SortNumber,IsDel,IsGoal,IsSchedule,IsEncrypt,LastEditTime,LastModify,CreateTime");
			if (valuesAdd.Length > 0)
			{
				// Each section is a marker line, one line per row, then a blank line that ends the
				// section.
				tbAlarmSqlStr.AppendLine("add:").Append(valuesAdd).AppendLine();
			}
			if (valuesEdit.Length > 0)
			{
				tbAlarmSqlStr.AppendLine("edit:").Append(valuesEdit).AppendLine();
			}
			return tbAlarmSqlStr;
		}

		/// <summary>
		/// Builds one comma-separated line; free-text fields pass through FsSync so embedded commas
		/// or line breaks cannot split the line, and date fields are normalised by GetDateStr.
		/// </summary>
		private string GetThingData(DbDataReader r)
		{
			return r["ThingId"] + "," +
				r["RecurId"] + "," +
				r["ParentId"] + "," +
				r["ThingType"] + "," +
				FsSync(r["Title"].ToString()) + "," +
				r["Priority"] + "," +
				r["Status"] + "," +
				FsSync(r["RecurRule"].ToString()) + "," +
				GetDateStr(r["DTStart"].ToString()) + "," +
				GetDateStr(r["DTEnd"].ToString()) + "," +
				GetDateStr(r["DTFinish"].ToString()) + "," +
				r["Flag"] + "," +
				FsSync(r["Remark"].ToString()) + "," +
				FsSync(r["Tags"].ToString()) + "," +
				Convert.ToString(r["SortNumber"], CultureInfo.InvariantCulture) + "," +
				r["IsDel"] + "," +
				r["IsGoal"] + "," +
				r["IsSchedule"] + "," +
				r["IsEncrypt"] + "," +
				GetDateStr(r["LastEditTime"].ToString()) + "," +
				GetDateStr(r["LastModify"].ToString()) + "," +
				GetDateStr(r["CreateTime"].ToString());
		}

		/// <summary>
		/// 获取tbTag要同步的数据
		/// </summary>
		/// <returns></returns>
		private StringBuilder GetTagToServerData()
		{
			var valuesAdd = new StringBuilder(300);//新增部分
			var valuesEdit = new StringBuilder(300);//更新部分
			// Same filter, ordering and add/edit split as the tbThing builder, for tags.
			using (DbDataReader r = DAHelper.GetDataReader("select * from tbTag where LastModify>='" + _oldLastAyncTime.ToISOString() + "' order by LastModify asc;"))
			{
				while (r.Read())
				{
					if ((DateTime)r["CreateTime"] >= _oldLastAyncTime)
					{
						valuesAdd.AppendLine(GetTagData(r));
					}
					else
					{
						valuesEdit.AppendLine(GetTagData(r));
					}
				}
				r.Close();
			}
			if (valuesAdd.Length < 1 && valuesEdit.Length < 1)
			{
				return new StringBuilder(0);
			}
			var tbTagSqlStr = new StringBuilder(500);
			//写入标识符 与表名 与 行
			tbTagSqlStr.AppendLine("@tt.tbTag");
			// Must stay in step with the field order of GetTagData.
			tbTagSqlStr.AppendLine("TagId,Name,ParentId,IsOften,Expression,SortNumber,Remark,LastModify,CreateTime");
			if (valuesAdd.Length > 0)
			{
				tbTagSqlStr.AppendLine("add:").Append(valuesAdd).AppendLine();
			}
			if (valuesEdit.Length > 0)
			{
				tbTagSqlStr.AppendLine("edit:").Append(valuesEdit).AppendLine();
			}
			return tbTagSqlStr;
		}

		/// <summary>
		/// Name, Expression and Remark are encoded with FsSync; ids and flags are written as the
		/// reader renders them.
		/// </summary>
		private string GetTagData(DbDataReader r)
		{
			return r["TagId"] + "," +
				FsSync(r["Name"].ToString()) + "," +
				r["ParentId"] + "," +
				r["IsOften"] + "," +
				FsSync(r["Expression"].ToString()) + "," +
				Convert.ToString(r["SortNumber"], CultureInfo.InvariantCulture) + "," +
				FsSync(r["Remark"].ToString()) + "," +
				GetDateStr(r["LastModify"].ToString()) + "," +
				GetDateStr(r["CreateTime"].ToString());
		}

		/// <summary>
		/// 获取tbTagThing要同步的数据
		/// </summary>
		/// <returns></returns>
		private StringBuilder GetThing_TagToServerData()
		{
			var valuesAdd = new StringBuilder(300);//新增部分
			var valuesEdit = new StringBuilder(300);//更新部分
			// Link rows between tags and things, selected and split the same way as the other
			// tables.
			using (DbDataReader r = DAHelper.GetDataReader("select * from tbTagThing where LastModify>='" + _oldLastAyncTime.ToISOString() + "' order by LastModify asc;"))
			{
				while (r.Read())
				{
					if ((DateTime)r["CreateTime"] >= _oldLastAyncTime)
					{
						valuesAdd.AppendLine(GetThing_TagData(r));
					}
					else
					{
						valuesEdit.AppendLine(GetThing_TagData(r));
					}
				}
				r.Close();
			}
			if (valuesAdd.Length < 1 && valuesEdit.Length < 1)
			{
				return new StringBuilder(0);
			}
			var tbSqlStr = new StringBuilder(500);
			//写入标识符 与表名 与 行
			tbSqlStr.AppendLine("@tt.tbTagThing");
			// Column order matches GetThing_TagData.
			tbSqlStr.AppendLine("TagId,ThingId,LastModify,CreateTime");
			if (valuesAdd.Length > 0)
			{
				tbSqlStr.AppendLine("add:").Append(valuesAdd).AppendLine();
			}
			if (valuesEdit.Length > 0)
			{
				tbSqlStr.AppendLine("edit:").Append(valuesEdit).AppendLine();
			}
			return tbSqlStr;
		}

		/// <summary>
		/// A link row carries only its two ids and two timestamps, so no field needs FsSync.
		/// </summary>
		private string GetThing_TagData(DbDataReader r)
		{
			return r["TagId"] + "," +
				r["ThingId"] + "," +
				GetDateStr(r["LastModify"].ToString()) + "," +
				GetDateStr(r["CreateTime"].ToString());
		}

		/// <summary>
		/// 获取tbAlarm要同步的数据
		/// </summary>
		/// <returns></returns>
		private StringBuilder GetAlarmToServerData()
		{
			var valuesAdd = new StringBuilder(300);//新增部分
			var valuesEdit = new StringBuilder(300);//更新部分
			// Alarm rows changed since the cutoff, oldest change first.
			using (DbDataReader r = DAHelper.GetDataReader("select * from tbAlarm where LastModify>='" + _oldLastAyncTime.ToISOString() + "' order by LastModify asc;"))
			{
				while (r.Read())
				{
					if ((DateTime)r["CreateTime"] >= _oldLastAyncTime)
					{
						valuesAdd.AppendLine(GetAlarmData(r));
					}
					else
					{
						valuesEdit.AppendLine(GetAlarmData(r));
					}
				}
				r.Close();
			}
			if (valuesAdd.Length < 1 && valuesEdit.Length < 1)
			{
				return new StringBuilder(0);
			}
			var tbAlarmSqlStr = new StringBuilder(500);
			//写入标识符 与表名 与 行
			tbAlarmSqlStr.AppendLine("@tt.tbAlarm");
			// Column order matches GetAlarmData.
			tbAlarmSqlStr.AppendLine("AlarmId,ThingId,ThingRId,AlarmAction,AlarmTrigger,AlarmTime,LastAlarm,LastModify,CreateTime");
			if (valuesAdd.Length > 0)
			{
				tbAlarmSqlStr.AppendLine("add:").Append(valuesAdd).AppendLine();
			}
			if (valuesEdit.Length > 0)
			{
				tbAlarmSqlStr.AppendLine("edit:").Append(valuesEdit).AppendLine();
			}
			return tbAlarmSqlStr;
		}

		/// <summary>
		/// Only AlarmTrigger is free text; AlarmTime and LastAlarm go through GetDateStr like the
		/// timestamps.
		/// </summary>
		private string GetAlarmData(DbDataReader r)
		{
			return r["AlarmId"] + "," +
				r["ThingId"] + "," +
				r["ThingRId"] + "," +
				r["AlarmAction"] + "," +
				FsSync(r["AlarmTrigger"].ToString()) + "," +
				GetDateStr(r["AlarmTime"].ToString()) + "," +
				GetDateStr(r["LastAlarm"].ToString()) + "," +
				GetDateStr(r["LastModify"].ToString()) + "," +
				GetDateStr(r["CreateTime"].ToString());
		}


		/// <summary>
		/// 获取tbUserConfig要同步的数据
		/// </summary>
		/// <returns></returns>
		private StringBuilder GetUserConfigToServerData()
		{
			var valuesAdd = new StringBuilder(300);//新增部分
			var valuesEdit = new StringBuilder(300);//更新部分
			// Unlike the other builders this one orders by CreateTime, but the filter is still
			// LastModify from the cutoff onwards.
			using (DbDataReader r = DAHelper.GetDataReader("select * from tbUserConfig where LastModify>='" + _oldLastAyncTime.ToISOString() + "' order by CreateTime asc;"))
			{
				while (r.Read())
				{
					if ((DateTime)r["CreateTime"] >= _oldLastAyncTime)
					{
						valuesAdd.AppendLine(GetUserConfigData(r));
					}
					else
					{
						valuesEdit.AppendLine(GetUserConfigData(r));
					}
				}
				r.Close();
			}
			if (valuesAdd.Length < 1 && valuesEdit.Length < 1)
			{
				return new StringBuilder(0);
			}
			var tbAlarmSqlStr = new StringBuilder(500);
			//写入标识符 与表名 与 行
			tbAlarmSqlStr.AppendLine("@tt.tbUserConfig");
			// Column order matches GetUserConfigData.
			tbAlarmSqlStr.AppendLine("UKey,UValue,LastModify,CreateTime");
			if (valuesAdd.Length > 0)
			{
				tbAlarmSqlStr.AppendLine("add:").Append(valuesAdd).AppendLine();
			}
			if (valuesEdit.Length > 0)
			{
				tbAlarmSqlStr.AppendLine("edit:").Append(valuesEdit).AppendLine();
			}
			return tbAlarmSqlStr;
		}

		/// <summary>
		/// UValue is encoded with FsSync; UKey is written as stored.
		/// </summary>
		private string GetUserConfigData(DbDataReader r)
		{
			return r["UKey"] + "," +
				FsSync(r["UValue"].ToString()) + "," +
				GetDateStr(r["LastModify"].ToString()) + "," +
				GetDateStr(r["CreateTime"].ToString());
		}

		/// <summary>
		/// 获取DoInfo中要同步的数据
		/// </summary>
		/// <returns></returns>
		private StringBuilder GetDoInfoToServerData()
		{
			var valuesStr = new StringBuilder(300);
			// The whole log is read with no time filter, so every pending local operation is sent
			// until ClearDoInfo removes it.
			using (DbDataReader r = DAHelper.GetDataReader("select * from tbDoInfo order by DoTime asc;"))
			{
				while (r.Read())
				{
					// DoInfo is appended without FsSync, so a comma or line break inside it is
					// sent as is.
					valuesStr.AppendLine(r[DO_ID_FD] + "," + r[DO_UID_FD] + "," + r[DO_RID_FD] + "," + r[DO_TABLE_FD] + "," + GetDateStr(r[DOTIME_FD].ToString()) + "," + r[DO_INFO_FD]);
				}
				r.Close();
			}
			// An empty log gives an empty builder, as with the other tables.
			if (valuesStr.Length < 1)
			{
				return new StringBuilder(0);
			}
			var tbSqlStr = new StringBuilder();
			//写入标识符 与表名 与 行
			tbSqlStr.AppendLine("@tt.tbDoInfo");
			tbSqlStr.AppendLine("DoId,DoUId,DoRId,DoTable,DoTime,DoInfo");
			// This block has no add: or edit: sections; the rows follow the header directly.
			return tbSqlStr.Append(valuesStr);
		}

		/// <summary>
		/// Re-formats a date text with ToISOString when DateTime.Parse (current culture) accepts
		/// it; anything it rejects comes back unchanged. Example: a null column reads as "", Parse
		/// throws, and "" is returned.
		/// </summary>
		private string GetDateStr(string dataStr)
		{
			try
			{
				var t = DateTime.Parse(dataStr);
				return t.ToISOString();
			}
			catch
			{
				return dataStr;
			}
		}

		#endregion

		#region 同步数据和解析

		/// <summary>
		///  通过服务器传过来的规范数据处理数据，如果本地数据有变更，那么变更更新为服务器的数据
		/// </summary>
		/// <param name="ds">数据</param>
		/// <returns>是否处理成功</returns>
		public bool DoServerSyncData(DataSet ds)
		{
			// Tables are handled in the order the DataSet holds them; names are matched
			// case-insensitively and unknown names are skipped.
			foreach (DataTable dt in ds.Tables)
			{
			    string tn = dt.TableName;

			    if (tn.Equals("tbAlarm", StringComparison.OrdinalIgnoreCase))
			    {
			        DoAlarmData(dt);
			    }
			    else if (tn.Equals(DO_INFO_TB, StringComparison.OrdinalIgnoreCase))
			    {
			        // Server log rows delete local rows, so their position relative to the other
			        // tables decides which rows they can remove.
			        DoDoInfoData(dt);
			    }
			    else if (tn.Equals("tbTag", StringComparison.OrdinalIgnoreCase))
			    {
			        DoTagData(dt);
			    }
			    else if (tn.Equals("tbTagThing", StringComparison.OrdinalIgnoreCase))
			    {
			        DoTag_ThingData(dt);
			    }
			    else if (tn.Equals("tbThing", StringComparison.OrdinalIgnoreCase))
			    {
			        DoThingData(dt);
			    }
			    else if (tn.Equals("tbUserConfig", StringComparison.OrdinalIgnoreCase))
			    {
			        DoUserConfigData(dt);
			    }
			}
			// Returns true whenever the loop finishes; a failing statement surfaces as an
			// exception rather than as false.
			return true;
		}


		/// <summary>
		/// 获取列名
		/// </summary>
		/// <param name="t"></param>
		/// <returns></returns>
		private string[] GetColumnsName(DataTable t)
		{
			// Names are kept in column index order so GetInsertSql and GetUpdateSql can read the
			// row by the same index.
			int cc = t.Columns.Count;
			var cns = new string[cc];
			for (int i = 0; i < cc; i++)
			{
				cns[i] = t.Columns[i].ColumnName;
			}
			return cns;
		}

		/// <summary>
		/// 转义单引号,用于拼接where条件
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		private static string EscapeSql(string s)
		{
			// Null and empty strings are returned as they are; otherwise each single quote is
			// doubled, e.g. it's becomes it''s, so the value stays inside a quoted SQL literal.
			if (string.IsNullOrEmpty(s))
			{
				return s;
			}
			return s.Replace("'", "''");
		}

		/// <summary>
		/// 以双引号包裹列名,用于拼接语句
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private static string QuoteName(string name)
		{
			// Wraps the name in double quotes and doubles any double quote inside it, so the
			// column name is used as an identifier.
			return "\"" + name.Replace("\"", "\"\"") + "\"";
		}

		/// <summary>
		/// 获取插入语句
		/// </summary>
		/// <param name="r">行数据</param>
		/// <param name="columnsName">列明数组</param>
		/// <param name="tableName">表名</param>
		/// <returns></returns>
		private string GetInsertSql(DataRow r, string[] columnsName, string tableName)
		{
			var strSql = new StringBuilder();
			// The table name is inserted as given, unquoted.
			strSql.Append("insert into " + tableName + "(");
			foreach (var cn in columnsName)
			{
				string cn2 = cn.ToLower();
				// UserId and ServerLastMod columns from the server are left out of the local
				// insert, compared in lower case so any casing matches.
				if (cn2 == "userid" || cn2 == "serverlastmod")
				{
					continue;
				}
				strSql.Append(QuoteName(cn) + ",");
			}
			// Removes the trailing comma after the last column name before opening the value list.
			strSql.Remove(strSql.Length - 1, 1).Append(") VALUES(");
			// Walks the columns again with the same skip rule, so values line up with the names.
			// Example: AlarmId,UserId,ThingId gives ("AlarmId","ThingId") and the values of
			// columns 0 and 2.
			for (int i = 0; i < columnsName.Length; i++)
			{
				string cn2 = columnsName[i].ToLower();
				if (cn2 == "userid" || cn2 == "serverlastmod")
				{
					continue;
				}
				// Every value is taken as text via ToString before it is placed in the statement.
				strSql.Append(r[i].ToString().Fs().Q() + ",");
			}
			return strSql.Remove(strSql.Length - 1, 1).Append(");").ToString();
		}

		/// <summary>
		/// 获取更新语句
		/// </summary>
		/// <param name="r">行数据</param>
		/// <param name="columnsName">列明数组</param>
		/// <param name="tableName">表名</param>
		/// <param name="whereStr">where条件</param>
		/// <returns></returns>
		private string GetUpdateSql(DataRow r, string[] columnsName, string tableName, string whereStr)
		{
			var strSql = new StringBuilder();
			// Sets every kept column, including the key columns, to the server value; the caller
			// supplies the row match and any LastModify guard.
			strSql.Append("update " + tableName + " set ");
			for (int i = 0; i < columnsName.Length; i++)
			{
				string cn2 = columnsName[i].ToLower();
				if (cn2 == "userid" || cn2 == "alarmId" || cn2 == "serverlastmod")
				{
					continue;
				}
				strSql.Append(QuoteName(columnsName[i]) + "=");
				strSql.Append(r[i].ToString().Fs().Q() + ",");
			}
			// The trailing comma is trimmed and the caller's condition appended, so whereStr must
			// be a complete SQL condition.
			return strSql.Remove(strSql.Length - 1, 1).Append(" where " + whereStr + ";").ToString();
		}

		/// <summary>
		/// 处理tbAlarm数据
		/// </summary>
		/// <param name="dt"></param>
		private void DoAlarmData(DataTable dt)
		{
			// Statements are gathered while one connection does the existence checks, then run as
			// a single batch through ExecMoreSql.
			string[] columnsName = GetColumnsName(dt);
			var sqlList = new List<string>();
			// 处理每行数据
			using (DAHelper.SQLiteAccess da = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
			{
				foreach (DataRow r in dt.Rows)
				{
					string alarmId = EscapeSql(r["AlarmId"].ToString());
					string whereStr = "AlarmId='" + alarmId + "'";
					// A null result is treated as "no local alarm with this id".
					object ctAl = da.ExecScalar("select LastModify from tbAlarm where " + whereStr + ";");
					// A missing alarm is inserted only if tbDoInfo has no entry for it, so a row
					// the user deleted locally is not brought back.
					if (ctAl == null)
					{
						//如果不存在,查询服务器日志表
                        object o = da.ExecScalar("select DoTime from tbDoInfo where DoTable='tbAlarm' and DoUId='" + alarmId + "';");
						//如果日志表也不存在
						if (o == null)
						{
							sqlList.Add(GetInsertSql(r, columnsName, "tbAlarm"));
						}
					}
					else
					{
						// The LastModify guard applies the server row only when the local copy is
						// not newer; a local edit made after the server's change survives and is
						// uploaded later.
						sqlList.Add(GetUpdateSql(r, columnsName, "tbAlarm", whereStr + " and LastModify<='" + EscapeSql(r["LastModify"].ToString()) + "'"));
					}
				}// foreach
			}//using
			DAHelper.ExecMoreSql(sqlList, sleepSec);
		}


        /// <summary>
        /// Applies server tbThing rows keyed by ThingId and RecurId, with the same insert, skip or
        /// guarded update rule as alarms.
        /// </summary>
        private void DoThingData(DataTable dt)
		{
			string[] columnsName = GetColumnsName(dt);
			var sqlList = new List<string>();
			using (DAHelper.SQLiteAccess da = new DAHelper.SQLiteAccess(DAHelper.ConnStr)) // 处理每行数据
			{
				foreach (DataRow r in dt.Rows)
				{
					string ThingId = EscapeSql(r["ThingId"].ToString());
					string RecurId = EscapeSql(r["RecurId"].ToString());
					string whereStr = "ThingId='" + ThingId + "' and RecurId='" + RecurId + "'";
					object ctEl = da.ExecScalar("select LastModify from tbThing where " + whereStr + ";");
					// Marks rows that produced an insert or update so the follow-up statement is
					// queued only for them; rows skipped because of a local log entry get nothing.
					bool isRight = false;
					if (ctEl == null)
					{
						//如果item表不存在,查询服务器日志表
                        object o = da.ExecScalar("select DoTime from tbDoInfo where DoTable='tbThing' and DoUId='" + ThingId + "' and DoRId='" + RecurId + "';");
						//如果日志表也不存在
						if (o == null)
						{
							sqlList.Add(GetInsertSql(r, columnsName, "tbThing"));
							isRight = true;
						}
					}
					else
					{
						sqlList.Add(GetUpdateSql(r, columnsName, "tbThing", whereStr + " and LastModify<='" + EscapeSql(r["LastModify"].ToString()) + "'"));
						isRight = true;
					}
					// Queued for every inserted or updated row, even if the guarded update later
					// matches no row.
					if (isRight)
					{
						//更新时 设为0
						sqlList.Add("update tbThing set SetAnnexPath=0 where ThingId='" + ThingId + "' and RecurId='" + RecurId + "';");
					}
				}// foreach
			}//using
			// The ParentId cleanup below runs after the batch, so it also covers rows this batch
			// just wrote.
			DAHelper.ExecMoreSql(sqlList, sleepSec);

			// 错误数据处理
            DAHelper.ExecNonQuery("update tbThing set ParentId=0 where ParentId='';");
		}

		// 处理Tag 原样更新
        private void DoTagData(DataTable dt)
		{
			// Server tag rows, matched on TagId only.
			string[] columnsName = GetColumnsName(dt);
			var sqlList = new List<string>();
			using (DAHelper.SQLiteAccess da = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
			{
				// 处理每行数据
				foreach (DataRow r in dt.Rows)
				{
					string tid = EscapeSql(r["TagId"].ToString());
					string whereStr = "TagId='" + tid + "'";
					// A null result means no local tag with this id; the log check for deleted
					// tags follows.
					object obj = da.ExecScalar("select LastModify from tbTag where " + whereStr + ";");
					if (obj == null)
					{
						//如果item表不存在,查询服务器日志表
                        object o = da.ExecScalar("select DoTime from tbDoInfo where DoTable='tbTag' and DoUId='" + tid + "';");
						//如果日志表也不存在
						if (o == null)
						{
							sqlList.Add(GetInsertSql(r, columnsName, "tbTag"));
						}
					}
					else
					{
						// Same LastModify guard as the other tables, so newer local tag edits are
						// kept.
						sqlList.Add(GetUpdateSql(r, columnsName, "tbTag", whereStr + " and LastModify<='" + EscapeSql(r["LastModify"].ToString()) + "'"));
					}
				}// foreach
			}//using
			DAHelper.ExecMoreSql(sqlList, sleepSec);
		}

        // 处理Tag_Thing 原样更新tbTagThing不管
        private void DoTag_ThingData(DataTable dt)
        {
			// Link rows are matched on the pair TagId and ThingId.
			string[] columnsName = GetColumnsName(dt);
			var sqlList = new List<string>();
			using (DAHelper.SQLiteAccess da = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
			{
				// 处理每行数据
				foreach (DataRow r in dt.Rows)
				{
					string tid = EscapeSql(r["ThingId"].ToString());
					string iid = EscapeSql(r["TagId"].ToString());
					string whereStr = "TagId='" + iid + "' and ThingId='" + tid + "'";
					// Reads CreateTime only to test whether the link exists.
					object obj = da.ExecScalar("select CreateTime from tbTagThing where " + whereStr + ";");
					if (obj == null)
					{
						//如果item表不存在,查询服务器日志表
                        object o = da.ExecScalar("select DoTime from tbDoInfo where DoTable='tbTagThing' and DoUId='" + tid + "' and DoRId='" + iid + "';");
						//如果日志表也不存在
						if (o == null)
						{
							sqlList.Add(GetInsertSql(r, columnsName, "tbTagThing"));
						}
					}
					else
					{
						// An existing link gets the guarded update like any other table.
						sqlList.Add(GetUpdateSql(r, columnsName, "tbTagThing", whereStr + " and LastModify<='" + EscapeSql(r["LastModify"].ToString()) + "'"));
					}
				}// foreach
			}//using
			DAHelper.ExecMoreSql(sqlList, sleepSec);
		}

        //处理UserConfig
        private void DoUserConfigData(DataTable dt)
		{
			// User config rows are matched on UKey and never checked against tbDoInfo, so a
			// missing key is always inserted.
			string[] columnsName = GetColumnsName(dt);
			var sqlList = new List<string>();
			using (DAHelper.SQLiteAccess da = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
			{
				// 处理每行数据
				foreach (DataRow r in dt.Rows)
				{
					string wStr = "UKey='" + EscapeSql(r["UKey"].ToString()) + "'";
					object obj = da.ExecScalar("select UValue from tbUserConfig where " + wStr + ";");
					if (obj == null)
					{
						sqlList.Add(GetInsertSql(r, columnsName, "tbUserConfig"));
					}
					else if (string.IsNullOrEmpty(obj.ToString().Trim()))
					{
						sqlList.Add(GetUpdateSql(r, columnsName, "tbUserConfig", wStr));
					}
					else
					{
						// A non-empty local value is replaced only when its LastModify is not
						// newer than the server's.
						sqlList.Add(GetUpdateSql(r, columnsName, "tbUserConfig", wStr + " and LastModify<='" + EscapeSql(r["LastModify"].ToString()) + "'"));
					}
				}// foreach
			}//using
			DAHelper.ExecMoreSql(sqlList, sleepSec);
		}


		// 处理DoInfo日志表
        private void DoDoInfoData(DataTable dt)
        {
            // Turns each server log row into a delete on the table it names; no connection is
            // opened here because nothing is looked up.
            var sqlList = new List<string>();
            foreach (DataRow r in dt.Rows)
            {
                // DoTable is compared case-insensitively, but the value as given is also the table
                // name in the delete statement.
                var tb = r[DO_TABLE_FD].ToString();
                var puid = EscapeSql(r[DO_UID_FD].ToString());
                string dt2 = EscapeSql(r[DOTIME_FD].ToString());
                string wStr = "";

                if (tb.Equals("tbAlarm", StringComparison.OrdinalIgnoreCase))
                {
                    // CreateTime must be earlier than the logged DoTime, so a row created again
                    // after that operation survives. Example: logged at 12:00, a local row created
                    // at 12:05 is kept.
                    wStr = "AlarmId='" + puid + "' and CreateTime<'" + dt2 + "'";
                }
                else if (tb.Equals("tbThing", StringComparison.OrdinalIgnoreCase))
                {
                    wStr = "ThingId='" + puid + "' and RecurId='" + EscapeSql(r[DO_RID_FD].ToString()) + "' and CreateTime<'" + dt2 + "'";
                }
                else if (tb.Equals("tbTag", StringComparison.OrdinalIgnoreCase))
                {
                    wStr = "TagId='" + puid + "' and CreateTime<'" + dt2 + "'";
                }
                else if (tb.Equals("tbTagThing", StringComparison.OrdinalIgnoreCase))
                {
                    // For links DoUId holds ThingId and DoRId holds TagId, the same pairing used
                    // when checking the local log.
                    wStr = "ThingId='" + puid + "' and TagId='" + EscapeSql(r[DO_RID_FD].ToString()) + "' and CreateTime<'" + dt2 + "'";
                }
                else if (tb.Equals("tbUserConfig", StringComparison.OrdinalIgnoreCase))
                {
                    wStr = "UKey='" + puid + "' and CreateTime<'" + dt2 + "'";
                }
                else
                {
                    // Log rows for any other table are ignored and produce no statement.
                    continue;
                }
                // The server log rows themselves are not stored locally.
                sqlList.Add("delete from " + tb + " where " + wStr + ";");
            }
            DAHelper.ExecMoreSql(sqlList, sleepSec);
        }

		#endregion

		#region 全量同步数据

		/// <summary>
		///  通过服务器获取的 规范数据 处理全量的数据，如果本地数据有变更，那么变更更新为服务器的数据
		/// </summary>
		/// <param name="serverData">数据</param>
		/// <param name="syncTime">同步时间（同一批在服务器上同时生成的这个时间）</param>
		/// <param name="isPage1">是否为第一页数据（以便清除无关数据）</param>
		/// <returns>是否处理成功</returns>
		public bool DoServerFullSyncData(DataSet serverData, DateTime syncTime, bool isPage1)
		{
		    // Only the first page clears old data; later pages of the same batch add to what page
		    // one left.
		    if (isPage1)
		    {
		        FullSyncDelOldData(syncTime);
		    }
            // tbDoInfo tables are not handled in a full sync.
            foreach (DataTable dt in serverData.Tables)
            {
                string tn = dt.TableName;
                if (tn.Equals("tbAlarm", StringComparison.OrdinalIgnoreCase))
                {
                    DoServerAlarmFullData(dt);
                }
                else if (tn.Equals("tbTag", StringComparison.OrdinalIgnoreCase))
                {
                    DoServerTagFullData(dt);
                }
                else if (tn.Equals("tbTagThing", StringComparison.OrdinalIgnoreCase))
                {
                    DoServerTag_ThingFullData(dt);
                }
                else if (tn.Equals("tbThing", StringComparison.OrdinalIgnoreCase))
                {
                    DoServerThingFullData(dt);
                }
                else if (tn.Equals("tbUserConfig", StringComparison.OrdinalIgnoreCase))
                {
                    DoServerUserConfigFullData(dt);
                }
            }
			return true;
		}

        /// <summary>
        /// 删除旧同步时间的数据
        /// </summary>
        /// <param name="syncTime"></param>
        private void FullSyncDelOldData(DateTime syncTime)
        {
            var sqlList = new List<string>();
			// Shared suffix: each delete removes rows last modified before syncTime, and the log's
			// DoTime entries older than it.
			string wStr = "<'" + syncTime.ToISOString() + "';";
			sqlList.Add("delete from tbAlarm where LastModify" + wStr);
			sqlList.Add("delete from tbTagThing where LastModify" + wStr);
			sqlList.Add("delete from tbThing where LastModify" + wStr);
			sqlList.Add("delete from tbTag where LastModify" + wStr);
			sqlList.Add("delete from tbUserConfig where LastModify" + wStr);
			sqlList.Add("delete from tbDoInfo where DoTime" + wStr);
			// 删除触发器为上面的删除写的日志不是用户的删除, 一并去掉, 否则服务器的数据不再插入
			object lastDo = DAHelper.ExecScalar("select ifnull(max(rowid),0) from tbDoInfo;");
			// Must run between the rowid read and the cleanup; moving it after the cleanup would
			// leave its log rows in place.
			DAHelper.ExecMoreSql(sqlList, sleepSec);
			// The only statement in this class that binds a parameter instead of building the
			// value into the text.
			DAHelper.ExecNonQuery("delete from tbDoInfo where rowid>@lastDo;", new System.Data.SQLite.SQLiteParameter("@lastDo", lastDo));
        }

        // 处理tbAlarm数据
        private void DoServerAlarmFullData(DataTable dt)
		{
			string[] columnsName = GetColumnsName(dt);
			var sqlList = new List<string>();
			using (DAHelper.SQLiteAccess da = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
			{
				// 处理每行数据
				foreach (DataRow r in dt.Rows)
				{
					// Full sync inserts an alarm unless the local log records an operation on it;
					// the local table is not checked first.
					object o = da.ExecScalar("select DoTime from tbDoInfo where DoTable='tbAlarm' and DoUId='" + EscapeSql(r["AlarmId"].ToString()) + "';");
					//如果日志表也不存在
					if (o == null)
					{
						sqlList.Add(GetInsertSql(r, columnsName, "tbAlarm"));
					}
				}// foreach
			}//using
			DAHelper.ExecMoreSql(sqlList, sleepSec);
		}

        /// <summary>
        /// Full-sync tbThing rows are inserted unless logged locally, each followed by the same
        /// SetAnnexPath reset as the incremental path.
        /// </summary>
        private void DoServerThingFullData(DataTable dt)
		{
			string[] columnsName = GetColumnsName(dt);
			var sqlList = new List<string>();
			using (DAHelper.SQLiteAccess da = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
			{
				// 处理每行数据
				foreach (DataRow r in dt.Rows)
				{
					string tid = EscapeSql(r["ThingId"].ToString());
					string iid = EscapeSql(r["RecurId"].ToString());
					//查询服务器日志表
					object o = da.ExecScalar("select DoTime from tbDoInfo where DoTable='tbThing' and DoUId='" + tid + "' and DoRId='" + iid + "';");
					//如果日志表也不存在
					if (o == null)
					{
						sqlList.Add(GetInsertSql(r, columnsName, "tbThing"));
						//设为0
						sqlList.Add("update tbThing set SetAnnexPath=0 where ThingId='" + tid + "' and RecurId='" + iid + "';");
					}
				}// foreach
			}//using
			DAHelper.ExecMoreSql(sqlList, sleepSec);

			// 错误数据处理
            DAHelper.ExecNonQuery("update tbThing set ParentId=0 where ParentId='';");
		}

        // 处理Tag 原样更新
        private void DoServerTagFullData(DataTable dt)
        {
			string[] columnsName = GetColumnsName(dt);
			var sqlList = new List<string>();
			using (DAHelper.SQLiteAccess da = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
			{
				// 处理每行数据
				foreach (DataRow r in dt.Rows)
				{
					string iid = EscapeSql(r["TagId"].ToString());
					// Tags are matched in the log by DoUId only.
					object o = da.ExecScalar("select DoTime from tbDoInfo where DoTable='tbTag' and DoUId='" + iid + "';");
					//如果日志表也不存在
					if (o == null)
					{
						sqlList.Add(GetInsertSql(r, columnsName, "tbTag"));
					}
				}// foreach
			}//using
			DAHelper.ExecMoreSql(sqlList, sleepSec);
		}

        // 处理Tag_Thing 原样更新tbTagThing不管
        private void DoServerTag_ThingFullData(DataTable dt)
        {
			string[] columnsName = GetColumnsName(dt);
			var sqlList = new List<string>();
			using (DAHelper.SQLiteAccess da = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
			{
				// 处理每行数据
				foreach (DataRow r in dt.Rows)
				{
					string tid = EscapeSql(r["ThingId"].ToString());
					string iid = EscapeSql(r["TagId"].ToString());
					// Same ThingId/TagId pairing as the incremental link path when checking the
					// log.
					var o = da.ExecScalar("select DoTime from tbDoInfo where DoTable='tbTagThing' and DoUId='" + tid + "' and DoRId='" + iid + "';");
					//如果日志表也不存在
					if (o == null)
					{
						sqlList.Add(GetInsertSql(r, columnsName, "tbTagThing"));
					}
				}// foreach
			}//using
			DAHelper.ExecMoreSql(sqlList, sleepSec);
		}

        //处理UserConfig
        private void DoServerUserConfigFullData(DataTable dt)
        {
			string[] columnsName = GetColumnsName(dt);
			var sqlList = new List<string>();
			using (DAHelper.SQLiteAccess da = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
			{
				// 处理每行数据
				foreach (DataRow r in dt.Rows)
				{
					// User config is merged the same way as in the incremental path, with no log
					// check, since UKey rows can be updated in place.
					string wStr = "UKey='" + EscapeSql(r["UKey"].ToString()) + "'";
					object obj = da.ExecScalar("select UValue from tbUserConfig where " + wStr + ";");
					if (obj == null)
					{
						sqlList.Add(GetInsertSql(r, columnsName, "tbUserConfig"));
					}
					else if (string.IsNullOrEmpty(obj.ToString().Trim()))
					{
						sqlList.Add(GetUpdateSql(r, columnsName, "tbUserConfig", wStr));
					}
					else
					{
						sqlList.Add(GetUpdateSql(r, columnsName, "tbUserConfig", wStr + " and LastModify<='" + EscapeSql(r["LastModify"].ToString()) + "'"));
					}
				}// foreach
			}//using
			DAHelper.ExecMoreSql(sqlList, sleepSec);
		} 

		#endregion
		
		#region 字段分隔符替换

		/// <summary>
		/// 替换特殊字符,防止分割错误
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static string FsSync( string s)
		{
		    // Null and empty input is returned unchanged.
		    if (string.IsNullOrEmpty(s))
		    {
		        return s;
		    }
			// Commas and carriage returns and line feeds are each replaced by a marker sequence so
			// the upload keeps one row per line and one field per comma. Example: a,b becomes
			// a"^~"b.
			return s.Replace(",", "\"^~\"").Replace("\r", "&^r&").Replace("\n", "&^n&");
		}

		/// <summary>
		/// 替换回来
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static string ReFsSync( string s)
		{
            // Uses IsNullOrWhiteSpace, so whitespace-only text is returned as is; other text has
            // the markers from FsSync turned back into a comma, CR and LF.
            if (string.IsNullOrWhiteSpace(s))
		    {
		        return s;
		    }
			return s.Replace("\"^~\"", ",").Replace("&^r&", "\r").Replace("&^n&", "\n");
		}

		#endregion

		/// <summary>
		/// 删除同步时间之前的 日志表 数据
		/// </summary>
		/// <param name="doTime"></param>
		public void ClearDoInfo( DateTime doTime)
		{
			// Removes log entries strictly older than doTime; entries at or after it stay and are
			// uploaded by the next GetToServerData.
			DAHelper.ExecNonQuery("delete from tbDoInfo where DoTime<'" + doTime.ToISOString() + "';");
		}
	}
}
