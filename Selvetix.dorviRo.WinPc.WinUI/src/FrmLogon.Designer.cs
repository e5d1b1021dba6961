using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Entity;


namespace Selvetix.dorviRo.WinPc.WinUI
{
    public sealed class FrmLogon: Form
    {
        public enum emLoginType
        { 
            ChangeAccount,//切用户登录
            Cancel,//取消切用户
            Click,//鼠标点击
            AutoRun,//开机自启动
            VerifyErr//验证出错
        }

        ///// <summary>
        ///// 必需的设计器变量。
        ///// </summary>
        private System.ComponentModel.IContainer components = null;
        //登录计数
        private int loginCount = 0;
        private int clientVeriCount = 0;

        private emLoginType logType = emLoginType.Click;
        //是否有此账户信息，true定默认是true。
        private bool hasAccountFile = true;

        public FrmLogon(emLoginType _logType)
        {
            InitializeComponent();
            logType = _logType;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogon));
            this.cbxEmail = new System.Windows.Forms.ComboBox();
            this.lblReg = new System.Windows.Forms.Label();
            this.lblMissPw = new System.Windows.Forms.Label();
            this.chkAutoLogon = new System.Windows.Forms.CheckBox();
            this.txtPw = new System.Windows.Forms.TextBox();
            this.chkWebVerify = new System.Windows.Forms.CheckBox();
            this.btnLogon = new System.Windows.Forms.Button();
            this.bntCancel = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblMsgTop = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label1;
            groupBox1 = new System.Windows.Forms.GroupBox();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            groupBox1.Controls.Add(this.cbxEmail);
            groupBox1.Controls.Add(this.lblReg);
            groupBox1.Controls.Add(this.lblMissPw);
            groupBox1.Controls.Add(this.chkAutoLogon);
            groupBox1.Controls.Add(this.txtPw);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(this.chkWebVerify);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new System.Drawing.Point(3, 27);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(330, 103);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // cbxEmail
            // 
            this.cbxEmail.Location = new System.Drawing.Point(71, 18);
            this.cbxEmail.Name = "cbxEmail";
            this.cbxEmail.Size = new System.Drawing.Size(158, 23);
            this.cbxEmail.TabIndex = 0;
            this.cbxEmail.SelectedIndexChanged += new System.EventHandler(this.cbxEmail_SelectedIndexChanged);
            this.cbxEmail.Leave += new System.EventHandler(this.cbxEmail_Leave);
            // 
            // lblReg
            // 
            this.lblReg.AutoSize = true;
            this.lblReg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReg.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblReg.Location = new System.Drawing.Point(233, 23);
            this.lblReg.Name = "lblReg";
            this.lblReg.Size = new System.Drawing.Size(91, 15);
            this.lblReg.TabIndex = 4;
            this.lblReg.Text = "没账户？去注册";
            this.lblReg.Click += new System.EventHandler(this.lblReg_Click);
            // 
            // lblMissPw
            // 
            this.lblMissPw.AutoSize = true;
            this.lblMissPw.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMissPw.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblMissPw.Location = new System.Drawing.Point(234, 49);
            this.lblMissPw.Name = "lblMissPw";
            this.lblMissPw.Size = new System.Drawing.Size(55, 15);
            this.lblMissPw.TabIndex = 5;
            this.lblMissPw.Text = "重置密码";
            this.lblMissPw.Click += new System.EventHandler(this.lblMissPw_Click);
            // 
            // chkAutoLogon
            // 
            this.chkAutoLogon.AutoSize = true;
            this.chkAutoLogon.Checked = true;
            this.chkAutoLogon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoLogon.Location = new System.Drawing.Point(150, 74);
            this.chkAutoLogon.Name = "chkAutoLogon";
            this.chkAutoLogon.Size = new System.Drawing.Size(74, 19);
            this.chkAutoLogon.TabIndex = 3;
            this.chkAutoLogon.Text = "自动登录";
            this.chkAutoLogon.UseVisualStyleBackColor = true;
            // 
            // txtPw
            // 
            this.txtPw.Location = new System.Drawing.Point(71, 44);
            this.txtPw.Name = "txtPw";
            this.txtPw.PasswordChar = '*';
            this.txtPw.Size = new System.Drawing.Size(158, 23);
            this.txtPw.TabIndex = 1;
            this.txtPw.UseSystemPasswordChar = true;
            this.txtPw.TextChanged += new System.EventHandler(this.txtPw_TextChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(24, 47);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(39, 15);
            label2.TabIndex = 6;
            label2.Text = "密  码";
            // 
            // chkWebVerify
            // 
            this.chkWebVerify.AutoSize = true;
            this.chkWebVerify.Location = new System.Drawing.Point(71, 74);
            this.chkWebVerify.Name = "chkWebVerify";
            this.chkWebVerify.Size = new System.Drawing.Size(74, 19);
            this.chkWebVerify.TabIndex = 2;
            this.chkWebVerify.Text = "联网验证";
            this.chkWebVerify.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 21);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(62, 15);
            label1.TabIndex = 7;
            label1.Text = "注册Email";
            // 
            // btnLogon
            // 
            this.btnLogon.BackColor = System.Drawing.SystemColors.Control;
            this.btnLogon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogon.Location = new System.Drawing.Point(170, 136);
            this.btnLogon.Name = "btnLogon";
            this.btnLogon.Size = new System.Drawing.Size(65, 25);
            this.btnLogon.TabIndex = 1;
            this.btnLogon.Text = "登  录";
            this.btnLogon.UseVisualStyleBackColor = false;
            this.btnLogon.Click += new System.EventHandler(this.btnLogon_Click);
            // 
            // bntCancel
            // 
            this.bntCancel.BackColor = System.Drawing.SystemColors.Control;
            this.bntCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bntCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bntCancel.Location = new System.Drawing.Point(261, 136);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new System.Drawing.Size(65, 25);
            this.bntCancel.TabIndex = 2;
            this.bntCancel.Text = "取  消";
            this.bntCancel.UseVisualStyleBackColor = false;
            this.bntCancel.Click += new System.EventHandler(this.bntCancel_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(7, 141);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(32, 15);
            this.lblMsg.TabIndex = 17;
            this.lblMsg.Text = "msg";
            // 
            // panelTop
            // 
            this.panelTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTop.BackgroundImage")));
            this.panelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelTop.Controls.Add(this.lblMsgTop);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(337, 28);
            this.panelTop.TabIndex = 0;
            // 
            // lblMsgTop
            // 
            this.lblMsgTop.AutoSize = true;
            this.lblMsgTop.BackColor = System.Drawing.Color.Transparent;
            this.lblMsgTop.ForeColor = System.Drawing.Color.Black;
            this.lblMsgTop.Location = new System.Drawing.Point(15, 7);
            this.lblMsgTop.Name = "lblMsgTop";
            this.lblMsgTop.Size = new System.Drawing.Size(32, 15);
            this.lblMsgTop.TabIndex = 18;
            this.lblMsgTop.Text = "msg";
            // 
            // FrmLogon
            // 
            this.AcceptButton = this.btnLogon;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.bntCancel;
            this.ClientSize = new System.Drawing.Size(337, 165);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.bntCancel);
            this.Controls.Add(groupBox1);
            this.Controls.Add(this.btnLogon);
            this.Controls.Add(this.panelTop);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmLogon";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.Load += new System.EventHandler(this.frmLogon_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnLogon;
        private System.Windows.Forms.TextBox txtPw;
        private System.Windows.Forms.Button bntCancel;
        private System.Windows.Forms.CheckBox chkAutoLogon;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblMissPw;
        private System.Windows.Forms.CheckBox chkWebVerify;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblReg;
        private System.Windows.Forms.Label lblMsgTop;
        private System.Windows.Forms.ComboBox cbxEmail;

