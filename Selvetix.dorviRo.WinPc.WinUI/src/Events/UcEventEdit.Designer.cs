using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Tags;
using Selvetix.dorviRo.WinPc.WinUI.Alarms;
using Selvetix.dorviRo.WinPc.WinUI.Properties;
using Selvetix.dorviRo.WinPc.Sys;

namespace Selvetix.dorviRo.WinPc.WinUI.Events
{
    partial class UcEventEdit
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Windows.Forms.Label label4;
			System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
			System.Windows.Forms.Panel panel2;
			System.Windows.Forms.Label label2;
			System.Windows.Forms.Panel panel3;
			System.Windows.Forms.Label label3;
			System.Windows.Forms.Panel panel5;
			System.Windows.Forms.Label label8;
			System.Windows.Forms.Panel panel6;
			System.Windows.Forms.Label label7;
			System.Windows.Forms.Panel panel4;
			System.Windows.Forms.Label label6;
			System.Windows.Forms.LinkLabel linkLabel13;
			System.Windows.Forms.LinkLabel linkLabel12;
			System.Windows.Forms.LinkLabel linkLabel11;
			System.Windows.Forms.LinkLabel linkLabel10;
			System.Windows.Forms.LinkLabel linkLabel9;
			System.Windows.Forms.LinkLabel linkLabel7;
			System.Windows.Forms.LinkLabel linkLabel8;
			System.Windows.Forms.LinkLabel linkLabel6;
			System.Windows.Forms.LinkLabel linkLabel1;
			System.Windows.Forms.LinkLabel linkLabel2;
			System.Windows.Forms.LinkLabel linkLabel3;
			System.Windows.Forms.Button btnTimeClose;
			System.Windows.Forms.LinkLabel linkLabel5;
			System.Windows.Forms.Panel panel8;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcEventEdit));
			this.txtTitle = new Selvetix.dorviRo.WinPc.WinUI.Events.UcEventTextBox();
			this.btnTime = new System.Windows.Forms.Button();
			this.lblI = new System.Windows.Forms.Label();
			this.tagEdit = new Selvetix.dorviRo.WinPc.WinUI.Tags.UcTagsTextBox();
			this.dtpStart = new Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker();
			this.dtpEnd = new Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker();
			this.levEdit = new Selvetix.dorviRo.WinPc.WinUI.Events.UcLevelTextBox();
			this.alarmEdit = new Selvetix.dorviRo.WinPc.WinUI.Alarms.UcAlarmSelect();
			this.repeatEdit = new Selvetix.dorviRo.WinPc.WinUI.Events.UcRepeatSelect();
			this.htmDesc = new Selvetix.dorviRo.WinPc.WinUI.Controls.UcHtmlEdit();
			this.panProTag = new System.Windows.Forms.FlowLayoutPanel();
			this.panTag = new System.Windows.Forms.Panel();
			this.panTimeSet = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			label4 = new System.Windows.Forms.Label();
			flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			panel2 = new System.Windows.Forms.Panel();
			label2 = new System.Windows.Forms.Label();
			panel3 = new System.Windows.Forms.Panel();
			label3 = new System.Windows.Forms.Label();
			panel5 = new System.Windows.Forms.Panel();
			label8 = new System.Windows.Forms.Label();
			panel6 = new System.Windows.Forms.Panel();
			label7 = new System.Windows.Forms.Label();
			panel4 = new System.Windows.Forms.Panel();
			label6 = new System.Windows.Forms.Label();
			linkLabel13 = new System.Windows.Forms.LinkLabel();
			linkLabel12 = new System.Windows.Forms.LinkLabel();
			linkLabel11 = new System.Windows.Forms.LinkLabel();
			linkLabel10 = new System.Windows.Forms.LinkLabel();
			linkLabel9 = new System.Windows.Forms.LinkLabel();
			linkLabel7 = new System.Windows.Forms.LinkLabel();
			linkLabel8 = new System.Windows.Forms.LinkLabel();
			linkLabel6 = new System.Windows.Forms.LinkLabel();
			linkLabel1 = new System.Windows.Forms.LinkLabel();
			linkLabel2 = new System.Windows.Forms.LinkLabel();
			linkLabel3 = new System.Windows.Forms.LinkLabel();
			btnTimeClose = new System.Windows.Forms.Button();
			linkLabel5 = new System.Windows.Forms.LinkLabel();
			panel8 = new System.Windows.Forms.Panel();
			flowLayoutPanel1.SuspendLayout();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			panel5.SuspendLayout();
			panel6.SuspendLayout();
			panel4.SuspendLayout();
			panel8.SuspendLayout();
			this.panProTag.SuspendLayout();
			this.panTag.SuspendLayout();
			this.panTimeSet.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label4
			// 
			label4.Location = new System.Drawing.Point(1, 6);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(41, 12);
			label4.TabIndex = 0;
			label4.Text = "标签：";
			// 
			// txtTitle
			// 
			this.txtTitle.BackColor = System.Drawing.Color.Transparent;
			this.txtTitle.BorderColor = System.Drawing.Color.Silver;
			this.txtTitle.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
			this.txtTitle.BtnFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtTitle.BtnForeColor = System.Drawing.SystemColors.ControlText;
			this.txtTitle.BtnHoverImg = null;
			this.txtTitle.BtnImg = null;
			this.txtTitle.BtnText = "I";
			this.txtTitle.BtnToolTip = "快捷键 Alt+I";
			this.txtTitle.BtnVisible = true;
			this.txtTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTitle.EnterAdd = false;
			this.txtTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtTitle.IsDisBtnAll = true;
			this.txtTitle.Location = new System.Drawing.Point(0, 0);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Padding = new System.Windows.Forms.Padding(1);
			this.txtTitle.PrompteText = "输入事务标题，F5 显示快捷输入说明";
			this.txtTitle.PromptFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtTitle.PromptForeColor = System.Drawing.SystemColors.GrayText;
			this.txtTitle.Size = new System.Drawing.Size(665, 22);
			this.txtTitle.TabIndex = 0;
			// 
			// flowLayoutPanel1
			// 
			flowLayoutPanel1.AutoSize = true;
			flowLayoutPanel1.Controls.Add(panel2);
			flowLayoutPanel1.Controls.Add(panel3);
			flowLayoutPanel1.Controls.Add(panel5);
			flowLayoutPanel1.Controls.Add(panel6);
			flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			flowLayoutPanel1.Location = new System.Drawing.Point(0, 47);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			flowLayoutPanel1.Size = new System.Drawing.Size(665, 26);
			flowLayoutPanel1.TabIndex = 4;
			// 
			// panel2
			// 
			panel2.AutoSize = true;
			panel2.Controls.Add(this.dtpStart);
			panel2.Controls.Add(label2);
			panel2.Location = new System.Drawing.Point(0, 0);
			panel2.Margin = new System.Windows.Forms.Padding(0);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(156, 25);
			panel2.TabIndex = 0;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(1, 6);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(41, 12);
			label2.TabIndex = 0;
			label2.Text = "开始：";
			// 
			// panel3
			// 
			panel3.AutoSize = true;
			panel3.Controls.Add(this.btnTime);
			panel3.Controls.Add(this.dtpEnd);
			panel3.Controls.Add(label3);
			panel3.Location = new System.Drawing.Point(156, 0);
			panel3.Margin = new System.Windows.Forms.Padding(0);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(177, 25);
			panel3.TabIndex = 1;
			// 
			// btnTime
			// 
			this.btnTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTime.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnTime.FlatAppearance.BorderSize = 0;
			this.btnTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnTime.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.date_blue;
			this.btnTime.Location = new System.Drawing.Point(154, 1);
			this.btnTime.Name = "btnTime";
			this.btnTime.Size = new System.Drawing.Size(20, 20);
			this.btnTime.TabIndex = 5;
			this.btnTime.UseVisualStyleBackColor = true;
			this.btnTime.Click += new System.EventHandler(this.btnTime_Click);
			this.btnTime.Leave += new System.EventHandler(this.btnTime_Leave);
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(1, 6);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(41, 12);
			label3.TabIndex = 0;
			label3.Text = "截止：";
			// 
			// panel5
			// 
			panel5.AutoSize = true;
			panel5.Controls.Add(this.alarmEdit);
			panel5.Controls.Add(label8);
			panel5.Location = new System.Drawing.Point(333, 0);
			panel5.Margin = new System.Windows.Forms.Padding(0);
			panel5.Name = "panel5";
			panel5.Size = new System.Drawing.Size(114, 25);
			panel5.TabIndex = 3;
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(1, 6);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(41, 12);
			label8.TabIndex = 0;
			label8.Text = "提醒：";
			// 
			// panel6
			// 
			panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			panel6.AutoSize = true;
			panel6.Controls.Add(this.repeatEdit);
			panel6.Controls.Add(label7);
			panel6.Location = new System.Drawing.Point(447, 0);
			panel6.Margin = new System.Windows.Forms.Padding(0);
			panel6.Name = "panel6";
			panel6.Size = new System.Drawing.Size(215, 26);
			panel6.TabIndex = 4;
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(1, 6);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(41, 12);
			label7.TabIndex = 0;
			label7.Text = "重复：";
			// 
			// panel4
			// 
			panel4.Controls.Add(this.levEdit);
			panel4.Controls.Add(label6);
			panel4.Location = new System.Drawing.Point(0, 0);
			panel4.Margin = new System.Windows.Forms.Padding(0);
			panel4.Name = "panel4";
			panel4.Size = new System.Drawing.Size(66, 22);
			panel4.TabIndex = 2;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(1, 6);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(41, 12);
			label6.TabIndex = 0;
			label6.Text = "级别：";
			// 
			// linkLabel13
			// 
			linkLabel13.AutoSize = true;
			linkLabel13.Location = new System.Drawing.Point(88, 9);
			linkLabel13.Name = "linkLabel13";
			linkLabel13.Size = new System.Drawing.Size(29, 12);
			linkLabel13.TabIndex = 27;
			linkLabel13.TabStop = true;
			linkLabel13.Tag = "1d~2d";
			linkLabel13.Text = "明后";
			linkLabel13.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
			// 
			// linkLabel12
			// 
			linkLabel12.AutoSize = true;
			linkLabel12.Location = new System.Drawing.Point(3, 29);
			linkLabel12.Name = "linkLabel12";
			linkLabel12.Size = new System.Drawing.Size(29, 12);
			linkLabel12.TabIndex = 26;
			linkLabel12.TabStop = true;
			linkLabel12.Tag = "0w";
			linkLabel12.Text = "本周";
			linkLabel12.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
			// 
			// linkLabel11
			// 
			linkLabel11.AutoSize = true;
			linkLabel11.Location = new System.Drawing.Point(60, 9);
			linkLabel11.Name = "linkLabel11";
			linkLabel11.Size = new System.Drawing.Size(29, 12);
			linkLabel11.TabIndex = 25;
			linkLabel11.TabStop = true;
			linkLabel11.Tag = "2d";
			linkLabel11.Text = "后天";
			linkLabel11.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
			// 
			// linkLabel10
			// 
			linkLabel10.AutoSize = true;
			linkLabel10.Location = new System.Drawing.Point(31, 9);
			linkLabel10.Name = "linkLabel10";
			linkLabel10.Size = new System.Drawing.Size(29, 12);
			linkLabel10.TabIndex = 24;
			linkLabel10.TabStop = true;
			linkLabel10.Tag = "1d";
			linkLabel10.Text = "明天";
			linkLabel10.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
			// 
			// linkLabel9
			// 
			linkLabel9.AutoSize = true;
			linkLabel9.Location = new System.Drawing.Point(87, 29);
			linkLabel9.Name = "linkLabel9";
			linkLabel9.Size = new System.Drawing.Size(29, 12);
			linkLabel9.TabIndex = 23;
			linkLabel9.TabStop = true;
			linkLabel9.Tag = "1m";
			linkLabel9.Text = "下月";
			linkLabel9.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
			// 
			// linkLabel7
			// 
			linkLabel7.AutoSize = true;
			linkLabel7.Location = new System.Drawing.Point(116, 9);
			linkLabel7.Name = "linkLabel7";
			linkLabel7.Size = new System.Drawing.Size(65, 12);
			linkLabel7.TabIndex = 21;
			linkLabel7.TabStop = true;
			linkLabel7.Tag = "0d~2d";
			linkLabel7.Text = "今明后三天";
			linkLabel7.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
			// 
			// linkLabel8
			// 
			linkLabel8.AutoSize = true;
			linkLabel8.Location = new System.Drawing.Point(31, 29);
			linkLabel8.Name = "linkLabel8";
			linkLabel8.Size = new System.Drawing.Size(29, 12);
			linkLabel8.TabIndex = 22;
			linkLabel8.TabStop = true;
			linkLabel8.Tag = "1w";
			linkLabel8.Text = "下周";
			linkLabel8.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
			// 
			// linkLabel6
			// 
			linkLabel6.AutoSize = true;
			linkLabel6.Location = new System.Drawing.Point(3, 9);
			linkLabel6.Name = "linkLabel6";
			linkLabel6.Size = new System.Drawing.Size(29, 12);
			linkLabel6.TabIndex = 20;
			linkLabel6.TabStop = true;
			linkLabel6.Tag = "0d";
			linkLabel6.Text = "今天";
			linkLabel6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
			// 
			// linkLabel1
			// 
			linkLabel1.AutoSize = true;
			linkLabel1.Location = new System.Drawing.Point(117, 29);
			linkLabel1.Name = "linkLabel1";
			linkLabel1.Size = new System.Drawing.Size(29, 12);
			linkLabel1.TabIndex = 28;
			linkLabel1.TabStop = true;
			linkLabel1.Tag = "0y";
			linkLabel1.Text = "今年";
			linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
			// 
			// linkLabel2
			// 
			linkLabel2.AutoSize = true;
			linkLabel2.Location = new System.Drawing.Point(151, 29);
			linkLabel2.Name = "linkLabel2";
			linkLabel2.Size = new System.Drawing.Size(29, 12);
			linkLabel2.TabIndex = 29;
			linkLabel2.TabStop = true;
			linkLabel2.Tag = "1y";
			linkLabel2.Text = "明年";
			linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
			// 
			// linkLabel3
			// 
			linkLabel3.AutoSize = true;
			linkLabel3.Location = new System.Drawing.Point(59, 29);
			linkLabel3.Name = "linkLabel3";
			linkLabel3.Size = new System.Drawing.Size(29, 12);
			linkLabel3.TabIndex = 30;
			linkLabel3.TabStop = true;
			linkLabel3.Tag = "0m";
			linkLabel3.Text = "本月";
			linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThis_LinkClicked);
			// 
			// btnTimeClose
			// 
			btnTimeClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			btnTimeClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
			btnTimeClose.FlatAppearance.BorderSize = 0;
			btnTimeClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnTimeClose.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close;
			btnTimeClose.Location = new System.Drawing.Point(180, 4);
			btnTimeClose.Name = "btnTimeClose";
			btnTimeClose.Size = new System.Drawing.Size(25, 20);
			btnTimeClose.TabIndex = 3;
			btnTimeClose.UseVisualStyleBackColor = true;
			btnTimeClose.Click += new System.EventHandler(this.btnTimeClose_Click);
			// 
			// linkLabel5
			// 
			linkLabel5.AutoSize = true;
			linkLabel5.LinkColor = System.Drawing.Color.Maroon;
			linkLabel5.Location = new System.Drawing.Point(178, 29);
			linkLabel5.Name = "linkLabel4";
			linkLabel5.Size = new System.Drawing.Size(29, 12);
			linkLabel5.TabIndex = 31;
			linkLabel5.TabStop = true;
			linkLabel5.Tag = "1y";
			linkLabel5.Text = "清除";
			linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
			// 
			// panel8
			// 
			panel8.Controls.Add(label4);
			panel8.Dock = System.Windows.Forms.DockStyle.Left;
			panel8.Location = new System.Drawing.Point(0, 0);
			panel8.Name = "panel8";
			panel8.Size = new System.Drawing.Size(35, 25);
			panel8.TabIndex = 0;
			// 
			// lblI
			// 
			this.lblI.Location = new System.Drawing.Point(0, 0);
			this.lblI.Name = "lblI";
			this.lblI.Size = new System.Drawing.Size(1, 1);
			this.lblI.TabIndex = 0;
			this.lblI.Text = "&I";
			// 
			// tagEdit
			// 
			this.tagEdit.AutoSize = true;
			this.tagEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tagEdit.BackColor = System.Drawing.Color.Transparent;
			this.tagEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tagEdit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.tagEdit.Location = new System.Drawing.Point(35, 0);
			this.tagEdit.Margin = new System.Windows.Forms.Padding(0);
			this.tagEdit.Name = "tagEdit";
			this.tagEdit.Size = new System.Drawing.Size(558, 25);
			this.tagEdit.TabIndex = 1;
			// 
			// dtpStart
			// 
			this.dtpStart.AllowNull = true;
			this.dtpStart.BackColor = System.Drawing.Color.Transparent;
			this.dtpStart.BorderColor = System.Drawing.Color.Transparent;
			this.dtpStart.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
			this.dtpStart.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dtpStart.Location = new System.Drawing.Point(38, 2);
			this.dtpStart.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			this.dtpStart.MinDate = new System.DateTime(((long)(0)));
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Padding = new System.Windows.Forms.Padding(1);
			this.dtpStart.Size = new System.Drawing.Size(115, 20);
			this.dtpStart.TabIndex = 1;
			this.dtpStart.Value = null;
			this.dtpStart.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
			// 
			// dtpEnd
			// 
			this.dtpEnd.AllowNull = true;
			this.dtpEnd.BackColor = System.Drawing.Color.Transparent;
			this.dtpEnd.BorderColor = System.Drawing.Color.Transparent;
			this.dtpEnd.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
			this.dtpEnd.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dtpEnd.Location = new System.Drawing.Point(36, 2);
			this.dtpEnd.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			this.dtpEnd.MinDate = new System.DateTime(((long)(0)));
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Padding = new System.Windows.Forms.Padding(1);
			this.dtpEnd.Size = new System.Drawing.Size(115, 20);
			this.dtpEnd.TabIndex = 1;
			this.dtpEnd.Value = null;
			this.dtpEnd.ValueChanged += new System.EventHandler(this.dtpEnd_ValueChanged);
			// 
			// levEdit
			// 
			this.levEdit.BackColor = System.Drawing.Color.Transparent;
			this.levEdit.BorderColor = System.Drawing.Color.White;
			this.levEdit.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
			this.levEdit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.levEdit.Location = new System.Drawing.Point(37, 2);
			this.levEdit.Name = "levEdit";
			this.levEdit.Padding = new System.Windows.Forms.Padding(1);
			this.levEdit.Size = new System.Drawing.Size(28, 20);
			this.levEdit.TabIndex = 1;
			// 
			// alarmEdit
			// 
			this.alarmEdit.BackColor = System.Drawing.Color.Transparent;
			this.alarmEdit.BorderColor = System.Drawing.Color.White;
			this.alarmEdit.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
			this.alarmEdit.BtnFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.alarmEdit.BtnForeColor = System.Drawing.SystemColors.ControlText;
			this.alarmEdit.BtnHoverImg = ((System.Drawing.Image)(resources.GetObject("alarmEdit.BtnHoverImg")));
			this.alarmEdit.BtnImg = ((System.Drawing.Image)(resources.GetObject("alarmEdit.BtnImg")));
			this.alarmEdit.BtnText = "";
			this.alarmEdit.BtnToolTip = "";
			this.alarmEdit.BtnVisible = true;
			this.alarmEdit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.alarmEdit.IsDisBtnAll = false;
			this.alarmEdit.Location = new System.Drawing.Point(36, 4);
			this.alarmEdit.Name = "alarmEdit";
			this.alarmEdit.Padding = new System.Windows.Forms.Padding(1);
			this.alarmEdit.PrompteText = "无提醒";
			this.alarmEdit.PromptFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.alarmEdit.PromptForeColor = System.Drawing.SystemColors.GrayText;
			this.alarmEdit.Size = new System.Drawing.Size(75, 18);
			this.alarmEdit.TabIndex = 1;
			this.alarmEdit.SelectedChange += new System.EventHandler(this.alarmEdit_SelectedChange);
			// 
			// repeatEdit
			// 
			this.repeatEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.repeatEdit.BackColor = System.Drawing.Color.Transparent;
			this.repeatEdit.BorderColor = System.Drawing.Color.White;
			this.repeatEdit.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
			this.repeatEdit.BtnFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.repeatEdit.BtnForeColor = System.Drawing.SystemColors.ControlText;
			this.repeatEdit.BtnHoverImg = ((System.Drawing.Image)(resources.GetObject("repeatEdit.BtnHoverImg")));
			this.repeatEdit.BtnImg = ((System.Drawing.Image)(resources.GetObject("repeatEdit.BtnImg")));
			this.repeatEdit.BtnText = "";
			this.repeatEdit.BtnToolTip = "";
			this.repeatEdit.BtnVisible = true;
			this.repeatEdit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.repeatEdit.IsDisBtnAll = false;
			this.repeatEdit.Location = new System.Drawing.Point(32, 4);
			this.repeatEdit.Name = "repeatEdit";
			this.repeatEdit.Padding = new System.Windows.Forms.Padding(1);
			this.repeatEdit.PrompteText = "一次性";
			this.repeatEdit.PromptFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.repeatEdit.PromptForeColor = System.Drawing.SystemColors.GrayText;
			this.repeatEdit.ReadOnly = false;
			this.repeatEdit.Size = new System.Drawing.Size(180, 19);
			this.repeatEdit.TabIndex = 1;
			this.repeatEdit.SetComplete += new System.EventHandler(this.repeatEdit_SetComplete);
			// 
			// htmDesc
			// 
			this.htmDesc.AllowNavigation = false;
			this.htmDesc.AllowWebBrowserDrop = false;
			this.htmDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.htmDesc.IsMin = false;
			this.htmDesc.Location = new System.Drawing.Point(0, 73);
			this.htmDesc.MinimumSize = new System.Drawing.Size(20, 20);
			this.htmDesc.Name = "htmDesc";
			this.htmDesc.Size = new System.Drawing.Size(665, 241);
			this.htmDesc.TabIndex = 5;
			// 
			// panProTag
			// 
			this.panProTag.AutoSize = true;
			this.panProTag.Controls.Add(panel4);
			this.panProTag.Controls.Add(this.panTag);
			this.panProTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.panProTag.Location = new System.Drawing.Point(0, 22);
			this.panProTag.Margin = new System.Windows.Forms.Padding(0);
			this.panProTag.Name = "panProTag";
			this.panProTag.Size = new System.Drawing.Size(665, 25);
			this.panProTag.TabIndex = 3;
			// 
			// panTag
			// 
			this.panTag.AutoSize = true;
			this.panTag.Controls.Add(this.tagEdit);
			this.panTag.Controls.Add(panel8);
			this.panTag.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panTag.Location = new System.Drawing.Point(66, 0);
			this.panTag.Margin = new System.Windows.Forms.Padding(0);
			this.panTag.Name = "panTag";
			this.panTag.Size = new System.Drawing.Size(593, 25);
			this.panTag.TabIndex = 10;
			// 
			// panTimeSet
			// 
			this.panTimeSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
			this.panTimeSet.Controls.Add(this.panel1);
			this.panTimeSet.Location = new System.Drawing.Point(69, 70);
			this.panTimeSet.Name = "panTimeSet";
			this.panTimeSet.Padding = new System.Windows.Forms.Padding(2);
			this.panTimeSet.Size = new System.Drawing.Size(213, 53);
			this.panTimeSet.TabIndex = 6;
			this.panTimeSet.Visible = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(linkLabel5);
			this.panel1.Controls.Add(btnTimeClose);
			this.panel1.Controls.Add(linkLabel3);
			this.panel1.Controls.Add(linkLabel2);
			this.panel1.Controls.Add(linkLabel1);
			this.panel1.Controls.Add(linkLabel13);
			this.panel1.Controls.Add(linkLabel12);
			this.panel1.Controls.Add(linkLabel11);
			this.panel1.Controls.Add(linkLabel10);
			this.panel1.Controls.Add(linkLabel9);
			this.panel1.Controls.Add(linkLabel7);
			this.panel1.Controls.Add(linkLabel8);
			this.panel1.Controls.Add(linkLabel6);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(2, 2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(209, 49);
			this.panel1.TabIndex = 0;
			// 
			// UcEventEdit
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panTimeSet);
			this.Controls.Add(this.lblI);
			this.Controls.Add(this.htmDesc);
			this.Controls.Add(flowLayoutPanel1);
			this.Controls.Add(this.panProTag);
			this.Controls.Add(this.txtTitle);
			this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.Name = "UcEventEdit";
			this.Size = new System.Drawing.Size(665, 314);
			this.Load += new System.EventHandler(this.EventEdit_Load);
			this.SizeChanged += new System.EventHandler(this.UcEventEdit_SizeChanged);
			flowLayoutPanel1.ResumeLayout(false);
			flowLayoutPanel1.PerformLayout();
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			panel5.ResumeLayout(false);
			panel5.PerformLayout();
			panel6.ResumeLayout(false);
			panel6.PerformLayout();
			panel4.ResumeLayout(false);
			panel4.PerformLayout();
			panel8.ResumeLayout(false);
			this.panProTag.ResumeLayout(false);
			this.panProTag.PerformLayout();
			this.panTag.ResumeLayout(false);
			this.panTag.PerformLayout();
			this.panTimeSet.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        #endregion

        private Selvetix.dorviRo.WinPc.WinUI.Events.UcEventTextBox txtTitle;
        private Selvetix.dorviRo.WinPc.WinUI.Tags.UcTagsTextBox tagEdit;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker dtpStart;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.MyDateTimePicker dtpEnd;
        private Selvetix.dorviRo.WinPc.WinUI.Events.UcLevelTextBox levEdit;
        private Selvetix.dorviRo.WinPc.WinUI.Alarms.UcAlarmSelect alarmEdit;
        private Selvetix.dorviRo.WinPc.WinUI.Events.UcRepeatSelect repeatEdit;
        private System.Windows.Forms.Panel panTag;
        private Selvetix.dorviRo.WinPc.WinUI.Controls.UcHtmlEdit htmDesc;
        private System.Windows.Forms.Label lblI;
        private System.Windows.Forms.Button btnTime;
        private System.Windows.Forms.Panel panTimeSet;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel panProTag;
    }
}
