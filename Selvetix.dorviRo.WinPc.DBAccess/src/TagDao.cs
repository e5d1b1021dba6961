/*
 * Builds SQL text for tags in tbTag and their links to things in tbTagThing, and runs it through
 * DAHelper. Most writes are sent as one statement list to DAHelper.ExecTranBySql, and a return
 * value of 1 is taken as success. Renaming, merging and deleting a tag also rewrite the
 * comma-delimited Tags string on the linked tbThing rows, so that string keeps matching the link
 * table. Text values are either wrapped by DAHelper.Q or have their single quotes doubled by Esc,
 * and Name, Remark and Expression also pass through DAHelper.Fs. Reads go through
 * DAHelper.GetDataReader and turn each row into a Tag with BuildTag.
 */
using System;
using System.Globalization;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

using System.Data.SQLite;
using Selvetix.dorviRo.WinPc.Entity;
using System.Data.Common;

namespace Selvetix.dorviRo.WinPc.DBAccess
{
	public sealed class TagDao
	{
		#region 默认值
		/// <summary>
		/// Table and column names used both when building SQL and when reading rows by name;
		/// TT_TAG_ID names the same column text as TAG_ID.
		/// </summary>
		public const string TB_TAG="tbTag";
		public const string TAG_ID="TagId";
		public const string NAME="Name";
		public const string PARENT_ID="ParentId";
		public const string REMARK="Remark";
        public const string EXPRESSION="Expression";
		public const string SORT_NUMBER="SortNumber";
        public const string IS_OFTEN = "IsOften";
        public const string LAST_MODIFY = "LastModify";
        public const string CREATE_TIME = "CreateTime";
		
		public const string TB_TAG_THING="tbTagThing";		
		public const string TT_THING_ID="ThingId";
        public const string TT_TAG_ID = "TagId";
		#endregion

        /// <summary>
        /// 添加关联新的标记
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool Add(Tag t,string thingId)
        {
            // The message from the transaction is discarded, so callers only learn success or
            // failure.
            string m;
            return DAHelper.ExecTranBySql(GetAddTagAndTag_ThingSql(t, thingId), out m) == 1;
        }

        /// <summary>
        /// 删除并添加标签
        /// </summary>
        /// <param name="tagLs"></param>
        /// <param name="thingId"></param>
        /// <returns></returns>
        internal IList<string> GetEditThingTagLsSql(IList<Tag> tagLs, string thingId)
        {
            List<string> ls = new List<string>();
            // The delete comes first so the inserts that follow replace the thing's whole tag set;
            // with a null tagLs the list holds only this delete, which clears every link of the
            // thing. The statements are only returned here, and the caller runs them.
            ls.Add("delete from tbTagThing where ThingId='" + Esc(thingId) + "';");
            if (tagLs == null) return ls;

            foreach (Tag t in tagLs)
            {
                ls.Add(GetAddThing_TagSql(t, thingId));
            }
            return ls;
        }
        /// <summary>
        /// Returns the tbTag insert, followed by the tbTagThing insert only when thingId is
        /// non-empty, so Add can link a new tag to a thing in the same transaction.
        /// </summary>
        private IList<string> GetAddTagAndTag_ThingSql(Tag tag,string thingId)
        {
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add(TagDao.TAG_ID, DAHelper.Q(tag.TagId));
            SetParameter(tag, ref nvc);

            List<string> ls = new List<string>();
            ls.Add(DAHelper.GetInsertSql(TagDao.TB_TAG, nvc));
            if (!string.IsNullOrEmpty(thingId))
            {
                // The collection is cleared and reused, because otherwise the tag's own columns
                // would be carried into the link-table insert.
                nvc.Clear();
                nvc.Add(TagDao.TAG_ID, DAHelper.Q(tag.TagId));
                nvc.Add(TagDao.TT_THING_ID, DAHelper.Q(thingId));
                nvc.Add(TagDao.CREATE_TIME, DAHelper.Q(DateTimeSys.UtcNowIso));
                nvc.Add(TagDao.LAST_MODIFY, DAHelper.Q(DateTimeSys.UtcNowIso));
                ls.Add(DAHelper.GetInsertSql(TagDao.TB_TAG_THING, nvc));

            }
            return ls;
        }
        private string GetAddThing_TagSql(Tag t, string thingId)
        {
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add(TagDao.TT_THING_ID, DAHelper.Q(thingId));
            nvc.Add(TagDao.TAG_ID, DAHelper.Q(t.TagId));

            nvc.Add(TagDao.CREATE_TIME, DAHelper.Q(DateTimeSys.UtcNowIso));
            nvc.Add(TagDao.LAST_MODIFY, DAHelper.Q(DateTimeSys.UtcNowIso));
            return DAHelper.GetInsertSql(TB_TAG_THING, nvc);
        }
        /// <summary>
        /// LastModify and CreateTime get one shared timestamp string, so a newly inserted tag row
        /// has the two equal.
        /// </summary>
        private void SetParameter(Tag tag, ref NameValueCollection v)
        {
            v.Add(TagDao.PARENT_ID, DAHelper.Q(tag.ParentId));
            v.Add(TagDao.NAME, DAHelper.Q(DAHelper.Fs(tag.Name)));
            v.Add(TagDao.REMARK, DAHelper.Q(DAHelper.Fs(tag.Remark)));
            v.Add(TagDao.IS_OFTEN, tag.IsOften?"1":"0");
            v.Add(TagDao.EXPRESSION, DAHelper.Q(DAHelper.Fs(tag.Expression)));
            // InvariantCulture keeps the decimal point as '.', so 1.5 is written as 1.5 and not
            // 1,5 under a comma-decimal culture, which would break the SQL.
            v.Add(TagDao.SORT_NUMBER, tag.SortNumber.ToString(CultureInfo.InvariantCulture));
            string ti = DAHelper.Q(DateTimeSys.UtcNowIso);
            v.Add(TagDao.LAST_MODIFY, ti);           
            v.Add(TagDao.CREATE_TIME, ti);
        }

