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
        private readonly FormDragger dragger = new FormDragger();

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragger.Down(this, e, DesignMode);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            dragger.Move();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragger.Up();
        }
    }

    /// <summary>
    /// 拖动控件所在的顶层窗口 (PanelMoveFrm, LabalMoveFrm 用)；不经 user32，Mono 下也可用。
    /// </summary>
    internal sealed class FormDragger
    {
        private Form frm;
        private Point downCursor;
        private Point downFormLocation;

        public void Down(Control c, MouseEventArgs e, bool designMode)
        {
            frm = c.TopLevelControl as Form;
            if (designMode || e.Button != MouseButtons.Left || frm == null || frm.WindowState != FormWindowState.Normal)
            {
                frm = null;
                return;
            }
            downCursor = Cursor.Position;
            downFormLocation = frm.Location;
        }

        public void Move()
        {
            if (frm == null)
                return;
            Point p = Cursor.Position;
            // Moves under 3 pixels on both axes are ignored, so a click or double click does not
            // move the form.
            if (Math.Abs(p.X - downCursor.X) < 3 && Math.Abs(p.Y - downCursor.Y) < 3)
                return;
            frm.Location = new Point(downFormLocation.X + p.X - downCursor.X, downFormLocation.Y + p.Y - downCursor.Y);
        }

        public void Up()
        {
            frm = null;
        }
    }
}
