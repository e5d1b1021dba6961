/*
 * A user control for editing one event: its title, priority level, tags, start and end times,
 * alarms, repeat rule and HTML remark. EditInit, SetDef and Clear load the child controls.
 * ValidInput checks them, and then GetSetEvent or GetInputEvent reads an Event back out. Change
 * handlers keep the times consistent: setting only an end fills in a start, an alarm that needs a
 * start fills one in, and a repeat rule fills in an end. A hidden quick-time panel, panTimeSet,
 * sets both times from the Tag string of whichever link is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Properties;
using Selvetix.dorviRo.WinPc.WinUI.Alarms;
using Selvetix.dorviRo.WinPc.WinUI.Tags;
using System.ComponentModel;
using Selvetix.dorviRo.WinPc.WinUI.Controls;


namespace Selvetix.dorviRo.WinPc.WinUI.Events
{
    public sealed partial class UcEventEdit : UserControl
    {
        /// <summary>
        /// Read-only, and hidden from designer serialization. It passes through the repeat
        /// control's current rule, which is null when no repeat rule is set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RRule RecuRule
        {
            get { return this.repeatEdit.RecuRule; }
        }
        /// <summary>
        /// 是否显示输入编辑框
        /// </summary>
        public bool EventTextVisible 
        {
            get{return this.txtTitle.Visible;}
            set{ this.txtTitle.Visible =value;}
        }
        /// <summary>
        /// 输入编辑框是否允许使用快捷键
        /// </summary>
        public bool EventTextBtnVisible 
        {
            get { return this.txtTitle.BtnVisible; }
            // The setter writes the same value to both BtnVisible and IsDisBtnAll, but the getter
            // reads only BtnVisible.
            set { this.txtTitle.BtnVisible = this.txtTitle.IsDisBtnAll = value; }
        }
        /// <summary>
        /// 窗口是否允许使用快捷键
        /// </summary>
        public bool ShortKeyIEnabled 
        {
            get { return this.lblI.Enabled; }
            set { this.lblI.Enabled = value; }
        }
        /// <summary>
        /// 是否最小菜单
        /// </summary>
        public bool HtmlMenuMin 
        {
            get { return this.htmDesc.IsMin; }
            set { this.htmDesc.IsMin = value; }
        }
        
        public UcEventEdit()
        {
            InitializeComponent();
        }

        private void EventEdit_Load(object sender, EventArgs e)
        {
            // The HTML editor is loaded only at run time, never inside the designer.
            if (this.DesignMode) return;
            this.htmDesc.Load();
        }
        /// <summary>
        /// 界面初始化为编辑界面
        /// </summary>
        /// <param name="oldEv"></param>
        /// <param name="range"></param>
        public void EditInit(Event oldEv,emEventDoRange range)
        {
            // A null event leaves every control as it was.
            if(oldEv==null)return;
            this.Text = this.txtTitle.Text = oldEv.Title;
            this.levEdit.Level = oldEv.Priority;
            // When TagList is null, tagEdit keeps whatever tags it already holds.
            if (oldEv.TagList != null)
            {
                List<string> tag=new List<string>();
                foreach (Tag tg in oldEv.TagList)
                {
                    tag.Add(tg.FullName);
                }
                this.tagEdit.TagsName = tag;
            } 
            // The end is assigned before the start. If the end's change handler runs ValidDate and
            // fills an empty start from the end, the next line then overwrites that start with
            // DTStart.
            this.dtpEnd.Value = oldEv.DTEnd ;
            this.dtpStart.Value = oldEv.DTStart;
            this.alarmEdit.Alarms = oldEv.AlarmList;
            // A null or empty RRule string becomes no repeat rule.
            this.repeatEdit.RecuRule = string.IsNullOrEmpty(oldEv.RRule) ? null : new RRule(oldEv.RRule);
            // The repeat rule becomes read-only only when editing just this occurrence of an event
            // whose RecuType is RepeatAsSingle.
            this.repeatEdit.ReadOnly = (range == emEventDoRange.OnlyThis && oldEv.RecuType == emEventRecuType.RepeatAsSingle);
            this.htmDesc.Html = oldEv.Remark;
        }
        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="eventStr"></param>
        /// <param name="defTag"></param>
        /// <param name="defDTStart"></param>
        public void SetDef(string eventStr, Tag defTag, DateTime? defDTStart)
        {
            this.txtTitle.Text = eventStr;
            // The default end is one hour after the default start, e.g. 14:30 gives 15:30. The
            // start is set first, so ValidDate sees a non-empty start and leaves it alone.
            if (defDTStart != null)
            {
                this.dtpStart.Value = defDTStart;
                this.dtpEnd.Value = defDTStart.Value.AddHours(1);
            }
            // Without a default tag, the method returns before touching tagEdit, so any existing
            // tags stay.
            if (defTag == null) return;
            IList<string> lstTag = new List<string>();
            lstTag.Add(defTag.FullName);
            this.tagEdit.TagsName = lstTag;
        }
        /// <summary>
        /// 清除
        /// </summary>
        /// <param name="setFocus"></param>
        public void Clear(bool setFocus)
        {
            this.txtTitle.Text = "";
            this.tagEdit.TagsName = null;
            this.alarmEdit.Alarms = null;
            this.repeatEdit.RecuRule = null;
            // The end is cleared before the start. When the start is then cleared, the end is
            // already null, so ValidDate does not fill the start back in.
            this.dtpEnd.Value = null;
            this.dtpStart.Value = null;
            this.levEdit.Level = 1;
            this.htmDesc.Html = "";
            this.repeatEdit.ReadOnly = false;
            if(setFocus)this.txtTitle.Focus();
        }

        /// <summary>
        /// 获取编辑器中的事务
        /// </summary>
        /// <returns></returns>
        public Event GetSetEvent()
        {
            // Only the times, remark, tags, priority and alarms are copied. Title and RRule are
            // left unset on the returned Event.
            Event evInput = new Event();
            evInput.DTStart = this.dtpStart.Value;
            evInput.DTEnd = this.dtpEnd.Value;
            evInput.Remark = this.htmDesc.Html;
            if (tagEdit.TagsName != null)
            {
                evInput.TagList = new List<Tag>();
                foreach (string tag in this.tagEdit.TagsName)
                {
                    // Each tag is rebuilt from its full name alone, with an empty first
                    // constructor argument.
                    evInput.TagList.Add(new Tag("", tag));
                }
            }
            evInput.Priority = this.levEdit.Level;
            evInput.AlarmList = this.alarmEdit.Alarms;
            return evInput;
        }
        /// <summary>
        /// 获取编辑框中输入的事务.
        /// </summary>
        /// <returns></returns>
        public Event GetInputEvent()
        {
            // Returns null when the title box is hidden. Otherwise the raw title text is parsed,
            // with both extra arguments null.
            if (!this.txtTitle.Visible) return null;
            return new EventTextParse().Parse(this.txtTitle.Text, null, null);
        }
        private void SetMsg(String msg)
        {
            WUITool.DisFrmMsg(msg, this.FindForm());
        }
        /// <summary>
        /// 验证输入是否合法
        /// </summary>
        /// <returns></returns>
        public bool ValidInput()
        {
            // Checks run in order. The first one that fails focuses the relevant control, shows a
            // message on the owning form and returns false.
            if (this.txtTitle.Text.Trim() == string.Empty)
            {
                this.txtTitle.Focus(); SetMsg("请填写事务标题");
                return false;
            }
            // A start equal to the end is rejected too, not only a start after the end.
            if (this.dtpStart.Value != null && this.dtpEnd.Value != null
                && this.dtpStart.Value.Value >= this.dtpEnd.Value.Value)
            {
                this.dtpEnd.Focus(); SetMsg("开始时间不能大于截止时间");
                return false;
            }
            if (!this.ValidAlarm())
            {
                this.dtpStart.Focus(); SetMsg("有提醒的事务必须设置起始时间");
                return false;
            }
            if (this.repeatEdit.RecuRule != null)
            {
                if (this.dtpEnd.Value == null)
                {
                    DateTime dt = DateTime.Now;
                    // Suggests an end at the top of the next hour, e.g. 14:37:20 gives 15:00:20,
                    // since the seconds are kept. It still returns false, so the user has to
                    // confirm the value.
                    this.dtpEnd.Value = dt.AddHours(1).AddMinutes(-dt.Minute);
                    this.dtpEnd.Focus(); SetMsg("循环事务必须设置第一次的起止时间");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns false only when at least one alarm's Trigger contains "-P" and no start is set.
        /// A null alarm list passes.
        /// </summary>
        private bool ValidAlarm()
        {
            bool hasStartAlarm = false;
            IList<Alarm> lstAla = this.alarmEdit.Alarms;
            if (lstAla == null) return true;
            foreach (Alarm ala in lstAla)
            {
                if (ala.Trigger.Contains("-P"))
                {
                    hasStartAlarm = true;
                    break;
                }
            }
            if (this.dtpStart.Value == null)
            {
                if (hasStartAlarm) return false;
            }
            return true;
        }
        private void dtpStart_ValueChanged(object sender, EventArgs e)
        {
            this.ValidDate();
        }

        private void dtpEnd_ValueChanged(object sender, EventArgs e)
        {
            this.ValidDate();
        }

        private void alarmEdit_SelectedChange(object sender, EventArgs e)
        {
            // Fills the start with tomorrow at the top of the current hour, e.g. 14:37 on the 5th
            // gives 14:00 on the 6th.
            if (!ValidAlarm())
                this.dtpStart.Value = DateTime.Now.AddDays(1).AddMinutes(-DateTime.Now.Minute);
        }

        private void repeatEdit_SetComplete(object sender, EventArgs e)
        {
            if (this.repeatEdit.RecuRule != null)
            {
                if (this.dtpEnd.Value == null)
                {
                    DateTime dt = DateTime.Now;
                    // Sets the end to 23:00 today: midnight tomorrow minus one hour.
                    this.dtpEnd.Value = dt.Date.AddDays(1).AddHours(-1);
                }
            }
        }
        //只设置了截止时间时自动设置开始时间
        private void ValidDate()
        {
            // Runs only when an end exists without a start. End 17:45 gives a start of 09:00 that
            // day. End 08:30 fails the 09:00 test, so the start becomes 08:30 minus one hour and
            // 30 minutes, which is 07:00.
            if (this.dtpStart.Value == null && this.dtpEnd.Value != null)
            {
                DateTime dt = this.dtpEnd.Value.Value;
                DateTime dt1 = dt.Date.AddHours(9);
                this.dtpStart.Value = dt1 < dt ? dt1 : dt.AddHours(-1).AddMinutes(-dt.Minute);
            }
        }

        private void UcEventEdit_SizeChanged(object sender, EventArgs e)
        {
            // Below 500 pixels wide, the tag panel wraps to a second 25-pixel row under the level
            // box. Otherwise it sits on the same row at x 68.
            if (this.Size.Width < 500)
            {
                this.panProTag.Height = 50;
                this.panTag.Location = new Point(0, 25);
                this.panTag.Width = this.panProTag.Width;
            }
            else{
                this.panProTag.Height = 25;
                this.panTag.Location = new Point(68, 0);
                this.panTag.Width = this.Width-68;
            }
        }

        /// <summary>
        /// 获取控件是否允许按 Esc 关闭
        /// </summary>
        public bool CanCloseByEsc 
        {
            // Esc may close the control only while the title popup, the quick-time panel and the
            // tag popup are all closed. The repeat and alarm popups are not checked.
            get { return this.txtTitle.IsPopupOpen == false && this.panTimeSet.Visible == false && this.tagEdit.PopupVisible == false; }
        }
        public void ClosePopup() 
        {
            this.txtTitle.ClosePopup();
            this.tagEdit.ClosePopup();
            this.repeatEdit.ClosePopup();
            this.alarmEdit.ClosePopup();
            this.panTimeSet.Visible = false;
        }

        private void btnTime_Click(object sender, EventArgs e)
        {
            Point pt = this.PointToClient(this.btnTime.PointToScreen(this.btnTime.Location));
            // Places the quick-time panel 309 pixels left of and 18 pixels below the computed
            // point.
            this.panTimeSet.Location = new Point(pt.X - 309, pt.Y + 18);
            this.panTimeSet.Visible = true;
        }

        private void lnkThis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The clicked link's Tag string is turned into two times: index 0 is the start and
            // index 1 the end. The start is written after the end, so it replaces any start that
            // ValidDate filled in.
            DateTime[] dts = new EventHelper().GetDateTimeByExpr(((LinkLabel)sender).Tag.ToString());
            this.dtpEnd.Value = dts[1];
            this.dtpStart.Value = dts[0];
            this.panTimeSet.Visible = false;
        }

        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clears the end first for the same reason as in Clear, so that the start stays empty.
            this.dtpEnd.Value = null;
            this.dtpStart.Value = null;
            this.panTimeSet.Visible = false;
        }

        private void btnTimeClose_Click(object sender, EventArgs e)
        {
            this.panTimeSet.Visible = false;
        }

        private void btnTime_Leave(object sender, EventArgs e)
        {
            // The quick-time panel hides whenever the time button loses focus.
            this.panTimeSet.Visible = false;
        }

        public void SetFocus() 
        {
            this.levEdit.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The HTML editor is disposed even when disposing is false, and any exception is
                // swallowed, before the designer components are released.
                if (this.htmDesc != null && !this.htmDesc.IsDisposed)
                    this.htmDesc.Dispose();
            }
            catch { }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
