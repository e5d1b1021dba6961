using System;
using System.IO;
using System.Text;

namespace Selvetix.dorviRo.WinPc.Entity
{
	public sealed class Log
	{
		private static string appPath;
		public static string AppPath {
			get { return appPath; }
			set { appPath = value; }
		}

		public static void WriteLog(string msg)
		{
			try
			{
				// Appends to log\log.txt under AppPath. Any failure, such as a missing log folder,
				// is swallowed, so logging never throws.
				File.AppendAllText(appPath + @"\log\log.txt", DateTime.Now.ToString() + "  " + msg + Environment.NewLine, Encoding.UTF8);
			}
			catch
			{
			}
		}

		public static string FormatException(System.Exception ex, string msg)
		{
			StringBuilder sb = new StringBuilder(200);
			sb.AppendLine(DateTime.Now.ToString() + " " + msg);
			sb.AppendLine("error msg:" + ex.Message);
			sb.AppendLine("source:" + ex.Source);
			// TargetSite is null for an exception that was never thrown, so pass in a caught one.
			sb.AppendLine("target site name:" + ex.TargetSite.Name);
			sb.AppendLine("stack trace:" + ex.StackTrace);
			sb.AppendLine("-----------------------------------------");
			return sb.ToString();
		}
	}
}
