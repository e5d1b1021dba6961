/*
 * Builds the flat list of rows that a thing list displays. BindData chooses a source of Thing
 * records from the list type in its parameter, drops repeated recurring entries, fills in child
 * counts, sorts, and wraps each result as a ListItemData. For the Often type, the often-used tags
 * are inserted among the rows. ReSort reorders the thing rows already held, using the list
 * parameter kept by the last BindData, so BindData has to run first. ListItemData wraps either a
 * Thing or a Tag, and a flag tells which one.
 */
using System;
using System.Collections.Generic;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;
namespace Selvetix.dorviRo.WinPc.WinUI.ThingList {
    /// <summary>
    /// 列表数据提供者
    /// </summary>
    public sealed class ListParallelDataProvider {
        /// <summary>
        /// Count passed to GetLately when the list type is Lately.
        /// </summary>
        public const int LATELY_SUM = 50;
        /// <summary>
        /// The same instance is returned by List and is cleared and refilled in place, so anyone
        /// holding List sees the rows of the latest bind.
        /// </summary>
        private List<ListItemData> mData = new List<ListItemData>();
        /// <summary>
        /// Set by BindData and read by ReSort to decide whether often-used tags are merged back in.
        /// </summary>
        private ThingListParam mListParam;
        private emThingStatus mStatus;
        private ThingsOrderParam mOrderParam;
        /// <summary>
        /// 初始化列表数据提供者
        /// </summary>
        public ListParallelDataProvider() { }
        /// <summary>
        /// 获取内容
        /// </summary>
        public IList<ListItemData> List {
            get { return mData; }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="param">工作列表参数</param>
        /// <param name="status">工作状态</param>
        /// <param name="order">排序参数</param>
        public void BindData(ThingListParam param, emThingStatus status, ThingsOrderParam order) {
            // A null parameter returns before the clear below, so the rows of the previous bind
            // stay in place.
            if (param == null) return;
            mListParam = param; mStatus = status;
            // Rebuilt from the string form of order, so the Folder and Schedule cases can
            // overwrite field and direction on this copy instead of the caller's object.
            mOrderParam = new ThingsOrderParam(order.ToString());
            // The list is emptied before the switch, so a missing tag, Tree, Thing or any unlisted
            // type leaves an empty list.
            mData.Clear(); IList<Thing> things; bool isNeedAddChild = true;
            switch (param.ListType) {
                case emThingListType.Folder:
                    // Folder lists always use custom ascending order, whatever order was passed
                    // in.
                    mOrderParam.OrderField = emThingsOrderField.Custom;
                    mOrderParam.OrderDir = emThingsOrderDir.Asc;
                    things = ThingSys.GetChilds(mListParam.Factor, mStatus); break;
                case emThingListType.Tag:
                    Tag tag = TagSys.GetFromCacheById(mListParam.Factor);
                    // A tag id missing from the cache leaves the list empty.
                    if (tag == null) return;
                    things = new TagParse(tag).GetThings(mStatus, new List<string>());
                    if (tag.TagType == emTagType.Outline) {
                        isNeedAddChild = false;
                    } break;
                case emThingListType.Search:
                    things = new ThingSys().GetBySearch(mListParam.Factor, false); break;
                case emThingListType.OuteTime:
                    things = new ThingSys().GetOutTimeTodo(DateTime.Now); break;
                case emThingListType.ExpreeSearch:
                case emThingListType.OftenSearch:
                    // A tag built on the fly from Factor is parsed the same way as a stored tag in
                    // the Tag case.
                    Tag searchTag = new Tag(mListParam.Factor, mListParam.Factor);
                    things = new TagParse(searchTag).GetThings(mStatus, new List<string>());
                    if (searchTag.TagType == emTagType.Outline) {
                        isNeedAddChild = false;
                    } break;
                case emThingListType.Lately:
                    things = new ThingSys().GetLately(LATELY_SUM, mStatus); break;
                case emThingListType.Often:
                    things = new ThingSys().GetOftenList(mStatus); break;
                case emThingListType.Schedule:
                    // Schedule lists are always ordered by start time ascending over the range
                    // that GetScheduleTime returns.
                    mOrderParam.OrderField = emThingsOrderField.StartTime;
                    mOrderParam.OrderDir = emThingsOrderDir.Asc;
                    DateTime[] times = ThingHelper.GetScheduleTime(mListParam.Factor);
                    things = ThingSys.GetByInTime(times[0], times[1], mStatus); break;
                case emThingListType.Date:
                    DateTime[] args = mListParam.GetParamDate();
                    things = ThingSys.GetByInTime(args[0], args[1], mStatus); break;
                case emThingListType.Tree:
                case emThingListType.Thing:
                default: return;
            }
            // Deduplication and child counts run only on a non-empty result.
            if (things != null && things.Count > 0) {
                if (isNeedAddChild) {
                    // Repeated occurrences of a recurring item share one ThingId, so only the
                    // first occurrence after sorting by id and start date is kept. Tag lists of
                    // Outline type skip this step.
                    things = RemoveRecur(things, mStatus);
                }
                ThingSys.SetChildsSum(things, false);
            }
            // Lately ignores the order argument and always sorts by last edit, newest first.
            if (param.ListType != emThingListType.Lately) {
                things = ThingSort.SortData(mOrderParam, things);
            } else {
                things = ThingSort.SortData(new ThingsOrderParam(emThingsOrderField.LastEdit, emThingsOrderDir.Desc), things);
            }
            // Often rows are built by BindOftenData so that the tag rows can be placed among the
            // thing rows.
            if (param.ListType == emThingListType.Often) {
                BindOftenData(things); return;
            }
            foreach (Thing data in things) { mData.Add(new ListItemData(data)); }
        }
        /// <summary>
        /// 绑定常用工作
        /// </summary>
        private void BindOftenData(IList<Thing> things) {
            // The tags go just before the first item whose type is Thing. Example: sorted items
            // folder A, thing B, thing C give rows A, tags, B, C. If no item has type Thing, the
            // tags are appended at the end.
            bool added = false;
            foreach (Thing t in things) {
                if (!added && t.ThingType == emThingType.Thing) {
                    added = true; BindOftenTag();
                }
                mData.Add(new ListItemData(t));
            }
            if (!added) { BindOftenTag(); }
        }
        /// <summary>
        /// 绑定常用标签
        /// </summary>
        private void BindOftenTag() {
            IList<Tag> tags = TagSys.GetOften();
            if (tags == null) return;
            foreach (Tag t in tags) { mData.Add(new ListItemData(t)); }
        }
        /// <summary>
        /// 移除循环对象
        /// </summary>
        private IList<Thing> RemoveRecur(IList<Thing> things, emThingStatus statu) {
            // The second argument is true for every status except Finish. Because the list is
            // grouped by id, equal ids are adjacent.
            IList<Thing> resultThings = ThingSort.SortListByIdStartDate(things, statu != emThingStatus.Finish);
            List<Thing> recur = new List<Thing>(); string id = "";
            foreach (Thing t in resultThings) {
                // Example: ids x, x, y put the second x into recur, leaving x, y.
                if (t.ThingId.Equals(id)) { recur.Add(t); } else { id = t.ThingId; }
            }
            // Removal happens after the loop, because removing during the enumeration of
            // resultThings would invalidate it.
            foreach (Thing t in recur) { resultThings.Remove(t); }
            return resultThings;
        }
        /// <summary>
        /// 重新排序
        /// </summary>
        /// <param name="order">排序参数</param>
        public void ReSort(ThingsOrderParam order) {
            mOrderParam = new ThingsOrderParam(order.ToString());
            if (mData == null) return;
            IList<Thing> things = new List<Thing>();
            // Only thing rows are collected. For Often lists, tag rows are dropped here and
            // reloaded fresh from TagSys by BindOftenData.
            foreach (ListItemData item in mData) {
                if (item.IsThing) { things.Add(item.Thing); }
            }
            things = ThingSort.SortData(mOrderParam, things);
            mData.Clear();
            // Reads the field set by BindData.
            if (mListParam.ListType == emThingListType.Often) {
                BindOftenData(things); return;
            }
            foreach (Thing t in things) { mData.Add(new ListItemData(t)); }
        }
        /// <summary>
        /// 获取指定索引的列表数据
        /// </summary>
        /// <param name="index">索引值</param>
        /// <returns>指定索引的列表数据</returns>
        public ListItemData Get(int index) {
            // An out-of-range index returns null instead of throwing.
            if (mData == null || index < 0 || index >= mData.Count) return null;
            return mData[index];
        }
    }

