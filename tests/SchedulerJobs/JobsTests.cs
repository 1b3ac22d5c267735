/*
 * Tests of each Scheduler job, driven through a Run object created with the simulated clock's
 * start time. A test edits run.Profile and adds plans before Start, then waits on log lines and
 * calls Close, and finally checks the log order with InOrder, counts lines, or reads the database.
 * Send, ReceiveMail and Commit act as outside parties: Send is an HTTP client that returns status
 * codes even for error replies, ReceiveMail is a one-message SMTP server, and Commit is the
 * installer's commit step run directly.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using Xunit;

namespace ALRINO.Scheduler.Tests
{
    // Each job of the Scheduler from the program's start, on the simulator sequencer at a site on
    // the equator (sunset about 18:10 UTC, sunrise about 06:00; the local sidereal time is about
    // 10h at 22:00 UTC in these nights)
    public class JobsTests
    {
        /// <summary>
        /// Returns the status code of any reply; HttpWebRequest throws for error statuses, and the
        /// filter catches only exceptions that carry a response, so a refused connection still
        /// fails the test.
        /// </summary>
        static HttpStatusCode Send(string method, string url)
        {
            HttpWebRequest q = (HttpWebRequest)WebRequest.Create(url);
            q.Method = method;
            // Declares an empty body, since no request stream is ever written.
            if (method == "POST")
                q.ContentLength = 0;
            try
            {
                using (HttpWebResponse r = (HttpWebResponse)q.GetResponse())
                    return r.StatusCode;
            }
            catch (WebException e) when (e.Response != null)
            {
                // Error replies such as the 404 for "/start" come back through here.
                return ((HttpWebResponse)e.Response).StatusCode;
            }
        }

        [Fact]
        public void HttpCommands_DriveTheDispatcher()
        {
            // 22:00 UTC is after sunset at the equator site, per the times above.
            using (Run run = new Run("20-Mar-2024 22:00:00"))
            {
                // After Start(false) the first /startdisp below is what starts the dispatcher, as
                // its reply shows.
                run.Start(false);
                string url = "http://localhost:" + run.Port;
                Assert.Equal("Dispatcher has been started.", run.Get("/startdisp"));
                run.WaitLog("++ Observatory Startup ++");     // night: the dispatcher starts the observatory
                // A second start or stop only reports the current state.
                Assert.Equal("Dispatcher already running", run.Get("/startdisp"));
                Assert.Equal("Dispatcher has been interrupted", run.Get("/interrupt"));
                run.WaitLog("**DISPATCHER INTERRUPT LEVEL 1 RECEIVED**");
                Assert.Equal("Dispatcher has been interrupted, and all running Plans were stopped/failed.", run.Get("/intstoprunning"));
                run.WaitLog("**DISPATCHER INTERRUPT LEVEL 2 RECEIVED**");
                Assert.Equal("Dispatcher has been stopped.", run.Get("/stopdisp"));
                Assert.Equal("Dispatcher already stopped.", run.Get("/stopdisp"));

                // Exact paths, GET only (HEAD answers empty), and from this machine's own address only
                Assert.Equal(HttpStatusCode.NotFound, Send("GET", url + "/start"));
                // The query string also gives 404, so the path match includes it.
                Assert.Equal(HttpStatusCode.NotFound, Send("GET", url + "/startdisp?now"));
                // HEAD on a valid command answers 204.
                Assert.Equal(HttpStatusCode.NoContent, Send("HEAD", url + "/startdisp"));
                Assert.Equal(HttpStatusCode.MethodNotAllowed, Send("POST", url + "/startdisp"));
                Assert.Equal(HttpStatusCode.Forbidden, Send("GET", "http://127.0.0.2:" + run.Port + "/startdisp"));
                // None of the refused requests changed the dispatcher's state.
                Assert.Equal("Dispatcher already stopped.", run.Get("/stopdisp"));
                run.Close();
            }
        }

        [Fact]
        public void Night_StartupFlatsFocusCalFramesShutdown()
        {
            // 16:30 UTC is before sunset near 18:10, so the run covers dusk through dawn.
            using (Run run = new Run("20-Mar-2024 16:30:00"))
            {
                run.Profile.SetValue("engine", "wake interval", 600);
                run.Profile.SetValue("engine", "dusk flats", true);
                run.Profile.SetValue("engine", "dawn flats", true);
                run.Profile.SetValue("engine", "dawn calframes", true);
                // The log lines below show the first value is the wait after the first focus and
                // the second value the wait after the next.
                run.Profile.SetValue("engine", "periodic autofocus interval", "7200|36000");
                run.Profile.SetValue("sim sequencer", "has dome", true);
                run.Start();
                run.WaitLog("[sim] Shutdown the observatory.", 300);
                run.Close();
                // InOrder matches the lines in sequence, so the two Auto Focus headers must each
                // be found in turn.
                run.InOrder("++ Observatory Startup ++", "[sim] Open the observatory dome/roof",
                    "Observatory startup succeeded, and dome opened successfully",
                    "++ Dusk Sky Flats ++", "[sim] Dusk sky flat acquisition would now occur",
                    "++ Auto Focus ++", "Next periodic autofocus ASAP after 7200sec.",
                    "++ Auto Focus ++", "Next periodic autofocus ASAP after 36000sec.",
                    "++ Dawn Flats ++", "[sim] Dawn sky flat acquisition would now occur",
                    "[sim] Close the observatory dome/roof",
                    "++ Morning Cal Frames ++", "[sim] Calibration frame acquisition would start now",
                    "-- Observatory Shutdown --", "[sim] Shutdown the observatory.");
                // The second focus comes at least 7200 s after the first, so the 36000 s (10 h)
                // wait after it ends past the sunrise near 06:00, and no third focus runs.
                Assert.Equal(2, run.Count("[sim] AutoFocus would start now"));
                // A file the simulated sequencer writes in the install folder.
                Assert.True(File.Exists(Path.Combine(run.Dir, "SimLastAFTime.txt")));
            }
        }

        [Fact]
        public void UnsafeWeather_StopsDispatchingAndResubmitsThePlan()
        {
            using (Run run = new Run("20-Mar-2024 22:00:00"))
            {
                // Each image starts with an autofocus, which takes a few seconds
                Plan P = run.AddPlan("Wet", 2, 60, 10.0, (p, o) => o.AutoFocus = true);
                run.Start();
                // Waiting for the first autofocus makes sure acquisition is under way when the
                // weather turns.
                run.WaitLog("[sim] AutoFocus would start now");
                // The file in the install folder makes the simulated weather unsafe; Close
                // releases the handle at once.
                File.Create(Path.Combine(run.Dir, "WeatherUnsafe")).Close();
                run.WaitLog("-- Weather Unsafe --");
                for (int n = 0; n < 150 && (P = run.Plan(P.ID)).Status != Plan.StatusValue.Pending; n++)  // up to 30 s for the resubmission
                    Thread.Sleep(200);
                Assert.Equal(Plan.StatusValue.Pending, P.Status);
                // One resubmission so far.
                Assert.Equal(1, P.RetryCount);
                // Removing the file makes the weather safe again, which leads to a new startup and
                // a second acquisition.
                File.Delete(Path.Combine(run.Dir, "WeatherUnsafe"));
                run.WaitLog("Plan Wet completed successfully.");
                run.Close();
                run.InOrder("Acquire data for Observation Wet obs",
                    "[sim] ABORT: Acquisition process was interrupted by weather unsafe.",
                    "(Plan Wet will be resubmitted in its entirety.",
                    "[sim] == WEATHER SAFETY SCRIPT ==", "-- Weather Unsafe --",
                    "++ Weather Safe ++", "++ Observatory Startup ++",
                    "Acquire data for Observation Wet obs", "Plan Wet completed successfully.");
                // One acquisition before the abort and one after the weather turns safe.
                Assert.Equal(2, run.Count("Acquire data for Observation Wet obs"));    // none while unsafe
            }
        }

        [Fact]
        public void AcpSequencer_AttachesToItsStandInAndIsSentTheObservation()
        {
            // Midnight with daylight dispatch enabled.
            using (Run run = new Run("20-Mar-2024 00:00:00"))
            {
                run.Profile.SetValue("engine", "daylight dispatch", true);
                run.Profile.SetValue("logger", "level", (int)LogLevel.Debug);
                // A version value in the sequencer's registry key; removed in finally so later
                // tests don't find it.
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"Software\Telvetia\ACP"))
                    k.SetValue("ver", "9.1.0");     // as ACP's installer leaves it
                try
                {
                    Plan P = run.AddPlan("Acp", 1, 60, 11.8);
                    run.Start(false, false);
                    run.WaitLog("++ Weather Safe ++");     // attached: the dispatcher follows ACP's from here
                    Assert.Equal("Dispatcher has been started.", run.Get("/startdisp"));
                    run.WaitLog("ACP data acquisition failed", 120);
                    // Shows the sequencer was attached without error; only the script run failed.
                    Assert.DoesNotContain("Failed to start ACP sequencer", run.Log);
                    run.InOrder("Attach ACP sequencer", "Send Observation Acp obs to ACP Sequencer",
                        "Loaded " + Path.Combine(run.Dir, "AcquireScheduler.vbs") + " successfully");
                    // The stand-in has no script host: the observation fails as the sequencer gives it
                    Database db = run.Connect();
                    // Observations is not generic, hence the cast.
                    Assert.Equal("Run failed for unknown reason", ((Observation)db.Plan(P.ID).Observations[0]).FailureReason);
                    db.Disconnect();
                }
                finally
                {
                    Registry.LocalMachine.DeleteSubKey(@"Software\Telvetia\ACP");
                }
            }
        }

        [Fact]
        public void TimedPlan_RunsAtItsTimeAndAgainNextNightInMonitorMode()
        {
            DateTime at = new DateTime(2024, 3, 20, 23, 0, 0);
            using (Run run = new Run("20-Mar-2024 21:00:00"))
            {
                run.Profile.SetValue("engine", "wake interval", 300);
                run.Profile.SetValue("sim sequencer", "sunrise stop", false);   // on to the next night
                // Monitored till its Latest time; and one whose Latest time is this night's
                Plan P = run.AddPlan("Timed", 1, 60, 11.0, (p, o) =>
                {
                    // Timed: earliest 23:00, latest three days later, monitor interval 1, so it is
                    // resubmitted for the next night.
                    p.RunAtTime = true;
                    p.Earliest = at;
                    p.Latest = at.AddDays(3);
                    p.MonitorInterval = 1;
                });
                Plan Once = run.AddPlan("Once", 1, 60, 11.0, (p, o) =>
                {
                    // Once: a window from 23:10 to 23:40, which has passed when monitor mode would
                    // resubmit it.
                    p.RunAtTime = true;
                    p.Earliest = at.AddMinutes(10);
                    p.Latest = at.AddMinutes(40);
                    p.MonitorInterval = 1;
                });
                run.Start();
                // The 2 asks for the second completion line, one for each night.
                run.WaitLog("Plan Timed completed successfully.", 120, 2);
                run.Close();
                run.InOrder("Plan Timed is fixed-time and has been started on time.", "Plan Timed completed successfully.",
                    "Plan Once completed successfully.",
                    "Plan Timed has Monitor Mode. Time to resubmit it.",
                    "and it is a fixed time plan, so the start time was advanced by 1 days.",
                    "Plan Timed is fixed-time and has been started on time.", "Plan Timed completed successfully.");
                Database db = run.Connect();
                P = db.Plan(P.ID);
                // Advanced by exactly one day, from 23:00 on the 20th to 23:00 on the 21st.
                Assert.Equal(at.AddDays(1), P.StartTime);
                // The observation must start within 5 minutes of the new start time.
                Assert.InRange(((Observation)P.Observations[0]).StartTime, at.AddDays(1), at.AddDays(1).AddMinutes(5));
                db.Disconnect();
                Assert.Contains("**Plan Once has Monitor Mode but its Latest Time has been passed. Disabling Monitor Mode.", run.Log);
                Assert.Equal(1, run.Count("Plan Once completed successfully."));
                // Monitor mode is turned off in the database as well as in the log.
                Assert.Equal(0, run.Plan(Once.ID).MonitorInterval);
            }
        }

        // A local SMTP server for one message: the client's side of the talk
        static string ReceiveMail(TcpListener l)
        {
            // Accepts one connection and answers 250 to every command except DATA and QUIT; DATA
            // gets 354, the message lines until a lone "." are collected, then 250; QUIT gets 221
            // and ends the talk. The full text is returned.
            using (TcpClient c = l.AcceptTcpClient())
            {
                StreamReader r = new StreamReader(c.GetStream());
                StreamWriter w = new StreamWriter(c.GetStream());
                // Each reply must go out before the next command is read, or both sides wait.
                w.AutoFlush = true;
                // SMTP lines end with CR LF.
                w.NewLine = "\r\n";
                w.WriteLine("220 localhost");
                string all = "", line;
                while ((line = r.ReadLine()) != null)
                {
                    // Commands are kept, so the asserts can see the sender and recipients.
                    all += line + "\n";
                    if (line.StartsWith("DATA"))
                    {
                        w.WriteLine("354 Go ahead");
                        while ((line = r.ReadLine()) != ".")
                            all += line + "\n";
                        w.WriteLine("250 Queued");
                    }
                    else if (line.StartsWith("QUIT"))
                    {
                        w.WriteLine("221 Bye");
                        break;
                    }
                    else
                        w.WriteLine("250 OK");
                }
                return all;
            }
        }

        [Fact]
        public void Email_StartupNoticeReachesTheMailServer()
        {
            // Port 0 lets the system pick a free port, read back from LocalEndpoint below.
            TcpListener smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            // The server runs on a task from before the Scheduler starts, so its connection is
            // accepted whenever it comes.
            Task<string> mail = Task.Run(() => ReceiveMail(smtp));
            using (Run run = new Run("20-Mar-2024 22:00:00"))
            {
                run.Profile.SetValue("email alerts", "enable emails", true);
                run.Profile.SetValue("email alerts", "mail server", "127.0.0.1:" + ((IPEndPoint)smtp.LocalEndpoint).Port);
                run.Profile.SetValue("email alerts", "transport security", "None");
                // The list keeps the profile's default placeholder next to a real recipient; the
                // asserts show only the real one gets a recipient command.
                run.Profile.SetValue("email alerts", "to address", "your@address.here, observer@example.org");   // the default left in the list
                run.Start();
                // The startup mail must arrive within 60 seconds.
                Assert.True(mail.Wait(60000), "No mail");
                run.Close();
            }
            smtp.Stop();
            // Checks the fixed sender address.
            Assert.Contains("MAIL FROM:<acpscheduler@noreply.com>", mail.Result);
            Assert.Contains("RCPT TO:<observer@example.org>", mail.Result);
            Assert.DoesNotContain("your@address.here", mail.Result);
            Assert.Contains("Subject: [Simulated Observatory] ACPS Startup", mail.Result);
            Assert.Contains("Observatory startup succeeded", mail.Result);
            Assert.Contains("Scheduler Engine Log:", mail.Result);
        }

        [Fact]
        public void Exit_BacksUpTheDatabase()
        {
            using (Run run = new Run("20-Mar-2024 12:00:00"))
            {
                Plan P = run.AddPlan("Kept", 1, 10, 0.0);
                // Started and closed at once; the backup is made on exit.
                run.Start();
                run.Close();
                Assert.Contains("Requested shutdown of scheduler", run.Log);
                string db = Path.Combine(run.Dir, "SchedulerData.mdb"), backup = Path.Combine(run.Dir, "SchedulerData.backup.mdb");
                // The backup is a byte-for-byte copy of the database.
                Assert.Equal(File.ReadAllBytes(db), File.ReadAllBytes(backup));
                File.Delete(db);
                // Putting the backup in the database's place and reading the plan back shows it is
                // usable.
                File.Move(backup, db);
                Assert.Equal("Kept", run.Plan(P.ID).Name);
            }
        }

        // The commit action as installutil runs it, with the install folder in the context parameter
        // "name" (Mono's installutil passes no parameters, and its parser keeps the '/' in the key)
        static void Commit(string dir, string box)
        {
            SecAdjustForUac.Installer1 inst = new SecAdjustForUac.Installer1();
            // The folder gets a trailing separator.
            inst.Context = new InstallContext(null, new string[] { "name=" + dir + Path.DirectorySeparatorChar });
            Hashtable state = new Hashtable();
            // Install fills the state table, and Commit gets the same table, as the Installer
            // protocol requires.
            inst.Install(state);
            // Commit can open a box that blocks it, so it runs on its own task.
            Task commit = Task.Run(() => inst.Commit(state));
            if (box != null)
                for (int n = 0; n < 100 && X11.Close(box) == 0; n++)
                    Thread.Sleep(100);
            // WaitAny returns 0 if the commit ended within 60 seconds and −1 on timeout.
            Assert.Equal(0, Task.WaitAny(new Task[] { commit }, 60000));     // no box left open
            // GetResult rethrows the commit's own exception rather than an AggregateException, so
            // the InstallException check below works.
            commit.GetAwaiter().GetResult();
        }

        [Fact]
        public void InstallerCommit_MakesTheDatabaseFromTheTemplate()
        {
            using (Run run = new Run("20-Mar-2024 12:00:00"))
            {
                string db = Path.Combine(run.Dir, "SchedulerData.mdb");
                // With the database gone, the commit must make it from the template.
                File.Delete(db);
                Commit(run.Dir, "Important!");
                Assert.Equal(File.ReadAllBytes(Path.Combine(run.Dir, "Empty SchedulerData.mdb")), File.ReadAllBytes(db));
                // All users may add files to the install folder (the database's lock file) but replace no other's, such as Scheduler.exe
                System.Diagnostics.Process stat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("stat", "-c %A " + run.Dir) { UseShellExecute = false, RedirectStandardOutput = true });
                Assert.EndsWith("rwt", stat.StandardOutput.ReadToEnd().Trim());

                // A database that is there is kept, without a word; a folder that isn't there fails the commit
                File.WriteAllText(db, "kept");
                Commit(run.Dir, null);
                Assert.Equal("kept", File.ReadAllText(db));
                // A folder with "-none" appended does not exist.
                Assert.Throws<InstallException>(() => Commit(run.Dir + "-none", null));
            }
        }
    }
}
