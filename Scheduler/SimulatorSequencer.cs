using System;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;
using ALRINO.SequencerInterface;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// SimulatorSequencer provides simulation of a noisy and error-prone observatory.
	/// This class is intended for debugging the system and tuning it. It would
	/// also be useful for benchmarking and testing as the system grows.
	/// </summary>
	public class SimulatorSequencer : ISequencer
	{
		#region DATA MEMBERS
		private double m_Latitude, m_Longitude, m_Elevation;
		private AlignModeType m_AlignMode;
		private double m_TiltUpLimit, m_MinimumElevation, m_PABias;

		// Inherited from [sim sequencer] profile section ...
		private float m_SlewRate;
		private int m_SlewSettleTime;
		private int m_GuiderStartTime, m_MaxUnguidedExposure;
		private int m_ImagerDownloadTime, m_ImageStackTime, m_FilterSwitchTime, m_GermanFlipTime;
		private int m_AutoFocusTime, m_PostProcTime;
		private float m_Horizon;
		private float m_TimingNoise;
		private float m_CloudProbability;
		private string m_WebDocRoot, m_WebUrlBase;

		// Inherited from WEATHER_SAFE and WEATHER_UNSAFE parameters ...
		private bool m_ObsIsRunning;
		private bool m_ScreenFlats;
		private bool m_PrevWxSafe;
		private System.DateTime m_PrevWxSafeTime;
		private bool m_enableUnsafeInterrupts;

		// Weather providers ...
		private WeatherSim m_WX;

		// Last af file ...
		private string m_LastAfTimePath;

		// Simulated system state ...
		private double m_RA, m_Dec;
		private System.DateTime m_LastAfTime;
		private string m_Filter;
		private bool m_Guiding, m_Active, m_DomeAvailable, m_DomeOpen;
		private System.Random m_Random;
		
		// Dispatcher reference ...
		private Engine.StatusValue m_DispatcherStatus;
		private bool m_DispatcherEnabled;
		private bool m_bFunctionTestMode;

		#endregion

		#region SIMULATION UTILITIES

		private bool PostProcess(Image I)
		{
			Logger.Log("[sim] Post-processing...",LogLevel.Debug);
			NoisySleep(m_PostProcTime);
			double flipper = m_Random.Next(0,99999999)/(double)(1.0e8);
			if(flipper >= m_CloudProbability)
			{
				Logger.Log("[sim] ... Completed. Image is good.",LogLevel.Debug);
				return true;
			}
			else 
			{
				Logger.Log("[sim] ... Failed. Image is below requirements (clouds?).",LogLevel.Debug);
				return false;
			}
		}

		// Sleep with random timing from baseline
		private void NoisySleep(int interval)
		{
			double flipper = m_Random.Next(0,99999999)/(double)(1.0e8);
			if (Clock.Sleep((int)( (1-m_TimingNoise)*interval + 2*m_TimingNoise*flipper*interval )))
				throw new System.ApplicationException("Sleep interrupted");
		}

		// Validate that we're supposed to be running
		private void ValidateIsRunning(string msg)
		{
			if(!m_ObsIsRunning)
			{
				throw new System.ApplicationException(
					"[sim: "+msg+"] cannot do this, observatory must be running");
			}
		}

		/// <summary>
		/// Disable weather unsafe interrupts
		/// </summary>
		private void DisableUnsafeInterrupts()
		{
			Logger.Log("[sim] Disable weather unsafe interrupts",LogLevel.Normal);
			m_enableUnsafeInterrupts = false;

		}

		/// <summary>
		/// Enable weather unsafe interrupts
		/// </summary>
		private void EnableUnsafeInterrupts()
		{
			Logger.Log("[sim] Enable weather unsafe interrupts",LogLevel.Normal);
			m_enableUnsafeInterrupts = true;
		}

		#endregion
		
		#region ISEQUENCER PROPERTIES

		/// <summary>
		/// Site latitude
		/// </summary>
		public double Latitude{get{return m_Latitude;}}

		/// <summary>
		/// Site longitude
		/// </summary>
		public double Longitude{get{return m_Longitude;}}

		/// <summary>
		/// Site elevation
		/// </summary>
		public double Elevation{get{return m_Elevation;}}

		/// <summary>
		/// Observatory name
		/// </summary>
		public string ObservatoryName
		{
			get{ return "Simulated Observatory";}
		}

		/// <summary>
		/// Is the sequencer busy?
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public bool Busy{get{return m_Active;}}

		/// <summary>
		/// Is the sequencer connected to the scope
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public bool ScopeConnected{get{return true;}}

		/// <summary>
		/// Current RA
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public double CurrentRA{get{return m_RA;}}

		/// <summary>
		/// Current Dec
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public double CurrentDec{get{return m_Dec;}}

		/// <summary>
		/// Does the observatory have dome/roof control?
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public bool DomeAvailable{get{return m_DomeAvailable;}}

		/// <summary>
		/// Is the dome/roof open?
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public bool DomeOpen{get{ return m_DomeAvailable?m_DomeOpen:true; }}

		/// <summary>
		/// Set dispatcher status
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public Engine.StatusValue DispatcherStatus
		{
			set{m_DispatcherStatus=value;}
		}

		public bool DispatcherEnabled
		{
			get
			{
				lock(this)
				{
					return m_DispatcherEnabled;
				}
			}
			set
			{
				lock(this)
				{
					m_DispatcherEnabled = value;
				}
			}
		}

		/// <summary>
		/// Get/set the LastAFTime
		/// </summary>
		/// <remarks>
		/// Inherited from ISequencer
		/// </remarks>
		public System.DateTime LastAfTime
		{
			get
			{
				System.DateTime dt = System.DateTime.MinValue;

				if(File.Exists(m_LastAfTimePath))
				{
					try
					{
						dt = SkyMath.JulianToDateUtc(
							Double.Parse(File.ReadAllText(m_LastAfTimePath).Trim()));
						Logger.Log("[sim] Last AF Time "+dt.ToString("dd-MMM-yyyy HH:mm:ss")+" UTC", LogLevel.Debug);
					}
					catch(Exception exc)
					{
						Logger.Log("[sim] **SERIOUS ERROR: Failed to read LastAFTime.txt file. Contact DC-3 Dreams", LogLevel.Brief);
						Logger.Log("  "+exc.Message, LogLevel.Brief);
					}
				}

				return dt;
			}
			set
			{
				try
				{
					if(File.Exists(m_LastAfTimePath))
						File.Delete(m_LastAfTimePath);
					StreamWriter fout = File.CreateText(m_LastAfTimePath);
					fout.WriteLine(SkyMath.DateUtcToJulian(value).ToString());
					fout.Close();
					Logger.Log("[sim] WRITE Last AF Time "+value.ToString("dd-MMM-yyyy HH:mm:ss")+" UTC", LogLevel.Debug);
				}
				catch(Exception exc)
				{
					Logger.Log("[sim] **SERIOUS ERROR: Failed to write simulator LastAFTime.txt file. Contact DC-3 Dreams", LogLevel.Brief);
					Logger.Log("  "+exc.Message, LogLevel.Brief);
				}
			}
		}

		/// <summary>
		/// WeatherSafe Assertion
		/// </summary>
		public bool WeatherSafe
		{
			get{
				// If safe return true
				if(m_WX.Safe)
				{
					m_PrevWxSafe = true;
					m_PrevWxSafeTime = Clock.Now;
					return true;
				}

				// Weather just went unsafe (negative edge), do unsafe script
				if(m_PrevWxSafe)
				{
					// Allow weather to go unsafe without interruption when true?
					if(m_enableUnsafeInterrupts)
					{
						Logger.Log("[sim] == WEATHER SAFETY SCRIPT ==", LogLevel.Normal);
						// If we have a dome or roof, run the closing script
						if(m_DomeAvailable)
						{
							if(m_DomeOpen)
							{
								CloseDome();
							}
						}
						else
							Logger.Log("[sim] No dome/roof to close.", LogLevel.Normal);
					}
					else
						Logger.Log("[sim] == WEATHER UNSAFE - INTERRUPTS INHIBITED ==", LogLevel.Normal);
				}

				// Remember this for comparison during next cycle
				m_PrevWxSafe = false;
				return false;
			}
		}

		/// <summary>
		/// Document root of a viewable website
		/// </summary>
		/// <remarks>
		/// Inherited directly from ISequencer
		/// </remarks>
		public string WebDocRoot{get{return m_WebDocRoot;}}

		/// <summary>
		/// Base URL for a web site
		/// </summary>
		/// <remarks>
		/// Inherited directly from ISequencer
		/// </remarks>
		public string WebUrlBase{get{return m_WebUrlBase;}}

		/// <summary>
		/// Slew rate
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public float SlewRate{get{return m_SlewRate;}}

		/// <summary>
		/// Time necessary to settle after a slew 
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public int SlewSettleTime{get{return m_SlewSettleTime;}}

		/// <summary>
		/// Imager download time
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public int ImagerDownloadTime{ get{return m_ImagerDownloadTime;}}

		/// <summary>
		/// Imager filter switch time
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public int FilterSwitchTime{ get{return m_FilterSwitchTime;}}

		/// <summary>
		/// Typical time to start up the guider
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public int GuiderStartTime{get{return m_GuiderStartTime;}}

		/// <summary>
		/// Exposure time longer than this needs a guider
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public int MinUnguidedExposure{get{return m_MaxUnguidedExposure;}}

		/// <summary>
		/// Typical image post-processing time Nsec
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public int PostProcTime{get{return m_PostProcTime;}}

		/// <summary>
		/// Autofocus time in seconds
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public int AutoFocusTime{get{return m_AutoFocusTime;}}

		/// <summary>
		/// German equatorial PIER_WEST to PIER_EAST flip time
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public int GermanFlipTime{get{return m_AlignMode==AlignModeType.German?m_GermanFlipTime:0;}}

		/// <summary>
		/// Should the observatory automatically configure for flats?
		/// </summary>
		/// <remarks>
		/// Inherited from ISequencer
		/// </remarks>
		public bool AutoFlatConfig{get{return true;}}

		/// <summary>
		/// Sun altitude above which to terminate a skyflat
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public double SkyFlatHiSun{get{return 0.0;}}

		/// <summary>
		/// Sun altitude below which to start a skyflat
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public double SkyFlatLoSun{get{return -9;}}

		/// <summary>
		/// Screen flats as opposed to sky flats?
		/// </summary>
		/// <remarks>
		/// Inherited from ISequencer
		/// </remarks>
		public bool ScreenFlats{get{return m_ScreenFlats;}}

		public bool FunctionTestMode 
		{
			set { m_bFunctionTestMode = value; }
		}

		#endregion 

		#region ISEQUENCER METHODS

		/// <summary>
		/// Position bias due to scope mount
		/// </summary>
		/// <remarks>
		/// Is deprecated.
		/// </remarks>
		public double PABias{get{return m_PABias;}}

		/// <summary>
		/// Get the alignment mode
		/// </summary>
		/// <remarks>
		/// Inherited from ISequencer.
		/// </remarks>
		public AlignModeType AlignMode{get{return m_AlignMode;}}

		/// <summary>
		/// Upper limit in a tilted mount (max is 90)
		/// </summary>
		/// <remarks>
		/// Inherited from ISequencer.
		/// </remarks>
		public double TiltUpLimit{get{return m_TiltUpLimit;}}

		/// <summary>
		/// Mount elevation minimum
		/// </summary>
		/// <remarks>
		/// Inherited from ISequencer.
		/// </remarks>
		public double MinimumElevation{get{return m_MinimumElevation;}}

		/// <summary>
		/// Horizon coordinate at azimuth az in degrees
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public float GetHorizon(double az)
		{
			return m_Horizon;
		}

		/// <summary>
		/// Estimate the time to move between 2 coordinates (sec)
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public int SlewTime(double RA, double Dec, double PA)
		{
			if(!m_ObsIsRunning)
				return 0;

			double dThe = SkyMath.SphDist(RA,Dec,m_RA,m_Dec);
			int flip = 0;

			// No time if we're already there.
			if(dThe < 0.5/(60)/*30 arc sec*/)
				return 0;

			// Check for GEM flip
			if(m_AlignMode == AlignModeType.German)
			{
				double lst = SkyMath.LstNow;

				// State of the mount coordinates are on ...
				double st_old = SkyMath.HourAngle(m_RA,lst);
				double st_new = SkyMath.HourAngle(RA,lst);
				if( ((st_old>12)&&(st_new<12))||((st_old<12)&&(st_new>12)) )
					flip = m_GermanFlipTime;
			}
	
			// Estimate slew time
			return (int)(dThe/m_SlewRate+m_SlewSettleTime+flip);
		}
		
		/// <summary>
		/// Test if coordinates violate limits
		/// </summary>
		/// <remarks>
		/// Inherits from ISequencer
		/// </remarks>
		public Engine.LimitType CheckLimits(double RA, double Dec, System.DateTime tUtc)
		{
			double Az, Alt;
			SkyMath.ZeqToHor(SkyMath.HourAngle(RA,SkyMath.DateUtcToLst(tUtc)),
			   Dec,out Az,out Alt);
			return (Alt>m_Horizon)?Engine.LimitType.None:Engine.LimitType.Horizon;
		}

		/// <summary>
		/// Start using the sequencer
		/// </summary>
		public bool Attach()
		{
			// Load parameters
			Logger.Log("Attach Simulator sequencer",LogLevel.Debug);

			m_Latitude = Engine.Profile.GetValue("sim sequencer", "latitude",34.0);
			m_Longitude = Engine.Profile.GetValue("sim sequencer", "longitude",-111.0);
			m_Elevation = Engine.Profile.GetValue("sim sequencer","elevation",34.0);
			m_PABias = Engine.Profile.GetValue("sim sequencer","pa bias",0.0);
			m_AlignMode = (AlignModeType)Enum.Parse(typeof(AlignModeType), 
				ALRINO.Scheduler.Engine.Profile.GetValue("sim sequencer","alignment mode","Polar"));
			m_TiltUpLimit = Engine.Profile.GetValue("sim sequencer","tiltup limit",90.0);
			m_DomeAvailable = Engine.Profile.GetValue("sim sequencer","has dome",true);

			m_SlewRate = (float)Engine.Profile.GetValue("sim sequencer","slew rate",3.5);
			m_SlewSettleTime = Engine.Profile.GetValue("sim sequencer","slew settle time",15);
			m_GuiderStartTime = Engine.Profile.GetValue("sim sequencer","guider start time",20);
			m_MaxUnguidedExposure = Engine.Profile.GetValue("sim sequencer","max unguided exposure time",120);
			m_ImagerDownloadTime = Engine.Profile.GetValue("sim sequencer","imager download time",20);
			m_ImageStackTime = ALRINO.Scheduler.Engine.Profile.GetValue("sim sequencer","image auto-stack time",5);
			m_FilterSwitchTime = Engine.Profile.GetValue("sim sequencer","filter switch time",20);
			m_GermanFlipTime = Engine.Profile.GetValue("sim sequencer","german flip time",90);
			m_PostProcTime = Engine.Profile.GetValue("sim sequencer","image postproc time",20);
			m_AutoFocusTime = Engine.Profile.GetValue("sim sequencer","auto focus time",30);
			m_Horizon = (float)Engine.Profile.GetValue("sim sequencer","horizon elevation",25.0);
			m_MinimumElevation = m_Horizon;
			m_TimingNoise = (float)Engine.Profile.GetValue("sim sequencer","timing noise",0.05);
			m_CloudProbability = (float)Engine.Profile.GetValue("sim sequencer","cloud probability",0.01);
			m_WebDocRoot = Engine.Profile.GetValue("sim sequencer","web doc root","");
			m_WebUrlBase = Engine.Profile.GetValue("sim sequencer","web url base","http://localhost/");
			m_ScreenFlats = Engine.Profile.GetValue("sim sequencer","screen flats",false);

			// Attach evaluator object
			m_WX = new WeatherSim();
			ConnectWeather();

			// Previous weather safety state. Used when transitioning from unsafe
			// to safe so that we can call a "safety" script to shutdown and secure
			// components that may be sensitive to the environment.
			m_PrevWxSafe = m_WX.Safe;

			// By default we will respond to weather events, initially
			m_enableUnsafeInterrupts = true;

			// Determine the path for the simulator LastAfTime.txt file, which we use
			// locally if the latest AF time requested was nonsense.
			m_LastAfTimePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "SimLastAFTime.txt");

			m_ObsIsRunning = false;

			// Start-off on the celestial equator, 3 hours west of the meridian ...
			m_RA = SkyMath.DateUtcToLst(Clock.UtcNow.AddHours(-3.0));
			m_Dec = 0.0;
			m_LastAfTime = DateTime.MinValue;
			m_Filter = "Clear";
			m_Active = false;
			m_Guiding = false;
			m_DomeOpen = false;
			m_DispatcherStatus = Engine.StatusValue.Startup;
			m_Random = new Random();
			return true;
		}

		/// <summary>
		/// Last use of the sequencer. Disconnect from the scope, etc.
		/// This is done only when the sequencer is being replaced. The
		/// service exiting is enough to release a damaged sequencer.
		/// </summary>
		/// <remarks>
		/// Inherited from ISequencer.
		/// </remarks>
		public void Release()
		{
			Logger.Log("Release Simulator sequencer",LogLevel.Debug);

			// Close devices and release object pointers
			m_WX.Disconnect();

			// We do not know if the observatory is running any longer
			// because we stopped receieving communications from the
			// Dispatcher that launched us.
			m_ObsIsRunning = false;
		}

		/// <summary>
		/// Acquire data given an observation request
		/// </summary>
		public Engine.AcquisitionStatus AcquireData(Observation Obs)
		{
			ValidateIsRunning("AcquireData()");

			System.DateTime nowUtc = Clock.UtcNow;

			// Save device urgency status and reset it in the request
			// because we are handling it here ourselves
			Obs.AcquireNow=false;
			Obs.Update(false);

			// Test for limits
			double Az, Alt;
			SkyMath.ZeqToHor(SkyMath.HourAngle(
				Obs.RA,SkyMath.DateUtcToLst(nowUtc)),Obs.Dec,out Az,out Alt);

			// Reject observation request if below horizon limits.
			if(Alt < m_Horizon)
			{
				Logger.Log("[sim] Request coordinates below physical altitude limit. Failed",LogLevel.Debug);
				return Engine.AcquisitionStatus.AcquireFailure;
			}

			Engine.AcquisitionStatus rval = Engine.AcquisitionStatus.Success;

			try
			{
				// Slew to target -- Get the time to slew, if any
				int tslew = SlewTime(Obs.RA,Obs.Dec,Obs.PA);
				if(tslew > 0)
				{
					Logger.Log("[sim] Slewing to coordinates",LogLevel.Debug);
					NoisySleep(tslew);
					// Update position
					m_RA = Obs.RA;
					m_Dec = Obs.Dec;
				}

				// Iterate through all the images enclosed
				foreach(Image I in Obs.Images)
				{
					// Change state to active
					I.Status = Image.StatusValue.Running;
					I.StartTime = Clock.UtcNow;
					I.Update(true);

					Logger.Log("[sim] Acquiring image " + I.Name,LogLevel.Debug);

					// Call AF control
					if(Obs.AutoFocus)
					{
						Logger.Log("[sim] Doing requested autofocus",LogLevel.Debug);
						DoAutoFocus();
					}

					// Switch filters if needed, real filter switching time ...
					if(I.Filter.ToLower() != m_Filter.ToLower())
					{
						Logger.Log("[sim] Switching filter from "+m_Filter+" to "+I.Filter,LogLevel.Debug);
						NoisySleep(m_FilterSwitchTime);
						m_Filter = I.Filter;
					}

					// Track the total exposure time so we can decide if a guider is needed, as
					// indicated by some sufficiently long exposure.
					int stime = (int)(I.ExposureInterval * I.RepeatCount);
					if( (!m_Guiding)&&(stime > m_MaxUnguidedExposure) )
					{
						Logger.Log("[sim] "+stime.ToString()+" sec. total exposure(s); starting guider.",LogLevel.Debug);
						NoisySleep(m_GuiderStartTime);
						m_Guiding = true;
					}

					// Loop, taking multiple images if called for ...
					for(int imgNum = 0; imgNum < I.RepeatCount; ++imgNum)
					{
						Logger.Log("[sim] Opening imager shutter ("+(imgNum+1).ToString()+")",LogLevel.Debug);
						Clock.Sleep((int)I.ExposureInterval);

						Logger.Log("[sim] Imager shutter closed, downloading image", LogLevel.Debug);

						NoisySleep(m_ImagerDownloadTime/I.Binning);
						Logger.Log("[sim] Image downloaded.", LogLevel.Debug);

						// Check weather - Important! Before we start wasting time!
						if(!m_WX.Safe)
						{
							m_DomeOpen = false;
							I.Status = Image.StatusValue.Failed;
							I.FailureReason = "Image repeat-"+imgNum.ToString()+" stopped by weather unsafe.";
							I.Update(true);
							Obs.Status = Observation.StatusValue.Failed;
							Obs.FailureReason = "Weather became unsafe";
							Obs.Update(true);
							Obs.Plan.Status = Plan.StatusValue.Failed;
							Obs.Plan.FailureReason = "Observation "+Obs.Name+" failed for unsafe weather.";
							Obs.Plan.Update(true);
							Logger.Log("[sim] ABORT: Acquisition process was interrupted by weather unsafe.", LogLevel.Brief);
							rval = Engine.AcquisitionStatus.WeatherFailure;
							break;
						}

						// Now, at this point if there was an abort request it would cause the needed
						// ApplicationException, but we don't know where.  We also don't know when we
						// got the abort until we look at the DB, that is also where we get predecessor
						// image status. So we just keep blindly going and roll-back states (image
						// status) later.

						// Do any post-exposure processing/evaluation?
						if(!PostProcess(I))
						{
							I.Status = Image.StatusValue.Failed;
							I.FailureReason = "Image repeat-"+imgNum.ToString()+" quality prevented post-processing.";
							I.Update(true);
							rval = Engine.AcquisitionStatus.AcquireFailure;
							break;
						}

					} // imgNum

					// Did a repeat fail or was there an abort?
					if(rval != Engine.AcquisitionStatus.Success)
						break;

					// Do any stack operations that are called for
					if(I.AutoStack&&(I.RepeatCount > 1))
					{
						Logger.Log("[sim] Auto-Stacking repeated images", LogLevel.Debug);
						NoisySleep(m_ImageStackTime);
					}

					// Update status of gross action when done
					I.Status = Image.StatusValue.Completed;
					I.CompletionTime = Clock.UtcNow;
					I.Update(true);
					// ...loop to next image ...
				}
			}
			catch(System.ApplicationException)
			{
				// Update status of the running image - An interrupt was handled by sleep
				Image I = Obs.RunningImage;
				I.Status = Image.StatusValue.Failed;
				I.FailureReason = "Interrupted during acquisition";
				I.Update(true);

				Logger.Log("[sim] Interrupted acquisition", LogLevel.Debug);

				rval = Engine.AcquisitionStatus.Interrupted;
			}
            
			if(m_Guiding)
			{
				Logger.Log("[sim] Guider has been stopped", LogLevel.Debug);
			}

			// Return result
			return rval;
		}

		/// <summary>
		/// Is abort permitted by a disposable sequencer operation?
		/// </summary>
		public bool AbortRequest()
		{
			Logger.Log("Simulator sequencer abort requested", LogLevel.Brief);
			return true;
		}

		/// <summary>
		/// Perform automated flat acquisition
		/// </summary>
		public void DoAutoFlats(bool isDawn)
		{
			ValidateIsRunning("DoAutoFlats()");

			string flatType;
			bool bDomeOpen = m_DomeOpen;

			// Flats controls
			if(m_ScreenFlats)
			{
				DisableUnsafeInterrupts();
				if(m_DomeOpen)
					CloseDome();
				flatType = "screen";
			}
			else
			{
				flatType = "sky";
			}

			// Distinguish dusk/dawn flats
			string flatTime;
			if(isDawn)
				flatTime = "Dawn";
			else
				flatTime = "Dusk";
			Logger.Log("[sim] "+flatTime+" "+flatType+" flat acquisition would now occur", LogLevel.Normal);

			// Make sure screen can change changes, set up for screen-flats
			// here -- Doesn't even do filter changes.
			// Avoids head bumping when dome is open with a small screen
			System.Threading.Thread.Sleep(5000);
			Clock.Sleep(1200);

			// Flat controls
			if(m_ScreenFlats)
			{
				EnableUnsafeInterrupts();
				if(WeatherSafe&&bDomeOpen)
					OpenDome();
			}
		}

		/// <summary>
		/// Perform automated peak focus acquisition
		/// </summary>
		public void DoAutoFocus()
		{
			ValidateIsRunning("DoAutoFocus()");
			Logger.Log("[sim] AutoFocus would start now", LogLevel.Normal);
			System.Threading.Thread.Sleep(5000);
			NoisySleep(m_AutoFocusTime);
			LastAfTime = Clock.UtcNow;
			Logger.Log("[sim] Last AF time recorded", LogLevel.Normal);
		}
		
		/// <summary>
		/// Execute cal-frame observation
		/// </summary>
		public void DoCalFrames()
		{
			ValidateIsRunning("DoCalFrames()");
			DisableUnsafeInterrupts();

			Logger.Log("[sim] Calibration frame acquisition would start now", LogLevel.Normal);
			System.Threading.Thread.Sleep(5000);
			Clock.Sleep(1200);

			// so the observatory can now respond to weather
			EnableUnsafeInterrupts();
		}

		/// <summary>
		/// Do observatory startup script
		/// </summary>
		public bool DoStartup()
		{
			// Signal the sequencer that we may be starting with the dome already open after
			// it is confirmed from the log file that we are need no operator intervention.
			bool bDomeStartedOpen = false;

			System.Threading.Thread.Sleep(5000);
			Logger.Log("[sim] Startup the observatory.", LogLevel.Normal);

			// Dome control if we have it ...
			if(DomeAvailable&&DomeOpen)
			{
				Logger.Log("[sim] Starting with open dome, unsafe weather will cause operator intervention error",LogLevel.Brief);
				bDomeStartedOpen = true;
			}
			else
			{
				// Turn OFF unsafe interrupts so the operator can start the observatory now, even though it may have
				// unsafe weather.
				DisableUnsafeInterrupts();
			}

			// Run the startup script and leave weather interrupts turned off until it completes
			Logger.Log("[sim] Observatory startup script would now run",LogLevel.Normal);

			// Over time this startup procedure might conceivably let it go unsafe, but the
			// operator will have to assume intervention responsibility in that case.
			bool wasSafe = WeatherSafe;

			// Wait for scope ready ...
			Clock.Sleep(300);

			// Test for a race-condition and notify the operator
			if(!wasSafe&&bDomeStartedOpen)
				throw new System.ApplicationException(
					"Observatory started with dome already open, and weather went unsafe during startup. Cannot continue.");

			// Always respond to weather going unsafe now
			EnableUnsafeInterrupts();

			// Observatory is running now ...
			m_ObsIsRunning = true;

			// Confirm before returning
			return true;
		}

		/// <summary>
		/// Do observatory shutdown script
		/// </summary>
		public bool DoShutdown()
		{
			System.Threading.Thread.Sleep(5000);
			
			// Turn OFF unsafe interrupts so the operator can shut down the observatory now, even though it may have
			// unsafe weather.
			DisableUnsafeInterrupts();

			Logger.Log("[sim] Shutdown the observatory.",LogLevel.Normal);

			// Wait for scope ready ...
			Clock.Sleep(300);

			// Shutdown script complete, set our flag so we will respond to weather
			EnableUnsafeInterrupts();

			// Observatory is no longer running
			m_ObsIsRunning = false;

			// Confirm before returning
			return true;
		}

		/// <summary>
		/// Open the observatory dome
		/// </summary>
		public bool OpenDome()
		{
			// Check on availability
			if(!DomeAvailable)
				throw new System.ApplicationException(
					"INTERNAL ERROR: Attempt to control non-existent dome/roof (not configured)");

			// Don't command to open if weather is unsafe
			if(!WeatherSafe)
				throw new System.ApplicationException(
					"INTERNAL ERROR: Attempt to open dome with unsafe weather");

			Logger.Log("[sim] Open the observatory dome/roof",LogLevel.Normal);

			for(int i=0;i<40;++i)
			{
				// Watch for interruption
				if(!WeatherSafe)
				{
					Logger.Log("[sim] Weather went unsafe while dome was opening",LogLevel.Brief);
					return false;
				}

				// Sleep a little while ...
				System.Threading.Thread.Sleep(500);
			}

			// OP_ROOF_OPEN
			m_DomeOpen = true;

			// Wait for dome state to settle
			Clock.Sleep(300);
			return true;
		}

		/// <summary>
		/// Close the observatory dome
		/// </summary>
		public void CloseDome()
		{
			// Check on availability
			if(!DomeAvailable)
				throw new System.ApplicationException(
					"INTERNAL ERROR: Attempt to control non-existent dome/roof (not configured)");

			Logger.Log("[sim] Close the observatory dome/roof",LogLevel.Normal);

			System.Threading.Thread.Sleep(5000);
			
			// OP_ROOF_CLOSE
			m_DomeOpen = false;

			// Wait for dome state to settle
			Clock.Sleep(300);
		}
		/// <summary>
		/// Connect the weather providers if they are not already connected
		/// </summary>
		public void ConnectWeather()
		{
			if(!m_WX.Connected)
			{
				Logger.Log("[sim] Connect weather", LogLevel.Brief);
				m_WX.Connect();
			}
		}

		/// <summary>
		/// Move to an idling position
		/// </summary>
		public void SlewToAltAz(double Alt, double Az)
		{
			ValidateIsRunning("SlewToAltAz()");

			// OP_SLEW_AZ_EL, Az, El
			Logger.Log("[sim] Moving scope to idle position alt="+Alt.ToString("00")+" az="+Az.ToString("000"), LogLevel.Normal);
			System.Threading.Thread.Sleep(5000);
		}

		/// <summary>
		/// Raise an alarm in GNS
		/// </summary>
		public void AlarmGNS(string Message){}

		/// <summary>
		/// Clear any message from GNS
		/// </summary>
		public void IdleGNS(string Message){}

		/// <summary>
		/// Notify through GNS with a blinky message
		/// </summary>
		public void NotifyGNS(string Message, int Timeout){}

		#endregion
	}
}
