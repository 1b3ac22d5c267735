using System;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Hour Angle Constraint Plugin
	/// </summary>
	public class HourAngleConstraint : IConstraintPlugIn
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
		private const double SIDRATE = 0.9972695677;	// Sidereal rate constant
		private DateTime m_EstimatedTime;	// negotiated Estimated Time of start
		private string m_FailureReason;		// supplies string giving the reason why it failed
		private string m_Name = "HourAngle";

		//-----------------------------------------------------------------------
		// Plugin Parameter Specification String
		//-----------------------------------------------------------------------
		public string ParamSpec
		{
			get { return "EastLimit=double,WestLimit=double"; }
		}
		
		//-----------------------------------------------------------------------
		// Constructor
		//-----------------------------------------------------------------------
		public HourAngleConstraint()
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
		// Common Math Functions
		// Range12 = Angle in range -12..+12
		// Range24 = Angle in range 0..24
		//-----------------------------------------------------------------------
		private double Range12(double val)
		{
			if (val > 12.0) val -= 24.0;
			if (val < -12.0) val += 24.0;
			return val;
		}
		private double Range24(double val)
		{
			if (val >= 24.0) val -= 24.0;
			if (val < 0.0) val += 24.0;
			return val;
		}

		//-----------------------------------------------------------------------
		// Constraints Specific Evaluation Function:
		// The parameters are the east and west Hour Angle limits
		//-----------------------------------------------------------------------
		public ConstraintResult Allowable()
		{
			ConstraintResult retval;
			double hourangle;
			double eastlimit;
			double westlimit;

			m_FailureReason = "";
			m_EstimatedTime = m_UTC.AddHours(12.0);		// default start time is 12 hours away
			if (m_Param[0] == null)
			{
				return ConstraintResult.Allow;
			}

			// calculate current hour angle
			hourangle = Range12(m_LST - m_RA);

			// if west limit not specified, it is 12 hours past the east limit
			eastlimit = Range12((double)m_Param[0]);
			if (m_Param[1] == null)
				westlimit = eastlimit + 12.0;
			else
				westlimit = Range12((double)m_Param[1]);

			// reversed parameters
			if (westlimit <= eastlimit)
			{
				m_FailureReason = "Range error: West HA is less than east HA.";
				m_Host.Log("[" + m_Name + "] " + m_FailureReason, LogLevel.Brief);
				return ConstraintResult.Fail;
			}

			double deltahours;
			if (westlimit > 12.0 && hourangle < eastlimit) hourangle += 24.0;

			// it is within the range, it should be ok now
			if (hourangle >= eastlimit && hourangle <= westlimit)
			{
				// if we are in range, evaluate time to far hour angle limit
				deltahours = Range24(westlimit - hourangle);
				m_EstimatedTime = m_UTC.AddHours(deltahours * SIDRATE);
				return ConstraintResult.Allow;
			}

			// too far one way or the other
			// Evaluate time forward to east limit
			// Evaluate time until east limit
			deltahours = Range24(eastlimit - hourangle);
			m_EstimatedTime = m_UTC.AddHours(deltahours * SIDRATE);
			return ConstraintResult.Veto;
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
