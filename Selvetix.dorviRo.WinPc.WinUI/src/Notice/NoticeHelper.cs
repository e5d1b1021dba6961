/*
 * Fetches notices for an email from the server as JSON and appends them to a local XML file. It
 * then reads, counts unread, marks read, deletes and clears notices in that file. Every operation
 * loads the whole file and, when it changes something, saves it whole again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Selvetix.dorviRo.WinPc.Entity;
using System.Net;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using System.Web;
using Newtonsoft.Json;

namespace Selvetix.dorviRo.WinPc.WinUI.Notice
{
    public class NoticeHelper
    {
        string NoticePath
        {
            get
            {
                return Entity.Log.AppPath + "\\data\\Notice.xml";
            }
        }
        #region 操作服务器notice

        /// <summary>
        /// 返回获取的条数
        /// </summary>
        /// <returns></returns>
        public int getNotice(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return 0;
            }
            // The email is UTF-8 URL-encoded into the u query parameter.
            var request = (HttpWebRequest)WebRequest.Create(ConfigCenter.NoticeUrl + "?u=" + HttpUtility.UrlEncode(email, Encoding.UTF8));
            request.Method = "GET";
            request.ContentType = "application/json";
            string strJson;
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var streamReader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        strJson = streamReader.ReadToEnd();
                    }
                    // Recorded only after the body has been read, so a failed request leaves the
                    // last fetch time unchanged.
                    ConfigCenter.LastGetNoticeDate = DateTime.Now;
                }
            }
            catch
            {
                // Any network or read error counts as zero notices fetched.
                return 0;
            }
            finally
            {
                request.Abort();
            }
            if (string.IsNullOrWhiteSpace(strJson))
            {
                return 0;
            }
            return parseAndInsert(strJson);
        }
        /// <summary>
        /// 解析并写插
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <returns>返回条数</returns>
        int parseAndInsert(string jsonStr)
        {
            // An empty array "[]" is 2 characters and returns 0 without touching the file; the
            // shortest array holding an object, "[{}]", is 4.
            if (jsonStr.Length < 4)
            {
                return 0;
            }
            List<Notice> ls = JsonConvert.DeserializeObject<List<Notice>>(jsonStr);
            // insert appends every notice without checking ids, so a notice fetched twice is
            // stored twice.
            insert(ls);
            return ls.Count;
        }
        #endregion

        #region 操作本地notice
        /// <summary>
        /// 获得所有
        /// </summary>
        /// <returns></returns>
        public IList<Notice> getAll()
        {
            checkExist();
            List<Notice> ls = new List<Notice>();
            XmlDocument doc = new XmlDocument();
            doc.Load(NoticePath);
            // Each child of the root is read as a notice element; its id, time, title and flag
            // attributes are all expected to be present.
            foreach (XmlElement e in doc.DocumentElement.ChildNodes)
            {
                Notice n = new Notice();
                n.Body = e.InnerText;
                n.Id = e.Attributes["id"].Value;
                DateTime time = DateTime.Now;
                // TryParse sets the out value even when it fails, so an unreadable time becomes
                // DateTime.MinValue rather than the current time.
                DateTime.TryParse(e.Attributes["time"].Value, out time);
                n.Time = time;
                n.Title = e.Attributes["title"].Value;
                // Only "1" marks a notice read; any other flag value counts as unread.
                n.IsReaded = e.Attributes["flag"].Value == "1";
                ls.Add(n);
            }
            return ls;
        }

        /// <summary>
        /// 获得索要未读的条数
        /// </summary>
        /// <returns></returns>
        public int getNotReadCount()
        {
            IList<Notice> ls = getAll();
            int i = 0;
            if (ls != null)
            {
                foreach (Notice n in ls)
                {
                    if (!n.IsReaded)
                    {
                        i++;
                    }
                }
            }
            return i;
        }

        /// <summary>
        /// 根据Id获得一条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Notice get(string id)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(NoticePath);
            // The // path searches the whole document and SelectSingleNode returns the first
            // match, so with duplicate ids only the earliest notice is read.
            XmlNode xmlNode = doc.DocumentElement.SelectSingleNode("//notice[@id='" + id + "']");
            if (xmlNode == null)
            {
                return null;
            }
            Notice n = new Notice();
            n.Body = xmlNode.InnerText;
            n.Id = xmlNode.Attributes["id"].Value;
            DateTime time = DateTime.Now;
            DateTime.TryParse(xmlNode.Attributes["time"].Value, out time);
            n.Time = time;
            n.Title = xmlNode.Attributes["title"].Value;
            n.IsReaded = xmlNode.Attributes["flag"].Value == "1";
            return n;
        }
        /// <summary>
        /// 插入集合
        /// </summary>
        /// <param name="ls"></param>
        /// <returns></returns>
        public bool insert(IList<Notice> ls)
        {
            checkExist();
            XmlDocument doc = new XmlDocument();
            doc.Load(NoticePath);
            XmlElement root = doc.DocumentElement;
            foreach (Notice n in ls)
            {
                XmlElement e = doc.CreateElement("notice");
                e.SetAttribute("id", n.Id);
                e.SetAttribute("title", n.Title);
                // The "D" long-date pattern of the current culture keeps no time of day, so a
                // notice read back later carries midnight of that day.
                e.SetAttribute("time", n.Time.ToString("D"));
                e.SetAttribute("flag", n.IsReaded ? "1" : "0");
                // Bodies are HTML-decoded before storing, e.g. "&lt;b&gt;" is kept as "<b>";
                // InnerText escapes it again when the file is written.
                e.InnerText = HttpUtility.HtmlDecode(n.Body);
                root.AppendChild(e);
            }
            doc.Save(NoticePath);
            return true;
        }

        /// <summary>
        /// 设置为已读
        /// </summary>
        /// <param name="id"></param>
        public void setReaded(string id)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(NoticePath);
            XmlNode xmlNode = doc.DocumentElement.SelectSingleNode("//notice[@id='" + id + "']");
            // An unknown id returns before saving, leaving the file untouched; otherwise only the
            // first node with this id is changed.
            if (xmlNode == null)
            {
                return;
            }
            xmlNode.Attributes["flag"].Value = "1";
            doc.Save(NoticePath);
        }
        /// <summary>
        /// 删除集合
        /// </summary>
        /// <param name="dls"></param>
        /// <returns></returns>
        public bool del(List<string> dls)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(NoticePath);
            XmlElement root = doc.DocumentElement;
            foreach (string id in dls)
            {
                XmlNode node = root.SelectSingleNode("//notice[@id='" + id + "']");
                // Each id removes its first matching notice; the file is written once, after all
                // removals.
                root.RemoveChild(node);
            }
            doc.Save(NoticePath);
            return true;
        }
        /// <summary>
        /// 清空xml
        /// </summary>
        /// <returns></returns>
        public bool clear()
        {
            // Builds a fresh document with a declaration and an empty notices root and saves it
            // over any existing file, dropping every stored notice.
            XmlDocument md = new XmlDocument();
            XmlDeclaration newXmlNode = md.CreateXmlDeclaration("1.0", "UTF-8", null);
            md.AppendChild(newXmlNode);
            XmlElement xn = md.CreateElement("notices");
            md.AppendChild(xn);
            md.Save(NoticePath);
            return true;
        }

        /// <summary>
        /// 如果不在，创建
        /// </summary>
        void checkExist()
        {
            // Called by getAll and insert so their first use creates an empty notices file; get,
            // setReaded and del load the file without this check.
            if (!System.IO.File.Exists(NoticePath))
            {
                clear();
            }
        }
        #endregion
    }
}
