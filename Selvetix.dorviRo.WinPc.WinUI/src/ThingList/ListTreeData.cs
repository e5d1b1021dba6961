/*
 * Turns a thing and its descendants into a flat, ordered list of rows for a tree-like list view.
 * ListTreeData wraps one thing with its depth, expanded flag and arrow image. ListTreeDataProvider
 * first loads children recursively into each thing's ChildList, then walks that tree depth first,
 * adding a row for each child of an expanded node. Expanded ids live in one comma-delimited string
 * that is read from and written back to ConfigCenter per root thing. BindData(thing, status) must
 * run before the toggle methods, which rebuild from mThingTree and mExplandIds.
 */
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    #region ListTreeData
    public sealed class ListTreeData
    {
        public ListTreeData(Entity.Thing t)
        {
            mThing = t;
        }
        private Entity.Thing mThing;
        private bool isExpand;
        private Image levelImage;
        /// <summary>
        /// Depth in the tree; the provider gives the root row 0.
        /// </summary>
        private int mLevel = 1;
        public string ThingId
        {
            get
            {
                return mThing.ThingId;
            }
        }
        public Entity.Thing Thing
        {
            get
            {
                return mThing;
            }
            set
            {
                mThing = value;
            }
        }
        public int Level
        {
            get
            {
                return mLevel;
            }
            set
            {
                mLevel = value;
            }
        }
        public int PaddingLeft
        {
            get
            {
                // Indent grows by 20 per level, e.g. level 3 gives 60.
                return mLevel * 20;
            }
        }
        public bool IsExpand
        {
            get
            {
                return isExpand;
            }
            set
            {
                isExpand = value;
            }
        }
        public override string ToString()
        {
            // Shows the title, or an empty string when no thing is held.
            if (mThing != null)
            {
                return mThing.Title;
            }
            return "";
        }
        public Image LevelImage
        {
            get
            {
                return levelImage;
            }
            set
            {
                levelImage = value;
            }
        }
    }
    #endregion
    #region ListTreeDataProvider
    public sealed class ListTreeDataProvider
    {
        public ListTreeDataProvider()
        {
            mData = new List<ListTreeData>();
            InitImageList();
        }
        /// <summary>
        /// Rows in display order; after a bind with a non-null thing, row 0 is the root.
        /// </summary>
        private List<ListTreeData> mData;
        private Entity.Thing mThingTree;
        private emThingStatus mStatus = emThingStatus.All;
        /// <summary>
        /// Depth counter for BindNote's recursion; it is back to 0 after each full walk.
        /// </summary>
        private int mLevel = 0;
        /// <summary>
        /// Ids of expanded nodes separated by commas; lookups test for ",id," so whole ids match,
        /// not prefixes.
        /// </summary>
        private string mExplandIds = "";
        private ImageList mImageListArrow;
        public IList<ListTreeData> List
        {
            get
            {
                return mData;
            }
        }

        public void BindData(Entity.Thing thing, emThingStatus status)
        {
            mData.Clear();
            mThingTree = thing;
            mStatus = status;
            // A null thing leaves an empty list and skips the config lookup.
            if (mThingTree == null)
            {
                return;
            }
            mExplandIds = ConfigCenter.GetThingTreeExplandStr(mThingTree.ThingId);
            this.BindData();
        }
        private void BindData()
        {
            mData.Clear();
            // BuildDescendantsTree leaves ChildList untouched when a node has no children, so the
            // root's old children are cleared first.
            mThingTree.ChildList.Clear();
            ListTreeData l = new ListTreeData(mThingTree);
            l.Level = 0;
            l.IsExpand = (mExplandIds.Contains("," + l.ThingId + ","));
            mData.Add(l);
            // The whole descendant tree is loaded before any child row is added, so each row can
            // tell from ChildList whether it has children even while collapsed.
            BuildDescendantsTree(mThingTree);
            BindNote(mThingTree);

            SetListImage();
        }
        /// <summary>
        /// 构造任务树.
        /// </summary>
        /// <param name="parent">父级任务。</param>
        private void BuildDescendantsTree(Entity.Thing parent)
        {
            if (parent == null)
            {
                return;
            }
            IList<Entity.Thing> list = ThingSys.GetChilds(parent.ThingId, mStatus);
            if (list.Count < 1)
            {
                return;
            }
            list = RemoveRecur(list);
            list = ThingSort.SortListTree(list);
            parent.ChildList = list;
            foreach (Entity.Thing t in list)
            {
                // Children of recurring things are not loaded, so their rows show as leaves.
                if (t.RecuType == emThingRecurType.NoRecur)
                {
                    BuildDescendantsTree(t);
                }
            }
        }
        #region RemoveRecur
        private List<Entity.Thing> RemoveRecur(IList<Entity.Thing> ls)
        {
            ThingSort.SortListByIdStartDate(ls, true);
            List<Entity.Thing> ls2 = new List<Entity.Thing>();
            int len = ls.Count;
            for (int i = 0; i < len; i++)
            {
                Entity.Thing t = ls[i];
                if (t.RecuType == emThingRecurType.NoRecur)
                {
                    ls2.Add(t);
                    continue;
                }
                if (HasId(ls2, t.ThingId))
                {
                    continue;
                }
                if (t.Status == emThingStatus.Todo)
                {
                    ls2.Add(t);
                    continue;
                }
                if (i == len - 1 || ls[i + 1].ThingId != t.ThingId)
                {
                    ls2.Add(t);
                }
            }
            return ls2;
        }
        private bool HasId(IList<Entity.Thing> ls, string id)
        {
            foreach (var item in ls)
            {
                if (item.ThingId == id)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        /// <summary>
        /// 绑定任务.
        /// </summary>
        /// <param name="parent">父级任务。</param>
        private void BindNote(Entity.Thing parent)
        {
            if (parent == null)
            {
                return;
            }
            // mLevel goes up on entry and down on exit, so each child's Level is its depth: root
            // children 1, grandchildren 2.
            mLevel++;
            foreach (Entity.Thing t in parent.ChildList)
            {
                ListTreeData l = new ListTreeData(t);
                l.Level = mLevel;
                bool isExp = mExplandIds.Contains("," + t.ThingId + ",");
                // A row counts as expanded only when its id is listed and it has children; the
                // recursion still runs for a listed id, which adds nothing when ChildList is
                // empty.
                l.IsExpand = isExp && (t.ChildList.Count > 0);
                mData.Add(l);
                if (isExp)
                {
                    BindNote(t);
                }
            }
            mLevel--;
        }
        /// <summary>
        /// Rebuilds rows from the already-loaded tree without querying children again, after a
        /// change to the expanded set.
        /// </summary>
        private void ReBindNote()
        {
            mData.Clear();
            ListTreeData l = new ListTreeData(mThingTree);
            l.Level = 0;
            l.IsExpand = (mExplandIds.Contains("," + l.ThingId + ","));
            mData.Add(l);
            BindNote(mThingTree);
            SetListImage();
        }
        #region image
        private void InitImageList()
        {
            mImageListArrow = new ImageList();
            mImageListArrow.ImageSize = new Size(16, 16);
            mImageListArrow.TransparentColor = Color.Magenta;
            // Cuts the arrow strip into 16x16 images in order, with magenta treated as
            // transparent.
            mImageListArrow.Images.AddStrip(Properties.Resources.arrow);
        }
        private void SetListImage()
        {
            for (int i = 0; i < mData.Count; i++)
            {
                ListTreeData l = mData[i];
                if (i == 0)
                {
                    // The index depends on Priority: collapsed nodes use Priority - 1, expanded
                    // ones Priority + 4, childless rows Priority + 9, so Priority 2 gives 1, 6 or
                    // 11. The root always takes an arrow image, even without children.
                    l.LevelImage = mImageListArrow.Images[l.IsExpand ? l.Thing.Priority + 4 : l.Thing.Priority - 1];
                }
                else if (l.Thing.ChildList.Count > 0)
                {
                    l.LevelImage = mImageListArrow.Images[l.IsExpand ? l.Thing.Priority + 4 : l.Thing.Priority - 1];
                }
                else
                {
                    l.LevelImage = mImageListArrow.Images[l.Thing.Priority + 9];
                }
            }
        }
        #endregion
        #region toogle
        public void ToogleAll()
        {
            // Starts from an empty set. If the root is collapsed, the root and every descendant
            // with children are added, expanding all; otherwise the set stays empty, collapsing
            // all.
            mExplandIds = "" + ',';
            if (!mData[0].IsExpand)
            {
                mExplandIds = mExplandIds + mThingTree.ThingId + ",";
                GetExplandAllId(mThingTree);
            }
            ReBindNote();
            ConfigCenter.SetThingTreeExplandStr(mThingTree.ThingId, mExplandIds);
        }
        private void GetExplandAllId(Entity.Thing parent)
        {
            foreach (Entity.Thing t in parent.ChildList)
            {
                if (t.ChildList.Count > 0)
                {
                    // Only nodes with children are listed, but the walk goes into every child.
                    mExplandIds = mExplandIds + t.ThingId + ",";
                }
                GetExplandAllId(t);
            }
        }
        public void ToggleItem(ListTreeData t)
        {
            if (t.IsExpand)
            {
                // Replacing ",id," with "," drops one id and keeps the separators, e.g. ",a,b,"
                // becomes ",b,". Adding appends "id," and relies on the string ending in a comma.
                mExplandIds = mExplandIds.Replace("," + t.ThingId + ",", ','.ToString());
            }
            else
            {
                mExplandIds = mExplandIds + t.ThingId + ",";
            }
            ReBindNote();
            // The new set is saved under the root's id, so each root keeps its own expand state.
            ConfigCenter.SetThingTreeExplandStr(mThingTree.ThingId, mExplandIds);
        }
        /// <summary>
        /// 折叠.
        /// </summary>
        /// <param name="position"></param>
        /// <returns>-1:不可折叠，0:不可删除节点，>0:折叠节点数。</returns>
        public int Collapse(int position)
        {
            // Returns -1 for a collapsed row; otherwise removes the rows directly after it with a
            // greater level, its visible descendants, and returns how many. For levels 1,2,3,2,1
            // collapsing the first removes the next three.
            ListTreeData l = mData[position];
            if (!l.IsExpand)
            {
                return -1;
            }
            Entity.Thing t = l.Thing;

            int offset = mData.Count;
            List<ListTreeData> ns = new List<ListTreeData>();
            for (int i = position + 1; i < offset; i++)
            {
                ListTreeData li = mData[i];
                if (li.Level <= l.Level)
                {
                    break;
                }
                ns.Add(li);
            }
            if (ns.Count > 0)
            {
                foreach (ListTreeData dt in ns)
                {
                    mData.Remove(dt);
                }
                // The id leaves the in-memory expanded set only; ConfigCenter is not written here.
                mExplandIds = mExplandIds.Replace("," + t.ThingId + ",", ','.ToString());
            }
            return ns.Count;
        }
        #endregion
        public ListTreeData Get(int index)
        {
            // A negative or out-of-range index returns null instead of throwing.
            if (mData == null || index < 0 || index >= mData.Count)
            {
                return null;
            }
            return mData[index];
        }
    }
    #endregion
}
