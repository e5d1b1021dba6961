using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 搜索全部事务 (Ctrl+F)，双击结果打开编辑。
    /// </summary>
    public partial class FrmSearch : Form
    {
        public FrmSearch()
        {
            InitializeComponent();
        }

        private void FrmSearch_Shown(object sender, EventArgs e)
        {
            txtKey.Focus();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                Search();
            }
        }

        private void FrmSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void Search()
        {
            string key = txtKey.Text.Trim();
            if (key.Length == 0) return;
            IList<Thing> ls = new ThingSys().GetBySearch(key, false);
            lvResult.BeginUpdate();
            lvResult.Items.Clear();
            if (ls != null)
            {
                foreach (Thing t in ls)
                {
                    lvResult.Items.Add(ToListItem(t));
                }
            }
            lvResult.EndUpdate();
            lblCount.Text = "共 " + lvResult.Items.Count + " 条";
        }

        /// <summary>
        /// 结果列表的一行: 标题, 状态, 起止时间 (FrmReview 也用)
        /// </summary>
        internal static ListViewItem ToListItem(Thing t)
        {
            ListViewItem item = new ListViewItem(t.Title);
            item.SubItems.Add(t.Status == emThingStatus.Finish ? "结束" : "待办");
            item.SubItems.Add(ThingHelper.GetDtStartStr(t));
            item.SubItems.Add(ThingHelper.GetDtEndOrFinishStr(t));
            item.Tag = t;
            return item;
        }

        private void lvResult_DoubleClick(object sender, EventArgs e)
        {
            if (lvResult.SelectedItems.Count < 1) return;
            new ThingHelper().OpenEditFrom(this, (Thing)lvResult.SelectedItems[0].Tag);
        }
    }
}
