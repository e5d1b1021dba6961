/*
 * Refills a cleared NumericUpDown with its current Value, so blanking the text restores the number
 * instead of leaving it empty.
 */
using System;
using System.Windows.Forms;


namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    public class MyNumericUpDown : NumericUpDown
    {
        protected override void OnTextChanged(EventArgs e)
        {
            if (Text.Trim().Length == 0)
            {
                Text=Value.ToString();
            }
            base.OnTextChanged(e);
        }
    }
}
