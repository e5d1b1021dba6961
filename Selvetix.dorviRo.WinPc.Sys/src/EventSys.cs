/*
 * Service layer for events that sits between callers and EventDAL/AlarmDAL. Every read path
 * converts the stored UTC timestamps with DateTimeSys.UtcToSoftwareTime, and every write path
 * converts times back with DateTimeSys.ToUtcTime before handing the event to the DAL. Writes first
 * merge user input (MergerInput) and pull priority and time information out of tags. Recurring
 * events are expanded into one row per occurrence, each with its own Rid and copied alarms, and a
 * separate "meta" row's status and deletion flag are recomputed from its occurrences. After a
 * successful write the tag cache is refreshed or cleared, and the static EventHandled event is
 * raised with the event and an emEventHandleType.
 */
using Selvetix.dorviRo.WinPc.DBAccess;
using Selvetix.dorviRo.WinPc.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Selvetix.dorviRo.WinPc.Sys
{
    
    /// <summary>
    /// Holds no instance fields, so each instance method works only through its arguments, the DALs
    /// and the static event; a fresh `new EventSys()` behaves the same as any other.
    /// </summary>
    public sealed class EventSys
    {
        
        /// <summary>
        /// Backing delegate for EventHandled, shared by all instances. Write methods raise it
        /// directly and only after the DAL reports success.
        /// </summary>
        private static TtEventHandler eventHandledEvent;

        /// <summary>
        /// Custom accessors make subscribing and unsubscribing lock-free: a change is published
        /// only if no other thread has replaced the delegate in the meantime.
        /// </summary>
        public static event TtEventHandler EventHandled
        {
            // Delegates are immutable, so Combine builds a new delegate. CompareExchange stores it
            // only if the field still holds the snapshot taken; otherwise the returned value
            // becomes the new snapshot and the combine is retried.
            add
            {
                TtEventHandler handler = eventHandledEvent;
                TtEventHandler handler2;
                do
                {
                    handler2 = handler;
                    TtEventHandler handler3 = (TtEventHandler) Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<TtEventHandler>(ref eventHandledEvent, handler3, handler2);
                }
                while (!ReferenceEquals(handler, handler2));
            }
            
            // Same retry loop as add, with Delegate.Remove. Removing a handler that was never
            // added leaves the delegate unchanged, and the loop ends after one pass.
            remove
            {
                TtEventHandler handler = eventHandledEvent;
                TtEventHandler handler2;
                do
                {
                    handler2 = handler;
                    TtEventHandler handler3 = (TtEventHandler) Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<TtEventHandler>(ref eventHandledEvent, handler3, handler2);
                }
                while (!ReferenceEquals(handler, handler2));
            }
        }

        
        /// <summary>
        /// Loads the event row for uid/rid; an empty rid is passed elsewhere to reach the meta row
        /// of a recurring series. A null result is returned without conversion.
        /// </summary>
        public static Event GetBase(string uid, string rid)
        {
            Event eBase = EventDAL.GetBase(uid, rid);
            if (eBase != null)
            {
                SetUtcTimeToTodoTime(eBase);
            }
            return eBase;
        }

        /// <summary>
        /// Returns null for a null argument or a missing row. Otherwise returns the stored event in
        /// software time, with its alarms and tags attached.
        /// </summary>
        public Event Get(Event ev)
        {
            if (ev == null)
            {
                return null;
            }
            // The lookup goes through the passed event, so both UId and Rid take part; alarms are
            // then loaded for that exact occurrence.
            Event @event = new EventDAL().Get(ev);
            if (@event == null)
            {
                return null;
            }
            SetUtcTimeToTodoTime(@event);
            // The alarm list can come back null, which the next check allows for. Each alarm's
            // trigger and alarm time are turned back into software-time form so that they match
            // the event's converted times.
            @event.AlarmList = new AlarmDAL().GetByEvent(ev.UId, ev.Rid);
            if (@event.AlarmList != null)
            {
                foreach (Alarm alarm in @event.AlarmList)
                {
                    AlarmSys.TriggerToTodoTime(alarm);
                    alarm.AlarmTime = DateTimeSys.UtcToSoftwareTime(alarm.AlarmTime);
                }
            }
            // Tags are looked up by UId only, so every occurrence of a series gets the same tag
            // list.
            @event.TagList = new TagSys().GetByEvent(ev.UId);
            return @event;
        }

        /// <summary>
        /// Search results are converted in place, one SetUtcTimeToTodoTime call per event, before
        /// being returned.
        /// </summary>
        public IList<Event> GetBySearch(string key, emEventStatus status, bool isDel)
        {
            IList<Event> list = new EventDAL().GetBySearch(key, status, isDel);
            int num2 = list.Count - 1;
            for (int i = 0; i <= num2; i++)
            {
                SetUtcTimeToTodoTime(list[i]);
            }
            return list;
        }

        /// <summary>
        /// The range bounds are converted to UTC because the stored times are UTC. The returned
        /// events are then converted back for display.
        /// </summary>
        public IList<Event> GetTodoEventsDate(DateTime dtStart, DateTime dtEnd)
        {
            IList<Event> events = new EventDAL().GetTodoEventsDate(DateTimeSys.ToUtcTime(dtStart), DateTimeSys.ToUtcTime(dtEnd));
            foreach (Event event2 in events)
            {
                SetUtcTimeToTodoTime(event2);
                // A to-do that has a start but no end is given an end one month after its start.
                // This conversion happens after the software-time conversion, so the added month
                // counts in software time.
                if (!event2.DTEnd.HasValue && event2.DTStart.HasValue)
                {
                    event2.DTEnd = new DateTime?(event2.DTStart.Value.AddMonths(1));
                }
            }
            return events;
        }

        /// <summary>
        /// Static counterpart of the range query, filtered by status. Bounds go to UTC and the
        /// results come back in software time.
        /// </summary>
        public static IList<Event> GetByDate(DateTime dtStart, DateTime dtEnd, emEventStatus status)
        {
            IList<Event> list = EventDAL.GetByDate(DateTimeSys.ToUtcTime(dtStart), DateTimeSys.ToUtcTime(dtEnd), status);
            int num2 = list.Count - 1;
            for (int i = 0; i <= num2; i++)
            {
                SetUtcTimeToTodoTime(list[i]);
            }
            return list;
        }

        /// <summary>
        /// Only the count is returned, so no time conversion of results is needed; `now` is
        /// converted so the DAL compares UTC against UTC.
        /// </summary>
        public int GetCountByOutTimeTodo(DateTime now)
        {
            return new EventDAL().GetCountByOutTimeTodo(DateTimeSys.ToUtcTime(now));
        }

        /// <summary>
        /// Same UTC cutoff as GetCountByOutTimeTodo, but returns the events themselves converted to
        /// software time.
        /// </summary>
        public IList<Event> GetAllOutTimeTodo(DateTime now)
        {
            IList<Event> allOutTimeTodo = new EventDAL().GetAllOutTimeTodo(DateTimeSys.ToUtcTime(now));
            int num2 = allOutTimeTodo.Count - 1;
            for (int i = 0; i <= num2; i++)
            {
                SetUtcTimeToTodoTime(allOutTimeTodo[i]);
            }
            return allOutTimeTodo;
        }

        /// <summary>
        /// Loads all events with the given status and converts each one in place.
        /// </summary>
        public IList<Event> GetAll(emEventStatus status)
        {
            IList<Event> all = new EventDAL().GetAll(status);
            int num2 = all.Count - 1;
            for (int i = 0; i <= num2; i++)
            {
                SetUtcTimeToTodoTime(all[i]);
            }
            return all;
        }

        /// <summary>
        /// Picks the query by tag type. Group and GroupAuto tags evaluate their expression through
        /// TagParse, TagName tags resolve to other tags, and any other type runs the tag's stored
        /// SQL. A null tag gives null, not an empty list.
        /// </summary>
        public static IList<Event> GetByTag(Tag t, emEventStatus status)
        {
            if (t == null)
            {
                return null;
            }
            if ((t.TagType == emTagType.Group) || (t.TagType == emTagType.GroupAuto))
            {
                return new TagParse(t.TagExpr).GetEventLs(status);
            }
            if (t.TagType == emTagType.TagName)
            {
                return GetByTagForTagName(t, status);
            }
            return GetBySql(t.Sql, status);
        }

        /// <summary>
        /// Resolves the names in the tag's expression against TagSys.TagCache and unions the events
        /// of every tag found. Union drops events that compare equal, so an event reached through
        /// two tags appears once. TagName tags recurse into this method, and other types go through
        /// GetByTag.
        /// </summary>
        public static IList<Event> GetByTagForTagName(Tag t, emEventStatus status)
        {
            IEnumerable<Event> list = new List<Event>();
            IList<Tag> ls = new List<Tag>();
            // TagParse.GetExprValue extracts the name list from the expression;
            // GetFormCacheByNames fills `ls` with the matching cached tags.
            string exprValue = TagParse.GetExprValue(t.TagExpr);
            TagSys.GetFormCacheByNames(exprValue, TagSys.TagCache, ref ls);
            foreach (Tag tag in ls)
            {
                if (tag.TagType != emTagType.TagName)
                {
                    list = list.Union<Event>(GetByTag(tag, status));
                }
                else
                {
                    list = list.Union<Event>(GetByTagForTagName(tag, status));
                }
            }
            // The union is lazy until this point; ToList evaluates it once and yields a list even
            // when no tags matched.
            return list.ToList<Event>();
        }

        /// <summary>
        /// A null, empty or whitespace SQL string returns an empty list without touching the DAL.
        /// </summary>
        public static IList<Event> GetBySql(string sql, emEventStatus status)
        {
            if (string.IsNullOrWhiteSpace(sql))
            {
                return new List<Event>();
            }
            IList<Event> list = EventDAL.GetBySql(sql, status);
            int num2 = list.Count - 1;
            for (int i = 0; i <= num2; i++)
            {
                SetUtcTimeToTodoTime(list[i]);
            }
            return list;
        }

        /// <summary>
        /// timeRange is passed straight to the DAL, which selects how the two UTC bounds are
        /// applied; results are converted back to software time.
        /// </summary>
        public static IList<Event> GetBySpecificDate(DateTime dtStart, DateTime dtEnd, emEventSelectTimeRange timeRange)
        {
            IList<Event> specificDate = EventDAL.GetBySpecificDate(DateTimeSys.ToUtcTime(dtStart), DateTimeSys.ToUtcTime(dtEnd), timeRange);
            int num2 = specificDate.Count - 1;
            for (int i = 0; i <= num2; i++)
            {
                SetUtcTimeToTodoTime(specificDate[i]);
            }
            return specificDate;
        }

        /// <summary>
        /// Loads the events in the recycle bin, converted to software time like the other read
        /// paths.
        /// </summary>
        public IList<Event> GetRecyEvents()
        {
            IList<Event> recyEvents = new EventDAL().GetRecyEvents();
            int num2 = recyEvents.Count - 1;
            for (int i = 0; i <= num2; i++)
            {
                SetUtcTimeToTodoTime(recyEvents[i]);
            }
            return recyEvents;
        }

        /// <summary>
        /// Converts the five timestamp fields in place from UTC to software time. The write paths
        /// perform the reverse step with DateTimeSys.ToUtcTime.
        /// </summary>
        private static void SetUtcTimeToTodoTime(Event t)
        {
            t.LastMod = DateTimeSys.UtcToSoftwareTime(t.LastMod);
            t.DTStart = DateTimeSys.UtcToSoftwareTime(t.DTStart);
            t.DTEnd = DateTimeSys.UtcToSoftwareTime(t.DTEnd);
            t.DTFinish = DateTimeSys.UtcToSoftwareTime(t.DTFinish);
            t.CreateTime = DateTimeSys.UtcToSoftwareTime(t.CreateTime);
        }

        /// <summary>
        /// Order matters. The input is merged and normalised to UTC first, then a default tag is
        /// added and the comma-joined tag string built. The row is stored, and only on success are
        /// the occurrence rows of a recurring event built. Finally the tag cache is reset and
        /// EventHandled is raised. A null merge result gives false.
        /// </summary>
        public bool Add(Event setEv, Event strEv, RRule rrule)
        {
            Event ev2 = this.MergerInput(setEv, strEv, rrule);
            if (ev2 == null)
            {
                return false;
            }
            this.SetDefTag(ref ev2);
            this.SetEventTagsStr(ev2, ev2.TagList);
            bool flag = new EventDAL().Add(ev2);
            if (flag)
            {
                // ReBuildOneRecuEvent does nothing when the event has no RRule. For a recurring
                // event it converts ev2's start and end to software time in place, so the raised
                // event carries software-time values.
                this.ReBuildOneRecuEvent(ev2);
                TagSys.SetCacheNullNotTagHandled();
                if (eventHandledEvent != null)
                {
                    eventHandledEvent(new TtEventHandleArgs(ev2, emEventHandleType.Add));
                }
            }
            return flag;
        }

        /// <summary>
        /// The default tag is added only when all three hold: the event has no start time,
        /// TagSys.DefTag is set, and the event has no tags. The clone is marked Add so the DAL
        /// treats it as a new link.
        /// </summary>
        private void SetDefTag(ref Event ev)
        {
            if ((!ev.DTStart.HasValue && (TagSys.DefTag != null)) && ((ev.TagList == null) || (ev.TagList.Count <= 0)))
            {
                if (ev.TagList == null)
                {
                    ev.TagList = new List<Tag>();
                }
                Tag clone = TagSys.DefTag.Clone();
                clone.Aider = emTagAddType.Add;
                ev.TagList.Add(clone);
            }
        }

        /// <summary>
        /// Builds Tags as the tag names sorted by Name, each followed by a comma and with a leading
        /// comma, so "," + name + "," can be matched as a whole. Example: A (no Aider), B (Add) and
        /// C (Del) give ",A,B,". A null or empty list gives "".
        /// </summary>
        private void SetEventTagsStr(Event ev, IList<Tag> tagLs)
        {
            if ((tagLs != null) && (tagLs.Count >= 1))
            {
                ev.Tags = ",";
                IEnumerable<Tag> enumerable = tagLs.OrderBy<Tag, string>(k => k.Name);
                foreach (Tag tag in enumerable)
                {
                    // Only tags with no Aider, No or Add are written; tags marked Del or with any
                    // other value are left out of the string.
                    if (tag.Aider == null)
                    {
                        ev.Tags = (ev.Tags + tag.Name) + ",";
                    }
                    else if ((emTagAddType) tag.Aider == emTagAddType.No)
                    {
                        ev.Tags = (ev.Tags + tag.Name) + ",";
                    }
                    else if ((emTagAddType) tag.Aider == emTagAddType.Add)
                    {
                        ev.Tags = (ev.Tags + tag.Name) + ",";
                    }
                }
            }
            else
            {
                ev.Tags = "";
            }
        }

        /// <summary>
        /// Edits title, remark and tags, keeping the stored alarms and times unless the input
        /// string supplied new ones. When strEv has alarms or a start, setEv's values are cleared
        /// so MergerInput takes them from strEv instead.
        /// </summary>
        public bool EditTitleRemarkAndTags(Event oldEv, Event setEv, Event strEv)
        {
            setEv.UId = oldEv.UId;
            if (strEv.AlarmList == null)
            {
                setEv.AlarmList = oldEv.AlarmList;
            }
            else
            {
                setEv.AlarmList = null;
            }
            if (!strEv.DTStart.HasValue)
            {
                setEv.DTStart = oldEv.DTStart;
                setEv.DTEnd = oldEv.DTEnd;
            }
            else
            {
                setEv.DTStart = setEv.DTEnd = null;
            }
            Event ev2 = this.MergerInput(setEv, strEv, null);
            if (ev2 == null)
            {
                return false;
            }
            this.SetEventTagsStr(ev2, ev2.TagList);
            ev2.TagList = this.ParseEventTagFroEdit(oldEv.TagList, ev2.TagList);
            // Alarm times must be recomputed when new alarms were given or the start moved.
            // ev2.DTStart is already UTC after MergerInput, so the old start is converted before
            // the comparison.
            bool setEvAlarmTime = (strEv.AlarmList != null) || (DateTimeSys.ToUtcTime(oldEv.DTStart) != ev2.DTStart);
            if (new EventDAL().EditTitleRemarkAndTags(oldEv, ev2, setEvAlarmTime))
            {
                TagSys.SetCacheNullNotTagHandled();
                if (eventHandledEvent != null)
                {
                    eventHandledEvent(new TtEventHandleArgs(ev2, emEventHandleType.Edit));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Edits one occurrence, this and following occurrences, or the whole series, depending on
        /// `t`. The result is false when setEv is null, the merge fails, `t` is not a known range,
        /// or the chosen edit fails.
        /// </summary>
        public bool Edit(Event oldEv, Event setEv, Event strEv, RRule rrule, emEventDoRange t)
        {
            if (setEv == null)
            {
                return false;
            }
            // For Next the UId is emptied so MergerInput assigns a fresh GUID; the following
            // occurrences then become a separate series.
            setEv.UId = (t == emEventDoRange.Next) ? "" : oldEv.UId;
            Event event2 = this.MergerInput(setEv, strEv, rrule);
            if (event2 == null)
            {
                return false;
            }
            // event2 times are already UTC, so the old times are converted before comparing. A
            // rule change without a date change still counts as a recurrence change.
            bool isDateChange = DateTimeSys.ToUtcTime(oldEv.DTStart) != event2.DTStart || DateTimeSys.ToUtcTime(oldEv.DTEnd) != event2.DTEnd;
            bool isRecuChange = (isDateChange || oldEv.RRule != event2.RRule);
            // Converts the caller's oldEv in place, because EditOne, EditNext and EditAll pass it
            // to the DAL with UTC start.
            oldEv.DTStart = DateTimeSys.ToUtcTime(oldEv.DTStart);
            this.SetEventTagsStr(event2, event2.TagList);
            // A Next edit creates a new series, so its full tag list is kept; the other ranges
            // pass only the added and removed tags relative to the old list.
            if (t != emEventDoRange.Next)
            {
                event2.TagList = this.ParseEventTagFroEdit(oldEv.TagList, event2.TagList);
            }
            bool flag3 = false;
            switch (t)
            {
                case emEventDoRange.One:
                    flag3 = this.EditOne(oldEv, ref event2, isDateChange);
                    break;

                case emEventDoRange.Next:
                    flag3 = this.EditNext(oldEv, event2);
                    break;

                case emEventDoRange.All:
                    flag3 = this.EditAll(oldEv, ref event2, isRecuChange);
                    break;

                default:
                    return false;
            }
            if (flag3)
            {
                // Occurrence rows are rebuilt when a single event became recurring, always for
                // Next (the new series has none yet), and for All only when the dates, rule or
                // alarms changed. Editing one occurrence alone does not rebuild.
                if (((oldEv.RecuType == emEventRecuType.No) && (event2.RecuType != emEventRecuType.No)) || ((t == emEventDoRange.Next) || ((t == emEventDoRange.All) && (isRecuChange || this.IsAlarmChange(oldEv.AlarmList, event2.AlarmList)))))
                {
                    this.ReBuildOneRecuEvent(event2);
                }
                TagSys.SetCacheNullNotTagHandled();
                if (eventHandledEvent != null)
                {
                    eventHandledEvent(new TtEventHandleArgs(event2, emEventHandleType.Edit));
                }
            }
            return flag3;
        }

        /// <summary>
        /// The series keeps its finish time, deletion flag and status. ExDate is cleared when the
        /// recurrence changed, since the old exception dates belong to the old rule. The last
        /// argument tells the DAL whether alarms need rewriting.
        /// </summary>
        private bool EditAll(Event oldEv, ref Event newEv, bool isRecuChange)
        {
            newEv.DTFinish = oldEv.DTFinish;
            newEv.IsDel = oldEv.IsDel;
            newEv.Status = oldEv.Status;
            newEv.ExDate = isRecuChange ? "" : oldEv.ExDate;
            return new EventDAL().EditAll(oldEv, newEv, isRecuChange, isRecuChange || this.IsAlarmChange(oldEv.AlarmList, newEv.AlarmList));
        }

        /// <summary>
        /// A meta row cannot be split. Otherwise the old rule is ended the day before the edited
        /// occurrence: an occurrence at 09:00 on the 10th gives UntilDate of 09:00 on the 9th in
        /// software time. Count is reset to 0 so only the until date limits the old series.
        /// </summary>
        private bool EditNext(Event oldEv, Event newEv)
        {
            if (oldEv.RecuType == emEventRecuType.Meta)
            {
                return false;
            }
            // oldEv.DTStart was converted to UTC by Edit, so it is turned back to software time
            // before the day is subtracted.
            RRule rRule = new RRule(oldEv.RRule)
                          {
                              UntilDate = new DateTime?(DateTimeSys.UtcToSoftwareTime(oldEv.DTStart.Value).AddDays(-1.0)),
                              Count = 0
                          };
            oldEv.RRule = rRule.ToICalString();
            return new EventDAL().EditNext(oldEv, newEv);
        }

        /// <summary>
        /// A meta row cannot be edited as one occurrence. The new data takes over the old row's
        /// Rid, finish time, deletion flag and status.
        /// </summary>
        private bool EditOne(Event oldEv, ref Event newEv, bool isDateChange)
        {
            if (oldEv.RecuType == emEventRecuType.Meta)
            {
                return false;
            }
            newEv.DTFinish = oldEv.DTFinish;
            newEv.IsDel = oldEv.IsDel;
            newEv.Status = oldEv.Status;
            newEv.Rid = oldEv.Rid;
            // An occurrence of a recurring series loses its rule, so the edited row stays a single
            // event and does not generate occurrences itself.
            if (oldEv.RecuType != emEventRecuType.No)
            {
                newEv.RRule = "";
            }
            // Alarms built by SetAlarms carry an empty EventRId; here they are tied to this
            // occurrence's Rid. When Rid is empty they are left as they are.
            if ((newEv.AlarmList != null) && (newEv.Rid != string.Empty))
            {
                foreach (Alarm alarm in newEv.AlarmList)
                {
                    alarm.EventRId = newEv.Rid;
                }
            }
            return new EventDAL().EditOne(oldEv, newEv, isDateChange || this.IsAlarmChange(oldEv.AlarmList, newEv.AlarmList));
        }

        /// <summary>
        /// Treats two null lists as unchanged and exactly one null as changed. Otherwise compares
        /// element by element in order using Alarm's equality, so the same alarms in another order
        /// count as a change.
        /// </summary>
        private bool IsAlarmChange(IList<Alarm> a1, IList<Alarm> a2)
        {
            bool flag;
            if ((a1 == null) && (a2 == null))
            {
                flag = false;
            }
            else if ((a1 == null) && (a2 != null))
            {
                flag = true;
            }
            else if ((a2 == null) && (a1 != null))
            {
                flag = true;
            }
            else
            {
                flag = !a1.SequenceEqual<Alarm>(a2);
            }
            return flag;
        }

        /// <summary>
        /// Returns null when both lists exist and are equal in order, meaning "no tag change".
        /// Otherwise returns the delta. When the old list is null or empty, the new list itself is
        /// returned. When the new list is null or empty, every old tag is returned marked Del.
        /// </summary>
        private IList<Tag> ParseEventTagFroEdit(IList<Tag> oldLs, IList<Tag> newLs)
        {
            if ((((oldLs == null) || (newLs == null)) || !oldLs.SequenceEqual<Tag>(newLs)))
            {
                IList<Tag> list = new List<Tag>();
                if ((oldLs == null) || (oldLs.Count < 1))
                {
                    list = newLs;
                }
                else if ((newLs == null) || (newLs.Count < 1))
                {
                    foreach (Tag tag3 in oldLs)
                    {
                        tag3.Aider = emTagAddType.Del;
                        list.Add(tag3);
                    }
                }
                else
                {
                    // New tags not in the old list are added with their Aider unchanged; old tags
                    // missing from the new list are then appended marked Del. Tags present in both
                    // are omitted.
                    foreach (Tag tag2 in newLs)
                    {
                        if (!oldLs.Contains(tag2))
                        {
                            list.Add(tag2);
                        }
                    }
                    IEnumerable<Tag> source = oldLs.Except<Tag>(newLs);
                    foreach (Tag tag in source)
                    {
                        tag.Aider = emTagAddType.Del;
                        list.Add(tag);
                    }
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Saves the event as it is (used for a level change) via EditOneSimple. On success the
        /// per-tag event counts in the tag cache are recounted before SetLev is raised.
        /// </summary>
        public bool SetLev(Event oldEv)
        {
            bool flag = this.EditOneSimple(oldEv);
            if (flag)
            {
                TagSys.ReSetTagCacheEvNum();
            }
            if ((flag && (eventHandledEvent != null)))
            {
                eventHandledEvent(new TtEventHandleArgs(oldEv, emEventHandleType.SetLev));
            }
            return flag;
        }

        /// <summary>
        /// Same save path as SetLev; only the raised handle type differs.
        /// </summary>
        public bool SetSummary(Event oldEv)
        {
            bool flag = this.EditOneSimple(oldEv);
            if (flag)
            {
                TagSys.ReSetTagCacheEvNum();
            }
            if ((flag && (eventHandledEvent != null)))
            {
                eventHandledEvent(new TtEventHandleArgs(oldEv, emEventHandleType.SetSummary));
            }
            return flag;
        }

        /// <summary>
        /// Works on a clone so the caller's event keeps its finish time in software time while the
        /// stored copy gets UTC.
        /// </summary>
        private bool EditOneSimple(Event oldEv)
        {
            Event ev = oldEv.Clone();
            ev.DTFinish = DateTimeSys.ToUtcTime(ev.DTFinish);
            return new EventDAL().EditOneSimple(ev);
        }

        /// <summary>
        /// Meta rows are rejected. The change is written on a UTC clone and alarms are recomputed
        /// for the new times. The caller's unchanged event is what EventHandled carries.
        /// </summary>
        public bool SetTime(Event oldEv, DateTime? dtStart, DateTime? dtEnd)
        {
            if (oldEv.RecuType == emEventRecuType.Meta)
            {
                return false;
            }

            Event ev = oldEv.Clone();
            ev.DTStart = DateTimeSys.ToUtcTime(dtStart);
            ev.DTEnd = DateTimeSys.ToUtcTime(dtEnd);
            bool flag = new EventDAL().SetTimeAndTags(ev);
            if (flag)
            {
                this.SetAlarmAfterSetTime(ev);
                if (eventHandledEvent != null)
                {
                    eventHandledEvent(new TtEventHandleArgs(oldEv, emEventHandleType.SetTimeTags));
                }
            }
            return flag;
        }

        /// <summary>
        /// Replaces the event's tags and lets any time tag among them overwrite the start and end.
        /// The caller's event is changed in place: its times end up in UTC and its TagList holds
        /// only the delta.
        /// </summary>
        public bool SetTagsAndTime(Event ev, IList<Tag> newTagLs)
        {
            var oldstart = ev.DTStart;
            // A copy is taken before TagList is replaced, so the delta below still sees the old
            // tags.
            IList<Tag> oldTagLs = ev.TagList.ToList();
            newTagLs = this.MergerTagLs(newTagLs, null);
            ev.TagList = newTagLs;
            // isReplace is true, so a time tag overrides existing times even when a start is
            // already set; with several time tags the last one wins.
            this.SetTimeTag(ref ev, true);
            this.SetEventTagsStr(ev, ev.TagList);
            ev.TagList = this.ParseEventTagFroEdit(oldTagLs, newTagLs);
            // Both starts are still in software time here, so the comparison is like for like.
            // Alarms are recomputed only when the start moved.
            var isDateChange = oldstart != ev.DTStart;
            ev.DTEnd = DateTimeSys.ToUtcTime(ev.DTEnd);
            ev.DTStart = DateTimeSys.ToUtcTime(ev.DTStart);
            var flag = new EventDAL().SetTimeAndTags(ev);
            if (flag)
            {
                TagSys.SetCacheNullNotTagHandled();
                if (isDateChange)
                {
                    this.SetAlarmAfterSetTime(ev);
                }
                if (eventHandledEvent != null)
                {
                    eventHandledEvent(new TtEventHandleArgs(ev, emEventHandleType.SetTimeTags));
                }
            }
            return flag;
        }

        /// <summary>
        /// Same delta as ParseEventTagFroEdit, except that added tags are explicitly marked Add,
        /// including every tag of the new list when the old list is empty. Returns null when the
        /// lists are equal in order.
        /// </summary>
        private IList<Tag> ParseEventTagFroSetTagTime(IList<Tag> oldLs, IList<Tag> newLs)
        {
            if ((((oldLs == null) || (newLs == null)) || !oldLs.SequenceEqual<Tag>(newLs)))
            {
                IList<Tag> list = new List<Tag>();
                if ((oldLs == null) || (oldLs.Count < 1))
                {
                    foreach (Tag tag4 in newLs)
                    {
                        tag4.Aider = emTagAddType.Add;
                    }
                    list = newLs;
                }
                else if ((newLs == null) || (newLs.Count < 1))
                {
                    foreach (Tag tag2 in oldLs)
                    {
                        tag2.Aider = emTagAddType.Del;
                        list.Add(tag2);
                    }
                }
                else
                {
                    foreach (Tag tag in newLs)
                    {
                        if (!oldLs.Contains(tag))
                        {
                            tag.Aider = emTagAddType.Add;
                            list.Add(tag);
                        }
                    }
                    IEnumerable<Tag> source = oldLs.Except<Tag>(newLs);
                    foreach (Tag tag3 in source)
                    {
                        tag3.Aider = emTagAddType.Del;
                        list.Add(tag3);
                    }
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Return codes are: 1 for success; 0 when a time expression fails to parse or the save
        /// fails; -2 for a tag type that is neither TimeExpr nor UserDef; -3 when a tag with the
        /// same UId is already on the event.
        /// </summary>
        public int EventAddOneTag(Event ev, Tag t)
        {
            // A time-expression tag is not stored as a tag. Its parsed start and end become the
            // event's times through SetTime, which also rejects meta rows.
            if (t.TagType == emTagType.TimeExpr)
            {
                DateTime[] dtArray2;
                try
                {
                    dtArray2 = null;
                    TagParse.ParseDateString(t.TagExpr, out dtArray2);
                }
                catch
                {
                    return 0;
                }
                if (!this.SetTime(ev, new DateTime?(dtArray2[0]), new DateTime?(dtArray2[1])))
                {
                    return 0;
                }
                return 1;
            }
            if (t.TagType != emTagType.UserDef)
            {
                return -2;
            }

            // The current tags are reloaded from storage, not taken from ev.TagList, so the
            // duplicate check sees what is actually saved.
            var oldTagLs = new TagSys().GetByEvent(ev.UId);
            foreach (var tag in oldTagLs)
            {
                if (tag.UId == t.UId)
                {
                    return -3;
                }
            }
            // Snapshot taken before `t` is added to oldTagLs, because the diff needs the list
            // without the new tag; the diff then yields `t` marked Add.
            List<Tag> oldLs = oldTagLs.ToList<Tag>();

            oldTagLs.Add(t);
            ev.TagList = oldTagLs;
            // The event's times are sent in UTC because SetTimeAndTags also writes the times.
            ev.DTEnd = DateTimeSys.ToUtcTime(ev.DTEnd);
            ev.DTStart = DateTimeSys.ToUtcTime(ev.DTStart);
            this.SetEventTagsStr(ev, ev.TagList);
            ev.TagList = this.ParseEventTagFroSetTagTime(oldLs, ev.TagList);
            bool flag = new EventDAL().SetTimeAndTags(ev);
            if (flag)
            {
                TagSys.ReSetTagCacheEvNum();
                if (eventHandledEvent != null)
                {
                    eventHandledEvent(new TtEventHandleArgs(ev, emEventHandleType.SetTimeTags));
                }
            }
            if (!flag)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Reloads the stored alarms and recomputes each alarm time against the event's new UTC
        /// times. Alarms whose time cannot be computed are dropped. The rest get new UIds and a
        /// LastAlarm of MinValue, which clears the record of earlier firing, before the list is
        /// written back.
        /// </summary>
        private bool SetAlarmAfterSetTime(Event ev)
        {
            AlarmDAL alarmDAL = new AlarmDAL();
            IList<Alarm> oldALs = alarmDAL.GetByEvent(ev.UId, ev.Rid);
            List<Alarm> ErrorData = new List<Alarm>();
            foreach (Alarm oldAl in oldALs)
            {
                if (AlarmSys.SetAlarmTimeUtc(oldAl, ev) == false)
                {
                    // Failures are collected and removed after the loop, because removing inside
                    // the foreach would invalidate the enumerator.
                    ErrorData.Add(oldAl);
                    continue;
                }
                oldAl.UId = ConfigSys.GetGuid();
                oldAl.LastAlarm = DateTime.MinValue;
            }
            foreach (Alarm item in ErrorData)
            {
                oldALs.Remove(item);
            }

            return alarmDAL.SetAlarm(ev, oldALs);
        }

        /// <summary>
        /// Replaces the event's alarms. A null list is passed to the DAL as it is, and the event's
        /// start is not touched.
        /// </summary>
        public bool SetAlarm(Event ev, IList<Alarm> alarmLs)
        {
            if (alarmLs != null)
            {
                // The start is converted to UTC so SetAlarmTimeUtc computes from UTC. It is
                // converted back after the save, so the caller's event is left in software time.
                ev.DTStart = DateTimeSys.ToUtcTime(ev.DTStart);
                List<Alarm> ErrorData = new List<Alarm>();
                foreach (Alarm alM in alarmLs)
                {
                    AlarmSys.TriggerToUtcTime(alM);
                    if (AlarmSys.SetAlarmTimeUtc(alM, ev) == false)
                    {
                        ErrorData.Add(alM);
                        continue;
                    }
                    alM.UId = ConfigSys.GetGuid();
                    alM.EventUId = ev.UId;
                    // These alarms are tied to the exact occurrence (ev.Rid), unlike SetAlarms in
                    // MergerInput, which uses an empty EventRId.
                    alM.EventRId = ev.Rid;
                    alM.LastAlarm = DateTime.MinValue;
                }
                foreach (Alarm item in ErrorData)
                {
                    alarmLs.Remove(item);
                }
            }
            var isSuccess = new AlarmDAL().SetAlarm(ev, alarmLs);
            if (alarmLs != null)
            {
                ev.DTStart = DateTimeSys.UtcToSoftwareTime(ev.DTStart);
            }
            if (isSuccess && eventHandledEvent != null)
            {
                eventHandledEvent(new TtEventHandleArgs(ev, emEventHandleType.SetAlarm));
            }
            return isSuccess;
        }

        /// <summary>
        /// Marks an event done or not done on a clone: done sets the finish time to now in UTC and
        /// status Finish; undone clears both.
        /// </summary>
        public bool SetCompleted(Event oldEv, bool isCompleted)
        {
            Event ev = oldEv.Clone();
            if (isCompleted)
            {
                ev.DTFinish = new DateTime?(DateTimeSys.ToUtcTime(DateTime.Now));
                ev.Status = emEventStatus.Finish;
            }
            else
            {
                ev.DTFinish = null;
                ev.Status = emEventStatus.No;
            }
            EventDAL eDAL = new EventDAL();
            if (eDAL.SetComplete(ev))
            {
                // For an occurrence of a series, Rid is emptied so the next calls address the meta
                // row. The meta row is Finish only when IsCompleteAllRecuEvent says every
                // occurrence is complete, and its finish time follows that status.
                if (oldEv.RecuType != emEventRecuType.No)
                {
                    //重复性事件 元事件  更新状态
                    ev.Rid = "";
                    if (eDAL.IsCompleteAllRecuEvent(ev))
                    {
                        ev.Status = emEventStatus.Finish;
                    }
                    else
                    {
                        ev.Status = emEventStatus.No;
                    }
                    if (ev.Status == emEventStatus.No)
                        ev.DTFinish = null;
                    else
                        ev.DTFinish = new DateTime?(DateTimeSys.ToUtcTime(DateTime.Now));

                    eDAL.SetComplete(ev);
                }
                TagSys.ReSetTagCacheEvNum();
                if (eventHandledEvent != null)
                {
                    // For a recurring event the raised event carries the emptied Rid and the meta
                    // row's status, not the occurrence's.
                    eventHandledEvent(new TtEventHandleArgs(ev, emEventHandleType.SetCompleted));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static. A null event gives false; the handler is raised only when the DAL saves the
        /// description.
        /// </summary>
        public static bool SaveDescription(Event ev, string desc)
        {
            if (ev == null)
            {
                return false;
            }
            if (EventDAL.SaveDescription(ev, desc))
            {
                if (eventHandledEvent != null)
                {
                    eventHandledEvent(new TtEventHandleArgs(ev, emEventHandleType.SetRemark));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a new event from structured input (setEv) and parsed string input (strEv). A
        /// setEv value wins when it is set, and strEv fills the gaps. Returns null only when both
        /// are null.
        /// </summary>
        private Event MergerInput(Event setEv, Event strEv, RRule rrule)
        {
            if ((setEv == null) && (strEv == null))
            {
                return null;
            }
            // The title always comes from strEv. The UId is kept from setEv when present and
            // otherwise newly generated, so Add gets a fresh id and Edit keeps the old one.
            Event event2 = new Event
                           {
                               Title = strEv.Title,
                               UId = ((setEv == null) || string.IsNullOrEmpty(setEv.UId)) ? ConfigSys.GetGuid() : setEv.UId
                           };
            if (setEv == null)
            {
                event2.Priority = strEv.Priority;
                event2.DTStart = strEv.DTStart;
                event2.DTEnd = strEv.DTEnd;
                event2.AlarmList = strEv.AlarmList;
                event2.Remark = strEv.Remark;
            }
            else
            {
                event2.Remark = string.IsNullOrWhiteSpace(setEv.Remark) ? strEv.Remark : setEv.Remark;
                // Priority below 2 in setEv counts as unset, so strEv's priority is used. Example:
                // setEv 1 and strEv 3 give 3; setEv 2 gives 2.
                event2.Priority = (setEv.Priority < 2) ? strEv.Priority : setEv.Priority;
                event2.DTStart = !setEv.DTStart.HasValue ? strEv.DTStart : setEv.DTStart;
                event2.DTEnd = !setEv.DTEnd.HasValue ? strEv.DTEnd : setEv.DTEnd;
                event2.AlarmList = (setEv.AlarmList == null) ? strEv.AlarmList : setEv.AlarmList;
            }
            // An explicit RRule object takes precedence over the rule text from strEv.
            event2.TagList = this.MergerTagLs((setEv == null) ? null : setEv.TagList, strEv.TagList);
            event2.RRule = (rrule == null) ? strEv.RRule : rrule.ToICalString();
            // Order matters. Priority and time tags are consumed from the tag list first, so their
            // values reach ValidTime. ValidTime compares against DateTime.Now, so it runs before
            // the UTC conversion. SetAlarms needs the UTC start, so it runs last.
            this.SetProrityTag(ref event2);
            this.SetTimeTag(ref event2, false);
            this.ValidTime(ref event2);
            event2.DTEnd = DateTimeSys.ToUtcTime(event2.DTEnd);
            event2.DTStart = DateTimeSys.ToUtcTime(event2.DTStart);
            this.SetAlarms(ref event2);
            return event2;
        }

        /// <summary>
        /// Fills in or repairs start and end, using local DateTime.Now for defaults.
        /// </summary>
        private void ValidTime(ref Event r)
        {
            // An end without a start gets start = now if the end lies ahead; if the end has
            // passed, start is one hour before it. Example: end at 10:00 already passed gives
            // start 09:00.
            if (r.DTEnd.HasValue && !r.DTStart.HasValue)
            {
                var dtend = r.DTEnd.Value;
                r.DTStart = new DateTime?(dtend <= DateTime.Now ? dtend.AddHours(-1.0) : DateTime.Now);
            }
            // A start not before the end moves the end to 23:59 of the start's day. Example: start
            // 15:00 and end 14:00 give end 23:59 the same day.
            if ((r.DTEnd.HasValue && r.DTStart.HasValue) && (r.DTStart.Value >= r.DTEnd.Value))
            {
                DateTime dtStart = r.DTStart.Value;
                r.DTEnd = new DateTime?(dtStart.Date.AddDays(1.0).AddMinutes(-1.0));
            }
            // A recurring event without a start is placed on the next day at 08:00, or at 14:00
            // when the current hour is 12 or later, ending at 23:59 that day.
            if ((!string.IsNullOrEmpty(r.RRule) && !r.DTStart.HasValue))
            {
                DateTime now = DateTime.Now;
                r.DTStart = new DateTime?(now.AddDays(1.0).Date.AddHours((now.Hour >= 12) ? 14.0 : 8.0));
                r.DTEnd = new DateTime?(r.DTStart.Value.Date.AddDays(1.0).AddMinutes(-1.0));
            }
            // An alarm whose trigger contains "-P", an offset before the start, needs a start to
            // count from, so the same next-day default is applied. The first such alarm decides.
            if ((r.AlarmList != null) && !r.DTStart.HasValue)
            {
                foreach (Alarm alarm in r.AlarmList)
                {
                    if (alarm.Trigger.Contains("-P"))
                    {
                        DateTime time2 = DateTime.Now;
                        r.DTStart = new DateTime?(time2.AddDays(1.0).Date.AddHours((time2.Hour >= 12) ? 14.0 : 8.0));
                        r.DTEnd = new DateTime?(r.DTStart.Value.Date.AddDays(1.0).AddMinutes(-1.0));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the tags parsed from each setEv tag's FullName into the strEv list. Then every tag
        /// that is not UserDef or TimeExpr is removed. The strEv list instance itself is returned
        /// (or a new one if it was null and setEv had tags); the result is null when both inputs
        /// are null.
        /// </summary>
        private IList<Tag> MergerTagLs(IList<Tag> setEvTagLs, IList<Tag> strEvTagLs)
        {
            if (setEvTagLs != null)
            {
                if (strEvTagLs == null)
                {
                    strEvTagLs = new List<Tag>();
                }
                foreach (Tag tag in setEvTagLs)
                {
                    TagSys.ParseFullName(tag.FullName, ref strEvTagLs);
                }
            }
            if (strEvTagLs == null)
            {
                return null;
            }
            List<Tag> list = new List<Tag>();
            // Tags to drop are gathered first and removed after the loop, so the list is not
            // modified while being enumerated.
            foreach (Tag tag2 in strEvTagLs)
            {
                switch (tag2.TagType)
                {
                    case emTagType.UserDef:
                    case emTagType.TimeExpr:
                        break;

                    default:
                        list.Add(tag2);
                        break;
                }
            }
            foreach (Tag tag3 in list)
            {
                strEvTagLs.Remove(tag3);
            }
            return strEvTagLs;
        }

        /// <summary>
        /// Removes every tag whose expression TagParse recognises as a time and uses its start and
        /// end as the event's times.
        /// </summary>
        private void SetTimeTag(ref Event ev, bool isReplace)
        {
            if (ev.TagList != null)
            {
                List<Tag> list = new List<Tag>();
                foreach (Tag tag in ev.TagList)
                {
                    DateTime[] dtArray;
                    TagParse parse = new TagParse(tag.TagExpr);
                    if (parse.IsTimeTag(out dtArray))
                    {
                        list.Add(tag);
                        // Without replace, a time tag sets the times only when there is no start
                        // yet, so the first time tag wins over later ones and over a start already
                        // set. The tag is still removed either way.
                        if (!isReplace)
                        {
                            if (ev.DTStart.HasValue)
                            {
                                continue;
                            }
                        }

                        ev.DTStart = new DateTime?(dtArray[0]);
                        ev.DTEnd = new DateTime?(dtArray[1]);
                    }
                }
                foreach (Tag tag2 in list)
                {
                    ev.TagList.Remove(tag2);
                }
            }
        }

        /// <summary>
        /// Runs only when the priority is 1 or lower (unset). Every tag whose expression gives a
        /// priority of 1 or more is removed, and the highest such value becomes the event's
        /// priority.
        /// </summary>
        private void SetProrityTag(ref Event ev)
        {
            if (ev.Priority <= 1)
            {
                if (ev.TagList != null)
                {
                    List<Tag> list = new List<Tag>();
                    foreach (Tag tag in ev.TagList)
                    {
                        int num = new TagParse(tag.TagExpr).IsProprityTag();
                        if (num >= 1)
                        {
                            list.Add(tag);
                            if (num > ev.Priority)
                            {
                                ev.Priority = num;
                            }
                        }
                    }
                    foreach (Tag tag2 in list)
                    {
                        ev.TagList.Remove(tag2);
                    }
                }
            }
        }

        /// <summary>
        /// Converts each alarm's trigger to UTC form and computes its alarm time from the event's
        /// UTC times. Alarms that fail are removed. The rest get a new UId, the event's UId, an
        /// empty EventRId and a LastAlarm of MinValue.
        /// </summary>
        private void SetAlarms(ref Event ev)
        {
            if (ev.AlarmList == null)
            {
                return;
            }
            List<Alarm> ErrorData = new List<Alarm>();
            foreach (Alarm alM in ev.AlarmList)
            {
                AlarmSys.TriggerToUtcTime(alM);
                if (AlarmSys.SetAlarmTimeUtc(alM, ev) == false)
                {
                    ErrorData.Add(alM);
                    continue;
                }
                alM.UId = ConfigSys.GetGuid();
                alM.EventUId = ev.UId;
                alM.EventRId = "";
                alM.LastAlarm = DateTime.MinValue;
            }
            foreach (Alarm item in ErrorData)
            {
                ev.AlarmList.Remove(item);
            }
        }

        /// <summary>
        /// Moves an event to the recycle bin. A meta row is always treated as the whole series. The
        /// caller's event has its start converted to UTC in place.
        /// </summary>
        public bool ToRecycle(Event ev, emEventDoRange r)
        {
            ev.DTStart = DateTimeSys.ToUtcTime(ev.DTStart);
            if (ev.RecuType == emEventRecuType.Meta)
            {
                r = emEventDoRange.All;
            }
            // For Next, the series rule is loaded from the meta row (empty rid). An open-ended
            // rule is ended before this occurrence; a rule that already ends is re-serialised
            // unchanged.
            if (r == emEventDoRange.Next)
            {
                Event eBase = GetBase(ev.UId, "");
                RRule rRule = new RRule(eBase.RRule);
                if (rRule.IsNotEnd)
                {
                    DateTime time2 = DateTimeSys.UtcToSoftwareTime(ev.DTStart.Value);
                    // The until point is one hour before the occurrence for hourly rules and one
                    // day before for others. Example: a daily occurrence at 09:00 on the 10th
                    // gives until 09:00 on the 9th.
                    rRule.UntilDate = new DateTime?((rRule.FreqType == RRule.emFreqType.HOURLY) ? time2.AddHours(-1.0) : time2.AddDays(-1.0));
                    ev.RRule = rRule.ToICalString();
                }
                else
                {
                    ev.RRule = rRule.ToICalString();
                }
            }
            if (!new EventDAL().ToRecycle(ev, r))
            {
                return false;
            }
            // After deleting part of a series, the meta row becomes deleted only when every
            // occurrence is in the recycle bin, and its completion status is recomputed the same
            // way as in SetCompleted.
            if ((r != emEventDoRange.All) && (ev.RecuType != emEventRecuType.No))
            {
                //重复性事件 元事件  更新状态
                EventDAL eDAL = new EventDAL();
                string RId = ev.Rid;
                ev.Rid = "";
                eDAL.SetEventIsDel(ev, eDAL.IsInRecyAllRecuEvent(ev));
                if (eDAL.IsCompleteAllRecuEvent(ev))
                {
                    ev.Status = emEventStatus.Finish;
                }
                else
                {
                    ev.Status = emEventStatus.No;
                }
                if (ev.Status == emEventStatus.No)
                    ev.DTFinish = null;
                else
                    ev.DTFinish = new DateTime?(DateTimeSys.ToUtcTime(DateTime.Now));

                eDAL.SetComplete(ev);

                // Rid is restored so the raised event names the occurrence that was recycled.
                ev.Rid = RId;
            }
            TagSys.ReSetTagCacheEvNum();
            if (eventHandledEvent != null)
            {
                eventHandledEvent(new TtEventHandleArgs(ev, emEventHandleType.ToRecycle));
            }
            return true;
        
        }

        /// <summary>
        /// Clears all events through the DAL; on success tag counts are recounted and ClearAll is
        /// raised with a null event.
        /// </summary>
        public bool ClearAll()
        {
            bool isSuccess = new EventDAL().ClearAll();
            if (isSuccess)
            {
                TagSys.ReSetTagCacheEvNum();
                if (eventHandledEvent != null)
                {
                    eventHandledEvent(new TtEventHandleArgs(null, emEventHandleType.ClearAll));
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Restores each event with one shared DAL. Processing continues after a failure, and the
        /// result is false if any restore failed. Tag counts are recounted and Revert is raised
        /// once regardless of the outcome.
        /// </summary>
        public bool ReDelFromRecy(IList<Event> ls)
        {
            bool flag = true;
            EventDAL dal = new EventDAL();
            foreach (Event event2 in ls)
            {
                if (!this.ReDelFromRecy(event2, dal))
                {
                    flag = false;
                }
            }
            TagSys.ReSetTagCacheEvNum();
            if (eventHandledEvent != null)
            {
                eventHandledEvent(new TtEventHandleArgs(null, emEventHandleType.Revert));
            }
            return flag;
        }

        /// <summary>
        /// Restores one event. For a recurring event the meta row's deletion flag and completion
        /// status are then recomputed from all its occurrences.
        /// </summary>
        private bool ReDelFromRecy(Event ev, EventDAL dal)
        {
            bool flag = dal.ReDelFromRecy(ev);
            if (!flag)
            {
                return false;
            }
            if (ev.RecuType != emEventRecuType.No)
            {
                // The caller's event is left with an empty Rid, because it now addresses the meta
                // row.
                ev.Rid = "";
                dal.SetEventIsDel(ev, dal.IsInRecyAllRecuEvent(ev));
                if (dal.IsCompleteAllRecuEvent(ev))
                {
                    ev.Status = emEventStatus.Finish;
                }
                else
                {
                    ev.Status = emEventStatus.No;
                }
                if (ev.Status == emEventStatus.No)
                {
                    ev.DTFinish = null;
                }
                else
                {
                    ev.DTFinish = new DateTime?(DateTimeSys.ToUtcTime(DateTime.Now));
                }
                dal.SetComplete(ev);
            }
            return true;
        }

        /// <summary>
        /// Permanently deletes each event, converting its start to UTC in place first. The result
        /// is false if any delete failed, and Del is raised even then.
        /// </summary>
        public bool DelFromRecy(IList<Event> ls)
        {
            bool flag = true;
            EventDAL dal = new EventDAL();
            foreach (Event event2 in ls)
            {
                event2.DTStart = DateTimeSys.ToUtcTime(event2.DTStart);
                if (!dal.DelFromRecy(event2))
                {
                    flag = false;
                }
            }
            if (eventHandledEvent != null)
            {
                eventHandledEvent(new TtEventHandleArgs(null, emEventHandleType.Del));
            }
            return flag;
        }

        /// <summary>
        /// Empties the recycle bin, then removes finite recurring series that have run down to a
        /// single row. ClearRecy is raised only if the first step succeeded.
        /// </summary>
        public bool ClearRecy()
        {
            bool isSuccess = new EventDAL().ClearRecy();
            if (isSuccess)
            {
                this.ClearRecuAllDelEvent();
                if (eventHandledEvent != null)
                {
                    eventHandledEvent(new TtEventHandleArgs(null, emEventHandleType.ClearRecy));
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Only meta rows with a finite rule (a Count or an UntilDate) are checked. An open-ended
        /// series is left alone even when it has one row.
        /// </summary>
        private void ClearRecuAllDelEvent()
        {
            EventDAL dal = new EventDAL();
            IList<Event> allRecuMetaData = dal.GetAllRecuMetaData();
            foreach (Event event2 in allRecuMetaData)
            {
                if (event2.RecuType == emEventRecuType.Meta)
                {
                    RRule rRule = new RRule(event2.RRule);
                    if ((rRule.Count >= 1) || rRule.UntilDate.HasValue)
                    {
                        if (dal.GetRecuEventCount(event2.UId) == 1)
                        {
                            dal.DelFromRecy(event2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Extends open-ended series, those with no Count and no UntilDate and not finished. The
        /// last stored occurrence's Rid is parsed as the start point, and new occurrences and their
        /// alarms are added in one DAL call. Series whose last Rid cannot be parsed are skipped.
        /// </summary>
        public void BuildNoEndRecuNextEvent()
        {
            EventDAL dal = new EventDAL();
            List<Event> ls = new List<Event>();
            IList<Event> recuMetaDataForNoFinish = dal.GetRecuMetaDataForNoFinish();
            foreach (Event event2 in recuMetaDataForNoFinish)
            {
                DateTime time;
                RRule r = new RRule(event2.RRule);
                if (r.Count <= 0 && !r.UntilDate.HasValue && DateTimeSys.TryParseCaleDateStr(dal.GetRecuEventLastItemRId(event2), out time))
                {
                    DateTime now = DateTime.Now;
                    time = DateTimeSys.UtcToSoftwareTime(time);
                    // `now` is passed by ref and replaced with the end of the new range when
                    // building is due.
                    if (this.IsBuildRecuEventNext(r, time, ref now))
                    {
                        ls.AddRange(this.BuildRecuEventNext(event2, r, time, now));
                    }
                }
            }
            dal.AddRecuEventAlarm(ls);
        }

        /// <summary>
        /// Builds only when the last occurrence lies within a look-ahead window of now. The window
        /// is 10 years for yearly rules, 1 year for monthly, 100 days for weekly and daily, and 10
        /// days for hourly. Other frequencies never build.
        /// </summary>
        private bool IsBuildRecuEventNext(RRule r, DateTime lastTime, ref DateTime endTime)
        {
            DateTime time = DateTime.Now;
            bool flag = false;
            switch (r.FreqType)
            {
                case RRule.emFreqType.YEARLY:
                    if (time.AddYears(10) >= lastTime)
                    {
                        flag = true;
                    }
                    break;

                case RRule.emFreqType.MONTHLY:
                    if (time.AddYears(1) >= lastTime)
                    {
                        flag = true;
                    }
                    break;

                case RRule.emFreqType.WEEKLY:
                    if (time.AddDays(100.0) >= lastTime)
                    {
                        flag = true;
                    }
                    break;

                case RRule.emFreqType.DAILY:
                    if (time.AddDays(100.0) >= lastTime)
                    {
                        flag = true;
                    }
                    break;

                case RRule.emFreqType.HOURLY:
                    if (time.AddDays(10.0) >= lastTime)
                    {
                        flag = true;
                    }
                    break;
            }
            // The new range runs to the horizon counted from the last occurrence; if that is not
            // after now, it is counted from now instead. Example: a daily series whose last
            // occurrence is 30 days ahead passes the 100-day test and is extended to one year
            // after that occurrence.
            if (flag)
            {
                endTime = this.GetRecuNoEnd_EndTime(lastTime, r);
                if (endTime <= time)
                {
                    endTime = this.GetRecuNoEnd_EndTime(time, r);
                }
            }
            return flag;
        }

        /// <summary>
        /// Same structure as BuildRecuEventOne, but starts after an existing last occurrence. The
        /// meta event's times are converted to software time in place so the duration between them
        /// is measured there.
        /// </summary>
        private IList<Event> BuildRecuEventNext(Event ev, RRule r, DateTime start, DateTime end)
        {
            IList<Event> ls = new List<Event>();
            ev.DTStart = DateTimeSys.UtcToSoftwareTime(ev.DTStart);
            ev.DTEnd = DateTimeSys.UtcToSoftwareTime(ev.DTEnd);
            switch (r.FreqType)
            {
                case RRule.emFreqType.HOURLY:
                case RRule.emFreqType.DAILY:
                    this.buildRecuNextByDayHour(ev, r, start, end, ref ls);
                    break;

                case RRule.emFreqType.WEEKLY:
                    this.buildRecuNextByWeek(ev, r, start, end, ref ls);
                    break;

                case RRule.emFreqType.MONTHLY:
                    this.buildRecuNextByMonth(ev, r, start, end, ref ls);
                    break;

                case RRule.emFreqType.YEARLY:
                    this.buildRecuNextByYear(ev, r, start, end, ref ls);
                    break;
            }
            // New occurrences are converted to UTC and share the meta event's tag string before
            // alarms are attached, so alarm times are computed from UTC.
            foreach (Event event2 in ls)
            {
                event2.DTStart = DateTimeSys.ToUtcTime(event2.DTStart);
                event2.DTEnd = DateTimeSys.ToUtcTime(event2.DTEnd);
                event2.Tags = ev.Tags;
            }
            // The alarms come from storage for the meta row, not from ev.AlarmList.
            IList<Alarm> alarmLs = new AlarmDAL().GetByEvent(ev.UId, ev.Rid);
            this.SetRecuEventLsAlarm(alarmLs, ls);
            return ls;
        }


        /// <summary>
        /// Walks year by year from the start's year until the candidate date passes `end`, in until
        /// mode, so no count limit applies.
        /// </summary>
        private void buildRecuNextByYear(Event ev, RRule r, DateTime start, DateTime end, ref IList<Event> ls)
        {
            DateTime d = start;
            DateTime dtEnd = ev.DTEnd.Value;
            TimeSpan ts = dtEnd - ev.DTStart.Value;
            // day1 is 1 January of the start year at the start's time of day. Candidates are built
            // from month and day offsets added to it.
            DateTime day1 = new DateTime(d.Year, 1, 1, d.Hour, d.Minute, d.Second);
            int count = 0;
            while (d <= end)
            {
                // The lower bound is one day after `start`, so the existing last occurrence is not
                // generated again.
                this.buildOneRecuByYear(ev, r, ref ls, ref d, ts, false, ref count, ref day1, start.AddDays(1.0), end);
            }
        }

        
        /// <summary>
        /// Walks month by month from `start` until a candidate passes `end`, with the same
        /// one-day-after lower bound as the yearly version.
        /// </summary>
        private void buildRecuNextByMonth(Event ev, RRule r, DateTime start, DateTime end, ref IList<Event> ls)
        {
            DateTime d = start;
            TimeSpan ts = ev.DTEnd.Value - ev.DTStart.Value;
            
            // Moves back to the first day of the start's month while keeping the time. Example:
            // the 17th at 08:00 minus 16 days is the 1st at 08:00.
            DateTime day1 = d.AddDays((double)(-1.0 * d.Day + 1));
            int count = 0;
            while (d <= end)
            {
                this.buildOneRecuByMonth(ev, r, ref ls, ref d, ts, false, ref count, ref day1, start.AddDays(1.0), end);
            }
        }

        /// <summary>
        /// Generates weekly occurrences after `start` up to `end`, stepping Interval weeks from the
        /// Sunday of the start's week.
        /// </summary>
        private void buildRecuNextByWeek(Event ev, RRule r, DateTime start, DateTime end, ref IList<Event> ls)
        {
            DateTime d = start;
            TimeSpan span = ev.DTEnd.Value - ev.DTStart.Value;
            // DayOfWeek counts Sunday as 0, so subtracting it lands on the Sunday of the same week
            // at the same time. Example: a Wednesday (3) goes back three days.
            DateTime day1 = d.AddDays((double) -(int) d.DayOfWeek);
            foreach (RRule.ByDayData data in r.ByDay)
            {
                // In the first week only days after the start's date count, so the last existing
                // occurrence is not repeated.
                d = day1.AddDays((double) data.TheDayOfWeek);
                if (!(d.Date <= start.Date) && !(d > end))
                {
                    this.InsertRecuList(ev, d, span, ref ls);
                }
            }
            // The loop ends once the last candidate of a week passes `end`; candidates past `end`
            // are not inserted.
            day1 = day1.AddDays((double) (r.Interval * 7));
            while (d <= end)
            {
                foreach (RRule.ByDayData data2 in r.ByDay)
                {
                    d = day1.AddDays((double) data2.TheDayOfWeek);
                    if (!(d > end))
                    {
                        this.InsertRecuList(ev, d, span, ref ls);
                    }
                }
                day1 = day1.AddDays((double) (r.Interval * 7));
            }
        }

        /// <summary>
        /// The step is taken before each insert, so `start` itself is not added again. The loop
        /// test uses the time before the step, so the final inserted occurrence can lie up to one
        /// interval past `end`.
        /// </summary>
        private void buildRecuNextByDayHour(Event ev, RRule r, DateTime start, DateTime end, ref IList<Event> ls)
        {
            DateTime time = start;
            TimeSpan ts = ev.DTEnd.Value - ev.DTStart.Value;
            while (time <= end)
            {
                time = this.GetRecuNextTime(time, r);
                this.InsertRecuList(ev, time, ts, ref ls);
            }
        }

        /// <summary>
        /// Replaces all occurrence rows and their alarms with a fresh expansion. Events without a
        /// rule are left untouched.
        /// </summary>
        private void ReBuildOneRecuEvent(Event ev)
        {
            if (!string.IsNullOrEmpty(ev.RRule))
            {
                new EventDAL().DelAndAddRecuEventAlarm(this.BuildRecuEventOne(ev, null));
            }
        }

        /// <summary>
        /// Expands a series from its own start. The event needs a rule, a start and an end;
        /// otherwise an empty list is returned. A null `r` is parsed from ev.RRule.
        /// </summary>
        private IList<Event> BuildRecuEventOne(Event ev, RRule r)
        {
            IList<Event> list = new List<Event>();
            if ((!string.IsNullOrEmpty(ev.RRule) && ev.DTStart.HasValue) && ev.DTEnd.HasValue)
            {
                if (r == null)
                {
                    r = new RRule(ev.RRule);
                }
                // The event's times are converted to software time in place, so weekday and month
                // arithmetic uses local calendar days; the caller's event keeps these converted
                // values.
                ev.DTStart = DateTimeSys.UtcToSoftwareTime(ev.DTStart);
                ev.DTEnd = DateTimeSys.UtcToSoftwareTime(ev.DTEnd);
                switch (r.FreqType)
                {
                    case RRule.emFreqType.HOURLY:
                    case RRule.emFreqType.DAILY:
                        this.buildRecuByDayHour(ev, r, ref list);
                        break;

                    case RRule.emFreqType.WEEKLY:
                        this.buildRecuByWeek(ev, r, ref list);
                        break;

                    case RRule.emFreqType.MONTHLY:
                        this.buildRecuByMonth(ev, r, ref list);
                        break;

                    case RRule.emFreqType.YEARLY:
                        this.buildRecuByYear(ev, r, ref list);
                        break;
                }
                foreach (Event event2 in list)
                {
                    event2.DTStart = DateTimeSys.ToUtcTime(event2.DTStart);
                    event2.DTEnd = DateTimeSys.ToUtcTime(event2.DTEnd);
                    event2.Tags = ev.Tags;
                }
                // Occurrence alarms are copied from the event's in-memory alarm list. Each
                // occurrence's times are already UTC here, matching SetAlarmTimeUtc.
                this.SetRecuEventLsAlarm(ev.AlarmList, list);
            }
            return list;
        }

        /// <summary>
        /// In count mode, years are processed until r.Count occurrences exist. Otherwise years are
        /// processed until a candidate passes the until date or the default horizon (60 years for
        /// yearly rules).
        /// </summary>
        private void buildRecuByYear(Event ev, RRule r, ref IList<Event> ls)
        {
            DateTime d = ev.DTStart.Value;
            DateTime dtEnd = ev.DTEnd.Value;
            TimeSpan ts = dtEnd - d;
            DateTime day = d.Date;
            // The lower bound `day` is the start's date, so candidates earlier in the first year
            // are skipped. `day1` is 1 January of that year at the start's time of day.
            DateTime day1 = new DateTime(d.Year, 1, 1, d.Hour, d.Minute, d.Second);
            bool isCount = r.Count > 0;
            DateTime endTime = r.UntilDate ?? this.GetRecuNoEnd_EndTime(ev, r);
            int count = 0;
            if (isCount)
            {
                while (count < r.Count)
                {
                    this.buildOneRecuByYear(ev, r, ref ls, ref d, ts, isCount, ref count, ref day1, day, endTime);
                }
            }
            else
            {
                while (d <= endTime)
                {
                    this.buildOneRecuByYear(ev, r, ref ls, ref d, ts, isCount, ref count, ref day1, day, endTime);
                }
            }
        }

        /// <summary>
        /// Generates the candidates of one year into `ls` and then advances day1 by Interval years.
        /// `d` is left at the last candidate, which the caller's loop tests against the end.
        /// </summary>
        private void buildOneRecuByYear(Event ev, RRule r, ref IList<Event> ls, ref DateTime d, TimeSpan ts, bool isCount, ref int count, ref DateTime day1, DateTime start, DateTime endTime)
        {
            if ((r.ByMonthDay != null) && (r.ByMonthDay.Count > 0))
            {
                foreach (int i in r.ByMonth)
                {
                    foreach (int num2 in r.ByMonthDay)
                    {
                        // A positive month day n gives day n of month i. A negative one counts
                        // back from the next month's first day. Example: i = 3 and n = 15 give Jan
                        // 1 + 2 months + 14 days = 15 March; i = 2 and n = -1 give 1 March − 1
                        // day, the last day of February.
                        d = (num2 > 0) ? day1.AddMonths(i - 1).AddDays((double) (num2 - 1)) : day1.AddMonths(i).AddDays((double) num2);
                        if (!(d < start))
                        {
                            // Count mode stops the whole year as soon as the count is reached.
                            // Until mode skips candidates past endTime but keeps checking the rest
                            // of the year.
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
                            this.InsertRecuList(ev, d, ts, ref ls);
                            count++;
                        }
                    }
                }
            }
            else if ((r.ByDay != null) && (r.ByDay.Count > 0))
            {
                foreach (int num3 in r.ByMonth)
                {
                    foreach (RRule.ByDayData data in r.ByDay)
                    {
                        // Finds the weekday given by Offset within month num3 of the year (for
                        // example the second Monday), via DateTimeSys.GetMonthWeekDay on that
                        // month's first day.
                        d = DateTimeSys.GetMonthWeekDay(day1.AddMonths(num3 - 1), data.Offset, data.TheDayOfWeek);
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
                            this.InsertRecuList(ev, d, ts, ref ls);
                            count++;
                        }
                    }
                }
            }
            // day1 advances even when no candidate matched, so the callers' loops still move
            // forward in time.
            day1 = day1.AddYears(r.Interval);
        }

        /// <summary>
        /// Monthly counterpart of buildRecuByYear: count mode stops at r.Count occurrences, and
        /// until mode stops when a candidate passes the until date or the two-year default horizon.
        /// </summary>
        private void buildRecuByMonth(Event ev, RRule r, ref IList<Event> ls)
        {
            DateTime d = ev.DTStart.Value;
            TimeSpan ts = ev.DTEnd.Value - d;
            DateTime day = d.Date;
            // Goes back to the first day of the start's month at the same time of day; the start's
            // date stays the lower bound.
            DateTime day1 = d.AddDays((double)(-1.0 * d.Day + 1));

            bool isCount = r.Count > 0;
            DateTime endTime = r.UntilDate ?? this.GetRecuNoEnd_EndTime(ev, r);
            int count = 0;
            if (isCount)
            {
                while (count < r.Count)
                {
                    this.buildOneRecuByMonth(ev, r, ref ls, ref d, ts, isCount, ref count, ref day1, day, endTime);
                }
            }
            else
            {
                while (d <= endTime)
                {
                    this.buildOneRecuByMonth(ev, r, ref ls, ref d, ts, isCount, ref count, ref day1, day, endTime);
                }
            }
        }

        /// <summary>
        /// Generates one month's candidates from day1 (the month's first day), then advances day1
        /// by Interval months.
        /// </summary>
        private void buildOneRecuByMonth(Event ev, RRule r, ref IList<Event> ls, ref DateTime d, TimeSpan ts, bool isCount, ref int count, ref DateTime day1, DateTime start, DateTime endTime)
        {
            if ((r.ByMonthDay != null) && (r.ByMonthDay.Count > 0))
            {
                foreach (int num in r.ByMonthDay)
                {
                    // A positive n is day n of the month; a negative n counts back from the next
                    // month's first day, so -1 is the last day of the month.
                    d = (num > 0) ? day1.AddDays((double)(num - 1)) :  day1.AddMonths(1).AddDays((double)num);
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
                        this.InsertRecuList(ev, d, ts, ref ls);
                        count++;
                    }
                }
            }
            else if ((r.ByDay != null) && (r.ByDay.Count > 0))
            {
                foreach (RRule.ByDayData data in r.ByDay)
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
                        this.InsertRecuList(ev, d, ts, ref ls);
                        count++;
                    }
                }
            }
            day1 = day1.AddMonths(r.Interval);
        }

        /// <summary>
        /// Weekly expansion from the Sunday of the start's week. The first week takes only days on
        /// or after the start's date; later weeks step by Interval weeks.
        /// </summary>
        private void buildRecuByWeek(Event ev, RRule r, ref IList<Event> ls)
        {
            DateTime d = ev.DTStart.Value;
            TimeSpan ts = ev.DTEnd.Value - d;
            DateTime day = d.Date;
            DateTime day1 = d.AddDays((double) -(int) d.DayOfWeek);
            bool isCount = r.Count > 0;
            DateTime endTime = r.UntilDate ?? this.GetRecuNoEnd_EndTime(ev, r);
            int count = 0;
            foreach (RRule.ByDayData data in r.ByDay)
            {
                d = day1.AddDays((double) data.TheDayOfWeek);
                // In the first week, days before the start's date are skipped, and they do not
                // count toward r.Count.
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
                    this.InsertRecuList(ev, d, ts, ref ls);
                    count++;
                }
            } 
            day1 = day1.AddDays((double) (r.Interval * 7));
            // After the first week, count mode inserts days without checking any date until
            // r.Count is reached. Until mode stops once a week's last candidate passes endTime and
            // skips days beyond it.
            if (isCount)
            {
                while (count < r.Count)
                {
                    foreach (RRule.ByDayData data2 in r.ByDay)
                    {
                        if (count >= r.Count)
                        {
                            return;
                        }
                        d = day1.AddDays((double) data2.TheDayOfWeek);
                        this.InsertRecuList(ev, d, ts, ref ls);
                        count++;
                    }
                    day1 = day1.AddDays((double) (r.Interval * 7));
                }
            }
            else
            {
                while (d <= endTime)
                {
                    foreach (RRule.ByDayData data3 in r.ByDay)
                    {
                        d = day1.AddDays((double) data3.TheDayOfWeek);
                        if (!(d > endTime))
                        {
                            this.InsertRecuList(ev, d, ts, ref ls);
                        }
                    }
                    day1 = day1.AddDays((double) (r.Interval * 7));
                }
            }
        }

        /// <summary>
        /// Count mode inserts exactly r.Count occurrences, beginning with the start itself. Until
        /// mode inserts every step from the start up to and including the until date or the default
        /// horizon.
        /// </summary>
        private void buildRecuByDayHour(Event ev, RRule r, ref IList<Event> ls)
        {
            DateTime time = ev.DTStart.Value;
            TimeSpan ts = ev.DTEnd.Value - time;
            if (r.Count > 0)
            {
                for (int i = 1; i <= r.Count; i++)
                {
                    this.InsertRecuList(ev, time, ts, ref ls);
                    time = this.GetRecuNextTime(time, r);
                }
            }
            else
            {
                for (DateTime time2 = r.UntilDate ?? this.GetRecuNoEnd_EndTime(ev, r); time <= time2; time = this.GetRecuNextTime(time, r))
                {
                    this.InsertRecuList(ev, time, ts, ref ls);
                }
            }
        }

        /// <summary>
        /// Only daily and hourly rules have a fixed step here; every caller reaches this method
        /// only for those two frequencies, and any other frequency throws.
        /// </summary>
        private DateTime GetRecuNextTime(DateTime d, RRule r)
        {
            switch (r.FreqType)
            {
                case RRule.emFreqType.DAILY:
                    return d.AddDays((double)r.Interval);

                case RRule.emFreqType.HOURLY:
                    return d.AddHours((double)r.Interval);
            }
            throw new Exception("GetRecuNextTime not get this type freq time");
        }

        /// <summary>
        /// Uses the rule's until date when it has one; otherwise uses the default horizon counted
        /// from the event's start.
        /// </summary>
        private DateTime GetRecuNoEnd_EndTime(Event ev, RRule r)
        {
            DateTime? untilDate = r.UntilDate;
            if (untilDate.HasValue)
            {
                DateTime? nullable2 = r.UntilDate;
                return nullable2.Value;
            }
            DateTime time = this.GetRecuNoEnd_EndTime(ev.DTStart.Value, r);
            return time;
        }

        /// <summary>
        /// Default horizon for open-ended rules: 2 years for monthly, 60 years for yearly, 60 days
        /// for hourly, and 1 year for daily and weekly.
        /// </summary>
        private DateTime GetRecuNoEnd_EndTime(DateTime d, RRule r)
        {
            DateTime time;
            switch (r.FreqType)
            {
                case RRule.emFreqType.MONTHLY:
                    time = d.AddYears(2);
                    break;

                case RRule.emFreqType.YEARLY:
                    time = d.AddYears(60);
                    break;

                case RRule.emFreqType.HOURLY:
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
                time = ((r.FreqType == RRule.emFreqType.DAILY) || (r.FreqType == RRule.emFreqType.HOURLY)) ? this.GetRecuNextTime(DateTime.Now, r) : this.GetRecuNoEnd_EndTime(DateTime.Now, r);
            }
            return time;
        }

        /// <summary>
        /// Adds one occurrence that copies UId, title and priority and keeps the series' duration.
        /// Example: a 1-hour event with `s` at 09:00 gives 09:00–10:00. Each occurrence starts with
        /// status No.
        /// </summary>
        private void InsertRecuList(Event ev, DateTime s, TimeSpan ts, ref IList<Event> ls)
        {
            // The Rid is the iCalendar form of the occurrence's UTC start, which identifies the
            // occurrence within the series. BuildNoEndRecuNextEvent parses it back to find the
            // last occurrence.
            string str = DateTimeSys.ToICalString(DateTimeSys.ToUtcTime(s), true);
            var item = new Event
                    {
                        UId = ev.UId,
                        Rid = str,
                        Title = ev.Title,
                        DTStart = s,
                        DTEnd = new DateTime?(s + ts),
                        Priority = ev.Priority,
                        Status = emEventStatus.No
                    };
            ls.Add(item);
        }

        /// <summary>
        /// Gives every occurrence its own copy of each meta alarm with the same Trigger and Action,
        /// timed against that occurrence. Nothing is done when there are no meta alarms. An alarm
        /// whose time cannot be computed is left out for that occurrence only.
        /// </summary>
        private void SetRecuEventLsAlarm(IList<Alarm> metaLs, IList<Event> recuLs)
        {
            if (((metaLs != null) && (recuLs != null)) && (metaLs.Count >= 1))
            {
                foreach (Event event2 in recuLs)
                {
                    event2.AlarmList = new List<Alarm>();
                    foreach (Alarm alarm in metaLs)
                    {
                        // Only Trigger is copied before the time is computed. Action and the ids
                        // are set only when the computation succeeds.
                        Alarm alarm2 = new Alarm {Trigger = alarm.Trigger};
                        if (AlarmSys.SetAlarmTimeUtc(alarm2, event2))
                        {
                            alarm2.Action = alarm.Action;
                            alarm2.UId = ConfigSys.GetGuid();
                            alarm2.EventUId = event2.UId;
                            alarm2.EventRId = event2.Rid;
                            alarm2.LastAlarm = DateTime.MinValue;
                            event2.AlarmList.Add(alarm2);
                        }
                    }
                }
            }
        }
    }
}
