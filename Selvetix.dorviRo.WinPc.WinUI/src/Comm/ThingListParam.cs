using System;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 列表参数：列表类型 + 条件（文件夹、事情或标签的 ID，搜索词，日期段 "开始~结束"，日程名）。
    /// 文本形式 "type=xx;factor=xxxx;"，构造方法 ThingListParam(string) 读回。Factor 比较时不分大小写。
    /// </summary>
    public sealed class ThingListParam : IEquatable<ThingListParam>
    {
        private emThingListType _type;
        private string _factor = "";

        public ThingListParam()
        {
        }

        /// <summary>
        /// type=xx;factor=xxxx;
        /// </summary>
        public ThingListParam(string configStr)
        {
            // A blank string leaves the default: the zero value of the type and an empty factor.
            if (string.IsNullOrWhiteSpace(configStr))
                return;

            string type = "", factor = "";
            foreach (string item in configStr.Split(';'))
            {
                // Only the first '=' separates key and value, so a factor may itself contain '='.
                string[] kv = item.Split(new char[] { '=' }, 2);
                if (kv.Length < 2)
                    continue;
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

            // An unknown type name keeps the default type and drops the factor.
            try
            {
                _type = (emThingListType)Enum.Parse(typeof(emThingListType), type, true);
                _factor = factor;
            }
            catch
            {
            }
        }

        public ThingListParam(emThingListType type, string factor)
        {
            _type = type;
            _factor = factor ?? "";
        }

        public emThingListType ListType
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Factor
        {
            get { return _factor; }
            set { _factor = value ?? ""; }
        }

        public ThingListParam Clone()
        {
            return new ThingListParam(_type, _factor);
        }

        /// <summary>
        /// 大纲列表：以一个事情为根，Factor 为 "ThingId" 或 "ThingId,RecurId"
        /// </summary>
        public bool isOutline()
        {
            return _type == emThingListType.Outline;
        }

        /// <summary>
        /// 日期段 "开始~结束" 的开始与结束；结束取到那天的最后一秒。
        /// 例："2024-01-01~2024-01-31" 得 2024-01-01 00:00:00 与 2024-01-31 23:59:59。
        /// 无法解析的开始为今天，缺少或无法解析的结束同开始那天。
        /// </summary>
        public DateTime[] GetParamDate()
        {
            string[] ss = _factor.Split('~');
            DateTime start, end;
            if (!DateTime.TryParse(ss[0], out start))
                start = DateTime.Now.Date;
            if (ss.Length < 2 || !DateTime.TryParse(ss[1], out end))
                end = start;
            return new DateTime[] { start, end.Date.AddDays(1).AddSeconds(-1) };
        }

        /// <summary>
        /// 列表名称；noTypeNote 为 true 时不带 "标签:" 之类的类型前缀。
        /// 所指的文件夹、事情或标签已不存在时为 ""。
        /// </summary>
        public string GetText(bool noTypeNote)
        {
            try
            {
                switch (_type)
                {
                    case emThingListType.Folder:
                        if (_factor == "0")
                            return (noTypeNote ? "" : "文件夹:") + ThingHelper.ROOT_NAME;
                        Thing folder = ThingSys.GetBase(_factor, "");
                        return folder == null ? "" : (noTypeNote ? "" : "文件夹:") + folder.Title;
                    case emThingListType.Tree:
                    case emThingListType.Thing:
                    case emThingListType.Outline:
                        string[] ids = OutlineIds();
                        Thing thing = ThingSys.GetBase(ids[0], ids[1]);
                        return thing == null ? "" : (noTypeNote ? "" : (isOutline() ? "大纲:" : "事务:")) + thing.Title;
                    case emThingListType.Childs:
                        return "子事情";
                    case emThingListType.Tag:
                        Tag t = TagSys.GetFromCacheById(_factor);
                        if (t == null)
                            return "";
                        if (!string.IsNullOrWhiteSpace(t.ErrorMsg))
                            return "标签:" + t.Name + " 定义错误";
                        return (noTypeNote ? "" : "标签:") + t.Name;
                    case emThingListType.Search:
                    case emThingListType.ExpreeSearch:
                    case emThingListType.OftenSearch:
                        return (noTypeNote ? "" : "搜索:") + _factor;
                    case emThingListType.Date:
                        DateTime[] d = GetParamDate();
                        return (noTypeNote ? "" : "日期:") + DateTimeSys.ToShortDateStr(d[0]) + " ~ " + DateTimeSys.ToShortDateStr(d[1]);
                    case emThingListType.Schedule:
                        return (noTypeNote ? "" : "日程:") + ThingHelper.GetScheduleName(_factor);
                    case emThingListType.OuteTime:
                        return "超期待办";
                    case emThingListType.Often:
                        return "常用.星标";
                    case emThingListType.Lately:
                        return "最近";
                    default:
                        return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 快捷按钮上的文字；所指的已不存在时为 ""，调用方不建按钮。
        /// </summary>
        public string GetMenuText()
        {
            return GetText(true);
        }

        /// <summary>
        /// 列表显示的状态（待办/结束/全部）。大纲按根事情存于 OutlineStatusSys；文件夹、标签、日程按 Factor
        /// 存于配置（与 FrmListParallel 同一个键）；其他列表不保存，显示待办。
        /// </summary>
        public emThingStatus getListDisStatus()
        {
            if (isOutline())
            {
                string[] ids = OutlineIds();
                return OutlineStatusSys.get(ids[0], ids[1]).ListStatus;
            }
            if (IsStatusByFactor())
                return ConfigCenter.GetThingTreeStatus(_factor);
            return emThingStatus.Todo;
        }

        public void saveListStatus(emThingStatus status)
        {
            if (isOutline())
            {
                string[] ids = OutlineIds();
                // get adds the row when there is none yet, so the update below finds it.
                OutlineStatusSys.get(ids[0], ids[1]);
                new OutlineStatusSys().setOutLineListStatus(ids[0], ids[1], status);
                return;
            }
            if (IsStatusByFactor())
                ConfigCenter.SetThingTreeStatus(_factor, status);
        }

        private bool IsStatusByFactor()
        {
            return _type == emThingListType.Folder || _type == emThingListType.Tag || _type == emThingListType.Schedule;
        }

        /// <summary>
        /// 大纲列表按根事情保存的排序（OutlineStatusSys）；其他列表与未保存过的大纲为默认排序。
        /// </summary>
        public ThingsOrderParam getListOrderParam()
        {
            if (!isOutline())
                return new ThingsOrderParam();
            string[] ids = OutlineIds();
            return new ThingsOrderParam(OutlineStatusSys.get(ids[0], ids[1]).ListOrder);
        }

        /// <summary>
        /// 只有大纲列表保存排序。
        /// </summary>
        public void saveListOrder(ThingsOrderParam order)
        {
            if (!isOutline() || order == null)
                return;
            string[] ids = OutlineIds();
            // get adds the row when there is none yet, so the update below finds it.
            OutlineStatusSys.get(ids[0], ids[1]);
            new OutlineStatusSys().setOutLineListOrder(ids[0], ids[1], order.ToString());
        }

        private string[] OutlineIds()
        {
            string[] ids = _factor.Split(',');
            return new string[] { ids[0], ids.Length > 1 ? ids[1] : "" };
        }

        public override string ToString()
        {
            return "type=" + _type.ToString() + ";factor=" + _factor + ";";
        }

        public bool Equals(ThingListParam other)
        {
            if (ReferenceEquals(other, null)) return false;
            return this._factor.ToLower() == other._factor.ToLower() &&
                this._type == other._type;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ThingListParam);
        }

        public override int GetHashCode()
        {
            return _factor.ToLower().GetHashCode() ^ _type.GetHashCode();
        }
    }
}
