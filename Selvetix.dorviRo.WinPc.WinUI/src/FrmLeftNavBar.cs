/*
 * Builds a borderless navigation pane whose tree lists fixed entries, schedule ranges, saved
 * searches, the tag hierarchy and the folder hierarchy, and raises NodeSelected when the user
 * picks an entry that can show a list. The tree is first filled by a one-shot timer after the form
 * is shown. ReBindTree rebuilds it whole whenever the static tag, thing, sync or reload events
 * fire. Expanded nodes are remembered by id in _tvStatusTemp, which is written back to
 * ConfigCenter.NavTreeStatus after each user expand or collapse. Every node's Tag holds a
 * NavNodeData whose type and factor drive the context menu, double-click editing, drag-and-drop
 * reordering and dropping list items onto tags. Handlers on the static events are attached in Load
 * and detached on Disposed.
 */
namespace Selvetix.dorviRo.WinPc.WinUI
{
    using Selvetix.dorviRo.WinPc.Entity;
    using Selvetix.dorviRo.WinPc.Sys;
    using Selvetix.dorviRo.WinPc.WinUI.Comm;
    using Selvetix.dorviRo.WinPc.WinUI.Controls;
    using Selvetix.dorviRo.WinPc.WinUI.Folder;
    using Selvetix.dorviRo.WinPc.WinUI.Properties;
    using Selvetix.dorviRo.WinPc.WinUI.Tags;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public sealed class FrmLeftNavBar : Form
    {
        /// <summary>
        /// True while the last mouse click on a node was a right click (or the Mono path in
        /// cmsTag_Opening selected a node). BeforeSelect reads it to let programmatic selections
        /// through, and AfterSelect reads it to skip raising NodeSelected.
        /// </summary>
        private bool isRightClick;
        /// <summary>
        /// Set for the whole of BindTree so that the AfterExpand calls caused by setNodeExpand do
        /// not overwrite the saved expansion state with a half-built tree.
        /// </summary>
        private bool mInBinding = false;
        /// <summary>
        /// The data of the node scrolled to the top before a rebuild; GetNode compares each new
        /// node against it so topNode can be restored as the tree's TopNode afterwards.
        /// </summary>
        private NavNodeData topNodeClass = null;
        private TreeNode topNode = null;
        /// <summary>
        /// One-shot timer that delays the first BindTree until after the form is shown; the Tick
        /// handler disposes it and sets this field to null.
        /// </summary>
        private Timer tmStartOneSync = new Timer();
        /// <summary>
        /// Expansion state keyed by NavNodeData.mId, holding "True" for each expanded node;
        /// collapsed nodes have no entry.
        /// </summary>
        private NameValueCollection _tvStatusTemp = new NameValueCollection();
        private IContainer components;
        private SelvetixTreeView tvMain;
        private ContextMenuStrip cmsTag;
        private ToolStripMenuItem tsmiEdit;
        private Panel panel1;
        private ImageList imgListTree;
        private ToolStripMenuItem tsmiDel;
        private ToolStripMenuItem tsmiAddChild;
        private ToolStripMenuItem tsmiAddToDesk;
        private ToolStripMenuItem tsmiAddToTopMenu;
        private Button btnAdd;
        private ContextMenuStrip cmsAdd;
        private ToolStripMenuItem tsmiAddTag;
        private ToolStripMenuItem tsmiAddFolder;
        /// <summary>
        /// Raised from AfterSelect for selectable entries; handlers get the TreeViewEventArgs and
        /// can read SelectedNodeData for the chosen entry.
        /// </summary>
        public event EventHandler NodeSelected;

        public FrmLeftNavBar()
        {
            this.InitializeComponent();
        }

        private void FrmTagList_Load(object sender, EventArgs e)
        {
            // The static events below hold a reference to this form, so each subscription is
            // undone in UcTagList_Disposed; any handler added here needs a matching removal there.
            this.Disposed += new EventHandler(this.UcTagList_Disposed);
            TagSys.TagHandled += new TagHandler(this.TagSys_TagAfterDo);
            ThingSys.EventHandled += new TtThingHandler(this.EventSys_EventHandled);
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(this.SyncDataSys_SyncDataCompleted);
            Tool.DataReload += new EventHandler(this.DataReloaded);
            ConfigCenter.MainForm.TagTsbtnClick += new EventHandler(this.MainForm_TagTsbtnClick);
            // Loads the saved expansion state before the first BindTree, which runs from the Shown
            // timer and reads this collection in setNodeExpand.
            this._tvStatusTemp = ConfigCenter.NavTreeStatus;
        }

        private void UcTagList_Disposed(object sender, EventArgs e)
        {
            Tool.DataReload -= new EventHandler(this.DataReloaded);
            TagSys.TagHandled -= new TagHandler(this.TagSys_TagAfterDo);
            ThingSys.EventHandled -= new TtThingHandler(this.EventSys_EventHandled);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(this.SyncDataSys_SyncDataCompleted);
            ConfigCenter.MainForm.TagTsbtnClick -= new EventHandler(this.MainForm_TagTsbtnClick);
            this.Disposed -= new EventHandler(this.UcTagList_Disposed);
        }

        private void FrmTagList_Shown(object sender, EventArgs e)
        {
            // 500 ms after Shown the Tick handler builds the tree, so the form appears before the
            // tree is filled. Stop followed by Start restarts the count.
            this.tmStartOneSync.Interval = 500;
            this.tmStartOneSync.Tag = "start";
            this.tmStartOneSync.Tick += new EventHandler(this.tmStartOneSync_Tick);
            this.tmStartOneSync.Stop();
            this.tmStartOneSync.Start();
            if (this.tvMain.Nodes.Count > 0)
            {
                this.tvMain.Nodes[0].EnsureVisible();
            }
        }

        private void tmStartOneSync_Tick(object sender, EventArgs e)
        {
            // The timer is single use: it is stopped and disposed before binding, so Tick cannot
            // fire a second time even if BindTree is slow.
            this.tmStartOneSync.Stop();
            this.tmStartOneSync.Dispose();
            this.tmStartOneSync = null;
            this.BindTree();
        }

        private void FrmTagList_Leave(object sender, EventArgs e)
        {
            // Clearing the selection when focus leaves means a later click on the same node is a
            // real selection change and raises AfterSelect again.
            this.SelectedNodeData = null;
        }

        private void MainForm_TagTsbtnClick(object sender, EventArgs e)
        {
            ConfigCenter.MainForm.AddTextFocus();
        }

        private void tvTag_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Right-click selections, container nodes (the saved-search folder, the tag root and
            // tags of type Dir) and a missing node never raise NodeSelected; every other node
            // type, including the schedule folder, does.
            if (e.Node == null)
            {
                return;
            }
            if (this.isRightClick)
            {
                return;
            }
            if (this.SelectedNodeData == null)
            {
                return;
            }
            switch (this.SelectedNodeData.mNodeType)
            {
                case emNavNodeType.OftenSearchDir:
                case emNavNodeType.TagDir:
                    return;

                case emNavNodeType.Tag:
                {
                    Entity.Tag tag = TagSys.GetFromCacheById(this.SelectedNodeData.mFactor);
                    if ((tag != null) && (tag.TagType == emTagType.Dir))
                    {
                        return;
                    }
                    break;
                }
            }
            if (this.NodeSelected != null)
            {
                this.NodeSelected(this, e);
            }
        }

        private void tvTag_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Selections with Action Unknown come from code, such as the SelectedNodeData setter.
            // They are cancelled unless isRightClick is set, so user clicks and keys select
            // normally while most programmatic selections are blocked.
            if ((e.Action == TreeViewAction.Unknown) && !this.isRightClick)
            {
                e.Cancel = true;
            }
        }