        #region 登录处理

        private void frmLogon_Load(object sender, EventArgs e)
        {
            this.Text = ProductName + " 登录";
            lblMsg.Text = "";
            lblMsgTop.Text = "";
         
            BindAccount();

            switch (logType)
            {
                case emLoginType.Cancel:
                case emLoginType.Click:
                case emLoginType.AutoRun:
                case emLoginType.VerifyErr:
                    new ConfigCenter().SetTempConfigForLogin(ConfigCenter.DefUser);
                    if(!ConfigCenter.UserAccounts.Contains(ConfigCenter.DefUser))
                        ConfigCenter.DefUser = "";
                    cbxEmail.Text = ConfigCenter.DefUser;
                    break;
            }
            switch (logType)
            {
                case emLoginType.Cancel:
                    chkAutoLogon.Checked = ConfigCenter.AutoLogin;
                    break;
                case emLoginType.VerifyErr:
                    chkWebVerify.Checked = true;
                    chkAutoLogon.Checked = ConfigCenter.AutoLogin;
                    break;
                default:
                    if (String.IsNullOrEmpty(UserVerify.UserEmail) || String.IsNullOrEmpty(UserVerify.Pw))
                    {
                        chkWebVerify.Checked = true;
                        chkWebVerify.Enabled = false;
                        lblMsgTop.Text = "首次登陆将联网验证，如尚未注册，请点击‘注册’";
                        cbxEmail.SelectAll();
                    }
                    else
                    {
                        chkAutoLogon.Checked = ConfigCenter.AutoLogin;
                        txtPw.Focus();

                        if (ConfigCenter.AutoLogin)
                        {
                            loginAuto();
                        }
                    }
                    break;
            }
        }

