/*
 * Shows one item and its descendants as an indented, expandable list in a virtual-mode grid. Menu,
 * toolbar, mouse and drag actions on the rows become calls on ThingSys, ThingHelper and
 * ConfigCenter. BindData sets the root item and asks ListTreeDataProvider to build the flat row
 * list for the current status filter. It then sizes the grid, and CellValueNeeded pulls each row's
 * value from that list by index. Changes reported through static ThingSys, SyncDataSys and TagSys
 * events are posted back through the captured synchronization context and rebuild the rows,
 * keeping the scroll position and selection. The three mode flags should be set before the form
 * loads, because the load handler reads them once to choose columns and menus. Host code listens
 * to the public events to add, select or leave items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System.Drawing;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Selvetix.dorviRo.WinPc.WinUI.Controls;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public class FrmListTree : Form
    {
        public FrmListTree()
        {
            InitializeComponent();
            // Captures the context of the thread that builds the form. Handlers for the static
            // system events can then queue their rebinds onto it with Post instead of touching the
            // grid from the raising thread.
            m_SyncContext = System.Threading.SynchronizationContext.Current;
            // The graphics object for the whole screen is used only to read the horizontal DPI and
            // is disposed at the end of the block.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // DpiX is a float, so the scale is fractional: 96 DPI gives 40, 120 DPI gives 50
                // and 144 DPI gives 60.
                int fcH = (int)(40 * (g.DpiX / 96));
                // Heights under 50 are kept; larger ones are trimmed by 5. So 96 DPI yields 40,
                // 120 DPI yields 45 and 144 DPI yields 55.
                dvList.RowTemplate.Height = fcH < 50 ? fcH : fcH - 5;
            }
            lblTitle.Text = "";
            mDataProvider = new ListTreeDataProvider();
        }

        #region 属性
        /// <summary>
        /// Read by the load handler to show the select column, hide the status column, forbid
        /// multi-select and drag, and cancel the context menu. Setting it after load changes only
        /// the code paths that test it at run time.
        /// </summary>
        bool mIsSelectThingMode = false;
        /// <summary>
        /// 是否为选择模式
        /// </summary>
        public bool IsSelectThingMode
        {
            get { return mIsSelectThingMode; }
            set { mIsSelectThingMode = value; }
        }

        /// <summary>
        /// Like select mode, it skips the saved filter and status persistence, and it hides both
        /// extra columns at load.
        /// </summary>
        bool mIsTestMode = false;
        /// <summary>
        /// 是否为测试模式
        /// </summary>
        public bool IsTestMode
        {
            get { return mIsTestMode; }
            set { mIsTestMode = value; }
        }

        /// <summary>
        /// Desk mode titles the list with its row count, opens items for editing instead of
        /// drilling into them, and never raises ThingSelected from row changes.
        /// </summary>
        bool mInDesk = false;
        public bool IsInDesk
        {
            get { return mInDesk; }
            set { mInDesk = value; }
        }
        #endregion
        #region 公共属性与方法
        /// <summary>
        /// Owns the flat row list the grid shows. Every grid row index is an index into its List,
        /// so the grid row count must be reset whenever the provider rebinds or toggles.
        /// </summary>
        ListTreeDataProvider mDataProvider;
        /// <summary>
        /// 当前树状列表绑定的事情
        /// </summary>
        Thing mTreeThing = null;
        public Thing TreeThing { get { return mTreeThing; } }
        /// <summary>
        /// 绑定使用一个 Thing 事情为树形列表的根事情（节点）
        /// </summary>
        /// <param name="thing">绑定事情节点为树形列表的根事情（节点）</param>
        public void BindData(Thing thing)
        {
            if (thing == null)
            {
                return;
            }
            mTreeThing = thing;
            if (!IsSelectThingMode && !IsTestMode && !IsInDesk)
            {
                // The saved filter is applied before the data is bound.
                CurrStatus = ConfigCenter.GetThingTreeStatus(mTreeThing.ThingId);
                // Records this tree as the default view, only when the list is neither a picker, a
                // test list nor a desk window.
                ConfigCenter.DefViewListParam = new ThingListParam(emThingListType.Tree, thing.ThingId);
            }
            BindDataAndGridView();
            if (ListChanged != null)
            {
                ListChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 视图列表改变
        /// </summary>
        public event EventHandler ListChanged;

        /// <summary>
        /// 获取数据并绑定到GridView
        /// </summary>
        private void BindDataAndGridView()
        {
            // The provider must rebuild its list before BindGridView runs, because the grid row
            // count is read from that list.
            mDataProvider.BindData(mTreeThing, CurrStatus);
            BindGridView();
        }

        /// <summary>
        /// 按数据行数绑定GridView
        /// </summary>
        private void BindGridView()
        {
            // Set while rows are replaced so that RowEnter events fired by the grid during the
            // rebuild do not raise ThingSelected.
            mIsBindGriding = true;
            dvList.Rows.Clear();
            if (mDataProvider.List != null)
            {
                // In virtual mode this only sets how many rows exist; their contents come later
                // from CellValueNeeded.
                dvList.RowCount = mDataProvider.List.Count;
            }
            dvList.CurrentCell = null;
            // Resetting the remembered row makes the next RowEnter count as a new row, even if it
            // has the same index as before the rebind.
            mRowEnterRowIndex = -1;
            mIsBindGriding = false;
            // Desk windows show the number of rows, for example "12"; other windows show the root
            // item's title.
            lblTitle.Text = IsInDesk ? mDataProvider.List.Count.ToString() : mTreeThing.Title;
        }
        #endregion

        #region 窗口事件

        /// <summary>
        /// 窗口初始化
        /// </summary>
        private void FrmListTree_Load(object sender, EventArgs e)
        {
            // Columns are indexed by position: 0 is the tree text, 1 the finished checkbox and 2
            // the select link. Select mode swaps the checkbox for the link, and test mode then
            // hides both.
            dvList.Columns[2].Visible = mIsSelectThingMode;
            dvList.Columns[1].Visible = !mIsSelectThingMode;
            if (IsTestMode)
            {
                dvList.Columns[1].Visible = dvList.Columns[2].Visible = false;
            }
            // These handlers hook static events, so they stay referenced after the form closes
            // unless the Disposed handler removes them.
            ThingSys.EventHandled += new TtThingHandler(ThingSys_EventHandled);
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            TagSys.TagHandled += new TagHandler(TagSys_TagHandled);
            this.Disposed += new EventHandler(FrmListTree_Disposed);
            if (IsSelectThingMode || IsTestMode)//当选择模式时,事件开放给事件接收者，自身不显示菜单
            {
                dvList.MultiSelect = false;//选择模式为禁选择多行
                dvList.AllowDrop = false;//选择模式为禁止拖动
                tsbtnOut.Visible = tsbtnAddNote.Visible = false;
            }
            if (IsInDesk)
            {
                tsbtnAddNote.Visible = false;
                tsmiListToDesk.Visible = false;
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        void FrmListTree_Disposed(object sender, EventArgs e)
        {
            // Removing with a new delegate instance works because delegates compare equal by
            // target object and method.
            TagSys.TagHandled -= new TagHandler(TagSys_TagHandled);
            ThingSys.EventHandled -= new TtThingHandler(ThingSys_EventHandled);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            this.Disposed -= new EventHandler(FrmListTree_Disposed);
        }
        #endregion

        #region 下级列表事件

        /// <summary>
        /// 按下鼠标左键行Index
        /// </summary>
        int mMouseDownRowIndex = -1;
        /// <summary>
        /// Row index of the last RowEnter that was acted on, so repeated RowEnter events for the
        /// same row are ignored.
        /// </summary>
        int mRowEnterRowIndex = -1;
        bool mIsBindGriding = false;
        /// <summary>
        /// True between DragEnter and drop or leave; sync completions skip their rebind while it is
        /// set so the rows are not replaced under the drag.
        /// </summary>
        bool mDraging = false;
        /// <summary>
        /// Time of the last RowEnter in ticks of 100 ns, compared against clicks to tell a
        /// selecting click from a drilling click.
        /// </summary>
        long mRowEnterTicks = 0;

        /// <summary>
        /// 显示右键菜单前事件
        /// </summary>
        private void cmsMain_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the menu from showing in select mode; the visibility work below
            // still runs but has no visible effect.
            if (IsSelectThingMode)
            {
                e.Cancel = true;
            }
            foreach (var v in cmsMain.Items)
            {
                ((ToolStripItem)v).Visible = true;
            }
            tsmiRecurLook.Visible = false;
            // With more than one selected cell, single-item actions such as add, alarm, edit and
            // desk or toolbar pinning are hidden, while bulk actions and merge stay visible.
            if (IsSelectMore)//多项选择菜单
            {
                bool notshow = false;
                tsmiAddBelow.Visible = tsmiAddBrother.Visible = tsmiAddChild.Visible = tsmiSetAlarm.Visible = tsmiOpenEdit.Visible = tsmiThingAddToDesk.Visible = notshow;
                tsmiThingAddToSortMenu.Visible = tsp1.Visible = notshow;
                return;
            }
            // Merge needs several items, so it is hidden for a single selection; the recurrence
            // view is offered only when the current row is a recurring item.
            tsmiMerge.Visible = false;
            if (ListCurrRowData != null && ListCurrRowData.Thing.RecuType != emThingRecurType.NoRecur)
            {
                tsmiRecurLook.Visible = true;
            }
        }

        /// <summary>
        /// 查看重复事情序列
        /// </summary>
        private void tsmiRecurLook_Click(object sender, EventArgs e)
        {
            if (ListCurrRowData == null)
            {
                return;
            }
            new ThingHelper().OpenRecurListFrom(this, ListCurrRowData.Thing.ThingId);
        }


        /// <summary>
        /// 增加子事情
        /// </summary>
        private void tsmiAddChild_Click(object sender, EventArgs e)
        {
            if (ListCurrRowData == null)
            {
                return;
            }
            // The child add is rejected for recurring items, and nothing happens when no host has
            // subscribed to ThingAddClick.
            Thing note = ListCurrRowData.Thing;
            if (note == null || ThingAddClick == null)
            {
                return;
            }
            if (note.RecuType != emThingRecurType.NoRecur)
            {
                DisMsg("重复事情禁止添加子事情", false);
                return;
            }
            ThingAddClick(new ThingAddArgs(emThingDoType.AddChild, note.ThingId, "", ""));
        }

        /// <summary>
        /// 添加兄弟事情
        /// </summary>
        private void tsmiAddBrother_Click(object sender, EventArgs e)
        {
            if (ListCurrRowData == null)
            {
                return;
            }
            Thing thing = ListCurrRowData.Thing;
            if (thing == null || ThingAddClick == null)
            {
                return;
            }
            // Adds a sibling above the current row; the host handles the actual creation through
            // ThingAddClick.
            ThingAddClick(new ThingAddArgs(emThingDoType.AddAbove, thing.ThingId, "", ""));
        }

        /// <summary>
        /// 添加弟
        /// </summary>
        private void tsmiAddBelow_Click(object sender, EventArgs e)
        {
            if (ListCurrRowData == null)
            {
                return;
            }
            Thing thing = ListCurrRowData.Thing;
            if (thing == null || ThingAddClick == null)
            {
                return;
            }
            ThingAddClick(new ThingAddArgs(emThingDoType.AddBelow, thing.ThingId, "", ""));
        }

        /// <summary>
        /// 移动到
        /// </summary>
        private void tsmiParent_Click_1(object sender, EventArgs e)
        {
            // GetSelectThings has already shown a message when it returns null.
            IList<Thing> list = GetSelectThings();
            if (list == null)
            {
                return;
            }
            FrmThingSelect frm = new FrmThingSelect(new ThingListParam(emThingListType.Tree, mTreeThing.ThingId));
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ThingSys ns = new ThingSys();
                Thing parent = frm.selectThing;
                List<Thing> selectls = new List<Thing>();
                foreach (Thing thing in list)
                {
                    // "0" stands for the top level when the picker returns no item. Each selected
                    // item that would become its own descendant is reported by title and dropped,
                    // while the rest still move.
                    if (ns.IsSelfOrChild(thing.ThingId, parent == null ? "0" : parent.ThingId))
                    {
                        Tool.DisFrmMsg("上级不能是自己或子孙:" + thing.Title, this);
                        continue;
                    }
                    selectls.Add(thing);
                }
                if (selectls.Count < 1)
                {
                    return;
                }
                MoveToParent(selectls, frm.selectThing);
            }
        }

        /// <summary>
        /// Passing "0" as the new parent moves the items to the top level. Items moved under an
        /// encrypted parent are encrypted along with their attachments, and only after the parent
        /// change succeeds.
        /// </summary>
        void MoveToParent(IList<Thing> ls, Thing target)
        {
            if (new ThingSys().SetParent(ls, target == null ? "0" : target.ThingId))
            {
                if (target != null && target.IsEncrypt)
                {
                    new ThingHelper().DataAndAnnexEncryDecry(ls, true, false);
                }
            }
            else
            {
                Tool.DisFrmMsg("保存失败", this);
            }
        }

        /// <summary>
        /// 打开窗口编辑
        /// </summary>
        private void tsmiOpenEdit_Click(object sender, EventArgs e)
        {
            if (ListCurrRowData == null)
            {
                return;
            }
            new ThingHelper().OpenEditFrom(this, ListCurrRowData.Thing);
        }

        /// <summary>
        /// 合并到一个事情
        /// </summary>
        private void tsmiMerge_Click(object sender, EventArgs e)
        {
            IList<Thing> ls = GetSelectThings();
            if (ls == null)
            {
                return;
            }
            new ThingHelper().OpenMergeFrom(this, ls);
        }

        /// <summary>
        /// 合并为一个事情并复制
        /// </summary>
        private void tsmiCopyToOne_Click(object sender, EventArgs e)
        {
            IList<Thing> ls = GetSelectThings();
            if (ls == null)
            {
                return;
            }
            new ThingHelper().OpenCopyToOneFrom(this, ls);
        }

        /// <summary>
        /// 结束事情
        /// </summary>
        private void tsmiFinish_Click(object sender, EventArgs e)
        {
            IList<Thing> ls = GetSelectThings();
            if (ls == null)
            {
                return;
            }
            // One confirmation covers the whole selection. Each item that still has open
            // descendants then asks again, and a declined item is dropped from the list while the
            // others are still finished.
            if (MessageBoxMy.MsgBoxMy(this.FindForm(), "结束选中事情？") != DialogResult.OK)
            {
                return;
            }
            List<Thing> errls = new List<Thing>();
            foreach (Thing thing in ls)
            {
                int sum = ThingSys.GetChildSum(thing.ThingId, emThingStatus.Todo);
                if (sum > 0 && MessageBoxMy.MsgBoxMy(this.FindForm(), thing.Title + " 有 " + sum + "条待办事情,，确定结束此事情及所有未结束的子孙事情？") != DialogResult.OK)
                {
                    errls.Add(thing);
                }
            }
            foreach (Thing note in errls)//移出未确认结束的事情
            {
                ls.Remove(note);
            }
            if (ls.Count < 1)
            {
                return;
            }
            new ThingSys().SetCompleted(ls, true);
        }

        private void tsmSetTime_Click(object sender, EventArgs e)
        {
            IList<Thing> ls = GetSelectThings();
            if (ls == null)
            {
                return;
            }
            IList<Thing> toolbarList = new List<Thing>();
            foreach (Thing thing in ls)
            {
                // Only plain items can carry times; folders are filtered out, and if nothing is
                // left the dialog never opens.
                if (thing.ThingType == emThingType.Thing)
                {
                    toolbarList.Add(thing);
                }
            }
            if (toolbarList.Count < 1)
            {
                DisMsg("文件夹不能设置时间",false);
                return;
            }
            FrmSetTime frm = new FrmSetTime(toolbarList);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                DisMsg("设置时间成功", true);
            }
        }

        private void tsmiLev1_Click(object sender, EventArgs e)
        {
            IList<Thing> ls = GetSelectThings();
            if (ls == null)
            {
                return;
            }
            // The five level menu items share this handler, and each item's Tag "1" to "5" is
            // parsed into the priority that is set.
            new ThingSys().SetPriority(ls, int.Parse(((ToolStripItem)sender).Tag.ToString()));
        }

        private void tsmiSetOften_Click(object sender, EventArgs e)
        {
            IList<Thing> ls = GetSelectThings();
            if (ls == null)
            {
                return;
            }
            new ThingSys().SetOften(ls, true);
            DisMsg("设置常用成功", true);
        }

        private void tsmiCancleOften_Click(object sender, EventArgs e)
        {
            IList<Thing> ls = GetSelectThings();
            if (ls == null)
            {
                return;
            }
            new ThingSys().SetOften(ls, false);
            DisMsg("取消常用成功", true);
        }

        /// <summary>
        /// 加密
        /// </summary>
        private void tsmiEncrty_Click(object sender, EventArgs e)
        {
            // Encryption proceeds only after the password check passes and a selection exists. The
            // status text is shown on the main window before the work starts.
            if (!ThingHelper.IsSetEncrityPw(this))
            {
                return;
            }
            IList<Thing> ls = GetSelectThings();
            if (ls == null)
            {
                return;
            }
            Tool.DisMsgAtMain("加密...");
            new ThingHelper().DataAndAnnexEncryDecry(ls, true, true);
        }

        /// <summary>
        /// 解密
        /// </summary>
        private void tsmiDecrty_Click(object sender, EventArgs e)
        {
            // Decryption is gated by the note password check in the same way as encryption.
            if (!ThingHelper.VaildNotePw(this))
            {
                return;
            }
            IList<Thing> ls = GetSelectThings();
            if (ls == null)
            {
                return;
            }
            Tool.DisMsgAtMain("解密...");
            new ThingHelper().DataAndAnnexEncryDecry(ls, false, true);
        }

        private void tsmiSetAlarm_Click(object sender, EventArgs e)
        {
            if (ListCurrRowData == null)
            {
                return;
            }
            FrmSetAlarm frm = new FrmSetAlarm(ListCurrRowData.Thing);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                DisMsg("设置提醒成功", true);
            }
        }

        private void tsmiEditTag_Click(object sender, EventArgs e)
        {
            IList<Thing> ls = GetSelectThings();
            if (ls == null)
            {
                return;
            }
            new ThingHelper().SetTag(this, ls);
        }

        private void tsmiThingToDesk_Click(object sender, EventArgs e)
        {
            if (ListCurrRowData == null)
            {
                return;
            }
            // Recurring items are refused before a desk window is created for the item.
            if (ListCurrRowData.Thing.RecuType != emThingRecurType.NoRecur)
            {
                DisMsg("循环事情不能设置到桌面",false);
                return;
            }
            ThingListParam p = new ThingListParam(emThingListType.Thing, ListCurrRowData.Thing.ThingId);
            new ConfigCenter().AddDeskWin(this.FindForm(), p);
        }

        private void tsmiThingAddToSortMenu_Click(object sender, EventArgs e)
        {
            if (ListCurrRowData == null)
            {
                return;
            }
            if (ListCurrRowData.Thing.RecuType != emThingRecurType.NoRecur)
            {
                DisMsg("循环事情不能添加到快捷栏",false);
                return;
            }
            // The toolbar entry is keyed by a tree list param, so an item already pinned is
            // reported and not added twice.
            ThingListParam p = new ThingListParam(emThingListType.Tree, ListCurrRowData.Thing.ThingId);
            ConfigCenter cc = new ConfigCenter();
            if (cc.IsHaveToolBtn(p))
            {
                DisMsg("快捷栏已有此按钮",false);
                return;
            }
            cc.AddToolBtn(p);
            ConfigCenter.ToolBtnsConfig.Add(p);
            // Reassigning the list to itself makes the property setter run again with the updated
            // list.
            ConfigCenter.ToolBtnsConfig = ConfigCenter.ToolBtnsConfig;
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            IList<Thing> ls = GetSelectThings();
            if (ls == null)
            {
                return;
            }
            // Each title is prefixed with " . " and lines are joined with CRLF without a trailing
            // break, so two items A and B give " . A\r\n . B".
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            for (int i = 0; i < ls.Count; i++)
            {
                str.Append(" . ").Append(ls[i].Title);
                if (i < ls.Count - 1)
                {
                    str.Append("\r\n");
                }
            }
            Clipboard.SetText(str.ToString());
            DisMsg("已拷贝到剪贴板", false);
        }

        private void tsmiDel_Click(object sender, EventArgs e)
        {
            ThingHelper helper = new ThingHelper();
            // Several selected cells send every selected row to the recycle bin after one
            // confirmation. A single selected cell recycles that row directly, and no selection
            // does nothing.
            if (IsSelectMore)//选中多行
            {
                IList<Thing> ls = GetSelectThings();
                if (ls == null)
                {
                    return;
                }
                if (MessageBoxMy.MsgBoxMy(this.FindForm(), "将选中事情放入回收站？") != DialogResult.OK)
                {
                    return;
                }
                foreach (Thing thing in ls)
                {
                    helper.ToRecycle(this, thing);
                }
            }
            else if (dvList.SelectedCells.Count == 1)
            {
                ListTreeData d = mDataProvider.Get(dvList.SelectedCells[0].RowIndex);
                helper.ToRecycle(this, d.Thing);
            }
        }

        /// <summary>
        /// Collects the items of rows whose tree cell is selected, in grid order. An empty
        /// selection shows a message and returns null rather than an empty list, so callers only
        /// need the null check.
        /// </summary>
        private IList<Thing> GetSelectThings()
        {
            List<Thing> ls = new List<Thing>();
            foreach (DataGridViewRow r in dvList.Rows)
            {
                if (r.Cells[0].Selected)
                {
                    ListTreeData d = mDataProvider.Get(r.Index);
                    ls.Add(d.Thing);
                }
            }
            if (ls.Count < 1)
            {
                DisMsg("没有选中的事情", false);
                return null;
            }
            return ls;
        }
        #endregion

        #region 下级列表事件
        emThingStatus mCurrStatus = emThingStatus.All;

        /// <summary>
        /// Setting the filter also relabels the split button: All shows "全部" and any other status
        /// shows "待办".
        /// </summary>
        emThingStatus CurrStatus
        {
            get { return mCurrStatus; }
            set
            {
                mCurrStatus = value;
                if (value == emThingStatus.All)
                {
                    tsbtnStatus.Text = "全部";
                }
                else
                {
                    tsbtnStatus.Text = "待办";
                }
            }
        }

        private void tsbtnStatus_ButtonClick(object sender, EventArgs e)
        {
            if (mCurrStatus == emThingStatus.Todo)
            {
                SetStatus(emThingStatus.All);
            }
            else
            {
                SetStatus(emThingStatus.Todo);
            }
        }

        private void tsmiAllStatus_Click(object sender, EventArgs e)
        {
            SetStatus(emThingStatus.All);
        }

        private void tsmiTodo_Click(object sender, EventArgs e)
        {
            SetStatus(emThingStatus.Todo);
        }

        /// <summary>
        /// Outside picker and test modes the filter is saved per root item, and BindData then
        /// rebuilds the rows with the new filter.
        /// </summary>
        void SetStatus(emThingStatus status)
        {
            CurrStatus = status;
            if (!IsSelectThingMode && !IsTestMode)
            {
                ConfigCenter.SetThingTreeStatus(mTreeThing.ThingId, status);
            }
            BindData(mTreeThing);
        }

        /// <summary>
        /// 设置完成情况
        /// </summary>
        bool SetCompleted(Thing t, bool isCompleted)
        {
            if (isCompleted)
            {
                int sum = ThingSys.GetChildSum(t.ThingId, emThingStatus.Todo);
                if (sum > 0 && MessageBoxMy.MsgBoxMy(this,
                    t.Title + "\r\n\r\n有 " + sum + " 条未结束子事情，确定结束此事情及所有未结束的子孙事情？", true) != DialogResult.OK)
                {
                    return false;
                }
            }
            bool succ = false;
            if (isCompleted)
            {
                succ = new ThingSys().SetCompleted(t, true);
            }
            else {
                succ = new ThingSys().SetCompleted(t, false);
            }
            string str = (isCompleted?"设置":"取消")+"结束";
            DisMsg(str+(succ ? "成功" : "失败"), succ);
            return succ;
        }

        private void tsmiListToDesk_Click(object sender, EventArgs e)
        {
            ThingListParam p = new ThingListParam(emThingListType.Tree, mTreeThing.ThingId);
            new ConfigCenter().AddDeskWin(this.FindForm(), p);
        }

        private void tsmiOutFolder_Click(object sender, EventArgs e)
        {
            new ShareHelper().OutToHtml(new ThingListParam(emThingListType.Tree, mTreeThing.ThingId), null);
        }

        private void tsmiOutWord_Click(object sender, EventArgs e)
        {
            new ShareHelper().OutThingTreeToWord(mTreeThing);
        }

        private void tsmiOutPdf_Click(object sender, EventArgs e)
        {
            new ShareHelper().OutThingTreeToPdf(mTreeThing);
        }

        private void tsmiOutEmail_Click(object sender, EventArgs e)
        {
            OpenPrintFrm(FrmPrintOut.emOutType.Share);
        }

        private void tsmiOutWPH_Click(object sender, EventArgs e)
        {
            OpenPrintFrm(FrmPrintOut.emOutType.Out);
        }

        /// <summary>
        /// With several cells selected, the rows of the selected cells are exported; otherwise the
        /// whole current list is. Each row's indent is copied across so the export keeps the tree
        /// shape. The dialog title combines the root title and the current status name.
        /// </summary>
        void OpenPrintFrm(FrmPrintOut.emOutType t)
        {
            IList<ListTreeData> selsItes = new List<ListTreeData>();
            if (IsSelectMore)//选中多行
            {
                foreach (DataGridViewCell c in dvList.SelectedCells)
                {
                    selsItes.Add(mDataProvider.Get(c.RowIndex));
                }
                if (selsItes.Count < 1)
                {
                    DisMsg("没有选中的事情", false);
                    return;
                }
            }
            else
            {
                selsItes = mDataProvider.List;
            }
            IList<ListItemData> items = new List<ListItemData>();
            foreach (ListTreeData d in selsItes)
            {
                ListItemData dn = new ListItemData(d.Thing);
                dn.PaddingLeft = d.PaddingLeft;
                items.Add(dn);
            }
            FrmPrintOut frm = new FrmPrintOut(items, mTreeThing.Title + " [" + ThingHelper.GetStatusStr(CurrStatus) + "]", t);
            frm.ShowDialog(this);
        }

        #endregion

        #region 其它

        /// <summary>
        /// 当前行数据
        /// </summary>
        private ListTreeData ListCurrRowData
        {
            // Column 0's value is the row's ListTreeData itself, as supplied by CellValueNeeded,
            // so the cast yields the provider's row object.
            get
            {
                if(dvList.CurrentRow!=null)
                    return (ListTreeData)dvList.CurrentRow.Cells[0].Value;
                return null;
            }
        }

        /// <summary>
        /// 多行选择
        /// </summary>
        bool IsSelectMore
        {
            get
            {
                // Counts cells, not rows; in cell-select mode this is what separates the
                // single-item and bulk menu paths.
                return dvList.SelectedCells.Count > 1;
            }
        }

        /// <summary>
        /// 提示
        /// </summary>
        private void DisMsg(string msg, bool atMain)
        {
            // Messages that confirm a success go to the main window's message area; warnings and
            // failures are shown over this form.
            if (atMain)
            {
                Tool.DisMsgAtMain(msg);
            }
            else
            {
                Tool.DisFrmMsg(msg, this.FindForm());
            }
        }

        System.Threading.SynchronizationContext m_SyncContext = null;

        void ThingSys_EventHandled(ThingHandleArgs arg)
        {
            // This handle type does not change what this tree shows, so it causes no rebind.
            if (arg.handleType == emThingHandleType.ReDownloadAnnex)
            {
                return;
            }
            // Every other handle type triggers a rebind queued on the form's context rather than
            // run inline on the raising thread.
            m_SyncContext.Post(new System.Threading.SendOrPostCallback(ReBindDataForNowDisplay), null);
        }

        void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            if (mDraging)//拖动下不刷新
            {
                return;
            }
            // A sync triggers a rebind only when it succeeded and returned a nonzero code.
            if (arg.Success && arg.ReturnCode != 0)
            {
                m_SyncContext.Post(new System.Threading.SendOrPostCallback(ReBindDataForNowDisplay), null);
            }
        }

        void TagSys_TagHandled(TagHandleArgs arg)
        {
            // Only tag edits and deletions rebuild the list; other tag handle types leave it as
            // is.
            if (arg.doType == emTagHandleType.Edit ||
                arg.doType == emTagHandleType.Del)
            {
                m_SyncContext.Post(new System.Threading.SendOrPostCallback(ReBindDataForNowDisplay), null);
            }
        }

        /// <summary>
        /// 窗口异步响应数据，更新事情
        /// </summary>
        private void ReBindDataForNowDisplay(Object obj)
        {
            BindDataForNowDisplay();
        }
        /// <summary>
        /// 数据改变后，从数据库中获取当前事情，重新绑定到GridView
        /// </summary>
        private void BindDataForNowDisplay()
        {
            // Reloads the root item from storage first. A missing item leaves the display
            // untouched, and a deleted one sends the form to its parent instead of showing stale
            // rows.
            if (mTreeThing == null)
            {
                return;
            }
            Thing reloaded = ThingSys.GetBase(mTreeThing.ThingId, "");
            if (reloaded == null)
            {
                return;
            }
            mTreeThing = reloaded;
            if (mTreeThing.IsDel)//已删除,返回上级
            {
                tsbtnToParent_Click(null, EventArgs.Empty);
                return;
            }
            lblTitle.Text = mTreeThing.Title;
            // The selected row and the top visible row are saved before the rebuild and restored
            // by index afterwards.
            int currRowIndex = dvList.SelectedCells.Count  > 0 ? dvList.SelectedCells[0].RowIndex : -1;
            int currFirstRowIndex = dvList.FirstDisplayedScrollingRowIndex;
            BindDataAndGridView();
            // Restoring the selection fires RowEnter; the flag keeps that from raising
            // ThingSelected. If a list of 20 rows scrolled to row 12 shrinks to 10 rows, neither
            // the scroll nor a selection at row 15 is restored.
            mIsBindGriding = true;
            if (currFirstRowIndex > 0 && dvList.Rows.Count > currFirstRowIndex)
            {
                dvList.FirstDisplayedScrollingRowIndex = currFirstRowIndex;
            }
            if (currRowIndex >= 0 && dvList.RowCount > currRowIndex)
            {
                dvList.Rows[currRowIndex].Cells[0].Selected = true;
            }
            mIsBindGriding = false;
        }

        /// <summary>
        /// 延时执行方法
        /// </summary>
        private void DelayDo(int delayms, Action action)
        {
            // Waits on a background thread, then queues the action onto the form's thread with
            // BeginInvoke. It skips the action when the form is disposed, has no parent, or either
            // handle does not exist yet.
            System.Threading.Thread x = new System.Threading.Thread(new System.Threading.ThreadStart(delegate()
            {
                System.Threading.Thread.Sleep(delayms);
                var parent = this.Parent;
                if (this.IsDisposed || parent == null || !parent.IsHandleCreated || !this.IsHandleCreated)
                {
                    return;
                }
                BeginInvoke(new DelegateVoid(action), null);
            }));
            // A background thread does not keep the process alive if the application exits during
            // the wait.
            x.IsBackground = true;
            x.Start();
        }

        private delegate void DelegateVoid();

        private void DisThingOnSelected(Thing t)
        {
            if (ThingSelected != null)
            {
                ThingSelected(new ThingSelectHandleArgs(t));
            }
        }
        #endregion

        #region GridView拖动事件

        private void dvList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A press inside an existing multi-selection leaves the selection alone, so a right
            // click keeps every selected row for the context menu.
            if (dvList.SelectedCells.Count > 1)
            {
                return;
            }
            // A right click on a single row selects it and makes it current, so the context menu
            // acts on the clicked row.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                dvList.ClearSelection();
                dvList.Rows[e.RowIndex].Cells[0].Selected = true;
                dvList.CurrentCell = dvList.Rows[e.RowIndex].Cells[0];
            }
            // Only a press on the tree column of row 1 or later is remembered as a possible drag
            // start; row 0 can never be dragged.
            if (e == null || e.RowIndex < 1 || e.ColumnIndex != 0)
            {
                return;
            }
            mMouseDownRowIndex = e.RowIndex;
        }

        private void dvList_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (mIsSelectThingMode)
            {
                return;
            }
            if (e == null || e.RowIndex < 1 || e.ColumnIndex != 0)
            {
                return;
            }
            // A drag starts only when the mouse moves within the row that was pressed. Clearing
            // the index ensures one press starts at most one drag.
            if (e.RowIndex != mMouseDownRowIndex)
            {
                return;
            }
            mMouseDownRowIndex = -1;
            if (e.Clicks < 2 && e.Button == MouseButtons.Left)
            {
                ListTreeData t = (ListTreeData)dvList.Rows[e.RowIndex].Cells[0].Value;
                if (t.IsExpand)
                {
                    // Collapse returns how many descendant rows left the provider list. In virtual
                    // mode every row's value is pulled from the provider by index, so removing
                    // that many grid rows is enough to bring the counts back in step.
                    int j = mDataProvider.Collapse(e.RowIndex);
                    for (int i = j; i > 0; i--)
                    {
                        dvList.Rows.Remove(dvList.Rows[e.RowIndex]);
                    }
                }
                dvList.DoDragDrop(t, DragDropEffects.All);
            }
        }

        private void dvList_DragEnter(object sender, DragEventArgs e)
        {
            // Only payloads carrying a ListTreeData are accepted. Anything else, or any drag in
            // picker mode, shows no drop effect and leaves the drag flag cleared.
            ListTreeData t = (ListTreeData)e.Data.GetData(typeof(ListTreeData));
            if (mIsSelectThingMode || t == null)
            {
                e.Effect = DragDropEffects.None;
                mDraging = false;
                return;
            }
            e.Effect = DragDropEffects.Move;
            mDraging = true;
        }

        private void dvList_DragOver(object sender, DragEventArgs e)
        {
            if ((ListTreeData)e.Data.GetData(typeof(ListTreeData)) == null)
            {
                dvList.SetRowOver(-1);
                return;
            }
            // Row 0 and the space outside the rows are not valid targets: the hover mark is
            // cleared with -1 and the effect becomes None.
            int currRow = GetRowFromPoint(e.X, e.Y);
            if (currRow < 1)
            {
                dvList.SetRowOver(-1);
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = DragDropEffects.Move;
            dvList.SetRowOver(currRow);
        }

        private void dvList_DragDrop(object sender, DragEventArgs e)
        {
            mDraging = false;
            dvList.SetRowOver(-1);
            if (e.KeyState > 0)//有按键或鼠标键按下时不处理
            {
                return;
            }
            ListTreeData from = (ListTreeData)e.Data.GetData(typeof(ListTreeData));
            if (from == null || from.ThingId == mTreeThing.ThingId)//不允许将当前事情拖动到当前窗口的事情下面，这样会导致死循环
            {
                return;
            }
            int currRow = GetRowFromPoint(e.X, e.Y);
            if (currRow < 0)
            {
                return;
            }
            // The target is read from the grid row, so it reflects the rows as they stand after
            // any collapse done at drag start.
            ListTreeData to = (ListTreeData)dvList.Rows[currRow].Cells[0].Value;
            // Dropping an item onto itself changes nothing; if it still reports being expanded,
            // the grid is rebuilt from storage so its rows come back.
            if (to.ThingId.Equals(from.ThingId))//同事情名下
            {
                if (to.IsExpand)
                {
                    BindDataForNowDisplay();
                }
                return;
            }

            // SetChildSort's result decides the message: -4 reports a move under its own
            // descendant, -1 a failed save, and any other value is silent.
            int msg = new ThingSys().SetChildSort(from.Thing, to.Thing, false, mCurrStatus);
            switch (msg)
            {
                case -4:
                    Tool.DisFrmMsg("上级不能是自己的子孙", this);
                    break;
                case -1:
                    Tool.DisFrmMsg("保存失败", this);
                    break;
            }
        }

        /// <summary>
        /// Leaving the grid clears the hover mark and the drag flag, so sync refreshes resume.
        /// </summary>
        private void dvList_DragLeave(object sender, EventArgs e)
        {
            dvList.SetRowOver(-1);
            mDraging = false;
        }

        /// <summary>
        /// 取拖动鼠标点下的行索引
        /// </summary>
        private int GetRowFromPoint(int x, int y)
        {
            for (int i = 0; i < dvList.RowCount; i++)
            {
                Rectangle rec = dvList.GetRowDisplayRectangle(i, false);
                if (dvList.RectangleToScreen(rec).Contains(x, y))
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion

        #region 工具栏

        /// <summary>
        /// 返回上级
        /// </summary>
        private void tsbtnToParent_Click(object sender, EventArgs e)
        {
            if (mTreeThing == null)
            {
                return;
            }
            Thing p = ThingSys.GetBase(mTreeThing.ParentId, "");
            if (p == null || p.ThingType == emThingType.Folder)
            {
                if (ToFilderList != null)
                {
                    ToFilderList(new ThingSelectHandleArgs(p));
                }
                return;
            }
            BindData(p);
        }

        /// <summary>
        /// 增加事情
        /// </summary>
        private void tsbtnAddNote_Click(object sender, EventArgs e)
        {
            // Adds a child directly under the current root item, and only when a host handles
            // ThingAddClick.
            if (ThingAddClick != null)
            {
                ThingAddClick(new ThingAddArgs(emThingDoType.AddChild, mTreeThing.ThingId, "", ""));
            }
        }

        /// <summary>
        /// ThingSelecteOne fires from the select column, ThingSelected from delayed row changes,
        /// and ToFilderList when navigation leaves for a folder level.
        /// </summary>
        public event Selvetix.dorviRo.WinPc.WinUI.Things.ThingAddHandler ThingAddClick;
        public event ThingSelectHandler ThingSelected;
        public event ThingSelectHandler ThingSelecteOne;
        public event ThingSelectHandler ToFilderList;

        #endregion

        #region gird其它事件及私有方法
        /// <summary>
        /// 双击更改Note
        /// </summary>
        private void dvList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Recurring items ignore double clicks. Desk windows open the editor, and other
            // windows drill in by making the item the new root.
            if (e.RowIndex < 0 || e.RowIndex >= mDataProvider.List.Count)
            {
                return;
            }
            ListTreeData d = mDataProvider.List[e.RowIndex];
            if (d.Thing.RecuType != emThingRecurType.NoRecur)
            {
                return;
            }
            if (IsInDesk)
            {
                new ThingHelper().OpenEditFrom(this, d.Thing);
                return;
            }
            BindData(d.Thing);
        }

        private void dvList_LevelChildClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // The expander on row 0 toggles every item, while other rows toggle only when they
            // have children. Only the grid size is refreshed, so the provider's expansion state
            // survives.
            if (e.RowIndex == 0)
            {
                mDataProvider.ToogleAll();
                BindGridView();
                return;
            }
            ListTreeData data = (ListTreeData)dvList.Rows[e.RowIndex].Cells[0].Value;
            if (data.Thing.ChildList.Count > 0)
            {
                mDataProvider.ToggleItem(data);
                BindGridView();
            }
        }

        private void dvList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.Button != MouseButtons.Left || e.Clicks != 1 || e.RowIndex >= mDataProvider.List.Count)
            {
                return;
            }
            ListTreeData d = mDataProvider.List[e.RowIndex];
            if (d == null)
            {
                return;
            }
            // The select link raises ThingSelecteOne at once, without the half-second guard used
            // for the tree column.
            if (e.ColumnIndex == 2)//选择
            {
                if (ThingSelecteOne != null)
                {
                    ThingSelecteOne(new ThingSelectHandleArgs(d.Thing));
                }
                return;
            }
            // 5,000,000 ticks is half a second. A click that lands within that time after RowEnter
            // only selects the row and does not drill into it.
            if (DateTime.Now.Ticks - mRowEnterTicks < 5000000)
            {
                return;
            }
            if (e.ColumnIndex == 0)
            {
                if (d.Thing.RecuType != emThingRecurType.NoRecur)
                {
                    return;
                }
                if (IsInDesk)
                {
                    new ThingHelper().OpenEditFrom(this, d.Thing);
                    return;
                }
                BindData(d.Thing);
            }
        }

        private void dvList_KeyDown(object sender, KeyEventArgs e)
        {
            if (ListCurrRowData == null)
            {
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                // Marking the key handled keeps the grid from processing Delete itself; the menu's
                // delete path then runs with its confirmation rules.
                e.Handled = true;
                tsmiDel_Click(sender, e);
            }
        }

        private void dvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex == 1)
            {
                Thing note = ((ListTreeData)dvList.Rows[e.RowIndex].Cells[0].Value).Thing;
                bool isComplete = note.Status == emThingStatus.Todo;
                SetCompleted( note, isComplete);
            }

        }

        private void dvList_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= mDataProvider.List.Count)
            {
                return;
            }
            // The time is recorded even when the row repeats, so the click guard measures from the
            // latest entry.
            mRowEnterTicks = DateTime.Now.Ticks;
            if (e.RowIndex == mRowEnterRowIndex)
            {
                return;
            }
            mRowEnterRowIndex = e.RowIndex;
            // Rows entered during a rebind or in desk mode are remembered but raise no selection.
            // Otherwise the selection is announced after 300 ms on a background timer thread.
            if (mIsBindGriding || IsInDesk)
            {
                return;
            }
            ListTreeData t = mDataProvider.List[e.RowIndex];
            DelayDo(300, delegate()
            {
                DisThingOnSelected(t.Thing);
            });
        }
        #endregion

        #region GrigViewBind相关,为了加快速度做的各种事情

        private void dvList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            int i = e.RowIndex;
            // Rows beyond the provider's list get no value, which covers short moments when the
            // grid and the list differ in length.
            if (mDataProvider.List == null || mDataProvider.List.Count <= i)
            {
                return;
            }
            ListTreeData d = mDataProvider.List[i];
            switch (e.ColumnIndex)
            {
                case 0:
                    // The tree column draws from the whole row object; column 1 shows the finished
                    // flag as a checkbox value and column 2 a fixed link text.
                    e.Value = d;
                    break;
                case 1:
                    e.Value = d.Thing.Status == emThingStatus.Finish;
                    break;
                case 2:
                    e.Value = "选中";
                    break;

            }
        }
        #endregion

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip cmsOut;
        private ToolStripMenuItem tsmiOutFolder;
        private ToolStripMenuItem tsmiOutWord;
        private ToolStripMenuItem tsmiOutPdf;
        private ContextMenuStrip cmsLevel;
        private ToolStripEx tsMain;
        private ToolStripDropDownButton tsbtnOut;
        private ToolStripButton tsbtnAddNote;
        private ToolStripButton tsbtnToParent;
        private Label lblTitle;
        private DataGridViewMy dvList;
        private ToolStripSplitButton tsbtnStatus;
        private ContextMenuStrip cmsStatu;
        private ContextMenuStrip cmsMain;
        private ToolStripMenuItem tsmiAddBrother;
        private ToolStripMenuItem tsmiAddBelow;
        private ToolStripMenuItem tsmiAddChild;
        private ToolStripMenuItem tsmiParent;
        private ToolStripMenuItem tsmiOpenEdit;
        private ToolStripMenuItem tsmiMerge;
        private ToolStripMenuItem tsmiFinish;
        private ToolStripMenuItem tsmiSetTime;
        private ToolStripMenuItem tsmiCancleOften;
        private ToolStripMenuItem tsmiLev;
        private ToolStripMenuItem tsmiEditTag;
        private ToolStripMenuItem tsmiSetAlarm;
        private ToolStripMenuItem tsmiThingAddToDesk;
        private ToolStripMenuItem tsmiThingAddToSortMenu;
        private ToolStripMenuItem tsmiCopy;
        private ToolStripMenuItem tsmiListToDesk;
        private ToolStripMenuItem tsmiOutEmail;
        private ToolStripMenuItem tsmiOutWPH;
        private ToolStripMenuItem tsmiRecurLook;
        private ToolStripMenuItem tsmiEncrty;
        private ToolStripMenuItem tsmiDecrty;
        private DataGridViewTreeColumn colThing;
        private DataGridViewCheckBoxColumn colStatus;
        private DataGridViewLinkColumn colSelect;
        private ToolStripSeparator tsp1;
        private ToolStripMenuItem tsmiCopyToOne;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components such as the context menus; event unsubscription is
            // done in the Disposed handler instead.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, menus and grid. The grid runs in virtual mode with columns in the
        /// order tree, status and select, which the code elsewhere indexes as 0, 1 and 2, and the
        /// five level items all use one click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ToolStripMenuItem tsmiLev1;
            ToolStripMenuItem tsmiLev2;
            ToolStripMenuItem tsmiLev3;
            ToolStripMenuItem tsmiLev4;
            ToolStripMenuItem tsmiLev5;
            Panel panel1;
            ToolStripMenuItem tsmiTodo;
            ToolStripMenuItem tsmiAllEv;
            ToolStripSeparator toolStripSeparator4;
            ToolStripMenuItem tsmiSetOften;
            ToolStripMenuItem tsmiDel;
            ToolStripSeparator toolStripSeparator1;
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.tsMain = new ToolStripEx();
            this.tsbtnOut = new ToolStripDropDownButton();
            this.cmsOut = new ContextMenuStrip(this.components);
            this.tsmiOutWord = new ToolStripMenuItem();
            this.tsmiOutPdf = new ToolStripMenuItem();
            this.tsmiOutEmail = new ToolStripMenuItem();
            this.tsmiOutWPH = new ToolStripMenuItem();
            this.tsmiListToDesk = new ToolStripMenuItem();
            this.tsmiOutFolder = new ToolStripMenuItem();
            this.tsbtnAddNote = new ToolStripButton();
            this.tsbtnToParent = new ToolStripButton();
            this.tsbtnStatus = new ToolStripSplitButton();
            this.cmsStatu = new ContextMenuStrip(this.components);
            this.lblTitle = new Label();
            this.cmsLevel = new ContextMenuStrip(this.components);
            this.tsmiLev = new ToolStripMenuItem();
            this.cmsMain = new ContextMenuStrip(this.components);
            this.tsmiOpenEdit = new ToolStripMenuItem();
            this.tsmiAddBrother = new ToolStripMenuItem();
            this.tsmiAddBelow = new ToolStripMenuItem();
            this.tsmiAddChild = new ToolStripMenuItem();
            this.tsp1 = new ToolStripSeparator();
            this.tsmiParent = new ToolStripMenuItem();
            this.tsmiCopyToOne = new ToolStripMenuItem();
            this.tsmiMerge = new ToolStripMenuItem();
            this.tsmiFinish = new ToolStripMenuItem();
            this.tsmiSetTime = new ToolStripMenuItem();
            this.tsmiEditTag = new ToolStripMenuItem();
            this.tsmiSetAlarm = new ToolStripMenuItem();
            this.tsmiCancleOften = new ToolStripMenuItem();
            this.tsmiEncrty = new ToolStripMenuItem();
            this.tsmiDecrty = new ToolStripMenuItem();
            this.tsmiRecurLook = new ToolStripMenuItem();
            this.tsmiCopy = new ToolStripMenuItem();
            this.tsmiThingAddToSortMenu = new ToolStripMenuItem();
            this.tsmiThingAddToDesk = new ToolStripMenuItem();
            this.dvList = new DataGridViewMy();
            this.colThing = new DataGridViewTreeColumn();
            this.colStatus = new DataGridViewCheckBoxColumn();
            this.colSelect = new DataGridViewLinkColumn();
            tsmiLev1 = new ToolStripMenuItem();
            tsmiLev2 = new ToolStripMenuItem();
            tsmiLev3 = new ToolStripMenuItem();
            tsmiLev4 = new ToolStripMenuItem();
            tsmiLev5 = new ToolStripMenuItem();
            panel1 = new Panel();
            tsmiTodo = new ToolStripMenuItem();
            tsmiAllEv = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            tsmiSetOften = new ToolStripMenuItem();
            tsmiDel = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            panel1.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.cmsOut.SuspendLayout();
            this.cmsStatu.SuspendLayout();
            this.cmsLevel.SuspendLayout();
            this.cmsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).BeginInit();
            this.SuspendLayout();
            // 
            // tsmiLev1
            // 
            tsmiLev1.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev1;
            tsmiLev1.ImageScaling = ToolStripItemImageScaling.None;
            tsmiLev1.Name = "tsmiLev1";
            tsmiLev1.Size = new Size(105, 22);
            tsmiLev1.Tag = "1";
            tsmiLev1.Text = "级别1";
            tsmiLev1.Click += new EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev2
            // 
            tsmiLev2.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev2;
            tsmiLev2.ImageScaling = ToolStripItemImageScaling.None;
            tsmiLev2.Name = "tsmiLev2";
            tsmiLev2.Size = new Size(105, 22);
            tsmiLev2.Tag = "2";
            tsmiLev2.Text = "级别2";
            tsmiLev2.Click += new EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev3
            // 
            tsmiLev3.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev3;
            tsmiLev3.ImageScaling = ToolStripItemImageScaling.None;
            tsmiLev3.Name = "tsmiLev3";
            tsmiLev3.Size = new Size(105, 22);
            tsmiLev3.Tag = "3";
            tsmiLev3.Text = "级别3";
            tsmiLev3.Click += new EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev4
            // 
            tsmiLev4.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev4;
            tsmiLev4.ImageScaling = ToolStripItemImageScaling.None;
            tsmiLev4.Name = "tsmiLev4";
            tsmiLev4.Size = new Size(105, 22);
            tsmiLev4.Tag = "4";
            tsmiLev4.Text = "级别4";
            tsmiLev4.Click += new EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev5
            // 
            tsmiLev5.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev5;
            tsmiLev5.ImageScaling = ToolStripItemImageScaling.None;
            tsmiLev5.Name = "tsmiLev5";
            tsmiLev5.Size = new Size(105, 22);
            tsmiLev5.Tag = "5";
            tsmiLev5.Text = "级别5";
            tsmiLev5.Click += new EventHandler(this.tsmiLev1_Click);
            // 
            // panel1
            // 
            panel1.BackColor = Color.WhiteSmoke;
            panel1.Controls.Add(this.tsMain);
            panel1.Controls.Add(this.lblTitle);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(277, 30);
            panel1.TabIndex = 3;
            // 
            // tsMain
            // 
            this.tsMain.BackColor = Color.Transparent;
            this.tsMain.CanOverflow = false;
            this.tsMain.ClickThrough = true;
            this.tsMain.Dock = DockStyle.Right;
            this.tsMain.Font = new Font("Microsoft YaHei UI", 9F);
            this.tsMain.GripStyle = ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new Size(20, 20);
            this.tsMain.Items.AddRange(new ToolStripItem[] {
            this.tsbtnOut,
            this.tsbtnAddNote,
            this.tsbtnToParent,
            this.tsbtnStatus});
            this.tsMain.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsMain.Location = new Point(152, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new Size(125, 30);
            this.tsMain.TabIndex = 2;
            this.tsMain.Text = "toolStripEx1";
            // 
            // tsbtnOut
            // 
            this.tsbtnOut.Alignment = ToolStripItemAlignment.Right;
            this.tsbtnOut.AutoSize = false;
            this.tsbtnOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnOut.DropDown = this.cmsOut;
            this.tsbtnOut.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.export;
            this.tsbtnOut.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbtnOut.ImageTransparentColor = Color.Magenta;
            this.tsbtnOut.Name = "tsbtnOut";
            this.tsbtnOut.ShowDropDownArrow = false;
            this.tsbtnOut.Size = new Size(25, 27);
            this.tsbtnOut.Text = "导出";
            // 
            // cmsOut
            // 
            this.cmsOut.Font = new Font("Microsoft YaHei UI", 9F);
            this.cmsOut.ImageScalingSize = new Size(20, 20);
            this.cmsOut.Items.AddRange(new ToolStripItem[] {
            this.tsmiOutWord,
            this.tsmiOutPdf,
            this.tsmiOutEmail,
            this.tsmiOutWPH,
            this.tsmiListToDesk,
            this.tsmiOutFolder});
            this.cmsOut.Name = "cmsOut";
            this.cmsOut.OwnerItem = this.tsbtnOut;
            this.cmsOut.Size = new Size(208, 136);
            // 
            // tsmiOutWord
            // 
            this.tsmiOutWord.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.export;
            this.tsmiOutWord.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiOutWord.Name = "tsmiOutWord";
            this.tsmiOutWord.Size = new Size(207, 22);
            this.tsmiOutWord.Text = "导出为一个Word文档";
            this.tsmiOutWord.Click += new EventHandler(this.tsmiOutWord_Click);
            // 
            // tsmiOutPdf
            // 
            this.tsmiOutPdf.Name = "tsmiOutPdf";
            this.tsmiOutPdf.Size = new Size(207, 22);
            this.tsmiOutPdf.Text = "导出为一个Pdf文档";
            this.tsmiOutPdf.Click += new EventHandler(this.tsmiOutPdf_Click);
            // 
            // tsmiOutEmail
            // 
            this.tsmiOutEmail.Name = "tsmiOutEmail";
            this.tsmiOutEmail.Size = new Size(207, 22);
            this.tsmiOutEmail.Text = "Email发送";
            this.tsmiOutEmail.Click += new EventHandler(this.tsmiOutEmail_Click);
            // 
            // tsmiOutWPH
            // 
            this.tsmiOutWPH.Name = "tsmiOutWPH";
            this.tsmiOutWPH.Size = new Size(207, 22);
            this.tsmiOutWPH.Text = "导出列表到Word、Pdf...";
            this.tsmiOutWPH.Click += new EventHandler(this.tsmiOutWPH_Click);
            // 
            // tsmiListToDesk
            // 
            this.tsmiListToDesk.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.view_list;
            this.tsmiListToDesk.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiListToDesk.Name = "tsmiListToDesk";
            this.tsmiListToDesk.Size = new Size(207, 22);
            this.tsmiListToDesk.Text = "将此列表发送到桌面";
            this.tsmiListToDesk.Click += new EventHandler(this.tsmiListToDesk_Click);
            // 
            // tsmiOutFolder
            // 
            this.tsmiOutFolder.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.folder_yellow;
            this.tsmiOutFolder.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiOutFolder.Name = "tsmiOutFolder";
            this.tsmiOutFolder.Size = new Size(207, 22);
            this.tsmiOutFolder.Text = "整体导出到文件夹";
            this.tsmiOutFolder.Click += new EventHandler(this.tsmiOutFolder_Click);
            // 
            // tsbtnAddNote
            // 
            this.tsbtnAddNote.Alignment = ToolStripItemAlignment.Right;
            this.tsbtnAddNote.AutoSize = false;
            this.tsbtnAddNote.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnAddNote.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.NoteAdd1;
            this.tsbtnAddNote.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbtnAddNote.ImageTransparentColor = Color.Magenta;
            this.tsbtnAddNote.Name = "tsbtnAddNote";
            this.tsbtnAddNote.Size = new Size(25, 22);
            this.tsbtnAddNote.Text = "在当前列表添加";
            this.tsbtnAddNote.Click += new EventHandler(this.tsbtnAddNote_Click);
            // 
            // tsbtnToParent
            // 
            this.tsbtnToParent.Alignment = ToolStripItemAlignment.Right;
            this.tsbtnToParent.AutoSize = false;
            this.tsbtnToParent.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnToParent.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.return_parent;
            this.tsbtnToParent.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbtnToParent.ImageTransparentColor = Color.Magenta;
            this.tsbtnToParent.Name = "tsbtnToParent";
            this.tsbtnToParent.Size = new Size(25, 22);
            this.tsbtnToParent.Text = "上级";
            this.tsbtnToParent.ToolTipText = "上级";
            this.tsbtnToParent.Click += new EventHandler(this.tsbtnToParent_Click);
            // 
            // tsbtnStatus
            // 
            this.tsbtnStatus.Alignment = ToolStripItemAlignment.Right;
            this.tsbtnStatus.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnStatus.DropDown = this.cmsStatu;
            this.tsbtnStatus.ForeColor = Color.Black;
            this.tsbtnStatus.ImageTransparentColor = Color.Magenta;
            this.tsbtnStatus.Name = "tsbtnStatus";
            this.tsbtnStatus.Size = new Size(47, 27);
            this.tsbtnStatus.Text = "全部";
            this.tsbtnStatus.ToolTipText = "切换显示‘待办’‘全部’的事务";
            this.tsbtnStatus.ButtonClick += new EventHandler(this.tsbtnStatus_ButtonClick);
            // 
            // cmsStatu
            // 
            this.cmsStatu.Font = new Font("Microsoft YaHei UI", 9F);
            this.cmsStatu.ImageScalingSize = new Size(20, 20);
            this.cmsStatu.Items.AddRange(new ToolStripItem[] {
            tsmiTodo,
            tsmiAllEv});
            this.cmsStatu.Name = "cmsStatu";
            this.cmsStatu.OwnerItem = this.tsbtnStatus;
            this.cmsStatu.ShowImageMargin = false;
            this.cmsStatu.Size = new Size(78, 48);
            // 
            // tsmiTodo
            // 
            tsmiTodo.Name = "tsmiTodo";
            tsmiTodo.Size = new Size(77, 22);
            tsmiTodo.Text = "待 办";
            tsmiTodo.Click += new EventHandler(this.tsmiTodo_Click);
            // 
            // tsmiAllEv
            // 
            tsmiAllEv.Name = "tsmiAllEv";
            tsmiAllEv.Size = new Size(77, 22);
            tsmiAllEv.Text = "全 部";
            tsmiAllEv.Click += new EventHandler(this.tsmiAllStatus_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.ForeColor = Color.Black;
            this.lblTitle.Location = new Point(12, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(153, 20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "label1";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(203, 6);
            // 
            // tsmiSetOften
            // 
            tsmiSetOften.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.star;
            tsmiSetOften.ImageScaling = ToolStripItemImageScaling.None;
            tsmiSetOften.Name = "tsmiSetOften";
            tsmiSetOften.Size = new Size(206, 22);
            tsmiSetOften.Text = "设置常用.星标";
            tsmiSetOften.Click += new EventHandler(this.tsmiSetOften_Click);
            // 
            // tsmiDel
            // 
            tsmiDel.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.Recycle_Bin_16px;
            tsmiDel.ImageScaling = ToolStripItemImageScaling.None;
            tsmiDel.Name = "tsmiDel";
            tsmiDel.Size = new Size(206, 22);
            tsmiDel.Text = "放入回收站";
            tsmiDel.Click += new EventHandler(this.tsmiDel_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(203, 6);
            // 
            // cmsLevel
            // 
            this.cmsLevel.Font = new Font("Microsoft YaHei UI", 9F);
            this.cmsLevel.ImageScalingSize = new Size(20, 20);
            this.cmsLevel.Items.AddRange(new ToolStripItem[] {
            tsmiLev1,
            tsmiLev2,
            tsmiLev3,
            tsmiLev4,
            tsmiLev5});
            this.cmsLevel.Name = "cmsLevel";
            this.cmsLevel.OwnerItem = this.tsmiLev;
            this.cmsLevel.Size = new Size(106, 114);
            // 
            // tsmiLev
            // 
            this.tsmiLev.DropDown = this.cmsLevel;
            this.tsmiLev.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev2;
            this.tsmiLev.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiLev.Name = "tsmiLev";
            this.tsmiLev.Size = new Size(206, 22);
            this.tsmiLev.Text = "设置级别";
            // 
            // cmsMain
            // 
            this.cmsMain.Font = new Font("Microsoft YaHei UI", 9F);
            this.cmsMain.ImageScalingSize = new Size(20, 20);
            this.cmsMain.Items.AddRange(new ToolStripItem[] {
            this.tsmiOpenEdit,
            this.tsmiAddBrother,
            this.tsmiAddBelow,
            this.tsmiAddChild,
            this.tsp1,
            this.tsmiParent,
            this.tsmiCopyToOne,
            this.tsmiMerge,
            toolStripSeparator4,
            this.tsmiFinish,
            this.tsmiSetTime,
            this.tsmiEditTag,
            this.tsmiSetAlarm,
            this.tsmiLev,
            tsmiSetOften,
            this.tsmiCancleOften,
            this.tsmiEncrty,
            this.tsmiDecrty,
            this.tsmiRecurLook,
            toolStripSeparator1,
            this.tsmiCopy,
            this.tsmiThingAddToSortMenu,
            this.tsmiThingAddToDesk,
            tsmiDel});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new Size(207, 506);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // tsmiOpenEdit
            // 
            this.tsmiOpenEdit.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiOpenEdit.Name = "tsmiOpenEdit";
            this.tsmiOpenEdit.Size = new Size(206, 22);
            this.tsmiOpenEdit.Text = "打开窗口编辑";
            this.tsmiOpenEdit.Click += new EventHandler(this.tsmiOpenEdit_Click);
            // 
            // tsmiAddBrother
            // 
            this.tsmiAddBrother.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.add;
            this.tsmiAddBrother.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiAddBrother.Name = "tsmiAddBrother";
            this.tsmiAddBrother.Size = new Size(206, 22);
            this.tsmiAddBrother.Text = "添加兄";
            this.tsmiAddBrother.Click += new EventHandler(this.tsmiAddBrother_Click);
            // 
            // tsmiAddBelow
            // 
            this.tsmiAddBelow.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiAddBelow.Name = "tsmiAddBelow";
            this.tsmiAddBelow.Size = new Size(206, 22);
            this.tsmiAddBelow.Text = "添加弟";
            this.tsmiAddBelow.Click += new EventHandler(this.tsmiAddBelow_Click);
            // 
            // tsmiAddChild
            // 
            this.tsmiAddChild.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiAddChild.Name = "tsmiAddChild";
            this.tsmiAddChild.Size = new Size(206, 22);
            this.tsmiAddChild.Text = "  添加子事情";
            this.tsmiAddChild.Click += new EventHandler(this.tsmiAddChild_Click);
            // 
            // tsp1
            // 
            this.tsp1.Name = "tsp1";
            this.tsp1.Size = new Size(203, 6);
            // 
            // tsmiParent
            // 
            this.tsmiParent.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.bak;
            this.tsmiParent.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiParent.Name = "tsmiParent";
            this.tsmiParent.Size = new Size(206, 22);
            this.tsmiParent.Text = "移动到";
            this.tsmiParent.ToolTipText = "移动到新位置";
            this.tsmiParent.Click += new EventHandler(this.tsmiParent_Click_1);
            // 
            // tsmiCopyToOne
            // 
            this.tsmiCopyToOne.Name = "tsmiCopyToOne";
            this.tsmiCopyToOne.Size = new Size(206, 22);
            this.tsmiCopyToOne.Text = "拷贝为一";
            this.tsmiCopyToOne.ToolTipText = "将选中条目，包括下级、内容，拷贝到一个新条目中，不影响原条目。";
            this.tsmiCopyToOne.Click += new EventHandler(this.tsmiCopyToOne_Click);
            // 
            // tsmiMerge
            // 
            this.tsmiMerge.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiMerge.Name = "tsmiMerge";
            this.tsmiMerge.Size = new Size(206, 22);
            this.tsmiMerge.Text = "合并";
            this.tsmiMerge.ToolTipText = "将选中条目合并到一个新条目，合并成功后删除原条目，原条目的下级归于新条目";
            this.tsmiMerge.Click += new EventHandler(this.tsmiMerge_Click);
            // 
            // tsmiFinish
            // 
            this.tsmiFinish.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.checkedd;
            this.tsmiFinish.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiFinish.Name = "tsmiFinish";
            this.tsmiFinish.Size = new Size(206, 22);
            this.tsmiFinish.Text = "结束";
            this.tsmiFinish.Click += new EventHandler(this.tsmiFinish_Click);
            // 
            // tsmiSetTime
            // 
            this.tsmiSetTime.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.cale;
            this.tsmiSetTime.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiSetTime.Name = "tsmiSetTime";
            this.tsmiSetTime.Size = new Size(206, 22);
            this.tsmiSetTime.Text = "设置起止时间";
            this.tsmiSetTime.Click += new EventHandler(this.tsmSetTime_Click);
            // 
            // tsmiEditTag
            // 
            this.tsmiEditTag.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.tag16;
            this.tsmiEditTag.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiEditTag.Name = "tsmiEditTag";
            this.tsmiEditTag.Size = new Size(206, 22);
            this.tsmiEditTag.Text = "设置标签";
            this.tsmiEditTag.Click += new EventHandler(this.tsmiEditTag_Click);
            // 
            // tsmiSetAlarm
            // 
            this.tsmiSetAlarm.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.alarm16;
            this.tsmiSetAlarm.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiSetAlarm.Name = "tsmiSetAlarm";
            this.tsmiSetAlarm.Size = new Size(206, 22);
            this.tsmiSetAlarm.Text = "设置提醒";
            this.tsmiSetAlarm.Click += new EventHandler(this.tsmiSetAlarm_Click);
            // 
            // tsmiCancleOften
            // 
            this.tsmiCancleOften.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiCancleOften.Name = "tsmiCancleOften";
            this.tsmiCancleOften.Size = new Size(206, 22);
            this.tsmiCancleOften.Text = "取消常用.星标";
            this.tsmiCancleOften.Click += new EventHandler(this.tsmiCancleOften_Click);
            // 
            // tsmiEncrty
            // 
            this.tsmiEncrty.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lock_1;
            this.tsmiEncrty.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiEncrty.Name = "tsmiEncrty";
            this.tsmiEncrty.Size = new Size(206, 22);
            this.tsmiEncrty.Text = "加密";
            this.tsmiEncrty.Click += new EventHandler(this.tsmiEncrty_Click);
            // 
            // tsmiDecrty
            // 
            this.tsmiDecrty.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiDecrty.Name = "tsmiDecrty";
            this.tsmiDecrty.Size = new Size(206, 22);
            this.tsmiDecrty.Text = "解密";
            this.tsmiDecrty.Click += new EventHandler(this.tsmiDecrty_Click);
            // 
            // tsmiRecurLook
            // 
            this.tsmiRecurLook.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.cycle;
            this.tsmiRecurLook.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiRecurLook.Name = "tsmiRecurLook";
            this.tsmiRecurLook.Size = new Size(206, 22);
            this.tsmiRecurLook.Text = "查看周期序列";
            this.tsmiRecurLook.Click += new EventHandler(this.tsmiRecurLook_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.Size = new Size(206, 22);
            this.tsmiCopy.Text = "拷贝标题到剪贴板";
            this.tsmiCopy.Click += new EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiThingAddToSortMenu
            // 
            this.tsmiThingAddToSortMenu.Name = "tsmiThingAddToSortMenu";
            this.tsmiThingAddToSortMenu.Size = new Size(206, 22);
            this.tsmiThingAddToSortMenu.Text = "将选中事情添加到快捷栏";
            this.tsmiThingAddToSortMenu.Click += new EventHandler(this.tsmiThingAddToSortMenu_Click);
            // 
            // tsmiThingAddToDesk
            // 
            this.tsmiThingAddToDesk.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.view_list;
            this.tsmiThingAddToDesk.ImageScaling = ToolStripItemImageScaling.None;
            this.tsmiThingAddToDesk.Name = "tsmiThingAddToDesk";
            this.tsmiThingAddToDesk.Size = new Size(206, 22);
            this.tsmiThingAddToDesk.Text = "将选中事情添加到桌面";
            this.tsmiThingAddToDesk.Click += new EventHandler(this.tsmiThingToDesk_Click);
            // 
            // dvList
            // 
            this.dvList.AllowDrop = true;
            this.dvList.AllowUserToAddRows = false;
            this.dvList.AllowUserToDeleteRows = false;
            this.dvList.AllowUserToResizeColumns = false;
            this.dvList.AllowUserToResizeRows = false;
            this.dvList.BackgroundColor = Color.White;
            this.dvList.BorderStyle = BorderStyle.None;
            this.dvList.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dvList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dvList.ColumnHeadersHeight = 29;
            this.dvList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dvList.ColumnHeadersVisible = false;
            this.dvList.Columns.AddRange(new DataGridViewColumn[] {
            this.colThing,
            this.colStatus,
            this.colSelect});
            this.dvList.ContextMenuStrip = this.cmsMain;
            this.dvList.Dock = DockStyle.Fill;
            this.dvList.GridColor = Color.FromArgb(248, 248, 248);
            this.dvList.IsMouseRightSelectEnable = false;
            this.dvList.Location = new Point(0, 30);
            this.dvList.Name = "dvList";
            this.dvList.ReadOnly = true;
            this.dvList.RowHeadersVisible = false;
            this.dvList.RowHeadersWidth = 51;
            this.dvList.RowTemplate.DefaultCellStyle.ForeColor = Color.Black;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.AliceBlue;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dvList.RowTemplate.Height = 23;
            this.dvList.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dvList.ScrollBars = ScrollBars.Vertical;
            this.dvList.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dvList.ShowCellToolTips = false;
            this.dvList.Size = new Size(277, 461);
            this.dvList.TabIndex = 4;
            this.dvList.VirtualMode = true;
            this.dvList.LevelChildClicked += new DataGridViewCellMouseEventHandler(this.dvList_LevelChildClicked);
            this.dvList.CellClick += new DataGridViewCellEventHandler(this.dvList_CellClick);
            this.dvList.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dvList_CellMouseClick);
            this.dvList.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dvList_CellMouseDoubleClick);
            this.dvList.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dvList_CellMouseDown);
            this.dvList.CellMouseMove += new DataGridViewCellMouseEventHandler(this.dvList_CellMouseMove);
            this.dvList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dvList_CellValueNeeded);
            this.dvList.RowEnter += new DataGridViewCellEventHandler(this.dvList_RowEnter);
            this.dvList.DragDrop += new DragEventHandler(this.dvList_DragDrop);
            this.dvList.DragEnter += new DragEventHandler(this.dvList_DragEnter);
            this.dvList.DragOver += new DragEventHandler(this.dvList_DragOver);
            this.dvList.DragLeave += new EventHandler(this.dvList_DragLeave);
            this.dvList.KeyDown += new KeyEventHandler(this.dvList_KeyDown);
            // 
            // colThing
            // 
            this.colThing.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colThing.HeaderText = "colThing";
            this.colThing.MinimumWidth = 6;
            this.colThing.Name = "colThing";
            this.colThing.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colStatus.HeaderText = "colStatus";
            this.colStatus.MinimumWidth = 25;
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 25;
            // 
            // colSelect
            // 
            this.colSelect.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colSelect.DefaultCellStyle = dataGridViewCellStyle1;
            this.colSelect.HeaderText = "colSelect";
            this.colSelect.MinimumWidth = 40;
            this.colSelect.Name = "colSelect";
            this.colSelect.ReadOnly = true;
            this.colSelect.Visible = false;
            this.colSelect.Width = 40;
            // 
            // FrmListTree
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(277, 491);
            this.Controls.Add(this.dvList);
            this.Controls.Add(panel1);
            this.Font = new Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmListTree";
            this.Text = "FrmTreeList";
            this.Load += new EventHandler(this.FrmListTree_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.cmsOut.ResumeLayout(false);
            this.cmsStatu.ResumeLayout(false);
            this.cmsLevel.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
