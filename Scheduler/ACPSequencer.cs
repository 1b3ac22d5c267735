using ACP;
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using ALRINO.Profile;

namespace ALRINO.Scheduler {
	public class ACPSequencer : ISequencer {
		private const string m_RequiredAcpVersion = "9.1";

		private ACP.Application m_ACPApp;			// ACP app reference
		private ACP.Util m_ACPUtil;					// ACP util reference
		private ACP.Telescope m_ACPTelescope;		// ACP telescope reference
		private ACP.Rotator m_ACPRotator;			// ACP rotator reference
		private ACP.Weather m_ACPWeather;			// ACP weather object
		private ACP.Voice m_ACPVoice;				// ACP voice reference
		private string m_ACPScriptsPath;			// ACP script path
		private string m_LastAfTimePath;			// Path to ACP's LastAFTime.txt file
		private static string m_ScriptPath;			// ACP script path
		private string m_ConfigFilePath;			// profile path

		private bool m_WebTLSActive;				// web server has TLS active
		private string m_WebIP;                     // web server IP address
        private short m_WebPort;                    // web server HTTP port
		private short m_TLSPort;                    // web server TLS port
		private string m_WebDomain;                 // web server domain
		private string m_TLSDomain;                 // web server TLS certificate domain
		private float m_SlewRate;					// ACP slew rate
		private float m_RotatorRate;				// ACP rotator rate
        private int m_GuiderStartTime;              // Guider power On & link time (seconds)
		private int m_ImagerDownloadTime;			// ACP image download time (seconds)
		private int m_FilterSwitchTime;				// ACP filter switch time (seconds)
		private int m_GermanFlipTime;				// German flip time (seconds)
		private int m_SlewSettleTime;				// ACP slew settle time (seconds)
		private int m_AutoFocusTime;				// ACP auto focus time (seconds)
		private int m_PostProcTime;				    // ACP image post processing time (seconds)
		private int m_WeatherLatchTime;				// ACP weather latch delay (minutes)
		private bool m_AutoFlatConfig;              // ACP early morning/late eve flat config
		private double m_TwilightSunLo;             // ACP early eve sun angle
		private double m_TwilightSunHi;             // ACP morning evening sun angle
		private bool m_ScreenFlats;                 // ACP configured for screen flats instead of sky flats
		private bool m_SchedAborted;				// The scheduler aborted an active run
		private bool m_ACPAborted;					// The operator aborted an active run
		private bool m_ScriptError;					// The run ended with an ACP Script Error
		private bool m_WxInterrupt;					// ACP's weather safety script instituted a safety action
		private Type m_tUtil;						// Util Type
		private object m_oConsole;					// Console object
        private Type m_tConsole;					// Console Type
		private bool m_NoWxConfig;					// The connected weather device is not configured in ACP
		private DateTime m_LastWxUnsafe;			// Last time weather returned an unsafe status
		private bool m_LastWxConnFailed;			// Last weather connect was reported as an error, don't repeat
		private bool m_bDispatcherEnabled;			// Dispatcher enabled: manipulated in script and run loop independently
		private bool m_bFunctionTestMode;			// special mode where runs are for function test image acquisition only

		private double m_Latitude;					// Observatory Latitude (in degrees)
		private double m_Longitude;					// Observatory Longitude (in degrees)
		private double m_Elevation;					// Observatory Elevation (in meters)
		private string m_SiteName;					// Observatory Site Name
		private AlignModeType m_AlignMode;			// Align mode
		private double m_PABias;					// Instrument Position Angle Bias
		private double m_TiltUpLimit;				// Maximum elevation above North pole to point the scope
		private double m_MinimumElevation;			// Minimum elevation for observing

		private bool m_bCompromiseReported;			// Have we told the operator that ACP is compromised yet?

		public ACPSequencer() {
			m_ACPApp = null;
			m_ACPUtil = null;
			m_ScriptPath = "";
			m_bDispatcherEnabled = false;
			m_NoWxConfig = false;
			m_LastWxConnFailed = false;
		}

        #region ISequencer Members

		public double Latitude { get { return m_Latitude; } }
		public double Longitude { get { return m_Longitude; } }
		public double Elevation { get { return m_Elevation; } }
		public string ObservatoryName { get { return m_SiteName; } }
		public AlignModeType AlignMode { get { return m_AlignMode; } }
		public double TiltUpLimit { get { return m_TiltUpLimit; } }
		public double MinimumElevation { get { return m_MinimumElevation; } }
		public double PABias { get { return m_PABias; } }
		public bool Busy { get { return m_ACPUtil.ScriptActive; } }					// is the sequencer busy?
		public bool WeatherSafe { get { return FilteredWeatherSafe; } }				// Return the state of the weather system
		public bool ScopeConnected { get { return m_ACPTelescope.Connected; } }		// Is the telescope driver connected?
		public double CurrentRA { get { return m_ACPTelescope.RightAscension; } }					// Current RA from mount
		public double CurrentDec { get { return m_ACPTelescope.Declination; } }					// Current Dec from mount
		public double CurrentPA {													// Current rotator from mount
			get {
				if (m_ACPRotator.Available) {
					double PA = m_ACPRotator.Position - m_ACPRotator.PABias;
					if (m_ACPUtil.GEMWestOfPier) PA += 180.0;
					return SkyMath.Range(PA, 0.0, 360.0);
				}
				return 0.0;
			}
		}
		public bool DomeAvailable { get { return m_ACPUtil.Dome.Available; } }
		public bool DomeOpen {
			get {
				ACP.Dome d = m_ACPUtil.Dome;
				if (!d.Available) return true;				// no dome, we can consider it open
				if (!d.CanSetShutter) return true;			// no shutter control, assume open
				switch (d.ShutterStatus) {
					case ACP.ShutterState.shutterOpen:			// open
						return true;
					case ACP.ShutterState.shutterClosed:			// closed
						return false;
					case ACP.ShutterState.shutterClosing:		// closing
						return false;
					case ACP.ShutterState.shutterOpening:		// opening
						Logger.Log("UNEXPECTED: Property DomeOpen - unexpected shutter OPENING status", LogLevel.Brief);
						return false;
					case ACP.ShutterState.shutterError:			// something wrong
						throw new System.Exception("DOME FAILURE: Dome reports shutter error status");
				}
				return false;
			}
		}
		public DateTime LastAfTime {
			get {
				DateTime lastAfTime = DateTime.MinValue;
				if (File.Exists(m_LastAfTimePath)) {
					try {
						lastAfTime = SkyMath.JulianToDateUtc(double.Parse(File.ReadAllText(m_LastAfTimePath).Trim()));
						Logger.Log("ACP Last AF Time " + lastAfTime.ToString("dd-MMM-yyyy HH:mm:ss") + " UTC", LogLevel.Debug);
					} catch (Exception ex) {
						Logger.Log("**SERIOUS ERROR: Failed to read LastAFTime.txt file. Contact Northwind Astro Software", LogLevel.Brief);
						Logger.Log("  " + ex.Message, LogLevel.Brief);
					}
				}
				return lastAfTime;
			}
		}
		public Engine.StatusValue DispatcherStatus {			// Control the ACP dispatch messages
			set {
				m_ACPUtil.Scheduler.DispatcherStatus = (ACP.StatusValue)((int) value);
			}
		}

