using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Account;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 当前账户（Email、密码、会员到期日）及其验证。
    /// 账户数据库中密码与到期日用 PubSecurity.ClientRijKey 加密保存，到期日的明文为 "yyyy-MM-dd" 或 "null"
    /// （与 SyncDataSys 写入的相同）。没有到期日或已过期的是免费账户。
    /// 验证结果：1 通过，0 Email 或密码错误，-1 网络错误，其他为程序或服务器错误。
    /// </summary>
    public sealed class UserVerify
    {
        /// <summary>
        /// 免费账户最多可有的事务数
        /// </summary>
        private const int FREE_THINGS_MAX = 500;

        private static string _userEmail = "";
        private static string _pw = "";
        private static DateTime? _endDate;

        public static string UserEmail
        {
            get { return _userEmail; }
            set { _userEmail = value ?? ""; }
        }

        public static string Pw
        {
            get { return _pw; }
            set { _pw = value ?? ""; }
        }

        /// <summary>
        /// 会员到期日（含这一天）；null 为免费账户
        /// </summary>
        public static DateTime? EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        public static bool IsFreeUser
        {
            get { return !_endDate.HasValue || _endDate.Value.Date < DateTime.Now.Date; }
        }

        public static string VerifyUrl
        {
            get { return ConfigCenter.UserVerifyUrl; }
        }

        /// <summary>
        /// 免费账户事务数已到上限时提示升级并返回 true；会员账户总是 false。
        /// </summary>
        public static bool IsOutThingsSum(Form frm)
        {
            if (!IsFreeUser)
                return false;
            // Distinct ids, so the items of a repeating thing count once.
            int sum = new ThingSys().GetAll(emThingStatus.All).Where(t => t.ThingType == emThingType.Thing).Select(t => t.ThingId).Distinct().Count();
            if (sum < FREE_THINGS_MAX)
                return false;
            new MyAccount("免费账户最多可记录 " + FREE_THINGS_MAX + " 条事务，请升级至会员账户").ShowDialog(frm);
            return true;
        }

        /// <summary>
        /// 载入账户数据库中保存的账户：pw 与 endDate 为加密保存的文本
        /// </summary>
        public void Init(string email, string pw, string endDate)
        {
            UserEmail = email;
            Pw = string.IsNullOrEmpty(pw) ? "" : new PubSecurity().Decrypt(pw, PubSecurity.ClientRijKey);
            EndDate = DecryptEndDate(endDate);
        }

        /// <summary>
        /// 本机验证：与载入的账户（Init）比较，Email 不分大小写。本机没有账户密码时不通过。
        /// </summary>
        public int UserVerifyClient(string email, string pw)
        {
            if (string.IsNullOrEmpty(_userEmail) || string.IsNullOrEmpty(_pw))
                return 0;
            return string.Equals(email, _userEmail, StringComparison.OrdinalIgnoreCase) && pw == _pw ? 1 : 0;
        }

        /// <summary>
        /// 联网验证（VerifyUrl?t=type&amp;em=email&amp;u=加密的"email&amp;pw"&amp;client=winpc:版本，回复 "code&amp;endDate"，
        /// code 与 SyncDataSys.UserSyncVerifyWeb 相同：1 或大于 0 的剩余天数为通过，-5 为 Email 或密码错误）。
        /// 通过后为当前账户；hasAccountFile 时保存到已连接的账户数据库。
        /// </summary>
        public int UserVerifyWeb(string email, string pw, string type, bool hasAccountFile)
        {
            string u = new PubSecurity().Encrypt(email + "&" + pw, PubSecurity.ServerUserVerifyRijKey);
            string reply;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(VerifyUrl + "?t=" + HttpUtility.UrlEncode(type)
                    + "&em=" + HttpUtility.UrlEncode(email, Encoding.UTF8) + "&u=" + HttpUtility.UrlEncode(u)
                    + "&client=winpc:" + ConfigSys.AppVer);
                request.Method = "GET";
                request.Timeout = 20000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    reply = reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(Log.FormatException(e, "UserVerifyWeb err."));
                return -1;
            }

            string[] ss = (reply ?? "").Trim().Split('&');
            int code;
            if (!int.TryParse(ss[0], out code))
                return -3;
            if (code == -5)
                return 0;
            if (code < 1)
            {
                Log.WriteLog("UserVerifyWeb: " + reply);
                return -3;
            }

            DateTime end;
            UserEmail = email;
            Pw = pw;
            EndDate = ss.Length > 1 && DateTime.TryParse(ss[1], out end) ? end.Date : (DateTime?)null;
            if (hasAccountFile)
                SaveConfig();
            return 1;
        }

        /// <summary>
        /// 把当前账户保存到已连接的账户数据库
        /// </summary>
        public void SaveConfig()
        {
            // The client config cache may still hold another database's values.
            new ConfigSys().LoadClientConfig();
            PubSecurity ps = new PubSecurity();
            ConfigCenter.UserEmail = _userEmail;
            ConfigCenter.UserPw = ps.Encrypt(_pw, PubSecurity.ClientRijKey);
            ConfigCenter.EndDate = ps.Encrypt(_endDate.HasValue ? DateTimeSys.ToDateStr(_endDate) : "null", PubSecurity.ClientRijKey);
        }

        /// <summary>
        /// 重新读入保存的到期日（同步验证后由 SyncDataSys 更新）
        /// </summary>
        public void ReLoadEndDate()
        {
            EndDate = DecryptEndDate(ConfigCenter.EndDate);
        }

        private static DateTime? DecryptEndDate(string s)
        {
            if (string.IsNullOrEmpty(s))
                return null;
            DateTime d;
            if (DateTime.TryParse(new PubSecurity().Decrypt(s, PubSecurity.ClientRijKey), out d))
                return d.Date;
            return null;
        }
    }
}
