using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Controls;

namespace Selvetix.dorviRo.WinPc.WinUI.Tags
{
    /// <summary>
    /// 标签输入框：多个标签用逗号分隔，输入时下拉提示已有的标签
    /// </summary>
    public sealed partial class UcTagsTextBox : UserControl
    {
        private static readonly char[] SEPARATORS = new char[] { ',', '，', ';', '；' };

        private AutoPopupControlHost _host;
        private ListBox _lstTag;

        public UcTagsTextBox()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 输入的标签完整名称，没有时为 null
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> TagsName
        {
            get
            {
                List<string> ls = new List<string>();
                foreach (string s in txtMain.Text.Split(SEPARATORS))
                {
                    string name = s.Trim();
                    if (name != "" && !ls.Contains(name))
                    {
                        ls.Add(name);
                    }
                }
                return ls.Count < 1 ? null : ls;
            }
            set
            {
                txtMain.Text = value == null ? "" : string.Join(",", value.ToArray());
                ClosePopup();
            }
        }

        /// <summary>
        /// 提示框是否打开
        /// </summary>
        [Browsable(false)]
        public bool PopupVisible
        {
            get { return _host != null && _host.Visible; }
        }

        #endregion

        #region 提示框

        /// <summary>
        /// 关闭提示框
        /// </summary>
        public void ClosePopup()
        {
            if (PopupVisible)
            {
                _host.Close();
            }
        }

        /// <summary>
        /// The name being typed: the text after the last separator before the caret.
        /// </summary>
        private string GetKey()
        {
            string s = txtMain.Text.Substring(0, txtMain.SelectionStart);
            return s.Substring(s.LastIndexOfAny(SEPARATORS) + 1).Trim();
        }

        private void ShowPopup()
        {
            string key = GetKey();
            if (key == "")
            {
                ClosePopup();
                return;
            }
            List<string> names = new List<string>();
            FindTags(TagSys.TagCache, key, names);
            if (names.Count < 1)
            {
                ClosePopup();
                return;
            }
            if (_host == null)
            {
                _lstTag = new ListBox();
                _lstTag.BorderStyle = BorderStyle.None;
                _lstTag.IntegralHeight = false;
                _lstTag.Click += new EventHandler(lstTag_Click);
                _host = new AutoPopupControlHost(this);
                _host.SetPopuoControl(_lstTag);
                // The caret stays in the text box; the arrow keys move the list from there.
                _host.OpenFocused = false;
                _host.AutoClose = false;
            }
            _lstTag.Items.Clear();
            _lstTag.Items.AddRange(names.ToArray());
            _lstTag.SelectedIndex = 0;
            _lstTag.Size = new System.Drawing.Size(this.Width, Math.Min(150, names.Count * _lstTag.ItemHeight + 4));
            if (!_host.Visible)
            {
                _host.Show();
            }
            else
            {
                _host.Size = new System.Drawing.Size(_lstTag.Width + 2, _lstTag.Height + 2);
            }
        }

        /// <summary>
        /// General tags whose full name contains the key, ignoring case.
        /// </summary>
        private static void FindTags(Tag parent, string key, IList<string> names)
        {
            foreach (Tag t in parent.ChildTags)
            {
                if (t.TagType == emTagType.General && t.FullName.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    names.Add(t.FullName);
                }
                FindTags(t, key, names);
            }
        }

        /// <summary>
        /// Puts the chosen name in place of the one being typed.
        /// </summary>
        private void SelectTag()
        {
            if (_lstTag.SelectedItem == null)
            {
                return;
            }
            string before = txtMain.Text.Substring(0, txtMain.SelectionStart);
            string after = txtMain.Text.Substring(txtMain.SelectionStart);
            before = before.Substring(0, before.LastIndexOfAny(SEPARATORS) + 1) + _lstTag.SelectedItem.ToString() + ",";
            ClosePopup();
            txtMain.Text = before + after;
            txtMain.SelectionStart = before.Length;
            // Setting the text reopened the list for the name just put in.
            ClosePopup();
            txtMain.Focus();
        }

        private void lstTag_Click(object sender, EventArgs e)
        {
            SelectTag();
        }

        #endregion

        private void txtMain_TextChanged(object sender, EventArgs e)
        {
            if (txtMain.Focused)
            {
                ShowPopup();
            }
        }

        private void txtMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (!PopupVisible)
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Up:
                    _lstTag.SelectedIndex = _lstTag.SelectedIndex > 0 ? _lstTag.SelectedIndex - 1 : _lstTag.Items.Count - 1;
                    e.Handled = true;
                    break;
                case Keys.Down:
                    _lstTag.SelectedIndex = _lstTag.SelectedIndex < _lstTag.Items.Count - 1 ? _lstTag.SelectedIndex + 1 : 0;
                    e.Handled = true;
                    break;
                case Keys.Enter:
                    SelectTag();
                    e.Handled = e.SuppressKeyPress = true;
                    break;
                case Keys.Escape:
                    ClosePopup();
                    e.Handled = true;
                    break;
            }
        }

        private void txtMain_Leave(object sender, EventArgs e)
        {
            // Focus going to the list under the mouse is a pick, not leaving.
            if (PopupVisible && _host.Bounds.Contains(Cursor.Position))
            {
                return;
            }
            ClosePopup();
        }
    }
}
