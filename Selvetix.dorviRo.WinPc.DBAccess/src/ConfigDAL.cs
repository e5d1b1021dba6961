/*
 * Reads and changes key/value settings kept in two tables, tbClientConfig (CKey/CValue) and
 * tbUserConfig (UKey/UValue), and tells whether the tag and event tables are both empty. Each read
 * walks every row of a table into a NameValueCollection keyed by the key column. Changes are
 * UPDATE statements only, never inserts, so a key must already have a row before its value can be
 * set. Each update also stamps LastMod with the current UTC time in ISO form. The UKey constants
 * name the user settings handled through these methods, such as the SMTP values and EmailList.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;

namespace Selvetix.dorviRo.WinPc.DBAccess
{
    /// <summary>
    /// 配置数据访问
    /// </summary>
    public sealed class ConfigDAL
    {
        #region CCONFIG_TB

        /// <summary>
        /// tbClientConfig
        /// </summary>
        public const string CCONFIG_TB = "tbClientConfig";

        /// <summary>
        /// 列CKey
        /// </summary>
        public const string CCFG_KEY_FD = "CKey";
        /// <summary>
        /// 列CValue
        /// </summary>
        public const string CCFG_VALUE_FD = "CValue";
        /// <summary>
        /// 列LastMod
        /// </summary>
        public const string LAST_MOD_FD = "LastMod";
        /// <summary>
        /// 列CreateTime
        /// </summary>
        public const string CREATE_TIME_FD = "CreateTime";

        #endregion

        #region UCONFIG_TB

        /// <summary>
        /// tbUserConfig
        /// </summary>
        public const string UCONFIG_TB = "tbUserConfig";

        /// <summary>
        /// 列UKey
        /// </summary>
        public const string UCFG_KEY_FD = "UKey";
        /// <summary>
        /// 列UValue
        /// </summary>
        public const string UCFG_VALUE_FD = "UValue";

        #endregion

        #region tbUserConfig 的 UKey常量
        /// <summary>
        /// SmtpServer
        /// </summary>
        public const string ST_SERVER_K = "SmtpServer";
        /// <summary>
        /// SmtpPort
        /// </summary>
        public const string ST_PORT_K = "SmtpPort";
        /// <summary>
        /// SmtpIsSSL
        /// </summary>
        public const string ST_ISSSL_K = "SmtpIsSSL";
        /// <summary>
        /// SmtpEmail
        /// </summary>
        public const string ST_EMAIL_K = "SmtpEmail";
        /// <summary>
        /// SmtpDisName
        /// </summary>
        public const string ST_DISNAME_K = "SmtpDisName";
        /// <summary>
        /// SmtpIsVerify
        /// </summary>
        public const string ST_VERIFY_K = "SmtpIsVerify";
        /// <summary>
        /// SmtpLogonName
        /// </summary>
        public const string ST_LOGON_NAME_K = "SmtpLogonName";
        /// <summary>
        /// SmtpLogonPw
        /// </summary>
        public const string ST_LOGON_PW_K = "SmtpLogonPw";

        /// <summary>
        /// EmailList
        /// </summary>
        public const string EMAIL_LIST_K = "EmailList";
        #endregion

        #region 数据库级方法

        /// <summary>
        /// 是否空数据库
        /// 也就是说 tbTag 和 tbEvent 都是空表
        /// </summary>
        /// <returns>true,空数据库</returns>
        public bool IsNullDb()
        {
            // Adds the two row counts in one scalar query and compares its text form; for example,
            // 3 tags and 0 events give "3", so the result is false.
            string sumStr = DAHelper.ExecScalar("select " 
                +"(select count(*) from tbTag) + "
                +"(select count(*) from tbEvent) as sum1").ToString();

            return sumStr == "0";
        }

        /// <summary>
        /// 指定数据库的配置
        /// </summary>
        /// <param name="connstr">SQLITE数据库连接字符串</param>
        /// <returns>SQLITE数据库的配置</returns>
        public NameValueCollection GetClientConfigOfConn(string connstr)
        {
            NameValueCollection nc = new NameValueCollection();
            // Reads from the database named by connstr, not the one GetDataReader uses, and
            // returns its rows through a DataView instead of a reader.
            DataView dv = DAHelper.GetDvOfConnstrAndClearPools(connstr, "select * from " + ConfigDAL.CCONFIG_TB + ";");

            foreach (DataRowView dr in dv)
            {
                // NameValueCollection.Add appends on a repeated key, so two rows with the same
                // CKey come back as one entry whose value joins both with a comma.
                nc.Add(dr[ConfigDAL.CCFG_KEY_FD].ToString(), dr[ConfigDAL.CCFG_VALUE_FD].ToString());
            }

            return nc;
        }

        #endregion

        #region tbClientConfig tbUserConfig 操作

        /// <summary>
        /// 获得客户端配置
        /// </summary>
        /// <returns>配置集合</returns>
        public NameValueCollection GetClientConfig()
        {
            NameValueCollection nc = new NameValueCollection();
            DbDataReader r = DAHelper.GetDataReader("select * from " + ConfigDAL.CCONFIG_TB + ";");
            while (r.Read())
            {
                // Uses the same row mapping as GetClientConfigOfConn; values stay as text, so
                // callers must parse numbers and flags themselves.
                nc.Add(r[ConfigDAL.CCFG_KEY_FD].ToString(), r[ConfigDAL.CCFG_VALUE_FD].ToString());
            }
            r.Close(); //回收

            return nc;
        }
        
        /// <summary>
        /// 更改客户端配置
        /// </summary>
        /// <param name="key">要更改的Key</param>
        /// <param name="value">对应的新的值</param>
        /// <returns>true,成功</returns>
        public bool UpdateClientConfig(string key, string value)
        {
            // Key and value both pass through DAHelper.Fs before being placed inside quotes, and
            // LastMod is set to the current UTC time.
            return DAHelper.ExecNonQuery("update " + ConfigDAL.CCONFIG_TB 
                + " set " + ConfigDAL.CCFG_VALUE_FD + "='" + DAHelper.Fs(value) 
                + "'," + ConfigDAL.LAST_MOD_FD + "='" + Entity.DateTimeSys.UtcNowIso
                + "' where " + ConfigDAL.CCFG_KEY_FD + "='" + DAHelper.Fs(key) + "';") 
                == DAHelper.SUCCESS;
        }

        /// <summary>
        /// 获得用户配置
        /// </summary>
        /// <returns>配置集合</returns>
        public NameValueCollection GetUserConfig()
        {
            NameValueCollection nc = new NameValueCollection();
            DbDataReader r = DAHelper.GetDataReader("select * from " + ConfigDAL.UCONFIG_TB + ";");
            while (r.Read())
            {
                // Keys here are UKey values such as SmtpServer or EmailList.
                nc.Add(r[ConfigDAL.UCFG_KEY_FD].ToString(), r[ConfigDAL.UCFG_VALUE_FD].ToString());
            }
            r.Close(); //回收

            return nc;
        }

        /// <summary>
        /// 更改用户配置
        /// </summary>
        /// <param name="key">要更改的Key</param>
        /// <param name="value">对应的新的值</param>
        /// <returns>true,成功</returns>
        public bool UpdateUserConfig(string key, string value)
        {
            // Uses ConfigDAL.LAST_MOD_FD for tbUserConfig as well, so both tables must have a
            // LastMod column under that name.
            return DAHelper.ExecNonQuery("update " + ConfigDAL.UCONFIG_TB
                + " set " + ConfigDAL.UCFG_VALUE_FD + "='" + DAHelper.Fs(value)
                + "'," + ConfigDAL.LAST_MOD_FD + "='" + Entity.DateTimeSys.UtcNowIso
                + "' where " + ConfigDAL.UCFG_KEY_FD + "='" + DAHelper.Fs(key) + "';")
                == DAHelper.SUCCESS;
        }

        /// <summary>
        /// 更改用户配置
        /// </summary>
        /// <param name="nc">配置集合</param>
        /// <returns>true,更改成功</returns>
        public bool UpdateUserConfig(NameValueCollection nc)
        {
            List<string> sqlLs = new List<string>();
            // The timestamp is taken once, so every row changed in this call gets the same
            // LastMod.
            string lastMod = Entity.DateTimeSys.UtcNowIso;

            // Each key yields one statement, and nc[key] returns all values added under that key
            // joined by commas, so adding "a" and "b" to EmailList writes a,b. An empty collection
            // sends an empty list.
            foreach (string key in nc.AllKeys)
            {
                sqlLs.Add("update " + ConfigDAL.UCONFIG_TB + " set " 
                    + ConfigDAL.UCFG_VALUE_FD + "='" + DAHelper.Fs(nc[key])
                    + "'," + ConfigDAL.LAST_MOD_FD + "='" + lastMod                    
                    + "' where " + ConfigDAL.UCFG_KEY_FD + "='" + DAHelper.Fs(key) + "';");
            }

            string exMsg;
            // The statements go to ExecTranBySql together as one batch; its error text in exMsg is
            // dropped and only the status result is returned.
            return DAHelper.ExecTranBySql(sqlLs, out exMsg) == DAHelper.SUCCESS;
        }
        #endregion
    }
}