        private void BindAccount()
        {
            foreach (string s in  ConfigCenter.UserAccounts)
            {
                cbxEmail.Items.Add(s);
            }
        }

        /// <summary>
        /// 校验邮箱并赋值后，选择的邮箱的账户文件是否存在，更加校验方式选项
        /// 注意后面的控件事件，会调用此方法。
        /// </summary>
        /// <returns></returns>
        private bool CheckEmailAndSet()
        {
            //退出
            if (!ChkEmail())
                return false;

            string email=cbxEmail.Text.Trim();
            //判断账户
            if (CheckHasAccountAndSetConfig(email))
            {
                lblMsgTop.Text = "";
                chkWebVerify.Enabled = true;
                hasAccountFile = true;
            }
            else
            {
                lblMsgTop.Text = "本机不存在此账户数据，必须联网登录验证";
                chkWebVerify.Checked = true;
                chkWebVerify.Enabled = false;
                hasAccountFile = false;
            }

            return true;
        }

        /// <summary>
        /// 检查设备及账户数据是否存在，存在设为不删同户的账户
        /// 这里不会登定，而验证密码会登录
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        private bool CheckHasAccountAndSetConfig(string email)
        {
            if (email.ToLower() == "dorviro")
                return false;

            if (!System.IO.File.Exists(Application.StartupPath + "//data//" + email + ".db"))
                return false;

            return new ConfigCenter().SetTempConfigForLogin(email);
        }


