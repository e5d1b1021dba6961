using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    /// <summary>
    /// 按住左键拖动面板即拖动所在的顶层窗口（最大化的窗口不动）。
    /// </summary>
    public class PanelMoveFrm : Panel
    {
        private bool dragging = false;
        private Point downCursor;
        private Point downFormLocation;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Form frm = TopLevelControl as Form;
            dragging = !DesignMode && e.Button == MouseButtons.Left && frm != null && frm.WindowState == FormWindowState.Normal;
            if (!dragging)
                return;
            downCursor = Cursor.Position;
            downFormLocation = frm.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!dragging)
                return;
            Point p = Cursor.Position;
            // Moves under 3 pixels on both axes are ignored, so a click or double click does not
            // move the form.
            if (Math.Abs(p.X - downCursor.X) < 3 && Math.Abs(p.Y - downCursor.Y) < 3)
                return;
            ((Form)TopLevelControl).Location = new Point(downFormLocation.X + p.X - downCursor.X, downFormLocation.Y + p.Y - downCursor.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }
    }
}
