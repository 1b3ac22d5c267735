/*
 * Implements a scheduler constraint plug-in for alt-az mounted telescopes. It checks whether an
 * exposure would take the target above the upper altitude limit, or turn the rotator angle past
 * its 0/360 degree wrap point. The host sets site, target and timing values through the write-only
 * properties, then calls Allowable. Allowable uses the private spherical-trigonometry helpers to
 * compute altitude, azimuth and position angle at the start and end of the exposure. On a veto it
 * records FailureReason and a retry time; otherwise it steps forward to estimate when a conflict
 * will next occur, exposed through EstimatedTime.
 */
using System;
using static System.Math;

namespace ALRINO.Scheduler
{
    public class AltAzRotationConstraint : IConstraintPlugIn
    {
        const int BIND_VERSION = 3; // The interface version we expect

        IConstraintHost m_Host;
        double m_Lat;
        double m_Long;
        double m_Elev;
        AlignModeType m_AlignMode;
        double m_UpLimit;
        double m_MinElev;
        /// <summary>
        /// Rotator offset in degrees; Allowable negates it to form the rotator zero reference irot.
        /// </summary>
        double m_RotOffs;
        double m_RA;
        double m_PA;
        double m_Dec;
        double m_HA;
        double m_Az; // azimuth on previous iteration
        double m_Alt; // altitude on previous iteration
        double m_LST;
        DateTime m_UTC;
        /// <summary>
        /// Exposure length in seconds; Allowable divides it by 3600 before adding hours.
        /// </summary>
        double m_Duration;
        object[] m_Param;
        DateTime m_EstimatedTime;
        string m_FailureReason;

        public string ParamSpec
        {
            get { return ""; }
        }
        string m_Name = "AltAzRotation";

        #region IConstraintPlugIn Members

        public AltAzRotationConstraint()
        {
        }
        public int Version
        {
            get { return BIND_VERSION; }
        }
        public string Name
        {
            get { return m_Name; }

        }
        public IConstraintHost Host
        {
            set { 
                // Assigning the host also registers this plug-in with it.
                m_Host = value;
                m_Host.Register(this);
            }
        }
        public double Lat
        {
            set { m_Lat = value; }
        }
        public double Long
        {
            set { m_Long = value; }
        }
        public double Elev
        {
            set { m_Elev = value; }
        }
        public AlignModeType AlignMode
        {
            set { m_AlignMode = value; }
        }
        public double UpLimit
        {
            set { m_UpLimit = value; }
        }
        public double MinElev
        {
            set { m_MinElev = value; }
        }

        public double RotOffs
        {
            set { m_RotOffs = value; }
        }

        public double RA
        {
            set { m_RA = value; }
        }
        public double Dec
        {
            set { m_Dec = value; }
        }
        public double PA
        {
            set { m_PA = value; }
        }
        public double HA
        {
            // Example: 18 h becomes -6 h, then -90 degrees; 6 h stays 6 h and becomes 90 degrees.
            set { m_HA = (value > 12.0 ? value - 24.0 : value) * 15.0; } // hours, 0 to 24, to degrees, -180 to 180
        }
        public double Az
        {
            set { m_Az = value; }
        }
        public double Alt
        {
            set { m_Alt = value; }
        }
        public double LST
        {
            set { m_LST = value; }
        }
        public DateTime UTC
        {
            set { m_UTC = value; }
        }
        public double Duration
        {
            set { m_Duration = value; }
        }
        public object[] Param
        {
            set { m_Param = value; }
        }

