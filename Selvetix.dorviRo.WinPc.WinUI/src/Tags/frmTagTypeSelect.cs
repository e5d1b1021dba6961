/*
 * Modal picker for a condition type: clicking any link stores the enum value named by that link's
 * Tag and closes the dialog with OK, while Esc closes it with Cancel.
 */
using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using System.Drawing;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    public sealed partial class frmTagTypeSelect : Form
    {
        /// <summary>
        /// 选中的标签类型，由点击的链接标签带出。
        /// </summary>
        private emTagType _tagType;

        public frmTagTypeSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 取类型
        /// </summary>
        public emTagType TagType
        {
            get {
                return _tagType;
            }
        }
        
        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Parsing ignores case, so a Tag such as "title" matches its member; a Tag with no
            // matching member throws here.
            _tagType = (emTagType)Enum.Parse(typeof(emTagType), ((Control)sender).Tag.ToString(),true);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The form has no border style, so a one-pixel outline is drawn after the base paint.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.DimGray, ButtonBorderStyle.Solid);
        }
    }
}