        /// <summary>
        /// 转义单引号
        /// </summary>
        private static string Esc(string s)
        {
            // Doubling the quote lets the value sit inside a '...' literal, for example it's
            // becomes it''s; null stays null.
            return s == null ? null : s.Replace("'", "''");
        }

        #region 获取
        /// <summary>
        /// 获取所有
        /// </summary>
        /// <returns></returns>
        public IList<Tag> GetAll()
        {
            List<Tag> ls = new List<Tag>();
            // Rows come back in ascending SortNumber order, so callers get siblings in display
            // order.
            DbDataReader r = DAHelper.GetDataReader("select * from tbTag order by SortNumber asc;");
            while (r.Read())
            {
                ls.Add(BuildTag(r));
            }
            r.Close();
            return ls;
        }

        /// <summary>
        /// 获取一个条目的所有
        /// </summary>
        /// <param name="thingId"></param>
        /// <returns></returns>
        public IList<Tag> GetByThing(string thingId)
        {
            List<Tag> ls = new List<Tag>();
            // Only tags with a link row for this thing are returned; a thing with no links gives
            // an empty list.
            DbDataReader r = DAHelper.GetDataReader("select t.* from tbTag as t inner join tbTagThing as e on t.TagId=e.TagId where e.ThingId='"+Esc(thingId)+"';");
            while (r.Read())
            {
                ls.Add(BuildTag(r));
            }
            r.Close();
            return ls;
        }
        #endregion
        #region 标签的编辑

        /// <summary>
        /// bool.Parse accepts only true or false text, ignoring case, and double.Parse uses the
        /// current culture, so the column values must convert to text those forms accept or a
        /// FormatException is thrown.
        /// </summary>
        private Tag BuildTag(DbDataReader r)
        {         
            Tag t = new Tag();
            t.Name = r[NAME].ToString();
            t.TagId = r[TAG_ID].ToString();
            t.Remark = r[REMARK].ToString();
            t.ParentId = r[PARENT_ID].ToString();
            t.IsOften = bool.Parse(r[IS_OFTEN].ToString());
            t.Expression = r[EXPRESSION].ToString();
            t.SortNumber = double.Parse(r[SORT_NUMBER].ToString()); 

            return t;
        }

        /// <summary>
        /// 获取标记对应的条目的数量
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, int> GetTagThingSum()
        {
            Dictionary<string, int> d = new  Dictionary<string, int>();
            // Only things in the Todo status that are not deleted and have an empty RecurId are
            // counted. Tags with no such thing are absent from the dictionary, not present with
            // zero.
            DbDataReader r = DAHelper.GetDataReader("select count(*) as c,TagId from tbTagThing as t inner join tbThing as e on t.ThingId=e.ThingId where " +
                " e.Status=" + ((int)emThingStatus.Todo).ToString("D")+" and e.IsDel=0 and e.RecurId='' group by TagId;");
            while (r.Read())
            {
                // Column 0 is the count and column 1 the TagId; Dictionary.Add throws on a
                // duplicate key, but group by TagId yields one row per tag.
                d.Add(r.GetString(1), r.GetInt32(0));
            }
            r.Close();
            return d;
        }

