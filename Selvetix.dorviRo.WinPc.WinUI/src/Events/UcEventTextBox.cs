/*
 * Text box that watches what the user types for event markers and opens a matching pick list next
 * to the caret. Each keystroke asks EventTextParse which marker kind sits before the caret (alarm,
 * tag, repeat, time or priority). The matching popup is created on first use and filtered by the
 * key text after that marker, and the chosen entry is written back over that key. Keys and the
 * mouse wheel move through the list, commit a pick or close it. Enter either commits the pick,
 * parses the whole text into an Event and saves it through EventSys, or moves focus on. F5 shows
 * an input help window and F6 opens FrmAdd.
 */
namespace Selvetix.dorviRo.WinPc.WinUI.Events
{
     using Selvetix.dorviRo.WinPc.Entity;
     using Selvetix.dorviRo.WinPc.Sys;
     using Selvetix.dorviRo.WinPc.WinUI.Alarms;
     using Selvetix.dorviRo.WinPc.WinUI.Comm;
     using Selvetix.dorviRo.WinPc.WinUI.Controls;
     using Selvetix.dorviRo.WinPc.WinUI.EventList;
     using Selvetix.dorviRo.WinPc.WinUI.Properties;
     using Selvetix.dorviRo.WinPc.WinUI.Tags;
     using System;
     using System.ComponentModel;
     using System.Drawing;
     using System.Text.RegularExpressions;
     using System.Windows.Forms;


     /// <summary>
     ///    自动提取文本框控件.
     /// </summary>
     public sealed class UcEventTextBox : BtnTextbox
     {
          /// <summary>
          /// Single drop-down host, created the first time a popup is shown and reused for every
          /// marker kind.
          /// </summary>
          private AutoPopupControlHost _host;
          /// <summary>
          /// Each popup field is created lazily in txtMain_TextChanged and subscribed to Selected
          /// only once.
          /// </summary>
          private IAutoPopup _alarmPopup;
          private IAutoPopup _tagPopup;
          private IAutoPopup _repeatPopup;
          /// <summary>
          /// Popup currently in use, or null once a commit or close clears it; navigation and
          /// SetSelected act on it only while the host is visible.
          /// </summary>
          private IAutoPopup _currPopup;
          private IAutoPopup _timePopup;
          private IAutoPopup _prioPopup;

          /// <summary>
          /// Marker kind of _currPopup, used by SetSelected to decide whether to prefix a default
          /// number and by the key handlers for tag-only keys.
          /// </summary>
          private EventTextParse.emEventMarkType _currMarkType = EventTextParse.emEventMarkType.Nul;//当前显示
          /// <summary>
          /// Screen area of the last drop-down, kept so a refresh with isNewRect false leaves the
          /// list where it was.
          /// </summary>
          private Rectangle _currDropDownRect;//窗口位置
          /// <summary>
          /// Text between the marker and the caret, as found by GetKeyStr; SetSelected replaces
          /// exactly this many characters before the caret.
          /// </summary>
          private string _key = "";
          /// <summary>
          /// Set by the Text setter so that the TextChanged raised by a programmatic assignment is
          /// skipped once and opens no popup.
          /// </summary>
          private bool _isSet;
          private bool _enterAdd = true;
          private Tag _defTag;
          private DateTime? _defDTStart = null;

          private FrmInputNote frmHelp;
          private IContainer components;


          /// <summary>构造.</summary>
          public UcEventTextBox()
          {
               InitializeComponent();

               this.txtMain.TextChanged += new EventHandler(this.txtMain_TextChanged);
               this.txtMain.KeyDown += new KeyEventHandler(this.txtMain_KeyDown);
               this.txtMain.KeyPress += new KeyPressEventHandler(this.txtMain_KeyPress);
               this.txtMain.Leave += new EventHandler(this.txtMain_Leave);
               this.txtMain.MouseClick += new MouseEventHandler(this.txtMain_MouseClick);
               this.txtMain.MouseWheel += new MouseEventHandler(this.txtMain_MouseWheel);
          }