		public bool DispatcherEnabled {
			get {
				lock (this) {			// We have to call ACP's DLL here and that happens on this thread.
					try {				// A crash on ACP can inject a .NET exception here that takes us down
						m_bDispatcherEnabled = m_ACPUtil.Scheduler.DispatcherEnabled;
					} catch (Exception ex) {
						if (!m_bCompromiseReported) {
							Logger.Log("ACPSequencer: Failed to get ACP's DispatcherEnabled property. ACP is compromised.", LogLevel.Brief);
							Logger.Log("              " + ex.Message, LogLevel.Brief);
							m_bCompromiseReported = true;
						}
						m_bDispatcherEnabled = false;
					}
					return m_bDispatcherEnabled;
				}
			}
			set {
				m_bDispatcherEnabled = value;
				m_ACPUtil.Scheduler.DispatcherEnabled = value;
			}
		}
		public string WebDocRoot { get { return m_ACPUtil.Prefs.WebRoot; } }	// ACP web folder path

		public string WebUrlBase {	// URL for ACP web pages. Ex: http://localhost:5752/
			get {
				string port;
				if (m_WebTLSActive) {	// if TLS active, return the TLS URL instead
					port = (m_TLSPort == 443 ? "" : ":" + m_TLSPort.ToString());
					return "https://" + m_TLSDomain + port + "/";
				} else {				// just standard web service (maybe with a domain name)
					if (m_WebDomain != "") {									// we have domain name but...
						if (m_WebDomain.StartsWith("http")) return m_WebDomain;	// ...both name AND port are specified in config string
						// just the domain, we have to add the port
                        port = (m_WebPort == 80 ? "" : ":" + m_WebPort.ToString());
						return "http://" + m_WebDomain + port + "/";
					} else {
						port = (m_WebPort == 80 ? "" : ":" + m_WebPort.ToString());
						return "http://" + m_WebIP + port + "/";
					}
				}
			}
		}

		public float SlewRate { get { return m_SlewRate; } }		// ACP slew rate
		public int ImagerDownloadTime { get { return m_ImagerDownloadTime; } }	// ACP image download time
		public int FilterSwitchTime { get { return m_FilterSwitchTime; } }		// ACP filter switch time (seconds)
		public int GuiderStartTime { get { return m_GuiderStartTime; } }		// Guider power On & link time (seconds)
		public int MinUnguidedExposure { get { return (int)m_ACPUtil.Prefs.AutoGuiding.MaxUnguidedExposureInterval; } }
		public int PostProcTime { get { return m_PostProcTime; } }				// ACP image post processing time (seconds)
		public int AutoFocusTime { get { return m_AutoFocusTime; } }			// ACP auto focus time
		public int SlewSettleTime { get { return m_SlewSettleTime; } }			// ACP slew settle time
		public int GermanFlipTime {												// ACP german flip time
			get {
				if (m_AlignMode == AlignModeType.German) return m_GermanFlipTime;
				return 0;
			}
		}
		public bool AutoFlatConfig { get { return m_AutoFlatConfig; } }			// true if ACP also using its Auto Flat on schedule
		public double SkyFlatHiSun { get { return m_TwilightSunHi; } }			// Sun angle at which ACP takes evening flats
		public double SkyFlatLoSun { get { return m_TwilightSunLo; } }			// Sun angle at which ACP takes morning flats
		public bool ScreenFlats { get { return m_ScreenFlats; } }

		public bool FunctionTestMode { set { m_bFunctionTestMode = value;} }	// Set to true to scan camera configs in active runs also. A kludge.

		public int SlewTime(double RA, double Dec, double PA) {
			if (!m_ACPTelescope.Connected) return 0;	// Not connected: slewTime = 0
			int slewTime1, slewTime2;					// scope slew time
			double slewDist = SkyMath.SphDist(RA, Dec, CurrentRA, CurrentDec);
			int flipTime = 0;
			if (slewDist < (30.0 / 3600.0)) return 0;	// if less than 30 arc sec, slewTime = 0

			if (m_AlignMode == AlignModeType.German) {
				double lstNow = SkyMath.LstNow;
				double curHA = SkyMath.HourAngle(CurrentRA, lstNow);
				double nextHA = SkyMath.HourAngle(RA, lstNow);
				if (((curHA > 12.0) && (nextHA < 12.0)) || ((curHA < 12.0) && (nextHA > 12.0)))
					flipTime = m_GermanFlipTime;
				if (m_RotatorRate > 0)
					flipTime = Math.Max(flipTime, (int)(180.0 / m_RotatorRate));
			}

			// if we have a valid slew rate calculate slew time
			if (m_SlewRate > 0) slewTime1 = (int)((slewDist / m_SlewRate) + SlewSettleTime + flipTime);
			else slewTime1 = SlewSettleTime + flipTime;
			
			// if we have a valid rotator rate calculate rotation time
			if (m_RotatorRate > 0) slewTime2 = (int)(SkyMath.Range(PA - CurrentPA, 0.0, 360.0) / m_RotatorRate);
			else slewTime2 = 0;
			return Math.Max(slewTime1, slewTime2);		// return total slew time in seconds
		}

		public Engine.LimitType CheckLimits(double RA, double Dec, DateTime tUtc) {
			double Az, Alt;
			double HA;
			HA = SkyMath.HourAngle(RA, SkyMath.DateUtcToLst(tUtc));
			SkyMath.ZeqToHor(HA, Dec, out Az, out Alt);
			if (Alt < (m_MinimumElevation + 2.0)) {	// 2 extra degrees of safety
				return Engine.LimitType.HardLimit;
			}
			if (Alt < (m_ACPUtil.Prefs.GetHorizon(Az) + 2.0)) {
				return Engine.LimitType.Horizon;
			}
			if ((m_TiltUpLimit > 0) && (m_TiltUpLimit < 90.0)) {
				switch (m_AlignMode) {					// Since tilt limit is applied to an elev angle, the
					case AlignModeType.AltAz:				// way you apply it depends on the alignment mode
					case AlignModeType.German:			// since in all of these the mount's Alt axis is horizontal.
						// You can do something more intelligent than simply 
						// applying the tilt up limit, but this is simple an 
						//slightly conservative.
						if (Alt > (TiltUpLimit - 2.0)){	// 2 extra degrees of safety
							return Engine.LimitType.HardLimit;
						}
						break;
					case AlignModeType.Polar:
						// Every equat mount will be a bit different. Let's assume that Dec = 0 means pointing to the Pole
						// and that beyond that the Dec gets negative with little extra mechanical
						// assistance. So we can apply Dec as an elevtion equivalent:
						if (Dec > (TiltUpLimit - 2.0)){	// 2 extra degrees of safety
							return Engine.LimitType.HardLimit;
						}
						break;
					default:
						return Engine.LimitType.HardLimit;
				}
			}
			return Engine.LimitType.None;
		}

