using System;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using ALRINO.Profile;

namespace ALRINO.Scheduler
{
	// Encapsulate the clock into its own class to allow a clock tick to be invoked
	//  on any schedulable object.
	public class ClockTicker
	{
		public ClockTicker ( DateTime StartTime, int Rate )
		{
			m_CurrentTime = StartTime;
			m_Rate = Rate;
		}

		public DateTime Time
		{
			get { lock ( this ) { return m_CurrentTime; } }
			set { lock ( this ) { m_CurrentTime = value; } }
		}

		public int Rate
		{
			// Simulated time advances Rate times CLOCK_INTERVAL milliseconds per tick.
			get { lock ( this ) { return m_Rate; } }
			set 
			{ 
				lock ( this ) 
				{
					m_Rate = value;
					// The only legal simulated rates are 1 and 10
					if ( m_Rate > 1 )
						m_Rate = 10;
				} 
			}
		}

		public void Tick ( Object State )
		{
			lock ( this )
			{
				// Advance the simulated clock by one tick.
				if ( m_Rate == 1 )
				{
					m_CurrentTime = m_CurrentTime.AddMilliseconds ( Clock.CLOCK_INTERVAL * m_Rate );
				}
			}
		}

		private DateTime m_CurrentTime;
		private int m_Rate;
	} // End of ClockTicker class

	// This clock class provides the ability to run the scheduler in a time-accelerated
	//  simulation mode, where the current time advances faster than real time.
	public class Clock
	{
		public const int CLOCK_INTERVAL = 200; // milliseconds

		private Clock ()
		{
		}

		public static bool RealTime
		{
			get { return s_RealTime; }
			set 
			{
				// If enabling real-time clock
				if ( value )
				{
					// Stop the simulated clock timer if running
					if ( s_Run )
					{
						s_Timer.Change ( Timeout.Infinite, Timeout.Infinite );
						s_Run = false;
					}
					// Set to real-time
					Rate = 1;
					s_RealTime = true;
					Logger.Log ( "Clock changed to real-time", LogLevel.Normal );
				}
				// Real-time being disabled so the simulated clock takes over
				else
				{
					s_RealTime = false;
					Logger.Log ( "Clock changed to simulated time", LogLevel.Normal );
				}
			}
		}

		public static int Rate
		{
			get { if ( s_RealTime ) 
					return 1; 
				return s_ClockTicker.Rate; }
			set { if ( s_RealTime ) 
					return; 
				s_ClockTicker.Rate = value; }
		}

		public static bool Running
		{
			get { if ( s_RealTime ) 
					return true; 
				return s_Run; }

			set
			{
				// If simulated real-time then nothing to do here
				if ( s_RealTime )
					return;
				if ( value )
				{
					// Start clock only if not already running
					if ( s_Run == false )
					{
						s_StartTime = s_ClockTicker.Time;
						s_Timer.Change ( 0, Clock.CLOCK_INTERVAL );
						s_Run = true;
						Logger.Log ( "Simulated clock started", LogLevel.Normal );
					}
				}
				else
				{
					// Stop the clock only if currently running
					if ( s_Run == true )
					{
						s_Timer.Change ( Timeout.Infinite, Timeout.Infinite );
						s_Run = false;
						Logger.Log ( "Simulated clock stopped", LogLevel.Normal );
					}
				}
			}
		}

