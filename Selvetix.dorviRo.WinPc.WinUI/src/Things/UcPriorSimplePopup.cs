/*
 * A picker popup that lists levels 1 to 5, each with an icon and a label such as "3级", and keeps
 * the chosen level's digit in SelectStr. BindData fills and sizes the grid, and Next and ToHomeEnd
 * move the selection from the keyboard. A mouse click sets SelectStr and raises Selected, but
 * keyboard moves do not raise it, so the host reads SelectStr itself.
 */
using System;
using System.Linq;
using Selvetix.dorviRo.WinPc.WinUI.Properties;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// 自用(非用户重用)的简易自动自动提示控件
    /// </summary>
    [System.ComponentModel.DefaultEvent("Selected"), System.ComponentModel.ToolboxItem(false)]
    public sealed partial class UcPriorSimplePopup : UserControl, IAutoPopup
    {
        /// <summary>
        /// Raised only from a row click, after SelectStr already holds that row's value.
        /// </summary>
        public event EventHandler Selected;

        public UcPriorSimplePopup()
        {
            InitializeComponent();

        }

        /// <summary>
        /// The digit from the hidden third column of the chosen row, or empty after a bind that
        /// found no rows.
        /// </summary>
        private string _selectStr = "";

        /// <summary>
        /// 当前选择的字符串
        /// </summary>
        public string SelectStr
        {
            get { return _selectStr; }
        }



        /// <summary>
        /// 下移n行
        /// </summary>
        /// <param name="n"></param>
        public void Next(int n)
        {
            int iCount = dvUser.Rows.Count;
            if (iCount < 1)
            {
                return;
            }
            // The step is not taken modulo the count, so any overshoot lands on the opposite end.
            // With 5 rows, index 4 plus 1 gives 0, index 0 minus 1 gives 4, and index 0 plus 7
            // also gives 0.
            int index = dvUser.SelectedRows[0].Index;
            index += n;
            if (index < 0)
            {
                index = iCount - 1;
            }
            if (index >= iCount)
            {
                index = 0;
            }
            dvUser.Rows[index].Selected = true;
            _selectStr = dvUser.Rows[index].Cells[2].Value.ToString();

            // Scrolls only when the row is off screen, and puts it at the top.
            if (!dvUser.Rows[index].Displayed)
            {
                dvUser.FirstDisplayedScrollingRowIndex = index;
            }
        }


        /// <summary>
        /// 移到首末行   
        /// </summary>
        /// <param name="isHome">首行</param>
        public void ToHomeEnd(bool isHome)
        {
            int iCount = dvUser.Rows.Count;
            if (iCount < 1)
            {
                return;
            }

            int index = isHome ? 0 : iCount - 1;

            dvUser.Rows[index].Selected = true;
            _selectStr = dvUser.Rows[index].Cells[2].Value.ToString();

            if (!dvUser.Rows[index].Displayed)
            {
                dvUser.FirstDisplayedScrollingRowIndex = index;
            }
        }



        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData(string key)
        {
            dvUser.SuspendLayout();
            dvUser.Rows.Clear();

            // An empty key lists all five levels, and any other key keeps only the level whose
            // digit equals it. So "3" gives one row and "7" gives none.
            for (int i = 1; i < 6; i++)
            {
                string s = i.ToString();
                if (key == string.Empty || s == key)
                {
                    dvUser.Rows.Add(ThingHelper.LevelImgLs.Images[i - 1], s + "级", s);
                }
            }
            dvUser.ResumeLayout();

            if (dvUser.Rows.Count < 1)
            {
                _selectStr = "";
                return;
            }
            _selectStr = dvUser.Rows[0].Cells[2].Value.ToString();

            // Rows are 25 pixels high, and the popup is capped at 210, so five rows give 125.
            int h = dvUser.Rows.Count * 25;
            this.Height = h > 210 ? 210 : h;
        }

        private void dvUser_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // 取点击的行 (Mono 下触发 CellClick 时选中行还没移到点击的行)
            if (e.RowIndex < 0)
            {
                // A RowIndex of -1 is the header row, which holds no value.
                return;
            }
            _selectStr = dvUser.Rows[e.RowIndex].Cells[2].Value.ToString();

            if (Selected != null)
            {
                Selected(this, EventArgs.Empty);
            }
        }



    }
}
