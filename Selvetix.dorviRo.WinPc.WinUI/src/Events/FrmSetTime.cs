/*
 * A modal dialog for changing only the start and end time of one event. The constructor reloads
 * the full event, and Load refuses a missing event or a recurring event's original record, then
 * fills both pickers and the two checkboxes. The link handlers rewrite the pickers. lnkThis sets
 * both pickers from the tag through EventHelper. lnkTo shifts the checked pickers, and SetDate and
 * SetEndTimeForToTime do that work. OK checks the times and the alarm rule, then saves through
 * EventSys.SetTime and closes with DialogResult.OK.
 */
namespace Selvetix.dorviRo.WinPc.WinUI.Events {
    using System;
    using System.Windows.Forms;
    using Selvetix.dorviRo.WinPc.Entity;
    using Selvetix.dorviRo.WinPc.Sys;
    using Selvetix.dorviRo.WinPc.WinUI.Comm;

    /// <summary>
    /// 设置开始、截止时间，弹出窗口
    /// </summary>
    public sealed partial class FrmSetTime : Form {
        /// <summary>
        /// The full event loaded in the constructor. It may be null, so Load checks it before the
        /// dialog can be used.
        /// </summary>
        private Event _currEv;

        public FrmSetTime(Event ev) {
            InitializeComponent();
            // The passed event is only a key: Get returns the complete record, or null, which Load
            // handles.
            _currEv = new EventSys().Get(ev);//取得完整数据
        }

        private void FrmSetTime_Load(object sender, EventArgs e) {
            if(_currEv == null) {
                MessageBoxMy.WinMsg(this, "未能取得数据", MessageBoxIcon.Error);
                Close();
                return;
            }
            if(_currEv.RecuType == emEventRecuType.Origin) {
                MessageBoxMy.WinMsg(this, "这是循环事务的原始设置数据，禁止单独修改时间。可以在编辑中修改。", MessageBoxIcon.Information);
                Close();
                return;
            }
            lblTitle.Text =  "事务:" + _currEv.Title;
            dtpStart.Value = _currEv.DTStart;
            dtpEnd.Value = _currEv.DTEnd;

            // Both boxes are ticked unless the event has a start but no end. For example, a start
            // at 9:00 with no end ticks only chkStart.
            if(_currEv.DTEnd != null || _currEv.DTStart == null) {
                chkEnd.Checked = chkStart.Checked = true;
                return;
            }
            if(_currEv.DTStart != null) {
                chkStart.Checked = true;
            }
        }

        /// <summary>
        /// 时间关键字转换（设置）
        /// </summary>
        private void lnkThis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The tag, such as "0d~2d", is parsed as an expression. Element 0 becomes the start
            // and element 1 the end.
            DateTime[] dates = new EventHelper().GetDateTimeByExpr(((LinkLabel)sender).Tag.ToString());
            dtpEnd.Value = dates[1];
            dtpStart.Value = dates[0];
        }

