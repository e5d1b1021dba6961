/*
 * Combines a TextDateTime editor with a calendar button and a drop-down popup that is created on
 * first use into one date picker. Value, MinDate, MaxDate, AllowNull and DefaultHour all forward
 * to the inner txtDate, and txtDate's ValueChanged is raised again as this control's ValueChanged.
 * The button or F4 opens the popup. Picking in the popup writes back into txtDate, and closing the
 * popup returns focus to it. When BorderStyle is None, a one-pixel border is painted over the
 * client area after each paint message, in the hover colour while txtDate has focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    /// <summary>
    /// 自定义日期选择控件，带下拉日历
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public sealed partial class MyDateTimePicker : UserControl
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public MyDateTimePicker()
        {

            InitializeComponent();
            // Keeps a one-pixel ring around the docked children so the border that WndProc draws
            // on the edge of ClientRectangle is not covered by them.
            this.Padding = new System.Windows.Forms.Padding(1);
            // F4 in the text box opens the popup the same way the button does.
            txtDate.F4KeyDown += new EventHandler(btnSelect_Click);

            // Mouse leaves on the children also re-run SetBtnVis, so the button can hide when the
            // pointer exits through a child.
            btnSelect.MouseLeave += new EventHandler(txtDate_MouseLeave);
            txtDate.MouseLeave += new EventHandler(txtDate_MouseLeave);
            txtDate.ValueChanged += new EventHandler(txtDate_ValueChanged);

            // Hidden until txtDate gains focus or SetBtnVis brings it up.
            btnSelect.Visible = false;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetBtnVis();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetBtnVis();
        }

        private void txtDate_ValueChanged(object sender, EventArgs e)
        {
            // Passes txtDate as the sender, not this control.
            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        private void txtDate_MouseLeave(object sender, EventArgs e)
        {
            SetBtnVis();
        }

        private void SetBtnVis()
        {
            // With no value the button's visibility is left as it is.
            if (!txtDate.Value.HasValue)
            {
                return;
            }
            // Focus in the text box or an open popup keeps the button visible wherever the pointer
            // is.
            if (txtDate.Focused || ( _host != null && _host.Visible ))
            {
                btnSelect.Visible = true;
                return;
            }

            // Otherwise visibility follows whether the pointer is inside the client area, compared
            // in screen coordinates.
            btnSelect.Visible = this.RectangleToScreen(this.ClientRectangle).Contains(Cursor.Position);
        }

        #region DateTimeSelect


        /// <summary>
        /// Host and popup are built on the first ShowDropDown and reused for every later opening.
        /// </summary>
        private AutoPopupControlHost _host;
        UcDateTimePopup _popup;

        void ShowDropDown()
        {
            // No popup is opened in the designer.
            if (DesignMode)
            {
                return;
            }
            if (_popup == null)
            {
                UcDateTimePopup dui = new UcDateTimePopup();
                dui.DateChanged += new EventHandler(UcDateTimeSelectPopup_DateChanged);

                dui.DateSelected += new EventHandler(UcDateTimeSelectPopup_DateSelected);

                _popup = dui;
                _host = new AutoPopupControlHost(this);//将此控件和弹出框绑定
                _host.SetPopuoControl(dui);
                _host.Closed += new ToolStripDropDownClosedEventHandler(_host_Closed);
                _host.AutoClose = true;
                // The hover colour is copied to the host only here, so later BorderColorHover
                // changes do not reach a popup that already exists.
                _host.BorderColor = BorderColorHover;
            }

            // Limits, current value and delete permission are copied on every opening so the popup
            // reflects changes made since it was created; with no value the popup keeps the date
            // it last held.
            _popup.MaxDate = MaxDate;
            _popup.MinDate = MinDate;
            if (txtDate.Value.HasValue)
            {
                _popup.Value = txtDate.Value.Value;
            }
            _popup.AllowDel = AllowNull;
            _host.Show();
            _popup.Focus();
        }
        ///<summary>设置默认点击时的小时</summary>
        public int DefaultHour
        {
            get { return txtDate.DefaultHour; }
            set { txtDate.DefaultHour = value; }
        }


        /// <summary>
        /// 日期选择完成
        /// </summary>
        private void UcDateTimeSelectPopup_DateSelected(object sender, EventArgs e)
        {
            // Choosing a date closes the popup; the Closed handler then returns focus to txtDate.
            _host.Hide();
        }

        /// <summary>
        /// 日期选择变更
        /// </summary>
        private void UcDateTimeSelectPopup_DateChanged(object sender, EventArgs e)
        {
            // Each change in the popup goes straight into txtDate, whose setter clamps it and
            // raises ValueChanged.
            txtDate.Value = _popup.Value;
        }
        /// <summary>
        /// 弹出窗体消失时调用
        /// </summary>
        private void _host_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            txtDate.Focus();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            ShowDropDown();
        }
        #endregion//DateTimeSelect

        #region 外观设置

        /// <summary>
        /// WndProc uses this colour while txtDate lacks focus.
        /// </summary>
        [Description("边框颜色，在BorderStyle=None时生效")]
        public Color BorderColor
        {
            get { return this._borderColor; }
            set { this._borderColor = value; }
        }

        [Description("具有焦点时边框颜色，在BorderStyle=None时生效")]
        public Color BorderColorHover
        {
            get { return this._borderColorHover; }
            set { this._borderColorHover = value; }
        }
        #endregion//外观设置

        #region 属性

        public DateTime MaxDate
        {
            get { return txtDate.MaxDate; }
            set { txtDate.MaxDate = value; }
        }
        public DateTime MinDate
        {
            get { return txtDate.MinDate; }
            set { txtDate.MinDate = value; }
        }
        public DateTime? Value
        {
            get { return txtDate.Value; }
            set { txtDate.Value = value; }
        }
        public bool AllowNull
        {
            get { return txtDate.AllowNull; }
            set { txtDate.AllowNull = value; }
        }
        /// <summary>
        /// Hides the inherited Text with a read-only view of txtDate's formatted text.
        /// </summary>
        public new string Text
        {
            get
            {
                return txtDate.Text;
            }
        }
        #endregion

        /// <summary>
        /// 设置边框色
        /// </summary>

        protected override void WndProc(ref Message m)
        {
            // Drawing after base.WndProc puts the border on top of what the message just painted;
            // the colour follows txtDate's focus.
            base.WndProc(ref m);
            if (this.BorderStyle == BorderStyle.None)
            {
                if (m.Msg == WM_NCPAINT || m.Msg == WM_ERASEBKGND || m.Msg == WM_PAINT)
                {
                    using (Graphics g = this.CreateGraphics())
                    {
                        ControlPaint.DrawBorder(g, ClientRectangle, this.txtDate.Focused ? this._borderColorHover : this._borderColor, ButtonBorderStyle.Solid);
                    }
                }
            }
        }
        private void txtDate_Enter(object sender, EventArgs e)
        {
            btnSelect.Visible = true;
            // Invalidate causes a repaint, so WndProc redraws the border in the focused colour.
            this.Invalidate();
        }
        private void txtDate_Leave(object sender, EventArgs e)
        {
            btnSelect.Visible = false;
            // Repaints so the border goes back to the normal colour.
            this.Invalidate();
        }
    }
}
