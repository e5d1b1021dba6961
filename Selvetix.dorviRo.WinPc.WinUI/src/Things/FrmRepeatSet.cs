using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// 设置重复规则：每n天、每n周的星期几、每n月的某日、每n年的某月某日，以及结束方式
    /// </summary>
    public partial class FrmRepeatSet : Form
    {
        /// <summary>
        /// The frequencies in the order of cbxFreq's items.
        /// </summary>
        private static readonly RecurRule.emFreqType[] FREQS = new RecurRule.emFreqType[] {
            RecurRule.emFreqType.DAILY, RecurRule.emFreqType.WEEKLY, RecurRule.emFreqType.MONTHLY, RecurRule.emFreqType.YEARLY };
        private static readonly string[] UNITS = new string[] { "天", "周", "月", "年" };

        /// <summary>
        /// Week boxes from Monday to Sunday; each box's Tag is its DayOfWeek.
        /// </summary>
        private CheckBox[] chkWeeks;
        private RecurRule mRule;

        public FrmRepeatSet()
        {
            InitializeComponent();

            cbxFreq.Items.AddRange(new object[] { "每天", "每周", "每月", "每年" });
            string[] names = new string[] { "一", "二", "三", "四", "五", "六", "日" };
            chkWeeks = new CheckBox[7];
            for (int i = 0; i < 7; i++)
            {
                chkWeeks[i] = new CheckBox();
                chkWeeks[i].AutoSize = true;
                // 没有左右边距, 七个框排在一行里
                chkWeeks[i].Margin = new Padding(0, 3, 0, 3);
                chkWeeks[i].Text = names[i];
                chkWeeks[i].Tag = (DayOfWeek)((i + 1) % 7);
                panWeek.Controls.Add(chkWeeks[i]);
            }
            SetRule(null);
        }

        /// <summary>
        /// 重复规则，null 为不重复
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RecurRule RecuRule
        {
            get { return mRule; }
            set
            {
                mRule = value;
                SetRule(value);
            }
        }

        /// <summary>
        /// Shows a rule; null shows every day without end, dated from today.
        /// </summary>
        private void SetRule(RecurRule r)
        {
            DateTime now = DateTime.Now;
            numInterval.Value = 1;
            numMonth.Value = now.Month;
            numDay.Value = now.Day;
            numCount.Value = 10;
            dtpUntil.Value = now.Date.AddMonths(1);
            rdbNoEnd.Checked = true;
            foreach (CheckBox c in chkWeeks)
            {
                c.Checked = (DayOfWeek)c.Tag == now.DayOfWeek;
            }
            if (r == null)
            {
                cbxFreq.SelectedIndex = 0;
                return;
            }

            // An hourly rule has no place here and shows as daily.
            int index = Array.IndexOf(FREQS, r.FreqType);
            cbxFreq.SelectedIndex = index < 0 ? 0 : index;
            numInterval.Value = Math.Max(numInterval.Minimum, Math.Min(numInterval.Maximum, r.Interval));
            if (r.ByDay != null && r.ByDay.Count > 0 && r.FreqType == RecurRule.emFreqType.WEEKLY)
            {
                foreach (CheckBox c in chkWeeks)
                {
                    c.Checked = false;
                    foreach (RecurRule.ByDayData b in r.ByDay)
                    {
                        if (b.TheDayOfWeek == (DayOfWeek)c.Tag)
                        {
                            c.Checked = true;
                        }
                    }
                }
            }
            if (r.ByMonth != null && r.ByMonth.Count > 0)
            {
                numMonth.Value = Math.Max(numMonth.Minimum, Math.Min(numMonth.Maximum, r.ByMonth[0]));
            }
            if (r.ByMonthDay != null && r.ByMonthDay.Count > 0)
            {
                numDay.Value = Math.Max(numDay.Minimum, Math.Min(numDay.Maximum, r.ByMonthDay[0]));
            }
            if (r.Count > 0)
            {
                numCount.Value = Math.Min(numCount.Maximum, r.Count);
                rdbCount.Checked = true;
            }
            else if (r.UntilDate.HasValue)
            {
                dtpUntil.Value = r.UntilDate.Value.Date;
                rdbUntil.Checked = true;
            }
        }

        /// <summary>
        /// Builds the rule from the form; null when a weekly rule has no day checked.
        /// </summary>
        private RecurRule GetRule()
        {
            RecurRule r = new RecurRule();
            r.SetDef();
            r.FreqType = FREQS[cbxFreq.SelectedIndex];
            r.Interval = (int)numInterval.Value;
            switch (r.FreqType)
            {
                case RecurRule.emFreqType.WEEKLY:
                    r.ByDay = new List<RecurRule.ByDayData>();
                    foreach (CheckBox c in chkWeeks)
                    {
                        if (c.Checked)
                        {
                            r.ByDay.Add(new RecurRule.ByDayData((DayOfWeek)c.Tag));
                        }
                    }
                    if (r.ByDay.Count < 1)
                    {
                        return null;
                    }
                    break;
                case RecurRule.emFreqType.MONTHLY:
                    r.ByMonthDay = new List<int> { (int)numDay.Value };
                    break;
                case RecurRule.emFreqType.YEARLY:
                    r.ByMonth = new List<int> { (int)numMonth.Value };
                    r.ByMonthDay = new List<int> { (int)numDay.Value };
                    break;
            }
            if (rdbCount.Checked)
            {
                r.Count = (int)numCount.Value;
            }
            else if (rdbUntil.Checked)
            {
                // The end day is included up to its last minute.
                r.UntilDate = dtpUntil.Value.Date.AddDays(1).AddMinutes(-1);
            }
            return r;
        }

        private void cbxFreq_SelectedIndexChanged(object sender, EventArgs e)
        {
            RecurRule.emFreqType f = FREQS[cbxFreq.SelectedIndex];
            lblUnit.Text = UNITS[cbxFreq.SelectedIndex];
            panWeek.Visible = f == RecurRule.emFreqType.WEEKLY;
            panDate.Visible = f == RecurRule.emFreqType.MONTHLY || f == RecurRule.emFreqType.YEARLY;
            numMonth.Visible = lblMonth.Visible = f == RecurRule.emFreqType.YEARLY;
        }

        private void rdbEnd_CheckedChanged(object sender, EventArgs e)
        {
            numCount.Enabled = rdbCount.Checked;
            dtpUntil.Enabled = rdbUntil.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            RecurRule r = GetRule();
            if (r == null)
            {
                Tool.DisFrmMsg("请选择星期", this);
                return;
            }
            mRule = r;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 不重复
        /// </summary>
        private void btnNone_Click(object sender, EventArgs e)
        {
            mRule = null;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
