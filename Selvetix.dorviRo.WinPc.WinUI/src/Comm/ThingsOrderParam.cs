using System;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 事情列表排序参数。文本形式 "orderDir=Asc;orderField=Level;"，构造方法 ThingsOrderParam(string) 读回。
    /// </summary>
    public sealed class ThingsOrderParam
    {
        private emThingsOrderDir _orderDir = emThingsOrderDir.Desc;
        private emThingsOrderField _orderField = emThingsOrderField.Level;

        public ThingsOrderParam()
        {
        }

        /// <summary>
        /// 读回 ToString 的文本；缺少或无法解析的一项保持默认 Desc / Level。
        /// </summary>
        public ThingsOrderParam(string str)
        {
            if (string.IsNullOrEmpty(str))
                return;
            foreach (string item in str.Split(';'))
            {
                string[] values = item.Split('=');
                if (values.Length < 2)
                    continue;
                switch (values[0])
                {
                    case "orderDir":
                        ParseDir(values[1]);
                        break;
                    case "orderField":
                        ParseField(values[1]);
                        break;
                }
            }
        }

        /// <summary>
        /// 方向与字段的名称（不分大小写）；无法解析的一项保持默认。
        /// </summary>
        public ThingsOrderParam(string orderDir, string orderField)
        {
            ParseDir(orderDir);
            ParseField(orderField);
        }

        public ThingsOrderParam(emThingsOrderField orderField, emThingsOrderDir orderDir)
        {
            _orderField = orderField;
            _orderDir = orderDir;
        }

        /// <summary>
        /// 排序方式
        /// </summary>
        public emThingsOrderDir OrderDir
        {
            get { return _orderDir; }
            set { _orderDir = value; }
        }

        /// <summary>
        /// 排序字段
        /// </summary>
        public emThingsOrderField OrderField
        {
            get { return _orderField; }
            set { _orderField = value; }
        }

        private void ParseDir(string s)
        {
            try { _orderDir = (emThingsOrderDir)Enum.Parse(typeof(emThingsOrderDir), s, true); }
            catch { }
        }

        private void ParseField(string s)
        {
            try { _orderField = (emThingsOrderField)Enum.Parse(typeof(emThingsOrderField), s, true); }
            catch { }
        }

        public override string ToString()
        {
            return "orderDir=" + _orderDir.ToString() + ";orderField=" + _orderField.ToString() + ";";
        }
    }
}
