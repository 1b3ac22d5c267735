using System;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Air Mass Constraint Plugin
	/// </summary>
	public class AirMassConstraint : IConstraintPlugIn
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
		private string m_Name = "AirMass";

		//-----------------------------------------------------------------------
		// Plugin Parameter Specification String
		//-----------------------------------------------------------------------
		public string ParamSpec
		{
			get { return "MaxAirmass=double"; }
		}
		
		//-----------------------------------------------------------------------
		// Constructor
		//-----------------------------------------------------------------------
		public AirMassConstraint()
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
		// The parameter is the largest airmass to observe through
		//-----------------------------------------------------------------------
		public ConstraintResult Allowable()
		{
			m_FailureReason = "";
			m_EstimatedTime = m_UTC.AddHours(12.0);		// default start time is 12 hours away
			if (m_Param[0] == null)
			{
				return ConstraintResult.Allow;
			}
			double airmass = (double)m_Param[0];
			if (airmass < 1.0)
			{
				return Failed("Range error: airmass is less than 1.");
			}
			return AboveAltitude(AirmassAltitude(airmass));
		}

		// altitude (degrees) at which the target is seen through the given airmass
		private double AirmassAltitude(double airmass)
		{
			return Math.Asin(1.0 / airmass) * 180.0 / Math.PI;
		}

		//-----------------------------------------------------------------------
		// Allowed while the target is at or above minalt (degrees) until it sets
		// through it, else vetoed until it rises through it; failed if it never
		// gets that high
		//-----------------------------------------------------------------------
		private ConstraintResult AboveAltitude(double minalt)
		{
			try
			{
				if (m_Alt >= minalt)
				{
					m_EstimatedTime = m_Host.SetTime(m_RA, m_Dec, minalt);
					return ConstraintResult.Allow;
				}
				m_EstimatedTime = m_Host.RiseTime(m_RA, m_Dec, minalt);
				return ConstraintResult.Veto;
			}
			catch (NeverSetException)
			{
				return ConstraintResult.Allow;		// always above: default time
			}
			catch (NeverRiseException)
			{
				return Failed("Target never rises above " + minalt.ToString("0.0") + " degrees.");
			}
		}

		private ConstraintResult Failed(string reason)
		{
			m_FailureReason = reason;
			m_Host.Log("[" + m_Name + "] " + m_FailureReason, LogLevel.Brief);
			return ConstraintResult.Fail;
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
