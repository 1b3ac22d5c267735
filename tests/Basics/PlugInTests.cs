/*
 * Runs the HourAngle and AltAzRotation constraint plug-ins without the engine. Each test fills in
 * the inputs the engine would set (time, coordinates, sidereal time, mount and limits), calls
 * Allowable, and checks the result together with EstimatedTime or FailureReason. EstimatedTime is
 * measured from the fixed Utc, and hour-angle waits are sidereal hours scaled by 0.9972695677 into
 * solar hours. LogHost takes the host's place so that a failing plug-in's log message can be read
 * back.
 */
using System;
using ALRINO.Scheduler;
using Xunit;

namespace ALRINO.Tests
{
	public class PlugInTests
	{
		/// <summary>
		/// A fixed instant, so EstimatedTime minus Utc is exactly the wait the plug-in computed.
		/// </summary>
		static readonly DateTime Utc = new DateTime(2026, 12, 18, 4, 0, 0, DateTimeKind.Utc);

		[Fact]
		public void HourAngleAllowsInsideRangeAndVetoesOutsideWithTimeToEastLimit()
		{
			HourAngleConstraint c = new HourAngleConstraint();
			c.UTC = Utc;
			c.RA = 10.0;
			c.Param = new object[] { -2.0, 3.0 };
			c.LST = 11.0;                                        // HA +1h: inside
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
			// From HA +1h to the west limit of +3h is 2 sidereal hours, which is 2 × 0.9972695677,
			// about 1.99454 solar hours.
			Assert.Equal(2.0 * 0.9972695677, (c.EstimatedTime - Utc).TotalHours, 6);   // to the west limit
			c.LST = 6.0;                                         // HA -4h: east of the range
			Assert.Equal(ConstraintResult.Veto, c.Allowable());
			// From HA -4h to the east limit of -2h is again 2 sidereal hours.
			Assert.Equal(2.0 * 0.9972695677, (c.EstimatedTime - Utc).TotalHours, 6);   // until HA -2h
		}

		[Fact]
		public void HourAngleWithOnlyAnEastLimitAllowsTwelveHoursPastIt()
		{
			HourAngleConstraint c = new HourAngleConstraint();
			c.UTC = Utc;
			c.RA = 10.0;
			// A null west limit leaves only the east one, so the window runs from +2h to +14h.
			c.Param = new object[] { 2.0, null };
			c.LST = 15.0;                                        // HA +5h
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
			// From HA +5h to +14h is 9 sidereal hours.
			Assert.Equal(9.0 * 0.9972695677, (c.EstimatedTime - Utc).TotalHours, 6);   // to HA +14h
			c.LST = 23.0;                                        // HA +13h, shown as -11h
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
			c.LST = 10.0;                                        // HA 0h: not yet
			Assert.Equal(ConstraintResult.Veto, c.Allowable());
			// From HA 0h to the east limit of +2h is 2 sidereal hours.
			Assert.Equal(2.0 * 0.9972695677, (c.EstimatedTime - Utc).TotalHours, 6);
		}

		[Fact]
		public void HourAngleWithReversedLimitsFails()
		{
			HourAngleConstraint c = new HourAngleConstraint();
			string logged = null;
			c.Host = new LogHost(m => logged = m);
			c.UTC = Utc;
			// The east limit of 3 lies west of the west limit of -2. RA and LST stay unset, so the
			// limits alone give Fail.
			c.Param = new object[] { 3.0, -2.0 };
			Assert.Equal(ConstraintResult.Fail, c.Allowable());
			Assert.Contains("West HA is less than east HA", c.FailureReason);
			// The plug-in logs through Host, with its name in brackets.
			Assert.Contains("[HourAngle]", logged);
		}

