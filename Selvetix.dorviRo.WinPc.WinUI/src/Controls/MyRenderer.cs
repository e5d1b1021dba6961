/*
 * Custom ToolStrip renderer. Context menus, drop-down menus and status strips keep the default
 * professional border and background. Every other strip gets no border, a flat light gray fill,
 * white item text and a fixed overflow arrow image.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    public class MyRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // Only these three strip kinds keep the default border; every other strip is drawn
            // without one.
            if (e.ToolStrip is ContextMenuStrip || e.ToolStrip is ToolStripDropDownMenu || e.ToolStrip is StatusStrip)
            {
                base.OnRenderToolStripBorder(e);
            }
        }
        protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.ToolStrip.OverflowButton.Enabled == true)
            {
                if (e.ToolStrip.OverflowButton.Pressed)
                {
                    // A gradient between two identical colours fills solid light gray, so pressed
                    // and hovered states look the same.
                    LinearGradientBrush brush = new LinearGradientBrush(e.ToolStrip.OverflowButton.Bounds, Color.LightGray, Color.LightGray, 10.0F);
                    e.Graphics.FillRectangle(brush, e.Graphics.ClipBounds);
                    brush.Dispose();
                }
                else if (e.ToolStrip.OverflowButton.Selected)
                {
                    LinearGradientBrush brush = new LinearGradientBrush(e.ToolStrip.OverflowButton. Bounds, Color.LightGray, Color.LightGray, 10.0F);
                    e.Graphics.FillRectangle(brush, e.Graphics.ClipBounds);
                    brush.Dispose();
                }
            }

            Image img = Properties.Resources.arrowRw;

            // The arrow is drawn at a fixed 12x11 size at the left edge, centred vertically: a
            // 25-pixel-tall button gives a top of 25/2-5 = 7.
            e.Graphics.DrawImage(img,
                new Rectangle(
                    0,
                    e.ToolStrip.OverflowButton.Height / 2 - 5,
                    12, 11));
        }
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderDropDownButtonBackground(e);
            if (!(e.ToolStrip is ContextMenuStrip) && !(e.ToolStrip is ToolStripDropDownMenu) && !(e.ToolStrip is StatusStrip))
            {
                // The colour is set on each background paint, so an item moved into the overflow
                // menu turns black and one back on the strip turns white.
                e.Item.ForeColor = e.Item.IsOnOverflow ? Color.Black : Color.White;
            }
        }
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ContextMenuStrip || e.ToolStrip is ToolStripDropDownMenu || e.ToolStrip is StatusStrip)
            {
                base.OnRenderToolStripBackground(e);
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(Color.LightGray))
                {//菜单栏的背景色
                    // AffectedBounds covers the whole strip area being painted.
                    e.Graphics.FillRectangle(brush, e.AffectedBounds);
                }
            }
        }
    }
}
