using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    partial class FrmSetTime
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.LinkLabel linkLabel1;
            System.Windows.Forms.LinkLabel linkLabel2;
            System.Windows.Forms.LinkLabel linkLabel3;
            System.Windows.Forms.LinkLabel linkLabel4;
            System.Windows.Forms.LinkLabel linkLabel5;
            System.Windows.Forms.LinkLabel linkLabel6;
            System.Windows.Forms.LinkLabel linkLabel7;
            System.Windows.Forms.LinkLabel linkLabel8;
            System.Windows.Forms.LinkLabel linkLabel9;
            System.Windows.Forms.LinkLabel linkLabel10;
            System.Windows.Forms.LinkLabel linkLabel11;
            System.Windows.Forms.GroupBox gbFix;
            System.Windows.Forms.LinkLabel linkLabel17;
            System.Windows.Forms.LinkLabel linkLabel16;
            System.Windows.Forms.LinkLabel linkLabel15;
            System.Windows.Forms.LinkLabel linkLabel14;
            System.Windows.Forms.LinkLabel lnkClear;
            System.Windows.Forms.LinkLabel linkLabel12;
            System.Windows.Forms.LinkLabel linkLabel13;
            System.Windows.Forms.LinkLabel linkLabel18;
            System.Windows.Forms.LinkLabel linkLabel19;
            System.Windows.Forms.LinkLabel linkLabel20;
            System.Windows.Forms.LinkLabel linkLabel21;
            System.Windows.Forms.LinkLabel linkLabel22;
            System.Windows.Forms.LinkLabel linkLabel23;
            System.Windows.Forms.LinkLabel linkLabel24;
            System.Windows.Forms.LinkLabel linkLabel25;
            System.Windows.Forms.LinkLabel linkLabel26;
            System.Windows.Forms.LinkLabel linkLabel27;
            System.Windows.Forms.LinkLabel linkLabel28;
            this.chkStart = new System.Windows.Forms.CheckBox();
            this.chkEnd = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dtpEnd = new Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker();
            this.dtpStart = new Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            linkLabel1 = new System.Windows.Forms.LinkLabel();
            linkLabel2 = new System.Windows.Forms.LinkLabel();
            linkLabel3 = new System.Windows.Forms.LinkLabel();
            linkLabel4 = new System.Windows.Forms.LinkLabel();
            linkLabel5 = new System.Windows.Forms.LinkLabel();
            linkLabel6 = new System.Windows.Forms.LinkLabel();
            linkLabel7 = new System.Windows.Forms.LinkLabel();
            linkLabel8 = new System.Windows.Forms.LinkLabel();
            linkLabel9 = new System.Windows.Forms.LinkLabel();
            linkLabel10 = new System.Windows.Forms.LinkLabel();
            linkLabel11 = new System.Windows.Forms.LinkLabel();
            gbFix = new System.Windows.Forms.GroupBox();
            linkLabel17 = new System.Windows.Forms.LinkLabel();
            linkLabel16 = new System.Windows.Forms.LinkLabel();
            linkLabel15 = new System.Windows.Forms.LinkLabel();
            linkLabel14 = new System.Windows.Forms.LinkLabel();
            lnkClear = new System.Windows.Forms.LinkLabel();
            linkLabel12 = new System.Windows.Forms.LinkLabel();
            linkLabel13 = new System.Windows.Forms.LinkLabel();
            linkLabel18 = new System.Windows.Forms.LinkLabel();
            linkLabel19 = new System.Windows.Forms.LinkLabel();
            linkLabel20 = new System.Windows.Forms.LinkLabel();
            linkLabel21 = new System.Windows.Forms.LinkLabel();
            linkLabel22 = new System.Windows.Forms.LinkLabel();
            linkLabel23 = new System.Windows.Forms.LinkLabel();
            linkLabel24 = new System.Windows.Forms.LinkLabel();
            linkLabel25 = new System.Windows.Forms.LinkLabel();
            linkLabel26 = new System.Windows.Forms.LinkLabel();
            linkLabel27 = new System.Windows.Forms.LinkLabel();
            linkLabel28 = new System.Windows.Forms.LinkLabel();
            gbFix.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(13, 18);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(41, 15);
            label1.TabIndex = 1;
            label1.Text = "开始&S:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(200, 18);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(41, 15);
            label2.TabIndex = 3;
            label2.Text = "截止&E:";
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new System.Drawing.Point(10, 40);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(55, 15);
            linkLabel1.TabIndex = 2;
            linkLabel1.TabStop = true;
            linkLabel1.Tag = "1d";
            linkLabel1.Text = "推迟一天";
            linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkLabel2
            // 
            linkLabel2.AutoSize = true;
            linkLabel2.Location = new System.Drawing.Point(76, 40);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new System.Drawing.Size(55, 15);
            linkLabel2.TabIndex = 3;
            linkLabel2.TabStop = true;
            linkLabel2.Tag = "2d";
            linkLabel2.Text = "推迟两天";
            linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkLabel3
            // 
            linkLabel3.AutoSize = true;
            linkLabel3.Location = new System.Drawing.Point(142, 40);
            linkLabel3.Name = "linkLabel3";
            linkLabel3.Size = new System.Drawing.Size(55, 15);
            linkLabel3.TabIndex = 4;
            linkLabel3.TabStop = true;
            linkLabel3.Tag = "3d";
            linkLabel3.Text = "推迟三天";
            linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkLabel4
            // 
            linkLabel4.AutoSize = true;
            linkLabel4.Location = new System.Drawing.Point(202, 61);
            linkLabel4.Name = "linkLabel4";
            linkLabel4.Size = new System.Drawing.Size(67, 15);
            linkLabel4.TabIndex = 9;
            linkLabel4.TabStop = true;
            linkLabel4.Tag = "1w";
            linkLabel4.Text = "推迟到下周";
            linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkLabel5
            // 
            linkLabel5.AutoSize = true;
            linkLabel5.Location = new System.Drawing.Point(274, 61);
            linkLabel5.Name = "linkLabel5";
            linkLabel5.Size = new System.Drawing.Size(67, 15);
            linkLabel5.TabIndex = 10;
            linkLabel5.TabStop = true;
            linkLabel5.Tag = "1m";
            linkLabel5.Text = "推迟到下月";
            linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkLabel6
            // 
            linkLabel6.AutoSize = true;
            linkLabel6.Location = new System.Drawing.Point(17, 48);
            linkLabel6.Name = "linkLabel6";
            linkLabel6.Size = new System.Drawing.Size(31, 15);
            linkLabel6.TabIndex = 7;
            linkLabel6.TabStop = true;
            linkLabel6.Tag = "0d";
            linkLabel6.Text = "今天";
            linkLabel6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel7
            // 
            linkLabel7.AutoSize = true;
            linkLabel7.Location = new System.Drawing.Point(153, 48);
            linkLabel7.Name = "linkLabel7";
            linkLabel7.Size = new System.Drawing.Size(43, 15);
            linkLabel7.TabIndex = 10;
            linkLabel7.TabStop = true;
            linkLabel7.Tag = "0d~2d";
            linkLabel7.Text = "今明后";
            linkLabel7.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel8
            // 
            linkLabel8.AutoSize = true;
            linkLabel8.Location = new System.Drawing.Point(265, 48);
            linkLabel8.Name = "linkLabel8";
            linkLabel8.Size = new System.Drawing.Size(31, 15);
            linkLabel8.TabIndex = 13;
            linkLabel8.TabStop = true;
            linkLabel8.Tag = "1w";
            linkLabel8.Text = "下周";
            linkLabel8.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel9
            // 
            linkLabel9.AutoSize = true;
            linkLabel9.Location = new System.Drawing.Point(335, 48);
            linkLabel9.Name = "linkLabel9";
            linkLabel9.Size = new System.Drawing.Size(31, 15);
            linkLabel9.TabIndex = 15;
            linkLabel9.TabStop = true;
            linkLabel9.Tag = "1m";
            linkLabel9.Text = "下月";
            linkLabel9.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel10
            // 
            linkLabel10.AutoSize = true;
            linkLabel10.Location = new System.Drawing.Point(52, 48);
            linkLabel10.Name = "linkLabel10";
            linkLabel10.Size = new System.Drawing.Size(31, 15);
            linkLabel10.TabIndex = 8;
            linkLabel10.TabStop = true;
            linkLabel10.Tag = "1d";
            linkLabel10.Text = "明天";
            linkLabel10.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel11
            // 
            linkLabel11.AutoSize = true;
            linkLabel11.Location = new System.Drawing.Point(85, 48);
            linkLabel11.Name = "linkLabel11";
            linkLabel11.Size = new System.Drawing.Size(31, 15);
            linkLabel11.TabIndex = 9;
            linkLabel11.TabStop = true;
            linkLabel11.Tag = "2d";
            linkLabel11.Text = "后天";
            linkLabel11.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // gbFix
            // 
            gbFix.Controls.Add(linkLabel17);
            gbFix.Controls.Add(linkLabel16);
            gbFix.Controls.Add(linkLabel15);
            gbFix.Controls.Add(linkLabel14);
            gbFix.Controls.Add(this.chkStart);
            gbFix.Controls.Add(this.chkEnd);
            gbFix.Controls.Add(linkLabel1);
            gbFix.Controls.Add(linkLabel2);
            gbFix.Controls.Add(linkLabel3);
            gbFix.Controls.Add(linkLabel4);
            gbFix.Controls.Add(linkLabel5);
            gbFix.Location = new System.Drawing.Point(12, 99);
            gbFix.Name = "groupBox1";
            gbFix.Size = new System.Drawing.Size(358, 85);
            gbFix.TabIndex = 16;
            gbFix.TabStop = false;
            // 
            // linkLabel17
            // 
            linkLabel17.AutoSize = true;
            linkLabel17.Location = new System.Drawing.Point(76, 61);
            linkLabel17.Name = "linkLabel17";
            linkLabel17.Size = new System.Drawing.Size(55, 15);
            linkLabel17.TabIndex = 8;
            linkLabel17.TabStop = true;
            linkLabel17.Tag = "1mm";
            linkLabel17.Text = "推迟一月";
            linkLabel17.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkLabel16
            // 
            linkLabel16.AutoSize = true;
            linkLabel16.Location = new System.Drawing.Point(10, 61);
            linkLabel16.Name = "linkLabel16";
            linkLabel16.Size = new System.Drawing.Size(55, 15);
            linkLabel16.TabIndex = 7;
            linkLabel16.TabStop = true;
            linkLabel16.Tag = "7d";
            linkLabel16.Text = "推迟一周";
            linkLabel16.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkLabel15
            // 
            linkLabel15.AutoSize = true;
            linkLabel15.Location = new System.Drawing.Point(285, 40);
            linkLabel15.Name = "linkLabel15";
            linkLabel15.Size = new System.Drawing.Size(55, 15);
            linkLabel15.TabIndex = 6;
            linkLabel15.TabStop = true;
            linkLabel15.Tag = "5d";
            linkLabel15.Text = "推迟五天";
            linkLabel15.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkLabel14
            // 
            linkLabel14.AutoSize = true;
            linkLabel14.Location = new System.Drawing.Point(214, 40);
            linkLabel14.Name = "linkLabel14";
            linkLabel14.Size = new System.Drawing.Size(55, 15);
            linkLabel14.TabIndex = 5;
            linkLabel14.TabStop = true;
            linkLabel14.Tag = "4d";
            linkLabel14.Text = "推迟四天";
            linkLabel14.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // chkStart
            // 
            this.chkStart.AutoSize = true;
            this.chkStart.Checked = true;
            this.chkStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStart.Location = new System.Drawing.Point(14, 16);
            this.chkStart.Name = "chkStart";
            this.chkStart.Size = new System.Drawing.Size(74, 19);
            this.chkStart.TabIndex = 0;
            this.chkStart.Text = "开始时间";
            this.chkStart.UseVisualStyleBackColor = true;
            // 
            // chkEnd
            // 
            this.chkEnd.AutoSize = true;
            this.chkEnd.Checked = true;
            this.chkEnd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnd.Location = new System.Drawing.Point(105, 16);
            this.chkEnd.Name = "chkEnd";
            this.chkEnd.Size = new System.Drawing.Size(74, 19);
            this.chkEnd.TabIndex = 1;
            this.chkEnd.Text = "截止时间";
            this.chkEnd.UseVisualStyleBackColor = true;
            // 
            // lnkClear
            // 
            lnkClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lnkClear.AutoSize = true;
            lnkClear.LinkColor = System.Drawing.Color.Maroon;
            lnkClear.Location = new System.Drawing.Point(22, 200);
            lnkClear.Name = "lnkClear";
            lnkClear.Size = new System.Drawing.Size(55, 15);
            lnkClear.TabIndex = 6;
            lnkClear.TabStop = true;
            lnkClear.Tag = "";
            lnkClear.Text = "清除时间";
            lnkClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClear_LinkClicked);
            // 
            // linkLabel12
            // 
            linkLabel12.AutoSize = true;
            linkLabel12.Location = new System.Drawing.Point(231, 48);
            linkLabel12.Name = "linkLabel12";
            linkLabel12.Size = new System.Drawing.Size(31, 15);
            linkLabel12.TabIndex = 12;
            linkLabel12.TabStop = true;
            linkLabel12.Tag = "0w";
            linkLabel12.Text = "本周";
            linkLabel12.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel13
            // 
            linkLabel13.AutoSize = true;
            linkLabel13.Location = new System.Drawing.Point(197, 48);
            linkLabel13.Name = "linkLabel13";
            linkLabel13.Size = new System.Drawing.Size(31, 15);
            linkLabel13.TabIndex = 11;
            linkLabel13.TabStop = true;
            linkLabel13.Tag = "1d~2d";
            linkLabel13.Text = "明后";
            linkLabel13.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel18
            // 
            linkLabel18.AutoSize = true;
            linkLabel18.Location = new System.Drawing.Point(300, 48);
            linkLabel18.Name = "linkLabel18";
            linkLabel18.Size = new System.Drawing.Size(31, 15);
            linkLabel18.TabIndex = 14;
            linkLabel18.TabStop = true;
            linkLabel18.Tag = "0m";
            linkLabel18.Text = "本月";
            linkLabel18.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel19
            // 
            linkLabel19.AutoSize = true;
            linkLabel19.Location = new System.Drawing.Point(17, 76);
            linkLabel19.Name = "linkLabel19";
            linkLabel19.Size = new System.Drawing.Size(31, 15);
            linkLabel19.TabIndex = 18;
            linkLabel19.TabStop = true;
            linkLabel19.Tag = "now";
            linkLabel19.Text = "现在";
            linkLabel19.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel25_LinkClicked);
            // 
            // linkLabel20
            // 
            linkLabel20.AutoSize = true;
            linkLabel20.Location = new System.Drawing.Point(51, 76);
            linkLabel20.Name = "linkLabel20";
            linkLabel20.Size = new System.Drawing.Size(31, 15);
            linkLabel20.TabIndex = 19;
            linkLabel20.TabStop = true;
            linkLabel20.Tag = "7";
            linkLabel20.Text = "7:00";
            linkLabel20.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel25_LinkClicked);
            // 
            // linkLabel21
            // 
            linkLabel21.AutoSize = true;
            linkLabel21.Location = new System.Drawing.Point(85, 76);
            linkLabel21.Name = "linkLabel21";
            linkLabel21.Size = new System.Drawing.Size(31, 15);
            linkLabel21.TabIndex = 20;
            linkLabel21.TabStop = true;
            linkLabel21.Tag = "9";
            linkLabel21.Text = "9:00";
            linkLabel21.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel25_LinkClicked);
            // 
            // linkLabel22
            // 
            linkLabel22.AutoSize = true;
            linkLabel22.Location = new System.Drawing.Point(160, 76);
            linkLabel22.Name = "linkLabel22";
            linkLabel22.Size = new System.Drawing.Size(38, 15);
            linkLabel22.TabIndex = 21;
            linkLabel22.TabStop = true;
            linkLabel22.Tag = "12";
            linkLabel22.Text = "12:00";
            linkLabel22.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel25_LinkClicked);
            // 
            // linkLabel23
            // 
            linkLabel23.AutoSize = true;
            linkLabel23.Location = new System.Drawing.Point(242, 76);
            linkLabel23.Name = "linkLabel23";
            linkLabel23.Size = new System.Drawing.Size(38, 15);
            linkLabel23.TabIndex = 22;
            linkLabel23.TabStop = true;
            linkLabel23.Tag = "15";
            linkLabel23.Text = "15:00";
            linkLabel23.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel25_LinkClicked);
            // 
            // linkLabel24
            // 
            linkLabel24.AutoSize = true;
            linkLabel24.Location = new System.Drawing.Point(324, 76);
            linkLabel24.Name = "linkLabel24";
            linkLabel24.Size = new System.Drawing.Size(38, 15);
            linkLabel24.TabIndex = 23;
            linkLabel24.TabStop = true;
            linkLabel24.Tag = "20";
            linkLabel24.Text = "20:00";
            linkLabel24.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel25_LinkClicked);
            // 
            // linkLabel25
            // 
            linkLabel25.AutoSize = true;
            linkLabel25.Location = new System.Drawing.Point(119, 76);
            linkLabel25.Name = "linkLabel25";
            linkLabel25.Size = new System.Drawing.Size(38, 15);
            linkLabel25.TabIndex = 24;
            linkLabel25.TabStop = true;
            linkLabel25.Tag = "10";
            linkLabel25.Text = "10:00";
            linkLabel25.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel25_LinkClicked);
            // 
            // linkLabel26
            // 
            linkLabel26.AutoSize = true;
            linkLabel26.Location = new System.Drawing.Point(120, 48);
            linkLabel26.Name = "linkLabel26";
            linkLabel26.Size = new System.Drawing.Size(31, 15);
            linkLabel26.TabIndex = 25;
            linkLabel26.TabStop = true;
            linkLabel26.Tag = "0d~1d";
            linkLabel26.Text = "今明";
            linkLabel26.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(194, 195);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "确 定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(295, 195);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dtpEnd
            // 
            this.dtpEnd.AllowNull = true;
            this.dtpEnd.BackColor = System.Drawing.Color.White;
            this.dtpEnd.BorderColor = System.Drawing.Color.DimGray;
            this.dtpEnd.BorderColorHover = System.Drawing.Color.DodgerBlue;
            this.dtpEnd.DefaultHour = 23;
            this.dtpEnd.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.dtpEnd.Location = new System.Drawing.Point(244, 16);
            this.dtpEnd.Margin = new System.Windows.Forms.Padding(4);
            this.dtpEnd.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtpEnd.MinDate = new System.DateTime(((long)(0)));
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Padding = new System.Windows.Forms.Padding(1);
            this.dtpEnd.Size = new System.Drawing.Size(124, 20);
            this.dtpEnd.TabIndex = 4;
            this.dtpEnd.Value = null;
            this.dtpEnd.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // dtpStart
            // 
            this.dtpStart.AllowNull = true;
            this.dtpStart.BackColor = System.Drawing.Color.White;
            this.dtpStart.BorderColor = System.Drawing.Color.DimGray;
            this.dtpStart.BorderColorHover = System.Drawing.Color.DodgerBlue;
            this.dtpStart.DefaultHour = 9;
            this.dtpStart.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.dtpStart.Location = new System.Drawing.Point(56, 16);
            this.dtpStart.Margin = new System.Windows.Forms.Padding(4);
            this.dtpStart.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtpStart.MinDate = new System.DateTime(((long)(0)));
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Padding = new System.Windows.Forms.Padding(1);
            this.dtpStart.Size = new System.Drawing.Size(124, 20);
            this.dtpStart.TabIndex = 2;
            this.dtpStart.Value = null;
            this.dtpStart.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // linkLabel27
            // 
            linkLabel27.AutoSize = true;
            linkLabel27.Location = new System.Drawing.Point(201, 76);
            linkLabel27.Name = "linkLabel27";
            linkLabel27.Size = new System.Drawing.Size(38, 15);
            linkLabel27.TabIndex = 27;
            linkLabel27.TabStop = true;
            linkLabel27.Tag = "14";
            linkLabel27.Text = "14:00";
            linkLabel27.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel25_LinkClicked);
            // 
            // linkLabel28
            // 
            linkLabel28.AutoSize = true;
            linkLabel28.Location = new System.Drawing.Point(283, 76);
            linkLabel28.Name = "linkLabel28";
            linkLabel28.Size = new System.Drawing.Size(38, 15);
            linkLabel28.TabIndex = 28;
            linkLabel28.TabStop = true;
            linkLabel28.Tag = "17";
            linkLabel28.Text = "17:00";
            linkLabel28.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel25_LinkClicked);
            // 
            // FrmSetTime
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(381, 223);
            this.Controls.Add(linkLabel28);
            this.Controls.Add(linkLabel27);
            this.Controls.Add(linkLabel26);
            this.Controls.Add(linkLabel25);
            this.Controls.Add(linkLabel24);
            this.Controls.Add(linkLabel23);
            this.Controls.Add(linkLabel22);
            this.Controls.Add(linkLabel21);
            this.Controls.Add(linkLabel20);
            this.Controls.Add(linkLabel19);
            this.Controls.Add(linkLabel18);
            this.Controls.Add(linkLabel13);
            this.Controls.Add(linkLabel12);
            this.Controls.Add(lnkClear);
            this.Controls.Add(gbFix);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(linkLabel11);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(label2);
            this.Controls.Add(linkLabel10);
            this.Controls.Add(label1);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(linkLabel9);
            this.Controls.Add(linkLabel7);
            this.Controls.Add(linkLabel8);
            this.Controls.Add(linkLabel6);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetTime";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置起止时间 Esc关闭";
            this.Load += new System.EventHandler(this.FrmSetTime_Load);
            gbFix.ResumeLayout(false);
            gbFix.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Controls.MyDateTimePicker dtpEnd;
        private Controls.MyDateTimePicker dtpStart;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private CheckBox chkStart;
        private CheckBox chkEnd; 

        #endregion
    }
}
