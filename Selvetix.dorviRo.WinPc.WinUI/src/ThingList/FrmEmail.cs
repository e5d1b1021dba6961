/*
 * Composes and sends an HTML email. The constructor keeps the subject and body, and the Shown
 * handler loads them into the UcHtmlEdit editor once the editor reports Complete. The recipient
 * box accepts addresses separated by ASCII or full-width commas and semicolons, and it has two
 * helpers: a toggled panel of stored EmailSys addresses, where checking adds text and unchecking
 * removes it, and an autocomplete popup driven by the segment before the caret. Escape closes the
 * panel, then the popup, then the form, in that order. Sending passes the normalized recipient
 * string and the editor HTML to EmailSys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public sealed partial class FrmEmail : Form
    {
        private string _subject;
        private string _body;
        /// <summary>
        /// Created on the first ShowDropDown and null until then, so every method that touches it
        /// checks for null and Visible first.
        /// </summary>
        private AutoPopupControlHost _host = null;
        private IAutoPopup _timePopup;
        /// <summary>
        /// The raw, untrimmed segment typed after the last separator; SetSelected replaces exactly
        /// this many characters before the caret.
        /// </summary>
        private string _key;

        public FrmEmail(string subject, string body)
        {
            InitializeComponent();

            _subject = subject;
            _body = body;

            this.txtEmail.TextChanged += new EventHandler(txtEmail_TextChanged);
            this.txtEmail.KeyDown += new KeyEventHandler(txtEmail_KeyDown);
            this.txtEmail.Leave += new EventHandler(txtEmail_Leave);
            this.txtEmail.KeyPress += new KeyPressEventHandler(txtEmail_KeyPress);
            this.txtEmail.MouseClick += new MouseEventHandler(txtEmail_MouseClick);
            this.txtEmail.MouseWheel += new MouseEventHandler(txtEmail_MouseWheel);
            // One popup instance is reused for the form's lifetime; its Selected event sends mouse
            // picks through the same SetSelected path as Enter and the separator keys.
            _timePopup = new UcEmailPopup();
            _timePopup.Selected += new EventHandler(Popup_Selected);
            // Clears the designer placeholder text "msg" so the status line starts blank.
            this.lblMsg.Text = "";
        }

       

    

        private void FrmEmail_Load(object sender, EventArgs e)
        {
            this.panAddress.Visible = false;
        }

        private void FrmEmail_Shown(object sender, EventArgs e)
        {
            // The message loop is pumped until the editor reports Complete, because the HTML is
            // set only after that point.
            this.wb.Load();
            this.txtSubject.Text = _subject;
            while (wb.ReadyState!=WebBrowserReadyState.Complete)
            {
                Application.DoEvents();
            }
            bool isErr = false;
            var s= new ShareHelper().BodyImageToBase64(_body, out isErr);
            // When image conversion reports an error, a note is appended advising the reader to
            // open the mail on the mailbox website.
            if (isErr)
            {
                s = s + "<br/><p>如邮件中的图片，在Email客户端不正常显示，可使用邮箱的网站查看邮件</p>";
            }
            wb.SetImageBase64Html(s);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            panAddress.Visible = false;
            string receiveEmail = this.txtEmail.Text.Trim().Replace(",", ";").Replace("，", ";").Replace("；", ";");
            // Only length is checked here; anything of three or more characters is passed on.
            if (receiveEmail.Length<3)
            {
                this.txtEmail.Focus();
                this.txtEmail.SelectAll();
                Comm.Tool.DisFrmMsg("请填写Email地址", this);
                return;
            }

            string subject = this.txtSubject.Text.Trim();
            if (subject == string.Empty)
            {
                this.txtSubject.Focus();
                Comm.Tool.DisFrmMsg("请填写邮件标题", this);
                return;
            }
      
            lblMsg.Text = "正在发送邮件...";
            this.Cursor = Cursors.WaitCursor;
            btnSend.Enabled = false;
            // Lets the status text, cursor and disabled button repaint before the blocking
            // SendEmail call.
            Application.DoEvents();
            string errMsg;
            if (EmailSys.GetInstance().SendEmail(subject, wb.Html, receiveEmail,out errMsg))
            {
                lblMsg.Text = "";
                // On success only the recipients are cleared, so the same subject and body can be
                // sent again to others.
                this.txtEmail.Text = "";
                Comm.Tool.DisFrmMsg("发送成功", this);
            }
            else
            {
                lblMsg.Text = "";
                MessageBoxMy.WinMsg(this, "发送失败！" + errMsg, MessageBoxIcon.Error);
            }
            btnSend.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        private void FrmEmail_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so this runs before the recipient box's own
            // KeyDown handler.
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
                this.Close();
            }
            else if (e.Alt && e.KeyCode == Keys.E)
            {
                lnkPerson_Click(sender, EventArgs.Empty);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void BindChkAddress()
        {
            this.clbAddress.Items.Clear();
            this.clbAddress.Items.AddRange(EmailSys.GetInstance().EmailAddressLs.ToArray());
        }

        private void lnkClosePanAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            panAddress.Visible = false;
        }

        private void clbAddress_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the check state changes, so e.NewValue gives the state
            // being set.
            string s = this.clbAddress.Items[e.Index].ToString();
            string t = txtEmail.Text.Trim();
            if (e.NewValue == CheckState.Checked)
            {
                // Matching is case-insensitive and by whole address, so an address already present
                // in the box is not added twice.
                if (t.Replace(",", ";").Replace("，", ";").Replace("；", ";").Split(';')
                    .Any(a => string.Equals(a.Trim(), s, StringComparison.OrdinalIgnoreCase)))
                {
                    return;
                }
                txtEmail.Text = t == string.Empty
                                ? s + ";"
                                : (t.EndsWith(";") || t.EndsWith(","))
                                    ? t + s + ";"
                                    : t + ";" + s + ";";
            }
            else
            {
                txtEmail.Text = t.Replace(s + ";", "").Replace(s, "");
                // A lone leftover character, such as a bare ";", is treated as empty.
                if (txtEmail.Text.Trim().Length == 1)
                {
                    txtEmail.Text = "";
                }
            }
        }

        private void lnkPerson_Click(object sender, EventArgs e)
        {
            if (panAddress.Visible)
            {
                panAddress.Visible = false;
                return;
            }
            // Rebinding clears Items, so every check mark is reset each time the panel opens.
            BindChkAddress();
            panAddress.Visible = true;
        }

        private void txtSubject_Enter(object sender, EventArgs e)
        {
            panAddress.Visible = false;
        }

        #region 删除

        private void lnkDel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (clbAddress.CheckedItems.Count < 1)
            {
                Comm.Tool.DisFrmMsg("没有选中的Email", this);
                return;
            }

            // Each checked address is removed by value from the list returned by EmailAddressLs,
            // then UpdateEmailList is called and the panel is rebound from EmailAddressLs.
            IList<string> ls = EmailSys.GetInstance().EmailAddressLs;

            foreach (var s in clbAddress.CheckedItems)
            {
                ls.Remove(s.ToString());
            }
            EmailSys.GetInstance().UpdateEmailList();
            BindChkAddress();
            Comm.Tool.DisFrmMsg("删除成功", this);
        }
        #endregion

        #region 联想

        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            // Every edit, typed or programmatic, reruns the search against the text before the
            // caret.
            ShowDropDown();
        }

        private void txtEmail_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress comes before the character is inserted, so the suggestion is swapped in
            // first and the typed separator lands after it.
            if (e.KeyChar == ';' || e.KeyChar == ',')
            {
                this.SetSelected();
            }
        }

        private void txtEmail_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                case Keys.F4:
                    this.CloseDropDown();
                    e.Handled = true;
                    break;
                case Keys.Enter:
                    // Enter is not marked handled, unlike the navigation keys.
                    this.SetSelected();
                    break;
                case Keys.End:
                case Keys.Home:
                case Keys.Right:
                case Keys.Left:
                    this.CloseDropDown();
                    break;
                case Keys.Down:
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
            }
        }

        /// <summary>
        /// Positive n moves down the suggestions and negative n moves up: Down/Up pass ±1 and
        /// PageDown/PageUp pass ±5. Nothing happens while the popup is hidden.
        /// </summary>
        private void ToNext(int n)
        {
            if (_host != null && _host.Visible)
            {
                _timePopup.Next(n);
            }
        }

        private void txtEmail_Leave(object sender, EventArgs e)
        {
            this.CloseDropDown();
        }

        private void txtEmail_MouseClick(object sender, MouseEventArgs e)
        {
            this.CloseDropDown();
        }

        private void txtEmail_MouseWheel(object sender, MouseEventArgs e)
        {
            if (_host == null || !_host.Visible)
            {
                return;
            }
            // A positive Delta (wheel rolled up) moves the selection up by one.
            _timePopup.Next(e.Delta > 0 ? -1 : 1 );
        }

        private void Popup_Selected(object sender, EventArgs e)
        {
            SetSelected();
        }

        private void SetSelected()
        {
            if (_host == null || !_host.Visible)
            {
                return;
            }

            int start = this.txtEmail.SelectionStart - _key.Length;
            string s = _timePopup.SelectStr;
            // Setting Text raises TextChanged, which reruns ShowDropDown and overwrites _key, so
            // start and s are read beforehand.
            this.txtEmail.Text = this.txtEmail.Text.Remove(start, _key.Length).Insert(start, s);
            this.txtEmail.SelectionStart = start + s.Length;
            CloseDropDown();
        }


        private void ShowDropDown()
        {
            if (this.DesignMode)
            {
                return;
            }

            if (_timePopup == null)
            {
                return;
            }

            if (this._host == null)
            {
                // AutoClose and OpenFocused are off so the popup stays open and keyboard focus
                // remains in the recipient box while the user types.
                this._host = new AutoPopupControlHost(this.txtEmail);
                this._host.AutoClose = false;
                this._host.OpenFocused = false;
                this._host.BorderColor = Color.Silver ;

                this._host.SetPopuoControl((Control)_timePopup);

            }

            int pos = this.txtEmail.SelectionStart;
            string s = this
                .txtEmail.Text.Substring(0, this.txtEmail.SelectionStart)
                .TrimStart()
                .Replace("；", ";")
                .Replace(",", ";")
                .Replace("，", ";");
            int last = s.LastIndexOf(';');
            _key = last < 0 ? s : s.Substring(last + 1);
            if (_key.Trim() == string.Empty)
            {
                CloseDropDown();
                return;
            }

            _timePopup.BindData(_key.Trim());
            // An empty SelectStr after binding means nothing matched the key.
            if (_timePopup.SelectStr == string.Empty)
            {
                this.CloseDropDown();
                return;
            }

            // The popup's left edge follows the character just before the caret, and its size
            // matches the box's client area.
            Point poi = this.txtEmail.GetPositionFromCharIndex(this.txtEmail.SelectionStart - 1);
            Rectangle r = this.txtEmail.ClientRectangle;
            Rectangle rect = new Rectangle(r.Left + poi.X, r.Y, r.Width, r.Height);

            _host.Show(rect);

            // Showing the host can move focus or the selection, so focus and the caret position
            // saved in pos are restored.
            this.txtEmail.Focus();
            this.txtEmail.SelectionLength = 0;
            this.txtEmail.SelectionStart = pos;

        }

        private void CloseDropDown()
        {
            if (_host!=null && _host.Visible)
            {
                _host.Close();
            }
        }
        #endregion
    }
}
