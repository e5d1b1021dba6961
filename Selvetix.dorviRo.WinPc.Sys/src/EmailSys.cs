/*
 * Holds one process-wide SMTP setup and sends HTML mail through it. GetInstance builds the
 * instance on first use under a double-checked lock. The constructor loads server, port, login,
 * SSL and sender settings from ConfigSys and decrypts the stored password. SetSmtpConfig changes
 * the settings in memory, and SaveSmtpConfig writes them to ConfigSys. SetNull drops the shared
 * instance, so the next GetInstance reads the configuration again. SendEmail also keeps a list of
 * recent recipients, which is held in ConfigSys as one ';'-joined string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.Sys
{
    public sealed class EmailSys
    {
        private EmailSys()
        {
            // The client is created before InitFromDB because InitFromDB writes its host, port,
            // credentials and SSL flag.
            _smtpClient = new SmtpClient();
            _smtpClient.UseDefaultCredentials = false; //是否使用默认凭据
            _smtpClient.Timeout = 60000;//超时
            _smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

            InitFromDB();
        }

        private static EmailSys _emailSys;
        private static readonly object _lockObject = new object();
        /// <summary>
        /// The same key is used for Decrypt in InitFromDB and Encrypt in SaveSmtpConfig, so a
        /// password saved by one can be read by the other.
        /// </summary>
        private const string _rijKey = "ENCRYPTION_KEY_PLACEHOLDER";

        public static EmailSys GetInstance()
        {
            // The outer null check skips the lock once the instance exists. The inner one, under
            // the lock, stops two threads that both saw null from creating two instances.
            if (_emailSys == null)
            {
                lock (_lockObject)
                {
                    if (_emailSys == null)
                    {
                        _emailSys = new EmailSys();
                    }
                }
            }
            return _emailSys;
        }

        private SmtpClient _smtpClient;
        private string _logonName;
        private string _logonPw;
        private string _myEmail = "";
        private string _disName = "";
        private List<string> _emailAddressLs = new List<string>();

        public string SmtpHost
        {
            get { return _smtpClient.Host; }
        }

        public int SmtpPort
        {
            get { return _smtpClient.Port; }
        }

        public bool IsVerify
        {
            // Authentication is inferred from Credentials, which SetSmtpConfig and InitFromDB
            // assign only when verification is on.
            get { return _smtpClient.Credentials != null; }
        }

        public bool IsSSL
        {
            get { return _smtpClient.EnableSsl; }
        }

        public string MyEmail
        {
            get { return _myEmail; }
        }

        public string DisName
        {
            get { return _disName; }
        }

        public string LogonPw
        {
            get { return _logonPw; }
        }

        public string LogonName
        {
            get { return _logonName; }
        }

        /// <summary>
        /// 最近发件列表
        /// </summary>
        public IList<string> EmailAddressLs
        {
            get { return _emailAddressLs; }
        }

        public bool IsSet
        {
            // Counts as configured when both the SMTP host and the sender address are non-empty.
            get { return (_smtpClient.Host != string.Empty && _myEmail != string.Empty); }
        }

        private void SetEmailList(string[] sendTo)
        {
            List<string> ls = new List<string>();
            foreach (var s in sendTo)
            {
                // Addresses are compared case-insensitively with the stored list. Each is checked
                // only against that list, not against the other addresses in the same call.
                if (!EmailAddressLs.Contains(s, StringComparer.OrdinalIgnoreCase))
                {
                    ls.Add(s);
                }
            }

            // The config value is rewritten only when at least one new address was added.
            if (ls.Count > 0)
            {
                _emailAddressLs.AddRange(ls);
                ConfigSys config = new ConfigSys();
                config.EmailList = string.Join(";", _emailAddressLs.ToArray());
            }
        }

        private void InitFromDB()
        {
            ConfigSys config = new ConfigSys();

            // An empty stored password is kept empty rather than passed to Decrypt.
            _logonPw = (config.SmtpLogonPw == string.Empty ? "" :
                        new PubSecurity().Decrypt(config.SmtpLogonPw, _rijKey));
            _logonName = config.SmtpLogonName;

            _smtpClient.Host = config.SmtpServer;
            // int.Parse here and bool.Parse below throw on malformed config values. The exception
            // then leaves the constructor and GetInstance.
            _smtpClient.Port = int.Parse(config.SmtpPort);
            if (bool.Parse(config.SmtpIsVerify))
            {
                _smtpClient.Credentials = new NetworkCredential(_logonName, _logonPw);
            }
            _smtpClient.EnableSsl = bool.Parse(config.SmtpIsSSL);

            _myEmail = config.SmtpEmail;
            _disName = config.SmtpDisName;

            // Empty entries are dropped, so an empty EmailList gives an empty list.
            _emailAddressLs = config.EmailList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        public void SetNull()
        {
            // Only clears the shared field. References already held keep using this instance, and
            // the next GetInstance builds a new one from ConfigSys.
            _emailSys = null;
        }

        /// <summary>
        /// Sends one UTF-8 HTML message to every address in to. The outcome is reported in msg
        /// instead of by throwing: "ok." on success, or "error!" plus the exception message on
        /// failure.
        /// </summary>
        public bool SendEmail(string subject, string body, string to, out string msg)
        {
            MailMessage mail = new MailMessage();
            try
            {
                mail.Subject = subject;
                mail.From = new MailAddress(_myEmail, _disName);

                mail.Body = body;
                mail.BodyEncoding = System.Text.UTF8Encoding.UTF8;
                mail.IsBodyHtml = true;

                // Recipients are separated by ';' and empty entries are skipped. An invalid
                // address throws from To.Add inside the try block, so false is returned.
                string[] sendTo = to.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);//多个接收人以分号隔开的;
                foreach (string to1 in sendTo)
                {
                    mail.To.Add(to1);
                }
                // Recipients join the recent list only after Send returns, so a failed send leaves
                // the list unchanged.
                _smtpClient.Send(mail);
                SetEmailList(sendTo);
                msg = "ok.";
                return true;
            }
            catch (Exception ex)
            {
                msg = "error!" + ex.Message;
                return false;
            }
            finally
            {
                // The message is disposed on both the success and the failure path.
                mail.Dispose();
            }
        }


        /// <summary>
        /// Changes only the in-memory client and fields; nothing reaches ConfigSys until
        /// SaveSmtpConfig.
        /// </summary>
        public void SetSmtpConfig(string myEmail, string disName, string host, int port, string logonName, string logonPw, bool isVerify, bool isSSL)
        {
            _logonPw = logonPw;
            _logonName = logonName;

            _smtpClient.Host = host;
            _smtpClient.Port = port;
            _smtpClient.EnableSsl = IsSSL;

            // Turning verification off clears Credentials, so IsVerify reads false and
            // SaveSmtpConfig stores SmtpIsVerify as "False".
            if (isVerify)
            {
                _smtpClient.Credentials = new NetworkCredential(_logonName, _logonPw);
            }
            else
            {
                _smtpClient.Credentials = null;
            }
            _smtpClient.EnableSsl = isSSL;
            _myEmail = myEmail;
            _disName = disName;
        }

        public bool SaveSmtpConfig()
        {
            // Values go to ConfigSys through its property setters. The flags are written as
            // "True"/"False", the forms bool.Parse reads back in InitFromDB.
            ConfigSys config = new ConfigSys
            {
                SmtpDisName = _disName,
                SmtpEmail = _myEmail,
                SmtpIsSSL = _smtpClient.EnableSsl.ToString(),
                SmtpLogonName = _logonName,
            };
            //次位置不能标准化，保持输入字符
            config.SmtpLogonPw = (_logonPw == string.Empty ? "" :
                                 new PubSecurity().Encrypt(_logonPw, _rijKey));
            
            config.SmtpPort = _smtpClient.Port.ToString();
            config.SmtpServer = _smtpClient.Host;
            config.SmtpIsVerify = _smtpClient.Credentials == null ? "False" : "True";

            // Always reports true.
            return true;
        }

        public bool UpdateEmailList()
        {
            ConfigSys config = new ConfigSys();
           // Writes the current recent-recipient list as one ';'-joined string, the format
           // InitFromDB splits.
           config.EmailList = string.Join(";", _emailAddressLs.ToArray());
           return true;
        }
    }



}
