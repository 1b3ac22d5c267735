/*
 * Runs the Scheduler as a separate simulated process on a copied install and checks that the
 * Browser, started in this domain, shows the plan status the Scheduler reports. The test seeds one
 * plan through its own connection and writes a simulation profile. It then starts the Scheduler
 * under the same registry folder and polls its remoting endpoint until the endpoint reports this
 * install's web document root. Finally it starts the Browser and keeps asking the simulated
 * sequencer to start the dispatcher until the plan's tree icon changes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using ALRINO.Scheduler;
using Xunit;

namespace ALRINO.Scheduler.Tests
{
    public class LiveTests
    {
        /// <summary>
        /// A remoting proxy for the Scheduler's IPC endpoint; getting it makes no connection, so a
        /// missing server shows only on the first member call, which the wait loop below catches.
        /// </summary>
        private static ISchedulerRemote Scheduler()
        {
            return (ISchedulerRemote)Activator.GetObject(typeof(ISchedulerRemote), "ipc://ACPSchedulerIpc/SchedulerRemote");
        }

        [Fact]
        public void Tree_FollowsTheSchedulersChanges()
        {
            using (Install inst = new Install())
            {
                // One pending plan near the meridian at the simulated clock's start (at the equator)
                Database db = inst.Db;
                db.CurrentUser = new User("Alice", db).ID;
                Project r = db.AddNewProject();
                r.Name = "Stars";
                r.Disabled = false;  // a new project starts paused: resumed, as a user would
                r.Update();
                Plan p = db.AddNewPlan(r.ID);
                p.Name = "Leo";
                p.Update(false);
                Observation o = db.AddNewObservation(p.ID);
                o.RA = 11.8;
                o.Update(false);
                db.AddNewImage(o.ID).Update(false);

                // A free port for the simulated sequencer's web server, which the dispatch loop
                // below requests /startdisp from.
                int port = TestInstall.FreePort();
                ALRINO.Profile.Xml prof = TestInstall.Simulation(inst.Dir, port, "20-Mar-2024 00:00:00");
                prof.SetValue("engine", "daylight dispatch", true);
                prof.SetValue("sim sequencer", "web doc root", inst.Dir);

                ProcessStartInfo si = new ProcessStartInfo("mono", "\"" + Path.Combine(inst.Dir, "Scheduler.exe") + "\" /simulate");
                si.UseShellExecute = false;
                si.WorkingDirectory = inst.Dir;
                // The child reads the same registry folder as this domain, so both find the copied
                // install.
                si.EnvironmentVariables["MONO_REGISTRY_PATH"] = Install.Reg;
                using (Process sch = Process.Start(si))
                {
                    try
                    {
                        // Up to 60 tries, one a second; a WebDocRoot equal to this install's
                        // folder shows the endpoint belongs to this run's Scheduler and not to one
                        // already serving that name.
                        for (int n = 0; n < 60 && !sch.HasExited; n++)
                        {
                            try { if (Scheduler().WebDocRoot == inst.Dir) break; }
                            catch (Exception) { }
                            Thread.Sleep(1000);
                        }
                        // A child that exited during the wait is reported as a clash over the IPC
                        // name.
                        Assert.False(sch.HasExited, "another Scheduler serves ipc://ACPSchedulerIpc");

                        // The Browser subscribes at its start; the dispatcher then runs the plan
                        inst.Start();
                        Assert.EndsWith("Dynamic display from Scheduler enabled", Ui.Get<StatusBar>("statusBar").Text);
                        TreeNode leo = Ui.Node("Stars", "Leo");
                        // The plan shows image 0 before any run and should reach 1 once the
                        // Scheduler reports it completed.
                        Assert.Equal(0, leo.ImageIndex);
                        // Up to 120 tries, one a second; each request asks the simulated sequencer
                        // to start the dispatcher, and requests refused before its web server is
                        // up are ignored.
                        for (int n = 0; n < 120 && leo.ImageIndex != 1; n++)
                        {
                            try { new WebClient().DownloadString("http://localhost:" + port + "/startdisp"); }
                            catch (WebException) { }
                            Thread.Sleep(1000);
                        }
                        Assert.Equal(1, leo.ImageIndex);		// completed, as the Scheduler reported it
                        Assert.Equal(Plan.StatusValue.Completed, ((Plan)leo.Tag).Status);
                    }
                    finally
                    {
                        // Runs whether or not an assertion failed, and waits for the exit before
                        // the outer using disposes the install and deletes its folder.
                        if (!sch.HasExited) sch.Kill();
                        sch.WaitForExit();
                    }
                }
            }
        }
    }
}
