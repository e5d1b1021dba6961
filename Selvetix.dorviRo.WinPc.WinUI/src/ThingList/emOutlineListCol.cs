namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 大纲列表的列, in the order FrmOutlineList adds them to its grid: colLev, colThing, colOften.
    /// </summary>
    public enum emOutlineListCol
    {
        /// <summary>
        /// 级别
        /// </summary>
        pri = 0,
        /// <summary>
        /// 标题
        /// </summary>
        title = 1,
        /// <summary>
        /// 常用
        /// </summary>
        often = 2,
    }
}
