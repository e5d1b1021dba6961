using System;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    /// <summary>
    /// 事情内容(备注)编辑器。
    /// The editing surface is a RichTextBox holding the note as text, because a WebBrowser has no
    /// engine under Mono. Html keeps the HTML that was loaded as long as the text is unedited;
    /// text edited by the user is returned as simple HTML paragraphs.
    /// </summary>
    public sealed class UcHtmlEdit : RichTextBox
    {
        /// <summary>
        /// 最后载入的HTML
        /// </summary>
        private string _html = "";
        /// <summary>
        /// 载入HTML时显示的文本，用于判断是否被编辑过
        /// </summary>
        private string _loadedText = "";
        private WebBrowserReadyState _readyState = WebBrowserReadyState.Uninitialized;

        public UcHtmlEdit()
        {
            this.BorderStyle = BorderStyle.None;
        }

        #region 属性

        /// <summary>
        /// 内容的HTML
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Html
        {
            get
            {
                // Unedited text gives back the HTML exactly as it was loaded, images and
                // formatting included.
                if (this.Text == _loadedText)
                {
                    return _html;
                }
                return TextToHtml(this.Text);
            }
            set
            {
                _html = value ?? "";
                this.Text = HtmlToText(_html);
                // Read back, because the box may normalise the line breaks it was given.
                _loadedText = this.Text;
            }
        }

        /// <summary>
        /// 编辑器是否已载入
        /// </summary>
        [Browsable(false)]
        public WebBrowserReadyState ReadyState
        {
            get { return _readyState; }
        }

        /// <summary>
        /// 最小化模式(桌面窗口中使用)
        /// </summary>
        [DefaultValue(false)]
        public bool IsMin { get; set; }

        [DefaultValue(true)]
        public bool AllowNavigation { get; set; } = true;

        /// <summary>
        /// 是否允许拖入内容
        /// </summary>
        [DefaultValue(false)]
        public bool AllowWebBrowserDrop
        {
            get { return this.AllowDrop; }
            set { this.AllowDrop = value; }
        }

        [DefaultValue(true)]
        public bool IsWebBrowserContextMenuEnabled { get; set; } = true;

        [DefaultValue(false)]
        public bool ScriptErrorsSuppressed { get; set; }

        #endregion

        #region 方法

        /// <summary>
        /// 载入编辑器
        /// </summary>
        public void Load()
        {
            _readyState = WebBrowserReadyState.Complete;
        }

        /// <summary>
        /// 设置含有Base64图片的HTML内容
        /// </summary>
        public void SetImageBase64Html(string html)
        {
            this.Html = html;
        }

        /// <summary>
        /// 选中内容的HTML，没有选中时为空串
        /// </summary>
        public string GetSelectHtml()
        {
            if (this.SelectionLength < 1)
            {
                return "";
            }
            return TextToHtml(this.SelectedText);
        }

        /// <summary>
        /// 在光标处粘贴纯文本
        /// </summary>
        public void PasteText(string text)
        {
            this.SelectedText = text ?? "";
        }

        /// <summary>
        /// 焦点进入编辑区
        /// </summary>
        public void SetFocus()
        {
            this.Focus();
        }

        #endregion

        #region HTML与文本转换

        /// <summary>
        /// Block ends and line breaks become new lines, images a marker, other tags are dropped
        /// and entities decoded.
        /// </summary>
        private static string HtmlToText(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return "";
            }
            string s = Regex.Replace(html, @"<(head|script|style)[^>]*>.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // A line break in the source is white space, as a browser shows it.
            s = Regex.Replace(s, @"\s*[\r\n]+\s*", " ");
            s = Regex.Replace(s, @"<p>\s*<br\s*/?>\s*</p>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<br\s*/?>|</(p|div|li|tr|h[1-6])\s*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<img[^>]*>", "[图片]", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = Regex.Replace(s, @" *\n *", "\n");
            s = HttpUtility.HtmlDecode(s).Replace('\u00A0', ' ');
            return s.Trim(' ').TrimEnd('\n');
        }

        /// <summary>
        /// Each line becomes an HTML-encoded paragraph; an empty line an empty paragraph.
        /// </summary>
        private static string TextToHtml(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
            {
                sb.Append(line.Length == 0 ? "<p><br></p>" : "<p>" + HttpUtility.HtmlEncode(line) + "</p>");
            }
            return sb.ToString();
        }

        #endregion
    }
}
