/*
 * Draws each event in a grid cell as two text lines and sets up in-cell editing of the event's
 * title. DataGridViewEventColumn supplies DataGridViewEventTextBoxCell as its cell template. Paint
 * lets the base cell draw only the background and borders. It then lays out the second line from
 * right to left: time, then tags, then a loop icon, then the rest of the title. The title fills
 * the first line and continues into whatever room is left on the second. The paintSelected field
 * is set at the start of each Paint and read by DrawTime and DrawTag, so those two must only run
 * after it is set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    /// <summary>
    /// 事务列
    /// </summary>
    [ToolboxItem(false)]
    public sealed class DataGridViewEventColumn: DataGridViewColumn
    {
        public DataGridViewEventColumn()
            : base(new DataGridViewEventTextBoxCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template is passed through to the base. Otherwise the value's type must
                // be assignable from DataGridViewEventTextBoxCell, or an InvalidCastException is
                // thrown.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewEventTextBoxCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewEventCell");
                }
                base.CellTemplate = value;
            }
        }
    }

    /// <summary>
    /// 事务列单元格
    /// </summary>
    [ToolboxItem(false)]
    public sealed class DataGridViewEventTextBoxCell : DataGridViewTextBoxCell
    {
        public DataGridViewEventTextBoxCell() : base() { }

        private bool paintSelected;

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // When RowIndex is negative, the editing control is left uninitialised.
            if (RowIndex < 0)
            {
                return;
            }
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The editor starts with the event's Title rather than the formatted value, so Value
            // must hold an Event here.
            DataGridView.EditingControl.Text = ((Event)Value).Title;
        }
        protected override void Paint(System.Drawing.Graphics graphics,
                                      System.Drawing.Rectangle clipBounds,
                                          System.Drawing.Rectangle cellBounds,
                                          int rowIndex,
                                          DataGridViewElementStates cellState,
                                          object value,
                                          object formattedValue,
                                          string errorText,
                                          DataGridViewCellStyle cellStyle,
                                          DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                          DataGridViewPaintParts paintParts)
        {
            // Passing an empty formatted value makes the base draw the background, selection and
            // borders but no text.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState,
                value, "", errorText, cellStyle, advancedBorderStyle, paintParts); //绘制基础样式

            if (value == null)
            {
                return;
            }


            paintSelected = (cellState & DataGridViewElementStates.Selected) != 0;
            Event ev = (Event)value;
            Font f = cellStyle.Font;
            Size tsize = TextRenderer.MeasureText("是", f);
            // Each line is as tall as one measured glyph, with a 2 px side inset and a 4 px top
            // margin. The rectangle is first moved down one line plus a 3 px gap to lay out the
            // second line.
            Rectangle newrect = new Rectangle(cellBounds.X + 2, cellBounds.Y + 4,
                cellBounds.Width - 4, tsize.Height);//内容区域

            //内容
            newrect.Y += tsize.Height + 3;
            Size timeWidth = DrawTime(graphics, newrect, cellStyle, f, ev); //绘制时间
            // Removes the time's width, plus a 5 px gap when any time text was measured, so the
            // tags end just left of the time.
            newrect.Width = newrect.Width - (timeWidth.Width + (timeWidth.Width < 1 ? 0 : 5));
            Size tagWidth = DrawTag(graphics, newrect, cellStyle, f, ev); //绘制标签
            if (ev.RecuType == emEventRecuType.loop)
            {
                graphics.DrawImage(Properties.Resources.loop12, new Point(newrect.X + newrect.Width - tagWidth.Width - 10, newrect.Y + 2));
            }
            newrect.Y -= tsize.Height + 3;
            newrect.Width = newrect.Width + (timeWidth.Width + (timeWidth.Width < 1 ? 0 : 5));
            // Room left on the second line for the rest of the title. For example, a 200 px cell
            // gives a 196 px line; with a 60 px time and 40 px tags, 196 − (60 + 40 + 20) = 76 px.
            int width = newrect.Width - (timeWidth.Width + tagWidth.Width + 20);
            bool finishedEvent = ev.Status == emEventStatus.finanish;
            System.Drawing.Color tcolor = paintSelected ? cellStyle.SelectionForeColor : finishedEvent ? System.Drawing.SystemColors.GrayText : cellStyle.ForeColor;
            //标题
            string tit = ev.Title;
            if (width <= 0)
            {
                // With no room on the second line, the whole title is drawn on the first line only
                // and cut with an ellipsis.
                TextRenderer.DrawText(graphics, tit, finishedEvent ? EventHelper.finanshFont : f, newrect, tcolor,
                    TextFormatFlags.EndEllipsis);
                return;
            }



            // The longest prefix that fits the first line is drawn there. The remainder goes on
            // the second line, limited to the free width and ended with an ellipsis if it still
            // overflows.
            int length = GetStrOneLineLength(tit, f, newrect.Width);
            TextRenderer.DrawText(graphics, tit.Substring(0, length), finishedEvent ? EventHelper.finanshFont : f, newrect, tcolor,
                TextFormatFlags.Default);
            newrect.Width = width;
            newrect.Y += tsize.Height + 3;
            TextRenderer.DrawText(graphics, tit.Substring(length), finishedEvent ? EventHelper.finanshFont : f, newrect, tcolor,
                TextFormatFlags.EndEllipsis);
        }


        /// <summary>
        /// Draws the tag text right-aligned in r and returns the width it took. Below 20 px it
        /// draws nothing and returns the whole of r, which leaves the title no room on the second
        /// line.
        /// </summary>
        private Size DrawTag(Graphics g, Rectangle r, DataGridViewCellStyle cellStyle, Font f, Event ev)
        {
            if (r.Width < 20)
            {
                return r.Size;
            }
            // Tags of three or more characters lose their first and last character; shorter values
            // show nothing.
            string s = ev.Tags.Length < 3 ? "" : ev.Tags.Substring(1, ev.Tags.Length - 2);
            Size tagWidth = TextRenderer.MeasureText(s, f);

            // Tags too wide for the area fill all of it with an ellipsis, and the full area width
            // is reported back.
            if (tagWidth.Width >= r.Width)
            {
                Rectangle tagrect = new Rectangle(r.X, r.Y,
                    r.Width, tagWidth.Height);
                TextRenderer.DrawText(g, s, f, tagrect,
                    paintSelected ? cellStyle.SelectionForeColor : Color.SteelBlue, TextFormatFlags.EndEllipsis);
                return new Size(r.Width, tagWidth.Height);
            }

            Rectangle tagrect2 = new Rectangle(r.X + r.Width - tagWidth.Width, r.Y,
                tagWidth.Width, tagWidth.Height);

            TextRenderer.DrawText(g, s, f, tagrect2,
                paintSelected ? cellStyle.SelectionForeColor : Color.SteelBlue);
            return tagWidth;
        }

        /// <summary>
        /// Draws the end time flush right with the start time ("start -") just left of it, and
        /// returns their combined width. The end time is Tomato when the event has timed out, Green
        /// once DTFinish is set, and DimGray otherwise; selected cells use the selection colour
        /// instead.
        /// </summary>
        private Size DrawTime(Graphics g, Rectangle r, DataGridViewCellStyle cellStyle, Font f, Event ev)
        {
            string shortTime = EventHelper.GetDtEndStr(ev);
            Size timeWidth = TextRenderer.MeasureText(shortTime, f);

            Rectangle timerect = new Rectangle(r.X + r.Width - timeWidth.Width, r.Y,
                timeWidth.Width, timeWidth.Height);
            TextRenderer.DrawText(g, shortTime, f, timerect,
                paintSelected ? cellStyle.SelectionForeColor
                : (ev.IsTimeout()) ? Color.Tomato : ev.DTFinish != null ? Color.Green : Color.DimGray);

            string shortTime2 = EventHelper.GetDtStartStr(ev);
            if (shortTime2 != "")
            {
                shortTime2 = shortTime2 + " -";
            }
            Size fromWidth = TextRenderer.MeasureText(shortTime2, f);

            Rectangle fromrect = new Rectangle(r.X + r.Width - fromWidth.Width - timeWidth.Width, r.Y,
                fromWidth.Width, fromWidth.Height);
            TextRenderer.DrawText(g, shortTime2, f, fromrect,
                paintSelected ? cellStyle.SelectionForeColor : Color.DimGray);
            return new Size(timeWidth.Width + fromWidth.Width, fromWidth.Height);
        }

        /// <summary>
        /// Scans from the full string down to shorter prefixes and returns the length of the first
        /// one that fits. For example, if "ABCDEF" fits only up to "ABCD", it returns 4. Long
        /// titles cost one measurement per character removed.
        /// </summary>
        private int GetStrOneLineLength(string s, Font f, int width)
        {
            for (int i = s.Length; i >= 0; i--)
            {
                Size newsize = TextRenderer.MeasureText(s.Substring(0, i), f);
                if (newsize.Width <= width)
                {
                    return i;
                }
            }
            return 0;
        }
    }
}
