/*
 * Draws each cell of a grid column that lists items, where each item is either a Thing or a Tag,
 * on two lines. The column sets DataGridViewListTextBoxCell as its template. The cell's Paint lets
 * the base cell draw the background, borders and selection with empty text. It then draws the
 * title on the first line and a detail line below it. For a Thing, the detail line runs left to
 * right: time, child count, status icons, then tags. Each helper draws at the current rectangle,
 * and the caller moves the rectangle's left edge past what was drawn. For a Tag, only its thing
 * count is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    [System.ComponentModel.ToolboxItem(false)]
    public sealed class DataGridViewListColumn : DataGridViewColumn
    {
        /// <summary>
        /// Every new column gets a DataGridViewListTextBoxCell as its cell template, so rows added
        /// to the grid paint through the custom Paint below.
        /// </summary>
        public DataGridViewListColumn() : base(new DataGridViewListTextBoxCell()) { }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template passes through. Any other value is accepted only if its type is
                // DataGridViewListTextBoxCell or a type it derives from; otherwise the setter
                // throws InvalidCastException before the base template changes.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewListTextBoxCell)))
                    throw new InvalidCastException("Must be a DataGridViewEventCell");
                base.CellTemplate = value;
            }
        }
    }

    [System.ComponentModel.ToolboxItem(false)]
    public sealed class DataGridViewListTextBoxCell : DataGridViewTextBoxCell
    {
        public DataGridViewListTextBoxCell()
            : base() { }

        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The base cell gets an empty formatted value, so it paints background, borders and
            // selection but no text; the drawing below then writes over that background.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);

            if (value == null) return;

            // The value must be a ListItemData; any other non-null value makes this cast throw
            // during painting.
            ListItemData data = (ListItemData)value;
            string tit = data.IsThing ? data.Thing.Title : data.Tag.Name;
            Font f = cellStyle.Font;
            // One sample character is measured only to get the font's line height, which sets the
            // height of both text lines.
            Size size2 = TextRenderer.MeasureText("是", f);
            // The title line starts 6 px below the cell top and spans the full cell width; text
            // that does not fit is cut with an ellipsis.
            Rectangle r = new Rectangle(cellBounds.X, cellBounds.Y + 6, cellBounds.Width, size2.Height);
            // Finished things use the system gray text color and ThingHelper.finanshFont; tags and
            // unfinished things use the cell style's color and font.
            bool isGray = data.IsThing && data.Thing.Status == Entity.emThingStatus.Finish;
            Color c = isGray ? SystemColors.GrayText : cellStyle.ForeColor;
            TextRenderer.DrawText(graphics, tit, isGray ? ThingHelper.finanshFont : f, r, c, TextFormatFlags.EndEllipsis);
            // The detail line starts one line height plus 2 px below the title line.
            r.Y += size2.Height + 2;

            if (data.IsThing)
            {
                Thing th = data.Thing;
                // DrawTime works on its own copy of r, so the caller moves r past the time text by
                // the returned width plus a 5 px gap; each later step repeats this pattern.
                Size size = DrawTime(graphics, r, cellStyle, f, th);
                r.X = r.X + size.Width + 5;
                r.Width -= size.Width + 5;

                // The child count is colored by the thing's priority through GetLevelColor.
                int sum = th.ChildSum;
                Size size1 = TextRenderer.MeasureText(sum.ToString(), f);
                Rectangle r1 = new Rectangle(r.X, r.Y, size1.Width, size1.Height);
                TextRenderer.DrawText(graphics, th.ChildSum.ToString(), f, r1, GetLevelColor(th.Priority));
                r.X = r.X + size1.Width + 5;
                r.Width -= size1.Width + 5;

                // The lock and note icons share one slot, so an encrypted thing shows only the
                // lock even when it has a remark.
                if (th.IsEncrypt)
                {
                    graphics.DrawImage(global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lock10, new Point(r.X, r.Y + 4));
                    r.X = r.X + 15;
                    r.Width -= 15;
                }
                else if (th.hasRemark())
                {
                    graphics.DrawImage(global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.note12, new Point(r.X, r.Y + 4));
                    r.X = r.X + 15;
                    r.Width -= 15;
                }

                // Alarm and repeat icons are independent of each other and each takes its own slot
                // after the lock or note slot.
                if (th.hasAlarm())
                {
                    graphics.DrawImage(global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.alarm, new Point(r.X + 2, r.Y + 4));
                    r.X = r.X + 12;
                    r.Width -= 12;
                }

                if (th.RecuType != emThingRecurType.NoRecur)
                {
                    graphics.DrawImage(global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.repeat, new Point(r.X + 2, r.Y + 4));
                    r.X = r.X + 15;
                    r.Width -= 15;
                }

                // Tags get whatever width is left after the time, count and icons.
                DrawTag(graphics, r, cellStyle, f, th);
            }
            else
            {
                // A tag row shows only its thing count in gray, with no time or icons.
                int sum = data.Tag.ThingSum;
                Size size1 = TextRenderer.MeasureText(sum.ToString(), f);
                Rectangle r1 = new Rectangle(r.X, r.Y, size1.Width, size1.Height);
                TextRenderer.DrawText(graphics, data.Tag.ThingSum.ToString(), f, r1, System.Drawing.Color.Gray);
            }

        }
        /// <summary>
        /// Priorities 2 to 5 map to green, blue, orange-red and red; any other value, such as 0, 1
        /// or 6, is gray.
        /// </summary>
        private Color GetLevelColor(int lev)
        {
            switch (lev)
            {
                case 2: return Color.Green;
                case 3: return Color.Blue;
                case 4: return Color.OrangeRed;
                case 5: return Color.Red;
                default: return Color.Gray;
            }
        }

        /// <summary>
        /// Draws the time text at the left of r and returns its total width, which the caller uses
        /// to advance. A diary shows only its last edit date in dim gray.
        /// </summary>
        private Size DrawTime(System.Drawing.Graphics g, Rectangle r, DataGridViewCellStyle cellStyle, Font f, Thing t)
        {
            if (t.ThingType == emThingType.Diary)
            {
                string s = DateTimeSys.ToShortDateStr(t.LastEditTime);
                Size size = TextRenderer.MeasureText(s, f);
                Rectangle r1 = new Rectangle(r.X, r.Y, size.Width, size.Height);
                TextRenderer.DrawText(g, s, f, r1, System.Drawing.Color.DimGray);
                return size;
            }

            Size size1 = new Size(0, 0);
            // The start part is drawn only when ThingHelper gives a non-empty start string, with "
            // -" appended. It is green when the start is near the current time, and its width both
            // shifts the end part right and adds to the returned size.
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

            // The end text color is chosen in this order: tomato for a timed-out scheduled thing.
            // Otherwise it is blue when a finish time is set, otherwise green when the end is near
            // the current time, and dim gray when it is not.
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
            // The returned height is r.Height, not the measured text height; the caller uses only
            // the width.
            return new Size(size2.Width + size1.Width, r.Height);
        }

        private Size DrawTag(System.Drawing.Graphics g, Rectangle r, DataGridViewCellStyle cellStyle, Font f, Thing thing)
        {
            // With less than 20 px left, nothing is drawn and r's size is returned; otherwise 20
            // px at the right are kept free.
            if (r.Width < 20)
            {
                return r.Size;
            }
            r.Width -= 20;

            // Tag strings shorter than 3 characters show nothing. Longer ones drop their first and
            // last character, so a 5-character string shows its middle 3.
            string showTags = thing.Tags.Length < 3 ? "" : thing.Tags.Substring(1, thing.Tags.Length - 2);
            Size size = TextRenderer.MeasureText(showTags, f);
            // The width is clamped to the space left, so EndEllipsis cuts a long tag list instead
            // of drawing it past the cell.
            if (size.Width > r.Width)
            {
                size.Width = r.Width;
            }
           
            Rectangle r2 = new Rectangle(r.X, r.Y, size.Width, size.Height);
            
           
            TextRenderer.DrawText(g, showTags, f, r2, System.Drawing.Color.Gray, TextFormatFlags.EndEllipsis);
            return size;
        }
    }
}
