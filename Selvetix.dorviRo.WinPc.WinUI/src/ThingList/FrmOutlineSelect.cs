/*
 * Shows outline things grouped by tag: a left tree of tags that have outline things, and a right
 * grid in virtual mode that reads every row from mOutlineThings. Load restores order, tree
 * expansion, the last tag, size, location and splitter width from ConfigCenter, binds the list and
 * then the tree, and FormClosing writes the same settings back. Selecting a node, searching or
 * changing the status filter goes through bindThingList, which rebuilds mOutlineThings and resets
 * RowCount. A left click on a row hands the thing to the FrmMain given through setFrmMain.
 * Favorite changes rebuild the tree through BindTagRe, which first saves node expansion in
 * _tvStatusTemp.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public partial class FrmOutlineSelect : Form
    {
        /// <summary>
        /// Lets BindTagRe call itself again on the UI thread through Invoke.
        /// </summary>
        public delegate void BindTagDelegate();

        /// <summary>
        /// Kept true for all of Load, so handlers fired by assigning the order fields or
        /// SplitterDistance there neither rebind the list nor write settings back.
        /// </summary>
        private bool isInit=false;
        private FrmMain mFrmMain;
        /// <summary>
        /// True hides tags whose status is Disable. The tag context menu flips it, and a checked
        /// menu item means disabled tags are shown.
        /// </summary>
        private bool mNoDisStop = true;
        /// <summary>
        /// Maps TagId to a "True"/"False" expansion string. It is read from config on load,
        /// refilled by BuildTreeStatus before each rebuild, and saved on close.
        /// </summary>
        private NameValueCollection _tvStatusTemp = new NameValueCollection();//tagTree-状态 过滤重建后 关闭不影响上次状态

        /// <summary>
        /// Outline thing count per TagId, reloaded on each builtOutlineTag call and read through
        /// getOutlineSum.
        /// </summary>
        private Dictionary<string, int> mOutlineTagSumMap;
        /// <summary>
        /// Backing list for the virtual grid: grid row i shows element i, so sorting it reorders
        /// the rows.
        /// </summary>
        private IList<Thing> mOutlineThings;
        /// <summary>
        /// Tag whose things are listed now. Status changes rebind it, and its id is saved on close.
        /// </summary>
        private Tag mCurrOutlineTag;
        
        public FrmOutlineSelect()
        {
            InitializeComponent();

            // The order matters: index 0 is the gray heart and index 1 the red one, as chosen in
            // CellValueNeeded for column 2.
            this.imgListHeart.Images.Add(Properties.Resources.hearGray);
            this.imgListHeart.Images.Add(Properties.Resources.heartRed);

            // Indexes 0 to 3 match the switch in GetNode: 0 for Dir, 1 for General, 3 for the time
            // tag types, and 2 for every other type.
            this.imgListTree.Images.Add(Properties.Resources.folder);
            this.imgListTree.Images.Add(Properties.Resources.tag16);
            this.imgListTree.Images.Add(Properties.Resources.listSearch16);
            this.imgListTree.Images.Add(Properties.Resources.list16);
        }

        private void FrmOutlineSelect_Load(object sender, EventArgs e)
        {
            isInit = true;

            _tvStatusTemp = ConfigCenter.OutlineTagTreeStatus;
            ThingsOrderParam orderP = ConfigCenter.OutlineViewOrder;
            ucStatusOrder.OrderDir = orderP.OrderDir;
            ucStatusOrder.OrderField = orderP.OrderField;
            
            // If the saved id is not in the cache, the often tag is used. The AllThings tag is
            // cloned so that renaming it leaves the cached tag unchanged.
            Tag currTag = TagSys.GetFromCacheById(ConfigCenter.OutlineDefTagId);
            if (currTag == null)
            {
                currTag = new OutlineHelper().getOftenTag();
                currTag.Name = "常用收藏";
            }
            else if (currTag.TagId == "AllThings")
            {
                currTag = currTag.Clone();
                currTag.Name = currTag.FullName = "全部收藏";
            }
            //行高
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            try
            {
                // Scales the 35 px row height by DPI. At 120 DPI this gives 43, which is below 50
                // and kept; at 144 DPI it gives 52, so 5 is taken off and the row is 47.
                int rowH = (int)(35 * (g.DpiX / 96));
                dvList.RowTemplate.Height = rowH < 50 ? rowH : rowH - 5;
            }
            finally { if (g != null)g.Dispose(); }

            // bindThingList sets mCurrOutlineTag, which FormClosing and the status handler read.
            bindThingList(currTag);

            bindTagTree();
            // bindTagTree always adds the often node first, so Nodes[0] exists.
            tvTag.Nodes[0].EnsureVisible();

            cbxAutoClose.Checked = ConfigCenter.IsAutoCloseOutlineSelectForm;
            Point p;
            try
            {
                // Any exception while restoring size or location is swallowed and the defaults
                // stay. A location with Y below 0, or X past the last screen's right edge minus 50
                // (for example 1900 when that edge is 1920), is moved to (0,0).
                this.Size = ConfigCenter.OutlineSelectFormSize;
                p = ConfigCenter.OutlineSelectFormLocation;
                if(p.Y < 0 || p.X > Screen.AllScreens[Screen.AllScreens.Length - 1].Bounds.Right - 50)
                    this.Location = new Point(0, 0);
                else
                    this.Location = p;
            }catch{}
            // Set while isInit is still true, so spcMain_SplitterMoved does not save the value
            // again.
            this.spcMain.SplitterDistance = ConfigCenter.OutlineSelectLeftViewWidth;
            isInit = false;
        }

        private void FrmOutlineSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The expansion state is rebuilt from the live tree so nodes collapsed or expanded in
            // this session are saved.
            BuildTreeStatus();
            ConfigCenter.OutlineTagTreeStatus = _tvStatusTemp;
            // A search tag only exists in memory, so it is saved as the often tag id instead.
            ConfigCenter.OutlineDefTagId =
                mCurrOutlineTag == null ? "" :
                mCurrOutlineTag.TagId == "SearchOutline" ? "OftenOutline" : mCurrOutlineTag.TagId;

            // While minimized, Location and Size do not describe the normal window, so they are
            // not saved.
            if (this.WindowState != FormWindowState.Minimized)
            {
                ConfigCenter.OutlineSelectFormLocation = this.Location;
                ConfigCenter.OutlineSelectFormSize = this.Size;
            }
            ConfigCenter.IsAutoCloseOutlineSelectForm = cbxAutoClose.Checked;
        }

        #region 大纲级 获取
        /// <summary>
        /// Until this is set, a row click can still toggle a favorite but does not open anything.
        /// </summary>
        public void setFrmMain(FrmMain _frmMain)
        {
            mFrmMain = _frmMain;
        }
        #endregion


        #region 树
        /// <summary>
        /// Builds a separate copy of the tag tree under a root with id "0". The count map is
        /// refreshed first because the recursion and GetNode both read it.
        /// </summary>
        private Tag builtOutlineTag(bool noDisStopTag)
        {
            Tag outlineTag = new Tag();
            outlineTag.TagId = "0";

            mOutlineTagSumMap = new TagSys().getHasOutlineTagThingsSum();

            Tag parentTag = TagSys.TagCache;
            builtOutlineTag(parentTag, outlineTag, noDisStopTag);
            return outlineTag;
        }

        /// <summary>
        /// Keeps a tag only if its type is ordered at or after General and it or a descendant has
        /// outline things. The children of a skipped tag are never visited, so its whole subtree
        /// drops out.
        /// </summary>
        private void builtOutlineTag(Tag parentTag, Tag outlineParentTag, bool notDisStop)
        {
            IList<Tag> tags = parentTag.ChildTags;
            Tag newT;
            foreach (Tag t in tags)
            {
                if (notDisStop && t.Status == emTagStatus.Disable)
                    continue;

                if (t.TagType >= emTagType.General
                    && isHasOutlineSelfAndChild(t, notDisStop))
                {
                    newT = getNewTag(t,getOutlineSum(t.TagId));
                    outlineParentTag.ChildTags.Add(newT);
                    builtOutlineTag(t, newT, notDisStop);
                }
            }
        }

        /// <summary>
        /// True when the tag's own count is above 0, or, searching depth first, any descendant's
        /// count is. Disabled children are skipped only when notDisStop is set. A missing count is
        /// -1, so it counts as none.
        /// </summary>
        private bool isHasOutlineSelfAndChild(Tag t, bool notDisStop)
        {
            if (getOutlineSum(t.TagId) > 0)
                return true;

            foreach (Tag child in t.ChildTags)
            {
                if (child.Status != emTagStatus.Disable || !notDisStop)
                {
                    if (isHasOutlineSelfAndChild(child, notDisStop))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks descendants only, never t itself, and ignores tag status.
        /// </summary>
        public bool isHasOutlineChild(Tag t)
        {
            foreach (Tag child in t.ChildTags)
            {
                int sum = getOutlineSum(child.TagId);
                if (sum > 0)
                    return true;

                if (isHasOutlineChild(child))
                    return true;
            }
            return false;
        }

        //带统计
        private Tag getNewTag(Tag t,int sum)
        {
            return new Tag()
            {
                TagId =t.TagId,
                Name =t.Name,
                Expression = t.Expression,
                TagType =t.TagType,
                ParentId =t.ParentId,
                SortNumber = t.SortNumber,
                Status = t.Status,
                FullName =t.FullName, 
                TodoThingSum = sum
            };
        }

        /// <summary>
        /// Returns -1 for a tag that is not in the map, so the "&gt; 0" checks treat it as having
        /// no outline things.
        /// </summary>
        private int getOutlineSum(string tagId)
        {
            if (mOutlineTagSumMap.ContainsKey(tagId))
                return mOutlineTagSumMap[tagId];
            else
                return -1;
        }
        #endregion

        #region 树绑定
        /// <summary>
        /// Node order is the often node, the all node, then the top-level filtered tags. Expansion
        /// is restored from _tvStatusTemp on each node after its children have been added.
        /// </summary>
        private void bindTagTree()
        {
            tvTag.Nodes.Clear();
            tvTag.SuspendLayout();

            Tag t1 = new OutlineHelper().getOftenTag();
            t1.Name = "常用收藏";
            t1.TodoThingSum=OutlineHelper.getOftenThingsCache().Count;
            TreeNode node1=GetNode(t1);
            tvTag.Nodes.Add(node1);

            // Cloned so the renamed display copy does not change the cached AllThings tag.
            Tag t3 = TagSys.GetFromCacheById("AllThings").Clone();
            t3.Name = t3.FullName = "全部收藏";
            t3.TodoThingSum =new ThingSys().getOutlineCount(emThingStatus.All);
            TreeNode nodeAll=GetNode(t3);
            tvTag.Nodes.Add(nodeAll);

            Tag outlineTag = builtOutlineTag(mNoDisStop);
            TreeNode node;
            foreach (Tag t in outlineTag.ChildTags)
            {
                node = GetNode(t);
                // GetNode returns null for a disabled tag while mNoDisStop is set.
                if (node != null)
                {
                    tvTag.Nodes.Add(node);
                    BindTagChild(node, t);
                    if (_tvStatusTemp[t.TagId] != null)
                    {
                        bool isExpanded = false;
                        // A value that does not parse leaves isExpanded false, so the node stays
                        // collapsed.
                        Boolean.TryParse(_tvStatusTemp[t.TagId], out isExpanded);
                        if (isExpanded)
                        {
                            node.Expand();
                        }
                    }
                }
            }

            tvTag.ResumeLayout(false);
        }

        /// <summary>
        /// Same step as bindTagTree, applied recursively to child tags.
        /// </summary>
        private void BindTagChild(TreeNode note, Tag tag)
        {
            TreeNode node;
            foreach (Tag t in tag.ChildTags)
            {
                node = GetNode(t);
                if (node != null)
                {
                    note.Nodes.Add(node);
                    BindTagChild(node, t);
                    if (_tvStatusTemp[t.TagId] != null)
                    {
                        bool isExpanded = false;
                        Boolean.TryParse(_tvStatusTemp[t.TagId], out isExpanded);
                        if (isExpanded)
                        {
                            node.Expand();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Text is the name, then the disabled marker or a space, then the count unless the tag is
        /// a Dir. For example, an enabled General tag "Work" with count 3 shows "Work 3". An
        /// ErrorMsg overrides the color with red and sets a tooltip.
        /// </summary>
        private TreeNode GetNode(Tag t)
        {
            if (mNoDisStop && t.Status == emTagStatus.Disable)
                return null;

            TreeNode node = new TreeNode(t.Name + (t.Status == emTagStatus.Disable ? "(已关闭) " : " ")
                + (t.TagType == emTagType.Dir ? "" : t.TodoThingSum.ToString()));
            node.ForeColor = (t.Status == emTagStatus.Disable ? TagHelper.TAG_HIDE_COLOR : Color.Black);
            node.Tag = t;
            switch (t.TagType)
            {
                case emTagType.Dir:
                    node.ImageIndex = node.SelectedImageIndex = 0;
                    break;
                case emTagType.General:
                    node.ImageIndex = node.SelectedImageIndex = 1;
                    break;
                case emTagType.InTime:
                case emTagType.StartTime:
                case emTagType.EndTime:
                case emTagType.FinishTime:
                case emTagType.CreateTime:
                case emTagType.ModifyTime:
                    node.ImageIndex = node.SelectedImageIndex = 3;
                    break;
                default:
                    node.ImageIndex = node.SelectedImageIndex = 2;
                    break;
            }
            if (!String.IsNullOrWhiteSpace(t.ErrorMsg))
            {
                node.ForeColor = Color.Red;
                node.ToolTipText = "标签定义错误，请更改：" + t.ErrorMsg;
            }

            return node;
        }

        //过滤重建树 备份状态  修正过滤后tv关闭时记录信息丢失
        private void BuildTreeStatus()
        {
            // Cleared first because NameValueCollection.Add on an existing key appends the value,
            // and a joined "True,False" would fail TryParse.
            _tvStatusTemp.Clear();
            foreach (TreeNode t in tvTag.Nodes)
            {
                _tvStatusTemp.Add(((Tag)t.Tag).TagId, t.IsExpanded.ToString());

                BuildTreeStatus(t);
            }
        }

        private void BuildTreeStatus(TreeNode t)
        {
            foreach (TreeNode n in t.Nodes)
            {
                _tvStatusTemp.Add(((Tag)n.Tag).TagId, n.IsExpanded.ToString());

                BuildTreeStatus(n);
            }
        }


        private void BindTagRe()
        {
            // setOften, tsmiCollect_Click and the menu toggle call this. Off the UI thread it
            // re-enters itself through a blocking Invoke.
            if (this.InvokeRequired)
            {
                BindTagDelegate bind = new BindTagDelegate(BindTagRe);
                this.Invoke(bind);
            }
            else
            {
                // The state must be taken before bindTagTree clears the nodes, or the expansion
                // would be lost.
                BuildTreeStatus();
                bindTagTree();
            }
        }
        #endregion

        #region 树事件
        /// <summary>
        /// Folder nodes leave the list as it is. The search box is emptied because the list now
        /// shows the tag, not a search.
        /// </summary>
        private void tvTag_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
                return;

            Tag t = (Tag)tvTag.SelectedNode.Tag;
            if (t.TagType == emTagType.Dir) return;

            bindThingList(t);
            
            txtSearch.txtMain.Text = "";
        }

        private void tvTag_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right click is left to the context menu and a double click to the TreeView. A
            // single left click on a folder toggles it, since selecting a folder binds nothing.
            if (e.Button == MouseButtons.Right) return;
            if (e.Clicks > 1) return;

            if (((Tag)e.Node.Tag).TagType == emTagType.Dir)
                e.Node.Toggle();
        }

        private void tsmiTagDisStop_Click(object sender, EventArgs e)
        {
            // Flips the filter and rebuilds the tree with the new setting, keeping expansion
            // state.
            mNoDisStop = !mNoDisStop;

            BindTagRe();
        }

        private void cmsTag_Opening(object sender, CancelEventArgs e)
        {
            tsmiTagDisStop.Checked = !mNoDisStop;
        }
        #endregion

        #region 大纲列表绑定
        //过滤排序后状态变更
        private void bindThingList(Tag t)
        {
            // FullName is used for the label unless it is empty, in which case Name is shown.
            this.mCurrOutlineTag = t;

            lblTagName.Text = t.FullName == "" ? t.Name : t.FullName;
            dvList.Rows.Clear();

            // The list source is chosen by id. The often list comes from the cache and is filtered
            // here by status; AllThings and SearchOutline come from ThingSys with the status
            // passed in; any other tag is evaluated by TagParse and only things with IsOutline set
            // are kept.
            if ("OftenOutline" == t.TagId)
                mOutlineThings = filterOftenThings(OutlineHelper.getOftenThingsCache());
            else if ("AllThings" == t.TagId)
                mOutlineThings = new ThingSys().getAllOutlineThings(ucStatusOrder.DisStatus);
            else if ("SearchOutline" == t.TagId)
                mOutlineThings = new ThingSys().getOutlineThingsSearch(t.Expression, ucStatusOrder.DisStatus);
            else
            {
                if (mOutlineThings != null)
                    mOutlineThings.Clear();
                else
                    mOutlineThings = new List<Thing>();
                   
                IList<Thing> ls = new TagParse(t).GetThings(ucStatusOrder.DisStatus,
                    new List<string>());  //此处页面大纲筛选不考虑排序
                foreach (Thing th in ls) { if (th.IsOutline == true) mOutlineThings.Add(th); }
            }

            // Sorts, then sets RowCount so the grid asks CellValueNeeded again. CurrentCell is set
            // to null so no row starts out selected.
            this.mOutlineThings=SortThings(mOutlineThings);
            this.dvList.RowCount=mOutlineThings.Count;
            this.dvList.CurrentCell = null;
        }

        //状态过滤
        private IList<Thing> filterOftenThings(IList<Thing> ls)
        {
            if (ucStatusOrder.DisStatus == emThingStatus.All) return ls;

            List<Thing> lsR = new List<Thing>();

            bool fIsDisTodo = (ucStatusOrder.DisStatus == emThingStatus.Todo);

            foreach (Thing t in ls)
            {
                switch (t.Status)
                {
                    case emThingStatus.Finish:
                        if (!fIsDisTodo) lsR.Add(t);
                        break;
                    default:
                        if (fIsDisTodo) lsR.Add(t);
                        break;
                }
            }
            return lsR;
        }

        private IList<Thing> SortThings(IList<Thing> ls)
        {
            if (ls == null) return null;

            // Uses the order field and direction currently chosen in ucStatusOrder.
            ls = ThingSort.SortData(ucStatusOrder.OrderParam, ls);
            return ls;
        }

        //虚拟模式  每一次刷新，控件都发送事件， 获取自己在缓存中取值
        private void dvUser_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            int idx = e.RowIndex;
            // Skips rows the grid asks for past the end of the list.
            if (mOutlineThings.Count <= idx) return;

            Thing t = mOutlineThings[idx];
            switch (e.ColumnIndex)
            {
                // Priority is 1-based, so priority 1 shows level image 0. Column 1 passes the
                // Thing for the custom column to draw, and column 2 shows a red or gray heart.
                case 0: e.Value = ThingHelper.LevelImgLs.Images[t.Priority - 1]; break;
                case 1: e.Value = t; break;
                case 2: e.Value = imgListHeart.Images[OutlineHelper.isInOftenOutline(t) ? 1 : 0]; break;
            }
        }

        #endregion

        #region 大纲列表 事件
        /// <summary>
        /// A status change has to fetch things again. An order change only re-sorts the list in
        /// memory.
        /// </summary>
        private void ucStatusOrder_DisStautsChanged(object sender, EventArgs e)
        {
            if (isInit) return;

            bindThingList(mCurrOutlineTag);

            ConfigCenter.OutlineViewOrder = ucStatusOrder.OrderParam;
        }

        private void ucStatusOrder_OrderChanged(object sender, EventArgs e)
        {
            if (isInit) return;

            this.dvList.Rows.Clear();
            mOutlineThings = SortThings(mOutlineThings);
            this.dvList.RowCount = mOutlineThings.Count;
            this.dvList.CurrentCell = null;

            ConfigCenter.OutlineViewOrder = ucStatusOrder.OrderParam;
        }

        private void dvList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click first selects the row under the mouse so the context menu acts on it.
            // With more than one row selected, the selection is kept.
            if (this.DesignMode || dvList.SelectedRows.Count > 1) return;

            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                dvList.ClearSelection();
                dvList.Rows[e.RowIndex].Cells[1].Selected = true;
                dvList.CurrentCell = dvList.Rows[e.RowIndex].Cells[1];
            }
        }

        //选中大纲链接发送事件关闭
        private void dvList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ctrl and Shift clicks only change the selection and do not open the thing.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control) return;
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) return;
            if (e.RowIndex < 0 || e.Clicks > 1 || e.Button != MouseButtons.Left) return;

            Thing t =mOutlineThings[e.RowIndex];
            if(t==null)return;

            // The heart column toggles the favorite instead of opening the thing.
            if (e.ColumnIndex == 2) { setOften(t); return; }

            if (mFrmMain == null) return;
            // The outline is passed as "ThingId,RecurId".
            mFrmMain.SetListList(new ThingListParam(emThingListType.Outline, t.ThingId + "," + t.RecurId));

            // The form closes when auto close is on; otherwise it takes focus back.
            if (cbxAutoClose.Checked) { this.Close(); return; }
            this.Focus();
        }

        private void setOften(Thing t)
        {
            // isAdd is true when the thing is already a favorite, so it is removed. Refresh
            // repaints the hearts, and the tree is rebuilt to update the often count.
            bool isAdd = OutlineHelper.isInOftenOutline(t);
            if (isAdd)
                new OutlineHelper().delFromOftenOutline(t);
            else
                new OutlineHelper().addToOftenOutline(t);

            dvList.Refresh();
            BindTagRe();
            Tool.DisFrmMsg(isAdd ? "从常用收藏中移除" : "设为常用收藏", this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtSearch_BtnClick(object sender, EventArgs e)
        {
            // Typing Enter calls this too. The trimmed text becomes the Expression of an in-memory
            // SearchOutline tag, and the label shows it with a prefix.
            string sch=txtSearch.txtMain.Text.Trim();
            Tag t =new Tag();
            t.TagId = "SearchOutline";
            t.Name = t.FullName = "搜索:" + sch;
            t.Expression =sch;

            bindThingList(t);
        }

        private void spcMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Saves only moves made after Load has finished.
            if (isInit) return;

            ConfigCenter.OutlineSelectLeftViewWidth = spcMain.SplitterDistance;
        }

        private void tsmiCollect_Click(object sender, EventArgs e)
        {
            // Rows are read through column 1, which in virtual mode holds the Thing given by
            // CellValueNeeded. Only when setCollect succeeds are the things also taken from the
            // often list, the message shown, and the list and tree rebuilt.
            if (dvList.SelectedRows.Count < 1) return;
            List<Thing> selLs = new List<Thing>();

            foreach (DataGridViewRow cell in dvList.SelectedRows)
            {
                selLs.Add((Thing)cell.Cells[1].Value);
            }

            if (new ThingSys().setCollect(selLs, false))
            {
                new OutlineHelper().delFromOftenOutline(selLs);

                Tool.DisFrmMsg("从收藏中移除", this);


                bindThingList(this.mCurrOutlineTag);
                BindTagRe();
            }
        }

        #endregion
    }
}
