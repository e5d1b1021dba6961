/*
 * One-character input for a level from 1 to 5, with a button on the right that shows an image for
 * the current level. Digit keys, arrows, +, -, Home, End, the mouse wheel and the button all
 * change the level through the Level setter. That setter wraps out-of-range values and refreshes
 * the text, the selection and the image. When BorderStyle is None, which the constructor sets,
 * WndProc draws a one-pixel border whose color depends on focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// 级别输入框，可以输入1-5
    /// </summary>
    public sealed class UcLevelTextBox : UserControl
    {
        /// <summary>
        /// Win32 message ids for non-client paint, background erase and paint; after any of them
        /// the border is redrawn.
        /// </summary>
        private static int WM_NCPAINT = 0x0085;
        private static int WM_ERASEBKGND = 0x0014;
        private static int WM_PAINT = 0x000F;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtMain;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.ToolTip toolTip1;

        public UcLevelTextBox()
        {
            InitializeComponent();
            // The one-pixel padding leaves room for the border drawn in WndProc.
            base.Padding = new Padding(1);
            // Overrides the FixedSingle style set in InitializeComponent, so the custom border
            // drawing applies.
            base.BorderStyle = BorderStyle.None;
            // Each wheel notch in the text box steps the level.
            this.txtMain.MouseWheel += new MouseEventHandler(txtMain_MouseWheel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtMain = new System.Windows.Forms.TextBox();
            this.btnColor = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // txtMain
            // 
            this.txtMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMain.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtMain.Location = new System.Drawing.Point(3, 5);
            this.txtMain.MaxLength = 1;
            this.txtMain.Name = "txtMain";
            this.txtMain.Size = new System.Drawing.Size(12, 14);
            this.txtMain.TabIndex = 1;
            this.txtMain.Text = "1";
            this.txtMain.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtMain, "1-5级，数字输入或 按箭头+-键");
            this.txtMain.Click += new System.EventHandler(this.txtMain_Click);
            this.txtMain.Enter += new System.EventHandler(this.txtMain_Enter);
            this.txtMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMain_KeyDown);
            this.txtMain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMain_KeyPress);
            this.txtMain.Leave += new System.EventHandler(this.txtMain_Leave);
            // 
            // btnColor
            // 
            this.btnColor.BackgroundImage = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.lev4;
            this.btnColor.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnColor.FlatAppearance.BorderSize = 0;
            this.btnColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor.Location = new System.Drawing.Point(19, 0);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(16, 20);
            this.btnColor.TabIndex = 2;
            this.btnColor.TabStop = false;
            this.toolTip1.SetToolTip(this.btnColor, "1-5级，数字输入或 按箭头+-键");
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // UcLevelTextBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.txtMain);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "UcLevelTextBox";
            this.Size = new System.Drawing.Size(35, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 属性
        private int level = 1;

        /// <summary>
        /// 级别
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("级别")]
        public int Level
        {
            get { return level; }
            set
            {
                // Wrap-around: from 5, Level += 1 gives 6, which becomes 1; from 1, Level -= 1
                // gives 0, which becomes 5. Any value above 5 becomes 1 and any value below 1
                // becomes 5, for example 9 gives 1 and -3 gives 5.
                if (value > 5)
                {
                    value = 1;
                }
                if (value < 1)
                {
                    value = 5;
                }
                level = value;
                // In the designer only the value is stored, without touching the child controls.
                if (base.DesignMode)
                {
                    return;
                }
                this.txtMain.Text = level.ToString();
                this.txtMain.SelectAll();
                // The image index is level - 1, so LevelImgLs needs at least five images.
                this.btnColor.BackgroundImage = ThingHelper.LevelImgLs.Images[level - 1];
            }
        }


        private Color _borderColor = Color.Transparent;
        /// <summary>
        /// 获取或设置生效时边框颜色
        /// </summary>
        [Description("边框颜色，在BorderStyle=None时生效")]
        public Color BorderColor
        {
            get { return this._borderColor; }
            set { this._borderColor = value; }
        }


        private Color _borderColorHover = Color.FromArgb(164, 200, 239);
        /// <summary>
        /// 获取或设置生效时边框颜色
        /// </summary>
        [Description("具有焦点时边框颜色，在BorderStyle=None时生效")]
        public Color BorderColorHover
        {
            get { return this._borderColorHover; }
            set { this._borderColorHover = value; }
        }
        #endregion

        #region 事件

        private void txtMain_Enter(object sender, EventArgs e)
        {
            this.Invalidate();
            this.txtMain.SelectAll();
        }

        private void txtMain_Leave(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void txtMain_Click(object sender, EventArgs e)
        {
            this.txtMain.SelectAll();
        }


        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The custom border is drawn only when BorderStyle is None.
            if (this.BorderStyle != System.Windows.Forms.BorderStyle.None)
            {
                return;
            }
            if (m.Msg == WM_NCPAINT || m.Msg == WM_ERASEBKGND || m.Msg == WM_PAINT)
            {
                using (Graphics g = CreateGraphics())
                {
                    // The color follows the text box's focus; Enter and Leave call Invalidate so
                    // the border repaints with the new color.
                    ControlPaint.DrawBorder(g, ClientRectangle, this.txtMain.Focused ? this._borderColorHover : this._borderColor, ButtonBorderStyle.Solid);
                }
            }
        } 

        private void txtMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt combinations pass through untouched.
            if (e.Modifiers == Keys.Alt)
            {
                return;
            }
            //按了Shift键
            if (e.Modifiers == Keys.Shift)
            {
                e.SuppressKeyPress = true;
                return;
            }
            //只允许1-5的按键
            if (e.KeyCode < Keys.NumPad1 || e.KeyCode > Keys.NumPad5)
            {
                if (e.KeyCode < Keys.D1 || e.KeyCode > Keys.D5)
                {
                    if (e.KeyCode < Keys.End || e.KeyCode > Keys.Down)
                    {
                        if (e.KeyCode < Keys.Add || e.KeyCode > Keys.Divide)
                        {
                            if (e.KeyCode != Keys.Return)
                            {
                                e.SuppressKeyPress = true;
                                return;
                            }
                        }
                    }
                }
            }
            // handled is the inverse of its name. Keys acted on in the switch set it to false,
            // which suppresses the key press. Digits reach default, set it to true and so are
            // passed on to KeyPress.
            bool handled = false;
            switch (e.KeyCode)
            {
                case Keys.Right:
                case Keys.Down:
                case Keys.Add:
                // Decimal and Divide step up like Add; Separator, which falls between them, goes
                // to default and is passed on.
                case Keys.Decimal:
                case Keys.Divide:
                    this.Level += 1;
                    break;
                case Keys.Left:
                case Keys.Up:
                case Keys.Subtract:
                    this.Level -= 1;
                    break;
                case Keys.Home:
                    this.Level = 1;
                    break;
                case Keys.End:
                    this.Level = 5;
                    break;
                case Keys.Return:
                    // Enter moves focus to the next control without changing the level.
                    Tool.ToNextControl(this, true);
                    break;
                default:
                    handled = true;
                    break;
            }
            e.SuppressKeyPress = !handled;
        }

        private void txtMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar))
            {
                return;
            }
            // Handled stops the text box inserting the character itself. Level is set instead, so
            // typing '3' gives Level 3 with the text selected.
            e.Handled = true;
            Level = int.Parse(e.KeyChar.ToString());
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // Each click steps up, wrapping from 5 back to 1.
            this.Level += 1;
        }

        private void txtMain_MouseWheel(object sender, MouseEventArgs e)
        {
            // A positive delta steps up; zero or negative steps down.
            if (e.Delta > 0)
            {
                this.Level += 1;
            }
            else
            {
                this.Level -= 1;
            }
        }


        #endregion

    }
}
