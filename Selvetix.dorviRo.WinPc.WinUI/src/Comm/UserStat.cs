/*
 * Reports a client logon in the background. ClientLogonStat queues ToServerClientLogonStat on the
 * thread pool, which sends one GET to UserVerify.VerifyUrl. The request carries the user's email,
 * the product version and the OS version as URL-encoded query values. The response and any failure
 * are ignored.
 */
using System;
using System.Web;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Web.Configuration;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    public sealed class UserStat
    {
        internal void ClientLogonStat()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.ToServerClientLogonStat));
        }

        private void ToServerClientLogonStat(object stateInfo)
        {
            HttpWebRequest request = null;
            request = (HttpWebRequest)HttpWebRequest.Create(UserVerify.VerifyUrl + "?t=cls&em=" + HttpUtility.UrlEncode(UserVerify.UserEmail, System.Text.Encoding.UTF8) + "&s=" + HttpUtility.UrlEncode(Application.ProductVersion + ";os:" + Environment.OSVersion.Version.ToString()));
            request.Method = "GET";
            request.ContentType = "application/json";
            try
            {
                request.GetResponse();
            }
            catch
            {
                return;
            }
        }
    }
}
