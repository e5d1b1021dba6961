using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.Alarms
{
    /// <summary>
    /// 自用(非用户重用)的简易提醒自动提示控件
    /// </summary>
    [System.ComponentModel.DefaultEvent("Selected"), System.ComponentModel.ToolboxItem(false)]
    public sealed partial class UcAlarmSimplePopup : UserControl, IAutoPopup
    {
        /// <summary>
        /// Raised only on a mouse click; keyboard moves update SelectStr silently.
        /// </summary>
        public event EventHandler Selected;

        /// <summary>
        /// The units TextThingParse reads after the alarm mark: "2hour" is two hours before the
        /// start, and any other unit counts as minutes.
        /// </summary>
        private static readonly IList<ThingEncoding> AlarmDescEncoding = new List<ThingEncoding>
        {
            new ThingEncoding("分钟前", "minute"),
            new ThingEncoding("小时前", "hour"),
            new ThingEncoding("天前", "day"),
            new ThingEncoding("月前", "month")
        };

        public UcAlarmSimplePopup()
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
            // Cells[1] is the hidden colStr column holding the unit's Encoding.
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
            // An empty key matches every unit.
            var ls = AlarmDescEncoding
                .Where(a => a.Desc.Contains(key) || a.Encoding.Contains(key) || Tool.ConverterToAuxiliaryCode(a.Desc).ToLower().Contains(key));

            dvUser.SuspendLayout();
            dvUser.Rows.Clear();
            foreach (var r in ls)
            {
                dvUser.Rows.Add(r.Desc, r.Encoding);
            }
            dvUser.ResumeLayout();

            // With no match, SelectStr is cleared and Height keeps its last value.
            if (dvUser.Rows.Count < 1)
            {
                _selectStr = "";
                return;
            }
            _selectStr = dvUser.Rows[0].Cells[1].Value.ToString();

            // The extra 25 leaves room for the hint panel docked at the bottom.
            int h = dvUser.Rows.Count * 25 + 25;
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
