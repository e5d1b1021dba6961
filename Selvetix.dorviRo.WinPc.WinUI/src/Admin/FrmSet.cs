/*
 * Loads the current settings into four tabs during Load, from ConfigCenter, the EmailSys
 * singleton, the ThingSys folder cache and the user's Startup folder. After that, most controls
 * write their change back at once and report "设置已保存" through Tool.DisFrmMsg. The mIsInit flag
 * starts true and is cleared as the last step of FrmSet_Load, so the guarded CheckedChanged
 * handlers ignore the assignments made while loading. Email fields are checked in SetSmtp and
 * pushed into EmailSys before either the test send or the save.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Account;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Admin
{
    public sealed partial class FrmSet : Form
    {
        /// <summary>
        /// Tab to show, taken from the constructor and applied only in FrmSet_Shown.
        /// </summary>
        private int _tbSelectedIndex;

        // isInit 初始化状态，在 CheckedChanged 中判断，否则初始化时会执行每一个 CheckedChanged，非常卡慢
        private bool mIsInit = true;
        /// <summary>
        /// Full path of the Startup-folder shortcut; its presence is what marks auto-run as on.
        /// </summary>
        private string _lnkPath;

        public FrmSet(int tbSelectedIndex)
        {
            InitializeComponent();
            _tbSelectedIndex = tbSelectedIndex;
            // Hotkey handlers are attached here rather than in the designer code and have no
            // mIsInit check.
            txtHotkeyAddEv.HotkeyChanged += txtHotkeyAddEv_HotkeyChanged;
            txtHotkeyOpenMainFrm.HotkeyChanged += txtHotkeyOpenMainFrm_HotkeyChanged;
        }

        private void FrmSet_Load(object sender, EventArgs e)
        {
            lblEMsg.Text = "";
            // The shortcut path is derived here, so it is only valid after Load has run.
            _lnkPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup) + "\\dorviRo.lnk";
            if (File.Exists(_lnkPath))
            {
                chkAutoRun.Checked = true;
            }
            if (ConfigCenter.IsExit)
            {
                rbtnExit.Checked = true;
            }
            BindFolder();
            chkAutoLogin.Checked = ConfigCenter.AutoLogin;
            txtHotkeyAddEv.HotkeyString = ConfigCenter.HotKeyAddEvent;
            txtHotkeyOpenMainFrm.HotkeyString = ConfigCenter.HotKeyOpenMainFrm;
            chkDeskToolWin.Checked = ConfigCenter.IsDisDeskToolWin;

            numRefreshInv.Value = ConfigCenter.RefreshInv;
            txtAlarmWav.Text = ConfigCenter.AlarmWavFile;
            opdAlarmWav.InitialDirectory = Application.StartupPath + @"\wav\";
            BindSmtp();
            // Must stay last, since every guarded handler treats the assignments above as loading
            // rather than user changes.
            mIsInit = false;
        }

        private void FrmSet_Shown(object sender, EventArgs e)
        {
            // Applied after the form is shown instead of in Load, so the requested tab is selected
            // once the window is displayed.
            tbCon.SelectedIndex = _tbSelectedIndex;
        }

        private void BindFolder()
        {
            cbxParnet.ValueMember = "ThingId";
            cbxParnet.DisplayMember = "Title";

            // Synthetic root entry with id "0", always the first item, so the combo can select the
            // root even though it is not in the folder cache.
            var thingRoot = new Thing { ThingId = "0", Title = "根目录" };
            cbxParnet.Items.Add(thingRoot);
            BindFolder(ThingSys.GetFolderCache().ChildList);
            var thing = ThingSys.GetFolderFromCache(ConfigCenter.DefaultFolderId);
            // A missing cached folder or id "0" both show the root. With a DropDownList, setting
            // Text selects the matching item, which can raise SelectedIndexChanged while loading.
            cbxParnet.Text = thing == null || thing.ThingId == "0" ? "根目录" : thing.Title;
        }

        private void BindFolder(System.Collections.Generic.IList<Thing> ls)
        {
            if (ls == null) return;
            foreach (var thing in ls)
            {
                // Skipping before the recursive call drops a BoxFolder together with its whole
                // subtree. Other folders are added depth-first, each parent just before its
                // children.
                if (thing.ThingType == emThingType.BoxFolder)
                    continue;
                cbxParnet.Items.Add(thing);
                BindFolder(thing.ChildList);
            }
        }

        private void cbxParnet_SelectedIndexChanged(object sender, EventArgs e)
        {
            string folderId = ((Thing)cbxParnet.SelectedItem).ThingId;
            // Writes only on a real change, so re-selecting the current default folder shows no
            // message.
            if (folderId != ConfigCenter.DefaultFolderId)
            {
                ConfigCenter.DefaultFolderId = folderId;
                DisMsg("设置已保存");
            }
        }

        #region Email

        private void BindSmtp()
        {
            EmailSys em = EmailSys.GetInstance();
            txtEDisName.Text = em.DisName;
            txtEEmail.Text = em.MyEmail;
            txtEPw.Text = em.LogonPw;
            txtESmtp.Text = em.SmtpHost;
            txtESmtpPort.Text = em.SmtpPort.ToString();
            txtEUserName.Text = em.LogonName;
            chkESSL.Checked = em.IsSSL;
            chkEVerify.Checked = em.IsVerify;
        }

        private void btnSmtpTest_Click(object sender, EventArgs e)
        {
            if (!SetSmtp()) return;
            lblEMsg.Text = "正在发送测试邮件...";
            // Lets the label repaint before the send call, which runs on the UI thread.
            Application.DoEvents();
            string msg;
            if (EmailSys.GetInstance().SendEmail(Application.ProductName + "测试邮件", "hello, this test ok.", txtEEmail.Text.Trim(), out msg))
            {
                // The configuration is saved only when the test mail is sent; on failure the
                // values stay in EmailSys unsaved.
                EmailSys.GetInstance().SaveSmtpConfig();
                lblEMsg.Text = "";
                DisMsg("测试成功，设置已保存");
            }
            else
            {
                DisMsg("测试失败");
                lblEMsg.Text = "";
                MessageBoxMy.WinMsg(this, msg, MessageBoxIcon.Error);
            }
        }

        private void btnESave_Click(object sender, EventArgs e)
        {
            if (!SetSmtp()) return;
            if (EmailSys.GetInstance().SaveSmtpConfig())
            {
                DisMsg("保存成功");
            }
            else
            {
                DisMsg("保存失败！");
            }
        }

        private bool SetSmtp()
        {
            int port;
            // Only parsing is checked here, for example "25" gives 25, while "abc" or an empty box
            // stops with focus on the port field.
            if (!int.TryParse(txtESmtpPort.Text, out port))
            {
                DisMsg("端口号必须是正整数！");
                txtESmtpPort.Focus();
                return false;
            }
            string email = txtEEmail.Text.Trim();
            if (email == string.Empty)
            {
                DisMsg("请设置 Email");
                txtEEmail.Focus();
                return false;
            }
            string smtp = txtESmtp.Text.Trim();
            if (smtp == string.Empty)
            {
                DisMsg("请设置 Smtp 服务器");
                txtESmtp.Focus();
                return false;
            }

            // Fills the EmailSys singleton but does not save it; callers decide whether to send a
            // test or call SaveSmtpConfig.
            EmailSys.GetInstance().SetSmtpConfig(txtEEmail.Text.Trim(), txtEDisName.Text.Trim(),
                        txtESmtp.Text.Trim(), port, txtEUserName.Text.Trim(), txtEPw.Text.Trim(), chkEVerify.Checked, chkESSL.Checked);
            return true;
        }

        #endregion

        private void DisMsg(string msg)
        {
            Tool.DisFrmMsg(msg, this);
        }

        private void chkAutoRun_CheckedChanged(object sender, EventArgs e)
        {
            if (mIsInit) return;

            if (chkAutoRun.Checked)
            {
                BuildAutoRunLnk();
            }
            else
            {
                // Uses the path built in Load; File.Delete does nothing when the shortcut is
                // already absent.
                File.Delete(_lnkPath);
            }
            DisMsg("设置已保存");
        }

        private void chkAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            if (mIsInit) return;

            ConfigCenter.AutoLogin = chkAutoLogin.Checked;
            DisMsg("设置已保存");
        }

        private void BuildAutoRunLnk()
        {
            try
            {
                var shl = new IWshRuntimeLibrary.WshShell();
                IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shl.CreateShortcut(_lnkPath);
                // The shortcut starts the program with the "autorun" argument, and WindowStyle 1
                // is a normal window.
                shortcut.Arguments = "autorun";
                shortcut.TargetPath = Application.ExecutablePath;
                shortcut.WorkingDirectory = Application.StartupPath;
                shortcut.WindowStyle = 1;
                shortcut.Description = "思事日程记事";
                shortcut.IconLocation = Application.ExecutablePath;
                shortcut.Save();
            }
            catch (Exception ex)
            {
                DisMsg("您的计算机禁止设置自动启动：" + ex.Message);
                // Unchecking here re-enters chkAutoRun_CheckedChanged, which deletes the shortcut
                // path and reports again.
                chkAutoRun.Checked = false;
            }
        }

        /// <summary>
        /// Attached only to rbtnExitNo, but the two radio buttons form a pair, so any switch raises
        /// it, and it stores the state of rbtnExit.
        /// </summary>
        private void rbtnExitNo_CheckedChanged(object sender, EventArgs e)
        {
            if (mIsInit) return;
            ConfigCenter.IsExit = rbtnExit.Checked;
            DisMsg("设置已保存");
        }

        private void txtHotkeyOpenMainFrm_HotkeyChanged(object sender, EventArgs e)
        {
            ConfigCenter.HotKeyOpenMainFrm = txtHotkeyOpenMainFrm.HotkeyString;
            DisMsg("设置已保存");
        }

        private void txtHotkeyAddEv_HotkeyChanged(object sender, EventArgs e)
        {
            ConfigCenter.HotKeyAddEvent = txtHotkeyAddEv.HotkeyString;
            DisMsg("设置已保存");
        }

        private void btnAlarmWav_Click(object sender, EventArgs e)
        {
            SelectAlarmWavFile();
        }

        private void SelectAlarmWavFile()
        {
            // Cancelling the dialog leaves the current sound unchanged.
            if (opdAlarmWav.ShowDialog() != DialogResult.OK) return;

            string path = opdAlarmWav.FileName;

            try
            {
                var file = new FileInfo(path);
                if (!file.Exists)
                {
                    Tool.DisFrmMsg("文件不存在", this);
                    return;
                }
                // The sound is kept in the wav folder under the startup path. For example, picking
                // D:\x\bell.wav copies it to that folder, overwriting any bell.wav there, and
                // stores only "bell.wav".
                if (file.DirectoryName != Application.StartupPath + @"\wav")
                {
                    file.CopyTo(Application.StartupPath + @"\wav\" + file.Name, true);
                }
                txtAlarmWav.Text = opdAlarmWav.SafeFileName;
                ConfigCenter.AlarmWavFile = txtAlarmWav.Text;
                Tool.DisFrmMsg("设置已保存", this);
            }
            catch
            {
                // Any failure, such as a copy error, leaves the previous text and setting in
                // place.
                Tool.DisFrmMsg("设置失败", this);
            }
        }

        private void txtAlarmWav_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SelectAlarmWavFile();
        }

        #region 系统选项

        private void btnClearEvent_Click(object sender, EventArgs e)
        {
            if (MessageBoxMy.MsgBoxMy(this, "将彻底删除所有事务，桌面窗口、快捷按钮，不可恢复。不影响标签。 同步时也将删除网络云中相同数据！确定删除？", false) != DialogResult.OK) return;

            // Two gates: the confirmation box, then the password form, and either one cancels the
            // clear.
            if (new FrmPw().ShowDialog() != DialogResult.OK) return;
            if (new ThingSys().ClearAllThing())
            {
                // Attachments, desk windows and tool buttons are cleared only after the items
                // themselves were cleared successfully.
                new AnnexUtil().clear();
                var cc = new ConfigCenter();
                cc.ClearAllDeskWin();
                cc.ClearAllToolBtn();

                Log.WriteLog("Clear all event!");
                DisMsg("清空事务...成功");
            }
            else
            {
                DisMsg("清空事务...失败");
            }
        }

        private void chkDeskToolWin_CheckedChanged(object sender, EventArgs e)
        {
            // Not guarded by mIsInit, so a checked value loaded in FrmSet_Load also calls
            // SetFrmDeskTool. Activate brings this dialog back to the front afterwards.
            ConfigCenter.IsDisDeskToolWin = chkDeskToolWin.Checked;
            new ConfigCenter().SetFrmDeskTool(chkDeskToolWin.Checked);
            Activate();
        }

        #endregion

        private void numRefreshInv_ValueChanged(object sender, EventArgs e)
        {
            // Also raised when Load assigns the stored value. That value must lie within 5 to
            // 1000000 or the assignment in Load throws, and the cast to int is exact because the
            // step is whole.
            ConfigCenter.RefreshInv = (int)numRefreshInv.Value;
        }

        private void btnSetEncrtyPw_Click(object sender, EventArgs e)
        {
            new EncrtyPwSet().ShowDialog(this);
        }
    }
}
