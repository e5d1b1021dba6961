using System;
using System.Drawing;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 桌面窗口（或桌面工具）的位置、大小、是否收起与背景色
    /// </summary>
    public sealed class DeskWinParam
    {
        public int x = 0;
        public int y = 0;
        public int w = 300;
        public int h = 400;
        public bool hide = false;
        public Color backColor = Color.White;
    }

    /// <summary>
    /// 一个桌面窗口的配置：显示的列表与窗口属性。文本形式（ConfigCenter.DeskWinsConfig 中的一项）
    /// "type=Tag;factor=5;x=1480;y=0;w=420;h=250;hide=0;backcolor=255,255,255"，构造方法 DeskWinConfig(string) 读回。
    /// 两个配置的列表相同即相等，窗口属性不比较。
    /// </summary>
    public sealed class DeskWinConfig : IEquatable<DeskWinConfig>
    {
        private ThingListParam _listParam = new ThingListParam();
        private DeskWinParam _deskWinProp = new DeskWinParam();

        public DeskWinConfig()
        {
        }

        /// <summary>
        /// 缺少或无法解析的窗口属性保持默认。
        /// </summary>
        public DeskWinConfig(string configStr)
        {
            // type and factor are read by ThingListParam, which skips the other keys.
            _listParam = new ThingListParam(configStr);
            if (string.IsNullOrWhiteSpace(configStr))
                return;
            foreach (string item in configStr.Split(';'))
            {
                string[] kv = item.Split(new char[] { '=' }, 2);
                if (kv.Length < 2)
                    continue;
                int i;
                switch (kv[0])
                {
                    case "x":
                        if (int.TryParse(kv[1], out i)) _deskWinProp.x = i;
                        break;
                    case "y":
                        if (int.TryParse(kv[1], out i)) _deskWinProp.y = i;
                        break;
                    case "w":
                        if (int.TryParse(kv[1], out i)) _deskWinProp.w = i;
                        break;
                    case "h":
                        if (int.TryParse(kv[1], out i)) _deskWinProp.h = i;
                        break;
                    case "hide":
                        _deskWinProp.hide = kv[1] == "1";
                        break;
                    case "backcolor":
                        string[] rgb = kv[1].Split(',');
                        int r, g, b;
                        if (rgb.Length == 3 && int.TryParse(rgb[0], out r) && int.TryParse(rgb[1], out g) && int.TryParse(rgb[2], out b))
                            _deskWinProp.backColor = Color.FromArgb(r, g, b);
                        break;
                }
            }
        }

        public ThingListParam ListParam
        {
            get { return _listParam; }
            set { _listParam = value; }
        }

        public DeskWinParam DeskWinProp
        {
            get { return _deskWinProp; }
            set { _deskWinProp = value; }
        }

        public override string ToString()
        {
            Color c = _deskWinProp.backColor;
            return _listParam.ToString()
                + "x=" + _deskWinProp.x + ";y=" + _deskWinProp.y + ";w=" + _deskWinProp.w + ";h=" + _deskWinProp.h
                + ";hide=" + (_deskWinProp.hide ? "1" : "0") + ";backcolor=" + c.R + "," + c.G + "," + c.B;
        }

        public bool Equals(DeskWinConfig other)
        {
            if (ReferenceEquals(other, null)) return false;
            return _listParam.Equals(other.ListParam);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DeskWinConfig);
        }

        public override int GetHashCode()
        {
            return _listParam.GetHashCode();
        }
    }
}
