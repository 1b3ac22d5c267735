using System;

namespace ALRINO.Scheduler
{
    /// <summary>
    /// The Moon's place for the observatory: the low-precision lunar series of Sun.cs (ecliptic
    /// longitude, latitude and horizontal parallax), to RA/Dec with the Earth's obliquity, then
    /// made topocentric for ObsSite.
    /// </summary>
    public class Moon
    {
        private const double D2R = Sun.D2R, R2D = Sun.R2D;

        public Moon() : this(new Earth(Clock.UtcNow), Clock.UtcNow)
        {
        }

        public Moon(Earth e) : this(e, Clock.UtcNow)
        {
        }

        public Moon(Earth e, DateTime utc)
        {
            double t = (SkyMath.DateUtcToJulian(utc) - 2451545) / 36525;
            double lg = 218.32 + 481267.883 * t, la = 0.0, pe = 0.9508;
            for (int i = 0; i < Sun.m_cLg.GetLength(0); i++)
                lg += Sun.m_cLg[i, 0] * Math.Sin(D2R * (Sun.m_cLg[i, 1] + Sun.m_cLg[i, 2] * t));
            for (int i = 0; i < Sun.m_cLa.GetLength(0); i++)
                la += Sun.m_cLa[i, 0] * Math.Sin(D2R * (Sun.m_cLa[i, 1] + Sun.m_cLa[i, 2] * t));
            for (int i = 0; i < Sun.m_cPe.GetLength(0); i++)
                pe += Sun.m_cPe[i, 0] * Math.Cos(D2R * (Sun.m_cPe[i, 1] + Sun.m_cPe[i, 2] * t));

            // Geocentric direction cosines, equatorial
            double eps = D2R * e.TrueObliquity;
            double l = Math.Cos(D2R * la) * Math.Cos(D2R * lg);
            double m = Math.Cos(eps) * Math.Cos(D2R * la) * Math.Sin(D2R * lg) - Math.Sin(eps) * Math.Sin(D2R * la);
            double n = Math.Sin(eps) * Math.Cos(D2R * la) * Math.Sin(D2R * lg) + Math.Cos(eps) * Math.Sin(D2R * la);

            // Topocentric: subtract the site's position, in Earth radii
            double r = 1.0 / Math.Sin(D2R * pe);
            double lst = D2R * 15.0 * SkyMath.DateUtcToLst(utc), lat = D2R * ObsSite.Latitude;
            double x = r * l - Math.Cos(lat) * Math.Cos(lst);
            double y = r * m - Math.Cos(lat) * Math.Sin(lst);
            double z = r * n - Math.Sin(lat);
            m_Ra = SkyMath.Range(R2D * Math.Atan2(y, x), 0.0, 360.0) / 15;  // to hours
            m_Dec = R2D * Math.Asin(z / Math.Sqrt(x * x + y * y + z * z));
        }

        private double m_Ra;
        public double RightAscension { get { return m_Ra; } }

        private double m_Dec;
        public double Declination { get { return m_Dec; } }
    }
}
