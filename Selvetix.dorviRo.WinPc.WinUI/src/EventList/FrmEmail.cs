/*
 * Composes and sends an HTML email: the subject and body given to the constructor are put into the
 * form on Load, the body is edited in wb, and btnSend passes the subject, wb.Html and the
 * normalized recipient string to EmailSys. Recipients are typed in txtEmail with autocomplete:
 * every text change takes the fragment after the last separator before the caret as _key, binds it
 * into _timePopup and shows the popup under the caret through _host. Keys, the mouse wheel and the
 * popup's Selected event then move or accept a suggestion, and accepting one swaps _key for the
 * popup's SelectStr. The panAddress panel lists stored addresses from EmailSys as check boxes that
 * add addresses to txtEmail or remove them from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    /// <summary>
    /// 发送Email
    /// </summary>
    public sealed partial class FrmEmail : Form
    {
        /// <summary>
        /// Held until Load, because wb.Load() must run before the editor's Html can be set.
        /// </summary>
        private string _subject;
        private string _body;

        /// <summary>
        /// Created on the first ShowDropDown call and null before it, so every handler checks it
        /// for null before use.
        /// </summary>
        private AutoPopupControlHost _host;
        private IAutoPopup _timePopup;
        /// <summary>
        /// The fragment being typed, set by ShowDropDown; SetSelected replaces exactly this many
        /// characters before the caret. The popup is shown only after a non-empty fragment is
        /// found, so this is set whenever the popup is visible.
        /// </summary>
        private string _key;

        /// <summary>
        /// 初始化此类的新实例
        /// </summary>
        /// <param name="subject">邮件主题</param>
        /// <param name="body">邮件内容</param>
        public FrmEmail(string subject, string body)
        {
            InitializeComponent();

            _subject = subject;
            _body = body;

            txtEmail.TextChanged += new EventHandler(txtEmail_TextChanged);
            txtEmail.KeyDown += new KeyEventHandler(txtEmail_KeyDown);
            txtEmail.Leave += new EventHandler(txtEmail_Leave);
            txtEmail.KeyPress += new KeyPressEventHandler(txtEmail_KeyPress);
            txtEmail.MouseClick += new MouseEventHandler(txtEmail_MouseClick);
            txtEmail.MouseWheel += new MouseEventHandler(txtEmail_MouseWheel);

            // The suggestion popup exists from the start but stays hidden until ShowDropDown finds
            // a match.
            _timePopup = new UcEmailPopup();
            _timePopup.Selected += new EventHandler(Popup_Selected);
        }
        #region====Dispose=========
        protected override void Dispose(bool disposing)
        {
            wb.Dispose();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region====窗体级事件=========
        private void FrmEmail_Load(object sender, EventArgs e)
        {
            panAddress.Visible = false;
            lblMsg.Text = "";
            // The editor is loaded before its Html is assigned below, and lblMsg's design-time
            // placeholder text is cleared above.
            wb.Load();
            this.txtSubject.Text = _subject;
            this.wb.Html = _body;
        }

        #endregion

        #region====触发事件=========
        private void btnSend_Click(object sender, EventArgs e)
        {
            panAddress.Visible = false;
            var emailAddress = txtEmail.Text.Trim().Replace(",", ";").Replace("，", ";").Replace("；", ";");
            // Only a length check: anything of three or more characters passes, and the address
            // format is not checked here.
            if (emailAddress.Length < 3)
            {
                txtEmail.Focus();
                txtEmail.SelectAll();
                WUITool.DisFrmMsg("请填写Email地址", this);

                return;
            }

            var subject = txtSubject.Text.Trim();
            if (subject == String.Empty)
            {
                txtSubject.Focus();
                WUITool.DisFrmMsg("请填写邮件标题", this);

                return;
            }


            lblMsg.Text = "正在发送邮件...";
            this.Cursor = Cursors.WaitCursor;
            btnSend.Enabled = false;
            // DoEvents lets the status text, wait cursor and disabled button repaint before the
            // synchronous SendEmail call blocks the UI thread.
            Application.DoEvents();


            string err;
            // The body sent is the edited wb.Html, not the original _body; on failure err carries
            // the text shown in the error box.
            if (EmailSys.GetInstance().SendEmail(subject, wb.Html, emailAddress, out err))
            {
                lblMsg.Text = "";
                // Only the recipients are cleared on success, so the same subject and body can be
                // sent to others.
                txtEmail.Text = "";

                WUITool.DisFrmMsg("发送成功", this);
            }
            else
            {
                lblMsg.Text = "";
                MessageBoxMy.WinMsg(this, "发送失败！" + err, MessageBoxIcon.Error);
            }

            btnSend.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        private void FrmEmail_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so this runs before the focused control; Escape first
            // hides the address panel, then the autocomplete popup, and closes the form only when
            // neither is open.
            if (e.KeyCode == Keys.Escape)
            {
                if (panAddress.Visible)
                {
                    panAddress.Visible = false;
                    return;
                }
                if (_host != null && _host.Visible)
                {
                    CloseDropDown();
                    return;
                }

                Close();
                return;
            }

            // Alt+E toggles the address panel, as the lnkPerson link does.
            if (e.Alt && e.KeyCode == Keys.E)
            {
                lnkPerson_Click(sender, EventArgs.Empty);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BindChkAddress()
        {
            // Rebuilt from EmailSys's current EmailAddressLs, so every item starts unchecked.
            clbAddress.Items.Clear();

            clbAddress.Items.AddRange(EmailSys.GetInstance().EmailAddressLs.ToArray());
        }

        private void lnkClosePanAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            panAddress.Visible = false;
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the new state is read from
        /// e.NewValue.
        /// </summary>
        private void clbAddress_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var val = clbAddress.Items[e.Index].ToString();
            var addr = txtEmail.Text.Trim();

            if (e.NewValue == CheckState.Checked)
            {
                // Matching is case-insensitive and by whole address, so an address already
                // present is not added again.
                if (addr.Replace(",", ";").Replace("，", ";").Replace("；", ";").Split(';')
                    .Any(a => string.Equals(a.Trim(), val, StringComparison.OrdinalIgnoreCase))) return;

                txtEmail.Text = addr == String.Empty ? val + ";"
                    : addr.EndsWith(";") || addr.EndsWith(",") ? addr + val + ";" : addr + ";" + val + ";";
            }
            else
            {
                txtEmail.Text = addr.Replace(val + ";", "").Replace(val, "");
                // A single leftover character, such as a lone ';', is cleared.
                if (txtEmail.Text.Trim().Length == 1) txtEmail.Text = "";
            }
        }

        private void lnkPerson_Click(object sender, EventArgs e)
        {
            if (panAddress.Visible)
            {
                panAddress.Visible = false;
                return;
            }

            BindChkAddress();
            panAddress.Visible = true;
        }

        private void txtSubject_Enter(object sender, EventArgs e)
        {
            panAddress.Visible = false;
        }

        private void lnkDel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (clbAddress.CheckedItems.Count < 1)
            {
                WUITool.DisFrmMsg("没有选中的Email", this);
                return;
            }
            // The checked addresses are removed from EmailSys's own list object, matched by their
            // string value; UpdateEmailList is then called and the check list is rebuilt from the
            // result.
            var addr = EmailSys.GetInstance().EmailAddressLs;
            foreach (var item in clbAddress.CheckedItems)
            {
                addr.Remove(item.ToString());
            }
            EmailSys.GetInstance().UpdateEmailList();

            BindChkAddress();
            WUITool.DisFrmMsg("删除成功", this);
        }
        #endregion

        #region====收件人下拉框相关事件=========
        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            // Each edit, including text set by code, recomputes the fragment and shows or hides
            // the popup.
            ShowDropDown();
        }

        private void txtEmail_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress comes before the character is inserted, so the suggestion replaces the
            // fragment first and the separator then lands at the new caret, just after the
            // inserted address.
            if (e.KeyChar == ';' || e.KeyChar == ',') SetSelected();
        }

        private void txtEmail_KeyDown(object sender, KeyEventArgs e)
        {
            // Down/Up move the popup selection by one and PageDown/PageUp by five, and marking
            // them handled keeps the text box from acting on them; caret-moving keys only close
            // the popup, and Enter accepts the suggestion.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                case Keys.F4:
                    CloseDropDown();
                    e.Handled = true;
                    break;
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Right:
                    CloseDropDown();
                    break;
                case Keys.Down:
                    ToNext(1);
                    e.Handled = true;
                    break;
                case Keys.Up:
                    ToNext(-1);
                    e.Handled = true;
                    break;
                case Keys.Next:
                    ToNext(5);
                    e.Handled = true;
                    break;
                case Keys.Prior:
                    ToNext(-5);
                    e.Handled = true;
                    break;
                case Keys.Return:
                    SetSelected();
                    break;
                default:
                    break;
            }
        }

        private void ToNext(int n)
        {
            // Navigation applies only while the popup is shown.
            if (_host != null && _host.Visible) _timePopup.Next(n);
        }

        private void txtEmail_Leave(object sender, EventArgs e)
        {
            CloseDropDown();
        }

        private void txtEmail_MouseClick(object sender, MouseEventArgs e)
        {
            CloseDropDown();
        }

        private void txtEmail_MouseWheel(object sender, MouseEventArgs e)
        {
            if (_host == null || !_host.Visible) return;

            // Wheel up (positive Delta) moves the selection up one item; wheel down moves it down
            // one.
            _timePopup.Next(e.Delta > 0 ? -1 : 1);
        }

        private void Popup_Selected(object sender, EventArgs e)
        {
            SetSelected();
        }

        #endregion

        #region====方法或函数块=========
        private void SetSelected()
        {
            if (_host == null || !_host.Visible) return;

            var begin = txtEmail.SelectionStart - _key.Length;

            var format = _timePopup.SelectStr;

            // Assigning Text raises TextChanged and so re-enters ShowDropDown; the CloseDropDown
            // below hides whatever that call leaves open.
            txtEmail.Text = txtEmail.Text.Remove(begin, _key.Length).Insert(begin, format);
            txtEmail.SelectionStart = begin + format.Length;

            CloseDropDown();
        }

        private void ShowDropDown()
        {
            if (this.DesignMode) return;

            if (_timePopup == null) return;

            // Built once and reused; OpenFocused false keeps focus in txtEmail while typing, and
            // AutoClose false leaves closing to this form's handlers.
            if (_host == null)
            {
                _host = new AutoPopupControlHost(txtEmail);
                _host.AutoClose = false;
                _host.OpenFocused = false;
                _host.BorderColor = Color.Silver;
                _host.SetPopuoControl((Control)_timePopup);
            }

            var currentIndex = txtEmail.SelectionStart;
            var currentPre = txtEmail.Text.Substring(0, txtEmail.SelectionStart).TrimStart()
                .Replace("；", ";").Replace(",", ";").Replace("，", ";");
            var index = currentPre.LastIndexOf(';');
            _key = index < 0 ? currentPre : currentPre.Substring(index + 1); //当前输入的关键字

            // An empty or blank fragment, as right after a separator, hides the popup.
            if (_key.Trim() == String.Empty)
            {
                CloseDropDown();
                return;
            }

            _timePopup.BindData(_key.Trim());
            // An empty SelectStr after binding means nothing matched the fragment.
            if (_timePopup.SelectStr == String.Empty)
            {
                CloseDropDown();
                return;
            }

            //获取当前光标所在的x值
            var pos = txtEmail.GetPositionFromCharIndex(txtEmail.SelectionStart - 1);
            var rect = txtEmail.ClientRectangle;
            // The client rectangle is shifted right by the caret's X so the popup opens under the
            // word being typed; SelectionStart - 1 above is at least 0, because a non-empty _key
            // means the caret is past at least one character.
            var rectSel = new Rectangle(rect.Left + pos.X, rect.Y, rect.Width, rect.Height);

            _host.Show(rectSel);

            // Showing the popup can move focus or the selection, so focus and the caret position
            // saved in currentIndex are restored.
            txtEmail.Focus();
            txtEmail.SelectionLength = 0;
            txtEmail.SelectionStart = currentIndex;
        }

        private void CloseDropDown()
        {
            if (_host != null && _host.Visible) _host.Close();
        }
        #endregion
    }
}
