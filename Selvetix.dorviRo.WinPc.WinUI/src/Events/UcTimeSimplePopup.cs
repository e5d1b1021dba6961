/*
 * Shows a filterable drop-down list of time descriptions, each paired with an encoding. BindData
 * loads the list once, filters it by a key, and fills the grid. It also resizes the control to the
 * row count and preselects the first encoding. Next and ToHomeEnd move the selection for keyboard
 * use, and each keeps _selectStr equal to the selected row's encoding. Clicking a cell updates
 * _selectStr and raises Selected.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System.Collections.Generic;

namespace Selvetix.dorviRo.WinPc.WinUI.Events
{
    [System.ComponentModel.DefaultEvent("Selected")]
    [System.ComponentModel.ToolboxItem(false)]
    public sealed class UcTimeSimplePopup : UserControl, IAutoPopup
    {
        #region 事件
        // 选中事件
        public event EventHandler Selected;
        #endregion

        public UcTimeSimplePopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the encoding from the hidden second column; empty when no row matches.
        /// </summary>
        private string _selectStr = "";
        /// <summary>
        /// 选中的字符串代码（Encoding）
        /// </summary>
        public string SelectStr
        {
            get { return _selectStr; }
        }

        /// <summary>
        /// 下一条或上一条
        /// </summary>
        /// <param name="n">-1 上一条，1 下一条</param>
        public void Next(int n)
        {
            int total = dvUser.Rows.Count;
            if (total < 1) return;
            // Assumes a row is already selected, as BindData leaves the grid after filling it.
            int index = dvUser.SelectedRows[0].Index;
            index += n;
            // Wraps around: with 5 rows, moving up from index 0 gives -1, which becomes 4; moving
            // down from 4 gives 5, which becomes 0.
            if (index < 0) index = total - 1;// 集合的第一条返回到最后一条
            if (index >= total) index = 0; // 集合的最后一条返回到第一条
            dvUser.Rows[index].Selected = true;
            // Cells[1] is the hidden colStr column holding the encoding.
            _selectStr = dvUser.Rows[index].Cells[1].Value.ToString();
            // Scrolls only when the new row is off screen, bringing it to the top.
            if (!dvUser.Rows[index].Displayed) dvUser.FirstDisplayedScrollingRowIndex = index;
        }

        /// <summary>
        /// 第一条或最后一条
        /// </summary>
        public void ToHomeEnd(bool isHome)
        {
            int total = dvUser.Rows.Count;
            if (total < 1) return;
            int index = isHome ? 0 : total - 1;
            dvUser.Rows[index].Selected = true;
            _selectStr = dvUser.Rows[index].Cells[1].Value.ToString();
            if (!dvUser.Rows[index].Displayed) dvUser.FirstDisplayedScrollingRowIndex = index;
        }

        //创建数据源
        IList<EventEncoding> ls;
        /// <summary>
        /// 绑定列表
        /// </summary>
        /// <param name="key"></param>
        public void BindData(string key)
        {
            // The source list is fetched once and reused by every later filter call.
            if (ls == null)
            {
                EventHelper eventHelper = new EventHelper();
                ls = eventHelper.TimeDescEncoding;
            }
            // A key matches the description, the encoding, or the lower-cased auxiliary code of
            // the description; an empty key matches every entry.
            var list = ls.Where(a =>
                                a.Desc.Contains(key) ||
                                a.Encoding.Contains(key) ||
                                WUITool.ConverterToAuxiliaryCode(a.Desc).ToLower().Contains(key));

            dvUser.SuspendLayout();
            dvUser.Rows.Clear();
            foreach (var e in list) dvUser.Rows.Add(e.Desc, e.Encoding);
            dvUser.ResumeLayout();

            // With no matches the selection is cleared and the height is left unchanged.
            if (dvUser.Rows.Count < 1) {
                _selectStr = "";
                return;
            }
            _selectStr = dvUser.Rows[0].Cells[1].Value.ToString();

            // For example, 4 rows give 92 pixels, while 12 rows give 276, which is capped to 210
            // so the list scrolls.
            int height = dvUser.Rows.Count * 23; // 每行高23
            Height = height > 210 ? 210 : height;
        }

        private void dvUser_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (dvUser.SelectedRows.Count < 1) return;
            _selectStr = dvUser.SelectedRows[0].Cells[1].Value.ToString();
            // Subscribers read SelectStr to get the clicked row's encoding.
            if (Selected != null) Selected(this, EventArgs.Empty);
        }

        #region 设计器

        private System.ComponentModel.IContainer components;
        private DataGridView dvUser;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colStr;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle colStrCellStyle = new DataGridViewCellStyle();
            dvUser = new DataGridView();
            colName = new DataGridViewTextBoxColumn();
            colStr = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dvUser).BeginInit();
            SuspendLayout();
            // dvUser
            dvUser.AllowUserToAddRows = false;
            dvUser.AllowUserToDeleteRows = false;
            dvUser.AllowUserToResizeColumns = false;
            dvUser.AllowUserToResizeRows = false;
            alternatingCellStyle.BackColor = Color.WhiteSmoke;
            dvUser.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            dvUser.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dvUser.BackgroundColor = Color.White;
            dvUser.BorderStyle = BorderStyle.None;
            dvUser.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dvUser.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dvUser.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dvUser.ColumnHeadersVisible = false;
            dvUser.Columns.AddRange(new DataGridViewColumn[] { colName, colStr });
            dvUser.Dock = DockStyle.Fill;
            dvUser.Location = new Point(0, 0);
            dvUser.MultiSelect = false;
            dvUser.Name = "dvUser";
            dvUser.ReadOnly = true;
            dvUser.RowHeadersVisible = false;
            dvUser.RowTemplate.Height = 23;
            dvUser.ScrollBars = ScrollBars.Vertical;
            dvUser.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dvUser.Size = new Size(90, 153);
            dvUser.TabIndex = 5;
            dvUser.CellClick += dvUser_CellClick;
            // colName
            colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colName.HeaderText = "colName";
            colName.Name = "colName";
            colName.ReadOnly = true;
            // colStr
            colStr.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colStrCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            colStr.DefaultCellStyle = colStrCellStyle;
            colStr.HeaderText = "colStr";
            colStr.MinimumWidth = 50;
            colStr.Name = "colStr";
            colStr.ReadOnly = true;
            colStr.Resizable = DataGridViewTriState.False;
            colStr.SortMode = DataGridViewColumnSortMode.NotSortable;
            colStr.Visible = false;
            colStr.Width = 50;
            // UcTimeSimplePopup
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(dvUser);
            Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            Name = "UcTimeSimplePopup";
            Size = new Size(90, 153);
            ((System.ComponentModel.ISupportInitialize)dvUser).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