		[Fact]
		public void AltAzRotationVetoesPastTheUpLimitAndIgnoresEquatorialMounts()
		{
			AltAzRotationConstraint c = new AltAzRotationConstraint();
			c.UTC = Utc;
			c.Lat = 35.0; c.Dec = 30.0; c.HA = -1.0; c.Az = 100.0; c.PA = 0.0;
			c.Alt = 87.0; c.UpLimit = 85.0; c.MinElev = 10.0; c.Duration = 600.0;
			c.AlignMode = AlignModeType.Polar;
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
			c.AlignMode = AlignModeType.AltAz;
			// An altitude of 87° is above the 85° up-limit, and only the alt-az mount turns that
			// into a veto.
			Assert.Equal(ConstraintResult.Veto, c.Allowable());
			Assert.Contains("uplimit is hitting", c.FailureReason);
			// Duration is in seconds, so 600 s gives a wait of 10 minutes.
			Assert.Equal(Utc.AddMinutes(10), c.EstimatedTime);   // wait for the exposure's length
		}

		[Fact]
		public void AltAzRotationTakesTheEnginesHourAngleInHours()
		{
			AltAzRotationConstraint c = new AltAzRotationConstraint();
			c.UTC = Utc;
			// Deneb 1.7h west of the meridian is sinking and sits at 67.5°, below the 75° limit,
			// so it is allowed.
			c.Lat = 34.0; c.Dec = 45.28; c.HA = 1.7; c.Az = 307.7; c.Alt = 67.5; c.PA = 0.0;   // Deneb 1.7 h west, as the engine passes it
			c.UpLimit = 75.0; c.MinElev = 10.0; c.Duration = 600.0;
			c.AlignMode = AlignModeType.AltAz;
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
		}

		[Fact]
		public void AltAzRotationEastOfTheMeridianIsAllowedUntilItNearsTheUpLimit()
		{
			AltAzRotationConstraint c = new AltAzRotationConstraint();
			c.UTC = Utc;
			// HA 21.86h is the 0–24h form of 2.14h east of the meridian.
			c.Lat = 52.5; c.Dec = 45.28; c.HA = 21.86; c.Az = 96.2; c.Alt = 67.9; c.PA = 0.0;   // Deneb rising, 68° and climbing
			c.UpLimit = 75.0; c.MinElev = 10.0; c.Duration = 600.0;
			c.AlignMode = AlignModeType.AltAz;
			Assert.Equal(ConstraintResult.Allow, c.Allowable());
			// Allow comes with an EstimatedTime between half an hour and two hours ahead, the time
			// left before the rising star nears 75°.
			Assert.InRange((c.EstimatedTime - Utc).TotalHours, 0.5, 2.0);
		}

		// Test double of the engine's host: records what a plug-in logs.
		class LogHost : IConstraintHost
		{
			readonly Action<string> m_Log;
			public LogHost(Action<string> log) { m_Log = log; }
			public bool Register(IConstraintPlugIn ipi) { return true; }
			public void Log(string message, LogLevel level) { m_Log(message); }
			/// <summary>
			/// The tests here never need rise or set times, so a call to either fails the test at
			/// once.
			/// </summary>
			public DateTime RiseTime(double RA, double Dec, double Altitude) { throw new NotSupportedException(); }
			public DateTime SetTime(double RA, double Dec, double Altitude) { throw new NotSupportedException(); }
			public double LowLimit(double Azimuth) { return 0; }
			public void SunEphem(DateTime UtcTime, out double RA, out double Dec) { RA = Dec = 0; }
			public void MoonEphem(DateTime UtcTime, out double RA, out double Dec) { RA = Dec = 0; }
			public double SunAltitude { get { return 0; } }
			public double HoursToSunrise { get { return 0; } }
			public bool IsMoonDown { get { return true; } }
			public double HoursToMoonrise { get { return 0; } }
			public double HoursToMoonset { get { return 0; } }
			public double MoonDistance(double RA, double Dec) { return 0; }
			public double MoonPhase { get { return 0; } }
			public double MoonIllumination { get { return 0; } }
			public SkyConditionValue SkyCondition { get { return SkyConditionValue.Fair; } }
		}
	}
}
