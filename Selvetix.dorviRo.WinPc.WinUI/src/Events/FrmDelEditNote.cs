/*
 * A borderless, fixed-text dialog that explains how deleting or modifying all, current-and-later
 * or single recurring events affects the series. It takes no input and only closes. The Esc key
 * and the close button both act through CancelButton and DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Selvetix.dorviRo.WinPc.WinUI.EventList;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Events;

namespace Selvetix.dorviRo.WinPc.WinUI.Events
{
    public class FrmDelEditNote : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        ///设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            PanelMoveFrm panelMoveFrm2 = new PanelMoveFrm();
            PanelMoveFrm panelMoveFrm1 = new PanelMoveFrm();
            Label label2 = new Label();
            Label label1 = new Label();
            Label label3 = new Label();
            Label label4 = new Label();
            Label label5 = new Label();
            Label label6 = new Label();
            Label label7 = new Label();
            Label label8 = new Label();
            panelMoveFrm2.SuspendLayout();
            panelMoveFrm1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMoveFrm2
            // 
            panelMoveFrm2.BackColor = System.Drawing.Color.White;
            panelMoveFrm2.Controls.Add(label8);
            panelMoveFrm2.Controls.Add(label7);
            panelMoveFrm2.Controls.Add(label6);
            panelMoveFrm2.Controls.Add(label5);
            panelMoveFrm2.Controls.Add(label4);
            panelMoveFrm2.Controls.Add(label3);
            panelMoveFrm2.Controls.Add(label1);
            panelMoveFrm2.Dock = System.Windows.Forms.DockStyle.Fill;
            panelMoveFrm2.Location = new System.Drawing.Point(2, 34);
            panelMoveFrm2.Name = "panelMoveFrm2";
            panelMoveFrm2.Size = new System.Drawing.Size(515, 160);
            panelMoveFrm2.TabIndex = 0;
            // 
            // panelMoveFrm1
            // 
            panelMoveFrm1.BackColor = System.Drawing.Color.White;
            panelMoveFrm1.Controls.Add(label2);
            panelMoveFrm1.Controls.Add(this.lblTitle);
            panelMoveFrm1.Controls.Add(this.btnCancel);
            panelMoveFrm1.Dock = System.Windows.Forms.DockStyle.Top;
            panelMoveFrm1.Location = new System.Drawing.Point(2, 2);
            panelMoveFrm1.Name = "panelMoveFrm1";
            panelMoveFrm1.Size = new System.Drawing.Size(515, 32);
            panelMoveFrm1.TabIndex = 1;
            // 
            // label2
            // 
            label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            label2.BackColor = System.Drawing.Color.Gainsboro;
            label2.Location = new System.Drawing.Point(10, 26);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(496, 1);
            label2.TabIndex = 5;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(275, 12);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "周期事务删除/修改 全部/以后事务说明 (Esc取消)";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close;
            this.btnCancel.Location = new System.Drawing.Point(489, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(25, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 13);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(491, 12);
            label1.TabIndex = 0;
            label1.Text = "修改 全部时，将删除此周期事务的全部数据（包括已结束事务），重新生成周期循环序列。";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(7, 29);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(503, 12);
            label3.TabIndex = 1;
            label3.Text = "修改 当前及以后时，会将此循环设置截止时间。然后删除此事务及未来事务（包括已结" +
                "束），\r\n";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(37, 44);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(221, 12);
            label4.TabIndex = 2;
            label4.Text = "并重新生成从此事务时间开始的周期序列";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(8, 72);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(359, 12);
            label5.TabIndex = 3;
            label5.Text = "删除 全部时，将删除此周期事务的全部数据（包括已结束事务）。";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(8, 88);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(503, 12);
            label6.TabIndex = 4;
            label6.Text = "删除 当前及以后时，如果是永不结束循环将此循环设置截止时间。然后删除此事务及未来" +
                "事务\r\n";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(37, 104);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(425, 12);
            label7.TabIndex = 5;
            label7.Text = "(包括已结束)。注意：从回收站还原，也不会改变已经设置了的周期截止时间。";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(10, 132);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(317, 12);
            label8.TabIndex = 6;
            label8.Text = "删除/修改 单个事务，不影响周期及周期序列的其它事务。";
            // 
            // FrmDelEditNote
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(519, 196);
            this.Controls.Add(panelMoveFrm2);
            this.Controls.Add(panelMoveFrm1);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmDelEditNote";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmEditTypeSelect";
            panelMoveFrm2.ResumeLayout(false);
            panelMoveFrm2.PerformLayout();
            panelMoveFrm1.ResumeLayout(false);
            panelMoveFrm1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public FrmDelEditNote()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// The button's DialogResult already closes a modal dialog. Close also covers a form opened
        /// with Show.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
