using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    /// <summary>
    /// 选择事情的标签。只有普通标签可以选中，分类标签只用于分组。
    /// </summary>
    public partial class FrmTagSelect : Form
    {
        /// <summary>
        /// Set while the tree is filled, so the check handler does not undo the initial marks.
        /// </summary>
        private bool mIsBinding;

        /// <param name="tags">已选中的标签，可为 null</param>
        public FrmTagSelect(IList<Tag> tags)
        {
            InitializeComponent();

            List<string> ids = new List<string>();
            if (tags != null)
            {
                foreach (Tag t in tags)
                {
                    ids.Add(t.TagId);
                }
            }
            mIsBinding = true;
            BindTag(tvTag.Nodes, TagSys.TagCache.ChildTags, ids);
            tvTag.ExpandAll();
            mIsBinding = false;
        }

        /// <summary>
        /// 选中的标签
        /// </summary>
        public IList<Tag> SelectedTags
        {
            get
            {
                List<Tag> ls = new List<Tag>();
                GetChecked(tvTag.Nodes, ls);
                return ls;
            }
        }

        /// <summary>
        /// Only general tags and the tag folders above them are shown; search tags are left out.
        /// </summary>
        private void BindTag(TreeNodeCollection nodes, IList<Tag> tags, IList<string> checkedIds)
        {
            foreach (Tag t in tags)
            {
                if (t.TagType != emTagType.General && t.TagType != emTagType.Dir)
                {
                    continue;
                }
                TreeNode n = new TreeNode(t.Name);
                n.Tag = t;
                n.Checked = t.TagType == emTagType.General && checkedIds.Contains(t.TagId);
                nodes.Add(n);
                BindTag(n.Nodes, t.ChildTags, checkedIds);
            }
        }

        private void GetChecked(TreeNodeCollection nodes, IList<Tag> ls)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Checked)
                {
                    // A copy, so the caller cannot change the cached tag.
                    ls.Add(((Tag)n.Tag).Clone());
                }
                GetChecked(n.Nodes, ls);
            }
        }

        private void tvTag_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (mIsBinding)
            {
                return;
            }
            // A tag folder cannot be given to a thing.
            if (e.Node.Checked && ((Tag)e.Node.Tag).TagType != emTagType.General)
            {
                e.Node.Checked = false;
            }
        }

        /// <summary>
        /// 确定选择时的处理，返回 false 时窗口不关闭
        /// </summary>
        protected virtual bool SaveSelected()
        {
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!SaveSelected())
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
