namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 三个布局框中，中间布局框的事项数据类型
    /// </summary>
    public enum emThingListType
    {
        /// <summary>
        /// 文件夹
        /// </summary>
        Folder = 0,
        /// <summary>
        /// 标签
        /// </summary>
        Tag,
        /// <summary>
        /// 树
        /// </summary>
        Tree,
        /// <summary>
        /// 单个事项
        /// </summary>
        Thing,
        /// <summary>
        /// 事项预告
        /// </summary>
        OuteTime,
        /// <summary>
        /// 常用记事
        /// </summary>
        Often,
        /// <summary>
        /// 最近修改
        /// </summary>
        Lately,
        /// <summary>
        /// 搜索
        /// </summary>
        Search,
        /// <summary>
        /// 日期
        /// </summary>
        Date,
        /// <summary>
        /// 行程
        /// </summary>
        Schedule,
        /// <summary>
        /// 自定义搜索
        /// </summary>
        ExpreeSearch,
        /// <summary>
        /// 常用搜索
        /// </summary>
        OftenSearch,
        /// <summary>
        /// 大纲
        /// </summary>
        Outline,
        /// <summary>
        /// 子孙事项
        /// </summary>
        Childs,
        /// <summary>
        /// 表达式测试
        /// </summary>
        Test
    }

    /// <summary>
    /// 排序列
    /// </summary>
    public enum emThingsOrderField
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        StartTime = 0,
        /// <summary>
        /// 截至时间
        /// </summary>
        EndTime = 1,
        /// <summary>
        /// 完成时间
        /// </summary>
        CompleteTime = 2,
        /// <summary>
        /// 重要级别
        /// </summary>
        Level = 3,
        /// <summary>
        /// 标题
        /// </summary>
        Title = 4,
        /// <summary>
        /// 创建时间
        /// </summary>
        CreateTime = 5,
        /// <summary>
        /// 编辑时间
        /// </summary>
        LastEdit = 6,
        /// <summary>
        /// 自定义 
        /// </summary>
        Custom = 7,
        /// <summary>
        /// 标签
        /// </summary>
        Tag = 8
    }

    /// <summary>
    /// 排序方向
    /// </summary>
    public enum emThingsOrderDir
    {
        /// <summary>
        /// 升序
        /// </summary>
        Asc = 0,
        /// <summary>
        /// 降序
        /// </summary>
        Desc = 1
    }
}
