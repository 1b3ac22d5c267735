// Stand-in for the NOVAS site and star objects and the position vectors of all NOVAS objects, as the receiver's TOPO to J2000 conversion and SkyMath call them: apparent places through Debian's libnova.
using System;

namespace NOVAS
{
	public class site
	{
		public double Latitude { get; set; }	// degrees, north positive
		public double Longitude { get; set; }	// degrees, east positive
		public double Height { get; set; }		// metres
	}

	// A direction (unit vector in the equator and equinox of its place, J2000 for planets); RA in hours, Dec in degrees
	public class PositionVector
	{
		public double x { get; set; }
		public double y { get; set; }
		public double z { get; set; }

		public double RightAscension
		{
			get { double h = Math.Atan2(y, x) * 12.0 / Math.PI; return h < 0 ? h + 24.0 : h; }
		}

		public double Declination
		{
			get { return Math.Atan2(z, Math.Sqrt(x * x + y * y)) * 180.0 / Math.PI; }
		}

		internal static PositionVector Of(double ra, double dec)
		{
			double a = ra * Math.PI / 12.0, d = dec * Math.PI / 180.0;
			return new PositionVector { x = Math.Cos(a) * Math.Cos(d), y = Math.Sin(a) * Math.Cos(d), z = Math.Sin(d) };
		}
	}

	// A star of the J2000 catalogue with no proper motion or parallax
	public class star
	{
		public double RightAscension { get; set; }	// hours
		public double Declination { get; set; }		// degrees

		// Its astrometric place: the catalogue place
		public PositionVector GetAstrometricPosition(double tjd)
		{
			return PositionVector.Of(RightAscension, Declination);
		}

		// Its topocentric place at the Julian date (UT): annual aberration, precession and nutation,
		// then the diurnal aberration of the site (no refraction is applied)
		public PositionVector GetTopocentricPosition(double tjd, site s, bool refract)
		{
			LnEqu mean = new LnEqu { ra = RightAscension * 15.0, dec = Declination }, pm = new LnEqu(), app;
			Nova.ln_get_apparent_posn(ref mean, ref pm, tjd, out app);
			double ha = (Nova.ln_get_apparent_sidereal_time(tjd) * 15.0 + s.Longitude - app.ra) * Math.PI / 180.0;
			double d = app.dec * Math.PI / 180.0, phi = s.Latitude * Math.PI / 180.0;
			double ra = app.ra + 0.320 / 3600.0 * Math.Cos(phi) * Math.Cos(ha) / Math.Cos(d);
			double dec = app.dec + 0.320 / 3600.0 * Math.Cos(phi) * Math.Sin(ha) * Math.Sin(d);
			return PositionVector.Of(ra / 15.0, dec);
		}
	}
}
