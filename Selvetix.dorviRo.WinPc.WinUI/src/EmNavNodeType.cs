namespace Selvetix.dorviRo.WinPc.WinUI
{
    /// <summary>
    /// Kinds of node in the navigation tree; the Often entries form one group, with schedule and
    /// search folders under it.
    /// </summary>
    public enum emNavNodeType
    { 
        /// <summary>
        /// 整个DBS文件
        /// </summary>
        FolderRoot,
        /// <summary>
        /// 最近记事
        /// </summary>
        Lately,
        /// <summary>
        /// 常用记事
        /// </summary>
        Often,
        /// <summary>
        /// 行程文件夹文件夹
        /// </summary>
        OftenScheduleDir,
        /// <summary>
        /// 常用记事中的行程节点
        /// </summary>
        OftenSchedule,
        /// <summary>
        /// 常用记事中的搜索文件夹
        /// </summary>
        OftenSearchDir,
        /// <summary>
        /// 常用记事中的搜索条件
        /// </summary>
        OftenSearch,
        /// <summary>
        /// 标签本身
        /// </summary>
        TagDir,
        /// <summary>
        /// 标签本身的子节点
        /// </summary>
        Tag,
        /// <summary>
        /// 目录
        /// </summary>
        Folder
    }
}
