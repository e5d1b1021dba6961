using System;
using System.IO;
using Selvetix.dorviRo.WinPc.DBAccess;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selvetix.dorviRo.WinPc.Tests
{
	/// <summary>
	/// Points DAHelper at a new database file, which DAHelper creates from the schema.
	/// </summary>
	public static class TestDb
	{
		public static string New()
		{
			string path = Path.Combine(Path.GetTempPath(), "dorviRoTest", Guid.NewGuid().ToString("N") + ".db");
			DAHelper.ConnStr = "Data Source=" + path + ";Pooling=true;FailIfMissing=false;";
			return path;
		}
	}
}
