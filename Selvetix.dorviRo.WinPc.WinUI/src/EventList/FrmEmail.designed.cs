/*
 * Lays out the email form and wires most of its events: clicking txtEmail, lnkClosePanAddress or
 * the form hides the address panel, double-clicking txtEmail toggles it, and KeyPreview lets
 * FrmEmail_KeyDown see keys first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    partial class FrmEmail
    {
        private IContainer components;
        private TextBox txtEmail;
        private TextBox txtSubject;
        private UcHtmlEdit wb;
        private Button btnSend;
        private Button btnCancel;
        private LinkLabel lnkPerson;
        private Panel panAddress;
        private LinkLabel lnkDel;
        private CheckedListBox clbAddress;
        private LinkLabel lnkClosePanAddress;
        private Label lblMsg;

        private void InitializeComponent()
        {
            Label label1 = new System.Windows.Forms.Label();
            Label label2 = new System.Windows.Forms.Label();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEmail));
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lnkPerson = new System.Windows.Forms.LinkLabel();
            this.panAddress = new System.Windows.Forms.Panel();
            this.lnkClosePanAddress = new System.Windows.Forms.LinkLabel();
            this.lnkDel = new System.Windows.Forms.LinkLabel();
            this.clbAddress = new System.Windows.Forms.CheckedListBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.wb = new Selvetix.dorviRo.WinPc.WinUI.Controls.UcHtmlEdit();
            this.panAddress.SuspendLayout();
            this.SuspendLayout();

            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(67, 13);
            label1.TabIndex = 0;
            label1.Text = "收件人(&T)";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 37);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(68, 13);
            label2.TabIndex = 2;
            label2.Text = "主  题(&B)";

            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.Location = new System.Drawing.Point(86, 6);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(580, 21);
            this.txtEmail.TabIndex = 1;
            this.txtEmail.Click += new EventHandler(txtSubject_Enter);
            this.txtEmail.DoubleClick += new System.EventHandler(this.lnkPerson_Click);
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubject.Location = new System.Drawing.Point(86, 33);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(580, 21);
            this.txtSubject.TabIndex = 3;
            this.txtSubject.Enter += new System.EventHandler(this.txtSubject_Enter);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSend.Location = new System.Drawing.Point(571, 462);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 6;
            this.btnSend.Text = "发 送(&S)";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(724, 462);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取 消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lnkPerson
            // 
            this.lnkPerson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkPerson.AutoSize = true;
            this.lnkPerson.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lnkPerson.Location = new System.Drawing.Point(704, 9);
            this.lnkPerson.Name = "lnkPerson";
            this.lnkPerson.Size = new System.Drawing.Size(108, 13);
            this.lnkPerson.TabIndex = 4;
            this.lnkPerson.TabStop = true;
            this.lnkPerson.Text = "联系人Email（&E)";
            this.lnkPerson.Click += new System.EventHandler(this.lnkPerson_Click);
            // 
            // panAddress
            // 
            this.panAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panAddress.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panAddress.Controls.Add(this.lnkClosePanAddress);
            this.panAddress.Controls.Add(this.lnkDel);
            this.panAddress.Controls.Add(this.clbAddress);
            this.panAddress.Location = new System.Drawing.Point(590, 27);
            this.panAddress.Name = "panAddress";
            this.panAddress.Padding = new System.Windows.Forms.Padding(2);
            this.panAddress.Size = new System.Drawing.Size(239, 349);
            this.panAddress.TabIndex = 8;
            // 
            // lnkClosePanAddress
            // 
            this.lnkClosePanAddress.AutoSize = true;
            this.lnkClosePanAddress.Location = new System.Drawing.Point(15, 330);
            this.lnkClosePanAddress.Name = "lnkClosePanAddress";
            this.lnkClosePanAddress.Size = new System.Drawing.Size(68, 13);
            this.lnkClosePanAddress.TabIndex = 10;
            this.lnkClosePanAddress.TabStop = true;
            this.lnkClosePanAddress.Text = "关闭(Esc)";
            this.lnkClosePanAddress.Click += new System.EventHandler(this.txtSubject_Enter);
            // 
            // lnkDel
            // 
            this.lnkDel.AutoSize = true;
            this.lnkDel.Location = new System.Drawing.Point(177, 329);
            this.lnkDel.Name = "lnkDel";
            this.lnkDel.Size = new System.Drawing.Size(40, 13);
            this.lnkDel.TabIndex = 9;
            this.lnkDel.TabStop = true;
            this.lnkDel.Text = "删 除";
            this.lnkDel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDel_LinkClicked);
            // 
            // clbAddress
            // 
            this.clbAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.clbAddress.CheckOnClick = true;
            this.clbAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.clbAddress.FormattingEnabled = true;
            this.clbAddress.Location = new System.Drawing.Point(2, 2);
            this.clbAddress.Name = "clbAddress";
            this.clbAddress.Size = new System.Drawing.Size(235, 320);
            this.clbAddress.TabIndex = 0;
            this.clbAddress.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbAddress_ItemCheck);
            // 
            // lblMsg
            // 
            this.lblMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(12, 467);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(28, 13);
            this.lblMsg.TabIndex = 9;
            this.lblMsg.Text = "msg";
            // 
            // wb
            // 
            this.wb.AllowNavigation = false;
            this.wb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wb.Location = new System.Drawing.Point(12, 64);
            this.wb.MinimumSize = new System.Drawing.Size(20, 20);
            this.wb.Name = "wb";
            this.wb.Size = new System.Drawing.Size(818, 387);
            this.wb.TabIndex = 5;
            // 
            // FrmEmail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(842, 491);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.panAddress);
            this.Controls.Add(this.lnkPerson);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.wb);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 400);
            this.Name = "FrmEmail";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "发送 Email  Esc关闭";
            this.Load += new System.EventHandler(this.FrmEmail_Load);
            this.Click += new System.EventHandler(this.txtSubject_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmEmail_KeyDown);
            this.panAddress.ResumeLayout(false);
            this.panAddress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
