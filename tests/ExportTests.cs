using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using iTextSharp.text.pdf;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using Xunit;

namespace Selvetix.dorviRo.WinPc.Tests
{
	/// <summary>
	/// One test per export kind, each reading back what was written.
	/// </summary>
	public class ExportTests
	{
		/// <summary>
		/// A new database with a thing "思事导出" and its child "子项目".
		/// </summary>
		static Thing NewTree()
		{
			TestDb.New();
			TagSys.SetCacheNullNotTagHandled();
			ThingSys.SetFolderCacheNull();
			var sys = new ThingSys();
			var root = new Thing { Title = "思事导出", ParentId = Thing.ROOT_ID, Body = "<p>正文内容</p>" };
			Assert.True(sys.Add(root));
			Assert.True(sys.Add(new Thing { Title = "子项目", ParentId = root.ThingId, Body = "<p>子项正文</p>" }));
			return sys.Get(root.ThingId, "");
		}

		static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "dorviRoTest", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void PdfOfThingTreeHoldsItsChineseText()
		{
			Thing root = NewTree();
			string path = Path.Combine(NewDir(), "tree");
			Assert.True(new ShareHelper().OutThingTreeToPdf(root, path));

			// The text is written in an embedded Identity-H font: its ToUnicode map names each
			// character that was drawn.
			var reader = new PdfReader(path + ".pdf");
			var map = new StringBuilder();
			for (int i = 1; i < reader.XrefSize; i++)
			{
				if (reader.GetPdfObject(i) is PrStream s)
				{
					map.Append(Encoding.ASCII.GetString(PdfReader.GetStreamBytes(s)).ToLowerInvariant());
				}
			}
			Assert.Equal(1, reader.NumberOfPages);
			foreach (char c in "思事导出正文内容子项目")
			{
				Assert.Contains("<" + ((int)c).ToString("x4") + ">", map.ToString());
			}
		}

		[Fact]
		public void HtmlFolderOfThingTree()
		{
			Thing root = NewTree();
			string dir = Path.Combine(NewDir(), "html");
			// The page templates (out\) are read from the program folder.
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			Assert.True(new ShareHelper().OutToHtml(dir, new ThingListParam(emThingListType.Tree, root.ThingId)));

			Assert.Contains("子项目", File.ReadAllText(Path.Combine(dir, "思事_导航.html")));
			Assert.Contains("正文内容", File.ReadAllText(Path.Combine(dir, "思事导出.html")));
			Assert.Contains("子项正文", File.ReadAllText(Path.Combine(dir, "思事导出", "子项目.html")));
			Assert.True(File.Exists(Path.Combine(dir, "css", "def.html")));
		}

		[Fact]
		public void WordFileOfThingTree()
		{
			Thing root = NewTree();
			string path = Path.Combine(NewDir(), "tree");
			Assert.True(new ShareHelper().OutTreeToWord(root, path));

			string doc = File.ReadAllText(path + ".doc");
			Assert.Contains("正文内容", doc);
			Assert.Contains("子项正文", doc);
		}

		[Fact]
		public void WordFileOfOneThingAsItsEditorExportsIt()
		{
			// FrmThingEdit.OutWord's steps; its page goes through temp\ in the program folder,
			// which a new install does not have.
			string temp = Path.Combine(System.Windows.Forms.Application.StartupPath, "temp");
			if (Directory.Exists(temp))
				Directory.Delete(temp, true);
			var sh = new ShareHelper();
			string path = Path.Combine(NewDir(), "one.doc");
			string page = sh.ToWebFile("一件", "<html><body>" + sh.GetWordHtml("<p>正文内容</p>", "一件") + "</body></html>");
			Assert.True(sh.Htm2Wrod(page, path));
			Assert.Contains("正文内容", File.ReadAllText(path));
		}

		static bool CanConnect(int port)
		{
			try
			{
				using (new TcpClient("127.0.0.1", port))
				{
					return true;
				}
			}
			catch (SocketException)
			{
				return false;
			}
		}

		[Fact]
		public void EmailReachesLocalSmtpReceiver()
		{
			TestDb.New();
			string box = Path.Combine(NewDir(), "mail");
			var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
			l.Start();
			int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			Process smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3",
				"-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox " + box) { UseShellExecute = false });
			try
			{
				// Waits until the receiver takes connections.
				for (int i = 0; i < 100 && !CanConnect(port); i++)
				{
					Thread.Sleep(100);
				}
				EmailSys.GetInstance().SetNull();
				EmailSys em = EmailSys.GetInstance();
				em.SetSmtpConfig("me@example.com", "我", "127.0.0.1", port, "", "", false, false);
				string msg;
				Assert.True(em.SendEmail("思事测试", "<p>邮件正文</p>", "you@example.com", out msg), msg);

				string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(box, "new")).Single());
				Assert.Contains("X-RcptTo: you@example.com", mail);
				string body = Regex.Split(mail, "\r?\n\r?\n", RegexOptions.None)[1];
				Assert.Contains("邮件正文", Encoding.UTF8.GetString(Convert.FromBase64String(body)));
				Assert.Contains("you@example.com", em.EmailAddressLs);
				Assert.False(em.SendEmail("思事测试", "<p>邮件正文</p>", "not an address", out msg));
				Assert.StartsWith("error!", msg);
			}
			finally
			{
				smtp.Kill();
			}
		}
	}
}