		// Clock create function must be called after the profile is initialized.
		public static void Create ()
		{
			s_RealTime = Engine.Profile.GetValue ( "clock", "real time", true );
			String Default = DateTime.UtcNow.ToString ( "dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture );
			try
			{
				s_StartTime = Convert.ToDateTime ( Engine.Profile.GetValue ( "clock", "simulation time", Default ), CultureInfo.InvariantCulture );
			}
			catch ( FormatException )
			{
				if ( s_RealTime == false )
				{
					MessageBox.Show ( "Corrupt simulated clock time detected. Using current UTC time.", "ACP Scheduler",
							   MessageBoxButtons.OK, MessageBoxIcon.Information );
				}
				s_StartTime = Convert.ToDateTime ( Default, CultureInfo.InvariantCulture );
			}
			s_ClockTicker = new ClockTicker ( s_StartTime, Engine.Profile.GetValue ( "clock", "simulation rate", 1 ) );
			s_ClockTicker.Time = s_StartTime;
			s_Timer = new System.Threading.Timer ( new TimerCallback ( s_ClockTicker.Tick ), null, Timeout.Infinite, Timeout.Infinite );
			s_Run = false;
			s_InterruptPending = false;
			if ( s_RealTime )
				Logger.Log ( "REAL TIME internal clock initialized at " + UtcNowStr, LogLevel.Normal );
			else
				Logger.Log ( "SIMULATED internal clock initialized to " + UtcNowStr, LogLevel.Normal );
		}

		public static void Dispose ()
		{
			Running = false;
			Engine.Profile.SetValue ( "clock", "real time", s_RealTime );
			Engine.Profile.SetValue ( "clock", "simulation running", s_Run );
			Engine.Profile.SetValue ( "clock", "simulation time", s_ClockTicker.Time.ToString ( "dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture ) );
			Engine.Profile.SetValue ( "clock", "simulation rate", s_RealTime ? 1 : s_ClockTicker.Rate );
			s_Timer.Dispose ();
		}

		// Clock reset function should only be called after the clock is initialized.
		public static void Reset ()
		{
			// Only simulated-time clocks can be reset
			if ( s_RealTime )
				return;
			// Stop the clock if running
			Running = false;
			// Reset to startup time
			s_ClockTicker.Time = s_StartTime;
			Logger.Log ( "Internal clock reset to " + UtcNowStr, LogLevel.Normal );
		}

		public static DateTime Now
		{
			get
			{
				// If not simulated then just return system-reported time
				if ( s_RealTime )
					return DateTime.Now;
				// Convert UTC value to local time for the host OS in use
				return TimeZone.CurrentTimeZone.ToLocalTime ( s_ClockTicker.Time );
			}
			set
			{
				// If not simulated then nothing to do here
				if ( s_RealTime )
					return;
				// Convert specified local time to UTC value
				s_ClockTicker.Time = value - TimeZone.CurrentTimeZone.GetUtcOffset ( s_ClockTicker.Time );
				Logger.Log ( "Simulated clock time changed to " + NowStr, LogLevel.Normal );
			}
		}

		public static DateTime UtcNow
		{
			get
			{
				// If not simulated then just return system-reported UTC time
				if ( s_RealTime )
					return DateTime.UtcNow;
				return s_ClockTicker.Time;
			}
			set
			{
				// If not simulated then nothing to do here
				if ( s_RealTime )
					return;
				s_ClockTicker.Time = value;
				Logger.Log ( "Simulated clock time changed to " + UtcNowStr, LogLevel.Normal );
			}
		}

		public static String NowStr
		{
			get
			{
				return Now.ToString ( "dd-MMM-yyyy HH:mm:ss" ) + " Local";
			}
		}

		public static String UtcNowStr
		{
			get
			{
				return UtcNow.ToString ( "dd-MMM-yyyy HH:mm:ss" ) + " UTC";
			}
		}

		public static bool Sleep ( int Seconds )
		{
			// Clear interrupt state as we begin sleep
			lock ( s_InterruptLock )
			{
				s_InterruptPending = false;
			}
			// At rate 1 sleep in real time, one second at a time
			if ( s_ClockTicker.Rate == 1 )
			{
				for ( int i = 0; i < Seconds; i++ )
				{
					// If interrupted
					lock ( s_InterruptLock )
					{
						if ( s_InterruptPending )
							break;
					}
					Thread.Sleep ( 1000 );
				}
			}
			// At an accelerated rate just advance the clock
			else
			{
				s_ClockTicker.Time = s_ClockTicker.Time.AddSeconds ( Seconds );
			}
			// Mark and return interrupted flag state
			lock ( s_InterruptLock )
			{
				bool Result = s_InterruptPending;
				s_InterruptPending = false;
				return Result;
			}
		}

		// Call to interrupt the sleep() function call
		public static void InterruptSleep ()
		{
			lock ( s_InterruptLock )
			{
				s_InterruptPending = true;
			}
		}

		private static bool s_RealTime;
		private static bool s_Run;
		private static ClockTicker s_ClockTicker;
		private static DateTime s_StartTime;
		private static System.Threading.Timer s_Timer;
		private static bool s_InterruptPending = false;
		private static object s_InterruptLock = new object ();

	} // End of Clock class

} // End of ALRINO.Scheduler namespace
