/*
 * Draws a Thing held in a grid cell as a two-line block and lets its title be edited. Paint lays
 * out the second line from the right: DrawTime places the times, DrawTag puts the tag text to
 * their left, and icons go further left. The widths returned decide how much of the title may wrap
 * onto that line, with GetStrOneLineLength picking the first-line break.
 */
namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    using Selvetix.dorviRo.WinPc.Entity;
    using Selvetix.dorviRo.WinPc.WinUI.Comm;
    using Selvetix.dorviRo.WinPc.WinUI.Things;
    using Selvetix.dorviRo.WinPc.WinUI.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public sealed class DataGridViewOutlineThingTextBoxCell : DataGridViewTextBoxCell
    {
        public DataGridViewOutlineThingTextBoxCell()
        {

        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // A negative RowIndex means a shared cell, so this returns before the base call.
            if (this.RowIndex < 0)
                return;

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The cell Value is a Thing object, so its Title replaces the text the base call put
            // in the editor.
            this.DataGridView.EditingControl.Text = ((Thing)this.Value).Title;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
        DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
        DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Passing an empty formatted value keeps the base from drawing text; all text is drawn
            // below.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
            if (value == null)
                return;

            #region  得到列数据
            Thing ev = (Thing)value;
            Font ft = cellStyle.Font;
            var sizeSpace = TextRenderer.MeasureText("是", ft);
            // Line height comes from measuring one character. The block starts 5 pixels below the
            // cell top, and the next statement moves it down to the second line.
            Rectangle rtDraw = new Rectangle(cellBounds.X, cellBounds.Y + 5, cellBounds.Width, sizeSpace.Height);
            rtDraw.Y += sizeSpace.Height + 3 ;

            Size sizeTime = DrawTime(graphics, rtDraw, cellStyle, ft, ev);

            // The area shrinks by the time width plus a 5-pixel gap, with no gap when the time
            // width is 0.
            rtDraw.Width -= sizeTime.Width + (sizeTime.Width < 1 ? 0 : 5);
            Size sizeTag = DrawTag(graphics, rtDraw, cellStyle, ft, ev);

            // iLen adds up icon widths left of the tag: 12 for the alarm and 14 each for remark
            // and outline, each icon drawn further left.
            var iLen = 0;
            if (ev.hasAlarm())
            {
                graphics.DrawImage(Resources.alarm, new Point(rtDraw.X + rtDraw.Width - sizeTag.Width - 12, rtDraw.Y + 2));
                iLen += 12;
            }

            if (ev.hasRemark())
            {
                iLen += 14;
                graphics.DrawImage(Resources.note12, new Point(rtDraw.X +rtDraw.Width- sizeTag.Width - iLen, rtDraw.Y + 2));
            }

            if (ev.IsOutline)
            {
                iLen += 14;
                graphics.DrawImage(Resources.tree12, new Point(rtDraw.X + rtDraw.Width - sizeTag.Width - iLen, rtDraw.Y + 2));
            }

            rtDraw.Y -= sizeSpace.Height + 3;
            rtDraw.Width += sizeTime.Width + (sizeTime.Width < 1 ? 0 : 5);
            // Worked example: with a cell width of 300, time width 100, tag width 40 and alarm
            // plus remark (iLen 26), this is 300-100-40-26-20 = 114.
            var iStrMaxW = rtDraw.Width - sizeTime.Width - sizeTag.Width - iLen - 20;
            var isFinish = (int)ev.Status == (int)emThingStatus.Finish ;
            var clrMain = isFinish ? SystemColors.GrayText : cellStyle.ForeColor;
            var sName = ev.Title;
            // With no room on the second line, the whole title goes on the first line and is cut
            // with an ellipsis.
            if (iStrMaxW <= 0)
            {
                TextRenderer.DrawText(graphics, sName, isFinish ? ThingHelper.finanshFont : ft, rtDraw, clrMain, TextFormatFlags.EndEllipsis);
            }
            else
            {
                // The first line takes the longest prefix that fits the full width. Any remaining
                // text wraps to the second line, limited to iStrMaxW and ended with an ellipsis.
                var iLine = GetStrOneLineLength(sName, ft, rtDraw.Width);
                TextRenderer.DrawText(graphics, sName.Substring(0, iLine), isFinish ? ThingHelper.finanshFont : ft, rtDraw, clrMain, TextFormatFlags.Default);
                if (iLine < sName.Length)
                {
                    rtDraw.Width = iStrMaxW;
                    rtDraw.Y += sizeSpace.Height + 3;
                    TextRenderer.DrawText(graphics, sName.Substring(iLine), isFinish ? ThingHelper.finanshFont : ft, rtDraw, clrMain, TextFormatFlags.EndEllipsis);
                }
            }

            #endregion
        }

        /// <summary>
        /// 绘制标签
        /// </summary>
        private Size DrawTag(Graphics g, Rectangle r, DataGridViewCellStyle cellStyle, Font f, Thing ev)
        {
            // Below 20 pixels nothing is drawn, and the full rectangle size is returned as the tag
            // size.
            if (r.Width < 20)
                return r.Size;

            // The first and last characters of Tags are dropped; a value shorter than 3 characters
            // gives empty text.
            var s = ev.Tags.Length < 3 ? "" : ev.Tags.Substring(1, ev.Tags.Length - 2);
            var sizeChars = TextRenderer.MeasureText(s, f);

            if (sizeChars.Width >= r.Width)
            {
                Rectangle rtTag = new Rectangle(r.X, r.Y, r.Width, sizeChars.Height);
                TextRenderer.DrawText(g, s, f, rtTag, Color.SteelBlue, TextFormatFlags.EndEllipsis);
                return new Size(r.Width, sizeChars.Height);
            }
            else
            {
                // Text that fits is right-aligned and its measured size returned; text that is too
                // wide fills the whole width and is cut with an ellipsis.
                Rectangle rtTag = new Rectangle(r.X + r.Width - sizeChars.Width, r.Y, sizeChars.Width, sizeChars.Height);
                TextRenderer.DrawText(g, s, f, rtTag, Color.SteelBlue);
                return sizeChars;
            }
        }

        /// <summary>
        /// 绘制时间
        /// </summary>
        private Size DrawTime(Graphics g, Rectangle r, DataGridViewCellStyle cellStyle, Font f, Thing ev)
        {
            var sEnd = ThingHelper.GetDtEndOrFinishStr(ev);
            Size szText = TextRenderer.MeasureText(sEnd, f);
            // Tomato marks a timed-out scheduled thing. Otherwise the text is blue when DTFinish
            // is set, else green when DTEnd is near now, else dim gray.
            Rectangle rTime = new Rectangle(r.X + r.Width - szText.Width, r.Y, szText.Width, szText.Height);
            if (ev.IsTimeout() && ev.IsSchedule)
                TextRenderer.DrawText(g, sEnd, f, rTime, Color.Tomato);
            else
                if (DateTimeSys.IsNearTime(DateTime.Now, ev.DTEnd))
                TextRenderer.DrawText(g, sEnd, f, rTime, ev.DTFinish.HasValue ? Color.Blue : Color.Green);
            else
                TextRenderer.DrawText(g, sEnd, f, rTime, ev.DTFinish.HasValue ? Color.Blue : Color.DimGray);


            var sStart = ThingHelper.GetDtStartStr(ev);
            if (sStart != "")
                sStart += " -";
            Size szSr = TextRenderer.MeasureText(sStart, f);
            var rtFrom = new Rectangle(r.X + r.Width - szSr.Width - szText.Width, r.Y, szSr.Width, szSr.Height);
            if (DateTimeSys.IsNearTime(DateTime.Now, ev.DTStart))
                TextRenderer.DrawText(g, sStart, f, rtFrom, Color.Green);
            else
                TextRenderer.DrawText(g, sStart, f, rtFrom, Color.DimGray);

            return new Size(szText.Width + szSr.Width, szSr.Height);
        }

        private int GetStrOneLineLength(string s, Font f, int width)
        {
            // Counting down from the full length returns the longest fitting prefix, at one
            // measurement per dropped character, or 0 when nothing fits.
            for (int i = s.Length; i >= 0; i--)
            {
                if (TextRenderer.MeasureText(s.Substring(0, i), f).Width <= width)
                    return i;
            }
            return 0;
        }
    }
}