        /// <summary>
        /// 各标签下大纲 (IsGoal) thing 的数量
        /// </summary>
        public static Dictionary<string, int> GetOutlineTagThingSum()
        {
            Dictionary<string, int> d = new Dictionary<string, int>();
            // Counts things with IsGoal=1 whatever their Status, under the same not-deleted,
            // empty-RecurId filter; tags without such things are absent from the result.
            DbDataReader r = DAHelper.GetDataReader("select count(*) as c,TagId from tbTagThing as t inner join tbThing as e on t.ThingId=e.ThingId where " +
                " e.IsGoal=1 and e.IsDel=0 and e.RecurId='' group by TagId;");
            while (r.Read())
            {
                d.Add(r.GetString(1), r.GetInt32(0));
            }
            r.Close();
            return d;
        }

        /// <summary>
        /// 合并
        /// </summary>
        /// <returns></returns>
        public bool MargeTag(Tag tag,Tag tagTo)
        {
            // Order matters: the linked thing ids are read before the transaction deletes the
            // links, and the transaction rewrites Tags strings, reparents child tags, deletes the
            // source tag and removes its links. Only after a commit are the links recreated for
            // tagTo, one insert at a time.
            IList<string> ls = new List<string>();
            IList<string> thingLs = GetThingId(tag.TagId);
            string now = DAHelper.Q(DateTimeSys.UtcNowIso);
            //合并关联事件
            ls.Add("update tbThing set Tags=replace(Tags,',"+DAHelper.Fs(tag.Name)+",',',"+DAHelper.Fs(tagTo.Name)+",'),LastModify=" + now + " where ThingId in (select ThingId from tbTagThing where TagId='"+Esc(tag.TagId)+"');");
            //合并子级标签
            ls.Add(DAHelper.GetUpdateSql("update tbTag set ParentId=" +  DAHelper.Q(tagTo.TagId)+",LastModify="+now
                ,"where ParentId=" + DAHelper.Q(tag.TagId)));
            //删除标签
            ls.Add("delete from tbTag where TagId=" + DAHelper.Q(tag.TagId) + ";");
            //先删除条目关联
            ls.Add("delete from tbTagThing where TagId='" + Esc(tag.TagId) + "';");

            string msg;
            bool r = DAHelper.ExecTranBySql(ls, out msg) == 1;
            if (r)
            {
                //再添加条目关联
                foreach (string id in thingLs)
                {
                    try
                    {
                        DAHelper.ExecNonQuery("insert into tbTagThing (TagId,ThingId,LastModify,CreateTime) values('" + Esc(tagTo.TagId) + "','" + Esc(id) + "'," + now + "," + now + ");");
                    }
                    catch { }
                }
            }
            return r;

        }

        /// <summary>
        /// 获取标记对应的条目
        /// </summary>
        /// <param name="tagId"></param>
        /// <returns></returns>
        private IList<string> GetThingId(string tagId)
        {
            List<string> ls = new List<string>();
            // Used by MargeTag to capture the thing ids before their links are deleted.
            DbDataReader r = DAHelper.GetDataReader("select ThingId from tbTagThing where TagId='" + Esc(tagId) + "';");
            while (r.Read())
            {
                ls.Add(r.GetString(0));
            }
            r.Close();
            return ls;
        }

