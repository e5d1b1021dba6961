using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Xunit;

namespace Selvetix.dorviRo.WinPc.Tests
{
	/// <summary>
	/// The local stand-in server (stubs/server.py) on a free port with a temporary data folder, for
	/// the tests of one class; the client's WebUrl points at it while they run.
	/// </summary>
	public sealed class StandInServer : IDisposable
	{
		private readonly Process proc;
		/// <summary>Temporary folder of the server's data (data/) and the tests' devices, removed at the end.</summary>
		public readonly string TempDir = Path.Combine(Path.GetTempPath(), "dorviRoSync", Guid.NewGuid().ToString("N"));
		private readonly FieldInfo webUrl = typeof(ConfigCenter).GetField("WebUrl", BindingFlags.NonPublic | BindingFlags.Static);
		private readonly object oldUrl;

		public StandInServer()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "stubs", "server.py")))
			{
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			}
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			ProcessStartInfo si = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "server.py") + "\" --port " + port + " --data \"" + Path.Combine(TempDir, "data") + "\"");
			si.UseShellExecute = false;
			si.RedirectStandardOutput = si.RedirectStandardError = true;
			proc = Process.Start(si);
			proc.ErrorDataReceived += (s, e) => { };   // its log of requests, read away
			proc.BeginErrorReadLine();
			string line = proc.StandardOutput.ReadLine();
			Assert.True(line != null && line.StartsWith("stand-in server"), "stand-in did not start: " + line);
			oldUrl = webUrl.GetValue(null);
			webUrl.SetValue(null, "http://127.0.0.1:" + port + "/");
		}

		public void Dispose()
		{
			webUrl.SetValue(null, oldUrl);
			proc.Kill();
			proc.WaitForExit();
			Directory.Delete(TempDir, true);
		}
	}

	/// <summary>
	/// Two devices (own folder, database and device id) of one account syncing through the stand-in,
	/// as FrmMain does: SyncDataSys, then AnnexSync.
	/// </summary>
	public class SyncTests : IClassFixture<StandInServer>
	{
		private sealed class Device
		{
			public string Dir, Db, Id = Guid.NewGuid().ToString("N");
		}

		private readonly StandInServer server;

		public SyncTests(StandInServer server)
		{
			this.server = server;
			// A main window left by another test would run its own syncs (timers, handlers of the
			// sync events) into these; as it closes it lets go of them.
			FieldInfo main = typeof(ConfigCenter).GetField("_mainForm", BindingFlags.NonPublic | BindingFlags.Static);
			FrmMain m = (FrmMain)main.GetValue(null);
			if (m != null)
			{
				m.CancelSync();
				m.Dispose();
				main.SetValue(null, null);
			}
		}

		/// <summary>Device a: the account as TestApp starts it; device b: the same account's new database elsewhere.</summary>
		Device[] TwoDevices()
		{
			string email = TestApp.Start();
			Device a = new Device { Dir = Application.StartupPath, Db = "data\\" + email + ".db" };
			Device b = new Device { Dir = Path.Combine(server.TempDir, Guid.NewGuid().ToString("N")) };
			b.Db = Path.Combine(b.Dir, email + ".db");
			Directory.CreateDirectory(b.Dir);
			File.Copy(Path.Combine(Application.StartupPath, "bin", "dorviRo.db"), b.Db);
			Use(b);
			new UserVerify().SaveConfig();
			return new[] { a, b };
		}

		static void Use(Device d)
		{
			Log.AppPath = d.Dir;
			new ConfigCenter().InitDBConn(d.Db);
			new ConfigSys().LoadClientConfig();
			new ConfigSys().LoadUserConfig();
			TagSys.SetCacheNullNotTagHandled();
			ThingSys.SetFolderCacheNull();
			SyncDataSys.GetInstance().InitConfig(ConfigSys.LastSyncTime, ConfigSys.ServerSyncTime, ConfigCenter.SyncUrl, ConfigCenter.SyncVerifyUrl, d.Id);
		}

		/// <summary>
		/// Starts a sync with no form's context current, so its completions come on pool threads
		/// (nothing pumps a form's messages here), then waits for them.
		/// </summary>
		static void StartAndWait(Action start, Func<bool> done)
		{
			SynchronizationContext old = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(null);
			try
			{
				start();
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(old);
			}
			WaitFor(done);
		}

		static void WaitFor(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!done())
			{
				Assert.True(DateTime.Now < end, "sync did not finish");
				Application.DoEvents();   // a completion posted to a form's context of this thread
				Thread.Sleep(20);
			}
		}

		/// <summary>The data sync of a device, to its last page or its failure.</summary>
		static SyncDataHandleArgs Sync(Device d)
		{
			Use(d);
			SyncDataHandleArgs r = null;
			SyncDataHandler h = arg => { if (!arg.Success || arg.IsEnd) r = arg; };
			SyncDataSys.SyncDataCompleted += h;
			SyncDataSys.SyncGetServerDataCompleted += h;
			try
			{
				StartAndWait(() => Assert.Equal(1, SyncDataSys.GetInstance().BeginSyncData(UserVerify.UserEmail, UserVerify.Pw)), () => r != null);
				WaitFor(() => !SyncDataSys.GetInstance().IsBusy);   // its worker ends after the event
			}
			finally
			{
				SyncDataSys.SyncDataCompleted -= h;
				SyncDataSys.SyncGetServerDataCompleted -= h;
			}
			return r;
		}

		/// <summary>Data sync of a, then of b; returns the thing as b has it.</summary>
		static Thing ToOther(Device a, Device b, Thing t)
		{
			Assert.True(Sync(a).Success);
			Assert.True(Sync(b).Success);
			return ThingSys.GetBase(t.ThingId, t.RecurId);
		}

		[Fact]
		public void ThingChangesOnOneDeviceArriveOnTheOther()
		{
			Device[] d = TwoDevices();
			Assert.True(Sync(d[0]).Success);
			Assert.Equal(5, Sync(d[1]).ReturnCode);     // first sync of a device: full sync
			Assert.False(new ConfigCenter().IsNullDb());  // b has a's sample things

			Use(d[0]);
			Thing t = new Thing { Title = "同步添加", ParentId = Thing.ROOT_ID, Body = "\r\n" };
			DateTime added = DateTime.UtcNow;
			Assert.True(new ThingSys().Add(t));
			Thing onB = ToOther(d[0], d[1], t);
			Assert.Equal("同步添加", onB.Title);

			// a fractional sort number, where the culture writes a decimal comma
			CultureInfo pool = CultureInfo.DefaultThreadCurrentCulture, own = Thread.CurrentThread.CurrentCulture;
			CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Use(d[0]);
				t.SortNumber = 1.5;
				new ThingSys().SetSortNumber(t);
				Assert.Equal(1.5, ToOther(d[0], d[1], t).SortNumber);
			}
			finally
			{
				CultureInfo.DefaultThreadCurrentCulture = pool;
				Thread.CurrentThread.CurrentCulture = own;
			}
			Assert.Equal("\r\n", new ThingSys().Get(onB).Body);   // a cell of line breaks only

			Use(d[0]);
			Thing edited = new ThingSys().Get(t);
			edited.Title = "同步修改";
			Assert.True(new ThingSys().Edit(new ThingSys().Get(t), edited, emThingDoRange.One));
			Assert.Equal("同步修改", ToOther(d[0], d[1], t).Title);

			Use(d[0]);
			Assert.True(new ThingSys().SetCompleted(new ThingSys().Get(t), true));
			Assert.Equal(emThingStatus.Finish, ToOther(d[0], d[1], t).Status);

			// a deletion removes only rows created before it (times in whole seconds)
			while (DateTime.UtcNow.ToString("s") == added.ToString("s"))
			{
				Thread.Sleep(100);
			}
			Use(d[0]);
			Thing del = new ThingSys().Get(t);
			Assert.True(new ThingSys().ToRecycleIncludeChild(del, emThingDoRange.One));
			Assert.True(new ThingSys().DelFromRecycle(new List<Thing> { del }));
			Assert.Null(ToOther(d[0], d[1], t));
		}

		[Fact]
		public void AttachmentUploadedByOneIsDownloadedByTheOther()
		{
			Device[] d = TwoDevices();
			Use(d[0]);
			string name = "AttAnnex" + Guid.NewGuid().ToString("N") + ".png";
			byte[] bytes = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
			Directory.CreateDirectory(Path.Combine(d[0].Dir, "annex"));
			File.WriteAllBytes(Path.Combine(d[0].Dir, "annex", name), bytes);
			Thing t = new Thing { Title = "带附件", ParentId = Thing.ROOT_ID, Body = "<p>图</p><img tag=\"attAnnex\" src=\"../annex/" + name + "\" alt=\"\">" };
			Assert.True(new ThingSys().Add(t));
			AnnexUtil.UpdateAnnexDB(t, false);   // as the editor does after saving: records and uploads
			Assert.True(AnnexSys.GetByThing(t.ThingId, t.RecurId)[0].IsUpload);

			Assert.NotNull(ToOther(d[0], d[1], t));
			Action syncAnnex = () =>
			{
				SyncDataHandleArgs r = null;
				SyncDataHandler h = arg => r = arg;
				AnnexSync.SyncAnnexCompleted += h;
				try
				{
					StartAndWait(() => Assert.True(AnnexSync.GetInstance().BeginSyncAnnex()), () => r != null);
				}
				finally
				{
					AnnexSync.SyncAnnexCompleted -= h;
				}
			};
			syncAnnex();
			string onB = Path.Combine(d[1].Dir, "annex", name);
			Assert.Equal(bytes, File.ReadAllBytes(onB));

			// the editor's "重新下载内容中附件"
			File.Delete(onB);
			Assert.True(AnnexSync.GetInstance().ReDownloadAnnex(ThingSys.GetBase(t.ThingId, t.RecurId)));
			Assert.Equal(bytes, File.ReadAllBytes(onB));

			// in a zone east of UTC, a picture changed on A and saved again keeps the file's time and reaches B
			TimeSpan offset = DateTimeSys.SysUtcOffset;
			DateTimeSys.SysUtcOffset = TimeSpan.FromHours(8);
			try
			{
				Use(d[0]);
				string onA = Path.Combine(d[0].Dir, "annex", name);
				byte[] changed = { 0x89, 0x50, 0x4E, 0x47, 4, 5, 6 };
				File.WriteAllBytes(onA, changed);
				DateTime written = DateTime.Parse(DateTime.UtcNow.AddMinutes(1).ToString("s"));
				File.SetLastWriteTimeUtc(onA, written);
				AnnexUtil.UpdateAnnexDB(ThingSys.GetBase(t.ThingId, t.RecurId), true);
				Assert.Equal(written.UtcToSoftwareTime(), AnnexSys.GetByThing(t.ThingId, t.RecurId)[0].FileLastModify);

				Use(d[1]);
				syncAnnex();
				Assert.Equal(changed, File.ReadAllBytes(onB));
			}
			finally
			{
				DateTimeSys.SysUtcOffset = offset;
			}
		}

		[Fact]
		public void BadPasswordGivesTheReLoginCode()
		{
			Device[] d = TwoDevices();
			Assert.True(Sync(d[0]).Success);
			UserVerify.Pw = "wrong";
			SyncDataHandleArgs r = Sync(d[1]);
			// FrmMain answers -5 with VerifyErrorReLogin
			Assert.False(r.Success);
			Assert.Equal(-5, r.ReturnCode);
		}
	}
}
