/*
 * Checks SkyMath's positions against worked examples: a major planet found by name, a comet from
 * its one-line elements, minor planets and comets looked up by name in element files, and linear
 * interpolation in a NEO ephemeris string. The last test checks that the engine resolves an
 * observation whose Elements hold only a name. Right ascension comes back in hours and declination
 * in degrees. Tests that need MPCORB.DAT or CometEls.txt write them into the program's base folder
 * and delete them in a finally block, so none leaves them behind for another test.
 */
using System;
using System.IO;
using ALRINO.Scheduler;
using ALRINO.Scheduler.Tests;
using Xunit;

namespace ALRINO.Tests
{
	// Known values from Meeus, Astronomical Algorithms (2nd ed.): Venus, example 33.a (its apparent place precessed to J2000); Encke, example 33.b.
	public class SolarSystemTests
	{
		// Comet Encke's elements in the MPC one-line form CalculateObsPosition hands to SkyMath.Comet
		const string Encke = "0002P         1990 10 28.5450  0.330886  0.850220  186.2335  334.7501   11.9452  19901006  11.5  6.0  2P/Encke";
		/// <summary>
		/// A minor planet's line in the fixed-column MPCORB.DAT form. Its name field "(23257)
		/// Orlan" is what MinorPlanet gives back as the name, and the tests also look the line up
		/// by "Orlan" alone.
		/// </summary>
		const string Orlan = "23257   14.9   0.15 K047E 353.86179  112.72165  307.30379    5.71724  0.1098239  0.24378141   2.5378678  2 MPO 10256    59   4 1993-2001 0.51 M-v 38h Computer   0000 (23257) Orlan               20010121";

		[Fact]
		public void MajorPlanetByNameAndNoneForTheEarth()
		{
			double ra, dec;
			Assert.True(SkyMath.MajorPlanet("Venus", new DateTime(1992, 12, 20), out ra, out dec));
			// Multiplying by 15 turns hours into degrees, so the tolerance of 0.01 is in degrees
			// of right ascension.
			Assert.Equal(316.272, ra * 15.0, 0.01);		// 21h05m05s
			Assert.Equal(-18.860, dec, 0.01);
			Assert.False(SkyMath.MajorPlanet("earth", new DateTime(1992, 12, 20), out ra, out dec));	// the engine then tries a minor planet
			// A false result still sets the outputs, here to zero.
			Assert.Equal(0.0, ra);
		}

		[Fact]
		public void CometFromItsElementLine()
		{
			string name;
			double ra, dec;
			Assert.True(SkyMath.Comet(Encke, new DateTime(1990, 10, 6), out name, out ra, out dec));
			Assert.Equal("0002P", name);
			Assert.Equal(158.559, ra * 15.0, 0.01);		// 10h34m14s
			Assert.Equal(19.158, dec, 0.01);
			Assert.False(SkyMath.Comet(Encke.Substring(0, 40), new DateTime(1990, 10, 6), out name, out ra, out dec));	// cut short
		}

		[Fact]
		public void DesignationsAreLookedUpInTheMpcFiles()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// The header line ahead of Orlan's orbit means the lookup has to pass over a line that
			// holds no elements.
			File.WriteAllText(Path.Combine(dir, "MPCORB.DAT"), "Des'n     H     G   Epoch     M        Peri.\n" + Orlan + "\n");
			File.WriteAllText(Path.Combine(dir, "CometEls.txt"), Encke + "\n");
			try {
				string name;
				double ra, dec, ra2, dec2;
				DateTime t = new DateTime(2004, 7, 1);
				// The element line itself and the bare name must give the same position, equal to
				// 6 and 5 decimal places.
				Assert.True(SkyMath.MinorPlanet(Orlan, t, out name, out ra, out dec));
				Assert.True(SkyMath.MinorPlanet("Orlan", t, out name, out ra2, out dec2));
				Assert.Equal("(23257) Orlan", name);
				Assert.Equal(ra, ra2, 6);
				Assert.Equal(dec, dec2, 5);
				Assert.True(SkyMath.Comet("2P/Encke", new DateTime(1990, 10, 6), out name, out ra, out dec));
				Assert.Equal(158.559, ra * 15.0, 0.01);
				Assert.False(SkyMath.MinorPlanet("2P/Encke", t, out name, out ra, out dec));		// comets are not in MPCORB
				// On failure the name output carries the reason instead of a name.
				Assert.Contains("not in MPCORB.DAT", name);
			} finally {
				File.Delete(Path.Combine(dir, "MPCORB.DAT"));
				File.Delete(Path.Combine(dir, "CometEls.txt"));
			}
		}

		[Fact]
		public void NeoEphemerisIsInterpolatedBetweenItsPoints()
		{
			// Two hourly points, RA 10.0000 -> 10.1000 and Dec 20.0000 -> 21.0000; 00:45 lies nearer the second
			string eph = "2026-12-18 00    10.0000    20.0000|2026-12-18 01    10.1000    21.0000";
			double ra, dec;
			Assert.True(SkyMath.NEOEph(eph, new DateTime(2026, 12, 18, 0, 45, 0), out ra, out dec));
			// 00:45 is 0.75 of the way through the hour: 10.0000 + 0.75 × 0.1 = 10.075 and 20.0000
			// + 0.75 × 1.0 = 20.75.
			Assert.Equal(10.075, ra, 6);
			Assert.Equal(20.75, dec, 6);
		}

		[Fact]
		public void AnObservationsElementsMayBeADesignationToLookUp()
		{
			string dir = Path.Combine(Path.GetTempPath(), "astro-" + Guid.NewGuid().ToString("N"));
			string mpc = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MPCORB.DAT");
			TestInstall.Copy(dir);
			// Here MPCORB.DAT holds Orlan's line with no header.
			File.WriteAllText(mpc, Orlan + "\n");
			Database db = new Database();
			try {
				db.ConnectNoConstraints();
				db.CurrentUser = new User("Tester", db).ID;
				Plan p = db.AddNewPlan(db.AddNewProject().ID);
				Observation o = db.AddNewObservation(p.ID);
				o.Elements = "Orlan";
				// When Elements holds just "Orlan", CalculateObsPosition finds the orbit in
				// MPCORB.DAT and sets the observation's Type to a minor planet.
				Assert.True(Engine.CalculateObsPosition(p, o, new DateTime(2004, 7, 1)));
				Assert.Equal("Minor Planet", o.Type);
			} finally {
				db.Disconnect();
				File.Delete(mpc);
				Directory.Delete(dir, true);
			}
		}
	}
}