          /// <summary> Enter键是否添加</summary>
          [Description(" Enter键是否添加"), DefaultValue(true)]
          public bool EnterAdd
          {
               get { return this._enterAdd; }
               set { this._enterAdd = value; }
          }


          /// <summary>文本</summary>
          public override string Text
          {
               get
               {
                    string s = this.txtMain.Text.Trim();

                    if (null != this._defTag)
                         s += " #" + this._defTag.FullName;

                    if (this._defDTStart.HasValue)
                         s += " &" + this._defDTStart.Value.ToString("s");

                    return this.txtMain.Text.Trim();
               }
               set
               {
                    this._isSet = true;
                    this.txtMain.Text = value;
               }
          }

          /// <summary>默认标签</summary>
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          public Tag DefTag
          {
               get { return _defTag; }
               set { _defTag = value; }
          }

          /// <summary>默认日期</summary>
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          public DateTime? DefDTStart
          {
               get { return _defDTStart; }
               set { _defDTStart = value; }
          }

          /// <summary>弹出框是否为打开状态</summary>
          public bool IsPopupOpen
          {
               // True if the drop-down is showing or a help window exists that has not been
               // disposed.
               get { return (null != this._host && this._host.Visible) || 
                    (null != this.frmHelp && !this.frmHelp.IsDisposed); }
          }


          private void txtMain_TextChanged(object sender, EventArgs e)
          {
               if (this._isSet)
               {
                    this._isSet = false;
                    return;
               }

               // The marker kind is worked out from the full text and the caret position, so the
               // same text can open different lists depending on where the caret sits.
               switch (EventTextParse.ParseMarkType(this.txtMain.Text, this.txtMain.SelectionStart))
               {
                    case EventTextParse.emEventMarkType.Arl:
                         if (null == this._alarmPopup)
                         {
                              this._alarmPopup = new UcAlarmSimplePopup();
                              this._alarmPopup.Selected += new EventHandler(this.Popup_Selected);
                         }
                         this.SetCuurPopup(this._alarmPopup, EventTextParse.emEventMarkType.Arl);
                         break;
                    case EventTextParse.emEventMarkType.Tag:
                         if (null == this._tagPopup)
                         {
                              this._tagPopup = new UcTagSimplePopup(true);
                              this._tagPopup.Selected += new EventHandler(this.Popup_Selected);
                         }
                         this.SetCuurPopup(this._tagPopup, EventTextParse.emEventMarkType.Tag);
                         break;
                    case EventTextParse.emEventMarkType.Rrl:
                         if (null == this._repeatPopup)
                         {
                              this._repeatPopup = new UcRepeatSimplePopup();
                              this._repeatPopup.Selected += new EventHandler(this.Popup_Selected);
                         }
                         this.SetCuurPopup(this._repeatPopup, EventTextParse.emEventMarkType.Rrl);
                         break;
                    case EventTextParse.emEventMarkType.Time:
                         if (null == this._timePopup)
                         {
                              this._timePopup = new UcTimeSimplePopup();
                              this._timePopup.Selected += new EventHandler(this.Popup_Selected);
                         }
                         this.SetCuurPopup(this._timePopup, EventTextParse.emEventMarkType.Time);
                         break;
                    case EventTextParse.emEventMarkType.Prl:
                         if (null == this._prioPopup)
                         {
                              this._prioPopup = new UcPriorSimplePopup();
                              this._prioPopup.Selected += new EventHandler(this.Popup_Selected);
                         }
                         this.SetCuurPopup(this._prioPopup, EventTextParse.emEventMarkType.Prl);
                         break;

                    // End clears the current popup; any other kind keeps the current popup and
                    // only refilters it at its old position.
                    case EventTextParse.emEventMarkType.End:
                         this.CloseDropDown(true);
                         break;
                    default:
                         this.ShowDropDown(false);
                         break;
               }
          }

