/*
 * A drop-down-list combo box that draws its own fixed 20-pixel rows, writing each item's display
 * text itself.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
            this.ItemHeight = 20;
            if (this.DesignMode)//解决在设计界面引发的异常
            {
                return;
            }
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DrawItem += new DrawItemEventHandler((object s, DrawItemEventArgs e) =>
            {
                // A negative index has no entry in Items to read, so nothing is drawn for it.
                if (e.Index < 0) return;
                e.DrawBackground();
                e.DrawFocusRectangle();
                // GetItemText honours DisplayMember; the text starts 3 pixels below the row top.
                e.Graphics.DrawString(this.GetItemText(this.Items[e.Index]), e.Font, new SolidBrush(e.ForeColor), e.Bounds.X, e.Bounds.Y + 3);
            });
        }
    }
}
