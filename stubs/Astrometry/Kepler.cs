// Stand-in for the Kepler ephemeris object: the orbital elements a NOVAS Planet is positioned from (angles in degrees, J2000 ecliptic).
namespace Kepler
{
	public class Ephemeris
	{
		public double Epoch { get; set; }	// Julian date the mean anomaly M refers to
		public double M { get; set; }		// mean anomaly
		public double n { get; set; }		// mean daily motion (0: from a)
		public double a { get; set; }		// semimajor axis, AU (perihelion distance when e >= 1)
		public double e { get; set; }
		public double Peri { get; set; }
		public double Node { get; set; }
		public double Incl { get; set; }
	}
	public class EphemerisClass : Ephemeris {}
}
