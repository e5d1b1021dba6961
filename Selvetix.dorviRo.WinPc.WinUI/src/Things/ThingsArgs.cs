using System;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// 事项选择事件参数
    /// </summary>
    public sealed class ThingSelectHandleArgs : EventArgs
    {
        /// <summary>
        /// The selected thing; null when nothing is selected.
        /// </summary>
        public Thing thing;

        public ThingSelectHandleArgs(Thing t)
        {
            thing = t;
        }
    }

    /// <summary>
    /// 新增事项事件参数, read by FrmThingEdit.InitAdd(doType, thingId, tagId, date).
    /// </summary>
    public sealed class ThingAddArgs : EventArgs
    {
        /// <summary>
        /// 添加方式
        /// </summary>
        public emThingDoType mDoType;
        /// <summary>
        /// The parent folder for AddChild, or the thing to add above or below.
        /// </summary>
        public string mThingId;
        /// <summary>
        /// 默认标签,可为空
        /// </summary>
        public string mTagId;
        /// <summary>
        /// 默认时间,可为空
        /// </summary>
        public string mDateStr;

        public ThingAddArgs(emThingDoType doType, string thingId)
            : this(doType, thingId, "", "")
        {
        }

        public ThingAddArgs(emThingDoType doType, string thingId, string tagId)
            : this(doType, thingId, tagId, "")
        {
        }

        public ThingAddArgs(emThingDoType doType, string thingId, string tagId, string dateStr)
        {
            mDoType = doType;
            mThingId = thingId;
            mTagId = tagId;
            mDateStr = dateStr;
        }
    }
}
