using System;
using System.Drawing;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    /// <summary>
    /// The "all things" condition: it has no value to fill in.
    /// </summary>
    public sealed partial class UcTagExpAll : UcTagExpItem, ITagExpItem
    {
        public UcTagExpAll()
        {
            InitializeComponent();
            this.Size = new Size(540, 28);
        }

        public event EventHandler TagExpChanged;

        public event EventHandler RemoveBefore;

        public bool IsEmpty
        {
            get { return false; }
        }

        private emTagType tagType = emTagType.AllThings;
        public emTagType TagType
        {
            get { return tagType; }
            set { tagType = value; }
        }

        public string TagExpress
        {
            get
            {
                // TagParse reads this item by its type name alone, e.g. AllThings="".
                return tagType.ToString() + "=\"\"";
            }
            set
            {
                // Nothing to read back: the item has no value.
            }
        }

        private void btnMain_Click(object sender, EventArgs e)
        {
            // RemoveBefore fires while the row is still in its parent.
            if (this.RemoveBefore != null)
                RemoveBefore(this, EventArgs.Empty);
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }
    }
}
