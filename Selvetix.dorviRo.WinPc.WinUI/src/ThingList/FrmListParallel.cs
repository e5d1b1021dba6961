/*
 * Shows one list of things, folders or tags in a virtual-mode grid and turns toolbar, menu, mouse
 * and drag actions on its rows into calls on ThingSys, ThingHelper and ConfigCenter. BindData
 * stores the list parameter, picks the status filter and goes through BindList to
 * ListParallelDataProvider, which holds the rows; the grid then pulls each cell through
 * CellValueNeeded, and column 1 hands back the row's ListItemData for the other handlers. Opening
 * a folder or tag rewrites the stored parameter in place and rebinds. Static events from ThingSys,
 * TagSys and SyncDataSys are hooked on Load, unhooked on Disposed, and posted to the UI context
 * captured in the constructor, where they rebuild the list while keeping scroll and selection. The
 * mode flags must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Folder;
using Selvetix.dorviRo.WinPc.WinUI.Tags;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Properties;
using System.Threading;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public partial class FrmListParallel : Form
    {
        /// <summary>
        /// Holds the rows of the current list; cell values, selection lookups and in-memory
        /// re-sorting all read its List.
        /// </summary>
        ListParallelDataProvider mDataProvider;
        /// <summary>
        /// Parameter of the shown list, its type and factor. OpenThing, OpenItemThing and
        /// tsbtnToParent_Click change its fields in place and rebind, so this same object is what
        /// CurrListParam returns.
        /// </summary>
        ThingListParam mListParam;
        /// <summary>
        /// Current sort field and direction, passed to the provider on each bind and changed by the
        /// order menu.
        /// </summary>
        ThingsOrderParam mOrder;
        bool mIsSelectThingMode = false;
        bool mIsTestMode = false;
        bool mInDesk = false;
        /// <summary>
        /// UI-thread context captured in the constructor; the static event handlers post rebinds
        /// through it, so the form must be created on the UI thread.
        /// </summary>
        SynchronizationContext m_SyncContext = null;
        /// <summary>
        /// True while the grid rows are rebuilt or the selection is restored, so dvList_RowEnter
        /// ignores the row changes that this causes.
        /// </summary>
        bool mIsBindGriding;
        emThingStatus mCurrStatus;
        /// <summary>
        /// True while a list item is dragged over the grid; SyncDataSys_SyncDataCompleted skips its
        /// rebind during that time so rows do not shift under the drop.
        /// </summary>
        bool mDraging;
        /// <summary>
        /// Time of the latest row entry in DateTime ticks; dvList_CellMouseClick compares against
        /// it to ignore the click that only selected a row.
        /// </summary>
        long mRowEnterTicks;
        /// <summary>
        /// Row last handled by dvList_RowEnter; reset to -1 on each rebind so the next entry counts
        /// as a new row.
        /// </summary>
        int mRowEnterRowIndex = -1;

        public event ThingSelectHandler ThingSelected;//选择条目事件
        public event ThingSelectHandler ThingSelecteOne;//选择某条目,只一条。
        public event ThingSelectHandler ToTreeList;
        public event ThingAddHandler ThingAddClick;
        public event EventHandler ListChanged;
        /// <summary>
        /// Builds the controls, clears the title, creates the data provider and captures the
        /// current context, then scales the row height and loads the saved default order.
        /// </summary>
        public FrmListParallel()
        {
            InitializeComponent();
            lblTitle.Text = "";
            mDataProvider = new ListParallelDataProvider();
            m_SyncContext = SynchronizationContext.Current;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // The 45 pixel row height is scaled by the screen DPI, and results of 50 or more
                // lose 5 pixels. At 96 DPI it stays 45; at 120 DPI 45 × 1.25 = 56.25 gives 56,
                // then 51; at 144 DPI 67 becomes 62.
                int height = (int)(45 * (g.DpiX / 96));
                dvList.RowTemplate.Height = height < 50 ? height : height - 5;
            }
            mOrder = ConfigCenter.DefListOrder;

        }
        /// <summary>
        /// Reads the mode flags, which is why IsSelectThingMode, IsTestMode and IsInDesk must be
        /// set before the form loads. Column 3 is the select link and column 2 the finish checkbox;
        /// select mode swaps them and test mode hides both.
        /// </summary>
        private void FrmListParallel_Load(object sender, EventArgs e)
        {

            dvList.Columns[3].Visible = mIsSelectThingMode;
            dvList.Columns[2].Visible = !mIsSelectThingMode;
            if (IsTestMode)
            {
                dvList.Columns[2].Visible = dvList.Columns[3].Visible = false;
            }
            // These are static events, so they hold a reference to the form;
            // FrmListParallel_Disposed removes each one again so they stop calling into a disposed
            // form.
            ThingSys.EventHandled += ThingSys_EventHandled;
            SyncDataSys.SyncDataCompleted += SyncDataSys_SyncDataCompleted;
            TagSys.TagHandled += TagSys_TagHandled;
            Disposed += FrmListParallel_Disposed;
            // Select and test modes allow one row at a time, accept no drops and offer no add
            // button.
            if (IsSelectThingMode || IsTestMode)//选择事情模式 或 测试模式
            {
                dvList.MultiSelect = false;
                dvList.AllowDrop = false;
                this.tsbtnAddNote.Visible = false;//选择模式不可添加
            }
            // Desk windows show a fixed list, so both add buttons are hidden there.
            if (IsInDesk)
            {
                this.tsbtnAddFolder.Visible = this.tsbtnAddNote.Visible = false;
            }
        }
        private void FrmListParallel_Disposed(object sender, EventArgs e)
        {
            TagSys.TagHandled -= TagSys_TagHandled;
            ThingSys.EventHandled -= ThingSys_EventHandled;
            SyncDataSys.SyncDataCompleted -= SyncDataSys_SyncDataCompleted;
            Disposed -= FrmListParallel_Disposed;
        }
        /// <summary>
        /// Read by Load, BindData, SetStatus, the menus and the drag handlers; set it before the
        /// form is shown.
        /// </summary>
        public bool IsSelectThingMode
        {
            get { return mIsSelectThingMode; }
            set { mIsSelectThingMode = value; }
        }
        public bool IsTestMode
        {
            get { return mIsTestMode; }
            set { mIsTestMode = value; }
        }
        public bool IsInDesk
        {
            get { return mInDesk; }
            set { mInDesk = value; }
        }
        /// <summary>
        /// Returns the live mListParam object, not a copy, so callers see later navigation;
        /// tsmiListToDesk_Click clones it before handing it on.
        /// </summary>
        public ThingListParam CurrListParam
        {
            get { return mListParam; }
        }
        #region 接口方法

        /// <summary>
        /// 绑定列表数据
        /// </summary>
        /// <param name="param"></param>
        public void BindData(ThingListParam param)
        {
            // A null parameter leaves the current list unchanged and raises no ListChanged.
            if (param == null) { return; }
            mListParam = param;
            // Folder, tag and schedule lists keep their status filter per factor in ConfigCenter;
            // other list types, and the select, test and desk instances, keep whatever filter is
            // current.
            switch (mListParam.ListType)
            {
                case emThingListType.Folder:
                case emThingListType.Tag:
                case emThingListType.Schedule://计划表
                    if (!IsSelectThingMode && !IsTestMode && !IsInDesk)
                    {
                        CurrStatus = ConfigCenter.GetThingTreeStatus(mListParam.Factor);
                    }
                    break;
            }
            BindList();
            // The up button is only enabled for folder lists below the root; factor "0" is the
            // root folder, as BindList and MoveToParent also use it.
            tsbtnToParent.Enabled = param.ListType == emThingListType.Folder && param.Factor != "0";
            // Only the main list records itself as the default view; select, test and desk
            // instances leave that setting alone.
            if (!IsSelectThingMode && !IsTestMode && !IsInDesk)
            {
                ConfigCenter.DefViewListParam = mListParam;
            }
            if (ListChanged != null)
            {
                ListChanged.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 绑定列表。从数据提供器获取数据列表，获取列表头数据
        /// </summary>
        private void BindList()
        {
            // Nothing is loaded until BindData has stored a parameter.
            if (CurrListParam == null) { return; }
            mDataProvider.BindData(CurrListParam, CurrStatus, mOrder);
            // In select mode at the root, a folder item with id "0" is put first so the root
            // itself can be picked, for example as the target of a move.
            if (IsSelectThingMode && CurrListParam.Factor == "0")
            {
                Thing root = new Thing();
                root.ThingId = "0";
                root.Title = "根目录";
                root.ThingType = emThingType.Folder;
                mDataProvider.List.Insert(0, new ListItemData(root));
            }
            BindDataGrid();
            // Desk windows show only the row count, e.g. "12"; other lists show the list text
            // followed by the count in parentheses, e.g. "(12)". The inserted root item is counted
            // too.
            lblTitle.Text = IsInDesk ?
                mDataProvider.List.Count.ToString() :
                CurrListParam.GetText(true) + "(" + mDataProvider.List.Count.ToString() + ")";
        }
        /// <summary>
        /// The grid runs in virtual mode: clearing the rows and setting RowCount makes it request
        /// each visible cell through dvList_CellValueNeeded instead of storing values.
        /// </summary>
        private void BindDataGrid()
        {
            mIsBindGriding = true;
            dvList.Rows.Clear();
            if (mDataProvider.List != null)
            {
                dvList.RowCount = mDataProvider.List.Count;
            }
            // Clearing the current cell leaves no row entered after a rebind, and with
            // mRowEnterRowIndex at -1 the next row the user enters is handled as new.
            dvList.CurrentCell = null;
            mRowEnterRowIndex = -1;
            mIsBindGriding = false;
        }
        private void BindDataForNowDisplay()
        {
            // Keeps scroll position and selection across a rebind: it remembers the first selected
            // cell's row and the top visible row, rebuilds, then restores each one that still
            // exists. With top row 20 and selected row 23 in a list that shrank to 22 rows, the
            // scroll is restored but the selection is not.
            int rowIndex = dvList.SelectedCells.Count > 0 ? dvList.SelectedCells[0].RowIndex : -1;
            int firstRowIndex = dvList.FirstDisplayedScrollingRowIndex;
            BindList();
            // Set again so selecting the old row does not raise the delayed ThingSelected through
            // dvList_RowEnter.
            mIsBindGriding = true;
            if (firstRowIndex > 0 && dvList.Rows.Count > firstRowIndex)
            {
                dvList.FirstDisplayedScrollingRowIndex = firstRowIndex;
            }
            if (rowIndex >= 0 && dvList.RowCount > rowIndex)
            {
                dvList.Rows[rowIndex].Cells[1].Selected = true;
            }
            mIsBindGriding = false;
        }

        #endregion
        /// <summary>
        /// 默认指向一个 ListitemData
        /// </summary>
        private void dvList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Called by the grid for every visible cell; rows past the end of the provider's list
            // are left without a value.
            int rowIndex = e.RowIndex;
            if (mDataProvider.List == null || mDataProvider.List.Count <= rowIndex) { return; }
            ListItemData item = mDataProvider.List[rowIndex];
            switch (e.ColumnIndex)
            {
                case 0:
                    // Column 0 picks an icon: folder or file, in its starred form when IsOften is
                    // set; tag rows get the tag icon.
                    if (item.IsThing)
                    {
                        if (item.Thing.ThingType == emThingType.Folder)
                        {
                            e.Value = item.Thing.IsOften ? Resources.folder_star : Resources.folder;
                        }
                        else
                        {
                            e.Value = item.Thing.IsOften ? Resources.file_star : Resources.file;
                        }
                    }
                    else
                    {
                        e.Value = Resources.tag_star;
                    }
                    break;
                case 1:
                    // Column 1 carries the ListItemData itself; ListCurrRowData, the drag handlers
                    // and the sort methods read it back from Cells[1].Value.
                    e.Value = item;
                    break;
                case 2:
                    if (item.IsThing)
                    {
                        // Column 2 is checked when the thing is finished; tag rows get no value
                        // and their checkbox cell is made read-only.
                        e.Value = item.Thing.Status == emThingStatus.Finish;
                    }
                    else
                    {
                        dvList.Rows[rowIndex].Cells[2].ReadOnly = true;
                    }
                    break;
                case 3:
                    e.Value = "选中";
                    break;
                default: break;
            }
        }
        //当前行的数据
        private ListItemData ListCurrRowData
        {
            get
            {
                // Null when the grid has no current row, as right after BindDataGrid; callers
                // check for that.
                if (dvList.CurrentRow != null)
                {
                    return (ListItemData)dvList.CurrentRow.Cells[1].Value;
                }
                return null;
            }
        }
        //是否多行选中
        private bool IsSelectMore
        {
            // Rows are selected whole, so more than one selected row means a multi-selection.
            get { return dvList.SelectedRows.Count > 1; }
        }
        //状态显示按钮=============================================
        private emThingStatus CurrStatus
        {
            // The setter also relabels the status button: finished, all, and any other value shows
            // the to-do label.
            get { return mCurrStatus; }
            set
            {
                mCurrStatus = value;
                switch (value)
                {
                    case emThingStatus.Finish: tsbtnStatus.Text = "已结束"; break;
                    case emThingStatus.All: tsbtnStatus.Text = "全 部"; break;
                    default: tsbtnStatus.Text = "待 办"; break;
                }
            }
        }
        /// <summary>
        /// Each button click moves one step through the cycle Todo → Finish → All → Todo.
        /// </summary>
        private void tsbtnStatus_ButtonClick(object sender, EventArgs e)
        {
            switch (mCurrStatus)
            {
                case emThingStatus.Todo://待办切换到已结束
                    SetStatus(emThingStatus.Finish);
                    break;
                case emThingStatus.Finish://已结束切换到全部
                    SetStatus(emThingStatus.All);
                    break;
                default://全部切换到待办
                    SetStatus(emThingStatus.Todo);
                    break;
            }
        }
        private void tsmiAllStatus_Click(object sender, EventArgs e)
        {
            SetStatus(emThingStatus.All);
        }
        private void tsmiComp_Click(object sender, EventArgs e)
        {
            SetStatus(emThingStatus.Finish);
        }
        private void tsmiTodo_Click(object sender, EventArgs e)
        {
            SetStatus(emThingStatus.Todo);
        }
        /// <summary>
        /// Sets the filter, stores it per factor for folder, tag and schedule lists unless in
        /// select or test mode, then rebinds the whole list. In desk mode the value is stored, but
        /// BindData does not read it back there, so the chosen filter simply stays in effect.
        /// </summary>
        private void SetStatus(emThingStatus status)
        {
            CurrStatus = status;
            if (!IsSelectThingMode)
            {
                switch (mListParam.ListType)
                {
                    case emThingListType.Folder:
                    case emThingListType.Tag:
                    case emThingListType.Schedule://计划表
                        if (!IsSelectThingMode && !IsTestMode)
                        {
                            ConfigCenter.SetThingTreeStatus(mListParam.Factor, status);
                        }
                        break;
                }
            }
            this.BindData(mListParam);
        }
        /// <summary>
        /// 设置结束状态
        /// </summary>
        /// <param name="t"></param>
        /// <param name="isCompleted"></param>
        /// <returns></returns>
        private bool SetCompleted(Thing t, bool isCompleted)
        {
            // Returns what ThingSys reports; it also returns false, with nothing changed, when the
            // user declines the confirmation.
            bool bol;
            if (isCompleted)
            {
                // Only completing checks descendants: when the thing has to-do children, the user
                // must confirm ending it together with its unfinished descendants before ThingSys
                // is called.
                int childNotComplete = ThingSys.GetChildSum(t.ThingId, emThingStatus.Todo);
                if (childNotComplete > 0)
                {
                    //验证 是否结束所有子孙 
                    if (MessageBoxMy.MsgBoxMy(this, t.Title + "\r\n\r\n有 " + childNotComplete + " 条未结束子事情，确定结束此事情及所有未结束的子孙事情？", true) != DialogResult.OK)
                    {
                        return false;
                    }
                }
                bol = new ThingSys().SetCompleted(t, true);
            }
            else
            {
                bol = new ThingSys().SetCompleted(t, false);
            }

            string msg = (isCompleted ? "设置" : "取消") + "结束";
            // bol is passed as atMain, so a success message goes to the main window and a failure
            // message to this form.
            DisMsg(msg + (bol ? "成功" : "失败"), bol);
            return bol;
        }


        //排序菜单==========================================================
        private void cmsOrder_Opening(object sender, CancelEventArgs e)
        {
            // The order menu is rebuilt on each opening: all items shown, then some hidden by list
            // type. Indexes follow the designer order: 0 to 6 are the sort fields (start, end,
            // finish time, level, title, created, last edit), 7 free drag, 8 separator, 9
            // direction, 10 separator, 11 to 14 the export and desk entries.
            int i, j;
            for (j = 0; j < cmsOrder.Items.Count; j++)
            {
                cmsOrder.Items[j].Visible = true;
            }
            tsmiListToDesk.Visible = !IsInDesk;
            switch (mListParam.ListType)
            {
                // Folder lists sort only by drag order: the field entries are hidden, the drag
                // entry is ticked, and the direction entry with the separator after it is hidden.
                case emThingListType.Folder:
                    for (int k = 0; k < 7; k++)
                    {
                        cmsOrder.Items[k].Visible = false;
                    }
                    cmsOrder.Items[7].Image = Resources.dui;
                    tsmiOrder.Visible = false; cmsOrder.Items[10].Visible = false;
                    break;
                // Recent lists hide everything up to the drag entry, then show last-edit again,
                // ticked as their fixed order.
                case emThingListType.Lately:
                    for (int k = 0; k < 8; k++)
                    {
                        cmsOrder.Items[k].Visible = false;
                    }
                    cmsOrder.Items[6].Visible = true;
                    cmsOrder.Items[6].Image = Resources.dui;
                    tsmiOrder.Visible = false;
                    break;
                // Schedule lists hide entries 1 to 9, leaving start time ticked above the export
                // block.
                case emThingListType.Schedule:
                    for (int k = 1; k < 10; k++)
                    {
                        cmsOrder.Items[k].Visible = false;
                    }
                    cmsOrder.Items[0].Image = Resources.dui;
                    break;
                // Other lists hide the drag entry, clear the image of every entry but the last,
                // then tick the active field by index, e.g. Title maps to 4; the direction entry's
                // text shows the current direction.
                default:
                    cmsOrder.Items[7].Visible = false;
                    for (i = 0; i < cmsOrder.Items.Count - 1; i++)
                    {
                        cmsOrder.Items[i].Image = null;
                    }
                    int j2 = -1;
                    switch (mOrder.OrderField)//默认的排序关键字
                    {
                        case emThingsOrderField.StartTime: j2 = 0; break;
                        case emThingsOrderField.EndTime: j2 = 1; break;
                        case emThingsOrderField.CompleteTime: j2 = 2; break;
                        case emThingsOrderField.Level: j2 = 3; break;
                        case emThingsOrderField.Title: j2 = 4; break;
                        case emThingsOrderField.CreateTime: j2 = 5; break;
                        case emThingsOrderField.LastEdit: j2 = 6; break;
                        default: break;
                    }
                    if (j2 >= 0 && j2 < cmsOrder.Items.Count)
                    {
                        cmsOrder.Items[j2].Image = Resources.dui;
                    }
                    tsmiOrder.Text = mOrder.OrderDir == emThingsOrderDir.Asc ? "正序排序" : "倒序排序";
                    break;
            }
        }
        //重排序
        private void reSort()
        {
            // Folder, recent and schedule lists keep their own order, so a field change there only
            // alters mOrder. Other lists re-sort the provider's rows in memory, rebuild the grid
            // and save the order as the default.
            switch (mListParam.ListType)
            {
                case emThingListType.Folder:
                case emThingListType.Lately:
                case emThingListType.Schedule:
                    return;
                default:
                    mDataProvider.ReSort(mOrder);
                    BindDataGrid();
                    ConfigCenter.DefListOrder = mOrder;
                    break;
            }
        }
        /// <summary>
        /// Each field entry changes only the field and keeps the current direction.
        /// </summary>
        private void tsmiStart_Click(object sender, EventArgs e)
        {
            mOrder.OrderField = emThingsOrderField.StartTime;
            reSort();
        }
        private void tsmiEnd_Click(object sender, EventArgs e)
        {
            mOrder.OrderField = emThingsOrderField.EndTime;
            reSort();
        }
        private void tsmiFinishTime_Click(object sender, EventArgs e)
        {
            mOrder.OrderField = emThingsOrderField.CompleteTime;
            reSort();
        }
        private void tsmiLevelSort_Click(object sender, EventArgs e)
        {
            mOrder.OrderField = emThingsOrderField.Level;
            reSort();
        }
        private void tsmiTitle_Click(object sender, EventArgs e)
        {
            mOrder.OrderField = emThingsOrderField.Title;
            reSort();
        }
        private void tsmiCreateTime_Click(object sender, EventArgs e)
        {
            mOrder.OrderField = emThingsOrderField.CreateTime;
            reSort();
        }
        private void tsmiLastMod_Click(object sender, EventArgs e)
        {
            mOrder.OrderField = emThingsOrderField.LastEdit;
            reSort();
        }
        private void tsmiOrder_Click(object sender, EventArgs e)
        {
            // Flips between ascending and descending and keeps the field.
            mOrder.OrderDir = mOrder.OrderDir == emThingsOrderDir.Asc ? emThingsOrderDir.Desc : emThingsOrderDir.Asc;
            reSort();
        }

        #region 按钮

        //新建文件夹
        private void tsbtnAddFolder_Click(object sender, EventArgs e)
        {
            // In a folder list the new folder's parent is the shown folder; in any other list a
            // null parent is passed.
            Thing parent = null;
            if (mListParam.ListType == emThingListType.Folder)
            {
                parent = ThingSys.GetFolderFromCache(mListParam.Factor);
            }
            new FrmFolderEdit(parent, false).ShowDialog(this);
        }

        private void tsbtnAddThing_Click(object sender, EventArgs e)
        {
            // Does nothing without a subscriber. Folder lists add into the shown folder; tag, date
            // and schedule lists add into ConfigCenter.DefaultFolderId and pass their factor as an
            // extra argument, the schedule factor first converted by ThingHelper.
            if (ThingAddClick == null) { return; }
            ThingAddArgs ee;
            switch (mListParam.ListType)
            {
                case emThingListType.Folder:
                    ee = new ThingAddArgs(emThingDoType.AddChild, mListParam.Factor);
                    break;
                case emThingListType.Tag:
                    ee = new ThingAddArgs(emThingDoType.AddChild, ConfigCenter.DefaultFolderId, mListParam.Factor);
                    break;
                case emThingListType.Date://日期
                    ee = new ThingAddArgs(emThingDoType.AddChild, ConfigCenter.DefaultFolderId, "", mListParam.Factor);
                    break;
                case emThingListType.Schedule:
                    ee = new ThingAddArgs(emThingDoType.AddChild, ConfigCenter.DefaultFolderId, "", ThingHelper.GetScheduleTimeStrForAdd(mListParam.Factor));
                    break;
                default:
                    ee = new ThingAddArgs(emThingDoType.AddChild, ConfigCenter.DefaultFolderId);
                    break;
            }
            ThingAddClick(ee);
        }
        #endregion
        //鼠标拖动=================================
        private void dvList_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Dragging starts only in folder and schedule lists, outside select mode, with the
            // left button and not during a double click; the payload is the row's ListItemData,
            // and DoDragDrop returns only after the drop or cancel.
            if (mIsSelectThingMode || e == null || e.RowIndex < 0) { return; }
            switch (mListParam.ListType)
            {
                case emThingListType.Folder://文件 或 进度表 项目 支持拖动节点
                case emThingListType.Schedule:
                    if (e.Clicks < 2 && e.Button == MouseButtons.Left)
                    {
                        dvList.DoDragDrop(dvList.Rows[e.RowIndex].Cells[1].Value, DragDropEffects.All);
                    }
                    break;
                default: break;
            }
        }
        private void dvList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // With several rows selected a right-click keeps the selection so the menu acts on all
            // of them. Otherwise a right-click makes the clicked row the only selected and current
            // row, so ListCurrRowData matches it.
            if (IsSelectMore) { return; }//多选
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                dvList.ClearSelection();
                dvList.Rows[e.RowIndex].Cells[1].Selected = true;
                dvList.CurrentCell = dvList.Rows[e.RowIndex].Cells[1];
            }
        }

        private void dvList_DragEnter(object sender, DragEventArgs e)
        {
            // Only ListItemData payloads are accepted; mDraging then stays true until a drop or
            // leave.
            ListItemData it = (ListItemData)e.Data.GetData(typeof(ListItemData));
            if (mIsSelectThingMode || it == null)
            {
                e.Effect = DragDropEffects.None;
                mDraging = false;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
                mDraging = true;
            }
        }
        private void dvList_DragOver(object sender, DragEventArgs e)
        {
            // Highlights the row under the cursor with SetRowOver; -1 clears the highlight.
            ListItemData drag = (ListItemData)e.Data.GetData(typeof(ListItemData));
            if (drag == null || drag.Thing == null)
            {
                dvList.SetRowOver(-1);
                return;
            }
            Thing dragT = drag.Thing;
            //获得鼠标处行
            int idx = GetRowFromPoint(e.X, e.Y);
            // Outside any displayed row the effect and highlight from the previous DragOver stay
            // as they were.
            if (idx < 0) { return; }
            Thing t = ((ListItemData)dvList.Rows[idx].Cells[1].Value).Thing;
            if (t == null)
            {
                dvList.SetRowOver(-1);
                return;
            }
            // A folder may be dropped on a thing only where the row above is a folder, the
            // boundary between folders and things. With rows folder A, folder B, thing C, thing D,
            // dropping on C is allowed and dropping on D is refused. Every other pair is accepted.
            if (dragT.ThingType == emThingType.Folder && t.ThingType == emThingType.Thing)
            {
                if (idx > 0 && ((ListItemData)dvList.Rows[idx - 1].Cells[1].Value).Thing.ThingType == emThingType.Folder)
                {
                    e.Effect = DragDropEffects.Move;
                    dvList.SetRowOver(idx);
                }
                else
                {
                    dvList.SetRowOver(-1);
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.Move;
                dvList.SetRowOver(idx);
            }
        }
        private void dvList_DragDrop(object sender, DragEventArgs e)
        {
            // The drag ends here whatever the outcome, so the flag and highlight are reset first.
            mDraging = false;
            dvList.SetRowOver(-1);
            // KeyState holds the mouse buttons and the Shift, Ctrl and Alt flags; any nonzero
            // value, e.g. 8 with Ctrl held, abandons the drop.
            if (e.KeyState > 0) { return; }
            int idx = GetRowFromPoint(e.X, e.Y);
            if (idx < 0) { return; }
            ListItemData it = (ListItemData)e.Data.GetData(typeof(ListItemData));
            if (it == null || it.Thing == null) { return; }
            Thing dragT = it.Thing;
            Thing targetT = ((ListItemData)dvList.Rows[idx].Cells[1].Value).Thing;
            // Dropping an item on itself does nothing.
            if (targetT.Equals(dragT)) { return; }
            // A thing dropped on a folder moves into it, unless that folder is the thing itself or
            // one of its descendants. Any other pair only reorders: schedule lists by start time,
            // other lists by sort number.
            if (dragT.ThingType == emThingType.Thing && targetT.ThingType == emThingType.Folder)
            {//文件到文件夹，转移到文件夹
                if (new ThingSys().IsSelfOrChild(dragT.ThingId, targetT.ThingId))
                {
                    return;
                }
                var ls = new List<Thing>();
                ls.Add(dragT);
                MoveToParent(ls, targetT);
            }
            else
            {
                if (CurrListParam.ListType == emThingListType.Schedule)
                {
                    SortInSchDate(dragT, targetT, idx);
                }
                else
                {
                    SortInParent(dragT, targetT, idx);
                }
            }
        }
        private void MoveToParent(IList<Thing> ls, Thing target)
        {
            // A null target means the root "0". When the new parent is encrypted,
            // DataAndAnnexEncryDecry is called on the moved things with the encrypt flag true, as
            // tsmiEncrity_Click does, but with its last argument false.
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
        public void SortInSchDate(Thing note, Thing target, int targetIdx)
        {
            // Reorders a schedule list by giving the dragged thing a new start time; both the
            // dragged and the target thing need a start time.
            if (!note.DTStart.HasValue || !target.DTStart.HasValue) { return; }
            DateTime dragDT = target.DTStart.Value;
            DateTime? dragED = note.DTEnd;
            // A drop on the first row puts the start before the target's: 5 minutes earlier when
            // the target's hour is 0, otherwise 30, e.g. target 09:00 gives 08:30 and 00:10 gives
            // 00:05.
            if (targetIdx == 0)
            {
                if (dragDT.Hour == 0)
                {
                    dragDT = dragDT.AddMinutes(-5);
                }
                else
                {
                    dragDT = dragDT.AddMinutes(-30);
                }
            }
            else
            {
                // Otherwise the row above and the target bound the new time; dropping just below
                // the thing's own row is no move.
                Thing prve = ((ListItemData)dvList.Rows[targetIdx - 1].Cells[1].Value).Thing;
                if (prve.ThingId == note.ThingId) { return; }
                //获得pretv > dragT > target 的时间
                dragDT = prve.DTStart.Value;
                DateTime T = target.DTStart.Value;
                // Whole minutes between the previous start and the target start. When they are
                // more than a minute apart the midpoint is used: previous 09:00, target 10:00
                // gives m = 60 and 09:30. Otherwise the new start is one minute after the previous
                // one.
                int m = (int)T.Subtract(dragDT).TotalMinutes;
                if (m > 1 || m < -1)
                {
                    dragDT = dragDT.AddMinutes(m / 2);
                }
                else
                {
                    dragDT = dragDT.AddMinutes(1);
                }
            }
            // If the new start is not before the end, the end becomes the last second of the new
            // start's day, e.g. a start of 18:30 gives an end of 23:59:59 on the same date.
            if (dragED.HasValue && dragDT.CompareTo(dragED.Value) >= 0)
            {
                dragED = dragDT.Date.AddDays(1).AddSeconds(-1);
            }
            var ls = new List<Thing>();
            ls.Add(note);
            new ThingSys().SetTime(ls, dragDT, dragED);
        }
        //排序
        private void SortInParent(Thing note, Thing target, int targetIdx)
        {
            // Sort numbers are doubles. A drop on the first row places the item 16 below the
            // target, e.g. 100 gives 84.
            if (targetIdx == 0)
            {//目标插入第一条
                note.SortNumber = target.SortNumber - 16;
            }
            else
            {
                Thing prveT = ((ListItemData)dvList.Rows[targetIdx - 1].Cells[1].Value).Thing;
                double prveS = prveT.SortNumber;
                double targetS = target.SortNumber;
                // A folder dropped on a thing goes 16 after the row above, staying with the
                // folders; a thing dropped below a folder goes 16 before the target, staying with
                // the things. Otherwise the midpoint is taken: previous 10, target 20 gives 15,
                // and equal numbers give previous + 0.5.
                if (note.ThingType == emThingType.Folder && target.ThingType == emThingType.Thing)
                {
                    note.SortNumber = prveS + 16;
                }
                else if (note.ThingType == emThingType.Thing && prveT.ThingType == emThingType.Folder)
                {
                    note.SortNumber = targetS - 16;
                }
                else
                {
                    double cha = targetS - prveS;
                    note.SortNumber = prveS + (cha == 0 ? .5 : cha / 2);
                }
            }
            new ThingSys().SetSortNumber(note);
            // SortChild 不引起本列表重绑 (见 ThingSys_EventHandled), 拖动排序后按新顺序重绑
            BindDataForNowDisplay();
        }

        private void dvList_DragLeave(object sender, EventArgs e)
        {
            dvList.SetRowOver(-1);
            mDraging = false;
        }
        /// <summary>
        /// Drag coordinates are screen pixels, so each row rectangle is converted to the screen
        /// before the test. Rows that are not displayed have an empty rectangle and never match; -1
        /// means no row.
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



        //列表菜单===================================================
        /// <summary>
        /// 菜单弹出前显示
        /// </summary>
        private void cmsMain_Opening(object sender, CancelEventArgs e)
        {
            // Select mode cancels the menu, though the visibility reset below still runs.
            if (IsSelectThingMode)
            {//选择事情模块
                e.Cancel = true;
            }

            // Each opening starts from every item visible, with the recurrence view hidden.
            foreach (object item in cmsMain.Items)
            {
                ((ToolStripItem)item).Visible = true;
            }
            tsmiRecurLook.Visible = false;
            // A multi-selection hides the single-row actions, shows merge and stops here.
            if (IsSelectMore)
            {
                this.tsmiAddBrother.Visible = this.tsmiAddBelow.Visible = this.tsmiAddChild.Visible = tsmiSetAlarm.Visible = this.tsmiOpenEdit.Visible = tsmiThingAddToDesk.Visible = tsmiThingAddToSortMenu.Visible = tsp1.Visible = false;
                tsmiMerge.Visible = true;
                return;
            }
            tsmiMerge.Visible = false;
            // With no current row the menu stays as reset, without merge.
            if (ListCurrRowData == null) { return; }
            if (ListCurrRowData.IsThing)//事情菜单
            {
                // Folder rows hide merge, alarm, time, tag and the sibling entries.
                if (ListCurrRowData.Thing.ThingType == emThingType.Folder)
                {
                    tsmiMerge.Visible = tsmiSetAlarm.Visible = tsmiSetTime.Visible = tsmiEditTag.Visible = this.tsmiAddBelow.Visible = this.tsmiAddBrother.Visible = false;
                    return;
                }
                if (ListCurrRowData.Thing.RecuType != emThingRecurType.NoRecur)
                {
                    tsmiRecurLook.Visible = true;
                }
            }
            else
            {//标签菜单
                // Tag rows show only the edit entry.
                foreach (object item in cmsMain.Items)
                {
                    ((ToolStripItem)item).Visible = false;
                }
                tsmiOpenEdit.Visible = true;
            }
        }
        // 列表菜单 =======================
        private void tsmiAddChild_Click(object sender, EventArgs e)
        {
            // Only thing rows can get children, and recurring things are refused with a message;
            // the add itself is left to the ThingAddClick subscriber with the AddChild type and
            // this thing's id.
            if (ListCurrRowData == null || !ListCurrRowData.IsThing) { return; }
            Thing t = ListCurrRowData.Thing;
            if (t == null) { return; }
            if (t.RecuType != emThingRecurType.NoRecur)
            {
                DisMsg("重复事情禁止添加子事情", false);
                return;
            }
            if (ThingAddClick == null) { return; }
            ThingAddArgs ee = new ThingAddArgs(emThingDoType.AddChild, t.ThingId);
            ThingAddClick(ee);
        }

        private void tsmiCopyToOne_Click(object sender, EventArgs e)
        {
            // GetSelectThings shows a message and returns null when no thing row is selected, so
            // each caller stops there.
            var ls = GetSelectThings();
            if (ls == null) { return; }
            new ThingHelper().OpenCopyToOneFrom(this, ls);
        }

        /// <summary>
        /// Same as adding a child but with AddAbove and the row's thing id; no recurrence check
        /// here.
        /// </summary>
        private void tsmiAddBrother_Click(object sender, EventArgs e)
        {
            if (ListCurrRowData == null || !ListCurrRowData.IsThing) { return; }
            Thing t = ListCurrRowData.Thing;
            if (t == null || ThingAddClick == null) { return; }
            ThingAddArgs ee = new ThingAddArgs(emThingDoType.AddAbove, t.ThingId);
            ThingAddClick(ee);
        }

        /// <summary>
        /// Same as tsmiAddBrother_Click with the AddBelow type.
        /// </summary>
        private void tsmiAddBelow_Click(object sender, EventArgs e)
        {
            if (ListCurrRowData == null || !ListCurrRowData.IsThing) { return; }
            Thing t = ListCurrRowData.Thing;
            if (t == null || ThingAddClick == null) { return; }
            ThingAddArgs ee = new ThingAddArgs(emThingDoType.AddBelow, t.ThingId);
            ThingAddClick(ee);
        }

        private void tsmiParent_Click_1(object sender, EventArgs e)
        {
            var ls = GetSelectThings();
            if (ls == null) { return; }
            // The dialog picks the new parent; a null selectThing means the root "0". Each
            // selected thing for which that parent is itself or a descendant is skipped with a
            // message, and the rest are moved in one call.
            FrmThingSelect frm = new FrmThingSelect(mListParam);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ThingSys ts = new ThingSys();
                Thing parent = frm.selectThing;
                //给出提示：
                var ls2 = new List<Thing>();
                foreach (var item in ls)
                {
                    if (ts.IsSelfOrChild(item.ThingId, parent == null ? "0" : parent.ThingId))
                    {
                        Tool.DisFrmMsg("上级不能是自己或子孙:" + item.Title, this);
                    }
                    else
                    {
                        ls2.Add(item);
                    }
                }
                if (ls2.Count < 1) { return; }
                MoveToParent(ls2, frm.selectThing);
            }
        }

        private void tsmiOpenEdit_Click(object sender, EventArgs e)
        {
            // Folder rows open a non-modal FrmFolderEdit on the cached folder, things go to
            // ThingHelper's edit form, and tag rows open FrmTagSet.
            if (ListCurrRowData == null) { return; }
            if (ListCurrRowData.IsThing)
            {
                if (ListCurrRowData.Thing.ThingType == emThingType.Folder)
                {
                    Thing folder = ThingSys.GetFolderFromCache(ListCurrRowData.Thing.ThingId);
                    new FrmFolderEdit(folder, true).Show(this);
                }
                else
                {
                    new ThingHelper().OpenEditFrom(this, ListCurrRowData.Thing);
                }
            }
            else
            {//标签的编辑
                new FrmTagSet(ListCurrRowData.Tag, true).Show(this);
            }
        }

        private void tsmiMerge_Click(object sender, EventArgs e)
        {
            var ls = GetSelectThings();
            if (ls == null) { return; }
            new ThingHelper().OpenMergeFrom(this, ls);
        }

        private void tsmiFinish_Click(object sender, EventArgs e)
        {
            var ls = GetSelectThings();
            if (ls == null) { return; }
            // One confirmation covers the whole selection; then each thing with to-do descendants
            // asks again, and declined ones are dropped. With three selected and one having 2
            // to-do children that the user declines, two things are completed in one SetCompleted
            // call.
            if (MessageBoxMy.MsgBoxMy(this.FindForm(), "结束选中事情？") != DialogResult.OK) { return; }
            var ls2 = new List<Thing>();
            foreach (var item in ls)
            {
                int sum = ThingSys.GetChildSum(item.ThingId, emThingStatus.Todo);
                if (sum > 0)
                {
                    //验证 是否结束所有子孙 
                    if (MessageBoxMy.MsgBoxMy(this.FindForm(), item.Title + " 有 " + sum + "条待办事情,，确定结束此事情及所有未结束的子孙事情？") != DialogResult.OK)
                    {
                        ls2.Add(item);
                    }
                }
            }
            foreach (var item in ls2)
            {
                ls.Remove(item);
            }
            if (ls.Count < 1) { return; }
            new ThingSys().SetCompleted(ls, true);
        }
        /// <summary>
        /// 设置闹铃
        /// </summary>
        private void tsmiSetAlarm_Click(object sender, EventArgs e)
        {
            // Only thing rows; the message appears only when the alarm dialog returns OK.
            if (ListCurrRowData == null || !ListCurrRowData.IsThing || ListCurrRowData.Thing == null) { return; }
            if (new FrmSetAlarm(ListCurrRowData.Thing).ShowDialog(this) == DialogResult.OK)
            {
                DisMsg("设置提醒成功", true);
            }
        }

        private void tsmSetTime_Click(object sender, EventArgs e)
        {
            var ls = GetSelectThings();
            if (ls == null) { return; }
            // Folders are filtered out; if only folders were selected, a message is shown and
            // nothing opens. Two folders and one thing give FrmSetTime a list of one.
            IList<Thing> ls2 = new List<Thing>();
            foreach (var item in ls)
            {
                if (item.ThingType == emThingType.Thing)
                {
                    ls2.Add(item);
                }
            }
            if (ls2.Count < 1)
            {
                DisMsg("文件夹不能设置时间", false); return;
            }
            FrmSetTime frm = new FrmSetTime(ls2);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                DisMsg("设置时间成功", true);
            }
        }

        /// <summary>
        /// Shared by all five level entries: each entry's Tag "1" to "5" is parsed into the
        /// priority, e.g. level 3 calls SetPriority(ls, 3).
        /// </summary>
        private void tsmiLev1_Click(object sender, EventArgs e)
        {
            var ls = GetSelectThings();
            if (ls == null) { return; }
            new ThingSys().SetPriority(ls, int.Parse(((ToolStripItem)sender).Tag.ToString()));
        }

        /// <summary>
        /// Sets the star on every selected thing; tsmiCancleOften_Click clears it the same way.
        /// </summary>
        private void tsmiSetOften_Click(object sender, EventArgs e)
        {
            var ls = GetSelectThings();
            if (ls == null) { return; }
            new ThingSys().SetOften(ls, true);
        }

        private void tsmiCancleOften_Click(object sender, EventArgs e)
        {
            var ls = GetSelectThings();
            if (ls == null) { return; }
            new ThingSys().SetOften(ls, false);
        }

        private void tsmiEncrity_Click(object sender, EventArgs e)
        {
            // Nothing happens until ThingHelper confirms an encryption password is set; a progress
            // message then shows at the main window.
            if (!ThingHelper.IsSetEncrityPw(this)) { return; }
            var ls = GetSelectThings();
            if (ls == null) { return; }
            Tool.DisMsgAtMain("加密...");
            new ThingHelper().DataAndAnnexEncryDecry(ls, true, true);

        }
        private void tsmiDecrypt_Click(object sender, EventArgs e)
        {
            // The note password must be validated before anything is decrypted.
            if (!ThingHelper.VaildNotePw(this)) { return; }
            var ls = GetSelectThings();
            if (ls == null) { return; }
            Tool.DisMsgAtMain("解密...");
            new ThingHelper().DataAndAnnexEncryDecry(ls, false, true);
        }


        private void tsmiEditTag_Click(object sender, EventArgs e)
        {
            var ls = GetSelectThings();
            if (ls == null) { return; }
            new ThingHelper().SetTag(this, ls);
        }

        private void tsmiThingToDesk_Click(object sender, EventArgs e)
        {
            // A desk window gets a folder list for folders, a single-thing list for plain things
            // and a tag list for tags; recurring things are refused.
            if (ListCurrRowData == null) { return; }
            ThingListParam param;
            if (ListCurrRowData.IsThing)
            {
                if (ListCurrRowData.Thing.ThingType == emThingType.Folder)
                {
                    param = new ThingListParam(emThingListType.Folder, ListCurrRowData.Thing.ThingId);
                }
                else
                {
                    if (ListCurrRowData.Thing.RecuType != emThingRecurType.NoRecur)
                    {
                        DisMsg("循环事情不能设置到桌面", false);
                        return;
                    }
                    param = new ThingListParam(emThingListType.Thing, ListCurrRowData.Thing.ThingId);
                }
            }
            else
            {
                param = new ThingListParam(emThingListType.Tag, ListCurrRowData.Tag.TagId);
            }
            new ConfigCenter().AddDeskWin(FindForm(), param);
        }

        private void tsmiThingAddToSortMenu_Click(object sender, EventArgs e)
        {
            // Like tsmiThingToDesk_Click but a plain thing gets a tree list, and a parameter
            // already on the quick bar is refused.
            if (ListCurrRowData == null) { return; }
            ThingListParam param;
            if (ListCurrRowData.IsThing)
            {
                if (ListCurrRowData.Thing.ThingType == emThingType.Folder)
                {
                    param = new ThingListParam(emThingListType.Folder, ListCurrRowData.Thing.ThingId);
                }
                else
                {
                    if (ListCurrRowData.Thing.RecuType != emThingRecurType.NoRecur)
                    {
                        DisMsg("循环事情不能添加到快捷栏", false);
                        return;
                    }
                    param = new ThingListParam(emThingListType.Tree, ListCurrRowData.Thing.ThingId);
                }
            }
            else
            {
                param = new ThingListParam(emThingListType.Tag, ListCurrRowData.Tag.TagId);
            }
            if (new ConfigCenter().IsHaveToolBtn(param))
            {
                DisMsg("快捷栏已有此按钮", false);
                return;
            }
            new ConfigCenter().AddToolBtn(param);
            // After AddToolBtn the parameter is also appended to ToolBtnsConfig, and assigning the
            // property to itself runs its setter with the updated list.
            ConfigCenter.ToolBtnsConfig.Add(param);
            ConfigCenter.ToolBtnsConfig = ConfigCenter.ToolBtnsConfig;
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            var ls = GetSelectThings();
            if (ls == null) { return; }
            // Each title is prefixed " . " and lines are joined with CRLF, without a trailing one:
            // titles A and B give " . A\r\n . B". The confirmation shows on this form.
            StringBuilder tStr = new StringBuilder();
            for (int i = 0; i < ls.Count; i++)
            {
                tStr.Append(" . ").Append(ls[i].Title);
                if (i < ls.Count - 1)
                {
                    tStr.Append("\r\n");
                }
            }
            Clipboard.SetText(tStr.ToString());
            DisMsg("已拷贝到剪贴板", false);
        }

        private void tsmiDel_Click(object sender, EventArgs e)
        {
            // A multi-selection is confirmed once, then each thing goes through ToRecycle. A
            // single selected row is recycled without a prompt here, tags refused; with no
            // selected row nothing happens.
            ThingHelper helper = new ThingHelper();
            if (IsSelectMore)
            {
                var ls = GetSelectThings();
                if (ls == null) { return; }
                if (MessageBoxMy.MsgBoxMy(this.FindForm(), "将选中事情放入回收站？") != DialogResult.OK) { return; }
                foreach (var item in ls)
                {
                    helper.ToRecycle(this, item);
                }
            }
            else if (dvList.SelectedRows.Count == 1)
            {
                ListItemData t = (ListItemData)dvList.SelectedRows[0].Cells[1].Value;
                if (!t.IsThing)
                {
                    DisMsg("标签请在标签栏删除", false);
                    return;
                }
                helper.ToRecycle(this, t.Thing);
            }
        }
        private void tsmiRecurLook_Click(object sender, EventArgs e)
        {
            // The menu shows this entry only for recurring thing rows.
            if (ListCurrRowData == null) { return; }
            new ThingHelper().OpenRecurListFrom(this, ListCurrRowData.Thing.ThingId);
        }
        //获得选中的事情
        private IList<Thing> GetSelectThings()
        {
            // Walks all grid rows in index order rather than SelectedRows, takes each item from
            // the provider by index and skips tags.
            List<Thing> ls = new List<Thing>();
            foreach (DataGridViewRow row in dvList.Rows)
            {
                if (row.Selected)
                {
                    ListItemData d = mDataProvider.Get(row.Index);
                    if (d.IsThing)
                    {
                        ls.Add(d.Thing);
                    }
                }
            }
            if (ls.Count < 1)
            {
                DisMsg("没有选中的事情", false);
                return null;
            }
            return ls;
        }
        //请求根据单元格选中公告==================================================================
        private void dvList_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Runs whenever the current row changes, including during binding. The time is
            // recorded before the same-row check, so click timing counts from the latest entry.
            if (e.RowIndex < 0 || e.RowIndex >= mDataProvider.List.Count) { return; }
            mRowEnterTicks = DateTime.Now.Ticks;
            if (e.RowIndex == mRowEnterRowIndex) { return; }
            mRowEnterRowIndex = e.RowIndex;
            if (mIsBindGriding) { return; }//防止数据未绑定完成的闪烁
            ListItemData it = mDataProvider.List[e.RowIndex];
            if (it == null) { return; }
            if (!it.IsThing) { return; }
            // Only plain things outside desk windows announce a selection, 300 ms after the row is
            // entered.
            if (it.Thing.ThingType == emThingType.Folder || IsInDesk) { return; }
            DelayDo(300, () => DisNoteOnSelected(it.Thing));
        }

        /// <summary>
        /// Runs the action on the UI thread after delayms, using a background thread that does not
        /// keep the process alive. It is dropped if the form is disposed, has no parent, or either
        /// handle is missing; BeginInvoke queues it without waiting.
        /// </summary>
        void DelayDo(int delayms, Action action)
        {
            new Thread((s) =>
            {
                Thread.Sleep(delayms);//300ms后执行.
                var parent = Parent;
                if (IsDisposed || parent == null || !parent.IsHandleCreated || !IsHandleCreated) { return; }//已释放内存
                BeginInvoke(new DelegateVoid(action));
            }) { IsBackground = true }.Start();
        }
        private delegate void DelegateVoid();
        private void DisNoteOnSelected(Thing t)
        {
            if (ThingSelected != null)
            {
                ThingSelected(new ThingSelectHandleArgs(t));
            }
        }

        private void dvList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only single left clicks on rows that exist in the provider's list.
            if (e.RowIndex < 0 || e.Button != MouseButtons.Left || e.Clicks != 1
                || e.RowIndex >= mDataProvider.List.Count) { return; }
            ListItemData it = mDataProvider.List[e.RowIndex];
            if (it == null) { return; }
            // Column 3, the select link, raises ThingSelecteOne for thing rows and stops, without
            // the timing check.
            if (e.ColumnIndex == 3)//选中
            {
                if (ThingSelecteOne != null && it.IsThing)
                {
                    ThingSelecteOne(new ThingSelectHandleArgs(it.Thing));
                }
                return;
            }
            // Ticks are 100 ns, so 5,000,000 is half a second: the click that entered the row does
            // not also open it, while a later click on the icon or title column opens it. Column 2
            // is handled by dvUser_CellClick.
            if (DateTime.Now.Ticks - mRowEnterTicks < 5000000) { return; }
            if (e.ColumnIndex < 2)
            {
                OpenItemThing(it);
            }
        }

        private void dvList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click opens the row from any column, without the timing check.
            if (e.RowIndex < 0 || e.RowIndex >= mDataProvider.List.Count) { return; }
            OpenItemThing(mDataProvider.List[e.RowIndex]);
        }
        private void OpenThing(Thing thing)
        {
            // Folders open in place by rewriting mListParam and rebinding. Recurring things are
            // ignored. In a desk window a thing without children opens its edit form; otherwise
            // the ToTreeList subscriber receives it.
            if (thing == null) { return; }
            if (thing.ThingType == emThingType.Folder)
            {
                mListParam.ListType = emThingListType.Folder;
                mListParam.Factor = thing.ThingId;
                BindData(mListParam);
            }
            else
            {
                if (thing.RecuType != emThingRecurType.NoRecur) { return; }
                if (IsInDesk && thing.ChildSum < 1)
                {
                    new ThingHelper().OpenEditFrom(this, thing);
                }
                else
                {
                    if (ToTreeList != null)
                    {
                        ToTreeList(new ThingSelectHandleArgs(thing));
                    }
                }
            }
        }
        private void OpenItemThing(ListItemData t)
        {
            if (t == null) { return; }
            if (t.IsThing)
            {
                OpenThing(t.Thing);
            }
            else
            {
                // Tag rows switch this list to that tag's list.
                mListParam.ListType = emThingListType.Tag;
                mListParam.Factor = t.Tag.TagId;
                BindData(mListParam);
            }
        }
        /// <summary>
        /// 快捷键
        /// </summary>
        private void dvList_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete runs the same path as the recycle menu entry; Handled stops the grid's own
            // key handling.
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                tsmiDel_Click(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 状态列
        /// </summary>
        private void dvUser_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 toggles completion: a to-do thing is completed, any other status is set
            // back. The grid is not rebound here, and ThingSys_EventHandled ignores SetCompleted
            // events.
            if (e.RowIndex < 0) { return; }
            if (e.ColumnIndex == 2)
            {
                ListItemData item = (ListItemData)dvList.Rows[e.RowIndex].Cells[1].Value;
                if (!item.IsThing)
                {
                    return;
                }
                Thing t = item.Thing;
                bool isComp = t.Status == emThingStatus.Todo;
                SetCompleted(t, isComp);
            }
        }
        private void tsmiListToDesk_Click(object sender, EventArgs e)
        {
            // The desk window gets its own copy, since navigating this list rewrites mListParam in
            // place.
            ThingListParam param = CurrListParam.Clone();
            new ConfigCenter().AddDeskWin(FindForm(), param);
        }
        private void tsmiOut_Click(object sender, EventArgs e)
        {
            // Exports the whole current list with the current order through ShareHelper.
            new ShareHelper().OutToHtml(CurrListParam, mOrder);
        }
        private void tsmiOutEmail_Click(object sender, EventArgs e)
        {
            OpenPrintFrm(FrmPrintOut.emOutType.Share);
        }
        private void tsmiOutList_Click(object sender, EventArgs e)
        {
            OpenPrintFrm(FrmPrintOut.emOutType.Out);
        }

        private void OpenPrintFrm(FrmPrintOut.emOutType t)
        {
            // A multi-selection prints only the selected rows, in SelectedRows order; otherwise
            // the provider's whole list, tags included. The title joins the list text with the
            // status in brackets.
            IList<ListItemData> ls;
            if (IsSelectMore)
            {
                ls = new List<ListItemData>();
                foreach (DataGridViewRow row in dvList.SelectedRows)
                {
                    ListItemData d = mDataProvider.Get(row.Index);
                    if (d != null)
                    {
                        ls.Add(d);
                    }
                }
                if (ls.Count < 1)
                {
                    DisMsg("没有选中的事情", false);
                    return;
                }
            }
            else
            {
                ls = mDataProvider.List;
            }
            FrmPrintOut frm = new FrmPrintOut(ls, mListParam.GetText(false) + " [" + ThingHelper.GetStatusStr(CurrStatus) + "]", t);
            frm.ShowDialog(this);
        }

        //#############################
        private void DisMsg(string msg, bool atMain)
        {
            // atMain true shows the message at the main window, false on this control's top-level
            // form.
            if (atMain)
            {
                Tool.DisMsgAtMain(msg);
            }
            else
            {
                Tool.DisFrmMsg(msg, FindForm());
            }
        }
        //===========回到上级
        private void tsbtnToParent_Click(object sender, EventArgs e)
        {
            // Only folder lists move up: the shown folder is looked up and its ParentId becomes
            // the factor. BindData then re-enables or disables the button for the root.
            if (mListParam.ListType != emThingListType.Folder) { return; }
            Thing t = ThingSys.GetBase(mListParam.Factor, "");
            if (t == null) { return; }
            mListParam.Factor = t.ParentId;
            BindData(mListParam);
        }
        //========================
        private void ThingSys_EventHandled(ThingHandleArgs arg)
        {
            // Events may arrive on another thread, so rebinds are posted to the UI context.
            // Delete, child sort and completion events cause no rebind here.
            switch (arg.handleType)
            {
                case emThingHandleType.Del:
                case emThingHandleType.SortChild:
                case emThingHandleType.SetCompleted:
                    break;
                default:
                    m_SyncContext.Post(ReBindDataForNowDisplay, null);
                    break;
            }
        }

        private void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            // Skipped while dragging; rebinds only after a successful sync with a nonzero
            // ReturnCode.
            if (mDraging) { return; }
            if (arg.Success && arg.ReturnCode != 0)
            {
                m_SyncContext.Post(ReBindDataForNowDisplay, null);
            }
        }
        private void TagSys_TagHandled(TagHandleArgs arg)
        {
            // Tag deletes and edits rebind the list; other tag events are ignored.
            switch (arg.doType)
            {
                case emTagHandleType.Del:
                case emTagHandleType.Edit:
                    m_SyncContext.Post(ReBindDataForNowDisplay, null);//跨线程
                    break;
            }
        }

        //刷新当前列表-列表有变化
        private void ReBindDataForNowDisplay(object obj)
        {
            // Takes an object so it fits the SendOrPostCallback that SynchronizationContext.Post
            // expects.
            BindDataForNowDisplay();
        }
    }
}
