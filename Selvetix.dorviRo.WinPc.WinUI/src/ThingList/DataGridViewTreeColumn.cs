/*
 * Paints the cells of a tree-shaped grid column whose rows are things indented by level, and
 * routes clicks on the indent area to the grid. The column installs DataGridViewTreeTextBoxCell as
 * its template. Paint draws the row's level image at its indent, then picks a layout. With a start
 * time, finish time or tags, the title sits over a detail line of times, status icons and tags.
 * Otherwise the title is shown alone, wrapped over at most two lines, with the icons after its
 * end. The helpers draw at a rectangle the caller passes in and report the width they used, which
 * Paint uses to advance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    [System.ComponentModel.ToolboxItem(false)]
    public sealed class DataGridViewTreeColumn : System.Windows.Forms.DataGridViewColumn
    {
        /// <summary>
        /// New columns use DataGridViewTreeTextBoxCell as the template, so every cell gets the tree
        /// painting and click handling.
        /// </summary>
        public DataGridViewTreeColumn() : base(new DataGridViewTreeTextBoxCell()) { }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template passes through. Any other value must have type
                // DataGridViewTreeTextBoxCell or a type it derives from, or InvalidCastException
                // is thrown before the base template changes.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewTreeTextBoxCell)))
                    throw new InvalidCastException("Must be a DataGridViewEventCell");
                base.CellTemplate = value;
            }
        }
    }

    [System.ComponentModel.ToolboxItem(false)]
    public sealed class DataGridViewTreeTextBoxCell : DataGridViewTextBoxCell
    {
        public DataGridViewTreeTextBoxCell()
            : base() { }


        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Only single left clicks on data rows are handled; header-row clicks, other buttons
            // and repeated clicks return without calling the base handler.
            if (e.RowIndex < 0 || e.Button != System.Windows.Forms.MouseButtons.Left || e.Clicks != 1)
                return;

            // The cell value must be a ListTreeData and the grid a DataGridViewMy, or these casts
            // throw.
            ListTreeData crow = (ListTreeData)this.Value;
            DataGridViewMy dg = (DataGridViewMy)this.DataGridView;

            // e.X is relative to the cell, so clicks inside the row's indent plus 20 px, where the
            // level image is drawn, go to the grid's OnLevelChildClicked; with PaddingLeft 40, any
            // click with X below 60 does. Other clicks get the normal cell handling.
            if (e.X < crow.PaddingLeft + 20)
            {
                dg.OnLevelChildClicked(e);
            }
            else
            {
                base.OnMouseClick(e);
            }
        }


        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The base cell paints background, borders and selection with an empty formatted
            // value, so only the custom text below appears.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);

            if (value == null) return;
                      
            ListTreeData crow = (ListTreeData)value;
            Thing thing = crow.Thing;

            // x is where this row's indent ends; the level image is drawn 5 px past it, 8 px above
            // the cell's vertical middle.
            int x = cellBounds.X + crow.PaddingLeft;
            if (crow.LevelImage != null)
            {
                Point P = new Point(x + 5, cellBounds.Y + cellBounds.Height / 2 - 8);
                graphics.DrawImageUnscaled(crow.LevelImage, P);
            }

            Font f = cellStyle.Font;
            Size size2 = TextRenderer.MeasureText("是", f);
            // The text starts 27 px to the right of the indent. The width takes away the indent,
            // so deep rows get narrower text.
            Rectangle r = new Rectangle(x + 17 + 10, cellBounds.Y + 3, cellBounds.Width - 40 - crow.PaddingLeft, size2.Height);
            
           
            // Tags shorter than 3 characters become empty, and longer ones lose their first and
            // last character; the result also decides the layout below.
            string showTags = thing.Tags.Length < 3 ? "" : thing.Tags.Substring(1, thing.Tags.Length - 2);

            //只有自己的三任意一个数据就显示列表模式
            bool isGray = thing.Status == Entity.emThingStatus.Finish;
            Color c = isGray ? SystemColors.GrayText : cellStyle.ForeColor;

            // Rows with a start time, finish time or tags use the title-plus-detail layout and
            // return early; all others fall through to the wrapped-title layout.
            if (thing.DTStart != null || thing.DTFinish != null || showTags != "")
            {
                TextRenderer.DrawText(graphics, thing.Title, isGray ? ThingHelper.finanshFont : f, r, c, TextFormatFlags.EndEllipsis);

                // The detail line sits directly under the title, with no extra gap.
                r.Y += size2.Height;
                // Helpers get a copy of r, so r is advanced here by the width each reports.
                Size size = DrawTime(graphics, r, cellStyle, f, thing);
                r.X = r.X + size.Width;
                r.Width -= size.Width;

                // When any icon was drawn, r moves a fixed 13 px before the tags are drawn.
                if (DragFlagImg(graphics, r, thing))
                {
                    r.X = r.X + 13;
                    r.Width -= 13;
                }

                DrawTag(graphics, r, cellStyle, f, showTags);
                return;
            }

            string title = thing.Title;
            // x1 is how many leading characters of the title fit on one line of r's width. For a
            // 30-character title whose first 12 fit, the first line shows characters 0 to 11 and
            // the second line the rest.
            int x1 = GetStrOneLineLength(title, f, r.Width);
            bool isNote = thing.hasRemark();
            // A title longer than one line continues on the second line with an ellipsis, in the
            // cell's normal fore color. The icons then follow the visible end of that second line.
            if (x1 < title.Length)
            {
                TextRenderer.DrawText(graphics, title.Substring(0, x1), f, r, c, TextFormatFlags.Default);
                r.Y += size2.Height;

                TextRenderer.DrawText(graphics, title.Substring(x1), f, r, cellStyle.ForeColor, TextFormatFlags.EndEllipsis);
                Size size = TextRenderer.MeasureText(title.Substring(x1), f);
                r.X = r.X + (size.Width > r.Width ? r.Width : size.Width) + 3;
                r.Width -= size.Width;
                DragFlagImg(graphics, r, crow.Thing);
            }
            else
            {
                Size size = TextRenderer.MeasureText(title.Substring(0, x1), f);
                // A title that fits on one line is moved down 10 px, and the icons follow it 3 px
                // after its end.
                r.Y += 10;
                TextRenderer.DrawText(graphics, title.Substring(0, x1), f, r, c, TextFormatFlags.Default);
                r.X =r.X+size.Width+3;
                DragFlagImg(graphics, r, crow.Thing);
            }
        }

        /// <summary>
        /// Draws the same time text as the list cell but has no diary case. An optional start part
        /// ending in " -" comes first, then the end or finish text; it returns their combined width
        /// with r's height.
        /// </summary>
        private Size DrawTime(System.Drawing.Graphics g, Rectangle r, DataGridViewCellStyle cellStyle, Font f, Thing t)
        {
            Size size1 = new Size(0, 0);
            string strStart = ThingHelper.GetDtStartStr(t);
            if (strStart != "")
            {
                strStart += " -";
                size1 = TextRenderer.MeasureText(strStart, f);
                Rectangle r0 = new Rectangle(r.X, r.Y, size1.Width, size1.Height);
                TextRenderer.DrawText(g, strStart, f, r0,
                    DateTimeSys.IsNearTime(DateTime.Now, t.DTStart) ? System.Drawing.Color.Green : System.Drawing.Color.DimGray);
                r.X = r.X + size1.Width;
            }

            string endStr = ThingHelper.GetDtEndOrFinishStr(t);
            Size size2 = TextRenderer.MeasureText(endStr, f);
            Rectangle r2 = new Rectangle(r.X, r.Y, size2.Width, size2.Height);

            // End text color: tomato for a timed-out scheduled thing, otherwise blue once a finish
            // time exists, else green near the current time and dim gray otherwise.
            if (t.IsTimeout() && t.IsSchedule)
            {
                TextRenderer.DrawText(g, endStr, f, r2, System.Drawing.Color.Tomato);
            }
            else if (DateTimeSys.IsNearTime(DateTime.Now, t.DTEnd)) 
            {
                TextRenderer.DrawText(g, endStr, f, r2, t.DTFinish != null ? System.Drawing.Color.Blue : System.Drawing.Color.Green);
            }
            else
            {
                TextRenderer.DrawText(g, endStr, f, r2, t.DTFinish != null ? System.Drawing.Color.Blue : System.Drawing.Color.DimGray);
            }
            return new Size(size2.Width + size1.Width, r.Height);
        }

        /// <summary>
        /// Draws an already trimmed tag string in gray, clamped to r's width so it ends with an
        /// ellipsis; unlike the list cell, it keeps no 20 px reserve and has no minimum width
        /// check.
        /// </summary>
        private Size DrawTag(System.Drawing.Graphics g, Rectangle r, DataGridViewCellStyle cellStyle, Font f, string tags)
        {
            Size size = TextRenderer.MeasureText(tags, f);
            if (size.Width > r.Width)
            {
                size.Width = r.Width;
            }

            Rectangle r2 = new Rectangle(r.X, r.Y, size.Width, size.Height);
            TextRenderer.DrawText(g, tags, f, r2, System.Drawing.Color.Gray, TextFormatFlags.EndEllipsis);
            return size;
        }

        /// <summary>
        /// Draws status icons starting 2 px into r and returns whether any was drawn. An encrypted
        /// thing gets the lock, otherwise a thing with a remark gets the note; alarm and repeat
        /// icons each follow in their own slot. r is a copy, so callers advance by their own
        /// amounts.
        /// </summary>
        private bool DragFlagImg(System.Drawing.Graphics g, Rectangle r, Thing thing)
        {
            bool isPaint = false;
            r.X += 2;
            r.Width -= 2;

            if (thing.IsEncrypt)
            {
                g.DrawImage(global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lock10, new Point(r.X, r.Y + 3));
                r.X = r.X + 15;
                r.Width -= 15;
                isPaint = true;
            }
            else if (thing.hasRemark())
            {
                g.DrawImage(global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.note12, new Point(r.X, r.Y + 3));
                r.X = r.X + 15;
                r.Width -= 15;
                isPaint = true;
            }
            if (thing.hasAlarm())
            {
                g.DrawImage(global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.alarm, new Point(r.X + 2, r.Y + 3));
                r.X = r.X + 12;
                r.Width -= 12;
                isPaint = true;
            }
            if (thing.RecuType != emThingRecurType.NoRecur)
            {
                g.DrawImage(global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.repeat, new Point(r.X + 2, r.Y + 3));
                r.X = r.X + 15;
                r.Width -= 15;
                isPaint = true;
            }
            if (!isPaint)
            {
                r.X -= 2;
                r.Width += 2;
            }
            return isPaint;
        }

        /// <summary>
        /// Measures prefixes from the whole string downward and returns the length of the longest
        /// prefix no wider than width. It returns 0 for an empty string or when no character fits,
        /// and takes up to one text measurement per character.
        /// </summary>
        private int GetStrOneLineLength(string s, Font f, int width)
        {
            for (int i = s.Length; i >= 0; i--)
            {
                if (TextRenderer.MeasureText(s.Substring(0, i), f).Width <= width)
                {
                    return i;
                }
            }
            return 0;
        }

    }
}
