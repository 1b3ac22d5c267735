// Plain stand-in for the observatory-control program's COM objects: the members ACPSequencer calls, holding their own state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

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
		/// <summary>
		/// The shutter status jumps straight to open or closed and never shows shutterOpening or
		/// shutterClosing, unlike a real dome, whose shutter reports those states while it moves.
		/// </summary>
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
		/// <summary>
		/// Azimuth and Altitude are ignored, so RightAscension and Declination keep their old
		/// values, unlike a real mount, whose reported position follows the slew.
		/// </summary>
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

	// The plan compiler. A plan file holds ';' comments (kept with the next target), '#directive' lines and one
	// target a line: "Name<TAB>RA<TAB>Dec" (J2000, hours and degrees, sexagesimal or decimal), a planet's name, or
	// one line of MPC elements. #count, #filter, #interval, #binning (comma lists: one image set each), #repeat,
	// #dir and #dither hold until changed; #autofocus, #stack, #calibrate, #trackon and #pa go with the next target;
	// #dark, #bias, #domeopen, #domeclose, #chill, #duskflats and #dawnflats are targets of their own.
	public class Plan {
		private static readonly string[] Planets = { "Mercury", "Venus", "Moon", "Mars", "Jupiter", "Saturn", "Uranus", "Neptune", "Pluto" };
		private static readonly string[] Specials = { "bias", "chill", "dark", "domeclose", "domeopen", "duskflats", "dawnflats" };
		private static readonly int[] SpecialTypes = { 7, 8, 9, 10, 11, 13, 14 };
		private object m_Util;
		public string PathName { get; private set; } = "";
		public DateTime QuitAt { get; set; }
		public List<Target> Targets { get; } = new List<Target>();
		public void Init(object Util, object Prefs, string User, bool Quiet, object Reserved) { m_Util = Util; }
		public void Term() { Targets.Clear(); m_Util = null; }

		private void PrintLine(string Message) {		// to the caller's Util.Console
			object con = m_Util.GetType().GetProperty("Console").GetValue(m_Util, null);
			con.GetType().GetMethod("PrintLine").Invoke(con, new object[] { Message });
		}

		private static double Sexagesimal(string S) {
			string[] p = S.Trim().Split(new char[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			double v = 0;
			for (int i = p.Length - 1; i >= 0; i--) v = Math.Abs(double.Parse(p[i], CultureInfo.InvariantCulture)) + v / 60;
			return S.Trim().StartsWith("-") ? -v : v;
		}

		public bool Read(string File) {
			PathName = File;
			string[][] sets = { new[] { "1" }, new[] { "" }, new[] { "0" }, new[] { "1" } };	// count, filter, interval, binning
			int repeat = 1; string dir = ""; double dither = 0;
			Target next = new Target();
			bool ok = true; int n = 0;
			foreach (string raw in System.IO.File.ReadAllLines(File)) {
				string line = raw.Trim(); n++;
				if (line == "") continue;
				if (line.StartsWith(";")) { next.Comments.Add(line.Substring(1).Trim()); continue; }
				try {
					Target t = null;
					if (line.StartsWith("#")) {
						string[] w = line.Substring(1).Split(new char[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
						string key = w.Length == 0 ? "" : w[0].ToLowerInvariant(), arg = w.Length > 1 ? w[1].Trim() : "";
						int list = Array.IndexOf(new[] { "count", "filter", "interval", "binning" }, key), special = Array.IndexOf(Specials, key);
						if (list != -1) sets[list] = Array.ConvertAll(arg.Split(','), x => x.Trim());
						else if (key == "repeat") repeat = int.Parse(arg, CultureInfo.InvariantCulture);
						else if (key == "dir") dir = arg;
						else if (key == "dither") dither = arg == "" ? 1 : double.Parse(arg, CultureInfo.InvariantCulture);
						else if (key == "autofocus") next.AutoFocus = true;
						else if (key == "stack") next.Stack = true;
						else if (key == "calibrate") next.Calibrate = true;
						else if (key == "trackon") next.OrbTrack = true;
						else if (key == "pa") next.PA = double.Parse(arg, CultureInfo.InvariantCulture);
						else if (key == "quitat") QuitAt = DateTime.Parse(arg, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
						else if (special != -1) { t = next; t.Name = key; t.Type = SpecialTypes[special]; if (arg != "") t.ChillTemp = double.Parse(arg, CultureInfo.InvariantCulture); }
						else PrintLine("Line " + n + ": #" + key + " is not used here, ignored");
					} else {
						t = next;
						string[] f = line.Split('\t');
						if (f.Length >= 3) { t.Name = f[0].Trim(); t.RA = Sexagesimal(f[1]); t.Dec = Sexagesimal(f[2]); t.Type = 1; }
						else if (raw.TrimEnd().Length >= 100) {		// MPC columns count from the line's start
							string e = t.Elements = raw.TrimEnd();
							bool comet = Regex.IsMatch(e.Substring(94), "[PCDI]-?[A-Z]?/");
							t.Type = comet ? 3 : 2;
							t.Name = comet ? e.Substring(102).Trim() : e.Length > 166 ? e.Substring(166, Math.Min(28, e.Length - 166)).Trim() : e.Substring(0, 7).Trim();
						}
						else if (Array.IndexOf(Planets, line) != -1) { t.Name = line; t.Type = 6; }
						else { PrintLine("Line " + n + ": target \"" + line + "\" has no coordinates"); ok = false; next = new Target(); continue; }
					}
					if (t == null) continue;
					int count = 1;
					foreach (string[] l in sets) count = Math.Max(count, l.Length);
					foreach (string[] l in sets)
						if (l.Length != 1 && l.Length != count) throw new FormatException("#count, #filter, #interval and #binning lists differ in length");
					for (int i = 0; i < count; i++)
						t.ImageSets.Add(new ImageSet { Count = int.Parse(sets[0][Math.Min(i, sets[0].Length - 1)], CultureInfo.InvariantCulture),
							Filter = sets[1][Math.Min(i, sets[1].Length - 1)],
							Interval = double.Parse(sets[2][Math.Min(i, sets[2].Length - 1)], CultureInfo.InvariantCulture),
							Binning = int.Parse(sets[3][Math.Min(i, sets[3].Length - 1)], CultureInfo.InvariantCulture) });
					t.Repeat = repeat; t.Directory = dir; t.Dither = dither;
					Targets.Add(t);
					next = new Target();
				} catch (FormatException ex) {
					PrintLine("Line " + n + ": " + ex.Message);
					ok = false;
				}
			}
			if (ok && Targets.Count == 0) { PrintLine("The plan has no targets"); ok = false; }
			return ok;
		}
	}

	public class Target {
		public string Name { get; set; } = "";
		public int Type { get; set; }
		public double RA { get; set; }
		public double Dec { get; set; }
		public double PA { get; set; }
		public string Elements { get; set; } = "";
		public double ChillTemp { get; set; }
		public bool AutoFocus { get; set; }
		public bool OrbTrack { get; set; }
		public bool Stack { get; set; }
		public bool Calibrate { get; set; }
		public string Directory { get; set; } = "";
		public double Dither { get; set; }
		public int Repeat { get; set; } = 1;
		public List<ImageSet> ImageSets { get; } = new List<ImageSet>();
		public List<string> Comments { get; } = new List<string>();
		public List<DateTime> WaitUntilAuto { get; } = new List<DateTime>();
	}

	public class ImageSet {
		public int Count { get; set; }
		public string Filter { get; set; }
		public double Interval { get; set; }
		public int Binning { get; set; }
	}
}
