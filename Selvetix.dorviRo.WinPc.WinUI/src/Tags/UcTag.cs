using System;
using System.ComponentModel;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    /// <summary>
    /// 编辑界面中显示的一个标签，可点击 × 移除
    /// </summary>
    [ToolboxItem(false)]
    public sealed partial class UcTag : UserControl
    {
        private Tag _tag;

        public UcTag(Tag tag)
        {
            InitializeComponent();
            _tag = tag;
            lblName.Text = string.IsNullOrEmpty(tag.FullName) ? tag.Name : tag.FullName;
            // The chip is as wide as its name plus the remove button.
            btnDel.Left = lblName.PreferredWidth;
            this.Width = btnDel.Right;
        }

        /// <summary>
        /// 显示的标签
        /// </summary>
        public Tag TheTag
        {
            get { return _tag; }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.Parent.Controls.Remove(this);
            }
            this.Dispose();
        }
    }
}
