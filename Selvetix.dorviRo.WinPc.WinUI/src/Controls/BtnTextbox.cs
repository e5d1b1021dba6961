/*
 * A composite input control: a prompted text box sits inside panMain, with a flat button docked to
 * the right. The button's visibility is recomputed from the always-show flag, text-box focus, text
 * content and cursor position each time the mouse enters or leaves. When BorderStyle is None,
 * WndProc paints a one-pixel border after every paint-type message, using the focus colour while
 * txtMain has focus. Button clicks raise BtnClick and an Enter key-up raises EnterKeyUp, both with
 * txtMain as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls {
    /// <summary>
    /// 带图片按钮的文本框，按钮触发click
    /// </summary>
    [DefaultEvent("BtnClick")]
    public partial class BtnTextbox : UserControl {
        // 系统消息
        private const int WM_NCPAINT = 0x0085;
        private const int WM_ERASEBKGND = 0x0014;
        private const int WM_PAINT = 0x000F;


        /// <summary>
        /// Master switch for SetBtnVis: when false, SetBtnVis returns at once and leaving the text
        /// box always hides the button.
        /// </summary>
        private bool _btnVisible = true;        // 按钮是否显示
        /// <summary>
        /// When true, SetBtnVis keeps the button shown no matter the focus, text or cursor
        /// position.
        /// </summary>
        private bool isAllDisBtn;
        /// <summary>
        /// Normal button image, put back on every button MouseLeave, so it also replaces the hover
        /// image.
        /// </summary>
        private Image _btnImg;
        /// <summary>
        /// Swapped in on MouseHover only when non-null; with null the normal image stays.
        /// </summary>
        private Image _btnHoverImg;
        /// <summary>
        /// Border colours read by WndProc; the hover colour is used while txtMain has keyboard
        /// focus, not while the mouse is over the control.
        /// </summary>
        private Color _borderColor = Color.Silver;
        private Color _borderColorHover = Color.FromArgb(164, 200, 239);

        #region event
        [Description("labelBtn Click Thing")]
        public event EventHandler BtnClick;
        [Description("Enter key up Thing")]
        public event EventHandler EnterKeyUp;
        #endregion

        #region Public Properties

        /// <summary>
        /// The panMain padding top <para/>
        /// 上空的距离
        /// </summary>
        public int txtMainMarginTop {
            // Only the top padding is read back; the setter forces the other sides to 3, e.g.
            // value 8 gives Padding(3, 8, 3, 3), replacing the designer's 4 on every side.
            get { return panMain.Padding.Top; }
            set { panMain.Padding = new Padding(3, value, 3, 3); }
        }

        public bool BtnVisible {
            get { return _btnVisible; }
            // Changes no visibility directly; it takes effect on the next SetBtnVis call or when
            // the text box loses focus.
            set { _btnVisible = value; }
        }

        /// <summary>
        /// 是否一直显示按钮
        /// </summary>
        [Description("是否一直显示按钮")]
        public bool IsDisBtnAll {
            get { return isAllDisBtn; }
            set {
                isAllDisBtn = value;
                // Applies at once and ignores BtnVisible; setting false hides the button even
                // while the text box is focused, until SetBtnVis runs again.
                btnMain.Visible = value;
            }
        }

        /// <summary>
        /// labelBtn ToolTip
        /// </summary>
        [Description("labelBtn ToolTip")]
        public string BtnToolTip {
            get { return toolTip1.GetToolTip(btnMain); }
            set { toolTip1.SetToolTip(btnMain, value); }
        }


        /// <summary>
        /// Winform Test, Btn Text
        /// </summary>
        [Description("Btn Text")]
        public string BtnText {
            get { return btnMain.Text; }
            set { btnMain.Text = value; }
        }
        /// <summary>
        /// Winform Test, Btn Font
        /// </summary>
        [Description("Btn Font")]
        public Font BtnFont {
            get { return btnMain.Font; }
            set { btnMain.Font = value; }
        }
        /// <summary>
        /// Winform Test, Btn ForeColor
        /// </summary>
        [Description("Btn ForeColor")]
        public Color BtnForeColor {
            get { return btnMain.ForeColor; }
            set { btnMain.ForeColor = value; }
        }

        /// <summary>
        /// Winform Test, TextPrompt 提示的文字
        /// </summary>
        [Description("textBox promptText")]
        public string PrompteText {
            get { return this.txtMain.PromptText; }
            set { this.txtMain.PromptText = value; }
        }
        /// <summary>
        /// Winform Test, TextPrompt 提示的文字Font
        /// </summary>
        [Description("textBox promptText Font")]
        public Font PromptFont {
            get { return this.txtMain.PromptFont; }
            set { this.txtMain.PromptFont = value; }
        }
        /// <summary>
        /// Winform Test, TextPrompt 提示的文字ForeColor
        /// </summary>
        [Description("textBox promptText ForeColor")]
        public Color PromptForeColor {
            get { return this.txtMain.PromptForeColor; }
            set { this.txtMain.PromptForeColor = value; }
        }


        /// <summary>
        /// 按钮 图标
        /// </summary>
        [Description("btn 图标")]
        public Image BtnImg {
            get { return _btnImg; }
            set {
                _btnImg = value;
                // The image shows at once; a later hover swaps it out and MouseLeave restores this
                // value.
                btnMain.BackgroundImage = _btnImg;
            }
        }

        /// <summary>
        /// 按钮 Hover 图标
        /// </summary>
        [Description("btnHover 图标")]
        public Image BtnHoverImg {
            get { return _btnHoverImg; }
            // Only stored; picBtn_MouseHover reads it.
            set { _btnHoverImg = value; }
        }

        /// <summary>
        /// 边框颜色，在BorderStyle=None时生效
        /// </summary>
        [Description("边框颜色，在BorderStyle=None时生效")]
        public Color BorderColor {
            get { return _borderColor; }
            // No Invalidate here, so a new colour appears at the next paint message.
            set { _borderColor = value; }
        }
        /// <summary>
        /// 具有焦点时边框颜色，在BorderStyle=None时生效
        /// </summary>
        [Description("具有焦点时边框颜色，在BorderStyle=None时生效")]
        public Color BorderColorHover {
            get { return _borderColorHover; }
            set { _borderColorHover = value; }
        }

        #endregion

        #region init

        public BtnTextbox() {
            InitializeComponent();
            // The one-pixel padding leaves the ring that WndProc paints the border into, and
            // BorderStyle None is the condition that enables that painting.
            this.Padding = new Padding(1);
            this.BorderStyle = BorderStyle.None;

            // set image
            btnMain.BackgroundImage = _btnImg;
            // isAllDisBtn is still false here, so the button starts hidden until IsDisBtnAll or
            // SetBtnVis shows it.
            btnMain.Visible = isAllDisBtn;
            // Font and colour are copied once; later changes to the control's Font or ForeColor do
            // not reach txtMain.
            txtMain.Font = this.Font;
            txtMain.ForeColor = this.ForeColor;

            if (this.DesignMode) return;

            // Leaving the panel or the button also re-runs SetBtnVis, and KeyUp is what feeds
            // EnterKeyUp.
            panMain.MouseLeave += new EventHandler(Set_MouseLeave);
            btnMain.MouseLeave += new EventHandler(Set_MouseLeave);
            txtMain.KeyUp += new KeyEventHandler(txtMain_KeyUp);
        }
        #endregion

        private void BtnTextbox_Load(object sender, EventArgs e) {

        }

        #region Hover btnVis
        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            SetBtnVis();
        }
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            SetBtnVis();
        }
        private void Set_MouseLeave(object sender, EventArgs e) {
            SetBtnVis();
        }

        /// <summary>
        /// BtnVis and TxtFocus
        /// </summary>
        private void SetBtnVis() {
            // Decision order: master switch, then always-show or focus (shown), then empty or
            // whitespace text (hidden), then cursor position. For example, with the box unfocused
            // and text "abc", the button shows only while the pointer is inside the control.
            if (!BtnVisible) return;
            if (isAllDisBtn || txtMain.Focused) {
                btnMain.Visible = true;
            } else {
                if (txtMain.Text.Trim() == string.Empty) {
                    // isAllDisBtn is known false on this branch, so this always hides the button.
                    btnMain.Visible = isAllDisBtn;
                    return;
                }
                // The control's MouseLeave also fires when the pointer moves onto a child control,
                // so the real cursor position in screen coordinates decides instead of the event
                // alone.
                btnMain.Visible = this.RectangleToScreen(this.ClientRectangle).Contains(Cursor.Position);
            }
        }
        #endregion

        #region btn things
        /// <summary>
        /// 按钮 MouseHover
        /// </summary>
        private void picBtn_MouseHover(object sender, EventArgs e) {
            if (_btnHoverImg != null) btnMain.BackgroundImage = _btnHoverImg;
        }
        /// <summary>
        /// 按钮 MouserLeave
        /// </summary>
        private void picBtn_MouseLeave(object sender, EventArgs e) {
            btnMain.BackgroundImage = _btnImg;
        }

        /// <summary>
        /// 按钮 MouserClick
        /// </summary>
        private void picBtn_Click(object sender, EventArgs e) {
            if (BtnClick != null) {
                // The sender is txtMain, not this control, so handlers can read the typed text
                // from the sender.
                BtnClick(txtMain, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 回车 call EnterKeyUp
        /// </summary>
        private void txtMain_KeyUp(object sender, KeyEventArgs e) {
            // Fires on key release, so holding Enter raises the event once per release.
            if (e.KeyCode == Keys.Enter && EnterKeyUp != null) {
                EnterKeyUp(txtMain, EventArgs.Empty);
            }
        }
        #endregion

        #region no border

        protected override void WndProc(ref Message m) {
            // The base paints first and the border is drawn over its result; with any other
            // BorderStyle the native border is left alone.
            base.WndProc(ref m);
            if (BorderStyle != BorderStyle.None) return;
            if (m.Msg == WM_NCPAINT || m.Msg == WM_ERASEBKGND || m.Msg == WM_PAINT) {
                // Draws straight onto the window after each paint-type message, outlining
                // ClientRectangle; the Graphics is disposed after each border.
                using (Graphics g = this.CreateGraphics()) {
                    ControlPaint.DrawBorder(g, this.ClientRectangle,
                        txtMain.Focused ? _borderColorHover : _borderColor, ButtonBorderStyle.Solid);
                }
            }
        }

        private void txtMain_Enter(object sender, EventArgs e) {
            this.Invalidate();
        }
        private void txtMain_Leave(object sender, EventArgs e) {
            this.Invalidate();
            // Losing focus keeps the button only when both BtnVisible and IsDisBtnAll are true.
            btnMain.Visible = BtnVisible && isAllDisBtn;
        }
        #endregion
    }
}
