/*
 * Holds a list filter made of an emEventListType and a text factor, and turns it into a display
 * label. The filter is parsed either from a "type=..;factor=..;" string or from two separate
 * strings. If parsing fails, the type keeps its zero default and the factor stays empty, so bad
 * input gives a default filter instead of an exception. GetText looks up tag names through TagSys
 * and event titles through EventSys, and returns an empty string if anything in it throws.
 * Equality and hashing compare the factor without regard to letter case, together with the type.
 */
using System;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    public sealed class EventListParam : IEquatable<EventListParam>
    {
        /// <summary>
        /// Keeps the enum's zero value when no constructor parses a type.
        /// </summary>
        private emEventListType _type;
        /// <summary>
        /// Starts empty so that Equals and GetHashCode, which call ToLower on it, have a value even
        /// when parsing fails.
        /// </summary>
        private string _factor = "";

        public EventListParam()
        {
        }
        /// <summary>
        /// type=xx;factor=xxxx;
        /// </summary>
        /// <param name="configStr"></param>
        public EventListParam(string configStr)
        {
            // A null or blank config keeps both defaults.
            if (string.IsNullOrWhiteSpace(configStr))
                return;

            string type = "", factor = "";
            // "type=Tag;factor=abc;" splits into "type=Tag", "factor=abc" and a trailing empty
            // item; the empty item's key is "" and matches no case.
            string[] confItems = configStr.Split(';');           
            foreach (var item in confItems)
            {
                // The limit of 2 keeps any further '=' inside the value, so "factor=a=b" gives
                // "a=b". Keys match exactly and case-sensitively, and a repeated key overwrites
                // the earlier value.
                var kv = item.Split(new[] { '=' }, 2);
                switch (kv[0])
                {
                    case "type":
                        type = kv[1];
                        break;
                    case "factor":
                        factor = kv[1];
                        break;
                }
            }

            try
            {                
                // Enum.Parse ignores case here. A missing or unknown type throws, and the empty
                // catch then also skips the factor assignment, so the factor is dropped as well.
                _type = (emEventListType)Enum.Parse(typeof(emEventListType),type,true);
                _factor = factor;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same parse as the config-string constructor: on failure the type stays at zero and the
        /// factor stays "".
        /// </summary>
        public EventListParam(string type, string factor)
        {
            try
            {
                _type = (emEventListType)Enum.Parse(typeof(emEventListType), type, true);
                _factor = factor;
            }
            catch
            {
            }
        }

        public emEventListType ListType
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Factor
        {
            get { return _factor; }
            set { _factor = value; }
        }

        public string GetText(bool noTypeNote)
        {
            try
            {
                // Most cases omit their type prefix when noTypeNote is true; the tag error text,
                // an unparsable date, "超期待办" and "所有事务" ignore the flag.
                switch (_type)
                {
                    case emEventListType.Tag:
                        // For a Tag filter, Factor holds the tag id. A tag with a non-empty
                        // ExprErrMsg is always labelled with the error note. A lookup that yields
                        // null throws inside the try, so the method returns "".
                        Tag t = TagSys.GetFromCacheById(Factor);
                        if (!string.IsNullOrWhiteSpace(t.ExprErrMsg))
                            return "标签:" + t.Name + " 定义错误";                       
                        else
                            return (noTypeNote ? "" : "标签:") + t.Name;
                    case emEventListType.Search:
                        return (noTypeNote ? "" : "搜索:") + Factor;
                    case emEventListType.ExpSearch:
                        return (noTypeNote ? "" : "搜索:") + Factor;                        
                    case emEventListType.Date:
                        // Factor is expected as "start~end". The end is cut to its date, then one
                        // day is added and one second taken away, so the end value becomes the
                        // last second of that day before it is formatted. A missing end part
                        // throws, and the catch returns "".
                        string[] ss = Factor.Split('~');
                        DateTime j;
                        if (!DateTime.TryParse(ss[0], out j))
                            return "时间:";
                        else
                            return (noTypeNote ? "" : "时间:") + DateTimeSys.ToShortDateStr(j) + " ~ " + DateTimeSys.ToShortDateStr(DateTime.Parse(ss[1]).Date.AddDays(1).AddSeconds(-1));
                    case emEventListType.OutTime:
                        return "超期待办";                        
                    case emEventListType.Event:

                        // Factor must hold at least two comma-separated parts, and the first two
                        // are passed to EventSys.GetBase; with fewer parts the label is "".
                        string[] eventStr = Factor.Split(',');
                        if (eventStr.Length < 2) 
                            return "";
                        return (noTypeNote ? "" : "事务:") + EventSys.GetBase(eventStr[0], eventStr[1]).Title;
                     
                    case emEventListType.AllEvent:
                        return "所有事务";

                    case emEventListType.None:                        
                    default:
                        return "";
                }
            }
            catch {
                return "";
            }
        }

        public bool Equals(EventListParam other)
        {
            if (ReferenceEquals(other, null)) return false;

            // Both factors are lowercased with the current culture, so "ABC" and "abc" with the
            // same type are equal.
            return this._factor.ToLower() == other.Factor.ToLower() &&
                this._type == other._type;
        }

        public override int GetHashCode()
        {
            // Hashes the lowercased factor, matching Equals, so two values that compare equal also
            // hash alike.
            return _factor.ToLower().GetHashCode() ^ _type.GetHashCode();
        }
    }
}
