using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Controls;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 界面公用方法：消息提示、临时文件夹、文本处理、退出与数据重载、更新与会员到期日检查
    /// </summary>
    public sealed class Tool
    {
        /// <summary>
        /// 数据整体重新加载后（如切换账户、初始化数据库）
        /// </summary>
        public static event EventHandler DataReload;

        #region 消息

        /// <summary>
        /// 在窗口顶部显示 3 秒的消息；窗口为 null 时不显示
        /// </summary>
        public static void DisFrmMsg(string msg, Form frm)
        {
            new LabelFormMsg(frm, msg);
        }

        public static void DisFrmMsg(string msg, Form frm, int disSec)
        {
            new LabelFormMsg(frm, msg, disSec);
        }

        /// <summary>
        /// 在主窗口状态栏显示消息，6 秒后消失
        /// </summary>
        public static void DisMsgAtMain(string msg)
        {
            FrmMain f = ConfigCenter.MainForm;
            if (f.InvokeRequired)
                f.BeginInvoke(new Action<string>(f.DisMsg), msg);
            else
                f.DisMsg(msg);
        }

        /// <summary>
        /// 在主窗口状态栏显示消息，不自动消失
        /// </summary>
        public static void DisMsgAtMainNoAutoDisappear(string msg)
        {
            FrmMain f = ConfigCenter.MainForm;
            if (f.InvokeRequired)
                f.BeginInvoke(new Action<string>(f.DisMsgNoAutoDisappear), msg);
            else
                f.DisMsgNoAutoDisappear(msg);
        }

        #endregion

        /// <summary>
        /// 焦点移到窗口中的下一个（forward 为 false 时上一个）可停留控件
        /// </summary>
        public static void ToNextControl(Control c, bool forward)
        {
            Control container = c.FindForm();
            if (container == null)
                container = c.Parent;
            if (container != null)
                container.SelectNextControl(c, forward, true, true, true);
        }

        /// <summary>
        /// 本程序中有焦点的控件；焦点不在本程序时为 null
        /// </summary>
        public static Control GetFocusedControl()
        {
            Control c = Form.ActiveForm;
            while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
                c = ((ContainerControl)c).ActiveControl;
            return c;
        }

        #region 临时文件夹

        /// <summary>
        /// 程序的临时文件夹（不带结尾分隔符），不存在时建立；ClearTemp 清空它
        /// </summary>
        public static string GetTempPath()
        {
            string path = Path.Combine(Path.GetTempPath(), "dorviRo");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// 清空临时文件夹；正被使用的文件留下
        /// </summary>
        public void ClearTemp()
        {
            DirectoryInfo dir = new DirectoryInfo(GetTempPath());
            foreach (FileInfo f in dir.GetFiles())
            {
                try { f.Delete(); }
                catch { }
            }
            foreach (DirectoryInfo d in dir.GetDirectories())
            {
                try { d.Delete(true); }
                catch { }
            }
        }

        #endregion

        #region 文本

        public static bool HasChinese(string s)
        {
            return !string.IsNullOrEmpty(s) && Regex.IsMatch(s, "[\u4e00-\u9fa5]");
        }

        /// <summary>
        /// Html 转为纯文本：换行的标签（br, p, div, li, tr, h1-h6 的结尾）变为 "\r\n"，其他标签去掉，
        /// 实体解码，前后空白去掉。
        /// </summary>
        public static string Html2Text(string html)
        {
            if (string.IsNullOrEmpty(html))
                return "";
            string s = Regex.Replace(html, @"<(head|script|style)[^>]*>.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<br\s*/?>|</(p|div|li|tr|h\d)\s*>", "\r\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]*>", "");
            s = HttpUtility.HtmlDecode(s).Replace('\u00a0', ' ');
            return s.Trim();
        }

        /// <summary>
        /// Html 内容的字数：每个汉字算一个，连续的字母数字算一个
        /// </summary>
        public static int WordCount(string html)
        {
            return Regex.Matches(Html2Text(html), "[\u4e00-\u9fa5]|[A-Za-z0-9]+").Count;
        }

        /// <summary>
        /// GB2312 一级汉字按拼音排序，各声母开始的区位码
        /// </summary>
        private static readonly int[] spellCodes = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896,
            50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        private const string spellLetters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 助记码：汉字换成拼音首字母（大写），其他字符不变。
        /// 例："每天" 得 "MT"。GB2312 二级汉字（按部首排序）无法换算，保持原字。
        /// </summary>
        public static string ConverterToAuxiliaryCode(string s)
        {
            if (string.IsNullOrEmpty(s))
                return "";
            Encoding gb;
            try
            {
                gb = Encoding.GetEncoding("GB2312");
            }
            catch
            {
                return s;
            }
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                byte[] b = gb.GetBytes(c.ToString());
                if (b.Length < 2)
                {
                    sb.Append(c);
                    continue;
                }
                int code = b[0] * 256 + b[1];
                char letter = c;
                for (int i = 0; i < spellLetters.Length; i++)
                {
                    if (code >= spellCodes[i] && code < spellCodes[i + 1])
                    {
                        letter = spellLetters[i];
                        break;
                    }
                }
                sb.Append(letter);
            }
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// 最后一次同步的时间，用于菜单
        /// </summary>
        public string GetLastSyncTime()
        {
            DateTime? d = SyncDataSys.GetInstance().LastSyncTime;
            if (!d.HasValue)
                return "尚未同步";
            return "最后同步 " + DateTimeSys.ToShortDateTimeStr(DateTimeSys.UtcToSoftwareTime(d.Value));
        }

        /// <summary>
        /// 检查新版本：没有版本服务，只在手动检查时打开产品网站下载新版本。
        /// </summary>
        public void RunAutoUpdata(bool isManual)
        {
            if (!isManual)
                return;
            try
            {
                Process.Start(ConfigCenter.ProUrl);
            }
            catch (Exception e)
            {
                Log.WriteLog(Log.FormatException(e, "open update url err."));
                DisMsgAtMain("无法打开网页 " + ConfigCenter.ProUrl);
            }
        }

        /// <summary>
        /// 启动后在后台每天一次联网核对会员到期日（SyncDataSys.UserSyncVerifyWeb 加密保存到期日），
        /// 再读回 UserVerify.EndDate。网络错误时保留本地的到期日，第二天再核对。
        /// </summary>
        public void BeginUpdateSys_CheckAccountEndDate()
        {
            string today = DateTimeSys.ToShortDateStr(DateTime.Now);
            if (ConfigCenter.SysLastUpDate == today || string.IsNullOrEmpty(UserVerify.UserEmail))
                return;
            string email = UserVerify.UserEmail;
            ThreadPool.QueueUserWorkItem(delegate
            {
                int rs = SyncDataSys.UserSyncVerifyWeb(email);
                // -2 and -3 are network and system errors, -1 and -5 come without an end date;
                // every other reply has stored one.
                if (rs == -1 || rs == -2 || rs == -3 || rs == -5)
                    return;
                new UserVerify().ReLoadEndDate();
                ConfigCenter.SysLastUpDate = today;
            });
        }

        /// <summary>
        /// 退出程序前：保存桌面窗口与桌面工具的位置，清空临时文件夹
        /// </summary>
        public void DoAtExit()
        {
            try
            {
                new ConfigCenter().SaveDeskConfig();
            }
            catch (Exception e)
            {
                Log.WriteLog(Log.FormatException(e, "save desk config at exit err."));
            }
            ClearTemp();
        }

        public void DoDataReload()
        {
            if (DataReload != null)
                DataReload(this, EventArgs.Empty);
        }
    }
}
