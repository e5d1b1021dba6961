/*
 * Paints, and routes clicks for, a grid cell whose value is a task item. It draws a level icon at
 * the item's indent and the title over up to two lines, with a right-aligned second line holding
 * times, tags and alarm, note and outline icons. The first item of a repeat group with more than
 * one member also gets a 30-pixel right strip showing the count and an expand arrow. Clicks on the
 * left icon zone or on that strip go to the owning DataGridViewMy. In mini view, only the title
 * and a note icon are drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    [System.ComponentModel.ToolboxItem(false)]
    public sealed class DataGridViewThingTextBoxCell : DataGridViewTextBoxCell
    {
        public DataGridViewThingTextBoxCell()
        {
        }

        /// <summary>
        /// A negative RowIndex marks a shared row, so no editor is set up. Otherwise the editing
        /// control shows the item's title instead of the formatted value.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            if (this.RowIndex < 0) { return; }
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            this.DataGridView.EditingControl.Text = ((Thing)this.Value).Title;
        }

        /// <summary>
        /// Only single left clicks are routed, and e.X is relative to the cell. The first
        /// PaddingLeft + 25 pixels toggle the level tree. The right 30 pixels toggle the repeat
        /// group under the same condition Paint uses to draw that strip. Anything else, or any
        /// click while editing, goes to the base cell.
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.Clicks != 1)
                return;
            if (this.IsInEditMode)
            {
                base.OnMouseClick(e);
                return;
            }
            Rectangle cr = this.DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            ThingItemData id = (ThingItemData)this.Value;
            DataGridViewMy dgv = (DataGridViewMy)this.DataGridView;
            if (e.X < (id.PaddingLeft + 25)) { dgv.OnLevelChildClicked(e); } //级别显示展开折叠
            else if (e.X >= cr.Width - 30 && id.IsRepeat && id.IsRepeatFirst && id.RepeatSum > 1) { dgv.OnRepeatThingsClick(e); } //循环显示展开折叠
            else { base.OnMouseClick(e); }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // An empty formatted value lets the base draw the background, border and selection
            // without its own text.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
            if (value == null) { return; }
            ThingItemData id = (ThingItemData)value;
            int xpos = cellBounds.X + id.PaddingLeft;
            if (id.LevelImage != null)
            {
                Point pt = new Point(xpos + 5, cellBounds.Y + 10);
                graphics.DrawImageUnscaled(id.LevelImage, pt);
            }
            Font cellFont = cellStyle.Font;
            Size szFont = TextRenderer.MeasureText("是", cellFont);
            //循环的数量
            bool isRepeatHasNext = id.IsRepeat && id.IsRepeatFirst && id.RepeatSum > 1;
            if (isRepeatHasNext)
            {
                Rectangle repeatViewRc = new Rectangle(cellBounds.X + cellBounds.Width - 30, cellBounds.Y, 30, cellBounds.Height - 1);
                //循环数
                TextRenderer.DrawText(graphics, id.RepeatSum.ToString(), cellFont, new Rectangle(repeatViewRc.X, repeatViewRc.Y + 5, repeatViewRc.Width, repeatViewRc.Height - 5), Color.Black, TextFormatFlags.HorizontalCenter);
                Image dropImg = id.IsRepeatExpand ? Properties.Resources.Arrow_up : Properties.Resources.Arrow_Down;
                graphics.DrawImage(dropImg, new Point(repeatViewRc.X + repeatViewRc.Width / 2 - 6, repeatViewRc.Y + 22));
            }
            // The first text row starts 27 pixels right of the indent, past the level icon at
            // indent + 5. It loses 31 pixels, the indent and the repeat strip: for example, width
            // 300, PaddingLeft 20 and a strip give 300 - 31 - 30 - 20 = 219.
            Rectangle thingRc = new Rectangle(xpos + 27, cellBounds.Y + 8, cellBounds.Width - 31 - (isRepeatHasNext ? 30 : 0) - id.PaddingLeft, szFont.Height);
            if (((DataGridViewMy)this.DataGridView).IsMiniView) { PaintMiniView(graphics, id, thingRc, cellStyle, cellFont, szFont); return; }
            thingRc.Y += szFont.Height + 3;

            //* timedate
            Size szTime = DrawTime(graphics, thingRc, cellStyle, cellFont, id);
            // Shrinks by the time width plus a 5-pixel gap so tags right-align left of the times;
            // an empty time string adds no gap.
            thingRc.Width = thingRc.Width - (szTime.Width + (szTime.Width < 1 ? 0 : 5));
            //* tag
            Size szTag = DrawTag(graphics, thingRc, cellStyle, cellFont, id);
            // imgLeft grows leftward from the tag: the alarm takes 12 pixels and each later icon
            // 14, so with an alarm the note sits 26 pixels left of the tag.
            int imgLeft = 0;
            if (id.hasAlarm()) { graphics.DrawImage(Properties.Resources.alarm, new Point(thingRc.X + thingRc.Width - szTag.Width - 12, thingRc.Y + 2)); imgLeft += 12; }
            if (id.hasRemark()) { imgLeft += 14; graphics.DrawImage(Properties.Resources.note12, new Point(thingRc.X + thingRc.Width - szTag.Width - imgLeft, thingRc.Y + 2)); }
            if (id.IsOutline) { imgLeft += 14; graphics.DrawImage(Properties.Resources.tree12, new Point(thingRc.X + thingRc.Width - szTag.Width - imgLeft, thingRc.Y + 2)); }
            thingRc.Y -= szFont.Height + 3;
            thingRc.Width = thingRc.Width + (szTime.Width + (szTime.Width < 1 ? 0 : 5));
            // This is the room left for the title's continuation on the second row. If it is zero
            // or less, the title is drawn as one ellipsized line.
            int titlewidth = thingRc.Width - (szTime.Width + szTag.Width + imgLeft + 20);
            //* title
            bool isfinansh = (int)id.Status == (int)emThingStatus.Finish;
            Color forClr = isfinansh ? SystemColors.GrayText : cellStyle.ForeColor;
            string thingTitle = id.Title;
            if (titlewidth <= 0)
            {
                TextRenderer.DrawText(graphics, thingTitle, isfinansh ? ThingHelper.finanshFont : cellFont, thingRc, forClr, TextFormatFlags.EndEllipsis);
            }
            else
            {
                // The first row takes the longest prefix that fits. The rest is cut to titlewidth
                // with an ellipsis so it stays left of the times and tags.
                int oneLineLen = GetStrOneLineLength(thingTitle, cellFont, thingRc.Width);
                TextRenderer.DrawText(graphics, thingTitle.Substring(0, oneLineLen), isfinansh ? ThingHelper.finanshFont : cellFont, thingRc, forClr, TextFormatFlags.Default);

                if (oneLineLen < thingTitle.Length)
                {
                    thingRc.Width = titlewidth;
                    thingRc.Y += szFont.Height + 3;
                    TextRenderer.DrawText(graphics, thingTitle.Substring(oneLineLen), isfinansh ? ThingHelper.finanshFont : cellFont, thingRc, forClr, TextFormatFlags.EndEllipsis);
                }
            }
        }

        /// <summary>
        /// Tags are stored with one extra character at each end, which is stripped, so fewer than 3
        /// characters means no tags. A rectangle narrower than 20 returns its own size. A tag wider
        /// than the space is ellipsized over all of it.
        /// </summary>
        private Size DrawTag(Graphics g, Rectangle r, DataGridViewCellStyle cellStyle, Font f, Thing ev)//绘制标签 右对齐
        {
            if (r.Width < 20) { return r.Size; }
            string tag = ev.Tags.Length < 3 ? "" : ev.Tags.Substring(1, ev.Tags.Length - 2);
            Size szTag = TextRenderer.MeasureText(tag, f);
            //标签超宽
            if (szTag.Width >= r.Width)
            {
                Rectangle rc = new Rectangle(r.X, r.Y, r.Width, szTag.Height);
                TextRenderer.DrawText(g, tag, f, rc, Color.SteelBlue, TextFormatFlags.EndEllipsis);
                return new Size(r.Width, szTag.Height);
            }
            Rectangle rcTag = new Rectangle(r.X + r.Width - szTag.Width, r.Y, szTag.Width, szTag.Height);
            TextRenderer.DrawText(g, tag, f, rcTag, Color.SteelBlue);
            return szTag;
        }

        /// <summary>
        /// The due or finish text is right-aligned: Tomato for an overdue scheduled item, otherwise
        /// Blue once finished, Green when near, else DimGray. The start text, with a trailing dash,
        /// sits directly to its left. The returned width covers both.
        /// </summary>
        private Size DrawTime(Graphics g, Rectangle r, DataGridViewCellStyle cellStyle, Font f, Thing ev)//绘制时间 右对齐
        {
            string dtDueStr = ThingHelper.GetDtEndOrFinishStr(ev);
            Size szTime = TextRenderer.MeasureText(dtDueStr, f);
            Rectangle timerc = new Rectangle(r.X + r.Width - szTime.Width, r.Y, szTime.Width, szTime.Height);
            //到期时间
            if (ev.IsTimeout() && ev.IsSchedule)
            {
                TextRenderer.DrawText(g, dtDueStr, f, timerc, Color.Tomato);
            }
            else if (DateTimeSys.IsNearTime(DateTime.Now, ev.DTEnd))
            {
                TextRenderer.DrawText(g, dtDueStr, f, timerc, ev.DTFinish.HasValue ? Color.Blue : Color.Green);
            }
            else
            {
                TextRenderer.DrawText(g, dtDueStr, f, timerc, ev.DTFinish.HasValue ? Color.Blue : Color.DimGray);
            }
            //开始时间
            string dtStartStr = ThingHelper.GetDtStartStr(ev);
            if (dtStartStr != "") { dtStartStr += " -"; }
            Size szDtStart = TextRenderer.MeasureText(dtStartStr, f);
            Rectangle timerc1 = new Rectangle(r.X + r.Width - szDtStart.Width - szTime.Width, r.Y, szDtStart.Width, szDtStart.Height);

            if (DateTimeSys.IsNearTime(DateTime.Now, ev.DTStart))
                TextRenderer.DrawText(g, dtStartStr, f, timerc1, Color.Green);
            else
                TextRenderer.DrawText(g, dtStartStr, f, timerc1, Color.DimGray);

            return new Size(szTime.Width + szDtStart.Width, szDtStart.Height);
        }

        /// <summary>
        /// Measures prefixes from the whole string downward and returns the longest that fits, at
        /// up to one measurement per character. A result of 0 means not even one character fits.
        /// </summary>
        private int GetStrOneLineLength(string s, Font f, int width)
        {
            for (int i = s.Length; i >= 0; i--)
            {
                Size sz1 = TextRenderer.MeasureText(s.Substring(0, i), f);
                if (sz1.Width <= width)
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// A second line keeps 20 pixels for the note icon right after its text. A one-line title
        /// gets the icon beside it if text + 20 fits, and below it otherwise.
        /// </summary>
        private void PaintMiniView(Graphics graphics, Thing thing, Rectangle r, DataGridViewCellStyle cellStyle, Font f, Size sz1)
        {
            bool isfinansh = (int)thing.Status == (int)emThingStatus.Finish;
            Color forClr = isfinansh ? SystemColors.GrayText : cellStyle.ForeColor;
            string thingTitle = thing.Title;
            int oneLineLen = GetStrOneLineLength(thingTitle, f, r.Width);
            TextRenderer.DrawText(graphics, thingTitle.Substring(0, oneLineLen), isfinansh ? ThingHelper.finanshFont : f, r, forClr, TextFormatFlags.Default);
            if (oneLineLen < thingTitle.Length)
            {
                r.Y += sz1.Height + 3;
                if (thing.hasRemark()) { r.Width -= 20; }
                TextRenderer.DrawText(graphics, thingTitle.Substring(oneLineLen), isfinansh ? ThingHelper.finanshFont : f, r, forClr, TextFormatFlags.EndEllipsis);
                if (!thing.hasRemark()) { return; }
                Size sz2 = TextRenderer.MeasureText(thingTitle.Substring(oneLineLen), f);
                graphics.DrawImage(Properties.Resources.note12, new Point(r.X + sz2.Width + 5, r.Y + 2));
            }
            else
            {
                if (!thing.hasRemark()) { return; }
                Size sz2 = TextRenderer.MeasureText(thingTitle.Substring(0, oneLineLen), f);
                if ((sz2.Width + 20) < r.Width)
                    graphics.DrawImage(Properties.Resources.note12, new Point(r.X + sz2.Width + 5, r.Y + 2));
                else
                    graphics.DrawImage(Properties.Resources.note12, new Point(r.X + 5, r.Y + sz1.Height + 3 + 2));
            }
        }
    }
}
