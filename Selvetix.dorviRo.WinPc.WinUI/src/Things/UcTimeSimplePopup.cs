/*
 * A picker popup that filters a list of time descriptions and encodings from ThingHelper by a
 * typed key. It shows the descriptions and keeps the chosen encoding in SelectStr. The list is
 * loaded on the first BindData and reused after that. Next and ToHomeEnd move the selection from
 * the keyboard without raising Selected, and only a row click raises it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Selvetix.dorviRo.WinPc.WinUI.Properties;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// 自用(非用户重用)的简易自动自动提示控件
    /// </summary>
    [System.ComponentModel.DefaultEvent("Selected"), System.ComponentModel.ToolboxItem(false)]
    public sealed partial class UcTimeSimplePopup : UserControl, IAutoPopup
    {
        public event EventHandler Selected;

        /// <summary>
        /// The time entries, null until the first BindData fills them.
        /// </summary>
        private IList<ThingEncoding> ls;

        public UcTimeSimplePopup()
        {
            InitializeComponent();
        }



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
            // An overshoot lands on the opposite end rather than wrapping modulo the count. With 6
            // rows, index 5 plus 1 gives 0, and index 0 minus 1 gives 5.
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
            _selectStr = dvUser.Rows[index].Cells[1].Value.ToString();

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
            _selectStr = dvUser.Rows[index].Cells[1].Value.ToString();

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
            if (ls == null)
            {
                // A new ThingHelper supplies the list just once, and later binds filter the same
                // list.
                ls = new ThingHelper().TimeDescEncoding;
            }

            // An entry matches when key occurs in its description, its encoding, or the lowercased
            // auxiliary code of the description. An empty key matches all entries.
            var lss = ls.Where(a => a.Desc.Contains(key) || a.Encoding.Contains(key) || Tool.ConverterToAuxiliaryCode(a.Desc).ToLower().Contains( key));

            dvUser.SuspendLayout();
            dvUser.Rows.Clear();
            foreach (var r in lss)
            {
                dvUser.Rows.Add(r.Desc, r.Encoding);
            }
            dvUser.ResumeLayout();

            // With no matches SelectStr is cleared and the height is left unchanged.
            if (dvUser.Rows.Count < 1)
            {
                _selectStr = "";
                return;
            }
            _selectStr = dvUser.Rows[0].Cells[1].Value.ToString();

            // Rows take 25 pixels each, with no footer space. Six rows give 150, and nine give
            // 225, which is cut to 210.
            int h = dvUser.Rows.Count * 25;
            this.Height = h > 210 ? 210 : h;
        }

        private void dvUser_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // 取点击的行 (Mono 下触发 CellClick 时选中行还没移到点击的行)
            if (e.RowIndex < 0)
            {
                return;
            }
            // Column 1 is the hidden encoding column.
            _selectStr = dvUser.Rows[e.RowIndex].Cells[1].Value.ToString();

            if (Selected != null)
            {
                Selected(this, EventArgs.Empty);
            }
        }



    }
}
