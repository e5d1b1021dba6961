namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 同步结果, passed as SyncDataHandleArgs.ReturnCode. The failure codes are the ones
    /// SyncDataSys reports for the same cases.
    /// </summary>
    public enum SyncDataResult
    {
        /// <summary>
        /// 同步成功
        /// </summary>
        Success = 1,
        /// <summary>
        /// 同步出错
        /// </summary>
        SyncError = -51,
        /// <summary>
        /// 同步被取消
        /// </summary>
        Cancelled = -101,
    }
}