        public ConstraintResult Allowable()
        {
            // Both candidate turning times default to twelve hours ahead; later code keeps the
            // earlier of the two as the estimate.
            DateTime timeOfUplimitTurning = m_UTC.AddHours(12.0);
            DateTime timeOfNormalTurning = m_UTC.AddHours(12.0);

            string baseUpLimitResult = "safe";
            string baseRotatorResult = "safe";
            m_FailureReason = "";
            m_EstimatedTime = m_UTC.AddHours(12.0);

            // Only alt-az mounts are checked; any other mode is allowed at once, with an empty
            // FailureReason and EstimatedTime twelve hours ahead.
            if (m_AlignMode != AlignModeType.AltAz) { return ConstraintResult.Allow; }

            // For offsets between -360 and 360 this gives a value in [0, 360); e.g. an offset of
            // 30 gives -30, then 330.
            double irot = -m_RotOffs;
            if (irot < 0) { irot = irot + 360.0; }

            // Hour angle at the end of the exposure, at 15 degrees per hour of duration. Example:
            // HA -30 degrees with 3600 s gives -15 degrees.
            double HA_remaining = m_HA + 15 * (m_Duration / 3600.0);

            double alt_final = CalAlt(HA_remaining, m_Dec, m_Lat);
            double az_final = CalAz(HA_remaining, m_Dec, m_Lat, alt_final);

            // The start angle uses the Az value supplied by the host, the end angle the computed
            // final azimuth. Both are shifted by irot and the target PA, then wrapped into 0 to
            // 360.
            double pa_obs = CalPABias(m_HA, m_Dec, m_Lat, m_Az);
            double pa_final = CalPABias(HA_remaining, m_Dec, m_Lat, az_final) + irot;
            pa_obs = pa_obs + irot - m_PA;
            if (pa_obs < 0) { pa_obs = pa_obs + 360.0; }
            else if (pa_obs > 360.0) { pa_obs = pa_obs - 360.0; }
            pa_final = pa_final - m_PA;
            if (pa_final < 0) { pa_final = pa_final + 360.0; }
            else if (pa_final > 360.0) { pa_final = pa_final - 360.0; }

            // The signs of these rates tell whether the angle is rising or falling at each end of
            // the exposure.
            double rate_PA_obs = CalRatePA(m_HA, m_Dec, m_Lat);
            double rate_PA_final = CalRatePA(HA_remaining, m_Dec, m_Lat);

            //rotator veto
            if (m_Alt > m_UpLimit || alt_final > m_UpLimit)
            {
                // Vetoed when either end of the exposure is above UpLimit.
                baseUpLimitResult = "void: uplimit is hitting";
            }
            else if (Math.Abs(m_Dec - m_Lat) < 90.0 - m_UpLimit && m_Az < 180.0 & az_final > 180.0)
            {
                // Otherwise vetoed when the meridian altitude, 90 minus |Dec - Lat|, exceeds
                // UpLimit and the azimuth goes from below 180 to above 180 during the exposure, so
                // the path passes over the limit between the two samples.
                baseUpLimitResult = "void:Uplimit crosses";
            }

            // Same-sign rates with the PA moving the opposite way mean the wrapped angle passed
            // 0/360. Example: a negative rate while PA goes from 2 to 358 degrees.
            if (rate_PA_obs <= 0 & rate_PA_final <= 0 & pa_final > pa_obs)
            {
                baseRotatorResult = "neg direction cross 0";
            }
            if (rate_PA_obs > 0 & rate_PA_final > 0 & pa_final < pa_obs)
            {
                baseRotatorResult = "Pos direction cross 0";
            }
            // A rate that changes sign while the start angle is within 5 degrees of the wrap point
            // is also vetoed. Later checks overwrite earlier messages.
            if (rate_PA_obs > 0 & rate_PA_final < 0 & pa_obs > 355)
            {
                baseRotatorResult = "Pos to neg direction close 0";
            }
            if (rate_PA_obs < 0 & rate_PA_final > 0 & pa_obs < 5)
            {
                baseRotatorResult = "Neg to Pos direction close 0";
            }
            if (baseUpLimitResult != "safe" || baseRotatorResult != "safe")
            {
                // Both results are joined into FailureReason, and the retry time is one exposure
                // length after UTC.
                m_FailureReason = "Uplimit Constraint: " + baseUpLimitResult + "  Rotator Constraint: " + baseRotatorResult;

                // Suggest waiting
                m_EstimatedTime = m_UTC.AddHours(m_Duration / 3600.0);

                return ConstraintResult.Veto;
            }

            // For a target east of the meridian whose meridian altitude exceeds UpLimit, the time
            // to reach the limit comes from hour angles. Example: HA_remaining -40 and UpLimit 80
            // give (40 - 10) / 15 = 2 hours after UTC.
            if (m_HA < 0 && Math.Abs(m_Dec - m_Lat) < 90.0 - m_UpLimit)
            {
                timeOfUplimitTurning = m_UTC.AddHours((-HA_remaining-(90.0-m_UpLimit)) / 15.0);
            }

            bool crossFlag = false;
            double HA_tmp = HA_remaining;
            // Steps forward one exposure length at a time while the hour angle stays at or below
            // 90 - MinElev. Each step repeats the start/end rotator check above, but with
            // inclusive rate tests.
            while (HA_tmp <= 90.0-m_MinElev)
            {
                HA_tmp = HA_remaining;
                HA_remaining = HA_tmp + 15 * (m_Duration / 3600.0);

                // These writes replace the Alt and Az values set by the host, so a later call sees
                // the last stepped values unless they are set again.
                m_Alt = alt_final;
                m_Az = az_final;

                alt_final = CalAlt(HA_remaining, m_Dec, m_Lat);
                az_final = CalAz(HA_remaining, m_Dec, m_Lat, alt_final);

                // The previous step's end angle becomes this step's start angle.
                pa_obs = pa_final;
                pa_final = CalPABias(HA_remaining, m_Dec, m_Lat, az_final) + irot;
                pa_final = pa_final - m_PA;
                if (pa_final < 0) { pa_final = pa_final + 360.0; }
                else if (pa_final > 360.0) { pa_final = pa_final - 360.0; }

                rate_PA_obs = CalRatePA(HA_tmp, m_Dec, m_Lat);
                rate_PA_final = CalRatePA(HA_remaining, m_Dec, m_Lat);

                //rotator veto
                if (rate_PA_obs <= 0 & rate_PA_final <= 0 & pa_final > pa_obs) { crossFlag = true; }
                else if (rate_PA_obs >= 0 & rate_PA_final >= 0 & pa_final < pa_obs) { crossFlag = true; }
                else if (rate_PA_obs >= 0 & rate_PA_final <= 0 & pa_obs > 355) { crossFlag = true; }
                else if (rate_PA_obs <= 0 & rate_PA_final >= 0 & pa_obs < 5) { crossFlag = true; }


                if (crossFlag)
                {
                    // Reports the start of the step in which the crossing happens, converting
                    // degrees of hour angle to hours after UTC.
                    timeOfNormalTurning = m_UTC.AddHours((HA_tmp - m_HA) / 15.0);
                    break;
                }
            }
            // The earlier candidate wins; if neither was found, both remain twelve hours ahead.
            if(timeOfNormalTurning < timeOfUplimitTurning) { m_EstimatedTime = timeOfNormalTurning; }
            else { m_EstimatedTime = timeOfUplimitTurning; }

            return ConstraintResult.Allow;
        }

