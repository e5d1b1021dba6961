using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 程序用到的 Win32 调用。没有 user32 的系统（Mono）上，有 WinForms 对应做法的改用它
    /// （释放鼠标捕获、激活窗口、显示窗口），只在 Windows 上有效果的（系统拖动/缩放、桌面窗口、
    /// 发给其他进程的消息）不做任何事。
    /// </summary>
    public sealed class WinAPI
    {
        public const int WM_SYSCOMMAND = 0x0112;

        public enum SW
        {
            SHOWNOACTIVATE = 4
        }

        private const int GWL_HWNDPARENT = -8;

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool ReleaseCapture32();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage32(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow32(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow32(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong32(IntPtr hWnd, int index, int newLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
        private static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int index, IntPtr newLong);

        /// <summary>
        /// 调用 user32；user32 不存在时返回 false
        /// </summary>
        internal static bool TryUser32(Action call)
        {
            try
            {
                call();
                return true;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }

        public static bool ReleaseCapture()
        {
            bool rs = false;
            if (TryUser32(() => rs = ReleaseCapture32()))
                return rs;
            foreach (Form f in Application.OpenForms)
            {
                ReleaseCapture(f);
            }
            return true;
        }

        private static void ReleaseCapture(Control c)
        {
            if (c.Capture)
                c.Capture = false;
            foreach (Control child in c.Controls)
            {
                ReleaseCapture(child);
            }
        }

        /// <summary>
        /// 没有 user32 时不做任何事，返回 0：程序发送的是系统拖动、缩放命令和给其他进程的消息。
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            int rs = 0;
            TryUser32(() => rs = SendMessage32(hWnd, msg, wParam, lParam));
            return rs;
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            bool rs = false;
            if (TryUser32(() => rs = SetForegroundWindow32(hWnd)))
                return rs;
            Form f = Control.FromHandle(hWnd) as Form;
            if (f == null)
                return false;
            f.Activate();
            return true;
        }

        public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            bool rs = false;
            if (TryUser32(() => rs = ShowWindow32(hWnd, nCmdShow)))
                return rs;
            Control c = Control.FromHandle(hWnd);
            if (c == null)
                return false;
            // 0 is SW_HIDE; every other command shows the window. Visible does not call Activate.
            c.Visible = nCmdShow != 0;
            return true;
        }

        /// <summary>
        /// 把窗口的所有者设为桌面，窗口留在桌面上、不进任务栏。只在 Windows 上有效果。
        /// </summary>
        public void SetDeskWindow(IntPtr hWnd)
        {
            TryUser32(() =>
            {
                IntPtr desk = FindWindow("Progman", null);
                if (desk == IntPtr.Zero)
                    return;
                if (IntPtr.Size == 8)
                    SetWindowLongPtr64(hWnd, GWL_HWNDPARENT, desk);
                else
                    SetWindowLong32(hWnd, GWL_HWNDPARENT, desk.ToInt32());
            });
        }
    }
}
