using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 系统热键。热键的文本形式为修饰键加键名，以 '+' 相连，如 "Shift + Control + D"、"F7"；
    /// 修饰键名取自 Keys 的名称 (Shift, Control, Alt)。
    /// 没有 user32 的系统（Mono）上注册不了，Regist 返回 false。
    /// </summary>
    public static class Hotkey
    {
        [Flags]
        public enum HotkeyModifiers
        {
            MOD_NONE = 0x0,
            MOD_ALT = 0x1,
            MOD_CONTROL = 0x2,
            MOD_SHIFT = 0x4,
            MOD_WIN = 0x8
        }

        public delegate void HotKeyCallBackHanlder();

        private const int WM_HOTKEY = 0x312;
        private static int keyid = 10;
        private static Dictionary<int, HotKeyCallBackHanlder> keymap = new Dictionary<int, HotKeyCallBackHanlder>();

        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, int modifiers, Keys vk);

        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// 注册热键，按下时调用 callBack；成功返回 true。
        /// </summary>
        public static bool Regist(IntPtr hWnd, HotkeyModifiers modifiers, Keys vk, HotKeyCallBackHanlder callBack)
        {
            int id = keyid++;
            bool ok = false;
            if (!WinAPI.TryUser32(() => ok = RegisterHotKey(hWnd, id, (int)modifiers, vk)) || !ok)
                return false;
            keymap[id] = callBack;
            return true;
        }

        /// <summary>
        /// 注销 callBack 的热键
        /// </summary>
        public static void UnRegist(IntPtr hWnd, HotKeyCallBackHanlder callBack)
        {
            foreach (KeyValuePair<int, HotKeyCallBackHanlder> var in new List<KeyValuePair<int, HotKeyCallBackHanlder>>(keymap))
            {
                if (var.Value != callBack)
                    continue;
                keymap.Remove(var.Key);
                WinAPI.TryUser32(() => UnregisterHotKey(hWnd, var.Key));
            }
        }

        /// <summary>
        /// 在窗口的 WndProc 中调用：热键消息调用所注册的方法
        /// </summary>
        public static void ProcessHotKey(Message m)
        {
            if (m.Msg != WM_HOTKEY)
                return;
            HotKeyCallBackHanlder callback;
            if (keymap.TryGetValue(m.WParam.ToInt32(), out callback))
                callback();
        }

        /// <summary>
        /// 一个修饰键名（前后空格不计，不分大小写）对应的修饰键；其他名称为 MOD_NONE。
        /// </summary>
        public static HotkeyModifiers GetHotkeyMod(string s)
        {
            switch (s.Trim().ToLower())
            {
                case "shift":
                    return HotkeyModifiers.MOD_SHIFT;
                case "control":
                case "ctrl":
                    return HotkeyModifiers.MOD_CONTROL;
                case "alt":
                    return HotkeyModifiers.MOD_ALT;
                default:
                    return HotkeyModifiers.MOD_NONE;
            }
        }
    }
}
