using System;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI
{
    /// <summary>
    /// 本账户的数据库为空时，选择新建数据库（带示例数据）或从网络云同步数据。
    /// 选择结果在 doType 中："init" 新建，"sync" 同步；由调用者执行。
    /// </summary>
    public partial class FrmInitDB : Form
    {
        public string doType = "";

        public FrmInitDB()
        {
            InitializeComponent();
        }

        private void btnInit_Click(object sender, EventArgs e)
        {
            doType = "init";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            doType = "sync";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
