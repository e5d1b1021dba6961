/*
 * A BtnTextbox that records a key combination instead of typed text. KeyDown blocks normal input
 * and writes the combination into the box, KeyUp commits that text to HotkeyString and raises
 * HotkeyChanged, and the button, always shown, clears it. The key handlers and the button handler
 * are attached in Load, so none of them work before the control loads.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Properties;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls {
    
    public sealed class HotkeySetText : BtnTextbox {

        private string _hotkeyString = "";
        public event EventHandler HotkeyChanged;

        public HotkeySetText() {
            BtnVisible = true;
            BtnText = "";
            IsDisBtnAll = true;
            PrompteText = "无   按 Ctrl/Shift/Alt/F*/字符/数字键 设置";
            BtnImg = Resources.x;
            Load += HotkeySetText_Load;
        }

        public string HotkeyString {
            get { return _hotkeyString; }
            set {
                if (_hotkeyString == value) return;
                // Updates both the field and the text box; assigning the same value does nothing.
                // Setting the property from code raises no HotkeyChanged, only the key and button
                // handlers do.
                txtMain.Text = _hotkeyString = value;
            }
        }

        void HotkeySetText_Load(object sender, EventArgs e) {
            txtMain.KeyDown += txtMain_KeyDown;
            txtMain.KeyUp += txtMain_KeyUp;
            BtnClick += HotkeySetText_BtnClick;
        }

        void HotkeySetText_BtnClick(object sender, EventArgs e) {
            // A click on an already empty hotkey raises no event.
            if (HotkeyString == string.Empty) return;
            HotkeyString = "";
            if (HotkeyChanged != null) {
                HotkeyChanged(this, EventArgs.Empty);
            }
        }

        void txtMain_KeyUp(object sender, KeyEventArgs e) {

            string hk = txtMain.Text.Trim();
            // Prevents duplicate events: after Ctrl+S, releasing S commits "Control + S", and
            // releasing Ctrl afterwards finds the same text and returns here.
            if (this.HotkeyString == hk) return;
            HotkeyString = hk;
            if (HotkeyChanged != null) {
                HotkeyChanged(this, EventArgs.Empty);
            }
        }

        void txtMain_KeyDown(object sender, KeyEventArgs e) {
            // Suppressing the key press keeps typed characters out of the box; only the text built
            // below appears.
            e.SuppressKeyPress = true;
            e.Handled = true;
            StringBuilder sb = new StringBuilder(20);
            if (e.Modifiers != Keys.None) {
                // Flags text such as "Shift, Control" becomes "Shift + Control".
                sb.Append(e.Modifiers.ToString().Replace(",", " +"));
            }
            // Pressing a modifier key alone shows only the modifier, e.g. Ctrl alone gives
            // "Control". Adding S gives "Control + S", and S with no modifiers gives just "S".
            if (e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu) {
                sb.Append(sb.Length > 1 ? " + " : "").Append(e.KeyCode.ToString());
            }

            txtMain.Text = sb.ToString();
        }
    }
}
