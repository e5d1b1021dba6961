namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// 事项打开方式
    /// </summary>
    public enum emThingDoType
    {
        /// <summary>
        /// 添加子项
        /// </summary>
        AddChild = 0,
        /// <summary>
        /// 添加下面的项
        /// </summary>
        AddBelow,
        /// <summary>
        /// 添加上面的项
        /// </summary>
        AddAbove,
        /// <summary>
        /// 编辑事项
        /// </summary>
        Edit,
        /// <summary>
        /// 合并
        /// </summary>
        Merge,
        /// <summary>
        /// 拷贝到一个目录中
        /// </summary>
        CopyToOne
    }

    /// <summary>
    /// 事项选择事件
    /// </summary>
    public delegate void ThingAddHandler(ThingAddArgs arg);

    /// <summary>
    /// 选择事件
    /// </summary>
    public delegate void ThingSelectHandler(ThingSelectHandleArgs arg);
}
