/*
 * A priority condition row that holds either one level or a range of levels, each from 1 to 5.
 * cbxType chooses the mode, and SetDisType shows panValue or panRange in the same spot. TagExpress
 * builds Prority="n" or Prority="a~b" from the visible combos and parses such text back through
 * SetValue. Changes in any combo raise TagExpChanged, and the close button raises RemoveBefore
 * before the row removes and disposes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using System.Drawing;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    public partial class UcTagExpPrority : UcTagExpItem, ITagExpItem
    {
        public UcTagExpPrority()
        {
            InitializeComponent();
            this.Size = new Size(540, 29);
            // The chained assignment selects mode "值", value 1 and range start 1. The end is set
            // to index 2, which is level 3, so switching to range mode first gives 1~3.
            cbxType.SelectedIndex = cbxValue.SelectedIndex = cbxStart.SelectedIndex = 0;
            cbxEnd.SelectedIndex = 2;
        }

        public event EventHandler TagExpChanged;

        public event EventHandler RemoveBefore;

        public bool IsEmpty
        {
            get { return false; }
        }

        /// <summary>
        /// The type is fixed to Prority; the setter ignores what it is given.
        /// </summary>
        public emTagType TagType
        {
            get
            {
                return emTagType.Prority;

            }
            set
            {

            }
        }

        public string TagExpress
        {
            get
            {
                string expStr;

                // Mode index 0 uses the single value and index 1 the range.
                if (cbxType.SelectedIndex == 0)
                {
                    expStr = this.cbxValue.Text;
                }
                else
                {
                    if (this.cbxStart.SelectedIndex > this.cbxEnd.SelectedIndex)
                    {
                        // When start is above end, a message is shown, focus moves to the end box,
                        // and "" is returned instead of an expression. Equal levels such as 2~2
                        // pass.
                        Tool.DisFrmMsg("截止级别应大于起始级别", this.FindForm());
                        cbxEnd.Focus();
                        return "";
                    }
                    // For example, start 2 and end 4 give Prority="2~4".
                    expStr = this.cbxStart.Text + "~" + this.cbxEnd.Text;
                }

                return emTagType.Prority.ToString() + "=\"" + expStr + "\"";
            }
            set
            {
                SetValue(TagParse.GetExpressValue(value));
            }
        }

        private void SetValue(string s)
        {
            // The value is lowercased and "to" and "-" are both turned into "~", so "2-4" is
            // treated as the range 2~4.
            s = s.ToLower().Replace("to", "~").Replace("-", "~");
            if (s.Contains('~'))
            {
                // Only the first two parts are used: they go to the start and end boxes as text.
                var parts = s.Split('~');
                cbxStart.Text = parts[0];
                cbxEnd.Text = parts[1];
            }
            else
            {
                cbxValue.Text = s;
            }
            // Which panel is shown and the mode in cbxType both follow the parsed text.
            cbxType.SelectedIndex = s.Contains('~') ? 1 : 0;
            // Setting cbxType's index raises its handler only if the index changes. This explicit
            // call makes sure the right panel is shown even when the mode was already correct.
            SetDisType(!s.Contains('~'));
        }
        private void SetDisType(bool isValue)
        {
            if (isValue)
            {
                panValue.Visible = true;
                panRange.Visible = false;
                // Both panels are moved to x=145, right after cbxType. panRange starts hidden at
                // (142,42) in the designer.
                panValue.Location = new Point(145, 0);
            }
            else
            {
                this.panRange.Visible = true;
                this.panValue.Visible = false;
                this.panRange.Location = new Point(145, 0);
            }
        }

        private void cbxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDisType(cbxType.SelectedIndex == 0);

            // Switching mode changes the expression text, so the shared handler is called to raise
            // TagExpChanged.
            cbxValue_SelectedIndexChanged(sender, e);

        }
        private void btnMain_Click(object sender, EventArgs e)
        {
            if (this.RemoveBefore != null)
                RemoveBefore(this, EventArgs.Empty);
            // RemoveBefore fires while the row is still attached. After the removal and disposal,
            // the row must not be used.
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        /// <summary>
        /// The designer wires cbxValue, cbxStart and cbxEnd to this handler, and cbxType's handler
        /// calls it too.
        /// </summary>
        private void cbxValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.TagExpChanged != null)
                TagExpChanged(this, EventArgs.Empty);
        }
    }
}
