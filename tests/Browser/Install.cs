using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Windows.Forms;
using ALRINO.Scheduler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALRINO.Scheduler.Tests
{
    // A copy of the built install folder with a fresh database whose constraint tables the plug-ins
    // made (as the Scheduler does at its start), under this run's own HKLM (MONO_REGISTRY_PATH, read
    // once per domain); Start runs the Browser program in this domain on its own thread
    public sealed class Install : IDisposable
    {
        public static readonly string Reg = Path.Combine(Path.GetTempPath(), "browsertest-reg-" + Guid.NewGuid().ToString("N"));
        public static readonly string Bin = Path.GetDirectoryName(typeof(Install).Assembly.Location);
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "browsertest-" + Guid.NewGuid().ToString("N"));
        private static readonly System.Collections.Concurrent.BlockingCollection<ManualResetEvent> s_Runs = new System.Collections.Concurrent.BlockingCollection<ManualResetEvent>();
        private ManualResetEvent m_Ended;

        static Install()
        {
            // Each start of the program runs on this one thread, as Mono's windows keep to the thread that made the first
            Thread ui = new Thread(() =>
            {
                foreach (ManualResetEvent ended in s_Runs.GetConsumingEnumerable())
                {
                    try { AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(Bin, "Browser.exe")); }
                    catch (Exception e) { Console.WriteLine("The Browser ended on " + e); }
                    ended.Set();
                }
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Reg);
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));	// where Mono's file dialogs open
            AppDomain.CurrentDomain.DomainUnload += delegate { if (Directory.Exists(Reg)) Directory.Delete(Reg, true); };
        }

        public Install(int firstRunDaysAgo = 0)
        {
            TestInstall.Copy(Dir, firstRunDaysAgo);
            Database db = new Database();
            db.ConnectNoConstraints();
            foreach (string f in Directory.GetFiles(Path.Combine(Dir, "ConstraintPlugIns"), "*.dll"))
            {
                Type t = Assembly.LoadFrom(f).GetType("ALRINO.Scheduler." + Path.GetFileNameWithoutExtension(f));
                IConstraintPlugIn pi = (IConstraintPlugIn)Activator.CreateInstance(t);
                db.CreateExtensionTable(pi.Name, pi.ParamSpec);
            }
            db.Disconnect();
        }

        public void Dispose()
        {
            for (int n = 0; n < 5 && m_Ended != null && !m_Ended.WaitOne(0); n++)
            {
                foreach (Form f in TestInstall.OpenForms())		// dialogs left open, then the main window
                    if (f.IsHandleCreated)
                        f.BeginInvoke((MethodInvoker)f.Close);
                m_Ended.WaitOne(2000);
            }
            BrowserForm.frmMain = null;
            if (m_Db != null)
                m_Db.Disconnect();
            foreach (IChannel c in ChannelServices.RegisteredChannels)	// as the program's process would end
                ChannelServices.UnregisterChannel(c);
            Directory.Delete(Dir, true);
        }

        // Alice: Galaxies (M31 pending: two observations of a Lum set of 3; M33 completed) and the
        // paused Comets (Hale failed); Bob: Variables (RR Lyr disabled)
        public void Sample()
        {
            Database db = Connect();
            db.CurrentUser = new User("Alice", db).ID;
            Project gal = NewProject(db, "Galaxies", false);
            Plan m31 = NewPlan(db, gal, "M31", Plan.StatusValue.Pending);
            for (int i = 1; i <= 2; i++)
            {
                Observation o = db.AddNewObservation(m31.ID);
                o.Name = "Field " + i;
                o.RA = 0.7;
                o.Dec = 41.2;
                o.Update(false);
                Image img = db.AddNewImage(o.ID);
                img.Name = "Lum";
                img.RepeatCount = 3;
                img.Update(false);
            }
            NewPlan(db, gal, "M33", Plan.StatusValue.Completed);
            NewPlan(db, NewProject(db, "Comets", true), "Hale", Plan.StatusValue.Failed);
            db.CurrentUser = new User("Bob", db).ID;
            NewPlan(db, NewProject(db, "Variables", false), "RR Lyr", Plan.StatusValue.Disabled);
            db.Disconnect();
        }

        private static Project NewProject(Database db, string name, bool paused)
        {
            Project r = db.AddNewProject();
            r.Name = name;
            r.Disabled = paused;
            r.Update();
            return r;
        }

        private static Plan NewPlan(Database db, Project r, string name, Plan.StatusValue status)
        {
            Plan p = db.AddNewPlan(r.ID);
            p.Name = name;
            p.Update(false);
            p.Status = status;
            p.UpdateStatus();
            return p;
        }

        private Database m_Db;

        // A connection of the test's own to the program's database
        public Database Db { get { return m_Db = m_Db ?? Connect(); } }

        public Database Connect()
        {
            Database db = new Database();
            db.Connect();
            return db;
        }

        // The program's start (its Main, as its own entry assembly); waits for its first window
        public bool Ended(int ms) { return m_Ended.WaitOne(ms); }

        public Form Start()
        {
            BrowserForm.frmMain = null;
            Form[] before = TestInstall.OpenForms();
            s_Runs.Add(m_Ended = new ManualResetEvent(false));
            return WaitForm(before);
        }

        // The first open window that is not one of these, after up to 10 s
        public static Form WaitForm(params Form[] not)
        {
            for (int n = 0; n < 100; n++)
            {
                Thread.Sleep(100);
                foreach (Form f in TestInstall.OpenForms())
                    if (f.IsHandleCreated && f.Visible && Array.IndexOf(not, f) == -1 && !(f is Rilling.Common.UI.Forms.MessageBalloon))
                        return f;
            }
            return null;
        }
    }
}
