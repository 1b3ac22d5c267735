// Plain stand-in for the observatory-control program's COM objects: the members ACPSequencer calls, holding their own state.
using System;
using System.Runtime.CompilerServices;

namespace ACP
{
	public enum StatusValue { Sleeping, Scheduling, Observing, Dead, Startup, Disabled, Opening, Closing, DuskFlats, DawnFlats, DawnCalFrames, AutoFocus, Shutdown }
	public enum ShutterState { shutterOpen = 0, shutterClosed, shutterOpening, shutterClosing, shutterError }
	public enum AlignmentModes { algAltAz = 0, algPolar, algGermanPolar }

	public class Application {
		public string Path { get; set; } = AppDomain.CurrentDomain.BaseDirectory;
		public string ConfigPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;
		public string WebIPAddress { get; set; } = "localhost";
		public short WebIPPort { get; set; } = 80;
		public bool TLSSecurityActive { get; set; }
		public short TLSIPPort { get; set; } = 443;
		public string TLSCertificateDomain { get; set; } = "";
	}
	public class ApplicationClass : Application {}

	public class Scheduler {
		public bool DispatcherEnabled { get; set; }
		public StatusValue DispatcherStatus { get; set; }
	}

	public class AutoGuiding { public double MaxUnguidedExposureInterval { get; set; } = 60.0; }
	public class LocalUser { public string DefaultPlanDir { get; set; } = AppDomain.CurrentDomain.BaseDirectory; }

	public class Prefs {
		public string WebRoot { get; set; } = "";
		public string SiteName { get; set; } = "";
		public double TiltUpLimit { get; set; }
		public double MinimumElevation { get; set; }
		public AutoGuiding AutoGuiding { get; } = new AutoGuiding();
		public LocalUser LocalUser { get; } = new LocalUser();
		public double GetHorizon(double Az) { return MinimumElevation; }	// flat horizon
	}

	public class Console {
		public string Script { get; set; } = "";
		private string m_Text = "";
		internal void PrintLine(string line) { m_Text += line + Environment.NewLine; }
		[IndexerName("Text")]
		public string this[int Lines] { get { return m_Text; } }
	}

	public class Dome {
		public bool Available { get; set; }
		public bool CanSetShutter { get; set; }
		public ShutterState ShutterStatus { get; set; } = ShutterState.shutterClosed;
		public bool Slewing { get; set; }
		public bool ScopeClearsClosedDome { get; set; } = true;
		public void OpenShutter() { ShutterStatus = ShutterState.shutterOpen; }
		public void CloseShutter() { ShutterStatus = ShutterState.shutterClosed; }
		public void UnParkHome() { Slewing = false; }
	}

	public class Weather {
		public bool Available { get; set; }
		public bool Safe { get; set; } = true;
		private bool m_Interrupts = true;
		public void DisableUnsafeInterrupts(short TimeLimitMinutes) { m_Interrupts = false; }
		public void EnableUnsafeInterrupts() { m_Interrupts = true; }
	}

	public class Util {
		public Scheduler Scheduler { get; } = new Scheduler();
		public Prefs Prefs { get; } = new Prefs();
		public Dome Dome { get; } = new Dome();
		public Weather Weather { get; } = new Weather();
		public Console Console { get; } = new Console();
		public bool WeatherConnected { get { return Weather.Available; } set { Weather.Available = value; } }
		public bool ScriptActive { get; set; }
		public bool GEMWestOfPier { get; set; }
		public string ChainParameter { get; set; } = "";
		public string SysTimeZoneName { get { return TimeZoneInfo.Local.StandardName; } }
		public string GetConfigFilePath(string Name) { return ""; }		// no config files here
		public void LoadScript(string Path) { Console.Script = Path; }
		public void RunScript() { Console.PrintLine("Script " + Console.Script + " has no host to run it"); }	// returns at once: ScriptActive stays false
		public void AbortScript() { ScriptActive = false; Console.PrintLine("script was aborted"); }
		public void AlarmGNS(string Message) { Console.PrintLine("GNS alarm: " + Message); }
		public void IdleGNS(string Message) { Console.PrintLine("GNS idle: " + Message); }
		public void NotifyGNS(string Message, short Timeout) { Console.PrintLine("GNS: " + Message); }
	}
	public class UtilClass : Util {}

	public class Telescope {
		public bool Connected { get; set; }
		public bool Slewing { get; set; }
		public double RightAscension { get; set; }
		public double Declination { get; set; }
		public short SlewSettleTime { get; set; } = 5;
		public double SiteLatitude { get; set; }
		public double SiteLongitude { get; set; }
		public double SiteElevation { get; set; }
		public AlignmentModes AlignmentMode { get; set; } = AlignmentModes.algGermanPolar;
		public void SlewToAltAz(double Azimuth, double Altitude) { Slewing = false; }	// no mount: there at once
	}
	public class TelescopeClass : Telescope {}

	public class Rotator {
		public bool Available { get; set; }
		public double Position { get; set; }
		public double PABias { get; set; }
	}
	public class RotatorClass : Rotator {}

	public class Voice { public void Speak(string Text) { System.Console.WriteLine(Text); } }
	public class VoiceClass : Voice {}
}
