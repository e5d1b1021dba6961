/*
 * Shows a borderless panel of input shortcut hints without a taskbar entry, and its button, also
 * bound to Enter and Esc, closes it.
 */
using System;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    public partial class FrmInputNote : Form
    {

        public FrmInputNote()
        {
            InitializeComponent();
         
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
