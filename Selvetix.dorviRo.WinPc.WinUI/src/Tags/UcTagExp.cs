/*
 * Lets the user build a filter expression from condition items. Each condition picked in the type
 * dialog becomes an item control in panItems, with an operator combo between neighbouring items.
 * BuildExp walks the panel in order and writes the joined text into txtExp. Edits to items,
 * operator changes and removals all rebuild the text, and removing an item also drops one
 * neighbouring operator so items and operators keep alternating. The text box stays editable, so
 * Expression returns whatever it holds and rebuilds it only when it is blank.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    sealed partial class UcTagExp : UserControl
    {
        /// <summary>
        /// Raised when the test link is clicked; nothing happens if no handler is attached.
        /// </summary>
        public event EventHandler TestBtnClicked = null;

        public UcTagExp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 测试按钮的隐藏或显示
        /// </summary>
        public bool DisTestBtn
        {
            get { return this.lnkTest.Visible; }
            set { this.lnkTest.Visible = value; }
        }

        public string Expression
        {
            get
            {
                // A blank box is first filled from the items; if any item is empty, BuildExp stops
                // with a message and the getter returns an empty string.
                if (string.IsNullOrWhiteSpace(this.txtExp.Text.Trim())) {
                    this.BuildExp();
                }
                return this.txtExp.Text.Trim();
            }
            set
            {
                this.txtExp.Text = value;
            }
        }

        /// <summary>
        /// 清除已有条件
        /// </summary>
        public void ClearItem() {
            this.panItems.Controls.Clear();
        }


        #region 公共方法
        private void AddItem(emTagType t)
        {

            Control item;
            // Several tag types share one editor control, and the exact type is recorded on the
            // item through TagType below; any value not listed here throws.
            switch (t)
            {
                case emTagType.Title:
                case emTagType.Remark:
                    item = new UcTagExpTitle();
                    break;
                case emTagType.Prority:
                    item = new UcTagExpPrority();
                    break;
                case emTagType.FinishTime:
                case emTagType.InTime:
                case emTagType.StartTime:
                case emTagType.EndTime:
                case emTagType.CreateTime:
                case emTagType.ModifyTime:
                    item = new UcTagExpTime();
                    break;
                case emTagType.TagId:
                case emTagType.TagFullName:
                case emTagType.HasTag:
                    item = new UcTagExpTag();
                    break;
                case emTagType.HasInTime:
                case emTagType.HasChild:
                case emTagType.HasParent:
                case emTagType.Cycle:
                case emTagType.Alarm:
                case emTagType.Status:
                case emTagType.Outline:
                case emTagType.HasRemark:
                    item = new UcTagExpBool();
                    break;
                case emTagType.AllThings:
                    item = new UcTagExpAll();
                    break;
                default:
                    throw new Exception("tag type error");
            }

            // An operator combo goes before every item except the first, so the panel reads item,
            // op, item, op, item.
            if (this.panItems.Controls.Count > 0)
            {
                ComboBoxOP cbo = new ComboBoxOP();
                cbo.SelectedIndexChanged += new EventHandler(it_TagExpChanged);
                this.panItems.Controls.Add(cbo);
            }
            // Every control created in the switch must implement ITagExpItem, or this cast throws.
            ITagExpItem item2 = (ITagExpItem)item;
            item2.TagType = t;
            item2.RemoveBefore += new EventHandler(item_RemoveBefore);
            item2.TagExpChanged += new EventHandler(it_TagExpChanged);
            this.panItems.Controls.Add(item);
            // isAdd is true so the newly added, still empty item does not trigger the
            // empty-content message.
            this.BuildExp(true);
        }

        #endregion

        #region 事件

        private void lnkAddItem_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmTagTypeSelect frm = new frmTagTypeSelect();
            Point p = new Point(0,0);
            p = this.lnkAddItem.PointToScreen(p);
            // Places the picker at the link's screen position, raised 126 pixels and clamped at
            // the screen top: a link at Y 300 gives 174, and one at Y 100 gives 0.
            frm.Location = new Point(p.X, p.Y < 126 ? 0 : p.Y - 126);
            frm.ShowDialog(this);
            if (frm.DialogResult == DialogResult.OK)
            {
                AddItem(frm.TagType);
            }
        }

        /// <summary>
        /// 当标签的值发生改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void it_TagExpChanged(object sender, EventArgs e)
        {
            BuildExp();
        }

        /// <summary>
        /// item发送item移除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void item_RemoveBefore(object sender, EventArgs e)
        {
            // With only one control in the panel there is no operator to drop.
            if (this.panItems.Controls.Count < 2)
            {
                return;
            }
            int index = this.panItems.Controls.GetChildIndex((Control)sender, false);
            if (index < 0)
            {
                return;
            }
            // The first item has no operator before it, so the one after it goes; any later item
            // loses the operator before it. For [A, op1, B, op2, C], removing B drops op1, and
            // removing A also drops op1, leaving [B, op2, C] once A is gone.
            if (index == 0)
            {
                this.panItems.Controls.RemoveAt(index + 1);
            }
            else
            {
                this.panItems.Controls.RemoveAt(index - 1);
            }
        }

        /// <summary>
        /// 控件移除后生成新公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panItems_ControlRemoved(object sender, ControlEventArgs e)
        {
            // Also runs when an operator is removed, and with isAdd false it reports any empty
            // item.
            BuildExp();
        }

        /// <summary>
        /// 生成公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkBuildItem_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BuildExp();
        }

        /// <summary>
        /// 生成公式
        /// </summary>
        private void BuildExp()
        {
            this.BuildExp(false);
        }

        /// <summary>
        /// 生成公式
        /// </summary>
        /// <param name="isAdd">是否是增加TAG,true , false</param>
        private void BuildExp(bool isAdd)
        {
            StringBuilder exp = new StringBuilder();
            foreach (Control c in this.panItems.Controls)
            {
                // Controls are visited in panel order, so the text follows the on-screen order of
                // items and operators.
                if (c is ITagExpItem)
                {
                    ITagExpItem ti = (ITagExpItem)c;
                    if (!isAdd && ti.IsEmpty)
                    {
                        // Stops at the first empty item, leaves txtExp unchanged and moves focus
                        // to that item.
                        Tool.DisFrmMsg("选项内容不能为空",this.FindForm());
                        c.Focus();
                        return;
                    }
                    exp.Append(ti.TagExpress);
                }
                else if (c is ComboBoxOP)
                {
                    // Operators are padded with spaces, so two items give "exprA OP exprB".
                    exp.Append(" " + ((ComboBoxOP)c).OP + " ");
                }
            }
            this.txtExp.Text = exp.ToString();
        }
        #endregion

        private void lnkClearExp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only the text is cleared; the items stay, and reading Expression rebuilds the text
            // from them.
            this.txtExp.Text = "";
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(ConfigCenter.HelpTagUrl);
        }

        private void lnkTest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.TestBtnClicked != null)
            {
                TestBtnClicked(this,EventArgs.Empty);
            }
        }

    }
}
