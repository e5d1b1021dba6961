/*
 * Manages the client and user key-value configuration tables and seeds a fresh database with
 * sample content. IsNullDb reports whether tbThing and tbTag hold no rows, and
 * AddSampleAfterNewUser fills them with a starter tree of folders and notes plus two tags. The
 * read methods load a whole config table into a NameValueCollection, while the insert and update
 * methods write one key at a time and report success only when exactly one row changes. Client and
 * user settings follow the same code paths against separate tables.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Collections.Specialized;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.DBAccess
{
    public sealed class ConfigDao
    {
		#region const define

		/// <summary>
		/// Client-level settings table and its key, value and timestamp columns; the timestamp
		/// names are reused for the user table.
		/// </summary>
		public const string CCONFIG_TB = "tbClientConfig";

		public const string CCFG_KEY_FD = "CKey";

		public const string CCFG_VALUE_FD = "CValue";

		public const string MODIFY_FD = "LastModify";

		public const string CREATE_TIME_FD = "CreateTime";

		#endregion

		#region user config

		/// <summary>
		/// User-level settings table; it shares CREATE_TIME_FD and MODIFY_FD from the client
		/// section.
		/// </summary>
		public const string UCONFIG_TB = "tbUserConfig";

		public const string UCFG_KEY_FD = "UKey";

		public const string UCFG_VALUE_FD = "UValue";

		#endregion

		public bool IsNullDb()
		{
			int i = 0;
			// Adds both row counts in one scalar query; if the result does not parse, i stays 0
			// and the database is reported empty.
			int.TryParse(DAHelper.ExecScalar("select (select count(*) from tbTag) + (select count(*) from tbThing) as sum1").ToString(), out i);
			return i < 1;
		}

		/// <summary>
		/// Each call yields a new id; among the sample rows only the inbox row uses a fixed id.
		/// </summary>
		string GetGuid()
		{
			return System.Guid.NewGuid().ToString();
		}

		public void AddSampleAfterNewUser()
		{
			/// create sample task for a new db
			string isoDate = DateTimeSys.UtcNowIso;
			var sqlLs = new List<string>();
			string setSql = "INSERT INTO [tbThing] ([ThingId], [RecurId],[ParentId],[Title],[Remark], [ThingType],[Priority],[SortNumber],[IsGoal],[LastEditTime], [LastModify], [CreateTime]) VALUES ";
			// ParentId '0' marks a top-level row; later rows take the id saved in livid, helpguid
			// or tguid as parent, so the tree reaches three levels (helpguid, then tguid, then its
			// two children).
			sqlLs.Add(setSql + "('inbox','','0','收集箱','',0,1,100,1,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			sqlLs.Add(setSql + "('" + GetGuid() + "','','0','工作','',0,1,110,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			sqlLs.Add(setSql + "('" + GetGuid() + "','','0','学习','',0,1,120,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			// Kept in a variable because the next two rows use it as their ParentId.
			string livid = GetGuid();
			sqlLs.Add(setSql + "('" + livid + "','','0','生活','',0,1,130,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			sqlLs.Add(setSql + "('" + GetGuid() + "','','" + livid + "','旅行','',0,1,100,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			sqlLs.Add(setSql + "('" + GetGuid() + "','','" + livid + "','照片','',0,1,140,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			sqlLs.Add(setSql + "('" + GetGuid() + "','','0','待购','',0,1,150,1,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			// This row's Remark holds HTML markup rather than plain text and uses ThingType 51
			// like the tree rows after it.
			sqlLs.Add(setSql + "('" + GetGuid() + "','','0','思事简介','"
				+ "<ul><li>思事设计用于统一的日程、记事、笔记。</li>"
				+ "<li>特点是无限分层的文件夹、树列表，利于清晰有序地集合、梳理知识、思想、资料、事务等，也更灵活强劲。结合日程功能，以统一、方便地畴划个人的工作、学习和生活。</li>"
				+ "<li>和简单的树形大纲/思维导图不同，更适于有丰富内容的记事，知识、资料笔记,也更灵活方便。</li>"
				+ "<li>清晰有序，灵活简便，利于长久地积累、利用。</li>"
				+ "<li>手机语音一键录入，如：明天下午2点45提醒我...</li><li>可加密，Windows版可以自由导出全部资料。</li></ul><p></p><p>"
				+ "<a href=\"https://www.notes-app.example/Help/Help.aspx\" target=\"_blank\">更多帮助...</a></p>"
				+ "', 51,1,220,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			// Parent of the sample tree; its children below carry this id as ParentId and their
			// own SortNumber order.
			string helpguid = GetGuid();
			sqlLs.Add(setSql + "('" + helpguid + "','','0','树形结构示例，鼠标双击/点击两下','',51,3,230,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			sqlLs.Add(setSql + "('" + GetGuid() + "','','" + helpguid + "','无限分层，自由拖动排序，整洁清晰','',51,5,100,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			sqlLs.Add(setSql + "('" + GetGuid() + "','','" + helpguid + "','直观反映主题结构，利于梳理、分析、掌握','', 51,3,102,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			string tguid = GetGuid();
			sqlLs.Add(setSql + "('" + tguid + "','','" + helpguid + "','用于计划、项目管理、资料整理、笔记等','', 51,2,110,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			sqlLs.Add(setSql + "('" + GetGuid() + "','','" + tguid + "','手机随身随时可用，更加简便，更多效益','', 51,1,120,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			sqlLs.Add(setSql + "('" + GetGuid() + "','','" + tguid + "','电脑端可自由导出，多种格式','', 51,1,130,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			sqlLs.Add(setSql + "('" + GetGuid() + "','','" + helpguid + "','鼠标按住拖动排序、移动，可多选','', 51,1,220,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			sqlLs.Add(setSql + "('" + GetGuid() + "','','" + helpguid + "','点击第一级左侧箭头打开/折叠全部','', 51,1,230,0,'" + isoDate + "','" + isoDate + "','" + isoDate + "');");
			/// above is thing
			/// below is tag
			setSql = "INSERT INTO [tbTag] ([TagId], [ParentId], [Name], [Expression], [SortNumber],"
				+ "[IsOften], [LastModify], [CreateTime]) VALUES ";
			// In SQL a doubled quote inside a literal stands for one quote, so 'GeneralDir='''''
			// stores the expression GeneralDir=''.
			sqlLs.Add(setSql + "('" + GetGuid() + "', '0', '待阅', 'GeneralDir=''''', 120,1,'" + isoDate + "', '" + isoDate + "');");
			sqlLs.Add(setSql + " ('" + GetGuid() + "', '0', '人物', 'Dir=''''', 140,0,'" + isoDate + "', '" + isoDate + "');");

			// The whole list is sent only after all thing and tag rows are built, and the result
			// is not checked.
			DAHelper.ExecMoreSql(sqlLs);
		}

        /// <summary>
        /// GetClientConfigOfConn
        /// </summary>
        /// <param name="connstr"></param>
        /// <returns></returns>
        public NameValueCollection GetClientConfigOfConn(string connstr)
        {
            //0: key 1: value
            NameValueCollection cfg = new NameValueCollection();
            // Reads through the given connection string rather than the default connection used by
            // GetClientConfig.
            DataView dv = DAHelper.GetDvOfConnstrAndClearPools(connstr, "select * from tbClientConfig;");
            foreach (DataRowView rv in dv)
            {
                // NameValueCollection.Add keeps repeated keys, so a duplicated key reads back as
                // its values joined by commas.
                cfg.Add(rv[CCFG_KEY_FD].ToString(), rv[CCFG_VALUE_FD].ToString());
            }
            return cfg;
        }

		public NameValueCollection GetClientConfig()
        {
            //0: key 1: value
			System.Data.Common.DbDataReader r = DAHelper.GetDataReader("select * from tbClientConfig;");
            // Same mapping as GetClientConfigOfConn, but over a data reader on the default
            // connection.
            NameValueCollection cfg = new NameValueCollection();
			while (r.Read())
            {
                cfg.Add(r[CCFG_KEY_FD].ToString(), r[CCFG_VALUE_FD].ToString());
            }
			// The reader is closed only after the loop has read every row.
			r.Close();
            return cfg;
        }

		public NameValueCollection GetUserConfig()
		{
			//0: key 1: value
			System.Data.Common.DbDataReader r = DAHelper.GetDataReader("select * from tbUserConfig;");
			NameValueCollection cfg = new NameValueCollection();
			while (r.Read())
			{
				// Same key-value mapping as GetClientConfig, using the UKey and UValue columns.
				cfg.Add(r[UCFG_KEY_FD].ToString(), r[UCFG_VALUE_FD].ToString());
			}
			r.Close();
			return cfg;
		}

        /// <summary>
        /// InsertClientConfig
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
		public bool InsertClientConfig(string key, string value)
        {
            // Key and value become quoted literals via Fs and Q, and both timestamps share one UTC
            // instant.
            NameValueCollection kd = new NameValueCollection();
			kd.Add(CCFG_KEY_FD, DAHelper.Q(DAHelper.Fs(key)));
			kd.Add(CCFG_VALUE_FD, DAHelper.Q(DAHelper.Fs(value)));
			string ds = DAHelper.Q(DateTimeSys.ToISOString(System.DateTime.UtcNow));
			kd.Add(CREATE_TIME_FD, ds);
            kd.Add(MODIFY_FD, ds);
			// True only when exactly one row was inserted.
			return DAHelper.ExecNonQuery(DAHelper.GetInsertSql(CCONFIG_TB, kd)) == 1;
        }

		/// <summary>
		/// Same steps as InsertClientConfig, against tbUserConfig with the UKey and UValue columns.
		/// </summary>
		public bool InsertUserConfig(string key, string value)
		{
			NameValueCollection kd = new NameValueCollection();
			kd.Add(UCFG_KEY_FD, DAHelper.Q(DAHelper.Fs(key)));
			kd.Add(UCFG_VALUE_FD, DAHelper.Q(DAHelper.Fs(value)));
			string ds = DAHelper.Q(DateTimeSys.ToISOString(System.DateTime.UtcNow));
			kd.Add(CREATE_TIME_FD, ds);
			kd.Add(MODIFY_FD, ds);
			return DAHelper.ExecNonQuery(DAHelper.GetInsertSql(UCONFIG_TB, kd)) == 1;
		}

        /// <summary>
        /// UpdateClientConfig
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool UpdateClientConfig(string key, string value)
        {
			// Returns false when no row has the key; this method never creates one, so a new key
			// needs InsertClientConfig.
			return DAHelper.ExecNonQuery("update " + CCONFIG_TB + " set " + CCFG_VALUE_FD + "='" + DAHelper.Fs(value) + "',LastModify='"
				+ DateTimeSys.UtcNowIso + "' where " + CCFG_KEY_FD + "='" + DAHelper.Fs(key) + "';") == 1;
        }

		public bool UpdateUserConfig(string key, string value)
		{
			// Same rule as UpdateClientConfig, applied to tbUserConfig.
			return DAHelper.ExecNonQuery("update " + UCONFIG_TB + " set " + UCFG_VALUE_FD + "='" + DAHelper.Fs(value) + "',LastModify='"
				+ DateTimeSys.UtcNowIso + "' where " + UCFG_KEY_FD + "='" + DAHelper.Fs(key) + "';") == 1;
		}
    }
}
