using System;
using System.Diagnostics;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Account
{
    /// <summary>
    /// 我的账户：Email、免费/会员、会员到期日，续期与注销。
    /// </summary>
    public partial class MyAccount : Form
    {
        private string mMsg = "";

        public MyAccount()
        {
            InitializeComponent();
        }

        /// <summary>
        /// msg 显示在窗口顶部，如免费账户受限时的提示。
        /// </summary>
        public MyAccount(string msg)
            : this()
        {
            mMsg = msg;
        }

        private void MyAccount_Load(object sender, EventArgs e)
        {
            lblMsg.Text = mMsg;
            lblMsg.Visible = !string.IsNullOrEmpty(mMsg);
            lblEmail.Text = UserVerify.UserEmail;
            lblType.Text = UserVerify.IsFreeUser ? "免费账户" : "会员账户";
            if (UserVerify.EndDate.HasValue)
            {
                DateTime end = UserVerify.EndDate.Value;
                lblEndDate.Text = end.ToString("yyyy-MM-dd") + (end.Date < DateTime.Now.Date ? "（已到期）" : "");
            }
            else
            {
                lblEndDate.Text = "无";
            }
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(ConfigCenter.ProUrl.TrimEnd('/') + ConfigCenter.BuyUrl);
            }
            catch (Exception ex)
            {
                Tool.DisFrmMsg("无法打开浏览器：" + ex.Message, this);
            }
        }

        /// <summary>
        /// 与主窗口“注销”相同：退出后以 cancel 参数重新启动到登录窗口。
        /// 本窗口是模态的, 先关闭它, 模态循环结束后再退出 (Mono 在模态循环中 Application.Exit 不会结束主循环)。
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            if (MessageBoxMy.MsgBoxMy(this, "确定注销当前用户,重新登录？", "提示", MessageBoxMy.emMsgIcon.Question) == DialogResult.OK)
            {
                this.Close();
                Application.Idle += ExitAfterClose;
            }
        }

        private void ExitAfterClose(object sender, EventArgs e)
        {
            if (this.Modal) return;
            Application.Idle -= ExitAfterClose;
            Application.Exit();
            Process.Start(Application.ExecutablePath, "cancel");
        }
    }
}
