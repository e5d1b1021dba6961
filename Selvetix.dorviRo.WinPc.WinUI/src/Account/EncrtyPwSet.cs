using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Account
{
    /// <summary>
    /// 设置加密密码 (ConfigCenter.EntryPw)。已有密码时须先输入原密码。
    /// </summary>
    public partial class EncrtyPwSet : Form
    {
        private bool mHasPw;

        public EncrtyPwSet()
        {
            InitializeComponent();
        }

        private void EncrtyPwSet_Load(object sender, EventArgs e)
        {
            mHasPw = !string.IsNullOrEmpty(ConfigCenter.EntryPw);
            txtOldPw.Enabled = mHasPw;
            lblMsg.Text = mHasPw ? "" : "尚未设置加密密码，加密与查看加密内容前须先设置";
            if (mHasPw) txtOldPw.Focus(); else txtPw.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (mHasPw && txtOldPw.Text != ConfigCenter.EntryPw)
            {
                SetMsg("原密码错误", txtOldPw);
                return;
            }
            if (txtPw.Text.Length == 0)
            {
                SetMsg("新密码不能为空", txtPw);
                return;
            }
            if (txtPw.Text != txtPw2.Text)
            {
                SetMsg("两次输入的新密码不一致", txtPw2);
                return;
            }
            ConfigCenter.EntryPw = txtPw.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void SetMsg(string msg, TextBox txt)
        {
            lblMsg.Text = msg;
            txt.SelectAll();
            txt.Focus();
        }
    }
}