		public float GetHorizon(double az) {
			float horizHeight = (float)m_ACPUtil.Prefs.GetHorizon(az); // Get the local horizon
			float minHeight = (float)m_MinimumElevation;
			// The lower limit is the minimum elevation marked in ACP's ObsProfiler tab.

			// Return the higher of horizHeight or minElev
			if (horizHeight > minHeight)
				return horizHeight;
			else
				return minHeight;
		}

		public bool Attach() {
			Logger.Log("Attach ACP sequencer", LogLevel.Normal);
			try {
				// if we haven't done this yet
                if (m_ACPUtil == null) {
                    // make sure the version of ACP we have is the correct one
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Telvetia\\ACP")) {
                        if (key == null) {
                            throw new ApplicationException("It does not appear that ACP is installed.");
                        } else {
                            string aVer = (string)key.GetValue("ver", "");
                            key.Close();
                            if (aVer == "") throw new ApplicationException("The version info for ACP is missing.");
                            string[] splitVer = aVer.Split(new char[] { '.' });
                            if (splitVer[0] + "." + splitVer[1] != m_RequiredAcpVersion)
                                throw new ApplicationException("Wrong ACP version (" + aVer + ") installed. This version of ACP Expert (scheduler) requires ACP version 9.1.x (any hot fix)");
                        }
                    }
                    // ACP looks good, create the ACP application
                    m_ACPApp = new ApplicationClass();
                    m_ACPUtil = new UtilClass();

                    // Turn off ACP dispatch by default
                    m_ACPUtil.Scheduler.DispatcherEnabled = false;

                    // Get LastAFTime.txt file path
                    string configFile = "LastAFTime.txt";
                    m_LastAfTimePath = m_ACPUtil.GetConfigFilePath(configFile);

                    // Read AutoFlatConfig.txt file
                    configFile = m_ACPUtil.GetConfigFilePath("AutoFlatConfig.txt");
                    if (configFile != "") {
                        string configText = File.ReadAllText(configFile);
                        if (configText.IndexOf(";REMOVE THIS LINE") != -1) {
                            m_AutoFlatConfig = false;
                        } else {
                            m_AutoFlatConfig = true;
                            m_ScreenFlats = !(new Regex(@"FlatMode\s+Sky", RegexOptions.IgnoreCase)).IsMatch(configText);
                            try {
                                m_TwilightSunLo = double.Parse((new Regex(@"twilightsunlo\s+([^\s;]+)", RegexOptions.IgnoreCase)).Match(configText).Groups[1].ToString());
                                m_TwilightSunHi = double.Parse((new Regex(@"twilightsunhi\s+([^\s;]+)", RegexOptions.IgnoreCase)).Match(configText).Groups[1].ToString());
                            } catch (Exception) {
                                Logger.Log("**TwilightSunHi and/or TwilightSunLo is invalid in ACP AutoFlatConfig!", LogLevel.Brief);
                                Logger.Log("  Using default angles +1 and -9 respectively. YOU SHOULD FIX THIS!", LogLevel.Brief);
                                m_TwilightSunLo = -9.0; // default to ACP defaults
                                m_TwilightSunHi = 1.0;
                            }
                        }
                    } else {	// don't worry if not there
                        m_AutoFlatConfig = false;
                        m_TwilightSunLo = -9.0;	// default to ACP defaults
                        m_TwilightSunHi = 0.0;
                    }

                    // get paths from ACP
                    ACP.Application acpApp = new ApplicationClass();
                    m_ACPScriptsPath = Path.Combine(acpApp.Path, "Scripts");
                    m_ConfigFilePath = Path.Combine(acpApp.ConfigPath, "Scheduler");
                    Directory.CreateDirectory(m_ConfigFilePath); // Make sure the Scheduler dir exists
					m_WebIP = acpApp.WebIPAddress;
					m_WebPort = acpApp.WebIPPort;
					m_WebTLSActive = acpApp.TLSSecurityActive;
					m_TLSPort = acpApp.TLSIPPort;
					m_TLSDomain = acpApp.TLSCertificateDomain;
					if (Marshal.IsComObject(acpApp)) Marshal.ReleaseComObject(acpApp);

                    // declare we are active in ACP
                    bool ACPIdle = m_ACPUtil.ScriptActive;	// warmup

                    // get references to the weather, voice, and telescope objects
                    m_ACPWeather = m_ACPUtil.Weather;
                    m_ACPVoice = new VoiceClass();
                    m_ACPTelescope = new TelescopeClass();
                    m_ACPRotator = new RotatorClass();

					Thread.Sleep(5000);

                    // Warm up the ACP Util object (and it's ACP Sequencer modules)
                    // The following is called often in runs, let's preload now
                    string tmpStr = m_ACPUtil.SysTimeZoneName;
                    // Warm up access to ACP.Util's public .Net methods next:
                    m_tUtil = ((Object)m_ACPUtil).GetType();	// Type of m_ACPUtil
                    m_oConsole = m_tUtil.InvokeMember("Console", System.Reflection.BindingFlags.GetProperty, null, m_ACPUtil, null);
                    m_tConsole = m_oConsole.GetType();

                    // For fun, let's grab lat/lon/elev, site name, and mount config...
                    m_bFunctionTestMode = false;
                    m_Latitude = m_ACPTelescope.SiteLatitude;
                    m_Longitude = m_ACPTelescope.SiteLongitude;
                    m_Elevation = m_ACPTelescope.SiteElevation;
                    m_SiteName = m_ACPUtil.Prefs.SiteName;
                    m_TiltUpLimit = m_ACPUtil.Prefs.TiltUpLimit;
                    m_MinimumElevation = m_ACPUtil.Prefs.MinimumElevation;
                    m_PABias = m_ACPRotator.PABias;

                    switch (m_ACPTelescope.AlignmentMode) {
                        case AlignmentModes.algAltAz:
                            m_AlignMode = AlignModeType.AltAz;
                            break;
                        case AlignmentModes.algPolar:
                            m_AlignMode = AlignModeType.Polar;
                            break;
                        case AlignmentModes.algGermanPolar:
                            m_AlignMode = AlignModeType.German;
                            break;
                        default:
                            throw new ApplicationException("ASSERT: Unknown alignment mode from ACP. Contact the developer");
                    }
                }
			} catch (ThreadInterruptedException) {
				throw;					// Stop button happened during ACP startup, pass interrupt up
			} catch (Exception ex) {		// if we got any kind of error
				Logger.Log("** Failed to start ACP sequencer:", LogLevel.Brief);
				Logger.Log("   " + ex.Message, LogLevel.Brief);
				return false;
			}

