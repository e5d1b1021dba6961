using System;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.Sys
{
    /// <summary>
    /// Event payload passed to TtEventHandler subscribers; it carries the affected item and what
    /// happened to it.
    /// </summary>
    public sealed class TtEventHandleArgs:EventArgs
    {
        /// <summary>
        /// Public mutable fields, so any subscriber can replace the item or kind seen by later
        /// subscribers.
        /// </summary>
        public Event theEvent;
        public emEventHandleType handleType;

        public TtEventHandleArgs(Event ev, emEventHandleType doType)
        {
            this.theEvent = ev;
            this.handleType = doType;
        }
    }

    /// <summary>
    /// Takes the args directly rather than the usual sender/EventArgs pair.
    /// </summary>
    public delegate void TtEventHandler(TtEventHandleArgs arg);
    /// <summary>
    /// Values are explicit and not contiguous, so new members should take unused numbers rather
    /// than renumber existing ones.
    /// </summary>
    public enum emEventHandleType
    {
        /// <summary>
        /// 添加了
        /// </summary>
        Add = 0,
        /// <summary>
        /// 手势设置项目
        /// </summary>
        SetTags = 2,
        /// <summary>
        /// 编辑了
        /// </summary>
        Edit = 3,
        /// <summary>
        /// 移入回收站了
        /// </summary>
        ToRecycle = 5,
        /// <summary>
        /// 还原了
        /// </summary>
        Revert = 7,
        /// <summary>
        /// 手势设置时间
        /// </summary>
        SetTimeTags = 9,
        /// <summary>
        /// 手势设置完成
        /// </summary>
        SetCompleted = 11,

        /// <summary>
        /// 回收站被彻底清除
        /// </summary>
        ClearRecy = 19,

        /// <summary>
        /// 全部被彻底删除
        /// </summary>
        ClearAll = 20,
        /// <summary>
        /// 彻底删除
        /// </summary>
        Del = 21,

        /// <summary>
        /// 设置提醒被修改
        /// </summary>
        SetAlarm = 41,
        /// <summary>
        /// 编辑工程摘要
        /// </summary>
        SetSummary = 51,

        /// <summary>
        /// Level change for the item.
        /// </summary>
        SetLev = 52,

        /// <summary>
        /// 设置备忘
        /// </summary>
        SetRemark=53,

        /// <summary>
        /// 被选中
        /// </summary>
        Selected=101,
    }
}
