/*
 * Runs a paged, two-way data sync with a server from one shared instance. BeginSyncData builds a
 * text request in GetToServerData and posts it through an async WebClient.
 * webClient_UploadDataCompleted hands the reply text to a BackgroundWorker, whose bw_DoWork parses
 * it and saves it to the database. bw_RunWorkerCompleted then either ends the run or calls
 * BeginNextSyncData to fetch the next page. The static isInSync flag stops runs from overlapping,
 * and every way out of a run clears it. InitConfig must run first so that the URLs, the device id
 * and the sync times are set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.ComponentModel;
using System.Web;
using System.IO;
using Selvetix.dorviRo.WinPc.DBAccess;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.Sys
{
    public sealed partial class SyncDataSys
    {
        /// <summary>
        /// simgleton
        /// </summary>
        public static SyncDataSys GetInstance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from each creating an instance.
            if (syncDataSys == null)
            {
                lock (syncObject)
                {
                    if (syncDataSys == null)
                    {
                        syncDataSys = new SyncDataSys();
                    }
                }
            }
            return syncDataSys;
        }
        private static readonly object syncObject = new object();
        private static SyncDataSys syncDataSys;
        private SyncDataSys()
        {
            // Parsing and saving run on this worker rather than the caller's thread; turning on
            // cancellation support is what lets CancelSync and the CancellationPending checks in
            // bw_DoWork take effect.
            bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            //webClientAsync
            webClient = new WebClient();//http://msdn.microsoft.com/en-us/library/system.net.webclient(v=vs.90).aspx
            // The same WebClient serves every page, so this one handler receives the reply to the
            // first request and to each request from BeginNextSyncData.
            webClient.UploadDataCompleted += new UploadDataCompletedEventHandler(webClient_UploadDataCompleted);
            webClient.Proxy = WebRequest.DefaultWebProxy;
        }

        //同步事件
        /// <summary>
        /// 从服务器获取数据完成后触发的事件，wpf用
        /// </summary>
        public static event SyncDataHandler SyncGetServerDataCompleted;
        /// <summary>
        /// 数据同步用后触发的事件
        /// </summary>
        public static event SyncDataHandler SyncDataCompleted;

        /// <summary>
        /// UTC time of the last finished sync. Page 1 sends local changes made since this time, and
        /// it moves to newSyncTime only after the server's last page has been applied.
        /// </summary>
        private static DateTime lastSyncTime;
        /// <summary>
        /// Server timestamp stored when a run finishes; every page request sends it back in ISO
        /// form with milliseconds.
        /// </summary>
        private static DateTime serverSyncTime;
        /// <summary>
        /// Captured once when a run starts, so every page of that run clears change info and
        /// records completion against the same moment.
        /// </summary>
        private DateTime newSyncTime;

        /// <summary>
        /// Static, so a second BeginSyncData call is refused while a run is going; it is cleared on
        /// cancel, error, failed parse or the last page.
        /// </summary>
        private static bool isInSync = false;
        private WebClient webClient;
        private string clientData;
        private BackgroundWorker bw;
        /// <summary>
        /// Kept for the whole run because every page sends them again, and ParseDoSyncServerData
        /// compares the email in the reply with userEmail.
        /// </summary>
        private static string userEmail;
        private static string userPw;

        /// <summary>
        /// BeginSyncData resets this to 1 and BeginNextSyncData raises it. Only page 1 sends local
        /// changes, and only a successful page 1 resets the tag cache.
        /// </summary>
        private static int syncPageIndex = 1;//首次 fullSync 为1,网页多于1024次
        private static string syncUrl = "";
        private static string syncVerifyUrl = "";
        public static string SyncUrl
        {
            get
            {
                return syncUrl;
            }
        }
        public static string SyncVerifyUrl
        {
            get
            {
                return syncVerifyUrl;
            }
        }
        private string deviceId;
        /// <summary>
        /// 同步是否进行中
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return bw.IsBusy;
            }
        }
        /// <summary>
        /// get LastSyncTime,时间判断前可判断是否不为空
        /// </summary>
        public DateTime? LastSyncTime
        {
            get
            {
                // Any time before the cutoff counts as never synced and gives null; this includes
                // the fallback from InitConfig, which lies ten years before the cutoff.
                if (lastSyncTime < DateTime.Parse("2015-1-1"))
                {
                    return null;
                }
                else
                {
                    // Building the value from ticks gives DateTimeKind.Unspecified, whatever kind
                    // the stored value had.
                    return new DateTime(lastSyncTime.Ticks);//设置时组是utc时间
                }
            }
        }
        /// <summary>
        /// 用于登录信息验证，提供URL供网页调用验证、同步
        /// </summary>
        /// <param name="email">email</param>
        /// <returns>  1：验证通过
        ///    -1 提交数无效
        ///    -2 请求异常
        ///    -3 系统异常,错误信息存储到com_Log表
        ///    -5 email对应的用户名或密码错误
        ///    -6 用户未激活或被停用
        ///    -14 用户的证书已过期，系统无法进行验证，请联系客服
        ///    -12 软件需要更新，系统无法进行验证
        ///  >0  可用天数
        ///</returns>
        public static int UserSyncVerifyWeb(string email)
        {
            // A blank email returns -1 without making any request.
            if (string.IsNullOrWhiteSpace(email))
            {
                return -1;
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(syncVerifyUrl + "?" +
                "em=" + HttpUtility.UrlEncode(email, Encoding.UTF8) +
                "&client=winpc:" + ConfigSys.AppVer);

            request.Method = "GET";
            request.ContentType = "application/json";

            string serverData;
            try
            {
                // A WebException from the request gives -2, and any other exception, including one
                // while reading the body, gives -3; each is logged first.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    try
                    {
                        using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        {
                            serverData = reader.ReadToEnd();
                        }
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(Log.FormatException(e, "SyncVerify err."));
                        return -3;
                    }
                }
            }
            catch (WebException e)
            {
                Log.WriteLog(Log.FormatException(e, "SyncVerify err."));
                return -2;
            }
            catch (Exception e)
            {
                Log.WriteLog(Log.FormatException(e, "SyncVerify err."));
                return -3;
            }
            finally
            {
                // Runs on every path, including the returns from inside the try.
                request.Abort();
            }

            if (string.IsNullOrWhiteSpace(serverData))
            {
                return -3;
            }

            // The reply is split on '&': field 0 is a code or a day count, and field 1 is an end
            // date or the text null.
            string[] arrServerData = serverData.Split('&');
            // -1 and -5 are returned as they are, without reading field 1; any other reply needs a
            // second field.
            if (arrServerData[0] == "-1" || arrServerData[0] == "-5")
            {
                return int.Parse(arrServerData[0]);
            }
            else
            {
                DateTime? endDate = null;
                // The text null means no end date; a date that fails to parse also leaves endDate
                // null.
                if (arrServerData[1] == "null")
                {
                    endDate = null;
                }
                else
                {
                    DateTime dt;
                    if (DateTime.TryParse(arrServerData[1], out dt))
                    {
                        endDate = dt;
                    }
                }
                //保存数据到config文件中
                ConfigSys.EndDate = (new PubSecurity()).Encrypt(
                    endDate == null ? "null" : DateTimeSys.ToDateStr(endDate),
                    PubSecurity.ClientRijKey);//加密保存
                // The end date has just been saved encrypted with the client key. Field 0 becomes
                // the result, and if it is not an integer TryParse leaves d at 0, so a reply of
                // x&null returns 0.
                int d = 1;
                int.TryParse(arrServerData[0], out d);
                return d;
            }
        }
        /// <summary>
        /// 取消同步,清空数据
        /// </summary>
        public void CancelSync()
        {
            // Cancels whichever stage is active. A cancelled upload reaches
            // webClient_UploadDataCompleted as Cancelled; the worker sees CancellationPending in
            // bw_DoWork. Both paths clear isInSync and report -101.
            webClient.CancelAsync();
            bw.CancelAsync();
        }

        /// <summary>
        /// Must run before BeginSyncData or UserSyncVerifyWeb, because it sets the static URLs they
        /// use.
        /// </summary>
        public void InitConfig(string _LastSyncTime, string _serverSyncTime, string _syncUrl, string _syncVerifyUrl, string _deviceId)
        {
            // If a stored last sync time is missing or unreadable, it falls back to ten years
            // before 2015-1-1 in UTC, so the next sync sends everything changed since then.
            if (!DateTime.TryParse(_LastSyncTime, out lastSyncTime))
            {
                lastSyncTime = DateTimeSys.ToUtcTime(DateTime.Parse("2015-1-1").AddYears(-10));
            }
            // A missing or unreadable server time falls back to ten years before now, converted to
            // UTC.
            if (!DateTime.TryParse(_serverSyncTime, out serverSyncTime))
            {
                serverSyncTime = DateTimeSys.ToUtcTime(DateTime.Now.AddYears(-10));
            }
            syncUrl = _syncUrl;
            syncVerifyUrl = _syncVerifyUrl;
            deviceId = _deviceId;
        }

        /// <summary>
        /// 向服务器提交数据,并触发SyncCompleted或SyncGetServerDataCompleted事件(server异常)
        /// </summary>
        public int BeginSyncData(string uEmail, string uPw)
        {
            // Returns 0 if a run is already going, 1 once the first page is posted, and -1 if
            // building or posting it throws; every later result arrives only through the events.
            if (isInSync)
            {
                return 0;//async is in syncing.
            }
            isInSync = true;
            userEmail = uEmail;
            userPw = uPw;
            // Taken before any local data is read. Once the last page is applied it becomes
            // lastSyncTime, so the next run's page 1 starts from the moment this run began.
            newSyncTime = DateTimeSys.ToUtcTime(DateTime.Now);
            syncPageIndex = 1;
            try
            {
                clientData = GetToServerData();
                byte[] buf = Encoding.UTF8.GetBytes(clientData);
                webClient.Headers.Add("Content-Type", "text/plain");
                webClient.Headers.Add("ContentLength", buf.Length.ToString());
                // Returns at once; the reply is handled in webClient_UploadDataCompleted.
                webClient.UploadDataAsync(new Uri(syncUrl), "POST", buf);
                return 1;
            }
            catch (Exception e)
            {
                isInSync = false;
                Log.WriteLog(Log.FormatException(e, "get client aync data error."));
                return -1;
            }
        }
        /// <summary>
        /// Called after a page succeeds that was not the last. It requests the next page number
        /// with the same credentials and, because the page is above 1, sends no local data. A
        /// failure here is reported as -51 through SyncDataCompleted, since there is no caller to
        /// return a code to.
        /// </summary>
        private void BeginNextSyncData()
        {
            syncPageIndex++;
            try
            {
                clientData = GetToServerData();
                byte[] buf = Encoding.UTF8.GetBytes(clientData);
                webClient.Headers.Add("Content-Type", "text/plain");
                webClient.Headers.Add("ContentLength", buf.Length.ToString());
                webClient.UploadDataAsync(new Uri(syncUrl), "POST", buf);
            }
            catch (Exception e)
            {
                isInSync = false;
                Log.WriteLog(Log.FormatException(e, "get client aync data error."));
                if (SyncDataCompleted != null)
                {
                    SyncDataCompleted(new SyncDataHandleArgs(false, false, -51, "sync error:" + e.Message));
                }
            }
        }

        /// <summary>
        /// Builds the request line by line: a client tag with the app version, the device id, the
        /// server sync time with milliseconds, the page number, then the email and the password
        /// encrypted with the sync key, joined by '&amp;'. Only page 1 appends the local changes
        /// SyncDao gives for lastSyncTime.
        /// </summary>
        private string GetToServerData()
        {
            StringBuilder sb = new StringBuilder(200);
            sb.AppendLine("winPc:" + ConfigSys.AppVer);
            sb.AppendLine(deviceId);
            sb.AppendLine(DateTimeSys.ToISOMillisecondString(serverSyncTime));
            sb.AppendLine(syncPageIndex.ToString());
            //UseName:userEmail,1(times)
            sb.Append(userEmail).Append("&");
            sb.AppendLine(new PubSecurity().Encrypt(userPw, PubSecurity.SyncKey));
            //put data
            if (syncPageIndex == 1)
            {
                sb.Append(new SyncDao().GetToServerData(lastSyncTime));
            }
            return sb.ToString();
        }

        #region sync event
        /// <summary>
        /// First stage. A cancel gives -101 and a transport error gives -21, both reported through
        /// SyncGetServerDataCompleted with isInSync cleared. On success that event fires with code
        /// 3 before any parsing starts.
        /// </summary>
        private void webClient_UploadDataCompleted(object sender, UploadDataCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                isInSync = false;
                if (SyncGetServerDataCompleted != null)
                {
                    SyncGetServerDataCompleted(new SyncDataHandleArgs(false, false, -101, "sync Cancelled."));
                }
                return;
            }
            if (e.Error != null)
            {
                isInSync = false;
                if (SyncGetServerDataCompleted != null)
                {
                    SyncGetServerDataCompleted(new SyncDataHandleArgs(false, false, -21, "server error:" + e.Error.Message));
                }
                return;
            }
            if (SyncGetServerDataCompleted != null)
            {
                SyncGetServerDataCompleted(new SyncDataHandleArgs(true, false, 3, ""));
            }
            try
            {
                // The reply bytes are decoded as UTF-8 for the worker. RunWorkerAsync throws if
                // the worker is still busy; that and any decoding failure end the run with -51.
                bw.RunWorkerAsync(Encoding.UTF8.GetString(e.Result));
            }
            catch (Exception ex)
            {
                isInSync = false;
                Log.WriteLog(Log.FormatException(ex, "aync error."));
                if (SyncDataCompleted != null)
                {
                    SyncDataCompleted(new SyncDataHandleArgs(false, false, -51, "sync error:" + ex.Message));
                }
            }
        }

        #region bw_DoWork parse and save data
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Checked before parsing, so a cancel that arrives between the upload and the worker
            // start skips all database work.
            if (bw.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            SyncDataHandleArgs arg;
            ParseDoSyncServerData(e.Argument.ToString(), out arg);
            // After parsing, a cancel counts only when this page was not the last, so a fully
            // applied final page still reports its result.
            if (bw.CancellationPending && !arg.IsEnd)
            {
                e.Cancel = true;
            }
            e.Result = arg;
        }
        /// <summary>
        /// Second stage. Cancel and worker exceptions end the run. For a parsed result, success on
        /// the last page reloads the folder cache and user config and clears isInSync, and success
        /// on another page starts the next request with isInSync still set. SyncDataCompleted fires
        /// with the parsed result for every page that reaches this branch.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                isInSync = false;
                if (SyncDataCompleted != null)
                {
                    SyncDataCompleted(new SyncDataHandleArgs(false, false, -101, "sync Cancelled."));
                }
            }
            else if (e.Error != null)
            {
                isInSync = false;
                Log.WriteLog(Log.FormatException(e.Error, "aync error."));
                if (SyncDataCompleted != null)
                {
                    SyncDataCompleted(new SyncDataHandleArgs(false, false, -51, "sync error."));
                }
            }
            else
            {
                SyncDataHandleArgs arg = (SyncDataHandleArgs)e.Result;
                if (arg.Success)
                {
                    if (syncPageIndex == 1)
                    {
                        //处理标签notHandle
                        TagSys.SetCacheNullNotTagHandled();
                    }
                    if (arg.IsEnd)
                    {
                        ThingSys.SetFolderCacheNull();
                        (new ConfigSys()).LoadUserConfig();
                        isInSync = false;
                    }
                    else
                    {
                        //continue Sync Do
                        BeginNextSyncData();
                    }
                }
                else
                {
                    isInSync = false;
                }
                //finish
                if (SyncDataCompleted != null)
                {
                    SyncDataCompleted(arg);
                }
            }
        }
        /// <summary>
        /// Reply fields: 0 is the sync version or a negative error code, 1 is the end flag (1 on
        /// the last page), 2 is the server sync time, 3 is the email, and from 4 on come the table
        /// lines. If fields 0 or 1 fail to parse, the result is -22.
        /// </summary>
        private void ParseDoSyncServerData(string serverData, out SyncDataHandleArgs arg)
        {
            string[] cS;
            int syncVer, isEnd;
            try
            {
                // The separator is the four-character text backslash, r, backslash, n, not a real
                // line break. Empty pieces are dropped, so the indexes count only non-empty
                // fields.
                cS = serverData.Split(new string[] { "\\r\\n" }, StringSplitOptions.RemoveEmptyEntries);
                syncVer = int.Parse(cS[0]);
                isEnd = int.Parse(cS[1]);
            }
            catch (Exception e)
            {
                Log.WriteLog("sync server data error:" + e.Message);
                arg = new SyncDataHandleArgs(false, false, -22, "sync server data error.");
                return;
            }

            //error handle
            if (syncVer < 0)
            {
                // A negative version becomes the return code; codes not listed here keep an empty
                // message.
                string errMsg = "";
                switch (syncVer)
                {
                    case -5: errMsg = "User verification error."; break;
                    case -11: errMsg = "Request.InputStream error."; break;
                    case -12: errMsg = "Client data error."; break;
                    case -21: errMsg = "server do sync clientData error."; break;
                    default: break;
                }
                Log.WriteLog("sync error:" + errMsg);
                arg = new SyncDataHandleArgs(false, false, syncVer, errMsg);
                return;
            }
            //success
            string userCsvStr = cS[2];
            // Both emails are lower-cased before comparing; a mismatch returns -23 before anything
            // is written.
            string uMail = cS[3];
            if (uMail.ToLower() != userEmail.ToLower())
            {
                //该用户已切换,放弃本次同步
                arg = new SyncDataHandleArgs(false, false, -23, "user changed.sync canceled.");
                return;
            }

            //没有同步service返回的数据
            if (cS.Length < 5)
            {
                (new SyncDao()).ClearDoInfo(newSyncTime);
                // This path is reached with no table lines (four fields or fewer): the run
                // finishes at once. If field 2 does not parse, TryParse sets serverSyncTime to
                // DateTime.MinValue, and that value is then stored in config.
                lastSyncTime = newSyncTime;
                DateTime.TryParse(userCsvStr, out serverSyncTime);
                //ini
                ConfigSys.LastSyncTime = DateTimeSys.ToISOString(newSyncTime);
                ConfigSys.ServerSyncTime = DateTimeSys.ToISOMillisecondString(serverSyncTime);
                //set isEnd false ClientTag cache
                (new ConfigSys()).LoadUserConfig();
                //set Emial cache null
                EmailSys.GetInstance().SetNull();
                //not need load Thing list cache, do at ListThing refreash.
                //end
                arg = new SyncDataHandleArgs(true, true, 0, "sync success.");
                return;
            }

            // Version 5 means a full sync, applied by DoServerFullSyncData; any other non-negative
            // version is applied as an incremental change. A successful page reports code 5 or 1
            // to match.
            bool isFullSync = syncVer == 5;
            if (DoSyncServerData(cS.Skip(4), isFullSync))
            {
                // Sync times and config move on only at the last page, so a multi-page run that
                // stops early keeps the old lastSyncTime and sends from it again next time.
                if (isEnd == 1)
                {
                    (new SyncDao()).ClearDoInfo(newSyncTime);
                    lastSyncTime = newSyncTime;
                    DateTime.TryParse(userCsvStr, out serverSyncTime);
                    //ini
                    ConfigSys.LastSyncTime = DateTimeSys.ToISOString(newSyncTime);
                    ConfigSys.ServerSyncTime = DateTimeSys.ToISOMillisecondString(serverSyncTime);
                    //set isEnd false ClientTag cache
                    (new ConfigSys()).LoadUserConfig();
                    //set Emial cache null
                    EmailSys.GetInstance().SetNull();
                    //not need load Thing list cache, do at ListThing refreash.
                }
                arg = new SyncDataHandleArgs(true, (isEnd == 1), isFullSync ? 5 : 1, "sync success.");
                return;
            }
            else
            {
                // Failing to write the server tables locally returns -14.
                arg = new SyncDataHandleArgs(false, false, -14, "client do sync server data error.");
            }
        }
        private bool DoSyncServerData(IEnumerable<string> serverData, bool isFullSync)
        {
            DataSet ds = new DataSet();
            List<string> thingList = new List<string>();
            string tableName = "";
            int i = 0;
            foreach (var s in serverData)
            {
                if (s.StartsWith("@tt."))
                {
                    if (i > 0)
                    {
                        ds.Tables.Add(SyncDataToDataTable(thingList, tableName));
                    }
                    // 3 + 1 is the length of the @tt. prefix, so the rest of the line is the table
                    // name.
                    tableName = s.Substring(3 + 1);
                    thingList.Clear();
                    i = 0;
                    continue;
                }
                else
                {
                    thingList.Add(s);
                }
                i++;
            }
            ds.Tables.Add(SyncDataToDataTable(thingList, tableName));
            SyncDao syncDao = new SyncDao();
            if (isFullSync)
            {
                return syncDao.DoServerFullSyncData(ds, newSyncTime, syncPageIndex == 1);
            }
            else
            {
                return syncDao.DoServerSyncData(ds);
            }
        }

        /// <summary>
        /// The first line gives the column names, split on commas. Each later line becomes one row,
        /// with every cell passed through SyncDao.ReFsSync. Only as many cells as there are header
        /// columns are read.
        /// </summary>
        private DataTable SyncDataToDataTable(IEnumerable<string> csvStr, string tableName)
        {
            DataTable table = new DataTable();
            table.TableName = tableName;
            string[] oneLine = null;
            int columnsCount = 0;
            int i = 0;
            foreach (var line in csvStr)
            {
                if (i == 0)//表头
                {
                    oneLine = line.Split(new char[] { ',' });
                    columnsCount = oneLine.Length;
                    for (int j = 0; j < columnsCount; j++)
                    {
                        DataColumn column = new DataColumn(oneLine[j]);
                        table.Columns.Add(column);
                    }
                }
                else
                {
                    oneLine = line.Split(new char[] { ',' });
                    DataRow dataRow = table.NewRow();//行
                    for (int j = 0; j < columnsCount; j++)
                    {
                        string s = oneLine[j];
                        s = SyncDao.ReFsSync(s);
                        dataRow[j] = s;//对每一列赋值
                    }
                    table.Rows.Add(dataRow);//行集合
                }
                i++;
            }
            return table;
        }
        #endregion bw_DoWork

        #endregion sync event
    }

    /// <summary>
    /// Result of one sync step: ReturnCode is 0 or positive on success and negative on failure, and
    /// IsEnd marks the last page.
    /// </summary>
    public sealed class SyncDataHandleArgs : EventArgs
    {
        public int ReturnCode;
        public bool Success;
        public string Message;
        public bool IsEnd;
        public SyncDataHandleArgs(bool success, bool isEnd, int returnCode, string msg)
        {
            this.Success = success;
            this.IsEnd = isEnd;
            this.Message = msg;
            this.ReturnCode = returnCode;
        }
    }
}
