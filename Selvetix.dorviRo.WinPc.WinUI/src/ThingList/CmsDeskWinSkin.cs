/*
 * Builds a popup menu of colour swatches for choosing a desk window's background. Each item has
 * blank text and is painted with one preset colour. Clicking an item stores its colour in
 * CurrColor and then raises ColorSelected, so subscribers can read CurrColor inside their handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 桌面窗口皮肤选择器
    /// </summary>
    sealed class CmsDeskWinSkin : ContextMenuStrip
    {
        /// <summary>
        /// 桌面窗口的预设色
        /// </summary>
        public static Color[] SkinColorDesk = new Color[] {
            Color.FromArgb(245,245,245),
            Color.FromArgb(234,234,234),
            Color.FromArgb(201,236,248) ,	
            Color.FromArgb(241,195,241) ,	
            Color.FromArgb(197,247,093) ,	
            Color.FromArgb(212,205,243) ,	
            Color.FromArgb(248,247,182),
            Color.FromArgb(200,100,100),
        };

        /// <summary>
        /// Darker preset set, used instead of SkinColorDesk when the constructor receives isDesk
        /// false; it holds seven colours against the desk set's eight.
        /// </summary>
        public static Color[] SkinColorSys = new Color[] {
            Color.FromArgb(30,115,156),
            Color.FromArgb(0,168,178),
            Color.FromArgb(62,31,06) ,	
            Color.FromArgb(219,76,63) ,	
            Color.FromArgb(0,0,0) ,	
            Color.FromArgb(47,54,64) ,	
            Color.FromArgb(189,101,152),
        };

        /// <summary>
        /// 事件：选择颜色后产生
        /// </summary>
        public event EventHandler ColorSelected;
        /// <summary>
        /// 当前的颜色
        /// </summary>
        public Color CurrColor = SkinColorDesk[0];

        /// <summary>
        /// 构建桌面窗口皮肤选择菜单
        /// </summary>
        /// <param name="isDesk">是否为桌面窗口的菜单</param>
        public CmsDeskWinSkin(bool isDesk)
        {
            this.ShowImageMargin = false;
            this.RenderMode = ToolStripRenderMode.Professional;

            // Both branches add one item per preset in array order. The blank Text only gives the
            // item its width, and BackColor is both what the user sees and what i_Click reads
            // back.
            if (isDesk)
            {
                foreach (Color c in SkinColorDesk)
                {
                    ToolStripMenuItem tsItem = new ToolStripMenuItem();
                    tsItem.Text = "   ";
                    tsItem.BackColor = c;
                    tsItem.Click += new EventHandler(i_Click);
                    Items.Add(tsItem);
                }
            }
            else
            {
                foreach (Color c in SkinColorSys )
                {
                    ToolStripMenuItem tsItem = new ToolStripMenuItem();
                    tsItem.Text = "     ";
                    tsItem.BackColor = c;
                    tsItem.Click += new EventHandler(i_Click);
                    Items.Add(tsItem);
                }
            }
        }

        /// <summary>
        /// One handler serves every swatch, so the sender is always one of the items added above
        /// and the cast holds; the colour comes from the item itself, not from an index into the
        /// arrays.
        /// </summary>
        void i_Click(object sender, EventArgs e)
        {
            CurrColor = ((ToolStripMenuItem)sender).BackColor;
            if (ColorSelected != null)
            {
                ColorSelected(this, EventArgs.Empty);
            }
        }
    }
}