          private void SetCuurPopup(IAutoPopup p, EventTextParse.emEventMarkType t)
          {
               // Order matters: ShowDropDown reads both fields to get the key and bind the list.
               this._currPopup = p;
               this._currMarkType = t;
               this.ShowDropDown(true);
          }

          private void txtMain_KeyDown(object sender, KeyEventArgs e)
          {
               switch (e.KeyCode)
               {
                    case Keys.F4:
                    case Keys.Escape:
                         // F4 and Esc also close the help window, and Handled is set so the key
                         // goes no further.
                         this.ClosePopup();
                         e.Handled = true;
                         break;
                    case Keys.End:
                    case Keys.Home:
                    case Keys.Left:
                    case Keys.Right:
                         // Caret movement away from the key closes the list and forgets the popup.
                         this.CloseDropDown(true);
                         break;
                    case Keys.Down:
                         // Down/Up step one entry and PageDown/PageUp five. ToNext ignores them
                         // unless the list is visible, but Handled is set either way.
                         this.ToNext(1);
                         e.Handled = true;
                         break;
                    case Keys.Up:
                         this.ToNext(-1);
                         e.Handled = true;
                         break;
                    case Keys.PageDown:
                         this.ToNext(5);
                         e.Handled = true;
                         break;
                    case Keys.PageUp:
                         this.ToNext(-5);
                         e.Handled = true;
                         break;
                    case Keys.Oemcomma:
                    case Keys.Space:
                         // Comma or space commits the highlighted entry; Handled is left false
                         // here.
                         this.SetSelected(true);
                         break;
                    case Keys.Enter:
                         // With the list open, Enter commits the pick instead of adding the event.
                         if (null != this._host && this._host.Visible)
                              this.SetSelected(true);
                         else if (this.EnterAdd)
                              this.Add();
                         else
                              Selvetix.dorviRo.WinPc.WinUI.Comm.WUITool.ToNextControl(this, true);
                         break;
                    

                    case Keys.F5:
                         this.ShowInputHelp();
                         break;
                    case Keys.F6:
                         if (this.EnterAdd)
                         {
                              // FrmAdd receives the box's Text together with DefTag and
                              // DefDTStart.
                              this.OpenAddFrm();
                              e.Handled = true;
                         }
                         break;
                    case Keys.OemPeriod:
                    case Keys.Decimal:
                         // In tag mode a period inserts the current pick but keeps the list open
                         // (SetSelected(false)).
                         if (this._currMarkType == EventTextParse.emEventMarkType.Tag)
                              this.SetSelected(false);
                         break;
                    default:
                         break;
               }
          }

          private void txtMain_KeyPress(object sender, KeyPressEventArgs e)
          {
               // Inside a tag, this one character code also commits the pick, like the comma in
               // KeyDown.
               if (EventTextParse.emEventMarkType.Tag == this._currMarkType && 65292 == e.KeyChar)
                    this.SetSelected(true);
          }

          private void ToNext(int n)
          {
               if (null != this._host && this._host.Visible)
                    this._currPopup.Next(n);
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
               if (null == this._host || !this._host.Visible) return;

               // Wheel up (positive Delta) moves up one entry and wheel down moves down one.
               this._currPopup.Next(e.Delta > 0 ? -1 : 1);
          }


          /// <summary> 关闭弹出框 </summary>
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
               if (null == this._host || !this._host.Visible) return;

