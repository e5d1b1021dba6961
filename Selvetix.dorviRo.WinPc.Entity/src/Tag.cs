using System;
using System.Collections.Generic;

namespace Selvetix.dorviRo.WinPc.Entity
{
	/// <summary>
	/// Tags are identified by TagId alone, which must be set before Equals or GetHashCode is
	/// called.
	/// </summary>
	public sealed class Tag : IEquatable<Tag>
	{
		public const string ROOT_ID = "0";

		public Tag()
		{
		}

		/// <summary>
		/// FullName keeps the raw name while Name has dots replaced, so "a.b" gives Name "a-b" and
		/// FullName "a.b".
		/// </summary>
		public Tag(string name, string express)
		{
			Name = name;
			FullName = name;
			Expression = express;
		}

		private string tagId;
		public string TagId {
			get { return tagId; }
			set { tagId = value; }
		}

		private string parentId = ROOT_ID;
		public string ParentId {
			get { return parentId; }
			set { parentId = value; }
		}

		private string name;
		public string Name {
			get { return name; }
			// Name never holds a dot. A null value throws here.
			set { name = FilterStr(value); }
		}

		private string remark = "";
		public string Remark {
			get { return remark; }
			set { remark = value; }
		}

		string expression = string.Empty;
		/// <summary>
		/// 标签的表达式
		/// </summary>
		public string Expression {
			get { return expression; }
			set { expression = value; }
		}

		private double sortNumber;
		public double SortNumber {
			get { return sortNumber; }
			set { sortNumber = value; }
		}

		private bool isOften;
		public bool IsOften {
			get { return isOften; }
			set { isOften = value; }
		}

		/// <summary>
		/// 归属当前 Tag 的thing 记录数
		/// </summary>
		private int thingSum;
		public int ThingSum {
			get { return thingSum; }
			set { thingSum = value; }
		}

		private int todoThingSum;
		/// <summary>
		/// 归属当前 Tag 的待办(或大纲) thing 数, 用于显示
		/// </summary>
		public int TodoThingSum {
			get { return todoThingSum; }
			set { todoThingSum = value; }
		}

		private emTagStatus status = emTagStatus.Useing;
		public emTagStatus Status {
			get { return status; }
			set { status = value; }
		}

		private IList<Tag> childTags;
		public IList<Tag> ChildTags {
			get {
				// Created on first read, so the getter never returns null.
				if (childTags == null)
					childTags = new List<Tag>();
				return childTags;
			}
			set {
				childTags = value;
			}
		}

		private string fullName = "";
		public string FullName {
			get { return fullName; }
			set { fullName = value; }
		}

		private Tag parent;
		public Tag Parent {
			get { return parent; }
			set { parent = value; }
		}

		private emTagType tagType = emTagType.General;
		public emTagType TagType {
			get { return tagType; }
			set { tagType = value; }
		}

		private string errorMsg = "";
		public string ErrorMsg {
			get { return errorMsg; }
			set { errorMsg = value; }
		}

		/// <summary>
		/// Shallow copy. Parent and an existing ChildTags list are the same objects as in the
		/// original, so editing that child list affects both.
		/// </summary>
		public Tag Clone()
		{
			Tag t = new Tag();
			t.TagId = this.tagId;
			t.ParentId = this.parentId;
			t.Name = this.name;
			t.Expression = this.expression;
			t.SortNumber = this.sortNumber;
			t.IsOften = this.isOften;
			t.Status = this.status;
			t.Remark = this.remark;
			t.Parent = this.parent;
			t.ThingSum = this.thingSum;
			t.TodoThingSum = this.todoThingSum;
			t.ChildTags = this.childTags;
			t.FullName = this.fullName;
			t.Expression = this.expression;
			t.TagType = tagType;
			t.ErrorMsg  = errorMsg;
			return t;
		}

		private string FilterStr(string s)
		{
			return s.Replace('.', '-');
		}


		public bool Equals(Tag other)
		{
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(this, other)) return true;
			return TagId.Equals(other.TagId);
		}

		public override int GetHashCode()
		{
			return TagId.GetHashCode();
		}
	}
}
