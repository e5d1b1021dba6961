using System;
using System.Collections.Generic;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.DBAccess;

namespace Selvetix.dorviRo.WinPc.Sys
{
    #region TtThingSys

    /// <summary>
    /// Signature of the handler for item change notifications.
    /// </summary>
    public delegate void TtThingHandler(ThingHandleArgs arg);
    /// <summary>
    /// TtThing处理类型
    /// </summary>
    public enum emThingHandleType
    {
        #region 0-20

        /// <summary>
        /// 增
        /// </summary>
        Add=0,
        /// <summary>
        /// 添加到指定标签
        /// </summary>
        SetTags = 2,
        /// <summary>
        /// 编辑TT
        /// </summary>
        Edit = 3,
        /// <summary>
        /// 放到回收站
        /// Sync会调用的
        /// </summary>
        ToRecycle = 5,
        /// <summary>
        /// 恢复到
        /// </summary>
        Revert = 7,
        /// <summary>
        /// 添加目录
        /// </summary>
        FolderAdd = 10,
        /// <summary>
        /// 编辑目录
        /// </summary>
        FolderEdit = 11,
        /// <summary>
        /// 目录排序
        /// </summary>
        FolderSort = 12,
        /// <summary>
        /// 批量设置事项结束时间
        /// </summary>
        SetTime = 15,

        /// <summary>
        /// 完成,取消完成
        /// </summary>
        SetCompleted = 16,
        /// <summary>
        /// 常用
        /// </summary>
        SetOften = 17,
        /// <summary>
        /// 加密
        /// </summary>
        SetEncrypt = 18,
        /// <summary>
        /// 批量加密/解密完成(TouchSetEncryptEvent), 所有事项的加密可能都变了
        /// </summary>
        SetEncryptAll = 14,
        /// <summary>
        /// 清空回收站
        /// </summary>
        ClearRecy = 19,
        /// <summary>
        /// 清空所有
        /// 有两处会调用的,一个是下来设计的清空重建同步,一个是Sync的时候的特殊情况清空重建同步
        /// </summary>
        ClearAll = 20,
        /// <summary>
        /// 删除，
        /// sync中会调用
        /// pc2无此功能，所以不写了
        /// </summary>
        Del = 21,
        #endregion

        #region 40-50

        /// <summary>
        /// 设置提醒
        /// 取消提醒也是这个代码
        /// </summary>
        SetAlarm = 41,

        /// <summary>
        /// 设置父级,按常规ctrl+x，ctrl+v会在同一大类里的直接排序,否则视为放在此项目里
        /// </summary>
        SetParent = 42,
        /// <summary>
        /// The numbers are grouped in ranges, with gaps between them, so listeners can switch on a
        /// range; a new value should go in the range of its group without reusing a number.
        /// </summary>
        SortChild = 43,
        #endregion

        #region 50-60
        /// <summary>
        /// 展示项目标题
        /// </summary>
        SetTitle = 51,
        /// <summary>
        /// 展示项目等级(如果有附件的话)
        /// </summary>
        SetLev = 52,
        #endregion

        #region 200-220
        /// <summary>
        /// 重新下载附件
        /// </summary>
        ReDownloadAnnex = 201,
        /// <summary>
        /// 附件增加、删除或修改
        /// </summary>
        SetAnnex = 202,

        #endregion
    }


    #endregion
}
