using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;

namespace Selvetix.dorviRo.WinPc.WinUI
{
	static class Program
	{
		/// <summary>
		/// 程序入口: 参数 autorun / verifyerr / cancel 为登录方式.
		/// 已有一个在运行时, 发 1281 消息让它显示主窗口, 本次退出.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			bool isFirst;
			using (new Mutex(true, "Selvetix.dorviRo.WinPc", out isFirst))
			{
				if (!isFirst)
				{
					Process cur = Process.GetCurrentProcess();
					foreach (Process p in Process.GetProcessesByName(cur.ProcessName))
					{
						if (p.Id != cur.Id && p.MainWindowHandle != IntPtr.Zero)
							WinAPI.SendMessage(p.MainWindowHandle, 1281, 0, 0);
					}
					return;
				}
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				FrmLogon.emLoginType type = FrmLogon.emLoginType.Click;
				string arg = args.Length > 0 ? args[0].ToLower() : "";
				if (arg == "autorun") type = FrmLogon.emLoginType.AutoRun;
				else if (arg == "verifyerr") type = FrmLogon.emLoginType.VerifyErr;
				else if (arg == "cancel") type = FrmLogon.emLoginType.Cancel;

				Environment.CurrentDirectory = Application.StartupPath;
				Directory.CreateDirectory(Path.Combine(Application.StartupPath, "data"));
				ConfigCenter cc = new ConfigCenter();
				cc.InitPath();
				// 系统数据库, 新账户的数据库由它复制; 不存在时按结构建立
				cc.InitDBConn(ConfigCenter.TtDB_Path);
				cc.InitWinConfig();
				if (new FrmLogon(type).ShowDialog() != DialogResult.OK)
					return;
				cc.InitConfig(UserVerify.UserEmail);
				cc.StartSys();
				Application.Run(ConfigCenter.MainForm);
			}
		}
	}
}
