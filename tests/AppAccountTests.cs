using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI;
using Selvetix.dorviRo.WinPc.WinUI.Account;
using Selvetix.dorviRo.WinPc.WinUI.Admin;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Xunit;

namespace Selvetix.dorviRo.WinPc.Tests
{
	/// <summary>
	/// Log in, empty database, encryption and lock, settings and the tray: the program's forms
	/// driven on started accounts, with the web check going to the local stand-in server.
	/// </summary>
	public class AppAccountTests : IClassFixture<StandInServer>
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, Any).GetValue(o);
		}

		static void Call(object o, string name, params object[] args)
		{
			o.GetType().GetMethod(name, Any).Invoke(o, args);
		}

		static void WaitFor(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!done())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>FrmLogon as the user fills and clicks it.</summary>
		static FrmLogon LogOn(string email, string pw, bool web, bool autoLogon = true)
		{
			var f = new FrmLogon(FrmLogon.emLoginType.Click);
			Field<ComboBox>(f, "cbxEmail").Text = email;
			Field<TextBox>(f, "txtPw").Text = pw;
			Field<CheckBox>(f, "chkWebVerify").Checked = web;
			Field<CheckBox>(f, "chkAutoLogon").Checked = autoLogon;
			Call(f, "btnLogon_Click", f, EventArgs.Empty);
			return f;
		}

		/// <summary>The main window as Program.Main starts it, for one test; EndMain lets it go.</summary>
		static FrmMain StartMain()
		{
			ConfigCenter.IsFirstInit = 2;
			ConfigCenter.IsExit = false;
			FrmMain m = ConfigCenter.MainForm;
			m.Show();
			Application.DoEvents();
			return m;
		}

		static void EndMain()
		{
			new ConfigCenter().IsLock = false;
			// Its syncs (the one it starts with, and those its timers or a verification start) would
			// write the server's answer into the next test's database: they are stopped, and it goes
			// once no step of one has run or waited to run for a few polls.
			FrmMain m = ConfigCenter.MainForm;
			m.CancelSync();
			SyncDataSys sync = SyncDataSys.GetInstance();
			Func<bool> running = () => Field<BackgroundWorker>(m, "bwUserVerify")?.IsBusy == true || sync.IsBusy
				|| Field<WebClient>(sync, "webClient").IsBusy || Field<BackgroundWorker>(AnnexSync.GetInstance(), "bw").IsBusy;
			int quiet = 0;
			WaitFor(() => (quiet = running() ? 0 : quiet + 1) > 5);
			m.Dispose();
			ConfigCenter.MainForm = null;
			typeof(ConfigCenter).GetField("_innerForm", Any).SetValue(null, null);
		}

		static void Key(FrmMain m, Keys k)
		{
			Call(m, "FrmMain_KeyDown", m, new KeyEventArgs(k));
		}

		[Fact]
		public void NewAccountGetsItsDatabaseThenOpensWithItsPassword()
		{
			TestApp.Start();
			string email = Guid.NewGuid().ToString("N").Substring(0, 8) + "@new.cn";
			FrmLogon f = LogOn(email, "pw9", false);
			Assert.Equal(DialogResult.OK, f.DialogResult);
			Assert.True(File.Exists(Path.Combine(Application.StartupPath, "data", email + ".db")));
			Assert.Equal(email, ConfigCenter.DefUser);

			// Known now: the local check opens it.
			UserVerify.UserEmail = UserVerify.Pw = "";
			Assert.Equal(DialogResult.OK, LogOn(email, "pw9", false).DialogResult);
			Assert.Equal(email, UserVerify.UserEmail);
		}

		[Fact]
		public void WrongPasswordIsRefusedLocallyAndByTheWeb()
		{
			TestApp.Start();
			string email = Guid.NewGuid().ToString("N").Substring(0, 8) + "@new.cn";
			Assert.Equal(DialogResult.OK, LogOn(email, "pw9", true).DialogResult);
			foreach (bool web in new[] { false, true })
			{
				FrmLogon f = LogOn(email, "pw8", web);
				Assert.NotEqual(DialogResult.OK, f.DialogResult);
				Assert.Equal("Email 或 密码错误", Field<Label>(f, "lblMsg").Text);
			}
		}

		[Fact]
		public void AutoLoginOpensTheDefaultAccountOnlyWhenSet()
		{
			string email = TestApp.Start();
			foreach (bool auto in new[] { false, true })
			{
				ConfigCenter.AutoLogin = auto;
				var f = new FrmLogon(FrmLogon.emLoginType.AutoRun);
				Call(f, "frmLogon_Load", f, EventArgs.Empty);
				Assert.Equal(auto, f.DialogResult == DialogResult.OK);
				Assert.Equal(email, Field<ComboBox>(f, "cbxEmail").Text);
				f.Dispose();
			}
		}

		[Fact]
		public void AutoLoginChoiceGoesToTheAccountThatLogsIn()
		{
			string first = TestApp.Start();
			ConfigCenter.AutoLogin = true;
			string email = Guid.NewGuid().ToString("N").Substring(0, 8) + "@new.cn";
			Assert.Equal(DialogResult.OK, LogOn(email, "pw9", true, false).DialogResult);
			Assert.True(new ConfigCenter().SetTempConfigForLogin(email));
			Assert.False(ConfigCenter.AutoLogin);
			Assert.True(new ConfigCenter().SetTempConfigForLogin(first));
			Assert.True(ConfigCenter.AutoLogin);
		}

		[Fact]
		public void VerifyErrStartShowsTheLastAccount()
		{
			string email = TestApp.Start();
			ConfigCenter.AutoLogin = false;
			// A new process, as FrmMain's restart makes it: nobody is logged in yet.
			UserVerify.UserEmail = UserVerify.Pw = "";
			var f = new FrmLogon(FrmLogon.emLoginType.VerifyErr);
			Call(f, "frmLogon_Load", f, EventArgs.Empty);
			Assert.Equal(email, Field<ComboBox>(f, "cbxEmail").Text);
			Assert.True(Field<CheckBox>(f, "chkWebVerify").Checked);
			// The box shows the account's own choice, which logging in stores.
			Assert.False(Field<CheckBox>(f, "chkAutoLogon").Checked);
			f.Dispose();
		}

		[Fact]
		public void SwitchAccountFromTheMenuOpensTheOther()
		{
			string first = TestApp.Start();
			ConfigCenter.AutoLogin = true;
			string second = TestApp.Start();
			ConfigCenter.DefaultFolderId = ThingSys.GetFolderCache().ChildList.First(t => t.Title == "工作").ThingId;
			try
			{
				Assert.True(new ConfigCenter().ChangeUserAccount(first));
				Assert.Equal(first, UserVerify.UserEmail);
				Assert.Equal(first, ConfigCenter.UserEmail);
				// The settings are the first account's own.
				Assert.Equal("inbox", ConfigCenter.DefaultFolderId);
				// Its lists open at the root folder, where its quick-add line adds.
				Assert.Equal(new ThingListParam(emThingListType.Folder, "0"), ConfigCenter.DefViewListParam);
			}
			finally
			{
				EndMain();
			}
			Assert.NotEqual(first, second);
		}

		[Fact]
		public void LoginFormReadsTheChosenAccountsOwnSettings()
		{
			string first = TestApp.Start();
			ConfigCenter.AutoLogin = false;
			string second = TestApp.Start();
			ConfigCenter.AutoLogin = true;
			// Picking the first account in the login form (CheckEmailAndSet) and reading its option.
			Assert.True(new ConfigCenter().SetTempConfigForLogin(first));
			Assert.False(ConfigCenter.AutoLogin);
			Assert.True(new ConfigCenter().SetTempConfigForLogin(second));
			Assert.True(ConfigCenter.AutoLogin);
		}

		[Fact]
		public void EmptyDatabaseInitFillsSampleDataAndGuideRecordsItsRun()
		{
			string email = TestApp.Start();
			string other = Guid.NewGuid().ToString("N").Substring(0, 8) + "@empty.cn";
			File.Copy(Path.Combine(Application.StartupPath, "bin", "dorviRo.db"), Path.Combine(Application.StartupPath, "data", other + ".db"));
			var cc = new ConfigCenter();
			cc.InitAccounts();
			cc.InitConfig(other);
			Assert.True(cc.IsNullDb());

			var init = new FrmInitDB();
			Call(init, "btnInit_Click", init, EventArgs.Empty);
			Assert.Equal("init", init.doType);
			// What FrmMain does with "init".
			cc.InitNewDb();
			Assert.False(cc.IsNullDb());
			Assert.Contains(ThingSys.GetFolderCache().ChildList, t => t.Title == "收集箱");

			ConfigCenter.IsFirstInit = 0;
			var guide = new FrmGuide();
			guide.Show();
			guide.Close();
			Assert.Equal(2, ConfigCenter.IsFirstInit);
			Assert.NotEqual(email, other);
		}

		[Fact]
		public void EncryptNoteAndAttachmentInTheEditorThenDecryptFromTheList()
		{
			TestApp.Start();
			var pwSet = new EncrtyPwSet();
			pwSet.Show();
			Field<TextBox>(pwSet, "txtPw").Text = Field<TextBox>(pwSet, "txtPw2").Text = "k1";
			Call(pwSet, "btnOk_Click", pwSet, EventArgs.Empty);
			Assert.Equal("k1", ConfigCenter.EntryPw);

			string dir = AnnexUtil.GetAnnexDirPath();
			Directory.CreateDirectory(dir);
			string name = Guid.NewGuid().ToString("N") + ".txt";
			File.WriteAllText(dir + name, "附件内容");
			var t = new Thing { Title = "日记", ParentId = Thing.ROOT_ID, Body = "<p>今天</p><img src=\"annex/" + name + "\" tag=\"attAnnex\" />" };
			Assert.True(new ThingSys().Add(t));

			var edit = new FrmEdit(ThingSys.GetBase(t.ThingId, ""));
			edit.Show();
			FrmThingEdit te = Field<FrmThingEdit>(edit, "frmEdit");
			Call(te, "btnEntry_Click", te, EventArgs.Empty);
			Assert.True(te.Save(false, false));

			Thing saved = ThingSys.GetBase(t.ThingId, "");
			Assert.True(saved.IsEncrypt);
			Assert.DoesNotContain("今天", saved.Body);
			Assert.Contains("今天", PubSecurity.SimpleDecryptStr(saved.Body));
			WaitFor(() => File.ReadAllText(dir + name) != "附件内容");

			// 解密 in the list's menu, after the password (FrmEncrityPw).
			Assert.True(new ThingHelper().DataAndAnnexEncryDecry(new List<Thing> { saved }, false, true));
			WaitFor(() => !ThingSys.GetBase(t.ThingId, "").IsEncrypt);
			Assert.Contains("今天", ThingSys.GetBase(t.ThingId, "").Body);
			Assert.Equal("附件内容", File.ReadAllText(dir + name));
			edit.Close();
		}

		[Fact]
		public void EncryptionPasswordsAreChecked()
		{
			TestApp.Start();
			ConfigCenter.EntryPw = "k1";
			var set = new EncrtyPwSet();
			set.Show();
			Field<TextBox>(set, "txtOldPw").Text = "bad";
			Field<TextBox>(set, "txtPw").Text = Field<TextBox>(set, "txtPw2").Text = "k2";
			Call(set, "btnOk_Click", set, EventArgs.Empty);
			Assert.Equal("原密码错误", Field<Label>(set, "lblMsg").Text);
			Field<TextBox>(set, "txtOldPw").Text = "k1";
			Field<TextBox>(set, "txtPw2").Text = "k3";
			Call(set, "btnOk_Click", set, EventArgs.Empty);
			Assert.Equal("k1", ConfigCenter.EntryPw);
			set.Close();

			var ask = new FrmEncrityPw();
			ask.Show();
			Field<TextBox>(ask, "txtPw").Text = "k2";
			Call(ask, "btnOk_Click", ask, EventArgs.Empty);
			Assert.NotEqual(DialogResult.OK, ask.DialogResult);
			Field<TextBox>(ask, "txtPw").Text = "k1";
			Call(ask, "btnOk_Click", ask, EventArgs.Empty);
			Assert.Equal(DialogResult.OK, ask.DialogResult);

			// Each account has its own: another account starts with none.
			TestApp.Start();
			Assert.Equal("", ConfigCenter.EntryPw);
		}

		[Fact]
		public void AttachmentIsEncryptedOnceAndPlainFilesAreNotDecrypted()
		{
			TestApp.Start();
			string dir = Path.GetTempPath();
			string file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(file, "附件内容");
			PubSecurity.SimpleDecryptFile(file, dir);
			Assert.Equal("附件内容", File.ReadAllText(file));
			// The editor encrypts after every save, and decrypts each time it opens.
			PubSecurity.SimpleEncryptFile(file, dir);
			PubSecurity.SimpleEncryptFile(file, dir);
			PubSecurity.SimpleDecryptFile(file, dir);
			Assert.Equal("附件内容", File.ReadAllText(file));
			File.Delete(file);
		}

		[Fact]
		public void CtrlKLocksAndOnlyTheAccountPasswordUnlocks()
		{
			TestApp.Start("pw5");
			FrmMain m = StartMain();
			try
			{
				Key(m, Keys.Control | Keys.K);
				Assert.True(new ConfigCenter().IsLock);
				Assert.False(m.Visible);

				var pw = new FrmPw();
				pw.Show();
				Field<TextBox>(pw, "txtPw").Text = "pw6";
				Call(pw, "btnOk_Click", pw, EventArgs.Empty);
				Assert.NotEqual(DialogResult.OK, pw.DialogResult);
				Field<TextBox>(pw, "txtPw").Text = "pw5";
				Call(pw, "btnOk_Click", pw, EventArgs.Empty);
				Assert.Equal(DialogResult.OK, pw.DialogResult);
			}
			finally
			{
				EndMain();
			}
		}

		[Fact]
		public void SettingsSaveAndTakeEffectThenEscHidesToTray()
		{
			TestApp.Start();
			ConfigCenter.IsExit = false;
			ConfigCenter.IsDisDeskToolWin = true;
			var set = new FrmSet(0);
			set.Show();
			Assert.Contains(Application.OpenForms.Cast<Form>(), x => x is FrmDeskTool);

			Field<RadioButton>(set, "rbtnExit").Checked = true;
			Assert.True(ConfigCenter.IsExit);
			Field<CheckBox>(set, "chkDeskToolWin").Checked = false;
			Assert.False(ConfigCenter.IsDisDeskToolWin);
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x is FrmDeskTool);
			ComboBox folders = Field<ComboBox>(set, "cbxParnet");
			Thing work = folders.Items.Cast<Thing>().Single(x => folders.GetItemText(x) == "工作");
			folders.SelectedItem = work;
			Assert.Equal(work.ThingId, ConfigCenter.DefaultFolderId);
			set.Close();

			FrmMain m = StartMain();
			try
			{
				Key(m, Keys.Escape);
				Assert.False(m.Visible);
				Assert.False(m.IsDisposed);
			}
			finally
			{
				EndMain();
			}
		}
	}
}
