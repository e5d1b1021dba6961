namespace Selvetix.dorviRo.WinPc.WinUI.Admin
{
    public sealed partial class FrmSet
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSet));
            this.btnESave = new System.Windows.Forms.Button();
            this.chkEVerify = new System.Windows.Forms.CheckBox();
            this.chkESSL = new System.Windows.Forms.CheckBox();
            this.lblEMsg = new System.Windows.Forms.Label();
            this.txtEDisName = new System.Windows.Forms.TextBox();
            this.txtESmtpPort = new System.Windows.Forms.TextBox();
            this.txtESmtp = new System.Windows.Forms.TextBox();
            this.txtEUserName = new System.Windows.Forms.TextBox();
            this.txtEPw = new System.Windows.Forms.TextBox();
            this.btnSmtpTest = new System.Windows.Forms.Button();
            this.txtEEmail = new System.Windows.Forms.TextBox();
            this.btnSetEncrtyPw = new System.Windows.Forms.Button();
            this.cbxParnet = new Selvetix.dorviRo.WinPc.WinUI.Controls.ComboBoxEx();
            this.btnClearEvent = new System.Windows.Forms.Button();
            this.chkAutoLogin = new System.Windows.Forms.CheckBox();
            this.txtHotkeyOpenMainFrm = new Selvetix.dorviRo.WinPc.WinUI.Controls.HotkeySetText();
            this.txtHotkeyAddEv = new Selvetix.dorviRo.WinPc.WinUI.Controls.HotkeySetText();
            this.numRefreshInv = new System.Windows.Forms.NumericUpDown();
            this.btnAlarmWav = new System.Windows.Forms.Button();
            this.txtAlarmWav = new System.Windows.Forms.TextBox();
            this.chkDeskToolWin = new System.Windows.Forms.CheckBox();
            this.rbtnExit = new System.Windows.Forms.RadioButton();
            this.rbtnExitNo = new System.Windows.Forms.RadioButton();
            this.chkAutoRun = new System.Windows.Forms.CheckBox();
            this.tbCon = new System.Windows.Forms.TabControl();
            this.tpAccount = new System.Windows.Forms.TabPage();
            this.tpSys = new System.Windows.Forms.TabPage();
            this.tpEmail = new System.Windows.Forms.TabPage();
            this.tpKey = new System.Windows.Forms.TabPage();
            this.opdAlarmWav = new System.Windows.Forms.OpenFileDialog();
            System.Windows.Forms.GroupBox groupBox1;
            System.Windows.Forms.Label label31;
            System.Windows.Forms.Label label24;
            System.Windows.Forms.Label label23;
            System.Windows.Forms.Label label22;
            System.Windows.Forms.Label label21;
            System.Windows.Forms.Label label20;
            System.Windows.Forms.Label label19;
            System.Windows.Forms.Label label18;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.GroupBox groupBox2;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label36;
            System.Windows.Forms.Label label29;
            System.Windows.Forms.Label label26;
            System.Windows.Forms.Label label14;
            System.Windows.Forms.GroupBox groupBox3;
            System.Windows.Forms.Label label32;
            System.Windows.Forms.Label label12;
            System.Windows.Forms.Label label11;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.GroupBox groupBox4;
            System.Windows.Forms.Label label25;
            System.Windows.Forms.Label label33;
            System.Windows.Forms.Label label34;
            System.Windows.Forms.Label label35;
            System.Windows.Forms.Label label30;
            System.Windows.Forms.Label label15;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label7;
            groupBox1 = new System.Windows.Forms.GroupBox();
            label31 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            label29 = new System.Windows.Forms.Label();
            label26 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            groupBox3 = new System.Windows.Forms.GroupBox();
            label32 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            label25 = new System.Windows.Forms.Label();
            label33 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRefreshInv)).BeginInit();
            this.tbCon.SuspendLayout();
            this.tpAccount.SuspendLayout();
            this.tpSys.SuspendLayout();
            this.tpEmail.SuspendLayout();
            this.tpKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.Color.Transparent;
            groupBox1.Controls.Add(label31);
            groupBox1.Controls.Add(this.btnESave);
            groupBox1.Controls.Add(this.chkEVerify);
            groupBox1.Controls.Add(this.chkESSL);
            groupBox1.Controls.Add(this.lblEMsg);
            groupBox1.Controls.Add(label24);
            groupBox1.Controls.Add(label23);
            groupBox1.Controls.Add(this.txtEDisName);
            groupBox1.Controls.Add(this.txtESmtpPort);
            groupBox1.Controls.Add(this.txtESmtp);
            groupBox1.Controls.Add(this.txtEUserName);
            groupBox1.Controls.Add(this.txtEPw);
            groupBox1.Controls.Add(this.btnSmtpTest);
            groupBox1.Controls.Add(label22);
            groupBox1.Controls.Add(label21);
            groupBox1.Controls.Add(label20);
            groupBox1.Controls.Add(label19);
            groupBox1.Controls.Add(label18);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(this.txtEEmail);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(label5);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(474, 393);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.ForeColor = System.Drawing.SystemColors.ControlText;
            label31.Location = new System.Drawing.Point(21, 34);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(127, 15);
            label31.TabIndex = 63;
            label31.Text = "此配置只针对当前账户";
            // 
            // btnESave
            // 
            this.btnESave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnESave.Location = new System.Drawing.Point(147, 361);
            this.btnESave.Name = "btnESave";
            this.btnESave.Size = new System.Drawing.Size(132, 23);
            this.btnESave.TabIndex = 19;
            this.btnESave.Text = "保  存(&S)";
            this.btnESave.UseVisualStyleBackColor = true;
            this.btnESave.Click += new System.EventHandler(this.btnESave_Click);
            // 
            // chkEVerify
            // 
            this.chkEVerify.AutoSize = true;
            this.chkEVerify.Checked = true;
            this.chkEVerify.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEVerify.Location = new System.Drawing.Point(210, 256);
            this.chkEVerify.Name = "chkEVerify";
            this.chkEVerify.Size = new System.Drawing.Size(126, 19);
            this.chkEVerify.TabIndex = 9;
            this.chkEVerify.Text = "服务器需要验证(&V)";
            this.chkEVerify.UseVisualStyleBackColor = true;
            // 
            // chkESSL
            // 
            this.chkESSL.AutoSize = true;
            this.chkESSL.Location = new System.Drawing.Point(263, 205);
            this.chkESSL.Name = "chkESSL";
            this.chkESSL.Size = new System.Drawing.Size(190, 19);
            this.chkESSL.TabIndex = 8;
            this.chkESSL.Text = "此服务器要求使用安全连接SSL";
            this.chkESSL.UseVisualStyleBackColor = true;
            // 
            // lblEMsg
            // 
            this.lblEMsg.AutoSize = true;
            this.lblEMsg.Location = new System.Drawing.Point(21, 341);
            this.lblEMsg.Name = "lblEMsg";
            this.lblEMsg.Size = new System.Drawing.Size(32, 15);
            this.lblEMsg.TabIndex = 18;
            this.lblEMsg.Text = "msg";
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            label24.Location = new System.Drawing.Point(21, 64);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(57, 12);
            label24.TabIndex = 17;
            label24.Text = "用户信息";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            label23.Location = new System.Drawing.Point(21, 153);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(70, 12);
            label23.TabIndex = 16;
            label23.Text = "服务器信息";
            // 
            // txtEDisName
            // 
            this.txtEDisName.Location = new System.Drawing.Point(210, 114);
            this.txtEDisName.Name = "txtEDisName";
            this.txtEDisName.Size = new System.Drawing.Size(205, 23);
            this.txtEDisName.TabIndex = 3;
            // 
            // txtESmtpPort
            // 
            this.txtESmtpPort.Location = new System.Drawing.Point(210, 202);
            this.txtESmtpPort.Name = "txtESmtpPort";
            this.txtESmtpPort.Size = new System.Drawing.Size(41, 23);
            this.txtESmtpPort.TabIndex = 7;
            this.txtESmtpPort.Text = "25";
            this.txtESmtpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtESmtp
            // 
            this.txtESmtp.Location = new System.Drawing.Point(210, 176);
            this.txtESmtp.Name = "txtESmtp";
            this.txtESmtp.Size = new System.Drawing.Size(205, 23);
            this.txtESmtp.TabIndex = 5;
            // 
            // txtEUserName
            // 
            this.txtEUserName.Location = new System.Drawing.Point(210, 278);
            this.txtEUserName.Name = "txtEUserName";
            this.txtEUserName.Size = new System.Drawing.Size(205, 23);
            this.txtEUserName.TabIndex = 11;
            // 
            // txtEPw
            // 
            this.txtEPw.Location = new System.Drawing.Point(210, 306);
            this.txtEPw.MaxLength = 50;
            this.txtEPw.Name = "txtEPw";
            this.txtEPw.PasswordChar = '*';
            this.txtEPw.Size = new System.Drawing.Size(205, 23);
            this.txtEPw.TabIndex = 13;
            this.txtEPw.UseSystemPasswordChar = true;
            // 
            // btnSmtpTest
            // 
            this.btnSmtpTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSmtpTest.Location = new System.Drawing.Point(309, 361);
            this.btnSmtpTest.Name = "btnSmtpTest";
            this.btnSmtpTest.Size = new System.Drawing.Size(132, 23);
            this.btnSmtpTest.TabIndex = 15;
            this.btnSmtpTest.Text = "测  试(&T)";
            this.btnSmtpTest.UseVisualStyleBackColor = true;
            this.btnSmtpTest.Click += new System.EventHandler(this.btnSmtpTest_Click);
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(21, 206);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(168, 15);
            label22.TabIndex = 6;
            label22.Text = "发送邮件服务器(SMTP)端口号";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(21, 309);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(31, 15);
            label21.TabIndex = 12;
            label21.Text = "密码";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(21, 282);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(43, 15);
            label20.TabIndex = 10;
            label20.Text = "用户名";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            label19.Location = new System.Drawing.Point(21, 238);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(57, 12);
            label19.TabIndex = 5;
            label19.Text = "登录信息";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(21, 181);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(132, 15);
            label18.TabIndex = 4;
            label18.Text = "发送邮件服务器(SMTP)";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(21, 117);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(55, 15);
            label10.TabIndex = 2;
            label10.Text = "显示姓名";
            // 
            // txtEEmail
            // 
            this.txtEEmail.Location = new System.Drawing.Point(210, 87);
            this.txtEEmail.Name = "txtEEmail";
            this.txtEEmail.Size = new System.Drawing.Size(205, 23);
            this.txtEEmail.TabIndex = 1;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(21, 91);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(86, 15);
            label6.TabIndex = 0;
            label6.Text = "发送邮件Email";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(19, 15);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(435, 15);
            label5.TabIndex = 0;
            label5.Text = "软件使用此设置发送Email，设置方法请参考OutLook，或咨询您的Email 提供商";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.btnSetEncrtyPw);
            groupBox2.Controls.Add(this.cbxParnet);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(label36);
            groupBox2.Controls.Add(label29);
            groupBox2.Controls.Add(label26);
            groupBox2.Controls.Add(label14);
            groupBox2.Controls.Add(this.btnClearEvent);
            groupBox2.Controls.Add(this.chkAutoLogin);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Location = new System.Drawing.Point(3, 3);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(474, 393);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            // 
            // btnSetEncrtyPw
            // 
            this.btnSetEncrtyPw.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetEncrtyPw.FlatAppearance.BorderSize = 0;
            this.btnSetEncrtyPw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetEncrtyPw.Location = new System.Drawing.Point(157, 241);
            this.btnSetEncrtyPw.Name = "btnSetEncrtyPw";
            this.btnSetEncrtyPw.Size = new System.Drawing.Size(129, 24);
            this.btnSetEncrtyPw.TabIndex = 65;
            this.btnSetEncrtyPw.Text = "设置加密密码";
            this.btnSetEncrtyPw.UseVisualStyleBackColor = false;
            this.btnSetEncrtyPw.Click += new System.EventHandler(this.btnSetEncrtyPw_Click);
            // 
            // cbxParnet
            // 
            this.cbxParnet.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxParnet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxParnet.FormattingEnabled = true;
            this.cbxParnet.ItemHeight = 20;
            this.cbxParnet.Location = new System.Drawing.Point(128, 121);
            this.cbxParnet.Name = "cbxParnet";
            this.cbxParnet.Size = new System.Drawing.Size(213, 26);
            this.cbxParnet.TabIndex = 1;
            this.cbxParnet.SelectedIndexChanged += new System.EventHandler(this.cbxParnet_SelectedIndexChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(45, 124);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(79, 15);
            label1.TabIndex = 64;
            label1.Text = "默认文件夹：";
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.ForeColor = System.Drawing.Color.DarkRed;
            label36.Location = new System.Drawing.Point(67, 337);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(271, 15);
            label36.TabIndex = 63;
            label36.Text = "注意：清空后，同步时会删除网络云中相同的数据";
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Location = new System.Drawing.Point(81, 77);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(43, 15);
            label29.TabIndex = 0;
            label29.Text = "登录：";
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.ForeColor = System.Drawing.SystemColors.ControlText;
            label26.Location = new System.Drawing.Point(129, 21);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(139, 15);
            label26.TabIndex = 62;
            label26.Text = "以下配置只针对当前账户";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label14.Location = new System.Drawing.Point(67, 319);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(347, 15);
            label14.TabIndex = 60;
            label14.Text = "彻底删除所有事情、桌面窗口、快捷按钮，不影响文件夹和标签!";
            // 
            // btnClearEvent
            // 
            this.btnClearEvent.BackColor = System.Drawing.SystemColors.Control;
            this.btnClearEvent.FlatAppearance.BorderSize = 0;
            this.btnClearEvent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearEvent.Location = new System.Drawing.Point(128, 287);
            this.btnClearEvent.Name = "btnClearEvent";
            this.btnClearEvent.Size = new System.Drawing.Size(192, 24);
            this.btnClearEvent.TabIndex = 2;
            this.btnClearEvent.Text = "清空当前用户所有事情";
            this.btnClearEvent.UseVisualStyleBackColor = false;
            this.btnClearEvent.Click += new System.EventHandler(this.btnClearEvent_Click);
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.AutoSize = true;
            this.chkAutoLogin.Location = new System.Drawing.Point(131, 76);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Size = new System.Drawing.Size(146, 19);
            this.chkAutoLogin.TabIndex = 0;
            this.chkAutoLogin.Text = "此账户登录时自动登录";
            this.chkAutoLogin.UseVisualStyleBackColor = true;
            this.chkAutoLogin.CheckedChanged += new System.EventHandler(this.chkAutoLogin_CheckedChanged);
            // 
            // groupBox3
            // 
            groupBox3.BackColor = System.Drawing.Color.Transparent;
            groupBox3.Controls.Add(label32);
            groupBox3.Controls.Add(this.txtHotkeyOpenMainFrm);
            groupBox3.Controls.Add(this.txtHotkeyAddEv);
            groupBox3.Controls.Add(label12);
            groupBox3.Controls.Add(label11);
            groupBox3.Controls.Add(label9);
            groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox3.Location = new System.Drawing.Point(3, 3);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(474, 393);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.ForeColor = System.Drawing.SystemColors.ControlText;
            label32.Location = new System.Drawing.Point(143, 19);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(139, 15);
            label32.TabIndex = 64;
            label32.Text = "以下配置对整个软件有效";
            // 
            // txtHotkeyOpenMainFrm
            // 
            this.txtHotkeyOpenMainFrm.BackColor = System.Drawing.Color.White;
            this.txtHotkeyOpenMainFrm.BorderColor = System.Drawing.Color.DimGray;
            this.txtHotkeyOpenMainFrm.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtHotkeyOpenMainFrm.BtnFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtHotkeyOpenMainFrm.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtHotkeyOpenMainFrm.BtnHoverImg = null;
            this.txtHotkeyOpenMainFrm.BtnImg = ((System.Drawing.Image)(resources.GetObject("txtHotkeyOpenMainFrm.BtnImg")));
            this.txtHotkeyOpenMainFrm.BtnText = "";
            this.txtHotkeyOpenMainFrm.BtnToolTip = "";
            this.txtHotkeyOpenMainFrm.BtnVisible = true;
            this.txtHotkeyOpenMainFrm.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtHotkeyOpenMainFrm.HotkeyString = "";
            this.txtHotkeyOpenMainFrm.IsDisBtnAll = true;
            this.txtHotkeyOpenMainFrm.Location = new System.Drawing.Point(120, 126);
            this.txtHotkeyOpenMainFrm.Margin = new System.Windows.Forms.Padding(4);
            this.txtHotkeyOpenMainFrm.Name = "txtHotkeyOpenMainFrm";
            this.txtHotkeyOpenMainFrm.Padding = new System.Windows.Forms.Padding(1);
            this.txtHotkeyOpenMainFrm.PrompteText = "无   按 Ctrl/Shift/Alt/F*/字符/数字键 设置";
            this.txtHotkeyOpenMainFrm.PromptFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtHotkeyOpenMainFrm.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtHotkeyOpenMainFrm.Size = new System.Drawing.Size(297, 28);
            this.txtHotkeyOpenMainFrm.TabIndex = 20;
            this.txtHotkeyOpenMainFrm.txtMainMarginTop = 3;
            // 
            // txtHotkeyAddEv
            // 
            this.txtHotkeyAddEv.BackColor = System.Drawing.Color.White;
            this.txtHotkeyAddEv.BorderColor = System.Drawing.Color.DimGray;
            this.txtHotkeyAddEv.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtHotkeyAddEv.BtnFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtHotkeyAddEv.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtHotkeyAddEv.BtnHoverImg = null;
            this.txtHotkeyAddEv.BtnImg = ((System.Drawing.Image)(resources.GetObject("txtHotkeyAddEv.BtnImg")));
            this.txtHotkeyAddEv.BtnText = "";
            this.txtHotkeyAddEv.BtnToolTip = "";
            this.txtHotkeyAddEv.BtnVisible = true;
            this.txtHotkeyAddEv.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtHotkeyAddEv.HotkeyString = "";
            this.txtHotkeyAddEv.IsDisBtnAll = true;
            this.txtHotkeyAddEv.Location = new System.Drawing.Point(120, 82);
            this.txtHotkeyAddEv.Margin = new System.Windows.Forms.Padding(4);
            this.txtHotkeyAddEv.Name = "txtHotkeyAddEv";
            this.txtHotkeyAddEv.Padding = new System.Windows.Forms.Padding(1);
            this.txtHotkeyAddEv.PrompteText = "无   按 Ctrl/Shift/Alt/F*/字符/数字键 设置";
            this.txtHotkeyAddEv.PromptFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtHotkeyAddEv.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtHotkeyAddEv.Size = new System.Drawing.Size(297, 28);
            this.txtHotkeyAddEv.TabIndex = 18;
            this.txtHotkeyAddEv.txtMainMarginTop = 3;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label12.Location = new System.Drawing.Point(34, 132);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(79, 15);
            label12.TabIndex = 19;
            label12.Text = "显示主窗口：";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label11.Location = new System.Drawing.Point(46, 88);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(67, 15);
            label11.TabIndex = 17;
            label11.Text = "添加事务：";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            label9.Location = new System.Drawing.Point(19, 56);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(83, 12);
            label9.TabIndex = 16;
            label9.Text = "全局快捷键：";
            // 
            // groupBox4
            // 
            groupBox4.BackColor = System.Drawing.Color.Transparent;
            groupBox4.Controls.Add(label34);
            groupBox4.Controls.Add(this.numRefreshInv);
            groupBox4.Controls.Add(label35);
            groupBox4.Controls.Add(this.btnAlarmWav);
            groupBox4.Controls.Add(this.txtAlarmWav);
            groupBox4.Controls.Add(label33);
            groupBox4.Controls.Add(label30);
            groupBox4.Controls.Add(this.chkDeskToolWin);
            groupBox4.Controls.Add(label25);
            groupBox4.Controls.Add(this.rbtnExit);
            groupBox4.Controls.Add(this.rbtnExitNo);
            groupBox4.Controls.Add(label8);
            groupBox4.Controls.Add(label7);
            groupBox4.Controls.Add(this.chkAutoRun);
            groupBox4.Controls.Add(label15);
            groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox4.Location = new System.Drawing.Point(0, 0);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(480, 399);
            groupBox4.TabIndex = 0;
            groupBox4.TabStop = false;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(40, 146);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(79, 15);
            label25.TabIndex = 5;
            label25.Text = "桌面小工具：";
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Location = new System.Drawing.Point(28, 236);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(91, 15);
            label33.TabIndex = 9;
            label33.Text = "事务提醒声音：";
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label34.Location = new System.Drawing.Point(223, 191);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(223, 15);
            label34.TabIndex = 66;
            label34.Text = "分钟自动刷新一次，以自动显示到期事务";
            // 
            // numRefreshInv
            // 
            this.numRefreshInv.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numRefreshInv.Location = new System.Drawing.Point(135, 185);
            this.numRefreshInv.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numRefreshInv.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numRefreshInv.Name = "numRefreshInv";
            this.numRefreshInv.Size = new System.Drawing.Size(85, 23);
            this.numRefreshInv.TabIndex = 8;
            this.numRefreshInv.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numRefreshInv.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numRefreshInv.ValueChanged += new System.EventHandler(this.numRefreshInv_ValueChanged);
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(28, 189);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(91, 15);
            label35.TabIndex = 7;
            label35.Text = "事务自动刷新：";
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.ForeColor = System.Drawing.SystemColors.ControlText;
            label30.Location = new System.Drawing.Point(133, 25);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(139, 15);
            label30.TabIndex = 63;
            label30.Text = "以下配置对整个软件有效";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label15.Location = new System.Drawing.Point(151, 81);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(247, 15);
            label15.TabIndex = 31;
            label15.Text = "如杀毒软件提示，请允许设置系统开机启动项";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(28, 105);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(91, 15);
            label8.TabIndex = 2;
            label8.Text = "关闭主窗口时：";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(76, 67);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(43, 15);
            label7.TabIndex = 0;
            label7.Text = "开机：";
            // 
            // btnAlarmWav
            // 
            this.btnAlarmWav.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlarmWav.Location = new System.Drawing.Point(374, 231);
            this.btnAlarmWav.Name = "btnAlarmWav";
            this.btnAlarmWav.Size = new System.Drawing.Size(75, 23);
            this.btnAlarmWav.TabIndex = 11;
            this.btnAlarmWav.Text = "选 择";
            this.btnAlarmWav.UseVisualStyleBackColor = true;
            this.btnAlarmWav.Click += new System.EventHandler(this.btnAlarmWav_Click);
            // 
            // txtAlarmWav
            // 
            this.txtAlarmWav.Location = new System.Drawing.Point(135, 232);
            this.txtAlarmWav.Name = "txtAlarmWav";
            this.txtAlarmWav.ReadOnly = true;
            this.txtAlarmWav.Size = new System.Drawing.Size(233, 23);
            this.txtAlarmWav.TabIndex = 10;
            this.txtAlarmWav.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtAlarmWav_MouseDoubleClick);
            // 
            // chkDeskToolWin
            // 
            this.chkDeskToolWin.AutoSize = true;
            this.chkDeskToolWin.Location = new System.Drawing.Point(135, 145);
            this.chkDeskToolWin.Name = "chkDeskToolWin";
            this.chkDeskToolWin.Size = new System.Drawing.Size(122, 19);
            this.chkDeskToolWin.TabIndex = 6;
            this.chkDeskToolWin.Text = "显示桌面工具窗口";
            this.chkDeskToolWin.UseVisualStyleBackColor = true;
            this.chkDeskToolWin.CheckedChanged += new System.EventHandler(this.chkDeskToolWin_CheckedChanged);
            // 
            // rbtnExit
            // 
            this.rbtnExit.AutoSize = true;
            this.rbtnExit.Location = new System.Drawing.Point(369, 105);
            this.rbtnExit.Name = "rbtnExit";
            this.rbtnExit.Size = new System.Drawing.Size(73, 19);
            this.rbtnExit.TabIndex = 4;
            this.rbtnExit.Text = "退出程序";
            this.rbtnExit.UseVisualStyleBackColor = true;
            // 
            // rbtnExitNo
            // 
            this.rbtnExitNo.AutoSize = true;
            this.rbtnExitNo.Checked = true;
            this.rbtnExitNo.Location = new System.Drawing.Point(135, 104);
            this.rbtnExitNo.Name = "rbtnExitNo";
            this.rbtnExitNo.Size = new System.Drawing.Size(217, 19);
            this.rbtnExitNo.TabIndex = 3;
            this.rbtnExitNo.TabStop = true;
            this.rbtnExitNo.Text = "隐藏到任务栏通知区域，不退出程序";
            this.rbtnExitNo.UseVisualStyleBackColor = true;
            this.rbtnExitNo.CheckedChanged += new System.EventHandler(this.rbtnExitNo_CheckedChanged);
            // 
            // chkAutoRun
            // 
            this.chkAutoRun.AutoSize = true;
            this.chkAutoRun.Location = new System.Drawing.Point(135, 63);
            this.chkAutoRun.Name = "chkAutoRun";
            this.chkAutoRun.Size = new System.Drawing.Size(167, 19);
            this.chkAutoRun.TabIndex = 1;
            this.chkAutoRun.Text = "Windows登录后自动启动 ";
            this.chkAutoRun.UseVisualStyleBackColor = true;
            this.chkAutoRun.CheckedChanged += new System.EventHandler(this.chkAutoRun_CheckedChanged);
            // 
            // tbCon
            // 
            this.tbCon.Controls.Add(this.tpAccount);
            this.tbCon.Controls.Add(this.tpSys);
            this.tbCon.Controls.Add(this.tpEmail);
            this.tbCon.Controls.Add(this.tpKey);
            this.tbCon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCon.HotTrack = true;
            this.tbCon.Location = new System.Drawing.Point(0, 0);
            this.tbCon.Margin = new System.Windows.Forms.Padding(0);
            this.tbCon.Name = "tbCon";
            this.tbCon.SelectedIndex = 0;
            this.tbCon.Size = new System.Drawing.Size(488, 427);
            this.tbCon.TabIndex = 0;
            // 
            // tpAccount
            // 
            this.tpAccount.BackColor = System.Drawing.SystemColors.Control;
            this.tpAccount.Controls.Add(groupBox2);
            this.tpAccount.Location = new System.Drawing.Point(4, 24);
            this.tpAccount.Name = "tpAccount";
            this.tpAccount.Padding = new System.Windows.Forms.Padding(3);
            this.tpAccount.Size = new System.Drawing.Size(480, 399);
            this.tpAccount.TabIndex = 0;
            this.tpAccount.Text = " 当前账户选项 ";
            // 
            // tpSys
            // 
            this.tpSys.BackColor = System.Drawing.SystemColors.Control;
            this.tpSys.Controls.Add(groupBox4);
            this.tpSys.Location = new System.Drawing.Point(4, 24);
            this.tpSys.Name = "tpSys";
            this.tpSys.Size = new System.Drawing.Size(480, 399);
            this.tpSys.TabIndex = 3;
            this.tpSys.Text = " 系统选项 ";
            // 
            // tpEmail
            // 
            this.tpEmail.BackColor = System.Drawing.SystemColors.Control;
            this.tpEmail.Controls.Add(groupBox1);
            this.tpEmail.Location = new System.Drawing.Point(4, 24);
            this.tpEmail.Name = "tpEmail";
            this.tpEmail.Padding = new System.Windows.Forms.Padding(3);
            this.tpEmail.Size = new System.Drawing.Size(480, 399);
            this.tpEmail.TabIndex = 1;
            this.tpEmail.Text = " 邮件";
            // 
            // tpKey
            // 
            this.tpKey.BackColor = System.Drawing.SystemColors.Control;
            this.tpKey.Controls.Add(groupBox3);
            this.tpKey.Location = new System.Drawing.Point(4, 24);
            this.tpKey.Name = "tpKey";
            this.tpKey.Padding = new System.Windows.Forms.Padding(3);
            this.tpKey.Size = new System.Drawing.Size(480, 399);
            this.tpKey.TabIndex = 2;
            this.tpKey.Text = " 快捷键 ";
            // 
            // opdAlarmWav
            // 
            this.opdAlarmWav.AddExtension = false;
            this.opdAlarmWav.Filter = "声音文件(*.wav)|*.wav";
            this.opdAlarmWav.Title = "选择事务提醒声音文件";
            // 
            // FrmSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(488, 427);
            this.Controls.Add(this.tbCon);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置与选项 Esc关闭";
            this.Load += new System.EventHandler(this.FrmSet_Load);
            this.Shown += new System.EventHandler(this.FrmSet_Shown);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRefreshInv)).EndInit();
            this.tbCon.ResumeLayout(false);
            this.tpAccount.ResumeLayout(false);
            this.tpSys.ResumeLayout(false);
            this.tpEmail.ResumeLayout(false);
            this.tpKey.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tbCon;
        private System.Windows.Forms.TabPage tpAccount;
        private System.Windows.Forms.TabPage tpEmail;
        private System.Windows.Forms.TextBox txtEEmail;
        private System.Windows.Forms.TextBox txtEDisName;
        private System.Windows.Forms.TextBox txtESmtpPort;
        private System.Windows.Forms.TextBox txtESmtp;
        private System.Windows.Forms.TextBox txtEUserName;
        private System.Windows.Forms.TextBox txtEPw;
        private System.Windows.Forms.Button btnSmtpTest;
        private System.Windows.Forms.Label lblEMsg;
        private System.Windows.Forms.CheckBox chkEVerify;
        private System.Windows.Forms.CheckBox chkESSL;
        private System.Windows.Forms.Button btnESave;
        private System.Windows.Forms.TabPage tpKey;
        private Controls.HotkeySetText txtHotkeyOpenMainFrm;
        private Controls.HotkeySetText txtHotkeyAddEv;
        private System.Windows.Forms.CheckBox chkAutoLogin;
        private System.Windows.Forms.TabPage tpSys;
        private System.Windows.Forms.Button btnClearEvent;
        private System.Windows.Forms.CheckBox chkDeskToolWin;
        private System.Windows.Forms.RadioButton rbtnExit;
        private System.Windows.Forms.RadioButton rbtnExitNo;
        private System.Windows.Forms.CheckBox chkAutoRun;
        private System.Windows.Forms.Button btnAlarmWav;
        private System.Windows.Forms.OpenFileDialog opdAlarmWav;
        private System.Windows.Forms.NumericUpDown numRefreshInv;
        private System.Windows.Forms.TextBox txtAlarmWav;
        private Controls.ComboBoxEx cbxParnet;
        private System.Windows.Forms.Button btnSetEncrtyPw;
    }
}
