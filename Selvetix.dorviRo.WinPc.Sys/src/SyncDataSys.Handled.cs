/*
 * Declares a delegate that takes a SyncDataHandleArgs, and a static event of that type on the
 * partial SyncDataSys class, so any window can subscribe through one shared static event.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.DBAccess;

namespace Selvetix.dorviRo.WinPc.Sys
{
    #region SyncDataSys
    public delegate void SyncDataHandler(SyncDataHandleArgs arg);
    /// <summary>
    /// 作为各个窗口的传值渠道,本类中的代码是固定的,要想加数据同步的功能的话,要在SyncDataHandled()里加处理模块
    /// </summary>
    public sealed partial class SyncDataSys
    {
        /// <summary>
        /// 数据同步事件
        /// </summary>
        public static event SyncDataHandler SyncDataHandled;
    }
    #endregion
}