    /// <summary>
    /// 列表项数据
    /// </summary>
    public sealed class ListItemData {
        private Thing mThing;
        private Tag mTag;
        /// <summary>
        /// True by default; only the Tag constructor sets it to false.
        /// </summary>
        private bool mIsThing = true;
        private int mPaddingLeft;
        /// <summary>
        /// 建立列表项数据实例
        /// </summary>
        /// <param name="t">原生数据</param>
        public ListItemData(Thing t) { mThing = t; }
        /// <summary>
        /// 建立列表项数据实例
        /// </summary>
        /// <param name="t">原生数据</param>
        public ListItemData(Tag t) { mTag = t; mIsThing = false; }
        /// <summary>
        /// 工作
        /// </summary>
        public Thing Thing {
            get { return mThing; }
        }
        /// <summary>
        /// 标签
        /// </summary>
        public Tag Tag {
            get { return mTag; }
        }
        /// <summary>
        /// 是工作
        /// </summary>
        public bool IsThing {
            get { return mIsThing; }
        }
        /// <summary>
        /// 左边距
        /// </summary>
        public int PaddingLeft {
            get {
                return mPaddingLeft;
            } set {
                mPaddingLeft = value;
            }
        }

        /// <summary>
        /// 返回列表项数据对应的名称
        /// </summary>
        /// <returns>列表项数据对应的名称</returns>
        public override string ToString() {
            // Rows built from a Tag have no thing, so the tag name is shown.
            if (mThing == null) { return mTag.Name; }
            return mThing.Title;
        }
    }
}
