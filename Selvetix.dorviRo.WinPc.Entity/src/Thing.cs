using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvetix.dorviRo.WinPc.Entity
{
	/// <summary>
	/// 软件内的 事件 内存类
	/// </summary>
	public class Thing : IEquatable<Thing>
	{
		public const string ROOT_ID = "0";
		public const string INBOX_ID = "inbox";

		private string thingId;
		public string ThingId {
			get { return thingId; }
			set { thingId = value; }
		}

		/// <summary>
		/// Must stay non-null because Equals and GetHashCode call methods on it. RecuType treats
		/// only the empty string as no instance.
		/// </summary>
		private string recurId = "";
		/// <summary>
		/// thing 的循环规则ID, 为空时表示非循环实例, 否则为源循环事件的循环实例.
		/// </summary>
		public string RecurId {
			get { return recurId; }
			set { recurId = value; }
		}

		private string parentId = ROOT_ID;
		public string ParentId {
			get { return parentId; }
			set { parentId = value; }
		}

		private string parentRId = "";
		/// <summary>
		/// 父级的循环实例ID, 父级为非循环事件时为空
		/// </summary>
		public string ParentRId {
			get { return parentRId; }
			set { parentRId = value; }
		}

		private emThingType thingType = emThingType.Thing;
		/// <summary>
		/// thing 数据类型
		/// </summary>
		public emThingType ThingType {
			get { return thingType; }
			set { thingType = value; }
		}

		private string title;
		public string Title {
			get { return title; }
			set { title = value; }
		}

		private string body = "";
		public string Body {
			get { return body; }
			set { body = value; }
		}

		private DateTime? dtStart;
		private DateTime? dtEnd;
		private DateTime? dtFinish;
		/// <summary>
		/// 用于标识 开始时间. 耗用时的 “开始时间”
		/// </summary>
		public DateTime? DTStart {
			get { return dtStart; }
			set { dtStart = value; }
		}
		/// <summary>
		/// 用于标识 结束时间， 耗用时的”结束时间”
		/// </summary>
		public DateTime? DTEnd {
			get { return dtEnd; }
			set { dtEnd = value; }
		}

		/// <summary>
		/// 耗用时的”完成时间”
		/// </summary>
		public DateTime? DTFinish {
			get { return dtFinish; }
			set { dtFinish = value; }
		}

		private emThingStatus status = emThingStatus.Todo;
		/// <summary>
		/// 事件的状态
		/// </summary>
		public emThingStatus Status {
			get { return status; }
			set { status = value; }
		}

		private int priority = 1;
		/// <summary>
		/// 事件重要性 1-5
		/// </summary>
		public int Priority {
			get { return priority; }
			// Out-of-range values are clamped, e.g. 0 becomes 1 and 9 becomes 5.
			set {
				if (value < 1) priority = 1;
				else if (value > 5) priority = 5;
				else priority = value;
			}
		}

		private string recurRule = "";
		/// <summary>
		/// 已父循环事件的形式存储的循环规则
		/// </summary>
		public string RecurRule {
			get { return recurRule; }
			set { recurRule = value; }
		}

		/// <summary>
		/// 递增实际排序号，如100， 200 ... 用于插入新行时分配新行的比例
		/// </summary>
		private double sortNumber = 100;
		public double SortNumber {
			get { return sortNumber; }
			set { sortNumber = value; }
		}

		private bool isDel = false;
		/// <summary>
		/// 是否删除了，标明是已被调入 “回收筐”
		/// </summary>
		public bool IsDel {
			get { return isDel; }
			set { isDel = value; }
		}

		private bool isSchedule = true;
		/// <summary>
		/// 参与调配档期
		/// </summary>
		public bool IsSchedule {
			get { return isSchedule; }
			set { isSchedule = value; }
		}

		private bool isOften = false;
		/// <summary>
		/// 可经常做的快捷事项
		/// </summary>
		public bool IsOften {
			get { return isOften; }
			set { isOften = value; }
		}

		/// <summary>
		/// 大纲(收藏)的事项, 与 IsOften 同存于 IsGoal 字段
		/// </summary>
		public bool IsOutline {
			get { return isOften; }
			set { isOften = value; }
		}

		private bool isEncrypt = false;
		/// <summary>
		/// 数据加密
		/// </summary>
		public bool IsEncrypt {
			get { return isEncrypt; }
			set { isEncrypt = value; }
		}

		private bool isSetAnnexPath = true;
		/// <summary>
		/// 指定本机用于存储附件的目录
		/// </summary>
		public bool IsSetAnnexPath {
			get { return isSetAnnexPath; }
			set { isSetAnnexPath = value; }
		}

		private DateTime lastEditTime = DateTime.Now;
		/// <summary>
		/// 识别为真正编辑过的事件最后的修改时间, 不含云端修改Cloud字段等时间.
		/// </summary>
		public DateTime LastEditTime {
			get { return lastEditTime; }
			set { lastEditTime = value; }
		}

		private DateTime lastModify = DateTime.Now;
		/// <summary>
		/// 数据最后一次修改时间, project's last modify.
		/// </summary>
		public DateTime LastModify {
			get { return lastModify; }
			set { lastModify = value; }
		}

		private DateTime createTime = DateTime.Now;
		/// <summary>
		/// 创建日期
		/// </summary>
		public DateTime CreateTime {
			get { return createTime; }
			set { createTime = value; }
		}

		/// <summary>
		/// Tag 列表说明
		/// </summary>
		private string tags = "";
		public string Tags {
			get { return tags; }
			set { tags = value; }
		}

		private short flag = 0;
		public short Flag {
			get { return flag; }
			set { flag = value; }
		}

		#region thing has speech, alarm, or remark flag

		/// <summary>
		/// Each flag is one bit of Flag, and each setter sets or clears only its own bit. The
		/// results of | and &amp; are not short, so they are cast back.
		/// </summary>
		public bool hasSpeech() { return (FlagBit.SPEECH & Flag) > 0; }
		public void setHasSpeech(bool hasSpeech) { Flag = hasSpeech ? (short)(Flag | FlagBit.SPEECH) : (short)(Flag & ~FlagBit.SPEECH); }

		public bool hasAlarm() { return (FlagBit.ALARM & Flag) > 0; }
		public void setHasAlarm(bool hasAlarm) { Flag = hasAlarm ? (short)(Flag | FlagBit.ALARM) : (short)(Flag & ~FlagBit.ALARM); }

		public bool hasRemark() { return (FlagBit.REMARK & Flag) > 0; }
		public void setHasRemark(bool hasRemark) { Flag = hasRemark ? (short)(Flag | FlagBit.REMARK) : (short)(Flag & ~FlagBit.REMARK); }

		#endregion

		/// <summary>
		/// 单个实例关联的告警列表
		/// </summary>
		private IList<Alarm> alarmList;
		/// <summary>
		/// Unlike ChildList, AlarmList and TagList are not created on demand and may be null.
		/// </summary>
		public IList<Alarm> AlarmList {
			get { return alarmList; }
			set { alarmList = value; }
		}

		/// <summary>
		/// 与该 Thing 相关的 Tag， 可以包含父类别
		/// </summary>
		private IList<Tag> tagList;
		public IList<Tag> TagList {
			get { return tagList; }
			set { tagList = value; }
		}

		/// <summary>
		/// 子类
		/// </summary>
		private IList<Thing> childList;
		public IList<Thing> ChildList {
			get {
				// Created on first read, so the getter never returns null.
				if (childList == null)
					childList = new List<Thing>();
				return childList;
			}
			set { childList = value; }
		}

		private int childSum;
		/// <summary>
		/// 子类记录总数
		/// </summary>
		public int ChildSum {
			get { return childSum; }
			set { childSum = value; }
		}

		/// <summary>
		/// 事件的真实类型， 用于批处理中判断是否在循环事件中处理。
		/// </summary>
		public emThingRecurType RecuType {
			// A non-empty RecurId marks an instance whatever the rule. Only an empty RecurId with
			// a rule marks the source. A null RecurId is not equal to string.Empty, so it reads as
			// EvRecur.
			get {
				if (recurId == string.Empty)
				{
					if (recurRule != string.Empty)
						return emThingRecurType.MetaRecur;
					return emThingRecurType.NoRecur;
				}
				return emThingRecurType.EvRecur;
			}
		}

		/// <summary>
		/// The recurrence source and a thing without an end are never timed out. A finished thing
		/// is late only if it finished after its end, and never if no finish time is recorded. An
		/// open thing is compared with the local clock.
		/// </summary>
		public bool IsTimeout()
		{
			if (RecuType == emThingRecurType.MetaRecur || !DTEnd.HasValue)
				return false;

			if (Status == emThingStatus.Finish)
				if (DTFinish.HasValue)
					return DTEnd.Value < DTFinish.Value;
				else
					return false;

			return DTEnd.Value < DateTime.Now;
		}

		/// <summary>
		/// TagList and AlarmList become new lists that hold the same Tag and Alarm objects.
		/// ChildList and ChildSum are not copied, so the clone starts with no children.
		/// </summary>
		public Thing Clone()
		{
			Thing d = new Thing();
			d.ThingId = this.thingId;
			d.RecurId = this.RecurId;
			d.ParentId = this.parentId;
			d.ThingType = this.thingType;
			d.Title = this.title;
			d.Body = this.body;
			d.Status = this.status;
			d.Priority = this.priority;
			d.RecurRule = this.recurRule;
			d.DTStart = this.dtStart;
			d.DTEnd = this.dtEnd;
			d.DTFinish = this.dtFinish;
			d.IsDel = this.isDel;
			d.IsOften = this.isOften;
			d.IsSchedule = this.isSchedule;
			d.IsEncrypt = this.isEncrypt;
			d.IsSetAnnexPath = this.isSetAnnexPath;
			d.LastEditTime = this.lastEditTime;
			d.LastModify = this.lastModify;
			d.CreateTime = this.createTime;
			d.SortNumber = this.sortNumber;
			d.Tags = this.tags;
			d.Flag = Flag;

			d.TagList = tagList == null ? null : tagList.ToList();
			d.AlarmList = alarmList == null ? null : alarmList.ToList();

			return d;
		}

		/// <summary>
		/// Identity is ThingId plus RecurId, so each recurrence instance differs from its source
		/// and from the other instances. ThingId must be set first.
		/// </summary>
		public bool Equals(Thing other)
		{
			if (ReferenceEquals(other, null)) return false;

			return ThingId.Equals(other.ThingId) && RecurId.Equals(other.RecurId); ;
		}

		public override int GetHashCode()
		{
			return ThingId.GetHashCode() ^ RecurId.GetHashCode();
		}
	}
}
