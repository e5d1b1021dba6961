/*
 * Shows a dialog that creates a tag, edits one, or saves an expression search as a new tag,
 * depending on which constructor ran. Load embeds a list form in the test panel, fills the parent
 * combo with directory-type tags beneath TagSys.TagCache, and then applies the edit or
 * saved-search state. Those radio changes drive rdbGeneral_CheckedChanged and the panel sizing in
 * SetItemDis and SetTestDis. Save checks the name and, for expression tags, runs Test against the
 * embedded list before building a Tag and passing it to TagSys. On success the new Tag is kept for
 * getThisTag and the dialog closes with DialogResult.OK.
 */
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Account;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    /// <summary>
    /// 标签设置对话框控件
    /// </summary>
    public sealed class FrmTagSet : Form
    {
        private bool _isEdit = false;//true编辑标签，false新建标签。默认为新建标签
        private bool _isExpSearchSave = false;//true收藏搜索，false标签保存搜索。默认为标签保存搜索

        /// <summary>
        /// Embedded list form that shows the results of a test run; it is created in Load, so Test
        /// must not run before the form has loaded.
        /// </summary>
        private FrmListThing frmThing;
        /// <summary>
        /// What this holds depends on the mode: the tag being edited, the tag preselected as parent
        /// when creating, or the tag whose Expression is copied when saving a search.
        /// </summary>
        private Tag _oldTag;
        /// <summary>
        /// Set only after a save returns 1, so it stays null after a cancel or any failed save.
        /// </summary>
        private Tag mThisTag;

        /// <summary>
        /// 基于标签对话框控件的构造函数
        /// </summary>
        /// <param name="t">Tag</param>
        /// <param name="isEdit">是否为编辑</param>
        public FrmTagSet(Tag t, bool isEdit)
        {
            this.InitializeComponent();//加载设计视图器创建的组件
            _oldTag = t;
            _isEdit = isEdit;
        }

        /// <summary>
        /// 基于标签对话框控件的构造函数
        /// </summary>
        /// <param name="t">Tag</param>
        public FrmTagSet(Tag t)
        {
            this.InitializeComponent();//加载设计视图器创建的组件
            _oldTag = t;
            _isEdit = false;
            // This mode is the only one that reads _oldTag.Expression in Load, so it needs a
            // non-null tag.
            _isExpSearchSave = true;
        }

        /// <summary>
        /// 加载FrmTagSet控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmTagSet_Load(object sender, EventArgs e)
        {
            #region 公式项
            frmThing = new FrmListThing();
            // A Form must have TopLevel turned off before it can be parented inside a panel.
            frmThing.TopLevel = false;
            frmThing.Size = panTest.Size;
            frmThing.Parent = panTest;
            frmThing.Dock = DockStyle.Fill;
            frmThing.IsTestMode = true;
            frmThing.Show();

            // Starts with the expression panel hidden and the window at 700x300, whatever the
            // mode; later radio changes reopen it.
            SetItemDis(false);//设置过滤项
            #endregion

            #region 下拉父标签
            cbxParnet.ValueMember = "TagId";
            cbxParnet.DisplayMember = "FullName";
            lblTypeNote.Text = "";

            // TagCache acts as the root, so its ChildTags are the top-level tags, and save maps
            // the placeholder back to TagCache.
            BindTag(TagSys.TagCache.ChildTags);//绑定父标签
            Tag nullTag = new Tag("无", "");
            nullTag.TagId = "0";
            // The placeholder goes in at index 0 after binding, so every later SelectedIndex == 0
            // check means "no parent".
            cbxParnet.Items.Insert(0, nullTag);

            if (_oldTag == null)
            {
                cbxParnet.Text = "无";
            }
            else
            {
                // When editing, the combo shows the old tag's parent and requires _oldTag.Parent
                // to be non-null; when creating, the passed tag itself is the preselected parent.
                // A TagId of "0" shows the placeholder.
                cbxParnet.Text = _isEdit ? (_oldTag.Parent.TagId == "0" ? "无" : _oldTag.Parent.FullName) : (_oldTag.TagId == "0" ? "无" : _oldTag.FullName);//设置父下拉选择项
            }
            #endregion

            if (_isEdit)
            {
                BindEdit();//设置文本项
            }

            if (_isExpSearchSave)
            {
                // Overrides the parent chosen above, so a saved search always starts at the top
                // level.
                cbxParnet.SelectedIndex = 0;
                rdbExp.Checked = true;//设置公式项
                // Assigned after checking rdbExp because that change runs the radio handler, and
                // its SetItemDis(false) path clears the editor.
                ucTagExp.Expression = _oldTag.Expression;
                txtName.Focus();
            }
        }

        /// <summary>
        /// 绑定编辑
        /// </summary>
        private void BindEdit()
        {
            this.Text = "编辑标签";//窗体标题

            #region 设置文本项
            txtName.Text = _oldTag.Name;
            txtRemark.Text = _oldTag.Remark;
            chkOften.Checked = _oldTag.IsOften;//星标
            #endregion

            #region 设置公式项
            {
                emTagType tagType = _oldTag.TagType;
                // Checking a radio raises the shared CheckedChanged handler. rdbGeneral is already
                // checked by the designer, so choosing General raises no event and the note label
                // stays empty.
                switch (tagType)
                {
                    case emTagType.General:
                        rdbGeneral.Checked = true;
                        break;
                    case emTagType.Dir:
                        rdbDir.Checked = true;
                        break;
                    default:
                        rdbExp.Checked = true;
                        ucTagExp.Expression = _oldTag.Expression;//设置公式串
                        break;
                }
            }
            if (!string.IsNullOrWhiteSpace(_oldTag.ErrorMsg))
                Tool.DisFrmMsg("定义错误，请更改：" + _oldTag.ErrorMsg, this, 10);
            // The type is fixed once a tag exists. When ErrorMsg is set, the type radios still
            // follow the stored type.
            rdbExp.Enabled = rdbDir.Enabled = rdbGeneral.Enabled = false;//编辑时，不允许更改类型
            #endregion
        }

        #region 下拉框

        /// <summary>
        /// 绑定，只绑定标签类型为分类的tag
        /// </summary>
        /// <param name="ls"></param>
        private void BindTag(IList<Tag> ls)
        {
            if (ls != null)
            {
                foreach (Tag item in ls)
                {
                    // Only Dir tags are listed, and recursion follows only their children, so the
                    // list is depth-first: each directory comes directly before its
                    // subdirectories.
                    if (item.TagType == emTagType.Dir)
                    {
                        //由于Tag.Parent是不可更改的，为了检查名称，不能显示自己
                        if (_isEdit)
                        {
                            // Skipping here also skips the recursion below, so none of the edited
                            // tag's descendants can be chosen as its parent either.
                            if (_oldTag.TagId == item.TagId)
                                continue;
                        }
                        cbxParnet.Items.Add(item);
                        BindTag(item.ChildTags);
                    }
                }
            }
        }

        #endregion

        #region 测试

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void btnCloseTest_Click(object sender, EventArgs e)
        {
            SetTestDis(false);
        }

        #endregion

        #region Dis:过滤项、测试项

        /// <summary>
        /// 设置过滤项
        /// </summary>
        /// <param name="isDis"></param>
        private void SetItemDis(bool isDis)
        {
            panItem.Visible = isDis;
            // For example, showing the panel gives 700x676 and hiding it gives 700x300; the width
            // is then reset by SetTestDis below.
            this.Size = isDis ? new Size(700, 676) : new Size(700, 300);
            if (!isDis)
            {
                ucTagExp.ClearItem();
                ucTagExp.Expression = "";
            }
            SetTestDis(false);//表达式项关闭时，测试项一定关闭
        }

        /// <summary>
        /// 设置测试项
        /// </summary>
        /// <param name="isDis"></param>
        private void SetTestDis(bool isDis)
        {
            panTest.Visible = isDis;
            btnCloseTest.Visible = isDis;
            // Only the width changes: 1127 fits the test panel at x=701, while 700 cuts it off and
            // keeps the current height.
            this.Size = isDis ? new Size(1127, this.Size.Height) : new Size(700, this.Size.Height);
        }

        #endregion

        #region 测试

        /// <summary>
        /// 弹开ItemSearch测试项
        /// </summary>
        private void ucTagExp_TestBtnClicked(object sender, EventArgs e)
        {
            if (Test())
            {
                SetTestDis(true);
            }
        }

        private bool Test()
        {
            string exp = ucTagExp.Expression;
            // Nothing is trimmed, so a whitespace-only expression passes this check and goes on to
            // BindData.
            if (exp == string.Empty)
            {
                Tool.DisFrmMsg("公式为空", this.FindForm());
                return false;
            }

            ThingListParam param = new ThingListParam();
            param.ListType = emThingListType.ExpreeSearch;
            param.Factor = exp;

            try
            {
                // Any exception from running the expression counts as a failed test; the message
                // is shown and false is returned.
                frmThing.BindData(param);
            }
            catch (Exception ec)
            {
                Tool.DisFrmMsg("测试异常，请检查公式！" + ec.Message, this.FindForm());
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// 获取标签
        /// </summary>
        public Tag getThisTag()
        {
            return mThisTag;
        }

        #region 核心方法:获取文本、保存 ...

        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            #region 检查
            string name = txtName.Text.Trim();
            if (name == string.Empty)
            {
                Tool.DisFrmMsg("请填写名称", this);
                txtName.Focus();
                return;
            }

            if (rdbExp.Checked)
            {
                // Save reuses the test run as validation; a passing test fills the embedded list,
                // but the test panel is not opened.
                if (!Test())//对当前公式测试
                {
                    return;
                }
            }
            #endregion

            #region 获取标签对象
            Tag tag = new Tag();
            tag.Name = name;
            tag.Remark = txtRemark.Text.Trim();
            if (rdbDir.Checked)
            {
                // Concatenating the enum value uses its name, so this produces Dir=''; directory
                // tags also never get the star flag.
                tag.Expression = emTagType.Dir + "=''";
                tag.IsOften = false;
            }
            else if (rdbGeneral.Checked)
            {
                tag.IsOften = chkOften.Checked;
                tag.Expression = emTagType.General + "=''";
            }
            else
            {
                tag.IsOften = chkOften.Checked;
                tag.Expression = ucTagExp.Expression;
            }
            #endregion

            #region 执行DB操作
            int result;
            if (_isEdit)
            {
                // Index 0 is the placeholder tag, so it is mapped to TagSys.TagCache as the real
                // root before the parent id is copied.
                tag.Parent = cbxParnet.SelectedIndex == 0 ? TagSys.TagCache : (Tag)cbxParnet.SelectedItem;
                tag.ParentId = tag.Parent.TagId;
                result = new TagSys().Edit(tag, _oldTag);//修改时-父
            }
            else
            {
                result = TagSys.Add(tag, cbxParnet.SelectedIndex == 0 ? TagSys.TagCache : (Tag)cbxParnet.SelectedItem, true);//添加
            }
            #endregion

            #region 处理DB执行结果
            // TagSys reports a name already used under the same parent as -1; the name is selected
            // so it can be retyped.
            if (result == -1)
            {
                Tool.DisFrmMsg((_isEdit ? "修改" : "添加") + "失败，本层已有此名称标签", this);
                txtName.SelectAll();
                return;
            }

            if (result == 1)//执行成功
            {
                mThisTag = tag;
                this.DialogResult = DialogResult.OK;
                this.Close();//关闭对话框
                return;
            }

            // Any result other than -1 or 1 ends up here, and the dialog stays open.
            Tool.DisFrmMsg((_isEdit ? "修改" : "添加") + "失败", this);
            #endregion
        }

        #endregion

        #region ...Other

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // btnCancle also has DialogResult.Cancel and is the form's CancelButton, so Esc closes
            // the dialog the same way.
            this.Close();//关闭对话框
        }

        #region ****** 字段*公式 ******

        private void rdbGeneral_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdb = (RadioButton)sender;
            // Switching radios fires this handler for both the radio being cleared and the one
            // being checked; only the checked one is handled.
            if (!rdb.Checked)
                return;

            switch (rdb.Tag.ToString())
            {
                case "Dir":
                    lblTypeNote.Text = "用于分组，不能做标签使用";
                    chkOften.Enabled = false;
                    break;
                case "Exp":
                    if (!_isEdit && UserVerify.IsFreeUser)//新建 FreeUser不允许添加
                    {
                        // Checking General raises this handler again, which clears the note and
                        // hides the panel, so the return below skips the final SetItemDis.
                        rdbGeneral.Checked = true;//回到字段
                        new MyAccount("免费账户不能添加条件标签，请升级至会员账户").ShowDialog(this);
                        return;
                    }
                    chkOften.Enabled = true;
                    lblTypeNote.Text = "条件标签可以是各种条件公式、组合，用于过滤。";
                    break;
                default:
                    lblTypeNote.Text = "";
                    chkOften.Enabled = true;
                    break;
            }
            // Shows the expression panel only for the Exp type; any other type hides it and clears
            // the expression.
            SetItemDis(rdbExp.Checked);
        }

        #endregion

        #region 卸载

        /// <summary>
        /// 清理掉用的资源。
        /// </summary>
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
        /// 设计器支持所需的方法，不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panItem = new System.Windows.Forms.Panel();
            this.panTest = new System.Windows.Forms.Panel();
            this.btnCloseTest = new System.Windows.Forms.Button();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.rdbGeneral = new System.Windows.Forms.RadioButton();
            this.rdbDir = new System.Windows.Forms.RadioButton();
            this.rdbExp = new System.Windows.Forms.RadioButton();
            this.chkOften = new System.Windows.Forms.CheckBox();
            this.lblTypeNote = new System.Windows.Forms.Label();
            this.ucTagExp = new UcTagExp();
            this.cbxParnet = new Selvetix.dorviRo.WinPc.WinUI.Controls.ComboBoxEx();
            var label2 = new System.Windows.Forms.Label();
            var label1 = new System.Windows.Forms.Label();
            var label4 = new System.Windows.Forms.Label();
            this.panItem.SuspendLayout();
            this.SuspendLayout();
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(18, 54);
            label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(84, 20);
            label2.TabIndex = 2;
            label2.Text = "上级标签：";
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(18, 19);
            label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(84, 20);
            label1.TabIndex = 0;
            label1.Text = "标签名称：";
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(18, 99);
            label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(84, 20);
            label4.TabIndex = 4;
            label4.Text = "备注说明：";
            //
            // txtName
            //
            this.txtName.Location = new System.Drawing.Point(102, 15);
            this.txtName.Margin = new System.Windows.Forms.Padding(4);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(224, 27);
            this.txtName.TabIndex = 0;
            //
            // btnCancle
            //
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancle.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancle.FlatAppearance.BorderSize = 0;
            this.btnCancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancle.Location = new System.Drawing.Point(486, 599);
            this.btnCancle.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(94, 29);
            this.btnCancle.TabIndex = 11;
            this.btnCancle.Text = "取 消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            //
            // btnSave
            //
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Location = new System.Drawing.Point(98, 599);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(94, 29);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "保 存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // panItem
            //
            this.panItem.Controls.Add(this.ucTagExp);
            this.panItem.Location = new System.Drawing.Point(19, 196);
            this.panItem.Margin = new System.Windows.Forms.Padding(4);
            this.panItem.Name = "panItem";
            this.panItem.Size = new System.Drawing.Size(666, 385);
            this.panItem.TabIndex = 19;
            //
            // panTest
            //
            this.panTest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panTest.Location = new System.Drawing.Point(701, 15);
            this.panTest.Margin = new System.Windows.Forms.Padding(4);
            this.panTest.Name = "panTest";
            this.panTest.Size = new System.Drawing.Size(394, 566);
            this.panTest.TabIndex = 20;
            //
            // btnCloseTest
            //
            this.btnCloseTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseTest.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnCloseTest.FlatAppearance.BorderSize = 0;
            this.btnCloseTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseTest.Location = new System.Drawing.Point(932, 599);
            this.btnCloseTest.Margin = new System.Windows.Forms.Padding(4);
            this.btnCloseTest.Name = "btnCloseTest";
            this.btnCloseTest.Size = new System.Drawing.Size(159, 29);
            this.btnCloseTest.TabIndex = 21;
            this.btnCloseTest.Text = "关闭测试窗口";
            this.btnCloseTest.UseVisualStyleBackColor = true;
            this.btnCloseTest.Click += new System.EventHandler(this.btnCloseTest_Click);
            //
            // txtRemark
            //
            this.txtRemark.Location = new System.Drawing.Point(102, 89);
            this.txtRemark.Margin = new System.Windows.Forms.Padding(4);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRemark.Size = new System.Drawing.Size(582, 49);
            this.txtRemark.TabIndex = 2;
            //
            // rdbGeneral
            //
            this.rdbGeneral.AutoSize = true;
            this.rdbGeneral.Checked = true;
            this.rdbGeneral.Location = new System.Drawing.Point(102, 144);
            this.rdbGeneral.Margin = new System.Windows.Forms.Padding(4);
            this.rdbGeneral.Name = "rdbGeneral";
            this.rdbGeneral.Size = new System.Drawing.Size(90, 24);
            this.rdbGeneral.TabIndex = 3;
            this.rdbGeneral.TabStop = true;
            this.rdbGeneral.Tag = "General";
            this.rdbGeneral.Text = "普通标签";
            this.rdbGeneral.UseVisualStyleBackColor = true;
            this.rdbGeneral.CheckedChanged += new System.EventHandler(this.rdbGeneral_CheckedChanged);
            //
            // rdbDir
            //
            this.rdbDir.AutoSize = true;
            this.rdbDir.Location = new System.Drawing.Point(200, 144);
            this.rdbDir.Margin = new System.Windows.Forms.Padding(4);
            this.rdbDir.Name = "rdbDir";
            this.rdbDir.Size = new System.Drawing.Size(90, 24);
            this.rdbDir.TabIndex = 4;
            this.rdbDir.Tag = "Dir";
            this.rdbDir.Text = "标签分类";
            this.rdbDir.UseVisualStyleBackColor = true;
            this.rdbDir.CheckedChanged += new System.EventHandler(this.rdbGeneral_CheckedChanged);
            //
            // rdbExp
            //
            this.rdbExp.AutoSize = true;
            this.rdbExp.Location = new System.Drawing.Point(298, 144);
            this.rdbExp.Margin = new System.Windows.Forms.Padding(4);
            this.rdbExp.Name = "rdbExp";
            this.rdbExp.Size = new System.Drawing.Size(90, 24);
            this.rdbExp.TabIndex = 5;
            this.rdbExp.Tag = "Exp";
            this.rdbExp.Text = "条件标签";
            this.rdbExp.UseVisualStyleBackColor = true;
            this.rdbExp.CheckedChanged += new System.EventHandler(this.rdbGeneral_CheckedChanged);
            //
            // chkOften
            //
            this.chkOften.AutoSize = true;
            this.chkOften.Location = new System.Drawing.Point(555, 145);
            this.chkOften.Margin = new System.Windows.Forms.Padding(4);
            this.chkOften.Name = "chkOften";
            this.chkOften.Size = new System.Drawing.Size(95, 24);
            this.chkOften.TabIndex = 6;
            this.chkOften.Text = "常用.星标";
            this.chkOften.UseVisualStyleBackColor = true;
            //
            // lblTypeNote
            //
            this.lblTypeNote.AutoSize = true;
            this.lblTypeNote.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTypeNote.ForeColor = System.Drawing.Color.DimGray;
            this.lblTypeNote.Location = new System.Drawing.Point(119, 169);
            this.lblTypeNote.Margin = new System.Windows.Forms.Padding(0);
            this.lblTypeNote.Name = "lblTypeNote";
            this.lblTypeNote.Size = new System.Drawing.Size(64, 20);
            this.lblTypeNote.TabIndex = 23;
            this.lblTypeNote.Text = " remark";
            //
            // ucTagExp
            //
            this.ucTagExp.DisTestBtn = true;
            this.ucTagExp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTagExp.Expression = "";
            this.ucTagExp.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.ucTagExp.Location = new System.Drawing.Point(0, 0);
            this.ucTagExp.Margin = new System.Windows.Forms.Padding(5);
            this.ucTagExp.Name = "ucTagExp";
            this.ucTagExp.Size = new System.Drawing.Size(666, 385);
            this.ucTagExp.TabIndex = 0;
            this.ucTagExp.TestBtnClicked += new System.EventHandler(this.ucTagExp_TestBtnClicked);
            //
            // cbxParnet
            //
            this.cbxParnet.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxParnet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxParnet.FormattingEnabled = true;
            this.cbxParnet.ItemHeight = 20;
            this.cbxParnet.Location = new System.Drawing.Point(102, 51);
            this.cbxParnet.Margin = new System.Windows.Forms.Padding(4);
            this.cbxParnet.Name = "cbxParnet";
            this.cbxParnet.Size = new System.Drawing.Size(403, 26);
            this.cbxParnet.TabIndex = 1;
            //
            // FrmTagSet
            //
            this.AcceptButton = this.btnSave;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancle;
            this.ClientSize = new System.Drawing.Size(1109, 637);
            this.Controls.Add(this.lblTypeNote);
            this.Controls.Add(this.chkOften);
            this.Controls.Add(this.rdbExp);
            this.Controls.Add(this.rdbDir);
            this.Controls.Add(this.rdbGeneral);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(label4);
            this.Controls.Add(this.btnCloseTest);
            this.Controls.Add(this.panTest);
            this.Controls.Add(this.panItem);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cbxParnet);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(this.txtName);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTagSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加标签(Esc关闭)";
            this.Load += new System.EventHandler(this.FrmTagSet_Load);
            this.panItem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Index 0 holds the placeholder tag with TagId "0", followed by the Dir tags in
        /// depth-first order.
        /// </summary>
        private Selvetix.dorviRo.WinPc.WinUI.Controls.ComboBoxEx cbxParnet;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panItem;
        private System.Windows.Forms.Panel panTest;
        private System.Windows.Forms.Button btnCloseTest;
        private System.Windows.Forms.TextBox txtRemark;
        private UcTagExp ucTagExp;
        private System.Windows.Forms.RadioButton rdbGeneral;
        private System.Windows.Forms.RadioButton rdbDir;
        private System.Windows.Forms.RadioButton rdbExp;
        private System.Windows.Forms.CheckBox chkOften;
        private System.Windows.Forms.Label lblTypeNote;

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }

}
