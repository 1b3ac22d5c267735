// Stand-in for the NOVAS planet object: positions of major planets, minor planets and comets through Debian's libnova.
using System;
using System.Runtime.InteropServices;
using Kepler;

namespace NOVAS
{
	public enum BodyType { MAJOR_PLANET, MINOR_PLANET, COMET }

	public class Planet
	{
		public Ephemeris Ephemeris { get; set; }
		public BodyType Type { get; set; }
		public string Name { get; set; }
		public int Number { get; set; }

		// Position for the Julian date, from the planet number or from the ephemeris' orbital elements.
		public PositionVector GetAstrometricPosition(double tjd)
		{
			LnEqu p;
			if (Type == BodyType.MAJOR_PLANET) {
				switch (Number) {
					case 1: Nova.ln_get_mercury_equ_coords(tjd, out p); break;
					case 2: Nova.ln_get_venus_equ_coords(tjd, out p); break;
					case 4: Nova.ln_get_mars_equ_coords(tjd, out p); break;
					case 5: Nova.ln_get_jupiter_equ_coords(tjd, out p); break;
					case 6: Nova.ln_get_saturn_equ_coords(tjd, out p); break;
					case 7: Nova.ln_get_uranus_equ_coords(tjd, out p); break;
					case 8: Nova.ln_get_neptune_equ_coords(tjd, out p); break;
					case 9: Nova.ln_get_pluto_equ_coords(tjd, out p); break;
					// Number 3 ends up here and throws, as do 10 and 11, whereas NOVAS numbers the
					// Earth 3, the Sun 10 and the Moon 11.
					default: throw new ArgumentException("No major planet number " + Number);
				}
			} else {
				Ephemeris k = Ephemeris;
				if (k == null || k.a <= 0.0) throw new ArgumentException("No orbital elements for " + Name);
				double n = (k.n != 0.0) ? k.n : 0.9856076686 / (k.a * Math.Sqrt(k.a));	// Gauss: degrees per day
				double tp = k.Epoch - k.M / n;											// time of perihelion
				if (k.e < 1.0) {
					LnEll o = new LnEll { a = k.a, e = k.e, i = k.Incl, w = k.Peri, omega = k.Node, n = n, JD = tp };
					Nova.ln_get_ell_body_equ_coords(tjd, ref o, out p);
				} else if (k.e == 1.0) {
					LnPar o = new LnPar { q = k.a, i = k.Incl, w = k.Peri, omega = k.Node, JD = tp };
					Nova.ln_get_par_body_equ_coords(tjd, ref o, out p);
				} else {
					LnHyp o = new LnHyp { q = k.a, e = k.e, i = k.Incl, w = k.Peri, omega = k.Node, JD = tp };
					Nova.ln_get_hyp_body_equ_coords(tjd, ref o, out p);
				}
			}
			return PositionVector.Of(p.ra / 15.0, p.dec);
		}
	}
	public class PlanetClass : Planet {}

	[StructLayout(LayoutKind.Sequential)] internal struct LnEqu { public double ra, dec; }
	[StructLayout(LayoutKind.Sequential)] internal struct LnEll { public double a, e, i, w, omega, n, JD; }
	[StructLayout(LayoutKind.Sequential)] internal struct LnPar { public double q, i, w, omega, JD; }
	[StructLayout(LayoutKind.Sequential)] internal struct LnHyp { public double q, e, i, w, omega, JD; }

	internal static class Nova
	{
		private const string Lib = "libnova-0.16.so.0";
		[DllImport(Lib)] public static extern void ln_get_mercury_equ_coords(double JD, out LnEqu posn);
		[DllImport(Lib)] public static extern void ln_get_venus_equ_coords(double JD, out LnEqu posn);
		[DllImport(Lib)] public static extern void ln_get_mars_equ_coords(double JD, out LnEqu posn);
		[DllImport(Lib)] public static extern void ln_get_jupiter_equ_coords(double JD, out LnEqu posn);
		[DllImport(Lib)] public static extern void ln_get_saturn_equ_coords(double JD, out LnEqu posn);
		[DllImport(Lib)] public static extern void ln_get_uranus_equ_coords(double JD, out LnEqu posn);
		[DllImport(Lib)] public static extern void ln_get_neptune_equ_coords(double JD, out LnEqu posn);
		[DllImport(Lib)] public static extern void ln_get_pluto_equ_coords(double JD, out LnEqu posn);
		[DllImport(Lib)] public static extern void ln_get_ell_body_equ_coords(double JD, ref LnEll orbit, out LnEqu posn);
		[DllImport(Lib)] public static extern void ln_get_par_body_equ_coords(double JD, ref LnPar orbit, out LnEqu posn);
		[DllImport(Lib)] public static extern void ln_get_hyp_body_equ_coords(double JD, ref LnHyp orbit, out LnEqu posn);
		[DllImport(Lib)] public static extern void ln_get_apparent_posn(ref LnEqu mean, ref LnEqu pm, double JD, out LnEqu pos);
		[DllImport(Lib)] public static extern double ln_get_apparent_sidereal_time(double JD);
	}
}
