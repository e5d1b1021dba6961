using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Selvetix.dorviRo.WinPc.DBAccess;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.Sys
{
    /// <summary>
    /// 事情的逻辑: 增删改、重复实例、回收站、文件夹缓存、排序、标签与提醒。
    /// 库中时间为UTC, 交给调用者的为软件时间。每次修改成功后触发 EventHandled。
    /// </summary>
    public sealed class ThingSys
    {
        /// <summary>
        /// 事情处理事件, 每次修改成功后触发
        /// </summary>
        public static event TtThingHandler EventHandled;

        private static void OnHandled(Thing t, emThingHandleType type)
        {
            TtThingHandler h = EventHandled;
            if (h != null)
            {
                h(new ThingHandleArgs(t, type));
            }
        }

        #region 文件夹缓存

        private static readonly object lockRoot = new object();
        private static volatile Thing _folderCache = null;

        /// <summary>
        /// 文件夹树的缓存, 根结点 ThingId 为 "0", 各级文件夹在 ChildList 中按排序号排列
        /// </summary>
        public static Thing GetFolderCache()
        {
            if (_folderCache == null)
            {
                lock (lockRoot)
                {
                    if (_folderCache == null)
                    {
                        Thing root = new Thing();
                        root.ThingId = Thing.ROOT_ID;
                        root.Title = "root";
                        root.ThingType = emThingType.Folder;
                        BuildFolderCache(root);
                        _folderCache = root;
                    }
                }
            }
            return _folderCache;
        }

        private static void BuildFolderCache(Thing parent)
        {
            foreach (Thing f in ThingDao.GetFolderChilds(parent.ThingId))
            {
                SetUtcTimeToSoftwareTime(f);
                parent.ChildList.Add(f);
                BuildFolderCache(f);
            }
        }

        public static void SetFolderCacheNull()
        {
            _folderCache = null;
        }

        public static Thing GetFolderFromCache(string thingId)
        {
            return GetFolderById(thingId, GetFolderCache());
        }

        private static Thing GetFolderById(string thingId, Thing folder)
        {
            if (folder.ThingId == thingId)
            {
                return folder;
            }
            foreach (Thing child in folder.ChildList)
            {
                Thing t = GetFolderById(thingId, child);
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// 检查id为thingId的文件夹是不是t的子孙, t自身不算
        /// </summary>
        public static bool IsFolderChilder(string thingId, Thing t)
        {
            Thing folder = GetFolderFromCache(t.ThingId) ?? t;
            foreach (Thing c in folder.ChildList)
            {
                if (c.ThingId == thingId || IsFolderChilder(thingId, c))
                {
                    return true;
                }
            }
            return false;
        }

        public bool AddFolder(Thing t)
        {
            if (t == null)
            {
                return false;
            }
            t.ThingType = emThingType.Folder;
            t.SortNumber = GetThingSortNum(t.ParentId, null, 0);
            Thing n = PrepareSave(t, t.ThingId);
            bool r = new ThingDao().Add(n);
            if (r)
            {
                t.ThingId = n.ThingId;
                SetFolderCacheNull();
                OnHandled(t, emThingHandleType.FolderAdd);
            }
            return r;
        }

        /// <summary>
        /// 修改文件夹的名称、上级与常用. 返回1成功, -2上级是自己或自己的子孙
        /// </summary>
        public int EditFolder(Thing t)
        {
            if (IsSelfOrChild(t.ThingId, t.ParentId))
            {
                return -2;
            }
            new ThingDao().EditFolder(t);
            SetFolderCacheNull();
            OnHandled(t, emThingHandleType.FolderEdit);
            return 1;
        }

        /// <summary>
        /// 把文件夹移到目标文件夹之前(isLast 时之后), 同一上级. 成功返回1
        /// </summary>
        public int SetFolderSort(Thing from, Thing target, bool isLast)
        {
            Thing parent = GetFolderFromCache(target.ParentId);
            IList<Thing> brothers = parent == null ? new List<Thing>() : parent.ChildList;
            if (!MoveNear(from, target, brothers, isLast))
            {
                return 0;
            }
            SetFolderCacheNull();
            OnHandled(from, emThingHandleType.FolderSort);
            return 1;
        }

        #endregion

        #region 查询

        /// <summary>
        /// Times come out of the store in UTC and are converted in place for display.
        /// </summary>
        private static void SetUtcTimeToSoftwareTime(Thing t)
        {
            t.DTStart = DateTimeSys.UtcToSoftwareTime(t.DTStart);
            t.DTEnd = DateTimeSys.UtcToSoftwareTime(t.DTEnd);
            t.DTFinish = DateTimeSys.UtcToSoftwareTime(t.DTFinish);
            t.LastEditTime = DateTimeSys.UtcToSoftwareTime(t.LastEditTime);
            t.LastModify = DateTimeSys.UtcToSoftwareTime(t.LastModify);
            t.CreateTime = DateTimeSys.UtcToSoftwareTime(t.CreateTime);
        }

        private static IList<Thing> ToSoftwareTime(IList<Thing> ls)
        {
            foreach (Thing t in ls)
            {
                SetUtcTimeToSoftwareTime(t);
            }
            return ls;
        }

        /// <summary>
        /// 单条记录(循环实例用 recurId 区分), 不含提醒与标签列表
        /// </summary>
        public static Thing GetBase(string thingId, string recurId)
        {
            Thing t = ThingDao.GetBase(thingId, recurId ?? "");
            if (t != null)
            {
                SetUtcTimeToSoftwareTime(t);
            }
            return t;
        }

        public Thing Get(string thingId, string recurId)
        {
            Thing t = new Thing();
            t.ThingId = thingId;
            t.RecurId = recurId ?? "";
            return Get(t);
        }

        /// <summary>
        /// 含提醒与标签的完整记录; 循环实例带上源事件的规则
        /// </summary>
        public Thing Get(Thing thing)
        {
            if (thing == null)
            {
                return null;
            }
            Thing t = new ThingDao().Get(thing);
            if (t == null)
            {
                return null;
            }
            SetUtcTimeToSoftwareTime(t);
            t.AlarmList = new AlarmDao().GetByThing(t.ThingId, t.RecurId);
            foreach (Alarm alarm in t.AlarmList)
            {
                AlarmSys.TriggerToTodoTime(alarm);
                alarm.AlarmTime = DateTimeSys.UtcToSoftwareTime(alarm.AlarmTime);
            }
            t.TagList = new TagSys().GetByThing(t.ThingId);
            return t;
        }

        public IList<Thing> GetAll(emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetAll(status));
        }

        public IList<Thing> GetOutTimeTodo(DateTime now)
        {
            return ToSoftwareTime(new ThingDao().GetOutTimeTodo(DateTimeSys.ToUtcTime(now)));
        }

        public int GetTodoSumOutTime(DateTime now)
        {
            return new ThingDao().GetTodoSumOutTime(DateTimeSys.ToUtcTime(now));
        }

        public IList<Thing> GetTodoThings(DateTime start, DateTime end)
        {
            return ToSoftwareTime(new ThingDao().GetTodoThings(DateTimeSys.ToUtcTime(start), DateTimeSys.ToUtcTime(end)));
        }

        public IList<Thing> GetLately(int sum, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetLately(sum, status));
        }

        public IList<Thing> GetOftenList(emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetOftenList(status));
        }

        public IList<Thing> GetByTag(string tagId, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByTag(tagId, status));
        }

        public IList<Thing> GetByTagName(string tagName, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByTagName(tagName, status));
        }

        public IList<Thing> GetByTitle(string key, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByTitle(key, status));
        }

        public IList<Thing> GetByRemark(string key, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByRemark(key, status));
        }

        public static IList<Thing> GetByInTime(DateTime start, DateTime end, emThingStatus status)
        {
            return ToSoftwareTime(ThingDao.GetByInTime(DateTimeSys.ToUtcTime(start), DateTimeSys.ToUtcTime(end), status));
        }

        public IList<Thing> GetByTimeField(emTagType type, DateTime start, DateTime end, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByTimeField(type, DateTimeSys.ToUtcTime(start), DateTimeSys.ToUtcTime(end), status));
        }

        public IList<Thing> GetBySearch(string key, bool isDel)
        {
            return ToSoftwareTime(new ThingDao().GetBySearch(key, isDel));
        }

        public IList<Thing> GetRecycle()
        {
            return ToSoftwareTime(new ThingDao().GetRecycle());
        }

        public int GetRecycleCount()
        {
            return new ThingDao().GetRecycleCount();
        }

        public IList<Thing> GetByPriority(int priority, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByPriority(priority, status));
        }

        public IList<Thing> GetByPriority(int from, int to, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByPriority(from, to, status));
        }

        public IList<Thing> GetByIsCycle(bool isCycle, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByIsCycle(isCycle, status));
        }

        public IList<Thing> GetByIsGoal(bool isGoal, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByIsGoal(isGoal, status));
        }

        public IList<Thing> GetByHasAlarm(bool hasAlarm, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByHasAlarm(hasAlarm, status));
        }

        public IList<Thing> GetByHasRemark(bool hasRemark, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().getByHasRemark(hasRemark, status));
        }

        public IList<Thing> GetByHasTag(bool hasTag, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByHasTag(hasTag, status));
        }

        public IList<Thing> GetByHasInTime(bool hasInTime, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByHasInTime(hasInTime, status));
        }

        public IList<Thing> GetByHasChild(bool hasChild, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByHasChild(hasChild, status));
        }

        public IList<Thing> GetByHasParent(bool hasParent, emThingStatus status)
        {
            return ToSoftwareTime(new ThingDao().GetByHasParent(hasParent, status));
        }

        public IList<Thing> GetRecurList(string thingId)
        {
            return ToSoftwareTime(new ThingDao().GetRecurList(thingId));
        }

        /// <summary>
        /// 大纲即收藏的事情 (IsGoal)
        /// </summary>
        public IList<Thing> getAllOutlineThings(emThingStatus status)
        {
            return GetByIsGoal(true, status);
        }

        public int getOutlineCount(emThingStatus status)
        {
            return getAllOutlineThings(status).Count;
        }

        /// <summary>
        /// 标题含有关键字的大纲
        /// </summary>
        public IList<Thing> getOutlineThingsSearch(string key, emThingStatus status)
        {
            return GetByTitle(key, status).Where(k => k.IsOutline).ToList();
        }

        public static IList<Thing> GetChilds(string parentId, emThingStatus status)
        {
            return ToSoftwareTime(ThingDao.GetChilds(parentId, status));
        }

        /// <summary>
        /// 子事情数, 按状态过滤
        /// </summary>
        public static int GetChildSum(string thingId, emThingStatus status)
        {
            return ThingDao.getChildSum(thingId, status);
        }

        public static void SetChildsSum(IList<Thing> ls, bool isDel)
        {
            ThingDao.SetChildsSum(ls, isDel);
        }

        /// <summary>
        /// 所有子孙事情, 按树的先序排列, 不含自身
        /// </summary>
        public IList<Thing> getDescendants(string thingId, string recurId, emThingStatus status, ThingSys sys)
        {
            List<Thing> ls = new List<Thing>();
            AddDescendants(thingId, status, ls, new HashSet<string>());
            return ls;
        }

        private static void AddDescendants(string thingId, emThingStatus status, List<Thing> ls, HashSet<string> done)
        {
            // Instances of a repeating child share its ThingId, so its children are read once.
            if (!done.Add(thingId))
            {
                return;
            }
            foreach (Thing c in GetChilds(thingId, status).OrderBy(k => k.SortNumber))
            {
                ls.Add(c);
                AddDescendants(c.ThingId, status, ls, done);
            }
        }

        /// <summary>
        /// 各事情及其所有子孙
        /// </summary>
        public IList<Thing> GetDescendantsAndOwn(IList<Thing> ls)
        {
            List<Thing> r = new List<Thing>();
            foreach (Thing t in ls)
            {
                if (!r.Contains(t))
                {
                    r.Add(t);
                }
                foreach (Thing c in getDescendants(t.ThingId, t.RecurId, emThingStatus.All, this))
                {
                    if (!r.Contains(c))
                    {
                        r.Add(c);
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// 递归填充 ChildList
        /// </summary>
        public void SetDescendantsTree(Thing thing)
        {
            thing.ChildList = GetChilds(thing.ThingId, emThingStatus.All).OrderBy(k => k.SortNumber).ToList();
            foreach (Thing c in thing.ChildList)
            {
                if (c.ThingId != thing.ThingId)
                {
                    SetDescendantsTree(c);
                }
            }
        }

        public bool IsSelfOrChild(string thingId, string parentId)
        {
            return new ThingDao().isSelfOrChild(thingId, parentId);
        }

        /// <summary>
        /// 正文去掉html标记后有文字, 或含有图片
        /// </summary>
        public static bool HasBody(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return false;
            }
            if (body.IndexOf("<img", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            string text = Regex.Replace(body, "<[^>]*>", "").Replace("&nbsp;", " ");
            return text.Trim().Length > 0;
        }

        /// <summary>
        /// 新事情的排序号. mode 0: 排在上级的最后; 1: 在 orignal 之上; 2: 在 orignal 之下
        /// </summary>
        public double GetThingSortNum(string parentId, Thing orignal, int mode)
        {
            ThingDao dao = new ThingDao();
            if (orignal == null || mode == 0)
            {
                return dao.GetChildMaxSortNumber(parentId) + 100;
            }
            List<Thing> brothers = ThingDao.GetChildsAllNotRecur(parentId).OrderBy(k => k.SortNumber).ToList();
            int i = brothers.FindIndex(k => k.ThingId == orignal.ThingId);
            if (mode == 1)
            {
                return i < 1 ? orignal.SortNumber - 100 : (brothers[i - 1].SortNumber + orignal.SortNumber) / 2;
            }
            return (i < 0 || i >= brothers.Count - 1) ? orignal.SortNumber + 100 : (brothers[i + 1].SortNumber + orignal.SortNumber) / 2;
        }

        #endregion

        #region 添加与修改

        /// <summary>
        /// 添加一个事情(含提醒、标签), 有重复规则时生成各次实例. 成功时 t.ThingId 为新id
        /// </summary>
        public bool Add(Thing t)
        {
            if (t == null)
            {
                return false;
            }
            Thing n = PrepareSave(t, t.ThingId);
            SetAlarms(n);
            bool r = new ThingDao().Add(n);
            if (r)
            {
                t.ThingId = n.ThingId;
                t.RecurId = n.RecurId;
                this.ReBuildOneRecurThing(n);
                TagSys.ReSetTagCacheTodoNum();
                OnHandled(t, emThingHandleType.Add);
            }
            return r;
        }

        /// <summary>
        /// 修改一个事情; 重复事情按 range 修改这一次(One)、这次及以后(Next, 成为新的重复事情)或全部(All).
        /// 规则、时间或提醒有变时重建各次实例
        /// </summary>
        public bool Edit(Thing oldThing, Thing t, emThingDoRange range)
        {
            if (oldThing == null || t == null)
            {
                return false;
            }
            Thing n = PrepareSave(t, range == emThingDoRange.Next ? "" : oldThing.ThingId);
            Thing oldU = oldThing.Clone();
            oldU.DTStart = DateTimeSys.ToUtcTime(oldU.DTStart);
            oldU.DTEnd = DateTimeSys.ToUtcTime(oldU.DTEnd);
            bool isDateChange = oldU.DTStart != n.DTStart || oldU.DTEnd != n.DTEnd;
            bool isRecurChange = isDateChange || oldThing.RecurRule != n.RecurRule;
            bool isAllReAlarm = false;
            bool isTagChange = oldThing.Tags != n.Tags;
            ThingDao dao = new ThingDao();
            bool r;
            switch (range)
            {
                case emThingDoRange.One:
                    if (oldThing.RecuType == emThingRecurType.MetaRecur)
                    {
                        return false;
                    }
                    n.DTFinish = DateTimeSys.ToUtcTime(oldThing.DTFinish);
                    n.IsDel = oldThing.IsDel;
                    n.Status = oldThing.Status;
                    n.RecurId = oldThing.RecurId;
                    // An edited instance stands alone and keeps no rule.
                    if (oldThing.RecuType != emThingRecurType.NoRecur)
                    {
                        n.RecurRule = "";
                    }
                    SetAlarms(n);
                    r = dao.EditOne(oldU, n, isDateChange || IsAlarmChange(oldThing.AlarmList, t.AlarmList), isTagChange);
                    break;
                case emThingDoRange.Next:
                    if (oldThing.RecuType != emThingRecurType.EvRecur)
                    {
                        return false;
                    }
                    // The old series ends the day before this instance; the new thing starts a new series.
                    Thing meta = ThingDao.GetBase(oldThing.ThingId, "");
                    RecurRule rule = new RecurRule(meta == null ? oldThing.RecurRule : meta.RecurRule);
                    rule.UntilDate = oldThing.DTStart.Value.AddDays(-1);
                    rule.Count = 0;
                    oldU.RecurRule = rule.ToICalString();
                    SetAlarms(n);
                    r = dao.EditNext(oldU, n);
                    break;
                case emThingDoRange.All:
                    n.DTFinish = DateTimeSys.ToUtcTime(oldThing.DTFinish);
                    n.IsDel = oldThing.IsDel;
                    n.Status = oldThing.Status;
                    SetAlarms(n);
                    isAllReAlarm = isRecurChange || IsAlarmChange(oldThing.AlarmList, t.AlarmList);
                    r = dao.EditAll(oldU, n, isRecurChange, isAllReAlarm, isTagChange);
                    break;
                default:
                    return false;
            }
            if (r)
            {
                if ((oldThing.RecuType == emThingRecurType.NoRecur && n.RecuType != emThingRecurType.NoRecur)
                    || range == emThingDoRange.Next
                    || (range == emThingDoRange.All && isAllReAlarm))
                {
                    this.ReBuildOneRecurThing(n);
                }
                t.ThingId = n.ThingId;
                t.RecurId = n.RecurId;
                TagSys.ReSetTagCacheTodoNum();
                OnHandled(t, emThingHandleType.Edit);
            }
            return r;
        }

        /// <summary>
        /// 用快速输入的文字修改: setThing 为界面上设的值, strThing 为文字解析的值, 文字中给出的时间、提醒优先
        /// </summary>
        public bool EditTitleRemarkAndTags(Thing oldThing, Thing setThing, Thing strThing)
        {
            if (oldThing == null || strThing == null)
            {
                return false;
            }
            Thing n = oldThing.Clone();
            n.Title = strThing.Title;
            n.Body = (setThing == null || string.IsNullOrWhiteSpace(setThing.Body)) ? strThing.Body : setThing.Body;
            n.Priority = (setThing == null || setThing.Priority < 2) ? strThing.Priority : setThing.Priority;
            if (strThing.DTStart.HasValue)
            {
                n.DTStart = strThing.DTStart;
                n.DTEnd = strThing.DTEnd;
            }
            if (strThing.AlarmList != null)
            {
                n.AlarmList = strThing.AlarmList;
            }
            List<Tag> tags = new List<Tag>();
            foreach (Tag tag in (setThing == null || setThing.TagList == null ? new List<Tag>() : setThing.TagList).Concat(strThing.TagList ?? new List<Tag>()))
            {
                if (!tags.Contains(tag))
                {
                    tags.Add(tag);
                }
            }
            n.TagList = tags;
            return Edit(oldThing, n, emThingDoRange.One);
        }

        public bool EditTitleRemark(Thing t)
        {
            bool r = new ThingDao().EditTitleRemark(t);
            if (r)
            {
                OnHandled(t, emThingHandleType.Edit);
            }
            return r;
        }

        /// <summary>
        /// 新建 toThing, 再把各事情的子事情移到它下面并删除这些事情
        /// </summary>
        public bool MergeThings(IList<Thing> things, Thing toThing)
        {
            if (things == null || toThing == null || !Add(toThing))
            {
                return false;
            }
            bool r = new ThingDao().mergeThings(things, toThing);
            if (r)
            {
                TagSys.ReSetTagCacheTodoNum();
                OnHandled(toThing, emThingHandleType.Edit);
            }
            return r;
        }

        /// <summary>
        /// 保存前的副本: 新id, 优先级与时间标签化为字段, 补全时间, 标签串, 时间为UTC
        /// </summary>
        private Thing PrepareSave(Thing t, string thingId)
        {
            Thing n = t.Clone();
            n.ThingId = string.IsNullOrEmpty(thingId) ? ConfigSys.GetGuid() : thingId;
            n.RecurId = "";
            SetProrityTag(n);
            SetTimeTag(n);
            ValidTime(n);
            SetThingTagsStr(n);
            n.DTStart = DateTimeSys.ToUtcTime(n.DTStart);
            n.DTEnd = DateTimeSys.ToUtcTime(n.DTEnd);
            n.DTFinish = DateTimeSys.ToUtcTime(n.DTFinish);
            return n;
        }

        /// <summary>
        /// Stores tag names sorted, each wrapped in commas, such as ",a,b,". An empty or null
        /// list gives "".
        /// </summary>
        private static void SetThingTagsStr(Thing t)
        {
            t.Tags = "";
            if (t.TagList != null && t.TagList.Count > 0)
            {
                t.Tags = ",";
                foreach (Tag tag in t.TagList.OrderBy(k => k.Name))
                {
                    t.Tags = t.Tags + tag.Name + ",";
                }
            }
        }

        /// <summary>
        /// This only applies when no explicit priority (above 1) is set. Priority tags are removed,
        /// and the highest value among them becomes the priority.
        /// </summary>
        private static void SetProrityTag(Thing t)
        {
            if (t.Priority > 1 || t.TagList == null)
            {
                return;
            }
            foreach (Tag tag in t.TagList.ToList())
            {
                int p = TagParse.IsProprityTag(tag.Expression);
                if (p >= 1)
                {
                    t.TagList.Remove(tag);
                    if (p > t.Priority)
                    {
                        t.Priority = p;
                    }
                }
            }
        }

        /// <summary>
        /// Time tags are removed from the list. Their range sets DTStart and DTEnd when no start
        /// exists yet.
        /// </summary>
        private static void SetTimeTag(Thing t)
        {
            if (t.TagList == null)
            {
                return;
            }
            foreach (Tag tag in t.TagList.ToList())
            {
                DateTime[] d;
                if (TagParse.IsTimeTag(tag.Expression, out d))
                {
                    t.TagList.Remove(tag);
                    if (!t.DTStart.HasValue)
                    {
                        t.DTStart = d[0];
                        t.DTEnd = d[1];
                    }
                }
            }
        }

        /// <summary>
        /// Fills in and fixes times. With only an end, start becomes now, or one hour before the
        /// end if the end has passed. If start is not before end, the end becomes 23:59 of the
        /// start's day. A repeating thing, or one with a before-start alarm ("-P"), that still
        /// lacks a start is placed tomorrow at 08:00, or at 14:00 when now is afternoon, and ends
        /// at 23:59.
        /// </summary>
        private static void ValidTime(Thing r)
        {
            if (r.DTEnd.HasValue && !r.DTStart.HasValue)
            {
                DateTime dtend = r.DTEnd.Value;
                r.DTStart = dtend <= DateTime.Now ? dtend.AddHours(-1.0) : DateTime.Now;
            }
            if (r.DTEnd.HasValue && r.DTStart.HasValue && r.DTStart.Value >= r.DTEnd.Value)
            {
                r.DTEnd = r.DTStart.Value.Date.AddDays(1.0).AddMinutes(-1.0);
            }
            bool needStart = !string.IsNullOrEmpty(r.RecurRule)
                || (r.AlarmList != null && r.AlarmList.Any(a => a.Trigger != null && a.Trigger.Contains("-P")));
            if (needStart && !r.DTStart.HasValue)
            {
                DateTime now = DateTime.Now;
                r.DTStart = now.AddDays(1.0).Date.AddHours((now.Hour >= 12) ? 14.0 : 8.0);
                r.DTEnd = r.DTStart.Value.Date.AddDays(1.0).AddMinutes(-1.0);
            }
            if (!string.IsNullOrEmpty(r.RecurRule) && !r.DTEnd.HasValue)
            {
                r.DTEnd = r.DTStart.Value.Date.AddDays(1.0).AddMinutes(-1.0);
            }
        }

        /// <summary>
        /// Alarm times are computed against the UTC start, under fresh ids. Alarms whose time
        /// cannot be set are dropped. The alarm flag follows the list.
        /// </summary>
        private static void SetAlarms(Thing t)
        {
            if (t.AlarmList != null)
            {
                List<Alarm> ls = new List<Alarm>();
                foreach (Alarm a in t.AlarmList)
                {
                    Alarm alarm = new Alarm { Trigger = a.Trigger, Action = a.Action };
                    AlarmSys.TriggerToUtcTime(alarm);
                    if (AlarmSys.SetAlarmTimeUtc(alarm, t))
                    {
                        alarm.AlarmId = ConfigSys.GetGuid();
                        alarm.ThingId = t.ThingId;
                        alarm.ThingRId = t.RecurId;
                        alarm.LastAlarm = DateTime.MinValue;
                        ls.Add(alarm);
                    }
                }
                t.AlarmList = ls;
            }
            t.setHasAlarm(t.AlarmList != null && t.AlarmList.Count > 0);
        }

        /// <summary>
        /// Two null lists count as unchanged. One null list counts as changed. Otherwise the lists
        /// are compared by order and by trigger text, so both must be in the same (software) time
        /// form: callers pass the thing as given, not the copy that SetAlarms put into UTC.
        /// </summary>
        private static bool IsAlarmChange(IList<Alarm> a1, IList<Alarm> a2)
        {
            if (a1 == null && a2 == null)
            {
                return false;
            }
            if (a1 == null || a2 == null)
            {
                return true;
            }
            return !a1.Select(a => a.Trigger).SequenceEqual(a2.Select(a => a.Trigger));
        }

        /// <summary>
        /// 设置提醒, 空列表为取消提醒
        /// </summary>
        public bool SetAlarm(Thing t, IList<Alarm> alarmLs)
        {
            Thing n = t.Clone();
            n.DTStart = DateTimeSys.ToUtcTime(n.DTStart);
            n.AlarmList = alarmLs;
            SetAlarms(n);
            bool r = new AlarmDao().SetAlarm(n, n.AlarmList);
            if (r)
            {
                t.Flag = n.Flag;
                OnHandled(t, emThingHandleType.SetAlarm);
            }
            return r;
        }

        /// <summary>
        /// Recomputes existing alarms for the new time under fresh ids and resets their last-fired
        /// time. Alarms that cannot be placed are dropped.
        /// </summary>
        private static bool SetAlarmAfterSetTime(Thing t)
        {
            AlarmDao dao = new AlarmDao();
            t.AlarmList = dao.GetByThing(t.ThingId, t.RecurId);
            SetAlarms(t);
            return dao.SetAlarm(t, t.AlarmList);
        }

        #endregion

        #region 单项设置

        /// <summary>
        /// 设置完成或取消完成. 完成时所有未完成的子孙一同完成. 重复事情的源事件在全部实例完成时为完成
        /// </summary>
        public bool SetCompleted(Thing t, bool isCompleted)
        {
            if (!SetCompletedOne(t, isCompleted))
            {
                return false;
            }
            if (isCompleted)
            {
                foreach (Thing c in getDescendants(t.ThingId, t.RecurId, emThingStatus.Todo, this))
                {
                    SetCompletedOne(c, true);
                }
            }
            TagSys.ReSetTagCacheTodoNum();
            OnHandled(t, emThingHandleType.SetCompleted);
            return true;
        }

        public bool SetCompleted(IList<Thing> ls, bool isCompleted)
        {
            bool r = true;
            foreach (Thing t in ls)
            {
                r = SetCompleted(t, isCompleted) && r;
            }
            return r;
        }

        private bool SetCompletedOne(Thing t, bool isCompleted)
        {
            Thing ev = t.Clone();
            ev.Status = isCompleted ? emThingStatus.Finish : emThingStatus.Todo;
            ev.DTFinish = isCompleted ? (DateTime?)DateTimeSys.ToUtcTime(DateTime.Now) : null;
            ThingDao dao = new ThingDao();
            if (!dao.SetComplete(ev))
            {
                return false;
            }
            t.Status = ev.Status;
            t.DTFinish = DateTimeSys.UtcToSoftwareTime(ev.DTFinish);
            if (t.RecuType == emThingRecurType.EvRecur)
            {
                //重复性事件 元事件  更新状态
                Thing meta = ThingDao.GetBase(t.ThingId, "");
                if (meta != null)
                {
                    SetMetaStatus(dao, meta);
                }
            }
            return true;
        }

        /// <summary>
        /// 保存单个实例的标题、优先级与状态
        /// </summary>
        private bool EditOneSimple(Thing t)
        {
            Thing ev = t.Clone();
            ev.DTFinish = DateTimeSys.ToUtcTime(ev.DTFinish);
            return new ThingDao().EditOneSimple(ev);
        }

        public bool SetSummary(Thing t)
        {
            bool r = EditOneSimple(t);
            if (r)
            {
                TagSys.ReSetTagCacheTodoNum();
                OnHandled(t, emThingHandleType.SetTitle);
            }
            return r;
        }

        /// <summary>
        /// 保存单个事情(实例)上已设的优先级
        /// </summary>
        public bool SetPriority(Thing t)
        {
            bool r = EditOneSimple(t);
            if (r)
            {
                OnHandled(t, emThingHandleType.SetLev);
            }
            return r;
        }

        public bool SetPriority(IList<Thing> ls, int priority)
        {
            bool r = new ThingDao().setPriority(ls, priority);
            if (r)
            {
                foreach (Thing t in ls)
                {
                    t.Priority = priority;
                    OnHandled(t, emThingHandleType.SetLev);
                }
            }
            return r;
        }

        public bool SetOften(IList<Thing> ls, bool isOften)
        {
            bool r = new ThingDao().SetOften(ls, isOften);
            if (r)
            {
                foreach (Thing t in ls)
                {
                    t.IsOften = isOften;
                    OnHandled(t, emThingHandleType.SetOften);
                }
            }
            return r;
        }

        /// <summary>
        /// 收藏为大纲或取消收藏 (与常用同存于 IsGoal)
        /// </summary>
        public bool setCollect(IList<Thing> ls, bool isCollect)
        {
            return SetOften(ls, isCollect);
        }

        /// <summary>
        /// 批量设置起止时间, 并按新时间重算提醒. 重复事情的源事件不能设置
        /// </summary>
        public bool SetTime(IList<Thing> ls, DateTime? dtStart, DateTime? dtEnd)
        {
            bool r = true;
            ThingDao dao = new ThingDao();
            foreach (Thing t in ls)
            {
                if (t.RecuType == emThingRecurType.MetaRecur)
                {
                    r = false;
                    continue;
                }
                Thing ev = t.Clone();
                ev.DTStart = DateTimeSys.ToUtcTime(dtStart);
                ev.DTEnd = DateTimeSys.ToUtcTime(dtEnd);
                if (dao.SetTime(ev))
                {
                    SetAlarmAfterSetTime(ev);
                    t.DTStart = dtStart;
                    t.DTEnd = dtEnd;
                    t.Flag = ev.Flag;
                    OnHandled(t, emThingHandleType.SetTime);
                }
                else
                {
                    r = false;
                }
            }
            return r;
        }

        /// <summary>
        /// 各事情的标签改为 tags
        /// </summary>
        public bool SetTags(IList<Thing> ls, IList<Tag> tags)
        {
            bool r = true;
            ThingDao dao = new ThingDao();
            foreach (Thing t in ls)
            {
                t.TagList = tags == null ? new List<Tag>() : tags.ToList();
                SetThingTagsStr(t);
                if (dao.SetTags(t, t.TagList))
                {
                    TagSys.ReSetTagCacheTodoNum();
                    OnHandled(t, emThingHandleType.SetTags);
                }
                else
                {
                    r = false;
                }
            }
            return r;
        }

        /// <summary>
        /// Returns 1 on success and 0 on failure. It returns -2 for tag types other than time or
        /// general tags, and -3 if the tag is already on the thing. A time tag only moves the
        /// thing.
        /// </summary>
        public int ThingAddOneTag(Thing t, Tag tag)
        {
            DateTime[] d;
            if (TagParse.IsTimeTag(tag.Expression, out d))
            {
                return SetTime(new List<Thing> { t }, d[0], d[1]) ? 1 : 0;
            }
            if (tag.TagType != emTagType.General)
            {
                return -2;
            }
            IList<Tag> tags = new TagSys().GetByThing(t.ThingId);
            if (tags.Any(k => k.TagId == tag.TagId))
            {
                return -3;
            }
            tags.Add(tag);
            return SetTags(new List<Thing> { t }, tags) ? 1 : 0;
        }

        public void SetEncrypt(Thing t, bool isEncrypt)
        {
            Thing full = ThingDao.GetBase(t.ThingId, t.RecurId);
            if (full == null || full.IsEncrypt == isEncrypt)
            {
                return;
            }
            full.Body = isEncrypt ? PubSecurity.SimpleEncryptStr(full.Body) : PubSecurity.SimpleDecryptStr(full.Body);
            new ThingDao().SetEncrypt(full, isEncrypt);
            t.IsEncrypt = isEncrypt;
        }

        /// <summary>
        /// 批量加密或解密后通知一次 (SetEncrypt 在后台线程逐条执行, 不单独通知)
        /// </summary>
        public void TouchSetEncryptEvent()
        {
            OnHandled(null, emThingHandleType.SetEncryptAll);
        }

        public void SetAnnexPathAndBody(string thingId, string recurId, string body)
        {
            new ThingDao().SetAnnexPathAndBody(thingId, recurId, body);
        }

        public void SetNoSetAnnexPath()
        {
            new ThingDao().SetNoSetAnnexPath();
        }

        /// <summary>
        /// 新数据库或同步后, 通知全部数据重新加载
        /// </summary>
        public void NotifyListenersAdd()
        {
            SetFolderCacheNull();
            OnHandled(null, emThingHandleType.ClearAll);
        }

        #endregion

        #region 上级与排序

        /// <summary>
        /// 移到新的上级下, 排在最后
        /// </summary>
        public bool SetParent(IList<Thing> ls, string parentId)
        {
            double sort = new ThingDao().GetChildMaxSortNumber(parentId);
            foreach (Thing t in ls)
            {
                sort += 100;
                t.SortNumber = sort;
                t.ParentId = parentId;
            }
            bool r = new ThingDao().SetParent(ls, parentId);
            if (r)
            {
                SetFolderCacheNull();
                foreach (Thing t in ls)
                {
                    OnHandled(t, emThingHandleType.SetParent);
                }
            }
            return r;
        }

        public void SetSortNumber(Thing t)
        {
            new ThingDao().SetSortNumber(t);
            OnHandled(t, emThingHandleType.SortChild);
        }

        /// <summary>
        /// 把事情移到目标事情之前(isLast 时之后), 与目标同一上级.
        /// 返回1成功, -4目标是自己或自己的子孙, -1保存失败
        /// </summary>
        public int SetChildSort(Thing from, Thing to, bool isLast, emThingStatus status)
        {
            if (IsSelfOrChild(from.ThingId, to.ThingId))
            {
                return -4;
            }
            IList<Thing> brothers = GetChilds(to.ParentId, status);
            if (!MoveNear(from, to, brothers, isLast))
            {
                return -1;
            }
            OnHandled(from, emThingHandleType.SortChild);
            return 1;
        }

        /// <summary>
        /// t takes target's parent and a sort number between target and its neighbour. Equal
        /// numbers around the gap are renumbered first.
        /// </summary>
        private static bool MoveNear(Thing t, Thing target, IList<Thing> brothers, bool isLast)
        {
            List<Thing> ls = brothers.Where(k => k.ThingId != t.ThingId).OrderBy(k => k.SortNumber).ToList();
            int i = ls.FindIndex(k => k.ThingId == target.ThingId);
            if (i < 0)
            {
                ls.Add(target);
                i = ls.Count - 1;
            }
            int prev = isLast ? i : i - 1;
            int next = prev + 1;
            List<Thing> moveLs = null;
            if (prev < 0)
            {
                t.SortNumber = ls[next].SortNumber - 1;
            }
            else if (next >= ls.Count)
            {
                t.SortNumber = ls[prev].SortNumber + 1;
            }
            else
            {
                double span = ls[next].SortNumber - ls[prev].SortNumber;
                if (span == 0)
                {
                    moveLs = new List<Thing>();
                    double sn = ls[next].SortNumber;
                    for (int j = next; j < ls.Count; j++)
                    {
                        ls[j].SortNumber = ++sn;
                        moveLs.Add(ls[j]);
                    }
                    span = ls[next].SortNumber - ls[prev].SortNumber;
                }
                t.SortNumber = ls[prev].SortNumber + span / 2;
            }
            t.ParentId = target.ParentId;
            return new ThingDao().SetSort(t, moveLs);
        }

        #endregion

        #region 回收站

        /// <summary>
        /// 放入回收站; 整个事情放入时其子孙一同放入. 重复事情按 range 处理这一次、这次及以后或全部
        /// </summary>
        public bool ToRecycleIncludeChild(Thing t, emThingDoRange range)
        {
            if (!ToRecycle(t, range))
            {
                return false;
            }
            if (t.RecuType == emThingRecurType.NoRecur || t.RecuType == emThingRecurType.MetaRecur || range == emThingDoRange.All)
            {
                ChildsToRecycle(t.ThingId);
            }
            SetFolderCacheNull();
            TagSys.ReSetTagCacheTodoNum();
            OnHandled(t, emThingHandleType.ToRecycle);
            return true;
        }

        private void ChildsToRecycle(string parentId)
        {
            ThingDao dao = new ThingDao();
            foreach (Thing c in ThingDao.GetChildsAllNotRecur(parentId))
            {
                if (c.ThingId == parentId)
                {
                    continue;
                }
                dao.ToRecycle(c, emThingDoRange.All);
                ChildsToRecycle(c.ThingId);
            }
        }

        /// <summary>
        /// A master record always acts on the whole series. Next ends the series before this
        /// instance: one hour earlier for hourly rules and one day earlier otherwise. Rules that
        /// already end are written back unchanged. The master record's delete and completion flags
        /// are then recounted.
        /// </summary>
        private bool ToRecycle(Thing t, emThingDoRange r)
        {
            Thing ev = t.Clone();
            ev.DTStart = DateTimeSys.ToUtcTime(ev.DTStart);
            if (ev.RecuType == emThingRecurType.MetaRecur || ev.RecuType == emThingRecurType.NoRecur)
            {
                r = emThingDoRange.All;
            }
            if (r == emThingDoRange.Next)
            {
                Thing meta = GetBase(ev.ThingId, "");
                RecurRule rule = new RecurRule(meta == null ? ev.RecurRule : meta.RecurRule);
                if (rule.IsNotEnd)
                {
                    DateTime start = t.DTStart.Value;
                    rule.UntilDate = (rule.FreqType == RecurRule.emFreqType.HOURLY) ? start.AddHours(-1.0) : start.AddDays(-1.0);
                }
                ev.RecurRule = rule.ToICalString();
            }
            ThingDao dao = new ThingDao();
            if (!dao.ToRecycle(ev, r))
            {
                return false;
            }
            if (r != emThingDoRange.All)
            {
                //重复性事件 元事件  更新状态
                RecountRecurMeta(dao, ev.ThingId);
            }
            return true;
        }

        /// <summary>
        /// 从回收站还原; 重复事情的源事件的删除标记与状态按其实例重算
        /// </summary>
        public bool ReDelFromRecycle(IList<Thing> ls)
        {
            bool allRestored = true;
            ThingDao dao = new ThingDao();
            foreach (Thing t in ls)
            {
                if (!dao.ReDelFromRecycle(t))
                {
                    allRestored = false;
                    continue;
                }
                if (t.RecuType != emThingRecurType.NoRecur)
                {
                    RecountRecurMeta(dao, t.ThingId);
                }
            }
            SetFolderCacheNull();
            TagSys.ReSetTagCacheTodoNum();
            OnHandled(null, emThingHandleType.Revert);
            return allRestored;
        }

        /// <summary>
        /// 重复事情的源事件: 删除标记与状态按其实例重算
        /// </summary>
        private static void RecountRecurMeta(ThingDao dao, string thingId)
        {
            Thing meta = ThingDao.GetBase(thingId, "");
            if (meta != null)
            {
                dao.SetThingIsDel(meta, dao.IsInRecycleAllRecurThing(meta));
                SetMetaStatus(dao, meta);
            }
        }

        /// <summary>
        /// 源事件的实例全部完成时为完成, 否则为待办
        /// </summary>
        private static void SetMetaStatus(ThingDao dao, Thing meta)
        {
            bool isFinish = dao.IsCompleteAllRecurThing(meta);
            meta.Status = isFinish ? emThingStatus.Finish : emThingStatus.Todo;
            meta.DTFinish = isFinish ? (DateTime?)DateTimeSys.ToUtcTime(DateTime.Now) : null;
            dao.SetComplete(meta);
        }

        /// <summary>
        /// 从回收站彻底删除
        /// </summary>
        public bool DelFromRecycle(IList<Thing> ls)
        {
            bool allDeleted = true;
            ThingDao dao = new ThingDao();
            foreach (Thing t in ls)
            {
                if (!dao.DelFromRecycle(t))
                {
                    allDeleted = false;
                }
            }
            OnHandled(null, emThingHandleType.Del);
            return allDeleted;
        }

        public bool ClearRecycle()
        {
            bool r = new ThingDao().ClearRecycle();
            if (r)
            {
                this.ClearRecurAllDelThing();
                OnHandled(null, emThingHandleType.ClearRecy);
            }
            return r;
        }

        public bool ClearAllThing()
        {
            bool r = new ThingDao().ClearAllThing();
            if (r)
            {
                SetFolderCacheNull();
                TagSys.ReSetTagCacheTodoNum();
                OnHandled(null, emThingHandleType.ClearAll);
            }
            return r;
        }

        #endregion

        #region 重复实例

        /// <summary>
        /// After the recycle bin is emptied, a bounded master record left with a single record is
        /// purged too. Open-ended masters are kept.
        /// </summary>
        private void ClearRecurAllDelThing()
        {
            ThingDao dal = new ThingDao();
            IList<Thing> allRecurMetaData = dal.GetAllRecurMetaData();
            foreach (Thing meta in allRecurMetaData)
            {
                if (meta.RecuType == emThingRecurType.MetaRecur)
                {
                    RecurRule rRule = new RecurRule(meta.RecurRule);
                    if (!rRule.IsNotEnd)
                    {
                        if (dal.GetRecurThingCount(meta.ThingId) == 1)
                        {
                            dal.DelFromRecycle(meta);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Extends every unfinished open-ended series, meaning those with no count and no until
        /// date. New occurrences continue after the last stored one. A series whose last id does
        /// not parse as a date is skipped.
        /// </summary>
        public void BuildNoEndRecurNextThing()
        {
            ThingDao dal = new ThingDao();
            List<Thing> ls = new List<Thing>();
            IList<Thing> recuMetaDataForNoFinish = dal.GetRecurMetaDataForNoFinish();
            foreach (Thing meta in recuMetaDataForNoFinish)
            {
                DateTime time;
                RecurRule r = new RecurRule(meta.RecurRule);
                if (r.IsNotEnd && DateTimeSys.TryParseCaleDateStr(dal.GetRecurThingLastItemRId(meta), out time))
                {
                    DateTime now = DateTime.Now;
                    // The stored id holds UTC. The builders work in software time and convert back
                    // to UTC afterwards.
                    time = DateTimeSys.UtcToSoftwareTime(time);
                    if (this.IsBuildRecurThingNext(r, time, ref now))
                    {
                        ls.AddRange(this.BuildRecurThingNext(meta, r, time, now));
                    }
                }
            }
            dal.AddRecurThingAndAlarm(ls);
        }

        /// <summary>
        /// Decides whether an open-ended series needs more occurrences. This is true when the last
        /// stored occurrence is within a look-ahead window from now. The window is 10 years for
        /// yearly, 1 year for monthly, 100 days for weekly and daily, and 10 days for hourly. On
        /// true, endTime is set to the new generation limit.
        /// </summary>
        private bool IsBuildRecurThingNext(RecurRule r, DateTime lastTime, ref DateTime endTime)
        {
            DateTime time = DateTime.Now;
            bool needBuild = false;
            switch (r.FreqType)
            {
                case RecurRule.emFreqType.YEARLY:
                    if (time.AddYears(10) >= lastTime)
                    {
                        needBuild = true;
                    }
                    break;

                case RecurRule.emFreqType.MONTHLY:
                    if (time.AddYears(1) >= lastTime)
                    {
                        needBuild = true;
                    }
                    break;

                case RecurRule.emFreqType.WEEKLY:
                case RecurRule.emFreqType.DAILY:
                    if (time.AddDays(100.0) >= lastTime)
                    {
                        needBuild = true;
                    }
                    break;

                case RecurRule.emFreqType.HOURLY:
                    if (time.AddDays(10.0) >= lastTime)
                    {
                        needBuild = true;
                    }
                    break;
            }
            if (needBuild)
            {
                endTime = this.GetRecurNoEnd_EndTime(lastTime, r);
                // If the horizon counted from the last occurrence is already past, it is recounted
                // from now, so the generated range still reaches into the future.
                if (endTime <= time)
                {
                    endTime = this.GetRecurNoEnd_EndTime(time, r);
                }
            }
            return needBuild;
        }

        /// <summary>
        /// Converts the master's times to software time, and then its generated items back to UTC.
        /// ev is changed in place. Tags are copied to each item, and alarms come from the master's
        /// stored alarms.
        /// </summary>
        private IList<Thing> BuildRecurThingNext(Thing ev, RecurRule r, DateTime start, DateTime end)
        {
            IList<Thing> ls = new List<Thing>();
            ev.DTStart = DateTimeSys.UtcToSoftwareTime(ev.DTStart);
            ev.DTEnd = DateTimeSys.UtcToSoftwareTime(ev.DTEnd);
            switch (r.FreqType)
            {
                case RecurRule.emFreqType.HOURLY:
                case RecurRule.emFreqType.DAILY:
                    this.buildRecurNextByDayHour(ev, r, start, end, ref ls);
                    break;

                case RecurRule.emFreqType.WEEKLY:
                    this.buildRecurNextByWeek(ev, r, start, end, ref ls);
                    break;

                case RecurRule.emFreqType.MONTHLY:
                    this.buildRecurNextByMonth(ev, r, start, end, ref ls);
                    break;

                case RecurRule.emFreqType.YEARLY:
                    this.buildRecurNextByYear(ev, r, start, end, ref ls);
                    break;
            }
            foreach (Thing recurThing in ls)
            {
                recurThing.DTStart = DateTimeSys.ToUtcTime(recurThing.DTStart);
                recurThing.DTEnd = DateTimeSys.ToUtcTime(recurThing.DTEnd);
                recurThing.Tags = ev.Tags;
            }
            IList<Alarm> alarmLs = new AlarmDao().GetByThing(ev.ThingId, ev.RecurId);
            this.SetRecurThingLsAlarm(alarmLs, ls);
            return ls;
        }


        private void buildRecurNextByYear(Thing ev, RecurRule r, DateTime start, DateTime end, ref IList<Thing> ls)
        {
            DateTime d = start;
            DateTime dtEnd = ev.DTEnd.Value;
            TimeSpan ts = dtEnd - ev.DTStart.Value;
            DateTime day1 = new DateTime(d.Year, 1, 1, d.Hour, d.Minute, d.Second);
            int count = 0;
            while (d <= end)
            {
                this.buildOneRecurByYear(ev, r, ref ls, ref d, ts, false, ref count, ref day1, start.AddDays(1.0), end);
            }
        }

        
        private void buildRecurNextByMonth(Thing ev, RecurRule r, DateTime start, DateTime end, ref IList<Thing> ls)
        {
            DateTime d = start;
            TimeSpan ts = ev.DTEnd.Value - ev.DTStart.Value;
            
            // This moves d back to the first day of its month and keeps the time of day. For
            // example, the 17th at 09:00 becomes the 1st at 09:00.
            DateTime day1 = d.AddDays(-1.0 * d.Day + 1);
            int count = 0;
            while (d <= end)
            {
                this.buildOneRecurByMonth(ev, r, ref ls, ref d, ts, false, ref count, ref day1, start.AddDays(1.0), end);
            }
        }

        private void buildRecurNextByWeek(Thing ev, RecurRule r, DateTime start, DateTime end, ref IList<Thing> ls)
        {
            DateTime d = start;
            TimeSpan span = ev.DTEnd.Value - ev.DTStart.Value;
            // This rewinds to the Sunday of d's week, because DayOfWeek counts Sunday as 0. A
            // Wednesday moves back 3 days.
            DateTime day1 = d.AddDays(-(int) d.DayOfWeek);
            foreach (RecurRule.ByDayData data in r.ByDay)
            {
                // The first, partial week only adds days that fall strictly after start's date, so
                // the occurrence already stored as the last item is not generated again.
                d = day1.AddDays((double) data.TheDayOfWeek);
                if (!(d.Date <= start.Date) && !(d > end))
                {
                    this.InsertRecurList(ev, d, span, ref ls);
                }
            }
            // Each later block is r.Interval weeks on. An interval of 2 steps 14 days.
            day1 = day1.AddDays(r.Interval * 7);
            // The loop test uses the last d from the inner loop. A week whose days all fall past
            // end still ends the loop, because d is past end.
            while (d <= end)
            {
                foreach (RecurRule.ByDayData byDay in r.ByDay)
                {
                    d = day1.AddDays((double) byDay.TheDayOfWeek);
                    if (!(d > end))
                    {
                        this.InsertRecurList(ev, d, span, ref ls);
                    }
                }
                day1 = day1.AddDays(r.Interval * 7);
            }
        }

        private void buildRecurNextByDayHour(Thing ev, RecurRule r, DateTime start, DateTime end, ref IList<Thing> ls)
        {
            DateTime time = start;
            TimeSpan ts = ev.DTEnd.Value - ev.DTStart.Value;
            // This generator always steps forward before inserting. The first new item is one
            // interval after start, which is the last stored occurrence. The last item can fall
            // one interval past end, because the check happens before the step.
            while (time <= end)
            {
                time = this.GetRecurNextTime(time, r);
                this.InsertRecurList(ev, time, ts, ref ls);
            }
        }

        /// <summary>
        /// For any event with a rule, this replaces all stored occurrences and their alarms with a
        /// fresh expansion.
        /// </summary>
        private void ReBuildOneRecurThing(Thing ev)
        {
            if (!string.IsNullOrEmpty(ev.RecurRule))
            {
                new ThingDao().DelAndAddRecurThingAndAlarm(this.BuildRecurThingOne(ev));
            }
        }

        /// <summary>
        /// Returns an empty list unless the event has a rule, a start and an end. ev's DTStart and
        /// DTEnd are rewritten to software time as a side effect, so callers must not convert them
        /// again.
        /// </summary>
        private IList<Thing> BuildRecurThingOne(Thing ev)
        {
            IList<Thing> list = new List<Thing>();
            if ((!string.IsNullOrEmpty(ev.RecurRule) && ev.DTStart.HasValue) && ev.DTEnd.HasValue)
            {
                RecurRule r = new RecurRule(ev.RecurRule);
                ev.DTStart = DateTimeSys.UtcToSoftwareTime(ev.DTStart);
                ev.DTEnd = DateTimeSys.UtcToSoftwareTime(ev.DTEnd);
                switch (r.FreqType)
                {
                    case RecurRule.emFreqType.HOURLY:
                    case RecurRule.emFreqType.DAILY:
                        this.buildRecurByDayHour(ev, r, ref list);
                        break;

                    case RecurRule.emFreqType.WEEKLY:
                        this.buildRecurByWeek(ev, r, ref list);
                        break;

                    case RecurRule.emFreqType.MONTHLY:
                        this.buildRecurByMonth(ev, r, ref list);
                        break;

                    case RecurRule.emFreqType.YEARLY:
                        this.buildRecurByYear(ev, r, ref list);
                        break;
                }
                foreach (Thing recurThing in list)
                {
                    recurThing.DTStart = DateTimeSys.ToUtcTime(recurThing.DTStart);
                    recurThing.DTEnd = DateTimeSys.ToUtcTime(recurThing.DTEnd);
                    recurThing.Tags = ev.Tags;
                }
                this.SetRecurThingLsAlarm(ev.AlarmList, list);
            }
            return list;
        }

        private void buildRecurByYear(Thing ev, RecurRule r, ref IList<Thing> ls)
        {
            DateTime d = ev.DTStart.Value;
            DateTime dtEnd = ev.DTEnd.Value;
            TimeSpan ts = dtEnd - d;
            DateTime day = d.Date;
            DateTime day1 = new DateTime(d.Year, 1, 1, d.Hour, d.Minute, d.Second);
            bool isCount = r.Count > 0;
            DateTime endTime = r.UntilDate ?? this.GetRecurNoEnd_EndTime(ev.DTStart.Value, r);
            int count = 0;
            if (isCount)
            {
                while (count < r.Count)
                {
                    this.buildOneRecurByYear(ev, r, ref ls, ref d, ts, isCount, ref count, ref day1, day, endTime);
                }
            }
            else
            {
                while (d <= endTime)
                {
                    this.buildOneRecurByYear(ev, r, ref ls, ref d, ts, isCount, ref count, ref day1, day, endTime);
                }
            }
        }

        /// <summary>
        /// Expands one interval of a yearly rule. Each ByMonth entry is combined with each
        /// ByMonthDay, or with each ByDay when ByMonthDay is empty. Candidates before start are
        /// skipped. In count mode the method returns as soon as count reaches r.Count, and day1 is
        /// then left unadvanced. In until mode, candidates past endTime are skipped but the loop
        /// goes on. Only when the method runs to its end does day1 move forward by r.Interval
        /// years.
        /// </summary>
        private void buildOneRecurByYear(Thing ev, RecurRule r, ref IList<Thing> ls, ref DateTime d, TimeSpan ts, bool isCount, ref int count, ref DateTime day1, DateTime start, DateTime endTime)
        {
            if ((r.ByMonthDay != null) && (r.ByMonthDay.Count > 0))
            {
                foreach (int i in r.ByMonth)
                {
                    foreach (int monthDay in r.ByMonthDay)
                    {
                        // Positive days count from the first of the month, so 3 gives day1 plus 2
                        // days. Negative days count back from the first of the next month, so -1
                        // gives the last day of month i.
                        d = (monthDay > 0) ? day1.AddMonths(i - 1).AddDays(monthDay - 1) : day1.AddMonths(i).AddDays(monthDay);
                        if (!(d < start))
                        {
                            if (isCount)
                            {
                                if (count >= r.Count)
                                {
                                    return;
                                }
                            }
                            else if (d > endTime)
                            {
                                continue;
                            }
                            this.InsertRecurList(ev, d, ts, ref ls);
                            count++;
                        }
                    }
                }
            }
            else if ((r.ByDay != null) && (r.ByDay.Count > 0))
            {
                foreach (int month in r.ByMonth)
                {
                    foreach (RecurRule.ByDayData data in r.ByDay)
                    {
                        d = DateTimeSys.GetMonthWeekDay(day1.AddMonths(month - 1), data.Offset, data.TheDayOfWeek);
                        if (!(d < start))
                        {
                            if (isCount)
                            {
                                if (count >= r.Count)
                                {
                                    return;
                                }
                            }
                            else if (d > endTime)
                            {
                                continue;
                            }
                            this.InsertRecurList(ev, d, ts, ref ls);
                            count++;
                        }
                    }
                }
            }
            day1 = day1.AddYears(r.Interval);
        }

        private void buildRecurByMonth(Thing ev, RecurRule r, ref IList<Thing> ls)
        {
            DateTime d = ev.DTStart.Value;
            TimeSpan ts = ev.DTEnd.Value - d;
            DateTime day = d.Date;
            DateTime day1 = d.AddDays(-1.0 * d.Day + 1);

            bool isCount = r.Count > 0;
            DateTime endTime = r.UntilDate ?? this.GetRecurNoEnd_EndTime(ev.DTStart.Value, r);
            int count = 0;
            if (isCount)
            {
                while (count < r.Count)
                {
                    this.buildOneRecurByMonth(ev, r, ref ls, ref d, ts, isCount, ref count, ref day1, day, endTime);
                }
            }
            else
            {
                while (d <= endTime)
                {
                    this.buildOneRecurByMonth(ev, r, ref ls, ref d, ts, isCount, ref count, ref day1, day, endTime);
                }
            }
        }

        /// <summary>
        /// Monthly counterpart of buildOneRecurByMonth's yearly sibling. day1 must be the first of
        /// the current month. On an early return in count mode, day1 is not advanced, which ends
        /// the caller's loop because count has reached r.Count.
        /// </summary>
        private void buildOneRecurByMonth(Thing ev, RecurRule r, ref IList<Thing> ls, ref DateTime d, TimeSpan ts, bool isCount, ref int count, ref DateTime day1, DateTime start, DateTime endTime)
        {
            if ((r.ByMonthDay != null) && (r.ByMonthDay.Count > 0))
            {
                foreach (int monthDay in r.ByMonthDay)
                {
                    // For example, -1 means day1 plus one month minus one day, which is the last
                    // day of the month; 15 means day1 plus 14 days.
                    d = (monthDay > 0) ? day1.AddDays(monthDay - 1) :  day1.AddMonths(1).AddDays(monthDay);
                    if (!(d < start))
                    {
                        if (isCount)
                        {
                            if (count >= r.Count)
                            {
                                return;
                            }
                        }
                        else if (d > endTime)
                        {
                            continue;
                        }
                        this.InsertRecurList(ev, d, ts, ref ls);
                        count++;
                    }
                }
            }
            else if ((r.ByDay != null) && (r.ByDay.Count > 0))
            {
                foreach (RecurRule.ByDayData data in r.ByDay)
                {
                    d = DateTimeSys.GetMonthWeekDay(day1, data.Offset, data.TheDayOfWeek);
                    if (!(d < start))
                    {
                        if (isCount)
                        {
                            if (count >= r.Count)
                            {
                                return;
                            }
                        }
                        else if (d > endTime)
                        {
                            continue;
                        }
                        this.InsertRecurList(ev, d, ts, ref ls);
                        count++;
                    }
                }
            }
            day1 = day1.AddMonths(r.Interval);
        }

        private void buildRecurByWeek(Thing ev, RecurRule r, ref IList<Thing> ls)
        {
            DateTime d = ev.DTStart.Value;
            TimeSpan ts = ev.DTEnd.Value - d;
            DateTime day = d.Date;
            DateTime day1 = d.AddDays(-(int) d.DayOfWeek);
            bool isCount = r.Count > 0;
            DateTime endTime = r.UntilDate ?? this.GetRecurNoEnd_EndTime(ev.DTStart.Value, r);
            int count = 0;
            // The first week can begin before DTStart. Days earlier than DTStart's date are
            // skipped, so the series never starts before the event itself.
            foreach (RecurRule.ByDayData data in r.ByDay)
            {
                d = day1.AddDays((double) data.TheDayOfWeek);
                if (!(d < day))
                {
                    if (isCount)
                    {
                        if (count >= r.Count)
                        {
                            return;
                        }
                    }
                    else if (d > endTime)
                    {
                        continue;
                    }
                    this.InsertRecurList(ev, d, ts, ref ls);
                    count++;
                }
            } 
            day1 = day1.AddDays(r.Interval * 7);
            if (isCount)
            {
                // In count mode every later week adds each ByDay entry without checking endTime.
                // The count alone stops the loop, which ends mid-week when it reaches r.Count.
                while (count < r.Count)
                {
                    foreach (RecurRule.ByDayData byDay in r.ByDay)
                    {
                        if (count >= r.Count)
                        {
                            return;
                        }
                        d = day1.AddDays((double) byDay.TheDayOfWeek);
                        this.InsertRecurList(ev, d, ts, ref ls);
                        count++;
                    }
                    day1 = day1.AddDays(r.Interval * 7);
                }
            }
            else
            {
                // In until mode the loop ends once the last ByDay entry of a week passes endTime.
                // Earlier entries of that week that still fit are kept.
                while (d <= endTime)
                {
                    foreach (RecurRule.ByDayData byDay in r.ByDay)
                    {
                        d = day1.AddDays((double) byDay.TheDayOfWeek);
                        if (!(d > endTime))
                        {
                            this.InsertRecurList(ev, d, ts, ref ls);
                        }
                    }
                    day1 = day1.AddDays(r.Interval * 7);
                }
            }
        }

        private void buildRecurByDayHour(Thing ev, RecurRule r, ref IList<Thing> ls)
        {
            DateTime time = ev.DTStart.Value;
            TimeSpan ts = ev.DTEnd.Value - time;
            if (r.Count > 0)
            {
                // With a count, exactly r.Count occurrences are made, and the first one is DTStart
                // itself.
                for (int i = 1; i <= r.Count; i++)
                {
                    this.InsertRecurList(ev, time, ts, ref ls);
                    time = this.GetRecurNextTime(time, r);
                }
            }
            else
            {
                // Without a count, the series runs to UntilDate, or else to the horizon from
                // GetRecurNoEnd_EndTime. Both limits are inclusive.
                for (DateTime endTime = r.UntilDate ?? this.GetRecurNoEnd_EndTime(ev.DTStart.Value, r); time <= endTime; time = this.GetRecurNextTime(time, r))
                {
                    this.InsertRecurList(ev, time, ts, ref ls);
                }
            }
        }

        private DateTime GetRecurNextTime(DateTime d, RecurRule r)
        {
            switch (r.FreqType)
            {
                case RecurRule.emFreqType.DAILY:
                    return d.AddDays(r.Interval);

                case RecurRule.emFreqType.HOURLY:
                    return d.AddHours(r.Interval);
            }
            // Only daily and hourly rules step by a fixed span. Other frequencies are expanded by
            // their own calendar builders and must not reach here.
            throw new Exception("GetRecurNextTime not get this type freq time");
        }

        /// <summary>
        /// This is the generation horizon for open-ended series: 2 years for monthly, 60 years for
        /// yearly, 60 days for hourly, and 1 year for daily and weekly.
        /// </summary>
        private DateTime GetRecurNoEnd_EndTime(DateTime d, RecurRule r)
        {
            DateTime time;
            switch (r.FreqType)
            {
                case RecurRule.emFreqType.MONTHLY:
                    time = d.AddYears(2);
                    break;

                case RecurRule.emFreqType.YEARLY:
                    time = d.AddYears(60);
                    break;

                case RecurRule.emFreqType.HOURLY:
                    time = d.AddDays(60.0);
                    break;

                default:
                    time = d.AddYears(1);
                    break;
            }
            // If the horizon is already behind the current time, it becomes one step after now
            // for daily and hourly rules, and the horizon counted from now for other rules.
            if (time <= DateTime.Now)
            {
                time = ((r.FreqType == RecurRule.emFreqType.DAILY) || (r.FreqType == RecurRule.emFreqType.HOURLY)) ? this.GetRecurNextTime(DateTime.Now, r) : this.GetRecurNoEnd_EndTime(DateTime.Now, r);
            }
            return time;
        }

        private void InsertRecurList(Thing ev, DateTime s, TimeSpan ts, ref IList<Thing> ls)
        {
            // The occurrence id is the UTC start in iCal form. It links alarms to this occurrence,
            // so two occurrences with the same start would share an id.
            string str = DateTimeSys.ToICalString(DateTimeSys.ToUtcTime(s), true);
            var item = new Thing
                    {
                        ThingId = ev.ThingId,
                        RecurId = str,
                        Title = ev.Title,
                        DTStart = s,
                        DTEnd = new DateTime?(s + ts),
                        Priority = ev.Priority,
                        Status = emThingStatus.Todo,
                        ParentId = ev.ParentId,
                        ThingType = ev.ThingType,
                        SortNumber = ev.SortNumber,
                        IsSchedule = ev.IsSchedule,
                        IsEncrypt = ev.IsEncrypt,
                        Flag = ev.Flag
                    };
            ls.Add(item);
        }

        /// <summary>
        /// Each occurrence gets its own copy of every master alarm, with its time worked out from
        /// that occurrence. Alarms whose time cannot be set are dropped. Nothing is assigned when
        /// the master list is null or empty.
        /// </summary>
        private void SetRecurThingLsAlarm(IList<Alarm> metaLs, IList<Thing> recuLs)
        {
            if (((metaLs != null) && (recuLs != null)) && (metaLs.Count >= 1))
            {
                foreach (Thing recurThing in recuLs)
                {
                    recurThing.AlarmList = new List<Alarm>();
                    foreach (Alarm alarm in metaLs)
                    {
                        Alarm recurAlarm = new Alarm {Trigger = alarm.Trigger};
                        if (AlarmSys.SetAlarmTimeUtc(recurAlarm, recurThing))
                        {
                            recurAlarm.Action = alarm.Action;
                            recurAlarm.AlarmId = ConfigSys.GetGuid();
                            recurAlarm.ThingId = recurThing.ThingId;
                            recurAlarm.ThingRId = recurThing.RecurId;
                            recurAlarm.LastAlarm = DateTime.MinValue;
                            recurThing.AlarmList.Add(recurAlarm);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
