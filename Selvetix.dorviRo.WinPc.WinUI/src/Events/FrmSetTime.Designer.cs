namespace Selvetix.dorviRo.WinPc.WinUI.Events {
    using Selvetix.dorviRo.WinPc.WinUI.Controls;
    using System.Windows.Forms;
    public sealed partial class FrmSetTime {
        System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        Label lblTitle;
        MyDateTimePicker dtpStart;
        MyDateTimePicker dtpEnd;
        Button btnOk;
        Button btnCancel;
        CheckBox chkStart;
        CheckBox chkEnd;

        void InitializeComponent() {
            this.chkStart = new CheckBox();
            this.chkEnd = new CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dtpEnd = new Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker();
            this.dtpStart = new Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.LinkLabel linkLabel1 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel2 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel3 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkWeek = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkMonth = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel6 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel7 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel8 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel9 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel10 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel11 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.GroupBox gbClip = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.LinkLabel linkLabel17 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel16 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel15 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel14 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel lnkClear = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel12 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel13 = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel linkLabel18 = new System.Windows.Forms.LinkLabel();
            gbClip.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(10, 34);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(47, 13);
            label1.TabIndex = 1;
            label1.Text = "开始&S:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(204, 34);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(47, 13);
            label2.TabIndex = 3;
            label2.Text = "截止&E:";
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new System.Drawing.Point(10, 40);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(59, 13);
            linkLabel1.TabIndex = 6;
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
            linkLabel2.Size = new System.Drawing.Size(59, 13);
            linkLabel2.TabIndex = 7;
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
            linkLabel3.Size = new System.Drawing.Size(59, 13);
            linkLabel3.TabIndex = 8;
            linkLabel3.TabStop = true;
            linkLabel3.Tag = "3d";
            linkLabel3.Text = "推迟三天";
            linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkWeek
            // 
            linkWeek.AutoSize = true;
            linkWeek.Location = new System.Drawing.Point(142, 61);
            linkWeek.Name = "linkLabel4";
            linkWeek.Size = new System.Drawing.Size(72, 13);
            linkWeek.TabIndex = 9;
            linkWeek.TabStop = true;
            linkWeek.Tag = "1w";
            linkWeek.Text = "推迟到下周";
            linkWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkMonth
            // 
            linkMonth.AutoSize = true;
            linkMonth.Location = new System.Drawing.Point(233, 61);
            linkMonth.Name = "linkLabel5";
            linkMonth.Size = new System.Drawing.Size(72, 13);
            linkMonth.TabIndex = 10;
            linkMonth.TabStop = true;
            linkMonth.Tag = "1m";
            linkMonth.Text = "推迟到下月";
            linkMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkLabel6
            // 
            linkLabel6.AutoSize = true;
            linkLabel6.Location = new System.Drawing.Point(19, 67);
            linkLabel6.Name = "linkLabel6";
            linkLabel6.Size = new System.Drawing.Size(33, 13);
            linkLabel6.TabIndex = 11;
            linkLabel6.TabStop = true;
            linkLabel6.Tag = "0d";
            linkLabel6.Text = "今天";
            linkLabel6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel7
            // 
            linkLabel7.AutoSize = true;
            linkLabel7.Location = new System.Drawing.Point(124, 67);
            linkLabel7.Name = "linkLabel7";
            linkLabel7.Size = new System.Drawing.Size(72, 13);
            linkLabel7.TabIndex = 12;
            linkLabel7.TabStop = true;
            linkLabel7.Tag = "0d~2d";
            linkLabel7.Text = "今明后三天";
            linkLabel7.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel8
            // 
            linkLabel8.AutoSize = true;
            linkLabel8.Location = new System.Drawing.Point(265, 67);
            linkLabel8.Name = "linkLabel8";
            linkLabel8.Size = new System.Drawing.Size(33, 13);
            linkLabel8.TabIndex = 13;
            linkLabel8.TabStop = true;
            linkLabel8.Tag = "1w";
            linkLabel8.Text = "下周";
            linkLabel8.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel9
            // 
            linkLabel9.AutoSize = true;
            linkLabel9.Location = new System.Drawing.Point(335, 67);
            linkLabel9.Name = "linkLabel9";
            linkLabel9.Size = new System.Drawing.Size(33, 13);
            linkLabel9.TabIndex = 14;
            linkLabel9.TabStop = true;
            linkLabel9.Tag = "1m";
            linkLabel9.Text = "下月";
            linkLabel9.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel10
            // 
            linkLabel10.AutoSize = true;
            linkLabel10.Location = new System.Drawing.Point(54, 67);
            linkLabel10.Name = "linkLabel10";
            linkLabel10.Size = new System.Drawing.Size(33, 13);
            linkLabel10.TabIndex = 15;
            linkLabel10.TabStop = true;
            linkLabel10.Tag = "1d";
            linkLabel10.Text = "明天";
            linkLabel10.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel11
            // 
            linkLabel11.AutoSize = true;
            linkLabel11.Location = new System.Drawing.Point(89, 67);
            linkLabel11.Name = "linkLabel11";
            linkLabel11.Size = new System.Drawing.Size(33, 13);
            linkLabel11.TabIndex = 16;
            linkLabel11.TabStop = true;
            linkLabel11.Tag = "2d";
            linkLabel11.Text = "后天";
            linkLabel11.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // gbClip
            // 
            gbClip.Controls.Add(linkLabel17);
            gbClip.Controls.Add(linkLabel16);
            gbClip.Controls.Add(linkLabel15);
            gbClip.Controls.Add(linkLabel14);
            gbClip.Controls.Add(this.chkStart);
            gbClip.Controls.Add(this.chkEnd);
            gbClip.Controls.Add(linkLabel1);
            gbClip.Controls.Add(linkLabel2);
            gbClip.Controls.Add(linkLabel3);
            gbClip.Controls.Add(linkWeek);
            gbClip.Controls.Add(linkMonth);
            gbClip.Location = new System.Drawing.Point(12, 82);
            gbClip.Name = "groupBox1";
            gbClip.Size = new System.Drawing.Size(358, 85);
            gbClip.TabIndex = 17;
            gbClip.TabStop = false;
            // 
            // linkLabel17
            // 
            linkLabel17.AutoSize = true;
            linkLabel17.Location = new System.Drawing.Point(76, 61);
            linkLabel17.Name = "linkLabel17";
            linkLabel17.Size = new System.Drawing.Size(59, 13);
            linkLabel17.TabIndex = 14;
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
            linkLabel16.Size = new System.Drawing.Size(59, 13);
            linkLabel16.TabIndex = 13;
            linkLabel16.TabStop = true;
            linkLabel16.Tag = "7d";
            linkLabel16.Text = "推迟一周";
            linkLabel16.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkLabel15
            // 
            linkLabel15.AutoSize = true;
            linkLabel15.Location = new System.Drawing.Point(274, 40);
            linkLabel15.Name = "linkLabel15";
            linkLabel15.Size = new System.Drawing.Size(59, 13);
            linkLabel15.TabIndex = 12;
            linkLabel15.TabStop = true;
            linkLabel15.Tag = "5d";
            linkLabel15.Text = "推迟五天";
            linkLabel15.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // linkLabel14
            // 
            linkLabel14.AutoSize = true;
            linkLabel14.Location = new System.Drawing.Point(208, 40);
            linkLabel14.Name = "linkLabel14";
            linkLabel14.Size = new System.Drawing.Size(59, 13);
            linkLabel14.TabIndex = 11;
            linkLabel14.TabStop = true;
            linkLabel14.Tag = "4d";
            linkLabel14.Text = "推迟四天";
            linkLabel14.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTo_LinkClicked);
            // 
            // chkStart
            // 
            this.chkStart.AutoSize = true;
            this.chkStart.Location = new System.Drawing.Point(14, 16);
            this.chkStart.Name = "chkStart";
            this.chkStart.Size = new System.Drawing.Size(88, 17);
            this.chkStart.TabIndex = 6;
            this.chkStart.Text = "开始时间&B";
            this.chkStart.UseVisualStyleBackColor = true;
            // 
            // chkEnd
            // 
            this.chkEnd.AutoSize = true;
            this.chkEnd.Location = new System.Drawing.Point(105, 16);
            this.chkEnd.Name = "chkEnd";
            this.chkEnd.Size = new System.Drawing.Size(88, 17);
            this.chkEnd.TabIndex = 7;
            this.chkEnd.Text = "截止时间&F";
            this.chkEnd.UseVisualStyleBackColor = true;
            // 
            // lnkClear
            // 
            lnkClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lnkClear.AutoSize = true;
            lnkClear.LinkColor = System.Drawing.Color.Maroon;
            lnkClear.Location = new System.Drawing.Point(13, 178);
            lnkClear.Name = "lnkClear";
            lnkClear.Size = new System.Drawing.Size(59, 13);
            lnkClear.TabIndex = 17;
            lnkClear.TabStop = true;
            lnkClear.Tag = "";
            lnkClear.Text = "清除时间";
            lnkClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClear_LinkClicked);
            // 
            // linkLabel12
            // 
            linkLabel12.AutoSize = true;
            linkLabel12.Location = new System.Drawing.Point(230, 67);
            linkLabel12.Name = "linkLabel12";
            linkLabel12.Size = new System.Drawing.Size(33, 13);
            linkLabel12.TabIndex = 18;
            linkLabel12.TabStop = true;
            linkLabel12.Tag = "0w";
            linkLabel12.Text = "本周";
            linkLabel12.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel13
            // 
            linkLabel13.AutoSize = true;
            linkLabel13.Location = new System.Drawing.Point(195, 67);
            linkLabel13.Name = "linkLabel13";
            linkLabel13.Size = new System.Drawing.Size(33, 13);
            linkLabel13.TabIndex = 19;
            linkLabel13.TabStop = true;
            linkLabel13.Tag = "1d~2d";
            linkLabel13.Text = "明后";
            linkLabel13.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // linkLabel18
            // 
            linkLabel18.AutoSize = true;
            linkLabel18.Location = new System.Drawing.Point(300, 67);
            linkLabel18.Name = "linkLabel18";
            linkLabel18.Size = new System.Drawing.Size(33, 13);
            linkLabel18.TabIndex = 20;
            linkLabel18.TabStop = true;
            linkLabel18.Tag = "0m";
            linkLabel18.Text = "本月";
            linkLabel18.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(359, 12);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "label1";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(161, 173);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "确 定&O";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(280, 173);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取 消&C";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dtpEnd
            // 
            this.dtpEnd.AllowNull = true;
            this.dtpEnd.BackColor = System.Drawing.Color.White;
            this.dtpEnd.BorderColor = System.Drawing.Color.DimGray;
            this.dtpEnd.BorderColorHover = System.Drawing.Color.DodgerBlue;
            this.dtpEnd.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dtpEnd.Location = new System.Drawing.Point(247, 29);
            this.dtpEnd.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtpEnd.MinDate = new System.DateTime(0L);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Padding = new System.Windows.Forms.Padding(1);
            this.dtpEnd.Size = new System.Drawing.Size(124, 22);
            this.dtpEnd.TabIndex = 4;
            this.dtpEnd.Value = null;
            // 
            // dtpStart
            // 
            this.dtpStart.AllowNull = true;
            this.dtpStart.BackColor = System.Drawing.Color.White;
            this.dtpStart.BorderColor = System.Drawing.Color.DimGray;
            this.dtpStart.BorderColorHover = System.Drawing.Color.DodgerBlue;
            this.dtpStart.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dtpStart.Location = new System.Drawing.Point(56, 29);
            this.dtpStart.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtpStart.MinDate = new System.DateTime(0L);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Padding = new System.Windows.Forms.Padding(1);
            this.dtpStart.Size = new System.Drawing.Size(124, 22);
            this.dtpStart.TabIndex = 2;
            this.dtpStart.Value = null;
            // 
            // FrmSetTime
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 204);
            this.Controls.Add(linkLabel18);
            this.Controls.Add(linkLabel13);
            this.Controls.Add(linkLabel12);
            this.Controls.Add(lnkClear);
            this.Controls.Add(gbClip);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(linkLabel11);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(label2);
            this.Controls.Add(linkLabel10);
            this.Controls.Add(label1);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(linkLabel9);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(linkLabel7);
            this.Controls.Add(linkLabel8);
            this.Controls.Add(linkLabel6);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetTime";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置起止时间 Esc关闭";
            this.Load += new System.EventHandler(this.FrmSetTime_Load);
            gbClip.ResumeLayout(false);
            gbClip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();


        }
        #endregion
    }
}
