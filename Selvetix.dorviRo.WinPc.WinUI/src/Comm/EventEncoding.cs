using System.Text;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 事项编码
    /// </summary>
    public sealed class EventEncoding
    {
        /// <summary>
        /// Both fields stay null until set through the constructor or the properties.
        /// </summary>
        private string _desc;
        private string _encoding;

        /// <summary>
        /// 初始化此类的新实例
        /// </summary>
        public EventEncoding() { }

        /// <summary>
        /// 初始化此类的新实例
        /// </summary>
        /// <param name="desc">事件描述</param>
        /// <param name="encoding">编码</param>
        public EventEncoding(string desc, string encoding)
        {
            _desc = desc;
            _encoding = encoding;
        }

        /// <summary>
        /// 获取或设置 事件描述
        /// </summary>
        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        /// <summary>
        /// 获取或设置 编码
        /// </summary>
        public string Encoding
        {
            get { return _encoding; }
            set { _encoding = value; }
        }
    }
}