        /// <summary>
        /// 编辑一个标记
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool Edit(Tag t,Tag oldTag)
        {
            // oldTag is not checked for null; its Name is compared with the new name after Fs has
            // been applied to the new one.
            if (t == null) return false;
            List<string> ls = new List<string>();
            string now = DateTimeSys.UtcNowIso;

            //修改条目的标记字符串的新换
            t.Name = DAHelper.Fs(t.Name);
            // The Tags strings of linked things are rewritten only when the name changes;
            // SortNumber and CreateTime are never touched by this update.
            if (t.Name != oldTag.Name)
            {
                ls.Add("update tbThing set Tags=replace(Tags,'," + DAHelper.Fs(oldTag.Name) + ",','," + DAHelper.Fs(t.Name) + ",'),LastModify='" + now + "' where ThingId in (select ThingId from tbTagThing where TagId='" + Esc(t.TagId) + "');");
            }
            //修改标记本身
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add(TagDao.NAME, DAHelper.Q(DAHelper.Fs(t.Name)));
            nvc.Add(TagDao.REMARK, DAHelper.Q(DAHelper.Fs(t.Remark)));
            nvc.Add(TagDao.PARENT_ID, DAHelper.Q(t.ParentId));
            nvc.Add(TagDao.IS_OFTEN, t.IsOften?"1":"0");
            nvc.Add(TagDao.EXPRESSION, DAHelper.Q(DAHelper.Fs(t.Expression)));
            nvc.Add(TagDao.LAST_MODIFY, DAHelper.Q(now));
            ls.Add(DAHelper.GetUpdateSql(TagDao.TB_TAG, nvc, "where TagId=" + DAHelper.Q(t.TagId)));

            string m;
            return DAHelper.ExecTranBySql(ls, out m) == 1;
        }

        /// <summary>
        /// 移动，设置排序ID
        /// </summary>
        /// <param name="t">要移动的标记</param>
        /// <param name="moveLs">受影响的标记</param>
        /// <returns></returns>
        public bool SetSort(Tag t, IList<Tag> moveLs)
        {
            // Sibling SortNumbers and the moved tag's ParentId and SortNumber are all written in
            // one transaction, so a failure leaves the old order intact.
            if (t == null) return false;
            List<string> ls = new List<string>();
            string now = DateTimeSys.UtcNowIso;

            if (moveLs != null)
            {
                foreach (Tag t2 in moveLs)
                {
                    // now is not wrapped by Q here, so the quotes around it are written into the
                    // SQL text directly.
                    ls.Add("update tbTag set SortNumber=" + t2.SortNumber.ToString(CultureInfo.InvariantCulture) + ",LastModify='" + now + "' where TagId='" + Esc(t2.TagId) + "';");
                }
            }
            //修改标记本身
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add(TagDao.PARENT_ID,  DAHelper.Q(t.ParentId));
            nvc.Add(TagDao.SORT_NUMBER, t.SortNumber.ToString(CultureInfo.InvariantCulture));
            nvc.Add(TagDao.LAST_MODIFY, DAHelper.Q(now));
            ls.Add(DAHelper.GetUpdateSql(TagDao.TB_TAG, nvc, "where TagId=" + DAHelper.Q(t.TagId)));

            string m;
            return DAHelper.ExecTranBySql(ls, out m) == 1;
        }

        /// <summary>
        /// 删除标记
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool Del(Tag t)
        {
            // The statements for the whole subtree are built first and then run as one
            // transaction, so either every tag in it is removed or none is.
            if (t == null) return false;
            IList<string> ls = new List<string>();
            SetDelSql(t, ref ls);          

            string m;
            return DAHelper.ExecTranBySql(ls, out m) == 1;            
        }
        /// <summary>
        /// Post-order recursion means each child's statements come before its parent's. Only tags
        /// reachable through ChildTags are deleted, so that list must be filled in on the tag
        /// passed.
        /// </summary>
        private void SetDelSql(Tag tag,ref IList<string> ls)//子级递归删除
        {            
            foreach (Tag t in tag.ChildTags)
            {
                SetDelSql(t, ref ls);
            }

            //批量处理条目的标记
            ls.Add("update tbThing set Tags=replace(Tags,'," + DAHelper.Fs(tag.Name) + ",',','),LastModify='" +
                DateTimeSys.UtcNowIso + "' where ThingId in (select ThingId from tbTagThing where TagId='" + Esc(tag.TagId) + "');");
            //批量处理条目的关联
            ls.Add("delete from tbTagThing where TagId=" + DAHelper.Q(tag.TagId) + ";");
            //最后删除自己
            ls.Add("delete from tbTag where TagId=" + DAHelper.Q(tag.TagId) + ";");
        }

        /// <summary>
        /// 批量处理条目的标记
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private string GetReplaceThingTagsStrSql(Tag t)
        {
            // Produces the same Tags-string statement that SetDelSql adds for each deleted tag.
            return "update tbThing set Tags=replace(Tags,'," + DAHelper.Fs(t.Name) + ",',','),LastModify='" +
                DateTimeSys.UtcNowIso + "' where ThingId in (select ThingId from tbTagThing where TagId='" + Esc(t.TagId) + "');";
        } 
        #endregion
	}
}
