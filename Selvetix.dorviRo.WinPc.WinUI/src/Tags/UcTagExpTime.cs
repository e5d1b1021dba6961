/*
 * Edits a time-range filter term in one of two modes chosen by cbxTimeType: relative, where each
 * end is a count, a unit and before/after/now on panDateR, or absolute, where each end is a date
 * picker on panDateAbs. Setting TagExpress parses the expression through BindExp, GetTime and
 * GetCbxDateSelectedIdx into the controls, and reading it rebuilds the text through GetDateExpr,
 * GetRelaDate and GetCbxDateValue. Every edit raises TagExpChanged, and relative edits also
 * refresh a tooltip that shows the resolved dates. The close button raises RemoveBefore, detaches
 * the control from its parent and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System.Text.RegularExpressions;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    /// <summary>
    /// 时间类型标签控件
    /// </summary>
    public sealed partial class UcTagExpTime : UcTagExpItem, ITagExpItem
    {
        /// <summary>
        /// Raised by btnMain_Click before the control removes itself from its parent and is
        /// disposed.
        /// </summary>
        public event EventHandler RemoveBefore;
        /// <summary>
        /// Raised with no payload after any change to mode, direction, unit, count or date, so the
        /// owner has to read TagExpress itself.
        /// </summary>
        public event EventHandler TagExpChanged;
        /// <summary>
        /// Any value not listed falls back to InTime with the label "起止时间", so the getter never
        /// returns an unsupported time type.
        /// </summary>
        private emTagType tagType = emTagType.InTime;
        /// <summary>
        /// The setter changes the caption together with the type, and the type's enum name is the
        /// key written before "=" in TagExpress.
        /// </summary>
        public emTagType TagType
        {
            get
            {
                return tagType;
            }
            set
            {
                switch (value)
                {
                    case emTagType.EndTime:
                        tagType = value;
                        this.lblName.Text = "截止时间";
                        break;
                    case emTagType.FinishTime:
                        tagType = value;
                        this.lblName.Text = "结束时间";
                        break;
                    case emTagType.CreateTime:
                        tagType = value;
                        this.lblName.Text = "创建时间";
                        break;
                    case emTagType.ModifyTime:
                        tagType = value;
                        this.lblName.Text = "最后修改";
                        break;
                    case emTagType.StartTime:
                        tagType = value;
                        this.lblName.Text = "开始时间";
                        break;
                    default:
                        tagType = emTagType.InTime;
                        this.lblName.Text = "起止时间";
                        break;
                }
            }
        }
        /// <summary>
        /// Always false, because the constructor gives every field a default, so a time term always
        /// has a range to report.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Gives e.g. CreateTime="-3day~now"; gives "" when an absolute end is before its start.
        /// </summary>
        public string TagExpress
        {
            get
            {
                string s = "";
                // GetDateExpr can show a message box and move focus when an absolute end is before
                // its start, so reading this property can affect the UI.
                if (GetDateExpr(out s))
                {
                    return tagType.ToString() + "=\"" + s + "\"";
                }
                return "";
            }
            set
            {
                // An empty extracted value leaves the controls as they are and never reaches
                // BindExp.
                string timeVal = TagParse.GetExpressValue(value);
                if (timeVal != string.Empty)
                    BindExp(timeVal);
            }
        }

        public UcTagExpTime()
        {
            InitializeComponent();
            cbxTimeType.SelectedIndex = 0;
            // Replaces the designer size of 454x65 so the control takes a single row.
            this.Size = new System.Drawing.Size(540, 28);
            cbxTimeType.SelectedIndex = 0;
            dtpStart.Value = DateTime.Now.Date;
            // AddDays(2).Date is midnight two days ahead, and one minute less gives 23:59
            // tomorrow, so at 10:00 on day D the default range is D 00:00 to D+1 23:59.
            dtpEnd.Value = DateTime.Now.AddDays(2).Date.AddMinutes(-1);
            // Setting Text on these DropDownList combos selects the matching item. With numStart
            // at 0 and numEnd at 3 from the designer, the relative default reads -0day~3day.
            this.cbxDayEnd.Text = this.cbxDayStart.Text = "天";
            this.cbxTStart.Text = "前";
            this.cbxTEnd.Text = "后";
        }
        private void BindExp(string exp)
        {
            bool isAbsTime = !TagParse.IsRelaTimeExp(exp);
            // If the index is already the same, no SelectedIndexChanged event is raised, so
            // SetTimeTypeDis is called directly to make sure the right panel is showing.
            cbxTimeType.SelectedIndex = isAbsTime ? 1 : 0;
            SetTimeTypeDis(isAbsTime);
            exp = exp.Replace("To", "~").Replace("to", "~");
            // After "To"/"to" become "~", an expression with no separator is used for both ends,
            // so "-1day" gives a start and an end of -1day.
            string[] dateArr = exp.Contains('~') ? exp.Split('~') : new string[] { exp, exp };
            if (isAbsTime)
            {
                // DateTime.Parse throws a FormatException on text it cannot read, and that
                // exception leaves this method.
                dtpStart.Value = DateTime.Parse(dateArr[0]);
                dtpEnd.Value = DateTime.Parse(dateArr[1]);
            }
            else
            {
                if (dateArr[1].ToLower() == "now")
                {
                    // Index 2 is "当前". Its change handler disables the count and unit controls,
                    // which "now" does not use.
                    this.cbxTEnd.SelectedIndex = 2;
                }
                else
                {
                    // For "-3day", GetTime gives ["-3","day"]. The minus sign selects "前" (index
                    // 0), no sign selects "后" (index 1), and the count is stored as a positive 3.
                    var timeArr = GetTime(dateArr[1]);
                    this.cbxTEnd.SelectedIndex = timeArr[0].StartsWith("-") ? 0 : 1;
                    // The unit is set before the count because the unit handler changes
                    // numEnd.Maximum, so the count is applied under the limit of its own unit.
                    this.cbxDayEnd.SelectedIndex = GetCbxDateSelectedIdx(timeArr[1]);
                    this.numEnd.Value = Math.Abs(int.Parse(timeArr[0]));
                }

                if (dateArr[0].ToLower() == "now")
                {
                    this.cbxTStart.SelectedIndex = 2;
                }
                else
                {
                    var timeArr = GetTime(dateArr[0]);
                    this.cbxTStart.SelectedIndex = timeArr[0].StartsWith("-") ? 0 : 1;
                    this.cbxDayStart.SelectedIndex = GetCbxDateSelectedIdx(timeArr[1]);
                    this.numStart.Value = Math.Abs(int.Parse(timeArr[0]));
                }
            }
        }
        private string[] GetTime(string timeValue)
        {
            // The string must start with an optional minus sign followed by digits, so "day3" or "
            // 3day" throws TagParseException.
            var m = Regex.Match(timeValue, @"\A-?\d+");
            if (!m.Success)
                throw new TagParseException("time parse error:" + timeValue);
            // The unit is what is left after the number text is removed and the rest is trimmed,
            // so "12 hour" gives ["12","hour"].
            return new string[] { m.Value, timeValue.Replace(m.Value, "").Trim() };
        }
        private int GetCbxDateSelectedIdx(string s)
        {
            // Matching ignores case except for the single letter m: uppercase "M" means month
            // (index 1) and lowercase "m" means minute (index 5).
            switch (s.ToLower())
            {
                case "year":
                case "y":
                    return 0;
                case "month":
                    return 1;
                case "week":
                case "w":
                    return 2;
                case "day":
                case "d":
                    return 3;
                case "hour":
                case "h":
                    return 4;
                case "minute":
                case "m":
                    if (s == "M")
                        return 1;
                    return 5;
                case "thisyear":
                case "ty":
                    return 6;
                case "thismonth":
                case "tm":
                    return 7;
                case "thisweek":
                case "tw":
                    return 8;
            }
            // Any unit not listed, including an empty one, throws TagParseException.
            throw new TagParseException("time parse error:" + s);
        }

        /*取得时间表达式值*/
        private bool GetDateExpr(out string s)
        {
            s = "";
            if (cbxTimeType.SelectedIndex == 1) //是绝对时间
            {
                // The nullable picker values are read directly. The designer sets AllowNull to
                // false and the constructor gives both pickers a value.
                DateTime start = this.dtpStart.Value.Value;
                DateTime end = dtpEnd.Value.Value;
                // A start equal to the end is accepted; the range is rejected only when the end is
                // strictly earlier.
                if (end < start)
                {
                    Tool.DisFrmMsg("截止时间不应早于开始时间", this.FindForm());
                    dtpEnd.Focus();
                    return false;
                }
                s = DateTimeSys.ToISOString(start) + "~" + DateTimeSys.ToISOString(end);
                return true;
            }
            // The relative path does no ordering check and always succeeds, for example start
            // "-3day" and end "now" give "-3day~now".
            s = GetRelaDate(true) + "~" + GetRelaDate(false);
            return true;
        }
        /*取得相对日期*/
        private string GetRelaDate(bool isStart)
        {
            if (isStart)
            {
                if (this.cbxTStart.SelectedIndex == 2)
                    return "now";
                // "前" (index 0) adds a minus sign and "后" adds none, so 3 with day selected gives
                // "-3day" or "3day".
                return (cbxTStart.SelectedIndex == 0 ? "-" : "") + numStart.Value.ToString() + GetCbxDateValue(cbxDayStart);
            }

            if (this.cbxTEnd.SelectedIndex == 2)
                return "now";
            return (cbxTEnd.SelectedIndex == 0 ? "-" : "") + numEnd.Value.ToString() + GetCbxDateValue(cbxDayEnd);

        }
        //从下拉列表里面取得日期值
        private string GetCbxDateValue(System.Windows.Forms.ComboBox c)
        {
            switch (c.SelectedIndex)
            {
                // These long words are all accepted back by GetCbxDateSelectedIdx, so parsing an
                // expression this control wrote selects the same unit index again.
                case 0: return "year";
                case 1: return "month";
                case 2: return "week";
                case 3: return "day";
                case 4: return "hour";
                case 5: return "minute";
                case 6: return "thisYear";
                case 7: return "thisMonth";
                case 8: return "thisWeek";
            }
            // Throws when no unit is selected (index -1).
            throw new Exception("select error:" + c.Name);
        }
        //设置概要值
        private void SetTimeSummary()
        {
            if (this.cbxTimeType.SelectedIndex == 1)
            {
                // In absolute mode the tooltip is cleared, because the pickers already show the
                // dates.
                SetToolTip("");
                return;
            }
            // Handlers fire inside InitializeComponent, for example when numEnd.Value is set,
            // before any combo has a selection. This check stops GetCbxDateValue from throwing at
            // that point.
            if (this.cbxDayEnd.SelectedIndex == -1 || this.cbxDayStart.SelectedIndex == -1 || this.cbxTEnd.SelectedIndex == -1 || this.cbxTStart.SelectedIndex == -1)
                return;
            String exp;
            if (GetDateExpr(out exp))
            {
                // TagParse.ParseTimeString turns the relative text into two concrete times, which
                // are shown as "such:start~end".
                DateTime[] arr = TagParse.ParseTimeString(exp);
                SetToolTip("such:" + DateTimeSys.ToShortDateTimeStr(arr[0]) + "~" + DateTimeSys.ToShortDateTimeStr(arr[1]));
            }
            else
                SetToolTip("");
        }

        #region 控件事件
        private void cbxTimeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The panel is switched before the summary is refreshed, so the tooltip matches the
            // mode that is now showing.
            SetTimeTypeDis(cbxTimeType.SelectedIndex == 1);
            SetTimeSummary();
            DoTagExpChanged();
        }
        //设置时间类型显示
        private void SetTimeTypeDis(bool isAbs)
        {
            // Both panels are moved to x=140 in place of their designer positions, so whichever
            // mode is active sits in the same spot.
            if (isAbs)
            {
                panDateR.Visible = false;
                panDateAbs.Visible = true;
                this.panDateAbs.Location = new System.Drawing.Point(140, 0);
            }
            else
            {
                panDateR.Visible = true;
                panDateAbs.Visible = false;
                this.panDateR.Location = new System.Drawing.Point(140, 0);
            }
            DoTagExpChanged();
        }
        private void cbxTStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 ("当前") disables the count and unit, since "now" ignores both of them.
            numStart.Enabled = cbxDayStart.Enabled = cbxTStart.SelectedIndex != 2;
            DoTagExpChanged();
        }

        private void cbxTEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            numEnd.Enabled = cbxDayEnd.Enabled = cbxTEnd.SelectedIndex != 2;
            DoTagExpChanged();
        }

        private void cbxDayStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The unit limits the count: year and this year allow up to 10; month, week, this
            // month and this week allow 100; day, hour and minute allow 3650.
            switch (cbxDayStart.SelectedIndex)
            {
                case 0:
                case 6:
                    numStart.Maximum = 10;
                    break;
                case 1:
                case 2:
                case 7:
                case 8:
                    numStart.Maximum = 100;
                    break;
                default:
                    numStart.Maximum = 3650;
                    break;
            }
            SetTimeSummary();
            DoTagExpChanged();
        }

        private void cbxDayEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbxDayEnd.SelectedIndex)
            {
                case 0:
                case 6:
                    numEnd.Maximum = 10;
                    break;
                case 1:
                case 2:
                case 7:
                case 8:
                    numEnd.Maximum = 100;
                    break;
                default:
                    numEnd.Maximum = 3650;
                    break;
            }
            SetTimeSummary();
            DoTagExpChanged();
        }

        /// <summary>
        /// The designer wires both numStart and numEnd to this handler.
        /// </summary>
        private void numStart_ValueChanged(object sender, EventArgs e)
        {
            SetTimeSummary();
            DoTagExpChanged();
        }
        private void SetToolTip(string s)
        {
            // The tooltip is set on both the control and its label, so hovering over either one
            // shows it.
            this.toolTip1.SetToolTip(this, s);
            this.toolTip1.SetToolTip(lblName, s);
        }

        private void btnMain_Click(object sender, EventArgs e)
        {
            if (RemoveBefore != null)
                RemoveBefore(this, EventArgs.Empty);
            // Parent must be set when this runs. After Dispose, the instance cannot be used again.
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }
        private void DoTagExpChanged()
        {
            if (TagExpChanged != null)
                TagExpChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The designer wires both pickers here. The summary is not refreshed because absolute mode
        /// keeps the tooltip empty.
        /// </summary>
        private void dtpStart_ValueChanged(object sender, EventArgs e)
        {
            DoTagExpChanged();
        }

        private void UcTagExpTime_Load(object sender, EventArgs e)
        {

        }
        #endregion

    }
}
