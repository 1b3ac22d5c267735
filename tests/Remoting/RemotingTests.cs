using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using ALRINO.Scheduler;
using Xunit;

namespace ALRINO.Scheduler.Tests
{
    // Queues the Scheduler's change events, as the Browser's sink does
    public class ChangeSink : RemotableChangeEventSink
    {
        public readonly List<Database.ChangeEventArgs> Events = new List<Database.ChangeEventArgs>();
        protected override void InternalChangeEvent(object sender, Database.ChangeEventArgs e)
        {
            lock (Events) Events.Add(e);
        }
        public bool Saw(Database.ObjectTypeValue type, int id)
        {
            lock (Events) return Events.Exists(e => e.ObjectType == type && e.ID == id);
        }
    }

    public class RemotingTests
    {
        private static readonly string Reg = Path.Combine(Path.GetTempPath(), "remtest-reg-" + Guid.NewGuid().ToString("N"));

        // The client's channel, set up as the Browser and the receiver set up theirs
        static RemotingTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Reg);
            AppDomain.CurrentDomain.DomainUnload += delegate { if (Directory.Exists(Reg)) Directory.Delete(Reg, true); };
            BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
            provider.TypeFilterLevel = TypeFilterLevel.Full;
            IDictionary props = new Hashtable();
            props["portName"] = "RemotingTestsIpc" + Process.GetCurrentProcess().Id;
            ChannelServices.RegisterChannel(new IpcChannel(props, new BinaryClientFormatterSinkProvider(), provider), false);
        }

        private static ISchedulerRemote Connect()
        {
            return (ISchedulerRemote)Activator.GetObject(typeof(ISchedulerRemote), "ipc://ACPSchedulerIpc/SchedulerRemote");
        }

        // A copy of the install folder with a fresh database holding one pending plan, and its settings
        // (simulated clock, simulator at the equator); the Scheduler runs on it while the client works,
        // its dispatcher started through the HTTP command receiver once the client has subscribed.
        private static int RunScheduler(Action<ISchedulerRemote> client, Func<int, bool> done)
        {
            string dir = Path.Combine(Path.GetTempPath(), "remtest-" + Guid.NewGuid().ToString("N"));
            TestInstall.Copy(dir);
            int port = TestInstall.FreePort();
            ALRINO.Profile.Xml prof = TestInstall.Simulation(dir, port, "20-Mar-2024 00:00:00");
            prof.SetValue("engine", "daylight dispatch", true);
            prof.SetValue("sim sequencer", "web doc root", dir);

            Database db = new Database();
            db.ConnectNoConstraints();
            db.CurrentUser = new User("Tester", db).ID;
            Project R = db.AddNewProject();
            R.Disabled = false;  // a new project starts paused: resumed, as a user would
            R.Update();
            Plan P = db.AddNewPlan(R.ID);
            Observation O = db.AddNewObservation(P.ID);
            O.RA = 11.8;
            O.Update(false);
            db.AddNewImage(O.ID).Update(false);
            db.Disconnect();

            ProcessStartInfo si = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "Scheduler.exe") + "\" /simulate");
            si.UseShellExecute = false;
            si.WorkingDirectory = dir;
            si.EnvironmentVariables["MONO_REGISTRY_PATH"] = Reg;
            using (Process p = Process.Start(si))
            {
                try
                {
                    // The clients' probe throws until the Scheduler serves (this one: its simulator's web root);
                    // a second Scheduler on the machine can't take the service's name, and stops
                    for (int n = 0; n < 60 && !p.HasExited; n++)
                    {
                        try { if (Connect().WebDocRoot == dir) break; }
                        catch (Exception) { }
                        Thread.Sleep(1000);
                    }
                    Assert.False(p.HasExited, "another Scheduler serves ipc://ACPSchedulerIpc");
                    Assert.InRange(Connect().ClockUtcNow, new DateTime(2024, 3, 20), new DateTime(2024, 3, 21));
                    client(Connect());
                    for (int n = 0; n < 120 && !done(P.ID); n++)
                    {
                        try { new WebClient().DownloadString("http://localhost:" + port + "/startdisp"); }
                        catch (WebException) { }  // not listening yet
                        Thread.Sleep(1000);
                    }
                }
                finally
                {
                    if (!p.HasExited) p.Kill();
                    p.WaitForExit();
                    Directory.Delete(dir, true);
                }
            }
            return P.ID;
        }

        [Fact]
        public void Client_SeesClockAndPlanChangeEvents()
        {
            ChangeSink sink = new ChangeSink();
            int id = RunScheduler(r => r.OnDatabaseChange += new DatabaseChangeEventHandler(sink.RemotableChangeEvent),
                plan => sink.Saw(Database.ObjectTypeValue.Plan, plan));
            Assert.True(sink.Saw(Database.ObjectTypeValue.Plan, id));
            // With the Scheduler gone, the clients' probe fails
            Assert.ThrowsAny<Exception>(() => Connect().ClockUtcNow);
        }

        [Fact]
        public void GoneSubscriber_IsDroppedAndTheOthersAndTheEngineGoOn()
        {
            ChangeSink gone = new ChangeSink(), changes = new ChangeSink(), completions = new ChangeSink();
            int id = RunScheduler(r =>
            {
                // A Browser that has exited without unsubscribing, before one that runs
                r.OnDatabaseChange += new DatabaseChangeEventHandler(gone.RemotableChangeEvent);
                RemotingServices.Disconnect(gone);
                r.OnDatabaseChange += new DatabaseChangeEventHandler(changes.RemotableChangeEvent);
                r.OnPlanCompletion += new DatabaseChangeEventHandler(completions.RemotableChangeEvent);
            }, plan => completions.Saw(Database.ObjectTypeValue.Plan, plan));
            Assert.True(changes.Saw(Database.ObjectTypeValue.Plan, id));
            Assert.True(completions.Saw(Database.ObjectTypeValue.Plan, id));
        }
    }
}
