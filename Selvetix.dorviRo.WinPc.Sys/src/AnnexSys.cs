/*
 * Wraps AnnexDao for file attachments linked to things, keeping times in UTC in storage and in
 * software time for callers. Single-item and per-thing reads pass through SetTimeToSys, which
 * shifts CreateTime and FileLastModify in place. GetNoUploadFilesUtcTime is the exception and
 * returns the stored UTC values. UpdateSync(string) converts FileLastModify back to UTC because
 * its record came through such a read.
 */
using System;
using Selvetix.dorviRo.WinPc.DBAccess;
using Selvetix.dorviRo.WinPc.Entity;
using System.Collections.Generic;

namespace Selvetix.dorviRo.WinPc.Sys
{
    public sealed class AnnexSys
    {
        /// <summary>
        /// 添加关联文件数据库操作，状态为已同步
        /// </summary>
        /// <param name="annex"></param>
        /// <returns></returns>
        public bool AddAnnex(Annex t)
        {
            // A null annex is rejected. Otherwise a fresh FileId and the current UTC time
            // overwrite whatever the caller set.
            if (t == null)
            {
                return false;
            }
            t.FileId = ConfigSys.GetGuid();
            t.CreateTime = DateTimeSys.ToUtcTime(DateTime.Now);
            return new AnnexDao().AddAnnex(t);
        }

        /// <summary>
        /// 插入或更新关联文件数据库操作，状态为已同步
        /// </summary>
        /// <param name="annex"></param>
        /// <returns></returns>
        public bool UpdateSync(Annex a, bool isUpload)
        {
            // Get serves only as an existence check by FileId. With no match the annex is inserted
            // as given; with a match only its modify time and upload flag are updated.
            // FileLastModify is passed on without conversion.
            if (Get(a.FileId) == null)
            {
                return new AnnexDao().AddAnnex(a);
            }
            else
            {
                return new AnnexDao().Update(a.FileId, a.FileLastModify, isUpload);
            }
        }

        /// <summary>
        /// 插入或更新关联文件数据库操作，状态为已同步
        /// </summary>
        /// <param name="annex"></param>
        /// <returns></returns>
        public bool UpdateSync(string fileName, bool isUpload)
        {
            Annex a = GetByName(fileName);
            if (a == null)
            {
                return false;
            }
            // GetByName has already turned FileLastModify into software time, so it is converted
            // back to UTC before the update. Returns false when no annex has that name.
            return new AnnexDao().Update(a.FileId, DateTimeSys.ToUtcTime(a.FileLastModify), isUpload);
        }

        public bool Update(string fileId, DateTime modify, bool isUpload)
        {
            return new AnnexDao().Update(fileId, modify, isUpload);
        }

        public bool UpdateSyncFlag(string fileId, bool isUpload)
        {
            return new AnnexDao().UpdateSyncFlag(fileId, isUpload);
        }

        public void Del(string fileId)
        {
            new AnnexDao().Del(fileId);
        }

        /// <summary>
        /// 获得未同步的文件，时间为utc时间
        /// </summary>
        /// <returns></returns>
        public IList<Annex> GetNoUploadFilesUtcTime()
        {
            // No SetTimeToSys here, unlike the other reads.
            return new AnnexDao().GetNoUploadFiles();
        }

        public Annex Get(string fileId)
        {
            Annex t = new AnnexDao().Get(fileId);
            if (t != null)
            {
                SetTimeToSys(t);
            }
            return t;
        }

        public Annex GetByName(string fileName)
        {
            Annex t = new AnnexDao().GetByName(fileName);
            if (t != null)
            {
                SetTimeToSys(t);
            }
            return t;
        }

        public Annex GetByThingIdName(string thingId, string rid, string fileName)
        {
            Annex t = new AnnexDao().GetByThingIdName(thingId, rid, fileName);
            if (t != null)
            {
                SetTimeToSys(t);
            }
            return t;
        }

        public static IList<Annex> GetByThing(string thingId, string rid)
        {
            // Static, unlike the other reads. Each annex in the list is converted in place.
            IList<Annex> ls = AnnexDao.GetByThing(thingId, rid);
            foreach (Annex t in ls)
            {
                SetTimeToSys(t);
            }
            return ls;
        }

        public IList<string> GetAllName()
        {
            return new AnnexDao().GetAllName();
        }

        /// <summary>
        /// Converts both stored UTC times of one annex to software time in place; a null annex is
        /// ignored.
        /// </summary>
        static void SetTimeToSys(Annex t)
        {
            if (t == null)
            {
                return;
            }
            t.CreateTime = DateTimeSys.UtcToSoftwareTime(t.CreateTime);
            t.FileLastModify = DateTimeSys.UtcToSoftwareTime(t.FileLastModify);
        }
    }
}
