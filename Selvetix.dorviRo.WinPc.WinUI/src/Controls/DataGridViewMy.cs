/*
 * A DataGridView with fixed defaults: no user adding, deleting, reordering or row resizing, a
 * white background and double buffering. Right-clicking a row selects its second cell so a context
 * menu acts on that row. Under Mono, mouse-down and click are adjusted so a right-click keeps a
 * multi-selection and a click that rebinds rows does not throw. Cells raise the LevelChildClicked
 * and RepeatThingsClick events through public methods, and helper methods set finished, colour and
 * drag-over row styles.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls {
    /// <summary>
    /// My DataGridView
    /// </summary>
    public sealed class DataGridViewMy : DataGridView {
        /// <summary>
        /// Index of the one row currently tinted by SetRowOver; -1 means none.
        /// </summary>
        private int oldDragOverRowIndex = -1;
        private bool isMouseRightSelectEnable = true;
        /// <summary>
        /// 多一级菜单
        /// </summary>
        [Description("child things")]
        public event DataGridViewCellMouseEventHandler LevelChildClicked;
        /// <summary>
        /// 重复事项展开折叠
        /// </summary>
        [Description("repeat things")]
        public event DataGridViewCellMouseEventHandler RepeatThingsClick;
        #region Contractor
        /// <summary>
        /// NewDataGridView
        /// </summary>
        public DataGridViewMy() {
            new DataGridViewCellStyle();
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = false;
            AllowUserToResizeRows = false;
            BackgroundColor = Color.White;
            GridColor = Color.LightGray;

            this.BorderStyle = BorderStyle.None;
            // Double buffering with all painting done in WM_PAINT keeps the grid from flickering
            // during redraws.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                                                         | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
        }
        #endregion

        #region Override Test


        protected override void OnMouseDown(MouseEventArgs e) {
            // Mono: 右键按下也改选中行; 在多选中的一行上右键时保留多选 (同 Windows), 右键菜单作用于所选各行
            if (e.Button == MouseButtons.Right && Type.GetType("Mono.Runtime") != null) {
                // Counts selected rows in full-row mode and selected cells otherwise, so "more
                // than one" follows the selection mode.
                bool isMore = SelectionMode == DataGridViewSelectionMode.FullRowSelect ? SelectedRows.Count > 1 : SelectedCells.Count > 1;
                HitTestInfo hit = HitTest(e.X, e.Y);
                // Skipping base.OnMouseDown leaves the current multi-selection untouched when the
                // right-click lands on a cell that is already selected.
                if (isMore && hit.RowIndex >= 0 && hit.ColumnIndex >= 0 && this[hit.ColumnIndex, hit.RowIndex].Selected) return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e) {
            // Row count taken before the click is handled; the filter below ignores the exception
            // only if the rows changed during handling, so other out-of-range errors still
            // propagate.
            int rowCount = RowCount;
            try {
                base.OnMouseClick(e);
            }
            catch (ArgumentOutOfRangeException) when (RowCount != rowCount) {
                // Mono: 单击处理 (如打开文件夹、树) 重绑了行, 之后 Mono 仍按原行号取单元格; 行已换, 忽略
            }
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e) {
            base.OnCellMouseDown(e);
            if (DesignMode) return;
            if (IsMouseRightSelectEnable && e.Button.Equals(MouseButtons.Right)) {
                // Header right-clicks have RowIndex -1 and are skipped. Cells[1] requires at least
                // two columns.
                if (e.RowIndex >= 0) {
                    ClearSelection();
                    this.Rows[e.RowIndex].Cells[1].Selected = true;
                    this.CurrentCell = Rows[e.RowIndex].Cells[1];
                }
            }
        }

        public void OnLevelChildClicked(DataGridViewCellMouseEventArgs e)
        {
            if (LevelChildClicked != null)
            {
                LevelChildClicked(this, e);
            }
        }

        /// <summary>
        /// 完成的样式设定
        /// </summary>
        public void SetDvCellStyleFinansh(int rowIndex, int cellIndex) {
            // finanshFont comes from ThingHelper; the grey colour marks the cell as finished.
            Rows[rowIndex].Cells[cellIndex].Style.Font = ThingHelper.finanshFont;
            Rows[rowIndex].Cells[cellIndex].Style.ForeColor = SystemColors.GrayText;
        }

        /// <summary>
        /// 设置背景
        /// </summary>
        public void SetRowOver(int rowIndex) {
            // Only one row is tinted at a time. For example, SetRowOver(3) then SetRowOver(5)
            // turns row 3 white and row 5 linen, and SetRowOver(-1) just clears the current tint.
            if (oldDragOverRowIndex > -1) Rows[oldDragOverRowIndex].DefaultCellStyle.BackColor = Color.White;
            oldDragOverRowIndex = -1;
            if (rowIndex < 0) return;
            Rows[rowIndex].DefaultCellStyle.BackColor = Color.Linen;
            oldDragOverRowIndex = rowIndex;
        }
        /// <summary>
        /// 没有完成的样式设定
        /// </summary>
        public void SetDvCellFontTomato(int rowIndex, int cellIndex, Color c) {
            Rows[rowIndex].Cells[cellIndex].Style.ForeColor = c;
        }

        /// <summary>
        /// Public so that the cells can raise RepeatThingsClick with this grid as sender.
        /// </summary>
        public void OnRepeatThingsClick(DataGridViewCellMouseEventArgs e)
        {
            if (RepeatThingsClick != null)
            {
                RepeatThingsClick(this, e);
            }
        }

        /// <summary>
        /// 精简显示: the cells paint only the title, without times and tags
        /// </summary>
        [DefaultValue(false)]
        public bool IsMiniView { get; set; }

        public bool IsMouseRightSelectEnable {
            get { return isMouseRightSelectEnable; }
            set { isMouseRightSelectEnable = value; }
        }

        #endregion
    }
}
