/*
 * Edits one yes/no tag as a removable row: TagType picks CYCLE or falls back to INFLATE and sets
 * the label, TagExpress converts between the combo selection and a Name="true|false" expression,
 * the close button raises RemoveBefore then removes and disposes the row, and combo changes raise
 * TagExpChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    public sealed partial class UcTagExpCycle : UcTagExpItem, ITagExpItem
    {
        /// <summary>
        /// Hides the base event, so handlers attached through a UcTagExpItem reference do not
        /// receive these raises.
        /// </summary>
        public new event EventHandler TagExpChanged;
        public event EventHandler RemoveBefore;

        private emTagType tagType = emTagType.INFLATE;

        public UcTagExpCycle()
        {
            InitializeComponent();

            this.Size = new System.Drawing.Size(440, 28);
            // Index 0 is the yes item, so a new row starts as true.
            this.cbxCycle.SelectedIndex = 0;
        }


        public bool IsEmpty => false;


        public emTagType TagType {
            get { return tagType; }
            set
            {
                switch (value)
                {
                    case emTagType.CYCLE:
                        tagType = value;
                        lblName.Text = "是否循环";
                        break;
                    default:
                        // Any type other than CYCLE is stored as INFLATE.
                        tagType = emTagType.INFLATE;
                        lblName.Text = "是否提醒";
                        break;
                }
            }
        }

        public string TagExpress {
            // With CYCLE and index 0 this yields CYCLE="true".
            get { return tagType + "=\"" + (cbxCycle.SelectedIndex == 0 ? "true" : "false") + "\""; }
            set
            {
                string val = (TagParse.GetExpressValue(value)).ToLower().Trim();
                // Matching ignores case and surrounding spaces, and any other value selects false.
                if (val == "true" || val == "1" || val == "t")
                    cbxCycle.SelectedIndex = 0;
                else
                    cbxCycle.SelectedIndex = 1;
            }
        }

        private void btnMain_Click(object sender, EventArgs e)
        {
            // Raised while the row is still in its parent.
            if (RemoveBefore != null) RemoveBefore(this, EventArgs.Empty);
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        private void cbxCycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TagExpChanged != null) TagExpChanged(this, EventArgs.Empty);
        }

    }


}
