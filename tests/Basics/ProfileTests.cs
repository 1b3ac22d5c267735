/*
 * Round-trips settings through ALRINO.Profile.Xml files and checks that SchedulerConfig reads its
 * values from the Scheduler.exe.xml profile in the directory of the assembly holding
 * SchedulerConfig. Two of the tests delete and rewrite that shared file, so each one sets up its
 * own contents first and does not depend on what another test left there.
 */
using System;
using System.IO;
using ALRINO.Scheduler;
using Xunit;

namespace ALRINO.Tests
{
	public class ProfileTests
	{
		[Fact]
		public void ValuesWrittenAreReadBackByANewInstanceAndNullRemoves()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			var p = new ALRINO.Profile.Xml(path);
			Assert.False(p.HasSection("engine"));
			p.SetValue("engine", "sun down altitude", -15.5);
			p.SetValue("engine", "user priorities", false);
			p.SetValue("logger", "level", 3);
			p.SetValue("browser", "last folder", "/data");
			// A second instance over the same path sees the values, so each SetValue has already
			// reached the file.
			var q = new ALRINO.Profile.Xml(path);
			Assert.True(q.HasSection("engine"));
			Assert.Equal(-15.5, q.GetValue("engine", "sun down altitude", -12.0));
			Assert.False(q.GetValue("engine", "user priorities", true));
			Assert.Equal(3, q.GetValue("logger", "level", 2));
			Assert.Equal("/data", q.GetValue("browser", "last folder", ""));
			Assert.Equal(7, q.GetValue("logger", "missing", 7));
			// Writing null deletes the entry, and a fresh instance then returns null from the
			// overload without a default.
			q.SetValue("browser", "last folder", null);
			Assert.Null(new ALRINO.Profile.Xml(path).GetValue("browser", "last folder"));
		}

		[Fact]
		public void SchedulerConfigReadsTheSchedulerProfileBesideIt()
		{
			string dir = Path.GetDirectoryName(typeof(SchedulerConfig).Assembly.Location);
			string path = Path.Combine(dir, "Scheduler.exe.xml");
			File.Delete(path);
			new ALRINO.Profile.Xml(path).SetValue("engine", "sun down altitude", -9.0);
			var c = new SchedulerConfig();
			Assert.Equal(dir, c.ConfPath);
			Assert.Equal(-9.0, c.SunDownAlt);
			// The test never wrote this value, so it comes from SchedulerConfig's own fallback.
			Assert.True(c.UserPriorities);
		}

		[Fact]
		public void SchedulerConfigNamesTheFolderTheEnginesLoggerWritesByDefault()
		{
			string path = Path.Combine(Path.GetDirectoryName(typeof(SchedulerConfig).Assembly.Location), "Scheduler.exe.xml");
			File.Delete(path);   // no "log directory" set
			// The expected folder ends with a directory separator.
			Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ACP Astronomy", "Scheduler Engine Logs") + Path.DirectorySeparatorChar,
				new SchedulerConfig().LogDirectory);
		}
	}
}
