/*
 * A popup control shows one Thing's time range, status, finish time and timeout flag, and turns
 * toolbar and level-button clicks into EventDoSelected calls tagged with a handle type. Setting
 * CurrEvent refreshes every label at once. While the popup is visible, a timer checks the cursor
 * position and raises MouseOut whenever the cursor is outside the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;


namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    [ToolboxItem(false)]
    public sealed partial class ucThingDoPopup : UserControl
    {
        #region 构造函数
        public ucThingDoPopup()
        {
            InitializeComponent();
            // Replaces the designer's 1000 ms interval, so the mouse-out check runs five times a
            // second.
            this.timer1.Interval = 200;
        }
        #endregion

        #region 加载
        private void ucEventDoPopup_Load(object sender, EventArgs e)
        {            
            // Indexes 0 to 4 of LevelImgLs, so that list must hold at least five images or loading
            // throws.
            btnLev1.Image = ThingHelper.LevelImgLs.Images[0];
            btnLev2.Image = ThingHelper.LevelImgLs.Images[1];
            btnLev3.Image = ThingHelper.LevelImgLs.Images[2];
            btnlev4.Image = ThingHelper.LevelImgLs.Images[3];
            btnLev5.Image = ThingHelper.LevelImgLs.Images[4];
        }
        #endregion


        #region 事件对象

        public event TtThingHandler EventDoSelected;

        private Thing _currEvent;
        /// <summary>
        /// The setter calls Bind at once, and Bind reads the Thing's fields, so a null value fails
        /// here.
        /// </summary>
        public Thing CurrEvent
        {
            get { return _currEvent; }
            set
            {
                _currEvent = value;
                Bind();
            }
        }

        private void Bind()
        {
            string st = GStr(_currEvent.DTStart);
            // With no start time, a run of spaces stands in for it, giving for example "
            // 至 " followed by the end time.
            lblTime.Text = (st == string.Empty ? "                " : st) + " 至 " + GStr(_currEvent.DTEnd);
            this.lblStatus.Text = 
                ThingHelper.GetStatusStr(_currEvent.Status);

            // The finish label is left empty when DTFinish has no value.
            this.lblComp.Text = !_currEvent.DTFinish.HasValue ? "" : "结束 " + GStr( _currEvent.DTFinish);

            this.lblTimeOut.Visible = _currEvent.IsTimeout();

            // The time button is hidden only when RecuType is EvRecur.
            this.tsbtnDate.Visible = !(_currEvent.RecuType ==  emThingRecurType.EvRecur);

        }

        private String GStr(DateTime? d)
        {
            if (d.HasValue)
            {
                return DateTimeSys.ToShortDateTimeStr(d.Value);
            }
            else
            {
                return "";
            }
        }

        #endregion

        #region 鼠标移动控制
        public event EventHandler MouseOut;

        /// <summary>
        /// Polling runs only while the control is shown, so a hidden popup never raises MouseOut.
        /// </summary>
        private void ucEventDoPopup_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.timer1.Start();
            }
            else
            {
                this.timer1.Stop();
            }
        }

        public Timer mTimer
        {
            get { return this.timer1; }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The client area is converted to screen coordinates before it is compared with the
            // cursor. The event repeats on every tick while the cursor stays outside, until the
            // popup is hidden.
            if (!RectangleToScreen(ClientRectangle).Contains(Control.MousePosition))
            {
                if (MouseOut != null)
                {
                    MouseOut(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region 事件触发
        private void tsbtnEdit_Click(object sender, EventArgs e)
        {
            // Each toolbar handler does nothing when no one subscribes to EventDoSelected.
            if (EventDoSelected != null)
            {
                EventDoSelected(new ThingHandleArgs(_currEvent, emThingHandleType.Edit));
            }
        }

        private void tsbtnDel_Click(object sender, EventArgs e)
        {
            if (EventDoSelected != null)
            {
                EventDoSelected(new ThingHandleArgs(_currEvent, emThingHandleType.ToRecycle));
            }
        }

        private void tsbtnDate_Click(object sender, EventArgs e)
        {
            if (EventDoSelected != null)
            {
                EventDoSelected(new ThingHandleArgs(_currEvent, emThingHandleType.SetTime));
            }   
        }

        private void tsbtnAlarm_Click(object sender, EventArgs e)
        {
            if (EventDoSelected != null)
            {
                EventDoSelected(new ThingHandleArgs(_currEvent, emThingHandleType.SetAlarm));
            }
        }

        private void btnLev1_Click(object sender, EventArgs e)
        {
            // Returning here leaves Priority unchanged when there is no subscriber.
            if (EventDoSelected == null) return;

            // The button's Tag "1" to "5" becomes the priority; for example, btnLev3 sets Priority
            // to 3. The Thing is changed before the event fires, so the subscriber sees the new
            // value.
            _currEvent.Priority = int.Parse(( (Button)sender).Tag.ToString());
            EventDoSelected(new ThingHandleArgs(_currEvent, emThingHandleType.SetLev));
        }


        private void tsbtnTAg_Click(object sender, EventArgs e)
        {
            if (EventDoSelected != null)
            {
                EventDoSelected(new ThingHandleArgs(_currEvent, emThingHandleType.SetTags));
            }   
        }

        #endregion
    }
}