        private void cbxEmail_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckEmailAndSet();
        }
        private void cbxEmail_Leave(object sender, EventArgs e)
        {
            CheckEmailAndSet();
        }

        /// <summary>
        /// 自动登录
        /// </summary>
        private void loginAuto()
        {
            int value = new UserVerify().UserVerifyClient(UserVerify.UserEmail, UserVerify.Pw);
            if (value == 1)
            {
                ConfigCenter.DefUser = UserVerify.UserEmail;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                SetMsg("Email 或 密码错误", true);
                cbxEmail.Focus();
                cbxEmail.SelectAll();
            }
        }

        //登录处理
        private void Logon(string email, string pw)
        {
            int value;
            if (chkWebVerify.Checked)
                value = new UserVerify().UserVerifyWeb(email, pw, "login", hasAccountFile);
            else
                value = new UserVerify().UserVerifyClient(email, pw);

            btnLogon.Enabled = true;
            switch (value)
            {
                case 1: //通过
                    if (!hasAccountFile)
                    {
                        if (!SetAfterVerifyOfNohasAcc(email))
                            return;
                    }
                    break;
                case 0: //密码错误
                    SetMsg("Email 或 密码错误", true);

                    if (clientVeriCount == 3 && !chkWebVerify.Checked)
                    {
                        lblMsgTop.Text = "错误已3次，自动选中‘联网验证’登录";
                        chkWebVerify.Checked = true;
                    }

                    //次数设置
                    if (loginCount > 5)
                    {
                        lblMsgTop.Text = "登录已5次，忘记密码可点击重置密码";
                        btnLogon.Enabled = false;
                        return;
                    }

                    cbxEmail.Focus();
                    cbxEmail.SelectAll();
                    return;
                case -1: //网络连接错误
                    SetMsg("网络错误，请检查或稍后再试", true);

                    if (hasAccountFile)
                        return;

                    if (loginCount > 3)
                    {
                        //账户信息常
                        UserVerify.UserEmail = email;
                        UserVerify.Pw = pw;
                        UserVerify.EndDate = null;
                        if (!SetAfterVerifyOfNohasAcc(email))
                            return;
                    }
                    else
                        return;
                    break;
                default: //程序错误
                    SetMsg("登录错误，请取消或稍候再试", true);
                    return;
            }

            //通过, 自动登录的选择存入登录的账户
            ConfigCenter.AutoLogin = chkAutoLogon.Checked;
            ConfigCenter.DefUser = email;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 无账户数据的登录过程
        /// </summary>
        /// <returns></returns>
        private bool SetAfterVerifyOfNohasAcc(string email)
        {
            //创建 
            try
            {
                System.IO.File.Copy(Application.StartupPath + @"\bin\dorviRo.db", Application.StartupPath + @"\data\" + email + ".db", false);

                //刷新
                new ConfigCenter().InitAccounts();
                new ConfigCenter().InitDBConn("data\\" + email + ".db");

                //保存账户配置
                new UserVerify().SaveConfig(); 

                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(Log.FormatException(ex, "not has account file ,create file err."));
                MessageBox.Show("创建用户数据错误." + ex.Message);
                return false;
            }
        }

        private bool ChkEmail()
        {
            SetMsg("", false);
            lblMsgTop.Text = "";
            if (cbxEmail.Text.Trim() == "")
            {
                cbxEmail.Focus();
                cbxEmail.SelectAll();
                SetMsg("请输入注册Email.", true);
                return false;
            }

            return true;
        }

        #endregion

        private void btnLogon_Click(object sender, EventArgs e)
        {
           if (!CheckEmailAndSet())
                return;

            string pw = txtPw.Text.Trim();
            if (pw == "")
            {
                txtPw.Focus();
                SetMsg("请输入密码", true);
                return;
            }

            loginCount++;
            if (!chkWebVerify.Checked)
                clientVeriCount++;

            //登录
            SetMsg("验证用户...", false);
            btnLogon.Enabled = false;
            Application.DoEvents();
            Logon(cbxEmail.Text.Trim(), pw);
            
        }

        private void SetMsg(string m, bool isRed)
        {
            lblMsg.Text = m;
            lblMsg.ForeColor = (isRed) ? System.Drawing.Color.Red : System.Drawing.Color.Black;
        }

        //取消
        private void bntCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        //忘记密码
        private void lblMissPw_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ConfigCenter.ResetPwUrl);
        }

        private void txtPw_TextChanged(object sender, EventArgs e)
        {
            SetMsg("", false);
        }

        private void lblReg_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ConfigCenter.RegUrl);
        }
    }
}