			// read configuration changes
			m_SlewRate = (float)Engine.Profile.GetValue("acp sequencer", "slew rate", 3.5);						// degree per second
			m_RotatorRate = (float)Engine.Profile.GetValue("acp sequencer", "rotator rate", 0.0);				// degrees per second
            m_GuiderStartTime = Engine.Profile.GetValue("acp sequencer", "guider start time", 20);				// guider powerup and linkup time in seconds
			m_ImagerDownloadTime = Engine.Profile.GetValue("acp sequencer", "imager download time", 30);		// image download time in seconds
			m_FilterSwitchTime = Engine.Profile.GetValue("acp sequencer", "filter switch time", 20);			// filter switch time in seconds
			m_SlewSettleTime = Engine.Profile.GetValue("acp sequencer", "slew settle time", 5);					// time to settle after a slew
			m_GermanFlipTime = Engine.Profile.GetValue("acp sequencer", "german flip time", 90);					// time required for a german flip
			m_PostProcTime = Engine.Profile.GetValue("acp sequencer", "image postproc time", 20);				// image post processing time in seconds
			m_AutoFocusTime = Engine.Profile.GetValue("acp sequencer", "auto focus time", 30);					// autofocus time in seconds
			m_WebDomain = Engine.Profile.GetValue("acp sequencer", "web server domain", "");						// DNS domain name to use in ACP Web URLs
			m_WeatherLatchTime = Engine.Profile.GetValue("acp sequencer", "weather latch time", 10);			// weather latch delay in minutes

			// before we start make sure the mount isn't moving
			if (m_ACPTelescope.Connected) {
				while (m_ACPTelescope.Slewing) Thread.Sleep(500);
			}

            // Initialize m_LastWxUnsafe
            m_LastWxUnsafe = DateTime.MinValue;

			m_ACPVoice.Speak("ACP Scheduler has attached to me.");
			return true;
		}

		public void Release() {
			Logger.Log("Release ACP sequencer", LogLevel.Normal);
			try {
				if (m_ACPUtil != null) {
					m_ACPUtil.Scheduler.DispatcherEnabled = false;	// Stop any ACP Dispatch
					if (Marshal.IsComObject(m_ACPUtil)) Marshal.ReleaseComObject(m_ACPUtil);
					m_ACPUtil = null;
				}

				if (m_ACPTelescope != null) {
					if (Marshal.IsComObject(m_ACPTelescope)) Marshal.ReleaseComObject(m_ACPTelescope);
					m_ACPTelescope = null;
				}

				if (m_ACPRotator != null) {
					if (Marshal.IsComObject(m_ACPRotator)) Marshal.ReleaseComObject(m_ACPRotator);
					m_ACPRotator = null;
				}

				if (m_ACPVoice != null) {
					m_ACPVoice.Speak("ACP Scheduler has released me.");
					if (Marshal.IsComObject(m_ACPVoice)) Marshal.ReleaseComObject(m_ACPVoice);
					m_ACPVoice = null;
				}
			} catch (Exception ex) {
				Logger.Log("Failed to stop sequencer:", LogLevel.Brief);
				Logger.Log(ex.Message, LogLevel.Brief);
			}
		}

		public Engine.AcquisitionStatus AcquireData(Observation Obs) {
			m_SchedAborted = false;

			// Save the ACP SlewSettleTime here since the telescope scripts pick it off from ACP, not Scheduler
			int ACPSettleTime = m_ACPTelescope.SlewSettleTime;
			if (ACPSettleTime != m_SlewSettleTime) {	// if it differs
				m_SlewSettleTime = ACPSettleTime;
				Engine.Profile.SetValue("acp sequencer", "slew settle time", ACPSettleTime);
			}

			m_ACPVoice.Speak("The scheduler is starting " + Obs.Name);
			Logger.Log("Send Observation " + Obs.Name + " to ACP Sequencer", LogLevel.Normal);
			if (!RunScript(Path.Combine(Engine.Path, "AcquireScheduler.vbs"), "")) {
				Obs.AcquireNow = false;
				Obs.Update(false);					// we set the value ourselves, no need for late refresh
				return Engine.AcquisitionStatus.SequencerFailure;
			}

			if (!m_ScriptError) {
				// Fetch updated DC Image statuses, usually just shows Completed or Error (not Aborted or Unusable).
				// Let 30 seconds elapse before giving up.
					for (int i = 0; i < 30; i++) {
						Obs.Refresh();
						// The GUI is already showing the last read, so keep going till scheduler says stop:
						if (Obs.Status == Observation.StatusValue.Running) Thread.Sleep(1000);	// want a changed status
						else if (Obs.AcquireNow) Thread.Sleep(1000);	// Must wait for AcquireNow to become false
						else break;
					}
				Logger.Log("Post-job status check done (stat=" + Obs.Status.ToString() + ")", LogLevel.Debug);
				if (Obs.AcquireNow) {						// If still true, ACP failed to write False in dispatcher script yet
					Obs.AcquireNow = false;
					Obs.Update(false);						// we set the value ourselves, no need for late refresh
					Logger.Log("ASSERT: ACP script exited with AcquireNow still True", LogLevel.Brief);
				}
			}

			Engine.AcquisitionStatus status = Engine.AcquisitionStatus.Success;
			if (m_ScriptError || (Obs.Status == Observation.StatusValue.Running)) {
				Obs.AcquireNow = false;									// turn off if still on
				Plan plan = Obs.Plan;
				Obs.Status = Observation.StatusValue.Failed;			// mark the observation failed
				plan.Status = Plan.StatusValue.Failed;
				if (m_WxInterrupt) {										// Tell here where failure reason is known
					Obs.FailureReason = "Weather became unsafe.";
					plan.FailureReason = "Observation " + Obs.Name + " failed for unsafe weather.";
					Logger.Log("ACP ABORT: Acquisition process was interrupted by weather unsafe.", LogLevel.Brief);
					status = Engine.AcquisitionStatus.WeatherFailure;
				} else {
					plan.FailureReason = "Observation " + Obs.Name + " failed.";		// but this is better
					if (m_SchedAborted) {
						m_ACPVoice.Speak("The run was interrupted by stopping the scheduler");
						Obs.FailureReason = "Scheduler was stopped during run";
						Logger.Log("RUN FAILED: " + Obs.FailureReason, LogLevel.Brief);
						status = Engine.AcquisitionStatus.Interrupted;
					} else if (m_ScriptError) {
						if (m_ACPAborted) {
							Obs.FailureReason = "Run aborted by operator";
							Logger.Log("ACP OPERATOR ABORT: The operator killed the run", LogLevel.Brief);
						} else {
							Obs.FailureReason = "Run failed due to script error";
							Logger.Log("ACP ERROR: " + Obs.FailureReason + " (see ACP run log)", LogLevel.Brief);
						}
						status = Engine.AcquisitionStatus.AcquireFailure;
					} else {
						Obs.FailureReason = "Run failed for unknown reason";
						Logger.Log("ACP ERROR: " + Obs.FailureReason + " (see ACP run log)", LogLevel.Brief);
						status = Engine.AcquisitionStatus.AcquireFailure;
					}
				}
				plan.UpdateStatus();
			} else if (Obs.Status == Observation.StatusValue.Failed) {
				status = Engine.AcquisitionStatus.AcquireFailure;
			}
			Obs.UpdateStatus();
			m_SchedAborted = false;															// always happens at end
			m_WxInterrupt = false;															// likewise

			foreach (Image image in Obs.Images) {
                // Fetch updated ACP statuses, leave failure reason in DC image for images that are not OK
				image.Refresh();
				image.UpdateStatus();
            }
			return status;
		}