               // Start of the key in the text, e.g. caret 10 and key "abc" give si 7. Characters 7
               // to 9 are swapped for s and the caret ends at 7 + s.Length.
               int si = this.txtMain.SelectionStart - this._key.Length;
               string s = this._currPopup.SelectStr;
               bool isPos = false;
               switch (this._currMarkType)
               {
                    case EventTextParse.emEventMarkType.Arl:
                         // When the text before the caret has no digits right after an alarm
                         // marker, "5" is put in front of the pick. "meet !" gets the prefix,
                         // "meet !10" does not.
                         if (!Regex.IsMatch(this.txtMain.Text.Substring(0, this.txtMain.SelectionStart),
                              "(,|，|\\!|/a\\.)\\d+[^,，\\d]*$"))
                              s = "5" + this._currPopup.SelectStr;
                         break;
                    case EventTextParse.emEventMarkType.Rrl:
                         // Likewise a repeat pick other than "one" or "work" gets "1" in front
                         // unless digits already follow "*" or "/r.".
                         if (s != "one" && s != "work" &&
                              !Regex.IsMatch(
                              this.txtMain.Text.Substring(0, this.txtMain.SelectionStart),
                              "(\\*|/r\\.)\\d+[^\\d]*$"))
                              s = "1" + this._currPopup.SelectStr;
                         // Repeat and priority picks clear _currPopup when closing; alarm, tag and
                         // time picks keep it.
                         isPos = true;
                         break;
                    case EventTextParse.emEventMarkType.Prl:
                         isPos = true;
                         break;
                    default:
                         break;
               }

               this.txtMain.Text = this.txtMain.Text.Remove(si, this._key.Length).Insert(si, s);
               this.txtMain.SelectionStart = si + s.Length;

               if (isClose)
                    this.CloseDropDown(isPos);
          }


          #region DropDown类
          private void ShowDropDown(bool isNewRect)
          {
               // No popup is shown in the designer, and nothing happens until a marker has chosen
               // a popup.
               if (this.DesignMode) return;

               if (null == _currPopup)
                    return;

               if (null == _host)
               {
                    _host = new AutoPopupControlHost(this);
                    // AutoClose is off, so the list closes only through this control's key, mouse,
                    // leave and commit handlers.
                    _host.AutoClose = false;
                    _host.OpenFocused = false;
                    _host.BorderColor = this.BorderColorHover;
               }
               _host.SetPopuoControl((Control)(object)_currPopup);

               int si = this.txtMain.SelectionStart;
               // The key is taken from the trimmed text up to the caret, and the popup filters its
               // entries by it.
               this._key = EventTextParse.GetKeyStr(
                    this.txtMain.Text.Substring(0, si).Trim(), _currMarkType);
               this._currPopup.BindData(_key);
               // No match hides the host but keeps _currPopup, so the next keystroke can show the
               // list again.
               if (this._currPopup.SelectStr == string.Empty)
               {
                    this.CloseDropDown(false);
                    return;
               }
               if (isNewRect)
               {
                    // The new rectangle starts at the x of the character before the caret and
                    // takes its y and size from the control's client area.
                    Point p = this.txtMain.GetPositionFromCharIndex(this.txtMain.SelectionStart - 1);
                    Rectangle r = this.ClientRectangle;
                    this._currDropDownRect = new Rectangle(r.Left + p.X, r.Y, r.Width, r.Height);
               }

               _host.Show(_currDropDownRect);

               // 焦点
               this.txtMain.Focus();
               this.txtMain.SelectionLength = 0;
               this.txtMain.SelectionStart = si;
          }

          private void CloseDropDown(bool isSetNULL)
          {
               if (null != this._host && this._host.Visible)
                    this._host.Close();
               // Passing false only hides the list; passing true also forgets the popup, so later
               // keys find nothing to commit.
               if (isSetNULL) this._currPopup = null;
          }
          #endregion


          #region 示例窗口
          private void CloseHelp()
          {
               if (null != this.frmHelp && !this.frmHelp.IsDisposed)
                    this.frmHelp.Close();
          }

