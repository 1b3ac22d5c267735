/*
 * Computes the Sun's apparent right ascension and declination for one UTC instant. Each
 * constructor turns the time into Julian centuries from J2000 and runs _suneph once. _suneph
 * builds the apparent ecliptic longitude from the mean longitude, mean anomaly and equation of
 * center, then rotates it into equatorial coordinates using the Earth's true obliquity. The
 * results are fixed at construction and exposed read-only.
 */
using System;

namespace ALRINO.Scheduler
{
public class Sun
{
   private Earth m_Earth;

   /// <summary>
   /// Clock.UtcNow is read twice here, so the Earth and the Sun may be computed for slightly
   /// different instants.
   /// </summary>
   public Sun() : this(new Earth(Clock.UtcNow), Clock.UtcNow)
   {
   }

   //
   // Lunar arguments (degrees) for periodic terms
   //

   internal static double[,] m_cLg = {
      {  6.29, 134.9, 477198.85  },
      { -1.27, 259.2, -413335.38 },
      {  0.66, 235.7, 890534.23  },
      {  0.21, 269.9,  954397.70 },
      { -0.19, 357.5,  35999.05  },
      { -0.11, 186.6,  966404.05 }
   };

   //
   // Lunar argument specifiers for periodic terms
   //

   internal static double[,] m_cLa = {
      {  5.13, 93.3, 483202.03  },
      {  0.28, 228.2, 960400.87 },
      { -0.28, 318.3,   6003.18 },
      { -0.17, 217.6, -407332.20}
   };

   //
   // Lunar argument specifiers for periodic terms
   //

   internal static double[,] m_cPe = {
      { 0.0518, 134.9, 477198.80  },
      { 0.0095, 259.2, -413335.38 },
      { 0.0078, 235.7, 890534.23  },
      { 0.0028, 269.9,  954397.70 }
   };


   public Sun(Earth e) {
      // This assignment has to come before _suneph, which reads m_Earth.TrueObliquity.
      m_Earth = e;
      // t is in Julian centuries from JD 2451545: that date gives 0, and 18262.5 days later gives
      // 0.5.
      double t=(SkyMath.DateUtcToJulian(Clock.UtcNow) - 2451545)/36525;
      _suneph(t);
   }

   public Sun(Earth e, DateTime utc) {
      m_Earth = e;
      double t=(SkyMath.DateUtcToJulian(utc) - 2451545)/36525;
      _suneph(t);
   }

   private double m_Ra;
   public double RightAscension {
      get {
         return m_Ra;
      }
   }

   private double m_Dec;
   public double Declination {
      get {
         return m_Dec;
      }
   }


   //
   // Force a value into a specified range. Used to handle looping
   // angles (e.g. degrees, radians).
   // Returns a value that is in the range lo <= val < hi, normalized
   // from the input value by adding/subtracting multiples of hi.
   //

   public const double D2R = Math.PI / 180.0;
   public const double R2D = 180.0 / Math.PI;

   /// <summary>
   /// Wraps by whole steps of hi, so the lo &lt;= val &lt; hi range holds when lo is 0, as both
   /// callers pass. For example, -30 becomes 330 and 725 becomes 5 with hi 360.
   /// </summary>
   private static double _range(double val, double lo, double hi) {
      while (val < lo)
         val += hi;
      while (val >= hi)
         val -= hi;
      return val;
   }

   private static double _r2p(double val) {
      return _range(val, 0.0, 2 * Math.PI);
   }

   private static double _r360(double val) {
      return _range(val, 0.0, 360.0);
   }

   private double _geomMeanAnomalySun(double t) {
      // Degrees, not wrapped, since callers only take sines of it.
      return (357.52911 + (t * (35999.05029 - (0.0001537 * t))));
   }

   private double _sunEqOfCenter(double t) {
      double mrad=D2R*_geomMeanAnomalySun(t);
      double sinm=Math.Sin(mrad);
      double sin2m=Math.Sin(mrad + mrad);
      double sin3m=Math.Sin(mrad + mrad + mrad);

      // Equation of center in degrees; the sin 2M and sin 3M terms add small corrections to the
      // sin M term.
      return(sinm*(1.914602 - (t * (0.004817 + (0.000014 * t))))
          + sin2m*(0.019993 - 0.000101 * t) + sin3m*0.000289);
   }

   private double _geomMeanLongSun(double t) {
      double v=280.46646 + (36000.76983 + 0.0003032 * t) * t;
      return _r360(v);
   }

   private double _sunTrueLong(double t) {
      return (_geomMeanLongSun(t) + _sunEqOfCenter(t));
   }

   private double _sunApparentLong(double t) {
      double o = _sunTrueLong(t);
      // omega is the Moon's ascending-node longitude, and the two corrections apply nutation and
      // aberration.
      double omega = 125.04 - (1934.136 * t);
      double lambda = o - 0.00569 - 0.00478 * Math.Sin(D2R * omega);
      return lambda;
   }

   private double _equationOfTime(double t) {
      double epsilon=m_Earth.TrueObliquity;
      double l0=_geomMeanLongSun(t);
      double e=m_Earth.Eccentricity;
      double m=_geomMeanAnomalySun(t);
      double y=Math.Tan(D2R*epsilon/2);
      y *= y;
      double sin2l0=Math.Sin(2.0 * D2R * l0);
      double sinm=Math.Sin(D2R*m);
      double cos2l0=Math.Cos(2.0 * D2R * l0);
      double sin4l0=Math.Sin(4.0 * D2R * l0);
      double sin2m=Math.Sin(2.0 * D2R * m);
      double Etime=(y * sin2l0) - (2.0 * e * sinm) + (4.0 * e * y * sinm * cos2l0)
                   - (0.5 * y * y * sin4l0) - (1.25 * e * e * sin2m);

      return D2R*Etime*4.0;
   }

   private void _suneph(double t) {
      double epsilon=m_Earth.TrueObliquity;
      double lambda=_sunApparentLong(t);
      double sint=Math.Sin(D2R*lambda);
      double y=Math.Cos(D2R*epsilon) * sint;
      double x=Math.Cos(D2R*lambda);
      // Atan2 returns -180..180 degrees, which _r360 wraps to 0..360 and dividing by 15 turns into
      // 0..24 hours; lambda 90 gives 6 h.
      m_Ra = _r360(R2D*Math.Atan2(y, x))/15;  // to hours
      double v=Math.Sin(D2R*epsilon) * sint;
      // At lambda 90, v is sin(epsilon), so the declination equals the obliquity, about 23.44
      // degrees.
      m_Dec = R2D*Math.Asin(v);
   }
}
}