		public bool AbortRequest() {
			if (m_ACPUtil != null) {
				try {				// only need if we are the ones in ACP, this code returns true if called externally
					lock (this) {	// but shouldn't get called
						if (m_ACPUtil.ScriptActive && m_ACPUtil.Console.Script == m_ScriptPath) {
							m_ACPUtil.AbortScript();
							m_SchedAborted = true;
							return true;
						}
					}
				} catch (Exception ex) {
					Logger.Log("Failed to abort ACP job", LogLevel.Brief);
					Logger.Log(ex.Message, LogLevel.Brief);
					return false;
				}
			}
			return true;
		}

		///////////////////////////////////////////////////////////////////
		// ACP OPERATIONS

		public void DoAutoFlats(bool isDawn) {
			string flatType = (isDawn ? "Dawn" : "Dusk");
			string flatPath = Path.Combine(m_ACPUtil.Prefs.LocalUser.DefaultPlanDir, "Scheduler" + flatType + "Flats.txt");
			if (!File.Exists(flatPath)) {
				Logger.Log("ERROR: " + flatType + " flats requested, but no Scheduler" + flatType + "Flats.txt plan file found", LogLevel.Brief);
				return;
			}
			m_bFunctionTestMode = false;
			try {
				if (m_ScreenFlats) {
					// Change text to be more readable when speech-to-text is in play:
					flatType = "panel/screen";
					m_ACPWeather.DisableUnsafeInterrupts(240);		// Screen flats can last 2-3 minutes, but don't need longer
					Logger.Log("Weather safety is now disabled", LogLevel.Normal);
				}
				m_ACPVoice.Speak("The scheduler is starting " + flatType + " auto flats.");
				Logger.Log("Start ACP AutoFlat script for " + flatType + " flats", LogLevel.Normal);		// log this before launch
				RunScript(Path.Combine(m_ACPScriptsPath, "AutoFlat.vbs"), flatPath);
			} finally {
				if (m_ScreenFlats) {
					m_ACPWeather.EnableUnsafeInterrupts();
					Logger.Log("Weather safety is re-enabled", LogLevel.Normal);
				}
			}
		}

		public void DoAutoFocus() {
			m_bFunctionTestMode = false;
			m_ACPVoice.Speak("The scheduler is starting an auto focus operation.");
			Logger.Log("Start special ACP AutoFocus script for scheduler", LogLevel.Normal);	// log this before launch
			RunScript(Path.Combine(Engine.Path, "AutoFocusScheduler.vbs"), "");
		}

		public void DoCalFrames() {
			string calPath = Path.Combine(m_ACPUtil.Prefs.LocalUser.DefaultPlanDir, "SchedulerCalFrames.txt");
			m_bFunctionTestMode = false;
			if (!File.Exists(calPath)) {
				Logger.Log("ERROR: Dawn cal frames requested, but no SchedulerCalFrames.txt plan file found", LogLevel.Brief);
				return;
			}
			CloseDome();						// Want light sealed in before turning on
			try {
				m_ACPWeather.DisableUnsafeInterrupts(240);
				Logger.Log("Weather safety is now disabled", LogLevel.Normal);
				m_ACPVoice.Speak("The scheduler is doing dawn calibration frames.");
				Logger.Log("Start ACP Sequencer's SchedulerCalFrames.txt observing plan", LogLevel.Normal);
				RunScript(Path.Combine(m_ACPScriptsPath, "AcquireImages.js"), calPath);
			} finally {
				m_ACPWeather.EnableUnsafeInterrupts();
				Logger.Log("Weather safety is re-enabled", LogLevel.Normal);
			}
		}

		/// <returns>true if the run completed successfully, false if a Script Error or weather aborted it</returns>
		public bool DoStartup() {
			string script = FindSpecialScript("StartupObs");
			m_bFunctionTestMode = false;
			if (script == "") {
				Logger.Log("Startup attempted, but no StartupObs script found", LogLevel.Normal);
				return true;
			}
			try {
				m_ACPWeather.DisableUnsafeInterrupts(20);
				Logger.Log("Weather safety is now disabled", LogLevel.Normal);
				m_ACPVoice.Speak("The scheduler is starting up the observatory.");
				Logger.Log("Start ACP Sequencer's StartupObs script", LogLevel.Normal);
				if (!RunScript(script, "")) return false;
				return !m_ScriptError;
			} finally {
				m_ACPWeather.EnableUnsafeInterrupts();
				Logger.Log("Weather safety is re-enabled", LogLevel.Normal);
			}
		}