          private void ShowInputHelp()
          {
               if (null == this.frmHelp || this.frmHelp.IsDisposed)
                    this.frmHelp = new FrmInputNote();

               Rectangle workingArea = Screen.GetWorkingArea(this);
               Point point = this.Parent.PointToScreen(this.Location);
               Point point2 = new Point();
               // Centres the help window above the control. At screen (100,500), width 316, with a
               // 200×150 window, it lands at (158,350).
               point2.X = point.X + ((this.Width - this.frmHelp.Width) / 2);
               point2.Y = point.Y - this.frmHelp.Height;
               if ((point2.X < workingArea.X) || (point2.X > workingArea.Width))
               {
                    point2.X = point.X;
               }
               // If there is no room above, the window goes just below the control.
               if (point2.Y < 0)
               {
                    point2.Y = point.Y + this.Height;
               }
               this.frmHelp.Location = point2;
               // The caret is saved before Show and restored after it, because showing the window
               // may take focus from the text box.
               int oldSelStart = this.txtMain.SelectionStart;
               if (!this.frmHelp.Visible)
                    this.frmHelp.Show(this.FindForm());

               this.txtMain.Focus();
               this.txtMain.SelectionStart = oldSelStart;
          }
          #endregion


          /// <summary>打开添加窗口</summary>
          public void OpenAddFrm()
          {
               new FrmAdd(this.Text, this.DefTag, this.DefDTStart).Show();
          }


          /// <summary> 添加 </summary>
          public void Add()
          {
               string inputTxt = this.Text.Trim();
               if (inputTxt == string.Empty)
               {
                    WUITool.DisFrmMsg("事务必须有标题！", this.FindForm());
                    this.Focus();
                    return;
               }

               // Forgets any open pick, so keys pressed while saving do not write into the text.
               this._currPopup = null;

               // The parse combines the typed text with the default tag and start date. A null
               // result is reported the same way as an empty title.
               Event evIns = new EventTextParse().Parse(this.Text, this._defTag, this._defDTStart);
               if (null == evIns)
               {
                    WUITool.DisFrmMsg("事务必须有标题！", this.FindForm());
                    return;
               }


               Event evUpd = null;
               RRule ru = null;
               FrmEventMain fm = this.GetAddDockForm();
               if (null != fm)
                    fm.GetSetEvent(ref evUpd, ref ru);

               if (new EventSys().Add(evUpd, evIns, ru))
               {
                    // Goes through the Text setter, so clearing the box opens no popup.
                    this.Text = "";
                    if (null != fm)
                         fm.ClearAdd();
                    WUITool.DisFrmMsg("添加事务成功", this.FindForm());
               }
               else
                    WUITool.DisFrmMsg("添加事务失败", this.FindForm());
          }
          /// <summary>取得打开当前控件窗口的父窗口</summary>
          private FrmEventMain GetAddDockForm()
          {
               Form form = this.FindForm();
               // Only an FrmEvList whose parent's form is an FrmEventMain qualifies; any other
               // host gives null, and the event is added with no update or rule.
               if (form.GetType() != typeof(FrmEvList))
                    return null;

               if (form.Parent == null) return null;

               Form form2 = form.Parent.FindForm();
               if (((form2 == null) || (form2.GetType() != typeof(FrmEventMain))))
                    return null;

               return (FrmEventMain)form2;
          }


          #region Windows 窗体设计器生成的代码

          /// <summary>
          /// 清理所有正在使用的资源。
          /// </summary>
          protected override void Dispose(bool disposing)
          {
               if (disposing)
                    if (null != components)
                         components.Dispose();

               base.Dispose(disposing);
          }

          #region 组件设计器生成的代码
          /// <summary> 
          /// 设计器支持所需的方法 - 不要使用代码编辑器修改
          /// 此方法的内容。
          /// </summary>
          private void InitializeComponent()
          {
               this.SuspendLayout();
               // 
               // txtMain
               // 
               this.txtMain.Size = new System.Drawing.Size(290, 14);
               // 
               // UcEventTextBox
               // 
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
               this.IsDisBtnAll = true;
               this.Name = "UcEventTextBox";
               this.Size = new System.Drawing.Size(316, 22);
               this.ResumeLayout(false);

          }
          #endregion
          #endregion
     }
}
