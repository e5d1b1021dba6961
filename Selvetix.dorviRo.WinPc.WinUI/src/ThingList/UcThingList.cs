/*
 * Shows a list of things in a virtual-mode grid whose rows are read on demand from a
 * ListDataProvider. Setting CurrListParam configures the header toolbar (ucListScript) from the
 * parameter's saved status and order, then reads the data; BindDataGrid sets the row count and
 * restores the selection and scroll position. The constructor subscribes to static change, sync
 * and tag events, and each of these can trigger a rebind through BindNowSelected; the Disposed
 * handler removes them again. Context-menu handlers work on either one selected cell or a
 * multi-selection, call ThingSys or open forms, and do not refresh the grid themselves. Drag and
 * drop either adds a dropped tag to a row or reorders rows in an outline list that uses custom
 * order. Entering a title cell raises ThingSelected after a 500 ms delay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using System.Threading;
using System.Text.RegularExpressions;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public sealed partial class UcThingList : UserControl
    {

        /// <summary>
        /// 选中事件
        /// </summary>
        public event TtThingHandler ThingSelected;
        /// <summary>
        /// 点击事件
        /// </summary>
        public event TtThingHandler ThingClickSelected;
        /// <summary>
        /// 标题
        /// </summary>
        private String _title;
        /// <summary>
        /// 是否是完整模式
        /// </summary>
        private bool _isFullMode = true;
        /// <summary>
        /// 是否选择模式(列表上一行只有标题)
        /// </summary>
        private bool _isSelectMode = false;


        /// <summary>
        /// Source of every row: grid row i shows ThingList[i]. BindData refills it, the sort and
        /// expand calls reorder it in place, and CellValueNeeded reads it.
        /// </summary>
        ListDataProvider mDataProvider;
        /// <summary>
        /// 当前显示的列表参数
        /// </summary>
        private ThingListParam _currListParam = new ThingListParam();


        /// <summary>
        /// 列表类型
        /// </summary>
        private emlistType listType;
        /// <summary>
        /// Set while BindDataGrid and BindNowSelected move the current cell or the scroll position
        /// by code, so the CellEnter events this causes are not passed on as a user selection.
        /// </summary>
        private bool mIsBindGriding;
        /// <summary>
        /// 鼠标是否已经进入单元格 
        /// </summary>
        private int mOldEnterIndex = -1;
        /// <summary>
        /// True from the moment DragEnter accepts a dragged row in an outline list until the drop,
        /// the drag leaving, or the next BindData. While it is set, SyncDataSys_SyncDataCompleted
        /// skips its rebind.
        /// </summary>
        private bool mDraging = false;
        /// <summary>
        /// 大纲是否展开,用于记录按钮上次是否点击了
        /// </summary>
        private bool isChildRepeatButtonClick = false;

        /// <summary>
        /// 进入单元格的时间(Ticks),用于区分Bind操作引起的单元格进入和用户真实进入
        /// </summary>
        private long mEnterTicks;

        /// <summary>
        /// 视图按钮拖动的起点与终点
        /// </summary>
        private Point beforeP;
        /// <summary>
        /// beforeP is the mouse-down point relative to the button; afterP is the clamped new button
        /// location worked out in btnViewType_MouseMove.
        /// </summary>
        private Point afterP;
        /// <summary>
        /// 视图按钮是否被拖动
        /// </summary>
        private bool isBtnMove;


        /// <summary>
        /// The handlers subscribed here are on static events, so they hold a reference to this
        /// control until UcEvList_Disposed removes them. Load is where that Disposed handler is
        /// attached.
        /// </summary>
        public UcThingList()
        {
            // Must run first: the data provider and the event handlers below all rely on the
            // designer controls already existing.
            InitializeComponent();
            mDataProvider = new ListDataProvider();
            // A new delegate for the same target and method compares equal to this one, which is
            // why UcEvList_Disposed can remove it with -= and a new delegate.
            ThingSys.EventHandled += new TtThingHandler(EventSys_EventDoAfter);

            // A change to the first day of the week and a change of time zone both go to the same
            // handler, and both simply rebind the current list.
            Comm.ConfigCenter.WeekOneDayChanged += new EventHandler(ConfigSys_TimeZoneChanged);
            Comm.ConfigCenter.TimeZoneChanged += new EventHandler(ConfigSys_TimeZoneChanged);
            Tool.DataReload += new EventHandler(ConfigSys_DataReOrSynced);
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_SyncDataCompleted);

            TagSys.TagHandled += TagSys_TagHandled;

        }

        /// <summary>
        /// Runs once the control is sited on its form. Visibility and header settings here depend
        /// on IsFullMode, IsSelectMode and ThingListType, so those properties must be set before
        /// the control loads.
        /// </summary>
        private void UcEvList_Load(object sender, EventArgs e)
        {
            this.Disposed += new EventHandler(UcEvList_Disposed);
            ucListScript.BringToFront();
            // The "set as default list" item appears only in full mode and only for a list type
            // other than none.
            tsmiDefaultList.Visible = IsFullMode && ThingListType != emlistType.none;

            if (!IsFullMode && !IsSelectMode)
            {
                lblName.ForeColor = Color.DimGray;
            }

            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Scales the designed 40 px row height by the screen DPI relative to 96. At 96 DPI
                // this gives 40 and the row stays at 40. At 120 DPI it gives 50, which is not
                // below 50, so the row becomes 45. At 144 DPI it gives 60, and the row becomes 55.
                int rowHeight = (int)(40f * (g.DpiX / 96f));
                dvUser.RowTemplate.Height = rowHeight < 50 ? rowHeight : rowHeight - 5;
            }

            // Inside a desk list window the header panel shrinks from the designed 30 px to 28 px.
            if (this.FindForm().GetType() == typeof(FrmDeskList))
            {
                panTop.Height = 28;
            }

            // The designer sets MultiSelect to false and it is switched on here. IsSelectMoreModel
            // and every batch menu action depend on more than one cell being selectable.
            dvUser.MultiSelect = true;
        }

        /// <summary>
        /// Goes through the Dispose(bool) override in the designer part, which disposes the
        /// component container and then the base control.
        /// </summary>
        public void DisposeControl()
        {
            Dispose(true);
        }

        /// <summary>
        /// Removes each handler the constructor added, using the same delegate targets, so a
        /// disposed control no longer rebinds when system events fire.
        /// </summary>
        private void UcEvList_Disposed(object sender, EventArgs e)
        {
            ThingSys.EventHandled -= new TtThingHandler(EventSys_EventDoAfter);

            Comm.ConfigCenter.WeekOneDayChanged -= new EventHandler(ConfigSys_TimeZoneChanged);
            Comm.ConfigCenter.TimeZoneChanged -= new EventHandler(ConfigSys_TimeZoneChanged);
            Tool.DataReload -= new EventHandler(ConfigSys_DataReOrSynced);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_SyncDataCompleted);

            TagSys.TagHandled -= TagSys_TagHandled;
        }

        /// <summary>
        /// A new week start or time zone shifts date-based lists, so the list is reread while
        /// keeping its expansion state and scroll position.
        /// </summary>
        private void ConfigSys_TimeZoneChanged(object sender, EventArgs e)
        {
            BindNowSelected();
        }



        /// <summary>
        /// 当前列表排序参数
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            ToolboxItem(false)]
        public ThingsOrderParam CurrOrderParam
        {
            // Read live from the header toolbar rather than stored, so BindData and the drag
            // checks always use the order the user currently has selected.
            get { return ucListScript.OrderParam; }
        }



        /// <summary>
        /// 设置当前显示的列表参数
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            ToolboxItem(false)]
        internal ThingListParam CurrListParam
        {
            get { return _currListParam; }
            // Stores a clone, so later changes the caller makes to its own object do not reach
            // this list. DisStatus and OrderParam are pushed into ucListScript before BindData,
            // because BindData reads both back from the toolbar.
            set
            {
                _currListParam = value.Clone();
                ucListScript.StatusBtnEnabled = true;
                ucListScript.CustomOrderFieldVisible = _currListParam.ListType == emThingListType.Outline;
                ucListScript.DisStatus = _currListParam.getListDisStatus();
                ucListScript.OrderParam = _currListParam.getListOrderParam();
                SetTitleOther();
                var isOutline = _currListParam.isOutline();
                // The mini view preference is stored per window handle string and applies only to
                // outline lists; every other list type forces the normal view.
                dvUser.IsMiniView = isOutline ? ConfigCenter.isListMiniView(this.Handle.ToString()) : false;
                dvUser.CellBorderStyle = isOutline ? DataGridViewCellBorderStyle.None : DataGridViewCellBorderStyle.SingleHorizontal;
                // Column 1 is the finish check box. Outline lists hide it and drop the horizontal
                // row lines.
                dvUser.Columns[1].Visible = !isOutline;
 
                btnViewType.Visible = isOutline;

                // A fresh list: no thing is reselected and the saved expansion state is not
                // recovered.
                BindData(null, false);
            }
        }

        /// <summary>
        /// 根据类型等参数绑定 CurrListParam 数据
        /// </summary>
        /// <param name="selectThing"></param>
        /// <param name="isRecoverExpand"></param>
        private void BindData(Thing selectThing, bool isRecoverExpand)
        {
            // Any drag still in progress is abandoned, because the row it refers to may not exist
            // after the reread.
            mDraging = false;
            try
            {
                // The last argument is true unless the control is in select mode. If the read
                // throws, a message is shown and the grid is left exactly as it was, because
                // BindDataGrid is skipped.
                mDataProvider.BindData(CurrListParam, ucListScript.DisStatus, CurrOrderParam, isRecoverExpand,!IsSelectMode); //读数据
            }
            catch
            {
                MessageBox.Show(this.FindForm(), "读取数据异常，请查对标签定义及事情是否已删除");
                return;
            }
             
            BindDataGrid(selectThing);

        }




        /// <summary>
        /// 事务自定义数据源绑定
        /// </summary>
        /// <param name="selectThing">选中的事情</param>
        private void BindDataGrid(Thing selectThing)
        {
            // Rebuilds the virtual grid from mDataProvider.ThingList. mOldEnterIndex is reset so
            // that the next real cell entry raises ThingSelected even if it lands on the same row
            // index as before.
            mIsBindGriding = true;
            mOldEnterIndex = -1;
            // Captured before Rows.Clear, which resets the scroll position, so the view can be put
            // back afterwards.
            var lsFirstRowIndex = dvUser.FirstDisplayedScrollingRowIndex;
            // In full or select mode the label shows the title, two spaces and the count, such as
            // the title followed by "  12". In the other modes it shows only the count, and "0"
            // when no list was read.
            lblName.Text = (IsFullMode || IsSelectMode ? _title + "  " : "") + (mDataProvider.ThingList != null ? mDataProvider.ThingList.Count.ToString() : "0");

            // Commits any title edit that is open before its row is cleared.
            dvUser.EndEdit();
            dvUser.Rows.Clear();

            // With no list the grid stays empty and no selection is attempted.
            if (mDataProvider.ThingList == null) return;

            // In virtual mode this only sets how many rows exist; cell values are fetched later
            // through dvUser_CellValueNeeded.
            dvUser.RowCount = mDataProvider.ThingList.Count;

            // With no thing to select, the current cell is cleared and the scroll position is not
            // restored here; BindNowSelected restores it itself after calling this.
            if (selectThing == null)
            {
                dvUser.CurrentCell = null;
                mIsBindGriding = false;
                return;
            }

            // Matches on both ThingId and RecurId, so one occurrence of a recurring thing
            // reselects its own row and not a sibling occurrence. When no row matches, index comes
            // out negative.
            var t = mDataProvider.ThingList.FirstOrDefault(a => a.ThingId == selectThing.ThingId && a.RecurId == selectThing.RecurId);
            var index = mDataProvider.ThingList.IndexOf(t);
            if (index < 0)
            {
                dvUser.CurrentCell = null;
                // The thing is no longer in the list: keep the old first visible row, provided
                // there are rows.
                if (lsFirstRowIndex >= 0 && dvUser.RowCount > 0)
                    dvUser.FirstDisplayedScrollingRowIndex = lsFirstRowIndex;
            }
            else
            {
                // Selects the title cell of the matching row, which also moves the grid's current
                // row there.
                dvUser.CurrentCell = dvUser.Rows[index].Cells[0];

                // Scrolls the row to the top only when it is off screen; otherwise the previous
                // first row is kept so the view does not jump.
                if (!dvUser.CurrentCell.Displayed)
                {
                    dvUser.FirstDisplayedScrollingRowIndex = index;
                }
                else if (lsFirstRowIndex >= 0 && dvUser.RowCount > 0)
                {
                    dvUser.FirstDisplayedScrollingRowIndex = lsFirstRowIndex;
                }
            }

            mIsBindGriding = false;
        }



        /// <summary>
        /// 根据当前列表参数，绑定选中事情
        /// </summary>
        private void BindNowSelected()
        {
            // Rebinds the current parameter after a change made elsewhere. It recovers the saved
            // expansion state, selects nothing, and then puts the previous first visible row back
            // when it is still within range.
            var lsFirstRowIndex = dvUser.FirstDisplayedScrollingRowIndex;

            BindData(null, true);


            // Wraps the scroll restore so the CellEnter it may trigger is ignored.
            mIsBindGriding = true;
            // A value of 0 is skipped because a freshly rebound grid already starts at the top.
            if (lsFirstRowIndex > 0 && dvUser.Rows.Count > lsFirstRowIndex)
            {
                dvUser.FirstDisplayedScrollingRowIndex = lsFirstRowIndex;
            }
            mIsBindGriding = false;

        }

        #region 绑定数据源相关事件

        /// <summary>
        /// Virtual-mode value source, called for each cell as it is painted. Any row index at or
        /// beyond the list's length gets no value.
        /// </summary>
        private void dvUser_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var index = e.RowIndex;

            if (mDataProvider.ThingList == null || mDataProvider.ThingList.Count <= index) return;
            var t = mDataProvider.ThingList[index];

            switch (e.ColumnIndex)
            {
                // The title column receives the whole item object rather than a string; the custom
                // column draws from it, and the rest of this file casts Cells[0].Value back to
                // Thing or ThingItemData.
                case 0: e.Value = t; break;
                // The check box column is ticked exactly when the thing's status is Finish.
                case 1: e.Value = t.Status == emThingStatus.Finish; break;
            }
             
        }


        #endregion

        /// <summary>
        /// 获得绑定列表时的错误信息
        /// </summary>
        /// <returns></returns>
        public string getBindListErrorMsg()
        {
            // Exposes the message the data provider kept from its last read.
            return mDataProvider.ErrorMsg;
        }
        /// <summary>
        /// Builds _title and the label tooltip for the current list type. The tooltip is cleared
        /// first, so a return before the end leaves no tooltip. List types without a case keep the
        /// previous _title.
        /// </summary>
        private void SetTitleOther()
        {
            toolTip1.SetToolTip(lblName, "");

            if (CurrListParam == null)
            {
                lblName.Text = "";
                return;
            }
            switch (CurrListParam.ListType)
            {

                case emThingListType.Tag:
                    Tag ta = Selvetix.dorviRo.WinPc.Sys.TagSys.GetFromCacheById(CurrListParam.Factor);
                    // A missing tag shows a message and stops early, leaving the tooltip empty.
                    if (ta == null)
                    {
                        DisMsg("此标签不存在", false);
                        _title = "标签：" + CurrListParam.Factor + " 不存在";
                        return;
                    }

                    if (!string.IsNullOrWhiteSpace(ta.ErrorMsg))
                    {
                        _title = "标签：" + ta.FullName + "定义错误：" + ta.ErrorMsg;
                    }
                    else
                    {
                        // Time-based tags show only their name; every other tag type shows "标签："
                        // followed by its full name.
                        switch (ta.TagType)
                        {
                            case emTagType.InTime:
                            case emTagType.StartTime:
                            case emTagType.EndTime:
                            case emTagType.FinishTime:
                            case emTagType.CreateTime:
                            case emTagType.ModifyTime:
                                _title = ta.Name;
                                break;
                            default:
                                _title = "标签：" + ta.FullName;
                                break;
                        }
                    }

                    if ((IsSelectMode || IsFullMode))
                    {
                        DateTime[] dr;
                        // Only in full or select mode: a time tag whose expression covers today or
                        // tomorrow only gets a friendly title instead.
                        if (TagParse.IsTimeTag(ta.Expression, out dr))
                        {
                            // Matches intime, in or time, a single or double quote, then 0d or
                            // 0day, a separator of ~, " to " or -, and 0d or 0day again. For
                            // example in='0day to 0d' matches. The title then becomes "今天"
                            // followed by the month and day in M.d form and the weekday name in
                            // the current culture.
                            if (Regex.IsMatch(ta.Expression, "(intime|in|time)=[\"']0(d|day)(~| to |-)0(d|day)[\"']", RegexOptions.IgnoreCase))
                            {
                                _title = "今天 " + DateTime.Now.ToString("M.d") + " " + CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(DateTime.Now.DayOfWeek);
                            }
                            else if (Regex.IsMatch(ta.Expression, "(intime|in|time)=[\"']1(d|day)(~| to |-)1(d|day)[\"']", RegexOptions.IgnoreCase))
                            {
                                // The same pattern with 1d on both sides means tomorrow, so the
                                // date and weekday are taken from one day after now.
                                DateTime ti = DateTime.Now.AddDays(1);
                                _title = "明天 " + ti.ToString("M.d") + " " + CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(ti.DayOfWeek);
                            }
                        }
                    }

                    break;

                case emThingListType.Date:
                    var s = CurrListParam.GetParamDate();
                    // The parameter yields a start and an end date, and both are shown in short
                    // form joined by " ~ ".
                    _title = "日期：" + DateTimeSys.ToShortDateStr(s[0]) + " ~ " + DateTimeSys.ToShortDateStr(s[1]);

                    break;
                case emThingListType.Search:
                    _title = "标题搜索：" + CurrListParam.Factor;
                    break;
                case emThingListType.ExpreeSearch:
                    _title = "查询：" + CurrListParam.Factor;
                    break;
                case emThingListType.Test:
                    // Test lists become read-only with no context menu. SetCompleted and the key
                    // handlers both check ReadOnly and then do nothing. _title is left unchanged.
                    dvUser.ReadOnly = true;
                    dvUser.ContextMenuStrip = null;
                    break;

                case emThingListType.Childs:
                    _title = "子事情";

                    // A child list cannot be pinned to the desk or made the default list, so both
                    // menu items are hidden.
                    tsItmAddDesk.Visible = false;
                    tsmiDefaultList.Visible = false;
                  
                    break;
                case emThingListType.Outline:
                    _title = CurrListParam.GetText(true);
                    break;
            }


            toolTip1.SetToolTip(lblName, _title);
        }

        #region 一些事件

        /// <summary>
        /// 同步数据完成，重绑事项
        /// </summary>
        /// <param name="arg"></param>
        void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            // Skips the reload while several cells are selected, while a row is being dragged, or
            // while a title is being edited, so that none of these are lost by a rebind. Otherwise
            // it rebinds only when the sync succeeded and returned a non-zero code.
            if (IsSelectMoreModel || mDraging || dvUser.IsCurrentCellInEditMode) return;

            if (arg.Success && arg.ReturnCode != 0)
            {
                BindNowSelected();
            }
        }


        /// <summary>
        /// A general data reload rebinds the list and keeps its scroll position.
        /// </summary>
        private void ConfigSys_DataReOrSynced(object sender, EventArgs e)
        {
            BindNowSelected();
        }

        void EventSys_EventDoAfter(ThingHandleArgs arg)
        {
            // SetCompleted and the other grouped cases fall through to the same rebind.
            switch (arg.handleType)
            {
                case emThingHandleType.SetCompleted:

                case emThingHandleType.Add:
                case emThingHandleType.Edit:
                case emThingHandleType.Del:
                case emThingHandleType.ToRecycle:

                case emThingHandleType.SortChild:
                case emThingHandleType.SetLev:
                case emThingHandleType.SetOften:

                case emThingHandleType.SetTags:

                case emThingHandleType.Revert:
                case emThingHandleType.SetTime:
                    // All listed thing operations rebind through BindNowSelected; any other handle
                    // type leaves the grid alone. This is how menu actions such as delete or set
                    // level end up refreshing the list.
                    BindNowSelected();
                    break;

            }
        }

        private void TagSys_TagHandled(TagHandleArgs arg)
        {
            switch (arg.doType)
            {
                // Editing or reordering tags can change both what a tag list contains and how tag
                // titles look, so the list is rebound.
                case emTagHandleType.Edit:
                case emTagHandleType.Sort:
                    BindNowSelected();
                    break;

                case emTagHandleType.Del:
                    // After a tag is deleted, the list is rebound unless it is the list showing
                    // that very tag, which is left as it is. A null tag or a null parameter still
                    // rebinds.
                    if (arg.theTag == null || CurrListParam == null || CurrListParam.ListType != emThingListType.Tag || CurrListParam.Factor != arg.theTag.TagId)
                    {
                        BindNowSelected();
                    }
                    break;
            }
        }

        #endregion

        #region 公开方法


        /// <summary>
        /// Gives keyboard focus to the grid, for example so that keys can be used straight away.
        /// </summary>
        public void SetListFocus()
        {
            dvUser.Focus();
        }

        public IList<ThingItemData> GetDisList()
        {
            // Returns the provider's live list rather than a copy, so the caller sees later sorts
            // and rebinds.
            return mDataProvider.ThingList;
        }

        /// <summary>
        /// Lets a host check whether the context menu is currently open.
        /// </summary>
        public bool CmsMainVisible { get { return cmsMain.Visible; } }
        #endregion


        /// <summary>
        /// Read during Load and menu opening to decide item visibility and label colour, so it must
        /// be set before the control loads.
        /// </summary>
        public bool IsFullMode { get { return _isFullMode; } set { _isFullMode = value; } }
        /// <summary>
        /// Select mode skips the delayed ThingSelected in CellEnter, keeps the title in the label
        /// and is passed, inverted, into the data read.
        /// </summary>
        public bool IsSelectMode { get { return _isSelectMode; } set { _isSelectMode = value; } }
        /// <summary>
        /// A value of none hides the default-list and desk items.
        /// </summary>
        public emlistType ThingListType { get { return listType; } set { listType = value; } }







        /// <summary>
        /// 属性 - 多选模式
        /// </summary>
        public bool IsSelectMoreModel
        {
            get
            {
                // Counts cells, not rows. Since selection is per cell and there are two columns,
                // both cells of a single row already count as multi-select; getSelectMoreThings
                // removes the duplicate thing in that case.
                return dvUser.SelectedCells.Count > 1;
            }
        }



        /// <summary>
        /// 编辑事件
        /// </summary>
        /// <param name="ev"></param>
        private void Edit(Thing ev)
        {
            // A non-recurring thing opens a modeless editor for that single occurrence. A
            // recurring thing first asks which occurrences to edit, and cancelling that dialog
            // opens nothing.
            if (ev.RecuType == emThingRecurType.NoRecur)
            {
                FrmEdit f = new FrmEdit(ev, emThingDoRange.One);
                f.Show();
            }
            else
            {
                FrmDoRangeSelect f = new FrmDoRangeSelect(ev, emThingHandleType.Edit);
                if (f.ShowDialog() != DialogResult.OK)
                    return;
                FrmEdit fe = new FrmEdit(ev, f.DoRange);
                fe.Show();
            }
        }



        /// <summary>
        /// 提示信息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="atMain"></param>
        private void DisMsg(string msg, bool atMain)
        {
            // Successes are usually reported in the main window (atMain true); failures and hints
            // appear over this control's own form.
            if (atMain)
                Tool.DisMsgAtMain(msg);
            else
                Tool.DisFrmMsg(msg, this.FindForm());

        }


        /// <summary>
        /// 删除 
        /// </summary>
        /// <param name="t"></param>
        private void Del(Thing t)
        {
            // A repeating thing asks which occurrences to act on. A non-recurring one always uses
            // the current occurrence.
            var s = emThingDoRange.One;
            if (t.RecuType != emThingRecurType.NoRecur)
            {
                FrmDoRangeSelect f = new FrmDoRangeSelect(t, emThingHandleType.ToRecycle);
                if (f.ShowDialog() != DialogResult.OK) return;
                s = f.DoRange;
            }

            // Counts children of every status, so finished children also lead to the confirmation.
            // With no children the thing goes straight to the recycle bin.
            int childSum = ThingSys.GetChildSum(t.ThingId, emThingStatus.All);

            if (childSum > 0)
            {
                if (MessageBoxMy.MsgBoxMy(this, t.Title + "\r\n\r\n有 " + childSum + " 条子事情，确定将此事情及所有子孙事情放入回收站？", true) != DialogResult.OK) return;
            }

            // The item and all its descendants go to the recycle bin in the chosen range. The grid
            // is not rebound here; any refresh comes through the event handlers above.
            if (new ThingSys().ToRecycleIncludeChild(t, s))
            {
                DisMsg("放入回收站", true);
            }
            else
            {
                DisMsg("删除失败！", false);
            }
        }








        #region 关于修改摘要

        private void SetSummary(Thing ev)
        {
            // Saves the thing after its Title has been changed; only a failure is reported.
            if (!new ThingSys().SetSummary(ev))
                DisMsg("更改标题失败", false);
        }

        #endregion

        /// <summary>
        /// 设置完成  20110525 将单条操作进行 级联归总
        /// </summary>
        /// <param name="isCompleted"></param>
        private bool SetCompleted(Thing t, bool isCompleted)
        {
            // Read-only lists refuse both finishing and reopening and return false without showing
            // a message.
            if (dvUser.ReadOnly) return false;

            bool success = false;
            if (isCompleted)
            {
                // Only finishing checks for unfinished children, and it asks before finishing them
                // along with the thing; cancelling returns false. Reopening goes ahead without
                // asking.
                int childSum = ThingSys.GetChildSum(t.ThingId, emThingStatus.Todo);
                if (childSum > 0)
                {
                    if (MessageBoxMy.MsgBoxMy(this, t.Title + "\r\n\r\n有 " + childSum + " 条未结束子事情，确定结束此事情及所有未结束的子孙事情？", true) != DialogResult.OK) return false;
                }

                success = new ThingSys().SetCompleted(t, true);

            }
            else
            {
                success = new ThingSys().SetCompleted(t, false);
            }

            // For example, a successful finish shows "设置结束成功" in the main window, while a failed
            // reopen shows "取消结束失败" over this control's form.
            string AmsgString = (isCompleted ? "设置" : "取消") + "结束"; ;

            DisMsg(AmsgString + (success ? "成功" : "失败"), success);

            return success;
        }

        /// <summary>
        /// 事情状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucListScript_DisStautsChanged(object sender, EventArgs e)
        {
            // Saves the new status filter on the list parameter and then rereads, because the
            // status decides which things are read at all.
            CurrListParam.saveListStatus(ucListScript.DisStatus);
            BindData(null, false);
        }

        /// <summary>
        /// 排序改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucListScript_OrderChanged(object sender, EventArgs e)
        {
            // Sorting is done in memory on the list already read, without rereading it. Outline
            // lists then call toggleChildsItem on the first row before the grid is rebuilt with no
            // selection, and the new order is saved.
            mDataProvider.Sort(CurrOrderParam);

            if (CurrListParam.ListType == emThingListType.Outline)
            {
                mDataProvider.toggleChildsItem(mDataProvider.ThingList[0], true);
            }
            BindDataGrid(null);
            CurrListParam.saveListOrder(ucListScript.OrderParam);
        }


        /// <summary>
        /// Ctrl+C 拷贝选中事情标题
        /// </summary>
        private void dvUser_KeyUp(object sender, KeyEventArgs e)
        {
            // Copies the title of the first selected cell's row. It reads the row's title cell, so
            // this works whichever column is selected.
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (dvUser.SelectedCells.Count < 1) return;
                Clipboard.SetText(((Thing)dvUser.Rows[dvUser.SelectedCells[0].RowIndex].Cells[0].Value).Title);
                e.Handled = true;
            }
 
        }

        /// <summary>
        /// Delete 删除，空格展开/收起子事情
        /// </summary>
        private void dvUser_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys act only when the first selected cell is in the check box column (column 1).
            // Keys pressed in the title column fall through to the grid's normal handling.
            if (dvUser.ReadOnly) return;

            if (dvUser.SelectedCells.Count < 1) return;
            if (dvUser.SelectedCells[0].ColumnIndex != 1) return;
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Delete sends the thing to the recycle bin through Del, with the same range
                    // and child prompts as the menu item.
                    Del((Thing)dvUser.Rows[dvUser.SelectedCells[0].RowIndex].Cells[0].Value);
                    e.Handled = true;
                    break;
                case Keys.Space:
                    // Space expands or collapses the row's children. On row 0 of an outline list
                    // it expands or collapses everything instead.
                    toggleChild((ThingItemData)dvUser.Rows[dvUser.SelectedCells[0].RowIndex].Cells[0].Value, CurrListParam.isOutline() && dvUser.SelectedCells[0].RowIndex == 0);
                    break;
            }
        }




        public void CloseCmsMain()
        {
            // Lets a host close the context menu from outside, for example when its window hides.
            cmsMain.Hide();
        }


        private void tsmiEdit_Click(object sender, EventArgs e)
        {

            if (dvUser.SelectedCells.Count < 1) return;
            // Opens the editor for the value of the first selected cell.
            Edit((Thing)dvUser.SelectedCells[0].Value);
        }

        private void tsmiOutline_Click(object sender, EventArgs e)
        {

            // Opens the thing in an outline window. The Opening handler shows this item only when
            // one thing with children is selected.
            new FrmOutline((Thing)dvUser.SelectedCells[0].Value).Show();
        }



        /// <summary>
        /// 取得多选的事务
        /// </summary>
        /// <returns></returns>
        private IList<Thing> getSelectMoreThings()
        {
            // Returns null outside multi-select. Each selected cell is mapped to its row's thing,
            // and a thing is added only once, so a row with both cells selected appears once.
            if (!IsSelectMoreModel) return null;
            var ss = new List<Thing>();
            foreach (DataGridViewCell s in dvUser.SelectedCells)
            {
                var ev=  mDataProvider.getThing(s.RowIndex);

                if (ev != null && !ss.Contains(ev))
                    ss.Add(ev);
            }
            return ss;
        }

        /// <summary>
        /// 设置起止时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiSetTime_Click(object sender, EventArgs e)
        {
            // Collects the things to time: the multi-selection, or the single selected cell. With
            // no selection at all, nothing happens.
            IList<Thing> evList = null;

            if (IsSelectMoreModel)
            {
                evList = getSelectMoreThings();
                if (evList == null || evList.Count < 1)
                {
                    DisMsg("没有选中的事情", false);
                    return;
                }
            }
            else if (dvUser.SelectedCells.Count == 1)
            {
                evList = new List<Thing>();
                evList.Add((Thing)dvUser.SelectedCells[0].Value);
            }

            if (evList == null) return;

            // The dialog edits every collected thing at once; only OK leads to the success
            // message.
            FrmSetTime f = new FrmSetTime(evList);
            if (f.ShowDialog(this) == DialogResult.OK)
                DisMsg("设置时间成功", true);
        }



        private void tsmiDel_Click(object sender, EventArgs e)
        {
            if (IsSelectMoreModel)
            {
                // One confirmation covers the whole batch. Del may still ask per thing about its
                // recurrence range and its children.
                IList<Thing> evList = getSelectMoreThings();
                if (evList == null || evList.Count < 1)
                {
                    DisMsg("没有选中的事情", false);
                    return;
                }

                if (MessageBoxMy.MsgBoxMy(FindForm(), "将选中事情放入回收站？") != DialogResult.OK) return;

                foreach (Thing ev in evList)
                {
                    Del(ev);
                }
            }
            else if (dvUser.SelectedCells.Count == 1)
            {
                Del((Thing)dvUser.SelectedCells[0].Value);
            }
 
        }

        #region 新建 添加 设关联 设为同步事件

        private void tsmiAdd_Click(object sender, EventArgs e)
        {
            // Passes the current list parameter, so the add form starts from the context of the
            // list being viewed.
            new ThingHelper().OpenAddChildFrom(this.FindForm(), CurrListParam, "");
        }


        #region 添加相关

        /// <summary>
        /// 设置提醒
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiSetAlarm_Click(object sender, EventArgs e)
        {
            // Sets a reminder on the first selected cell's thing only, even when more are
            // selected; the Opening handler hides this item during multi-select.
            if (dvUser.SelectedCells.Count < 1) return;

            FrmSetAlarm f = new FrmSetAlarm((Thing)dvUser.SelectedCells[0].Value);
            if (f.ShowDialog(this) == DialogResult.OK)
                DisMsg("设置提醒成功", true);
        }


        private void tsmiEditTag_Click(object sender, EventArgs e)
        {
            // Same selection rule as setting the time: the multi-selection, or the single selected
            // cell.
            IList<Thing> ls = null;

            if (IsSelectMoreModel)
            {
                ls = getSelectMoreThings();
                if (ls == null || ls.Count < 1)
                {
                    DisMsg("没有选中的事情", false);
                    return;
                }
            }
            else if (dvUser.SelectedCells.Count == 1)
            {
                ls = new List<Thing>();
                ls.Add((Thing)dvUser.SelectedCells[0].Value);
            }

            if (ls == null) return;

            FrmSetTags f = new FrmSetTags(ls);
            if (f.ShowDialog(this) == DialogResult.OK)
                DisMsg("设置标签成功", true);

        }

        #endregion

        private void tsmiDefaultList_Click(object sender, EventArgs e)
        {
            // Stores the current parameter as the list to show by default.
            Comm.ConfigCenter.DefViewListParam = CurrListParam;
            DisMsg("设置成功", true);
        }

        private void tsmiThingAddToSortMenu_Click(object sender, EventArgs e)
        {
            if (dvUser.SelectedCells.Count < 1) return;
            var cell = (Thing)dvUser.SelectedCells[0].Value;
            var param = new ThingListParam();
            // A single thing's outline is identified by "ThingId,RecurId" together with the
            // Outline list type; the same pair is compared to find a duplicate button.
            param.Factor = cell.ThingId + "," + cell.RecurId;
            param.ListType = emThingListType.Outline;
            if ( new ConfigCenter().IsHaveToolBtn(param) )
            {
                DisMsg("快捷栏已有此按钮", false);
                return;
            }
            // The button is added through the config instance and also to the static
            // ToolBtnsConfig list.
            new ConfigCenter().AddToolBtn(param);

            ConfigCenter.ToolBtnsConfig.Add(param);
            ConfigCenter.ToolBtnsConfig = ConfigCenter.ToolBtnsConfig;//为了触发事件
        }

        private void tsmiLev1_Click(object sender, EventArgs e)
        {
            // Each level item's Tag holds its level as text from "1" to "5", so the one handler
            // serves all five items.
            int lev = int.Parse(((ToolStripMenuItem)sender).Tag.ToString());
            setLevel(lev);
        }

        /// <summary>
        /// 设置级别
        /// </summary>
        /// <param name="lev"></param>
        private void setLevel(int lev)
        {
            // A multi-selection is updated in one batch call. A single thing has its Priority set
            // on the object before it is saved.
            if (IsSelectMoreModel)
            {
                var evList = getSelectMoreThings();
                if (evList == null || evList.Count < 1)
                {
                    DisMsg("没有选中的事情", false);
                    return;
                }

                new ThingSys().SetPriority(evList, lev);
                return;
            }

            if (dvUser.SelectedCells.Count < 1) return;

            Thing ev = (Thing)dvUser.SelectedCells[0].Value;
            ev.Priority = lev;
            new ThingSys().SetPriority(ev);
        }


        #endregion





        #region 工具菜单事件

        private void cmsMain_Opening(object sender, CancelEventArgs e)
        {

            // Decides item visibility each time the menu opens. isSelected requires exactly one
            // selected cell on a row other than 0; for example, a single cell on row 3 of an
            // outline list shows the add-above and add-below items, while row 0 hides them.
            bool isOutline = CurrListParam.ListType == emThingListType.Outline;
            bool isSelected = dvUser.SelectedCells.Count == 1 && dvUser.SelectedCells[0].RowIndex != 0;

            tsmiAddBelow.Visible =
               tsmiAddBrother.Visible = isOutline && isSelected && !IsSelectMoreModel;

            // In an outline list, "add child" stays available with nothing selected, because its
            // click handler then falls back to the outline's own thing.
            tsmiAddChild.Visible = !IsSelectMoreModel
                && (isOutline || dvUser.SelectedCells.Count == 1);

            tsmiParent.Visible = IsSelectMoreModel || dvUser.SelectedCells.Count > 0;

            // Pinning a thing to the desk or to the quick bar needs exactly one selected cell,
            // full mode and a list type other than none.
            tsmiThingAddToSortMenu.Visible = tsmiAddEventToDesk.Visible = !IsSelectMoreModel && dvUser.SelectedCells.Count == 1 && IsFullMode && ThingListType != emlistType.none;

            tsItmAddDesk.Visible = IsFullMode && ThingListType != emlistType.none;


            tsmiMerge.Visible = IsSelectMoreModel;


 
            tsmiEdit.Visible =
            tsmiAdd.Visible = tsmiSetWake.Visible = !IsSelectMoreModel;
            // The copy item and its separator need at least one selected cell; in anything other
            // than full mode the separator is hidden in any case.
            tsmiCopy.Visible = tsSeparatorCopy.Visible = IsSelectMoreModel || dvUser.SelectedCells.Count > 0;

            // During multi-select the item only finishes; for a single thing it toggles between
            // finished and unfinished.
            tsmiFinish.Text = IsSelectMoreModel ? "结束" : "结束/取消结束";


            if (!IsFullMode)
            {
                tsSeparatorCopy.Visible = false;

            }

            if (IsSelectMoreModel || dvUser.SelectedCells.Count < 1)
            {
                tsmiOutline.Visible = false;
            }
            else
            {
                var ev = (Thing)dvUser.SelectedCells[0].Value;

                // Looks up the child count every time the menu opens; the outline item is shown
                // only when the thing has children of any status.
                tsmiOutline.Visible = ThingSys.GetChildSum(ev.ThingId, emThingStatus.All) > 0;
            }
        }



        private void tsmiAddBrother_Click(object sender, EventArgs e)
        {
            if (dvUser.SelectedCells.Count < 1) return;


            Thing ev = (Thing)dvUser.SelectedCells[0].Value;
            // Opens the add form to create a new thing above the selected one.
            FrmAdd f = new FrmAdd(emThingDoType.AddAbove, "", ev.ThingId, "", "");

            f.Show();
        }

        private void tsmiAddBelow_Click(object sender, EventArgs e)
        {
            if (dvUser.SelectedCells.Count < 1) return;


            Thing ev = (Thing)dvUser.SelectedCells[0].Value;

            // Opens the add form to create a new thing below the selected one.
            FrmAdd f = new FrmAdd(emThingDoType.AddBelow, "", ev.ThingId, "", "");

            f.Show();
        }

        private void tsmiAddChild_Click(object sender, EventArgs e)
        {
            // With one selected cell, the new thing becomes a child of that thing.
            if (dvUser.SelectedCells.Count == 1)
            {
                Thing ev = (Thing)dvUser.SelectedCells[0].Value;

                FrmAdd f = new FrmAdd(emThingDoType.AddChild, "", ev.ThingId, "", "");
                f.Show();
            }

            else if (CurrListParam.ListType == emThingListType.Outline)
            {
                // An outline Factor has the form "ThingId,RecurId", so ids[0] is the outline thing
                // that receives the new child.
                string[] ids = CurrListParam.Factor.Split(',');

                FrmAdd f = new FrmAdd(emThingDoType.AddChild, "", ids[0], "", "");

                f.Show();

            }

        }

        /// <summary>
        /// 合并
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiMerge_Click(object sender, EventArgs e)
        {
            

            // The merge form receives the ids as pairs joined by "&". For example, things A with
            // occurrence r1 and B with r2 give "A,r1&B,r2" once the trailing "&" is removed.
            IList<Thing> ls = getSelectMoreThings();

            if (ls == null)
            {
                DisMsg("没有选中的事情", false);
                return;
            }
            else if (ls.Count < 1)
            {
                DisMsg("没有选中的事情", false);
                return;
            }

            StringBuilder sb = new StringBuilder();
            foreach(Thing s in ls)
            {
                sb.Append(s.ThingId + "," + s.RecurId).Append("&");
            }
  

            FrmAdd fr = new FrmAdd(emThingDoType.Merge, "", sb.Remove(sb.Length - 1, 1).ToString(), "", "");
            fr.Show();
        }



        private void tsmiFinish_Click(object sender, EventArgs e)
        {

            if (!IsSelectMoreModel)
            {
                if (dvUser.CurrentCell == null) return;
                Thing ev = (Thing)dvUser.Rows[dvUser.CurrentCell.RowIndex].Cells[0].Value;
                bool isCompleted = ev.Status == emThingStatus.Todo;
                SetCompleted(ev, isCompleted);

            }
            else
            {
                IList<Thing> evList = getSelectMoreThings();
                if (evList == null)
                {
                    DisMsg("没有选中的事情", false);
                    return;
                }
                else if (evList.Count < 1)
                {
                    DisMsg("没有选中的事情", false);
                    return;
                }

                // One confirmation covers the batch. Then each thing with unfinished children is
                // asked about separately, and declining removes only that thing from the batch.
                if (MessageBoxMy.MsgBoxMy(FindForm(), "结束选中事情？") != DialogResult.OK) return;

                List<Thing> rEvList = new List<Thing>();
                foreach (Thing t in evList)
                {
                    int childSum = ThingSys.GetChildSum(t.ThingId, emThingStatus.Todo);
                    if (childSum > 0)
                    {
                        if (MessageBoxMy.MsgBoxMy(FindForm(), t.Title + " 有 " + childSum + "条待办事情,，确定结束此事情及所有未结束的子孙事情？") != DialogResult.OK)
                        {
                            rEvList.Add(t);
                        }
                    }
                }
                foreach (Thing r in rEvList)
                {
                    evList.Remove(r);
                }

                if (evList.Count < 1) return;
                // Finishes the remaining things in one call; no message is shown here.
                new ThingSys().SetCompleted(evList, true);
            }


        }


        #region 拷贝 收藏 打印 生成

       
        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            if (IsSelectMoreModel)
            {
                IList<Thing> evList = getSelectMoreThings();
                if (evList == null)
                {
                    DisMsg("没有选中的事情", false);
                    return;
                }
                else if (evList.Count < 1)
                {
                    DisMsg("没有选中的事情", false);
                    return;
                }


                // Each title is prefixed with " . " and lines are joined with CRLF, with no
                // trailing newline. For example, titles a and b give " . a" and " . b" on two
                // lines.
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < evList.Count; i++)
                {
                    sb.Append(" . ").Append(evList[i].Title);
                    if (i < evList.Count - 1) sb.Append("\r\n");
                }
                Clipboard.SetText(sb.ToString());
                DisMsg("已拷贝到剪贴板", false);
            }
            else if (dvUser.SelectedCells.Count == 1)
            {
                // A single selection copies that row's title without any prefix.
                Clipboard.SetText(((Thing)dvUser.Rows[dvUser.SelectedCells[0].RowIndex].Cells[0].Value).Title);
                DisMsg("已拷贝到剪贴板", false);
                
            }
        }




        private void tsmiCollect_Click(object sender, EventArgs e)
        {
            IList<Thing> evList;
            if (IsSelectMoreModel)
            {
                evList = getSelectMoreThings();
            }
            else
            {
                // The single-thing path uses the current cell's row, not the selected cell.
                if (dvUser.CurrentCell == null) return;
                evList = new List<Thing>();
                evList.Add((Thing)dvUser.Rows[dvUser.CurrentCell.RowIndex].Cells[0].Value);
            }
            if (evList == null)
            {
                DisMsg("没有选中的事情", false);
                return;
            }
            else if (evList.Count < 1)
            {
                DisMsg("没有选中的事情", false);
                return;
            }

            if (MessageBoxMy.MsgBoxMy(FindForm(), "将选中事情加入收藏？") != DialogResult.OK) return;

 


            // Only non-recurring things are kept for favouriting. All other types
            // are removed silently.
            var rlist = new List<Thing>();
            foreach (var t in evList)
            {
                if (t.RecuType != emThingRecurType.NoRecur)
                {
                    rlist.Add(t);
                }
            }

            foreach (var r in rlist)
            {
                evList.Remove(r);
            }

            // If no non-recurring thing remains, nothing happens and no message is shown.
            if (evList.Count < 1) return;


            // The thing is added to the often-used outline only when saving the favourite
            // succeeded.
            var success = new ThingSys().setCollect(evList, true);

            if (success)
            {
                new OutlineHelper().addToOftenOutline(evList);
                DisMsg("加入收藏", false);
            }
        }
        #endregion


        #region 拖放 给dvUser 添加拖放设关联事件
        private void dvUser_DragEnter(object sender, DragEventArgs e)
        {
            //可以通过Data属性获得拖拽的数据
            var tag = (Tag)e.Data.GetData(typeof(Tag));
            // A dragged tag is accepted only when it is a General tag, taking whatever effect the
            // drag source allows; tags of any other type are refused.
            if (tag != null)
            {
                if (tag.TagType == emTagType.General)
                {
                    e.Effect = e.AllowedEffect;
                }
                else
                    e.Effect = DragDropEffects.None;
                return;

            }
            else if (CurrListParam.isOutline())
            {
                // Reordering rows works only in outline lists and is always a move. mDraging holds
                // off sync rebinds until the drop.
                ThingItemData thing = (ThingItemData)e.Data.GetData(typeof(ThingItemData));
                if (thing != null)
                {
                    e.Effect = DragDropEffects.Move;
                    mDraging = true;
                    return;
                }
            }
            else
                e.Effect = DragDropEffects.None;
            
        }

        private void dvUser_DragOver(object sender, DragEventArgs e)
        {

            // Highlights the row under the pointer while the drop is accepted. e.X and e.Y are
            // screen coordinates, which is why GetRowFromPoint converts row rectangles to the
            // screen.
            if (e.Effect == DragDropEffects.None)
            {
                dvUser.SetRowOver(-1);
            }
            else
            {
                int index = GetRowFromPoint(e.X, e.Y);
                if (index < 0) return;
                dvUser.SetRowOver(index);
            }
        }

        /// <summary>
        /// ThingAddOneTag 的结果提示: 0 失败, 1 成功, -2 条件标签, -3 已有此标签; 其他代码无提示
        /// </summary>
        internal static string AddOneTagMsg(int returnCode, Tag tag)
        {
            // Turns a ThingAddOneTag result into a message. For example, code 1 with an InTime tag
            // gives "设置时间标签成功". Any other code gives an empty string, and the caller then shows
            // nothing.
            switch (returnCode)
            {
                case 0: return "设置标签失败";
                case 1: return "设置" + (tag.TagType == emTagType.InTime ? "时间" : "") + "标签成功";
                case -2: return "禁止设置条件类标签";
                case -3: return "此事务已有此标签";
            }
            return "";
        }

        private void dvUser_DragDrop(object sender, DragEventArgs e)
        {
            // The drag state and row highlight are cleared before any early return, so no
            // highlight stays behind.
            mDraging = false;

            dvUser.SetRowOver(-1);
            // A non-zero KeyState at drop time means a mouse button or modifier key is still held,
            // and the drop is ignored.
            if (e.KeyState > 0) return;
            int index = GetRowFromPoint(e.X, e.Y);
            if (index < 0) return;
            Tag tag = (Tag)e.Data.GetData(typeof(Tag));
            if (tag != null)
            {
                // A tag can be dropped on any row, including row 0, and is added to that row's
                // thing.
                string s = AddOneTagMsg(new ThingSys().ThingAddOneTag((Thing)dvUser.Rows[index].Cells[0].Value, tag), tag);
                if (s != string.Empty) DisMsg(s, false);
                return;
            }




            // Row 0 cannot be a reorder target.
            if (index == 0)
                return;

            ThingItemData thing = (ThingItemData)e.Data.GetData(typeof(ThingItemData));
            if (thing == null && !CurrListParam.isOutline()) return;



            // Reordering needs custom order. When the user agrees, the toolbar switches to custom
            // ascending and the order handler runs directly, but nothing is moved; the user has to
            // drag again.
            if (CurrOrderParam.OrderField != emThingsOrderField.Custom)
            {
                if (MessageBoxMy.MsgBoxMy(this.FindForm(), "只有用户排序模式可以拖动排序，设置为用户排序模式吗？") == DialogResult.OK)
                {
                    ucListScript.OrderDir = emThingsOrderDir.Asc;
                    ucListScript.OrderField = emThingsOrderField.Custom;
                    ucListScript_OrderChanged(null, null);
                }

                return;
            }

            // Dragging the first row, or dropping a row onto itself, does nothing.
            int oldIndex = (mDataProvider.ThingList.IndexOf(thing));
            if (oldIndex == 0 || oldIndex == index)
                return;

            // Moves the dragged thing to the target row. The last flag tells the move that the
            // target is the last row of the grid.
            moveChildItem(thing, mDataProvider.ThingList[index], (index == dvUser.Rows.Count - 1));

        }

        private void dvUser_DragLeave(object sender, EventArgs e)
        {
            dvUser.SetRowOver(-1);
            mDraging = false;
        }

        /// <summary>
        /// Scans every row. Rows that are not displayed get an empty rectangle, so only visible
        /// rows can match; -1 means the point is not over any row.
        /// </summary>
        private int GetRowFromPoint(int x, int y)
        {
            for (int i = 0; i < dvUser.RowCount; i++)
            {
                Rectangle rec = dvUser.GetRowDisplayRectangle(i, false);

                if (dvUser.RectangleToScreen(rec).Contains(x, y))
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion



        /// <summary>
        /// 单元格鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvUser_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores header rows and cells that are being edited, so text selection in the editor
            // does not start a drag.
            if (e == null || e.RowIndex < 0 || dvUser.Rows[e.RowIndex].Cells[e.ColumnIndex] == null) return;

            if (dvUser.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode) return;


            if (e.Clicks < 2 && e.Button == MouseButtons.Left)
            {
                // Any left-button movement that is not part of a double-click starts a drag
                // carrying the row's item; DragEnter and DragDrop look for this type. DoDragDrop
                // blocks until the drop ends.
                dvUser.DoDragDrop((ThingItemData)dvUser.Rows[e.RowIndex].Cells[0].Value, DragDropEffects.All);
            }

        }


        private void moveChildItem(Thing fromThing, Thing toThing, bool isLast)
        {
            // Only outline lists can be reordered. SetChildSort returns -4 when the target is one
            // of the moved thing's own children and -1 when saving fails; other results show
            // nothing.
            if (!CurrListParam.isOutline()) return;

            int result = new ThingSys().SetChildSort(fromThing, toThing, isLast, ucListScript.DisStatus);
            switch (result)
            {
                case -4: DisMsg("目标不能是自己的子事情", false); break;
                case -1: DisMsg("保存失败", false); break;
            }
        }

        /// <summary>
        /// 添加到桌面窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsItmAddDesk_Click(object sender, EventArgs e)
        {
           
            // The desk window gets a new parameter built only from the list type and factor of the
            // current list.
            var t = CurrListParam.ListType;
            var f = CurrListParam.Factor;

            new ConfigCenter().AddDeskWin(FindForm(), new ThingListParam(t, f));
             
        }

        private void tsmiAddEventToDesk_Click(object sender, EventArgs e)
        {
            if (dvUser.SelectedCells.Count < 1) return;

            var ev = (Thing)dvUser.SelectedCells[0].Value;
            // Recurrence metadata cannot be pinned. Any other thing is pinned as a single-thing
            // list identified by "ThingId,RecurId".
            if (ev.RecuType == emThingRecurType.MetaRecur)
            {
                Tool.DisFrmMsg("循环元数据不能添加到桌面窗口", this.FindForm());
                return;
            }
            var evId = ev.ThingId + "," + ev.RecurId;

            new ConfigCenter().AddDeskWin(this.FindForm(), new ThingListParam(emThingListType.Thing, evId));

        }
        #endregion

        #region 打印 生成文档等方法
        private void ucListScript_PrintOutClick(object sender, EventArgs e)
        {

            OpenPrintFrm(ucListScript.PrintOutShareType);
        }

        /// <summary>
        /// Prints or shares either the rows of the selected cells, in SelectedCells order, or the
        /// whole displayed list; _title becomes the heading.
        /// </summary>
        private void OpenPrintFrm(FrmPrintOut.emOutType t)
        {
            IList<ThingItemData> dlist;
            if (IsSelectMoreModel)
            {
                dlist = new List<ThingItemData>();
                foreach (DataGridViewCell s in dvUser.SelectedCells)
                {
                    var ev=mDataProvider.getThing(s.RowIndex);

                    if (ev != null)
                        dlist.Add(ev);
                }

                if (dlist.Count < 1)
                {
                    DisMsg("没有选中的事情", false);
                    return;
                }
            }
            else
                dlist = mDataProvider.ThingList;

            FrmPrintOut f = new FrmPrintOut(dlist, _title, t);
            f.ShowDialog(this);
        }

        #endregion

        #region 设置父事情方法
        private void tsmiParent_Click(object sender, EventArgs e)
        {

            // Needs a selection. The chosen things are handed to the parent picker only after the
            // user confirms a parent.
            if (!IsSelectMoreModel && dvUser.SelectedCells.Count < 1) return;
 
            IList<Thing> ls = null;
            if (IsSelectMoreModel)
            {
                ls = getSelectMoreThings();
            }
            else if (dvUser.SelectedCells.Count == 1)
            {
                ls = new List<Thing>();
                var e1 = (Thing)dvUser.Rows[dvUser.SelectedCells[0].RowIndex].Cells[0].Value;
                ls.Add(e1);
            }


            if (ls == null)
            {
                DisMsg("没有选中的事情", false);
                return;
            }
            else if (ls.Count < 1)
            {
                DisMsg("没有选中的事情", false);
                return;
            }
 

            // The picker is opened with the current list parameter; only OK applies the chosen
            // parent.
            FrmThingSelect f = new FrmThingSelect(CurrListParam);
            if (f.ShowDialog() == DialogResult.OK)
            {
                setParent(f.selectThing, ls);
            }
        }


        private void setParent(Thing parentThing, IList<Thing> ls)
        {
            // A picked thing with an empty ThingId stands for the root, so the things are moved to
            // the top level without a cycle check and without a message.
            if (null == parentThing) return;

            if (null == ls || ls.Count < 1) return;

            if (string.IsNullOrEmpty(parentThing.ThingId))
            {
                new ThingSys().SetParent(ls, Thing.ROOT_ID);
                return;
            }

            var ty = new ThingSys();

            string parentThingId = parentThing.ThingId;
            string parentThingRid = parentThing.RecurId;

            // If any one thing would end up under itself or one of its own descendants, the whole
            // batch is refused.
            foreach (var t in ls)
            {
                if (ty.IsSelfOrChild(t.ThingId, parentThingId))
                {
                    DisMsg("父事情不能是自己或自己的子孙", false);
                    return;
                }
            }


            var success = ty.SetParent(ls, parentThingId);
            DisMsg("设置父事情" + (success ? "成功" : "失败"), success);
        }

        #endregion

        #region 属性相关


        /// <summary>
        /// 设置为选择父事务模式
        /// </summary>
        /// <param name="noIncludeThings">不包含在列表中的事情</param>
        public void SetIsSelectParent(IList<Thing> noIncludeThings)
        {
            // Turns the control into a read-only picker: whole-row selection, no menus and a
            // smaller toolbar without the print button. Things passed in are filtered out by the
            // provider. This relies on ThingList already having been read, for example by the
            // CurrListParam setter, and it only resets the row count, leaving the label as it was.
            dvUser.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ucListScript.Size = new Size(90, 30);
            ucListScript.PrintShareBtnVisible = false;

            dvUser.ContextMenuStrip = null;
            dvUser.Columns[0].ContextMenuStrip = null;


            dvUser.ReadOnly = true;
            mDataProvider.handleSelectThing(noIncludeThings);

            dvUser.RowCount = mDataProvider.ThingList.Count;

            dvUser.ClearSelection();

        }
        #endregion

        #region 表格相关事件

        /// <summary>
        /// 编辑标题改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvUser_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            // Reacts to edits of the title column only. The edited text is trimmed.
            if (e.RowIndex < 0) return;

            #region 单元格修改事件
            if (e.ColumnIndex == 0)
            {
                string txtmy = dvUser.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString().Trim();

                var ev = (Thing)dvUser.Rows[e.RowIndex].Cells[0].Value;
                if (ev == null)
                    return;
                // An empty or unchanged title cancels the edit by putting the original object back
                // into the cell.
                if (txtmy == string.Empty || txtmy == ev.Title)
                {
                    dvUser.Rows[e.RowIndex].Cells[0].Value = ev;
                    return;
                }

                // The title is changed on the object first and then saved.
                ev.Title = txtmy;
                SetSummary(ev);
            }
            #endregion

        }


        private void dvUser_ChildThingsClick(object sender, DataGridViewCellMouseEventArgs e)
        {
           
            // Row 0 of an outline list expands or collapses the whole outline; any other row
            // toggles only its own children.
            toggleChild((ThingItemData)dvUser.Rows[e.RowIndex].Cells[0].Value, e.RowIndex == 0 && CurrListParam.isOutline());
            
        }

        private void toggleChild(ThingItemData t, bool isOutlineAll)
        {
            // Makes the click handler that follows ignore this click, so pressing the expand
            // button neither starts a title edit nor raises ThingClickSelected.
            isChildRepeatButtonClick = true;
            if (isOutlineAll)
            {
                // Flips the provider's expand-all flag and applies it from t down.
                mDataProvider.mIsAllExpland = !mDataProvider.mIsAllExpland;
                mDataProvider.setThingViewChildAllExpland(t);
            }
            else
            {
                mDataProvider.toggleChildsItem(t, true);
            }

            // Rebuilds the grid and keeps t selected, so the toggled row stays where it is.
            BindDataGrid(t);
        }

        private void dvUser_RepeatThingsClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            isChildRepeatButtonClick = true;

            // Shows or hides a recurring thing's occurrences, then rebinds keeping that row
            // selected.
            mDataProvider.toggleRepeatItem((ThingItemData)dvUser.Rows[e.RowIndex].Cells[0].Value, true);

            BindDataGrid((Thing)dvUser.Rows[e.RowIndex].Cells[0].Value);
        }

        #region   一些表格的右键菜单，单击编辑等行为

        private void dvUser_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            // A click in the check box column toggles the thing between finished and unfinished
            // through SetCompleted, which does nothing in read-only lists.
            if (e.ColumnIndex == 1)
            {
                //鼠标点击的位置
                Thing ev = (Thing)dvUser.Rows[e.RowIndex].Cells[0].Value;
                bool isCompleted = ev.Status == emThingStatus.Todo;
                SetCompleted(ev, isCompleted);

            }
        }


        #endregion



        /// <summary>
        /// 单机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvUser_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Acts only on single clicks in the title column, on rows that exist in the list.
            if (e.Clicks != 1)
                return;


            if (e.RowIndex < 0 || e.ColumnIndex != 0 || e.RowIndex >= mDataProvider.ThingList.Count) return;
            // A click that was already handled by an expand or occurrence button is consumed once
            // here.
            if (isChildRepeatButtonClick)
            {
                isChildRepeatButtonClick = false;
                return;
            }


            // When a host subscribes to ThingClickSelected, a left click raises it instead of
            // starting an edit.
            if (ThingClickSelected != null)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    ThingClickSelected(new ThingHandleArgs(mDataProvider.ThingList[e.RowIndex], emThingHandleType.Edit));
            }
            else if (!IsSelectMoreModel)
            {
                // 3,000,000 ticks is 300 ms. The click that enters a cell is too soon after
                // CellEnter to start an edit; a later click on the same cell opens the inline
                // title editor.
                if (DateTime.Now.Ticks - mEnterTicks > 3000000)
                    dvUser.BeginEdit(false);

            }

        }


        /// <summary>
        /// 双击编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvUser_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking any cell opens the editor window for that row's thing.
            if (e.RowIndex < 0) return;
            Edit((Thing)dvUser.Rows[e.RowIndex].Cells[0].Value);
        }

        /// <summary>
        /// 进入单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvUser_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            // The entry time is recorded before the binding check, so cells entered during a
            // rebind also hold off the click-to-edit in CellMouseClick.
            if (IsSelectMode || IsSelectMoreModel) return;
            mEnterTicks = DateTime.Now.Ticks;

            if (mIsBindGriding) return;

            if (e.RowIndex < 0 || e.ColumnIndex != 0) return;

            // Moving between cells of the same row does not raise the selection again.
            if (mOldEnterIndex == e.RowIndex) return;

            mOldEnterIndex = e.RowIndex;

            // The item is captured now, so the delayed event reports this row even if the user has
            // moved on meanwhile. Each entry starts its own delay.
            var t = mDataProvider.ThingList[e.RowIndex];
            DelayDo(500, () =>
            {
                TriggerEventSelected(t);
            });

        }


        /// <summary>
        /// Sleeps on a background thread, which does not keep the process alive, and then marshals
        /// the action to the UI thread with BeginInvoke. It returns without running the action when
        /// the control is disposed, has no parent, or either handle does not exist.
        /// </summary>
        private void DelayDo(int delayms, Action action)
        {
            new System.Threading.Thread(() =>
            {
                Thread.Sleep(delayms);
                var parent = this.Parent;
                if (this.IsDisposed || parent == null || !parent.IsHandleCreated || !this.IsHandleCreated) return;
                this.BeginInvoke(new DelegateVoid(action));
            })
            { IsBackground = true }.Start();
        }
        private delegate void DelegateVoid();

        /// <summary>
        /// 触发选择事情
        /// </summary>
        /// <param name="ev"></param>
        private void TriggerEventSelected(Thing ev)
        {
            // Raised with the Edit handle type, the same one used for ThingClickSelected.
            if (ThingSelected != null)
            {
                ThingSelected(new ThingHandleArgs(ev, emThingHandleType.Edit));
            }
        }

        private void dvUser_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The inline title editor gets the same context menu, so right-clicking while editing
            // still offers the list actions.
            e.Control.ContextMenuStrip = cmsMain;
        }
        private void dvUser_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (DesignMode) return;



            // Outside multi-select, a right click makes its row's title cell the only selection,
            // so the menu acts on the row that was clicked. During multi-select the selection is
            // left intact for the batch actions.
            if (!IsSelectMoreModel &&  e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                dvUser.ClearSelection();
                dvUser.Rows[e.RowIndex].Cells[0].Selected = true;
                dvUser.CurrentCell = dvUser.Rows[e.RowIndex].Cells[0];
            }
        }
 
        #endregion






        #region 列表视图

        private void btnViewType_MouseDown(object sender, MouseEventArgs e)
        {
            // Resets the drag flag and records where inside the button the mouse went down.
            isBtnMove = false;
            beforeP = e.Location;
        }


        /// <summary>
        /// 拖动按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewType_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The new location is the button's current position moved by the mouse offset from
                // the grab point. It is clamped inside panList: for a 450 by 170 panel, X stays
                // between 0 and 400 and Y between 0 and 145.
                afterP.X = btnViewType.Left + e.X - beforeP.X;
                afterP.Y = btnViewType.Top + e.Y - beforeP.Y;

                if (afterP.X < 0 ) afterP.X = 0;
                if (afterP.X > panList.Width - 50) afterP.X = panList.Width - 50;

                if (afterP.Y < 0) afterP.Y = 0;
                if (afterP.Y > panList.Height - 25) afterP.Y = panList.Height - 25;

                btnViewType.Location = afterP;
                isBtnMove = true;
            }
        }

        /// <summary>
        /// 切换mini view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewType_MouseUp(object sender, MouseEventArgs e)
        {
            // A press that moved the button does not toggle the view. A plain click flips the mini
            // view, saves it under this window handle string and repaints the grid.
            if (isBtnMove) return;//是拖动操作

            dvUser.IsMiniView = !dvUser.IsMiniView;
            ConfigCenter.setIsListMiniView(this.Handle.ToString(), dvUser.IsMiniView);
            dvUser.Refresh();
        }

  

        #endregion
    }
}
