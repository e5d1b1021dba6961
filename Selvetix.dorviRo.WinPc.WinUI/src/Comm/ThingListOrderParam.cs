/*
 * Holds the sort direction and sort field for a thing list, defaulting to Desc and Level. Either
 * can be parsed from two strings or from the "orderDir=…;orderField=…;" text that ToString writes,
 * and any parse failure is swallowed, leaving defaults in place. Equality and hashing use both
 * values.
 */
using System;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 列表排序参数
    /// </summary>
    public sealed class ThingListOrderParam : IEquatable<ThingListOrderParam>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public ThingListOrderParam()
        {

        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="orderDir"></param>
        /// <param name="orderField"></param>
        public ThingListOrderParam(string orderDir, string orderField)
        {
            // Parsing ignores case. If orderDir fails, the exception also skips orderField, so
            // both keep their defaults; if only orderField fails, the parsed direction stays.
            try
            {
                this._orderDir = (emThingListOrderDir)Enum.Parse(typeof(emThingListOrderDir), orderDir, true);
                this._orderField = (emThingListOrderField)Enum.Parse(typeof(emThingListOrderField), orderField, true);
            }
            catch { }
        }

        public ThingListOrderParam(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            try
            {
                // Example: "orderDir=Desc;orderField=Level;" splits into three parts, the last
                // empty, and only the first two are read. Fewer than two parts throws, and the
                // throw is caught, so any value already parsed stays.
                string[] arrStr = str.Split(';');
                for (int i = 0; i < 2; i++)
                {
                    string[] values = arrStr[i].Split('=');
                    // Keys must match exactly, including case, and unknown keys are skipped. A
                    // known key with no '=' throws on values[1], and the throw is caught.
                    switch (values[0])
                    {
                        case "orderDir":
                            this._orderDir = (emThingListOrderDir)Enum.Parse(typeof(emThingListOrderDir), values[1], true);
                            break;
                        case "orderField":
                            this._orderField = (emThingListOrderField)Enum.Parse(typeof(emThingListOrderField), values[1], true);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception) { }
        }

        private emThingListOrderDir _orderDir = emThingListOrderDir.Desc;
        /// <summary>
        /// 排序方式
        /// </summary>
        public emThingListOrderDir OrderDir
        {
            get { return this._orderDir; }
            set { this._orderDir = value; }
        }


        private emThingListOrderField _orderField = emThingListOrderField.Level;
        /// <summary>
        /// 排序字段
        /// </summary>
        public emThingListOrderField OrderField
        {
            get { return this._orderField; }
            set { this._orderField = value; }
        }

        /// <summary>
        /// 用于比对两个排序参数是否一致的方法
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(ThingListOrderParam other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            // Two params are equal when both direction and field match. A null argument is never
            // equal.
            return (this._orderDir == other.OrderDir) && (this._orderField == other.OrderField);
        }

        public override int GetHashCode()
        {
            // XOR of the two enum hashes, so equal params give equal hash codes.
            return _orderDir.GetHashCode() ^ _orderField.GetHashCode();
        }

        public override string ToString()
        {
            // Writes the same key=value layout that the string constructor reads. For example, the
            // defaults give "orderDir=Desc;orderField=Level;".
            return "orderDir=" + OrderDir.ToString() + ";orderField=" + OrderField.ToString() + ';';
        }
    }
}
