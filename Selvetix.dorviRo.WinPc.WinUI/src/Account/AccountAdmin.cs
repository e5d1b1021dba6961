using System;
using System.IO;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Account
{
    /// <summary>
    /// 本机账户管理：data 目录下的 &lt;email&gt;.db，可切换到某账户或删除某账户的本机数据。
    /// </summary>
    public partial class AccountAdmin : Form
    {
        public AccountAdmin()
        {
            InitializeComponent();
        }

        private void AccountAdmin_Load(object sender, EventArgs e)
        {
            BindAccounts();
        }

        private void BindAccounts()
        {
            new ConfigCenter().InitAccounts();
            lbxAccount.Items.Clear();
            foreach (string acc in ConfigCenter.UserAccounts)
            {
                lbxAccount.Items.Add(acc);
            }
            lblCurr.Text = "当前账户：" + UserVerify.UserEmail;
        }

        private string SelectedAccount
        {
            get { return lbxAccount.SelectedItem == null ? null : lbxAccount.SelectedItem.ToString(); }
        }

        private static bool IsCurrent(string acc)
        {
            return acc.ToLower() == UserVerify.UserEmail.ToLower();
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            string acc = SelectedAccount;
            if (acc == null) return;
            if (IsCurrent(acc))
            {
                Tool.DisFrmMsg("已是当前账户", this);
                return;
            }
            // 与主窗口切换账户相同：同步进行中不能切换
            if (SyncDataSys.GetInstance().IsBusy)
            {
                Tool.DisFrmMsg("正在同步本机数据，同步完成后方可切换用户", this);
                return;
            }
            if (new ConfigCenter().ChangeUserAccount(acc))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            string acc = SelectedAccount;
            if (acc == null) return;
            if (IsCurrent(acc))
            {
                Tool.DisFrmMsg("不能删除当前登录的账户", this);
                return;
            }
            if (MessageBoxMy.MsgBoxMy(this, "将删除账户 " + acc + " 在本机的全部数据，不影响网络云中的数据，不可恢复。确定删除？", "提示", MessageBoxMy.emMsgIcon.Question) != DialogResult.OK)
                return;
            try
            {
                File.Delete(Path.Combine(Path.Combine(Application.StartupPath, "data"), acc + ".db"));
            }
            catch (Exception ex)
            {
                Log.WriteLog(Log.FormatException(ex, "delete account file err."));
                Tool.DisFrmMsg("删除失败：" + ex.Message, this);
                return;
            }
            if (ConfigCenter.DefUser.ToLower() == acc.ToLower())
                ConfigCenter.DefUser = "";
            BindAccounts();
            ConfigCenter.MainForm.SetUserAccountMenu();
            Tool.DisFrmMsg("已删除账户 " + acc, this);
        }
    }
}
