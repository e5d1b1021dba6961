using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// 输入加密密码，与设置的加密密码相同时返回 OK
    /// </summary>
    public partial class FrmEncrityPw : Form
    {
        public FrmEncrityPw()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtPw.Text != ConfigCenter.EntryPw)
            {
                Tool.DisFrmMsg("密码错误", this);
                txtPw.Focus();
                txtPw.SelectAll();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
