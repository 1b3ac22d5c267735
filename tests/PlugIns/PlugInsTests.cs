/*
 * Unit tests for the scheduler's constraint plug-ins and for how they are loaded. PlugIn builds
 * each plug-in with a fixed time, place and length and attaches it to TestHost. The tests change
 * TestHost's fields between calls to Allowable to move a case between Allow, Veto and Fail, then
 * read back EstimatedTime and FailureReason. The last test copies the installed plug-in DLLs and
 * an empty database into a temporary folder and points the registry and the engine's private
 * static fields at it. It then loads the constraints and checks that the engine and the database
 * agree on their names and parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ALRINO.Scheduler;
using Microsoft.Win32;
using Xunit;

namespace ALRINO.Tests
{
	public class PlugInsTests
	{
		/// <summary>
		/// Fixed observation start; every EstimatedTime below is checked as an offset from it.
		/// </summary>
		static readonly DateTime Utc = new DateTime(2026, 12, 18, 4, 0, 0, DateTimeKind.Utc);

		// A plug-in set up as the engine's loader does, on the test host
		static T PlugIn<T>(TestHost host, params object[] param) where T : IConstraintPlugIn, new()
		{
			// Sets the members Allowable reads: a target at RA 6 h, Dec 20, lasting 1800 s, which
			// is 30 minutes, with param as the plug-in's parameter array.
			T c = new T();
			c.Host = host;
			c.UTC = Utc;
			c.RA = 6.0; c.Dec = 20.0;
			c.Duration = 1800.0;
			c.Param = param;
			return c;
		}

		[Fact]
		public void SkyConditionVetoesAWorseSkyForTheObservationsLength()
		{
			TestHost h = new TestHost { Sky = SkyConditionValue.Good };
			// The limit is passed as a byte, 2 here: a Good sky meets it and a Fair one does not.
			SkyConditionConstraint c = PlugIn<SkyConditionConstraint>(h, (byte)2);
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
			h.Sky = SkyConditionValue.Fair;
			Assert.Equal(ConstraintResult.Veto, c.Allowable());
			// A veto's estimated time is the start plus Duration: 1800 s after Utc gives 30
			// minutes.
			Assert.Equal(Utc.AddMinutes(30), c.EstimatedTime);
			c.Param = new object[] { null };                        // not set: allowed
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
		}

		[Fact]
		public void MoonDownAllowsUntilMoonriseAndVetoesUntilMoonset()
		{
			// Moonrise is 3 h and moonset 5 h away, so an allow is expected to end at Utc + 3 h
			// and a veto at Utc + 5 h.
			TestHost h = new TestHost { MoonDown = true, ToMoonrise = 3.0, ToMoonset = 5.0 };
			MoonDownConstraint c = PlugIn<MoonDownConstraint>(h, true);
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
			Assert.Equal(Utc.AddHours(3), c.EstimatedTime);
			h.MoonDown = false;
			Assert.Equal(ConstraintResult.Veto, c.Allowable());
			Assert.Equal(Utc.AddHours(5), c.EstimatedTime);
			c.Param = new object[] { false };                       // moon may be up
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
		}

		[Fact]
		public void HorizonAllowsUntilSetVetoesUntilRiseAndFailsIfNeverHighEnough()
		{
			TestHost h = new TestHost();
			// Minimum altitude of 30 degrees; the plug-in's current altitude is set through Alt.
			HorizonConstraint c = PlugIn<HorizonConstraint>(h, 30.0);
			c.Alt = 40.0;
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
			// While allowed, the window ends when the target sets through the limit, so
			// EstimatedTime is the host's Set (Utc + 4 h), and the altitude passed to the host is
			// the limit itself.
			Assert.Equal(h.Set, c.EstimatedTime);
			Assert.Equal(30.0, h.AskedAlt);
			c.Alt = 20.0;
			Assert.Equal(ConstraintResult.Veto, c.Allowable());
			// Below the limit it waits for the rise, the host's Rise at Utc + 2 h.
			Assert.Equal(h.Rise, c.EstimatedTime);
			// RiseTime now throws NeverRiseException; the plug-in turns this into Fail, with a
			// reason that names the limit to one decimal and a log message tagged [Horizon].
			h.NeverRises = true;
			Assert.Equal(ConstraintResult.Fail, c.Allowable());
			Assert.Contains("never rises above 30.0", c.FailureReason);
			Assert.Contains("[Horizon]", h.Logged);
		}

		[Fact]
		public void AirMassLimitIsTheAltitudeOfThatSecantAndBelowOneFails()
		{
			TestHost h = new TestHost();
			AirMassConstraint c = PlugIn<AirMassConstraint>(h, 2.0);   // sec z = 2 at 30 degrees
			c.Alt = 29.0;
			Assert.Equal(ConstraintResult.Veto, c.Allowable());
			// The host is asked for the altitude where sec z equals the limit, asin(1/2) = 30
			// degrees, compared to 9 decimals; so 29 degrees is vetoed and 31 allowed.
			Assert.Equal(30.0, h.AskedAlt, 9);
			c.Alt = 31.0;
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
			// No altitude has sec z below 1, so a limit of 0.5 fails instead of vetoing.
			c.Param = new object[] { 0.5 };
			Assert.Equal(ConstraintResult.Fail, c.Allowable());
			Assert.Contains("airmass is less than 1", c.FailureReason);
		}

		[Fact]
		public void AirmassRangeVetoesTooHighAllowsBetweenAndFailsReversed()
		{
			TestHost h = new TestHost();
			AirmassRangeConstraint c = PlugIn<AirmassRangeConstraint>(h, 2.0, 1.5);  // 30 .. 41.8 degrees
			c.Alt = 50.0;
			Assert.Equal(ConstraintResult.Veto, c.Allowable());      // until it sinks below 41.8
			Assert.Equal(h.Set, c.EstimatedTime);
			// asin(1/1.5) = 41.81 degrees. Above that edge the target is vetoed until it sets
			// through it, so the host's Set time is used.
			Assert.Equal(41.81, h.AskedAlt, 2);
			c.Alt = 35.0;                                           // allowed until it rises through 41.8
			// Moves the rise to Utc + 1 h so the end of the allow is seen to come from RiseTime at
			// the upper edge.
			h.Rise = Utc.AddHours(1);
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
			Assert.Equal(Utc.AddHours(1), c.EstimatedTime);
			// Maximum and minimum swapped fails.
			c.Param = new object[] { 1.5, 2.0 };
			Assert.Equal(ConstraintResult.Fail, c.Allowable());
		}

		[Fact]
		public void MoonAvoidDistanceFallsWithTheMoonsAgeAndVetoesUntilTheMoonMovesAway()
		{
			// Phase 0.5 is full moon; the moon starts 40 degrees from the target.
			TestHost h = new TestHost { Phase = 0.5, MoonDist = 40.0 };
			MoonAvoidConstraint c = PlugIn<MoonAvoidConstraint>(h, 60.0, 5.0);
			Assert.Equal(ConstraintResult.Veto, c.Allowable());     // full moon: 60 degrees away
			Assert.Equal(Utc.AddHours(10), c.EstimatedTime);         // the test moon leaves 40 -> 60 in 10 h
			h.Phase = 0.5 + 5.0 / 29.530589;                        // 5 days past full: 30 degrees
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
			// A distance of 200 degrees, beyond the 180 that separates the farthest points of the
			// sky, fails; the width here is null.
			c.Param = new object[] { 200.0, null };
			Assert.Equal(ConstraintResult.Fail, c.Allowable());
		}

		[Fact]
		public void MoonAvoidWithAWidthOfZeroKeepsThePlainDistance()
		{
			TestHost h = new TestHost { Phase = 0.3, MoonDist = 8.7 };
			// With width 0 the required distance stays 40 whatever the phase, so a moon 8.7
			// degrees away is vetoed.
			MoonAvoidConstraint c = PlugIn<MoonAvoidConstraint>(h, 40.0, 0.0);   // the database keeps a width of 0 for none
			Assert.Equal(ConstraintResult.Veto, c.Allowable());
		}

		[Fact]
		public void EngineLoadsEveryPlugInAndTheDatabaseReadsTheirTables()
		{
			// The installed files are taken from three folders above the test assembly's folder.
			string inst = Path.Combine(Path.GetDirectoryName(typeof(PlugInsTests).Assembly.Location), "../../../install");
			// A fresh folder per run; the registry folder beside it gets the suffix -reg.
			string dir = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
			string reg = dir + "-reg";
			// Mono keeps its registry in the folder this variable names, so the key written below
			// lands in that folder.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", reg);   // HKLM of this test alone
			Directory.CreateDirectory(Path.Combine(dir, "ConstraintPlugIns"));
			string[] dlls = Directory.GetFiles(Path.Combine(inst, "ConstraintPlugIns"), "*.dll");
			foreach (string f in dlls)
				File.Copy(f, Path.Combine(dir, "ConstraintPlugIns", Path.GetFileName(f)));
			// The empty database is copied in as SchedulerData.mdb beside the plug-in folder.
			File.Copy(Path.Combine(inst, "Empty SchedulerData.mdb"), Path.Combine(dir, "SchedulerData.mdb"));
			try
			{
				// InstallPath is written before the Database is made and connected.
				using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"Software\Telvetia\ACP Scheduler"))
					k.SetValue("InstallPath", dir);
				Database db = new Database();
				db.ConnectNoConstraints();
				// Engine keeps its path and database in private static fields; setting them by
				// reflection lets LoadConstraints work on the temporary folder without a running
				// engine.
				typeof(Engine).GetField("s_Path", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, dir);
				typeof(Engine).GetField("s_DB", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, db);
				Constraints.LoadConstraints();
				// The checks below read db's constraint lists after this Disconnect and the full
				// Connect that follow the loading.
				db.Disconnect();
				db.Connect();
				db.Disconnect();

				// Names come from file names, so AirmassRangeConstraint.dll gives AirmassRange;
				// each list is sorted so its order doesn't matter.
				string[] names = dlls.Select(f => Path.GetFileNameWithoutExtension(f).Replace("Constraint", "")).OrderBy(s => s).ToArray();
				Assert.Equal(8, names.Length);
				Assert.Equal(names, Constraints.PlugIns.Cast<IConstraintPlugIn>().Select(p => p.Name).OrderBy(s => s).ToArray());
				Assert.Equal(names, db.ConstraintNames.OrderBy(s => s).ToArray());
				// AltAzRotation has no parameters, and AirmassRange has the two named in the next
				// check.
				Assert.Equal(0, db.ConstraintParamCounts[Array.IndexOf(db.ConstraintNames, "AltAzRotation")]);
				Assert.Equal(new[] { "MaxAirmass", "MinAirmass" }, db.ConstraintParamNames[Array.IndexOf(db.ConstraintNames, "AirmassRange")]);
			}
			finally
			{
				// Deleted even when an assertion fails; the registry folder is deleted only if it
				// was made.
				Directory.Delete(dir, true);
				if (Directory.Exists(reg)) Directory.Delete(reg, true);
			}
		}

		// Test double of the engine's host: sky and moon as set, rise and set at fixed times
		class TestHost : IConstraintHost
		{
			/// <summary>
			/// Fields the tests set, read back through the interface members below.
			/// </summary>
			public SkyConditionValue Sky;
			public bool MoonDown, NeverRises;
			public double ToMoonrise, ToMoonset, Phase, MoonDist, AskedAlt;
			/// <summary>
			/// Fixed rise and set, 2 h and 4 h after Utc, whatever altitude is asked for.
			/// </summary>
			public DateTime Rise = Utc.AddHours(2), Set = Utc.AddHours(4);
			public string Logged;
			public bool Register(IConstraintPlugIn ipi) { return true; }
			/// <summary>
			/// Keeps only the last message.
			/// </summary>
			public void Log(string message, LogLevel level) { Logged = message; }
			/// <summary>
			/// Records the altitude asked for, so tests can check the limit a plug-in derived.
			/// </summary>
			public DateTime RiseTime(double RA, double Dec, double Altitude)
			{
				AskedAlt = Altitude;
				if (NeverRises) throw new NeverRiseException();
				return Rise;
			}
			public DateTime SetTime(double RA, double Dec, double Altitude) { AskedAlt = Altitude; return Set; }
			public double LowLimit(double Azimuth) { return 0; }
			public void SunEphem(DateTime UtcTime, out double RA, out double Dec) { RA = Dec = 0; }
			// the moon moves south from the target along its hour circle, 2 degrees an hour
			public void MoonEphem(DateTime UtcTime, out double RA, out double Dec)
			{
				RA = 6.0;
				// The target is at RA 6, Dec 20, so the separation is MoonDist plus 2 degrees per
				// hour: 40 grows to 60 in 10 h.
				Dec = 20.0 - MoonDist - 2.0 * (UtcTime - Utc).TotalHours;
			}
			public double SunAltitude { get { return -20; } }
			public double HoursToSunrise { get { return 6; } }
			public bool IsMoonDown { get { return MoonDown; } }
			public double HoursToMoonrise { get { return ToMoonrise; } }
			public double HoursToMoonset { get { return ToMoonset; } }
			public double MoonDistance(double RA, double Dec) { return MoonDist; }
			public double MoonPhase { get { return Phase; } }
			public double MoonIllumination { get { return 0.5; } }
			public SkyConditionValue SkyCondition { get { return Sky; } }
		}
	}
}
