using System;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// This is the simulator variant of the sky condition server.
	/// </summary>
	public class SimulatorSkyServer
	{
		#region DATA MEMBERS

		private Random m_Random;
		private bool m_bActive;
		private float m_fFracExcellent, m_fFracGood, m_fFracFair, m_fFracPoor, m_fChangeInterval; 
		private SkyConditionValue m_svCurrentSky;
		private System.DateTime m_dtLastChange;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public SimulatorSkyServer()
		{
			LoadServerParameters();
					
			m_Random = new Random();
			m_dtLastChange = DateTime.MinValue;
		}

		/// <summary>
		/// Is sky evaluation active? If not (false), the option should be displayed as unavailable.
		/// </summary>
		public bool Available
		{
			get{return m_bActive;}
		}

		/// <summary>
		/// Get the current sky condition
		/// </summary>
		public SkyConditionValue Sky
		{
			get
			{
				// Change the sky condition every change interval (hours)
				if(m_dtLastChange.AddHours(m_fChangeInterval) > Clock.UtcNow)
					return m_svCurrentSky;

				// Track the time of the change
				m_dtLastChange = Clock.UtcNow;
				
				// Choose a new condition
				float fFlipper = Rnd01();
				if (fFlipper < m_fFracExcellent)
					m_svCurrentSky = SkyConditionValue.Excellent;
				else if (fFlipper < m_fFracExcellent + m_fFracGood)
					m_svCurrentSky = SkyConditionValue.Good;
				else if (fFlipper < m_fFracExcellent + m_fFracGood + m_fFracFair)
					m_svCurrentSky = SkyConditionValue.Fair;
				else
					m_svCurrentSky = SkyConditionValue.Poor;

				return m_svCurrentSky;
			}
		}

		#region HELPER METHODS

		/// <summary>
		/// Sets up the server parameters
		/// </summary>
		private void LoadServerParameters()
		{
			m_bActive = Engine.Profile.GetValue("sky simulator","active",false);
			m_fFracExcellent = (float)Engine.Profile.GetValue("sky simulator","excellent sky fraction",0.20f);
			m_fFracGood = (float)Engine.Profile.GetValue("sky simulator","good sky fraction",0.40f);
			m_fFracFair = (float)Engine.Profile.GetValue("sky simulator","fair sky fraction",0.20f);
			m_fFracPoor = (float)Engine.Profile.GetValue("sky simulator","poor sky fraction",0.20f);
			m_fChangeInterval = (float)Engine.Profile.GetValue("sky simulator","change interval",3.0);
		}

		/// <summary>
		/// Flip-a-random-dial utility
		/// </summary>
		private float Rnd01()
		{
			return m_Random.Next(99999999)/(float)(1.0e8);
		}

		#endregion

	}
}