        /// <summary>
        /// 推迟
        /// </summary>
        private void lnkTo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The tag picks the shift. Tags ending in d shift by that many days, "1w" and "1m"
            // move the start to a computed date, and "1mm" adds one calendar month. Any other tag
            // does nothing.
            string value = ((LinkLabel)sender).Tag.ToString();
            switch(value) {
                case "1d":
                    this.SetDate(1);
                    break;
                case "2d":
                    this.SetDate(2);
                    break;
                case "3d":
                    this.SetDate(3);
                    break;
                case "4d":
                    this.SetDate(4);
                    break;
                case "5d":
                    this.SetDate(5);
                    break;
                case "7d":
                    this.SetDate(7);
                    break;
                case "1w":
                    // The old start is kept before it is overwritten, so SetEndTimeForToTime can
                    // keep the event's length.
                    DateTime? oStart = dtpStart.Value;
                    if(chkStart.Checked) {
                        dtpStart.Value = DateTimeSys.GetWeekOneDate(DateTime.Now).Date.AddDays(7);
                    }
                    if(chkEnd.Checked) {
                        SetEndTimeForToTime(oStart);
                    }
                    break;
                case "1m":
                    oStart = dtpStart.Value;
                    if(chkStart.Checked) {
                        // This gives the first day of next month at midnight. On the 17th,
                        // AddDays(-16) gives the 1st, Date drops the time, and AddMonths(1) moves
                        // it one month on.
                        dtpStart.Value = DateTime.Now.AddDays(-DateTime.Now.Day + 1).Date.AddMonths(1);
                    }
                    if(chkEnd.Checked) {
                        SetEndTimeForToTime(oStart);
                    }
                    break;
                case "1mm":
                    if(chkStart.Checked && dtpStart.Value != null) {
                        // AddMonths clamps to the month's last day, so the 31st becomes the 28th,
                        // 29th or 30th as needed.
                        dtpStart.Value = dtpStart.Value.Value.AddMonths(1);
                    }
                    if(chkEnd.Checked && dtpEnd.Value != null) {
                        dtpEnd.Value = dtpEnd.Value.Value.AddMonths(1);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 在推一周/月时， 对截止时间的处理
        /// </summary>
        private void SetEndTimeForToTime(DateTime? oldDateStart) {
            if(dtpStart.Value == null || dtpEnd == null) {
                return;
            }
            DateTime start = dtpStart.Value.Value;
            if(oldDateStart != null && dtpEnd.Value != null) {
                // The old length is kept. With an old start of 9:00 and an end of 11:00, a new
                // start at 0:00 gives an end of 2:00 on the same day.
                dtpEnd.Value = start.AddTicks((dtpEnd.Value.Value - oldDateStart.Value).Ticks);
            } else {
                // With no old start or end to measure from, the end becomes 23:59 on the new
                // start's day.
                dtpEnd.Value = start.AddDays(1).Date.AddMinutes(-1);
            }
        }

        /// <summary>
        /// 推迟天数
        /// </summary>
        private void SetDate(int addDays) {
            // Only ticked, non-empty pickers move, and both move by the same number of days.
            if(chkStart.Checked && dtpStart.Value != null) {
                dtpStart.Value = dtpStart.Value.Value.AddDays(addDays);
            }
            if(chkEnd.Checked && dtpEnd.Value != null) {
                dtpEnd.Value = dtpEnd.Value.Value.AddDays(addDays);
            }
        }
        /// <summary>
        /// 清除
        /// </summary>
        private void lnkClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if(chkEnd.Checked) {
                dtpEnd.Value = (DateTime?)null;
            }
            if(chkStart.Checked) {
                dtpStart.Value = (DateTime?)null;
            }
            // With neither box ticked, both pickers are cleared.
            if(!chkEnd.Checked && !chkStart.Checked) {
                //全部
                dtpEnd.Value = (DateTime?)null;
                dtpStart.Value = (DateTime?)null;
            }
        }
        /// <summary>
        /// 执行
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            DateTime? dtStart = dtpStart.Value;
            DateTime? dtEnd = dtpEnd.Value;
            // An end without a start gets a start one hour earlier, written back to the picker.
            // For example, an end at 15:00 gives a start at 14:00.
            if(dtStart == null && dtEnd != null) {
                dtpStart.Value = dtpEnd.Value.Value.AddHours(-1);
                dtStart = dtpStart.Value;
            }
            // Equal start and end times are refused as well.
            if(dtStart != null && dtEnd != null && dtStart.Value >= dtEnd.Value) {
                dtpEnd.Focus();
                DisMsg("截止时间必须大于开始时间！");
                return;
            }
            if(!ValidAlarm()) {
                dtpStart.Focus();
                DisMsg("有相关提醒，必须设置起始时间！");
                return;
            }
            // If saving fails, the dialog stays open so the user can retry.
            if(new EventSys().SetTime(_currEv, dtStart, dtEnd)) {
                DialogResult = DialogResult.OK;
                Close();
            } else {
                DisMsg("保存失败，请稍后再试");
            }
        }
        private void DisMsg(string msg) {
            WUITool.DisFrmMsg(msg, this);
        }
        /// <summary>
        /// 验证有提醒的时候， 是否符合预设时间
        /// </summary>
        private bool ValidAlarm() {
            // Any alarm whose Trigger contains "-P" makes a start time required. A null alarm list
            // always passes.
            bool hasPast = false;
            System.Collections.Generic.IList<Alarm> alarms = _currEv.AlarmList;
            if(alarms == null) {
                return true;
            }
            foreach(var item in alarms) {
                if(item.Trigger.Contains("-P")) {
                    hasPast = true;
                    break;
                }
            }
            // This reads the picker, so a start filled in from the end above already counts.
            if(dtpStart.Value == null) {
                if(hasPast) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
