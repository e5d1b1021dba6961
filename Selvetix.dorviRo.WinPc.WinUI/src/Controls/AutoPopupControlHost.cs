using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    /// <summary>
    /// A drop-down that hosts one control and shows it below, or centred on, a region control while
    /// keeping it on the screen's working area.
    /// </summary>
    public sealed class AutoPopupControlHost : ToolStripDropDown
    {

        ToolStripControlHost _controlHost;
        Control _popupControl;
        Control _regionControl;
        bool _openFocused;

        Color _borderColor = SystemColors.ScrollBar;
        System.Windows.Forms.ToolStripDropDownDirection _dropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.Default;

        public AutoPopupControlHost(Control regionControl)
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            AutoSize = false;
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            _regionControl = regionControl;
        }

        /// <summary>
        /// Returning false keeps the popup from floating above other applications' windows.
        /// </summary>
        protected override bool TopMost
        {
            get
            {
                return false;
            }
        }

        public bool OpenFocused
        {
            get
            {
                return _openFocused;
            }
            set
            {
                _openFocused = value;
            }
        }

        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }

        public ToolStripDropDownDirection DropDownDirection
        {
            get
            {
                return _dropDownDirection;
            }
            set
            {
                _dropDownDirection = value;
            }
        }

        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {

            // Escape has no bit of its own, so the key code is compared whole, ignoring modifiers.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                Close();
            }

            return base.ProcessDialogKey(keyData);

        }

        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {

            // SetPopuoControl must be called before the popup is shown.
            if (_popupControl.IsDisposed || _popupControl.Disposing)
            {
                e.Cancel = true;
                base.OnOpening(e);
                return;
            }
            base.OnOpening(e);

        }

        protected override void OnOpened(System.EventArgs e)
        {

            if (_openFocused)
                _popupControl.Focus();

            base.OnOpened(e);

        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);

            if ((_controlHost != null))
            {
                // Keeps the hosted control filling the popup inside the one-pixel border padding.
                _controlHost.Size = new System.Drawing.Size(Width - Padding.Horizontal, Height - Padding.Vertical);
            }

        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            //draw a border around around popup control
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, _borderColor, ButtonBorderStyle.Solid);

        }

        public void SetPopuoControl(Control control)
        {

            // Hosting a new control replaces the previous one; passing the same control again does
            // nothing.
            if ((_popupControl == null) || _popupControl != control)
            {
                _popupControl = control;
                _controlHost = new ToolStripControlHost(control, "AutoPopupControlHost");
                _controlHost.AutoSize = false;
                _controlHost.Padding = System.Windows.Forms.Padding.Empty;
                _controlHost.Margin = System.Windows.Forms.Padding.Empty;
                this.Items.Clear();
                this.Items.Add(_controlHost);
            }

        }

        /// <summary>
        /// Displays the popup control associated with the region control in the correct position relative to region control
        /// </summary>
        public void Show()
        {
            Show(_regionControl.ClientRectangle);
        }

        /// <summary>
        /// Displays the popup control associated with the region control in the correct position relative to region control
        /// </summary>
        /// <param name="center">the popup control will be aligned to the center of the region control</param>
        public void Show(bool center)
        {
            Show(_regionControl.ClientRectangle, center);
        }

        /// <summary>
        /// Displays the popup control associated with the region control in the correct position relative to rectangle passed in
        /// </summary>
        public void Show(Rectangle rect)
        {
            Show(rect, false);
        }

        /// <summary>
        /// Displays the popup control associated with the region control in the correct position relative to rectangle passed in
        /// </summary>
        /// <param name="center">the popup control will be aligned to the center of the rect param</param>
        public void Show(Rectangle rect, bool center)
        {
            //make room for a border around popup control
            Padding = new Padding(1);
            //include padding
            int width = Padding.Horizontal;
            // With one-pixel padding on every side, both width and height gain 2.
            int height = Padding.Vertical;
            //include popup control width and height
            Size = new System.Drawing.Size(_popupControl.Width + width, _popupControl.Height + height);

            //get screen position from bottom left of region control
            Point pos = _regionControl.PointToScreen(new Point(rect.Left, rect.Bottom));

            //get working area of screen this control is on
            Rectangle screenBounds = Screen.FromControl(_regionControl).WorkingArea;

            // Centring moves the popup left by half the extra width: a 200-wide popup under an
            // 80-wide rect shifts left by 60.
            if (center)
            {
                //adjust horizontally for centering
                if ((pos.X + (rect.Width + Size.Width) / 2) > screenBounds.Right)
                {
                    pos.X = screenBounds.Right - Size.Width;
                }
                else
                {
                    pos.X = pos.X - (Size.Width - rect.Width) / 2;
                }
            }
            else if ((pos.X + Size.Width) > (screenBounds.Left + screenBounds.Width))
            {
                //adjust horizontally to fit on screen
                pos.X = (screenBounds.Left + screenBounds.Width) - Size.Width;

            }

            //adjust vertically to fit on screen
            if ((pos.Y + Size.Height) > (screenBounds.Top + screenBounds.Height))
            {
                // No room below, so the popup opens above the rect instead.
                pos.Y = pos.Y - (Size.Height + rect.Height);
            }

            // Show with a control expects a position in that control's client coordinates.
            pos = _regionControl.PointToClient(pos);

            Show(_regionControl, pos, _dropDownDirection);
            BringToFront();
            // Mono: 显示的下拉框会截走全部按键 (KeyboardActive); 不取焦点时把按键还给下面的输入框
            if (!_openFocused && Type.GetType("Mono.Runtime") != null)
            {
                var keyboardActive = typeof(ToolStrip).GetProperty("KeyboardActive", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                if (keyboardActive != null) keyboardActive.SetValue(this, false, null);
            }
        }

    }

}
