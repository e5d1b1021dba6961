/*
 * Lets the user copy the resource database file to a backup folder, restore it from a chosen .bak
 * file, and save the automatic-backup folder setting. On load, the paths come from WUIConfig, and
 * the database path is resolved under the application startup folder. A restore first checks that
 * the chosen file belongs to the current account. It then keeps a temporary copy of the current
 * database, overwrites the database, and reloads configuration and data. If an IOException occurs
 * during that sequence, the temporary copy is copied back.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Admin {
    public sealed class FrmBak : Form {
        public FrmBak() {
            InitializeComponent();
        }

        /// <summary>
        /// Set only in FrmBak_Load, so backup and restore both rely on Load having run first.
        /// </summary>
        private string _dbPtah; // 资源库路径
        private string _bakPath; // 配置保存的备份文件存放位置

        private void FrmBak_Load(object sender, EventArgs e) {
            // The sync warning is shown only for accounts that are not free users.
            lblAync.Visible = !UserVerify.IsFreeUser;

            txtAutoBakPath.Text = WUIConfig.BakPath;
            // 设置当前资源库路径
            _dbPtah = Application.StartupPath + "\\" + WUIConfig.DBPath;
            _bakPath = WUIConfig.BakPath;

            txtBakPath.Text = _bakPath;
            // Both pickers open at the configured backup folder, so a first choice starts where
            // the last setting points.
            bakDg.SelectedPath = _bakPath; // 设置当前选择为上次配置的存放位置
            openDg.InitialDirectory = _bakPath;
            btnBak.Focus();
        }

        // 选择备份文件存放位置
        private void btnBakSelect_Click(object sender, EventArgs e) {
            if (bakDg.ShowDialog() != DialogResult.OK) return;
            txtBakPath.Text = bakDg.SelectedPath;
        }

        // 启动备份
        private void btnBak_Click(object sender, EventArgs e) {
            // 备份路径=txtPath.text+账户目录+文件名（账户_年月日-时分.bak）
            string path = txtBakPath.Text.Trim();
            // With no folder entered, the picker is shown but its result is not used, and no
            // backup is made on this click.
            if (path == string.Empty) { // 没有选择
                bakDg.ShowDialog();
                return;
            }
            // Each account gets its own subfolder, named by its email and created on demand.
            path = path + "\\" + UserVerify.UserEmail;
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            // A backup taken at 09:05 ends in "-0905.bak"; a second backup in the same minute gets
            // the same name and replaces the first because overwrite is true.
            path = path + "\\" + UserVerify.UserEmail + DateTime.Now.ToString("yyyyMMdd-HHmm") + ".bak";
            // 复制资源库
            try {
                File.Copy(_dbPtah, path, true);
                // The message is shown on InnerForm because this form closes right after.
                WUITool.DisFrmMsg("备份成功", WUIConfig.InnerForm);
                Close();
            }
            catch (IOException en) {
                WUITool.DisFrmMsg("备份失败!" + en.Message, this);
            }
        }

        // 选择恢复文件
        private void btnReSelect_Click(object sender, EventArgs e) {
            SelectRePath();
        }

        private void SelectRePath() {
            if (openDg.ShowDialog() != DialogResult.OK) return;
            txtRePath.Text = openDg.FileName;
        }

        // 执行恢复操作
        private void btnRe_Click(object sender, EventArgs e) {
            // 先验证账户一致性
            string path = txtRePath.Text.Trim();
            // A missing file opens the file picker instead, and the restore waits for another
            // click.
            if (!File.Exists(path)) {
                SelectRePath();
                return;
            }
            if (!TestAccountSame(path)) return;
            // 生成临时备份文件
            string tmpPath = Application.StartupPath + "\\temp\\reBakTemp" + DateTime.Now.Ticks.ToString() + ".bak";
            File.Copy(_dbPtah, tmpPath, true);

            try {
                File.Copy(path, _dbPtah, true);
                // Order matters: configuration is reloaded for the current account from the
                // restored file before the desk window is redrawn and the data is refreshed.
                new WUIConfig().InitConfig(UserVerify.UserEmail);
                new WUIConfig().ReDeskWin();
                new WUITool().DoDataRe();
                WUITool.DisFrmMsg("恢复成功", WUIConfig.InnerForm);
                Close();
            }
            catch (IOException en) {
                // Puts the pre-restore database back from the temporary copy, so a failed restore
                // leaves the old data in place.
                File.Copy(tmpPath, _dbPtah, true); // 还原资源库文件
                WUITool.DisFrmMsg("恢复失败!" + en.Message, this);
            }
        }

        // 验证账户一致性
        private bool TestAccountSame(string path) {
            try {
                // Reads the client configuration stored inside the backup file itself, not the
                // live database.
                NameValueCollection nv = new ConfigSys().GetClientConfigOfPath(path);
                // 验证失败
                string selAccount = nv["UserEmail"];
                // The comparison ignores case; a file without a UserEmail key yields null, which
                // throws and is reported by the catch below.
                if (selAccount.ToLower() != UserVerify.UserEmail.ToLower()) {
                    MessageBoxMy.WinMsg(this, "用于恢复的数据备份并非当前账户的数据，请更换！", MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception en) {
                MessageBoxMy.WinMsg(this, "备份文件异常，无法恢复，请更换！" + en.Message, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        // 选择自动备份存放目录
        private void btnBakPathSelect_Click(object sender, EventArgs e) {
            OpenBakPathSelect();
        }

        private void OpenBakPathSelect() {
            if (folderDg.ShowDialog() != DialogResult.OK) return;
            txtAutoBakPath.Text = folderDg.SelectedPath;
        }

        // 保存自动备份存放目录
        private void btnDataBak_Click(object sender, EventArgs e) {
            string tmpPath = txtAutoBakPath.Text.Trim();
            // A folder that does not exist opens the picker instead of saving.
            if (!Directory.Exists(tmpPath)) {
                OpenBakPathSelect();
                return;
            }
            // Stored in the shared WUIConfig.BakPath, which FrmBak_Load reads for every account.
            WUIConfig.BakPath = tmpPath;
            WUITool.DisFrmMsg("保存成功", this);
        }

        #region 关闭

        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        #endregion

        #region 设计器

        private IContainer components;
        private Button btnBakSelect;
        private TextBox txtBakPath;
        private Button btnBak;
        private Label lblBakMsg;
        private Button btnCancel;
        private Button btnReSelect;
        private Label label2;
        private TextBox txtRePath;
        private Label lblReMsg;
        private Button btnRe;
        private OpenFileDialog openDg;
        private Button btnBakPathSelect;
        private TextBox txtAutoBakPath;
        private Button btnDataBak;
        private FolderBrowserDialog folderDg;
        private FolderBrowserDialog bakDg;
        private Label lblAync;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            GroupBox groupBox1;
            Label label1;
            GroupBox groupBox2;
            TableLayoutPanel tableLayoutPanel1;
            GroupBox groupBox3;
            Label label5;
            Label label6;
            Label label10;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmBak));
            btnBakSelect = new Button();
            txtBakPath = new TextBox();
            btnBak = new Button();
            lblBakMsg = new Label();
            lblAync = new Label();
            btnReSelect = new Button();
            label2 = new Label();
            txtRePath = new TextBox();
            lblReMsg = new Label();
            btnRe = new Button();
            btnDataBak = new Button();
            btnBakPathSelect = new Button();
            txtAutoBakPath = new TextBox();
            btnCancel = new Button();
            openDg = new OpenFileDialog();
            folderDg = new FolderBrowserDialog();
            bakDg = new FolderBrowserDialog();
            groupBox1 = new GroupBox();
            label1 = new Label();
            groupBox2 = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            groupBox3 = new GroupBox();
            label5 = new Label();
            label6 = new Label();
            label10 = new Label();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // groupBox1
            groupBox1.BackColor = Color.Transparent;
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(btnBakSelect);
            groupBox1.Controls.Add(txtBakPath);
            groupBox1.Controls.Add(btnBak);
            groupBox1.Controls.Add(lblBakMsg);
            groupBox1.Dock = DockStyle.Top;
            groupBox1.Location = new Point(3, 5);
            groupBox1.Margin = new Padding(3, 5, 3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(539, 96);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "备  份";
            // label1
            label1.Location = new Point(36, 22);
            label1.Name = "label1";
            label1.Size = new Size(113, 12);
            label1.TabIndex = 11;
            label1.Text = "请选择备份存放地址";
            // btnBakSelect
            btnBakSelect.BackColor = SystemColors.Control;
            btnBakSelect.FlatStyle = FlatStyle.Flat;
            btnBakSelect.Location = new Point(379, 38);
            btnBakSelect.Name = "btnBakSelect";
            btnBakSelect.Size = new Size(53, 23);
            btnBakSelect.TabIndex = 0;
            btnBakSelect.Text = "选 择";
            btnBakSelect.UseVisualStyleBackColor = false;
            btnBakSelect.Click += btnBakSelect_Click;
            // txtBakPath
            txtBakPath.Location = new Point(38, 40);
            txtBakPath.Name = "txtBakPath";
            txtBakPath.Size = new Size(337, 21);
            txtBakPath.TabIndex = 2;
            txtBakPath.DoubleClick += btnBakSelect_Click;
            // btnBak
            btnBak.BackColor = SystemColors.Control;
            btnBak.FlatStyle = FlatStyle.Flat;
            btnBak.Location = new Point(451, 38);
            btnBak.Name = "btnBak";
            btnBak.Size = new Size(53, 23);
            btnBak.TabIndex = 1;
            btnBak.Text = "备 份";
            btnBak.UseVisualStyleBackColor = false;
            btnBak.Click += btnBak_Click;
            // lblBakMsg
            lblBakMsg.AutoSize = true;
            lblBakMsg.ForeColor = Color.Black;
            lblBakMsg.Location = new Point(36, 66);
            lblBakMsg.Name = "lblBakMsg";
            lblBakMsg.Size = new Size(228, 13);
            lblBakMsg.TabIndex = 7;
            lblBakMsg.Text = "选择备份保存目录后，点击‘备份’。";
            // groupBox2
            groupBox2.BackColor = Color.Transparent;
            groupBox2.Controls.Add(lblAync);
            groupBox2.Controls.Add(btnReSelect);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(txtRePath);
            groupBox2.Controls.Add(lblReMsg);
            groupBox2.Controls.Add(btnRe);
            groupBox2.Dock = DockStyle.Top;
            groupBox2.Location = new Point(3, 115);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(539, 92);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "恢  复";
            // lblAync
            lblAync.AutoSize = true;
            lblAync.ForeColor = Color.OrangeRed;
            lblAync.Location = new Point(141, 0);
            lblAync.Name = "lblAync";
            lblAync.Size = new Size(280, 13);
            lblAync.TabIndex = 13;
            lblAync.Text = "请注意：此账户是订购账户，会自动同步云数据";
            lblAync.Visible = false;
            // btnReSelect
            btnReSelect.BackColor = SystemColors.Control;
            btnReSelect.FlatStyle = FlatStyle.Flat;
            btnReSelect.Location = new Point(379, 39);
            btnReSelect.Name = "btnReSelect";
            btnReSelect.Size = new Size(53, 23);
            btnReSelect.TabIndex = 0;
            btnReSelect.Text = "选 择";
            btnReSelect.UseVisualStyleBackColor = false;
            btnReSelect.Click += btnReSelect_Click;
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(36, 24);
            label2.Name = "label2";
            label2.Size = new Size(189, 13);
            label2.TabIndex = 12;
            label2.Text = "请选择用来恢复数据的备份文件";
            // txtRePath
            txtRePath.Location = new Point(38, 41);
            txtRePath.Name = "txtRePath";
            txtRePath.Size = new Size(337, 21);
            txtRePath.TabIndex = 2;
            txtRePath.DoubleClick += btnReSelect_Click;
            // lblReMsg
            lblReMsg.AutoSize = true;
            lblReMsg.ForeColor = Color.Black;
            lblReMsg.Location = new Point(36, 68);
            lblReMsg.Name = "lblReMsg";
            lblReMsg.Size = new Size(267, 13);
            lblReMsg.TabIndex = 5;
            lblReMsg.Text = "选中用来恢复的备份文件后，点击‘恢复’。";
            // btnRe
            btnRe.BackColor = SystemColors.Control;
            btnRe.FlatStyle = FlatStyle.Flat;
            btnRe.Location = new Point(451, 39);
            btnRe.Name = "btnRe";
            btnRe.Size = new Size(53, 23);
            btnRe.TabIndex = 1;
            btnRe.Text = "恢 复";
            btnRe.UseVisualStyleBackColor = false;
            btnRe.Click += btnRe_Click;
            // tableLayoutPanel1
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(groupBox2, 0, 1);
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(groupBox3, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 34F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33F));
            tableLayoutPanel1.Size = new Size(545, 330);
            tableLayoutPanel1.TabIndex = 8;
            // groupBox3
            groupBox3.BackColor = Color.Transparent;
            groupBox3.Controls.Add(label5);
            groupBox3.Controls.Add(label6);
            groupBox3.Controls.Add(btnDataBak);
            groupBox3.Controls.Add(btnBakPathSelect);
            groupBox3.Controls.Add(label10);
            groupBox3.Controls.Add(txtAutoBakPath);
            groupBox3.Controls.Add(btnCancel);
            groupBox3.Dock = DockStyle.Fill;
            groupBox3.Location = new Point(3, 223);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(539, 104);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "自动备份设置";
            // label5
            label5.AutoSize = true;
            label5.ForeColor = SystemColors.ControlDarkDark;
            label5.Location = new Point(40, 77);
            label5.Name = "label5";
            label5.Size = new Size(371, 13);
            label5.TabIndex = 25;
            label5.Text = "为加强备份数据安全，备份目录建议设置到非系统盘、非安装盘";
            // label6
            label6.AutoSize = true;
            label6.ForeColor = SystemColors.ControlDarkDark;
            label6.Location = new Point(40, 61);
            label6.Name = "label6";
            label6.Size = new Size(326, 13);
            label6.TabIndex = 24;
            label6.Text = "软件关闭时自动备份，在以上文件夹保存最近3次的备份";
            // btnDataBak
            btnDataBak.BackColor = SystemColors.Control;
            btnDataBak.FlatStyle = FlatStyle.Flat;
            btnDataBak.Location = new Point(456, 35);
            btnDataBak.Name = "btnDataBak";
            btnDataBak.Size = new Size(53, 23);
            btnDataBak.TabIndex = 17;
            btnDataBak.Text = "保 存";
            btnDataBak.UseVisualStyleBackColor = false;
            btnDataBak.Click += btnDataBak_Click;
            // btnBakPathSelect
            btnBakPathSelect.AccessibleRole = AccessibleRole.None;
            btnBakPathSelect.BackColor = SystemColors.Control;
            btnBakPathSelect.FlatStyle = FlatStyle.Flat;
            btnBakPathSelect.Location = new Point(387, 35);
            btnBakPathSelect.Name = "btnBakPathSelect";
            btnBakPathSelect.Size = new Size(53, 23);
            btnBakPathSelect.TabIndex = 16;
            btnBakPathSelect.Text = "选 择";
            btnBakPathSelect.UseVisualStyleBackColor = false;
            btnBakPathSelect.Click += btnBakPathSelect_Click;
            // label10
            label10.AutoSize = true;
            label10.Location = new Point(41, 22);
            label10.Name = "label10";
            label10.Size = new Size(293, 13);
            label10.TabIndex = 14;
            label10.Text = "自动备份保存目录（系统配置，对所有账户有效）";
            // txtAutoBakPath
            txtAutoBakPath.Location = new Point(42, 37);
            txtAutoBakPath.Name = "txtAutoBakPath";
            txtAutoBakPath.Size = new Size(338, 21);
            txtAutoBakPath.TabIndex = 15;
            txtAutoBakPath.DoubleClick += btnBakPathSelect_Click;
            // btnCancel
            btnCancel.BackColor = SystemColors.Control;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Location = new Point(458, 72);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(53, 23);
            btnCancel.TabIndex = 13;
            btnCancel.Text = "关 闭";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // openDg
            openDg.Filter = "事务备份文件(*.bak)|*.bak|所有文件|*.*";
            openDg.Title = "选择备份文件";
            // folderDg
            folderDg.Description = "选择备份保存目录";
            // bakDg
            bakDg.Description = "选择备份保存目录";
            bakDg.RootFolder = Environment.SpecialFolder.MyComputer;
            // FrmBak
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.WhiteSmoke;
            CancelButton = btnCancel;
            ClientSize = new Size(545, 330);
            Controls.Add(tableLayoutPanel1);
            Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmBak";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "数据备份与恢复 Esc关闭";
            Load += FrmBak_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
