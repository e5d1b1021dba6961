using System;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 列表参数对象
    /// </summary>
    public sealed class EventListFactor : IEquatable<EventListFactor>
    {
        /// <summary>
        /// Both parts always take part in equality, hashing and the text form; the default
        /// constructor sets both, so a fresh instance can be compared at once.
        /// </summary>
        private EventListParam _listParam;
        private EventListOrderParam _orderParam;

        /// <summary>
        /// 初始化 EventListFactor 类的新实例。
        /// </summary>
        public EventListFactor()
        {
            _listParam = new EventListParam();
            _orderParam = new EventListOrderParam();
        }

        /// <summary>
        /// 初始化 EventListFactor 类的新实例。
        /// </summary>
        public EventListFactor(EventListParam listParam, EventListOrderParam orderParam)
        {
            _listParam = listParam;
            _orderParam = orderParam;
        }

        /// <summary>
        /// 获取或设置 列表参数
        /// </summary>
        public EventListParam ListParam
        {
            get { return _listParam; }
            set { _listParam = value; }
        }

        /// <summary>
        /// 获取或设置 排序参数
        /// </summary>
        public EventListOrderParam OrderParam
        {
            get { return _orderParam; }
            set { _orderParam = value; }
        }

        /// <summary>
        /// 返回表示当前对象的 String。
        /// </summary>
        /// <returns>表示当前 Object 的字符串。</returns>
        public override string ToString()
        {
            // Comma-joined text in the order list type, factor, order field, order direction, e.g.
            // "A,B,Field,Dir".
            return _listParam.ListType + "," + _listParam.Factor + "," + _orderParam.OrderField.ToString() +
                "," + _orderParam.OrderDir.ToString();
        }

        /// <summary>
        /// 指示当前对象是否等于同一类型的另一个对象。 
        /// </summary>
        /// <param name="other">
        /// 与此对象进行比较的对象。
        /// </param>
        /// <returns>
        /// 如果当前对象等于 other 参数，则为 true；否则为 false。
        /// </returns>
        public bool Equals(EventListFactor other)
        {
            // A null argument is never equal, and no exception is raised.
            if (ReferenceEquals(other, null)) return false;

            // Two instances are equal only when both their sort parameters and their list
            // parameters are equal, each by its own Equals.
            return _orderParam.Equals(other.OrderParam) && _listParam.Equals(other.ListParam);
        }

        /// <summary>
        /// 用作特定类型的哈希函数。
        /// </summary>
        /// <returns>
        /// 当前 Object 的哈希代码。
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of the two part hashes, so equal instances (same parts) always give the same
            // hash.
            return _orderParam.GetHashCode() ^ _listParam.GetHashCode();
        }
    }
}
