/*
 * End-to-end tests of the VOEvent receiver against a simulated Scheduler. The Receiver fixture
 * copies the install, starts the Scheduler process with /simulate, runs the receiver's program on
 * an STA thread in its own AppDomain, and plays its broker over a loopback TCP connection. Window
 * is created inside that domain and reaches the main form through Invoke for menus, settings and
 * message boxes. A test takes a Mark of the receiver's log, sends a length-prefixed message, waits
 * with Await for a log line, calls Sync, then reads the stored project through Project. One
 * fixture and process-wide environment variables are shared, so tests run one at a time and
 * restore any settings they change.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ALRINO.Scheduler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALRINO.Scheduler.Tests
{
    // The receiver's window, reached from the tests: this object lives in the receiver's domain
    public class Window : MarshalByRefObject
    {
        /// <summary>
        /// Looked up by name among the receiver domain's open forms; null until the form exists.
        /// </summary>
        private static Form Main { get { return Application.OpenForms["MainForm"]; } }
        /// <summary>
        /// Reads a private instance field of the main form by reflection, such as a menu item or
        /// the property grid.
        /// </summary>
        private static object Field(string name) { return Main.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main); }
        /// <summary>
        /// Runs f on the form's thread and waits for its result, so controls are touched only from
        /// that thread.
        /// </summary>
        private static T Ui<T>(Func<T> f) { return (T)Main.Invoke(f); }
        /// <summary>
        /// A null lease never expires, so the test's proxy to this object stays usable for the
        /// whole fixture.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }

        public bool Started { get { return Main != null && Main.IsHandleCreated; } }
        /// <summary>
        /// Queued behind anything already posted to the window's thread, so it returns only after
        /// those have run.
        /// </summary>
        public void Sync() { Ui(() => 0); }    // returns once the window's thread is free (an event handled)
        public void Close()
        {
            // BeginInvoke doesn't wait, so closing can't block the caller; Dispose then joins the
            // program's thread.
            foreach (Form f in TestInstall.OpenForms())
                f.BeginInvoke((MethodInvoker)f.Close);
        }

        // Menu strip items by their texts; a click goes to the window's thread
        private static ToolStripMenuItem Menu(string[] path)
        {
            ToolStripMenuItem m = null;
            // The first text is looked up on the menu strip and each later one in the previous
            // item's drop-down; First throws if a text is missing.
            foreach (string t in path)
                m = (m == null ? Main.MainMenuStrip.Items : m.DropDownItems).OfType<ToolStripMenuItem>().First(i => i.Text == t);
            return m;
        }
        public string[] Items(params string[] path) { return Ui(() => Menu(path).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray()); }
        /// <summary>
        /// Posted, not awaited: a click may open a modal box or take long, and the test waits on
        /// the log instead.
        /// </summary>
        public void Click(params string[] path) { Main.BeginInvoke((MethodInvoker)(() => Menu(path).PerformClick())); }

        // A context menu command of the tray or the settings grid, and what the window shows
        private IAsyncResult m_Command;
        /// <summary>
        /// Keeps the posted call's IAsyncResult so Answer can wait until the command has returned;
        /// these commands are MenuItem fields of the form.
        /// </summary>
        public void Command(string item) { m_Command = Main.BeginInvoke((MethodInvoker)(() => ((MenuItem)Field(item)).PerformClick())); }
        /// <summary>
        /// Visibility, window state and whether Restore is enabled, for example False Minimized
        /// True.
        /// </summary>
        public string State { get { return Ui(() => Main.Visible + " " + Main.WindowState + " " + ((MenuItem)Field("ctxMenuTrayRestore")).Enabled); } }

        // The message box a command shows: presses its button once it is up, returns its caption once the command is done
        public string Answer(string button)
        {
            // Polls up to 100 times, 100 ms apart (about 10 seconds), for a visible form other
            // than the main one.
            for (int n = 0; n < 100; n++, Thread.Sleep(100))
                foreach (Form f in TestInstall.OpenForms().Where(x => x != Main && x.Visible))
                {
                    Button b = null;
                    // Button texts lose their & mnemonic before the comparison, so &Yes matches
                    // Yes.
                    try { b = (Button)f.Invoke((Func<Button>)(() => f.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == button))); }
                    catch (Exception e) when (e is ObjectDisposedException || e is InvalidOperationException) { }  // closed meanwhile
                    if (b == null) continue;
                    f.BeginInvoke((MethodInvoker)b.PerformClick);
                    // Waits up to 5 s for the command that opened the box, so its effect is in
                    // place when the caption is returned.
                    m_Command.AsyncWaitHandle.WaitOne(5000);   // the command that showed it has returned
                    return f.Text;
                }
            // null when no box with that button appeared.
            return null;
        }

        // The settings as the grid shows and sets them
        private static PropertyDescriptor Prop(string name, out object o)
        {
            // The object the settings grid shows; its properties are the settings, looked up by
            // name.
            o = ((PropertyGrid)Field("propGrid")).SelectedObject;
            return TypeDescriptor.GetProperties(o)[name];
        }
        /// <summary>
        /// Values pass as invariant strings both ways, such as True or 60.
        /// </summary>
        public string Setting(string name) { object o; PropertyDescriptor p = Prop(name, out o); return Ui(() => p.Converter.ConvertToInvariantString(p.GetValue(o))); }
        public void Set(string name, string value) { object o; PropertyDescriptor p = Prop(name, out o); Ui(() => { p.SetValue(o, p.Converter.ConvertFromInvariantString(value)); return 0; }); }

        // A message signed as the program signs its test messages
        public string Sign(string xml, string key, string pass)
        {
            // The signer class in the receiver's assembly, constructed with key and passphrase;
            // its Sign returns the signed XML.
            Type t = Main.GetType().Assembly.GetType("ALRINO.Network.XmlSignatures");
            return (string)t.GetMethod("Sign").Invoke(Activator.CreateInstance(t, key, pass), new object[] { xml });
        }
    }

    // A copy of the install folder with a fresh database, on a registry of its own. The Scheduler runs
    // on it (the simulator at latitude 60, horizon 25 deg: Dec 80 is always up, Dec -20 never); the
    // receiver runs in a domain of its own, as its program starts, and this is its broker.
    public sealed class Receiver : IDisposable
    {
        /// <summary>
        /// One registry folder per test run, also passed to the Scheduler process.
        /// </summary>
        public static readonly string Reg = Path.Combine(Path.GetTempPath(), "rcvtest-reg-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The install copy for this fixture, removed together with Reg in Dispose.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "rcvtest-" + Guid.NewGuid().ToString("N"));
        public readonly Window Window;
        private readonly Process m_Scheduler;
        private readonly Thread m_Program;
        private Database m_DB;
        private readonly TcpClient m_Broker;
        /// <summary>
        /// Read before Reg is set and restored in Dispose.
        /// </summary>
        private readonly string m_OldReg = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
        /// <summary>
        /// Counter behind NewId.
        /// </summary>
        private int m_Id;

        public Receiver()
        {
            // Set first, so that every later step in this process uses the test registry.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Reg);
            TestInstall.Copy(Dir);
            // The copied receiver profile is removed; its entries are written again below.
            File.Delete(Path.Combine(Dir, "VOReceiver.exe.xml"));
            ALRINO.Profile.Xml prof = new ALRINO.Profile.Xml(Path.Combine(Dir, "Scheduler.exe.xml"));
            // A free port per run for the Scheduler's HTTP command service.
            prof.SetValue("engine", "http command port", TestInstall.FreePort());
            prof.SetValue("logger", "log directory", Path.Combine(Dir, "logs"));
            // At latitude 60 with a 25-degree horizon, Dec 80 never drops below 60 - 10 = 50
            // degrees and Dec -20 never rises above 90 - 60 - 20 = 10; no dome and no clouds are
            // simulated.
            prof.SetValue("sim sequencer", "latitude", 60.0);
            prof.SetValue("sim sequencer", "has dome", false);
            prof.SetValue("sim sequencer", "cloud probability", 0.0);

            // Port 0 lets the system pick a free port, which is then written into the receiver's
            // profile.
            TcpListener broker = new TcpListener(IPAddress.Loopback, 0);
            broker.Start();
            ALRINO.Profile.Xml rc = new ALRINO.Profile.Xml(Path.Combine(Dir, "VOReceiver.exe.xml"));
            rc.SetValue("receiver", "broker address", "127.0.0.1");
            rc.SetValue("receiver", "broker port", ((IPEndPoint)broker.LocalEndpoint).Port);
            rc.SetValue("receiver", "log directory", Path.Combine(Dir, "rlogs"));
            rc.SetValue("filter", "executable path", "DefaultEventFilter.sh");
            // Only US1 is active, so the Swift event in UnreadableAndFilteredOutEvents_MakeNoPlan
            // is turned away as inactive.
            rc.SetValue("active events", "filter type codes", "US1");

            // Started through mono, with the same registry folder passed in its environment.
            ProcessStartInfo si = new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "Scheduler.exe") + "\" /simulate");
            si.UseShellExecute = false;
            si.WorkingDirectory = Dir;
            si.EnvironmentVariables["MONO_REGISTRY_PATH"] = Reg;
            m_Scheduler = Process.Start(si);
            // The receiver needs the Scheduler's service and the constraint tables its engine makes
            for (int n = 0; n < 60 && !Read(Path.Combine(Dir, "logs"), 0).Contains("HTTP command receiver is listening"); n++)
                Thread.Sleep(1000);

            // ApplicationBase is the copy, so the receiver loads its assemblies and configuration
            // from there.
            AppDomain domain = AppDomain.CreateDomain("VOReceiver", null, new AppDomainSetup { ApplicationBase = Dir });
            // ExecuteAssembly runs the program's entry point on this thread and returns only when
            // the program ends.
            m_Program = new Thread(() => domain.ExecuteAssembly(Path.Combine(Dir, "VOReceiver.exe"), new string[0]));
            // Windows Forms needs a single-threaded apartment; the thread is a background one so a
            // hung receiver can't keep the test host alive.
            m_Program.SetApartmentState(ApartmentState.STA);
            m_Program.IsBackground = true;
            m_Program.Start();
            // The receiver connects to the broker once it has started. If it hasn't connected
            // after 60 s, m_Broker stays null and Send fails its assertion.
            Task<TcpClient> accept = broker.AcceptTcpClientAsync();
            if (accept.Wait(60000)) m_Broker = accept.Result;
            // Only the first connection is accepted.
            broker.Stop();
            // Created inside the receiver's domain and unwrapped as a proxy, so its static
            // Application.OpenForms sees the receiver's forms.
            Window = (Window)domain.CreateInstanceFromAndUnwrap(typeof(Window).Assembly.Location, typeof(Window).FullName);
            // Waits up to 10 s for the main form's handle.
            for (int n = 0; n < 100 && !Window.Started; n++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            try
            {
                // The database connection opened by Project is closed first.
                if (m_DB != null) m_DB.Disconnect();
                Window.Close();
                // Up to 20 s for the program to end after its forms close.
                m_Program.Join(20000);
            }
            finally
            {
                // Runs even if closing fails: the broker connection, the Scheduler process, the
                // environment variable and both folders are all cleaned up here.
                if (m_Broker != null) m_Broker.Close();
                if (!m_Scheduler.HasExited) m_Scheduler.Kill();
                m_Scheduler.WaitForExit();
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", m_OldReg);
                Directory.Delete(Dir, true);
                Directory.Delete(Reg, true);
            }
        }

        // One broker message over VTP, and the receiver's answer
        public string Send(string xml)
        {
            Assert.NotNull(m_Broker);
            NetworkStream s = m_Broker.GetStream();
            byte[] b = Encoding.UTF8.GetBytes(xml);
            // VTP frame: a 4-byte big-endian length, then the UTF-8 body; a 300-byte body gives
            // the bytes 0, 0, 1, 44.
            s.Write(new[] { (byte)(b.Length >> 24), (byte)(b.Length >> 16), (byte)(b.Length >> 8), (byte)b.Length }, 0, 4);
            s.Write(b, 0, b.Length);
            // A missing answer fails after 30 s instead of hanging.
            s.ReadTimeout = 30000;
            byte[] n = Take(s, 4);
            // The answer uses the same framing: the length first, then exactly that many bytes.
            return Encoding.UTF8.GetString(Take(s, (n[0] << 24) | (n[1] << 16) | (n[2] << 8) | n[3]));
        }

        private static byte[] Take(Stream s, int n)
        {
            byte[] b = new byte[n];
            // Read may return fewer bytes than asked for, so the loop repeats until n bytes are
            // in.
            for (int got = 0; got < n; )
                got += s.Read(b, got, n - got);
            return b;
        }

        // The receiver's log (or the Scheduler's) from a mark on, once it holds the text
        private static string Read(string dir, int from)
        {
            // Returns an empty string until the log folder has a file; the first file is taken as
            // the log.
            if (!Directory.Exists(dir) || Directory.GetFiles(dir).Length == 0) return "";
            // Opened with read-write sharing so the running logger can keep the file open.
            using (StreamReader r = new StreamReader(new FileStream(Directory.GetFiles(dir)[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return r.ReadToEnd().Substring(from);
        }
        /// <summary>
        /// The log's length so far, in characters; Read cuts from there, so earlier lines can't
        /// satisfy a later Await.
        /// </summary>
        public int Mark { get { return Read(Path.Combine(Dir, "rlogs"), 0).Length; } }
        public string Await(int mark, string text, int seconds = 30)
        {
            string log = "";
            // Polls every 100 ms, up to seconds × 10 times, then fails the test if the text never
            // appeared.
            for (int n = 0; n < seconds * 10 && !log.Contains(text); n++, Thread.Sleep(100))
                log = Read(Path.Combine(Dir, "rlogs"), mark);
            Assert.Contains(text, log);
            return log;
        }
        public string SchedulerLog { get { return Read(Path.Combine(Dir, "logs"), 0); } }

        // A test event (type US1 of the standard filter) in VOEvent 2.0, made now
        public string NewId() { return "ivo://com.alrino/test#US1_" + ++m_Id; }
        public static string Event(string ivorn, DateTime time, double ra, double dec, string system = "UTC-FK5-GEO", string observatory = "<ObservatoryLocation id=\"GEOLUN\"/>")
        {
            // Invariant formatting writes RA and Dec with a point as the decimal mark in any
            // culture; Date is stamped now, and ISOTime is the event's own time.
            return FormattableString.Invariant($@"<?xml version=""1.0"" encoding=""UTF-8""?>
<voe:VOEvent xmlns:voe=""http://www.ivoa.net/xml/VOEvent/v2.0"" ivorn=""{ivorn}"" role=""observation"" version=""2.0"">
  <Who><AuthorIVORN>ivo://com.alrino/test</AuthorIVORN><Date>{DateTime.UtcNow:yyyy-MM-ddTHH:mm:ss.fff}</Date></Who>
  <What><Param name=""Test"" value=""1""/></What>
  <WhereWhen><ObsDataLocation xmlns=""http://www.ivoa.net/xml/STC/stc-v1.30.xsd"">{observatory}
    <ObservationLocation><AstroCoordSystem id=""{system}""/><AstroCoords coord_system_id=""{system}"">
      <Time unit=""s""><TimeInstant><ISOTime>{time:yyyy-MM-ddTHH:mm:ss}</ISOTime></TimeInstant></Time>
      <Position2D unit=""deg""><Name1>RA</Name1><Name2>Dec</Name2><Value2><C1>{ra}</C1><C2>{dec}</C2></Value2></Position2D>
    </AstroCoords></ObservationLocation>
  </ObsDataLocation></WhereWhen>
  <How><Description>Test</Description></How>
</voe:VOEvent>");
        }

        // The project the receiver made for a name, with its plans and observations
        public Project Project(string name)
        {
            // The database is opened once, on first use, and closed in Dispose.
            if (m_DB == null)
            {
                m_DB = new Database();
                m_DB.ConnectNoConstraints();
            }
            m_DB.CurrentUser = 0;
            // null when no project has that name, which the tests use to show that no plan was
            // made.
            return m_DB.Projects().Cast<Project>().FirstOrDefault(x => x.Name == name);
        }

        // gpg on a keyring of this run
        public static string Gpg(string args)
        {
            ProcessStartInfo si = new ProcessStartInfo("gpg", "--batch --quiet --no-permission-warning " + args);
            si.UseShellExecute = false;
            si.RedirectStandardOutput = true;
            si.RedirectStandardError = true;
            using (Process p = Process.Start(si))
            {
                // Standard error is drained in the background so a full pipe can't stall gpg while
                // standard output is read to its end.
                p.StandardError.ReadToEndAsync();
                string o = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return o;
            }
        }
    }

    /// <summary>
    /// A single Receiver is shared by all tests of the class, so each test puts back any setting it
    /// changes.
    /// </summary>
    public class ReceiverTests : IClassFixture<Receiver>
    {
        private readonly Receiver r;
        public ReceiverTests(Receiver r) { this.r = r; }

        [Fact]
        public void Broker_IamaliveIsEchoedAndAnEventAcked()
        {
            // An iamalive from the broker is answered with the broker's Origin, the receiver's own
            // Response and its address.
            string alive = r.Send("<?xml version=\"1.0\"?><trn:Transport xmlns:trn=\"http://telescope-networks.org/schema/Transport/v1.1\" role=\"iamalive\" version=\"1.0\">"
                + "<Origin>ivo://broker.test/local#</Origin><TimeStamp>2024-01-01T00:00:00</TimeStamp></trn:Transport>");
            Assert.Contains("role=\"iamalive\"", alive);
            Assert.Contains("<Origin>ivo://broker.test/local#</Origin>", alive);
            Assert.Contains("<Response>ivo://com.alrino#</Response>", alive);
            Assert.Contains("value=\"127.0.0.1\"", alive);
            int mark = r.Mark;
            // An event from another author is still acked and logged.
            string ack = r.Send(Receiver.Event("ivo://other.test/ignored#1", DateTime.UtcNow, 10, 60));
            Assert.Contains("role=\"ack\"", ack);
            Assert.Contains("<Origin>ivo://broker.test/local#</Origin>", ack);
            r.Await(mark, "NEW MESSAGE (observation): ivo://other.test/ignored#1");
        }

        [Fact]
        public void Event_BecomesAPlanThroughTheRtmlTemplate()
        {
            string id = r.NewId(), name = "Test " + id.Split('#')[1];
            // Five minutes old, well within an hour.
            DateTime t = DateTime.UtcNow.AddMinutes(-5);
            int mark = r.Mark;
            r.Send(Receiver.Event(id, t, 150.0, 80.0));
            r.Await(mark, "Time-critical VOEvent received for " + name + " - Scheduling observations!");
            // Lets the window's thread finish handling the event before the database is read.
            r.Window.Sync();
            Project p = r.Project(name);
            Assert.Equal(new object[] { id, false }, new object[] { p.Description, p.Disabled });
            Plan plan = (Plan)Assert.Single(p.Plans);
            Assert.Equal(name, plan.Name);
            Assert.Equal("Event observed at " + t.ToString("yyyy-MM-ddTHH:mm:ss") + " UTC\r\nPlan created using template FollowUp.rtml.", plan.Description);
            Assert.Equal(Plan.StatusValue.Pending, plan.Status);
            // The plan runs from 60 minutes before to 240 minutes after the event arrived, with 2
            // minutes of slack.
            Assert.InRange(plan.Earliest, DateTime.UtcNow.AddMinutes(-62), DateTime.UtcNow.AddMinutes(-58));    // the template's times from arrival
            Assert.InRange(plan.Latest, DateTime.UtcNow.AddMinutes(238), DateTime.UtcNow.AddMinutes(242));
            Observation o = (Observation)Assert.Single(plan.Observations);
            // RA 150 degrees is stored in hours: 150 / 15 = 10.
            Assert.Equal(new[] { 10.0, 80.0 }, new[] { Math.Round(o.RA, 9), Math.Round(o.Dec, 9) });
            Assert.Equal(3, ((Image)Assert.Single(o.Images)).RepeatCount);
            Assert.Contains(name + " - Scheduling observations!", r.SchedulerLog);

            // An event whose time can't be read is dropped alone; two that come together both become plans
            string bad = r.NewId(), a = r.NewId(), b = r.NewId();
            mark = r.Mark;
            // Prefixing x makes ISOTime unreadable.
            r.Send(Receiver.Event(bad, t, 150.0, 80.0).Replace("<ISOTime>", "<ISOTime>x"));
            r.Await(mark, "Event processing failed");
            r.Send(Receiver.Event(a, t, 150.0, 80.0));
            r.Send(Receiver.Event(b, t, 150.0, 80.0));
            r.Await(mark, "Test " + a.Split('#')[1] + " - Scheduling observations!");
            // Both names are awaited from the same mark, so their order in the log doesn't matter.
            r.Await(mark, "Test " + b.Split('#')[1] + " - Scheduling observations!");
        }

        [Fact]
        public void TopocentricPlace_IsTakenBackToJ2000()
        {
            string id = r.NewId(), name = "Test " + id.Split('#')[1];
            const double ra = 30.0, dec = 60.0;
            // A topocentric site at latitude 40, longitude -100 and a height of 1500 m.
            string site = "<ObservatoryLocation><AstroCoordSystem id=\"UTC-GEOD-TOPO\"/><AstroCoords coord_system_id=\"UTC-GEOD-TOPO\">"
                + "<Position3D unit=\"deg-deg-m\"><Value3><C1>40</C1><C2>-100</C2><C3>1500</C3></Value3></Position3D></AstroCoords></ObservatoryLocation>";
            int mark = r.Mark;
            r.Send(Receiver.Event(id, DateTime.UtcNow, ra, dec, "UTC-FK5-TOPO", site));
            r.Await(mark, "Scheduling observations!");
            r.Window.Sync();
            Observation o = (Observation)((Plan)r.Project(name).Plans[0]).Observations[0];

            // Back by the precession since J2000 (annual rates m = 3.075 s, n = 1.336 s); nutation and aberration move it less than 0.02 deg
            double years = (DateTime.UtcNow - new DateTime(2000, 1, 1, 12, 0, 0)).TotalDays / 365.25;
            // The rate in seconds of time per year, times 15/3600 to give degrees: at RA 30, Dec
            // 60 it is 3.075 + 1.336 × 0.5 × 1.732 ≈ 4.23 s a year.
            double dra = (3.075 + 1.336 * Math.Sin(ra * Math.PI / 180) * Math.Tan(dec * Math.PI / 180)) * years * 15 / 3600;
            double ddec = 1.336 * 15 * Math.Cos(ra * Math.PI / 180) * years / 3600;
            // RA is stored in hours, so × 15 gives degrees; the place must lie within 0.025
            // degrees in RA and 0.012 in Dec.
            Assert.InRange(o.RA * 15 - (ra - dra), -0.025, 0.025);
            Assert.InRange(o.Dec - (dec - ddec), -0.012, 0.012);

            // An observatory given by its name alone, with no coordinate system: the place is taken as it is
            id = r.NewId();
            mark = r.Mark;
            // The default observatory GEOLUN has no coordinates, so RA 30 degrees comes back
            // unchanged as 2 h.
            r.Send(Receiver.Event(id, DateTime.UtcNow, ra, dec, "UTC-FK5-TOPO"));
            r.Await(mark, "Scheduling observations!");
            r.Window.Sync();
            o = (Observation)((Plan)r.Project("Test " + id.Split('#')[1]).Plans[0]).Observations[0];
            Assert.Equal(new[] { 2.0, 60.0 }, new[] { Math.Round(o.RA, 9), Math.Round(o.Dec, 9) });
        }

        [Fact]
        public void UnreadableAndFilteredOutEvents_MakeNoPlan()
        {
            int mark = r.Mark;
            // Truncated XML.
            r.Send("<voe:VOEvent xmlns:voe=\"http://www.ivoa.net/xml/VOEvent/v2.0\"><Who>");
            r.Await(mark, "VOEvent received, but it could not be recognized (XML error)");
            mark = r.Mark;
            // A Swift author with type SWF, which is not among the active codes.
            r.Send(Receiver.Event("ivo://nasa.gsfc.gcn/SWIFT#BAT_GRB_Pos_531234-123", DateTime.UtcNow, 10, 60));
            Assert.Contains("...rejected by filter with explanation:", r.Await(mark, "Swift BAT GRB position: type SWF is not active"));
            mark = r.Mark;
            // An author the filter doesn't know is rejected without an explanation.
            r.Send(Receiver.Event("ivo://other.test/unknown#2", DateTime.UtcNow, 10, 60));
            Assert.DoesNotContain("explanation", r.Await(mark, "...rejected by filter"));
            Assert.Null(r.Project("GRB 531234-123"));
        }

        [Fact]
        public void TimeCriticalEvents_TooOldOrBelowTheHorizon_WaitOrAreDropped()
        {
            string old = r.NewId(), low = r.NewId();
            int mark = r.Mark;
            // 61 minutes old, just past the hour.
            r.Send(Receiver.Event(old, DateTime.UtcNow.AddMinutes(-61), 10, 80));
            r.Await(mark, "VOEvent received for Test " + old.Split('#')[1] + " but it is too old.");
            mark = r.Mark;
            // Dec -20 never rises at latitude 60, and at 15 s short of the hour the event soon
            // becomes too old.
            r.Send(Receiver.Event(low, DateTime.UtcNow.AddSeconds(-3585), 10, -20));
            r.Await(mark, "VOEvent received for Test " + low.Split('#')[1] + " but it is not yet observable.");
            // Gives the receiver time to act before checking that no project was made.
            Thread.Sleep(2000);
            Assert.Null(r.Project("Test " + old.Split('#')[1]));
            Assert.Null(r.Project("Test " + low.Split('#')[1]));
            // It is tried again at each tick until it has become too old
            r.Await(mark, "Old time-critical alert for Test " + low.Split('#')[1] + " has become too old.", 60);
        }

        [Fact]
        public void SignatureCheck_StrictDropsABadSignature_LenientLogsIt()
        {
            // A keyring inside the install copy, reached by gpg through GNUPGHOME; the old value
            // is kept for restoring.
            string home = Path.Combine(r.Dir, "gnupg"), old = Environment.GetEnvironmentVariable("GNUPGHOME");
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("GNUPGHOME", home);
            try
            {
                // Makes an ed25519 signing key for com.alrino, protected by the passphrase pw,
                // that never expires.
                Receiver.Gpg("--pinentry-mode loopback --passphrase pw --quick-gen-key com.alrino ed25519 sign never");
                // Field 5 of the pub line in the colon listing is the 16-digit key ID; its last 8
                // digits are passed as the short ID.
                string key = Receiver.Gpg("--with-colons --list-keys").Split('\n').First(l => l.StartsWith("pub:")).Split(':')[4].Substring(8);
                r.Window.Set("SignatureCheckMode", "Strict");

                // The program's own signed test message passes
                r.Window.Set("SignOutgoing", "True");
                r.Window.Set("SigningKeyID", key);
                r.Window.Set("KeyPassphrase", "pw");
                int mark = r.Mark;
                r.Window.Click("Generate Test Event", "US1", "Now and observable");
                r.Await(mark, "Valid digital signature from ivo://com.alrino");
                r.Await(mark, "Scheduling observations!");
                r.Window.Sync();

                // A message changed after signing is dropped, or taken with a note
                string id = r.NewId();
                // Signed with the program's own signer, then RA changed from 10 to 11, so the
                // signature no longer matches.
                string bad = r.Window.Sign(Receiver.Event(id, DateTime.UtcNow, 10, 80), key, "pw").Replace("<C1>10</C1>", "<C1>11</C1>");
                mark = r.Mark;
                r.Send(bad);
                r.Await(mark, "Strict signature validation - message discarded");
                r.Window.Set("SignatureCheckMode", "Lenient");
                mark = r.Mark;
                // A new id, so this isn't the message just dropped; the changed body still fails
                // the check, which Lenient only logs.
                r.Send(bad.Replace(id, r.NewId()));
                Assert.Contains("Digital signature validation failed", r.Await(mark, "Scheduling observations!"));
                r.Window.Sync();
                // The message dropped under Strict left no project behind.
                Assert.Null(r.Project("Test " + id.Split('#')[1]));
            }
            finally
            {
                r.Window.Set("SignatureCheckMode", "Disabled");
                r.Window.Set("SignOutgoing", "False");
                // Stops the agent that served the temporary keyring before GNUPGHOME is reset.
                Process.Start("gpgconf", "--kill gpg-agent").WaitForExit();
                Environment.SetEnvironmentVariable("GNUPGHOME", old);
            }
        }

        [Fact]
        public void GenerateTestEvent_OffersEachTemplateAtThreePlaces()
        {
            Assert.Equal(new[] { "US1" }, r.Window.Items("Generate Test Event"));
            Assert.Equal(new[] { "Now and observable", "Now but too low", "Too old" }, r.Window.Items("Generate Test Event", "US1"));
            int mark = r.Mark;
            r.Window.Click("Generate Test Event", "US1", "Now and observable");
            string log = r.Await(mark, "Scheduling observations!");
            r.Window.Sync();
            // The name of the project made by the click, read from the log.
            string name = Regex.Match(log, "received for (Test US1_[0-9]+) - Scheduling").Groups[1].Value;
            Observation o = (Observation)((Plan)r.Project(name).Plans[0]).Observations[0];
            // sin 60 × sin 45 ≈ 0.866 × 0.707 ≈ 0.612, whose arcsine is about 37.7 degrees.
            Assert.InRange(o.Dec, 37.6, 37.9);      // 20 deg over the horizon in the east: asin(sin 60 sin 45)
            mark = r.Mark;
            // The other two places are checked only by their log lines.
            r.Window.Click("Generate Test Event", "US1", "Now but too low");
            r.Await(mark, "but it is not yet observable.");
            mark = r.Mark;
            r.Window.Click("Generate Test Event", "US1", "Too old");
            r.Await(mark, "but it is too old.");
        }

        [Fact]
        public void Tray_StartsMinimisedToTheTrayAndRestores()
        {
            // (minimising again needs a window manager, which the test display has not)
            Assert.Equal("False Minimized True", r.Window.State);
            // Restore is a tray context-menu item; Sync then waits until its click has been
            // handled.
            r.Window.Command("ctxMenuTrayRestore");
            r.Window.Sync();
            Assert.Equal("True Normal False", r.Window.State);
        }

        [Fact]
        public void SettingsGrid_ResetsEverythingToDefaultsWhenConfirmed()
        {
            try
            {
                r.Window.Set("MaximumAge", "15");
                r.Window.Set("LogLevel", "Debug");
                r.Window.Command("ctxMenuGridResetDefaults");
                // No keeps the settings; the box's caption is returned.
                Assert.Equal("VOEvent Receiver", r.Window.Answer("No"));
                r.Window.Sync();
                Assert.Equal(new[] { "15", "Debug" }, new[] { r.Window.Setting("MaximumAge"), r.Window.Setting("LogLevel") });
                r.Window.Command("ctxMenuGridResetDefaults");
                // Yes resets the settings to their defaults.
                r.Window.Answer("Yes");
                r.Window.Sync();
                // The defaults after a reset; LogDirectory is empty.
                Assert.Equal(new[] { "60", "Verbose", "voevent.orbitworks.example", "8099", "cscript.exe", "Disabled", "" },
                    new[] { "MaximumAge", "LogLevel", "BrokerAddress", "BrokerPort", "FilterExecutable", "SignatureCheckMode", "LogDirectory" }.Select(r.Window.Setting).ToArray());
                // The reset is also saved to the receiver's profile.
                string file = File.ReadAllText(Path.Combine(r.Dir, "VOReceiver.exe.xml"));
                Assert.Contains("<entry name=\"maximum age\">60</entry>", file);
                Assert.Contains("<entry name=\"executable path\">cscript.exe</entry>", file);
            }
            finally
            {
                // back to this run's settings
                r.Window.Set("FilterExecutable", "DefaultEventFilter.sh");
                r.Window.Set("PatcherExecutable", "");
                // US1 is the only active type code in this run.
                r.Window.Set("FilterTypeCodes", "US1");
                r.Window.Set("LogDirectory", Path.Combine(r.Dir, "rlogs"));
            }
        }
    }
}
