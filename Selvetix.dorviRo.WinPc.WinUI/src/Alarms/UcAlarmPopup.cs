/*
 * Hosts an editable list of alarm rows in a flow panel and raises SetComplete when the user
 * confirms. Each row is a UcAlarmOne holding one Alarm. The Alarms setter rebuilds the rows from a
 * list, and the getter reads them back. The add button stays enabled only while there are fewer
 * than five rows, checked again after each add and each removal. Clearing removes every row and
 * then reports completion. Pressing Enter on a button runs the same handler as clicking it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.Alarms
{
    [ToolboxItem(false)]
    public sealed partial class UcAlarmPopup : UserControl
    {

        public event EventHandler SetComplete;

        public UcAlarmPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The getter returns null, not an empty list, when there are no rows. It casts every child
        /// of the panel to UcAlarmOne, so only such rows may be added to it.
        /// </summary>
        public IList<Alarm> Alarms
        {
            get
            {
                if (flowPlan.Controls.Count < 1)
                {
                    return null;
                }
                List<Alarm> tmpLs = new List<Alarm>();
                foreach (Control c in flowPlan.Controls)
                {
                    tmpLs.Add(((UcAlarmOne)c).Alarm);
                }
                return tmpLs;
            }
            set
            {
                // With a null value, the panel is left empty and the add button keeps its current
                // state.
                flowPlan.Controls.Clear();
                if (value == null)
                {
                    return;
                }
                foreach (Alarm a in value)
                {
                    UcAlarmOne item = new UcAlarmOne();
                    item.Alarm = a;
                    flowPlan.Controls.Add(item);
                }
                // For example, five alarms disable adding and four leave it enabled. A longer list
                // still produces all of its rows.
                btnAdd.Enabled = (value.Count < 5);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            flowPlan.Controls.Clear();
            // After clearing, the Alarms getter returns null, and that is what SetComplete
            // listeners read.
            btnOk_Click(sender,e);
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            flowPlan.Controls.Add(new UcAlarmOne());
            btnAdd.Enabled = (flowPlan.Controls.Count < 5);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (SetComplete != null) SetComplete(this, EventArgs.Empty);
        }

        private void flowPlan_ControlRemoved(object sender, ControlEventArgs e)
        {
            btnAdd.Enabled = (flowPlan.Controls.Count < 5);
        }

        private void btnAdd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnAdd_Click(sender, EventArgs.Empty);
            }
        }

        private void btnOk_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnOk_Click(sender, EventArgs.Empty);
            }
        }

        private void btnClear_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnClear_Click(sender, EventArgs.Empty);
            }
        }
    }
}
