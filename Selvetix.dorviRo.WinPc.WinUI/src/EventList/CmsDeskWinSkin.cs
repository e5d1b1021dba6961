/*
 * A context menu that shows eight colour swatches and reports which one the user picks. Clicking a
 * swatch copies its background colour into CurrColor and then raises ColorSelected. The event's
 * add and remove accessors update the handler list with a compare-exchange loop, so subscriptions
 * made at the same time from different threads are not lost.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    sealed class CmsDeskWinSkin : ContextMenuStrip
    {
        /// <summary>
        /// Holds the combined handler list for ColorSelected; it is null while nothing is
        /// subscribed.
        /// </summary>
        private EventHandler dt;
        public event EventHandler ColorSelected
        {
            add
            {
                // The loop reads dt, builds the new list and tries to swap it in. If another
                // thread changed dt in the meantime, CompareExchange returns the newer value and
                // the loop tries again with it.
                EventHandler current = dt;
                EventHandler original;
                do
                {
                    original = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref dt, combined, original);
                } while (current != original);
            }
            remove
            {
                EventHandler current = dt;
                EventHandler original;
                do
                {
                    original = current;
                    EventHandler removed = (EventHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref dt, removed, original);
                } while (current != original);
            }
        }

        /// <summary>
        /// The constructor adds one menu item per entry, in array order, so the index here matches
        /// the item's position in the menu.
        /// </summary>
        public static Color[] SkinColor = { Color.FromArgb(234, 234, 234), Color.FromArgb(201, 236, 248), Color.FromArgb(241, 195, 241),
        Color.FromArgb(197,247,93),Color.FromArgb(212,205,243),
        Color.FromArgb(245,245,245), Color.FromArgb(248,247,182),Color.FromArgb(200,100,100)
        };
        /// <summary>
        /// Holds the first swatch until an item is clicked.
        /// </summary>
        public Color CurrColor = SkinColor[0];

        public CmsDeskWinSkin()
        {
            this.ShowImageMargin = false;
            this.RenderMode = ToolStripRenderMode.Professional;
            foreach (Color c in SkinColor)
            {
                ToolStripMenuItem i = new ToolStripMenuItem();
                // The text is blank, so each item shows only as a strip of its background colour.
                i.Text = "   ";
                i.BackColor = c;
                i.Click += new EventHandler(i_Click);
                this.Items.Add(i);
            }

        }

        void i_Click(object sender, EventArgs e)
        {
            // Only the swatch items subscribe to this handler, so the cast always succeeds.
            CurrColor = ((ToolStripMenuItem)sender).BackColor;
            // Handlers receive the menu as sender and no colour in the event args, so they must
            // read CurrColor.
            if (dt != null) dt(this, EventArgs.Empty);
        }
    }
}
