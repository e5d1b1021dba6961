/*
 * Keeps a shared in-memory tree of tags and the operations that change it. The tree is built
 * lazily from TagDao.GetAll() under a synthetic root with id "0". Each tag gets a Parent link, a
 * dot-joined FullName, a TagType from TagParse and a thing count, and top-level tags of a type
 * below General are left out. Lookups walk the tree recursively from the root. Edit, Add, Del and
 * SetSort write through TagDao; only on success do they null the static cache, so the next
 * TagCache read rebuilds it, and then they raise TagHandled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.DBAccess;

namespace Selvetix.dorviRo.WinPc.Sys
{
    #region TagSys

    /// <summary>
    /// 标签处理委托
    /// </summary>
    public delegate void TagHandler(TagHandleArgs arg);

    /// <summary>
    /// 标签处理参数
    /// </summary>
    public sealed class TagHandleArgs : EventArgs
    {
        /// <summary>
        /// Null when the TagCache setter raises ReCache; for Edit, Add, Del and Sort it is the tag
        /// that was changed.
        /// </summary>
        public Tag theTag;
        public emTagHandleType doType;

        public TagHandleArgs(Tag tag, emTagHandleType t)
        {
            this.theTag = tag;
            this.doType = t;
        }
    }

    /// <summary>
    /// 标签处理类型
    /// </summary>
    public enum emTagHandleType
    {
        /// <summary>
        /// 增
        /// </summary>
        Add = 0,
        /// <summary>
        /// 编辑
        /// </summary>
        Edit = 1,

        /// <summary>
        /// 删除
        /// </summary>
        Del = 2,

        /// <summary>
        /// 排序
        /// </summary>
        Sort = 3,

        /// <summary>
        /// 重建缓存
        /// </summary>
        ReCache = 4
    }

    /// <summary>
    /// 标签操作
    /// </summary>
    public sealed class TagSys
    {
        /// <summary>
        /// 标签处理事件
        /// </summary>
        public static event TagHandler TagHandled;

        /// <summary>
        /// Object locker
        /// </summary>
        private static readonly object lockRoot = new object();

        /// <summary>
        /// 标签缓存
        /// </summary>
        private static volatile Tag _tagCache = null;

        /// <summary>
        /// 标签的缓存
        /// </summary>
        public static Tag TagCache
        {
            // Double-checked locking: the first test skips the lock once the tree exists, and the
            // second stops two threads that both saw null from building twice.
            get
            {
                if (_tagCache == null)
                {
                    lock (lockRoot)
                    {
                        if (_tagCache == null)
                        {
                            BuildTagCache();
                        }
                    }
                }
                return _tagCache;
            }

            // Assigning any value, null included, raises ReCache with a null tag; assigning null
            // also makes the next read rebuild the tree from the database.
            set
            {
                _tagCache = value;

                if (TagHandled != null)
                {
                    TagHandled(new TagHandleArgs(null, emTagHandleType.ReCache));
                }
            }
        }

        /// <summary>
        /// 设置缓存，但不触发标签处理事件
        /// </summary>
        public static void SetCacheNullNotTagHandled()
        {
            // The next read of TagCache rebuilds the tree, but subscribers are not told.
            _tagCache = null;
        }

        /// <summary>
        /// 构建标签缓存
        /// </summary>
        private static void BuildTagCache()
        {
            // The root's id "0" matches the ParentId of top-level tags. Because it stays in the
            // tree, GetFromCacheById("0") returns it, and Add relies on that when no parent is
            // given.
            Tag root = new Tag();
            root.TagId = "0";
            root.Name = "root";
            root.Parent = null;

            //从最顶层开始
            IList<Tag> ls = new TagDao().GetAll();
            // Only top-level tags are filtered by type; a tag below General is left out together
            // with its whole subtree, since children are only built under tags already attached.
            IEnumerable<Tag> lv1 = from a in ls where a.ParentId == "0" select a;
            foreach (Tag tag in lv1)
            {
                tag.FullName = tag.Name;
                tag.Parent = root;
                // The type is parsed before the filter below, which decides from it whether this
                // top-level tag is kept.
                tag.TagType = TagParse.GetTagType(tag.Expression, true);
                //只有我的标签
                if (tag.TagType >= emTagType.General)
                {
                    root.ChildTags.Add(tag);
                    BuildTagCache(tag, ls);
                }
            }

            //标签的事项数量
            SetTodoSum(root, TagDao.GetTagThingSum());
            // The field is assigned only after the tree and its counts are complete, so a reader
            // outside the lock sees either null or a finished tree, never a partial one.
            _tagCache = root;
        }

        /// <summary>
        /// 构建标签缓存
        /// </summary>
        private static void BuildTagCache(Tag t, IList<Tag> ls)
        {
            IEnumerable<Tag> lv = from a in ls where a.ParentId == t.TagId select a;
            foreach (Tag tag in lv)
            {
                tag.FullName = t.FullName + "." + tag.Name;
                tag.Parent = t;
                tag.TagType = TagParse.GetTagType(tag.Expression, true);

                t.ChildTags.Add(tag);

                BuildTagCache(tag, ls);
            }
        }

        /// <summary>
        /// Walks the descendants of t but not t itself, so the root never gets a count. A tag
        /// missing from the dictionary, which is keyed by TagId, is set to 0, so an old count is
        /// always overwritten.
        /// </summary>
        private static void SetTodoSum(Tag t, Dictionary<string, int> todoSumDic)
        {
            foreach (Tag tag in t.ChildTags)
            {
                if (todoSumDic.ContainsKey(tag.TagId))
                {
                    tag.ThingSum = todoSumDic[tag.TagId];
                }
                else
                {
                    tag.ThingSum = 0;
                }
                SetTodoSum(tag, todoSumDic);
            }
        }

        /// <summary>
        /// 各标签下大纲的数量
        /// </summary>
        public Dictionary<string, int> getHasOutlineTagThingsSum()
        {
            return TagDao.GetOutlineTagThingSum();
        }

        /// <summary>
        /// 重计数量
        /// </summary>
        public static void ReSetTagCacheTodoNum()
        {
            // If the cache is null, reading TagCache first builds it, which already sets the
            // counts, and then they are set again from a second query.
            SetTodoSum(TagCache, TagDao.GetTagThingSum());
        }

        /// <summary>
        /// 获取常用标签
        /// </summary>
        /// <returns></returns>
        public static IList<Tag> GetOften()
        {
            List<Tag> ls = new List<Tag>();
            // Depth-first pre-order: a parent comes before its children, and siblings follow
            // ChildTags order.
            GetOften(TagCache, ls);

            return ls;
        }
        private static void GetOften(Tag parent, IList<Tag> ls)
        {
            if(parent==null)
                return;
            foreach (var tag in parent.ChildTags)
            {
                if (tag.IsOften)
                    ls.Add(tag);
                GetOften(tag, ls);
            }
        }

        /// <summary>
        /// 根据名称从缓存里获取标签
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Tag GetFormCacheByName(string name)
        {
            return GetByName(name, TagCache);
        }

        /// <summary>
        /// Case-insensitive, and it checks the given node before its children, so the first match
        /// in depth-first order wins; names may repeat across levels. A search for "ROOT" returns
        /// the synthetic root. A null name throws at Equals.
        /// </summary>
        private static Tag GetByName(string name, Tag tag)
        {
            if (name.Equals(tag.Name, StringComparison.OrdinalIgnoreCase))
                return tag;

            foreach (var child in tag.ChildTags)
            {
                Tag t = GetByName(name, child);
                if (t != null)
                    return t;
            }

            return null;
        }

        /// <summary>
        /// 根据完整名称从缓存里获取标签
        /// </summary>
        /// <param name="fullName"></param>
        /// <returns></returns>
        public static Tag GetFormCacheByFullName(string fullName)
        {
            return GetByFullName(fullName, TagCache);
        }
       
        private static Tag GetByFullName(string fullName, Tag tag)
        {
            if (fullName.Equals(tag.FullName, StringComparison.OrdinalIgnoreCase))
                return tag;

            foreach (var child in tag.ChildTags)
            {
                Tag t = GetByFullName(fullName, child);
                if (t != null)
                    return t;
            }

            return null;
        }

        /// <summary>
        /// 根据id从缓存里获取标签
        /// </summary>
        /// <param name="tagId"></param>
        /// <returns></returns>
        public static Tag GetFromCacheById(string tagId)
        {
            return GetById(tagId, TagCache);
        }
        /// <summary>
        /// Exact, case-sensitive comparison; "0" returns the synthetic root.
        /// </summary>
        private static Tag GetById(string tagId, Tag tag)
        {
            if (tagId == tag.TagId)
                return tag;

            foreach (var child in tag.ChildTags)
            {
                Tag t = GetById(tagId, child);
                if (t != null)
                    return t;
            }

            return null;
        }

        /// <summary>
        /// 根据完整名获取一个克隆的Tag（这里绝对不能用缓存里获取的，会导致误修改）
        /// </summary>
        /// <param name="fullName"></param>
        /// <returns></returns>
        public static Tag GetCloneFromCache(string fullName)
        {
            if (string.IsNullOrWhiteSpace(fullName))
                return null;
            return GetClone(fullName, TagCache);
        }
        /// <summary>
        /// Starts from the children, so the root is never cloned or returned; the first child whose
        /// FullName matches case-insensitively is cloned.
        /// </summary>
        private static Tag GetClone(string fullName, Tag tag)
        {
            foreach (var child in tag.ChildTags)
            {
                if (fullName.Equals(child.FullName, StringComparison.OrdinalIgnoreCase))
                    return child.Clone();

                Tag t = GetClone(fullName, child);
                if (t != null)
                    return t;
            }
            return null;
        }

        /// <summary>
        /// 获取某项目的标签
        /// </summary>
        /// <param name="thingId"></param>
        /// <returns></returns>
        public IList<Tag> GetByThing(string thingId)
        {
            // The tags from the DAO are separate objects; only FullName is taken from the cached
            // copy. A tag not found in the cache, such as one under a filtered-out top-level tag,
            // keeps the FullName the DAO gave it.
            IList<Tag> ls = new TagDao().GetByThing(thingId);
            if (ls == null)
                return null;
            foreach (var tag in ls)
            {
                Tag t = GetFromCacheById(tag.TagId);
                if (t != null)
                    tag.FullName = t.FullName;
            }
            return ls;

        }
       

        /// <summary>
        /// 在所有兄弟节点中查找相同名称的标签
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        private static Tag GetSameNameTagFromBrothers(Tag tag)
        {
            // The parent is looked up in the cache, so tag.ParentId must already be set to an id
            // present there ("0" for top level).
            Tag pTag = GetFromCacheById(tag.ParentId);

            // Matching on id as well as name lets a tag keep its own name when edited without
            // being reported as a duplicate.
            foreach (var brother in pTag.ChildTags)
            {
                //不比较自身
                if (brother.Name.Equals(tag.Name, StringComparison.OrdinalIgnoreCase) && brother.TagId != tag.TagId)
                    return brother;
            }

            return null;
        }

        /// <summary>
        /// 编辑标签.返回-1表示名称重复，0错误，1成功
        /// </summary>
        /// <param name="t"></param>
        public int Edit(Tag t, Tag oldTag)
        {
            // Copying the stored id lets the sibling check skip the tag being edited. ParentId is
            // not copied from oldTag, so t must already carry it.
            t.TagId = oldTag.TagId;
            Tag theSame=GetSameNameTagFromBrothers(t);
            if (theSame != null)
                return -1;

            // An empty expression is stored as General with an empty value so the field is never
            // empty in the database.
            if (t.Expression == string.Empty)
                t.Expression = emTagType.General.ToString() + "=''" ;

            // On success the cache is cleared before the event is raised, so handlers that read
            // TagCache get a freshly rebuilt tree that includes the change.
            bool r = new TagDao().Edit(t, oldTag);
            if (r)
            {
                _tagCache = null;
                if (TagHandled != null)
                    TagHandled(new TagHandleArgs(t, emTagHandleType.Edit));
            }
            if (!r)
                return 0;
            return 1;
        }


        /// <summary>
        /// 添加标签,返回-1表示名称重复，0错误，1成功
        /// </summary>
        /// <param name="t">新Tag</param>
        /// <param name="parentTag">父标签类，在创建缓存时会用到</param>
        /// <param name="doTagHandled">标记此次操作是否需要触发标签处理事件,用于批量添加标签时不频繁触发事件而造成性能损失</param>
        /// <returns></returns>
        public static int Add(Tag t, Tag parentTag, bool doTagHandled)
        {
            if (t == null)
                return 0;

            // A fresh id from ConfigSys.GetGuid() is assigned before the duplicate check, so on a
            // -1 or 0 result t is still left holding the new id and the other derived fields.
            string newTagId = ConfigSys.GetGuid();
            t.TagId = newTagId;
            
            if (t.Expression == string.Empty)
                t.Expression = emTagType.General.ToString() + "=''";

            t.ThingSum = 0;

            // A null parent means top level: the synthetic root is taken from the cache.
            if (parentTag == null)
                parentTag = TagSys.GetFromCacheById("0");

            t.FullName = parentTag.TagId == "0" ? t.Name : parentTag.FullName + "." + t.Name;

            t.ParentId = parentTag.TagId;
            t.Parent = parentTag;


            //标签排序数
            if (parentTag.ChildTags.Count < 1)
                t.SortNumber = 1;
            else
            {
                Tag lastTag= parentTag.ChildTags.Last();
                t.SortNumber = lastTag.SortNumber + 1;
            }
            


            // t is not yet in parentTag.ChildTags; the check finds the parent again in the cache
            // by the ParentId set above.
            Tag sameParentTag = GetSameNameTagFromBrothers(t);
            if (sameParentTag != null)
                return -1;


            t.TagType = TagParse.GetTagType(t.Expression, true);

            bool r = new TagDao().Add(t, "");
            //在tags.add没有成功时不应该刷新tagcache的缓存
            if (r && doTagHandled)
            {
                // When doTagHandled is false, nothing is cleared even on success, so the new tag
                // stays out of the cached tree until something clears or resets the cache.
                _tagCache = null;
                if (TagHandled != null)
                    TagHandled(new TagHandleArgs(t, emTagHandleType.Add));
            }
            if (!r)
                return 0;
            return 1;

        }

        /// <summary>
        /// 删除标签
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public bool Del(Tag tag)
        {
            // The cached instance, not the argument, is passed to the DAO and reported to
            // subscribers.
            Tag t = GetFromCacheById(tag.TagId);

            bool r = new TagDao().Del(t);
            if (r)
            {
                _tagCache = null;
                if (TagHandled != null)
                    TagHandled(new TagHandleArgs(t, emTagHandleType.Del));
            }

            return r;
        }

        /// <summary>
        /// 设置标签的排序,成功返回1,-2名称重复,-3目标是其子标签,0错误
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="targetTag"></param>
        public int SetSort(Tag tag, Tag targetTag)
        {
            //检查一下targetTag和tag的层级关系,防止循环引用问题
            //检查下targetTag是不是tag的子标签
            if (IsChilder(targetTag.TagId, tag))
                return -3;

            // targetTag.Parent must be set, as it is for tags taken from the cached tree; these
            // siblings are the level the tag moves into.
            IList<Tag> children = targetTag.Parent.ChildTags;
            //检查当前层级里是否有此名称的标签   
            foreach (var t in children)
            {
                if (t.TagId != tag.TagId && t.Name.Equals(tag.Name, StringComparison.OrdinalIgnoreCase))
                    return -2;
            }

            // The tag joins the target's level and is placed immediately before the target.
            tag.ParentId = targetTag.ParentId;

            List<Tag> backsTas = null;

            //获取目标标签的下面标签
            int Current_target_target_index = children.IndexOf(targetTag);
            // If the target is first (index 0) or not in the list (-1), the tag goes one below it:
            // a target at 1 gives 0.
            if (Current_target_target_index < 1)
                tag.SortNumber = targetTag.SortNumber - 1;
            else
            {
                // Otherwise the tag takes the midpoint between the previous sibling and the
                // target: 2 and 3 give 2.5.
                double preSortNumber = children[Current_target_target_index - 1].SortNumber;
                double nextSortNumber = targetTag.SortNumber;
                double span = nextSortNumber - preSortNumber;

                //有排序数相同的标签存在时,就调整此层级下的排序数
                if (span == 0)
                {
                    double sn = nextSortNumber;
                    backsTas = new List<Tag>();
                    for (int i = Current_target_target_index; i < children.Count; i++)
                    {
                        Tag t = children[i];
                        if (t.TagId == tag.TagId)
                            continue;
                        t.SortNumber = ++sn;
                        backsTas.Add(t);
                    }

                    span = 1;
                }

                double d1 = span / 2;
                double d2 = preSortNumber + d1;
                tag.SortNumber = d2;
            }

            // backsTas is null unless siblings were renumbered; the renumbered siblings are passed
            // to the DAO along with the moved tag.
            bool r = new TagDao().SetSort(tag, backsTas);
            if (!r)
                return 0;

            _tagCache = null;
            if (TagHandled != null)
                TagHandled(new TagHandleArgs(tag, emTagHandleType.Sort));
            return 1;
        }
        /// <summary>
        /// 检查id为tagId的标签是不是t的子集
        /// </summary>
        /// <param name="tagId"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public static bool IsChilder(string tagId, Tag t)
        {
            // Only descendants are searched, not t itself, so passing t's own id returns false
            // unless that id also appears below it.
            foreach (Tag c in t.ChildTags)
            {
                if (c.TagId == tagId)
                    return true;

                if (IsChilder(tagId, c)) return true;
            }

            return false;
        }
    }
    #endregion
}
