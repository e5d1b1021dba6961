/*
 * Builds SQL text for the tag table tbTag and the event–tag link table tbEvent_Tag, and runs it
 * through DAHelper, either as one statement or as a list passed to ExecTranBySql. Events also keep
 * a comma-wrapped copy of their tag names in the Tags column of tbEvent. Renames, merges and
 * deletes therefore first rewrite that copy with SQL replace, finding the affected events through
 * the link table, and only then change the link rows. Each bool method returns true only when its
 * DAHelper call returns 1. GetEditEventTagsSql only returns statements, which the caller runs
 * alongside its own event changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selvetix.dorviRo.WinPc.Entity;
using System.Data.Common;
using System.Data;
using System.Collections.Specialized;

namespace Selvetix.dorviRo.WinPc.DBAccess
{
    public sealed class TagDAL
    {
        /// <summary>
        /// 标签表
        /// </summary>
        public const string TAG_TB = "tbTag";

        /// <summary>
        /// Column names of tbTag; Status and SortNO are written as bare numbers and the other
        /// values go through DAHelper.Q.
        /// </summary>
        public const string UID_FD = "UId";
        public const string NAME_FD = "TName";
        public const string PARENT_ID_FD = "ParentId";
        public const string REMARK_FD = "Remark";
        public const string STATUS_FD = "TStatus";
        public const string TAG_EXPR_FD = "TagExpr";
        public const string SORT_NO_FD = "SortNO";
        public const string LAST_MOD_FD = "LastMod";
        /// <summary>
        /// Link table joining events to tags, one row per pair, with the EventId, TagId, CreateTime
        /// and LastMod columns used below.
        /// </summary>
        public const string EVENT_TAG_TB = "tbEvent_Tag";
        public const string ET_EVENT_ID_FD = "EventId";
        public const string ET_TAG_ID_FD = "TagId";
        public const string CREATE_TIME_FD = "CreateTime";

        /// <summary>
        /// 添加标签体系，也将标签，通过添加方式加入事件。
        /// </summary>
        /// <param name="t">标签体系</param>
        /// <param name="eventId">事件UId</param>
        /// <returns>true操作成功</returns>
        public bool Add(Tag t, string eventId)
        {
            string n;
            // The tag insert and the optional link insert run as one transaction; the result is
            // true only when ExecTranBySql returns 1, and the error text placed in n is not used.
            return DAHelper.ExecTranBySql(GetAddTagAndTag_EventSql(t, eventId), out n) == 1;
        }

        /// <summary>
        /// 修改事件时，得到变更标签所需要的Sql
        /// </summary>
        internal IList<string> GetEditEventTagsSql(IList<Tag> tagLs, string eventId)
        {
            // Returns an empty list rather than null when tagLs is null, so the caller can append
            // the result without a check.
            List<string> sqlLs = new List<string>();
            if (tagLs == null)
            {
                return sqlLs;
            }
            foreach (var t in tagLs)
            {
                // Tags whose Aider is null are skipped; any value not matched below falls to
                // default and adds nothing.
                if (t.Aider != null)
                {
                    switch ((emTagAddType)t.Aider)
                    {
                        case emTagAddType.AddTag:
                            // Existing tag: only a link row for this event is added.
                            sqlLs.Add(GetAddEvent_TagSql(t, eventId));
                            break;
                        case emTagAddType.NewTag:
                            // The empty eventId makes GetAddTagAndTag_EventSql emit just the tbTag
                            // insert, so the new tag is not linked to this event.
                            sqlLs.AddRange(GetAddTagAndTag_EventSql(t,""));
                            break;
                        case emTagAddType.NewTagAndAdd:
                            // New tag linked to the event: the tbTag insert followed by the link
                            // insert.
                            sqlLs.AddRange(GetAddTagAndTag_EventSql(t, eventId));
                            break;
                        case emTagAddType.Minus:
                            {
                                // Removes only the link row; the event's Tags text is not
                                // rewritten here.
                                sqlLs.Add(GetMinusEvent_TagSql(t, eventId));
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            return sqlLs;
        }

        /// <summary>
        /// Returns one or two INSERT statements: the tbTag row first, then, if eventId is not null
        /// or empty, the tbEvent_Tag row that refers to the tag's UId and so follows it in the
        /// list.
        /// </summary>
        private IList<string> GetAddTagAndTag_EventSql(Tag tag
            , string eventId)
        {
            NameValueCollection v = new NameValueCollection();
            v.Add(UID_FD, DAHelper.Q(tag.UId));
            SetParameter(tag, ref v);

            IList<string> sqlLs = new List<string>();
            sqlLs.Add(DAHelper.GetInsertSql(TAG_TB, v));

            if (!string.IsNullOrEmpty(eventId))
            {
                // The same collection is reused for the link row, so the tag columns must be
                // cleared out first.
                v.Clear();
                v.Add(ET_TAG_ID_FD, DAHelper.Q(tag.UId));
                v.Add(ET_EVENT_ID_FD, DAHelper.Q(eventId));
                v.Add(CREATE_TIME_FD, DAHelper.Q(DateTimeSys.UtcNowIso));
                v.Add(LAST_MOD_FD, DAHelper.Q(DateTimeSys.UtcNowIso));
                sqlLs.Add(DAHelper.GetInsertSql(EVENT_TAG_TB, v));
            }
            return sqlLs;
        }

        /// <summary>
        /// Builds the link-row insert for an existing tag; CreateTime and LastMod come from two
        /// separate clock reads.
        /// </summary>
        private string GetAddEvent_TagSql(Tag t, string eventId)
        {
            NameValueCollection vv = new NameValueCollection();
            vv.Add(ET_EVENT_ID_FD, DAHelper.Q(eventId));
            vv.Add(ET_TAG_ID_FD, DAHelper.Q(t.UId));
            vv.Add(CREATE_TIME_FD, DAHelper.Q(DateTimeSys.UtcNowIso));
            vv.Add(LAST_MOD_FD, DAHelper.Q(DateTimeSys.UtcNowIso));
            return DAHelper.GetInsertSql(EVENT_TAG_TB, vv);
        }

        private string GetMinusEvent_TagSql(Tag t, string eventId)
        {
            // Values are wrapped in single quotes after Esc doubles any quote inside them; for
            // example a UId of a'b becomes 'a''b'.
            return "delete from tbEvent_Tag where TagId='"
                + Esc(t.UId) + "' and EventId='" + Esc(eventId) + "';";
        }

        /// <summary>
        /// 转义Sql字符串中的单引号
        /// </summary>
        private static string Esc(string s)
        {
            // A null input stays null, and concatenating null yields an empty quoted value ''.
            return s == null ? null : s.Replace("'", "''");
        }

        /// <summary>
        /// Appends every tbTag column except UId, which the caller adds; Status and SortNO go in as
        /// unquoted integers.
        /// </summary>
        private void SetParameter(Tag tag, ref NameValueCollection v)
        {
            v.Add(PARENT_ID_FD, DAHelper.Q(tag.ParentId));
            v.Add(NAME_FD, DAHelper.Q(DAHelper.Fs(tag.Name)));
            v.Add(REMARK_FD, DAHelper.Q(DAHelper.Fs(tag.Remark)));
            v.Add(STATUS_FD, ((int)tag.Status).ToString());
            v.Add(TAG_EXPR_FD, DAHelper.Q(DAHelper.Fs(tag.TagExpr)));
            v.Add(SORT_NO_FD, tag.SortNO.ToString());
            // One timestamp is read and used for both LastMod and CreateTime, so a new row starts
            // with the two equal.
            string now=DAHelper.Q(DateTimeSys.UtcNowIso);
            v.Add(LAST_MOD_FD,now);
            v.Add(CREATE_TIME_FD, now);
        }

        /// <summary>
        /// 获取所有标签。标签：筛选视图；编辑事件视图
        /// </summary>
        public IList<Tag> GetAll(emTagStatus status)
        {
            IList<Tag> ls = new List<Tag>();
            // A status of 255 leaves only where 1=1, returning tags of every status; any other
            // value adds an equality filter on TStatus. Rows come back ordered by SortNO
            // ascending.
            DbDataReader reader = DAHelper.GetDataReader("select * from " + TAG_TB + " where 1=1" +
                ((int)status == 255 ? "" : (" and " + STATUS_FD + "=" + ((int)status).ToString())) +
                " order by " + SORT_NO_FD + " asc;");
            while (reader.Read())
            {
                ls.Add(BuildTag(reader));
            }
            reader.Close();
            return ls;
        }

        public IList<Tag> GetByEvent(string eventUId)
        {
            IList<Tag> ls = new List<Tag>();
            // The inner join keeps only tags that have a link row for this event; an event with no
            // links yields an empty list.
            DbDataReader reader = DAHelper.GetDataReader(
                "select t.* from tbTag as t inner join tbEvent_Tag as e on t.UId=e.TagId where e.EventId='"
                + Esc(eventUId) + "';");
            while (reader.Read())
            {
                ls.Add(BuildTag(reader));
            }
            reader.Close();
            return ls;
        }

        /// <summary>
        /// Reads the row at the reader's current position; the TStatus and SortNO columns must hold
        /// integer text or int.Parse throws. ChildTags and the timestamp columns are not set here.
        /// </summary>
        private Tag BuildTag(DbDataReader r)
        {
            Tag t = new Tag();
            t.Name = r[NAME_FD].ToString();
            t.UId = r[UID_FD].ToString();
            t.Remark = r[REMARK_FD].ToString();
            t.ParentId = r[PARENT_ID_FD].ToString();
            t.Status = (emTagStatus)int.Parse(r[STATUS_FD].ToString());
            t.TagExpr = r[TAG_EXPR_FD].ToString();
            t.SortNO = int.Parse(r[SORT_NO_FD].ToString());
            return t;
        }

        /// <summary>
        /// 获取所有未完成事件的标签及对应数量（未完成事件数量）
        /// </summary>
        public static NameValueCollection GetTagEventSum()
        {
            // Maps each TagId to the number of its linked events that are in Incompletion status,
            // have IsDel 0 and an empty RId; key and value are both strings, and tags with no such
            // events are absent.
            NameValueCollection v = new NameValueCollection();
            DataView dv = DAHelper.GetDvBySql(
                "select count(*) as c,TagId from tbEvent_Tag as t inner join " + "tbEvent"
                + " as e on t." + ET_EVENT_ID_FD + "=e." + "UId" + " where  e." 
                + "EStatus" + "=" + emEventStatus.Incompletion.ToString("D") + " and e." + "IsDel" + "=0 and e.RId='' group by TagId;");

            foreach (DataRowView m in dv)
            {
                // Column 1 is TagId and column 0 is the count, following the select order; group
                // by gives one row per tag, so each key is added once.
                v.Add(m[1].ToString(),m[0].ToString());
            }
            return v;
        }

        /// <summary>
        /// 修改标签名：修改事件的标签冗余，修改标签，修改事件最后修改时间。注意同步
        /// </summary>
        /// <param name="t">当前标签体系</param>
        /// <param name="oldName">修改之前标签名</param>
        public bool EditName(Tag t, string oldName)
        {
            if (t == null)
            {
                return false;
            }
            // Both statements run in one transaction, so the events' Tags text and the tag row
            // change together.
            IList<string> sqlLs = new List<string>();
            string now = DateTimeSys.UtcNowIso;
            // Replaces ',old,' with ',new,' in the Tags text of each event linked to this tag and
            // stamps LastMod; e.g. ',Work,Home,' with Work renamed to Job becomes ',Job,Home,'. A
            // name matches only when it is wrapped in commas.
            sqlLs.Add(
                "update " + "tbEvent"
                + " set Tags=replace(Tags,',"
                    + Esc(oldName) + ",',','," + Esc(t.Name) + ",')," + LAST_MOD_FD + "='" + now + "' where "
                + "UId" + " in (select " + ET_EVENT_ID_FD + " from " + EVENT_TAG_TB
                + " where " + ET_TAG_ID_FD + "='" + Esc(t.UId) + "');");
            // The tag row gets the new name through DAHelper.Fs and the same timestamp as the
            // events.
            sqlLs.Add("update " + TAG_TB + " set " + NAME_FD + "='" + DAHelper.Fs(t.Name) + "'," +
                LAST_MOD_FD + "='" + now + "' where " + UID_FD + "='" + Esc(t.UId) + "';");
            string err;
            return DAHelper.ExecTranBySql(sqlLs, out err) == 1;
        }

        /// <summary>
        /// 更改标签状态（激活停用）
        /// </summary>
        public bool EditState(Tag t)
        {
            if (t == null)
            {
                return false;
            }
            NameValueCollection v = new NameValueCollection();
            v.Add(STATUS_FD, ((int)t.Status).ToString());
            v.Add(LAST_MOD_FD,DAHelper.Q(DateTimeSys.UtcNowIso));
            // Only TStatus and LastMod are written; the result is true only when ExecNonQuery
            // returns 1.
            return DAHelper.ExecNonQuery(DAHelper.GetUpdateSql(
                TAG_TB, v, "where " + UID_FD + "=" + DAHelper.Q(t.UId))) == 1;
        }

        /// <summary>
        /// Merges tag into tagTo in one transaction: event Tags text, child tags and link rows move
        /// to tagTo, then tag's own row is deleted.
        /// </summary>
        public bool MargeTag(Tag tag, Tag tagTo)
        {
            IList<string> ls = new List<string>();
            string now = DAHelper.Q(DateTimeSys.UtcNowIso);
            // Events linked to tag but not to tagTo get tag's name replaced by tagTo's name in
            // Tags.
            ls.Add("update " + "tbEvent" + " set " + "Tags" + "=replace(" +
                "Tags" + ",',"
                + Esc(tag.Name) + ",',',"
                + Esc(tagTo.Name) + ",')," + LAST_MOD_FD + "=" + now + " where " + "UId" + " in (select " + ET_EVENT_ID_FD + " from " +
                EVENT_TAG_TB + " where " + ET_TAG_ID_FD + "='" + Esc(tag.UId) + "') and " + "UId" + " not in (select " + ET_EVENT_ID_FD + " from " +
                EVENT_TAG_TB + " where " + ET_TAG_ID_FD + "='" + Esc(tagTo.UId) + "');");
            // Events already linked to both only lose tag's name, since replacing it would list
            // tagTo twice; e.g. ',A,B,' with A merged into B becomes ',B,'. Both updates must run
            // before the link rows change, because their subqueries read tbEvent_Tag.
            ls.Add("update " + "tbEvent" + " set " + "Tags" + "=replace(" +
                "Tags" + ",',"
                + Esc(tag.Name) + ",',','),"
                + LAST_MOD_FD + "=" + now + " where " + "UId" + " in (select " + ET_EVENT_ID_FD + " from " +
                EVENT_TAG_TB + " where " + ET_TAG_ID_FD + "='" + Esc(tag.UId) + "') and " + "UId" + " in (select " + ET_EVENT_ID_FD + " from " +
                EVENT_TAG_TB + " where " + ET_TAG_ID_FD + "='" + Esc(tagTo.UId) + "');");
            ls.Add(DAHelper.GetUpdateSql(
                "update " + TAG_TB + " set " + PARENT_ID_FD + "=" + DAHelper.Q(tagTo.UId) + "," + LAST_MOD_FD + "=" + now, "where " + PARENT_ID_FD + "=" + DAHelper.Q(tag.UId)));
            // Drops tag's link rows for events that already link tagTo; this must come before the
            // remaining links are retargeted, or those events would end up with two tagTo rows.
            ls.Add("delete from " + EVENT_TAG_TB + " where " + ET_TAG_ID_FD + "=" + DAHelper.Q(tag.UId) + " and " + ET_EVENT_ID_FD + " in (select " +
                ET_EVENT_ID_FD + " from " + EVENT_TAG_TB + " where " + ET_TAG_ID_FD + "=" + DAHelper.Q(tagTo.UId) + ");");
            ls.Add(DAHelper.GetUpdateSql(
                "update " + EVENT_TAG_TB + " set " + ET_TAG_ID_FD + "=" + DAHelper.Q(tagTo.UId) + "," + LAST_MOD_FD + "=" + now, "where " + ET_TAG_ID_FD + "=" + DAHelper.Q(tag.UId)));
            // The tag row goes last, after its children and links have been moved.
            ls.Add("delete from " + TAG_TB + " where " + UID_FD + "=" + DAHelper.Q(tag.UId) + ";");
            string err;
            return DAHelper.ExecTranBySql(ls, out err) == 1;
        }

        /// <summary>
        /// 修改标签：标签名，父标签，标签表达式，备注
        /// </summary>
        public bool Edit(Tag t,string oldName)
        {
            if (t == null)
            {
                return false;
            }
            IList<string> sqlLs = new List<string>();
            string now = DateTimeSys.UtcNowIso;

            // The result of DAHelper.Fs is stored back into t, so the caller's object changes, and
            // the comparison with oldName uses that value.
            t.Name = DAHelper.Fs(t.Name);
            if (t.Name != oldName)
            {
                // The events' Tags text is rewritten only when the name actually changed.
                sqlLs.Add(
                    "update " + "tbEvent"
                    + " set Tags=replace(Tags,',"
                    + Esc(oldName) + ",',','," + t.Name + ",'),LastMod='" + now +
                    "' where UId in (select EventId from tbEvent_Tag where TagId='"
                    + Esc(t.UId) + "');");
            }

            NameValueCollection v = new NameValueCollection();
            v.Add(NAME_FD, DAHelper.Q(DAHelper.Fs(t.Name)));
            v.Add(REMARK_FD, DAHelper.Q(DAHelper.Fs(t.Remark)));
            v.Add(PARENT_ID_FD, DAHelper.Q(t.ParentId));
            v.Add(TAG_EXPR_FD, DAHelper.Q(DAHelper.Fs(t.TagExpr)));
            v.Add(LAST_MOD_FD, DAHelper.Q(now));
            // Status and SortNO are not touched here; SetSort and EditState write those.
            sqlLs.Add(DAHelper.GetUpdateSql(
                TAG_TB, v, "where " + UID_FD + "=" + DAHelper.Q(t.UId)));

            string err;
            return DAHelper.ExecTranBySql(sqlLs, out err) == 1;
        }

        public bool SetSort(Tag t)
        {
            if (t == null)
            {
                return false;
            }
            IList<string> sqlLs = new List<string>();
            string now = DateTimeSys.UtcNowIso;

            // Opens a slot at t.SortNO among tags with the same ParentId by shifting each one at
            // or above it up by one; e.g. siblings at 0,1,2 with t.SortNO 1 become 0,2,3.
            sqlLs.Add(
                "update " + TAG_TB +
                " set SortNO=SortNO+1,LastMod='" + now + "' where "
                + PARENT_ID_FD + "='" + Esc(t.ParentId) + "' and " + SORT_NO_FD + ">=" + t.SortNO.ToString() + ";"
                );

            NameValueCollection v = new NameValueCollection();
            v.Add(PARENT_ID_FD, DAHelper.Q(t.ParentId));
            v.Add(SORT_NO_FD, t.SortNO.ToString());
            v.Add(LAST_MOD_FD, DAHelper.Q(now));
            // Then places t at that number under its ParentId; if t was already under this parent
            // and got shifted, this update overwrites the shift.
            sqlLs.Add(DAHelper.GetUpdateSql(
                TAG_TB, v, "where " + UID_FD + "=" + DAHelper.Q(t.UId)));

            string err;
            return DAHelper.ExecTranBySql(sqlLs, out err) == 1;
        }


        /// <summary>
        /// 删除标签：删除子标签；去掉事件中的标签名（冗余）；删除标签;删除事件标签
        /// </summary>
        public bool Del(Tag t)
        {
            if (t == null)
            {
                return false;
            }

            IList<string> sqlLs = new List<string>();
            // The statements for the tag and its whole subtree run as one transaction.
            SetDelSql(t, ref sqlLs);

            string err;
            return DAHelper.ExecTranBySql(sqlLs, out err) == 1;
        }

        /// <summary>
        /// 设置删除标签以及以下标签的sql语句:
        /// 去掉标签冗余，去掉事件标签，去掉标签
        /// </summary>
        private void SetDelSql(Tag tag, ref IList<string> ls)
        {
            // Children are handled first, recursively, so a subtree's statements come before its
            // parent's; ChildTags must not be null, and an empty list ends the recursion.
            foreach (var t in tag.ChildTags)
            {
                SetDelSql(t, ref ls);
            }
            // Strips ',name,' from the Tags text of linked events, e.g. ',A,B,' loses A and
            // becomes ',B,'. This must come before the link rows are deleted, since the subquery
            // finds the events through them.
            ls.Add("update " + "tbEvent" + " set "
                + "Tags" + "=replace(" + "Tags" + ",',"
                + Esc(tag.Name) + ",',','),"
                + LAST_MOD_FD + "='" + DateTimeSys.UtcNowIso
                + "' where " + "UId" + " in (select "
                + ET_EVENT_ID_FD + " from " + EVENT_TAG_TB + " where "
                + ET_TAG_ID_FD + "='" + Esc(tag.UId) + "');");
            ls.Add("delete from " + EVENT_TAG_TB + " where "
                + ET_TAG_ID_FD + "=" + DAHelper.Q(tag.UId) + ";");
            // The tag row is removed only after its links are gone.
            ls.Add("delete from " + TAG_TB + " where " 
                + UID_FD + "=" + DAHelper.Q(tag.UId) + ";");
        }

        /// <summary>
        /// 更改标签:将事件的标签冗余中更改；将此标签的事件下的事件修改时间更改。
        /// </summary>
        private string GetReplaceEvTagsStrSql(Tag t)
        {
            return "update " + "tbEvent" + " set "
                + "Tags" + "=replace(" + "Tags" + ",',"
                + Esc(t.Name) + ",','),LastMod='" + DateTimeSys.UtcNowIso
                + "' where " + "UId" + " in (select "
                + ET_EVENT_ID_FD + " from " + EVENT_TAG_TB + " where "
                + ET_TAG_ID_FD + "='" + Esc(t.UId) + "');";
        }
    }
}
