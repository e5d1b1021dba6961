/*
 * A row for a "has this tag" condition. On load it fills cbxTag with every non-directory tag found
 * under TagSys.TagCache.ChildTags and shows each tag's FullName. TagExpress writes
 * TagFullName="<selected text>". When set, TagExpress looks the tag up through
 * TagParse.GetTagByExpress and selects it by full name. Selection changes raise TagExpChanged, and
 * the close button raises RemoveBefore before the row removes and disposes itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;
using System.Drawing;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    public sealed partial class UcTagExpTag : UcTagExpItem, ITagExpItem
    {
        public UcTagExpTag()
        {
            InitializeComponent();
            this.Size = new Size(540, 30);
        }
        private void UcTagExpTag_Load(object sender, EventArgs e)
        {
            // The list is filled here on Load, not in the constructor, so the TagExpress setter
            // can only select a tag once the control has loaded; Load also moves the selection to
            // the first tag.
            this.cbxTag.DisplayMember = "FullName";
            this.cbxTag.ValueMember = "ThingId";
            BindTag(TagSys.TagCache.ChildTags);
            // With no tags there is no selection and the expression becomes TagFullName="".
            if (cbxTag.Items.Count > 0)
                cbxTag.SelectedIndex = 0;
        }

        /// <summary>
        /// Depth-first walk: a tag is added before its children, and Dir entries are skipped while
        /// their children are still visited. For example, a Dir holding tag A adds only A.
        /// </summary>
        private void BindTag(IList<Tag> ls)
        {
            foreach (var tag in ls)
            {
                if (tag.TagType != emTagType.Dir)
                    cbxTag.Items.Add(tag);
                BindTag(tag.ChildTags);
            }
        }
        public event EventHandler RemoveBefore;

        public event EventHandler TagExpChanged;
        /// <summary>
        /// The type is fixed to TagFullName; the setter ignores what it is given.
        /// </summary>
        public emTagType TagType
        {
            get
            {
                return emTagType.TagFullName;
            }
            set
            {
            }
        }
        public bool IsEmpty
        {
            get { return false; }
        }
        public string TagExpress
        {
            get
            {
                // Uses the shown text, which is the FullName of the selected tag.
                return emTagType.TagFullName.ToString() + "=\"" + this.cbxTag.Text + "\"";
            }
            set
            {
                var t = TagParse.GetTagByExpress(value);
                // Text that does not resolve to a tag throws a TagParseException carrying the
                // input, and the current selection stays as it was.
                if (t == null)
                    throw new TagParseException("tag exp error or not is tag type:" + value);
                this.cbxTag.Text = t.FullName;
            }
        }
        private void btnMain_Click(object sender, EventArgs e)
        {
            if (this.RemoveBefore != null)
                RemoveBefore(this, EventArgs.Empty);
            // The row leaves its parent and is disposed after RemoveBefore, so handlers must not
            // keep using it.
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        private void cbxTag_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.TagExpChanged != null)
                TagExpChanged(this, EventArgs.Empty);
        }
    }
}
