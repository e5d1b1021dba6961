/*
 * A Thing subclass that carries list display state (repeat and child expansion, counts, indent and
 * level icon) on top of a copy of a thing's stored fields. The constructor copies each field from
 * a given Thing, and the added properties start at their defaults for the list code to set.
 */
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// thing展示数据
    /// </summary>
    public sealed class ThingItemData
        : Thing
    {
        bool isRepeatExpand;
        /// <summary>
        /// 重复展开状态
        /// </summary>
        public bool IsRepeatExpand
        {
            get { return isRepeatExpand; }
            set { isRepeatExpand = value; }
        }
        bool isRepeatFirst;
        /// <summary>
        /// 是否重复的第一个
        /// </summary>
        public bool IsRepeatFirst
        {
            get { return isRepeatFirst; }
            set { isRepeatFirst = value; }
        }
        int repeatSum;
        /// <summary>
        /// 重复数
        /// </summary>
        public int RepeatSum
        {
            get { return repeatSum; }
            set { repeatSum = value; }
        }
        /// <summary>
        /// 是否重复
        /// </summary>
        public bool IsRepeat
        {
            // Any RecurId other than the empty string counts as repeating, including null.
            get { return RecurId != string.Empty; }
        }

        bool hasChilds;
        /// <summary>
        /// 是否具有子项
        /// </summary>
        public bool HasChilds
        {
            get { return hasChilds; }
            set { hasChilds = value; }
        }

        bool isChildsExpand;
        /// <summary>
        /// 是否展开子项
        /// </summary>
        public bool IsChildsExpand
        {
            get { return isChildsExpand; }
            set { isChildsExpand = value; }
        }
        int childsSum;
        /// <summary>
        /// 子项数
        /// </summary>
        public int ChildsSum
        {
            get { return childsSum; }
            set { childsSum = value; }
        }


        /// <summary>
        /// Horizontal offset of the item's text from the left edge.
        /// </summary>
        int paddingLeft;
        /// <summary>
        /// 文本离左侧的长度
        /// </summary>
        public int PaddingLeft
        {
            get { return paddingLeft; }
            set { paddingLeft = value; }
        }

        System.Drawing.Image levelImage;
        /// <summary>
        /// 层级图标
        /// </summary>
        public System.Drawing.Image LevelImage
        {
            get { return levelImage; }
            set { levelImage = value; }
        }


        /// <summary>
        /// Copies the stored fields one by one. The display-only fields keep their defaults: false,
        /// zero and a null image.
        /// </summary>
        public ThingItemData(Thing t)
        {
            ThingId = t.ThingId;
            RecurId = t.RecurId;
            ParentId = t.ParentId;
            ParentRId = t.ParentRId;
            Title = t.Title;
            Body = t.Body;
            Status = t.Status;
            Priority = t.Priority;
            RecurRule = t.RecurRule;
            DTStart = t.DTStart;
            DTEnd = t.DTEnd;
            DTFinish = t.DTFinish;
            IsDel = t.IsDel;
            IsOutline = t.IsOutline;
            LastModify = t.LastModify;
            CreateTime = t.CreateTime;
            // Tags is assigned by reference, so the copy and the source share the same value when
            // it is a reference type.
            Tags = t.Tags;
            Flag = t.Flag;
            SortNumber = t.SortNumber;
            IsSchedule = t.IsSchedule;
        }


        /// <summary>
        /// Returns Title, so a control that displays items through ToString shows the title, and a
        /// null title yields null.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }



    }
}
