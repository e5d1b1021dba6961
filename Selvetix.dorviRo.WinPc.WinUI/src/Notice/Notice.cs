using System;

namespace Selvetix.dorviRo.WinPc.WinUI.Notice
{
    /// <summary>
    /// 一条公告。服务器返回的 json 和本地 Notice.xml 的一个 notice 元素都对应它。
    /// </summary>
    public class Notice
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public DateTime Time { get; set; }
        /// <summary>
        /// 是否已读
        /// </summary>
        public bool IsReaded { get; set; }
    }
}
