using System;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Moon Avoidance Constraint Plugin
	/// </summary>
	public class MoonAvoidConstraint : IConstraintPlugIn
	{
		private const int BIND_VERSION = 3;

		// local storage for each property setting value
		private IConstraintHost m_Host;
		private double m_Lat;
		private double m_Long;
		private double m_Elev;
		private AlignModeType m_AlignMode;
		private double m_UpLimit;
		private double m_MinElev;
		private double m_RotOffs;
		private double m_RA;
		private double m_PA;
		private double m_Dec;
		private double m_HA;
		private double m_Az;
		private double m_Alt;
		private double m_LST;
		private DateTime m_UTC;
		private double m_Duration;
		private object[] m_Param;
		private DateTime m_EstimatedTime;	// negotiated Estimated Time of start
		private string m_FailureReason;		// supplies string giving the reason why it failed
		private const double LUNATION = 29.530589;	// Synodic month in days
		private string m_Name = "MoonAvoid";

		//-----------------------------------------------------------------------
		// Plugin Parameter Specification String
		//-----------------------------------------------------------------------
		public string ParamSpec
		{
			get { return "Distance=double,Width=double"; }
		}
		
		//-----------------------------------------------------------------------
		// Constructor
		//-----------------------------------------------------------------------
		public MoonAvoidConstraint()
		{
		}

		//-----------------------------------------------------------------------
		// Plugin Property Settings Methods
		//-----------------------------------------------------------------------
		
		// Binding Version
		public int Version { get { return BIND_VERSION; } }
		
		// Constraint "short-name"
		public string Name { get { return m_Name; } }
		
		// Constraint "Host Interface"
		public IConstraintHost Host { set
		{
			m_Host = value;
			m_Host.Register(this);
		}}
		
		// Current Latitude
		public double Lat { set { m_Lat = value; } }
		
		// Current Longitude
		public double Long { set { m_Long = value; } }
		
		// Current Elevation
		public double Elev { set { m_Elev = value; } }
		
		// Alignment model type
		public AlignModeType AlignMode { set { m_AlignMode = value; } }
		
		// "meridian limit" before forced restart (degrees past Hour Angle)
		public double UpLimit { set { m_UpLimit = value; } }
		
		// Current Minimum Elevation for observing
		public double MinElev { set { m_MinElev = value; } }
		
		// Offset of camera from Mount.RA (degrees) 
		public double RotOffs { set { m_RotOffs = value; } }
		
		// Requested Right Ascension of target in hours
		public double RA { set { m_RA = value; } }
		
		// Requested Declination of target in degrees
		public double Dec { set { m_Dec = value; } }
		
		// Requested Position Angle of target
		public double PA { set { m_PA = value; } }
		
		// Requested Hour Angle of target
		public double HA { set { m_HA = value; } }
		
		// Requested Azimuth of target in degrees
		public double Az { set { m_Az = value; } }
		
		// Requested Altitude of target in degrees
		public double Alt { set { m_Alt = value; } }
		
		// Current Local Sidereal Time in hours
		public double LST { set { m_LST = value; } }
		
		// Current UTC date and time
		public DateTime UTC { set { m_UTC = value; } }
		
		// Duration of target observation in seconds
		public double Duration { set { m_Duration = value; } }
		
		// Constraint parameter vector
		public object[] Param { set { m_Param = value; } }

		//-----------------------------------------------------------------------
		// Constraints Specific Evaluation Function:
		// The parameters give the least distance (degrees) from the moon as a
		// Lorentzian in the moon's age: the whole distance at full moon, half of it
		// Width days before or after full moon. Without a width, the distance holds
		// at all phases.
		//-----------------------------------------------------------------------
		public ConstraintResult Allowable()
		{
			m_FailureReason = "";
			m_EstimatedTime = m_UTC.AddHours(12.0);		// default start time is 12 hours away
			if (m_Param[0] == null)
			{
				return ConstraintResult.Allow;
			}
			double distance = (double)m_Param[0];
			if (m_Param[1] != null && (double)m_Param[1] > 0)
			{
				double ratio = (m_Host.MoonPhase - 0.5) * LUNATION / (double)m_Param[1];
				distance = distance / (1.0 + ratio * ratio);
			}
			if (m_Host.MoonDistance(m_RA, m_Dec) >= distance)
			{
				return ConstraintResult.Allow;
			}

			// too close: follow the moon hour by hour, for a lunation at most
			for (int hour = 1; hour <= 24 * LUNATION; hour++)
			{
				double ra, dec;
				m_Host.MoonEphem(m_UTC.AddHours(hour), out ra, out dec);
				if (SphDist(m_RA, m_Dec, ra, dec) >= distance)
				{
					m_FailureReason = "Moon is too close.";
					m_EstimatedTime = m_UTC.AddHours(hour);
					return ConstraintResult.Veto;
				}
			}
			m_FailureReason = "Moon never gets " + distance.ToString("0.0") + " degrees away.";
			m_Host.Log("[" + m_Name + "] " + m_FailureReason, LogLevel.Brief);
			return ConstraintResult.Fail;
		}

		// great circle distance (degrees) between two places (RA in hours, Dec in degrees)
		private double SphDist(double ra1, double dec1, double ra2, double dec2)
		{
			double d = Math.PI / 180.0;
			double c = Math.Sin(dec1 * d) * Math.Sin(dec2 * d) + Math.Cos(dec1 * d) * Math.Cos(dec2 * d) * Math.Cos((ra1 - ra2) * 15.0 * d);
			return Math.Acos(Math.Max(-1.0, Math.Min(1.0, c))) / d;
		}

		//-----------------------------------------------------------------------
		// Plugin Property Get Methods
		//-----------------------------------------------------------------------
		public DateTime EstimatedTime { get { return m_EstimatedTime; } }
		
		// should return reasons like:
		//	"No failure", "Required alignment not possible", "too low", "too high",
		//	"out of hour angle range", "unknown error"
		public string FailureReason { get { return m_FailureReason; } }
	}
}
