/*
 * Runs SQL against a SQLite database for the data-access classes. Callers set ConnStr first; if
 * the file it names does not exist, the setter creates the folder and runs the embedded schema.sql
 * to build it. Each static method then creates a SQLiteAccess for _connStr, runs one operation on
 * its single connection and command, and disposes it. The table-returning methods fill
 * disconnected DataTables, while GetDataReader leaves its connection open until the reader is
 * closed. Q, Fs and the Get...Sql builders assemble SQL as text, so every value they receive must
 * already be an escaped literal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.Specialized;
using Selvetix.dorviRo.WinPc.Entity;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;

namespace Selvetix.dorviRo.WinPc.DBAccess
{
    public static class DAHelper
    {

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        private static string _connStr = "";

        public static string ConnStr
        {
            get { return _connStr; }
            set {
                // 路径中的 \ 换成本系统的分隔符; 数据库文件不存在时, 按 schema.sql 建立
                var b = new SQLiteConnectionStringBuilder(value);
                string path = b.DataSource = (b.DataSource ?? "").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                // _connStr is stored before the schema runs because ExecNonQuery connects through
                // it.
                _connStr = b.ToString();
                // A connection string with no data source, or one naming an existing file, stops
                // here, so the schema runs only for a new file.
                if (string.IsNullOrEmpty(path) || System.IO.File.Exists(path)) { return; }
                string dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path));
                // CreateDirectory does nothing when the folder already exists.
                System.IO.Directory.CreateDirectory(dir);
                // If no resource named schema.sql exists, the stream is null and the StreamReader
                // constructor throws ArgumentNullException.
                using (var s = typeof(DAHelper).Assembly.GetManifestResourceStream("schema.sql"))
                using (var sr = new System.IO.StreamReader(s))
                {
                    // The whole script is sent as one command text. With default connection
                    // settings, opening the connection creates the missing database file.
                    ExecNonQuery(sr.ReadToEnd());
                }
            }
        }

        /// <summary>
        /// 给字符串两边加上单引号
        /// </summary>
        public static string Q(this string s)
        {
            // A null input gives the empty literal '', since null concatenates as empty text.
            return "'" + s + "'";
        }

        /// <summary>
        /// 转义字符串中的单引号，空白字符串原样返回
        /// </summary>
        public static string Fs(this string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return s;
            }
            // Example: a'b becomes a''b, which SQL reads back as a'b.
            return s.Replace("'", "''");
        }

        /// <summary>
        /// 根据添加表单数据生成插入sql
        /// </summary>        
        public static string GetInsertSql(string tbName, NameValueCollection list)
        {
            StringBuilder names = new StringBuilder();
            StringBuilder values = new StringBuilder();
            // Keys become column names and values are copied verbatim, so values must already be
            // SQL literals. Example: FileId with value 'x' and SyncFlag with value 0 give Insert
            // Into tbAnnexFile(FileId,SyncFlag) Values('x',0);
            for (int i = 0; i < list.Count; i++)
            {
                names.Append(list.GetKey(i) + ",");
                values.Append(list.Get(i) + ",");
            }
            // Drops the trailing comma from each list. With an empty collection, Remove(-1, 1)
            // throws ArgumentOutOfRangeException.
            return "Insert Into " + tbName + "(" + names.Remove(names.Length - 1, 1).ToString()
                + ") Values(" + values.Remove(values.Length - 1, 1).ToString() + ");";
        }

        /// <summary>
        /// 根据编辑表单数据生成更新sql
        /// 别名前不要加N'，加了会跟php端不一样
        /// </summary>        
        public static string GetUpdateSql(string tbName, NameValueCollection list, string whereStr)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Update " + tbName + " set ");
            for (int i = 0; i < list.Count; i++)
            {
                sql.Append(list.GetKey(i) + "=" + list.Get(i) + ",");
            }
            // whereStr follows a space and must carry its own where keyword; an empty whereStr
            // updates every row. Example: Update tbAnnexFile set SyncFlag=1 where FileId='x';
            return sql.Remove(sql.Length - 1, 1).ToString() + " " + whereStr + ";";
        }

        /// <summary>
        /// 根据存储sql语句更新
        /// 别名前不要加N'，加了会跟php端不一样
        /// </summary> 
        public static string GetUpdateSql(string s, string whereStr)
        {
            // Appends the condition to ready update text and ends it with a semicolon.
            return s + " " + whereStr + ";";
        }

        /// <summary>
        /// 通过指定的连接字符串 要操作的sql语句 
        /// 连接 关闭数据库的DataView返回值
        /// </summary>
        /// <param name="connStr">连接字符串</param>
        /// <param name="sqlStr">要操作的sql语句</param>
        /// <returns>DataView类型的sql语句查的数据</returns>
        public static DataView GetDvOfConnstrAndClearPools(string connStr, string sqlStr)
        {
            // Uses the given connection string instead of _connStr.
            SQLiteAccess da = new SQLiteAccess(connStr);
            DataView result = da.GetDvBySql(sqlStr);
            da.Dispose(); da = null;
            // Empties the System.Data.SQLite connection pools after disposal, so no pooled
            // connection stays open once the call returns.
            SQLiteConnection.ClearAllPools();
            return result;
        }

        /// <summary>
        /// 通过要操作的sql语句获得DataSet数据集
        /// </summary>
        /// <param name="sqlstr">要操作的sql语句</param>
        /// <returns>DataSet类型的sql语句查的数据</returns>
        public static DataSet GetDsBySql(IList<string> sqlstr)
        {
            // The DataSet is disconnected from the database, so it stays usable after the using
            // block disposes the connection.
            using (SQLiteAccess da = new SQLiteAccess(_connStr))
            {
                return da.GetDsBySql(sqlstr);
            }
        }

        /// <summary>
        /// 通过要操作的sql语句获得DataView对象
        /// </summary>
        /// <param name="sqlStr">要操作的sql语句</param>
        /// <returns>DataView类型的sql语句查的数据</returns>
        public static DataView GetDvBySql(string sqlStr)
        {
            using (SQLiteAccess da = new SQLiteAccess(_connStr))
            {
                return da.GetDvBySql(sqlStr);
            }
        }

        /// <summary>
        /// 通过要操作的sql语句获得DataTable对象
        /// </summary>
        /// <param name="sqlStr">要操作的sql语句</param>
        /// <returns>DataTable类型的sql语句查的数据</returns>
        public static DataTable GetDtBySql(string sqlStr)
        {
            using (SQLiteAccess da = new SQLiteAccess(_connStr))
            {
                return da.GetDtBySql(sqlStr);
            }
        }

        /// <summary>
        /// 通过要操作的sql语句获得rowView对象
        /// </summary>
        /// <param name="sqlStr">要操作的sql语句</param>
        /// <returns>DataRowView类型的sql语句查的数据</returns>
        public static DataRowView GetRowBySql(string sqlStr)
        {
            // Returns null when the query yields no rows; otherwise the first row, which stays
            // readable after disposal because its table lives in memory.
            using (SQLiteAccess da = new SQLiteAccess(_connStr))
            {
                return da.GetRowBySql(sqlStr);
            }
        }

        /// <summary>
        /// 通过要操作的sql语句获得SQLiteDataReader对象
        /// </summary>
        /// <param name="sqlStr">要操作的sql语句</param>
        /// <returns>DbDataReader类型的sql语句查的数据</returns>
        public static DbDataReader GetDataReader(string sqlStr)
        {            
            // This is not wrapped in using, because disposing here would close the connection
            // under the returned reader. The reader was opened with
            // CommandBehavior.CloseConnection, so the caller must close it to close the
            // connection.
            SQLiteAccess da = new SQLiteAccess(_connStr);
            return da.GetDataReader(sqlStr);
        }

        /// <summary>
        /// 执行的sql语句返回第一行第一列的结果,默认是object类型
        /// </summary>
        public static object ExecScalar(string sqlStr)
        {
            // Returns the first column of the first row, or null when the query yields no rows.
            using (SQLiteAccess da = new SQLiteAccess(_connStr))
            {
                return da.ExecScalar(sqlStr);
            }
        }

        /// <summary>
        /// 执行的sql语句返回执行的DAL
        /// </summary>
        public static int ExecNonQuery(string sqlStr)
        {
            // Returns the count that ExecuteNonQuery reports, the rows changed by the statement.
            using (SQLiteAccess da = new SQLiteAccess(_connStr))
            {
                return da.ExecNonQuery(sqlStr);
            }
        }

        /// <summary>
        /// Runs every statement on one connection and carries on past failures. Each failure is
        /// logged with its statement text and counted, and the result is the number of failed
        /// statements, 0 when all succeed.
        /// </summary>
        public static int ExecMoreSql(IEnumerable<string> sql, int sleepSec)
        {
            int count = 0;
            using (SQLiteAccess da = new SQLiteAccess(_connStr))
            {
                foreach (var s in sql)
                {
                    try
                    {
                        da.ExecNonQuery(s);
                    }
                    catch (Exception e)
                    {
                        count++;
                        Log.WriteLog("ExecMoreSql error:\"" + s + "\" msg:" + e.Message);
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// 逐条执行多条SQL语句，忽略出错的语句。
        /// </summary>
        /// <param name="sql">多条SQL语句</param>   
        public static void ExecMoreSql(IEnumerable<string> sql)
        {
            // Unlike the overload above, blank statements are skipped and failures are neither
            // logged nor counted.
            using (SQLiteAccess da = new SQLiteAccess(_connStr))
            {
                foreach (var s in sql)
                {
                    if (s.Trim() == "")
                    {
                        continue;
                    }
                    try
                    {
                        da.ExecNonQuery(s);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 执行SQLite的事务，防止线程的不安全和对象全局
        /// </summary>
        /// <param name="sqlList">要执行的sql语句</param>
        /// <param name="msg">执行结果信息</param>
        /// <returns>操作的返回值，成功为1，失败为-1</returns>
        public static int ExecTranBySql(IList<string> sqlList,out string msg)
        {
            // All statements run inside one transaction on one connection, so either all are
            // committed or, on a SQLiteException, none are.
            using (SQLiteAccess da = new SQLiteAccess(_connStr))
            {
                return da.ExecTranBySql(sqlList,out msg);
            }
        }


        /// <summary>
        /// 执行带有参数的sql语句
        /// </summary>
        /// <param name="sqlStr">要执行的sql语句</param>
        /// <param name="cmdParms">要替换的参数列表</param>
        /// <returns>执行后的结果</returns>
        public static int ExecNonQuery(string sqlStr, params SQLiteParameter[] cmdParms)
        {
            using (SQLiteAccess da = new SQLiteAccess(_connStr))
            {
                return da.ExecNonQuery(sqlStr, cmdParms);
            }
        }


        /// <summary>
        /// Holds one connection and one command. The constructor only creates them, and each method
        /// opens or closes the connection as its operation needs; the fill methods create the
        /// adapter and give it this same command.
        /// </summary>
        internal class SQLiteAccess : IDisposable
        {
            /// <summary>
            /// 数据库连接对象
            /// </summary>
            private SQLiteConnection myConn;

            /// <summary>
            /// 访问数据库的数据库命令对象
            /// </summary>
            private SQLiteCommand myComm;

            /// <summary>
            /// 数据适配器，在此主要用在GetDsBySql等操作
            /// </summary>
            private SQLiteDataAdapter myDataAdapter;

            /// <summary>
            /// 释放当前占用的资源
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(true);
            }

            /// <summary>
            /// 内部类的释放函数
            /// </summary>
            /// <param name="disposing">释放标记</param>
            protected virtual void Dispose(bool disposing)
            {
                // Nothing is released when disposing is false.
                if (disposing)
                {
                    // The command and its connection are released together; the command's
                    // Connection is the one set in the constructor.
                    if (this.myComm != null)
                    {
                        if (this.myConn.State != System.Data.ConnectionState.Closed)
                        {
                            this.myConn.Close();
                        }
                        if (this.myComm.Connection != null)
                        {
                            this.myComm.Connection.Dispose();
                        }
                        this.myComm.Dispose();
                        this.myComm = null;
                    }

                    if (this.myDataAdapter != null)
                    {
                        this.myDataAdapter.Dispose();
                        this.myDataAdapter = null;
                    }
                }
            }

            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="dbConnStr">数据库连接字符串</param>
            public SQLiteAccess(string dbConnStr)
            {
                this.myComm = new SQLiteCommand();
                this.myComm.CommandType = CommandType.Text;
                // The connection is created here but not opened.
                this.myConn = new SQLiteConnection(dbConnStr);
                this.myComm.Connection = this.myConn;
            }

            /// <summary>
            /// 根据数据库的连接状态执行连接
            /// </summary>
            /// <param name="isOpen">操作是打开还是关闭的参数，如果为真则参数对应数据库进行的操作，反之为关闭</param>
            private void OpenConn(bool isOpen)
            {
                // true opens the connection unless it is already open; false closes it unless it
                // is already closed, so repeating either call has no effect.
                if (isOpen)
                {
                    if (this.myConn.State != System.Data.ConnectionState.Open)
                    {
                        this.myConn.Open();
                    }
                }
                else
                {
                    if (this.myConn.State != System.Data.ConnectionState.Closed)
                    {
                        this.myConn.Close();
                    }
                }
            }

            /// <summary>
            /// 初始化进行数据适配
            /// </summary>
            /// <param name="sqlStr">要操作的sql语句</param>
            private void InitDataAdapter(string sqlStr)
            {
                this.myDataAdapter = new SQLiteDataAdapter();
                // The adapter reuses myComm, so it runs the statement on this instance's
                // connection.
                this.myDataAdapter.SelectCommand = this.myComm;
                this.myComm.CommandText = sqlStr;
            }

            /// <summary>
            /// 通过要操作的sql语句获得DataSet数据集
            /// </summary>
            /// <param name="sqlstr">要操作的sql语句</param>
            /// <returns>DataSet类型的sql语句查的数据</returns>
            public DataSet GetDsBySql(IList<string> sqlstr)
            {
                this.myDataAdapter = new SQLiteDataAdapter();
                this.myDataAdapter.SelectCommand = this.myComm;
                DataSet result = new DataSet();
                // The connection is left closed so that each Fill opens it and closes it again on
                // its own.
                this.OpenConn(false);
                for (int i = 0; i < sqlstr.Count; i++)
                {
                    this.myComm.CommandText = sqlstr[i];
                    string tname = sqlstr[i];
                    // Table names come from the word after the first " from ". Only the first
                    // query's " from " is found, so "select a from tbX where..." gives table tbX.
                    // If no " from " exists, IndexOf gives -1 and +5 starts at index 4. A repeated
                    // name gets a numeric suffix, because DataSet table names must be unique.
                    tname = tname.Substring(tname.IndexOf(" from ", StringComparison.OrdinalIgnoreCase) + 5).TrimStart();
                    int end = tname.IndexOf(" ");
                    if (end >= 0)
                    {
                        tname = tname.Substring(0, end);
                    }
                    string baseName = tname;
                    // Example: two queries that both read from tbA give tables tbA and tbA1,
                    // because n starts at the second query's index, 1.
                    int n = i;
                    while (result.Tables.Contains(tname))
                    {
                        tname = baseName + n++;
                    }
                    result.Tables.Add(tname);
                    // One table is added per query, so index i is the table just added, and the
                    // tables keep the order of the queries.
                    this.myDataAdapter.Fill(result.Tables[i]);
                }
                return result;
            }

            /// <summary>
            /// 通过要操作的sql语句获得DataView对象
            /// </summary>
            /// <param name="sqlStr">要操作的sql语句</param>
            /// <returns>DataView类型的sql语句查的数据</returns>
            public DataView GetDvBySql(string sqlStr)
            {
                this.InitDataAdapter(sqlStr);
                DataTable tb = new DataTable();
                this.OpenConn(false);
                this.myDataAdapter.Fill(tb);
                return tb.DefaultView;
            }

            /// <summary>
            /// 通过要操作的sql语句获得rowView对象
            /// </summary>
            /// <param name="sqlStr">要操作的sql语句</param>
            /// <returns>DataRowView类型的sql语句查的数据</returns>
            public DataRowView GetRowBySql(string sqlStr)
            {
                this.InitDataAdapter(sqlStr);
                DataTable tb = new DataTable();
                this.OpenConn(false);
                this.myDataAdapter.Fill(tb);
                // An empty result gives null rather than reading DefaultView[0].
                if (tb.DefaultView.Count > 0)
                {
                    return tb.DefaultView[0];
                }
                return null;
            }

            /// <summary>
            /// 通过要操作的sql语句获得DataTable对象
            /// </summary>
            /// <param name="sqlStr">要操作的sql语句</param>
            /// <returns>DataTable类型的sql语句查的数据</returns>
            public DataTable GetDtBySql(string sqlStr)
            {
                this.InitDataAdapter(sqlStr);
                DataTable tb = new DataTable();
                this.OpenConn(false);
                this.myDataAdapter.Fill(tb);
                return tb;
            }

            /// <summary>
            /// 通过要操作的sql语句获得DataReader对象
            /// </summary>
            /// <param name="sqlStr">要操作的sql语句</param>
            /// <returns>DataReader类型的sql语句查的数据</returns>
            public SQLiteDataReader GetDataReader(string sqlStr)
            {
                // The connection must be open before ExecuteReader. CloseConnection makes closing
                // the reader close this connection too.
                this.OpenConn(true);
                this.myComm.CommandText = sqlStr;
                SQLiteDataReader result = this.myComm.ExecuteReader(CommandBehavior.CloseConnection);
                return result;

            }

            /// <summary>
            /// 执行的sql语句返回第一行第一列的结果,默认是object类型
            /// </summary>
            public object ExecScalar(string sqlStr)
            {
                // The connection stays open after the call until Dispose closes it.
                this.OpenConn(true);
                this.myComm.CommandText = sqlStr;
                object result = myComm.ExecuteScalar();
                return result;
            }

            /// <summary>
            /// 执行的sql语句返回执行的DAL
            /// </summary>
            public int ExecNonQuery(string sqlStr)
            {
                this.OpenConn(true);
                this.myComm.CommandText = sqlStr;
                int count = this.myComm.ExecuteNonQuery();
                return count;
            }

            /// <summary>
            /// 执行带有参数的sql语句
            /// </summary>
            /// <param name="sqlStr">要执行的sql语句</param>
            /// <param name="cmdParms">要替换的参数列表</param>
            /// <returns>执行后的结果</returns>
            public int ExecNonQuery(string sqlStr, params SQLiteParameter[] cmdParms)
            {
                this.OpenConn(true);
                this.myComm.CommandText = sqlStr;
                // The parameters go onto this instance's command, and the helper creates a new
                // SQLiteAccess, with a new command, for each call.
                foreach (SQLiteParameter p in cmdParms)
                {
                    this.myComm.Parameters.Add(p);
                }
                int count = this.myComm.ExecuteNonQuery();
                return count;
            }

            /// <summary>
            /// 执行SQLite的事务，防止线程的不安全和对象全局
            /// </summary>
            /// <param name="sqlList">要执行的sql语句</param>
            /// <param name="msg">执行结果信息</param>
            /// <returns>操作的返回值，成功为1，失败为-1</returns>
            public int ExecTranBySql(IList<string> sqlList,out string msg)
            {
                // Any open connection is closed first, so the transaction starts on a freshly
                // opened connection.
                this.OpenConn(false);
                this.myConn.Open();
                SQLiteTransaction tran = this.myConn.BeginTransaction();
                // The command must carry the transaction so that every statement below runs inside
                // it.
                this.myComm.Transaction = tran;
                int result;
                try
                {
                    // An empty list commits nothing and still returns 1.
                    for (int i = 0; i < sqlList.Count; i++)
                    {
                        this.myComm.CommandText = sqlList[i];
                        this.myComm.ExecuteNonQuery();
                    }
                    tran.Commit();
                    msg = "Ok";
                    result = 1;
                }
                catch (SQLiteException exc)
                {
                    // Only SQLiteException is caught. Any other exception propagates after finally
                    // closes the connection, without Commit having run.
                    tran.Rollback();
                    msg = exc.Message;
                    result = -1;
                }
                finally
                {
                    this.myConn.Close();
                }
                return result;
            }
        }
    }
}
