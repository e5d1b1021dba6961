/*
 * A yes/no condition row that turns a choice between "是" and "否" into a text condition for one tag
 * type. The TagType setter picks the caption shown in lblName. TagExpress reads or writes the
 * yes/no combo box, and any change of that combo raises TagExpChanged so a listener can rebuild
 * the expression. The close button raises RemoveBefore, then detaches the row from its parent and
 * disposes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    public sealed partial class UcTagExpBool : UcTagExpItem, ITagExpItem
    {
        public UcTagExpBool()
        {
            InitializeComponent();
            // Replaces the designer's 313x22 size so this row is 540 wide, the same width the
            // other rows set.
            this.Size = new Size(540, 28);
            // Index 0 ("是") makes a fresh row yield "true". The selection change here fires before
            // anyone can subscribe to TagExpChanged, so no notification goes out.
            this.cbxCycle.SelectedIndex = 0;
        }

        public event EventHandler TagExpChanged;

        public bool IsEmpty
        {
            // A yes/no row always carries a value, so it never counts as empty.
            get { return false; }
        }

        private emTagType tagType = emTagType.Alarm;
        public emTagType TagType
        {
            get { return tagType; }
            set
            {
                // Any type not listed below is stored as Alarm. TagExpress therefore only ever
                // writes one of the listed types.
                tagType = value;
                string name;
                switch (value)
                {
                    case emTagType.HasInTime:
                        name = "设有时间";
                        break;
                    case emTagType.HasChild:
                        name = "有子事情";
                        break;
                    case emTagType.HasParent:
                        name = "有父事情";
                        break;
                    case emTagType.HasTag:
                        name = "设有标签";
                        break;
                    case emTagType.HasRemark:
                        name = "内容备注";
                        break;
                    case emTagType.Cycle:
                        name = "是否循环";
                        break;
                    case emTagType.Outline:
                        name = "是否收藏";
                        break;
                    default:
                        name = "是否提醒";
                        tagType = emTagType.Alarm;
                        break;
                }
                this.lblName.Text = name;
            }
        }

        public string TagExpress
        {
            get
            {

                // Index 0 ("是") gives "true" and index 1 ("否") gives "false". For example, cycle
                // with "否" selected gives Cycle="false".
                return tagType.ToString() + "=\"" + (cbxCycle.SelectedIndex == 0 ? "true" : "false") + "\"";
            }
            set
            {
                // The value text from TagParse.GetExpressValue is lowercased and trimmed. "true",
                // "1" or "t" select "是"; anything else, including an empty value, selects "否". For
                // example, Cycle="T" gives "t", which selects index 0.
                var b = TagParse.GetExpressValue(value).ToLower().Trim();
                if (b == "true" || b == "1" || b == "t")
                    this.cbxCycle.SelectedIndex = 0;
                else
                    this.cbxCycle.SelectedIndex = 1;
            }
        }

        public event EventHandler RemoveBefore;
        private void btnMain_Click(object sender, EventArgs e)
        {
            // RemoveBefore fires while the row is still in its parent. The row is then removed and
            // disposed, so it must not be used after this handler.
            if (this.RemoveBefore != null)
                RemoveBefore(this, EventArgs.Empty);
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        private void cbxCycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs on every selection change, including those made by the TagExpress setter.
            if (this.TagExpChanged != null)
                TagExpChanged(this, EventArgs.Empty);
        }
    }
}
