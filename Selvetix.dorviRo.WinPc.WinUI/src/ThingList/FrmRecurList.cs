/*
 * Shows the occurrences of one recurring thing in a virtual-mode grid and lets the user complete,
 * reopen, edit, recycle or reschedule them. Load checks that the id names a recurring thing,
 * subscribes to ThingSys.EventHandled and fills mThingList. The grid then pulls every cell from
 * mThingList through CellValueNeeded, so the list and the grid's RowCount are always changed
 * together in BindData. Every handled thing event except parent, child-sort and alarm changes
 * rebuilds the list, and FormClosing removes the subscription. Menu and key handlers act on the
 * current row or, when more than one row is selected, on all selected rows.
 */
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public partial class FrmRecurList : Form
    {
        #region 构造函数
        public FrmRecurList(string thingId)
        {
            InitializeComponent();
            // Kept for Load and BindData; the constructor does no lookup, so an unknown id is only
            // caught when the form loads.
            mThingId = thingId;
        }
        private string mThingId = null;
        /// <summary>
        /// Backing store for the virtual grid: row i shows mThingList[i]. It stays null until Load
        /// accepts the thing, which CellValueNeeded guards against.
        /// </summary>
        private IList<ListItemData> mThingList = null;
        #endregion

        #region FrmRecurList_Load
        private void FrmRecurList_Load(object sender, EventArgs e)
        {
            Entity.Thing t = Sys.ThingSys.GetBase(mThingId, "");
            // A missing thing or RecuType 0 closes the form before the subscription and list
            // creation, so nothing later runs against a null mThingList.
            if (t == null || t.RecuType == 0)
            {
                MessageBoxMy.WinMsg(this, "不是循环事情", MessageBoxIcon.Hand);
                this.Close();
                return;
            }
            // The event is reached through the ThingSys type, so it keeps a reference to this form
            // until FormClosing removes the handler.
            ThingSys.EventHandled += new TtThingHandler(ThingSys_EventHandled);
            this.Text = t.Title;

            mThingList = new List<ListItemData>();
            this.BindData();
        }
        private void FrmRecurList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing a handler Load never added, as when the thing was rejected, does nothing
            // for a C# event; a fresh delegate matches because delegates compare by target and
            // method.
            ThingSys.EventHandled -= new TtThingHandler(this.ThingSys_EventHandled);
        }

        private void ThingSys_EventHandled(ThingHandleArgs arg)
        {
            switch (arg.handleType)
            {
                // These three kinds leave the occurrence list unchanged and skip the rebuild; any
                // other handled event reloads every occurrence.
                case emThingHandleType.SetParent:
                case emThingHandleType.SortChild:
                case emThingHandleType.SetAlarm:
                    break;
                default:
                    this.BindData();
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BindData()
        {
            // Rows are cleared before the list so the grid asks for no values of a row whose item
            // is gone.
            dvList.Rows.Clear();
            mThingList.Clear();

            ThingSys sys = new ThingSys();
            IList<Entity.Thing> ls = sys.GetRecurList(mThingId);
            foreach (var item in ls)
            {
                mThingList.Add(new ListItemData(item));
            }
            // Setting RowCount is what creates the rows; their contents come from
            // dvList_CellValueNeeded. Clearing CurrentCell leaves no row highlighted after a
            // reload.
            dvList.RowCount = mThingList.Count;
            dvList.CurrentCell = null;
        }
        private void dvList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            int row = e.RowIndex;
            // A null list or a row past its end leaves the cell empty.
            if (mThingList == null || mThingList.Count <= row)
            {
                return;
            }
            ListItemData l = mThingList[row];
            switch (e.ColumnIndex)
            {
                case 0:
                    e.Value = Properties.Resources.file;
                    break;
                case 1:
                    // The whole ListItemData goes into the item column; the click, edit and delete
                    // handlers read it back from Cells[1].Value.
                    e.Value = l;
                    break;
                case 2:
                    // The checkbox is ticked only when the status equals Finish.
                    e.Value = ((int)(l.Thing.Status) == (int)emThingStatus.Finish);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region cmsMain
        private void cmsMain_Opening(object sender, CancelEventArgs e)
        {
            // Editing opens one item, so the entry is hidden when several rows are selected.
            tsmiOpenEdit.Visible = !this.IsSelectMore;
        }

        private void dvUser_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex == 2)
            {
                Entity.Thing t = ((ListItemData)dvList.Rows[e.RowIndex].Cells[1].Value).Thing;
                bool isCom = (t.Status == emThingStatus.Todo);
                this.SetCompleted(t, isCom);
            }
        }
        private bool SetCompleted(Entity.Thing t, bool isCompleted)
        {
            bool isSucc;
            if (isCompleted)
            {
                int childSum = Sys.ThingSys.GetChildSum(t.ThingId, emThingStatus.Todo);
                // Completing a thing with open children asks first; with 3 unfinished children the
                // prompt names 3 and the finish covers them and their descendants. A refusal
                // returns false with no status message.
                if (childSum > 0 && MessageBoxMy.MsgBoxMy(this, t.Title
                 + "\r\n\r\n有 " + childSum.ToString() + " 条未结束子事情，确定结束此事情及所有未结束的子孙事情？", true) != DialogResult.OK)
                {
                    return false;
                }
                isSucc = new ThingSys().SetCompleted(t, true);
            }
            else
            {
                isSucc = new ThingSys().SetCompleted(t, false);
            }
            string strAct = isCompleted ? "设置" : "取消";
            // Reports the outcome in the form, e.g. a failed completion shows 设置结束失败.
            DisMsg(strAct + "结束" + (isSucc ? "成功" : "失败"));
            return isSucc;
        }
        private void dvList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Marks the key handled so the grid does no Delete processing of its own, then
                // runs the same path as the menu item.
                e.Handled = true;
                this.tsmiDel_Click(sender, EventArgs.Empty);
            }
        }
        private void tsmiOpenEdit_Click(object sender, EventArgs e)
        {
            ListItemData data = this.ListCurrRowData;
            if (data == null)
            {
                return;
            }
            new ThingHelper().OpenEditFrom(this, data.Thing);
        }

        private void tsmiDel_Click(object sender, EventArgs e)
        {
            ThingHelper helper = new ThingHelper();
            if (this.IsSelectMore)
            {
                IList<Entity.Thing> ts = this.GetSelectThings();
                // GetSelectThings returns null after showing its own message, so only a confirmed
                // non-empty selection is recycled, one ToRecycle call per thing.
                if (ts == null || MessageBoxMy.MsgBoxMy(this.FindForm(), "将选中事情放入回收站？") != DialogResult.OK)
                {
                    return;
                }
                foreach (var item in ts)
                {
                    helper.ToRecycle(this, item);
                }
            }
            else
            {
                // With exactly one selected row the item is read from its item cell; with no
                // selection nothing happens.
                if (dvList.SelectedRows.Count == 1)
                {
                    ListItemData data = (ListItemData)dvList.SelectedCells[1].Value;
                    helper.ToRecycle(this, data.Thing);
                }
            }
        }

        private void tsmSetTime_Click(object sender, EventArgs e)
        {
            IList<Entity.Thing> ts = this.GetSelectThings();
            if (ts == null)
            {
                return;
            }
            IList<Entity.Thing> ts2 = new List<Entity.Thing>();
            foreach (var item in ts)
            {
                // Only items of type Thing get a time range; if none remain the dialog is not
                // shown.
                if (item.ThingType == emThingType.Thing)
                {
                    ts2.Add(item);

                }
            }
            if (ts2.Count < 1)
            {
                return;
            }
            if (new FrmSetTime(ts2).ShowDialog(this) == DialogResult.OK)
            {
                this.DisMsg("设置时间成功");
            }
        }

        #region Common
        private ListItemData ListCurrRowData
        {
            get
            {
                if (dvList.CurrentRow == null)
                {
                    return null;
                }
                return (ListItemData)dvList.CurrentRow.Cells[1].Value;
            }
        }

        private bool IsSelectMore
        {
            get
            {
                return dvList.SelectedRows.Count > 1;
            }
        }

        private IList<Entity.Thing> GetSelectThings()
        {
            List<Entity.Thing> ts = new List<Entity.Thing>();
            foreach (DataGridViewRow r in dvList.SelectedRows)
            {
                // Selected rows map to mThingList by row index, which holds because the virtual
                // grid is built in list order. Items whose IsThing is false are left out.
                ListItemData li = mThingList[r.Index];
                if (li.IsThing)
                {
                    ts.Add(li.Thing);
                }
            }
            if (ts.Count < 1)
            {
                DisMsg("没有选中的事情");
                return null;
            }
            return ts;
        }
        private void DisMsg(string msg)
        {
            Tool.DisFrmMsg(msg, this);
        }
        #endregion

        #endregion

        private void dvList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // With several rows selected the click leaves the selection alone, so the menu actions
            // still apply to all of them.
            if (this.IsSelectMore)
            {
                return;
            }
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // A right click on a data row moves both the selection and the current cell to
                // that row, so the context menu and ListCurrRowData act on the row under the
                // pointer.
                dvList.ClearSelection();
                dvList.Rows[e.RowIndex].Cells[1].Selected = true;
                dvList.CurrentCell = dvList.Rows[e.RowIndex].Cells[1];
            }
        }
    }
}
