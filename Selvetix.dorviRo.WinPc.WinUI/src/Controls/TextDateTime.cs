/*
 * Turns a TextBox into a segmented date-time editor for text in the form yyyy-MM-dd HH:mm. The
 * caret position picks one of five segments, which dateArr holds as strings. Digit keys, arrows,
 * Home/End, the wheel and separator keys edit a segment or move between segments, then rewrite
 * Text from dateArr. Value parses Text whenever it is read, while its setter clamps to
 * MinDate/MaxDate, formats Text, reloads dateArr and raises ValueChanged. Entering fills an empty
 * box with today at DefaultHour, and leaving commits the edited text through the setter; paste,
 * double-click and Shift-modified keys are blocked.
 */
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    /// <summary>
    /// 文本形式的日期控件
    /// </summary>
    public sealed class TextDateTime : TextBox
    {
        /// <summary>
        /// Ordered so noCur is 0 and year through minute are 1 to 5; SetSelectionMove does
        /// arithmetic on these numbers and wraps within 1 to 5.
        /// </summary>
        private enum emCurLocation
        {
            noCur,
            year,
            month,
            day,
            hour,
            minute

        }
        [DllImport("user32", EntryPoint = "HideCaret")]
        private static extern bool HideCaret(IntPtr hWnd);

        /// <summary>
        /// Raised on F4; MyDateTimePicker uses it to open its popup.
        /// </summary>
        public event EventHandler F4KeyDown;
        /// <summary>
        /// Raised by the Value setter and also directly by SetAdd and SetHomeEnd, which change Text
        /// without going through the setter.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Fixed-width format; the segment offsets 0, 5, 8, 11 and 14 used by GetTextToDateArr,
        /// GetCurLocation and SetSelection depend on it.
        /// </summary>
        const string dateFormatStr = "yyyy-MM-dd HH:mm";
        /// <summary>
        /// Year, month, day, hour and minute as strings; while digits are typed a segment may hold
        /// a space-padded partial entry such as "  19".
        /// </summary>
        string[] dateArr = new string[] { "", "", "", "", "" };
        /// <summary>
        /// Hour used when a value is made from nothing: on entering an empty box, or when null is
        /// assigned but not allowed.
        /// </summary>
        int defaultHour = 9;
        DateTime maxDate = DateTime.MaxValue;

        DateTime minDate = DateTime.MinValue;
        /// <summary>
        /// When false, null assignments become today at DefaultHour and Delete does nothing.
        /// </summary>
        bool allowNull = true;
        ToolTip toolTip1;
        /// <summary>
        /// Last committed value; the getter refreshes it from Text and the setter compares against
        /// it.
        /// </summary>
        DateTime? _value;
        /// <summary>
        /// 初始化
        /// </summary>
        public TextDateTime()
        {
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Cursor = Cursors.Default;
            // An empty menu replaces the standard TextBox context menu, so right-click offers no
            // cut or paste.
            this.ContextMenu = new ContextMenu();
            toolTip1 = new ToolTip();

        }
        private void InitializeComponent()
        {

            this.SuspendLayout();
            this.ResumeLayout(false);

        }
        ///<summary>设置默认点击时的小时</summary>
        public int DefaultHour
        {
            get { return defaultHour; }
            set { defaultHour = value; }
        }


        /// <summary>
        /// 值
        /// </summary>
        public DateTime? Value
        {
            get
            {

                // Each read reparses Text and updates _value as a side effect.
                if (this.Text.Trim() == string.Empty)
                {
                    _value = null;
                }
                else
                {
                    DateTime dt;
                    if (DateTime.TryParse(this.Text.Trim(), out dt))
                    {
                        _value = dt;
                    }
                    else
                    {
                        // Unparsable text keeps the last committed value; leaving the box commits the text.
                    }
                }

                return _value;
            }
            set
            {
                // The equality check comes before null replacement and clamping, so assigning the
                // current value raises no event.
                if (_value == value)
                {
                    return;
                }
                if (!value.HasValue && !allowNull)
                {
                    // E.g. with DefaultHour 9, null becomes today at 09:00.
                    value = DateTime.Now.Date.AddHours(DefaultHour);
                }
                if (!value.HasValue)
                {
                    this.Text = "";
                    this.toolTip1.SetToolTip(this, "");
                }
                else
                {
                    // Out-of-range values are clamped to the nearest limit, not rejected.
                    if (value > maxDate)
                    {
                        value = maxDate;
                    }
                    else if (value < minDate)
                    {
                        value = minDate;
                    }
                    this.Text = value.Value.ToString(dateFormatStr);
                    // The Del hint appears only when null is allowed; clearing sets an empty tip.
                    if (allowNull)
                    {
                        this.toolTip1.SetToolTip(this, "Del 删除");
                    }
                }
                // dateArr is reloaded from the new Text so later segment edits start from the
                // committed value; _value stores the clamped value.
                GetTextToDateArr();
                _value = value;
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// 值的最大值
        /// </summary>
        public DateTime MaxDate
        {
            get { return maxDate; }
            set { maxDate = value; }
        }
        /// <summary>
        /// 值的最小值
        /// </summary>
        public DateTime MinDate
        {
            get { return minDate; }
            set { minDate = value; }
        }
        /// <summary>
        /// 允许Null
        /// </summary>
        public bool AllowNull
        {
            get { return allowNull; }
            set { allowNull = value; }
        }

        /// <summary>
        /// 获取当前光标位置
        /// </summary>
        /// <returns></returns>
        emCurLocation GetCurLocation()
        {
            // Without focus there is no caret, so noCur is returned.
            if (!this.Focused)
            {
                return emCurLocation.noCur;
            }
            // The caret index maps to segments by the format's offsets; an index on a separator
            // counts toward the segment before it, e.g. 4 gives year and 7 gives month.
            int i = this.SelectionStart;
            if (i < 5)
            {
                return emCurLocation.year;
            }
            if (i < 8)
            {
                return emCurLocation.month;
            }
            if (i < 11)
            {
                return emCurLocation.day;
            }
            if (i < 14)
            {
                return emCurLocation.hour;
            }
            return emCurLocation.minute;
        }

        /// <summary>
        /// 设置选定文字区域
        /// </summary>
        /// <param name="curLoca"></param>
        void SetSelection(emCurLocation curLoca)
        {
            // Each case selects the whole segment at its fixed offset: four characters for the
            // year, two for the rest.
            switch (curLoca)
            {
                case emCurLocation.year:
                    this.SelectionStart =0;
                    this.SelectionLength = 4;
                    break;
                case emCurLocation.month:
                    this.SelectionStart = 5;
                    this.SelectionLength = 2;
                    break;
                case emCurLocation.day:
                    this.SelectionStart = 8;
                    this.SelectionLength = 2;
                    break;
                case emCurLocation.hour:
                    this.SelectionStart = 11;
                    this.SelectionLength =2;
                    break;
                case emCurLocation.minute:
                    this.SelectionStart = 14;
                    this.SelectionLength = 2;
                    break;
                case emCurLocation.noCur:
                    // noCur clears only the selection length and leaves the caret where it is.
                    this.SelectionLength = 0;
                    break;
                default: break;
            }
        }


        protected override void WndProc(ref Message m)
        {

            // Returning before base.WndProc keeps the TextBox from handling this message at all.
            if (m.Msg == 0x0203)//制止双击文本动作
            {
                return;
            }
            base.WndProc(ref m);


        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // 没有 user32 (Mono) 时光标照常显示
            WinAPI.TryUser32(() => HideCaret(this.Handle));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Clicking an empty box changes nothing.
            if (!Value.HasValue)
            {
                return;
            }
            // The segment is read before Text is rewritten, because assigning Text moves the
            // caret.
            emCurLocation curLoca = GetCurLocation();
            // Completes any partial entry before the clicked segment is selected.
            SetTextFromDateArrPadLeft();
            SetSelection(curLoca);
        }
        protected override void OnEnter(EventArgs e)
        {
            // An empty box is filled on entry, so editing always starts from a full value with the
            // year segment selected.
            if (!Value.HasValue)
            {
                Value = DateTime.Now.Date.AddHours(DefaultHour);
            }
            this.SelectionStart = 0;
            this.SelectionLength = 4;
            base.OnEnter(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+V is swallowed by reporting it as handled.
            if (keyData == (Keys.V | Keys.Control))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private bool IsNum(System.Windows.Forms.KeyEventArgs e)
        {
            // Counts both top-row and numeric-keypad digits.
            return ( e.KeyCode >= System.Windows.Forms.Keys.D0 && e.KeyCode <= System.Windows.Forms.Keys.D9 ) || ( e.KeyCode >= System.Windows.Forms.Keys.NumPad0 && e.KeyCode <= System.Windows.Forms.Keys.NumPad9 );
        }

        /// <summary>
        /// 按下按键
        /// </summary>
        /// <param name="e">参数</param>
        /// <remarks>用键盘左右箭头设置焦点</remarks>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Alt combinations pass through without calling base.OnKeyDown or suppressing
            // anything.
            if (e.Modifiers == Keys.Alt)
            {
                return;
            }
            if (e.Modifiers == Keys.Shift)
            {
                // Shift combinations never type a character.
                e.SuppressKeyPress = true;
                return;
            }

            // Apart from digits, only End through Down, Add through Divide, key values 187 to 191,
            // Return, Delete and F4 pass this filter; every other key is suppressed here.
            if (!IsNum(e))
            {
                if (e.KeyCode < Keys.End || e.KeyCode > Keys.Down)
                {
                    if (e.KeyCode < Keys.Add || e.KeyCode > Keys.Divide)
                    {
                        if (e.KeyValue < 187 || e.KeyValue > 191)
                        {
                            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Delete && e.KeyCode != Keys.F4)
                            {
                                e.SuppressKeyPress = true;
                                return;
                            }
                        }
                    }
                }
            }

            // Key values 187 to 191 and 111 (Keys.Divide) act as separators: they jump to the next
            // segment and are never inserted.
            if (( e.KeyValue >= 187 && e.KeyValue <= 191 ) || e.KeyValue == 111)
            {
                SetSelectionMove(false);
                e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
            // Handled keys suppress their character; Return and unhandled keys, digits included,
            // keep it so OnKeyPress still receives digits.
            bool isSuppress = true;
            switch (e.KeyCode)
            {
                case Keys.Down:
                case Keys.Subtract:
                    SetAdd(false);
                    break;
                case Keys.Up:
                case Keys.Add:
                    SetAdd(true);
                    break;
                case Keys.Left:
                    SetSelectionMove(true);
                    break;
                case Keys.Right:
                case Keys.Decimal:
                    SetSelectionMove(false);
                    break;
                case Keys.Home:
                    SetHomeEnd(true);
                    break;
                case Keys.End:
                    SetHomeEnd(false);
                    break;
                case Keys.Delete:
                    if (allowNull)
                    {
                        Value = null;
                    }
                    break;
                case Keys.Return:
                    // Return is handed to Tool.ToNextControl and its key press is not suppressed.
                    Tool.ToNextControl(this, true);
                    isSuppress = false;
                    break;
                case Keys.F4:
                    if (F4KeyDown != null)
                    {
                        F4KeyDown(this, EventArgs.Empty);
                    }
                    break;
                default:
                    isSuppress = false;
                    break;
            }
            e.SuppressKeyPress = isSuppress;
        }
        /// <summary>
        /// 设置数字
        /// </summary>
        /// <param name="e"></param>

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Digits are marked handled so the TextBox never inserts them; SetKeyNum rewrites the
            // segment instead.
            base.OnKeyPress(e);
            if (!char.IsDigit(e.KeyChar))
            {
                return;
            }
            e.Handled = true;
            SetKeyNum(e.KeyChar.ToString());

        }

        /// <summary>
        /// 输入数字
        /// </summary>
        /// <param name="c">数字</param>
        private void SetKeyNum(string c)
        {
            // The segment is captured before Text is rewritten so it can be reselected afterwards.
            emCurLocation curLoca = GetCurLocation();

            switch (curLoca)
            {
                case emCurLocation.year:
                    // The year builds up right-aligned: with 2024 shown, typing 1, 9, 9, 8 gives "
                    // 1", "  19", " 199", then "1998".
                    string sno = dateArr[0].Trim();
                    int snoLen = sno.Length;
                    if (snoLen < 3)
                    {
                        dateArr[0] = ( sno + c ).PadLeft(4);
                    }
                    else if (snoLen == 3)
                    {
                        // The fourth digit completes the year; if the whole array no longer
                        // parses, or the year lies outside MinDate.Year to MaxDate.Year, the
                        // current year is used instead.
                        dateArr[0] = sno + c;

                        if (!TryDateArrIsDate())
                        {
                            dateArr[0] = DateTime.Now.Year.ToString();
                        }
                        int yr = int.Parse(( sno + c ).Trim());
                        if (yr > maxDate.Year || yr < minDate.Year)
                        {
                            dateArr[0] = DateTime.Now.Year.ToString();
                        }
                    }
                    else
                    {
                        // A full year means a new entry begins, with the digit as its first
                        // character.
                        dateArr[0] = c.PadLeft(4);
                    }
                    break;
                case emCurLocation.month:
                    SetKeyNum2Bit(c, 1);
                    break;
                case emCurLocation.day:
                    SetKeyNum2Bit(c, 2);
                    break;
                case emCurLocation.hour:
                    SetKeyNum2Bit(c, 3);
                    break;
                case emCurLocation.minute:
                    SetKeyNum2Bit(c, 4);
                    break;

                default: break;
            }
            // Text is rewritten without padding, so partial segments show as spaces until
            // SetTextFromDateArrPadLeft runs on a click, a segment move or a step.
            SetTextFromDateArr();
            SetSelection(curLoca);
        }

        /// <summary>
        /// The first digit goes in as a space plus the digit; the second completes the pair and is
        /// kept only if the whole array parses, otherwise the segment becomes the current month,
        /// day, hour or minute, zero-padded. E.g. month 05, typing 1 then 3 gives " 1", then "13",
        /// which fails and becomes the current month.
        /// </summary>
        private void SetKeyNum2Bit(string c, int dateArrIdx)
        {
            string val = dateArr[dateArrIdx].Trim();
            int len = val.Length;
            if (len < 1)
            {
                dateArr[dateArrIdx] = c.PadLeft(2);
            }
            else if (len == 1)
            {
                dateArr[dateArrIdx] = val + c;

                if (!TryDateArrIsDate())
                {
                    // Index 1 (month) keeps this initial value; 2, 3 and 4 switch to day, hour and
                    // minute.
                    int now = DateTime.Now.Month;
                    switch (dateArrIdx)
                    {
                        case 2:
                            now = DateTime.Now.Day;
                            break;
                        case 3:
                            now = DateTime.Now.Hour;
                            break;
                        case 4:
                            now = DateTime.Now.Minute;
                            break;
                    }
                    dateArr[dateArrIdx] = now.ToString().PadLeft(2, '0');
                }
            }
            else
            {
                dateArr[dateArrIdx] = c.PadLeft(2);
            }
        }

        /// <summary>
        /// A parsable text goes through the Value setter and its clamping; anything else becomes
        /// null, which the setter turns into today at DefaultHour when null is not allowed.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {

            base.OnLeave(e);
            DateTime dt;
            if (DateTime.TryParse(this.Text.Trim(), out dt))
            {
                this.Value = dt;
            }
            else
            {
                this.Value = null;
            }


        }
        /// <summary>
        /// 文本内容转成日期数组，用于修改日期
        /// </summary>
        /// <returns></returns>
        void GetTextToDateArr()
        {
            string txt = this.Text;

            // Empty text clears all five segments.
            if (txt.Trim() == string.Empty)
            {
                for (int i = 0; i < 5; i++)
                {
                    dateArr[i] = "";
                }
                return;
            }

            // Offsets follow dateFormatStr; the only caller is the Value setter, right after it
            // formats Text, so the text is 16 characters long.
            dateArr[0] = txt.Substring(0, 4);
            dateArr[1] = txt.Substring(5, 2);
            dateArr[2] = txt.Substring(8, 2);
            dateArr[3] = txt.Substring(11, 2);
            dateArr[4] = txt.Substring(14, 2);
        }
        /// <summary>
        /// 修改后日期数组转成文本
        /// </summary>
        void SetTextFromDateArr()
        {
            // Joins the segments as they are, spaces included.
            this.Text = dateArr[0] + "-" + dateArr[1] + "-" + dateArr[2] + " " + dateArr[3] + ":" + dateArr[4];
        }
        /// <summary>
        /// 修改后日期数组转成文本，并左补齐
        /// </summary>
        void SetTextFromDateArrPadLeft()
        {
            // A short year is completed with the leading digits of the current year: in 2024, "5"
            // becomes 2025 and "98" becomes 2098.
            string sno = dateArr[0].Trim();

            switch (sno.Length)
            {
                case 0:
                    dateArr[0] = DateTime.Now.Year.ToString();
                    break;
                case 1:
                    dateArr[0] = ( DateTime.Now.Year.ToString() ).Substring(0, 3) + sno;
                    break;
                case 2:
                    dateArr[0] = ( DateTime.Now.Year.ToString() ).Substring(0, 2) + sno;
                    break;
                case 3:
                    dateArr[0] = ( DateTime.Now.Year.ToString() ).Substring(0, 1) + sno;
                    break;
            }
            for (int i = 1; i < 5; i++)
            {
                // The other segments are zero-padded to two digits, e.g. " 3" becomes "03".
                dateArr[i] = dateArr[i].Trim().PadLeft(2, '0');
            }
            this.Text = dateArr[0] + "-" + dateArr[1] + "-" + dateArr[2] + " " + dateArr[3] + ":" + dateArr[4];

        }


        /// <summary>
        /// 日期数组转成文本，日超出当月时取当月最后一天
        /// </summary>
        void SetTextFromDateArrInMonth()
        {
            SetTextFromDateArrPadLeft();
            // A day past the end of the month, e.g. 31 after stepping to April or 29 February in
            // another year, becomes the last day.
            while (!TryDateArrIsDate() && int.Parse(dateArr[2]) > 28)
            {
                dateArr[2] = ( int.Parse(dateArr[2]) - 1 ).ToString();
                SetTextFromDateArrPadLeft();
            }
        }

        /// <summary>
        /// 日期数组是否能转换成时间
        /// </summary>
        /// <returns></returns>
        bool TryDateArrIsDate()
        {
            DateTime dt;
            // Uses the same separators as Text, so this tells whether the text that would be
            // written can be parsed.
            return DateTime.TryParse(dateArr[0] + "-" + dateArr[1] + "-" + dateArr[2] + " " + dateArr[3] + ":" + dateArr[4], out dt);
        }

        /// <summary>
        /// 当前光标位置日期时间加1
        /// </summary>
        /// <param name="isAdd">是否加1</param>
        private void SetAdd(bool isAdd)
        {
            // An empty box has nothing to step.
            if (this.Value == null)
            {
                return;
            }
            emCurLocation curLoca = GetCurLocation();
            switch (curLoca)
            {
                case emCurLocation.year:
                    // Years wrap between MinDate.Year and MaxDate.Year instead of stopping at a
                    // limit.
                    int yr = int.Parse(dateArr[0].Trim());
                    yr = isAdd ? ( yr + 1 ) : ( yr - 1 );
                    if (yr > maxDate.Year)
                    {
                        yr = minDate.Year;
                    }
                    else if (yr < minDate.Year)
                    {
                        yr = maxDate.Year;
                    }
                    dateArr[0] = yr.ToString();
                    break;
                case emCurLocation.month:
                    int mth = int.Parse(dateArr[1].Trim());
                    mth = isAdd ? ( mth + 1 ) : ( mth - 1 );
                    if (mth > 12)
                    {
                        mth = 1;
                    }
                    else if (mth < 1)
                    {
                        mth = 12;
                    }
                    dateArr[1] = mth.ToString();
                    break;

                case emCurLocation.day:
                    // The day wraps within the month held in dateArr, e.g. 30 April stepped up
                    // gives 1, and 1 February 2024 stepped down gives 29.
                    int day = int.Parse(dateArr[2].Trim());
                    day = isAdd ? ( day + 1 ) : ( day - 1 );

                    int dateDayCount = DateTime.DaysInMonth(int.Parse(dateArr[0].Trim()), int.Parse(dateArr[1].Trim()));
                    if (day > dateDayCount)
                    {
                        day = 1;
                    }
                    else if (day < 1)
                    {
                        day = dateDayCount;
                    }
                    dateArr[2] = day.ToString();
                    break;
                case emCurLocation.hour:
                    int hour = int.Parse(dateArr[3].Trim());
                    hour = isAdd ? ( hour + 1 ) : ( hour - 1 );
                    if (hour > 23)
                    {
                        hour = 0;
                    }
                    else if (hour < 0)
                    {
                        hour = 23;
                    }
                    dateArr[3] = hour.ToString();
                    break;
                case emCurLocation.minute:
                    int minute = int.Parse(dateArr[4].Trim());
                    minute = isAdd ? ( minute + 1 ) : ( minute - 1 );
                    if (minute > 59)
                    {
                        minute = 0;
                    }
                    else if (minute < 0)
                    {
                        minute = 59;
                    }
                    dateArr[4] = minute.ToString();
                    break;
            }
            // A month or year change can leave an invalid day, which SetTextFromDateArrInMonth
            // pulls back to the last day of the month.
            SetTextFromDateArrInMonth();
            SetSelection(curLoca);
            // Raised directly because Text changed without the Value setter; _value catches up the
            // next time Value is read.
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 设置光标所在部分至最大或最小值
        /// </summary>
        /// <param name="isHome"></param>
        private void SetHomeEnd(bool isHome)
        {
            if (this.Value == null)
            {
                return;
            }
            emCurLocation curLoca = GetCurLocation();
            switch (curLoca)
            {
                case emCurLocation.year:
                    // Home and End jump the segment to its lowest or highest value; years use the
                    // MinDate and MaxDate years, and days use the length of the month in dateArr.
                    dateArr[0] = isHome ? minDate.Year.ToString() : maxDate.Year.ToString();
                    break;
                case emCurLocation.month:
                    dateArr[1] = isHome ? "1" : "12";
                    break;
                case emCurLocation.day:
                    dateArr[2] = isHome ? "1" : DateTime.DaysInMonth(int.Parse(dateArr[0].Trim()), int.Parse(dateArr[1].Trim())).ToString();
                    break;
                case emCurLocation.hour:
                    dateArr[3] = isHome ? "0" : "23";
                    break;
                case emCurLocation.minute:
                    dateArr[4] = isHome ? "0" : "59";
                    break;

            }
            SetTextFromDateArrInMonth();
            SetSelection(curLoca);
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        private void SetSelectionMove(bool isBack)
        {
            if (this.Value == null)
            {
                return;
            }
            // Segment numbers 1 to 5 wrap both ways; without focus noCur is 0, so moving back
            // selects minute and moving forward selects year.
            int curLoca =(int) GetCurLocation();
            int nextLoca = isBack ? curLoca - 1 : curLoca + 1;
            if (nextLoca < 1)
            {
                nextLoca = 5;
            }
            if (nextLoca > 5)
            {
                nextLoca = 1;
            }
            // Partial entries are completed before the selection moves.
            SetTextFromDateArrPadLeft();
            SetSelection((emCurLocation)nextLoca);
        }

        /// <summary>
        /// 鼠标滚轮事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Wheel down (negative delta) increases the segment and wheel up decreases it.
            SetAdd((e.Delta < 0));
        }
    }
}
