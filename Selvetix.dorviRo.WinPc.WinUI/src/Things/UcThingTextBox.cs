/*
 * Provides an entry box for new things with inline completion. As the user types, TextThingParse
 * classifies the mark before the caret, and a popup for that mark (alarm, tag, repeat, time or
 * priority) is filtered by the typed key and shown in one shared AutoPopupControlHost.
 * ShowDropDown records the popup, mark type and key, and SetSelected later replaces that key with
 * the popup's choice, so a popup must be shown before a selection can be inserted. Add parses the
 * whole text into a Thing, fills in its parent, tag or dates from CurrThingListParam, and saves it
 * through ThingSys. With AutoHeight on, the box grows up to five lines and resizes its parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Selvetix.dorviRo.WinPc.WinUI.Alarms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Tags;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// txtMain, panMain and the border colours come from BtnTextbox. This class only adds behaviour
    /// to that inner text box.
    /// </summary>
    public sealed class UcThingTextBox : BtnTextbox
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Raised from txtMain's KeyDown only when Enter is pressed, no popup is visible and
        /// EnterAdd is false.
        /// </summary>
        [Description("Enter key down")]
        public event EventHandler EnterKeyDown;
        /// <summary>
        /// Created once on first show and reused for every popup type. SetPopuoControl swaps which
        /// popup it hosts.
        /// </summary>
        private AutoPopupControlHost _host;
        /// <summary>
        /// The four typed popups are created lazily and cached. _currPopup is whichever one is
        /// being filtered or navigated, and is null once forgotten.
        /// </summary>
        private IAutoPopup _alarmPopup, _tagPopup, _repeatPopup, _currPopup;
        private TextThingParse.emThingMarkType _currMarkType = TextThingParse.emThingMarkType.None;
        private IAutoPopup _timePopup;
        private IAutoPopup _prioPopup;
        /// <summary>
        /// The text typed after the current mark. BindData filters on it, and SetSelected removes
        /// exactly this many characters before the caret.
        /// </summary>
        private string _key = "";
        /// <summary>
        /// The screen area the popup was last placed against. Re-filtering reuses it so the popup
        /// does not jump while typing.
        /// </summary>
        private Rectangle _currDropDownRect;
        /// <summary>
        /// Set by the Text setter so that the next txtMain_TextChanged skips mark parsing once, and
        /// cleared there.
        /// </summary>
        private bool _isSet;
        /// <summary>
        /// Used as the default until Load measures the real line height for txtMain's font.
        /// </summary>
        private int mTitleLineHeight = 19;
        private bool mAutoHeight;
        private bool mEnterAdd = true;
        private ThingListParam mThingListParam;
        private bool mAutoPopupEnable = true;
        /// <summary>
        /// Kept so F5 reuses one help window until it is disposed.
        /// </summary>
        private FrmInputNote frmHelp;

        public UcThingTextBox()
        {
            this.InitializeComponent();
            // Event handlers are wired only outside design mode.
            if (base.DesignMode)
            {
                return;
            }
            this.txtMain.TextChanged += new EventHandler(this.txtMain_TextChanged);
            this.txtMain.KeyDown += new KeyEventHandler(this.txtMain_KeyDown);
            this.txtMain.KeyPress += new KeyPressEventHandler(this.txtMain_KeyPress);
            this.txtMain.Leave += new EventHandler(this.txtMain_Leave);
            this.txtMain.MouseClick += new MouseEventHandler(this.txtMain_MouseClick);
            this.txtMain.MouseWheel += new MouseEventHandler(this.txtMain_MouseWheel);
        }

        private void UcThingTextBox_Load(object sender, EventArgs e)
        {
            if (base.DesignMode)
            {
                return;
            }
            // Measuring one CJK glyph gives the height of a line in this font. The extra 3 pixels
            // are spacing used by setTxtMainHeight.
            SizeF sizeF = this.txtMain.CreateGraphics().MeasureString("测", this.txtMain.Font);
            this.mTitleLineHeight = (int)sizeF.Height + 3;
            // This overrides the Multiline = true set by InitializeComponent, so the box wraps
            // only when AutoHeight is on.
            this.txtMain.Multiline = this.AutoHeight;
        }

        [Description(" Enter键是否添加"), DefaultValue(true)]
        public bool EnterAdd
        {
            get
            {
                return this.mEnterAdd;
            }
            set
            {
                this.mEnterAdd = value;
            }
        }

        [Description(" 是否自动高度"), DefaultValue(false)]
        public bool AutoHeight
        {
            get
            {
                return this.mAutoHeight;
            }
            set
            {
                this.mAutoHeight = value;
            }
        }

        public override string Text
        {
            get
            {
                // Callers such as Add always receive the text with leading and trailing spaces
                // removed.
                return this.txtMain.Text.Trim();
            }
            set
            {
                // Programmatic text, such as clearing after a successful add, must not open a
                // completion popup.
                this._isSet = true;
                this.txtMain.Text = value;
            }
        }

        public ThingListParam CurrThingListParam
        {
            get
            {
                return this.mThingListParam;
            }
            set
            {
                this.mThingListParam = value;
            }
        }

        /// <summary>是否有弹出窗口</summary>
        public bool IsPopupOpen => (_host != null && _host.Visible) || (frmHelp != null && !frmHelp.IsDisposed);

        /// <summary>
        /// When false, typing only adjusts the height and F5 does nothing; Esc and arrow handling
        /// still run.
        /// </summary>
        [Description("是否启用自动输入窗口"), DefaultValue(true)]
        public bool AutoPopupEnable
        {
            get
            {
                return this.mAutoPopupEnable;
            }
            set
            {
                this.mAutoPopupEnable = value;
            }
        }

        /// <summary>
        /// mTitleLineHeight is measured only in Load, so changing the font later does not
        /// re-measure it.
        /// </summary>
        [Description("title Box Font")]
        public Font TitleFont
        {
            get
            {
                return this.txtMain.Font;
            }
            set
            {
                this.txtMain.Font = value;
            }
        }

        /// <summary>
        /// Height is recalculated on every change, even with popups disabled. Each popup is created
        /// on first use and reused, with one Selected handler. End closes and forgets the
        /// popup. Any other result re-filters the remembered popup at its previous position.
        /// </summary>
        private void txtMain_TextChanged(object sender, EventArgs e)
        {
            // The height is updated before the popup checks so that it also tracks text set in
            // code.
            this.setTxtMainHeight();
            if (!this.mAutoPopupEnable)
            {
                return;
            }
            if (this._isSet)
            {
                this._isSet = false;
                return;
            }
            // The mark type is judged from the text and the caret position, so the same text can
            // yield different popups depending on where the caret sits.
            switch (TextThingParse.ParseMarkType(this.txtMain.Text, this.txtMain.SelectionStart))
            {
                case TextThingParse.emThingMarkType.Alarm:
                    {
                        if (this._alarmPopup == null)
                        {
                            this._alarmPopup = new UcAlarmSimplePopup();
                            this._alarmPopup.Selected += new EventHandler(this.Popup_Selected);
                        }
                        this.SetCuurPopup(this._alarmPopup, TextThingParse.emThingMarkType.Alarm);
                        return;
                    }
                case TextThingParse.emThingMarkType.Tag:
                    {
                        if (this._tagPopup == null)
                        {
                            this._tagPopup = new UcTagSimplePopup();
                            this._tagPopup.Selected += new EventHandler(this.Popup_Selected);
                        }
                        this.SetCuurPopup(this._tagPopup, TextThingParse.emThingMarkType.Tag);
                        return;
                    }
                case TextThingParse.emThingMarkType.Repeat:
                    {
                        if (this._repeatPopup == null)
                        {
                            this._repeatPopup = new UcRepeatSimplePopup();
                            this._repeatPopup.Selected += new EventHandler(this.Popup_Selected);
                        }
                        this.SetCuurPopup(this._repeatPopup, TextThingParse.emThingMarkType.Repeat);
                        return;
                    }
                case TextThingParse.emThingMarkType.Time:
                    {
                        if (this._timePopup == null)
                        {
                            this._timePopup = new UcTimeSimplePopup();
                            this._timePopup.Selected += new EventHandler(this.Popup_Selected);
                        }
                        this.SetCuurPopup(this._timePopup, TextThingParse.emThingMarkType.Time);
                        return;
                    }
                case TextThingParse.emThingMarkType.Priority:
                    {
                        if (this._prioPopup == null)
                        {
                            this._prioPopup = new UcPriorSimplePopup();
                            this._prioPopup.Selected += new EventHandler(this.Popup_Selected);
                        }
                        this.SetCuurPopup(this._prioPopup, TextThingParse.emThingMarkType.Priority);
                        return;
                    }
                // End means the mark is finished, so the popup is closed and forgotten and the
                // default branch cannot reopen it.
                case TextThingParse.emThingMarkType.End:
                    this.CloseDropDown(true);
                    return;
            }
            // ShowDropDown returns at once when no popup is remembered, so ordinary typing shows
            // nothing.
            this.ShowDropDown(false);
        }

        /// <summary>
        /// Example: with a line height of 19 and 3 visual lines, txtMain gets 57 and the parent
        /// gets 57 + 15 - 2 * 3 = 66.
        /// </summary>
        private void setTxtMainHeight()
        {
            if (!this.AutoHeight)
            {
                return;
            }
            int lineCount = this.getline();
            if (lineCount < 1)
            {
                lineCount = 1;
            }
            // Each extra line takes 3 pixels off the parent's padding. Beyond five lines the box
            // stops growing and scrolls instead.
            if (lineCount <= 5)
            {
                this.txtMain.Height = lineCount * this.mTitleLineHeight;
                this.txtMain.ScrollBars = ScrollBars.None;
                base.Parent.Height = this.txtMain.Height + 15 - (lineCount - 1) * 3;
                return;
            }
            // With a line height of 19 the box is capped at 95 and the parent at 110.
            this.txtMain.Height = 5 * this.mTitleLineHeight;
            this.txtMain.ScrollBars = ScrollBars.Vertical;
            base.Parent.Height = this.txtMain.Height + 15;
        }

        /// <summary>
        /// Counts visual lines by treating each logical line as wrapped every txtMain.Width pixels.
        /// Example: a 900-pixel line in a 404-pixel box counts 900 / 404 + 1 = 3. Empty text gives
        /// 0, which the caller raises to 1.
        /// </summary>
        private int getline()
        {
            Graphics graphics = this.txtMain.CreateGraphics();
            int lineCount = 0;
            foreach (string value in this.txtMain.Lines)
            {
                SizeF sizeF = graphics.MeasureString(value, this.txtMain.Font);
                // A zero width, as before layout, counts nothing instead of dividing by zero.
                if (this.txtMain.Width > 0)
                {
                    lineCount += (int)sizeF.Width / this.txtMain.Width + 1;
                }
            }
            return lineCount;
        }

        /// <summary>
        /// Always asks for a new rectangle, so a newly recognised mark places the popup at the
        /// current caret.
        /// </summary>
        private void SetCuurPopup(IAutoPopup p, TextThingParse.emThingMarkType t)
        {
            this._currPopup = p;
            this._currMarkType = t;
            this.ShowDropDown(true);
        }

        private void txtMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Closes both the help window and the drop-down, and forgets the popup.
                case Keys.Escape:
                case Keys.F4:
                    this.ClosePopup();
                    e.Handled = true;
                    return;
                // Enter is not marked handled. In AutoHeight mode txtMain_KeyPress swallows the
                // resulting carriage return.
                case Keys.Return:
                    if (this._host != null && this._host.Visible)
                    {
                        this.SetSelected(true);
                    }
                    else if (this.EnterAdd)
                    {
                        this.Add();
                    }
                    else if (this.EnterKeyDown != null)
                    {
                        this.EnterKeyDown(sender, e);
                    }
                    return;
                // Page Down and Page Up move the popup selection by five. They are handled even
                // with no popup, so the caret never moves on these keys.
                case Keys.Next:
                    this.ToNext(5);
                    e.Handled = true;
                    return;
                case Keys.Prior:
                    this.ToNext(-5);
                    e.Handled = true;
                    return;
                default:
                    switch (e.KeyCode)
                    {
                        // Ctrl+S adds the thing, but only when no popup is open and EnterAdd
                        // allows adding.
                        case Keys.S:
                            if (this._host != null && this._host.Visible)
                            {
                                return;
                            }
                            if (!this.EnterAdd)
                            {
                                return;
                            }
                            if (!e.Control)
                            {
                                return;
                            }
                            this.Add();
                            return;
                        // Caret navigation abandons completion. The key is not handled, so the
                        // caret still moves.
                        case Keys.End:
                        case Keys.Home:
                        case Keys.Left:
                        case Keys.Right:
                            this.CloseDropDown(true);
                            break;
                        // Up and Down are always handled, so in this box they only move the popup
                        // selection and never the caret.
                        case Keys.Up:
                            this.ToNext(-1);
                            e.Handled = true;
                            return;
                        case Keys.Down:
                            this.ToNext(1);
                            e.Handled = true;
                            return;
                        default:
                            {
                                switch (e.KeyCode)
                                {
                                    // The key is not marked handled, so the space or comma is
                                    // still typed after the inserted completion.
                                    case Keys.Space:
                                    case Keys.Oemcomma:
                                        this.SetSelected(true);
                                        return;
                                    // In tag mode a period inserts the choice but leaves the popup
                                    // open.
                                    case Keys.Decimal:
                                    case Keys.OemPeriod:
                                        if (this._currMarkType != TextThingParse.emThingMarkType.Tag)
                                        {
                                            return;
                                        }
                                        this.SetSelected(false);
                                        return;
                                    // IME keys are left to the input method without affecting the
                                    // popup.
                                    case Keys.IMEConvert:
                                    case Keys.IMENonconvert:
                                    case Keys.IMEAccept:
                                    case Keys.IMEModeChange:
                                        break;
                                    case Keys.F5:
                                        if (!this.mAutoPopupEnable)
                                        {
                                            return;
                                        }
                                        this.ShowInputHelp();
                                        break;
                                    // F6 passes the current text to a full add form, only when
                                    // EnterAdd is on.
                                    case Keys.F6:
                                        if (!this.EnterAdd)
                                        {
                                            return;
                                        }
                                        this.OpenAddFrm();
                                        e.Handled = true;
                                        break;
                                    default:
                                        return;
                                }
                                return;
                            }
                    }
                    break;
            }
        }

        private void txtMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The full-width comma from Chinese input also confirms a tag. KeyDown sees it under a
            // different key code.
            if (this._currMarkType == TextThingParse.emThingMarkType.Tag && e.KeyChar == '，')
            {
                this.SetSelected(true);
            }
            // Stops Enter from inserting a line break into the multiline box. Line breaks come
            // only from wrapping.
            if (this.AutoHeight && e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Moving the selection does nothing unless the popup is actually visible.
        /// </summary>
        private void ToNext(int n)
        {
            if (this._host != null && this._host.Visible)
            {
                this._currPopup.Next(n);
            }
        }

        private void txtMain_Leave(object sender, EventArgs e)
        {
            this.ClosePopup();
        }

        private void txtMain_MouseClick(object sender, MouseEventArgs e)
        {
            this.CloseDropDown(true);
        }

        private void txtMain_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this._host != null && this._host.Visible)
            {
                // Scrolling up (positive Delta) moves to the previous item, and scrolling down
                // moves to the next.
                this._currPopup.Next((e.Delta > 0) ? -1 : 1);
            }
        }

        /// <summary>
        /// Also called from txtMain_Leave, so leaving the box closes every popup.
        /// </summary>
        public void ClosePopup()
        {
            this.CloseHelp();
            this.CloseDropDown(true);
        }

        private void Popup_Selected(object sender, EventArgs e)
        {
            this.SetSelected(true);
        }

        private void SetSelected(bool isClose)
        {
            // Nothing is inserted unless ShowDropDown has shown a popup and recorded a key.
            if (this._host == null || !this._host.Visible || this._key == null)
            {
                return;
            }
            // Example: with the caret at 10 and _key "we", keyStart is 8, so characters 8 and 9
            // are replaced.
            int keyStart = this.txtMain.SelectionStart - this._key.Length;
            string text = this._currPopup.SelectStr;
            bool forgetPopup = false;
            if (_currMarkType == TextThingParse.emThingMarkType.Alarm)
            {
                // Unless the text before the caret already ends with digits after a comma, "!" or
                // "/a.", "5" is prepended to the chosen alarm text.
                if (!Regex.IsMatch(this.txtMain.Text.Substring(0, this.txtMain.SelectionStart), "(,|，|\\!|/a\\.)\\d+[^,，\\d]*$"))
                {
                    text = "5" + this._currPopup.SelectStr;
                }
            }
            else if (_currMarkType == TextThingParse.emThingMarkType.Repeat)
            {
                // Except for "one" and "work", a repeat choice gets "1" prepended unless digits
                // already follow "*" or "/t.". Example: text ending in "*3x" keeps its own count.
                if ((text != "one" && text != "work") && !Regex.IsMatch(this.txtMain.Text.Substring(0, this.txtMain.SelectionStart), "(\\*|/t\\.)\\d+[^\\d]*$"))
                {
                    text = "1" + this._currPopup.SelectStr;
                }
                forgetPopup = true;
            }
            else if (_currMarkType == TextThingParse.emThingMarkType.Priority)
            {
                // Repeat and priority popups are forgotten on close, while others stay remembered
                // for re-filtering.
                forgetPopup = true;
            }
            // Assigning txtMain.Text directly leaves _isSet clear, so txtMain_TextChanged parses
            // the new text before the caret is restored below.
            this.txtMain.Text = this.txtMain.Text.Remove(keyStart, this._key.Length).Insert(keyStart, text);
            this.txtMain.SelectionStart = keyStart + text.Length;
            if (isClose)
            {
                this.CloseDropDown(forgetPopup);
            }
        }

        private void ShowDropDown(bool isNewRect)
        {
            if (base.DesignMode)
            {
                return;
            }
            if (this._currPopup == null)
            {
                return;
            }
            if (this._host == null)
            {
                // The host neither auto-closes nor takes focus, so the user keeps typing in
                // txtMain while the popup is shown.
                this._host = new AutoPopupControlHost(this);
                this._host.AutoClose = false;
                this._host.OpenFocused = false;
                this._host.BorderColor = base.BorderColorHover;
            }
            this._host.SetPopuoControl((Control)this._currPopup);
            int selectionStart = this.txtMain.SelectionStart;
            // The key is taken from the trimmed text before the caret for the current mark type,
            // and the popup is filtered by it.
            this._key = TextThingParse.GetKeyStr(this.txtMain.Text.Substring(0, selectionStart).Trim(), this._currMarkType);
            this._currPopup.BindData(this._key);
            // No match closes the popup but keeps it remembered, so further typing can re-filter
            // it.
            if (this._currPopup.SelectStr == string.Empty)
            {
                this.CloseDropDown(false);
                return;
            }
            if (isNewRect)
            {
                // Anchors the popup horizontally at the character just before the caret, with the
                // control's own client bounds for the rest.
                Point caretPoint = this.txtMain.GetPositionFromCharIndex(this.txtMain.SelectionStart - 1);
                Rectangle clientRectangle = base.ClientRectangle;
                this._currDropDownRect = new Rectangle(clientRectangle.Left + caretPoint.X, clientRectangle.Y, clientRectangle.Width, clientRectangle.Height);
            }
            this._host.Show(this._currDropDownRect);
            // Showing the host can disturb focus and selection, so the caret saved before showing
            // is put back.
            this.txtMain.Focus();
            this.txtMain.SelectionLength = 0;
            this.txtMain.SelectionStart = selectionStart;
        }

        private void CloseDropDown(bool isSetNULL)
        {
            if (this._host != null && this._host.Visible)
            {
                this._host.Close();
            }
            // When false, the popup stays remembered, so the default branch of txtMain_TextChanged
            // re-filters it on the next edit.
            if (isSetNULL)
            {
                this._currPopup = null;
            }
        }

        private void CloseHelp()
        {
            if (this.frmHelp != null && !this.frmHelp.IsDisposed)
            {
                this.frmHelp.Close();
            }
        }

        private void ShowInputHelp()
        {
            // A closed Form is disposed, so a new help form is made after each close.
            if (this.frmHelp == null || this.frmHelp.IsDisposed)
            {
                this.frmHelp = new FrmInputNote();
            }
            var bounds = Screen.GetWorkingArea(this);
            Point frmloaction = this.Parent.PointToScreen(this.Location);
            Point loaction = new Point();
            // The help form is centred above the control. Example: a control at screen X 100 and
            // width 441 with a 300-wide form gives X = 100 + 70 = 170.
            loaction.X = frmloaction.X + (this.Width - frmHelp.Width) / 2;
            loaction.Y = frmloaction.Y - frmHelp.Height;
            // Out of range horizontally, the form falls back to the control's left edge. If it
            // would start above the top of the screen, it goes below the control instead.
            if (loaction.X < bounds.X || loaction.X > bounds.Width)
            {
                loaction.X = frmloaction.X;
            }
            if (loaction.Y < 0)
            {
                loaction.Y = frmloaction.Y + Height;
            }
            frmHelp.Location = loaction;
            int caret = this.txtMain.SelectionStart;
            // Show is called only for a hidden form, with the parent form as owner. Repeated F5
            // just moves it.
            if (!this.frmHelp.Visible)
            {
                this.frmHelp.Show(this.FindForm());
            }
            this.txtMain.Focus();
            // Showing the help form moves focus, so focus and the caret return to txtMain.
            this.txtMain.SelectionStart = caret;
        }

        public void OpenAddFrm()
        {
            ThingHelper thingHelper = new ThingHelper();
            thingHelper.OpenAddChildFrom(this.FindForm(), this.CurrThingListParam, this.txtMain.Text.Trim());
        }

        public void Add()
        {
            // Stops when UserVerify reports the thing-count limit.
            if (UserVerify.IsOutThingsSum(this.FindForm()))
            {
                return;
            }
            if (this.Text.Trim() == string.Empty)
            {
                Tool.DisFrmMsg("事务必须有标题！", this.FindForm());
                this.Focus();
                return;
            }
            // Forgotten so that clearing the text afterwards cannot bring a popup back.
            this._currPopup = null;
            // TextThingParse turns the marks in the text into the thing's fields. A null result is
            // reported like an empty title.
            Thing thing = TextThingParse.Parse(this.Text);
            if (thing == null)
            {
                Tool.DisFrmMsg("事务必须有标题！", FindForm());
                return;
            }
            // Default folder, replaced below for folder, tree and thing lists by the list's
            // Factor.
            thing.ParentId = ConfigCenter.DefaultFolderId;
            switch (this.CurrThingListParam.ListType)
            {
                case emThingListType.Folder:
                case emThingListType.Tree:
                case emThingListType.Thing:
                    {
                        thing.ParentId = this.CurrThingListParam.Factor;
                        break;
                    }
                // In a tag list the new thing also gets a clone of that list's tag, unless the tag
                // is not in the cache.
                case emThingListType.Tag:
                    {
                        Tag tagById = TagSys.GetFromCacheById(this.CurrThingListParam.Factor);
                        if (thing.TagList == null)
                        {
                            thing.TagList = new System.Collections.Generic.List<Tag>();
                        }
                        if (tagById != null)
                        {
                            thing.TagList.Add(tagById.Clone());
                        }
                        break;
                    }
                // In date and schedule lists, a thing without a parsed start takes the list's
                // dates: the first with the day's default hour, and the second as its end.
                case emThingListType.Date:
                case emThingListType.Schedule:
                    {
                        if (!thing.DTStart.HasValue)
                        {
                            DateTime[] dates = this.CurrThingListParam.GetParamDate();
                            thing.DTStart = DateTimeSys.SetDayDefaultHour(dates[0]);
                            DateTime dt = dates[1];
                            thing.DTEnd = dt;
                        }
                        break;
                    }
            }
            ThingSys thingSys = new ThingSys();
            thing.SortNumber = thingSys.GetThingSortNum(thing.ParentId, null, 0);
            thing.setHasAlarm(thing.AlarmList != null && thing.AlarmList.Count > 0);
            thing.setHasRemark(ThingSys.HasBody(thing.Body));
            // Tag names are sorted and stored wrapped in commas. Example: tags "b" and "a" give
            // ",a,b,".
            if (thing.TagList != null && thing.TagList.Count > 0)
            {
                thing.Tags = ",";
                foreach (Tag tag2 in from k in thing.TagList
                                     orderby k.Name
                                     select k)
                {
                    thing.Tags = thing.Tags + tag2.Name + ",";
                }
            }
            if (thingSys.Add(thing))
            {
                // Cleared through the Text setter, so the resulting TextChanged does not open a
                // popup.
                this.Text = "";
                Tool.DisFrmMsg("添加事务成功", this.FindForm());
                return;
            }
            Tool.DisFrmMsg("添加事务失败", this.FindForm());
        }

        private void txtMain_Click(object sender, EventArgs e)
        {
            // Assigning and then clearing a value raises TextChanged twice even though the box
            // ends empty, which re-runs the height and popup handling.
            if (this.txtMain.Text.Trim() == "")
            {
                txtMain.Text = "d";
                txtMain.Text = "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Only overrides settings of the txtMain and panMain inherited from BtnTextbox, and wires
        /// its Click and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMain
            // 
            this.txtMain.ForeColor = System.Drawing.Color.FromArgb(35, 35, 35);
            this.txtMain.Location = new System.Drawing.Point(5, 6);
            this.txtMain.Multiline = true;
            this.txtMain.Size = new System.Drawing.Size(404, 22);
            this.txtMain.Click += new System.EventHandler(this.txtMain_Click);
            // 
            // panMain
            // 
            this.panMain.Padding = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.panMain.Size = new System.Drawing.Size(413, 28);
            // 
            // UcThingTextBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.IsDisBtnAll = true;
            this.Name = "UcThingTextBox";
            this.Size = new System.Drawing.Size(441, 30);
            this.txtMainMarginTop = 6;
            this.Load += new System.EventHandler(this.UcThingTextBox_Load);
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
