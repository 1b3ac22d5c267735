/*
 * Computes Earth's orientation quantities (nutation, mean and true obliquity, orbital
 * eccentricity) once, for one UTC instant, and keeps them as read-only properties. The constructor
 * turns the date into Julian centuries and feeds that value to three private polynomial and series
 * routines.
 */
using System;

namespace ALRINO.Scheduler
{
    public class Earth
    {
        private double m_jc;
        private double m_NutLong;
        private double m_NutObliq;
        private double m_MeanObliq;
        private double m_TrueObliq;
        private double m_Ecc;

        const double D2R = Math.PI/180.0;
        const double R2D = 180.0/Math.PI;

        public Earth()
            : this(Clock.UtcNow)
        {
        }

        public Earth(DateTime dt)
        {
            // Julian centuries from the J2000.0 epoch (JD 2451545.0): JD 2451545.0 gives 0, and JD
            // 2488070.0 gives 1.0.
            m_jc = (SkyMath.DateUtcToJulian(dt) - 2451545.0) / 36525.0;
            // Nutation must run before obliquity because true obliquity adds m_NutObliq; reversing
            // the order would leave that term at zero.
            _nutation(m_jc);
            _obliquity(m_jc);
            _eccentricity(m_jc);
        }

        public double JulianCentury
        {
            get { return m_jc; }
        }

        public double NutationInLongitude
        {
            get { return m_NutLong; }
        }

        public double NutationInObliquity
        {
            get { return m_NutObliq; }
        }

        public double MeanObliquity
        {
            get { return m_MeanObliq; }
        }

        public double TrueObliquity
        {
            get { return m_TrueObliq; }
        }

        public double Eccentricity
        {
            get { return m_Ecc; }
        }

        /// <summary>
        /// Wraps by whole multiples of hi, which is correct only because the caller shown passes lo
        /// = 0. For example, 7.0 rad becomes about 0.717.
        /// </summary>
        private static double _range(double val, double lo, double hi)
        {
            while (val < lo) val += hi;
            while (val >= hi) val -= hi;
            return (val);
        }

        private static double _r2p(double val)
        {
            return (_range(val, 0, 2 * Math.PI));
        }

        private static double _r360(double val)
        {
            return (_range(val, 0, 360));
        }

        private void _eccentricity(double t)
        {
            // At t = 0 this gives 0.016708634; at t = 1 it gives about 0.0166665.
            m_Ecc = 0.016708634 - (0.000042037 + 0.0000001267 * t) * t;
        }

        private void _obliquity(double t)
        {
            // Arcseconds beyond 23°26'. At t = 0 the mean obliquity is 23 + (26 + 21.448/60)/60 ≈
            // 23.43929°.
            double seconds = 21.448 - t * (46.8150 + t * (0.00059 - t * (0.001813)));
            m_MeanObliq = 23.0 + (26.0 + (seconds / 60.0)) / 60.0;
            m_TrueObliq = m_MeanObliq + m_NutObliq;
        }

        private void _nutation(double t)
        {
            // Each angle is computed in degrees, converted to radians, then wrapped into [0, 2π).
            double m = _r2p((125.04452 - 1934.136261 * t) * D2R);
            double me = _r2p((218.3165 + 481267.8813 * t) * D2R);
            double s = _r2p((280.4665 + 36000.7698 * t) * D2R);

            // The series coefficients are in arcseconds; dividing by 3600 stores both nutation
            // terms in degrees, matching the obliquity units.
            m_NutLong = (-17.2 * Math.Sin(m) - 1.32 * Math.Sin(2 * s) - 0.23 * Math.Sin(2 * me) + 0.21 * Math.Sin(2 * m))/3600.0;
            m_NutObliq = (9.2 * Math.Cos(m) + 0.57 * Math.Cos(2 * s) + 0.10 * Math.Cos(2 * me) - 0.09 * Math.Cos(2 * m))/3600.0;
        }
    }
}
