/*
 * Shows the tag hierarchy as a tree in a borderless form, keeps it current, and turns tree actions
 * into TagSys, ThingSys and ConfigCenter calls. Load subscribes to static change events and does
 * the first bind. Every later refresh goes through BindTagRe, which moves to the UI thread,
 * snapshots node expansion into _tvStatusTemp, and calls BindTag to rebuild the nodes through
 * GetNode and BindTagChild, filtered by _disRange. The context menu, label editing and drag-drop
 * change tags, and their results come back as messages through Msg. Disposed removes every handler
 * that Load added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Tags;
using System.Collections.Specialized;
using Selvetix.dorviRo.WinPc.WinUI.Properties;
using System.ComponentModel;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    public sealed class FrmTagList : Form
    {
        /// <summary>
        /// Prefix that buildTag puts on the ids of the built-in search tags. The StartsWith checks
        /// that use it also match the "searchDir" folder, so that folder is treated as a search
        /// node for editing, dragging, counts and menu items.
        /// </summary>
        public const string SEARCH_CODE = "search";
        /// <summary>
        /// Filter that GetNode applies: enable keeps only enabled tags, disable keeps only disabled
        /// ones, and ALL keeps every tag. tsmiStop_Click only switches it between enable and ALL.
        /// </summary>
        private emTagStatus _disRange = emTagStatus.enable;
        #region  ** 外部引用事件 **

        /// <summary>
        /// 选中标签
        /// </summary>
        public event EventHandler TagSelected;
        #endregion
        /// <summary>
        /// Id of the tag whose ChildTags become the top-level nodes in BindTag, after the fixed
        /// "AllThings" node and the search folder.
        /// </summary>
        private string _tagId = "0";
        public string TagId
        {
            get
            {
                return _tagId;
            }
            set
            {
                _tagId = value;
            }
        }
        private Tag _selectedTag;
        /// <summary>
        /// The getter reads the Tag of the selected node. The setter clears the selection on null;
        /// otherwise it searches each root depth-first through SetSelectNode and stops at the first
        /// match.
        /// </summary>
        public Tag SelectedTag
        {
            get
            {
                if (tvTag.SelectedNode != null)
                    return (Tag)tvTag.SelectedNode.Tag;
                else
                    return null;
            }
            set
            {
                if (value == null)
                {
                    _selectedTag = null; ;
                    tvTag.SelectedNode = null;
                    return;
                }
                foreach (TreeNode tn in tvTag.Nodes)
                {
                    if (SetSelectNode(value, tn))
                        break;
                }
            }
        }

        /// <summary>
        /// Lets BindTagRe pass itself to Invoke when it is raised off the UI thread.
        /// </summary>
        public delegate void BindTagDelegate();

        #region ** additional properties **

        /// <summary>
        /// True while BindTag runs. The Expand calls made during a rebuild raise AfterExpand, and
        /// this flag stops SaveTagTreeStatus from storing a half-built tree.
        /// </summary>
        bool mInBinding = false;
        /// <summary>
        /// topTag and topNode keep the scroll position across a rebuild. BindTag records the tag at
        /// TopNode, GetNode sets topNode when a new node's tag Equals it, and BindTag then restores
        /// TopNode.
        /// </summary>
        Tag topTag;
        TreeNode topNode = null;
        /// <summary>
        /// One-shot permit for label editing. Only the rename menu sets it, and BeforeLabelEdit
        /// clears it, so F2 or a slow click cannot start an edit.
        /// </summary>
        private bool _canEdit;
        /// <summary>
        /// When false, Shown removes the context menu and the add button, BindTag omits the search
        /// folder, ItemDrag refuses to start, and a double-click does not open the editor.
        /// </summary>
        bool isFullMode = true;
        public bool IsFullMode
        {
            get { return isFullMode; }
            set { isFullMode = value; }
        }
        #endregion

        public FrmTagList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// _tvStatusTemp is loaded from ConfigCenter.TagTreeStatus before BindTag so the saved
        /// expansion is restored on the first bind. The image order gives folder 0, tag 1, search 2
        /// and list 3, which are the indexes GetNode assigns.
        /// </summary>
        private void FrmTagList_Load(object sender, EventArgs e)
        {
            Disposed += UcTagList_Disposed;
            TagSys.TagHandled += TagSys_TagAfterDo;
            ThingSys.EventHandled += EventSys_EventHandled;
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            WUITool.DataReload += new EventHandler(ConfigSys_TimeZoneChanged);
            ConfigCenter.TimeZoneChanged += new EventHandler(ConfigSys_TimeZoneChanged);
            ConfigCenter.WeekOneDayChanged += new EventHandler(ConfigSys_TimeZoneChanged);
            ConfigCenter.MainForm.TagTsbtnClick += new EventHandler(MainForm_TagTsbtnClick);
            _tvStatusTemp = ConfigCenter.TagTreeStatus;

            imgListTree.Images.Add(Resources.folder);
            imgListTree.Images.Add(Resources.tag16);
            imgListTree.Images.Add(Resources.listSearch16);
            imgListTree.Images.Add(Resources.list16);

            BindTag();
        }
        /// <summary>
        /// The handlers sit on static events and on the main form, which would otherwise hold
        /// references to this form and keep calling it after disposal. Each one is removed with a
        /// delegate built the same way it was added.
        /// </summary>
        private void UcTagList_Disposed(object sender, EventArgs e)
        {
            ConfigCenter.TimeZoneChanged -= new EventHandler(ConfigSys_TimeZoneChanged);
            ConfigCenter.WeekOneDayChanged -= new EventHandler(ConfigSys_TimeZoneChanged);
            WUITool.DataReload -= new EventHandler(ConfigSys_TimeZoneChanged);
            TagSys.TagHandled -= TagSys_TagAfterDo;
            ThingSys.EventHandled -= EventSys_EventHandled;
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            ConfigCenter.MainForm.TagTsbtnClick -= new EventHandler(MainForm_TagTsbtnClick);
            this.Disposed -= UcTagList_Disposed;
        }

        /// <summary>
        /// Scrolls the first root into view. In the reduced mode it also removes the context menu
        /// and the add button, because those lead to editing.
        /// </summary>
        private void FrmTagList_Shown(object sender, EventArgs e)
        {
            if (tvTag.Nodes.Count > 0)
            {
                tvTag.Nodes[0].EnsureVisible();
            }
            if (!isFullMode)
            {
                tvTag.ContextMenuStrip = null;
                btnAdd.Visible = false;
            }
        }

        #region  ** TagBind **


        /// <summary>
        /// Any thing operation that can change tag membership or the to-do counts shown in labels
        /// causes a full rebuild. Other handle types are ignored.
        /// </summary>
        void EventSys_EventHandled(TtThingHandleArgs arg)
        {
            switch (arg.handleType)
            {
                case emThingHandleType.add:
                case emThingHandleType.del:
                case emThingHandleType.clear:
                case emThingHandleType.delTag:
                case emThingHandleType.edit:
                case emThingHandleType.editState:
                case emThingHandleType.editTag:
                case emThingHandleType.set:
                case emThingHandleType.setTag:
                case emThingHandleType.TagToThing:
                case emThingHandleType.thingTag:

                case emThingHandleType.editBatchTag://批量设置标签
                case emThingHandleType.editBatchDelTag://批量删除标签
                    BindTagRe();
                    break;
            }
        }

        /// <summary>
        /// Rebuilds only after a successful sync whose ReturnCode is not 0.
        /// </summary>
        private void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            if (arg.Success)
            {
                if (arg.ReturnCode != 0)
                {
                    BindTagRe();
                }
            }
        }

        /// <summary>
        /// Shared by DataReload, TimeZoneChanged and WeekOneDayChanged. It calls
        /// TagSys.SetCacheNullNotTagHandled before rebuilding, so the rebuild reads TagSys after
        /// that reset.
        /// </summary>
        void ConfigSys_TimeZoneChanged(object sender, EventArgs e)
        {
            TagSys.SetCacheNullNotTagHandled();
            BindTagRe();
        }

        void TagSys_TagAfterDo(TagHandleArgs arg)
        {
            BindTagRe();
        }

        #region ** Tag Expand status **
        /// <summary>
        /// Maps TagId to the string "True" or "False". NameValueCollection.Add appends to a key
        /// that already exists, so a TagId seen twice reads back as "True,False". TryParse fails on
        /// that, and the node stays collapsed.
        /// </summary>
        private NameValueCollection _tvStatusTemp = new NameValueCollection();

        /// <summary>
        /// Depth-first search that compares TagId, not references, so it finds the freshly built
        /// node for a tag taken from before a rebuild. It expands only the direct parent of the
        /// match. A null tag returns true so the caller's loop stops at once.
        /// </summary>
        private bool SetSelectNode(Tag t, TreeNode n)
        {
            if (t == null)
            {
                return true;
            }
            bool isSameTag = ((Tag)n.Tag).TagId == t.TagId;
            if (isSameTag)
            {
                tvTag.SelectedNode = n;
                if (n.Parent != null)
                    n.Parent.Expand();

                return true;
            }
            foreach (TreeNode tn in n.Nodes)
            {
                if (SetSelectNode(t, tn))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Clears the snapshot, then records every node at every depth, roots first, through the
        /// recursive overload below.
        /// </summary>
        private void BuildTreeStatus()
        {
            _tvStatusTemp.Clear();
            foreach (TreeNode tn in tvTag.Nodes)
            {
                _tvStatusTemp.Add(((Tag)tn.Tag).TagId, tn.IsExpanded.ToString());
                BuildTreeStatus(tn);
            }
        }
        private void BuildTreeStatus(TreeNode t)
        {
            foreach (TreeNode tn in t.Nodes)
            {
                _tvStatusTemp.Add(((Tag)tn.Tag).TagId, tn.IsExpanded.ToString());
                BuildTreeStatus(tn);
            }
        }

        #endregion
        /// <summary>
        /// Invoke is synchronous, so a caller on another thread waits until the rebuild on the UI
        /// thread has finished.
        /// </summary>
        void BindTagRe()
        {
            if (this.InvokeRequired)
            {
                BindTagDelegate btd = new BindTagDelegate(this.BindTagRe);
                this.Invoke(btd);
                return;
            }
            // The expansion state is captured from the old nodes before they are cleared, on the
            // UI thread.
            BuildTreeStatus();
            BindTag();
        }
        /// <summary>
        /// The order matters. Selection and top tag are captured before Clear removes the nodes.
        /// "AllThings" is always added first, so it is the only level-0 node at index 0, which the
        /// drag rules reject as a target. Selection and scroll position are restored only after
        /// ResumeLayout.
        /// </summary>
        void BindTag()
        {
            mInBinding = true;
            Tag t = this.SelectedTag;
            if (tvTag.TopNode != null)
            {
                topTag = (Tag)tvTag.TopNode.Tag;
            }

            tvTag.Nodes.Clear();
            tvTag.SuspendLayout();
            TreeNode pNote = GetNode(TagSys.GetFromCacheById("AllThings"));
            tvTag.Nodes.Add(pNote);

            if (isFullMode)
            {
                bindSearchNode();
            }
            Tag p = TagSys.GetFromCacheById(_tagId);
            foreach (Tag c in p.ChildTags)
            {
                // Only top-level children below tagRang1 are skipped. BindTagChild applies no type
                // filter at deeper levels.
                if (c.TagType < emTagType.tagRang1)
                    continue;

                TreeNode cNote = GetNode(c);
                if (cNote != null)
                {
                    tvTag.Nodes.Add(cNote);

                    BindTagChild(cNote, c);
                    // A top-level node with no saved state opens by default, while BindTagChild
                    // leaves unsaved children closed. Newly created top-level tags therefore
                    // appear expanded.
                    if (_tvStatusTemp[c.TagId] == null)
                    {
                        cNote.Expand();
                    }
                    else
                    {
                        bool isExpand = false;
                        Boolean.TryParse(_tvStatusTemp[c.TagId], out isExpand);
                        if (isExpand)
                            cNote.Expand();
                    }
                }
            }
            tvTag.ResumeLayout(true);
            // This goes through the SelectedTag setter. BeforeSelect cancels selections whose
            // action is Unknown unless isRightClick is set, so the restore depends on the last
            // node click.
            this.SelectedTag = t;
            tvTag.TopNode = topNode;
            mInBinding = false;
        }

        /// <summary>
        /// Builds a fixed folder of ready-made condition searches, rebuilt on every bind. Each
        /// child differs only in id, label and expression. For example, "crTime2" becomes TagId
        /// "searchcrTime2" with expression create='-2d~0d'.
        /// </summary>
        private void bindSearchNode()
        {

            Tag p = new Tag();
            p.TagId = "searchDir";
            p.TagType = emTagType.dir;
            p.Expression = "Dir=''";
            p.Name = "常用搜索";
            TreeNode tn = GetNode(p);
            tvTag.Nodes.Add(tn);

            tn.Nodes.Add(GetNode(buildTag("mdTime0", "今天更改", "ModifyTime='0d~0d'")));
            tn.Nodes.Add(GetNode(buildTag("mdTime1", "昨天更改", "ModifyTime='-1d~-1d'")));
            tn.Nodes.Add(GetNode(buildTag("crTime0", "今天添加", "create='0d~0d'")));
            tn.Nodes.Add(GetNode(buildTag("crTime1", "昨天添加", "create='-1d~-1d'")));
            tn.Nodes.Add(GetNode(buildTag("crTime2", "这3天添加", "create='-2d~0d'")));
            tn.Nodes.Add(GetNode(buildTag("fyTime0", "今天完成", "finish='0d~0d'")));
            tn.Nodes.Add(GetNode(buildTag("fyTime2", "昨天完成", "finish='-1d~-1d'")));
            tn.Nodes.Add(GetNode(buildTag("fyTime3", "这3天完成", "finish='-3d~0d'")));

            tn.Nodes.Add(GetNode(buildTag("lev1", "4级事情", "Prority='4'")));
            tn.Nodes.Add(GetNode(buildTag("lev2", "5级事情", "Prority='5'")));


        }
        /// <summary>
        /// Every tag built here is of type condition and carries the SEARCH_CODE prefix. GetNode
        /// therefore shows no count for them, and the edit, drag and menu paths refuse them.
        /// </summary>
        private Tag buildTag(string id, string name, string expression)
        {
            Tag t = new Tag();
            t.TagId = SEARCH_CODE + id;
            t.Name = name;
            t.Expression = expression;
            t.TagType = emTagType.condition;
            return t;
        }
        private TreeNode GetNode(Tag t)
        {
            if (t == null)
                return null;

            string name = t.Name;
            string state = t.Status == emTagStatus.disable ? "(已关闭) " : " ";
            string sum = (t.TagType == emTagType.dir || t.TagId.StartsWith(SEARCH_CODE)) ? "" : t.TodoThingSum.ToString();
            TreeNode note = new TreeNode(name + state + sum);

            // This runs before the _disRange filter, so topNode can be set to a node that is then
            // discarded.
            if (t.Equals(topTag))
            {
                topNode = note;
            }

            if (t.Status == emTagStatus.disable)
            {
                note.ForeColor = TagHelper.TAG_HIDE_COLOR;
            }
            else
                note.ForeColor = Color.Black;

            note.Tag = t;
            // These values are indexes into imgListTree as filled in Load.
            switch (t.TagType)
            {
                case emTagType.@default:
                case emTagType.typical:
                case emTagType.special:
                    note.ImageIndex = note.SelectedImageIndex = 3;
                    break;
                case emTagType.commTag:
                    note.ImageIndex = note.SelectedImageIndex = 1;
                    break;
                case emTagType.dir:
                    note.ImageIndex = note.SelectedImageIndex = 0;
                    break;
                default:
                    note.ImageIndex = note.SelectedImageIndex = 2;
                    break;
            }

            if (!string.IsNullOrWhiteSpace(t.ErrorMsg))
            {
                note.ForeColor = Color.Red;
                note.ToolTipText = "标签定义错误，请更改：" + t.ErrorMsg;
            }

            switch (_disRange)
            {
                case emTagStatus.enable:
                    if (t.Status == emTagStatus.enable)
                        return note;
                    else
                        return null;
                case emTagStatus.disable:
                    if (t.Status == emTagStatus.disable)
                        return note;
                    else
                        return null;
                case emTagStatus.ALL:
                    return note;
            }
            return null;
        }
        /// <summary>
        /// Recursively adds children that pass GetNode. A child is expanded only when the snapshot
        /// holds a parseable "True" for its TagId.
        /// </summary>
        private void BindTagChild(TreeNode note, Tag tag)
        {
            foreach (Tag c in tag.ChildTags)
            {
                TreeNode cNote = GetNode(c);
                if (cNote != null)
                {
                    note.Nodes.Add(cNote);
                    BindTagChild(cNote, c);
                    if (_tvStatusTemp[c.TagId] != null)
                    {
                        bool isExpand = false;
                        Boolean.TryParse(_tvStatusTemp[c.TagId], out isExpand);
                        if (isExpand)
                            cNote.Expand();
                    }
                }
            }
        }
        #endregion


        #region ** TagTreeView Events **

        /// <summary>
        /// Cancels any edit not started by the rename menu. An allowed edit consumes the permit.
        /// </summary>
        private void tvTag_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (!_canEdit)
            {
                e.CancelEdit = true;
                return;
            }
            _canEdit = false;
        }

        /// <summary>
        /// The node text is reset to name plus count, and the edit is cancelled at once, so the
        /// typed label never stays on the node. The change goes only through TagSys.EditName.
        /// Results -3, -1 and 0 restore the in-memory Name and show a message, 2 reports a merge,
        /// and 1 is silent. An empty or unchanged label returns before EditName is called.
        /// </summary>
        private void tvTag_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            Tag t = (Tag)e.Node.Tag;
            string oldName = t.Name;
            e.Node.Text = t.Name + " " + t.TodoThingSum.ToString();
            e.CancelEdit = true;
            if (e.Label == null)
                return;

            string lbl = e.Label.Trim();
            if (lbl == string.Empty)
                return;
            if (t.Name == lbl)
                return;
            t.Name = lbl;
            int ret = new TagSys().EditName(t, oldName);
            switch (ret)
            {
                case -3:
                    {
                        t.Name = oldName;
                        Msg("只有普通类型标签相同名称时可自动合并。");
                    }
                    break;
                case -1:
                    {
                        t.Name = oldName;
                        Msg("此层已有相同名称标签，请重新修改！");
                    }
                    break;
                case 2:
                    {
                        Msg(" 合并标签成功！原标签所属事务已合并，原标签已删除 ");
                    }
                    break;
                case 1:
                    break;
                case 0:
                    t.Name = oldName;
                    Msg("重命名标签失败！");
                    break;
            }
        }

        /// <summary>
        /// Shows the bare name without the status marker or count, so the editor starts from the
        /// real name. The permit must be set before BeginEdit, because BeforeLabelEdit checks it.
        /// </summary>
        private void 更名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedTag == null)
                return;
            tvTag.SelectedNode.Text = SelectedTag.Name;
            _canEdit = true;
            tvTag.SelectedNode.BeginEdit();
        }

        private void 添加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddEdit(SelectedTag, false);
        }

        /// <summary>
        /// In edit mode, null, system and search tags return without opening a dialog. In add mode
        /// the tag, null included, goes to FrmTagSet unchanged. The success message appears only
        /// when the dialog returns OK.
        /// </summary>
        private void AddEdit(Tag t, bool isEdit)
        {
            if (isEdit)
            {
                if (t == null)
                    return;
                if (t.IsSysTag() || t.TagId.StartsWith(SEARCH_CODE))
                    return;
            }
            FrmTagSet fts = new FrmTagSet(t, isEdit);
            if (fts.ShowDialog(FindForm()) == DialogResult.OK)
            {
                Msg((isEdit ? "修改" : "添加") + "标签成功");
            }
        }
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddEdit(SelectedTag, true);
        }

        /// <summary>
        /// Asks for confirmation first and stops on Cancel. Success or failure comes from the bool
        /// that TagSys.Del returns.
        /// </summary>
        private void Del()
        {
            if (SelectedTag == null)
                return;

            if (MessageBoxMy.MsgBoxMy(FindForm(), "确定删除标签:" + SelectedTag.Name + " 及其所有子标签？" + Environment.NewLine + Environment.NewLine + "将彻底删除，不能还原！"
                            , "提示", MessageBoxMy.emMsgIcon.Question, false) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }



            TagSys ts = new TagSys();
            if (ts.Del(SelectedTag))
            {
                Msg("删除标签成功。");
            }
            else
            {
                Msg("删除标签失败！");
            }
        }

        /// <summary>
        /// Sends TagSys.EditState a clone with the status flipped. Only on success is the selected
        /// node's text and colour updated in place, without a rebuild.
        /// </summary>
        private void tsmiHide_Click(object sender, EventArgs e)
        {
            if (SelectedTag == null)
                return;
            TreeNode note = tvTag.SelectedNode;
            Tag t = (Tag)SelectedTag.Clone();
            t.Status = t.Status == emTagStatus.disable ? emTagStatus.enable : emTagStatus.disable;
            if (new TagSys().EditState(t))
            {
                note.Text = t.Name + (t.Status == emTagStatus.disable ? "(关闭) " : " ") + t.TodoThingSum.ToString();
                note.ForeColor = t.Status == emTagStatus.disable ? TagHelper.TAG_HIDE_COLOR : Color.Black;
            }
            else
            {
                Msg("设置失败！");
            }
        }

        /// <summary>
        /// Switches between showing enabled tags and showing all tags. The menu image serves as the
        /// check mark, and a rebuild applies the new filter.
        /// </summary>
        private void tsmiStop_Click(object sender, EventArgs e)
        {
            _disRange = _disRange == emTagStatus.enable ? emTagStatus.ALL : emTagStatus.enable;
            if (_disRange == emTagStatus.enable)
            {
                disHideTsmi.Image = null;
            }
            else
            {
                disHideTsmi.Image = Resources.dui;
            }
            BindTagRe();
        }

        private void tsmiDel_Click(object sender, EventArgs e)
        {
            Del();
        }



        /// <summary>
        /// Set on every node mouse click. While true, AfterSelect raises no TagSelected, and
        /// BeforeSelect lets Unknown-action selections through.
        /// </summary>
        bool isRightClick;
        /// <summary>
        /// A directory node is still recorded in _selectedTag but is not announced to TagSelected
        /// listeners.
        /// </summary>
        private void tvTag_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
                return;
            if (isRightClick)
                return;

            _selectedTag = (Tag)e.Node.Tag;
            if (_selectedTag.TagType == emTagType.dir)
            {
                return;
            }
            if (TagSelected != null)
                TagSelected(this, e);
        }

        /// <summary>
        /// Cancels selections whose action is Unknown, such as those made by setting SelectedNode
        /// in code, unless the last node click was a right click.
        /// </summary>
        private void tvTag_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Action == TreeViewAction.Unknown && !isRightClick)
                e.Cancel = true;

        }
        /// <summary>
        /// A single left click on a directory toggles it open or closed. Clicks with Clicks above 1
        /// are left to NodeMouseDoubleClick.
        /// </summary>
        private void tvTag_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            isRightClick = (e.Button == MouseButtons.Right);
            if (isRightClick)
            {
                return;
            }
            if (e.Clicks > 1)
                return;
            if (((Tag)e.Node.Tag).TagType == emTagType.dir)
            {
                e.Node.Toggle();
            }
        }
        private void tvTag_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (IsFullMode && e.Button == MouseButtons.Left)
                AddEdit(SelectedTag, true);
        }

        private void tsmiAddToDesk_Click(object sender, EventArgs e)
        {
            if (SelectedTag == null)
                return;
            ConfigCenter cc = new ConfigCenter();
            cc.AddDeskWin(FindForm(), SelectedTag.TagId, emThingListType.Tag);
        }

        /// <summary>
        /// Stops if the button already exists. Otherwise it adds the button through a ConfigCenter
        /// instance and to the static list, then assigns the list to itself so the ToolBtnsConfig
        /// setter runs with the new entry.
        /// </summary>
        private void tsmiAddToTopMenu_Click(object sender, EventArgs e)
        {
            if (SelectedTag == null)
                return;
            ThingListParam tp = new ThingListParam();
            tp.Factor = SelectedTag.TagId;
            tp.ListType = emThingListType.Tag;
            if (new ConfigCenter().IsHaveToolBtn(tp))
            {
                Msg("快捷栏已有此按钮");
                return;
            }
            new ConfigCenter().AddToolBtn(tp);
            ConfigCenter.ToolBtnsConfig.Add(tp);
            ConfigCenter.ToolBtnsConfig = ConfigCenter.ToolBtnsConfig;
        }
        #endregion

        #region ** TagTreeView DragDrop **
        /// <summary>
        /// The drag payload is the Tag object itself, and DragOver and DragDrop read it back by
        /// typeof(Tag). Search tags cannot be dragged.
        /// </summary>
        private void tvTag_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!IsFullMode)
                return;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                TreeNode note = (TreeNode)e.Item;
                Tag t = (Tag)note.Tag;
                if (t.TagId.StartsWith(SEARCH_CODE))
                {
                    return;
                }
                DoDragDrop(t, DragDropEffects.All);
            }
        }

        private void tvTag_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(typeof(Tag)) == null && e.Data.GetData(typeof(ThingItemData)) == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// A thing may land only on commTag or wangCan nodes. A tag cannot land on the first root,
        /// on a search node including searchDir, or where TagSys.IsChilder(target id, dragged tag)
        /// is true. A tag whose own type is below tagRang1 is refused everywhere.
        /// </summary>
        private void tvTag_DragOver(object sender, DragEventArgs e)
        {
            TreeNode note = tvTag.GetNodeAt(tvTag.PointToClient(new Point(e.X, e.Y)));
            if (note == null)
                return;
            tvTag.NoteHover(note);

            //事务拖到标签上
            if (e.Data.GetData(typeof(ThingItemData)) != null)
            {
                Tag tagTo = (Tag)note.Tag;
                if (tagTo != null && (tagTo.TagType == emTagType.commTag || tagTo.TagType == emTagType.wangCan))
                {
                    e.Effect = e.AllowedEffect;
                    return;
                }
                e.Effect = DragDropEffects.None;
                return;
            }

            //拖动的标签
            Tag tag = (Tag)e.Data.GetData(typeof(Tag));
            if (tag != null)
            {
                if ((note.Level == 0 && note.Index < 1) || tag.TagType < emTagType.tagRang1
                    || ((Tag)note.Tag).TagId.StartsWith(SEARCH_CODE))
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                if (TagSys.IsChilder(((Tag)note.Tag).TagId, tag))
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                e.Effect = e.AllowedEffect;
                return;
            }
            e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// Any KeyState bit at drop time, such as Shift (4) or Ctrl (8), aborts the drop. The
        /// object stored under the ThingItemData format is read as a Thing. When present it is
        /// handled as a thing drop, before the tag-drop checks.
        /// </summary>
        private void tvTag_DragDrop(object sender, DragEventArgs e)
        {
            if (e.KeyState > 0)
                return;
            Thing ev = (Thing)e.Data.GetData(typeof(ThingItemData));
            TreeNode note = tvTag.GetNodeAt(tvTag.PointToClient(new Point(e.X, e.Y)));
            if (note == null)
                return;
            Tag t2 = (Tag)note.Tag;

            if (ev != null)
            {
                EventAddTag(t2, ev);
                return;
            }

            if ((note.Level == 0 && note.Index < 1) || t2.TagId.StartsWith(SEARCH_CODE)) return;

            Tag t = (Tag)e.Data.GetData(typeof(Tag));
            if (t.TagType < emTagType.tagRang1)
                return;

            SetSort(t, t2);
        }

        #endregion

        #region ** Broker Function **

        /// <summary>
        /// Turns ThingAddOneTag's return code into a message. A code that is not listed leaves msg
        /// empty, and nothing is shown.
        /// </summary>
        private void EventAddTag(Tag t, Thing ev)
        {
            string msg = "";
            switch (new ThingSys().ThingAddOneTag(ev, t))
            {
                case 0:
                    msg = "设置标签失败";
                    break;
                case 1:
                    msg = "设置" + (t.TagType == emTagType.singleTime ? "时间" : "") + "标签成功";
                    break;
                case -2:
                    msg = "禁止设置条件类标签";
                    break;
                case -3:
                    msg = "此事务已有此标签";
                    break;
            }
            if (msg != string.Empty) Msg(msg);
        }

        /// <summary>
        /// Repeats the self and IsChilder guards before calling TagSys.SetSort. Codes 1 and -1 pass
        /// silently; 0, -2 and -3 show their messages.
        /// </summary>
        private void SetSort(Tag t, Tag targetTag)
        {
            if (t == null || targetTag == null || t.TagId == targetTag.TagId)
                return;
            if (TagSys.IsChilder(targetTag.TagId, t))
            {
                return;
            }
            switch (new TagSys().SetSort(t, targetTag))
            {
                case 1:
                    break;
                case 0:
                    Msg("设置标签失败");
                    break;
                case -1:
                    break;
                case -2:
                    Msg("设置标签失败！同一层内禁止相同名称标签。");
                    break;
                case -3:
                    Msg("设置标签失败！禁止父标签是其子孙标签。");
                    break;
            }
        }
        #endregion


        private void Msg(string msg)
        {
            WUITool.DisFrmMsg(msg, ConfigCenter.InnerForm);
        }

        private void MainForm_TagTsbtnClick(object sender, EventArgs e)
        {
            ConfigCenter.MainForm.AddTextFocus();
        }

        /// <summary>
        /// Skipped during BindTag. Otherwise it snapshots the whole tree and hands the collection
        /// to ConfigCenter.TagTreeStatus, which Load reads back.
        /// </summary>
        private void SaveTagTreeStatus()
        {
            if (mInBinding)
                return;
            this.BuildTreeStatus();
            ConfigCenter.TagTreeStatus = this._tvStatusTemp;
        }

        public void SetTagTreeFocus()
        {
            tvTag.Focus();
        }

        #region 右键菜单

        /// <summary>
        /// With no selection the items keep their previous state. For "searchDir", b is false, so
        /// every listed item is disabled. A default-type tag disables the edit items but keeps the
        /// desk and toolbar items. A directory keeps the edit items but disables the desk and
        /// toolbar items.
        /// </summary>
        private void cmsTag_Opening(object sender, CancelEventArgs e)
        {
            if (SelectedTag == null)
                return;

            emTagType tt = SelectedTag.TagType;
            bool b = !SelectedTag.TagId.StartsWith(SEARCH_CODE);
            bool tbl = tt == emTagType.@default ? false : b;
            tsmiAddChild.Enabled = tbl;
            tsmiDel.Enabled = tbl;
            tsmiEdit.Enabled = tbl;
            tsmiStop.Enabled = tbl;
            tsmiRename.Enabled = tbl;
            tsmiAddToDesk.Enabled = (tt == emTagType.dir ? false : b);
            tsmiAddToTopMenu.Enabled = (tt == emTagType.dir ? false : b);
        }

        #endregion

        /// <summary>
        /// When the selected tag is below tagRang1, null is passed so the new tag is not placed
        /// under it.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (SelectedTag != null && SelectedTag.TagType < emTagType.tagRang1)
            {
                AddEdit(null, false);
                return;
            }
            AddEdit(SelectedTag, false);
        }

        /// <summary>
        /// Clearing the selection when focus leaves means the menu and button handlers see no tag
        /// until a node is picked again.
        /// </summary>
        private void FrmTagList_Leave(object sender, EventArgs e)
        {
            this.SelectedTag = null;
        }

        private void tvTag_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            SaveTagTreeStatus();
        }

        private void tvTag_AfterExpand(object sender, TreeViewEventArgs e)
        {
            SaveTagTreeStatus();
        }

        private void btnOutlineSelecty_Click(object sender, EventArgs e)
        {
            ConfigCenter.MainForm.openOutLineSelect();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private SelvetixTreeView tvTag;
        private System.Windows.Forms.ContextMenuStrip cmsTag;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem disHideTsmi;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imgListTree;
        private System.Windows.Forms.ToolStripMenuItem tsmiDel;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddChild;
        private System.Windows.Forms.ToolStripMenuItem tsmiRename;
        private System.Windows.Forms.ToolStripMenuItem tsmiStop;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddToDesk;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddToTopMenu;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnOutlineSelecty;

        /// <summary>
        /// Frees the designer components. Event handlers are removed separately in
        /// UcTagList_Disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The menu wiring crosses the names: tsmiStop ("关闭/启用") calls tsmiHide_Click, and
        /// disHideTsmi calls tsmiStop_Click. tvTag gets LabelEdit and AllowDrop here, which the
        /// label-edit and drag handlers rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.Label label1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTagList));
            this.btnAdd = new System.Windows.Forms.Button();
            this.tsmiDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddToDesk = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddToTopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddChild = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTag = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.disHideTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnOutlineSelecty = new System.Windows.Forms.Button();
            this.imgListTree = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvTag = new SelvetixTreeView();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            label1 = new System.Windows.Forms.Label();
            this.cmsTag.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(187, 6);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 12);
            label1.TabIndex = 0;
            label1.Text = "标签分类";
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Image = Resources.@add;
            this.btnAdd.Location = new System.Drawing.Point(171, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(30, 30);
            this.btnAdd.TabIndex = 12;
            this.toolTip1.SetToolTip(this.btnAdd, "添加标签");
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tsmiDel
            // 
            this.tsmiDel.Name = "tsmiDel";
            this.tsmiDel.Size = new System.Drawing.Size(190, 22);
            this.tsmiDel.Text = "删除";
            this.tsmiDel.Click += new System.EventHandler(this.tsmiDel_Click);
            // 
            // tsmiRename
            // 
            this.tsmiRename.Name = "tsmiRename";
            this.tsmiRename.Size = new System.Drawing.Size(190, 22);
            this.tsmiRename.Text = "重命名";
            this.tsmiRename.Click += new System.EventHandler(this.更名ToolStripMenuItem_Click);
            // 
            // tsmiStop
            // 
            this.tsmiStop.Name = "tsmiStop";
            this.tsmiStop.Size = new System.Drawing.Size(190, 22);
            this.tsmiStop.Text = "关闭/启用";
            this.tsmiStop.Click += new System.EventHandler(this.tsmiHide_Click);
            // 
            // tsmiAddToDesk
            // 
            this.tsmiAddToDesk.Image = Resources.calendar;
            this.tsmiAddToDesk.Name = "tsmiAddToDesk";
            this.tsmiAddToDesk.Size = new System.Drawing.Size(190, 22);
            this.tsmiAddToDesk.Text = "添加桌面窗口";
            this.tsmiAddToDesk.Click += new System.EventHandler(this.tsmiAddToDesk_Click);
            // 
            // tsmiAddToTopMenu
            // 
            this.tsmiAddToTopMenu.Name = "tsmiAddToTopMenu";
            this.tsmiAddToTopMenu.Size = new System.Drawing.Size(190, 22);
            this.tsmiAddToTopMenu.Text = "添加到顶部快捷按钮栏";
            this.tsmiAddToTopMenu.Click += new System.EventHandler(this.tsmiAddToTopMenu_Click);
            // 
            // tsmiAddChild
            // 
            this.tsmiAddChild.Image = Resources.@add;
            this.tsmiAddChild.Name = "tsmiAddChild";
            this.tsmiAddChild.Size = new System.Drawing.Size(190, 22);
            this.tsmiAddChild.Text = "添加子标签";
            this.tsmiAddChild.Click += new System.EventHandler(this.添加ToolStripMenuItem_Click);
            // 
            // cmsTag
            // 
            this.cmsTag.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddChild,
            this.tsmiEdit,
            this.tsmiDel,
            this.tsmiRename,
            this.tsmiStop,
            this.toolStripSeparator2,
            this.tsmiAddToDesk,
            this.tsmiAddToTopMenu,
            toolStripSeparator1,
            this.disHideTsmi});
            this.cmsTag.Name = "cmsTag";
            this.cmsTag.Size = new System.Drawing.Size(191, 192);
            this.cmsTag.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTag_Opening);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Image = Resources.@set;
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(190, 22);
            this.tsmiEdit.Text = "修改(或双击)";
            this.tsmiEdit.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(187, 6);
            // 
            // disHideTsmi
            // 
            this.disHideTsmi.Name = "disHideTsmi";
            this.disHideTsmi.Size = new System.Drawing.Size(190, 22);
            this.disHideTsmi.Text = "显示已关闭的标签";
            this.disHideTsmi.Click += new System.EventHandler(this.tsmiStop_Click);
            // 
            // btnOutlineSelecty
            // 
            this.btnOutlineSelecty.BackColor = System.Drawing.Color.Transparent;
            this.btnOutlineSelecty.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOutlineSelecty.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnOutlineSelecty.FlatAppearance.BorderSize = 0;
            this.btnOutlineSelecty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOutlineSelecty.Image = Resources.hearGray;
            this.btnOutlineSelecty.Location = new System.Drawing.Point(141, 0);
            this.btnOutlineSelecty.Name = "btnOutlineSelecty";
            this.btnOutlineSelecty.Size = new System.Drawing.Size(30, 30);
            this.btnOutlineSelecty.TabIndex = 13;
            this.toolTip1.SetToolTip(this.btnOutlineSelecty, "打开收藏 快捷键：Ctrl + U");
            this.btnOutlineSelecty.UseVisualStyleBackColor = false;
            this.btnOutlineSelecty.Click += new System.EventHandler(this.btnOutlineSelecty_Click);
            // 
            // imgListTree
            // 
            this.imgListTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgListTree.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListTree.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.btnOutlineSelecty);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(201, 30);
            this.panel1.TabIndex = 11;
            // 
            // tvTag
            // 
            this.tvTag.AllowDrop = true;
            this.tvTag.BackColor = System.Drawing.Color.White;
            this.tvTag.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvTag.CausesValidation = false;
            this.tvTag.ContextMenuStrip = this.cmsTag;
            this.tvTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvTag.EnterColor = System.Drawing.Color.Gainsboro;
            this.tvTag.FullRowSelect = true;
            this.tvTag.ImageIndex = 0;
            this.tvTag.ImageList = this.imgListTree;
            this.tvTag.Indent = 15;
            this.tvTag.ItemHeight = 25;
            this.tvTag.LabelEdit = true;
            this.tvTag.Location = new System.Drawing.Point(0, 30);
            this.tvTag.Name = "tvTag";
            this.tvTag.SelectedImageIndex = 0;
            this.tvTag.ShowLines = false;
            this.tvTag.ShowNodeToolTips = true;
            this.tvTag.Size = new System.Drawing.Size(201, 424);
            this.tvTag.TabIndex = 10;
            this.tvTag.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvTag_BeforeLabelEdit);
            this.tvTag.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvTag_AfterLabelEdit);
            this.tvTag.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvTag_AfterCollapse);
            this.tvTag.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvTag_AfterExpand);
            this.tvTag.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvTag_ItemDrag);
            this.tvTag.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvTag_BeforeSelect);
            this.tvTag.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTag_AfterSelect);
            this.tvTag.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTag_NodeMouseClick);
            this.tvTag.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTag_NodeMouseDoubleClick);
            this.tvTag.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvTag_DragDrop);
            this.tvTag.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvTag_DragEnter);
            this.tvTag.DragOver += new System.Windows.Forms.DragEventHandler(this.tvTag_DragOver);
            // 
            // FrmTagList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(201, 454);
            this.Controls.Add(this.tvTag);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmTagList";
            this.Text = "FrmTagList";
            this.Load += new System.EventHandler(this.FrmTagList_Load);
            this.Shown += new System.EventHandler(this.FrmTagList_Shown);
            this.Leave += new System.EventHandler(this.FrmTagList_Leave);
            this.cmsTag.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
