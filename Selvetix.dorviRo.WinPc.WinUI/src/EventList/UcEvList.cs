/*
 * Shows one list of events in a virtual-mode grid. Assigning DisListParam rebuilds the title in
 * SetTitleOther and calls GetData, which queries EventSys by list type and the toolbar's status
 * filter and writes the count into lblName. It then has BindData sort _eventLs and set RowCount,
 * so dvUser_CellValueNeeded reads each cell from _eventLs by row index. Handlers added on Load to
 * static EventSys, TagSys, WUIConfig, WUITool and SyncDataSys events, and removed on Disposed,
 * reload the list after matching outside changes. Context-menu items, the Delete key and a hover
 * popup driven by timer1 share the Edit, SetTime, Del and related helpers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Events;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.Entity.Emnu;
using Selvetix.dorviRo.WinPc.Sys.Emnu;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    public sealed partial class UcEvList : UserControl
    {
        #region UcEvList 构造函数

        public UcEvList()
        {
            InitializeComponent();
            // lblName and ucListScript both sit in panTop; raising the label's z-order keeps it
            // drawn above the right-docked toolbar where they overlap.
            lblName.BringToFront();
        }

        #endregion

        #region 私有变量

        /// <summary>
        /// Action popup, created on the first ShowDropDown and reused afterwards; it stays null
        /// until then, which is why ClosePopup checks it.
        /// </summary>
        private ucEventDoPopup _doPopup;
        /// <summary>
        /// Hosts _doPopup over dvUser; it is created in the same step as _doPopup, so the two are
        /// either both null or both set.
        /// </summary>
        private AutoPopupControlHost _host;
        /// <summary>
        /// Built by SetTitleOther and used both in lblName and as the print/export title in
        /// OpenPrintFrm; Test lists leave it unchanged.
        /// </summary>
        private string _title;
        /// 选中事务时触发
        public event TtEventHandler EventSelected;
        /// <summary>
        /// Raised only after the toolbar's sort order changes and the rows have been re-bound in
        /// the new order.
        /// </summary>
        public event EventHandler ListOrderChanged;

       #endregion

        #region 私有属性

        private bool _disTitleAndPrint = true;

        /// 显示列表标题及排序和打印按钮（控制单独写字 无框事务框等）
        public bool DisTitleAndPrint
        {
            get { return _disTitleAndPrint; }
            // False hides the toolbar's print/share button and the add-list-to-desk item. It also
            // drops the title from lblName in GetData and skips the time-range suffix in
            // SetTitleOther. Setting it back to true does not reset the label colour.
            set
            {
                this._disTitleAndPrint = value;
                ucListScript.PrintShareBtnVisible = value;
                tsItmAddDesk.Visible = value;
                if (!value)
                {
                    lblName.ForeColor = Color.DimGray;
                }
            }
        }

        /// <summary>
        /// Sort settings read by GetOrderList; replaced when the toolbar reports an order change or
        /// when DisOrderParam is assigned.
        /// </summary>
        private EventListOrderParam _disOrderParam = new EventListOrderParam();

        ///显示的排列参数
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ToolboxItem(false)]
        public EventListOrderParam DisOrderParam
        {
            get
            {
                // Returns the toolbar's current parameters rather than _disOrderParam; the two are
                // brought together in ucListScript_OrderChanged and in this setter.
                return ucListScript.OrderParam;
            }
            set
            {
                if (_disListParam != null && _disListParam.Equals(value))
                {
                    return;
                }
                // Stores the parameters for the next sort and pushes them to the toolbar; this
                // setter does not itself rebind the rows, so the new order shows at the next
                // BindData.
                _disOrderParam = value;
                ucListScript.SetOrderParam(value);
            }
        }

        /// <summary>
        /// Current list definition. ListType picks both the query in GetData and the title in
        /// SetTitleOther. Factor carries its argument: a tag id, a "start~end" date pair, search
        /// text or an expression. Null gives an empty title and no reload.
        /// </summary>
        EventListParam _disListParam = new EventListParam();

        /// 显示的列表参数
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ToolboxItem(false)]
        internal EventListParam DisListParam 
        {
            get
            {
                return _disListParam;
            }
            set
            {
                // Every assignment, even of the same object, re-enables the status buttons,
                // rebuilds the title and reloads with no selection; the change handlers below
                // reload by assigning the field to itself.
                _disListParam = value;
                // SetTitleOther turns the buttons off again for OutTime lists, so this line must
                // run before it.
                ucListScript.StatusBtnEnabled = true;//退出界面，再次进入时，修改过待办的按扭失效
                SetTitleOther();
                GetData(null);
            }
        }

        /// 设置列表的标题及其它属性 
        private void SetTitleOther()
        {
            // Cleared first so a previous tag's remark does not stay on the label after switching
            // to a list that sets no tooltip.
            toolTip1.SetToolTip(lblName, "");
            if (_disListParam == null)
            {
                lblName.Text = "";
                return;
            }
            switch (_disListParam.ListType)
            {
                case emEventListType.Tag:
                    // A missing tag gets a message and a title naming the Factor, and returns
                    // before any tooltip is set.
                    Tag tag = TagSys.GetFromCacheById(_disListParam.Factor);
                    if (tag == null)
                    {
                        DisMsg("此标签不存在");
                        _title = "标签：" + _disListParam.Factor + " 不存在";
                        return;
                    }
                    if (!string.IsNullOrWhiteSpace(tag.ExprErrMsg))
                    {
                        _title = "标签：" + tag.FullName + "定义错误：" + tag.ExprErrMsg;
                    }
                    else
                    {
                        _title = "标签：" + tag.FullName;
                    }
                    toolTip1.SetToolTip(lblName, tag.Remark);

                    // The time-range suffix is only added when the full title is shown.
                    if (!DisTitleAndPrint)
                    {
                        return;
                    }
                    TagParse p = new TagParse(tag.TagExpr);

                    DateTime[] dts;
                    // Only time tags yield a range, with dts[0] as start and dts[1] as end; if
                    // either parse step fails, the plain tag title is kept.
                    if (!p.IsTimeTag(out dts))
                    {
                        return;
                    }
                    emTagType type;
                    if (!p.GetTagType(out type))
                    {
                        return;
                    }
                    // The result is the tag title followed by the tag type name and the two
                    // formatted times in parentheses, separated by " ~ ".
                    _title += " (" + TagHelper.GetTagTypeName(type) + " " + DateTimeSys.ToShortDateTimeStr(dts[0]) + " ~ " + DateTimeSys.ToShortDateTimeStr(dts[1]) + ")";
                    break;
                case emEventListType.Date:
                    // Factor "A~B" is shown as A through B: the end is B at 00:00 plus 1 day minus
                    // 1 second, i.e. B 23:59:59, which still formats as date B.
                    string[] ts = this._disListParam.Factor.Split('~');
                    _title = "日期：" + DateTimeSys.ToShortDateStr(DateTime.Parse(ts[0]).Date) + " ~ " + DateTimeSys.ToShortDateStr(DateTime.Parse(ts[1]).Date.AddDays(1).AddSeconds(-1));
                    break;
                case emEventListType.Search:
                    _title = "标题搜索：" + _disListParam.Factor;
                    break;
                case emEventListType.ExpSearch:
                    _title = "查询：" + _disListParam.Factor;
                    break;
                case emEventListType.AllEvent:
                    _title = "所有事务";
                    break;
                case emEventListType.OutTime:
                    _title = "超期待办";
                    // The overdue query in GetData ignores the status filter, so the status
                    // buttons are disabled for this list type.
                    ucListScript.StatusBtnEnabled = false;
                    break;
                case emEventListType.Test:
                    // A read-only grid without a context menu also makes SetCompleted, the Delete
                    // key and ShowDropDown return early; _title is not changed here.
                    dvUser.ReadOnly = true;
                    dvUser.ContextMenuStrip = null;
                    break;
            }
        }

        #endregion

        #region 私有字段

        /// <summary>
        /// Loaded events in display order; the index in this list is the grid row index. It is null
        /// after a failed expression query.
        /// </summary>
        private IList<Event> _eventLs;

        /// <summary>
        /// Set in SetDisDoPupupOnMouseMove and cleared on cell leave; timer1_Tick and
        /// _doPopup_MouseOut read it to decide whether to show or keep the popup.
        /// </summary>
        private bool mouseInDisPopRect = false;//鼠标是否在显示选中时显示弹出框矩形框内

        /// <summary>
        /// One-shot suppression flag, set by menu and popup actions so the next hover check or
        /// timer tick does not open the popup. It is cleared by the next hover hit in the zone or
        /// by any timer tick.
        /// </summary>
        private bool isPopupDoNoMove;

        /// <summary>
        /// Message of the last expression-query failure; GetData resets it at the start of each
        /// load.
        /// </summary>
        internal string exceptionMsg = "";
        #endregion

        #region UcEvList_Load

        private void UcEvList_Load(object sender, EventArgs e)
        {
            // Each handler added in this method has a matching removal in UcEvList_Disposed; the
            // sources are static, so without the removals they would keep reaching this control
            // after disposal.
            this.Disposed += new EventHandler(UcEvList_Disposed);
            EventSys.EventHandled += new TtEventHandler(EventSys_EventDoAfter);
            WUIConfig.WeekOneDayChanged += ConfigSys_TimeZoneChanged;
            WUIConfig.TimeZoneChanged += ConfigSys_TimeZoneChanged;
            WUITool.DataRe += ConfigSys_DataReOrSynced;
            SyncDataSys.SyncDataCompleted += SyncDataSys_SyncDataCompleted;
            TagSys.TagHandled += TagSys_TagHandled;//用于标签被修改
        }

        public void DisposeControl()
        {
            // Disposing raises Disposed, so this path also runs UcEvList_Disposed and drops the
            // static subscriptions.
            Dispose(true);
        }

        private void UcEvList_Disposed(object sender, EventArgs e)
        {
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method.
            EventSys.EventHandled -= new TtEventHandler(EventSys_EventDoAfter);
            WUIConfig.WeekOneDayChanged -= ConfigSys_TimeZoneChanged;//在周一为一天数改变
            WUIConfig.TimeZoneChanged -= ConfigSys_TimeZoneChanged;//在时区改变时
            WUITool.DataRe -= ConfigSys_DataReOrSynced;
            SyncDataSys.SyncDataCompleted -= SyncDataSys_SyncDataCompleted;
            TagSys.TagHandled -= TagSys_TagHandled;
        }
        /// 时区改变时，重新读取数据
        private void ConfigSys_TimeZoneChanged(object sender, EventArgs e)
        {
            // Reassigning the current parameters runs the full setter: status buttons, title and a
            // reload with no selection.
            DisListParam = this._disListParam;
        }

        void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            // A failed sync leaves the list as it is.
            if (arg.Success)
            {
                DisListParam = this._disListParam;
            }
        }

        private void ConfigSys_DataReOrSynced(object sender, EventArgs e)
        {
            DisListParam = this._disListParam;
        }

        void TagSys_TagHandled(TagHandleArgs arg)
        {
            // Root-tag creation and local tag edits always reload. An added tag reloads unless it
            // is exactly the tag this list shows, i.e. a Tag list whose Factor equals the new
            // tag's UId. Other tag actions are ignored.
            switch (arg.doType)
            {
                case emTagHandleType.CreateRootTag:
                case emTagHandleType.ModTagLocal:
                    DisListParam = this._disListParam;
                    break;
                case emTagHandleType.Add:
                    {
                        if (arg.theTag == null || this._disListParam == null || this._disListParam.ListType != emEventListType.Tag || this._disListParam.Factor != arg.theTag.UId)
                        {
                            DisListParam = this._disListParam;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        private void EventSys_EventDoAfter(TtEventHandleArgs arg)
        {
            // Structural changes reload and try to reselect the affected event by UId and Rid.
            // Status, tag-membership and level changes reload but keep the same row index and
            // scroll position through BindNowSelected. Other handle types do nothing.
            switch (arg.handleType)
            {
                case emEventHandleType.Create:
                case emEventHandleType.SetTag:
                case emEventHandleType.Edit:
                case emEventHandleType.SetTime:
                case emEventHandleType.ModSummary:
                case emEventHandleType.ToRecycle:
                    GetData(arg.theEvent);
                    break;
                case emEventHandleType.Completed:
                case emEventHandleType.CancelCompleted:
                case emEventHandleType.AddEventTag:
                case emEventHandleType.DelEventTag:
                case emEventHandleType.SetLev:
                    BindNowSelected();
                    break;
            }
        }
        #endregion

        #region //Void GetData
        /*公共方法*********************************************************************
        * GetData
        * 修改日期：2011-9-7
        ******************************************************************************/
        #region CmsMainVisible 自定义右键菜单是否显示
        public bool CmsMainVisible
        {
            // True while the context menu is open.
            get { return cmsMain.Visible; }
        }
        #endregion


        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="selectEvent">给定的要查找的id，该id仅用于搜索标题时 从数据库中搜索的结果中选择后，避免因id集发生变化，需先读取完，
        /// 再绑定id时使用 其它条件的读取搜引均设为空如：GetData(null);</param>
        private void GetData(Event selectEvent)
        {
            #region 验证
            // Reset first, so exceptionMsg only reflects this load.
            this.exceptionMsg = "";
            if (_disListParam == null)
            {
                return;
            }
            #endregion
            // Each listed type replaces _eventLs; a ListType not listed here keeps the previous
            // list but still rewrites the label and rebinds.
            switch (_disListParam.ListType)
            {
                case emEventListType.Tag:
                    Tag tag = TagSys.GetFromCacheById(_disListParam.Factor);
                    // This and most branches filter by the toolbar's DisStatus; only OutTime
                    // passes the current time instead.
                    _eventLs = EventSys.GetByTag(tag, ucListScript.DisStatus);
                    break;
                case emEventListType.Date:
                    string[] uids = this._disListParam.Factor.Split('~');
                    // Same "A~B" parsing as SetTitleOther: the query runs from A 00:00:00 to B
                    // 23:59:59.
                    _eventLs = EventSys.GetByDate(DateTime.Parse(uids[0]).Date, DateTime.Parse(uids[1]).Date.AddDays(1).AddSeconds(-1), ucListScript.DisStatus);
                    break;
                case emEventListType.Search:
                    _eventLs = new EventSys().GetBySearch(_disListParam.Factor, ucListScript.DisStatus, false);
                    break;
                case emEventListType.OutTime:
                    _eventLs = new EventSys().GetAllOutTimeTodo(DateTime.Now);
                    break;
                case emEventListType.AllEvent:
                    _eventLs = new EventSys().GetAll(ucListScript.DisStatus);
                    break;
                case emEventListType.ExpSearch:
                case emEventListType.Test:
                    try
                    {
                        // The expression is parsed into SQL. Tag types below JhSearchNoTags first
                        // look for an existing tag with the same expression; otherwise a temporary
                        // Tag carries the expression, type and SQL. Any exception clears the list,
                        // records the message and shows it.
                        TagParse p = new TagParse(_disListParam.Factor);
                        string sql = p.GetSQL();
                        Tag tag2 = null;
                        if (p.TagType < emTagType.JhSearchNoTags)//除去搜索类型标签
                        {
                            tag2 = TagParse.GetTagByExp(_disListParam.Factor);
                        }
                        if (tag2 == null)
                        {
                            tag2 = new Tag();
                            tag2.TagExpr = _disListParam.Factor;
                            tag2.TagType = p.TagType;
                            tag2.Sql = sql;
                        }
                        _eventLs = EventSys.GetByTag(tag2, ucListScript.DisStatus);
                    }
                    catch (Exception e)
                    {
                        exceptionMsg = e.Message;
                        WUITool.DisFrmMsg("读取数据错误：" + e.Message, this.FindForm());
                        _eventLs = null;
                    }
                    break;
            }
            // Example: a title T with 12 events gives "T  12", with two spaces before the count;
            // with DisTitleAndPrint false it is just "12", and a null list gives "0".
            lblName.Text = (DisTitleAndPrint ? _title + "  " : "") + (_eventLs == null ? "0" : _eventLs.Count.ToString());
            BindData(selectEvent);
        }
        #region OrderList
        /// <summary>
        /// 根据指定的排序条件进行排序
        /// </summary>
        private void GetOrderList()
        {
            if (_eventLs == null)
            {
                return;
            }
            // Any direction other than Asc sorts descending. LINQ ordering is stable, so equal
            // keys keep the query's order. Each branch stores a new list.
            bool isAsc = (_disOrderParam.OrderDir == emEventListOrderDir.Asc);
            switch (_disOrderParam.OrderField)
            {
                case emEventListOrderField.Summary:
                    _eventLs = isAsc ? _eventLs.OrderBy(a => a.Title).ToList() : _eventLs.OrderByDescending(a => a.Title).ToList();
                    break;
                case emEventListOrderField.StartTime:
                    _eventLs = isAsc ? _eventLs.OrderBy(a => a.DTStart).ToList() : _eventLs.OrderByDescending(a => a.DTStart).ToList();
                    break;
                case emEventListOrderField.EndTime:
                    _eventLs = isAsc ? _eventLs.OrderBy(a => a.DTEnd).ToList() : _eventLs.OrderByDescending(a => a.DTEnd).ToList();
                    break;
                case emEventListOrderField.Level:
                    _eventLs = isAsc ? _eventLs.OrderBy(a => a.Priority).ToList() : _eventLs.OrderByDescending(a => a.Priority).ToList();
                    break;
                case emEventListOrderField.CompleteTime:
                    _eventLs = isAsc ? _eventLs.OrderBy(a => a.DTFinish).ToList() : _eventLs.OrderByDescending(a => a.DTFinish).ToList();
                    break;
                case emEventListOrderField.LastMod:
                    _eventLs = isAsc ? _eventLs.OrderBy(a => a.LastMod).ToList() : _eventLs.OrderByDescending(a => a.LastMod).ToList();
                    break;
                case emEventListOrderField.CreateTime:
                    _eventLs = isAsc ? _eventLs.OrderBy(a => a.CreateTime).ToList() : _eventLs.OrderByDescending(a => a.CreateTime).ToList();
                    break;
                default:
                    // An OrderField with no case here throws, so BindData stops before the row
                    // count is set.
                    throw new Exception("not exist the emOrderFilder class");
            }
        }
        #endregion
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="selectEvent">选中事务实体</param>
        private void BindData(Event selectEvent)
        {
            // Ends any open title edit before the rows it belongs to are cleared. In virtual mode,
            // setting RowCount below makes the grid ask for each visible cell through
            // dvUser_CellValueNeeded.
            dvUser.EndEdit();
            dvUser.Rows.Clear();
            if (_eventLs == null)
            {
                // A null list leaves the grid empty and skips the sort.
                return;
            }
            GetOrderList();
            dvUser.RowCount = _eventLs.Count;
            if (selectEvent == null)
            {
                // With no event requested, nothing is made current, so no row is highlighted.
                dvUser.CurrentCell = null;
                return;
            }

            // The match needs both UId and Rid to be equal; if there is no match, IndexOf(null)
            // returns -1 and the current cell is cleared.
            Event enowSelect = _eventLs.FirstOrDefault(a => a.UId == selectEvent.UId && a.Rid == selectEvent.Rid);
            int nowSelectIdx = _eventLs.IndexOf(enowSelect);

            if (nowSelectIdx < 0)
            {
                dvUser.CurrentCell = null;
                return;
            }
            // Column 2 is used because column 0 is hidden and a hidden cell cannot become the
            // current cell.
            dvUser.CurrentCell = dvUser.Rows[nowSelectIdx].Cells[2];
        }
        #endregion

        #region 双缓冲数据网格控件值更改和绘制的域处理
        private void dvUser_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            int rowIdx = e.RowIndex;
            // Rows past the end of the list get no value; this can happen when the grid asks for
            // cells while the list is being replaced.
            if (_eventLs == null || _eventLs.Count <= rowIdx)
            {
                return;
            }
            Event ev = _eventLs[rowIdx];
            // Columns 0 (hidden) and 3 (title) both receive the Event itself. Column 1 gets the
            // level image at Priority - 1, so priority 1 maps to image 0. Column 2 is true only
            // for Finished events.
            switch (e.ColumnIndex)
            {
                case 0:
                    e.Value = ev;
                    break;
                case 1:
                    e.Value = EventHelper.LevelImgLs.Images[ev.Priority - 1];
                    break;
                case 2:
                    e.Value = ev.Status == emEventStatus.Finished ? true : false;
                    break;
                case 3:
                    e.Value = ev;
                    break;
                default:
                    break;
            }

        }
        #endregion

        #region _doPopup_EventDo

        void _doPopup_EventDo(TtEventHandleArgs arg)
        {
            // Sets suppression and closes the popup before the action runs, so the hover timer
            // cannot reopen it while a dialog is open.
            isPopupDoNoMove = true;
            ClosePopup();
            switch (arg.handleType)
            {
                case emEventHandleType.Edit:
                    Edit(arg.theEvent);
                    break;
                case emEventHandleType.SetTime:
                    SetTime(arg.theEvent);
                    break;
                case emEventHandleType.ToRecycle:
                    // Del reads the grid's selected row rather than arg.theEvent.
                    Del();
                    break;
                case emEventHandleType.SetLev:
                    SetLev(arg.theEvent);
                    break;
                case emEventHandleType.SetWake:
                    SetAlarm(arg.theEvent);
                    break;
                case emEventHandleType.SetTag:
                    SetTags(arg.theEvent);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region SetLev
        private void SetLev(Event ev)
        {
            // Only a failure is reported here.
            if (!new EventSys().SetLev(ev))
            {
                DisMsg("设置级别失败");
            }
        }
        #endregion

        #region Edit
        private void Edit(Event ev)
        {
            // Non-recurring events open the editor directly for themselves. Recurring ones first
            // ask for the range, and cancelling aborts. The editor is shown modeless with the
            // containing form passed in.
            if (ev.RecuType == emEventRecuType.IsUnique)
            {
                new FrmEdit(ev, emEventDoRange.UniqueSelf, this.FindForm()).Show();
                return;
            }
            FrmDoRangeSelect frm = new FrmDoRangeSelect(ev, emEventHandleType.Edit);
            if (frm.ShowDialog() != DialogResult.OK) { return; }

            new FrmEdit(ev, frm.DoRange, this.FindForm()).Show();
        }
        #endregion

        #region DisMsg 显示消息
        private void DisMsg(string msg)
        {
            WUITool.DisFrmMsg(msg, this.FindForm());
        }
        #endregion

        #region Del 删除选中事件
        private void Del()
        {
            // MultiSelect is off, so the first selected row is the only one; the Event is taken
            // from hidden column 0.
            if (dvUser.SelectedRows.Count < 1) { return; }
            Event ev = (Event)dvUser.SelectedRows[0].Cells[0].Value;
            emEventDoRange r = emEventDoRange.UniqueSelf;
            // Only recurring events are asked for a range; a unique event is recycled as itself.
            if (ev.RecuType != emEventRecuType.IsUnique)
            {
                FrmDoRangeSelect frm = new FrmDoRangeSelect(ev, emEventHandleType.ToRecycle);
                if (frm.ShowDialog() != DialogResult.OK) { return; }
                r = frm.DoRange;
            }
            if (new EventSys().ToRecycle(ev, r))
            {
                DisMsg("放入回收站");
            }
            else
            {
                DisMsg("删除失败！");
            }
        }
        #endregion

        #region dvUser_CellDoubleClick 双击编辑选中的项目
        private void dvUser_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dvUser.SelectedRows.Count < 1) { return; }
            Edit((Event)dvUser.SelectedRows[0].Cells[0].Value);
        }
        #endregion

        #region BindNowSelected  当某个事务在列表中被修改后，调用此方法，使被修改事务能呆在原位置显示
        private void BindNowSelected()
        {
            // Row index and scroll position are captured before GetData, because the reload
            // rebuilds the rows and clears the current cell.
            int oldSelectRowIndex = dvUser.SelectedRows.Count > 0 ? dvUser.SelectedRows[0].Index : -1;//原来选定的事务项行号
            int oldFirstShowRowIdx = dvUser.FirstDisplayedScrollingRowIndex;//拖动垂直滚动条后，原来第一行的行号
            GetData(null);//标签事务，时间3组件都需要重读数据
            // Both are restored by index, not by identity, so if the order changed a different
            // event may sit there. Example: with row 5 selected and row 3 first shown, a reload
            // with at least 6 rows selects row 5 and scrolls to row 3 again; a scroll index of 0
            // is already the default.
            if (oldFirstShowRowIdx > 0 && dvUser.Rows.Count > oldFirstShowRowIdx)
            {
                dvUser.FirstDisplayedScrollingRowIndex = oldFirstShowRowIdx;
            }
            if (oldSelectRowIndex > -1 && dvUser.Rows.Count > oldSelectRowIndex)
            {
                dvUser.CurrentCell = dvUser.Rows[oldSelectRowIndex].Cells[2];
            }
        }
        #endregion


        #region SetSummary
        private void SetSummary(Event ev)
        {
            if (!new EventSys().SetSummary(ev))
            {
                DisMsg("更改标题失败");
            }
        }
        #endregion

        #region SetCompleted
        private void SetCompleted(Event ev, bool isCompleted)
        {
            // Read-only lists ignore checkbox clicks, so nothing is saved.
            if (dvUser.ReadOnly) { return; }
            string str = (isCompleted ? "设置" : "取消") + "结束";
            if (new EventSys().SetCompleted(ev, isCompleted))
            {
                DisMsg(str + "成功");
            }
            else
            {
                DisMsg(str + "失败");
            }
        }
        #endregion


        #region SetTime
        private void SetTime(Event ev)
        {
            // The dialogs here are modal and owned by this control; a success message is shown
            // only on OK, and cancelling shows nothing.
            if (new FrmSetTime(ev).ShowDialog(this) == DialogResult.OK)
            {
                DisMsg("设置时间成功");
            }
        }
        #endregion


        #region SetAlarm
        private void SetAlarm(Event ev)
        {
            if (new FrmSetAlarm(ev).ShowDialog(this) == DialogResult.OK)
            {
                DisMsg("设置提醒成功");
            }
        }
        #endregion


        #region SetTags
        private void SetTags(Event ev)
        {
            if (new FrmSetTags(ev).ShowDialog(this) == DialogResult.OK)
            {
                DisMsg("设置标签成功");
            }
        }
        #endregion


        #region dvUser_CellValueChanged 新的值三种将会被提交到值域里
        private void dvUser_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) { return; }
            // Only column 3, the title, is saved from here. The edited text is trimmed; an empty
            // or unchanged title puts the Event back into the cell and stops. Example: "  Buy milk
            // " becomes "Buy milk" and is not saved if the title is already "Buy milk".
            if (e.ColumnIndex == 3)
            {
                //标题
                string newName = dvUser.Rows[e.RowIndex].Cells[3].EditedFormattedValue.ToString().Trim();
                Event ev = (Event)dvUser.Rows[e.RowIndex].Cells[0].Value;
                if (newName == string.Empty || newName == ev.Title)
                {
                    dvUser.Rows[e.RowIndex].Cells[3].Value = ev;
                    return;
                }
                // The Event is renamed in place, the edit is closed and then the title is saved
                // through SetSummary.
                ev.Title = newName;
                dvUser.EndEdit();
                SetSummary(ev);
            }
        }
        #endregion

        #region dvUser_CellContentClick 单击选中或取消选中事件项目

        private void dvUser_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) { return; }
            // EditedFormattedValue gives the checkbox state just after the click, before it is
            // committed, so ticking a box passes true.
            if (e.ColumnIndex == 2)
            {
                //结束
                SetCompleted((Event)dvUser.Rows[e.RowIndex].Cells[0].Value, (bool)dvUser.Rows[e.RowIndex].Cells[2].EditedFormattedValue);
            }
        }
        #endregion

        #region 手动控件实现的域方法
        #region 列表脚本控件
        private void ucListScript_DisStautsChanged(object sender, EventArgs e)
        {
            // A status change needs a new query, not only a re-sort.
            GetData(null);
        }

        private void ucListScript_OrderChanged(object sender, EventArgs e)
        {
            // An order change only re-sorts the loaded list and rebinds without selection; no
            // query is run.
            _disOrderParam = this.ucListScript.OrderParam;
            BindData(null);
            if (ListOrderChanged != null)
            {
                ListOrderChanged(sender, EventArgs.Empty);
            }
        }

        private void SetStatusBtn(emEventStatus t)
        {
            // Suppresses the next hover popup, because the change comes from a menu click over the
            // list.
            this.isPopupDoNoMove = true;
            ucListScript.DisStatus = t;
        }
        #endregion
        #endregion

        #region 右键菜单
        #region DataGridView域编辑控件中的按键 实现 Ctrl + C 的复制功能
        private void dvUser_KeyUp(object sender, KeyEventArgs e)
        {
            // The grid itself gets the same Ctrl+C handling as the cell editor.
            txt_KeyUp(sender, e);
        }
        #endregion
        #region dvUser_KeyDown按Del删除选定项
        private void dvUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (dvUser.ReadOnly) { return; }
            // Delete sends the selected row's event to the recycle bin and is marked handled so
            // the grid does nothing more with the key.
            if (e.KeyCode == Keys.Delete)
            {
                Del();
                e.Handled = true;
            }
        }
        #endregion
        #region dvUser_EditingControlShowing
        private void dvUser_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ClosePopup();
            // The editor gets the same context menu, and Paste is enabled only if the clipboard
            // held text when editing began; dvUser_CellEndEdit disables it again.
            e.Control.ContextMenuStrip = this.cmsMain;
            tsmiPaste.Enabled = Clipboard.ContainsText();
            Control c = e.Control;
            // Removing before adding keeps a single subscription, because the grid reuses its
            // editing control across edits.
            c.KeyUp -= new KeyEventHandler(txt_KeyUp);
            c.KeyUp += new KeyEventHandler(txt_KeyUp);
        }
        void txt_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                tsmiCopy_Click(sender, EventArgs.Empty);
                e.Handled = true;
            }
        }
        #endregion
        #endregion

        #region 操作按钮点击方法

        private void 编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dvUser.SelectedRows.Count < 1) { return; }
            this.isPopupDoNoMove = true;
            Edit((Event)dvUser.SelectedRows[0].Cells[0].Value);
        }

        private void 显示待办ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetStatusBtn(emEventStatus.Todo);
        }

        private void 显示已结束ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetStatusBtn(emEventStatus.Finished);
        }

        private void 显示全部ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetStatusBtn(emEventStatus.All);
        }

        private void 重新设置日期ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dvUser.SelectedRows.Count < 1) { return; }
            this.isPopupDoNoMove = true;
            SetTime((Event)dvUser.SelectedRows[0].Cells[0].Value);
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isPopupDoNoMove = true;
            Del();
        }

        #region 添加
        private void 添加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isPopupDoNoMove = true;
            // The new event is pre-filled with this list's tag when it is a Tag list; otherwise no
            // tag is passed.
            new FrmAdd("", this.DisListParam == null ? null : (this.DisListParam.ListType == emEventListType.Tag ? TagSys.GetFromCacheById(this.DisListParam.Factor) : null), null).Show();
        }
        #endregion
        private void 设置提醒ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dvUser.SelectedRows.Count < 1) { return; }
            this.isPopupDoNoMove = true;
            SetAlarm((Event)dvUser.SelectedRows[0].Cells[0].Value);
        }

        private void tsmiEditTag_Click(object sender, EventArgs e)
        {
            if (dvUser.SelectedRows.Count < 1) { return; }
            this.isPopupDoNoMove = true;
            SetTags((Event)dvUser.SelectedRows[0].Cells[0].Value);
        }
        #endregion

        #region 鼠标拖放事件
        private void dvUser_DragEnter(object sender, DragEventArgs e)
        {
            // Only a dragged Tag is accepted, and only of type MdMemberChecked or NorMalTag; other
            // tag types are refused with a message.
            Tag t = (Tag)e.Data.GetData(typeof(Tag));
            if (t == null) { e.Effect = DragDropEffects.None; return; }
            if (t.TagType == emTagType.MdMemberChecked || t.TagType == emTagType.NorMalTag)
            {
                e.Effect = e.AllowedEffect;
            }
            else
            {
                e.Effect = DragDropEffects.None;
                DisMsg("不能给事务设置此类标签，只可设置普通标签及起止时间类标签");
            }
        }

        private void dvUser_DragOver(object sender, DragEventArgs e)
        {
            Tag t = (Tag)e.Data.GetData(typeof(Tag));
            if (t == null) { return; }
            // e.X and e.Y are screen coordinates, matched by GetRowFromPoint; the row under the
            // pointer becomes current as drop feedback.
            int rowIdx = GetRowFromPoint(e.X, e.Y);
            if (rowIdx < 0) { return; }
            dvUser.CurrentCell = dvUser.Rows[rowIdx].Cells[2];
        }

        private void dvUser_DragDrop(object sender, DragEventArgs e)
        {
            // KeyState carries the mouse and modifier key bits; a drop made while any of them is
            // still reported is ignored.
            if (e.KeyState > 0) { return; }
            Tag t = (Tag)e.Data.GetData(typeof(Tag));
            if (t == null) { return; }
            int rowIdx = GetRowFromPoint(e.X, e.Y);
            if (rowIdx < 0) { return; }
            string res = "";
            // Result codes: 0 failure; 1 success, with an extra word for TimeChecked tags; -2 and
            // -3 each have their own message. Any other code shows nothing.
            switch (new EventSys().EventAddOneTag((Event)dvUser.Rows[rowIdx].Cells[0].Value, t))
            {
                case 0:
                    res = "设置标签失败";
                    break;
                case 1:
                    res = "设置" + (t.TagType == emTagType.TimeChecked ? "时间" : "") + "标签成功";
                    break;
                case -2:
                    res = "禁止设置条件类标签";
                    break;
                case -3:
                    res = "此事务已有此标签";
                    break;
                default:
                    break;
            }
            if (res != string.Empty)
            {
                DisMsg(res);
            }
        }

        private int GetRowFromPoint(int x, int y)
        {
            // Rows are scanned one by one; a row that is off screen has an empty display rectangle
            // and never matches, so the result is -1 when no visible row holds the point.
            for (int i = 0; i < dvUser.RowCount; i++)
            {
                Rectangle r = dvUser.GetRowDisplayRectangle(i, false);
                if (dvUser.RectangleToScreen(r).Contains(x, y))
                {
                    return i;
                }
            }
            return -1;
        }

        private void dvUser_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header rows and a cell in edit mode are skipped, so typing in the title does not
            // start a drag or the popup.
            if (e.RowIndex < 0 || dvUser.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode) { return; }
            if (e.ColumnIndex == 3)
            {
                SetDisDoPupupOnMouseMove(e);
            }
            // A single-click left drag starts dragging the row's Event; DoDragDrop blocks until
            // the drag ends.
            if (e.Clicks < 2 && e.Button == MouseButtons.Left)
            {
                dvUser.DoDragDrop((Event)dvUser.Rows[e.RowIndex].Cells[0].Value, DragDropEffects.All);
            }
        }
        #endregion

        #region 事务进度条的显示（级别重要性)
        public bool MouseInDisPopRect
        {
            get
            {
                return this.mouseInDisPopRect;
            }
            set
            {
                this.mouseInDisPopRect = value;
            }
        }
        private void SetDisDoPupupOnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex != 3) { return; }
            //获取显示单元格处于屏幕中的位置
            Rectangle cell = dvUser.RectangleToScreen(dvUser.GetCellDisplayRectangle(3, e.RowIndex, false));
            // The hot zone is the rightmost 100 px of the title cell in screen coordinates,
            // matching MousePosition. Example: cell X=200, Width=400 gives a zone from 500 to 600.
            cell.X = cell.X + cell.Width - 100;
            cell.Width = 100;
            if (cell.Contains(MousePosition))
            {
                if (isPopupDoNoMove)//当鼠标局于进度栏时，弹出编辑窗体，鼠标正好在进度条范围内，显示编辑弹出栏后，停止进度栏检查
                {
                    isPopupDoNoMove = false;
                    return;
                }
                this.mouseInDisPopRect = true;
                // The row is recorded for timer1_Tick, which checks about 500 ms later whether the
                // pointer is still in the zone.
                rowIdx = e.RowIndex;
                timer1.Interval = 500;
                timer1.Start();
            }
            else
            {
                this.mouseInDisPopRect = false;
            }
        }
        /// <summary>
        /// Row whose hover started the timer; -1 until the first hover.
        /// </summary>
        private int rowIdx = -1;
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The popup shows only while the pointer is still in the zone and nothing suppressed
            // it. If these conditions fail, the timer keeps running, so a later tick can still
            // show it.
            if (rowIdx != -1 && mouseInDisPopRect && !isPopupDoNoMove)
            {
                // The list may have been reloaded with fewer rows since the hover started.
                if (dvUser.Rows.Count <= rowIdx)
                {
                    timer1.Stop();
                    return;
                }
                dvUser.Rows[rowIdx].Cells[2].Selected = true;
                Rectangle r = dvUser.GetCellDisplayRectangle(3, rowIdx, false);
                // The popup covers the rightmost 230 px of the title cell in grid coordinates.
                // Example: X=200, Width=400 gives X=370, Width=230.
                r.X = r.X + r.Width - 230;
                r.Width = 230;
                ShowDropDown((Event)dvUser.Rows[rowIdx].Cells[0].Value, r);
                timer1.Stop();
            }
            // Every tick clears suppression, so it lasts at most one tick.
            this.isPopupDoNoMove = false;
        }

        #region ShowDropDown
        private void ShowDropDown(Event e, Rectangle r)
        {
            // No popup in design mode, for a missing event or on read-only lists.
            if (this.DesignMode || e == null || dvUser.ReadOnly) { return; }
            if (this._doPopup == null)
            {
                this._doPopup = new ucEventDoPopup();
                this._doPopup.MouseOut += new EventHandler(this._doPopup_MouseOut);
                this._doPopup.EventDoSelected += new TtEventHandler(this._doPopup_EventDo);
                this._host = new AutoPopupControlHost(this.dvUser);
                this._host.SetPopuoControl(this._doPopup);
                // AutoClose is off and the popup opens without focus, so it is closed only by
                // _doPopup_MouseOut or ClosePopup.
                this._host.OpenFocused = false;
                this._host.AutoClose = false;
                this._host.BorderColor = Color.Gainsboro;
            }
            // The same popup is reused, so its event is reset each time it opens.
            this._doPopup.CurrEvent = e;
            this._host.Show(r);
            // Focus goes back to the grid so keys still reach it while the popup is shown.
            dvUser.Select();
            dvUser.Focus();
        }
        #endregion
        #region dvUser_CellMouseLeave
        private void dvUser_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving any cell clears the zone flag, so a pending tick will not show the popup.
            this.mouseInDisPopRect = false;
        }
        #endregion

        #region _doPopup_MouseOut

        private void _doPopup_MouseOut(object sender, EventArgs e)
        {
            // Leaving the popup closes it unless the pointer went back into the hot zone.
            if (!this.mouseInDisPopRect)
            {
                ClosePopup();
            }
        }
        #endregion

        public void ClosePopup()
        {
            // Both timers are stopped before closing, so no pending tick reopens the popup.
            timer1.Stop();
            if (this._doPopup != null)
            {
                this._doPopup.mTimer.Stop();
            }
            if (this._host != null && this._host.Visible)
            {
                this._host.Close();
            }
        }

        public void CloseCmsMain()
        {
            cmsMain.Hide();
        }

        #endregion

        #region 右键菜单

        #region SetItem((object)  )

        private void tsItmAddDesk_Click(object sender, EventArgs e)
        {

            // Passes the list's type and Factor to AddDeskWin.
            emEventListType t = this._disListParam.ListType;
            string id = this._disListParam.Factor;
            new WUIConfig().AddDeskWin(this.FindForm(), id, t);
        }
        #endregion
        private void tsmiAddEventToDesk_Click(object sender, EventArgs e)
        {
            if (dvUser.SelectedRows.Count < 1) { return; }
            Event ev = (Event)dvUser.SelectedRows[0].Cells[0].Value;
            // Recurring master events are refused with a message.
            if (ev.RecuType == emEventRecuType.IsRepeat)
            {
                WUITool.DisFrmMsg("循环元数据不能添加到桌面窗口", this.FindForm());
                return;
            }
            // The event is identified by UId and Rid joined by a comma.
            String s = ev.UId + "," + ev.Rid;
            new WUIConfig().AddDeskWin(this.FindForm(), s, emEventListType.Event);
        }
        #endregion
        #region 打印和导出
        private void ucListScript_PrintOutClick(object sender, EventArgs e)
        {
            OpenPrintFrm(ucListScript.PrintOutShareType);
        }
        private void tsmiPrint_Click(object sender, EventArgs e)
        {
            FrmPrintOut.emOutType type = FrmPrintOut.emOutType.Print;
            // The print, export and share items share this handler; the item's Tag string picks
            // the type, and an unknown tag falls back to Print.
            string tag = ((ToolStripMenuItem)sender).Tag.ToString();
            switch (tag)
            {
                case "print":
                    type = FrmPrintOut.emOutType.Print;
                    break;
                case "out":
                    type = FrmPrintOut.emOutType.Out;
                    break;
                case "share":
                    type = FrmPrintOut.emOutType.Share;
                    break;
                default:
                    break;
            }
            OpenPrintFrm(type);
        }
        private void OpenPrintFrm(FrmPrintOut.emOutType t)
        {
            // Uses the loaded, sorted list and the title followed by the status filter text in
            // brackets. The dialog is modal, so Close runs only after it returns.
            FrmPrintOut frm = new FrmPrintOut(this._eventLs, this._title + " [" + EventHelper.GetStatusStr(ucListScript.DisStatus) + "]", t);
            frm.ShowDialog(this);
            frm.Close();
        }
        #endregion
        #region dvUser_RowEnter
        private void dvUser_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Selecting a row raises EventSelected with SelectOne for the first selected row.
            if (dvUser.SelectedRows.Count < 1) { return; }
            TriggerEventSelected((Event)dvUser.SelectedRows[0].Cells[0].Value);
        }

        private void TriggerEventSelected(Event ev)
        {
            if (EventSelected != null)
            {
                EventSelected(new TtEventHandleArgs(ev, emEventHandleType.SelectOne));
            }
        }
        #endregion
        #region 剪贴板操作
        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            if (dvUser.SelectedRows.Count < 1) { return; }
            // While the title is being edited, the editor copies its own selected text. Otherwise
            // a multi-line text summary of the event is built.
            if (dvUser.SelectedRows[0].Cells[3].IsInEditMode)
            {
                ((DataGridViewTextBoxEditingControl)dvUser.EditingControl).Copy();
            }
            else
            {
                Event ev = (Event)dvUser.SelectedRows[0].Cells[3].Value;
                StringBuilder sb = new StringBuilder().AppendLine("Title: " + ev.Title);
                sb.AppendLine("State: " + EventHelper.GetStatusStr(ev.Status));
                sb.AppendLine("Level: " + ev.Priority.ToString());
                // The first and last characters of Tags are dropped; values shorter than 3
                // characters print empty. Example: a 5-character value yields its middle 3.
                sb.AppendLine("Tag: " + (ev.Tags.Length < 3 ? "" : ev.Tags.Substring(1, ev.Tags.Length - 2)));
                sb.AppendLine("Start time: " + DateTimeSys.ToShortDateTimeStr(ev.DTStart));
                sb.AppendLine("End time: " + DateTimeSys.ToShortDateTimeStr(ev.DTEnd));
                sb.AppendLine("Finished time: " + DateTimeSys.ToShortDateTimeStr(ev.DTFinish));
                sb.AppendLine("Create time: " + DateTimeSys.ToShortDateTimeStr(ev.CreateTime));
                // The last line uses Append, so the text has no trailing newline.
                sb.Append("Last modify time: " + DateTimeSys.ToShortDateTimeStr(ev.LastMod));
                Clipboard.SetText(sb.ToString());
            }
            this.DisMsg("已拷贝到剪贴板");
        }

        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            // Pasting only goes into an open title editor, and only with non-blank clipboard text.
            if (string.IsNullOrWhiteSpace(Clipboard.GetText())) { return; }
            if (dvUser.SelectedCells.Count < 1) { return; }
            if (!dvUser.SelectedRows[0].Cells[3].IsInEditMode) { return; }
            DataGridViewTextBoxEditingControl t = (DataGridViewTextBoxEditingControl)dvUser.EditingControl;
            t.Paste();
        }
        #endregion
        #region 当列表失去焦点时
        private void UcEvList_Leave(object sender, EventArgs e)
        {
            // The popup is closed when focus leaves the control.
            ClosePopup();
        }
        #endregion

        #region 修正在单元格编辑时处于过期事件单元格不能显示编辑框的问题
        private void dvUser_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Paste stays disabled outside editing until dvUser_EditingControlShowing checks the
            // clipboard again.
            this.tsmiPaste.Enabled = false;
        }

        #endregion
        /// <summary>
        /// 设置列表获取焦点
        /// </summary>
        public void SetListFocus()
        {
            dvUser.Focus();
        }
    }
}
