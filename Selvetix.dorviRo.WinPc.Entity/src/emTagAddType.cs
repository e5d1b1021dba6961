namespace Selvetix.dorviRo.WinPc.Entity
{
    /// <summary>
    /// 标签添加类型
    /// </summary>
    public enum emTagAddType
    {
        /// <summary>
        /// 新标签
        /// </summary>
        NewTag = 0,
        /// <summary>
        /// 添加新的父结点
        /// </summary>
        NewParent,
        /// <summary>
        /// 已存在的标签添加事件
        /// </summary>
        ExistTagAddEvent,
        /// <summary>
        /// 已存在的标签减少事件
        /// </summary>
        ExistTagMinusEvent
    }
}
