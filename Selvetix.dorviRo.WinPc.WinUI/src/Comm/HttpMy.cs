using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// HTTP helper for the attachment sync. Parameters go as UTF-8, URL-encoded name=value pairs;
    /// replies are read as UTF-8 text. Network and HTTP errors throw (WebException).
    /// </summary>
    public sealed class HttpMy
    {
        /// <summary>
        /// GET url?params and return the reply text, trimmed.
        /// </summary>
        public static string Get(string url, Dictionary<string, object> param)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BuildUrl(url, param));
            request.Method = "GET";
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                return ReadText(response);
            }
        }

        /// <summary>
        /// GET url?params and save the reply body to localPath. Returns "1" when the file was
        /// saved, "0" when the server has no such file (404 Not Found); the local file is then
        /// left as it was.
        /// </summary>
        public string DownloadFile(string url, string localPath, Dictionary<string, object> param)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BuildUrl(url, param));
            request.Method = "GET";
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                HttpWebResponse r = ex.Response as HttpWebResponse;
                if (r != null && r.StatusCode == HttpStatusCode.NotFound)
                {
                    r.Close();
                    return "0";
                }
                throw;
            }
            using (response)
            {
                // Written to a temporary file first, so a broken transfer does not replace a good
                // local copy with a partial one.
                string tmpPath = localPath + ".tmp";
                using (Stream s = response.GetResponseStream())
                using (FileStream fs = new FileStream(tmpPath, FileMode.Create, FileAccess.Write))
                {
                    s.CopyTo(fs);
                }
                if (File.Exists(localPath))
                {
                    File.Delete(localPath);
                }
                File.Move(tmpPath, localPath);
            }
            return "1";
        }

        /// <summary>
        /// POST the params and the file at localPath as multipart/form-data (the file in the part
        /// named "file") and return the reply text, trimmed.
        /// </summary>
        public string UploadFile(string url, string localPath, Dictionary<string, object> param)
        {
            string boundary = "----dorviRo" + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;

            using (Stream rs = request.GetRequestStream())
            {
                if (param != null)
                {
                    foreach (KeyValuePair<string, object> p in param)
                    {
                        WriteText(rs, "--" + boundary + "\r\n"
                            + "Content-Disposition: form-data; name=\"" + p.Key + "\"\r\n\r\n"
                            + Convert.ToString(p.Value) + "\r\n");
                    }
                }
                WriteText(rs, "--" + boundary + "\r\n"
                    + "Content-Disposition: form-data; name=\"file\"; filename=\"" + Path.GetFileName(localPath) + "\"\r\n"
                    + "Content-Type: application/octet-stream\r\n\r\n");
                using (FileStream fs = new FileStream(localPath, FileMode.Open, FileAccess.Read))
                {
                    fs.CopyTo(rs);
                }
                WriteText(rs, "\r\n--" + boundary + "--\r\n");
            }

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                return ReadText(response);
            }
        }

        private static string BuildUrl(string url, Dictionary<string, object> param)
        {
            if (param == null || param.Count < 1)
            {
                return url;
            }
            StringBuilder sb = new StringBuilder(url);
            sb.Append(url.Contains("?") ? "&" : "?");
            bool first = true;
            foreach (KeyValuePair<string, object> p in param)
            {
                if (!first)
                {
                    sb.Append("&");
                }
                first = false;
                sb.Append(Uri.EscapeDataString(p.Key)).Append("=").Append(Uri.EscapeDataString(Convert.ToString(p.Value)));
            }
            return sb.ToString();
        }

        private static string ReadText(HttpWebResponse response)
        {
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return sr.ReadToEnd().Trim();
            }
        }

        private static void WriteText(Stream s, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            s.Write(b, 0, b.Length);
        }
    }
}
