/*
 * Lists the events held in the recycle bin and lets the user restore them, delete them for good,
 * or empty the bin. Data comes from EventSys into _eventLs, is sorted by the field and direction
 * picked in ucListScript, and reaches the grid only through virtual-mode CellValueNeeded
 * callbacks. Every restore, delete or failed clear ends by refetching the whole list and then
 * putting the scroll position and selected row back where they were. Single-row actions come from
 * the image columns, batch actions from the buttons, context menu and Delete key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Sys;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    public sealed partial class FrmRecy : Form
    {
        /// <summary>
        /// The grid's backing store; row i of dvUser shows _eventLs[i], so every rebind must set
        /// RowCount from this list after it is sorted.
        /// </summary>
        private IList<Event> _eventLs;

        public FrmRecy()
        {
            InitializeComponent();
            // Overrides the designer's MultiSelect = false so that the Ctrl and drag
            // multi-selection hinted at in label1 actually works.
            this.dvUser.MultiSelect = true; 
        }

        private void FrmRecy_Load(object sender, EventArgs e)
        {
            GetData();
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public void GetData()
        {
            // Replaces the list outright with a fresh query, so rows changed by the previous
            // action disappear rather than being patched in place.
            _eventLs = (new EventSys()).GetRecyEvents();
            this.BindData();
        }

       

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData()
        {
            // Rows are dropped before sorting and recounted after it, so the grid asks for every
            // cell value again from the newly ordered list.
            this.dvUser.Rows.Clear();
            this.GetOrderList();
            dvUser.RowCount = _eventLs.Count;

            // Leaves no row selected after a rebind; BindNowSelected restores the selection
            // afterwards if it needs to.
            this.dvUser.CurrentCell = null;
        }

        /// <summary>
        /// 获取事务列表
        /// </summary>
        private void GetOrderList()
        {
            // Each branch builds a new sorted List, so earlier references to _eventLs are not
            // reordered.
            bool isAsc = this.ucListScript.OrderDir == emEventListOrderDir.Asc;
            switch (this.ucListScript.OrderField)
            {
                case emEventListOrderField.Summary:
                    _eventLs = isAsc ? (IList<Event>) _eventLs.OrderBy(a => a.Title).ToList()
                        : (IList<Event>) _eventLs.OrderByDescending(a => a.Title).ToList();
                    break;
                case emEventListOrderField.StartTime:
                    _eventLs = isAsc ? (IList<Event>)_eventLs.OrderBy(a => a.DTStart).ToList()
                        : (IList<Event>)_eventLs.OrderByDescending(a => a.DTStart).ToList();
                    break;
                case emEventListOrderField.Level:
                    _eventLs = isAsc ? (IList<Event>)_eventLs.OrderBy(a => a.Priority).ToList()
                        : (IList<Event>)_eventLs.OrderByDescending(a => a.Priority).ToList();
                    break;
                case emEventListOrderField.CompleteTime:
                    _eventLs = isAsc ? (IList<Event>)_eventLs.OrderBy(a => a.DTFinish).ToList()
                        : (IList<Event>)_eventLs.OrderByDescending(a => a.DTFinish).ToList();
                    break;
                case emEventListOrderField.CreateTime:
                    _eventLs = isAsc ? (IList<Event>)_eventLs.OrderBy(a => a.CreateTime).ToList()
                        : (IList<Event>)_eventLs.OrderByDescending(a => a.CreateTime).ToList();
                    break;
                case emEventListOrderField.LastMod:
                    _eventLs = isAsc ? (IList<Event>)_eventLs.OrderBy(a => a.LastMod).ToList()
                        : (IList<Event>)_eventLs.OrderByDescending(a => a.LastMod).ToList();
                    break;
                default:
                    // An order field outside these six cases stops the rebind with an exception
                    // rather than showing the list unsorted.
                    throw new Exception("not exist the emOrderFilder class");
            }
        }

        private void dvUser_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            int index = e.RowIndex;
            // Guards against the grid asking for a row past the end of the list; the cell is then
            // left without a value.
            if (_eventLs.Count <= index)
            {
                return;
            }

            switch (e.ColumnIndex)
            {
                // The hidden first column carries the Event object itself, which Del, Revert and
                // CellClick read back through Cells[0].Value.
                case 0: e.Value = _eventLs[index]; break;
                // Priority is one-based here: priority 1 picks image 0 of the level image list.
                case 1: e.Value = EventHelper.LevelImgLs.Images[_eventLs[index].Priority - 1]; break;
                case 2: 
                    if (_eventLs[index].Status == emEventStatus.Finished)
                    {
                        e.Value = _eventLs[index].Title + "(已结束)";
                        dvUser.SetDvCellStyleFinansh(index,2);
                    }
                    else
                    {
                        e.Value = _eventLs[index].Title;
                    }  
                    break;
                case 3: e.Value = EventHelper.GetRecuImg(_eventLs[index]); break;
                case 4: 
                    e.Value = EventHelper.GetDtStartStr(_eventLs[index]);
                    if (_eventLs[index].IsTimeout())
                    {
                        dvUser.SetDvCellFontTomato(index, 4, Color.Tomato);
                    }break;
            }
        }

        /// <summary>
        /// Wraps one event in a list so the single-row icon click shares the batch delete path.
        /// </summary>
        private void Del(Event ev)
        {
            List<Event> ls = new List<Event>();
            ls.Add(ev);
            this.Del(ls);
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void Del()
        {
            List<Event> ls = new List<Event>();
            foreach (DataGridViewRow dr in dvUser.SelectedRows)
            {
                Event ev = (Event)dr.Cells[0].Value;
                ls.Add(ev);
            }
            this.Del(ls);
        }

        /// <summary>
        /// Returns false both for an empty selection and for a failed delete, and in those cases
        /// leaves the grid unchanged.
        /// </summary>
        private bool Del(IList<Event> ls)
        {
            if (ls.Count < 1)
            {
                this.DisMsg("请选择需操作的事务");
                return false;
            }

            this.DisMsg("正在删除，" + GetMoreTimeStr(ls.Count) + "请稍候...");
            this.Cursor = Cursors.WaitCursor;
            // Lets the status message and wait cursor paint before the blocking EventSys call
            // freezes the UI thread.
            Application.DoEvents();
            if (!(new EventSys()).DelFromRecy(ls))
            {
                this.DisMsg("删除失败");
                this.Cursor = Cursors.Default;
                return false;
            }

            this.DisMsg("删除成功");
            
            this.BindNowSelected();
            this.Cursor = Cursors.Default;

            return true;
        }

        private string GetMoreTimeStr(int lsCount)
        {
            // Integer division gives a rough estimate: 250 events yields "2 minutes", while 99 or
            // fewer adds no estimate at all.
            if (lsCount >= 100)
            {
                return "可能需要" + (lsCount/100).ToString() + "分钟，";
            }
            return "";
        }

        private void Revert(Event ev)
        {
            List<Event> ls = new List<Event>();
            ls.Add(ev);
            Revert(ls);
        }
        /// <summary>
        /// 还原
        /// </summary>
        private void Revert()
        {
            List<Event> ls = new List<Event>();
            foreach (DataGridViewRow dr in dvUser.SelectedRows)
            {
                Event ev = (Event)dr.Cells[0].Value;
                ls.Add(ev);
            }
            Revert(ls);
        }
        /// <summary>
        /// 还原
        /// </summary>
        private void Revert(IList<Event> ls)
        {
            

            // Same flow as Del(IList), but a failure is only reported on screen because the method
            // returns nothing.
            if (ls.Count < 1)
            {
                this.DisMsg("请选择需操作的事务");
                return;
            }

            this.DisMsg("正在还原，" + GetMoreTimeStr(ls.Count) + "请稍候...");
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            if (!(new EventSys()).ReDelFromRecy(ls))
            {
                this.Cursor = Cursors.Default;
                this.DisMsg("还原失败");
                return;
            }

            this.DisMsg("还原成功");

            this.BindNowSelected();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 清空
        /// </summary>
        private void Clear()
        {
            this.DisMsg("正在清空回收站，请稍候...");
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            // On success the message goes to the main form and this form closes, so the cursor is
            // not reset here.
            if ((new EventSys()).ClearRecy())
            {
                WUITool.DisFrmMsg("回收站已清空",WUIConfig.MainForm);
                this.Close();
                return;
            }

            this.DisMsg("清空回收站失败");
            
            this.BindNowSelected();
            this.Cursor = Cursors.Default;
        }

        private void BindNowSelected()
        {
            // Position is captured before GetData, because BindData clears the rows and the
            // current cell.
            int nowIndex = dvUser.SelectedRows.Count > 0 ? dvUser.SelectedRows[0].Index : -1;
            int oldFirstIndex = dvUser.FirstDisplayedScrollingRowIndex;

            GetData();

            // Index 0 is skipped because a fresh bind already starts at the top; the Count check
            // covers a list that shrank after the action.
            if(oldFirstIndex >0 && dvUser.Rows.Count >oldFirstIndex)
            {
                dvUser.FirstDisplayedScrollingRowIndex = oldFirstIndex;
            }
            if (nowIndex > -1 && dvUser.Rows.Count > nowIndex)
            {
                // Column 1 is used because column 0 is hidden and a hidden cell cannot be the
                // current cell.
                dvUser.CurrentCell = dvUser.Rows[nowIndex].Cells[1];
            }
        }


        #region Dispose

        /// <summary>
        /// 提示信息
        /// </summary>
        /// <param name="msg"></param>
        private void DisMsg(string msg)
        {
            WUITool.DisFrmMsg(msg, this);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing is defined here since the designer part holds only the components field.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ToolScript

        private void btnDel_Click(object sender, EventArgs e)
        {
            Del();
        }

        private void btnRe_Click(object sender, EventArgs e)
        {
            Revert();
        }

        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            Clear();
        }
        #endregion

        private void dvUser_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the two trailing image columns act on click; header clicks (row -1) and the
            // display columns are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 5)
            {
                return;
            }

            Event ev = (Event)dvUser.Rows[e.RowIndex].Cells[0].Value;
            // Column 5 is the restore icon; the only other column reaching here is 6, the delete
            // icon.
            if (e.ColumnIndex == 5)
            {
                Revert(ev);  
            }
            else
            {
                Del(ev);  
            }
        }

        private void ucListToolScript1_OrderChanged(object sender, EventArgs e)
        {
            // Changing the sort re-sorts the list already loaded and does not fetch data again.
            this.BindData();
        }

        private void dvUser_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.Delete: Del(); break;
                // Keys other than Delete are passed back so the grid keeps its normal arrow and
                // selection handling.
                default: e.Handled = false; break;
            }
        }
    }
}
