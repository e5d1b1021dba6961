/*
 * Shows the recycled Thing records in a virtual-mode grid and lets the user restore or permanently
 * delete some of them, or empty the whole recycle bin. GetData loads the records from ThingSys
 * into _eventLs. BindData then sorts them by the toolbar's field and direction and sets RowCount,
 * and dvUser_CellValueNeeded reads each cell from _eventLs by row index. Restore and delete start
 * from a row icon, the buttons or the Delete key, and all of these reach the list overloads. After
 * a successful call, those overloads reload the grid through BindNowSelected.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Selvetix.dorviRo.WinPc.WinUI.Controls;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public sealed class FrmRecycle : Form
    {
        /// <summary>
        /// Current recycle-bin records in display order; grid row i shows _eventLs[i], so the list
        /// and dvUser.RowCount must be changed together, as BindData does.
        /// </summary>
        private IList<Thing> _eventLs;

        private System.ComponentModel.IContainer components = null;
        private Button btnRe;
        private Button btnCancel;
        private Button btnDel;
        private DataGridViewMy dvUser;
        private Button btnClear;
        private UcListToolScript ucListScript;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private DataGridViewImageColumn dataGridViewImageColumn3;
        private DataGridViewTextBoxColumn colEvent;
        private DataGridViewImageColumn colLev;
        private DataGridViewTextBoxColumn colTitle;
        private DataGridViewImageColumn colRecu;
        private DataGridViewTextBoxColumn colTime;
        private DataGridViewImageColumn colRe;
        private DataGridViewImageColumn colDel;
        private Label lblCount;
        private CheckBox chkAll;

        public FrmRecycle()
        {
            InitializeComponent();
            // The designer sets MultiSelect to false; this override after InitializeComponent
            // allows the multi-row selection that Del(), Revert() and chkAll work on.
            dvUser.MultiSelect = true;
        }

        /// <summary>
        /// 窗体载入时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRecy_Load(object sender,EventArgs e)
        {
            GetData();
        }

        /// <summary>
        /// Reloads from storage on every call; runs on load and, through BindNowSelected, after
        /// each delete, restore or failed clear.
        /// </summary>
        public void GetData()
        {
            _eventLs = new ThingSys().GetRecycle();
            BindData();
        }

        private void BindData()
        {
            // GetOrderList must run before RowCount is set, so that virtual mode asks for every
            // cell again from the newly ordered list.
            dvUser.Rows.Clear();
            GetOrderList();
            dvUser.RowCount = _eventLs.Count;
            lblCount.Text = _eventLs.Count.ToString() + " 项";
            dvUser.CurrentCell = null;
        }

        private void GetOrderList()
        {
            // Each branch replaces _eventLs with a new sorted list. Any order field without a case
            // reaches the default and throws, so a new emThingsOrderField value needs a branch
            // here.
            bool sAsc=(ucListScript.OrderDir==emThingsOrderDir.Asc);
            switch(ucListScript.OrderField){
                case emThingsOrderField.Title:
                    _eventLs = sAsc ? _eventLs.OrderBy(a => a.Title).ToList() : _eventLs.OrderByDescending(a => a.Title).ToList();
                    break;
                case emThingsOrderField.StartTime:
                    _eventLs = sAsc ? _eventLs.OrderBy(a => a.DTStart).ToList() : _eventLs.OrderByDescending(a => a.DTStart).ToList();
                    break;
                case emThingsOrderField.EndTime:
                    _eventLs = sAsc ? _eventLs.OrderBy(a => a.DTEnd).ToList() : _eventLs.OrderByDescending(a => a.DTEnd).ToList();
                    break;
                case emThingsOrderField.Level:
                    _eventLs = sAsc ? _eventLs.OrderBy(a => a.Priority).ToList() : _eventLs.OrderByDescending(a => a.Priority).ToList();
                    break;
                case emThingsOrderField.CompleteTime:
                    _eventLs = sAsc ? _eventLs.OrderBy(a => a.DTFinish).ToList() : _eventLs.OrderByDescending(a => a.DTFinish).ToList();
                    break;
                case emThingsOrderField.CreateTime:
                    _eventLs = sAsc ? _eventLs.OrderBy(a => a.CreateTime).ToList() : _eventLs.OrderByDescending(a => a.CreateTime).ToList();
                    break;
                case emThingsOrderField.LastEdit:
                    _eventLs = sAsc ? _eventLs.OrderBy(a => a.LastEditTime).ToList() : _eventLs.OrderByDescending(a => a.LastEditTime).ToList();
                    break;
                default:
                    throw new Exception("not exist the emOrderFilder class");
            }
        }

        /// <summary>
        /// Supplies cell values on demand in virtual mode. Columns 5 and 6 get no value here, so
        /// they show their column Image, the restore and delete icons.
        /// </summary>
        private void dvUser_CellValueNeeded(object sender,DataGridViewCellValueEventArgs e)
        {
            int i=e.RowIndex;
            // Skips row indexes past the end of the list when RowCount and _eventLs are briefly
            // out of step.
            if (_eventLs.Count <= i) return;
            switch (e.ColumnIndex)
            {
                case 0:
                    e.Value = _eventLs[i];
                    break;
                case 1:
                    // Priority is treated as 1-based: Priority 1 maps to image index 0, and 3 maps
                    // to index 2.
                    e.Value = ThingHelper.LevelImgLs.Images[_eventLs[i].Priority-1];
                    break;
                case 2:
                    if (_eventLs[i].Status==emThingStatus.Finish)
                    {
                        e.Value = _eventLs[i].Title+"(已结束)";
                        // The finished style is applied while the value is fetched, because
                        // virtual-mode rows hold no data of their own.
                        dvUser.SetDvCellStyleFinansh(i, 2);
                    }
                    else
                        e.Value = _eventLs[i].Title;
                    break;
                case 3:
                    e.Value = ThingHelper.GetRecuImg(_eventLs[i]);
                    break;
                case 4:
                    e.Value = ThingHelper.GetDtStartStr(_eventLs[i]);

                    if (_eventLs[i].IsTimeout())
                    {
                        dvUser.SetDvCellFontTomato(i, 4, Color.Tomato);
                    }
                    break;
            }
        }

        private void Del(Thing ev)
        {
            List<Thing> list = new List<Thing>();
            list.Add(ev);
            Del(list);
        }

        /// <summary>
        /// Each selected row is mapped back to its record through the Thing stored in hidden column
        /// 0.
        /// </summary>
        private void Del()
        {
            List<Thing> ls = new List<Thing>();
            foreach (DataGridViewRow row in dvUser.SelectedRows)
                ls.Add((Thing)row.Cells[0].Value);
            Del(ls);
        }


        /// <summary>
        /// Returns false on an empty list or a failed delete. DoEvents lets the message and wait
        /// cursor paint before the blocking ThingSys call. On failure the cursor is reset and the
        /// grid is not reloaded.
        /// </summary>
        private bool Del(IList<Thing> ls)
        {
            if (ls.Count < 1)
            {
                DisMsg("请选择需操作的事务");
                return false;
            }
            DisMsg("正在删除，" + GetMoreTimeStr(ls.Count) + "请稍候...");
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            if (!new ThingSys().DelFromRecycle(ls))
            {
                DisMsg("删除失败");
                this.Cursor = Cursors.Default;
                return false;
            }
            DisMsg("删除成功");
            BindNowSelected();
            this.Cursor = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Estimates one minute per 100 items with integer division: 250 items gives 2 minutes, and
        /// fewer than 100 gives an empty string.
        /// </summary>
        private string GetMoreTimeStr(int lsCount)
        {
            if (lsCount >= 100)
            {
                return "可能需要" + (lsCount / 100).ToString() + "分钟，";
            }
            return "";
        }

        private void Revert(Thing ev)
        {
            List<Thing> list = new List<Thing>();
            list.Add(ev);
            Revert(list);
        }

        private void Revert()
        {
            List<Thing> ls = new List<Thing>();
            foreach (DataGridViewRow row in dvUser.SelectedRows)
                ls.Add((Thing)row.Cells[0].Value);
            Revert(ls);
        }

        /// <summary>
        /// Follows the same steps as the list overload of Del, but reports no result to its
        /// callers.
        /// </summary>
        private void Revert(IList<Thing> ls)
        {
            if (ls.Count < 1)
            {
                DisMsg("请选择需操作的事务");
                return;
            }
            DisMsg("正在还原，" + GetMoreTimeStr(ls.Count) + "请稍候...");
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            if (!new ThingSys().ReDelFromRecycle(ls))
            {
                this.Cursor = Cursors.Default;
                DisMsg("还原失败");
                return;
            }
            DisMsg("还原成功");
            BindNowSelected();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// On success it also runs AnnexUtil.clear, then shows the message on ConfigCenter.MainForm
        /// because this form closes at once; the cursor is left as is since the form goes away.
        /// </summary>
        private void Clear()
        {
            DisMsg("正在清空回收站，请稍候...");

            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            if (new ThingSys().ClearRecycle())
            {
                new AnnexUtil().clear();
                Tool.DisFrmMsg("回收站已清空", ConfigCenter.MainForm);
                this.Close();
            }
            else
            {
                DisMsg("清空回收站失败");
                BindNowSelected();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Records the first entry of SelectedRows and the top visible row before GetData rebuilds
        /// the grid, then restores each one if it is still in range. For example, with 20 rows, the
        /// top at 5 and row 7 selected, deleting row 7 leaves 19 rows, so row 7 now holds the next
        /// item.
        /// </summary>
        private void BindNowSelected()
        {
            int sIndex_y = dvUser.SelectedRows.Count > 0 ? dvUser.SelectedRows[0].Index : -1;

            int sIndex_tip = dvUser.FirstDisplayedScrollingRowIndex;
            GetData();
            if (sIndex_tip > 0 && (dvUser.Rows.Count > sIndex_tip))
            {
                dvUser.FirstDisplayedScrollingRowIndex = sIndex_tip;
            }

            if (sIndex_y > -1 && dvUser.Rows.Count > sIndex_y)
            {
                // Uses column 1 because column 0 is hidden, and a hidden cell cannot be made
                // current.
                dvUser.CurrentCell = dvUser.Rows[sIndex_y].Cells[1];
            }
        }

        private void DisMsg(string msg)
        {
            Tool.DisFrmMsg(msg, this);
        }

        private void btnDel_Click(object sender, System.EventArgs e)
        {
            Del();
        }

        private void btnRe_Click(object sender, EventArgs e)
        {
            Revert();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Empties the bin only when the confirmation box returns OK.
            if (MessageBoxMy.MsgBoxMy(this, "确定清空回收站？") == DialogResult.OK)
                Clear();
        }

        private void dvUser_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks (RowIndex -1) and data columns. Column 5 restores and column 6
            // deletes only the clicked row, whatever else is selected.
            if (e.RowIndex < 0 || e.ColumnIndex < 5) return;
            Thing ev = (Thing)dvUser.Rows[e.RowIndex].Cells[0].Value;
            if (e.ColumnIndex == 5)
                Revert(ev);
            else
                Del(ev);
        }

        private void ucListToolScript1_OrderChanged(object sender, EventArgs e)
        {
            BindData();
        }

        private void dvUser_KeyDown(object sender, KeyEventArgs e)
        {
            // Handled is set first and cleared for other keys, so that only Delete is kept from
            // the grid's default handling.
            e.Handled = true;
            if (e.KeyCode == Keys.Delete)
            {
                this.Del();
            }
            else
                e.Handled = false;
        }

        /// <summary>
        /// When checked it selects every row; when unchecked it deselects each row one by one.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAll.Checked)
            {
                dvUser.SelectAll();
                return;
            }
            foreach (DataGridViewRow item in dvUser.Rows)
                item.Selected = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the dvUser.Columns.AddRange call fixes the indexes used in CellValueNeeded
        /// and CellClick: 0 record, 1 level, 2 title, 3 recurrence, 4 time, 5 restore, 6 delete.
        /// </summary>
        private void InitializeComponent()
        {
            Panel panel1;
            Label label1;
            Panel panel2;
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRecycle));
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.chkAll = new CheckBox();
            this.btnClear = new Button();
            this.btnRe = new Button();
            this.btnCancel = new Button();
            this.btnDel = new Button();
            this.lblCount = new Label();
            this.ucListScript = new UcListToolScript();
            this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new DataGridViewImageColumn();
            this.dataGridViewImageColumn3 = new DataGridViewImageColumn();
            this.dvUser = new DataGridViewMy();
            this.colEvent = new DataGridViewTextBoxColumn();
            this.colLev = new DataGridViewImageColumn();
            this.colTitle = new DataGridViewTextBoxColumn();
            this.colRecu = new DataGridViewImageColumn();
            this.colTime = new DataGridViewTextBoxColumn();
            this.colRe = new DataGridViewImageColumn();
            this.colDel = new DataGridViewImageColumn();
            panel1 = new Panel();
            label1 = new Label();
            panel2 = new Panel();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvUser)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(this.chkAll);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(this.btnClear);
            panel1.Controls.Add(this.btnRe);
            panel1.Controls.Add(this.btnCancel);
            panel1.Controls.Add(this.btnDel);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 333);
            panel1.Name = "panel1";
            panel1.Size = new Size(674, 34);
            panel1.TabIndex = 0;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new Point(13, 10);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new Size(50, 19);
            this.chkAll.TabIndex = 5;
            this.chkAll.Text = "全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new EventHandler(this.chkAll_CheckedChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = Color.DimGray;
            label1.Location = new Point(66, 11);
            label1.Name = "label1";
            label1.Size = new Size(143, 15);
            label1.TabIndex = 4;
            label1.Text = "按住 Ctrl 或鼠标拖动多选";
            // 
            // btnClear
            // 
            this.btnClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClear.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatStyle = FlatStyle.Flat;
            this.btnClear.Location = new Point(303, 6);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(75, 23);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "清 空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnRe
            // 
            this.btnRe.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnRe.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.btnRe.FlatAppearance.BorderSize = 0;
            this.btnRe.FlatStyle = FlatStyle.Flat;
            this.btnRe.Location = new Point(491, 6);
            this.btnRe.Name = "btnRe";
            this.btnRe.Size = new Size(75, 23);
            this.btnRe.TabIndex = 3;
            this.btnRe.Text = "还 原";
            this.btnRe.UseVisualStyleBackColor = true;
            this.btnRe.Click += new EventHandler(this.btnRe_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(585, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "关 闭";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDel.FlatAppearance.BorderColor = Color.WhiteSmoke;
            this.btnDel.FlatAppearance.BorderSize = 0;
            this.btnDel.FlatStyle = FlatStyle.Flat;
            this.btnDel.Location = new Point(397, 6);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(75, 23);
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "删 除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            // 
            // panel2
            // 
            panel2.BackgroundImageLayout = ImageLayout.Stretch;
            panel2.Controls.Add(this.lblCount);
            panel2.Controls.Add(this.ucListScript);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Margin = new Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new Size(674, 25);
            panel2.TabIndex = 4;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(11, 7);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(42, 15);
            this.lblCount.TabIndex = 1;
            this.lblCount.Text = "label2";
            // 
            // ucListScript
            // 
            this.ucListScript.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ucListScript.BackColor = Color.Transparent;
            this.ucListScript.CustomOrderFieldVisible = false;
            this.ucListScript.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ucListScript.Location = new Point(639, -3);
            this.ucListScript.Margin = new Padding(4);
            this.ucListScript.Name = "ucListScript";
            this.ucListScript.OrderDir = emThingsOrderDir.Desc;
            this.ucListScript.OrderField = emThingsOrderField.LastEdit;
            this.ucListScript.PrintOutShareType = FrmPrintOut.emOutType.Share;
            this.ucListScript.PrintShareBtnVisible = false;
            this.ucListScript.Size = new Size(39, 28);
            this.ucListScript.TabIndex = 0;
            this.ucListScript.UserSortVisible = false;
            this.ucListScript.OrderChanged += new EventHandler(this.ucListToolScript1_OrderChanged);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.FillWeight = 5F;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = Properties.Resources.lev1;
            this.dataGridViewImageColumn1.ImageLayout = DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 5;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn2.Description = "还原";
            this.dataGridViewImageColumn2.FillWeight = 20F;
            this.dataGridViewImageColumn2.HeaderText = "colRe";
            this.dataGridViewImageColumn2.Image = Properties.Resources.null_1;
            this.dataGridViewImageColumn2.MinimumWidth = 20;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Resizable = DataGridViewTriState.False;
            this.dataGridViewImageColumn2.ToolTipText = "还原";
            this.dataGridViewImageColumn2.Width = 20;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn3.FillWeight = 20F;
            this.dataGridViewImageColumn3.HeaderText = "colDel";
            this.dataGridViewImageColumn3.Image = Properties.Resources.lev1;
            this.dataGridViewImageColumn3.MinimumWidth = 20;
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.ToolTipText = "删除";
            this.dataGridViewImageColumn3.Width = 20;
            // 
            // dvUser
            // 
            this.dvUser.AllowUserToAddRows = false;
            this.dvUser.AllowUserToDeleteRows = false;
            this.dvUser.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.White;
            this.dvUser.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dvUser.BackgroundColor = Color.White;
            this.dvUser.BorderStyle = BorderStyle.None;
            this.dvUser.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dvUser.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dvUser.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvUser.ColumnHeadersVisible = false;
            this.dvUser.Columns.AddRange(new DataGridViewColumn[] {
            this.colEvent,
            this.colLev,
            this.colTitle,
            this.colRecu,
            this.colTime,
            this.colRe,
            this.colDel});
            this.dvUser.Dock = DockStyle.Fill;
            this.dvUser.GridColor = Color.Gainsboro;
            this.dvUser.IsMouseRightSelectEnable = true;
            this.dvUser.Location = new Point(0, 25);
            this.dvUser.MultiSelect = false;
            this.dvUser.Name = "dvUser";
            this.dvUser.ReadOnly = true;
            this.dvUser.RowHeadersVisible = false;
            this.dvUser.RowTemplate.DefaultCellStyle.ForeColor = Color.Black;
            this.dvUser.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.AliceBlue;
            this.dvUser.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dvUser.RowTemplate.Height = 30;
            this.dvUser.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dvUser.Size = new Size(674, 308);
            this.dvUser.TabIndex = 0;
            this.dvUser.VirtualMode = true;
            this.dvUser.CellClick += new DataGridViewCellEventHandler(this.dvUser_CellClick);
            this.dvUser.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dvUser_CellValueNeeded);
            this.dvUser.KeyDown += new KeyEventHandler(this.dvUser_KeyDown);
            // 
            // colEvent
            // 
            this.colEvent.HeaderText = "colEvent";
            this.colEvent.Name = "colEvent";
            this.colEvent.ReadOnly = true;
            this.colEvent.Visible = false;
            // 
            // colLev
            // 
            this.colLev.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colLev.FillWeight = 5F;
            this.colLev.HeaderText = "";
            this.colLev.Image = Properties.Resources.lev1;
            this.colLev.ImageLayout = DataGridViewImageCellLayout.Stretch;
            this.colLev.Name = "colLev";
            this.colLev.ReadOnly = true;
            this.colLev.Resizable = DataGridViewTriState.False;
            this.colLev.Width = 5;
            // 
            // colTitle
            // 
            this.colTitle.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colTitle.HeaderText = "事务";
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            this.colTitle.Resizable = DataGridViewTriState.False;
            this.colTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colRecu
            // 
            this.colRecu.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = resources.GetObject("dataGridViewCellStyle2.NullValue");
            dataGridViewCellStyle2.Padding = new Padding(0, 2, 0, 0);
            this.colRecu.DefaultCellStyle = dataGridViewCellStyle2;
            this.colRecu.FillWeight = 10F;
            this.colRecu.HeaderText = "colRecu";
            this.colRecu.MinimumWidth = 10;
            this.colRecu.Name = "colRecu";
            this.colRecu.ReadOnly = true;
            this.colRecu.Resizable = DataGridViewTriState.False;
            this.colRecu.Width = 10;
            // 
            // colTime
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = null;
            this.colTime.DefaultCellStyle = dataGridViewCellStyle3;
            this.colTime.FillWeight = 75F;
            this.colTime.HeaderText = "时间";
            this.colTime.MinimumWidth = 75;
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            this.colTime.Resizable = DataGridViewTriState.False;
            this.colTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colTime.Width = 75;
            // 
            // colRe
            // 
            this.colRe.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colRe.Description = "还原";
            this.colRe.FillWeight = 25F;
            this.colRe.HeaderText = "colRe";
            this.colRe.Image = Properties.Resources.restore;
            this.colRe.MinimumWidth = 25;
            this.colRe.Name = "colRe";
            this.colRe.ReadOnly = true;
            this.colRe.Resizable = DataGridViewTriState.False;
            this.colRe.ToolTipText = "还原";
            this.colRe.Width = 25;
            // 
            // colDel
            // 
            this.colDel.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colDel.FillWeight = 25F;
            this.colDel.HeaderText = "colDel";
            this.colDel.Image = Properties.Resources.close;
            this.colDel.MinimumWidth = 25;
            this.colDel.Name = "colDel";
            this.colDel.ReadOnly = true;
            this.colDel.ToolTipText = "删除";
            this.colDel.Width = 25;
            // 
            // FrmRecycle
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(674, 367);
            this.Controls.Add(this.dvUser);
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.Font = new Font("Microsoft YaHei UI", 9F);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRecycle";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "回收站 Esc关闭";
            this.Load += new EventHandler(this.FrmRecy_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvUser)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
