using System;
using System.Linq;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 自用(非用户重用)的Email地址自动提示控件
    /// </summary>
    [System.ComponentModel.DefaultEvent("Selected"), System.ComponentModel.ToolboxItem(false)]
    public sealed partial class UcEmailPopup : UserControl, IAutoPopup
    {
        /// <summary>
        /// Raised only on a mouse click; Next and ToHomeEnd update SelectStr without raising it.
        /// </summary>
        public event EventHandler Selected;

        public UcEmailPopup()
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
        /// 绑定数据: the saved addresses that contain the typed text, ignoring case.
        /// </summary>
        public void BindData(string key)
        {
            string k = key.ToLower();
            var ls = EmailSys.GetInstance().EmailAddressLs.Where(a => a.ToLower().Contains(k));

            dvUser.SuspendLayout();
            dvUser.Rows.Clear();
            foreach (var s in ls)
            {
                dvUser.Rows.Add(s, s);
            }
            dvUser.ResumeLayout();

            if (dvUser.Rows.Count < 1)
            {
                _selectStr = "";
                return;
            }
            _selectStr = dvUser.Rows[0].Cells[1].Value.ToString();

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
            _selectStr = dvUser.Rows[e.RowIndex].Cells[1].Value.ToString();

            if (Selected != null)
            {
                Selected(this, EventArgs.Empty);
            }
        }
    }
}
