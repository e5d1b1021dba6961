using System;
using System.ComponentModel;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;

namespace Selvetix.dorviRo.WinPc.WinUI.Alarms
{
    /// <summary>
    /// 一条提醒的设置行：准时、开始前若干分钟/小时/天/周/月，或指定时间
    /// </summary>
    [ToolboxItem(false)]
    public sealed partial class UcAlarmOne : UserControl
    {
        /// <summary>
        /// The alarm that was set in, so an edited alarm keeps its ids.
        /// </summary>
        private Alarm _alarm;

        public UcAlarmOne()
        {
            InitializeComponent();
            // The items follow emTriggerType from NOW to MONTH, then VALUE, so an item's index is
            // the trigger type.
            cbxType.Items.AddRange(new object[] { "准时", "分钟前", "小时前", "天前", "周前", "月前", "指定时间" });
            dtpTime.Value = DateTime.Now.Date.AddDays(1).AddHours(9);
            numValue.Value = 15;
            cbxType.SelectedIndex = (int)emTriggerType.MINUTE;
        }

        /// <summary>
        /// 提醒
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Alarm Alarm
        {
            get
            {
                Alarm a = new Alarm();
                if (_alarm != null)
                {
                    a.AlarmId = _alarm.AlarmId;
                    a.ThingId = _alarm.ThingId;
                    a.ThingRId = _alarm.ThingRId;
                }
                a.Action = emAlarmAction.Display;
                a.Trigger = GetTrigger();
                return a;
            }
            set
            {
                _alarm = value;
                if (value == null)
                {
                    return;
                }
                AlarmTrigger t = new AlarmTrigger(value.Trigger);
                switch (t.timeType)
                {
                    case emTriggerType.NOW:
                        cbxType.SelectedIndex = (int)emTriggerType.NOW;
                        break;
                    case emTriggerType.VALUE:
                        dtpTime.Value = t.alarmTime.Value;
                        cbxType.SelectedIndex = (int)emTriggerType.VALUE;
                        break;
                    case emTriggerType.ERROR:
                        break;
                    default:
                        // Offsets before the start are negative; the box shows the amount.
                        numValue.Value = Math.Min(numValue.Maximum, Math.Max(numValue.Minimum, Math.Abs(t.num)));
                        cbxType.SelectedIndex = (int)t.timeType;
                        break;
                }
            }
        }

        /// <summary>
        /// The iCal trigger: "TRIGGER:-PT15M" for 15 minutes before the start, "-P2D" for two days,
        /// or a fixed time in software time, which Sys turns into UTC when it saves.
        /// </summary>
        private string GetTrigger()
        {
            string n = ((int)numValue.Value).ToString();
            switch ((emTriggerType)cbxType.SelectedIndex)
            {
                case emTriggerType.MINUTE:
                    return AlarmSys.TRIGGER_STR + "-PT" + n + "M";
                case emTriggerType.HOUR:
                    return AlarmSys.TRIGGER_STR + "-PT" + n + "H";
                case emTriggerType.DAY:
                    return AlarmSys.TRIGGER_STR + "-P" + n + "D";
                case emTriggerType.WEEK:
                    return AlarmSys.TRIGGER_STR + "-P" + n + "W";
                case emTriggerType.MONTH:
                    return AlarmSys.TRIGGER_STR + "-P" + n + "M";
                case emTriggerType.VALUE:
                    return AlarmSys.TRIGGER_VALUE_STR + DateTimeSys.ToICalString(dtpTime.Value, false);
                default:
                    return AlarmSys.TRIGGER_STR + "-PT0M";
            }
        }

        private void cbxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            emTriggerType t = (emTriggerType)cbxType.SelectedIndex;
            numValue.Visible = t != emTriggerType.NOW && t != emTriggerType.VALUE;
            dtpTime.Visible = t == emTriggerType.VALUE;
        }

        /// <summary>
        /// Removes this row from its panel; the panel's ControlRemoved re-enables adding.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.Parent.Controls.Remove(this);
            }
            this.Dispose();
        }
    }
}
