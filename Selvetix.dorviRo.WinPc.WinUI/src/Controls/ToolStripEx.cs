/*
 * A ToolStrip that, with ClickThrough on (the default), lets the click that activates an inactive
 * window also reach the strip's items.
 */
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls {

    public sealed class ToolStripEx : ToolStrip {
        private const uint WM_MOUSEACTIVATE = 0x0021;
        private const uint MA_ACTIVATE = 1;
        private const uint MA_ACTIVATEANDEAT = 2;
        private const uint MA_NOACTIVATE = 3;
        private const uint MA_NOACTIVATEANDEAT = 4;

        public bool ClickThrough {
            get { return clickThrough; }
            set { clickThrough = value; }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m) {

            base.WndProc(ref m);

            // After default processing, an activate-and-eat answer is changed to plain activate,
            // so the mouse click is not discarded.
            if (ClickThrough && m.Msg == WM_MOUSEACTIVATE && m.Result == (System.IntPtr)MA_ACTIVATEANDEAT) {
                m.Result = (System.IntPtr)MA_ACTIVATE;
            }
        }
        private bool clickThrough = true;
    }
}