		/// <returns>true if the run completed successfully, false if a Script Error or weather aborted it</returns>
		public bool DoShutdown() {
			string script = FindSpecialScript("ShutdownObs");
			m_bFunctionTestMode = false;
			if (script == "") {
				Logger.Log("Shutdown attempted, but no ShutdownObs script found", LogLevel.Normal);
				return true;
			}
			try {
				m_ACPWeather.DisableUnsafeInterrupts(20);
				Logger.Log("Weather safety is now disabled", LogLevel.Normal);
				m_ACPVoice.Speak("The scheduler is shutting down the observatory.");
				Logger.Log("Start ACP Sequencer's ShutdownObs script", LogLevel.Normal);
				if (!RunScript(script, "")) return false;
				return !m_ScriptError;
			} finally {
				m_ACPWeather.EnableUnsafeInterrupts();
				Logger.Log("Weather safety is re-enabled", LogLevel.Normal);
			}
		}

		public bool OpenDome() {
			ACP.Dome d = m_ACPUtil.Dome;
			if (!d.Available) return true;				// no dome, we can consider it open
			if (!d.CanSetShutter) return true;			// no shutter control, assume open

			try {
				m_ACPWeather.DisableUnsafeInterrupts(20);
				Logger.Log("Weather safety is now disabled", LogLevel.Normal);
				if (!WeatherSafe) {
					Logger.Log("Weather went unsafe when about to open dome/roof", LogLevel.Normal);
					return false;
				}
				// Scheduler does NOT stop dome slew before open on the theory
				// that it's either OK, or you can't open it anyway, same as
				// dome close in MainWindow to address the roof in the car wash

				if (d.Available && (d.ShutterStatus != ACP.ShutterState.shutterOpen)) {
					int i, dopn;
					switch (d.ShutterStatus) {
					case ACP.ShutterState.shutterClosed:
						Logger.Log("Open the observatory dome/roof", LogLevel.Normal);
						try {
							d.OpenShutter();
						} catch (Exception ex) {
							Logger.Log("**Dome failed to open: " + ex.Message, LogLevel.Brief);
							for (i = 0; i < 12; i++) {				// it should be closing now, wait for 2 mins for it to clear out
								if (!WeatherSafe) break;
								Thread.Sleep(10000);
								Logger.Log("... still seeing safe weather", LogLevel.Debug);
							}
							if (i >= 12) Logger.Log(" but the weather remained safe for 2 minutes, something really went wrong.", LogLevel.Brief);
							return false;
						}
						Thread.Sleep(30000);			// allow for clear-out time before call returns!
						break;
					case ACP.ShutterState.shutterClosing:		// oops, probably weather was the cause, it might have detected the problem faster than us
						Logger.Log("**Dome closing when asked to open. Assuming weather closure.", LogLevel.Brief);
						CloseDome();
						Logger.Log("  ...it's closed now...", LogLevel.Debug);
						for (i = 0; i < 12; i++) {
							if (!WeatherSafe) break;
							Thread.Sleep(10000);
							Logger.Log("  ...still seeing safe weather", LogLevel.Debug);
						}
						if (i >= 12) Logger.Log(" but the weather remained safe for 2 minutes, something really went wrong.", LogLevel.Brief);
						return false;
					case ACP.ShutterState.shutterError:			// something wrong, notify an ACP operator message??? but why?
						throw new System.Exception("DOME FAILURE: Dome reports shutter error status when asked to open.");
					case ACP.ShutterState.shutterOpening:		// Normal, so wait for open
						break;
					case ACP.ShutterState.shutterOpen:
						Thread.Sleep(5000);									// give shutter sensors a chance to settle
						d.UnParkHome();
						return true;											// and get out, must report instantly
					}
					for (dopn = 0; dopn < 40; dopn++) {		// 40 x 15sec = 10 minutes
						// we will have to wait around for the shutter
						if (!WeatherSafe) {
							Logger.Log("**Weather went unsafe while dome opening.", LogLevel.Brief);
							return false;
						}
						switch (d.ShutterStatus) {
							case ACP.ShutterState.shutterClosed:			// oops, probably weather was the cause, it might have detected the problem faster than us
								Logger.Log("**Dome closed while opening. Assuming weather closure.", LogLevel.Brief);
								int j;
								for (j = 0; j < 12; j++) {				// it should be closing now, wait for 2 mins for weather recovery
									if (!WeatherSafe) break;
									Thread.Sleep(10000);
									Logger.Log("... still seeing safe weather", LogLevel.Debug);
								}
								if (j >= 12) Logger.Log(" but the weather remained safe for 2 minutes, something really went wrong.", LogLevel.Brief);
								return false;
							case ACP.ShutterState.shutterClosing:		// oops, probably weather was the cause, it might have detected the problem faster than us?
								Logger.Log("**Dome found closing while opening. Assuming weather closure.", LogLevel.Brief);
								CloseDome();
								Logger.Log("  ...it's closed now...", LogLevel.Debug);
								for (j = 0; j < 12; j++) {
									if (!WeatherSafe) break;
									Thread.Sleep(10000);
									Logger.Log("... still seeing safe weather", LogLevel.Debug);
								}
								if (j >= 12) Logger.Log(" but the weather remained safe for 2 minutes, something really went wrong.", LogLevel.Brief);
								return false;
							case ACP.ShutterState.shutterError:			// something wrong?
								throw new System.Exception("DOME FAILURE: Dome reports shutter error status while opening");
							case ACP.ShutterState.shutterOpen:  
								break;
						}
						if (d.ShutterStatus == ACP.ShutterState.shutterOpen) break;	// it opened normally
						else Thread.Sleep(15000);								// wait 15sec more for it to complete opening
					}
					if (dopn >= 40) throw new System.Exception("Dome failed to open within 10 minutes");
					d.UnParkHome();
					Thread.Sleep(15000);					// Give slave a moment to think about its first safe move
					for (i = 0; i < 20; i++) {			// 20 x 15sec = 5 minutes allowed for this
						if (!WeatherSafe) {
							Logger.Log("**Weather went unsafe while dome doing initial slave slew.", LogLevel.Brief);
							return false;
						}
						if (!d.Slewing) break;
						Thread.Sleep(15000);
					}
					if (i >= 20) throw new System.Exception("Dome failed to complete initial slave slew within 5 minutes");
				}
			} finally {
				m_ACPWeather.EnableUnsafeInterrupts();
				Logger.Log("Weather safety is re-enabled", LogLevel.Normal);
			}
			return true;
		}

