using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Admin
{
    /// <summary>
    /// 输入当前账户的登录密码：解除锁定 (Ctrl+K) 或确认危险操作。密码正确时 DialogResult 为 OK。
    /// </summary>
    public partial class FrmPw : Form
    {
        public FrmPw()
        {
            InitializeComponent();
        }

        private void FrmPw_Load(object sender, EventArgs e)
        {
            lblEmail.Text = "账户：" + UserVerify.UserEmail;
            lblMsg.Text = "";
            txtPw.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // 与登录后内存中的账户密码比较
            if (txtPw.Text == UserVerify.Pw)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            lblMsg.Text = "密码错误";
            txtPw.SelectAll();
            txtPw.Focus();
        }
    }
}
