namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    public sealed partial class frmTagTypeSelect
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMain = new System.Windows.Forms.Button();
            System.Windows.Forms.LinkLabel titleLab;
            System.Windows.Forms.LinkLabel remarkLab;
            System.Windows.Forms.LinkLabel priLab;
            System.Windows.Forms.LinkLabel cycleLab;
            System.Windows.Forms.LinkLabel finishLab;
            System.Windows.Forms.LinkLabel intimeLab;
            System.Windows.Forms.LinkLabel startLab;
            System.Windows.Forms.LinkLabel endLab;
            System.Windows.Forms.LinkLabel createLab;
            System.Windows.Forms.LinkLabel alarmLab;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.LinkLabel modifyLab;
            System.Windows.Forms.LinkLabel hasParentLab;
            System.Windows.Forms.LinkLabel hasChildLab;
            System.Windows.Forms.LinkLabel hasInTimeLab;
            System.Windows.Forms.LinkLabel hasTagLab;
            System.Windows.Forms.LinkLabel tagIdLab;
            System.Windows.Forms.LinkLabel allLab;
            System.Windows.Forms.LinkLabel outlineLink;
            System.Windows.Forms.LinkLabel hasRemarkLink;
            titleLab = new System.Windows.Forms.LinkLabel();
            remarkLab = new System.Windows.Forms.LinkLabel();
            priLab = new System.Windows.Forms.LinkLabel();
            cycleLab = new System.Windows.Forms.LinkLabel();
            finishLab = new System.Windows.Forms.LinkLabel();
            intimeLab = new System.Windows.Forms.LinkLabel();
            startLab = new System.Windows.Forms.LinkLabel();
            endLab = new System.Windows.Forms.LinkLabel();
            createLab = new System.Windows.Forms.LinkLabel();
            alarmLab = new System.Windows.Forms.LinkLabel();
            label1 = new System.Windows.Forms.Label();
            modifyLab = new System.Windows.Forms.LinkLabel();
            hasParentLab = new System.Windows.Forms.LinkLabel();
            hasChildLab = new System.Windows.Forms.LinkLabel();
            hasInTimeLab = new System.Windows.Forms.LinkLabel();
            hasTagLab = new System.Windows.Forms.LinkLabel();
            tagIdLab = new System.Windows.Forms.LinkLabel();
            allLab = new System.Windows.Forms.LinkLabel();
            outlineLink = new System.Windows.Forms.LinkLabel();
            hasRemarkLink = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // titleLab
            // 
            titleLab.AutoSize = true;
            titleLab.Location = new System.Drawing.Point(138, 39);
            titleLab.Name = "linkLabel2";
            titleLab.Size = new System.Drawing.Size(55, 15);
            titleLab.TabIndex = 1;
            titleLab.TabStop = true;
            titleLab.Tag = "title";
            titleLab.Text = "标题包含";
            titleLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // remarkLab
            // 
            remarkLab.AutoSize = true;
            remarkLab.Location = new System.Drawing.Point(202, 39);
            remarkLab.Name = "linkLabel3";
            remarkLab.Size = new System.Drawing.Size(55, 15);
            remarkLab.TabIndex = 2;
            remarkLab.TabStop = true;
            remarkLab.Tag = "remark";
            remarkLab.Text = "备注包含";
            remarkLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // priLab
            // 
            priLab.AutoSize = true;
            priLab.Location = new System.Drawing.Point(85, 39);
            priLab.Name = "linkLabel4";
            priLab.Size = new System.Drawing.Size(31, 15);
            priLab.TabIndex = 3;
            priLab.TabStop = true;
            priLab.Tag = "prority";
            priLab.Text = "级别";
            priLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // cycleLab
            // 
            cycleLab.AutoSize = true;
            cycleLab.Location = new System.Drawing.Point(138, 98);
            cycleLab.Name = "linkLabel5";
            cycleLab.Size = new System.Drawing.Size(55, 15);
            cycleLab.TabIndex = 12;
            cycleLab.TabStop = true;
            cycleLab.Tag = "cycle";
            cycleLab.Text = "是否循环";
            cycleLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // finishLab
            // 
            finishLab.AutoSize = true;
            finishLab.Location = new System.Drawing.Point(202, 65);
            finishLab.Name = "linkLabel11";
            finishLab.Size = new System.Drawing.Size(55, 15);
            finishLab.TabIndex = 8;
            finishLab.TabStop = true;
            finishLab.Tag = "finishTime";
            finishLab.Text = "结束时间";
            finishLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // intimeLab
            // 
            intimeLab.AutoSize = true;
            intimeLab.Location = new System.Drawing.Point(11, 65);
            intimeLab.Name = "linkLabel8";
            intimeLab.Size = new System.Drawing.Size(55, 15);
            intimeLab.TabIndex = 5;
            intimeLab.TabStop = true;
            intimeLab.Tag = "inTime";
            intimeLab.Text = "起止时间";
            intimeLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // startLab
            // 
            startLab.AutoSize = true;
            startLab.Location = new System.Drawing.Point(74, 65);
            startLab.Name = "linkLabel9";
            startLab.Size = new System.Drawing.Size(55, 15);
            startLab.TabIndex = 6;
            startLab.TabStop = true;
            startLab.Tag = "startTime";
            startLab.Text = "开始时间";
            startLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // endLab
            // 
            endLab.AutoSize = true;
            endLab.Location = new System.Drawing.Point(138, 65);
            endLab.Name = "linkLabel10";
            endLab.Size = new System.Drawing.Size(55, 15);
            endLab.TabIndex = 7;
            endLab.TabStop = true;
            endLab.Tag = "endTime";
            endLab.Text = "截止时间";
            endLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // createLab
            // 
            createLab.AutoSize = true;
            createLab.Location = new System.Drawing.Point(266, 65);
            createLab.Name = "linkLabel6";
            createLab.Size = new System.Drawing.Size(55, 15);
            createLab.TabIndex = 9;
            createLab.TabStop = true;
            createLab.Tag = "createTime";
            createLab.Text = "创建时间";
            createLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // alarmLab
            // 
            alarmLab.AutoSize = true;
            alarmLab.Location = new System.Drawing.Point(11, 98);
            alarmLab.Name = "linkLabel7";
            alarmLab.Size = new System.Drawing.Size(55, 15);
            alarmLab.TabIndex = 11;
            alarmLab.TabStop = true;
            alarmLab.Tag = "alarm";
            alarmLab.Text = "是否提醒";
            alarmLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(9, 7);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(134, 15);
            label1.TabIndex = 2;
            label1.Text = "点击选择类型(Esc 关闭)";
            // 
            // modifyLab
            // 
            modifyLab.AutoSize = true;
            modifyLab.Location = new System.Drawing.Point(330, 65);
            modifyLab.Name = "linkLabel12";
            modifyLab.Size = new System.Drawing.Size(55, 15);
            modifyLab.TabIndex = 10;
            modifyLab.TabStop = true;
            modifyLab.Tag = "modifyTime";
            modifyLab.Text = "修改时间";
            modifyLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // hasParentLab
            // 
            hasParentLab.AutoSize = true;
            hasParentLab.Location = new System.Drawing.Point(202, 124);
            hasParentLab.Name = "linkLabel13";
            hasParentLab.Size = new System.Drawing.Size(55, 15);
            hasParentLab.TabIndex = 16;
            hasParentLab.TabStop = true;
            hasParentLab.Tag = "hasParent";
            hasParentLab.Text = "有父事情";
            hasParentLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // hasChildLab
            // 
            hasChildLab.AutoSize = true;
            hasChildLab.Location = new System.Drawing.Point(138, 124);
            hasChildLab.Name = "linkLabel14";
            hasChildLab.Size = new System.Drawing.Size(55, 15);
            hasChildLab.TabIndex = 15;
            hasChildLab.TabStop = true;
            hasChildLab.Tag = "hasChild";
            hasChildLab.Text = "有子事情";
            hasChildLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // hasInTimeLab
            // 
            hasInTimeLab.AutoSize = true;
            hasInTimeLab.Location = new System.Drawing.Point(11, 124);
            hasInTimeLab.Name = "linkLabel15";
            hasInTimeLab.Size = new System.Drawing.Size(55, 15);
            hasInTimeLab.TabIndex = 13;
            hasInTimeLab.TabStop = true;
            hasInTimeLab.Tag = "hasInTime";
            hasInTimeLab.Text = "设有时间";
            hasInTimeLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // hasTagLab
            // 
            hasTagLab.AutoSize = true;
            hasTagLab.Location = new System.Drawing.Point(74, 124);
            hasTagLab.Name = "linkLabel16";
            hasTagLab.Size = new System.Drawing.Size(55, 15);
            hasTagLab.TabIndex = 14;
            hasTagLab.TabStop = true;
            hasTagLab.Tag = "hasTag";
            hasTagLab.Text = "设有标签";
            hasTagLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // tagIdLab
            // 
            tagIdLab.AutoSize = true;
            tagIdLab.Location = new System.Drawing.Point(11, 39);
            tagIdLab.Name = "linkLabel1";
            tagIdLab.Size = new System.Drawing.Size(60, 15);
            tagIdLab.TabIndex = 4;
            tagIdLab.TabStop = true;
            tagIdLab.Tag = "tagId";
            tagIdLab.Text = "具有*标签";
            tagIdLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // allLab
            // 
            allLab.AutoSize = true;
            allLab.Location = new System.Drawing.Point(330, 124);
            allLab.Name = "linkLabel17";
            allLab.Size = new System.Drawing.Size(55, 15);
            allLab.TabIndex = 0;
            allLab.TabStop = true;
            allLab.Tag = "AllThings";
            allLab.Text = "全部事情";
            allLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // outlineLink
            // 
            outlineLink.AutoSize = true;
            outlineLink.Location = new System.Drawing.Point(74, 98);
            outlineLink.Name = "linkLabel18";
            outlineLink.Size = new System.Drawing.Size(55, 15);
            outlineLink.TabIndex = 17;
            outlineLink.TabStop = true;
            outlineLink.Tag = "Outline";
            outlineLink.Text = "是否收藏";
            outlineLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);

            // 
            // hasRemarkLink
            // 
            hasRemarkLink.AutoSize = true;
            hasRemarkLink.Location = new System.Drawing.Point(202, 98);
            hasRemarkLink.Name = "linkLabel19";
            hasRemarkLink.Size = new System.Drawing.Size(67, 15);
            hasRemarkLink.TabIndex = 18;
            hasRemarkLink.TabStop = true;
            hasRemarkLink.Tag = "HasRemark";
            hasRemarkLink.Text = "有内容备注";
            hasRemarkLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);

            // 
            // btnMain
            // 
            this.btnMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMain.BackColor = System.Drawing.Color.Transparent;
            this.btnMain.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnMain.FlatAppearance.BorderSize = 0;
            this.btnMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMain.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.close;
            this.btnMain.Location = new System.Drawing.Point(375, 4);
            this.btnMain.Name = "btnMain";
            this.btnMain.Size = new System.Drawing.Size(20, 20);
            this.btnMain.TabIndex = 4;
            this.btnMain.UseVisualStyleBackColor = false;
            //
            // frmTagTypeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnMain;
            this.ClientSize = new System.Drawing.Size(404, 152);
            this.Controls.Add(hasRemarkLink);
            this.Controls.Add(outlineLink);
            this.Controls.Add(hasParentLab);
            this.Controls.Add(hasChildLab);
            this.Controls.Add(this.btnMain);
            this.Controls.Add(hasTagLab);
            this.Controls.Add(hasInTimeLab);
            this.Controls.Add(cycleLab);
            this.Controls.Add(alarmLab);
            this.Controls.Add(modifyLab);
            this.Controls.Add(createLab);
            this.Controls.Add(finishLab);
            this.Controls.Add(endLab);
            this.Controls.Add(startLab);
            this.Controls.Add(intimeLab);
            this.Controls.Add(tagIdLab);
            this.Controls.Add(priLab);
            this.Controls.Add(remarkLab);
            this.Controls.Add(titleLab);
            this.Controls.Add(label1);
            this.Controls.Add(allLab);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmTagTypeSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmTagTypeSelect";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnMain;
    }
}