        private void tvTag_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Both expand and collapse handlers persist the full expansion state;
            // SaveTagTreeStatus ignores them while BindTree is running.
            this.SaveTagTreeStatus();
        }

        private void tvTag_AfterExpand(object sender, TreeViewEventArgs e)
        {
            this.SaveTagTreeStatus();
        }

        private void tvTag_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Recorded on every click, so a later left click clears it again; the right-click case
            // only marks the state for BeforeSelect/AfterSelect and the context menu.
            this.isRightClick = e.Button == MouseButtons.Right;
            if (this.isRightClick)
            {
                return;
            }
            // The second click of a double-click is ignored here so the double-click handler can
            // edit the node without the node also toggling twice.
            if (e.Clicks > 1)
            {
                return;
            }
            NavNodeData tag = (NavNodeData)e.Node.Tag;
            if (tag == null)
            {
                return;
            }
            emNavNodeType mNodeType = tag.mNodeType;
            // A single left click on a container toggles it open or closed: the schedule,
            // saved-search and tag root nodes always toggle, a Tag node toggles only when its
            // cached tag is of type Dir, and every other type returns without toggling.
            switch (mNodeType)
            {
                case emNavNodeType.OftenScheduleDir:
                case emNavNodeType.OftenSearchDir:
                case emNavNodeType.TagDir:
                    break;

                default:
                    switch (mNodeType)
                    {
                        case emNavNodeType.Tag:
                            {
                                Entity.Tag clickedTag = TagSys.GetFromCacheById(tag.mFactor);
                                if ((clickedTag != null) && (clickedTag.TagType == emTagType.Dir))
                                {
                                    e.Node.Toggle();
                                }
                                break;
                            }
                    }
                    return;
            }
            e.Node.Toggle();
        }

        private void tvTag_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-click edits the selected tag or folder in place; other node types do nothing.
            // A null cached tag or folder makes AddEdit* return without a dialog because isEdit is
            // true.
            if (e.Button == MouseButtons.Left)
            {
                if (this.SelectedNodeData == null)
                {
                    return;
                }
                switch (this.SelectedNodeData.mNodeType)
                {
                    case emNavNodeType.Tag:
                        this.AddEditTag(TagSys.GetFromCacheById(this.SelectedNodeData.mFactor), true);
                        break;

                    case emNavNodeType.Folder:
                        this.AddEditFolder(ThingSys.GetFolderFromCache(this.SelectedNodeData.mFactor), true);
                        break;
                }
            }
        }

        private void SaveTagTreeStatus()
        {
            // Skipped during BindTree because the tree is being cleared and re-expanded, and
            // saving then would record a partial state.
            if (!this.mInBinding)
            {
                this.BuildTreeStatus();
                // Hands the rebuilt collection to ConfigCenter so the expansion state survives for
                // the next Load.
                ConfigCenter.NavTreeStatus = this._tvStatusTemp;
            }
        }

        public void SetTagTreeFocus()
        {
            this.tvMain.Focus();
        }

        private void cmsTag_Opening(object sender, CancelEventArgs e)
        {
            // Mono opens the menu before NodeMouseClick has selected the node under the mouse;
            // select it here the same way.
            if (Type.GetType("Mono.Runtime") != null)
            {
                TreeNode n = this.tvMain.GetNodeAt(this.tvMain.PointToClient(Cursor.Position));
                if (n != null)
                {
                    this.isRightClick = true;
                    this.tvMain.SelectedNode = n;
                }
            }
            // Sets menu item visibility by node type. A Folder shows all five items. A General tag
            // shows edit, delete and both add-to items. A Dir tag shows add child, edit and
            // delete. The tag root shows only add child. The schedule and search folders suppress
            // the menu. Fixed entries and leaves such as Often or a schedule range show only the
            // two add-to items. With nothing selected, the items keep their previous visibility.
            if (this.SelectedNodeData != null)
            {
                bool canEditOrDelete = false;
                bool canAddChild = true;
                bool isContainer = false;
                switch (this.SelectedNodeData.mNodeType)
                {
                    case emNavNodeType.Folder:
                        canEditOrDelete = true;
                        break;

                    case emNavNodeType.Tag:
                        {
                            canEditOrDelete = true;
                            Entity.Tag tag = TagSys.GetFromCacheById(this.SelectedNodeData.mFactor);
                            if ((tag == null) || (tag.TagType != emTagType.Dir))
                            {
                                canAddChild = false;
                                break;
                            }
                            isContainer = true;
                            break;
                        }
                    case emNavNodeType.TagDir:
                        isContainer = true;
                        break;

                    case emNavNodeType.OftenScheduleDir:
                    case emNavNodeType.OftenSearchDir:
                        e.Cancel = true;
                        return;

                    default:
                        canAddChild = false;
                        break;
                }
                this.tsmiAddToDesk.Visible = this.tsmiAddToTopMenu.Visible = !isContainer;
                this.tsmiAddChild.Visible = canAddChild;
                this.tsmiDel.Visible = canEditOrDelete;
                this.tsmiEdit.Visible = canEditOrDelete;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Opens the add menu anchored on the button, 50 pixels to the left and 25 (0x19) down
            // from its top-left corner.
            this.cmsAdd.Show(this.btnAdd, -50, 0x19);
        }

        private void tsmiDel_Click(object sender, EventArgs e)
        {
            // Only Tag and Folder nodes can be deleted; the context menu hides this item for other
            // types, and any other type that reaches here does nothing.
            if (this.SelectedNodeData != null)
            {
                switch (this.SelectedNodeData.mNodeType)
                {
                    case emNavNodeType.Tag:
                        this.DelTag(this.SelectedNodeData.mFactor);
                        break;

                    case emNavNodeType.Folder:
                        this.DelFolder(this.SelectedNodeData.mFactor);
                        break;
                }
            }
        }

        private void 添加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adds a child under the selected node. For a tag or folder, that object is passed to
            // the dialog with isEdit false. For the tag root, the tag dialog gets null, which
            // AddEditTag accepts because it only rejects null when editing.
            if (this.SelectedNodeData != null)
            {
                switch (this.SelectedNodeData.mNodeType)
                {
                    case emNavNodeType.Tag:
                        this.AddEditTag(TagSys.GetFromCacheById(this.SelectedNodeData.mFactor), false);
                        break;

                    case emNavNodeType.Folder:
                        this.AddEditFolder(ThingSys.GetFolderFromCache(this.SelectedNodeData.mFactor), false);
                        break;

                    case emNavNodeType.TagDir:
                        this.AddEditTag(null, false);
                        break;
                }
            }
        }

        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.SelectedNodeData != null)
            {
                switch (this.SelectedNodeData.mNodeType)
                {
                    case emNavNodeType.Tag:
                        this.AddEditTag(TagSys.GetFromCacheById(this.SelectedNodeData.mFactor), true);
                        break;

                    case emNavNodeType.Folder:
                        // The folder is loaded through ThingSys.GetBase rather than the folder
                        // cache used by the double-click path; AddEditFolder skips the dialog if
                        // it returns null.
                        this.AddEditFolder(ThingSys.GetBase(this.SelectedNodeData.mFactor, ""), true);
                        break;
                }
            }
        }

        private void tsmiAddToDesk_Click(object sender, EventArgs e)
        {
            ThingListParam selectedListParam = this.GetSelectedListParam();
            if (selectedListParam != null)
            {
                // GetSelectedListParam returns null for container nodes, so the add-to items
                // silently do nothing for them.
                new ConfigCenter().AddDeskWin(base.FindForm(), selectedListParam);
            }
        }

        private void tsmiAddToTopMenu_Click(object sender, EventArgs e)
        {
            ThingListParam selectedListParam = this.GetSelectedListParam();
            if (selectedListParam != null)
            {
                // The button list is checked first, and the message box is shown instead of adding
                // a duplicate.
                if (new ConfigCenter().IsHaveToolBtn(selectedListParam))
                {
                    this.Msg("快捷栏已有此按钮");
                }
                else
                {
                    new ConfigCenter().AddToolBtn(selectedListParam);
                    ConfigCenter.ToolBtnsConfig.Add(selectedListParam);
                    // Reassigning the property to itself runs its setter on the list just changed
                    // in place by Add, so whatever the setter does with the new value happens for
                    // the updated list.
                    ConfigCenter.ToolBtnsConfig = ConfigCenter.ToolBtnsConfig;
                }
            }
        }

        private ThingListParam GetSelectedListParam()
        {
            // Maps the selected node to the list it opens, carrying mFactor as the list factor.
            // For example, the "today" schedule node gives ListType Schedule with Factor
            // "ScheToday", and the folder root gives Folder with Factor "0". Containers and other
            // types give null.
            if (this.SelectedNodeData == null)
            {
                return null;
            }
            ThingListParam param = new ThingListParam();
            switch (this.SelectedNodeData.mNodeType)
            {
                case emNavNodeType.FolderRoot:
                case emNavNodeType.Folder:
                    param.ListType = emThingListType.Folder;
                    break;

                case emNavNodeType.OftenSearch:
                    param.ListType = emThingListType.OftenSearch;
                    break;

                case emNavNodeType.Tag:
                    param.ListType = emThingListType.Tag;
                    break;

                case emNavNodeType.Lately:
                    param.ListType = emThingListType.Lately;
                    break;

                case emNavNodeType.Often:
                    param.ListType = emThingListType.Often;
                    break;

                case emNavNodeType.OftenSchedule:
                    param.ListType = emThingListType.Schedule;
                    break;

                default:
                    return null;
            }
            param.Factor = this.SelectedNodeData.mFactor;
            return param;
        }

        private void tsmiAddTag_Click(object sender, EventArgs e)
        {
            // A new tag is opened in the add dialog as a tag object whose id is "0", unlike the
            // context-menu root path, which passes null.
            Entity.Tag t = new Entity.Tag {
                TagId = "0"
            };
            this.AddEditTag(t, false);
        }

        private void tsmiAddFolder_Click(object sender, EventArgs e)
        {
            Thing note = new Thing {
                ThingId = "0"
            };
            this.AddEditFolder(note, false);
        }

        public NavNodeData SelectedNodeData
        {
            get
            {
                // Every node's Tag is set to a NavNodeData in GetNode, so the cast holds for nodes
                // built by this form.
                return ((this.tvMain.SelectedNode != null) ? ((NavNodeData) this.tvMain.SelectedNode.Tag) : null);
            }
            set
            {
                if (value == null)
                {
                    this.tvMain.SelectedNode = null;
                }
                else
                {
                    // Searches each root depth first by mId and stops at the first match; if no
                    // node matches, the current selection is left as it was.
                    foreach (TreeNode node in this.tvMain.Nodes)
                    {
                        if (this.SetSelectNode(value, node))
                        {
                            return;
                        }
                    }
                }
            }
        }

        private bool SetSelectNode(NavNodeData t, TreeNode n)
        {
            // A null target counts as found so the caller's loop stops; the setter handles null
            // before reaching here.
            if (t == null)
            {
                return true;
            }
            // Matching is by mId only. For example, the Often node has mId "often" and a folder
            // uses its ThingId, so a NavNodeData built from an older tree still finds its rebuilt
            // node.
            if (((NavNodeData) n.Tag).mId == t.mId)
            {
                this.tvMain.SelectedNode = n;
                return true;
            }
            foreach (TreeNode node in n.Nodes)
            {
                if (this.SetSelectNode(t, node))
                {
                    return true;
                }
            }
            return false;
        }

        private void BindTree()
        {
            this.mInBinding = true;
            // The selection and the top visible node are captured before Nodes.Clear, because
            // clearing drops both; they are restored after the rebuild.
            NavNodeData selectedNodeData = this.SelectedNodeData;
            if (this.tvMain.TopNode != null)
            {
                this.topNodeClass = (NavNodeData) this.tvMain.TopNode.Tag;
            }
            this.tvMain.Nodes.Clear();
            this.tvMain.SuspendLayout();
            // Root order matters to drag-and-drop: FolderRoot is index 0, Often 1, Lately 2, the
            // schedule folder 3, the search folder 4, the tag root 5, and top-level folders start
            // at 6. DragOver and DragDrop refuse level-0 targets with Index below 5.
            this.tvMain.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.FolderRoot, "0", "folderRoot", "根目录", 0)));
            this.tvMain.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.Often, "", "often", "常用.星标", 0)));
            this.tvMain.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.Lately, "", "lately", "最近", 0)));
            this.bindScheduleNode();
            this.bindSearchNode();
            this.BindTag();
            this.BindFolder();
            this.tvMain.ResumeLayout(true);
            // Goes through the setter's id search, so the previously selected entry is found again
            // even though every TreeNode is new.
            this.SelectedNodeData = selectedNodeData;
            // topNode was set by GetNode when a new node equalled topNodeClass, which restores the
            // previous scroll position.
            this.tvMain.TopNode = this.topNode;
            this.mInBinding = false;
        }

        private TreeNode GetNode(NavNodeData t)
        {
            if (t == null)
            {
                return null;
            }
            string mName = t.mName;
            TreeNode node = new TreeNode();
            // Equality is whatever NavNodeData.Equals defines. The match is recorded as the node
            // that BindTree will scroll to the top.
            if (t.Equals(this.topNodeClass))
            {
                this.topNode = node;
            }
            node.Tag = t;
            emNavNodeType mNodeType = t.mNodeType;
            // Picks the image by node type. Folder uses index 7 ("folder_yellow.png" in
            // imgListTree), and both schedule types use 8 ("calendar.png"). Types not listed keep
            // the TreeNode default of -1, which makes the tree fall back to its own ImageIndex.
            switch (mNodeType)
            {
                case emNavNodeType.Folder:
                    node.ImageIndex = node.SelectedImageIndex = 7;
                    break;

                case emNavNodeType.Lately:
                    node.ImageIndex = node.SelectedImageIndex = 2;
                    break;

                case emNavNodeType.Often:
                    node.ImageIndex = node.SelectedImageIndex = 1;
                    break;

                case emNavNodeType.FolderRoot:
                    node.ImageIndex = node.SelectedImageIndex = 0;
                    break;

                case emNavNodeType.OftenSearchDir:
                    node.ImageIndex = node.SelectedImageIndex = 3;
                    break;

                case emNavNodeType.OftenSearch:
                    node.ImageIndex = node.SelectedImageIndex = 3;
                    break;

                case emNavNodeType.TagDir:
                    node.ImageIndex = node.SelectedImageIndex = 4;
                    break;

                case emNavNodeType.OftenScheduleDir:
                    node.ImageIndex = node.SelectedImageIndex = 8;
                    break;

                case emNavNodeType.OftenSchedule:
                    node.ImageIndex = node.SelectedImageIndex = 8;
                    break;
            }
            node.Text = mName;
            return node;
        }

        private void bindScheduleNode()
        {
            // The schedule folder's id is the enum name "OftenScheduleDir", which is also the key
            // used to restore its expansion. Each child's factor is a range code, for example
            // "ScheToday", and becomes the list factor in GetSelectedListParam.
            TreeNode node = this.GetNode(new NavNodeData(emNavNodeType.OftenScheduleDir, "", emNavNodeType.OftenScheduleDir.ToString(), "日程", 0));
            this.tvMain.Nodes.Add(node);
            node.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.OftenSchedule, "ScheToday", "sech1", "今天", 0)));
            node.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.OftenSchedule, "ScheTomorrow", "sech2", "明天", 0)));
            node.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.OftenSchedule, "ScheAfterTomorrow", "sech3", "后天", 0)));
            node.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.OftenSchedule, "Sche7day", "sech4", "7天", 0)));
            node.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.OftenSchedule, "ScheThisWeek", "sech5", "本周", 0)));
            node.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.OftenSchedule, "ScheNextWeek", "sech6", "下周", 0)));
            node.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.OftenSchedule, "ScheThisMonth", "sech7", "本月", 0)));
            node.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.OftenSchedule, "ScheNextMonth", "sech8", "下月", 0)));
            this.setNodeExpand(node, emNavNodeType.OftenScheduleDir.ToString());
        }

        private void bindSearchNode()
        {
            TreeNode node = this.GetNode(new NavNodeData(emNavNodeType.OftenSearchDir, "", emNavNodeType.OftenSearchDir.ToString(), "常用搜索", 0));
            this.tvMain.Nodes.Add(node);
            IList<Entity.Tag> oftenSearch = TagHelper.GetOftenSearch();
            int num = 0;
            // Children get positional ids "s1", "s2" and so on and the search expression as
            // factor, so reordering saved searches changes which id a given search carries.
            foreach (Entity.Tag tag in oftenSearch)
            {
                num++;
                node.Nodes.Add(this.GetNode(new NavNodeData(emNavNodeType.OftenSearch, tag.Expression, "s" + num.ToString(), tag.Name, 0)));
            }
            this.setNodeExpand(node, emNavNodeType.OftenSearchDir.ToString());
        }

        private void BindTag()
        {
            // The tag root is looked up by id "0" and must exist in the cache. Its TagId also
            // serves as the root node's mId, so its expansion is saved under that id.
            Entity.Tag rootTag = TagSys.GetFromCacheById("0");
            TreeNode note = this.GetNode(new NavNodeData(emNavNodeType.TagDir, "", rootTag.TagId, "标签", 0));
            this.tvMain.Nodes.Add(note);
            foreach (Entity.Tag childTag in rootTag.ChildTags)
            {
                TreeNode childNode = this.GetNode(childTag);
                if (childNode != null)
                {
                    // Each tag is added, its subtree bound, and then its own saved state applied,
                    // so deeper nodes are expanded before their parents.
                    note.Nodes.Add(childNode);
                    this.BindTagChild(childNode, childTag);
                    this.setNodeExpand(childNode, childTag.TagId);
                }
            }
            this.setNodeExpand(note, rootTag.TagId);
        }

        private void setNodeExpand(TreeNode n, string id)
        {
            // Only ever expands; a missing key leaves the node collapsed. Values are parsed with
            // bool.TryParse, so "True" expands. If the same id was stored twice,
            // NameValueCollection joins the values as "True,True", which does not parse, and the
            // node stays collapsed.
            if (this._tvStatusTemp[id] != null)
            {
                bool result = false;
                bool.TryParse(this._tvStatusTemp[id], out result);
                if (result)
                {
                    n.Expand();
                }
            }
        }

        private TreeNode GetNode(Entity.Tag t)
        {
            if (t == null)
            {
                return null;
            }
            // Tag nodes use the TagId as both mId and factor, and the display text comes from the
            // tag itself rather than from NavNodeData.
            NavNodeData note = new NavNodeData(emNavNodeType.Tag, t.TagId, t.TagId, "", 0);
            TreeNode node = new TreeNode();
            string name = t.Name;
            if (note.Equals(this.topNodeClass))
            {
                this.topNode = node;
            }
            node.Tag = note;
            emTagType tagType = t.TagType;
            // General tags show their item count after the name, for example a tag "Work" with
            // ThingSum 12 displays as "Work 12". Dir tags get image 5 and any other tag type gets
            // image 3.
            if (tagType == emTagType.General)
            {
                name = name + " " + t.ThingSum.ToString();
                node.SelectedImageIndex = node.ImageIndex = 6;
            }
            else if (tagType == emTagType.Dir)
            {
                node.SelectedImageIndex = node.ImageIndex = 5;
            }
            else
            {
                node.SelectedImageIndex = node.ImageIndex = 3;
            }
            // A tag with a definition error is drawn red with the message as a tooltip, which
            // appears because the tree has ShowNodeToolTips set.
            if (!string.IsNullOrWhiteSpace(t.ErrorMsg))
            {
                node.ForeColor = Color.Red;
                node.ToolTipText = "标签定义错误，请更改：" + t.ErrorMsg;
            }
            node.Text = name;
            return node;
        }

        private void BindTagChild(TreeNode note, Entity.Tag tag)
        {
            foreach (Entity.Tag childTag in tag.ChildTags)
            {
                TreeNode node = this.GetNode(childTag);
                if (node != null)
                {
                    note.Nodes.Add(node);
                    this.BindTagChild(node, childTag);
                    this.setNodeExpand(node, childTag.TagId);
                }
            }
        }

        private void BindFolder()
        {
            // Top-level folders are added as roots of the tree itself, after the tag root, and use
            // ThingId as both id and factor with ChildSum as the count.
            foreach (Thing thing in ThingSys.GetFolderCache().ChildList)
            {
                TreeNode node = this.GetNode(new NavNodeData(emNavNodeType.Folder, thing.ThingId, thing.ThingId, thing.Title, thing.ChildSum));
                if (node != null)
                {
                    this.tvMain.Nodes.Add(node);
                    this.BindFolderChild(node, thing);
                    this.setNodeExpand(node, thing.ThingId);
                }
            }
        }

        private void BindFolderChild(TreeNode node, Thing note)
        {
            // Recurses through ChildList in the same way as BindTagChild, applying each child's
            // saved expansion after its own subtree is built.
            foreach (Thing thing in note.ChildList)
            {
                TreeNode childNode = this.GetNode(new NavNodeData(emNavNodeType.Folder, thing.ThingId, thing.ThingId, thing.Title, thing.ChildSum));
                if (childNode != null)
                {
                    node.Nodes.Add(childNode);
                    this.BindFolderChild(childNode, thing);
                    this.setNodeExpand(childNode, thing.ThingId);
                }
            }
        }

        private void BuildTreeStatus()
        {
            // Rebuilt from scratch so collapsed nodes drop out. Each expanded node adds its mId
            // with "True". Recursion continues below collapsed nodes, so an expanded child inside
            // a collapsed parent is still recorded.
            this._tvStatusTemp.Clear();
            foreach (TreeNode node in this.tvMain.Nodes)
            {
                if (node.IsExpanded)
                {
                    this._tvStatusTemp.Add(((NavNodeData) node.Tag).mId, node.IsExpanded.ToString());
                }
                this.BuildTreeStatus(node);
            }
        }

        private void BuildTreeStatus(TreeNode t)
        {
            foreach (TreeNode node in t.Nodes)
            {
                if (node.IsExpanded)
                {
                    this._tvStatusTemp.Add(((NavNodeData) node.Tag).mId, node.IsExpanded.ToString());
                }
                this.BuildTreeStatus(node);
            }
        }

        private void ReBindTree()
        {
            // The static events can fire off the UI thread, so the call is sent back through
            // Invoke, which waits until the UI thread has run it.
            if (base.InvokeRequired)
            {
                BindTreeDelegate method = new BindTreeDelegate(this.ReBindTree);
                base.Invoke(method);
            }
            else
            {
                // The current expansion is captured into _tvStatusTemp before BindTree clears the
                // nodes, so the rebuilt tree reopens the same nodes. ConfigCenter is not updated
                // here.
                this.BuildTreeStatus();
                this.BindTree();
            }
        }

        private void AddEditTag(Entity.Tag t, bool isEdit)
        {
            // Adding accepts a null or new tag; editing with a null tag returns without showing
            // the dialog. The tree itself is not rebuilt here.
            if (!isEdit || (t != null))
            {
                FrmTagSet set = new FrmTagSet(t, isEdit);
                if (set.ShowDialog(base.FindForm()) == DialogResult.OK)
                {
                    this.Msg((isEdit ? "修改" : "添加") + "标签成功");
                }
            }
        }

        private void DelTag(string tagId)
        {
            Entity.Tag tag = TagSys.GetFromCacheById(tagId);
            if (tag != null)
            {
                // Any answer other than Cancel goes ahead with the delete, which also removes the
                // tag's child tags.
                if (MessageBoxMy.MsgBoxMy(base.FindForm(), "确定删除标签:" + tag.Name + " 及其所有子标签？" + Environment.NewLine + Environment.NewLine + "将彻底删除，不能还原！", "提示", MessageBoxMy.emMsgIcon.Question, false) != DialogResult.Cancel)
                {
                    if (new TagSys().Del(tag))
                    {
                        this.Msg("删除标签成功。");
                    }
                    else
                    {
                        this.Msg("删除标签失败！");
                    }
                }
            }
        }

        private void AddEditFolder(Thing t, bool isEdit)
        {
            if (!isEdit || (t != null))
            {
                FrmFolderEdit edit = new FrmFolderEdit(t, isEdit);
                if (edit.ShowDialog(base.FindForm()) == DialogResult.OK)
                {
                    this.Msg((isEdit ? "修改" : "新建") + "文件夹成功");
                }
            }
        }

        private void DelFolder(string folderId)
        {
            Thing folder = ThingSys.GetBase(folderId, "");
            if (folder != null)
            {
                // Moves the folder to the recycle bin instead of deleting it; answers other than
                // Cancel proceed, and a false result shows a failure message.
                if (MessageBoxMy.MsgBoxMy(base.FindForm(), "确定将文件夹:" + folder.Title + " 放入回收站？", "提示", MessageBoxMy.emMsgIcon.Question, true) != DialogResult.Cancel)
                {
                    if (new ThingSys().ToRecycleIncludeChild(folder, emThingDoRange.One))
                    {
                        this.Msg("放入回收站");
                    }
                    else
                    {
                        this.Msg("保存失败");
                    }
                }
            }
        }

        private void tvTag_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                NavNodeData data = (NavNodeData) ((TreeNode) e.Item).Tag;
                // Only entries that open a list can be dragged. The schedule, search and tag root
                // folders are refused. The NavNodeData itself is the drag payload that DragOver
                // and DragDrop read back by type.
                switch (data.mNodeType)
                {
                    case emNavNodeType.FolderRoot:
                    case emNavNodeType.Lately:
                    case emNavNodeType.Often:
                    case emNavNodeType.OftenSchedule:
                    case emNavNodeType.OftenSearch:
                    case emNavNodeType.Tag:
                    case emNavNodeType.Folder:
                        break;

                    default:
                        return;
                }
                this.DoDragDrop(data, DragDropEffects.All);
            }
        }

        private void tvTag_DragOver(object sender, DragEventArgs e)
        {
            TreeNode nodeAt = this.tvMain.GetNodeAt(this.tvMain.PointToClient(new System.Drawing.Point(e.X, e.Y)));
            if (nodeAt != null)
            {
                // Highlights the node under the cursor while dragging, whether or not a drop there
                // is allowed.
                this.tvMain.NodeHover(nodeAt);
                if (nodeAt.Level == 0 && nodeAt.Index < 5)
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    NavNodeData data = (NavNodeData)e.Data.GetData(typeof(NavNodeData));
                    NavNodeData tag = (NavNodeData)nodeAt.Tag;
                    if (data != null)
                    {
                        // Tree nodes can be dropped only on nodes of the same type, for example
                        // folder on folder or tag on tag, and this is shown as Move.
                        if (data.mNodeType != tag.mNodeType)
                        {
                            e.Effect = DragDropEffects.None;
                        }
                        else
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                    else if (GetDragThing(e.Data) != null)
                    {
                        // 事务拖到普通标签上: 给事务加此标签
                        Entity.Tag tagTo = (tag.mNodeType == emNavNodeType.Tag) ? TagSys.GetFromCacheById(tag.mFactor) : null;
                        // An item dragged from a list can be dropped only on a General tag, which
                        // then adds that tag to the item; Dir tags and all other nodes refuse it.
                        e.Effect = (tagTo != null && tagTo.TagType == emTagType.General) ? DragDropEffects.Move : DragDropEffects.None;
                    }
                }
            }
        }

        private void tvTag_DragDrop(object sender, DragEventArgs e)
        {
            // KeyState holds the mouse buttons and modifier keys at drop time; the button is
            // already released, so any value above 0 means Shift, Ctrl or Alt is held and the drop
            // is ignored.
            if (e.KeyState <= 0)
            {
                TreeNode nodeAt = this.tvMain.GetNodeAt(this.tvMain.PointToClient(new System.Drawing.Point(e.X, e.Y)));
                // The same rule as DragOver: the first five roots, from FolderRoot to the search
                // folder, never accept a drop.
                if (nodeAt == null || (nodeAt.Level == 0 && nodeAt.Index < 5))
                {
                    return;
                }
                NavNodeData targetTag = (NavNodeData) nodeAt.Tag;
                Thing thing = GetDragThing(e.Data);
                // List items are checked first. Dropping one on anything other than a Tag node
                // does nothing.
                if (thing != null)
                {
                    if (targetTag.mNodeType == emNavNodeType.Tag)
                    {
                        this.ThingAddTag(thing, TagSys.GetFromCacheById(targetTag.mFactor));
                    }
                    return;
                }
                NavNodeData draggedData = (NavNodeData) e.Data.GetData(typeof(NavNodeData));
                // Mismatched types are ignored. Folders are reordered by folder and all other
                // same-type pairs are passed to TagSort, which returns when either tag is null.
                if (draggedData.mNodeType != targetTag.mNodeType)
                {
                    return;
                }
                if (draggedData.mNodeType == emNavNodeType.Folder)
                {
                    this.FolderSort(ThingSys.GetFolderFromCache(draggedData.mFactor), ThingSys.GetFolderFromCache(targetTag.mFactor));
                }
                else
                {
                    this.TagSort(TagSys.GetFromCacheById(draggedData.mFactor), TagSys.GetFromCacheById(targetTag.mFactor));
                }
            }
        }

        /// <summary>
        /// 列表拖来的事务: UcThingList 拖 ThingItemData, FrmListParallel 拖 ListItemData, FrmListTree 拖 ListTreeData
        /// </summary>
        private static Thing GetDragThing(IDataObject data)
        {
            // Each format is tried in turn. GetData returns null for a format that is absent, so
            // the result is null when the data holds none of the three.
            ThingList.ListItemData item = (ThingList.ListItemData) data.GetData(typeof(ThingList.ListItemData));
            if (item != null)
            {
                return item.Thing;
            }
            ThingList.ListTreeData tree = (ThingList.ListTreeData) data.GetData(typeof(ThingList.ListTreeData));
            if (tree != null)
            {
                return tree.Thing;
            }
            return (Thing) data.GetData(typeof(ThingList.ThingItemData));
        }

        private void ThingAddTag(Thing thing, Entity.Tag t)
        {
            if (t == null)
            {
                return;
            }
            // UcThingList builds the message from the add result; an empty message means nothing
            // is shown.
            string msg = ThingList.UcThingList.AddOneTagMsg(new ThingSys().ThingAddOneTag(thing, t), t);
            if (msg != string.Empty) this.Msg(msg);
        }

        private void FolderSort(Thing from, Thing target)
        {
            // Dropping a folder on itself, or when ThingSys.IsFolderChilder reports the target as
            // under the dragged folder, does nothing. Any SetFolderSort result other than 1 shows
            // a failure message.
            if (((from != null) && (target != null)) && (from.ThingId != target.ThingId))
            {
                if (!ThingSys.IsFolderChilder(target.ThingId, from))
                {
                    if (new ThingSys().SetFolderSort(from, target, false) != 1)
                    {
                        this.Msg("保存失败");
                    }
                }
            }
        }

        private void TagSort(Entity.Tag t, Entity.Tag targetTag)
        {
            if (((t != null) && (targetTag != null)) && (t.TagId != targetTag.TagId))
            {
                if (!TagSys.IsChilder(targetTag.TagId, t))
                {
                    // Result codes: 0 is a general failure, -3 rejects a parent that would become
                    // its own descendant, and -2 rejects a duplicate name at the same level. Any
                    // other value shows no message.
                    switch (new TagSys().SetSort(t, targetTag))
                    {
                        case 0:
                            this.Msg("设置标签失败");
                            return;

                        case -3:
                            this.Msg("设置标签失败！禁止父标签是其子孙标签。");
                            return;

                        case -2:
                            this.Msg("设置标签失败！同一层内禁止相同名称标签。");
                            return;
                    }
                }
            }
        }

        private void EventSys_EventHandled(ThingHandleArgs arg)
        {
            // Only the listed handle types change what the tree shows, such as counts, folders or
            // tag membership, and they trigger a full rebuild; all other types are ignored.
            switch (arg.handleType)
            {
                case emThingHandleType.Del:
                case emThingHandleType.ToRecycle:
                case emThingHandleType.Add:
                case emThingHandleType.Revert:
                case emThingHandleType.FolderAdd:
                case emThingHandleType.SetCompleted:
                case emThingHandleType.SetOften:
                case emThingHandleType.SetTags:
                case emThingHandleType.SetParent:
                case emThingHandleType.FolderSort:
                case emThingHandleType.FolderEdit:
                    this.ReBindTree();
                    break;
            }
        }

        private void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            // Only the final successful sync step with a nonzero ReturnCode rebuilds the tree;
            // intermediate, failed or zero-code completions do not.
            if ((arg.Success && arg.IsEnd) && (arg.ReturnCode != 0))
            {
                this.ReBindTree();
            }
        }

        private void DataReloaded(object sender, EventArgs e)
        {
            this.ReBindTree();
        }

        private void TagSys_TagAfterDo(TagHandleArgs arg)
        {
            this.ReBindTree();
        }

        private void Msg(string msg)
        {
            // All user messages from this pane are shown on ConfigCenter.InnerForm instead of this
            // form.
            Tool.DisFrmMsg(msg, ConfigCenter.InnerForm);
        }

        protected override void Dispose(bool disposing)
        {
            // Components owns the two context menus and the image list; the static event handlers
            // are removed separately by the Disposed handler.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            Label label = new Label();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmLeftNavBar));
            this.tsmiDel = new ToolStripMenuItem();
            this.tsmiAddToTopMenu = new ToolStripMenuItem();
            this.cmsTag = new ContextMenuStrip(this.components);
            this.tsmiAddChild = new ToolStripMenuItem();
            this.tsmiEdit = new ToolStripMenuItem();
            this.tsmiAddToDesk = new ToolStripMenuItem();
            this.imgListTree = new ImageList(this.components);
            this.panel1 = new Panel();
            this.btnAdd = new Button();
            this.cmsAdd = new ContextMenuStrip(this.components);
            this.tsmiAddTag = new ToolStripMenuItem();
            this.tsmiAddFolder = new ToolStripMenuItem();
            this.tvMain = new SelvetixTreeView();
            this.cmsTag.SuspendLayout();
            this.panel1.SuspendLayout();
            this.cmsAdd.SuspendLayout();
            base.SuspendLayout();
            label.AutoSize = true;
            label.BackColor = Color.Transparent;
            label.ForeColor = Color.Black;
            label.Location = new System.Drawing.Point(11, 8);
            label.Name = "label1";
            label.Size = new Size(0x1f, 15);
            label.TabIndex = 0;
            label.Text = "导航";
            this.tsmiDel.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiDel.Name = "tsmiDel";
            this.tsmiDel.Size = new Size(194, 0x16);
            this.tsmiDel.Text = "删除";
            this.tsmiDel.Click += new EventHandler(this.tsmiDel_Click);
            this.tsmiAddToTopMenu.Name = "tsmiAddToTopMenu";
            this.tsmiAddToTopMenu.Size = new Size(194, 0x16);
            this.tsmiAddToTopMenu.Text = "添加到顶部快捷按钮栏";
            this.tsmiAddToTopMenu.Click += new EventHandler(this.tsmiAddToTopMenu_Click);
            this.cmsTag.Font = new Font("Microsoft YaHei UI", 9f);
            this.cmsTag.Items.AddRange(new ToolStripItem[] { this.tsmiAddChild, this.tsmiEdit, this.tsmiDel, this.tsmiAddToDesk, this.tsmiAddToTopMenu });
            this.cmsTag.Name = "cmsTag";
            this.cmsTag.Size = new Size(195, 0x72);
            this.cmsTag.Opening += new CancelEventHandler(this.cmsTag_Opening);
            this.tsmiAddChild.Image = (Image) Resources.add;
            this.tsmiAddChild.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiAddChild.Name = "tsmiAddChild";
            this.tsmiAddChild.Size = new Size(194, 0x16);
            this.tsmiAddChild.Text = "添加子";
            this.tsmiAddChild.Click += new EventHandler(this.添加ToolStripMenuItem_Click);
            this.tsmiEdit.Image = (Image) Resources.set;
            this.tsmiEdit.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new Size(194, 0x16);
            this.tsmiEdit.Text = "修改(或双击)";
            this.tsmiEdit.Click += new EventHandler(this.修改ToolStripMenuItem_Click);
            this.tsmiAddToDesk.Image = (Image) Resources.calendar;
            this.tsmiAddToDesk.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiAddToDesk.Name = "tsmiAddToDesk";
            this.tsmiAddToDesk.Size = new Size(194, 0x16);
            this.tsmiAddToDesk.Text = "添加桌面窗口";
            this.tsmiAddToDesk.Click += new EventHandler(this.tsmiAddToDesk_Click);
            // 原图缺失: 9 个空白占位图
            for (int i = 0; i < 9; i++) this.imgListTree.Images.Add(new Bitmap(16, 16));
            this.imgListTree.TransparentColor = Color.Transparent;
            this.imgListTree.Images.SetKeyName(0, "home.png");
            this.imgListTree.Images.SetKeyName(1, "star.png");
            this.imgListTree.Images.SetKeyName(2, "editBlue.png");
            this.imgListTree.Images.SetKeyName(3, "listSearch.png");
            this.imgListTree.Images.SetKeyName(4, "tag.png");
            this.imgListTree.Images.SetKeyName(5, "folder.png");
            this.imgListTree.Images.SetKeyName(6, "tag1.png");
            this.imgListTree.Images.SetKeyName(7, "folder_yellow.png");
            this.imgListTree.Images.SetKeyName(8, "calendar.png");
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(label);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0xc9, 0x1e);
            this.panel1.TabIndex = 11;
            this.btnAdd.BackColor = Color.Transparent;
            this.btnAdd.Dock = DockStyle.Right;
            this.btnAdd.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Image = (Image) Resources.add;
            this.btnAdd.Location = new System.Drawing.Point(0xab, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(30, 30);
            this.btnAdd.TabIndex = 12;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.cmsAdd.Font = new Font("Microsoft YaHei UI", 9f);
            this.cmsAdd.Items.AddRange(new ToolStripItem[] { this.tsmiAddTag, this.tsmiAddFolder });
            this.cmsAdd.Name = "cmsAdd";
            this.cmsAdd.RenderMode = ToolStripRenderMode.Professional;
            this.cmsAdd.Size = new Size(0x99, 70);
            this.tsmiAddTag.Image = (Image) Resources.tag16;
            this.tsmiAddTag.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiAddTag.Name = "tsmiAddTag";
            this.tsmiAddTag.Size = new Size(0x98, 0x16);
            this.tsmiAddTag.Text = "添加标签";
            this.tsmiAddTag.Click += new EventHandler(this.tsmiAddTag_Click);
            this.tsmiAddFolder.Image = (Image) Resources.folder_yellow;
            this.tsmiAddFolder.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiAddFolder.Name = "tsmiAddFolder";
            this.tsmiAddFolder.Size = new Size(0x98, 0x16);
            this.tsmiAddFolder.Text = "添加文件夹";
            this.tsmiAddFolder.Click += new EventHandler(this.tsmiAddFolder_Click);
            this.tvMain.AllowDrop = true;
            this.tvMain.BackColor = Color.White;
            this.tvMain.BorderStyle = BorderStyle.None;
            this.tvMain.CausesValidation = false;
            this.tvMain.ContextMenuStrip = this.cmsTag;
            this.tvMain.Dock = DockStyle.Fill;
            this.tvMain.EnterColor = Color.Gainsboro;
            this.tvMain.FullRowSelect = true;
            this.tvMain.ImageIndex = 0;
            this.tvMain.ImageList = this.imgListTree;
            this.tvMain.Indent = 15;
            this.tvMain.ItemHeight = 0x19;
            this.tvMain.Location = new System.Drawing.Point(0, 30);
            this.tvMain.Name = "tvMain";
            this.tvMain.SelectedImageIndex = 0;
            this.tvMain.ShowLines = false;
            this.tvMain.ShowNodeToolTips = true;
            this.tvMain.Size = new Size(0xc9, 0x1a8);
            this.tvMain.TabIndex = 10;
            this.tvMain.AfterCollapse += new TreeViewEventHandler(this.tvTag_AfterCollapse);
            this.tvMain.AfterExpand += new TreeViewEventHandler(this.tvTag_AfterExpand);
            this.tvMain.ItemDrag += new ItemDragEventHandler(this.tvTag_ItemDrag);
            this.tvMain.BeforeSelect += new TreeViewCancelEventHandler(this.tvTag_BeforeSelect);
            this.tvMain.AfterSelect += new TreeViewEventHandler(this.tvTag_AfterSelect);
            this.tvMain.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvTag_NodeMouseClick);
            this.tvMain.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tvTag_NodeMouseDoubleClick);
            this.tvMain.DragDrop += new DragEventHandler(this.tvTag_DragDrop);
            this.tvMain.DragOver += new DragEventHandler(this.tvTag_DragOver);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0xc9, 0x1c6);
            base.Controls.Add(this.tvMain);
            base.Controls.Add(this.panel1);
            this.Font = new Font("Microsoft YaHei UI", 9f);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "FrmLeftNavBar";
            this.Text = "FrmTagList";
            base.Load += new EventHandler(this.FrmTagList_Load);
            base.Shown += new EventHandler(this.FrmTagList_Shown);
            base.Leave += new EventHandler(this.FrmTagList_Leave);
            this.cmsTag.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.cmsAdd.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Lets ReBindTree pass itself to Invoke when called from another thread.
        /// </summary>
        public delegate void BindTreeDelegate();
    }
}