        public DateTime EstimatedTime
        {
            get
            {
                return m_EstimatedTime;
            }
        }

        public string FailureReason
        {
            get { return m_FailureReason; }
        }

        #endregion

        #region Calculation method
        double RtoD(double radians)
        {
            return radians * 180 / PI;
        }
        double DtoR(double angle)
        {
            return PI * (angle / 180);
        }

        /// <summary>
        /// Calculate the PA bias
        /// </summary>
        /// <param name="ha">Hour Angle [deg]</param>
        /// <param name="dec">Declination [deg]</param>
        /// <param name="lat">Latitude [deg]</param>
        /// <param name="az">Azimth [deg]</param>
        /// <returns>PA bias [deg]</returns>
        double CalPABias(double ha, double dec, double lat, double az)
        {
            double ha_r = DtoR(ha);
            double dec_r = DtoR(dec);
            double lat_r = DtoR(lat);
            double az_r = DtoR(az);

            // Standard parallactic-angle expression. Atan only returns -90 to 90, so the branches
            // below shift it by 180 according to declination relative to latitude and the hour
            // angle's sign.
            double pa_bias = RtoD(Atan(Sin(ha_r) / (Cos(dec_r) * Tan(lat_r) - Sin(dec_r) * Cos(ha_r))));

            // Exact azimuths bypass the formula: 0 gives 180, and 180 returns 0 at once without
            // the final wrap.
            if (az == 0)
            {
                pa_bias = 180.0;
            }
            else if (az == 180.0)
            {
                return 0.0;
            }
            else if (dec > 90.0 - lat && ha < 0)
            {
                pa_bias = pa_bias - 180;
            }
            else if (dec > 90.0 - lat && ha > 0)
            {
                pa_bias = pa_bias + 180;
            }
            else if (dec > lat && ha < 0)
            {
                pa_bias = pa_bias + 180;
            }
            else if (dec > lat && ha > 0)
            {
                pa_bias = pa_bias - 180;
            }

            // Wraps the result into -180 to 180.
            if (pa_bias < -180) { pa_bias = pa_bias + 360.0; }
            else if (pa_bias > 180) { pa_bias = pa_bias - 360.0; }

            return pa_bias;
        }

