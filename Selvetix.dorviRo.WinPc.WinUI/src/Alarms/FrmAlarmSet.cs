/*
 * A dialog for editing up to three alarms, each shown as a UcAlarmOne control inside flowPlan. The
 * Alarms setter builds one control per alarm, and the getter reads them back in display order. The
 * add button is turned off once three controls exist, and the count is checked again after each
 * add and each removal. Clearing empties the panel and closes with OK, so the caller then reads an
 * empty list.
 */
using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;
using System.Collections.Generic;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
namespace Selvetix.dorviRo.WinPc.WinUI.Alarms {

  public partial class FrmAlarmSet : Form {
    public FrmAlarmSet() {
      InitializeComponent();
    }

    public IList<Alarm> Alarms {
      get {
        IList<Alarm> alarms = new List<Alarm>();
        if (this.flowPlan.Controls.Count < 1)
          return alarms;
        // Every child of flowPlan is assumed to be a UcAlarmOne, because only the setter and
        // btnAdd_Click add controls to it.
        foreach (Control c in flowPlan.Controls)
          alarms.Add(((UcAlarmOne)c).Alarm);
        return alarms;
      }
      set {
        this.flowPlan.Controls.Clear();
        if (value == null)
          return;
        foreach (Alarm a in value) {
          UcAlarmOne uc = new UcAlarmOne();
          uc.Alarm = a;
          flowPlan.Controls.Add(uc);
        }
        // Given five alarms, all five are still shown, but adding stays disabled.
        btnAdd.Enabled = (value.Count < 3);
      }
    }


    private void btnClear_Click(object sender, EventArgs e) {
      // This reuses the OK path, so the dialog returns OK and Alarms yields an empty list.
      this.flowPlan.Controls.Clear();
      this.btnOk_Click(sender, e);
    }

    private void btnAdd_Click(object sender, EventArgs e) {
      this.flowPlan.Controls.Add(new UcAlarmOne());
      btnAdd.Enabled = (this.flowPlan.Controls.Count < 3);
    }

    private void btnOk_Click(object sender, EventArgs e) {
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void flowPlan_ControlRemoved(object sender, ControlEventArgs e) {
      btnAdd.Enabled = (this.flowPlan.Controls.Count < 3);
    }

    private void btnCancel_Click(object sender, EventArgs e) {
      this.Close();
    }
  }


}
