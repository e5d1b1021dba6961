using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 回顾：左侧为“时间”与“标签”树，右侧列出所选时间段、标签内的事务。
    /// 单选时列出选中的一项；多选时按“且/或”合并勾选的各项。
    /// 选项、勾选项、展开状态与排序都存于 ConfigCenter.Review*。
    /// </summary>
    public partial class FrmReview : FrmMainParent
    {
        private const string TIME_NODE = "time";
        private const string TAG_NODE = "tag";

        /// <summary>
        /// 回顾时间字段：emTagType 名称与显示名
        /// </summary>
        private static readonly string[][] TimeFields = new string[][] {
            new string[] { "InTime", "时间内" },
            new string[] { "StartTime", "开始时间" },
            new string[] { "EndTime", "结束时间" },
            new string[] { "FinishTime", "完成时间" },
            new string[] { "CreateTime", "创建时间" },
            new string[] { "ModifyTime", "修改时间" },
        };

        private static readonly emThingsOrderField[] OrderFields = new emThingsOrderField[] {
            emThingsOrderField.StartTime,
            emThingsOrderField.EndTime,
            emThingsOrderField.CompleteTime,
            emThingsOrderField.Level,
            emThingsOrderField.Title,
            emThingsOrderField.CreateTime,
            emThingsOrderField.LastEdit,
        };

        /// <summary>
        /// 载入设置时为 true，此时各控件的事件不保存、不刷新
        /// </summary>
        private bool mIsInit = true;

        public FrmReview()
        {
            InitializeComponent();
        }

        private void FrmReview_Load(object sender, EventArgs e)
        {
            foreach (string[] f in TimeFields)
            {
                cbxTimeField.Items.Add(f[1]);
                if (f[0].Equals(ConfigCenter.ReviewTimeField, StringComparison.OrdinalIgnoreCase))
                    cbxTimeField.SelectedIndex = cbxTimeField.Items.Count - 1;
            }
            if (cbxTimeField.SelectedIndex < 0) cbxTimeField.SelectedIndex = 0;

            cbxOP.SelectedIndex = ConfigCenter.ReviewOPIndex == 1 ? 1 : 0;

            ThingsOrderParam order = ConfigCenter.ReviewThingsOrder;
            cbxOrder.SelectedIndex = Math.Max(0, Array.IndexOf(OrderFields, order.OrderField));
            chkDesc.Checked = order.OrderDir == emThingsOrderDir.Desc;

            chkSingle.Checked = ConfigCenter.IsReviewSingle;
            BuildTree();
            SetSingle(chkSingle.Checked);
            mIsInit = false;
            BindThings();
        }

        public void SetTagTreeFocus()
        {
            tvReview.Focus();
        }

        #region 树
        private void BuildTree()
        {
            tvReview.BeginUpdate();
            tvReview.Nodes.Clear();
            TreeNode timeRoot = tvReview.Nodes.Add(TIME_NODE, "时间");
            foreach (string[] t in new TagHelper().GetReviewTime())
            {
                timeRoot.Nodes.Add(t[1], t[0]);
            }
            TreeNode tagRoot = tvReview.Nodes.Add(TAG_NODE, "标签");
            AddTagNodes(tagRoot, TagSys.TagCache.ChildTags);

            IList<string> expanded = ConfigCenter.ReviewTagTreeStatus;
            foreach (TreeNode n in AllNodes(tvReview.Nodes))
            {
                if (expanded.Contains(n.Name)) n.Expand();
            }
            tvReview.EndUpdate();
        }

        private void AddTagNodes(TreeNode parent, IList<Tag> tags)
        {
            foreach (Tag t in tags)
            {
                TreeNode n = parent.Nodes.Add(t.TagId, t.Name);
                n.Tag = t;
                AddTagNodes(n, t.ChildTags);
            }
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in AllNodes(n.Nodes))
                    yield return c;
            }
        }

        /// <summary>
        /// 单选时无勾选框，选中存下的第一项；多选时勾选存下的各项。
        /// </summary>
        private void SetSingle(bool isSingle)
        {
            bool old = mIsInit;
            mIsInit = true;
            cbxOP.Enabled = !isSingle;
            tvReview.CheckBoxes = !isSingle;
            IList<string> ids = ConfigCenter.ReviewCheckedId;
            tvReview.SelectedNode = null;
            foreach (TreeNode n in AllNodes(tvReview.Nodes))
            {
                bool isChecked = ids.Contains(n.Name) && IsItemNode(n);
                if (isSingle)
                {
                    if (isChecked && tvReview.SelectedNode == null) tvReview.SelectedNode = n;
                }
                else
                {
                    n.Checked = isChecked;
                }
            }
            mIsInit = old;
        }

        /// <summary>
        /// 可列出事务的结点：时间项和非目录的标签
        /// </summary>
        private static bool IsItemNode(TreeNode n)
        {
            Tag t = n.Tag as Tag;
            if (t != null) return t.TagType != emTagType.Dir;
            return n.Parent != null && n.Parent.Name == TIME_NODE;
        }

        private IList<TreeNode> GetItemNodes()
        {
            List<TreeNode> ls = new List<TreeNode>();
            if (chkSingle.Checked)
            {
                if (tvReview.SelectedNode != null && IsItemNode(tvReview.SelectedNode))
                    ls.Add(tvReview.SelectedNode);
            }
            else
            {
                foreach (TreeNode n in AllNodes(tvReview.Nodes))
                {
                    if (n.Checked && IsItemNode(n)) ls.Add(n);
                }
            }
            return ls;
        }

        private void SaveCheckedId()
        {
            List<string> ids = new List<string>();
            foreach (TreeNode n in GetItemNodes())
                ids.Add(n.Name);
            ConfigCenter.ReviewCheckedId = ids;
        }

        private void SaveExpand()
        {
            List<string> ls = new List<string>();
            foreach (TreeNode n in AllNodes(tvReview.Nodes))
            {
                if (n.IsExpanded) ls.Add(n.Name);
            }
            ConfigCenter.ReviewTagTreeStatus = ls;
        }

        private void tvReview_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (mIsInit) return;
            SaveCheckedId();
            BindThings();
        }

        private void tvReview_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (mIsInit || !chkSingle.Checked) return;
            if (!IsItemNode(e.Node)) return;
            SaveCheckedId();
            BindThings();
        }

        private void tvReview_AfterExpandCollapse(object sender, TreeViewEventArgs e)
        {
            if (mIsInit) return;
            SaveExpand();
        }
        #endregion

        #region 选项
        private void chkSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (mIsInit) return;
            ConfigCenter.IsReviewSingle = chkSingle.Checked;
            SetSingle(chkSingle.Checked);
            BindThings();
        }

        private void cbxOP_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mIsInit) return;
            ConfigCenter.ReviewOPIndex = cbxOP.SelectedIndex;
            BindThings();
        }

        private void cbxTimeField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mIsInit) return;
            ConfigCenter.ReviewTimeField = TimeFields[cbxTimeField.SelectedIndex][0];
            BindThings();
        }

        private void Order_Changed(object sender, EventArgs e)
        {
            if (mIsInit) return;
            ConfigCenter.ReviewThingsOrder = GetOrder();
            BindThings();
        }

        private ThingsOrderParam GetOrder()
        {
            return new ThingsOrderParam(OrderFields[cbxOrder.SelectedIndex], chkDesc.Checked ? emThingsOrderDir.Desc : emThingsOrderDir.Asc);
        }
        #endregion

        #region 列表
        private IList<Thing> GetThings(TreeNode n)
        {
            Tag tag = n.Tag as Tag;
            if (tag != null)
                return new TagParse(tag).GetThings(emThingStatus.All, new List<string>());
            DateTime[] ds = TagParse.ParseTimeString(n.Name);
            emTagType field = (emTagType)Enum.Parse(typeof(emTagType), TimeFields[cbxTimeField.SelectedIndex][0], true);
            return new ThingSys().GetByTimeField(field, ds[0], ds[1], emThingStatus.All);
        }

        /// <summary>
        /// 且：各项都有的事务；或：任一项有的事务。
        /// </summary>
        private void BindThings()
        {
            IList<TreeNode> nodes = GetItemNodes();
            List<Thing> result = new List<Thing>();
            try
            {
                bool isAnd = cbxOP.SelectedIndex == 0 && !chkSingle.Checked;
                bool first = true;
                foreach (TreeNode n in nodes)
                {
                    IList<Thing> ls = GetThings(n) ?? new List<Thing>();
                    if (first || !isAnd)
                    {
                        foreach (Thing t in ls)
                        {
                            if (!result.Contains(t)) result.Add(t);
                        }
                    }
                    else
                    {
                        HashSet<Thing> set = new HashSet<Thing>(ls);
                        result.RemoveAll(t => !set.Contains(t));
                    }
                    first = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(Log.FormatException(ex, "review list err."));
                Tool.DisFrmMsg("列出事务出错：" + ex.Message, this);
            }

            IList<Thing> sorted = ThingSort.SortData(GetOrder(), result);
            lvThings.BeginUpdate();
            lvThings.Items.Clear();
            foreach (Thing t in sorted)
            {
                lvThings.Items.Add(FrmSearch.ToListItem(t));
            }
            lvThings.EndUpdate();
            lblCount.Text = "共 " + lvThings.Items.Count + " 条";
        }

        private void lvThings_DoubleClick(object sender, EventArgs e)
        {
            if (lvThings.SelectedItems.Count < 1) return;
            // 本窗体嵌在主窗口中，不能作所有者
            new ThingHelper().OpenEditFrom(ConfigCenter.MainForm, (Thing)lvThings.SelectedItems[0].Tag);
        }
        #endregion
    }
}
