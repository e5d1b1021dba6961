/*
 * Edits a "text contains" filter term for a title or a remark. The trimmed text box content
 * becomes Type="text" when TagExpress is read, and setting TagExpress writes the extracted value
 * back into the box. Each text edit raises TagExpChanged. The close button raises RemoveBefore,
 * removes the control from its parent and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    public sealed partial class UcTagExpTitle : UcTagExpItem, ITagExpItem
    {
        public event EventHandler RemoveBefore;
        public event EventHandler TagExpChanged;
        private emTagType tagType = emTagType.Title;
        public emTagType TagType
        {
            get
            {
                return tagType;
            }
            set
            {
                // Only Remark is kept; any other value becomes Title.
                if (value == emTagType.Remark)
                {
                    tagType = value;
                    this.lblName.Text = "备注包含";
                }
                else
                {
                    tagType = emTagType.Title;
                    this.lblName.Text = "标题包含";
                }
            }
        }

        public bool IsEmpty
        {
            get
            {
                // Text made only of whitespace counts as empty, because it is trimmed before the
                // comparison.
                return this.txtTitle.Text.Trim() == "";
            }
        }
        public string TagExpress
        {
            get
            {
                // Double quotes become single quotes so the text cannot end the quoted value
                // early, e.g. a"b gives Title="a'b".
                string s = txtTitle.Text.Trim().Replace('"', '\'');
                return tagType.ToString() + "=\"" + s + "\"";
            }
            set
            {
                // Any extracted value, even an empty one, replaces the box text. When the text
                // actually changes, txtTitle_TextChanged raises TagExpChanged.
                txtTitle.Text = TagParse.GetExpressValue(value);
            }
        }

        public UcTagExpTitle()
        {
            InitializeComponent();
            // Replaces the designer width of 550 with 540, keeping the 29-pixel height.
            this.Size = new System.Drawing.Size(540, 29);
        }

        private void btnMain_Click(object sender, EventArgs e)
        {
            if (RemoveBefore != null)
                RemoveBefore(this, EventArgs.Empty);
            // Parent must be set when this runs. After Dispose, the instance cannot be used again.
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        private void txtTitle_TextChanged(object sender, EventArgs e)
        {
            if (this.TagExpChanged != null)
                TagExpChanged(this, EventArgs.Empty);
        }
    }
}
