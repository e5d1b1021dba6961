/*
 * Hosts an outline browser that combines a tag tree, a virtual-mode outline grid, an embedded
 * thing list form and an optional embedded edit form. Picking a tree node runs bindThingList,
 * which fills mOutlineThings for that tag, sorts it and sets the grid's row count;
 * dvUser_CellValueNeeded then draws each row from that list by index. Entering a grid row loads
 * that outline into the thing list, and a selection there is passed on to the edit form when it is
 * enabled. Splitter widths, tree expansion state, sort order and the last tag are read from
 * ConfigCenter on load and written back as they change or on closing. Sync and thing-change events
 * rebuild the tree and the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Properties;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList {
    public partial class FrmOutlineList : FrmMainParent {
        /// <summary>
        /// Created with the form and docked into the left panel of spcListEdit by setView; its
        /// selection event drives the edit view.
        /// </summary>
        private FrmThingList thingListView = new FrmThingList();
        /// <summary>
        /// True from construction until the end of FrmOutlineList_Load, so splitter and
        /// status/order handlers ignore the changes that loading makes itself and do not write them
        /// back to ConfigCenter.
        /// </summary>
        private bool isInit;
        private bool mNoDisStop = true;//大纲标签树不显示停用的标签
        /// <summary>
        /// Read only by SetTagTreeFocus and not assigned anywhere in this form, so that method
        /// keeps its default false branch.
        /// </summary>
        private bool isTagVisable;
        /// <summary>
        /// Tree expansion state keyed by TagId with "True" or "False" as the value; captured by
        /// BuildTreeStatus before each rebuild and on closing, and read while nodes are bound.
        /// </summary>
        private NameValueCollection _tvStatusTemp = new NameValueCollection();
        /// <summary>
        /// TagId to outline count, replaced on every tree build; getOutlineSum reads it and returns
        /// -1 for ids it lacks.
        /// </summary>
        private Dictionary<string, int> mOutlineTagSumMap;
        /// <summary>
        /// Backing list for the virtual grid: row i shows mOutlineThings[i], so the grid's RowCount
        /// must be reset whenever this list is replaced or resorted.
        /// </summary>
        private IList<Thing> mOutlineThings;
        /// <summary>
        /// Set while the grid rows are cleared and recounted so dvList_CellEnter ignores the cell
        /// changes this causes.
        /// </summary>
        private bool mInOutlineBinding;
        /// <summary>
        /// Tag last passed to bindThingList; reused to rebind after status changes and events, and
        /// saved as the default tag on closing.
        /// </summary>
        private Tag mCurrOutlineTag;
        public FrmOutlineList() {
            this.isInit = true;
            InitializeComponent();
            // Index 0 is the gray heart and index 1 the red one; dvUser_CellValueNeeded picks 1
            // for things in the often list.
            imgListHeart.Images.Add(Resources.hearGray);
            imgListHeart.Images.Add(Resources.heartRed);

            // Order matters: GetNode uses 0 for Dir tags, 1 for General, 3 for Multiterm and 2 for
            // every other type.
            imgListTree.Images.Add(Resources.folder);
            imgListTree.Images.Add(Resources.tag16);
            imgListTree.Images.Add(Resources.listSearch16);
            imgListTree.Images.Add(Resources.list16);
            // Static events hold a reference to this form until FormClosed removes the same
            // handlers.
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            ThingSys.EventHandled += new TtThingHandler(EventSys_EventHandled);
        }

        private void FrmOutlineList_Load(object sender, EventArgs e) {
            this.isInit = true;
            this.thingListView.EventSelected += new TtThingHandler(this.thingList_thingSelected);
            this.thingListView.ThingListType = emlistType.list;
            this._tvStatusTemp = ConfigCenter.OutlineTagTreeStatus;
            this.setView();
            ThingsOrderParam order = ConfigCenter.OutlineViewOrder;
            this.ucStatusOrder.OrderDir = order.OrderDir;
            this.ucStatusOrder.OrderField = order.OrderField;
            // A missing cached tag (including an empty saved id) falls back to the often-outline
            // tag; the all-things tag is cloned before renaming so the cached instance keeps its
            // name.
            Tag t = TagSys.GetFromCacheById(ConfigCenter.OutlineDefTagId);
            if (t == null) {
                t = new OutlineHelper().getOftenTag();
                t.Name = "常用大纲";
            } else if (t.TagId == "AllThings") {
                t = t.Clone();
                t.Name = "全部大纲";
            }
            // Scales the 35 px row height by screen DPI and trims 5 px once it reaches 50: at 96
            // DPI 35 stays 35, at 120 DPI 43.75 gives 43, at 144 DPI 52.5 gives 52 and then 47.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) {
                float dpix = g.DpiX;
                float val = 35.0f * dpix / 96;
                int rowH = (int)(val);
                dvList.RowTemplate.Height = rowH < 50 ? rowH : rowH - 5;
            }
            // The list is bound before the tree; tree node selection is not set here, so the
            // chosen tag is shown only in the list and label.
            bindThingList(t);
            bindTagTree();
            tvTag.Nodes[0].EnsureVisible();
            isInit = false;
        }

        private void FrmOutlineList_FormClosing(object sender, FormClosingEventArgs e) {
            // Captures the live expansion state so the next load can reopen the same nodes.
            BuildTreeStatus();
            ConfigCenter.OutlineTagTreeStatus = this._tvStatusTemp;
            // A search tag is saved as "OftenOutline" so the next load does not restore a
            // transient search; no current tag saves an empty id.
            ConfigCenter.OutlineDefTagId =  mCurrOutlineTag == null ? "" : mCurrOutlineTag.TagId == "SearchOutline" ? "OftenOutline" : mCurrOutlineTag.TagId;
           
        }

        private void FrmOutlineList_FormClosed(object sender, FormClosedEventArgs e) {
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            ThingSys.EventHandled -= new TtThingHandler(EventSys_EventHandled);
        }
        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="key"></param>
        public void search(string key) {
            // Builds a throwaway tag whose TagId selects the search branch of bindThingList; the
            // key serves as both the label text and the search expression.
            Tag t=new Tag();
            t.TagId = "SearchOutline";
            t.Name = key;
            t.Expression = key;
            this.bindThingList(t);
        }
        /// <summary>
        /// 设置界面位置
        /// </summary>
        private void setView() {
            // Called while isInit is true, so the SplitterMoved events these assignments raise do
            // not write the same values back.
            this.spcMain.SplitterDistance = ConfigCenter.OutlineLeftViewWidth;
            this.splTag.SplitterDistance = ConfigCenter.OutlineTagViewWidth;
            if (!ConfigCenter.IsOutlineEditViewEnable) {
                this.spcListEdit.Panel2Collapsed = true;
            } else {
                this.spcListEdit.Panel2Collapsed = false;
                this.spcListEdit.SplitterDistance = ConfigCenter.OutlineListViewWidth;
                // The edit form is created lazily and then kept for reuse across toggles.
                if (this.thingEditView == null) {
                    this.thingEditView = new FrmThingEdit();
                }
                setViewForPanel(this.spcListEdit.Panel2, this.thingEditView);
            }
            setViewForPanel(this.spcListEdit.Panel1, this.thingListView);
        }

        /// <summary>
        /// TopLevel is cleared before Parent is set because WinForms does not allow a top-level
        /// form to be given a parent control; Dock Fill then keeps it sized to the panel.
        /// </summary>
        private void setViewForPanel(Panel panel, Form frm) {
            frm.Size = panel.Size;
            frm.TopLevel = false;
            frm.Parent = panel;
            frm.Dock = DockStyle.Fill;
            frm.Show();
        }
        /// <summary>
        /// 打开或关闭编辑视图
        /// </summary>
        public void toggleThingEditView() {
            // Turning the view off collapses and empties the right panel but keeps thingEditView
            // for the next toggle; the flag is persisted either way.
            if (ConfigCenter.IsOutlineEditViewEnable) {
                this.spcListEdit.Panel2Collapsed = true;
                this.spcListEdit.Panel2.Controls.Clear();
                ConfigCenter.IsOutlineEditViewEnable = false;
                return;
            }
            this.spcListEdit.SplitterDistance = ConfigCenter.OutlineListViewWidth;
            this.spcListEdit.Panel2Collapsed = false;
            if (this.thingEditView == null) {
                this.thingEditView = new FrmThingEdit();
            }
            setViewForPanel(this.spcListEdit.Panel2, this.thingEditView);
            ConfigCenter.IsOutlineEditViewEnable = true;
        }

        public Comm.ThingListParam DisListParam {
            get {
                return this.thingListView.DisListParam;
            }
        }
        /// <summary>
        /// 打开或关闭大纲树界面
        /// </summary>
        public void toggleOutlineView() {
            this.spcMain.Panel1Collapsed = !this.spcMain.Panel1Collapsed;
        }
        /// <summary>
        /// Returns true when the tree panel is collapsed.
        /// </summary>
        public bool IsTagFromOpen {
            get {
                return this.spcMain.Panel1Collapsed;
            }
        }
        #region 界面消息
        /// <summary>
        /// Persists each user splitter drag; moves during loading are skipped by isInit.
        /// </summary>
        private void spcListEdit_SplitterMoved(object sender, SplitterEventArgs e) {
            if (this.isInit) {
                return;
            }
            ConfigCenter.OutlineListViewWidth = this.spcListEdit.SplitterDistance;
        }

        private void spcMain_SplitterMoved(object sender, SplitterEventArgs e) {
            if (this.isInit) {
                return;
            }
            ConfigCenter.OutlineLeftViewWidth = this.spcMain.SplitterDistance;
        }

        private void splTag_SplitterMoved(object sender, SplitterEventArgs e) {
            if (this.isInit) {
                return;
            }
            ConfigCenter.OutlineTagViewWidth = this.splTag.SplitterDistance;
        }
        #endregion
        #region Tag树操作
        /// <summary>
        /// Builds a detached copy of the tag cache rooted at a dummy tag with id "0", keeping only
        /// tags that carry outlines themselves or below them; the count map is refreshed first
        /// because every filter step reads it.
        /// </summary>
        private Tag builtOutlineTag(bool noDisStopTag) {
            Tag ot = new Tag();
            ot.TagId = "0";
            this.mOutlineTagSumMap = new TagSys().getHasOutlineTagThingsSum();
            Tag src = TagSys.TagCache;
            builtOutlineTag(src, ot, noDisStopTag);
            return ot;
        }
        /// <summary>
        /// 建立大纲树
        /// </summary>
        /// <param name="parentTag">生活标签树</param>
        /// <param name="outlineParentTag">大纲标签树</param>
        private void builtOutlineTag(Tag parentTag, Tag outlineParentTag, bool notDisStop) {
            // Skipped tags are not descended into, so a disabled or low-type tag hides its whole
            // subtree. Each kept tag is copied with its outline count via getNewTag before
            // recursing into its children.
            IList<Tag> tags = parentTag.ChildTags;
            foreach (Tag t in tags) {
                if (notDisStop && t.Status == emTagStatus.Disable) {
                    continue;
                }
                if ((int)t.TagType < 100 || !isHasOutlineSelfAndChild(t, notDisStop)) {
                    continue;
                }
                Tag newTag = getNewTag(t, getOutlineSum(t.TagId));
                outlineParentTag.ChildTags.Add(newTag);
                builtOutlineTag(t, newTag, notDisStop);
            }
        }
        /// <summary>
        /// 是否有大纲标签或子标签
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private bool isHasOutlineSelfAndChild(Tag t, bool notDisStop) {
            // Depth-first search: true as soon as this tag or any non-filtered descendant has a
            // count above zero; unknown ids count as -1 and so do not match.
            if (getOutlineSum(t.TagId) > 0) {//常规检查tag是否有大纲
                return true;
            }
            foreach (Tag et in t.ChildTags) {
                if (notDisStop && et.Status == emTagStatus.Disable) { continue; }
                if (isHasOutlineSelfAndChild(et, notDisStop)) {//是否有子大纲
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Tag树Child是否有大纲
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool isHasOutlineChild(Tag t) {
            // Checks descendants only, not t itself, and applies no disabled-tag filter.
            foreach (Tag et in t.ChildTags) {
                int type = getOutlineSum(et.TagId);
                if (type > 0) {
                    return true;
                }
                if (isHasOutlineChild(et)) {
                    return true;
                }
            }
            return false;
        }
        private Tag getNewTag(Tag t,int sum) {
            return new Tag() {
                TagId = t.TagId,
                Name = t.Name,
                Expression = t.Expression,
                TagType = t.TagType,
                ParentId = t.ParentId,
                SortNumber = t.SortNumber,
                Status = t.Status,
                FullName = t.FullName,
                TodoThingSum = sum,
            };
        }
        /// <summary>
        /// 从hash表中获取大纲数量
        /// </summary>
        /// <param name="tagId"></param>
        /// <returns>-1：未知标签，大于0:大纲数量</returns>
        private int getOutlineSum(string tagId) {
            return this.mOutlineTagSumMap.ContainsKey(tagId) ? this.mOutlineTagSumMap[tagId] : -1;
        }
        /// <summary>
        /// 绑定标签树
        /// </summary>
        private void bindTagTree() {
            // Rebuilds from scratch: two fixed roots (often and all outlines) followed by the
            // filtered tag tree, restoring each node's expansion from _tvStatusTemp.
            this.tvTag.Nodes.Clear();
            this.tvTag.SuspendLayout();
            //常用大纲
            Tag oftenT = new OutlineHelper().getOftenTag();
            oftenT.Name = "常用大纲";
            // Counts come from the often cache and from an all-status outline count, while tag
            // nodes use the map filled by builtOutlineTag.
            oftenT.TodoThingSum = OutlineHelper.getOftenThingsCache().Count;
            TreeNode oftenNode = GetNode(oftenT);
            tvTag.Nodes.Add(oftenNode);
            //全部大纲
            Tag allT = TagSys.GetFromCacheById("AllThings").Clone();
            allT.Name = "全部大纲";
            allT.TodoThingSum = new ThingSys().getOutlineCount(emThingStatus.All);//所有大纲数量
            TreeNode allNode = GetNode(allT);
            tvTag.Nodes.Add(allNode);
            Tag sys = builtOutlineTag(this.mNoDisStop);
            foreach (Tag t in sys.ChildTags) {
                TreeNode node = GetNode(t);
                if (node == null) {
                    continue;
                }
                tvTag.Nodes.Add(node);
                BindTagChild(node, t);
                // Entries that are missing or fail to parse leave the node collapsed; only "True"
                // expands it.
                if (this._tvStatusTemp[t.TagId] != null) {
                    bool pTag;
                    bool.TryParse(this._tvStatusTemp[t.TagId], out pTag);
                    if (pTag) {
                        node.Expand();
                    }
                }
            }
            this.tvTag.ResumeLayout(false);
        }

        /// <summary>
        /// Same attach-then-recurse-then-expand steps as the root loop, applied to each level of
        /// child tags.
        /// </summary>
        private void BindTagChild(TreeNode note, Tag tag) {
            foreach (Tag t in tag.ChildTags) {
                TreeNode node = GetNode(t);
                if (node == null) {
                    continue;
                }
                note.Nodes.Add(node);
                BindTagChild(node, t);
                if (this._tvStatusTemp[t.TagId] != null) {
                    bool pTag;
                    bool.TryParse(this._tvStatusTemp[t.TagId], out pTag);
                    if (pTag) {
                        node.Expand();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for disabled tags while they are hidden, and callers skip nulls. Label
        /// example: a General tag "Work" with 4 outlines reads "Work 4"; Dir tags show no count.
        /// </summary>
        private TreeNode GetNode(Tag t) {
            if (this.mNoDisStop && t.Status == emTagStatus.Disable) {
                return null;
            }
            TreeNode node = new TreeNode(t.Name +
                (t.Status == emTagStatus.Disable ? "(停用) " : " ")//停用
                + (t.TagType == emTagType.Dir ? "" :t.TodoThingSum.ToString()));//数量
            node.ForeColor = t.Status == emTagStatus.Disable ? TagHelper.TAG_HIDE_COLOR : Color.Black;//停用
            node.Tag = t;
            switch (t.TagType) {
                case emTagType.Dir:
                    node.SelectedImageIndex = node.ImageIndex = 0;
                    break;
                case emTagType.General:
                    node.SelectedImageIndex = node.ImageIndex = 1;
                    break;
                case emTagType.Multiterm:
                    node.SelectedImageIndex = node.ImageIndex = 3;
                    break;
                default:
                    node.ImageIndex = node.SelectedImageIndex = 2;
                    break;
            }
            // A definition error overrides the disabled color with red and explains itself in the
            // tooltip.
            if (!string.IsNullOrWhiteSpace(t.ErrorMsg)) {
                node.ForeColor = Color.Red;
                node.ToolTipText = "标签定义错误，请更改：" + t.ErrorMsg;
            }
            return node;
        }

        /// <summary>
        /// Clears before walking so tags that have since been removed leave no stale entries.
        /// </summary>
        private void BuildTreeStatus() {
            this._tvStatusTemp.Clear();
            foreach (TreeNode t in this.tvTag.Nodes) {
                this._tvStatusTemp.Add(((Tag)t.Tag).TagId, t.IsExpanded.ToString());
                BuildTreeStatus(t);
            }
        }

        private void BuildTreeStatus(TreeNode t) {
            foreach (TreeNode tn in t.Nodes) {
                this._tvStatusTemp.Add(((Tag)tn.Tag).TagId, tn.IsExpanded.ToString());
                BuildTreeStatus(tn);
            }
        }

        /// <summary>
        /// Marshals onto the UI thread when called from a sync or thing event on another thread,
        /// then saves expansion state before rebuilding so it survives the rebuild.
        /// </summary>
        private void BindTagRe() {
            if (this.InvokeRequired) {
                this.Invoke(new BindTagDelegate(this.BindTagRe));
            } else {
                BuildTreeStatus();
                this.bindTagTree();
            }
        }
        public delegate void BindTagDelegate();

        /// <summary>
        /// Dir nodes are grouping nodes only; selecting any other node rebinds the list for that
        /// tag.
        /// </summary>
        private void tvTag_AfterSelect(object sender, TreeViewEventArgs e) {
            if (e.Node == null) {
                return;
            }
            Tag t = (Tag)this.tvTag.SelectedNode.Tag;
            if (t.TagType == emTagType.Dir) {//分组节点不能查看大纲
                return;
            }
            this.bindThingList(t);
        }
        /// <summary>
        /// 控制展开节点合并节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvTag_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                return;
            }
            if (e.Clicks > 1) {//防止click时由于双击第二次再次展开收起
                return;
            }
            if (((Tag)e.Node.Tag).TagType == emTagType.Dir) {//分组tag展开收起
                e.Node.Toggle();
                return;
            }
        }
        /// <summary>
        /// 标签树 显示‘隐藏’展开按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTag_Click(object sender, EventArgs e) {
            // The tree panel counts as open when more than 19 px remain below the splitter. With a
            // height of 505 and a distance of 325 that is 180, so the splitter moves to 490 and
            // leaves the 15 px header strip; otherwise it reopens to 200 px, a distance of 305.
            if (this.splTag.Height - this.splTag.SplitterDistance > 19) {
                this.splTag.SplitterDistance = this.splTag.Height - 15;
                this.btnTag.Image = Resources.Arrow_up;
            } else {
                this.splTag.SplitterDistance = this.splTag.Height - 200;
                this.btnTag.Image = Resources.Arrow_Down;
            }
        }
        /// <summary>
        /// Flips the disabled-tag filter and rebuilds the tree; cmsTag_Opening mirrors the flag in
        /// the menu check each time the menu opens.
        /// </summary>
        private void tsmiTagDisStop_Click(object sender, EventArgs e) {
            this.mNoDisStop = !this.mNoDisStop;
            this.BindTagRe();
        }

        private void cmsTag_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            this.tsmiTagDisStop.Checked = !this.mNoDisStop;
        }
        
        /// <summary>
        /// Clicking anywhere on the header strip acts like the arrow button.
        /// </summary>
        private void panel2_MouseClick(object sender, MouseEventArgs e) {
            btnTag_Click(null, EventArgs.Empty);
        }
        #endregion
        #region 大纲列表操作
        /// <summary>
        /// Loads outlines for tag t according to its TagId: often outlines filtered by status, all
        /// outlines, search results, or, for any other tag, the tag's things filtered to IsOutline.
        /// The result is then sorted and the virtual grid row count set.
        /// </summary>
        private void bindThingList(Tag t) {
            this.mCurrOutlineTag = t;
            this.mInOutlineBinding = true;
            this.lblTagName.Text = t.Name;
            this.dvList.Rows.Clear();
            switch (t.TagId) {
                case "OftenOutline"://常用大纲
                    mOutlineThings = this.filterOftenThings(OutlineHelper.getOftenThingsCache());
                    break;
                case "AllThings"://全部大纲（不包含标签事项）
                    mOutlineThings = new ThingSys().getAllOutlineThings(this.ucStatusOrder.DisStatus);
                    break;
                case "SearchOutline":
                    this.mOutlineThings = new ThingSys().getOutlineThingsSearch(t.Expression, this.ucStatusOrder.DisStatus);
                    break;
                default:
                    // Reuses the list object held from the previous binding, clearing it before
                    // adding this tag's outlines.
                    if (this.mOutlineThings != null) {
                        mOutlineThings.Clear();
                    } else {
                        mOutlineThings = new List<Thing>();
                    }
                    IList<Thing> things = new TagParse(t).GetThings(this.ucStatusOrder.DisStatus, new List<string>());
                    foreach(Thing st in things){
                        if (st.IsOutline) {
                            this.mOutlineThings.Add(st);
                        }
                    }
                    break;
            }
            mOutlineThings = SortThings(mOutlineThings);
            this.dvList.RowCount = mOutlineThings.Count;
            // Clearing the current cell keeps a row from looking selected until the user picks
            // one.
            this.dvList.CurrentCell = null;
            this.mInOutlineBinding = false;
        }
        /// <summary>
        /// 过滤常用大纲事项（根据显示状态）
        /// </summary>
        /// <param name="ls"></param>
        /// <returns></returns>
        private IList<Thing> filterOftenThings(IList<Thing> ls) {
            if (ucStatusOrder.DisStatus == emThingStatus.All) {
                return ls;
            }
            List<Thing> ts = new List<Thing>();
            bool isWorking = ucStatusOrder.DisStatus == emThingStatus.Todo;
            foreach (Thing t in ls) {
                switch (t.Status) {
                    case emThingStatus.Finish:
                        if (!isWorking) {
                            ts.Add(t);
                        }
                        break;
                    default:
                        if (isWorking) {
                            ts.Add(t);
                        }
                        break;
                }
            }
            return ts;
        }

        /// <summary>
        /// 排序大纲事项
        /// </summary>
        /// <param name="ls"></param>
        /// <returns></returns>
        private IList<Thing> SortThings(IList<Thing> ls) {
            // A null list is passed through unsorted; otherwise ThingSort orders it by the
            // control's current field and direction.
            if (ls == null) {
                return null;
            }
            ls = ThingSort.SortData(this.ucStatusOrder.OrderParam, ls);
            return ls;
        }

        /// <summary>
        /// 绑定列单元格事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvUser_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
            // The grid asks for each visible cell on demand; rows past the end of the list are
            // left empty.
            int index = e.RowIndex;
            if (mOutlineThings.Count <= index) {
                return;
            }
            Thing t = mOutlineThings[index];
            switch (e.ColumnIndex) {
                case (int)emOutlineListCol.pri:
                    // Priority is 1-based while the image list is 0-based, so priority 1 uses
                    // image 0.
                    e.Value = ThingHelper.LevelImgLs.Images[t.Priority - 1];
                    break;
                case (int)emOutlineListCol.title:
                    e.Value = t;
                    break;
                case (int)emOutlineListCol.often:
                    // The heart is re-evaluated on every repaint, which is how dvList.Refresh
                    // shows often-list changes.
                    e.Value = this.imgListHeart.Images[OutlineHelper.isInOftenOutline(t) ? 1 : 0];
                    break;
            }
        }

        /// <summary>
        /// Entering a row loads that outline into the thing list, keyed by ThingId and RecurId
        /// joined with a comma.
        /// </summary>
        private void dvList_CellEnter(object sender, DataGridViewCellEventArgs e) {
            if (this.mInOutlineBinding || e.RowIndex < 0) {
                return;
            }
            Thing t = mOutlineThings[e.RowIndex];
            this.thingListView.SetList(t.ThingId + "," + t.RecurId, emThingListType.Outline);
        }

        /// <summary>
        /// Forwards list selections to the edit form only when it exists and is enabled.
        /// </summary>
        private void thingList_thingSelected(ThingHandleArgs arg) {
            if (thingEditView != null && ConfigCenter.IsOutlineEditViewEnable) {
                this.thingEditView.InitEdit(arg.thing, emThingDoRange.One);
            }
        }
        /// <summary>
        /// 更改状态显示条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucStatusOrder_DisStautsChanged(object sender, EventArgs e) {
            // A status change refetches, since the status filter is applied while loading, and the
            // order settings are then saved.
            if (this.isInit) {
                return;
            }
            this.bindThingList(this.mCurrOutlineTag);
            ConfigCenter.OutlineViewOrder = this.ucStatusOrder.OrderParam;
        }
        /// <summary>
        /// 更改排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucStatusOrder_OrderChanged(object sender, EventArgs e) {
            // A new order only resorts the current list without refetching, then resets the row
            // count and current cell under the binding guard.
            if (this.isInit) {
                return;
            }
            this.mInOutlineBinding = true;
            this.dvList.Rows.Clear();
            mOutlineThings = SortThings(mOutlineThings);
            this.dvList.RowCount = mOutlineThings.Count;
            this.dvList.CurrentCell = null;
            this.mInOutlineBinding = false;
            ConfigCenter.OutlineViewOrder = this.ucStatusOrder.OrderParam;
        }
        #region 右键菜单
        //右键取得cell事件

        private void dvList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            if (this.DesignMode) {
                return;
            }
            //当鼠标右键时revent不激活，所以写此方法
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0) {
                // Moving the current cell also raises CellEnter, so a right-click loads that
                // outline into the list before the menu opens.
                this.dvList.ClearSelection();
                this.dvList.Rows[e.RowIndex].Cells[1].Selected = true;
                this.dvList.CurrentCell = this.dvList.Rows[e.RowIndex].Cells[1];
            }
        }
        /// <summary>
        /// 设置为常用大纲
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            // Reacts only to single left clicks on column index 2, the heart column, toggling
            // often status for that row.
            if (e.RowIndex < 0 || e.Clicks > 1 || e.Button != MouseButtons.Left || e.ColumnIndex != 2) {
                return;
            }
            Thing t = mOutlineThings[e.RowIndex];
            setOften(t);
        }

        private void tsmiOften_Click(object sender, EventArgs e) {
            if (this.dvList.SelectedCells.Count < 1) {
                return;
            }
            // Cells[1] is the title column, whose value is the Thing supplied by
            // dvUser_CellValueNeeded.
            this.setOften((Thing)dvList.Rows[dvList.SelectedCells[0].RowIndex].Cells[1].Value);
        }

        /// <summary>
        /// Asks for confirmation first; on OK it adds or removes the thing, repaints the grid so
        /// its heart updates, and rebuilds the tree so the often count changes.
        /// </summary>
        private void setOften(Thing t) {
            bool isOften = OutlineHelper.isInOftenOutline(t);
            if (MessageBoxMy.MsgBoxMy(this, "将 " + t.Title + " " + (isOften ? "从常用大纲中移除？" : "添加到常用大纲?")) == DialogResult.OK) {
                if (isOften) {
                    new OutlineHelper().delFromOftenOutline(t);
                } else {
                    new OutlineHelper().addToOftenOutline(t);
                }
                this.dvList.Refresh();
                this.BindTagRe();
            }
        }
        private void dvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0) {
                return;
            }
            // Opens a separate edit window for the thing in the title cell of the double-clicked
            // row.
            this.edit((Thing)this.dvList.Rows[e.RowIndex].Cells[1].Value);
        }

        private void tsmiEdit_Click(object sender, EventArgs e) {
            if (this.dvList.SelectedCells.Count < 1) {
                return;
            }
            this.edit((Thing)this.dvList.Rows[dvList.SelectedCells[0].RowIndex].Cells[1].Value);
        }
        private void edit(Thing t) {
            new FrmEdit(t, emThingDoRange.One).Show();
        }
        #endregion
        #endregion
        #region 界面处理
        /// <summary>
        /// Esc may close this view only if the thing list allows it and the edit form is absent or
        /// has no popup open.
        /// </summary>
        public override bool CanCloseByEsc {
            get {
                return this.thingListView.CanCloseByEsc && (thingEditView == null || !thingEditView.PopupVisiable);
            }
        }
        /// <summary>
        /// 设置输入框获取焦点
        /// </summary>
        public void SetInputTextFocus() {
            thingListView.SetInputTextFocus();
        }
        /// <summary>
        /// 设置大纲树获取焦点
        /// </summary>
        public void SetTagTreeFocus() {
            // Moves focus to the tag tree when isTagVisable is set, otherwise to the outline grid.
            if (isTagVisable) {
                tvTag.Focus();
            } else {
                dvList.Focus();
            }
        }

        /// <summary>
        /// Closes popups of both embedded forms; the edit form may not exist yet.
        /// </summary>
        public override void ClosePopup() {
            this.thingListView.ClosePopup();
            if (this.thingEditView != null) {
                this.thingEditView.ClosePopup();
            }
        }
        #endregion
        #region event
        /// <summary>
        /// Acts only on a successful sync with a nonzero return code: clears the often-outline
        /// cache so counts and the list are refetched, then rebuilds the tree and rebinds the
        /// current tag.
        /// </summary>
        private void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg) {
            if (arg.Success && arg.ReturnCode != 0) {
                new OutlineHelper().clearOftenThingsCache();
                this.BindTagRe();
                this.bindThingList(this.mCurrOutlineTag);
            }
        }
        private void EventSys_EventHandled(ThingHandleArgs arg) {
            switch (arg.handleType) {
                case emThingHandleType.Add:
                case emThingHandleType.ToRecycle:
                case emThingHandleType.Edit:
                case emThingHandleType.SetTime:
                case emThingHandleType.Del:
                case emThingHandleType.Revert:
                case emThingHandleType.SetOften:
                    // These changes can alter outline counts or often membership, so both the tree
                    // and the current list are rebuilt; other handle types are ignored.
                    BindTagRe();
                    bindThingList(this.mCurrOutlineTag);
                    break;
                // Completing changes list contents but not tag counts, so only the
                // list is rebound.
                case emThingHandleType.SetCompleted:
                    bindThingList(this.mCurrOutlineTag);
                    break;
            }
        }
        #endregion
    }
}
