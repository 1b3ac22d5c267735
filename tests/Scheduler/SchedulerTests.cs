/*
 * Tests of the Scheduler program built around Install, which points Mono's registry at a temporary
 * folder and makes a scratch copy of the install folder. Each test then does one of four things:
 * it launches Scheduler.exe as a child process and reads the database and log it leaves, it calls
 * the License API in this process, it invokes the private entry point on a thread, or it checks
 * the Moon position math. An Install must be created before anything reads the registry, and
 * disposing it puts back the runner's MONO_REGISTRY_PATH and deletes the copy. The tests run one
 * at a time because they share that variable and static state such as ObsSite and SkyMath.Earth.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ALRINO.Scheduler;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALRINO.Scheduler.Tests
{
    // HKLM of this test run kept apart from the machine's (Mono reads it from MONO_REGISTRY_PATH,
    // once per domain), and a copy of the built install folder with a fresh database
    public sealed class Install : IDisposable
    {
        /// <summary>
        /// Static and shared by every Install in this domain, so registry values one test writes
        /// stay for later tests; the folder goes only when the domain unloads.
        /// </summary>
        public static readonly string Reg = Path.Combine(Path.GetTempPath(), "schedtest-reg-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A new GUID per instance, so each test gets its own folder and leftovers of earlier runs
        /// never collide with it.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "schedtest-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor overwrites the variable; if it was unset this is null,
        /// and setting null in Dispose removes the variable again.
        /// </summary>
        private readonly string m_OldReg = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");

        static Install()
        {
            // Cleanup hangs on domain unload, not on Dispose, because the registry folder outlives
            // every single Install.
            AppDomain.CurrentDomain.DomainUnload += delegate { if (Directory.Exists(Reg)) Directory.Delete(Reg, true); };
        }

        public Install(int firstRunDaysAgo = 0)
        {
            // Set ahead of TestInstall.Copy, so the copy step and the in-process Registry and
            // License calls all see the test registry.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Reg);
            // The Theory cases below tie firstRunDaysAgo to License.DaysLeft: 0 gives 30 days
            // left, 29 gives 1, and 30 or more gives 0.
            TestInstall.Copy(Dir, firstRunDaysAgo);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", m_OldReg);
            // The tests kill their Scheduler process and wait for its exit inside the using block,
            // so the folder is no longer in use when it is deleted here.
            Directory.Delete(Dir, true);
        }

        public Database Connect()
        {
            // Each call opens a new connection that the caller closes with Disconnect; tests
            // reconnect to read what the Scheduler process has written.
            Database db = new Database();
            db.ConnectNoConstraints();
            return db;
        }

        // The Scheduler program on this folder, with this run's registry and the X display of the tests
        public Process Start(string args)
        {
            // The path is quoted so a temporary path with spaces stays one argument to mono.
            ProcessStartInfo si = new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "Scheduler.exe") + "\" " + args);
            // EnvironmentVariables only reach the child when the shell isn't used.
            si.UseShellExecute = false;
            si.WorkingDirectory = Dir;
            si.EnvironmentVariables["MONO_REGISTRY_PATH"] = Reg;
            // The caller owns the returned process and must kill and wait for it before the folder
            // is deleted.
            return Process.Start(si);
        }
    }

    public class SchedulerTests
    {
        [Fact]
        public void Dispatcher_RunsPendingPlanOnSimulator()
        {
            using (Install inst = new Install())
            {
                int port = TestInstall.FreePort();
                ALRINO.Profile.Xml prof = TestInstall.Simulation(inst.Dir, port, "20-Mar-2024 00:00:00");
                prof.SetValue("engine", "daylight dispatch", true);

                // One project, one plan of two observations near the meridian at the clock's start
                Database db = inst.Connect();
                db.CurrentUser = new User("Tester", db).ID;
                Project R = db.AddNewProject();
                R.Disabled = false;  // a new project starts paused: resumed, as a user would
                R.Update();
                Plan P = db.AddNewPlan(R.ID);
                P.Name = "Pass";
                // The name is saved because the log check at the end looks for "Plan Pass
                // completed successfully.".
                P.Update(false);
                for (int i = 0; i < 2; i++)
                {
                    Observation O = db.AddNewObservation(P.ID);
                    O.RA = 11.8;
                    O.Update(false);
                    Image I = db.AddNewImage(O.ID);
                    I.ExposureInterval = 60;
                    I.Update(false);
                }
                db.Disconnect();

                // The profile's sequencer is ACP: the command line forces the simulator
                using (Process p = inst.Start("/simulate"))
                {
                    try
                    {
                        // Up to 120 passes of about a second each; P is reloaded each pass from a
                        // new connection, because only the Scheduler process changes the stored
                        // plan.
                        for (int n = 0; n < 120 && P.Status != Plan.StatusValue.Completed; n++)
                        {
                            Thread.Sleep(1000);
                            // Sent on every pass because the receiver may not listen yet when the
                            // process has just started.
                            try { new WebClient().DownloadString("http://localhost:" + port + "/startdisp"); }
                            catch (WebException) { }  // not listening yet
                            db = inst.Connect();
                            P = db.Plan(P.ID);
                            db.Disconnect();
                        }
                    }
                    finally
                    {
                        // Runs in finally, so a timeout or exception never leaves the Scheduler
                        // running; WaitForExit lets it release the folder before Install deletes
                        // it.
                        p.Kill();
                        p.WaitForExit();
                    }
                }
                // A plan that never completed in the 120 passes fails here, showing its last
                // status.
                Assert.Equal(Plan.StatusValue.Completed, P.Status);
                db = inst.Connect();
                foreach (Observation O in db.Plan(P.ID).Observations)
                    Assert.Equal(Observation.StatusValue.Completed, O.Status);
                db.Disconnect();
                // Takes the first log file in the logs folder whose name starts with "2".
                string log = File.ReadAllText(Directory.GetFiles(Path.Combine(inst.Dir, "logs"), "2*.txt")[0]);
                Assert.Contains("== Simulation-only mode via command line option ==", log);
                Assert.Contains("Plan Pass completed successfully.", log);
            }
        }

        /// <summary>
        /// 0 days ago leaves 30 and valid, 29 leaves 1 and valid, 30 leaves 0 and invalid, and 400
        /// shows the count stops at 0 instead of going negative.
        /// </summary>
        [Theory]
        [InlineData(0, 30)]
        [InlineData(29, 1)]
        [InlineData(30, 0)]
        [InlineData(400, 0)]
        public void EvaluationPeriod_CountsFromFirstRun(int daysAgo, int left)
        {
            // The Install is needed only for its registry; License is read in this process.
            using (new Install(daysAgo))
            {
                Assert.Equal(License.LicenseType.Demo, License.Type);
                Assert.Equal(left, License.DaysLeft);
                Assert.Equal(left > 0, License.Valid);
            }
        }

        [Fact]
        public void EvaluationPeriod_StartsOnFirstRunAndEndsOnBadDate()
        {
            using (new Install())
            {
                // DeleteValue throws when the value is missing, so this step relies on the install
                // copy having written FirstRun.
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(TestInstall.Key))
                    k.DeleteValue("FirstRun");
                // Reading DaysLeft with no FirstRun value both returns the full 30 days and writes
                // today's UTC date, as the next check shows.
                Assert.Equal(30, License.DaysLeft);
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(TestInstall.Key))
                {
                    Assert.Equal(DateTime.UtcNow.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), k.GetValue("FirstRun"));
                    // A value that is not a date makes the license invalid at once.
                    k.SetValue("FirstRun", "someday");
                }
                Assert.False(License.Valid);
            }
        }

        [Fact]
        public void Start_IsRefusedPastEvaluationPeriod()
        {
            // 31 days is past the 30-day period the Theory above shows.
            using (new Install(31))
            {
                // Program.Main is static and non-public, so it is found by reflection through
                // MainForm's assembly.
                MethodInfo main = typeof(MainForm).Assembly.GetType("ALRINO.Scheduler.Program")
                    .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                // Main blocks while its box is open, so it runs on its own thread while this one
                // polls for the box.
                Thread t = new Thread(() => main.Invoke(null, new object[] { new string[0] }));
                t.IsBackground = true;      // a box left open fails the test, not the runner's exit
                t.Start();
                Form box = null;
                // Polls up to 100 times at 100 ms, about 10 seconds, taking the most recently
                // opened form.
                for (int n = 0; n < 100 && box == null; n++)
                {
                    Thread.Sleep(100);
                    box = TestInstall.OpenForms().LastOrDefault();
                }
                Assert.NotNull(box);        // the refusal, and no main form
                Assert.IsNotType<MainForm>(box);
                // BeginInvoke runs Close on the box's own UI thread, as WinForms requires.
                box.BeginInvoke((MethodInvoker)box.Close);
                // Main must return within 10 seconds after its box is closed.
                Assert.True(t.Join(10000));
                Assert.Null(Engine.Profile);    // the engine never ran
            }
        }

        [Fact]
        public void Moon_IsTheSeriesPlaceSeenFromTheSite()
        {
            // 1992 April 12, 0h: geocentric RA 8h58m45s, Dec +13.768
            DateTime t = new DateTime(1992, 4, 12, 0, 0, 0, DateTimeKind.Utc);
            SkyMath.Earth = new Earth(t);
            // 8h58m45s is 8 + 58/60 + 45/3600 = 8.9792 hours.
            double ra = 8.9792, dec = 13.768;
            ObsSite.Longitude = 0.0;
            // Longitude is zeroed first so DateUtcToLst gives the sidereal time at longitude 0;
            // the site is then moved 15 degrees per hour of difference so its sidereal time equals
            // the Moon's RA. For example, a sidereal time of 13.0 h at longitude 0 gives 15 ×
            // (8.9792 − 13.0) = −60.3 degrees.
            ObsSite.Longitude = 15.0 * (ra - SkyMath.DateUtcToLst(t));

            // From where it stands at the zenith, the Moon is where it is seen from the Earth's centre
            ObsSite.Latitude = dec;
            // With the Moon on the meridian and the latitude equal to its declination, it stands
            // at the zenith, where parallax is zero, so the seen place must match the series place
            // within 0.3 degrees.
            Moon zenith = new Moon(SkyMath.Earth, t);
            Assert.InRange(SkyMath.SphDist(zenith.RightAscension, zenith.Declination, ra, dec), 0.0, 0.3);

            // On the horizon it is lowered by its parallax (0.99 deg that night)
            ObsSite.Latitude = dec - 90.0;
            Moon horizon = new Moon(SkyMath.Earth, t);
            // Latitude dec − 90 puts the Moon 90 degrees from the zenith; the offset is measured
            // from the zenith place, not from the series place.
            Assert.InRange(SkyMath.SphDist(zenith.RightAscension, zenith.Declination, horizon.RightAscension, horizon.Declination), 0.95, 1.03);
        }
    }
}
