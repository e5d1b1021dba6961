/*
 * Maps Annex objects to rows of the tbAnnexFile table, with DAHelper running the SQL. Writes fill
 * a NameValueCollection with column names and ready-quoted SQL literals, escaping text with Fs and
 * wrapping it with Q, then pass it to DAHelper's insert or update builders. Reads either take a
 * single DataRowView, which is null when nothing matches, or loop over a data reader; both paths
 * turn a row into an Annex through the matching BuildAnnex overload. SyncFlag holds 1 for an
 * uploaded file and 0 otherwise.
 */
using Selvetix.dorviRo.WinPc.Entity;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Selvetix.dorviRo.WinPc.DBAccess
{
    public sealed class AnnexDao
    {
        public const string TB_ANNEX = "tbAnnexFile";
        public const string FILE_ID = "FileId";
        const string THING_ID = "ThingId";
        const string THING_RID = "ThingRId";
        const string SYNC_FLAG = "SyncFlag";
        public const string FILE_NAME = "FileName";
        const string FILE_LAST_MODIFY = "FileLastModify";
        public const string CREATE_TIME = "CreateTime";

        /// <summary>
        /// only tag table record ,annex file is COPY to
        /// public folder
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool AddAnnex(Annex t)
        {
            var scoll = new NameValueCollection();
            // SetParameter fills all seven columns, both timestamps included, and the insert lists
            // them in the order they were added.
            SetParameter(t, ref scoll);
            // True only when exactly one row was inserted.
            return DAHelper.ExecNonQuery(DAHelper.GetInsertSql(TB_ANNEX, scoll)) == 1;
        }

        public bool Update(string fileId, DateTime modify, bool isUpload)
        {
            var scoll = new NameValueCollection();
            // The caller passes UTC, which is stored as a UTC ISO string, the same form that
            // SetParameter writes.
            scoll.Add(FILE_LAST_MODIFY, DateTimeSys.ToISOString(modify).Q());
            scoll.Add(SYNC_FLAG, isUpload ? "1" : "0");
            // True only when exactly one row has that FileId; an unknown id updates nothing and
            // gives false.
            return DAHelper.ExecNonQuery(DAHelper.GetUpdateSql(TB_ANNEX, scoll, "where FileId='" + fileId.Fs() + "'")) == 1;
        }

        /// <summary>
        /// 更新文件同步状态
        /// </summary>
        public bool UpdateSyncFlag(string fileId, bool isUpload)
        {
            var scoll = new NameValueCollection();
            scoll.Add(SYNC_FLAG, isUpload ? "1" : "0");
            return DAHelper.ExecNonQuery(DAHelper.GetUpdateSql(TB_ANNEX, scoll, "where FileId='" + fileId.Fs() + "'")) == 1;
        }


        public void Del(string fileId)
        {
            // A null id returns without touching the database. An empty or blank id still runs the
            // delete, because Fs returns it unchanged.
            if (fileId==null)return;
            DAHelper.ExecNonQuery("delete from tbAnnexFile where FileId='" + fileId.Fs() + "'");
        }
        public IList<Annex> GetNoUploadFiles()
        {
            var sql = "select * from tbAnnexFile where SyncFlag=0;";
            var r = DAHelper.GetDataReader(sql);
            var l = new List<Annex>();
            while(r.Read())
            {
                l.Add(BuildAnnex(r));
            }
            // The reader was opened with CommandBehavior.CloseConnection, so closing it also
            // closes its database connection.
            r.Close();
            return l;
        }
        /// <summary>
        /// Static, so it needs no instance; it uses the static reader overload of BuildAnnex. Both
        /// ThingId and ThingRId must match.
        /// </summary>
        public static IList<Annex> GetByThing(string thingId, string rid)
        {
            var sql = "SELECT * FROM tbAnnexFile where ThingId='" + thingId.Fs() + "' and ThingRId='" + rid.Fs() + "';";
            var r = DAHelper.GetDataReader(sql);
            var l = new List<Annex>();
            while (r.Read())
            {
                l.Add(BuildAnnex(r));
            }
            r.Close();
            return l;
        }

        public Annex Get(string fileId)
        {
            var sql = "SELECT * FROM tbAnnexFile where FileId='" + fileId.Fs() + "';";
            // GetRowBySql gives the first matching row or null, so this returns null when no row
            // has the id.
            return BuildAnnex(DAHelper.GetRowBySql(sql));
        }

        public Annex GetByName(string fileName)
        {
            var sql = "SELECT * FROM tbAnnexFile where FileName='" + fileName.Fs() + "';";
            // If several rows share the name, only the first row the query returns is used.
            return BuildAnnex(DAHelper.GetRowBySql(sql));
        }

        public Annex GetByThingIdName(string thingId,string rid, string fileName)
        {
            var sql = "SELECT * FROM tbAnnexFile where FileName='" + fileName.Fs() + "' and ThingId='"+thingId.Fs()+ "' and ThingRId='" + rid.Fs() + "';";
            return BuildAnnex(DAHelper.GetRowBySql(sql));
        }

        public IList<string> GetAllName()
        {
            IList<string> names = new List<string>();
            var sqlstr = "SELECT FileName FROM tbAnnexFile;";
            var r = DAHelper.GetDataReader(sqlstr);
            while (r.Read())
            {
                names.Add(r.GetString(0));
            }
            r.Close();
            return names;
        }

        /// <summary>
        /// Used by the single-row lookups. A null row, which GetRowBySql returns when nothing
        /// matched, gives null.
        /// </summary>
        Annex BuildAnnex(DataRowView r)
        {
            if (r == null)
            {
                return null;
            }
            var att = new Annex();
            att.FileId = r[FILE_ID].ToString();
            att.FileName = r[FILE_NAME].ToString();
            att.ThingId = r[THING_ID].ToString();
            att.ThingRId = r[THING_RID].ToString();
            att.IsUpload = r[SYNC_FLAG].ToString() == "1";
            // These casts need the provider to return both columns as DateTime; any other type
            // throws InvalidCastException.
            att.FileLastModify = (DateTime)r[FILE_LAST_MODIFY];
            att.CreateTime = (DateTime)r[CREATE_TIME];
            return att;
        }

        /// <summary>
        /// Reads the reader's current row, so the caller must first have called Read and got true.
        /// </summary>
        private static Annex BuildAnnex(DbDataReader r)
        {
            if (r == null)
            {
                return null;
            }
            var att = new Annex();
            att.FileId = r[FILE_ID].ToString();
            att.FileName = r[FILE_NAME].ToString();
            att.ThingId = r[THING_ID].ToString();
            att.ThingRId = r[THING_RID].ToString();
            att.IsUpload = r[SYNC_FLAG].ToString() == "1";
            att.FileLastModify = (DateTime)r[FILE_LAST_MODIFY];
            att.CreateTime = (DateTime)r[CREATE_TIME];
            return att;
        }

        /// <summary>
        /// Fill the column values of the annex into the collection.
        /// </summary>
        /// <param name="annex">Annex to use for the values.</param>
        /// <param name="v">The collection to fill</param>
        void SetParameter(Annex annex,ref NameValueCollection v)
        {
            // Each value is already a SQL literal: Fs escapes the text and Q wraps it, so a null
            // FileId becomes the empty literal ''.
            v.Add(FILE_ID, annex.FileId.Fs().Q());
            v.Add(FILE_NAME, annex.FileName.Fs().Q());
            v.Add(THING_ID, annex.ThingId.Fs().Q());
            v.Add(THING_RID, annex.ThingRId.Fs().Q());
            v.Add(SYNC_FLAG, annex.IsUpload ? "1" : "0");
            // The annex's own FileLastModify and CreateTime are ignored; both columns get the same
            // current UTC time in ISO form.
            var utcNow= DateTimeSys.UtcNowIso.Q();
            v.Add(FILE_LAST_MODIFY, utcNow);
            v.Add(CREATE_TIME, utcNow);
        }

    }



}
