/*
 * Base row for the tag-expression controls: it applies the designer font and DPI scaling, and
 * after the normal paint it draws a solid dark gray border around the client area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    public partial class UcTagExpItem : UserControl
    {
        public UcTagExpItem()
        {
            InitializeComponent();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.DarkGray, ButtonBorderStyle.Solid);
        }
    }
}
