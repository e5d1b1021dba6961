/*
 * Defines the calendar event entity together with enums for its status, recurrence kind,
 * time-range filters and scope. Event is a plain property holder plus a few derived rules.
 * RecuType classifies an event from its Rid and RRule strings, and IsTimeout uses that result with
 * the end, finish and status values. Two events are equal when both UId and Rid match.
 * EventUIdComparer matches on UId alone, so a recurring series and its instances count as one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvetix.dorviRo.WinPc.Entity
{
    /// <summary>
    /// 事件状态
    /// </summary>
    public enum emEventStatus : byte
    {
        /// <summary>
        /// 待办
        /// </summary>
        Todo = 0,
        /// <summary>
        /// 完成
        /// </summary>
        Finish = 201,
        /// <summary>
        /// 所有状态
        /// </summary>
        All = 250
    }

    /// <summary>
    /// 事件重复类型
    /// </summary>
    public enum emEventRecuType : byte
    {
        /// <summary>
        /// 无重复
        /// </summary>
        NoRecu = 0,
        /// <summary>
        /// 重复事件
        /// </summary>
        MetaRecu,
        /// <summary>
        /// 重复事件的实例
        /// </summary>
        EvRecu
    }

    public enum emEventSelectTimeRange
    {
        /// <summary>
        /// 开始时间或结束时间只要一个仕范围类就可以
        /// </summary>
        StartEndIn = 0,
        /// <summary>
        /// 开始时间必须在范围里
        /// </summary>
        Start,
        /// <summary>
        /// 结束时间必须在范围里
        /// </summary>
        End,
        /// <summary>
        /// 完成时间必须在范围里
        /// </summary>
        Complete,
        /// <summary>
        /// 创建时间必须在范围里
        /// </summary>
        Create,
        /// <summary>
        /// 最后修改时间必须在范围里
        /// </summary>
        LastMod
    }

    public enum emEventDoRange
    {
        One = 0,
        Next,
        All
    }

    public sealed class Event : IEquatable<Event>
    {
        #region Field

        private String _uid;
        /// <summary>
        /// Starts empty rather than null, so a new event is not classed as an instance by RecuType,
        /// and Equals and GetHashCode have a Rid to call on.
        /// </summary>
        private String _rid = "";
        private String _title;
        private String _remark;
        private Nullable<DateTime> _dtStart;
        private Nullable<DateTime> _dtEnd;
        private Nullable<DateTime> _dtFinish;
        private emEventStatus _status;
        /// <summary>
        /// Defaults to 1, the lowest value the Priority setter allows.
        /// </summary>
        private int _priority = 1;
        /// <summary>
        /// Empty means no recurrence rule. RecuType compares against string.Empty, so a null rule
        /// with an empty Rid would be classed as MetaRecu, not NoRecu.
        /// </summary>
        private String _rrule = "";
        private String _exDate = "";
        private bool _isDel;
        /// <summary>
        /// Both timestamps take the local time when the object is constructed. Clone then
        /// overwrites them with the source's values.
        /// </summary>
        private DateTime _lastMod = DateTime.Now;
        private DateTime _createTime = DateTime.Now;
        private IList<Alarm> _alarmList;
        private IList<Tag> _tagList;
        private String _tags = string.Empty;
        #endregion
        #region Getter and Setter

        public String UId
        {
            get { return _uid; }
            set { _uid = value; }
        }
        public String Rid
        {
            get { return _rid; }
            set
            {
                _rid = value;
            }
        }
        /// <summary>
        /// 事件标题
        /// </summary>
        public String Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public String Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public Nullable<DateTime> DTStart
        {
            get { return _dtStart; }
            set { _dtStart = value; }
        }

        public Nullable<DateTime> DTEnd
        {
            get { return _dtEnd; }
            set { _dtEnd = value; }
        }

        public Nullable<DateTime> DTFinish
        {
            get { return _dtFinish; }
            set { _dtFinish = value; }
        }

        /// <summary>
        /// 事件状态
        /// </summary>
        public emEventStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// 优先级
        /// </summary>
        public int Priority
        {
            get { return _priority; }
            set
            {
                // Clamps the value into 1..5: for example, 0 becomes 1, 9 becomes 5 and 3 stays 3.
                if (value < 1) _priority = 1;
                else if (value > 5) _priority = 5;
                else _priority = value;
            }
        }

        /// <summary>
        /// 重复规则
        /// </summary>
        public string RRule
        {
            get { return _rrule; }
            set { _rrule = value; }
        }

        /// <summary>
        /// 反日期规则
        /// </summary>
        public string ExDate
        {
            get { return _exDate; }
            set { _exDate = value; }
        }

        public bool IsDel
        {
            get { return _isDel; }
            set { _isDel = value; }
        }

        public DateTime LastMod
        {
            get { return _lastMod; }
            set { _lastMod = value; }
        }

        public DateTime CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }

        public String Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }

        public IList<Alarm> AlarmList
        {
            get { return _alarmList; }
            set { _alarmList = value; }
        }

        public IList<Tag> TagList
        {
            get { return _tagList; }
            set { _tagList = value; }
        }
        #endregion Getter and Setter

        #region Function
        /// <summary>
        /// 得到Event的Recurrence类型
        /// </summary>
        public emEventRecuType RecuType
        {
            get
            {
                // A non-empty Rid always means an instance, whatever RRule holds. Only with an
                // empty Rid does RRule decide between a single event and a series. A null Rid also
                // counts as an instance, because null is not equal to string.Empty.
                if (this._rid == string.Empty)
                {
                    if (this._rrule == string.Empty) return emEventRecuType.NoRecu;
                    else return emEventRecuType.MetaRecu;
                }
                else return emEventRecuType.EvRecu;
            }
        }

        /// <summary>
        /// 判断是否已经超时
        /// </summary>
        public bool IsTimeout()
        {
            // A series definition is never reported as overdue, and neither is any event without
            // an end time.
            if (RecuType == emEventRecuType.MetaRecu) return false;
            if (DTEnd == null) return false;

            // A finished event is overdue only if it was completed after its end: end 10:00 and
            // finish 10:30 gives true. A finished event with no finish time gives false.
            // Unfinished events are compared with the current local time.
            if (this.Status == emEventStatus.Finish)
            {
                if (DTFinish == null) return false;
                return DTEnd.Value < DTFinish.Value;
            }
            else
            {
                return DTEnd.Value < DateTime.Now;
            }
        }

        /// <summary>
        /// Scalar values are copied across. The tag and alarm lists are copied into new lists with
        /// ToList, so adding or removing items on the clone leaves the source's lists unchanged.
        /// The Tag and Alarm objects in them are the same references, though. Null lists stay null.
        /// </summary>
        public Event Clone()
        {
            Event ev = new Event();

            ev.UId = _uid;
            ev.Rid = _rid;
            ev.Title = _title;
            ev.Remark = _remark;
            ev.Status = _status;
            ev.Priority = _priority;
            ev.RRule = _rrule;
            ev.DTStart = _dtStart;
            ev.DTEnd = _dtEnd;
            ev.DTFinish = _dtFinish;
            ev.ExDate = _exDate;
            ev.IsDel = _isDel;
            ev.LastMod = _lastMod;
            ev.CreateTime = _createTime;
            ev.Tags = _tags;
            ev.TagList = _tagList == null ? null : _tagList.ToList<Tag>();
            ev.AlarmList = _alarmList == null ? null : _alarmList.ToList<Alarm>();
            return ev;
        }

        /// <summary>
        /// Identity is the pair UId and Rid, so a series and each of its instances are different
        /// events. GetHashCode combines the same two values with XOR, so equal events hash alike.
        /// </summary>
        public bool Equals(Event other)
        {
            if (ReferenceEquals(other, null)) return false;

            return UId.Equals(other.UId) && Rid.Equals(other.Rid);
        }

        public override int GetHashCode()
        {
            return UId.GetHashCode() ^ Rid.GetHashCode();
        }
        #endregion Function
    }


    /// <summary>
    /// Ignores Rid, so in Distinct or a HashSet a series and all its instances sharing one UId
    /// reduce to a single entry.
    /// </summary>
    public sealed class EventUIdComparer : IEqualityComparer<Event>
    {
        public bool Equals(Event e1, Event e2)
        {
            // If either argument is null the result is false, even when both are null.
            if (ReferenceEquals(e1, null)) return false;
            if (ReferenceEquals(e2, null)) return false;

            return e1.UId.Equals(e2.UId);
        }

        public int GetHashCode(Event ev)
        {
            return ev.UId.GetHashCode();
        }
    }
}