		public void CloseDome() {
			ACP.Dome d = m_ACPUtil.Dome;
			if (!d.Available) return;					// no dome, nothing to do
			if (!d.CanSetShutter) return;				// no shutter control, ditto

			try {
				m_ACPWeather.DisableUnsafeInterrupts(20);
				Logger.Log("Weather safety is now disabled", LogLevel.Normal);
				if (!WeatherSafe) {
					Logger.Log("Weather went unsafe when about to close dome/roof, let ACP weather safety handle it.", LogLevel.Normal);
					return;
				}
				// Scheduler does NOT stop dome slew before close on the theory
				// that either it was not allowed to be moving/parked, or it can 
				// still do the closure. At any rate the schedule shouldn't let
				// this happen since dome always is stopped by Startup.

				if (d.Available && (d.ShutterStatus != ACP.ShutterState.shutterClosed)) {
					if (d.ScopeClearsClosedDome) {
						switch (d.ShutterStatus) {
							case ACP.ShutterState.shutterOpen:
								Logger.Log("Close the observatory dome/roof.", LogLevel.Normal);
								d.CloseShutter();
								break;
							case ACP.ShutterState.shutterClosing:	// oops, probably weather was the cause, it might have detected the problem faster than us
								Logger.Log("**Dome already closing when asked to close. Assuming weather closure.", LogLevel.Brief);
								break;
							case ACP.ShutterState.shutterError:	// something wrong, notify an ACP operator message??? but why?
								throw new System.Exception("DOME FAILURE: Dome reports shutter error status when asked to close.");
							case ACP.ShutterState.shutterOpening:	// oops, something brute force changed stuff beneath us!
								throw new System.Exception("INTERNAL ERROR: Dome found to be opening when asked to close. Contact the developer.");
						}
						int i = 0;
						for (; i < 40; i++) {
							if (d.ShutterStatus == ACP.ShutterState.shutterClosed) break;
							if (d.ShutterStatus == ACP.ShutterState.shutterError) {	// something wrong, notify an ACP operator message??? but why?
								throw new System.Exception("DOME FAILURE: Dome reports shutter error status while closing.");
							}
							Thread.Sleep(15000);								// wait 15sec more for it to complete closing
						}
						if (i >= 40) throw new System.Exception("Dome/roof failed to close within 10 minutes.");
					} else {
						Logger.Log("Special-needs building, run CloseSpecialRoof script to get it closed.", LogLevel.Normal);
						Logger.Log("Weather safety interrupts are still disabled.", LogLevel.Normal);
						string script = FindSpecialScript("CloseSpecialRoof");
						if (script.Equals("")) {
							throw new System.Exception("Special-needs building, but no CloseSpecialRoof script found, cannot continue.");
						}
						if (!RunScript(script,"")) {		// Runscript sets WeatherInteruupt flag if found unsafe, and waits for ACP to recover
							throw new System.Exception("CloseSpecialRoof script failed to start, cannot continue.");
						}
					}
				}
			} finally {
				m_ACPWeather.EnableUnsafeInterrupts();
				Logger.Log("Weather safety is re-enabled", LogLevel.Normal);
			}
		}

		public void ConnectWeather()
		{   // We can't rely on the individual scripts to do our bidding for us
			// as they'll close after connecting as a precautionary mechanism
			// since most of them are assumed to be used standalone. But Scheduler
			// really does want the added protection of weather.
			bool stillAvail = false;
			int waitCount = 0;
			if (m_NoWxConfig) return;				// no weather configured in ACP, nothing to connect
			while (waitCount < 5)
			{
			    try
			    {
			        stillAvail = m_ACPWeather.Available;
			        break;
			    }
			    catch (COMException Ex)
			    {
			        Logger.Log("COMException while trying to get ACP Weather.Available. Probably operator script abort.", LogLevel.Debug);
			        Logger.Log(Ex.Message, LogLevel.Debug);
			        Thread.Sleep(1000);
			        waitCount++;
			        continue;
			    }
			}
			if (waitCount >= 5) throw new ApplicationException("ConnectWeather() waited for over 5 seconds to read Weather.Available!");
			if (!stillAvail) {
                try {
					m_ACPUtil.WeatherConnected = true;
					Logger.Log("Weather successfully connected. Wait for valid data...", LogLevel.Normal);
					m_LastWxConnFailed = false;
				} catch (COMException ex) {
					// error -2147220456 means no weather service is set up in ACP
					if (!m_LastWxConnFailed) {	// we don't want to write the message at each scruple scan iteration
						if (ex.ErrorCode == -2147220456) {
							Logger.Log("ConnectWeather() found that no weather is configured in ACP. Weather is assumed,", LogLevel.Brief);
							Logger.Log("therefore, to be safe. Must restart Scheduler if weather is set up in ACP", LogLevel.Brief);
							m_NoWxConfig = true;		// but don't come back here like this again.
						} else {
							Logger.Log("ConnectWeather() failed:", LogLevel.Brief);
							Logger.Log(" " + ex.Source + " -> " + ex.Message, LogLevel.Brief);
							m_LastWxConnFailed = true;	// don't come back here like this again.
						}
					}
					return;
				}
				// Now, let's wait for the weather to give a (any) result
				waitCount = 0;
				while (true) {							// can get timed out initially
                    try {
						bool dummy = WeatherSafe;
					} catch (Exception) {
						Thread.Sleep(5000);
						waitCount++;
						Logger.Log("ConnectWeather() - Error retrieving weather safe, try #" + waitCount.ToString(), LogLevel.Brief);
						if (waitCount > 60)	// 5 minutes sounds good, let's give it unreasonably endless allowance.
                            throw new ApplicationException("Weather failed to provide data for 5 minutes!");
						continue;
					}
					break;
				}
 				Thread.Sleep(5000);						// keep all scripts from finding it not-yet-safe first time
            }
		}

		// New explicit operator controlled ACP scripts for camera only control, not scope, domes etc.:
		public void AlarmGNS(string Message) {
			m_ACPUtil.AlarmGNS(Message);
		}
		public void IdleGNS(string Message) {
			m_ACPUtil.IdleGNS(Message);
		}
		public void NotifyGNS(string Message, int Timeout) {
			m_ACPUtil.NotifyGNS(Message, (short)Timeout);
		}
		public void SlewToAltAz(double Alt, double Az) {
			Logger.Log("Moving scope to idle position alt=" + Alt.ToString("00") + " az=" + Az.ToString("000"), LogLevel.Normal);
			m_ACPTelescope.SlewToAltAz(Az, Alt);
		}

