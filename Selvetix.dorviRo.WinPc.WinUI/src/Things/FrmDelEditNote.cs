/*
 * Shows a borderless note explaining what editing or deleting all of a recurring item's
 * occurrences, or the current and later ones, does to its cycle. The only behaviour is closing the
 * form.
 */
using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Properties;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    public class FrmDelEditNote : Form
    {
        /// <summary>
        /// Stays null unless designer components are added. Dispose checks for that before freeing
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmDelEditNote()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Esc also ends up here, because btnCancel is the form's CancelButton. Its Cancel
        /// DialogResult ends a ShowDialog call as well.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Frees any designer components before the base Form releases its child controls.
        /// </summary>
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
            this.panelMoveFrm2 = new Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelMoveFrm1 = new Selvetix.dorviRo.WinPc.WinUI.Controls.PanelMoveFrm();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelMoveFrm2.SuspendLayout();
            this.panelMoveFrm1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMoveFrm2
            // 
            this.panelMoveFrm2.BackColor = System.Drawing.Color.White;
            this.panelMoveFrm2.Controls.Add(this.label8);
            this.panelMoveFrm2.Controls.Add(this.label7);
            this.panelMoveFrm2.Controls.Add(this.label6);
            this.panelMoveFrm2.Controls.Add(this.label5);
            this.panelMoveFrm2.Controls.Add(this.label4);
            this.panelMoveFrm2.Controls.Add(this.label3);
            this.panelMoveFrm2.Controls.Add(this.label1);
            this.panelMoveFrm2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMoveFrm2.Location = new System.Drawing.Point(2, 34);
            this.panelMoveFrm2.Name = "panelMoveFrm2";
            this.panelMoveFrm2.Size = new System.Drawing.Size(515, 160);
            this.panelMoveFrm2.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 132);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(316, 15);
            this.label8.TabIndex = 6;
            this.label8.Text = "删除/修改 单个事务，不影响周期及周期序列的其它事务。";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(37, 104);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(423, 15);
            this.label7.TabIndex = 5;
            this.label7.Text = "(包括已结束)。注意：从回收站还原，也不会改变已经设置了的周期截止时间。";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(503, 15);
            this.label6.TabIndex = 4;
            this.label6.Text = "删除 当前及以后时，如果是永不结束循环将此循环设置截止时间。然后删除此事务及未来事务\r\n";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(359, 15);
            this.label5.TabIndex = 3;
            this.label5.Text = "删除 全部时，将删除此周期事务的全部数据（包括已结束事务）。";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(223, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "并重新生成从此事务时间开始的周期序列";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(503, 15);
            this.label3.TabIndex = 1;
            this.label3.Text = "修改 当前及以后时，会将此循环设置截止时间。然后删除此事务及未来事务（包括已结束），\r\n";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(491, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "修改 全部时，将删除此周期事务的全部数据（包括已结束事务），重新生成周期循环序列。";
            // 
            // panelMoveFrm1
            // 
            this.panelMoveFrm1.BackColor = System.Drawing.Color.White;
            this.panelMoveFrm1.Controls.Add(this.label2);
            this.panelMoveFrm1.Controls.Add(this.lblTitle);
            this.panelMoveFrm1.Controls.Add(this.btnCancel);
            this.panelMoveFrm1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMoveFrm1.Location = new System.Drawing.Point(2, 2);
            this.panelMoveFrm1.Name = "panelMoveFrm1";
            this.panelMoveFrm1.Size = new System.Drawing.Size(515, 32);
            this.panelMoveFrm1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.Gainsboro;
            this.label2.Location = new System.Drawing.Point(10, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(496, 1);
            this.label2.TabIndex = 5;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(268, 15);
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
            this.btnCancel.Image = Resources.close;
            this.btnCancel.Location = new System.Drawing.Point(489, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(25, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmDelEditNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(519, 196);
            this.Controls.Add(this.panelMoveFrm2);
            this.Controls.Add(this.panelMoveFrm1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmDelEditNote";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmEditTypeSelect";
            this.panelMoveFrm2.ResumeLayout(false);
            this.panelMoveFrm2.PerformLayout();
            this.panelMoveFrm1.ResumeLayout(false);
            this.panelMoveFrm1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private PanelMoveFrm panelMoveFrm2;
        private PanelMoveFrm panelMoveFrm1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
    }
}
