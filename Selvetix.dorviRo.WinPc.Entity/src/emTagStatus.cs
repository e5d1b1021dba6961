namespace Selvetix.dorviRo.WinPc.Entity
{
    /// <summary>
    /// Numbers are explicit and non-consecutive; never infer a value from its position.
    /// </summary>
    public enum emTagStatus:int
    {
        /// <summary>
        /// 创建
        /// </summary>
        Useing = 0,
        /// <summary>
        /// 禁用
        /// </summary>
        Disable = 201,
        All = 255
    }
}