		private bool RunScript(string scrPath, string param) {			
			m_WxInterrupt = false;								// clear it at first
			m_ScriptError = false;								// likewise just be sure these are cleared
			m_ACPAborted = false;								// likewise just be sure these are cleared
			m_ScriptPath = "";
			if (m_ACPUtil == null) {
				Logger.Log("INTERNAL ERROR: No ACP.Util object", LogLevel.Brief);
				return false;
			}
			Boolean foundIdle;
			string scr;
			int i;
			lock (this) {									// lock on instance of this object
				foundIdle = !m_ACPUtil.ScriptActive;		// backup copy
				string Running = Path.GetFileNameWithoutExtension(m_ACPUtil.Console.Script);	// usually dispatcher, since we are dispatching
				string Requesting = Path.GetFileNameWithoutExtension(scrPath);
				Logger.Log("ACP.RunScript(" + Requesting + ", " + param + "):", LogLevel.Debug);
				if (Running == "") {
					Logger.Log("  No script is loaded. ACP is definitely idle", LogLevel.Debug);
				} else {
					Logger.Log("  Script " + Running + " is loaded, and", LogLevel.Debug);
					Logger.Log("  the console is " + (foundIdle ? "idle" : "RUNNING") + ".", LogLevel.Debug);
				}
				for (i = 0; i < 15; i++) {				// must try more than once since ACP may be busy
					Logger.Log("  In start loop, i = " + i.ToString(), LogLevel.Debug);
					try {
						if (!m_ACPUtil.ScriptActive) {		// If we have to load a script the console must be idle
							Logger.Log("  Console is now idle", LogLevel.Debug);
							foundIdle = true;
							m_ScriptPath = scrPath;
							m_ACPUtil.LoadScript(m_ScriptPath);
							Logger.Log("  Loaded " + m_ACPUtil.Console.Script + " successfully", LogLevel.Debug);
							if (param != "") {
								m_ACPUtil.ChainParameter = param;
								Logger.Log("  Set parameter \"" + m_ACPUtil.ChainParameter + "\" successfully", LogLevel.Debug);
							}
							m_ACPUtil.RunScript();
							Logger.Log("  Script started successfully", LogLevel.Debug);
							break;							// got to end of script, yeah!!
						}
						// The dispatcher always tries to launch before it quits, so we will land here OFTEN, because of that.
						// However, note that this also happens when the operator runs another camera script while a run is active.

						Logger.Log("  Console is busy, and foundIdle is " + foundIdle, LogLevel.Debug);
						Running = Path.GetFileNameWithoutExtension(m_ACPUtil.Console.Script);	// Check again, it might be OUR script running anyway
						if (foundIdle && (Running == Requesting)) {
							Logger.Log("  Hey! It looks like " + Requesting + " is running now! Well, OK, press on...", LogLevel.Debug);
							break;
						}
						if (Running.ToLower() == "acp-weather") {
							Logger.Log("WARNING: Request sent while Weather Safety Script is running", LogLevel.Brief);
						} else {
							Logger.Log("WARNING: Request sent to busy ACP (" + Running + ")", LogLevel.Brief);
						}
						Thread.Sleep(60000);				// we have to be at least this patient because some cam scripts take 20-40 secs to run.
					} catch (Exception ex) {
						// still not loaded
						Logger.Log("WARNING: Failed to start ACP script (" + Requesting + ", try #" + i.ToString() + ")", LogLevel.Brief);
						Logger.Log(ex.Message, LogLevel.Brief);
						Thread.Sleep(4000);
					}
				}
				if (i >= 15) {
					Logger.Log("ERROR: Failed to start ACP script due to ACP being busy or locked", LogLevel.Brief);
					return false;
				}

				Thread.Sleep(10000);			// wait for it to start, before reporting control has returned to Sched.
			}									// end of lock						
			Logger.Log("Sequencer is now active", LogLevel.Debug);

			// Wait for the script to end
			int irunning = 0;
			do {
				Thread.Sleep(1000);
				try {
					if (m_ACPUtil.ScriptActive) {
						irunning = 0;
						if ((Path.GetFileNameWithoutExtension(m_ACPUtil.Console.Script).ToLower() == "acp-weather") && !m_WxInterrupt) {
							Logger.Log("** Script interrupted by weather safety event.", LogLevel.Brief);
							m_WxInterrupt = true;
						}
					} else {
						irunning++;
					}
				} catch (COMException Ex) {
                    Logger.Log("COMException while waiting for ACP script. Probably operator script abort.", LogLevel.Debug);
                    Logger.Log(Ex.Message, LogLevel.Debug);
                    irunning++;
				} catch (NullReferenceException) {
					Logger.Log("** Sequencer detached while waiting for script completion!", LogLevel.Brief);
					return false;
				}
			} while (irunning < 5);
			Logger.Log("Sequencer is no longer active", LogLevel.Debug);

			scr = Convert.ToString(m_tConsole.InvokeMember("Text", System.Reflection.BindingFlags.GetProperty, null, m_oConsole, new Object[] { 100 }));
			m_ScriptError = scr.Contains("**Script Error");		// available for caller to see

			m_ACPAborted = scr.Contains("script was aborted");	// tells if the failure was an operator abort

			if (m_ScriptError)
			{
				string script = Path.GetFileNameWithoutExtension(m_ACPUtil.Console.Script);
				Logger.Log("** ACP script \"" + script + "\" failed:", LogLevel.Brief);
				int ierrbegin = scr.IndexOf("**Script Error");
				Logger.Log(scr.Substring(ierrbegin), LogLevel.Brief);	// put the ACP error info in the debugger log
			}
			return true;			// script completed (or never ran, but that is assumed to be a fail)
		}

		private string FindSpecialScript(string scrPath, string scrName) {
			string scrBase = Path.Combine(scrPath, scrName);
			if (File.Exists(scrBase + ".vbs")) {
				return scrBase + ".vbs";
			}
			if (File.Exists(scrBase + ".js")) {
				return scrBase + ".js";
			}
			return "";
		}

		// Special script to avoid giving the user too much undoable power to
		// range out far away from the ACP file set. If we don't see the script
		// in the Scheduler config folder, we move one over from the
		// Scheduler install folder.
		private string FindSpecialScript(string scrName) {
			string script;
			if (m_ConfigFilePath != "") {
				script = FindSpecialScript(m_ConfigFilePath, scrName);
				if (script != "") {
					return script;
				}
			}
			script = FindSpecialScript(Engine.InstallPath, scrName);
			if (script == "") {
				return "";
			}
			string dstPath = Path.Combine(m_ConfigFilePath, Path.GetFileName(script));
			File.Move(script, dstPath);
			return dstPath;
		}

		private bool FilteredWeatherSafe {
			get {
				if (m_NoWxConfig) return true;			// no weather configured, assume safe
				if (m_LastWxConnFailed) return false;	// the connect failed, we abort, can't use .Average
				bool status = m_ACPWeather.Safe;		// secondary status: safe after latch delay
				if (!status) {							// Unsafe reported immediately
					m_LastWxUnsafe = Clock.UtcNow;
					return false;						// return INSTANTLY if not
				}

				if (Clock.UtcNow > m_LastWxUnsafe.AddMinutes((double)m_WeatherLatchTime)) {	// the latch time has passed since the last unsafe report
					// Weather conditions are definitely good
					return true;
				}
				return false;							// otherwise don't return true yet
			}
		}
        #endregion
    }
}
