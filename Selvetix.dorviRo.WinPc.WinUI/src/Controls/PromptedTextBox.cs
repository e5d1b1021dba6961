using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    /// <summary>
    /// 带提示文字的文本框：为空且没有焦点时显示 PromptText。FocusSelect 时得到焦点全选内容。
    /// </summary>
    public class PromptedTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        private string _promptText = "";
        private Font _promptFont;
        private Color _promptForeColor = SystemColors.GrayText;
        private bool _focusSelect = false;
        /// <summary>
        /// 鼠标点进来得到焦点时，放开鼠标后再全选（按下鼠标会放置光标，取消选择）
        /// </summary>
        private bool _selectOnMouseUp = false;

        [DefaultValue("")]
        public string PromptText
        {
            get { return _promptText; }
            set { _promptText = value ?? ""; Invalidate(); }
        }

        /// <summary>
        /// 提示文字的字体，null 时用文本框的字体
        /// </summary>
        public Font PromptFont
        {
            get { return _promptFont; }
            set { _promptFont = value; Invalidate(); }
        }

        public Color PromptForeColor
        {
            get { return _promptForeColor; }
            set { _promptForeColor = value; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool FocusSelect
        {
            get { return _focusSelect; }
            set { _focusSelect = value; }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The prompt is drawn over the empty box after the normal paint.
            if (m.Msg == WM_PAINT && Text.Length == 0 && !Focused && _promptText.Length > 0)
            {
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, _promptText, _promptFont ?? Font, ClientRectangle, _promptForeColor, BackColor,
                        TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.EndEllipsis);
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
            if (!_focusSelect)
                return;
            SelectAll();
            _selectOnMouseUp = MouseButtons != MouseButtons.None;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_selectOnMouseUp)
                return;
            _selectOnMouseUp = false;
            if (SelectionLength == 0)
                SelectAll();
        }
    }
}
