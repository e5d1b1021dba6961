/*
 * Builds and maintains the flat row list a thing-list view displays, turning fetched Thing records
 * into ThingItemData rows that can fold repeats and children. BindData fetches records for the
 * list type and moves recurring copies after the first into mRepeaDict, keyed by ThingId. It moves
 * child rows into mChildDict, keyed by parent ThingId plus RecurId. It then drops both kinds from
 * mThingLs, sorts, and can restore earlier expansion. The toggle methods later splice stored rows
 * back after their owner or take them out, and Sort collapses everything before reordering.
 * Changes refresh each row's arrow image from a strip loaded at construction.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 数据提供者
    /// </summary>
    public sealed class ListDataProvider
    {
        /// <summary>
        /// This is the indent added per child level by toggleChildsItem; a child of a row at 20
        /// gets 40.
        /// </summary>
        private const int PaddingLeft = 20;

        #region 私有字段

        //待显示的源数据
        private List<ThingItemData> mThingLs = new List<ThingItemData>();

        //重复活动记录字典(第一条记录Id，所有将要显示的相似记录)
        private Dictionary<string, List<ThingItemData>> mRepeaDict = new Dictionary<string, List<ThingItemData>>();

        //子活动记录字典
        private Dictionary<string, List<ThingItemData>> mChildDict = new Dictionary<string, List<ThingItemData>>();

        //绑定数据参数
        private ThingListParam mListParam;

        //绑定数据的记录状态
        private emThingStatus mThingStatus;

        //记录排序参数
        private ThingsOrderParam mListOrderParam;

        //是否要全部展开
        public bool mIsAllExpland = false;

        //大纲箭头的list
        private ImageList mImageListArrow;

        //异常信息
        private string exceptionMsg = "";

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ListDataProvider()
        {
            initImageList();
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// 所有的记录
        /// </summary>
        public List<ThingItemData> ThingList
        {
            get { return mThingLs; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="listParam">条件参数</param>
        /// <param name="status">记录状态</param>
        /// <param name="orderParam">排序参数</param>
        /// <param name="isRecoverExpand">是否保持原来的展开关闭状态</param>
        /// <param name="includeRecur">是否包含重复记录</param>
        public void BindData(ThingListParam listParam, emThingStatus status, ThingsOrderParam orderParam, bool isRecoverExpand, bool includeRecur)
        {
            // listParam must not be null, because Clone is called on it directly. If Clone returns
            // null, binding stops with the old rows left in place.
            mListParam = listParam.Clone();
            mThingStatus = status;
            mListOrderParam = orderParam;
            exceptionMsg = "";
            if (mListParam == null)
            {
                return;
            }
            mIsAllExpland = false;

            //得到父记录expand状态
            IList<string> parentExpandItemLs = isRecoverExpand ? GetRepeatExpandItemLs() : null;

            //得到子记录expand状态
            IList<string> childExpandItemLs = isRecoverExpand ? GetChildExpandItemLs() : null;

            //绘制数据
            mThingLs.Clear();
            // getData can throw for expression searches. By that point mThingLs is already
            // cleared, so the view is left empty and ErrorMsg holds the message.
            IList<Thing> list = getData();

            foreach (Thing t in list)
            {
                // When includeRecur is false, only non-recurring things are kept, so the repeat
                // pass below finds nothing to fold.
                if (includeRecur || (t.RecuType == emThingRecurType.NoRecur))
                {
                    mThingLs.Add(new ThingItemData(t));
                }
            }

            {
                //移除子记录
                {
                    // Rows that belong under a repeat or a parent are only collected here and
                    // removed after both passes, because both passes enumerate mThingLs, which
                    // cannot change during enumeration.
                    List<ThingItemData> removeLs = new List<ThingItemData>();

                    handleRepeatByBindData(removeLs);
                    handleChildsByBindData(removeLs);

                    foreach (ThingItemData item in removeLs)
                    {
                        mThingLs.Remove(item);
                    }

                    //排序
                    mThingLs = SortThings(mThingLs);
                }

                //如果是大纲，把第一个给抽出来
                if ((mThingLs.Count > 0) && (mListParam.ListType == emThingListType.Outline))
                {
                    // In an outline, this expands the children of the first row after sorting and
                    // indents them one level.
                    toggleChildsItem(mThingLs[0], true);
                }

                //恢复记录展开状态
                RecoverRepeatExpandStatus(parentExpandItemLs);

                //恢复父记录expand状态
                RecoverChildsExpandStatus(childExpandItemLs);
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="orderParam"></param>
        public void Sort(ThingsOrderParam orderParam)
        {
            // Open children and repeats are collapsed first, so that mThingLs holds only top-level
            // rows. Then those rows and every stored child list are sorted, and all rows come back
            // collapsed.
            mListOrderParam = orderParam;
            handleChildThingsByHasData();
            handleRepeatThingsByHasData();
            mThingLs = SortThings(mThingLs);
            sortChilds();
        }

        /// <summary>
        /// 获取记录
        /// </summary>
        /// <param name="index"></param>
        public ThingItemData getThing(int index)
        {
            // An out-of-range index returns null instead of throwing.
            if ((index < 0) || (index >= ThingList.Count))
            {
                return null;
            }
            return ThingList[index];
        }

        /// <summary>
        /// 选择记录未设置为无是，数据从thingList里面读取
        /// </summary>
        /// <param name="noIncludeThings"></param>
        public void handleSelectThing(IList<Thing> noIncludeThings)
        {
            // Excluded things are removed first. Then a placeholder row with empty ids and the
            // literal title '无' is put at the top.
            RemoveNotIncludeThingsAndChild(noIncludeThings);
            Thing thing = new Thing();
            thing.ThingId = thing.RecurId = thing.ParentId = thing.ParentRId = "";
            thing.Title = "无";
            mThingLs.Insert(0, new ThingItemData(thing));
        }

        /// <summary>
        /// 自记录子方法--显示机表的显示或隐藏
        /// </summary>
        /// <param name="t"></param>
        /// <param name="isSetPaddingLeft"></param>
        public void toggleChildsItem(ThingItemData t, bool isSetPaddingLeft)
        {
            // Children are looked up by the parent's ThingId concatenated with its RecurId, the
            // same key handleChildsByBindData builds from ParentId plus ParentRId.
            if (!mChildDict.ContainsKey(t.ThingId + t.RecurId))
            {
                return;
            }
            IList<ThingItemData> ls = mChildDict[t.ThingId + t.RecurId];
            if (ls == null)
            {
                return;
            }
            // The current state decides the direction: an expanded row is collapsed and a
            // collapsed row is expanded.
            bool isAllChildrenExpand = t.IsChildsExpand;
            int paddingLeft = t.PaddingLeft;

            foreach (ThingItemData child in ls)
            {
                if (isSetPaddingLeft)
                {
                    child.PaddingLeft = paddingLeft + PaddingLeft;
                }
                // Before collapsing, any child that is the open first row of a repeat group is
                // folded, so its copies leave mThingLs too.
                if (isAllChildrenExpand && child.IsRepeat && child.IsRepeatFirst && child.IsRepeatExpand)
                {
                    toggleRepeatItem(child, false);
                }
            }
            {
                int index;
                if (isAllChildrenExpand)
                {
                    // removeAllChilds also recurses into grandchildren, whatever their expand
                    // flag.
                    removeAllChilds(ls);
                }
                else
                {
                    //添加
                    index = mThingLs.IndexOf(t);
                    // Children are inserted in stored order right after t; for example, t at index
                    // 3 with children A and B puts A at 4 and B at 5. If t is not in mThingLs,
                    // IndexOf gives -1 and the children go to the top.
                    foreach (ThingItemData child in ls)
                    {
                        mThingLs.Insert(++index, child);
                    }
                }
                t.IsChildsExpand = !t.IsChildsExpand;
                // All row arrows are refreshed, so t shows its open or closed image.
                setListImage();
            }
        }

        /// <summary>
        /// 自记录子方法--递归设置展开选中的子节点及其下面的子节点--显示机表的显示或隐藏
        /// </summary>
        /// <param name="item"></param>
        public void setThingViewChildAllExpland(ThingItemData item)
        {
            // Walks the whole stored child tree under item and toggles each child whose
            // IsChildsExpand differs from mIsAllExpland, so callers set mIsAllExpland first to
            // choose expand-all or collapse-all. Recursion continues into every child even when
            // nothing was toggled.
            if (!mChildDict.ContainsKey(item.ThingId + item.RecurId))
            {
                return;
            }
            IList<ThingItemData> ls = mChildDict[item.ThingId + item.RecurId];
            if (ls == null)
            {
                return;
            }
            foreach (ThingItemData t in ls)
            {
                // For example, with mIsAllExpland true and a collapsed child, true ^ false is
                // true, so the child is expanded.
                if (t.IsChildsExpand ^ mIsAllExpland)
                {
                    toggleChildsItem(t, true);
                }
                setThingViewChildAllExpland(t);
            }
        }

        /// <summary>
        /// 重复记录子方法--相似记录的显示或隐藏
        /// </summary>
        /// <param name="t"></param>
        /// <param name="isSetPaddingLeft"></param>
        public void toggleRepeatItem(ThingItemData t, bool isSetPaddingLeft)
        {
            // Repeat copies are keyed by ThingId alone, unlike children, whose key also includes
            // RecurId.
            if (!mRepeaDict.ContainsKey(t.ThingId))
            {
                return;
            }
            IList<ThingItemData> ls = mRepeaDict[t.ThingId];
            if (ls == null)
            {
                return;
            }
            bool isAllChildrenExpand = t.IsRepeatExpand;
            foreach (ThingItemData item in ls)
            {
                if (isSetPaddingLeft)
                {
                    // Copies take the first row's indent rather than an extra level.
                    item.PaddingLeft = t.PaddingLeft;
                }
                // When collapsing, any copy with open children is folded first, so those children
                // leave mThingLs too.
                if ((isAllChildrenExpand) && (item.HasChilds) && (item.IsChildsExpand))
                {
                    toggleChildsItem(item, false);
                }
            }
            // When expanding, the first row's open children are folded first, so the copies land
            // directly after it instead of between it and its children.
            if ((!isAllChildrenExpand && t.HasChilds && t.IsChildsExpand))
            {
                toggleChildsItem(t, false);
            }
            {
                int index = mThingLs.IndexOf(t);
                foreach (ThingItemData item in ls)
                {
                    if (isAllChildrenExpand)
                    {
                        mThingLs.Remove(item);
                    }
                    else
                    {
                        // For example, a first row at index 2 with copies X and Y inserts X at 3
                        // and Y at 4.
                        mThingLs.Insert(++index, item);
                    }
                }
                t.IsRepeatExpand = !t.IsRepeatExpand;
            }
        }


        /// <summary>
        /// 异常信息
        /// </summary>
        public string ErrorMsg
        {
            get { return exceptionMsg; }
        }

        #endregion

        #region private

        /// <summary>
        /// 按列表类型读取记录
        /// </summary>
        /// <returns>记录</returns>
        private IList<Thing> getData()
        {
            // The data source depends on the list type, and an unknown type yields an empty list.
            // Factor holds a tag id, search text, an expression or an id pair, depending on the
            // type.
            IList<Thing> list = null;
            switch (mListParam.ListType)
            {
                case emThingListType.Tag:
                    // A tag that is not in the cache gives an empty list rather than null.
                    Tag tag = TagSys.GetFromCacheById(mListParam.Factor);
                    if (tag == null)
                    {
                        return new List<Thing>();
                    }
                    switch (tag.TagType)
                    {
                        case emTagType.AllThings:
                            list = new ThingSys().GetAll(mThingStatus);
                            break;
                        case emTagType.OutTimeTodo:
                            list = new ThingSys().GetOutTimeTodo(DateTime.Now);
                            break;
                        default:
                            list = new TagParse(tag).GetThings(mThingStatus, new List<string>());
                            break;
                    }
                    break;
                case emThingListType.Date:
                    DateTime[] dates = mListParam.GetParamDate();
                    // GetParamDate is expected to return at least two dates, a start and an end.
                    list = ThingSys.GetByInTime(dates[0], dates[1], mThingStatus);
                    break;
                case emThingListType.Search:
                    list = new ThingSys().GetBySearch(mListParam.Factor, false);
                    break;
                case emThingListType.ExpreeSearch:
                case emThingListType.Test:
                    // Expression search and Test treat Factor as a tag expression. On failure, the
                    // message is kept in exceptionMsg and rethrown with a prefix, so BindData
                    // stops and the caller must catch it.
                    try
                    {
                        Tag expTag = new Tag(mListParam.Factor, mListParam.Factor);
                        expTag.Expression = mListParam.Factor;
                        list = new TagParse(expTag).GetThings(mThingStatus, new List<string>());
                    }
                    catch (Exception e)
                    {
                        exceptionMsg = e.Message;
                        list = new List<Thing>();
                        throw new Exception("读取数据错误：" + e.Message);
                    }
                    break;
                case emThingListType.Outline:
                    // Factor is either a ThingId alone or a ThingId and RecurId separated by a
                    // comma; a missing second part becomes an empty RecurId.
                    string[] outlineIds = mListParam.Factor.Split(',');
                    Thing rootThing = ThingSys.GetBase(outlineIds[0], outlineIds.Length > 1 ? outlineIds[1] : "");
                    if (rootThing == null)
                    {
                        list = new List<Thing>();
                    }
                    else
                    {
                        ThingSys outlineSys = new ThingSys();
                        list = outlineSys.getDescendants(outlineIds[0], outlineIds.Length > 1 ? outlineIds[1] : "", mThingStatus, outlineSys);
                        // The outline includes the root itself along with its descendants, while
                        // the Childs type below returns descendants only.
                        list.Insert(0, rootThing);
                    }
                    break;
                case emThingListType.Childs:
                    string[] childIds = mListParam.Factor.Split(',');
                    ThingSys childSys = new ThingSys();
                    list = childSys.getDescendants(childIds[0], childIds.Length > 1 ? childIds[1] : "", mThingStatus, childSys);
                    break;
                default:
                    list = new List<Thing>();
                    break;
            }
            return list;
        }

        /// <summary>
        /// 对记录排序
        /// </summary>
        /// <param name="ls">记录</param>
        /// <returns>记录</returns>
        private List<ThingItemData> SortThings(List<ThingItemData> ls)
        {
            if (ls == null)
            {
                return null;
            }
            // ThingSort returns Thing values that are cast back to ThingItemData, so it must hand
            // back the same objects it received. The input list is refilled in place and returned.
            IList<Thing> sorted = ThingSort.SortData(mListOrderParam, ls.ToArray());
            ls.Clear();
            foreach (Thing t in sorted) ls.Add((ThingItemData)t);
            // The images are refreshed over all of mThingLs, even when the list being sorted is a
            // stored child list.
            setListImage();
            return ls;
        }

        /// <summary>
        /// 调用不包含项时
        /// </summary>
        /// <param name="noIncludeThings"></param>
        private void RemoveNotIncludeThingsAndChild(IList<Thing> noIncludeThings)
        {
            if (noIncludeThings == null)
            {
                return;
            }
            // For each excluded thing, its row and its own dictionary entries are dropped and its
            // parent's child count goes down. Then it is removed from every child list and every
            // repeat list.
            foreach (Thing thing in noIncludeThings)
            {
                string id = thing.ThingId;
                string rId = thing.RecurId;

                //查找记录本身
                ThingItemData thingEx = findByThingId(id, rId, mThingLs);
                if (thingEx != null)
                {
                    //移除@子记录字典
                    mChildDict.Remove(id + rId);
                    //移除@本身相似记录字典
                    mRepeaDict.Remove(id);
                    //移除记录@本身
                    mThingLs.Remove(thingEx);
                }
                //更新父记录的子记录数
                ThingItemData parentEx = findByParentId(thing.ParentId, thing.ParentRId, mThingLs);
                // The parent is decremented whether or not the row itself was found, because bound
                // children live only in mChildDict. HasChilds is cleared at zero so the parent
                // shows as a leaf.
                if (parentEx != null)
                {
                    parentEx.ChildsSum -= 1;
                    if (parentEx.ChildsSum == 0)
                    {
                        parentEx.HasChilds = false;
                    }
                }

                //移除@子记录字典
                foreach (List<ThingItemData> ls in mChildDict.Values)
                {
                    ThingItemData findChild = findByThingId(id, rId, ls);
                    if (findChild != null)
                    {
                        ls.Remove(findChild);
                    }  
                }

                //移除@本身相似记录字典
                foreach (List<ThingItemData> ls in mRepeaDict.Values)
                {
                    ThingItemData findChild = findByThingId(id, rId, ls);
                    if (findChild != null)
                    {
                        ls.Remove(findChild);
                    }
                }
            }
        }

        /// <summary>
        /// 任务Id和备份任务Id，获取任务
        /// </summary>
        /// <param name="thingId">记录Id</param>
        /// <param name="thingRId"></param>
        /// <param name="ls">记录列表</param>
        /// <returns>符合记录</returns>
        private ThingItemData findByThingId(string thingId, string thingRId, IList<ThingItemData> ls)
        {
            foreach (ThingItemData t in ls)
            {
                // Returns the first row whose ThingId and RecurId both match.
                if ((thingId == t.ThingId) && (thingRId == t.RecurId))
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// 处理子记录BindThing
        /// </summary>
        /// <param name="removeLs"></param>
        private void handleChildsByBindData(IList<ThingItemData> removeLs)
        {
            mChildDict.Clear(); //不能放循环里面，要不第二次会把第一次的给清空了
            if (mThingLs == null)
            {
                return;
            }
            foreach (ThingItemData item in mThingLs)
            {
                string parentId = item.ParentId;
                if (string.IsNullOrEmpty(parentId))
                {
                    continue;
                }
                //记录自己的父记录
                string pRId = item.ParentRId;
                // The parent must itself be a bound row; rows whose parent was not fetched stay
                // top-level.
                ThingItemData parentPre = findByParentId(parentId, pRId, mThingLs);
                if (parentPre != null)//表明记录有子节点
                {
                    parentPre.HasChilds = true;
                    string childKey = parentId + pRId;
                    if (!mChildDict.ContainsKey(childKey))
                    {
                        List<ThingItemData> newLs = new List<ThingItemData>();
                        mChildDict.Add(childKey, newLs);
                    }
                    IList<ThingItemData> findChildLs = mChildDict[childKey];
                    // Only one recurring copy per ThingId is listed and counted under a parent.
                    // Even so, every child row, including each copy, is added to removeLs, so none
                    // stays top-level.
                    if (item.IsRepeat)
                    {
                        if (!containsBrotherRepeat(item.ThingId, findChildLs))
                        {
                            parentPre.ChildsSum += 1;
                            findChildLs.Add(item);
                        }
                    }
                    else
                    {
                        parentPre.ChildsSum += 1;
                        findChildLs.Add(item);
                    }
                    removeLs.Add(item);
                }
            }
            // Each child list is sorted with the current order parameters.
            sortChilds();
        }

        /// <summary>
        /// 排序子记录
        /// </summary>
        private void sortChilds()
        {
            // The keys are copied first, because assigning mChildDict[key] while enumerating Keys
            // would invalidate the enumerator.
            List<string> ls = new List<string>(mChildDict.Keys);
            foreach (string key in ls)
            {
                mChildDict[key] = SortThings(mChildDict[key]);
            }
        }

        /// <summary>
        /// 系统存储重复Thing的机制决定，此函数判断ls是否包含’[需考虑遍历效率]’
        /// </summary>
        /// <param name="thingId"></param>
        /// <param name="ls"></param>
        /// <returns></returns>
        private bool containsBrotherRepeat(string thingId, IList<ThingItemData> ls)
        {
            // Compares ThingId only, so any copy of the same recurring thing counts as present.
            foreach (ThingItemData item in ls)
            {
                if (item.ThingId.Equals(thingId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 父任务Id和父备份任务Id，获取任务
        /// </summary>
        /// <param name="parentId">记录Id</param>
        /// <param name="parentRId">记录Id</param>
        /// <param name="ls">记录列表</param>
        /// <returns>符合记录</returns>
        private ThingItemData findByParentId(string parentId, string parentRId, IList<ThingItemData> ls)
        {
            foreach (ThingItemData t in ls)
            {
                // parentId and parentRId must not be null, because Equals is called on them.
                if (parentId.Equals(t.ThingId) && (parentRId.Equals(t.RecurId)))
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="ls">数据集</param>
        private void removeAllChilds(IList<ThingItemData> ls)
        {
            if (ls == null)
            {
                return;
            }
            // Rows with children have their flag reset and their stored list removed recursively.
            // The indexer lookup requires an entry for every row with HasChilds.
            foreach (ThingItemData item in ls)
            {
                if (item.HasChilds)
                {
                    item.IsChildsExpand = false;
                    removeAllChilds(mChildDict[item.ThingId + item.RecurId]);
                }
                mThingLs.Remove(item);
            }
        }

        /// <summary>
        /// 处理子记录HasData
        /// </summary>
        private void handleChildThingsByHasData()
        {
            // Open rows are collected first and collapsed afterwards, because removing from
            // mThingLs while enumerating it would throw. An open grandchild parent is itself a row
            // in mThingLs, so it is collected too.
            List<ThingItemData> removeChilds = new List<ThingItemData>();
            foreach (ThingItemData item in mThingLs)
            {
                if (item.HasChilds && item.IsChildsExpand)
                {
                    removeChilds.Add(item);
                }
            }
            foreach (ThingItemData item in removeChilds)
            {
                item.IsChildsExpand = false;
                IList<ThingItemData> removeChildLs = mChildDict[item.ThingId + item.RecurId];
                if (removeChildLs != null)
                {
                    foreach (ThingItemData item2 in removeChildLs)
                    {
                        mThingLs.Remove(item2);
                    }
                }
            }
        }

        /// <summary>
        /// 得到已经打开的子记录ID
        /// </summary>
        /// <returns></returns>
        private IList<string> GetChildExpandItemLs()
        {
            IList<string> ls = new List<string>();
            foreach (ThingItemData item in mThingLs)
            {
                if (item.HasChilds && item.IsChildsExpand)
                {
                    // The '&' separator is split apart again in RecoverChildsExpandStatus.
                    ls.Add(item.ThingId + "&" + item.RecurId);
                }
            }
            return ls;
        }

        /// <summary>
        /// 恢复子记录的展开status
        /// </summary>
        /// <param name="parentExpandItemLs"></param>
        private void RecoverChildsExpandStatus(IList<string> parentExpandItemLs)
        {
            if (parentExpandItemLs == null || parentExpandItemLs.Count < 1)
            {
                return;
            }
            if (mThingLs == null)
            {
                return;
            }
            // Parents are reopened in captured order. A nested parent comes back only if its own
            // parent was reopened earlier, because only rows in mThingLs are found.
            foreach (string item in parentExpandItemLs)
            {
                string[] arr = item.Split('&');
                ThingItemData parentT = findByThingId(arr[0], arr[1], mThingLs);
                if (parentT != null && parentT.HasChilds && !parentT.IsChildsExpand)
                {
                    toggleChildsItem(parentT, true);
                }
            }
        }

        /// <summary>
        /// 处理重复记录BindThing
        /// </summary>
        /// <param name="removeLs"></param>
        private void handleRepeatByBindData(IList<ThingItemData> removeLs)
        {
            mRepeaDict.Clear(); //不能放循环里面，要不第二次会把第一次的给清空了
            if (mThingLs == null)
            {
                return;
            }
            List<ThingItemData> ls = null;
            // The first row met for each recurring ThingId stays visible and owns the dictionary
            // entry. Every later row with that ThingId is added to that entry's list and marked
            // for removal.
            foreach (ThingItemData item in mThingLs)
            {
                if (item.IsRepeat)
                {
                    if (mRepeaDict.ContainsKey(item.ThingId))
                    {
                        // The row joins the list kept for its own ThingId, wherever it appears in
                        // the data.
                        mRepeaDict[item.ThingId].Add(item);
                        removeLs.Add(item);
                        item.IsRepeatFirst = false;
                    }
                    else
                    {
                        ls = new List<ThingItemData>();
                        item.IsRepeatFirst = true;
                        // The first row starts collapsed; RecoverRepeatExpandStatus may reopen it
                        // later.
                        item.IsRepeatExpand = false;
                        mRepeaDict.Add(item.ThingId, ls);
                    }
                }
            }
            foreach (ThingItemData item in mThingLs)
            {
                if (item.IsRepeat && item.IsRepeatFirst)
                {
                    // For example, a first row with two stored copies gets 2 + 1 = 3, while every
                    // other row gets 0.
                    item.RepeatSum = GetRepeatSum(item);
                }
                else
                {
                    item.RepeatSum = 0;
                }
            }
        }

        /// <summary>
        /// 获取指定记录重复记录数目
        /// </summary>
        /// <param name="t">指定记录</param>
        /// <returns>记录数</returns>
        private int GetRepeatSum(ThingItemData t)
        {
            if (!mRepeaDict.ContainsKey(t.ThingId))
            {
                // Returns -1 when the ThingId has no entry.
                return -1;
            }
            IList<ThingItemData> ls = mRepeaDict[t.ThingId];
            if (ls == null)
            {
                return -1;
            }
            return ls.Count + 1;
        }

        /// <summary>
        /// 得到父件expand状态
        /// </summary>
        private IList<string> GetRepeatExpandItemLs()
        {
            List<string> expandItemLs = new List<string>();
            foreach (ThingItemData item in mThingLs)
            {
                // Open repeat groups are remembered by ThingId only.
                if (item.IsRepeat && item.IsRepeatFirst && item.IsRepeatExpand)
                {
                    expandItemLs.Add(item.ThingId);
                }
            }
            return expandItemLs;
        }

        /// <summary>
        /// 恢复父件expand状态
        /// </summary>
        private void RecoverRepeatExpandStatus(IList<string> repeatExpandItemLs)
        {
            if (repeatExpandItemLs != null && repeatExpandItemLs.Count > 0)
            {
                // Rows are gathered before toggling, because toggleRepeatItem inserts into
                // mThingLs.
                List<ThingItemData> ls = new List<ThingItemData>();
                foreach (ThingItemData item in mThingLs)
                {
                    if (item.IsRepeat && item.IsRepeatFirst && !item.IsRepeatExpand && repeatExpandItemLs.Contains(item.ThingId))
                    {
                        ls.Add(item);
                    }
                }
                foreach (ThingItemData item in ls)
                {
                    toggleRepeatItem(item, true);
                }
            }
        }

        /// <summary>
        /// 处理重复记录HasData
        /// </summary>
        private void handleRepeatThingsByHasData()
        {
            List<ThingItemData> removeChilds = new List<ThingItemData>();
            foreach (ThingItemData item in mThingLs)
            {
                if (item.IsRepeat && item.IsRepeatFirst && item.IsRepeatExpand)
                {
                    removeChilds.Add(item);
                }
            }
            foreach (ThingItemData item in removeChilds)
            {
                item.IsRepeatExpand = false;
                // The indexer requires an entry for this ThingId; BindData creates one for every
                // first row.
                IList<ThingItemData> removeChildLs = mRepeaDict[item.ThingId];
                if (removeChildLs != null)
                {
                    foreach (ThingItemData item2 in removeChildLs)
                    {
                        mThingLs.Remove(item2);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化ImageList
        /// </summary>
        private void initImageList()
        {
            mImageListArrow = new ImageList();
            mImageListArrow.ImageSize = new System.Drawing.Size(16, 16);
            mImageListArrow.TransparentColor = System.Drawing.Color.Magenta;
            // AddStrip cuts the strip into 16x16 images. setListImage picks from three groups
            // spaced five apart: closed at Priority - 1, open at Priority + 4 and leaf at Priority
            // + 9. For example, Priority 2 gives 1, 6 or 11.
            mImageListArrow.Images.AddStrip(global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.arrow);
        }

        /// <summary>
        /// 对记录设置Level
        /// </summary>
        private void setListImage()
        {
            bool isOutline = mListParam.ListType == emThingListType.Outline;
            for (int i = 0; i < mThingLs.Count; i++)
            {
                ThingItemData item = mThingLs[i];
                if (isOutline && i == 0)
                {
                    // In an outline, the first row's image follows mIsAllExpland rather than its
                    // own expand flag.
                    item.LevelImage = mImageListArrow.Images[mIsAllExpland ? item.Priority + 4 : item.Priority - 1];
                }
                else if (item.HasChilds)
                {
                    item.LevelImage = mImageListArrow.Images[item.IsChildsExpand ? item.Priority + 4 : item.Priority - 1];
                }
                else
                {
                    item.LevelImage = mImageListArrow.Images[item.Priority + 9];
                }
            }
        }

        #endregion
    }
}
