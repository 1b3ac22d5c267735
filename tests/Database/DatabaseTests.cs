/*
 * Tests the Database layer against a fresh copy of the empty template database in a temporary
 * folder, which the HKLM InstallPath value points to. TestDb saves that value, sets it for the run
 * and then restores or deletes it on Dispose, so each test must dispose its TestDb. It also
 * connects without constraints and sets a current user. Tests that use constraints call Plugin,
 * which creates the extension table and writes an empty file in the plug-in folder, and then call
 * Connect. Each case builds projects, plans, observations and images through the Database API,
 * then reads them back as objects or with raw SQL.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using ALRINO.Scheduler;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALRINO.Scheduler.Tests
{
    // A fresh database from the build's template in a temporary install folder, connected as the programs do
    public sealed class TestDb : IDisposable
    {
        /// <summary>
        /// The key whose InstallPath value points at this test's folder while the object lives.
        /// </summary>
        private const string Key = @"Software\Telvetia\ACP Scheduler";
        public readonly Database DB = new Database();
        /// <summary>
        /// A new GUID per instance keeps each test's folder apart.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "dbtest-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The InstallPath found before the test, or null when there was none; Dispose puts it
        /// back.
        /// </summary>
        private readonly object m_Old;

        public TestDb()
        {
            string bin = Path.GetDirectoryName(typeof(TestDb).Assembly.Location);
            // Made empty; Plugin writes its files into it.
            Directory.CreateDirectory(Path.Combine(Dir, "ConstraintPlugIns"));
            // The template lies three levels above the test binaries' folder, under install.
            File.Copy(Path.Combine(bin, "../../../install/Empty SchedulerData.mdb"), Path.Combine(Dir, "SchedulerData.mdb"));
            // CreateSubKey opens the key when it exists and creates it otherwise, so the first run
            // on a machine works too.
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Key))
            {
                m_Old = k.GetValue("InstallPath");
                k.SetValue("InstallPath", Dir);
            }
            // Connects without constraint tables, so the constructor works before any Plugin call;
            // tests that add plug-ins call Connect afterwards.
            DB.ConnectNoConstraints();
            // Making the user by name finds an existing one instead of adding a duplicate, as the
            // second test checks.
            DB.CurrentUser = new User("Tester", DB).ID;
        }
        public void Dispose()
        {
            // Disconnects before the folder holding the database file is deleted.
            DB.Disconnect();
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Key))
            {
                // With false, DeleteValue does not throw if the value is already gone.
                if (m_Old == null) k.DeleteValue("InstallPath", false); else k.SetValue("InstallPath", m_Old);
            }
            Directory.Delete(Dir, true);
        }

        // A plan of n observations with one image set each
        public Plan NewPlan(string name, int n, Project r = null)
        {
            // Without r, each call makes a new project, so plans from separate calls share a
            // project only when r is passed.
            r = r ?? DB.AddNewProject();
            Plan p = DB.AddNewPlan(r.ID);
            p.Name = name;
            p.Update(false);
            for (int i = 0; i < n; i++)
            {
                Observation o = DB.AddNewObservation(p.ID);
                o.Name = name + " obs " + i;
                o.Update(false);
                // One image per observation, as later Images[0] lookups expect.
                DB.AddNewImage(o.ID);
            }
            // Read back by ID, so the plan returned holds the stored values.
            return DB.Plan(p.ID);
        }
        public object Scalar(string sql)
        {
            // Runs raw SQL on the connection's shared command, used here for Count(*) queries and
            // an UPDATE.
            DB.Command.CommandText = sql;
            return DB.SafeExecuteScalar(DB.Command);
        }
        public void Plugin(string name, string spec)
        {
            // The spec lists name=type pairs separated by commas, e.g.
            // EastLimit=double,WestLimit=double.
            DB.CreateExtensionTable(name, spec);
            // An empty file named after the plug-in, e.g. HourAngleConstraint.dll.
            File.WriteAllText(Path.Combine(Dir, "ConstraintPlugIns", name + "Constraint.dll"), "");
        }
    }

    public class DatabaseTests
    {
        [Fact]
        public void Connect_ReadsVersion_AndRefusesADatabaseOlderThan27()
        {
            using (TestDb t = new TestDb())
            {
                // The template carries version 2.7; lowering it to 2.6 makes the next connection
                // fail with the mismatch message.
                Assert.Equal(2.7f, t.DB.Version);
                Assert.Contains("SchedulerData.mdb", t.DB.DatabaseFileName);
                t.Scalar("UPDATE Constants SET Version = 2.6;");
                // A new Database rather than t.DB, so the version is read again from the file.
                Exception e = Assert.Throws<Exception>(() => new Database().ConnectNoConstraints());
                Assert.Equal("Database version mismatch", e.Message);
            }
        }

        [Fact]
        public void AddAndUpdate_ObjectsReadBackWithTheirValues()
        {
            using (TestDb t = new TestDb())
            {
                // Making the user by name again yields the same ID.
                Assert.Equal(t.DB.CurrentUser, new User("Tester", t.DB).ID);  // found by name, not added again
                Project r = t.DB.AddNewProject();
                Assert.Equal("New Project", r.Name);
                // Both kinds of quote test that text survives the SQL round trip unchanged.
                r.Observers = "O'Brien \"Jr\"";
                r.Update();
                Plan p = t.DB.AddNewPlan(r.ID);
                DateTime when = new DateTime(2024, 3, 1, 20, 30, 15);
                p.Earliest = when;
                p.BasePriority = 7;
                p.Priority = 2.5;
                p.RunAtTime = true;
                p.Update(true);
                Observation o1 = t.DB.AddNewObservation(p.ID), o2 = t.DB.AddNewObservation(p.ID);
                o1.RA = 12.5;
                o1.Update(true);
                Image i = t.DB.AddNewImage(o1.ID);
                i.ExposureInterval = 30.5f;
                i.Filter = "V";
                i.Update(true);

                Assert.Equal("O'Brien \"Jr\"", t.DB.Project(r.ID).Observers);
                Plan p2 = t.DB.Plan(p.ID);
                // Earliest was set, so it reads back valid; Latest never was.
                Assert.True(p2.EarliestValid && !p2.LatestValid);
                Assert.Equal(when, p2.Earliest);
                Assert.Equal(7, p2.BasePriority);
                Assert.Equal(2.5, p2.Priority);
                Assert.True(p2.RunAtTime);
                Assert.Equal(Plan.StatusValue.Pending, p2.Status);
                Assert.Equal(12.5, t.DB.Observation(o1.ID).RA);
                // Sequences follow insertion order from 0, and only the second observation gets
                // the 600 s gap and 180 s tolerance defaults.
                Assert.Equal(new short[] { 0, 1 }, new[] { o1.Sequence, o2.Sequence });
                Assert.Equal(new[] { 0, 600, 180 }, new[] { o1.TimeFromPrevious, o2.TimeFromPrevious, o2.TimingTolerance });
                Assert.Equal(1, o2.SetCount);
                Image i2 = t.DB.Image(i.ID);
                Assert.Equal(30.5f, i2.ExposureInterval);
                Assert.Equal("V", i2.Filter);
                Assert.Equal(new short[] { 1, 1 }, new[] { i2.Binning, i2.RepeatCount });
                // One repeat of the 30.5 s exposure reads back as 30 whole seconds; o2 has no
                // images, so 0.
                Assert.Equal(30, t.DB.Observation(o1.ID).TotalImageTime);
                Assert.Equal(0, o2.TotalImageTime);
                Assert.Equal(2, p2.ObservationCount);
            }
        }

        [Fact]
        public void Duplicate_CopiesThePlanDeep_WithNumberedNames()
        {
            using (TestDb t = new TestDb())
            {
                Plan p = t.NewPlan("M31", 2);
                Plan d1 = p.Duplicate(), d2 = p.Duplicate();
                // Each duplicate gets the next number: the first copy is M31 (1), the second M31
                // (2).
                Assert.Equal(new[] { "M31 (1)", "M31 (2)" }, new[] { d1.Name, d2.Name });
                // Copies start disabled, whatever the original's status.
                Assert.Equal(Plan.StatusValue.Disabled, d1.Status);
                ArrayList obs = d1.Observations;
                Assert.Equal(2, obs.Count);
                Assert.Equal("M31 obs 1", ((Observation)obs[1]).Name);
                Assert.Single(((Observation)obs[1]).Images);
                // The original plus its two copies, all in the one project.
                Assert.Equal(3, t.DB.Project(p.ProjectID).Plans.Count);
                Plan m3 = t.NewPlan("M3", 0, t.DB.Project(p.ProjectID));
                // Numbering is per base name, so M3 starts at (1) even though M31's copies exist.
                Assert.Equal("M3 (1)", m3.Duplicate().Name);    // the copies of M31 are not counted
            }
        }

        [Fact]
        public void ConstraintValues_AreSavedUnderACommaDecimalCulture()
        {
            // Saved outside the using, so the finally can restore it before the read-back.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            using (TestDb t = new TestDb())
            {
                t.Plugin("HourAngle", "EastLimit=double,WestLimit=double");
                t.DB.Connect();
                Observation o = t.NewPlan("A", 1).FirstObservation;
                // Under German formatting -1.5 prints as -1,5, so reading back -1.5 and 3.5 shows
                // that the insert and the update both stored the values right.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    o.Constraints["HourAngle"].ParamValue[0] = -1.5;
                    o.Constraints["HourAngle"].ParamValue[1] = 2.5;
                    o.Update(true);     // inserts the row
                    o.Constraints["HourAngle"].ParamValue[1] = 3.5;
                    o.Update(true);     // updates it
                }
                finally
                {
                    // Restored before the assertion, so the read-back runs in the saved culture.
                    Thread.CurrentThread.CurrentCulture = saved;
                }
                Assert.Equal(new object[] { -1.5, 3.5 }, t.DB.Observation(o.ID).Constraints["HourAngle"].ParamValue);
            }
        }

        [Fact]
        public void Delete_CascadesDown_AndResequences()
        {
            using (TestDb t = new TestDb())
            {
                t.Plugin("HourAngle", "EastLimit=double,WestLimit=double");
                t.DB.Connect();
                Plan p = t.NewPlan("A", 3);
                ArrayList obs = p.Observations;
                Observation first = (Observation)obs[0];
                first.Constraints["HourAngle"].ParamValue[0] = -1.0;
                first.Constraints["HourAngle"].ParamValue[1] = 1.0;
                first.Update(true);
                // The constraint row exists once its values were set and the observation updated.
                Assert.Equal(1, t.Scalar("SELECT Count(*) FROM HourAngle_Constraint;"));

                t.DB.DeleteObservation(first);
                obs = p.Observations;
                // After the first of three is deleted, the rest are renumbered 0 and 1, and the
                // new first has no gap from a previous one.
                Assert.Equal(new short[] { 0, 1 }, new[] { ((Observation)obs[0]).Sequence, ((Observation)obs[1]).Sequence });
                Assert.Equal(0, ((Observation)obs[0]).TimeFromPrevious);
                // The deleted observation's constraint row went with it.
                Assert.Equal(0, t.Scalar("SELECT Count(*) FROM HourAngle_Constraint;"));
                Observation o = (Observation)obs[0];
                Image extra = t.DB.AddNewImage(o.ID);
                t.DB.DeleteImage((Image)o.Images[0]);
                // Deleting the first image moves the added one down to sequence 0.
                Assert.Equal(0, t.DB.Image(extra.ID).Sequence);

                // Deleting the current user removes their projects, plans, observations and images
                // along with them.
                t.DB.DeleteUser(t.DB.User(t.DB.CurrentUser));
                Assert.Empty(t.DB.Plans());
                Assert.Equal(0, t.Scalar("SELECT Count(*) FROM Image_;"));
                Assert.Equal(0, t.Scalar("SELECT Count(*) FROM Observation;"));
            }
        }

        [Fact]
        public void Transaction_RollbackUndoes_CommitKeeps()
        {
            using (TestDb t = new TestDb())
            {
                Project r = t.DB.AddNewProject();
                t.DB.BeginTransaction();
                t.DB.AddNewPlan(r.ID);
                // A second Begin while one is open throws; the rollback then discards the plan
                // added inside.
                Assert.Throws<ApplicationException>(() => t.DB.BeginTransaction());
                t.DB.RollbackTransaction();
                Assert.Empty(r.Plans);
                t.DB.BeginTransaction();
                t.DB.AddNewPlan(r.ID);
                t.DB.CommitTransaction();
                // The plan added between Begin and Commit is kept.
                Assert.Single(r.Plans);
            }
        }

        [Fact]
        public void ResubmitAndDisable_ResetThePlanTree()
        {
            using (TestDb t = new TestDb())
            {
                Plan p = t.NewPlan("B", 1);
                Observation o = p.FirstObservation;
                Image i = (Image)o.Images[0];
                p.Status = Plan.StatusValue.Completed;
                p.CompletionTime = DateTime.UtcNow;
                p.Update(true);
                o.Status = Observation.StatusValue.Completed;
                o.SetsCompleted = 1;
                o.Update(true);
                i.Status = Image.StatusValue.Completed;
                i.Update(true);
                // With plan, observation and image all completed there is no next observation;
                // Resubmit resets all three, so it is next again with no sets done.
                Assert.Null(p.NextObservation);

                p.Resubmit();
                Assert.Equal(Plan.StatusValue.Pending, p.Status);
                Assert.False(p.CompletionTimeValid);
                Assert.Equal(o.ID, p.NextObservation.ID);
                Assert.Equal(0, p.NextObservation.SetsCompleted);
                Assert.Equal(Image.StatusValue.Pending, t.DB.Image(i.ID).Status);

                p.Disable();
                Assert.Equal(Plan.StatusValue.Disabled, p.Status);
                // Disable also writes the status to the database, as the fresh read shows.
                Assert.Equal(Plan.StatusValue.Disabled, t.DB.Plan(p.ID).Status);
            }
        }

        [Fact]
        public void SchedulingQueries_SelectWhatTheEngineAsksFor()
        {
            using (TestDb t = new TestDb())
            {
                DateTime now = new DateTime(2024, 5, 1, 22, 0, 0);
                // ready gets its own project, which is resumed below; running is put into paused's
                // project, which stays paused.
                Plan ready = t.NewPlan("ready", 1), paused = t.NewPlan("paused", 1), running = t.NewPlan("running", 1, t.DB.Project(paused.ProjectID));
                Project pr = ready.Project;
                pr.Disabled = false;  // resumed; a new project starts paused, as "paused" stays
                pr.Update();
                running.Status = Plan.StatusValue.Running;
                running.Update(true);
                Observation ro = running.FirstObservation;
                ro.Earliest = now;
                ro.TimingTolerance = 60;
                ro.EstimatedTime = 300;
                ro.Update(true);
                // Only ready is pending, since paused's project is paused, while the Running query
                // still finds running in that same paused project.
                Assert.Equal(new[] { ready.ID }, IDs(t.DB.Plans(Plan.StatusValue.Pending)));
                Assert.Equal(new[] { running.ID }, IDs(t.DB.Plans(Plan.StatusValue.Running)));
                Assert.Equal(1, t.DB.NumRunningPlans);
                // Unlike the pending query above, this one also lists the plan in the paused
                // project.
                Assert.Equal(new[] { ready.ID, paused.ID }, IDs(t.DB.PendingPlansWithNoTimeSpan()));

                Database.ObsNominalTimes nt = (Database.ObsNominalTimes)Assert.Single(t.DB.NominalTimesForRunningObservations());
                Assert.Equal("running", nt.PlanName);
                // Start is Earliest plus the 60 s tolerance, 22:01:00; end adds the 300 s
                // estimate, 22:06:00.
                Assert.Equal(now.AddSeconds(60), nt.StartTime);
                Assert.Equal(now.AddSeconds(360), nt.EndTime);

                // Running plans go back to pending, so none is left running.
                t.DB.MarkUncompletedPlansPending();
                Assert.Equal(0, t.DB.NumRunningPlans);

                Plan late = t.NewPlan("late", 1);
                foreach (Plan p in new[] { ready, late })
                {
                    p.Status = Plan.StatusValue.Deferred;
                    p.DeferralExpires = p == ready ? now.AddMinutes(-1) : now.AddHours(2);
                    p.UpdateStatus();
                }
                // From 21:00 the nearer deferral ends at 21:59, 59 minutes later, or 0.983 hours;
                // late's ends at midnight and is farther.
                Assert.Equal(59 / 60.0, t.DB.HoursToEarliestDeferred(now.AddHours(-1)), 3);
                // Only deferrals ended by 22:00 turn pending: ready's at 21:59 does, late's at
                // midnight does not.
                t.DB.MarkDeferredPlansPending(now);
                Assert.Equal(Plan.StatusValue.Pending, t.DB.Plan(ready.ID).Status);
                Assert.Equal(Plan.StatusValue.Deferred, t.DB.Plan(late.ID).Status);
                t.DB.MarkAllPlansPending();
                // With no deferred plan left, the answer is double.MaxValue.
                Assert.Equal(double.MaxValue, t.DB.HoursToEarliestDeferred(now));

                ready.Status = Plan.StatusValue.Completed;
                ready.CompletionTime = now.AddDays(-2);
                ready.MonitorInterval = 1;
                ready.Update(true);
                // Completed two days before now with an interval of 1, it is listed; measured from
                // 1.5 days before now, only half a day after completion, it is not.
                Assert.Equal(new[] { ready.ID }, IDs(t.DB.PlansForMonitorMode(now)));
                Assert.Empty(t.DB.PlansForMonitorMode(now.AddDays(-1.5)));
            }
        }

        [Fact]
        public void NewProject_StartsPaused_ItsPlansAreNotRunUntilResumed()
        {
            using (TestDb t = new TestDb())
            {
                Plan p = t.NewPlan("new", 1);
                Project r = p.Project;
                // New projects start paused, and their plans are not listed as pending until the
                // project is resumed.
                Assert.True(r.Disabled);
                Assert.Empty(t.DB.Plans(Plan.StatusValue.Pending));
                r.Disabled = false;
                r.Update();
                Assert.Equal(new[] { p.ID }, IDs(t.DB.Plans(Plan.StatusValue.Pending)));
            }
        }

        [Fact]
        public void NormalizePriorities_PerUser_MapsMinTo0AndMeanTo5()
        {
            using (TestDb t = new TestDb())
            {
                Plan[] a = { t.NewPlan("a1", 0), t.NewPlan("a2", 0), t.NewPlan("a3", 0) };
                // The first user's base priorities are 1, 3 and 5: per user the min of 1 maps to 0
                // and the mean of 3 to 5, so (5−1)×5/(3−1) gives 10 for the last.
                for (int i = 0; i < 3; i++) { a[i].BasePriority = (short)(1 + 2 * i); a[i].Update(false); }
                t.DB.CurrentUser = new User("Other", t.DB).ID;
                Plan b = t.NewPlan("b", 0);
                b.BasePriority = 4;
                b.Update(false);

                // Returns 2 here, one for each user whose plans were normalized.
                Assert.Equal(2, t.DB.NormalizePriorities(true));
                Assert.Equal(new[] { 0.0, 5.0, 10.0 }, Array.ConvertAll(a, p => Math.Round(t.DB.Plan(p.ID).Priority, 3)));
                // The other user's only plan has min and mean both 4, and it gets 5.
                Assert.Equal(5.0, t.DB.Plan(b.ID).Priority, 3);
                t.DB.NormalizePriorities(false);  // global: min 1, mean 3.25
                // Over 1, 3, 5 and 4 together, b maps to (4−1)×5/(3.25−1), about 6.667.
                Assert.Equal(5.0 * 3 / 2.25, t.DB.Plan(b.ID).Priority, 3);
            }
        }

        [Fact]
        public void ExportXml_ImportXml_RoundTrip()
        {
            // The writer outlives the first database, so its text can be imported into a second,
            // fresh one.
            StringWriter sw = new StringWriter();
            using (TestDb t = new TestDb())
            {
                t.Plugin("Mix", "N=integer,B=bool,S=sky,T=string(12)");
                t.DB.Connect();
                Plan p = t.NewPlan("C", 2);
                p.Description = "two <obs>";
                p.Update(false);
                Observation o = p.FirstObservation;
                Constraint c = o.Constraints["Mix"];
                // One value per declared type in spec order: integer, bool, sky as a byte and a
                // 12-character string.
                c.ParamValue[0] = 5; c.ParamValue[1] = true; c.ParamValue[2] = (byte)2; c.ParamValue[3] = "it's";
                o.Update(true);
                XmlTextWriter xw = new XmlTextWriter(sw) { Formatting = Formatting.Indented };
                xw.WriteStartElement("SchedulerData");
                t.DB.ExportXml(xw);
                xw.WriteEndElement();
                xw.Close();
            }
            using (TestDb t = new TestDb())
            {
                t.Plugin("Mix", "N=integer,B=bool,S=sky,T=string(12)");
                t.DB.Connect();
                // The display names of the declared types, in spec order.
                Assert.Equal(new[] { "Integer", "True/False", "Sky", "String" }, t.DB.ConstraintParamTypeStrings[0]);
                XmlTextReader xr = new XmlTextReader(new StringReader(sw.ToString())) { WhitespaceHandling = WhitespaceHandling.Significant };
                xr.Read();
                // Two reads: the root element, then the first User element, where ImportXml must
                // be positioned.
                xr.Read();  // the first User, as the Browser's import reads it
                User u = new User(t.DB);
                // The blank user is made current before the import, which fills in the exported
                // name.
                t.DB.CurrentUser = u.ID;
                u.ImportXml(xr);

                Assert.Equal("Tester", t.DB.User(u.ID).Name);
                Project r = (Project)Assert.Single(u.Projects);
                Assert.True(r.Disabled);
                Plan p = (Plan)Assert.Single(r.Plans);
                // The plan exported as pending comes back disabled.
                Assert.Equal(new object[] { "C", "two <obs>", Plan.StatusValue.Disabled }, new object[] { p.Name, p.Description, p.Status });
                ArrayList obs = p.Observations;
                Assert.Equal(2, obs.Count);
                Assert.Single(((Observation)obs[1]).Images);
                Constraint c = ((Observation)obs[0]).Constraints["Mix"];
                Assert.True(c.Active);
                // The string is compared after Trim, since the string(12) column can carry
                // trailing spaces.
                Assert.Equal(new object[] { 5, true, (byte)2, "it's" }, new object[] { c.ParamValue[0], c.ParamValue[1], c.ParamValue[2], ((string)c.ParamValue[3]).Trim() });
                // Only the observation whose constraint was set has it active.
                Assert.False(((Observation)obs[1]).Constraints["Mix"].Active);
            }
        }

        [Fact]
        public void SetFoldersForObject_SetsTheImageDirectoriesUnderThatObjectOnly()
        {
            using (TestDb t = new TestDb())
            {
                Plan p = t.NewPlan("D", 2), q = t.NewPlan("E", 1, t.DB.Project(p.ProjectID));
                // Applied from the project down to one observation; each call changes only the
                // images beneath its object, so later, narrower calls override earlier ones.
                t.DB.SetFoldersForObject(p.ProjectID, "Project", "proj");
                t.DB.SetFoldersForObject(p.ID, "Plan", "plan");
                t.DB.SetFoldersForObject(p.FirstObservation.ID, "Observation", "obs");
                // The folder of the first image of a plan's observation n.
                string Dir(Plan x, int n) => ((Image)((Observation)x.Observations[n]).Images[0]).Directory;
                // D's first observation took the last setting, its second kept the plan's, and E,
                // in the same project, got only the project's.
                Assert.Equal(new[] { "obs", "plan", "proj" }, new[] { Dir(p, 0), Dir(p, 1), Dir(q, 0) });
            }
        }

        private static int[] IDs(ArrayList plans)
        {
            // Plan IDs in list order, for comparing with the expected arrays.
            int[] ids = new int[plans.Count];
            for (int i = 0; i < ids.Length; i++) ids[i] = ((Plan)plans[i]).ID;
            return ids;
        }
    }
}
