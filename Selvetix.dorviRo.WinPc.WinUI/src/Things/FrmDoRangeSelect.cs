using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// 重复事情的操作范围选择：仅此事情、此事情及以后、全部
    /// </summary>
    public partial class FrmDoRangeSelect : Form
    {
        public FrmDoRangeSelect(Thing t, emThingHandleType handleType)
        {
            InitializeComponent();

            // Removing and deleting are worded as 删除, everything else as 修改.
            string doStr = (handleType == emThingHandleType.ToRecycle || handleType == emThingHandleType.Del) ? "删除" : "修改";
            lblTitle.Text = t.Title;
            lblNote.Text = "这是重复事务，请选择" + doStr + "的范围：";
            rdbOne.Text = "仅" + doStr + "此事务";
            rdbNext.Text = doStr + "此事务及未来事务";
            rdbAll.Text = doStr + "全部";
        }

        /// <summary>
        /// 选择的范围
        /// </summary>
        public emThingDoRange DoRange
        {
            get
            {
                if (rdbAll.Checked)
                {
                    return emThingDoRange.All;
                }
                if (rdbNext.Checked)
                {
                    return emThingDoRange.Next;
                }
                return emThingDoRange.One;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
