using System;
using Microsoft.VisualBasic.CompilerServices;

namespace ALRINO.ACP
{
    /// <summary>
    /// One image set of a plan target (count, filter, interval, binning), read through to the
    /// late-bound object like Target's scalar properties.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ImageSet
    {
        private dynamic m_Set = null;

        public ImageSet(object Set)
        {
            m_Set = Set;
        }

        public int Count { get { return m_Set.Count; } set { m_Set.Count = value; } }
        public string Filter { get { return Convert.ToString(m_Set.Filter); } set { m_Set.Filter = value; } }
        public float Interval { get { return Conversions.ToSingle(m_Set.Interval); } set { m_Set.Interval = value; } }
        public int Binning { get { return m_Set.Binning; } set { m_Set.Binning = value; } }
    }

    /// <summary>
    /// A target's wait for an air mass, at most TimeLimit seconds.
    /// </summary>
    public class AirMassInfo
    {
        public AirMassInfo(float AirMass, int TimeLimit)
        {
            this.AirMass = AirMass;
            this.TimeLimit = TimeLimit;
        }

        public float AirMass { get; private set; }
        public int TimeLimit { get; private set; }
    }

    /// <summary>
    /// A target's wait for a zenith distance (degrees), at most TimeLimit seconds.
    /// </summary>
    public class ZenDistInfo
    {
        public ZenDistInfo(float ZenDist, int TimeLimit)
        {
            this.ZenDist = ZenDist;
            this.TimeLimit = TimeLimit;
        }

        public float ZenDist { get; private set; }
        public int TimeLimit { get; private set; }
    }
}
