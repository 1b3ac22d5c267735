/*
 * Gives constraint plugins their services: registration, logging and read-only sky and site data.
 * Every member passes straight through to the static helpers Logger, SkyMath, ObsSite and Clock,
 * or to Engine.Database and Engine.Sequencer. The class keeps no state of its own, so each answer
 * reflects what those helpers hold at the moment of the call. A plugin gets its extension table
 * only if Register accepts it.
 */
using System;

namespace ALRINO.Scheduler
{
    public class ConstraintHost : IConstraintHost
    {
        public ConstraintHost()
        {
        }

        #region IConstraintHost Members

        /// <summary>
        /// Register accepts a plugin only if its Version equals this value exactly; there is no
        /// range of compatible versions.
        /// </summary>
        const int BIND_VERSION = 3;

        bool IConstraintHost.Register(IConstraintPlugIn ipi)
        {
            // A mismatched plugin is refused before any table is created, so a rejected plugin
            // leaves nothing in the database and the caller gets false.
            if (ipi.Version != BIND_VERSION)
            {
                Logger.Log("Failed to register Constraint plugin " + ipi.Name, LogLevel.Brief);
                Logger.Log("Version of plugin is " + ipi.Version.ToString() + ", engine is version " + BIND_VERSION.ToString(), LogLevel.Brief);
                return false;
            }

            // Create Constraints extension table
            Engine.Database.CreateExtensionTable(ipi.Name, ipi.ParamSpec);

            // This log line is reached only after CreateExtensionTable returns, so it is not
            // written if table creation throws.
            Logger.Log("Loaded Constraint plugin " + ipi.Name, LogLevel.Normal);

            return true;
        }

        void IConstraintHost.Log(string message, LogLevel level)
        {
            Logger.Log(message, level);
        }

        double IConstraintHost.SunAltitude
        {
            get { return SkyMath.SunAltitude; }
        }

        double IConstraintHost.HoursToSunrise
        {
            get { return SkyMath.HoursToAstronomicalSunrise; }
        }

        bool IConstraintHost.IsMoonDown
        {
            get { return SkyMath.IsMoonDown; }
        }

        double IConstraintHost.HoursToMoonrise
        {
            get { return SkyMath.HoursToMoonrise; }
        }

        double IConstraintHost.HoursToMoonset
        {
            get { return SkyMath.HoursToMoonset; }
        }

        double IConstraintHost.MoonPhase
        {
            get { return SkyMath.MoonPhase; }
        }

        double IConstraintHost.MoonIllumination
        {
            get { return SkyMath.MoonIllumination; }
        }

        SkyConditionValue IConstraintHost.SkyCondition
        {
            get { return ObsSite.SkyCondition; }
        }

        /// <summary>
        /// Altitude is turned into a zenith distance before the call, so an altitude of 30 is
        /// passed as 60. The returned hours are added to the current UTC time, and the final true
        /// selects the rise case.
        /// </summary>
        DateTime IConstraintHost.RiseTime(double RA, double Dec, double Altitude)
        {
            return Clock.UtcNow.AddHours(SkyMath.HoursToRiseSet(RA, Dec, 90.0 - Altitude, true));
        }

        /// <summary>
        /// Same conversion as RiseTime, but false selects the set case.
        /// </summary>
        DateTime IConstraintHost.SetTime(double RA, double Dec, double Altitude)
        {
            return Clock.UtcNow.AddHours(SkyMath.HoursToRiseSet(RA, Dec, 90.0 - Altitude, false));
        }

        double IConstraintHost.MoonDistance(double RA, double Dec)
        {
            // The Moon is built with no arguments, unlike MoonEphem, which passes Earth and an
            // explicit time.
            Moon moon = new Moon();
            return SkyMath.SphDist(RA, Dec, moon.RightAscension, moon.Declination);
        }

        void IConstraintHost.SunEphem(DateTime UtcTime, out double RA, out double Dec)
        {
            Sun sun = new Sun(SkyMath.Earth, UtcTime);
            RA = sun.RightAscension;
            Dec = sun.Declination;
        }

        void IConstraintHost.MoonEphem(DateTime UtcTime, out double RA, out double Dec)
        {
            Moon moon = new Moon(SkyMath.Earth, UtcTime);
            RA = moon.RightAscension;
            Dec = moon.Declination;
        }
        
        /// <summary>
        /// The minimum altitude for the given azimuth comes from the sequencer's horizon, not from
        /// this class.
        /// </summary>
        double IConstraintHost.LowLimit(double Azimuth)
        {
            return Engine.Sequencer.GetHorizon(Azimuth);
        }
        #endregion
    }
}
