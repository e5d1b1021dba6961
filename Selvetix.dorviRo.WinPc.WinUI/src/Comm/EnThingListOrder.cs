using System.Xml.Serialization;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 排序方向
    /// </summary>
    public enum emThingListOrderDir
    {
        /// <summary>
        /// 升序
        /// </summary>
        Asc,
        /// <summary>
        /// 降序
        /// </summary>
        Desc,
    }

    /// <summary>
    /// 排序依据的数据库字段名
    /// </summary>
    public enum emThingListOrderField
    {

        /// <summary>
        /// 开始时间
        /// </summary>
        StartTime,
        /// <summary>
        /// 结束
        /// </summary>
        EndTime,
        /// <summary>
        /// 完成
        /// </summary>
        CompleteTime,
        /// <summary>
        /// level
        /// </summary>
        Level,
        /// <summary>
        /// 标题
        /// </summary>
        Title,
        /// <summary>
        /// 创建
        /// </summary>
        CreateTime,
        /// <summary>
        /// 修改
        /// </summary>
        LastMod,
        /// <summary>
        /// 自定义
        /// </summary>
        Custom,
        /// <summary>
        /// 标签
        /// </summary>
        Tag
    }
}
