using System;
using System.IO;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.Tests
{
	/// <summary>
	/// Starts the program's configuration the way Program.Main does, for a new local account whose
	/// database is copied from the template as FrmLogon does, filled by "init" as FrmInitDB does.
	/// </summary>
	public static class TestApp
	{
		/// <summary>
		/// The test host's start folder is kept between runs: each run starts from a new template,
		/// which Start makes from the schema as Program.Main makes a missing one.
		/// The program reads its level images from img/ beside the exe; under the test host that
		/// folder is the host's, so the copies built beside the program are put there first.
		/// </summary>
		static TestApp()
		{
			File.Delete(Path.Combine(Application.StartupPath, "bin", "dorviRo.db"));
			string from = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "img");
			string to = Path.Combine(Application.StartupPath, "img");
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from))
				File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
		}

		public static string Start(string pw = "pw1")
		{
			string email = Guid.NewGuid().ToString("N").Substring(0, 8) + "@test.cn";
			Environment.CurrentDirectory = Application.StartupPath;
			Directory.CreateDirectory(Path.Combine(Application.StartupPath, "data"));
			ConfigCenter cc = new ConfigCenter();
			cc.InitPath();
			cc.InitDBConn(ConfigCenter.TtDB_Path);
			cc.InitWinConfig();
			UserVerify.UserEmail = email;
			UserVerify.Pw = pw;
			UserVerify.EndDate = null;
			File.Copy(Path.Combine("bin", "dorviRo.db"), Path.Combine("data", email + ".db"));
			cc.InitAccounts();
			cc.InitDBConn("data\\" + email + ".db");
			new UserVerify().SaveConfig();
			ConfigCenter.DefUser = email;
			cc.InitConfig(email);
			cc.InitNewDb();
			return email;
		}
	}
}
