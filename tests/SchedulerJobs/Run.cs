using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALRINO.Scheduler.Tests
{
    // A copy of the built install folder with a fresh database and its own HKLM (as tests/Scheduler
    // does), the simulated clock and site of a run, and the Scheduler program started on it.
    public sealed class Run : IDisposable
    {
        public static readonly string Reg = Path.Combine(Path.GetTempPath(), "schedjobs-reg-" + Guid.NewGuid().ToString("N"));
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "schedjobs-" + Guid.NewGuid().ToString("N"));
        public readonly int Port = TestInstall.FreePort();
        public readonly ALRINO.Profile.Xml Profile;
        private Process m_Proc;
        private string m_Out = "";

        static Run()
        {
            AppDomain.CurrentDomain.DomainUnload += delegate { if (Directory.Exists(Reg)) Directory.Delete(Reg, true); };
        }

        // Night (or day) at a site on the equator at longitude 0, the clock at simulation rate
        public Run(string utc)
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Reg);
            TestInstall.Copy(Dir);
            foreach (string f in new string[] { "SimLastAFTime.txt", "WeatherUnsafe" })
                File.Delete(Path.Combine(Dir, f));     // the state of runs there
            Profile = TestInstall.Simulation(Dir, Port, utc);
        }

        public Database Connect()
        {
            Database db = new Database();
            db.ConnectNoConstraints();
            if (db.CurrentUser == 0)
                db.CurrentUser = new User("Tester", db).ID;
            return db;
        }

        // One plan of one observation at this RA (hours), of exposures of the given length
        public Plan AddPlan(string name, int exposures, float exposure, double ra, Action<Plan, Observation> set = null)
        {
            Database db = Connect();
            Project R = db.AddNewProject();
            R.Disabled = false;  // a new project starts paused: resumed, as a user would
            R.Update();
            Plan P = db.AddNewPlan(R.ID);
            P.Name = name;
            Observation O = db.AddNewObservation(P.ID);
            O.Name = name + " obs";
            O.RA = ra;
            if (set != null)
                set(P, O);
            P.Update(false);
            O.Update(false);
            for (int i = 0; i < exposures; i++)
            {
                Image I = db.AddNewImage(O.ID);
                I.ExposureInterval = exposure;
                I.Update(false);
            }
            db.Disconnect();
            return P;
        }

        public Plan Plan(int id)
        {
            Database db = Connect();
            Plan P = db.Plan(id);
            db.Disconnect();
            return P;
        }

        // The Scheduler on the simulator (or on the sequencer of its settings); the dispatcher is switched
        // on once it listens for commands. One Scheduler a machine (its remoting port): wait while another one runs.
        public void Start(bool enable = true, bool simulate = true)
        {
            for (int n = 0; ; n++)
            {
                m_Out = "";
                ProcessStartInfo si = new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "Scheduler.exe") + "\"" + (simulate ? " /simulate" : ""));
                si.UseShellExecute = false;
                si.WorkingDirectory = Dir;
                si.EnvironmentVariables["MONO_REGISTRY_PATH"] = Reg;
                si.RedirectStandardError = si.RedirectStandardOutput = true;
                m_Proc = Process.Start(si);
                m_Proc.ErrorDataReceived += (s, e) => m_Out += e.Data + "\n";
                m_Proc.OutputDataReceived += (s, e) => m_Out += e.Data + "\n";
                m_Proc.BeginErrorReadLine();
                m_Proc.BeginOutputReadLine();
                if (n == 60 || !m_Proc.WaitForExit(3000))
                    break;
                m_Proc.WaitForExit();   // its output read to the end
                if (!m_Out.Contains("already a server listening"))
                    break;
                Thread.Sleep(2000);
            }
            WaitLog("HTTP command receiver is listening");
            if (enable)
                Assert.Equal("Dispatcher has been started.", Get("/startdisp"));
        }

        public string Get(string path)
        {
            return new WebClient().DownloadString("http://localhost:" + Port + path);
        }

        public string Log
        {
            get
            {
                string dir = Path.Combine(Dir, "logs");
                if (!Directory.Exists(dir))
                    return "";
                string all = "";
                foreach (string f in Directory.GetFiles(dir, "2*.txt").OrderBy(f => f))
                    using (StreamReader r = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        all += r.ReadToEnd();
                return all;
            }
        }

        public int Count(string text)
        {
            return Log.Split(new string[] { text }, StringSplitOptions.None).Length - 1;
        }

        public void WaitLog(string text, int seconds = 60, int count = 1)
        {
            for (int n = 0; n < seconds * 5 && Count(text) < count; n++)
            {
                Assert.False(m_Proc != null && m_Proc.HasExited, "Scheduler exited: " + m_Out + "\nlog:\n" + Log);
                Thread.Sleep(200);
            }
            Assert.True(Count(text) >= count, "Not " + count + " times in the log: " + text + "\n" + Log);
        }

        // The lines are in the log in this order
        public void InOrder(params string[] lines)
        {
            string log = Log;
            int at = 0;
            foreach (string l in lines)
            {
                at = log.IndexOf(l, at);
                Assert.True(at >= 0, "Not in the log in its turn: " + l + "\n" + log);
            }
        }

        // Close the window as a person does (the window manager's close message); the engine stops cleanly
        public void Close()
        {
            Assert.True(X11.Close("Scheduler") > 0, "No Scheduler window");
            Assert.True(m_Proc.WaitForExit(60000), "Scheduler still running after its window was closed");
            m_Proc = null;
        }

        public void Dispose()
        {
            if (m_Proc != null && !m_Proc.HasExited)
            {
                m_Proc.Kill();
                m_Proc.WaitForExit();
            }
            Directory.Delete(Dir, true);
        }
    }

    // The window manager's part: WM_DELETE_WINDOW to each top-level window of a title
    public static class X11
    {
        [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] static extern int XCloseDisplay(IntPtr d);
        [DllImport("libX11")] static extern IntPtr XDefaultRootWindow(IntPtr d);
        [DllImport("libX11")] static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int n);
        [DllImport("libX11")] static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr name);
        [DllImport("libX11")] static extern int XFree(IntPtr p);
        [DllImport("libX11")] static extern IntPtr XInternAtom(IntPtr d, string name, bool onlyIfExists);
        [DllImport("libX11")] static extern int XSendEvent(IntPtr d, IntPtr w, bool propagate, IntPtr mask, IntPtr[] ev);
        [DllImport("libX11")] static extern IntPtr XSetErrorHandler(ErrorHandler h);
        delegate int ErrorHandler(IntPtr d, IntPtr e);
        static readonly ErrorHandler s_Ignore = (d, e) => 0;    // a window closed meanwhile (BadWindow) would end the process

        public static int Close(string title)
        {
            IntPtr d = XOpenDisplay(IntPtr.Zero);
            Assert.NotEqual(IntPtr.Zero, d);
            XSetErrorHandler(s_Ignore);
            IntPtr root, parent, children;
            int n, sent = 0;
            XQueryTree(d, XDefaultRootWindow(d), out root, out parent, out children, out n);
            for (int i = 0; i < n; i++)
            {
                IntPtr w = Marshal.ReadIntPtr(children, i * IntPtr.Size), name;
                if (XFetchName(d, w, out name) == 0 || name == IntPtr.Zero)
                    continue;
                bool match = Marshal.PtrToStringAnsi(name) == title;
                XFree(name);
                if (!match)
                    continue;
                // XClientMessageEvent in a 24-long XEvent: type, serial, send_event, display, window, message_type, format, data
                IntPtr[] ev = new IntPtr[24];
                ev[0] = (IntPtr)33;
                ev[3] = d;
                ev[4] = w;
                ev[5] = XInternAtom(d, "WM_PROTOCOLS", false);
                ev[6] = (IntPtr)32;
                ev[7] = XInternAtom(d, "WM_DELETE_WINDOW", false);
                XSendEvent(d, w, false, IntPtr.Zero, ev);
                sent++;
            }
            if (children != IntPtr.Zero)
                XFree(children);
            XCloseDisplay(d);
            return sent;
        }
    }
}
