/*
 * A self-removing notice label: it attaches to the top centre of a form, dark with white text, and
 * removes and disposes itself after a delay (3 seconds by default). Only one notice per form is
 * kept because any child already carrying the same name is removed first. A one-shot
 * System.Timers.Timer fires on a pool thread, so hiding is marshalled back to the UI thread
 * through Invoke.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls {
    [ToolboxItem(false)]
    public sealed class LabelFormMsg : Label {
        readonly string thisName = "selvetixFormMsgLabel";

        public LabelFormMsg(Form parent, string msg) {
            if (parent == null || string.IsNullOrWhiteSpace(msg)) {
                // With no form or a blank message the label disposes itself at once and is never
                // shown.
                Dispose(true);
                return;
            }
            Init(parent, msg, 3);
        }
        public LabelFormMsg(Form parent, string msg, int disSec) {
            if (parent == null || string.IsNullOrWhiteSpace(msg)) {
                Dispose(true);
                return;
            }
            Init(parent, msg, disSec);
        }

        void Init(Form parent, string msg, int disSec) {
            // Replaces any earlier notice on the same form, so a new message never stacks on an
            // old one.
            if (parent.Controls.ContainsKey(thisName)) parent.Controls.RemoveByKey(thisName);
            this.Name = thisName;
            this.AutoEllipsis = false;
            this.AutoSize = true;
            this.BackColor = Color.FromArgb(20, 20, 20);
            this.ForeColor = Color.White;
            this.Padding = new Padding(12, 6, 12, 6);
            this.TextAlign = ContentAlignment.BottomCenter;
            this.Text = msg;
            parent.Controls.Add(this);
            // AutoSize has already sized the label from its text, so it is centred horizontally;
            // for example, a form width of 800 and a label width of 200 give x = 300.
            Point point = new Point(parent.Width / 2 - this.Width / 2, 0);
            this.Location = point;
            this.BringToFront();

            // timer
            var loginoutTimer = new System.Timers.Timer(disSec * 1000) { AutoReset = false };
            loginoutTimer.Elapsed += OnMsgTimedEvent;
            loginoutTimer.Start();

        }

        void OnMsgTimedEvent(object source, ElapsedEventArgs e) {
            try {
                // Any exception from hiding, such as the label or form already being gone, is
                // swallowed so it does not escape the timer thread.
                HideThis();
            } catch { }
        }
        delegate void SetThisHide();
        void HideThis() {
            // Elapsed runs off the UI thread, so the call re-enters itself through Invoke on the
            // control's thread.
            if (this.InvokeRequired) {
                SetThisHide d = HideThis;
                this.Invoke(d);
                return;
            }
            this.Hide();
            if (this.Parent != null && this.Parent.Controls.ContainsKey(thisName)) {
                this.Parent.Controls.Remove(this);
            }
            this.Dispose(true);
        }
    }
}
