/*
 * Static astronomy helpers that turn the observatory site and a shared Earth model into positions
 * and event times for the scheduler. Angle and time conversions (hour angle, horizon and
 * equatorial coordinates, Julian date, local sidereal time) are the base layer. Rise, set and
 * transit routines build on them: HaRise and HoursToRiseSet give a first estimate, then iterate
 * with Sun or Moon positions recomputed at the predicted time. Planets, minor planets and comets
 * are positioned through NOVAS COM objects that each method creates and releases itself, and
 * near-earth objects by interpolating an ephemeris table. The shared Earth must be assigned
 * through the Earth property before any sidereal time, sun or moon call.
 */
using System;
using NOVAS;
using Kepler;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Every member is static and the constructor is private, so the sun and moon limits, the Earth
	/// model and the Gaussian cache are process-wide state shared by all callers.
	/// </summary>
	public class SkyMath
	{
		
		// -------------------------------------------------------------
		//	c o n s t a n t s
		// -------------------------------------------------------------
		
		public const double DEGRAD = Math.PI / 180;
		public const double RADDEG = 180 / Math.PI;
		public const double TWOPI = 2 * Math.PI;
		public const double PI05 = Math.PI / 2;
		/// <summary>
		/// Sidereal-to-solar rate ratio: dividing an interval in sidereal hours by it gives solar
		/// hours, e.g. 24 sidereal hours / 1.002737909244 ≈ 23.934 solar hours.
		/// </summary>
		public const double SIDRATE = 1.002737909244;
		private const double LPERIOD = 2551473.75;					// synodic month in seconds
		private const long EPOCH = 632026830600000000L;				// reference new moon in ticks


		// -------------------------------------------------------------
		//	m i s c .   s u p p o r t   r o u t i n e s
		// -------------------------------------------------------------

		private SkyMath() {}

		/// <summary>
		/// One shared generator feeds GaussRand, so successive calls draw from a single sequence.
		/// </summary>
		private static Random s_Random = new Random();

		/// <summary>
		/// Backing store for the Earth model used by DateUtcToLst and by every Sun and Moon built
		/// without an explicit Earth; it is null until assigned, and those calls then fail with
		/// NullReferenceException.
		/// </summary>
		private static Earth s_Earth;
		public static Earth Earth
		{
			get {return s_Earth;}
			set {s_Earth = value;}
		}

		// -------------------------------------------------------
		//	_range - golden range adjust that works both directions
		//	-------------------------------------------------------

		private static double _range(double val, double lo, double hi)
		{
			while (val < lo) val += hi;
			while (val >= hi) val -= hi;
			// Each loop adds or subtracts hi, so hi acts as the period and the result lands in
			// [lo, hi) when lo is 0, as in every call here; e.g. (-3, 0, 24) gives 21 and (25.5,
			// 0, 24) gives 1.5.
			return val;
		}

		// -------------------------------------------------------
		//	_packToJulian - converts a MPC packed date to Julian
		//	-------------------------------------------------------

		private static string YCODE = "IJKL";
		/// <summary>
		/// Lookup tables for the packed date: position in YCODE plus 18 gives the century, position
		/// in PCODE plus 1 gives the month or day number.
		/// </summary>
		private static string PCODE = "123456789ABCDEFGHIJKLMNOPQRSTUV";

		/// <summary>
		/// Expects at least five characters: century letter, two year digits, month character, day
		/// character. For example "K011A" gives year 2001, month 1, day 10, returned as the Julian
		/// date of that day's 0h.
		/// </summary>
		private static double _packToJulian(string pstr)
		{
			// An unknown century letter has IndexOf -1 and silently shifts the century down by one
			// instead of failing.
			int yr = (18 + YCODE.IndexOf(pstr.Substring(0,1))) * 100 + Int32.Parse(pstr.Substring(1,2));
			// An unknown month or day character gives 0 here, and the DateTime constructor then
			// throws ArgumentOutOfRangeException.
			int mo = PCODE.IndexOf(pstr.Substring(3,1)) + 1;
			int dy = PCODE.IndexOf(pstr.Substring(4,1)) + 1;
			return DateUtcToJulian(new DateTime(yr,mo,dy));
		}

		// -------------------------------------------------------------
		//	_neville - iterative numerical interpolation
		//	-------------------------------------------------------------

		private static double Neville(double[] xa, double[] ya, double x)
		{
			int i,m;
			// Fits one polynomial of degree n-1 through all n points and evaluates it at x; xa and
			// ya must have the same length, at least 1.
			int n = xa.Length;
			int ns = 0;
			double y;
			double diff,pdif,mdif,den,H_m,C_m;
			// ns will hold the index of the tabulated x nearest the target, the best starting
			// value for the tableau.
			double ain = Math.Abs(x - xa[0]);
			double[] C = new double[n];
			double[] D = new double[n];

			// C and D hold the upward and downward corrections of Neville's tableau; both start as
			// the tabulated y values.
			for (i=0; i<n; i++)
			{
				diff = Math.Abs(x - xa[i]);
				if (diff < ain)
				{
					ns = i;
					ain = diff;
				}
				C[i] = ya[i];
				D[i] = ya[i];
			}

			// Post-decrement makes ns point just below the start, so the path through the tableau
			// can go up (C[ns+1]) or down (D[ns]) from there.
			y = ya[ns--];

			// Each pass m raises the polynomial degree by one and shortens the active columns by
			// one.
			for (m=1; m<n; m++)
			{
				for (i=0; i<n-m; i++)
				{
					pdif = xa[i] - x;
					mdif = xa[i+m] - x;
					H_m = pdif - mdif;
					// Two equal abscissas make the divided difference infinite, so duplicate times
					// in the table throw here.
					if (H_m == 0.0) throw new Exception("Error in Neville()");
					C_m = (C[i+1] - D[i]) / H_m;
					D[i] = mdif * C_m;
					C[i] = pdif * C_m;
				}
				// Takes the correction that keeps the path near the centre of the table: an upward
				// step while ns is in the lower half of the remaining column, otherwise a downward
				// one, which also moves ns down.
				den = 2.0 * (ns + 1) < n - m ? C[ns+1] : D[ns--];
				y += den;
			}

			return y;
		}

		// -------------------------------------------------------
		//	Range - wrapper for golden range adjust
		//	-------------------------------------------------------

		public static double Range(double val, double lo, double hi)
		{
			// Public entry to _range; the same period rule applies, so pass 0 as lo.
			return _range(val,lo,hi);
		}


		// -------------------------------------------------------------
		//	c o o r d i n a t e   t r a n s f o r m a t i o n
		// -------------------------------------------------------------

		// -------------------------------------------------------------
		//	HourAngle - calc hour angle from ra (hours) and local sidereal time (hours)
		//	-------------------------------------------------------------

		public static double HourAngle(double ra, double st)
		{
			// Hour angle in hours, 0 to 24; e.g. LST 2 h and RA 22 h give -20, ranged to 4 (west
			// of the meridian).
			return _range(st-ra,0.0,24.0);
		}

		// -------------------------------------------------------------
		//	RightAscension - calc ra from hour angle (hours) and local sidereal time (hours)
		//	-------------------------------------------------------------

		public static double RightAscension(double ha, double st)
		{
			// Inverse of HourAngle: RA = LST - HA, ranged to 0 to 24 hours.
			return _range(st - ha, 0.0, 24.0);
		}

		// -------------------------------------------------------------
		//	HorToZeq - convert az/alt to HA/dec
		//	-------------------------------------------------------------

		public static void HorToZeq(double az, double alt, out double ha, out double dec)
		{
			double az_r = az * DEGRAD;
			double alt_r = alt * DEGRAD;
			// Uses ObsSite.Latitude in degrees. Azimuth is counted from north through east, as in
			// ZeqToHor.
			double latitude_r = ObsSite.Latitude * DEGRAD;

			double sin_az = Math.Sin(az_r);
			double cos_az = Math.Cos(az_r);
			double sin_alt = Math.Sin(alt_r);
			double cos_alt = Math.Cos(alt_r);
			double sin_lat = Math.Sin(latitude_r);
			double cos_lat = Math.Cos(latitude_r);

			// Rotates the horizon unit vector about the east-west axis by the latitude; the same
			// matrix is used in ZeqToHor, since this rotation is its own inverse.
			double x = -cos_az * cos_alt * sin_lat + sin_alt * cos_lat;
			double y = -sin_az * cos_alt;
			double z = cos_az * cos_alt * cos_lat + sin_alt * sin_lat;

			double r = Math.Sqrt(x * x + y * y);
			// HA comes back in hours in the range -12 to +12, not 0 to 24; at the pole (r is 0)
			// the hour angle is undefined and set to 0.
			ha = (r == 0.0) ? 0.0 : RADDEG * Math.Atan2(y, x) / 15.0;
			dec = RADDEG * Math.Atan2(z, r);
		}

		// -------------------------------------------------------------
		//	ZeqToHor - convert HA/dec to az/alt
		//	-------------------------------------------------------------

		public static void ZeqToHor(double ha, double dec, out double az, out double alt)
		{
			// HA is taken in hours (times 15 gives degrees), dec and the returned az/alt in
			// degrees.
			double ha_r = ha * DEGRAD * 15.0;
			double dec_r = dec * DEGRAD;
			double latitude_r = ObsSite.Latitude * DEGRAD;

			double sin_ha = Math.Sin(ha_r);
			double cos_ha = Math.Cos(ha_r);
			double sin_dec = Math.Sin(dec_r);
			double cos_dec = Math.Cos(dec_r);
			double sin_lat = Math.Sin(latitude_r);
			double cos_lat = Math.Cos(latitude_r);

			// For HA 0 and dec below the latitude, x = sin(dec - lat) is negative, so the azimuth
			// is 180 (south); a positive HA makes y negative and puts the azimuth between 180 and
			// 360 (west).
			double x = -cos_ha * cos_dec * sin_lat + sin_dec * cos_lat;
			double y = -sin_ha * cos_dec;
			double z = cos_ha * cos_dec * cos_lat + sin_dec * sin_lat;

			double r = Math.Sqrt(x * x + y * y);
			// Straight overhead the azimuth is undefined and set to 0.
			az = (r == 0.0) ? 0.0 : Math.Atan2(y, x) * RADDEG;
			az = _range(az,0.0,360.0);
			alt = Math.Atan2(z, r) * RADDEG;
		}

		// -------------------------------------------------------------
		//	ZeqToZd - convert HA/dec to zenith distance
		//	-------------------------------------------------------------
		//	angles are in deg

		public static double ZeqToZd(double ha, double dec)
		{
			double az, alt;
			ZeqToHor(ha,dec,out az,out alt);
			// Zenith distance is 90 minus the altitude; e.g. altitude 30 gives 60.
			return Math.Abs(90.0 - alt);
		}

		// -------------------------------------------------------------
		//	SphDist - great circle separation between ra/dec points 1 and 2
		//	-------------------------------------------------------------

		public static double SphDist(double a1, double d1, double a2, double d2)
		{
			double ra_1 = DEGRAD * 15.0 * a1;
			double ra_2 = DEGRAD * 15.0 * a2;
			double dec_1 = DEGRAD * d1;
			double dec_2 = DEGRAD * d2;
			double cos_ra_1 = Math.Cos(ra_1);
			double cos_ra_2 = Math.Cos(ra_2);
			double sin_ra_1 = Math.Sin(ra_1);
			double sin_ra_2 = Math.Sin(ra_2);
			double cos_dec_1 = Math.Cos(dec_1);
			double cos_dec_2 = Math.Cos(dec_2);
			double sin_dec_1 = Math.Sin(dec_1);
			double sin_dec_2 = Math.Sin(dec_2);
			
			// RA is in hours and dec in degrees; both points become unit vectors so the separation
			// is the arc cosine of their dot product, e.g. two points on the equator 1 h apart are
			// 15 degrees apart.
			double x_1 = cos_dec_1*cos_ra_1;
			double x_2 = cos_dec_2*cos_ra_2;
			double y_1 = cos_dec_1*sin_ra_1;
			double y_2 = cos_dec_2*sin_ra_2;
			double z_1 = sin_dec_1;
			double z_2 = sin_dec_2;

			double d = x_1*x_2 + y_1*y_2 + z_1*z_2;
			// Rounding can push the dot product of near-identical or opposite points just past ±1,
			// where Acos would return NaN.
			if (d > 1.0) d = 1.0;
			if (d < -1.0) d = -1.0;
			return RADDEG * Math.Acos(d);
		}




		// -------------------------------------------------------------
		//	t i m e   c o n v e r s i o n   r o u t i n e s
		// -------------------------------------------------------------


		// -------------------------------------------------------------
		//	DateToJulian - gets UTC julian date from DateTime
		//	-------------------------------------------------------------

		public static double DateUtcToJulian(DateTime dt)
		{
			// Ticks per day: 24 × 3600 s × 10^7 ticks per second = 8.64e11.
			const double DAYTICK = 24.0 * 60 * 60 * 1000 * 1000 * 10;
			double julian;

			// Uses dt.Ticks as is and ignores DateTime.Kind, so the caller must pass a UTC value;
			// the base tick count is paired with Julian date 2451544.5, so 12 hours later gives
			// 2451545.0.
			double dayticks = dt.Ticks - 630822816e9;	// no of ticks from base epoch
			julian = 2451544.5 + (dayticks / DAYTICK);	// add dayticks to base epoch

			return julian;
		}

		// -------------------------------------------------------------
		//	JulianToDate - gets UTC time from julian
		//	-------------------------------------------------------------

		public static DateTime JulianToDateUtc(double j)
		{
			const double DAYTICK = 24.0 * 60 * 60 * 1000 * 1000 * 10;

			// Exact inverse of DateUtcToJulian; the cast to long drops any fraction of a tick, and
			// the returned DateTime has Kind Unspecified although it holds UTC.
			return new DateTime((long)(630822816e9 + DAYTICK * (j - 2451544.5)));

  		}

		// -------------------------------------------------------------
		//	DateToJulian - gets UTC julian date from local DateTime
		//	-------------------------------------------------------------

		public static double DateToJulian(DateTime dt)
		{
			// convert to UTC and get julian
			return DateUtcToJulian(dt - TimeZone.CurrentTimeZone.GetUtcOffset(dt));
		}

		// -------------------------------------------------------------
		//	JulianNow - gets current UTC julian date
		//	-------------------------------------------------------------

		///<summary>Returns UTC julian date</summary>
		public static double JulianNow()
		{
			// Reads Clock.UtcNow, the same time source every "now" member of this class uses.
			return DateUtcToJulian(Clock.UtcNow);
		}

		// -------------------------------------------------------------
		//	DateUtcToLst - get local sidereal time from UTC datetime
		//	-------------------------------------------------------------

		public static double DateUtcToLst(DateTime dt)
		{
			double jd = DateUtcToJulian(dt);
			// Julian centuries from J2000 for the quadratic GMST term, taken from the start of the
			// Julian day.
			double t = (Math.Floor(jd) - 2451545.0) / 36525.0;
			// Mean sidereal angle in degrees; the linear term grows by about 361 degrees per day,
			// which is why the value is ranged before use.
			double gmst = 280.46061837 + 360.98564736629 * (jd - 2451545.0) + t * t * (0.000387933 - t / 38710000.0);
			// GMST in hours, plus the nutation-in-longitude term scaled by cos(true obliquity)
			// from s_Earth (the equation of the equinoxes), plus east-positive longitude in hours.
			double lst = _range(gmst,0.0,360.0)/15.0 + s_Earth.NutationInLongitude * Math.Cos(s_Earth.TrueObliquity * DEGRAD) + ObsSite.Longitude / 15.0;
			return _range(lst,0,24);
		}

		//  ___________________
		//  | Date To Lst
		//  |_______________________________________________
		//  converts machine time to lst

		public static double DateToLst(DateTime dt)
		{
			// Treats dt as local machine time, shifts it to UTC with the local offset, then uses
			// the UTC routine.
			return DateUtcToLst(dt - TimeZone.CurrentTimeZone.GetUtcOffset(dt));
		}

		//  ___________________
		//  | Lst Now
		//  |_______________________________________________
		//  converts machine time to lst

		public static double LstNow
		{
			// Recomputed on every read from Clock.UtcNow and s_Earth.
			get {return DateUtcToLst(Clock.UtcNow);}
		}


		// -------------------------------------------------------------
		//	t i m e   t o   e v e n t   r o u t i n e s
		// -------------------------------------------------------------


		// -------------------------------------------------------------
		//	HaRise - hour angle at rise for level d, in elevation angle zd
		//	-------------------------------------------------------------

		public static double HaRise(double d, double zd)
		{
			double ha;

			double dec_r = d * DEGRAD;
			// Latitude comes from ObsSite; zd is the zenith distance of the wanted altitude, e.g.
			// 90.25 for an altitude of -0.25.
			double latitude_r = ObsSite.Latitude * DEGRAD;
			double z = zd * DEGRAD;
			// pick positive latitude solution
			if (latitude_r < 0.0)
			{
				// Mirroring both latitude and declination keeps altitudes unchanged, so the
				// southern case is solved with the northern formulas.
				latitude_r = -latitude_r;
				dec_r = -dec_r;
			}

			// test to see if condition can be met
			if (Math.PI - Math.Abs(dec_r + latitude_r) <= z + 1e-9)
			{
				// Lower culmination has zenith distance pi - |dec + lat|; if even that is within
				// zd, the object never gets below the level.
				throw new NeverSetException("Object is never below the specified elevation");
			}
			// Upper culmination has zenith distance |dec - lat|; if that already exceeds zd, the
			// object never reaches the level. Both tests allow 1e-9 rad of slack.
			if (Math.Abs(dec_r - latitude_r) >= z - 1e-9)
			{
				throw new NeverRiseException("Object is never above the specified elevation");
			}

			// calc the cos ha
			double cos_ha = (Math.Cos(z) - Math.Sin(latitude_r) * Math.Sin(dec_r)) / (Math.Cos(latitude_r) * Math.Cos(dec_r));

			// Solves cos zd = sin lat sin dec + cos lat cos dec cos HA, clamping rounding
			// excursions beyond ±1 so Acos cannot return NaN.
			if (cos_ha >= 1.0) ha = 0.0;				// brute force for just like 1e-7 excursions
			else if (cos_ha <= -1.0) ha = Math.PI;
			else ha = Math.Acos(cos_ha);

			// Negative result in hours is the rising hour angle east of the meridian; e.g. dec 0
			// with zd 90 gives cos_ha 0, ha 90 degrees, result -6 h.
			return -ha * RADDEG / 15;
		}

		// -------------------------------------------------------------
		//	HoursToRiseSet - calc hours from now to zd rise or set of object 'dec' at zd elevation
		//	-------------------------------------------------------------

		public static double HoursToRiseSet(DateTime utc, double ra, double dec, double zd, bool rise)
		{
			// get ha
			// will throw Never Set or Never Rise exceptions on error
			double ha = HaRise(dec, zd);
			// The setting hour angle is the mirror image west of the meridian.
			if (rise == false) ha = -ha;

			// compare ha with object hour angle to get hours to rise or set
			double haobj = HourAngle(ra, DateUtcToLst(utc));
			// Difference is in sidereal hours ranged 0 to 24, converted to solar hours. Example:
			// rise HA -6, object HA 20 (4 h east): -26 ranges to 22 sidereal hours, 21.94 solar
			// hours, so an object that rose 2 hours ago is timed to its next rise.
			return _range(ha - haobj, 0.0, 24.0) / SIDRATE;
		}

		///<summary>convenience method - Hours to rise set for a body now</summary>
		public static double HoursToRiseSet(double ra, double dec, double zd, bool rise)
		{
			// Any NeverSetException or NeverRiseException from HaRise reaches the caller
			// unchanged.
			return HoursToRiseSet(Clock.UtcNow, ra, dec, zd, rise);
		}


		// -------------------------------------------------------------
		//	SunXXX - info on Sun
		// -------------------------------------------------------------

		public static bool IsSunDown
		{
			// Down means at or below SunDownAlt, which defaults to -12 degrees, not the horizon.
			get {return SunAltitude <= s_SunDownAlt;}
		}

		///<summary>returns true if sun az is between 0 & 180</summary>
		public static bool IsSunRising
		{
			// Azimuth below 180 means the eastern half of the sky, where the sun is before
			// transit.
			get {Sun sun = new Sun(s_Earth);
				double az, alt;
				ZeqToHor(HourAngle(sun.RightAscension,SkyMath.DateUtcToLst(Clock.UtcNow)),sun.Declination,out az,out alt);
				return (az < 180);}
		}

		///<summary>returns true if sun az is between 180 & 360</summary>
		public static bool IsSunSetting
		{
			get {Sun sun = new Sun(s_Earth);
				double az, alt;
				ZeqToHor(HourAngle(sun.RightAscension,SkyMath.DateUtcToLst(Clock.UtcNow)),sun.Declination,out az,out alt);
				return (az > 180);}
		}

		public static double SunAltitude
		{
			// returns the current sun altitude in degrees
			get {
				// Sun position comes from s_Earth while the hour angle uses the LST at
				// Clock.UtcNow.
				Sun sun = new Sun(s_Earth);
				double az, alt;
				ZeqToHor(HourAngle(sun.RightAscension,DateUtcToLst(Clock.UtcNow)),sun.Declination,out az,out alt);
				return alt;
			}
		}


		// -------------------------------------------------------------
		//	Sun and moon global settings
		//	-------------------------------------------------------------

		private static double s_SunDownAlt = -12;
		/// <summary>
		/// Altitude in degrees used by IsSunDown and by the astronomical sunrise and sunset times.
		/// </summary>
		public static double SunDownAlt
		{
			get {return s_SunDownAlt;}
			set {s_SunDownAlt = value;}
		}

		/// <summary>
		/// Moon limit in degrees; its zenith distance is cached in s_MoonDownZD, which this setter
		/// keeps equal to 90 minus the altitude.
		/// </summary>
		private static double s_MoonDownAlt = -2;
		public static double MoonDownAlt
		{
			get {return s_MoonDownAlt;}
			// Must update both fields together, since the moon routines read only s_MoonDownZD.
			set {s_MoonDownAlt = value; s_MoonDownZD = 90 - value;}
		}

		/// <summary>
		/// Starts at 88 to match the default altitude of -2.
		/// </summary>
		private static double s_MoonDownZD = 88;

		// -------------------------------------------------------------
		//	HoursToXXX - calc hours to next astronomical event
		//	-------------------------------------------------------------


		public static double HoursToAstronomicalSunrise
		{
			// return hours till next Astronomical Sunrise
			get {return HoursToSunriseAltitude(s_SunDownAlt);}
		}

		// -------------------------------------------------------------

		public static double HoursToLocalSunrise
		{
			// returns hours till next Local Sunrise
			get {return HoursToSunriseAltitude(-0.25);}
		}

		// -------------------------------------------------------------

		public static double HoursToSunriseAltitude(double Altitude)
		{
			// calc the zenith distance
			Sun sun = new Sun(s_Earth);
			// Altitude in degrees becomes a zenith distance, e.g. -12 gives 102.
			double zd = 90.0 - Altitude;            // needed zenith distance of horizon
			// start with the current suns position as a first guess
			double hours = HoursToRiseSet(sun.RightAscension, sun.Declination, zd, true);
			// A first estimate above 20 hours means the event is near the end of the 24-hour
			// window, where a later estimate could wrap round to just after midnight.
			bool extended = hours > 20.0;
			// interatively update, until 1 second accuracy is achieved
			double last;
			// Each pass recomputes the sun at the predicted event time and re-solves; it stops
			// when two estimates differ by at most 0.00013889 h, about half a second. Polar day or
			// night propagates HaRise's exceptions.
			do
			{
				last = hours;
				sun = new Sun(s_Earth, Clock.UtcNow.AddHours(last));
				hours = HoursToRiseSet(sun.RightAscension, sun.Declination, zd, true);
				// Keeps a wrapped estimate continuous with the first one: 23.9 followed by 0.1
				// becomes 24.1 instead of jumping back a day.
				if (extended && hours < 4.0) hours += 24.0;
			} while (Math.Abs(last - hours) > 0.00013889);

			// Undoes the shift; the converged 24.1 is returned as 0.1 hours.
			if (hours >= 24.0) hours -= 24.0;
			return hours;
		}

		// -------------------------------------------------------------

		public static double HoursToAstronomicalSunset
		{
			// returns Astronomical Sunset in hours
			get {return HoursToSunsetAltitude(s_SunDownAlt);}
		}

		// -------------------------------------------------------------

		public static double HoursToLocalSunset
		{
			// returns Local Sunset in hours
			get {return HoursToSunsetAltitude(-0.25);}
		}

		// -------------------------------------------------------------

		public static double HoursToSunsetAltitude(double Altitude)
		{
			// calc the zenith distance
			Sun sun = new Sun(s_Earth);
			double zd = 90.0 - Altitude;            // needed zenith distance of horizon
			// start with the current suns position as a first guess
			double hours = HoursToRiseSet(sun.RightAscension, sun.Declination, zd, false);
			// Same wrap handling and stopping rule as HoursToSunriseAltitude, with the setting
			// hour angle.
			bool extended = hours > 20.0;
			// interatively update, until 1 second accuracy is achieved
			double last;
			do
			{
				last = hours;
				sun = new Sun(s_Earth, Clock.UtcNow.AddHours(last));
				hours = HoursToRiseSet(sun.RightAscension, sun.Declination, zd, false);
				if (extended && hours < 4.0) hours += 24.0;
			} while (Math.Abs(last - hours) > 0.00013889);

			if (hours >= 24.0) hours -= 24.0;
			return hours;
		}

		// -------------------------------------------------------------

		public static double HoursToSolarTransit
		{
			// returns hours till next solar transit
			get
			{
				Sun sun = new Sun(s_Earth);
				// Transit is HA 0, so the time left is -HA ranged to 0 to 24; e.g. HA 22 gives 2
				// sidereal hours, 1.995 solar hours.
				return _range(-HourAngle(sun.RightAscension, LstNow), 0.0, 24.0) / SIDRATE;
			}
		}

		// -------------------------------------------------------------
		//	Moonrise - Moonset - Moon up
		// -------------------------------------------------------------

		public static bool IsMoonDown
		{
			get
			{
				Moon moon = new Moon(s_Earth);
				double az, alt;
				ZeqToHor(HourAngle(moon.RightAscension,DateUtcToLst(Clock.UtcNow)),moon.Declination,out az,out alt);
				// Compares with MoonDownAlt, default -2 degrees.
				return (alt <= s_MoonDownAlt);
			}
		}

		// -------------------------------------------------------------

		public static double HoursToMoonrise
		{
			// returns the number of hours to the next moonrise
			get
			{
				Moon moon = new Moon(s_Earth);
				// Same iteration as the sun routines, using the moon limit held as a zenith
				// distance.
				double zd = s_MoonDownZD;			// zenith that moon is rising / setting at
				// start with the current moons position as a first guess
				double hours = HoursToRiseSet(moon.RightAscension, moon.Declination, zd, true);
				bool extended = hours > 20.0;
				// interatively update, until 1 second accuracy is achieved
				double last;
				do
				{
					last = hours;
					moon = new Moon(s_Earth, Clock.UtcNow.AddHours(last));
					// Reads the shared field each pass, so a change to MoonDownAlt during the loop
					// would change the target.
					hours = HoursToRiseSet(moon.RightAscension, moon.Declination, s_MoonDownZD, true);
					if (extended && hours < 4.0) hours += 24.0;
				} while (Math.Abs(last - hours) > 0.00013889);
				return hours;
			}
		}

		// -------------------------------------------------------------

		public static double HoursToMoonset
		{
			// returns the number of hours till moonset
			get
			{
				Moon moon = new Moon(s_Earth);
				// Mirror of HoursToMoonrise using the setting hour angle.
				double zd = s_MoonDownZD;			// zenith that moon is rising / setting at
				// start with the current moons position as a first guess
				double hours = HoursToRiseSet(moon.RightAscension, moon.Declination, zd, false);
				bool extended = hours > 20.0;
				// interatively update, until 1 second accuracy is achieved
				double last;
				do
				{
					last = hours;
					moon = new Moon(s_Earth, Clock.UtcNow.AddHours(last));
					hours = HoursToRiseSet(moon.RightAscension, moon.Declination, s_MoonDownZD, false);
					if (extended && hours < 4.0) hours += 24.0;
				} while (Math.Abs(last - hours) > 0.00013889);
				return hours;
			}
		}

		// -------------------------------------------------------------
		//	Moon Phase-Illuminatio - Moon up
		// -------------------------------------------------------------

		///<summary> Returns the Moon Phase over 0->1 cycle, where 0 is new and 0.5 is full</summary>
		public static double MoonPhase
		{
			get
			{
				// Seconds since the reference new moon (ticks / 1e7), folded into one synodic
				// month and scaled to 0..1.
				return (Clock.UtcNow.Ticks - EPOCH) / 1e7 % LPERIOD / LPERIOD;
			}
		}

		///<summary>Returns fraction of lunar disc that is illuminated 0->not visible, 1->fully visible.</summary>
		public static double MoonIllumination
		{
			get
			{
				double p = MoonPhase;
				// Lit fraction from phase: p 0 gives 0, p 0.25 gives 0.5, p 0.5 gives 1.
				return (1.0 - Math.Cos(p * SkyMath.TWOPI)) / 2.0;
			}
		}



		// -------------------------------------------------------------
		//	NOVAS and MPC support
		// -------------------------------------------------------------


		// -------------------------------------------------------------
		//	MajorPlanet - measure position of Major Planet
		//	-------------------------------------------------------------

		public static bool MajorPlanet(string Name, DateTime tUtc, out double RA, out double Dec)
		{
			// Both NOVAS objects are COM objects, released explicitly on every return so they do
			// not wait for garbage collection.
			Planet planet = new PlanetClass();
			Ephemeris eph = new EphemerisClass();
			int num;
			// Names are matched ignoring case; 3 is skipped, so earth gets no position.
			switch (Name.ToLower())
			{
				case "mercury":
					num = 1;
					break;
				case "venus":
					num = 2;
					break;
				case "mars":
					num = 4;
					break;
				case "jupiter":
					num = 5;
					break;
				case "saturn":
					num = 6;
					break;
				case "uranus":
					num = 7;
					break;
				case "neptune":
					num = 8;
					break;
				case "pluto":
					num = 9;
					break;
				default:
					// An unknown name returns false with RA and Dec set to 0.
					planet = null;
					eph = null;
					RA = 0.0;
					Dec = 0.0;
					return false;
			}
			planet.Ephemeris = eph;
			planet.Type = BodyType.MAJOR_PLANET;
			planet.Name = Name;
			// Body numbers follow the order from the sun that NOVAS expects.
			planet.Number = num;
			// Position is astrometric for the Julian date of tUtc.
			PositionVector pv = planet.GetAstrometricPosition(DateUtcToJulian(tUtc));		// julian epoch
			RA = pv.RightAscension;
			Dec = pv.Declination;
			// clean-up required
			planet = null;
			// Both objects are released once the position values have been copied out.
			eph = null;
			return true;
		}

		// -------------------------------------------------------------
		//	MinorPlanet - measure position of Minor Planet
		//	would be a lot easier if MinorPlanet used a string initializer or constructor
		//	-------------------------------------------------------------

		public static bool MinorPlanet(string Elements, DateTime tUtc, out string Name, out double RA, out double Dec)
		{
			Planet planet = new PlanetClass();
			Ephemeris eph = new EphemerisClass();
			// The empty element set is attached first and filled in by one of the two branches
			// below.
			planet.Ephemeris = eph;
			planet.Type = BodyType.MINOR_PLANET;
			// A short string is treated as a designation to look up in the MPCORB database;
			// anything longer as one fixed-column orbit line.
			if (Elements.Length < 50)
			{
				MPCORB mpcorb = null;
				try
				{
					mpcorb = new MPCORB();
					if (mpcorb == null)
					{
						Logger.Log("(tried minor planet but the MPCORB database is not installed)", LogLevel.Brief);
						Name = "No MPCORB";
						RA = Dec = 0.0;
						return false;
					}
					// Open must precede GetElements; any failure lands in the catch, which returns
					// the exception message as Name.
					mpcorb.Open();
					mpcorb.GetElements(Elements);
				}
				catch(Exception e)
				{
					// Close is attempted but may itself fail, for example when the constructor
					// threw and mpcorb is still null, so its exception is swallowed.
					Name = e.Message;
					RA = Dec = 0.0;
					try
					{
						// get rid of object
						mpcorb.Close();
					}
					catch(Exception) {}
					// clean-up
					planet = null;
					eph = null;
					return false;
				}
				// Copies the looked-up elements into the ephemeris before the database is closed.
				planet.Name = Name = mpcorb.Name;
				eph.Epoch = mpcorb.Epoch;
				eph.M = mpcorb.M;
				eph.n = mpcorb.n;
				eph.a = mpcorb.a;
				eph.e = mpcorb.e;
				eph.Peri = mpcorb.peri;
				eph.Node = mpcorb.node;
				eph.Incl = mpcorb.incl;
				mpcorb.Close();
			}
			else
			{
				try
				{
					// Column layout: name 0-6, packed epoch 20-24, M 26, perihelion argument 37,
					// node 48, inclination 59, e 70, n 80, a 92; a line too short or a field that
					// fails to parse returns false.
					planet.Name = Name = Elements.Substring(0, 7).Trim();
					// Epoch is the MPC packed form, converted by _packToJulian.
					eph.Epoch = _packToJulian(Elements.Substring(20, 5).Trim());
					eph.M = Double.Parse(Elements.Substring(26, 9).Trim());
					eph.n = Double.Parse(Elements.Substring(80, 11).Trim());
					eph.a = Double.Parse(Elements.Substring(92, 11).Trim());
					eph.e = Double.Parse(Elements.Substring(70, 9).Trim());
					eph.Peri = Double.Parse(Elements.Substring(37, 9).Trim());
					eph.Node = Double.Parse(Elements.Substring(48, 9).Trim());
					eph.Incl = Double.Parse(Elements.Substring(59, 9).Trim());
				}
				catch(Exception e)
				{
					Name = e.Message;
					RA = Dec = 0.0;
					// clean-up
					planet = null;
					eph = null;
					return false;
				}
			}
			try
			{
				// A purely numeric name becomes the body number.
				planet.Number = Int32.Parse(planet.Name);	// will be what the head requires
			}
			catch(FormatException)
			{
				// Provisional designations cannot parse as integers and get a number above 65536.
				planet.Number = 100000;	// anything over 65536 will be treated as a provisional desgnation.
			}
			PositionVector pv = planet.GetAstrometricPosition(DateUtcToJulian(tUtc));
			RA = pv.RightAscension;
			Dec = pv.Declination;
			// clean-up
			planet = null;
 			eph = null;
			return true;
		}


		// -------------------------------------------------------------
		//	Comet - measure position of Comet
		//	-------------------------------------------------------------

		public static bool Comet(string Elements, DateTime tUtc, out string Name, out double RA, out double Dec)
		{
			Planet planet = new PlanetClass();
			Ephemeris eph = new EphemerisClass();
			planet.Ephemeris = eph;
			planet.Type = BodyType.COMET;
			// Set before loading because comets are always identified by name.
			planet.Number = 100000;		// anything above 65536 results in use of Name as designation
			// Same split as MinorPlanet: short string for a database lookup, longer one for a
			// fixed-column element line.
			if (Elements.Length < 50)
			{
				MPCCOMET comet = null;
				try
				{
					comet = new MPCCOMET();
					if (comet == null)
					{
						Logger.Log("(tried comet but the MPCCOMET database is not installed)", LogLevel.Brief);
						Name = "No MPCCOMET";
						RA = Dec = 0.0;
						return false;
					}
					comet.Open();
					comet.GetElements(Elements);
				}
				catch(Exception e)
				{
					Name = e.Message;
					RA = Dec = 0.0;
					try
					{
						// get rid of object
						comet.Close();
					}
					catch(Exception) {}
					// clean-up
					planet = null;
					eph = null;
					return false;
				}
				planet.Name = Name = comet.Name;
				eph.Epoch = comet.Epoch;
				eph.e = comet.e;
				// The element set stores a semimajor axis: for e below 1 it is q / (1 - e), e.g. q
				// 0.5 and e 0.75 give 2.0; for e of 1 or more q itself is stored.
				if (eph.e >= 1.0) eph.a = comet.q;				// parabolic or hyperbolic orbits
				else eph.a = comet.q / (1.0 - eph.e);
				eph.Peri = comet.peri;
				eph.Node = comet.node;
				eph.Incl = comet.incl;
				comet.Close();
			}
			else
			{
				try
				{
					// Name is columns 0-11, perihelion year 12-17 and month 18-20; the day field
					// 21-28 may hold a fraction.
					planet.Name = Name = Elements.Substring(0, 12).Trim();
					int Y = Int32.Parse(Elements.Substring(12,6).Trim());
					// The epoch is the perihelion time: the first of the month plus day - 1 days,
					// so day 15.5 gives the 15th at 12h UTC.
					int M = Int32.Parse(Elements.Substring(18,3).Trim());
					// insert float dd.dd into day field
					// Epoch = JulianDate of Perihelion date
					eph.Epoch = DateUtcToJulian((new DateTime(Y,M,1)).AddDays(Double.Parse(Elements.Substring(21,8).Trim()) - 1.0));
					// e is read before q because the conversion below depends on it; q is columns
					// 29-38, e 39-48.
					eph.e = Double.Parse(Elements.Substring(39, 10).Trim());
					double q = Double.Parse(Elements.Substring(29, 10).Trim());
					// convert parabolic and hyperbolic orbits, which specify perihelion instead of semmimajor axis
					if (eph.e >= 1.0) eph.a = q;		// no solution for e > 1.0 of course...
					else eph.a = q / (1.0 - eph.e);
					// Mean anomaly and motion are set to 0 for a comet line; the orbit rests on
					// the perihelion time as epoch.
					eph.M = 0.0;						// not needed
					eph.n = 0.0;
					eph.Peri = Double.Parse(Elements.Substring(49, 10).Trim());
					eph.Node = Double.Parse(Elements.Substring(59, 10).Trim());
					eph.Incl = Double.Parse(Elements.Substring(69, 10).Trim());
				}
				catch(Exception e)
				{
					Name = e.Message;
					RA = Dec = 0.0;
					// clean-up
					planet = null;
					eph = null;
					return false;
				}
			}
			PositionVector pv = planet.GetAstrometricPosition(DateUtcToJulian(tUtc));
			RA = pv.RightAscension;
			Dec = pv.Declination;	
			// clean-up
			planet = null;
 			eph = null;
			return true;
		}

		// -------------------------------------------------------------
		//	NEOEph - interpolate from NEO eph points
		//	-------------------------------------------------------------

		public static bool NEOEph(string Ephem, DateTime tUTC, out double RA, out double Dec)
		{
			double jd = DateUtcToJulian(tUTC);
			// Records are separated by '|'; an empty string still yields one record, which then
			// fails to parse and returns false.
			string[] strarr = Ephem.Split('|');
			int cnt = strarr.Length;
			double[] table_jd = new double[cnt];
			double[] table_ra = new double[cnt];
			double[] table_dec = new double[cnt];
			try
			{
				// Each record has year 0-3, month 5-6, day 8-9, hour 11-12, RA 17-23 and Dec
				// 28-34, all fixed columns.
				for (int i = 0; i < cnt; i++)
				{
					// Table times are whole UTC hours.
					int Y = Int32.Parse(strarr[i].Substring(0,4));
					int M = Int32.Parse(strarr[i].Substring(5,2));
					int D = Int32.Parse(strarr[i].Substring(8,2));
					int h = Int32.Parse(strarr[i].Substring(11,2));
					table_jd[i] = DateUtcToJulian(new DateTime(Y,M,D,h,0,0));
					// RA and Dec are stored in the units the table uses; no conversion is done.
					table_ra[i] = Double.Parse(strarr[i].Substring(17,7));
					table_dec[i] = Double.Parse(strarr[i].Substring(28,7));
				}
				// A single polynomial through all table points; times outside the table are
				// extrapolated.
				RA = Neville(table_jd,table_ra,jd);
				Dec = Neville(table_jd,table_dec,jd);
			}
			catch(Exception)
			{
				// Any parse or interpolation failure, including duplicate times, gives false with
				// zero RA and Dec.
				RA = Dec = 0.0;
				return false;
			}
			return true;
		}


		// -------------------------------------------------------------
		//	m i s c .   t r a n s f o r m   r o u t i n e s
		// -------------------------------------------------------------

		// generates two gaussian floats at once, alternating between them
		public static double GaussRand(double s)
		{
			// Polar Box-Muller: each pair of uniform draws gives two independent normal values;
			// the first is returned now and the second is kept for the next call.
			if (s_g1)
			{
				double w;
				do
				{
					// Next(0, 99999999) gives 0 to 99999998, mapped to about -1 to just under +1.
					s_gx = (2.0 * s_Random.Next(0,99999999) / 100000000) - 1.0;
					s_gy = (2.0 * s_Random.Next(0,99999999) / 100000000) - 1.0;
					w = (s_gx * s_gx) + (s_gy * s_gy);
				}
				while (w >= 1.0);
				// Rejection keeps points inside the unit circle; w near 0 would make Log infinite,
				// so it gives 0 there.
				double t = (w > 1.0e-20 ? Math.Sqrt(-2.0 * Math.Log(w) / w) : 0.0);
				s_gx *= t;
				s_gy *= t;
				// The cached s_gy is only valid while s_g1 is false; the next call returns it and
				// flips the flag back.
				s_g1 = false;
				return s_gx * s;
			}
			else
			{
				// The second value of the pair, scaled by the standard deviation passed on this
				// call.
				s_g1 = true;
				return s_gy * s;
			}
		}
		/// <summary>
		/// Pair cache for GaussRand, shared by all callers.
		/// </summary>
		private static bool s_g1 = true;
		private static double s_gx, s_gy;

		public static double[] _equ2usr(double[] E)
		{
			double[] V = new double[3];
			// Both RA (E[0]) and Dec (E[1]) are in degrees here, unlike the hour-based RA
			// elsewhere in this class.
			double ra = E[0] * DEGRAD;
			double dec = E[1] * DEGRAD;
			double cd = Math.Cos(dec);
			// Unit vector with x toward RA 0, y toward RA 90 degrees and z toward the pole.
			V[0] = Math.Cos(ra) * cd;
			V[1] = Math.Sin(ra) * cd;
			V[2] = Math.Sin(dec);
			return V;
		}

		public static double[] _usr2equ(double[] V)
		{
			double[] E = new double[2];
			// Works on vectors of any length, since only ratios go into Atan2.
			double r = Math.Sqrt(V[0] * V[0] + V[1] * V[1]);
			// RA comes back in degrees from -180 to 180, not ranged to 0-360; on the pole axis it
			// is set to 0.
			E[0] = ((r != 0.0) ? Math.Atan2(V[1], V[0]) : 0.0) * RADDEG;
			E[1] = ((V[2] != 0.0) ? Math.Atan2(V[2], r) : 0.0) * RADDEG;
			return E;
		}

		// -------------------------------------------------------------
		//	WriteTestFile - interim test file output
		//	-------------------------------------------------------------

		public static void WriteTestFile(string fn)
		{
			System.IO.StreamWriter sw = null;
			try
			{
				// Labels the report with the time source in use so simulated and real results are
				// not confused.
				string time_type = (Engine.SequencerType == Engine.SequencerValue.Simulator) ? " SIMULATED TIME" : " REAL TIME UTC";
				sw = System.IO.File.CreateText(fn);
				sw.WriteLine("SkyMath Test Data for " + Clock.UtcNowStr + time_type);
				sw.WriteLine("Longitude=" + ObsSite.Longitude.ToString("0.0000") + "  Latitude=" + ObsSite.Latitude.ToString("0.00000") +
					"  Elevation=" + ObsSite.Elevation.ToString("0") + "m");
				sw.WriteLine("Julian Date=" + JulianNow().ToString());
				// A fresh Earth prints the nutation values, while LST, sun-down state and event
				// times still use the shared s_Earth.
				Earth earth = new Earth();
				sw.WriteLine("Julian Century=" + earth.JulianCentury.ToString());
				sw.WriteLine("Nutation in Longitude=" + earth.NutationInLongitude.ToString());
				sw.WriteLine("Nutation in Obliquity=" + earth.NutationInObliquity.ToString());
				sw.WriteLine("Mean Obliquity=" + earth.MeanObliquity.ToString());
				sw.WriteLine("True Obliquity=" + earth.TrueObliquity.ToString());
				sw.WriteLine("Eccentricity=" + earth.Eccentricity.ToString());
				// One LST value is reused for all hour angles so the sun and moon checks refer to
				// the same instant.
				double lst = LstNow;
				sw.WriteLine("LAST=" + TimeSpan.FromHours(lst).ToString());

				// Built from the local Earth, not the shared one.
				Sun sun = new Sun(earth);
				sw.WriteLine("Astronomical Sun down altitude is set to " + s_SunDownAlt.ToString("0.0") + " deg");
				sw.WriteLine("Sun RA=" + sun.RightAscension.ToString() + "  Dec=" + sun.Declination.ToString());
				double ha = HourAngle(sun.RightAscension,lst);
				double az, alt;
				ZeqToHor(ha, sun.Declination, out az, out alt);
				sw.WriteLine("Sun Az=" + az.ToString() + "  Alt=" + alt.ToString());
				double ra, d;
				// Round trip through horizon coordinates and back; the RA and Dec printed next
				// should match the values above.
				HorToZeq(az, alt, out ha, out d);
				sw.WriteLine(" -> RA=" + RightAscension(ha,lst).ToString() + "  Dec=" + d.ToString());
				sw.WriteLine("Sun is" + (IsSunDown ? "" : " not") + " down.");
				sw.WriteLine("Sun is" + (IsSunRising ? "" : " not") + " rising.");
				sw.WriteLine("Sun is" + (IsSunSetting ? "" : " not") + " setting.");

				// The rise and set calls can throw for polar day or night, which ends the report;
				// the finally block still closes the file.
				sw.WriteLine("Next sunset (0 deg) " + Clock.UtcNow.AddHours(HoursToLocalSunset).ToString("s"));
				sw.WriteLine("Next astronomical sunset (" + s_SunDownAlt.ToString("0.0") + " deg) " + Clock.UtcNow.AddHours(HoursToAstronomicalSunset).ToString("s"));
				sw.WriteLine("Next astronomical sunrise (" + s_SunDownAlt.ToString("0.0") + " deg) " + Clock.UtcNow.AddHours(HoursToAstronomicalSunrise).ToString("s"));

				Moon moon = new Moon(earth);
				sw.WriteLine("Next solar transit in " + HoursToSolarTransit.ToString() + " hours " + Clock.UtcNow.AddHours(HoursToSolarTransit).ToString("s"));

				sw.WriteLine("Moon down altitude is set to " + s_MoonDownAlt.ToString("0.0") + " deg");
				sw.WriteLine("Moon RA=" + moon.RightAscension.ToString() + "  Dec=" + moon.Declination.ToString());
				ha = HourAngle(moon.RightAscension,lst);
				ZeqToHor(ha, moon.Declination, out az, out alt);
				sw.WriteLine("Moon Az=" + az.ToString() + "  Alt=" + alt.ToString());
				HorToZeq(az, alt, out ha, out d);
				sw.WriteLine(" ->  RA=" + RightAscension(ha,lst).ToString() + "  Dec=" + d.ToString());
				sw.WriteLine("Moon is" + (IsMoonDown ? "" : " not") + " down.");
				sw.WriteLine("Next moonset (" + s_MoonDownAlt.ToString("0.0") + " deg) " + Clock.UtcNow.AddHours(HoursToMoonset).ToString("s"));
				sw.WriteLine("Next moonrise (" + s_MoonDownAlt.ToString("0.0") + " deg) " + Clock.UtcNow.AddHours(HoursToMoonrise).ToString("s"));
				sw.WriteLine("Moon phase=" + MoonPhase.ToString("0.00"));
				sw.WriteLine("Moon illumination=" + MoonIllumination.ToString("0.00"));

				// Return values are ignored; every name here is recognized, so each call fills RA
				// and Dec.
				MajorPlanet("mercury", Clock.UtcNow, out ra, out d);
				sw.WriteLine("Mercury RA=" + ra.ToString() + "  Dec=" + d.ToString());
				MajorPlanet("venus", Clock.UtcNow, out ra, out d);
				sw.WriteLine("Venus   RA=" + ra.ToString() + "  Dec=" + d.ToString());
				MajorPlanet("mars", Clock.UtcNow, out ra, out d);
				sw.WriteLine("Mars    RA=" + ra.ToString() + "  Dec=" + d.ToString());
				MajorPlanet("jupiter", Clock.UtcNow, out ra, out d);
				sw.WriteLine("Jupiter RA=" + ra.ToString() + "  Dec=" + d.ToString());
				MajorPlanet("saturn", Clock.UtcNow, out ra, out d);
				sw.WriteLine("Saturn  RA=" + ra.ToString() + "  Dec=" + d.ToString());
				MajorPlanet("uranus", Clock.UtcNow, out ra, out d);
				sw.WriteLine("Uranus  RA=" + ra.ToString() + "  Dec=" + d.ToString());
				MajorPlanet("neptune", Clock.UtcNow, out ra, out d);
				sw.WriteLine("Neptune RA=" + ra.ToString() + "  Dec=" + d.ToString());
				MajorPlanet("pluto", Clock.UtcNow, out ra, out d);
				sw.WriteLine("Pluto   RA=" + ra.ToString() + "  Dec=" + d.ToString());

				string d_string;
				// Longer than 50 characters, so MinorPlanet takes the fixed-column path and needs
				// no database.
				string mpcorb = "23257   14.9   0.15 K047E 353.86179  112.72165  307.30379    5.71724  0.1098239  0.24378141   2.5378678  2 MPO 10256    59   4 1993-2001 0.51 M-v 38h Computer   0000 (23257) Orlan               20010121";
				MinorPlanet(mpcorb, Clock.UtcNow, out d_string, out ra, out d);
				sw.WriteLine("Minor Planet " + d_string + " at " + Clock.UtcNowStr);
				sw.WriteLine("Elements: " + mpcorb);
				sw.WriteLine("        RA=" + ra.ToString() + "  Dec=" + d.ToString());

				// Also a fixed-column line, so Comet parses it directly.
				string xephem = "    CK02T070  2004 04 23.0622  0.614612  1.000523  157.7410   94.8614  160.5838  20040714   0.0  0.0      C/2002 T7 (LINEAR)";
				Comet(xephem, Clock.UtcNow, out d_string, out ra, out d);
				sw.WriteLine("Comet " + d_string + " at " + Clock.UtcNowStr);
				sw.WriteLine("Elements: " + xephem);
				sw.WriteLine("        RA=" + ra.ToString() + "  Dec=" + d.ToString());

				sw.WriteLine("NEO Ephemeris test for AR28501:");
				// Interpolation is only meaningful inside the table's time span, so outside it
				// only a hint is written.
				if (Clock.UtcNow < new DateTime(2004,10,26,0,0,0,0) || Clock.UtcNow > (new DateTime(2004,10,26,8,0,0)))
				{
					sw.WriteLine(" **Valid only for 26-Oct-2004 from 0000 to 0800 UTC");
					if (Engine.SequencerType == Engine.SequencerValue.Simulator)
					{
						sw.WriteLine("   Try changing the simulated clock back to a time within this range");
					}
					else
					{
						sw.WriteLine("   You can switch to simulation and move the clock to within this range.");
					}
				}
				else
				{
					sw.WriteLine("  Ephemerides:");
					sw.WriteLine("    2004 10 26 00    04.1650    +44.204");
					sw.WriteLine("    2004 10 26 02    04.1504    +43.923");
					sw.WriteLine("    2004 10 26 04    04.1360    +43.643");
					sw.WriteLine("    2004 10 26 06    04.1217    +43.362");
					sw.WriteLine("    2004 10 26 08    04.1076    +43.083");
					// Same rows as printed above, joined with '|' as NEOEph expects.
					string neoeph = "2004 10 26 00    04.1650    +44.204|2004 10 26 02    04.1504    +43.923|2004 10 26 04    04.1360    +43.643|2004 10 26 06    04.1217    +43.362|2004 10 26 08    04.1076    +43.083";
					NEOEph(neoeph, Clock.UtcNow, out ra, out d);
					sw.WriteLine("        RA=" + ra.ToString() + "  Dec=" + d.ToString());
				}
			}
			finally
			{
				// Closes and flushes the file even when an exception escapes; the exception itself
				// still reaches the caller.
				if (sw != null) sw.Close();
			}
		}
	}
}