        /// <summary>
        /// Calculate rate of PA bias increase
        /// </summary>
        /// <param name="ha">Hour Angle [deg]</param>
        /// <param name="dec">Declination [deg]</param>
        /// <param name="lat">Latitude [deg]</param>
        /// <returns>Rate of PA bias [deg/hour]</returns>
        double CalRatePA(double ha, double dec, double lat)
        {
            double ha_r = DtoR(ha);
            double dec_r = DtoR(dec);
            double lat_r = DtoR(lat);

            // d is the same denominator as in CalPABias.
            double d = Cos(dec_r) * Tan(lat_r) - Sin(dec_r) * Cos(ha_r);

            // Derivative of atan(sin HA / d) with respect to hour angle, using d' = sin(Dec)
            // sin(HA), multiplied by the constant factor to give the deg/hour rate the summary
            // states.
            double rate = 15.041068453624828 * (d * Cos(ha_r) - Pow(Sin(ha_r), 2.0) * Sin(dec_r)) / (Pow(d, 2.0) + Pow(Sin(ha_r), 2.0));

            return rate;
        }

        /// <summary>
        /// Calculate altitude angle
        /// </summary>
        /// <param name="ha">Hour Angle [deg]</param>
        /// <param name="dec">Declination [deg]</param>
        /// <param name="lat">Latitude [deg]</param>
        /// <returns>Altitude [deg]</returns>
        double CalAlt(double ha, double dec, double lat)
        {
            double ha_r = DtoR(ha);
            double dec_r = DtoR(dec);
            double lat_r = DtoR(lat);

            // Standard altitude formula from hour angle, declination and latitude.
            double alt = RtoD(Asin(Sin(dec_r) * Sin(lat_r) + Cos(dec_r) * Cos(lat_r) * Cos(ha_r)));

            return alt;
        }

        /// <summary>
        /// Calculate azimuth angle
        /// </summary>
        /// <param name="ha">Hour Angle [deg]</param>
        /// <param name="dec">Declination [deg]</param>
        /// <param name="lat">Latitude [deg]</param>
        /// <param name="alt">Altitude [deg]</param>
        /// <returns>Azimuth [deg]</returns>
        double CalAz(double ha, double dec, double lat, double alt)
        {
            double ha_r = DtoR(ha);
            double dec_r = DtoR(dec);
            double lat_r = DtoR(lat);
            double alt_r = DtoR(alt);

            // Acos gives 0 to 180 degrees from north but no east/west side. Below, a negative
            // sin(HA) (east) keeps the value, and a positive one gives 360 minus it.
            double tmp = RtoD(Acos((Sin(dec_r) - Sin(alt_r) * Sin(lat_r)) / (Cos(alt_r) * Cos(lat_r))));
            // On the meridian the target is due south (180) when Dec < Lat, else due north (0).
            if (ha == 0.0 && dec < lat)
            {
                return 180;
            }
            else if (ha == 0 && dec >= lat)
            {
                return 0;
            }
            else if (Sin(ha_r) < 0)
            {
                return tmp;
            }
            else
            {
                return 360 - tmp;
            }
        }
        #endregion
    }
}
