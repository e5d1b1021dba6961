/*
 * Turns a button into a drag handle for its form. A left press records the press point, moves past
 * a small threshold reposition the whole form, and release, leaving the button or
 * setDraggin(false) end the drag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    public sealed class BtnMoveFrm : Button
    {
        private bool dragging = false;
        private Point sp;
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
 
            base.OnMouseDown(mevent);
            if (mevent.Button == MouseButtons.Left)
            {
                dragging = true;
                sp = new Point(mevent.X, mevent.Y);

            }
            else {
                dragging = false;
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
 
            base.OnMouseMove(e);
            if (dragging )
            {
                // Movement under 3 pixels on both axes is ignored, so a plain click does not nudge
                // the form.
                if (Math.Abs(sp.X - e.X) < 3 && Math.Abs(sp.Y - e.Y) < 3)
                {
                    return;
                }
                Point p2 = this.PointToScreen(new Point(e.X, e.Y));
                // Subtracting the press offset and the button's Location gives the form's new
                // corner; e.g. button at (10,5), pressed at (4,3), mouse at screen (500,300) moves
                // the form to (486,292).
                p2.Offset(-sp.X - this.Location.X, -sp.Y - this.Location.Y);
                this.FindForm().Location = p2;
            }
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
 
            base.OnMouseUp(mevent);
            dragging = false;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
 
            base.OnMouseLeave(e);
            dragging = false;
        }
        public void setDraggin(bool drag)
        {
            this.dragging = drag;
        }
    }

}
