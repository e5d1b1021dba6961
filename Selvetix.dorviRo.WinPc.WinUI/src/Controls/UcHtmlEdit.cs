using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    /// <summary>
    /// 事情内容(备注)编辑器。
    /// The editing surface is a RichTextBox holding the note as text, because a WebBrowser has no
    /// engine under Mono. Html keeps the HTML that was loaded as long as the text is unedited;
    /// text edited by the user is returned as simple HTML paragraphs, each picture marker
    /// "[图片]" as the img tag it stands for.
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

        /// <summary>
        /// 文本中显示图片的标记
        /// </summary>
        private const string IMG_MARK = "[图片]";
        /// <summary>
        /// 文本中每个图片标记所代表的img标签，依次排列；用户打出的标记为null
        /// </summary>
        private List<string> _imgs = new List<string>();
        /// <summary>
        /// 上次对照标记时的文本
        /// </summary>
        private string _lastText = "";
        /// <summary>
        /// 正在插入的图片的img标签
        /// </summary>
        private string _insertingImg;
        private bool _isMin;
        private readonly Button btnImage;

        public UcHtmlEdit()
        {
            this.BorderStyle = BorderStyle.None;
            btnImage = new Button();
            btnImage.Text = "图片";
            btnImage.Size = new Size(44, 24);
            btnImage.Location = new Point(this.Width - btnImage.Width - 2, 2);
            btnImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnImage.Cursor = Cursors.Default;
            btnImage.TabStop = false;
            btnImage.Click += new EventHandler(btnImage_Click);
            this.Controls.Add(btnImage);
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
                int i = 0;
                return Regex.Replace(TextToHtml(this.Text), Regex.Escape(IMG_MARK), m => _imgs[i++] ?? m.Value);
            }
            set
            {
                _html = value ?? "";
                List<string> imgs;
                this.Text = HtmlToText(_html, out imgs);
                _imgs = imgs;
                // Read back, because the box may normalise the line breaks it was given.
                _loadedText = _lastText = this.Text;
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
        public bool IsMin
        {
            get { return _isMin; }
            set
            {
                _isMin = value;
                // 最小化模式没有工具按钮
                btnImage.Visible = !value;
            }
        }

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

        /// <summary>
        /// 在光标处插入图片：图片压缩复制到附件目录，内容中为附件的img标签
        /// </summary>
        public void InsertImage(string path)
        {
            string src = AnnexUtil.CopyAndCompressImageAnnex(path);
            if (src == "-1")
            {
                Tool.DisFrmMsg("不支持webp格式的图片", this.FindForm(), 3);
                return;
            }
            if (src == "")
            {
                Tool.DisFrmMsg("插入图片失败，请选择图片文件", this.FindForm(), 3);
                return;
            }
            _insertingImg = "<img src=\"" + src + "\" tag=\"" + AnnexUtil.ATT_ANNEX_TAG + "\">";
            this.SelectedText = IMG_MARK;
            _insertingImg = null;
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "图片|*.jpg;*.jpeg;*.png;*.gif;*.bmp;*.ico|所有文件|*.*";
            if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
            {
                InsertImage(dlg.FileName);
            }
            this.Focus();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            SyncImgMarks();
            base.OnTextChanged(e);
        }

        /// <summary>
        /// 文本改动后对照图片标记：改动之前与之后的标记保留各自的图片，改动中删去的标记去掉图片，
        /// 改动中新出现的标记是正在插入的图片，或用户打出的文字
        /// </summary>
        private void SyncImgMarks()
        {
            string now = this.Text;
            if (now == _lastText)
            {
                return;
            }
            // 相同的开头与结尾
            int head = 0, tail = 0;
            while (head < _lastText.Length && head < now.Length && _lastText[head] == now[head])
            {
                head++;
            }
            while (tail < _lastText.Length - head && tail < now.Length - head
                && _lastText[_lastText.Length - 1 - tail] == now[now.Length - 1 - tail])
            {
                tail++;
            }
            MatchCollection olds = Regex.Matches(_lastText, Regex.Escape(IMG_MARK));
            MatchCollection news = Regex.Matches(now, Regex.Escape(IMG_MARK));
            List<string> imgs = new List<string>();
            for (int j = 0; j < news.Count; j++)
            {
                if (news[j].Index + news[j].Length <= head)
                {
                    imgs.Add(_imgs[j]);
                }
                else if (news[j].Index >= now.Length - tail)
                {
                    imgs.Add(_imgs[j + olds.Count - news.Count]);
                }
                else
                {
                    imgs.Add(_insertingImg);
                }
            }
            _imgs = imgs;
            _lastText = now;
        }

        #endregion

        #region HTML与文本转换

        /// <summary>
        /// Block ends and line breaks become new lines, images a marker, other tags are dropped
        /// and entities decoded. imgs gets, for each marker in the text, its img tag (null for a
        /// marker that was text already).
        /// </summary>
        private static string HtmlToText(string html, out List<string> imgs)
        {
            imgs = new List<string>();
            if (string.IsNullOrEmpty(html))
            {
                return "";
            }
            List<string> tags = new List<string>();
            string s = Regex.Replace(html, @"<(head|script|style)[^>]*>.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // A line break in the source is white space, as a browser shows it.
            s = Regex.Replace(s, @"\s*[\r\n]+\s*", " ");
            s = Regex.Replace(s, @"<p>\s*<br\s*/?>\s*</p>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<br\s*/?>|</(p|div|li|tr|h[1-6])\s*>", "\n", RegexOptions.IgnoreCase);
            // 图片先换成私用区字符，再与文字中原有的标记一起依次排列
            s = Regex.Replace(s, @"<img[^>]*>", m => { tags.Add(m.Value); return "\uE000"; }, RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = Regex.Replace(s, @" *\n *", "\n");
            s = HttpUtility.HtmlDecode(s).Replace('\u00A0', ' ').Trim(' ').TrimEnd('\n');
            int k = 0;
            foreach (Match m in Regex.Matches(s, "\uE000|" + Regex.Escape(IMG_MARK)))
            {
                imgs.Add(m.Value == "\uE000" ? tags[k++] : null);
            }
            return s.Replace("\uE000", IMG_MARK);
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
