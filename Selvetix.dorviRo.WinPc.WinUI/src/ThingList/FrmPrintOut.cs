using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 打印、导出、分享事项列表. The list is written as HTML (titles indented as in the list, their
    /// times and tags, and, when chosen, each note) and handed to ShareHelper for the file
    /// formats and to FrmEmail for sending; printing draws the same as plain text.
    /// </summary>
    public sealed partial class FrmPrintOut : Form
    {
        /// <summary>
        /// 打开方式
        /// </summary>
        public enum emOutType
        {
            /// <summary>
            /// 打印
            /// </summary>
            Print,
            /// <summary>
            /// 导出文件
            /// </summary>
            Out,
            /// <summary>
            /// 分享(Email)
            /// </summary>
            Share
        }

        private readonly IList<Thing> mThings = new List<Thing>();
        private readonly IList<int> mPaddings = new List<int>();
        private readonly string mTitle;
        private readonly emOutType mOutType;

        /// <summary>
        /// The lines still to print, rebuilt on each print and consumed page by page.
        /// </summary>
        private IList<PrintLine> mPrintLines;
        private int mPrintIndex;

        public FrmPrintOut(IList<ThingItemData> ls, string title, emOutType t)
            : this(title, t)
        {
            foreach (ThingItemData d in ls)
            {
                mThings.Add(d);
                mPaddings.Add(d.PaddingLeft);
            }
        }

        public FrmPrintOut(IList<ListItemData> ls, string title, emOutType t)
            : this(title, t)
        {
            foreach (ListItemData d in ls)
            {
                // Tag rows of a list carry no thing and are left out.
                if (d.IsThing && d.Thing != null)
                {
                    mThings.Add(d.Thing);
                    mPaddings.Add(d.PaddingLeft);
                }
            }
        }

        private FrmPrintOut(string title, emOutType t)
        {
            InitializeComponent();
            mTitle = title;
            mOutType = t;
        }

        private void FrmPrintOut_Load(object sender, EventArgs e)
        {
            lblTitle.Text = mTitle + "  (" + mThings.Count + " 项)";
            switch (mOutType)
            {
                case emOutType.Print:
                    this.Text = "打印";
                    this.AcceptButton = btnPrint;
                    break;
                case emOutType.Out:
                    this.Text = "导出";
                    this.AcceptButton = btnOut;
                    break;
                default:
                    this.Text = "分享";
                    this.AcceptButton = btnEmail;
                    break;
            }
        }

        #region 生成内容

        /// <summary>
        /// The list as HTML, one block per thing, indented by its list padding.
        /// </summary>
        private string BuildBodyHtml()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < mThings.Count; i++)
            {
                Thing t = mThings[i];
                sb.Append("<div style='padding-left:" + mPaddings[i] + "px'><p><b>" + Enc(t.Title) + "</b>");
                string time = GetTimeStr(t);
                if (time != "")
                {
                    sb.Append(" &nbsp;<span style='color:gray'>" + Enc(time) + "</span>");
                }
                string tags = GetTagsStr(t);
                if (tags != "")
                {
                    sb.Append(" &nbsp;<span style='color:steelblue'>" + Enc(tags) + "</span>");
                }
                sb.Append("</p>");
                if (chkBody.Checked)
                {
                    string body = GetBody(t);
                    if (body != "")
                    {
                        sb.Append("<div>" + body + "</div>");
                    }
                }
                sb.Append("</div>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Escapes the characters that would be read as markup; other text, Chinese included,
        /// stays as it is.
        /// </summary>
        private static string Enc(string s)
        {
            return s == null ? "" : s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        private static string GetTimeStr(Thing t)
        {
            string s = ThingHelper.GetDtStartStr(t);
            string e = ThingHelper.GetDtEndOrFinishStr(t);
            if (s != "" && e != "")
            {
                return s + " - " + e;
            }
            return s + e;
        }

        /// <summary>
        /// Tags are stored wrapped in commas, e.g. ",home,work," gives "home,work".
        /// </summary>
        private static string GetTagsStr(Thing t)
        {
            return t.Tags == null ? "" : t.Tags.Trim(',');
        }

        /// <summary>
        /// The note of a thing, reloaded because list rows carry no body, decrypted and with its
        /// attachment paths set, as ShareHelper does for its exports. "" when it has none.
        /// </summary>
        private static string GetBody(Thing t)
        {
            Thing ts = ThingSys.GetBase(t.ThingId, t.RecurId);
            if (ts == null || ts.Body == null || ts.Body.Length < 1 || ts.Body == "<br>")
            {
                return "";
            }
            if (ts.IsEncrypt)
            {
                ts.Body = PubSecurity.SimpleDecryptStr(ts.Body);
            }
            if (!ts.IsSetAnnexPath)
            {
                AnnexUtil.ReplaceAnnexPath(ts, null);
            }
            AnnexUtil.DecryptAnnex(ts);
            return ts.Body.Trim();
        }

        /// <summary>
        /// The footer free users' exports carry, as in FrmThingEdit's exports.
        /// </summary>
        private string GetBottom(ShareHelper sh)
        {
            return UserVerify.IsFreeUser ? sh.GetBottomHtml() : "";
        }

        #endregion

        #region 导出

        private void btnOut_Click(object sender, EventArgs e)
        {
            if (mThings.Count < 1)
            {
                Tool.DisFrmMsg("没有内容需要导出", this);
                return;
            }
            string ext = rbPdf.Checked ? "pdf" : rbWord.Checked ? "doc" : "htm";
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = ext;
            dlg.Filter = ext + "|*." + ext;
            dlg.FileName = ShareHelper.FileNameFilter(mTitle) + "." + ext;
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            bool rs;
            if (rbPdf.Checked)
            {
                rs = OutPdf(dlg.FileName);
            }
            else if (rbWord.Checked)
            {
                rs = OutWord(dlg.FileName);
            }
            else
            {
                rs = OutHtml(dlg.FileName);
            }
            this.Cursor = Cursors.Default;
            Tool.DisFrmMsg(rs ? "导出成功" : "导出失败", this);
        }

        private bool OutHtml(string path)
        {
            ShareHelper sh = new ShareHelper();
            string html = "<html><head><meta charset=\"utf-8\"/><title>" + Enc(mTitle) + "</title></head><body>"
                + sh.GetHtml(BuildBodyHtml(), Enc(mTitle)) + GetBottom(sh) + "</body></html>";
            try
            {
                File.WriteAllText(path, html, Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(Log.FormatException(ex, "outHtml"));
                return false;
            }
        }

        private bool OutPdf(string path)
        {
            ShareHelper sh = new ShareHelper();
            string html = sh.GetHtml(BuildBodyHtml(), Enc(mTitle)) + GetBottom(sh);
            bool rs = sh.Html2Pdf(html, path);
            // Decrypted attachments may have been written to the temporary folder.
            new Tool().ClearTemp();
            return rs;
        }

        private bool OutWord(string path)
        {
            ShareHelper sh = new ShareHelper();
            string html = "<html><head></head><body style=\"font-size:14px; font-family:Microsoft YaHei;line-height:18px;\">"
                + sh.GetWordHtml(BuildBodyHtml(), Enc(mTitle)) + GetBottom(sh) + "</body></html>";
            bool rs = false;
            try
            {
                rs = sh.Htm2Wrod(sh.ToTempFile("outTemp", html), path);
            }
            catch (Exception ex)
            {
                Log.WriteLog(Log.FormatException(ex, "outWord"));
            }
            new Tool().ClearTemp();
            return rs;
        }

        #endregion

        #region 分享

        private void btnEmail_Click(object sender, EventArgs e)
        {
            if (!EmailSys.GetInstance().IsSet)
            {
                MessageBoxMy.WinMsg(this, "您还未设置用于发送邮件的邮件服务器，请设置", MessageBoxIcon.Information);
                new Admin.FrmSet(2).ShowDialog(this);
                return;
            }
            ShareHelper sh = new ShareHelper();
            string html = sh.GetHtml(BuildBodyHtml(), Enc(mTitle)) + GetBottom(sh);
            new FrmEmail(mTitle, html).ShowDialog(this);
        }

        #endregion

        #region 打印

        /// <summary>
        /// One printed line: the text wraps within the page width less its indent.
        /// </summary>
        private sealed class PrintLine
        {
            public string Text;
            public int Indent;
            public bool IsBold;

            public PrintLine(string text, int indent, bool isBold)
            {
                Text = text;
                Indent = indent;
                IsBold = isBold;
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Without a printer the preview stays blank, so the user is told instead.
            if (PrinterSettings.InstalledPrinters.Count < 1)
            {
                MessageBoxMy.WinMsg(this, "本机没有安装打印机", MessageBoxIcon.Information);
                return;
            }
            mPrintLines = new List<PrintLine>();
            mPrintLines.Add(new PrintLine(mTitle, 0, true));
            mPrintLines.Add(new PrintLine("", 0, false));
            for (int i = 0; i < mThings.Count; i++)
            {
                Thing t = mThings[i];
                string s = t.Title;
                string time = GetTimeStr(t);
                string tags = GetTagsStr(t);
                s += (time == "" ? "" : "    " + time) + (tags == "" ? "" : "    " + tags);
                mPrintLines.Add(new PrintLine(s, mPaddings[i], true));
                if (chkBody.Checked)
                {
                    string body = GetBody(t);
                    if (body != "")
                    {
                        mPrintLines.Add(new PrintLine(Tool.Html2Text(body).Trim(), mPaddings[i] + 20, false));
                    }
                }
            }

            try
            {
                PrintPreviewDialog dlg = new PrintPreviewDialog();
                dlg.Document = printDoc;
                dlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Log.WriteLog(Log.FormatException(ex, "print"));
                MessageBoxMy.WinMsg(this, "打印失败！" + ex.Message, MessageBoxIcon.Error);
            }
        }

        private void printDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            // The preview and the real print each run the document from its first line.
            mPrintIndex = 0;
        }

        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle m = e.MarginBounds;
            float y = m.Top;
            using (Font f = new Font(this.Font.FontFamily, 10F))
            using (Font fb = new Font(this.Font.FontFamily, 10F, FontStyle.Bold))
            {
                while (mPrintIndex < mPrintLines.Count)
                {
                    PrintLine l = mPrintLines[mPrintIndex];
                    Font font = l.IsBold ? fb : f;
                    int width = Math.Max(m.Width - l.Indent, 50);
                    SizeF size = e.Graphics.MeasureString(l.Text.Length < 1 ? " " : l.Text, font, width);
                    // A line that does not fit goes to the next page, unless the page is still
                    // empty: then it is drawn and cut at the margin, so printing always moves on.
                    if (y + size.Height > m.Bottom && y > m.Top)
                    {
                        e.HasMorePages = true;
                        return;
                    }
                    e.Graphics.DrawString(l.Text, font, Brushes.Black, new RectangleF(m.Left + l.Indent, y, width, size.Height));
                    y += size.Height;
                    mPrintIndex++;
                }
            }
            e.HasMorePages = false;
        }

        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
