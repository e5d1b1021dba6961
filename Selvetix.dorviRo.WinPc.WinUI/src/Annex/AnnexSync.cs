/*
 * Keeps attachment files in the local annex directory in step with the server, using a
 * BackgroundWorker owned by a single shared AnnexSync instance. A sync run first asks the server
 * for attachments changed since the last recorded download time and downloads those that are
 * missing locally or newer. It then uploads local attachments not yet flagged as uploaded. The
 * outcome is reported through the static SyncAnnexCompleted event. Each GetInstance call rebuilds
 * the encrypted credential sent as "u" with every request; separate public methods re-download one
 * Thing's attachments or a single file and raise ReDownLoadAnnexCompleted on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;
using Selvetix.dorviRo.WinPc.Sys;

using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Annex
{
    using Annex = Selvetix.dorviRo.WinPc.Entity.Annex;

    public class AnnexSync
    {
        public static event SyncDataHandler SyncAnnexCompleted;

        private static AnnexSync syncFileSys;
        private static readonly object syncObject = new object();
        /// <summary>
        /// Static and shared by every caller; it is saved as the last download time only when the
        /// download phase succeeds.
        /// </summary>
        private static DateTime mNewSyncTime;//此次同步时间
        /// <summary>
        /// Encrypted "email&amp;password" string. It keeps its previous value (null on first use)
        /// if encryption throws in GetInstance.
        /// </summary>
        private static string email_pw;

        /// <summary>
        /// One worker per instance; its IsBusy state is what stops two syncs from overlapping.
        /// </summary>
        private BackgroundWorker bw;
        public static event TtThingHandler ReDownLoadAnnexCompleted;
        private AnnexSync()
        {
            bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = false;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }

        /// <summary>
        /// The instance is created once under double-checked locking, but the credential is
        /// re-encrypted outside the lock on every call, so a changed login is picked up by the next
        /// GetInstance.
        /// </summary>
        public static AnnexSync GetInstance()
        {
            if (syncFileSys == null)
            {
                lock (syncObject)
                {
                    if (syncFileSys == null)
                    {
                        syncFileSys = new AnnexSync();
                    }
                }
            }

            try
            {
                PubSecurity ps = new PubSecurity();
                //这里用邮箱当作验证用户名.
                email_pw = ps.Encrypt(UserVerify.UserEmail + "&" + UserVerify.Pw,
                     PubSecurity.ServerUserVerifyRijKey);
            }
            catch (Exception)
            {
 
            }

            return syncFileSys;
        }


        /// <summary>
        /// 开始同步，如果已经在同步中，则返回false
        /// </summary>
        public bool BeginSyncAnnex()
        {
            if (bw.IsBusy)
            {
                return false;
            }
            bw.RunWorkerAsync();
            return true;
        }
        public void CancelSync()
        {
            // CancelAsync only sets CancellationPending; SyncAnnex checks it between the download
            // and upload phases, so a download already running still finishes.
            bw.CancelAsync();
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            SyncDataHandleArgs args;
            SyncAnnex(out args);
            // A cancel requested after SyncAnnex returns still marks the run cancelled, so the
            // args from SyncAnnex are dropped.
            if (bw.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            e.Result = args;
        }

        /// <summary>
        /// Maps the worker outcome to one event: Cancelled, SyncError (after logging the
        /// exception), or the args produced in bw_DoWork.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                if (SyncAnnexCompleted != null)
                {
                    SyncAnnexCompleted(new SyncDataHandleArgs(false, false, (int)SyncDataResult.Cancelled, "sync Cancelled."));
                }
            }
            else if (e.Error != null)
            {
                Log.WriteLog(Log.FormatException(e.Error,"aync error."));

                if (SyncAnnexCompleted != null)
                {
                    SyncAnnexCompleted(new SyncDataHandleArgs(false, false, (int)SyncDataResult.SyncError, "sync error."));
                }
            }
            else
            {
                if (SyncAnnexCompleted != null)
                {
                    SyncAnnexCompleted((SyncDataHandleArgs)e.Result);
                }
            }
        }



       
        #region 下载附件


        private void SyncAnnex(out SyncDataHandleArgs arg)
        {
            #region 开始下载，将服务器最新的附件列表传回

            // Taken before the server request, so the next run's beginTime covers anything the
            // server changes while this download is in progress.
            mNewSyncTime = System.DateTime.UtcNow;
            // DownloadFiles is true only if every listed file was downloaded or skipped; otherwise
            // the old time stays and the same window is requested again next run.
            if (DownloadFiles())
            {
                //如果成功了，则记录同步时间
                ConfigCenter.AnnexLastDownloadTime = mNewSyncTime;
            }
            #endregion

            #region 上传附件

            if (bw.CancellationPending)
            {
                arg = null;
                return;
            }

            UploadFiles();

            #endregion

            
            // Reported as Success whatever DownloadFiles returned and whatever uploads did;
            // per-file problems appear only in the log.
            arg = new SyncDataHandleArgs(true, true, (int)SyncDataResult.Success, "sync annex ok.");
        }


        /// <summary>
        /// 与服务器交换附件列表
        /// </summary>
        /// <returns></returns>
        private bool DownloadFiles()
        {
            Dictionary<string, object> paramDic = new Dictionary<string, object>();
            paramDic.Add("u", email_pw);
            paramDic.Add("v", "client:" + ConfigSys.AppVer);

            // beginTime is the last successful download time, so the server returns only
            // attachments changed since then.
            string s = DateTimeSys.ToISOString(ConfigCenter.AnnexLastDownloadTime);

            paramDic.Add("beginTime", s);
           


            string files;
            try
            {
                files = HttpMy.Get(ConfigCenter.AnnexDownloadFilesUrl, paramDic);
            }
            catch (Exception ex)
            {
                Log.WriteLog("download annex files error: " + ex.Message);
                return false;
            }

            // "0" means nothing changed, which counts as success so the sync time advances.
            if (files == "0")
            {
                return true;
            }

            // Any other reply shorter than 10 characters is treated as a failure rather than
            // parsed.
            if (files.Length < 10)
            {
                return false;
            }

            IList<Annex> downloadFiles = new List<Annex>();
            if (ParseAnnex(files, downloadFiles) == true)
            {
                return DownloadFiles(downloadFiles, true);
            }

            return false;
        }

       

        /// <summary>
        /// 解析附件基本信息
        /// </summary>
        /// <param name="s">\r\n分割记录 (fileId,thingId,thingRId,fileName,fileLastModify,createtime),</param>
        /// <returns></returns>
        private bool ParseAnnex(string s, IList<Annex> ls)
        {
            // The separator is the four-character literal backslash, r, backslash, n, not a real
            // CR LF pair.
            string[] ss = s.Split(new string[] {"\\r\\n"}, StringSplitOptions.RemoveEmptyEntries);

            foreach (string line in ss)
            {
                string[] ps = line.Split(',');

                try
                {
                    Annex f = new Annex();
                    f.FileId = ps[0];
                    f.ThingId = ps[1];
                    f.ThingRId = ps[2];
                    f.FileName = ps[3];
                    // A line with fewer than six fields or an unparsable date throws here; the
                    // catch then makes the whole list fail, even entries already added.
                    f.FileLastModify = DateTime.Parse(ps[4]);
                    f.CreateTime = DateTime.Parse(ps[5]);
                    // Marked uploaded because these records come from the server's own list.
                    f.IsUpload = true;                  

                    ls.Add(f);
                }
                catch (Exception ex)
                {
                    //添加解析错误后，不继续执行后面的内容
                    Log.WriteLog(Log.FormatException(ex, "sync annex error"));
                    return false;
                }
            }

            return true;
        }

        public bool ReDownloadAnnex(Thing t)
        {
            // Every local record of the Thing is downloaded again (checkFileTime is false). An
            // empty list returns true without raising the event.
            IList<Annex> ls = AnnexSys.GetByThing(t.ThingId, t.RecurId);
            if (ls.Count < 1)
            {
                return true;
            }
            foreach (Annex a in ls)
            {
                // Converts each record's time to UTC in place, matching the server-list records,
                // before DownloadFiles writes them back through UpdateSync.
                a.FileLastModify = DateTimeSys.ToUtcTime(a.FileLastModify);
            }
            bool ok = DownloadFiles(ls, false);
            if (ok && ReDownLoadAnnexCompleted != null)
            {
                ReDownLoadAnnexCompleted(new ThingHandleArgs(t, emThingHandleType.ReDownloadAnnex));
            }
            return ok;
        }

        /// <summary>
        /// 重新下载指定图片,不更新图片列表
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public bool ReDownloadFile(string src)
        {
            // Only the file name part is sent and used; the local path is rebuilt under the annex
            // directory.
            string fileName = AnnexUtil.GetFileNameForPath(src);
            Dictionary<string, object> paramDic = new Dictionary<string, object>();
            paramDic.Add("u", email_pw);
            paramDic.Add("v", "client:" + ConfigSys.AppVer);
            string url = ConfigCenter.AnnexDownloadFileUrl;
            string annexPath = AnnexUtil.GetAnnexDirPath();
            AnnexSys annex = new AnnexSys();
            bool ok = false;
            HttpMy http = new HttpMy();
            paramDic.Add("fname", fileName);
            try
            {
                string localPath = annexPath + fileName;
                // Rejects names that resolve outside the annex directory, e.g. "..\x.png".
                if (IsInAnnexDir(annexPath, localPath))
                {
                    if (!Directory.Exists(annexPath))
                    {
                        Directory.CreateDirectory(annexPath);
                    }
                    string s = http.DownloadFile(url, localPath, paramDic);
                    // Success here is only the "1" reply; unlike the batch download, the file's
                    // existence is not checked.
                    if (s == "1")
                    {
                        annex.UpdateSync(fileName, true);
                        ok = true;
                    }
                }
                else
                {
                    Log.WriteLog("download annex files error: invalid file name " + fileName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("download annex files error: " + ex.Message);

            }
            if (ok && ReDownLoadAnnexCompleted != null)
            {
                // If no record matches the name, the event is still raised, with a null Thing.
                Thing t = null;
                Annex f = new AnnexSys().GetByName(fileName);
                if (f != null)
                {
                    t = ThingSys.GetBase(f.ThingId, f.ThingRId);
                }
                ReDownLoadAnnexCompleted(new ThingHandleArgs(t, emThingHandleType.ReDownloadAnnex));
            }
            return ok;
        }

        /// <summary>
        /// 下载附件
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        private bool DownloadFiles(IList<Annex> files, bool checkFileTime)
        {
            // Nothing to download counts as success.
            if (files == null || files.Count < 1)
            {
                return true;
            }

            Dictionary<string, object> paramDic = new Dictionary<string, object>();
            paramDic.Add("u", email_pw);
            paramDic.Add("v", "client:" + ConfigSys.AppVer);

            string url = ConfigCenter.AnnexDownloadFileUrl;

            string annexPath = AnnexUtil.GetAnnexDirPath();
            if (annexPath == null)
            {
                return false;
            }
            // 新装的电脑上附件目录还不存在
            if (!Directory.Exists(annexPath))
            {
                Directory.CreateDirectory(annexPath);
            }

            AnnexSys annex = new AnnexSys();


            // Counts both skipped and downloaded files. Example: 5 files, 2 skipped, 2 downloaded
            // and 1 answered "0" gives 4, so the method returns false.
            int count = 0;
            HttpMy http = new HttpMy();
            foreach (Annex file in files)
            {
                if (checkFileTime && !IsNeedDownLoad(file))
                {
                    //不需要下载
                    ++count;
                    continue;
                }

                // One dictionary is reused for all files, so "fname" is overwritten each pass.
                if (paramDic.ContainsKey("fname"))
                {
                    paramDic["fname"] = file.FileName;
                }
                else
                {
                    paramDic.Add("fname", file.FileName);
                }

                try
                {
                    string localPath = annexPath + file.FileName;
                    if (!IsInAnnexDir(annexPath, localPath))
                    {
                        Log.WriteLog("download annex files error: invalid file name " + file.FileName);
                        continue;
                    }
                    string s = http.DownloadFile(url, localPath, paramDic);
                    // "0" leaves the file uncounted, so the batch reports failure.
                    if (s == "0")
                    {
                        continue;
                    }
                    else if (s == "1" && File.Exists(localPath))
                    {//避免因为没下载到内容返回异常的时候也当做成功
                        file.IsUpload = true;
                        annex.UpdateSync(file, true);
                        ++count;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("download annex files error: " + ex.Message);

                }
            }

            return (count == files.Count);
        }

        /// <summary>
        /// Checks that filePath resolves inside dirPath. An empty dirPath means the current
        /// directory.
        /// </summary>
        private static bool IsInAnnexDir(string dirPath, string filePath)
        {
            string dir = Path.GetFullPath(string.IsNullOrEmpty(dirPath) ? "." : dirPath);
            // Appending a separator stops "C:\annex" from matching "C:\annexOld\f".
            if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()) && !dir.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                dir += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(filePath);
            // The length test rejects a path equal to the directory itself; the comparison ignores
            // case.
            return full.Length > dir.Length && full.StartsWith(dir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Null returns false and a file with no local record returns true. Otherwise a download
        /// happens only if the local UTC time is strictly earlier, so equal times are skipped.
        /// </summary>
        private bool IsNeedDownLoad(Annex annex)
        {
            if (annex == null)
                return false;

            Annex local = new AnnexSys().Get(annex.FileId);
            if (local == null)
            {
                //本地没有，肯定要下载
                return true;
            }

            DateTime localTime = DateTimeSys.ToUtcTime(local.FileLastModify);
            // The server list already holds UTC times.
            DateTime netTime = annex.FileLastModify;

            //如果本地时间小，则下载
            return localTime.CompareTo(netTime) < 0;
        }

        #endregion


        #region 上传附件

        /// <summary>
        /// Records whose file is missing on disk are skipped and stay unflagged, so later runs try
        /// them again. A record whose reply is not "1" also stays pending.
        /// </summary>
        public void UploadFiles()
        {
            IList<Annex> uploadFiles = new AnnexSys().GetNoUploadFilesUtcTime();
            if (uploadFiles == null || uploadFiles.Count < 1)
            {
                return;
            }

            string url = ConfigCenter.AnnexUploadFileUrl;

            HttpMy http = new HttpMy();
            foreach (Annex file in uploadFiles)
            {
                string localName = GetAnnexPath(file.FileName);
                if (!File.Exists(localName))
                {
                    continue;
                }

                // A fresh dictionary per file, unlike the shared one used for downloads.
                Dictionary<string, object> paramDic = new Dictionary<string, object>();

                paramDic.Add("u", email_pw);
                paramDic.Add("v", "client:" + ConfigSys.AppVer);

                paramDic.Add("fileId", file.FileId);
                paramDic.Add("tid", file.ThingId);
                paramDic.Add("rid", file.ThingRId);
                // CreateTime goes through ToUtcTime, while FileLastModify is sent as returned by
                // GetNoUploadFilesUtcTime.
                paramDic.Add("ctime", DateTimeSys.ToISOString(DateTimeSys.ToUtcTime(file.CreateTime)));
                paramDic.Add("fileLastModify", DateTimeSys.ToISOString(file.FileLastModify));
                // Size is read from disk when the request is built.
                paramDic.Add("size", new FileInfo(localName).Length.ToString());

                
                try
                {
                    string s = http.UploadFile(url, localName, paramDic);
                    if (s == "1")
                    {
                        new AnnexSys().UpdateSyncFlag(file.FileId, true);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("upload annex files error: " + ex.Message);
                }
            }
        }
        private String GetAnnexPath(string fileName)
        {
            // Plain concatenation with no separator added, the same way the download methods build
            // local paths.
            return AnnexUtil.GetAnnexDirPath() + fileName;
        }

        #endregion

    }
}
