/*
 * Covers moving scheduler data in and out of the browser. This includes XML export and import of a
 * Project, a Plan and the whole database, RTML requests, and ACP plan text files compiled through
 * an import dialog, plus the ephemeris editor and the Plan folder command. Menus run through
 * Ui.Menu with handlers for the file dialog, the confirmation and the closing message, given in
 * the order they appear. Results are checked on the tree and on objects listed through Projects or
 * BrowserTests.FindPlan, and all files are written under the install's directory.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using ALRINO;
using ALRINO.Scheduler;
using Xunit;

namespace ALRINO.Scheduler.Tests
{
    public class ImportTests
    {
        private static ArrayList Projects(Database db, string user)
        {
            // Switches the database's CurrentUser to the named observer's ID before listing, so
            // only that observer's Projects come back. CurrentUser is left set that way
            // afterwards.
            db.CurrentUser = new User(user, db).ID;
            return db.Projects();
        }

        [Fact]
        public void ExportImport_ProjectPlanAndDatabase()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                inst.Start();
                string project = Path.Combine(inst.Dir, "galaxies.xml"), plan = Path.Combine(inst.Dir, "m31.xml"), all = Path.Combine(inst.Dir, "all.xml");

                // Alice's Galaxies, exported and imported as Bob's
                Ui.Tab(1);
                Ui.Press(Ui.Node("Galaxies"), MouseButtons.Right);
                // The export is checked only by a Project element appearing in the written file.
                Ui.Menu("mnuExportProject", Ui.File(project), Ui.Message("Project export successful."));
                Assert.Contains("<Project", File.ReadAllText(project));
                Ui.Tab(2);
                Ui.Tab(2, MouseButtons.Right);
                // Importing on the second observer's tab gives that observer a second Project, the
                // imported copy with both M31 Observations.
                Ui.Menu("mnuImportProject", Ui.File(project), Ui.Message("Import Project successful."));
                Assert.Equal(2, Ui.Node("Galaxies").Nodes.Count);
                ArrayList bobs = Projects(inst.Db, "Bob");
                Assert.Equal(2, bobs.Count);
                Assert.Equal(2, ((Plan)((Project)bobs[1]).Plans[0]).Observations.Count);

                // A Plan into another Project; a file of a later database version is refused
                Ui.Press(Ui.Node("Galaxies", "M31"), MouseButtons.Right);
                Ui.Menu("mnuExportPlan", Ui.File(plan), Ui.Message("Plan export successful."));
                Ui.Press(Ui.Node("Variables"), MouseButtons.Right);
                Ui.Menu("mnuImportPlan", Ui.File(plan), Ui.Message("successful."));
                Assert.Equal(2, Ui.Node("Variables", "M31").Nodes.Count);
                // Raising the version attribute from 2.70 to 3.00 makes the import fail with that
                // version named in the message. Variables keeps its two Plans, RR Lyr and the
                // imported M31.
                File.WriteAllText(plan, File.ReadAllText(plan).Replace("version=\"2.70\"", "version=\"3.00\""));
                Ui.Press(Ui.Node("Variables"), MouseButtons.Right);
                Ui.Menu("mnuImportPlan", Ui.File(plan), Ui.Message("incompatible database version (3.00)"));
                Assert.Equal(2, Ui.Node("Variables").Nodes.Count);
                // A file without scheduler data is refused, for a Plan and for a Project
                File.WriteAllText(plan, "<Other/>");
                Ui.Press(Ui.Node("Variables"), MouseButtons.Right);
                Ui.Menu("mnuImportPlan", Ui.File(plan), Ui.Message("does not contain export data."));
                Ui.Tab(2, MouseButtons.Right);
                Ui.Menu("mnuImportProject", Ui.File(plan), Ui.Message("does not contain Project export data."));
                Assert.Equal(2, Projects(inst.Db, "Bob").Count);

                // The whole database, exported and imported over later changes
                Ui.Menu("mnuExportDatabase", Ui.File(all), Ui.Message("Database export successful."));
                Ui.Tab(1, MouseButtons.Right);
                Ui.Menu("mnuAddNewProject");
                // Answering No at the confirmation cancels before any file is chosen.
                Ui.Menu("mnuImportDatabase", Ui.Click("No"));
                Ui.Menu("mnuImportDatabase", Ui.Click("Yes"), Ui.File(all), Ui.Message("Database import successful."));
                GroupPanel gp = Ui.Get<GroupPanel>("gpUserPanel");
                Assert.Equal(new[] { "All Observers", "Alice", "Bob" }, new[] { gp.TabPages[0].Text, gp.TabPages[1].Text, gp.TabPages[2].Text });
                Assert.Equal(3, gp.TabPages.Count);
                Assert.Equal(2, inst.Db.Users().Count);
                Assert.Equal(2, Projects(inst.Db, "Bob").Count);
            }
        }

        [Fact]
        public void ImportRtml_AddsTheRequestsObserverAndPlans()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                inst.Start();
                string rtml = Path.Combine(inst.Dir, "request.rtml");
                // The observer is named from UserName, so the new fourth tab reads carol, and the
                // Request ID becomes the Plan name under a Stars Project.
                File.WriteAllText(rtml, "<RTML version='2.3'><Contact><User>Carol</User><Email>carol@example.org</Email></Contact>"
                    + "<Request><ID>Vega run</ID><UserName>carol</UserName><Project>Stars</Project><Target><Name>Vega</Name>"
                    + "<Coordinates><RightAscension>279.23</RightAscension><Declination>38.78</Declination></Coordinates>"
                    + "<Picture><Name>V</Name><ExposureTime>1</ExposureTime></Picture></Target></Request></RTML>");
                Ui.Menu("mnuImportRTML", Ui.File(rtml));
                GroupPanel gp = Ui.Get<GroupPanel>("gpUserPanel");
                Assert.Equal("carol", gp.TabPages[3].Text);
                Assert.NotNull(Ui.Node("Stars", "Vega run"));
                Observation o = (Observation)BrowserTests.FindPlan(inst.Db, "Vega run").Observations[0];
                // RTML gives RA in degrees while the Observation stores hours: 279.23 / 15 =
                // 18.615333.
                Assert.Equal(279.23 / 15, o.RA, 6);

                // A broken document is reported, and adds nothing
                File.WriteAllText(rtml, "<RTML version='2.3'><Request>");
                // The truncated document only raises a message, and the tab count stays at the
                // four from the first import.
                Ui.Menu("mnuImportRTML", Ui.File(rtml), Ui.Message(""));
                Assert.Equal(4, gp.TabPages.Count);
            }
        }

        /// <summary>
        /// Builds the handler for the ACP import dialog. It fills in the file path, presses Import,
        /// passes the log text to the caller and then closes the dialog.
        /// </summary>
        private static Action<Form> ImportPlan(string file, Action<string> log)
        {
            return f =>
            {
                Ui.Field<TextBox>(f, "txtFile").Text = file;
                Ui.Click("Import")(f);
                log(Ui.Field<TextBox>(f, "txtLog").Text);
                Ui.Click("Close")(f);
            };
        }

        [Fact]
        public void ImportAcpPlan_CompilesThePlanIntoAPlanOfTheObserver()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                inst.Start();
                string file = Path.Combine(inst.Dir, "Andromeda.txt"), log = null;
                // The directives apply per filter position: #count 2,1, #interval 60,120 and
                // #binning 1,2 give an L set of two 60 s exposures at binning 1 and an R set of
                // one 120 s exposure at binning 2. #autofocus and the comment line apply only to
                // M31, #repeat 3 sets Jupiter's set count, and #quitat becomes the Plan's Latest
                // time.
                File.WriteAllText(file, "; the Andromeda galaxy\n#count 2,1\n#filter L,R\n#interval 60,120\n#binning 1,2\n#autofocus\nM31\t00:42:44.3\t+41:16:09\n"
                    + "#repeat 3\nJupiter\n#domeclose\n#quitat 01/02/2030 03:00\n");
                Ui.Tab(1);
                Ui.Menu("mnuImportAcpPlan", ImportPlan(file, s => log = s));
                // #domeclose is logged and skipped, so two Observations are made, filed under
                // Imported ACP Plans for the selected observer.
                Assert.Contains("Target domeclose (CloseDome) is not an observation: skipped.", log);
                Assert.Contains("Imported Plan Andromeda with 2 Observation(s) into Project Imported ACP Plans.", log);

                Plan p = BrowserTests.FindPlan(inst.Db, "Andromeda");
                Assert.Equal("Alice", p.Project.User.Name);
                Assert.Equal(new DateTime(2030, 1, 2, 3, 0, 0), p.Latest);
                Observation m31 = (Observation)p.Observations[0], jup = (Observation)p.Observations[1];
                Assert.Equal(new object[] { "M31", "the Andromeda galaxy", true, 1 }, new object[] { m31.Name, m31.Description, m31.AutoFocus, m31.SetCount });
                // Sexagesimal coordinates become decimal: 0 + 42/60 + 44.3/3600 = 0.712306 h, and
                // 41 + 16/60 + 9/3600 = 41.269167 degrees.
                Assert.Equal(0.712306, m31.RA, 5);
                Assert.Equal(41.269167, m31.Dec, 5);
                Image l = (Image)m31.Images[0], r = (Image)m31.Images[1];
                Assert.Equal(new object[] { "L", 60f, (short)1, (short)2 }, new object[] { l.Filter, l.ExposureInterval, l.Binning, l.RepeatCount });
                Assert.Equal(new object[] { "R", 120f, (short)2, (short)1 }, new object[] { r.Filter, r.ExposureInterval, r.Binning, r.RepeatCount });
                Assert.Equal(new object[] { "Jupiter", 3, false }, new object[] { jup.Planet, jup.SetCount, jup.AutoFocus });
                Assert.NotNull(Ui.Node("Imported ACP Plans", "Andromeda"));

                // A plan with errors imports nothing
                File.WriteAllText(file, "#count two\nVega\t18:36:56\t+38:47:01\nNowhere\n");
                Ui.Menu("mnuImportAcpPlan", ImportPlan(file, s => log = s));
                Assert.Contains("Line 2: Input string was not in a correct format.", log);
                Assert.Contains("Line 3: target \"Nowhere\" has no coordinates", log);
                Assert.Contains("nothing was imported", log);
                Assert.Single(Ui.Node("Imported ACP Plans").Nodes);
            }
        }

        [Fact]
        public void ElementsEditorAndFolders_SetObservationAndImageSetFields()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                inst.Start();
                Ui.Tab(1);

                // Ephemeris lines typed in the editor are kept as one '|'-separated string
                Ui.Select("Galaxies", "M31", "Field 1");
                // Choosing orbital elements makes the button that edits the ephemeris text
                // visible.
                Ui.Do(() => Ui.Get<RadioButton>("rbElements").Checked = true);
                Button edit = Ui.Get<Button>("btnObsEditEph");
                Assert.True(edit.Visible);
                string eph = "2004 10 26 00    04.1650    +44.204\r\n2004 10 26 02    04.1504    +43.923";
                // Ui.Answering presses the button and fills the dialog's multiline box before
                // pressing OK. The saved Elements has each CRLF replaced by '|'.
                Ui.Answering(edit.PerformClick, f => { Ui.Find<TextBox>(f, t => t.Multiline).Text = eph; Ui.Click("OK")(f); });
                Ui.Do(Ui.Get<Button>("btnSaveObs").PerformClick);
                Assert.Equal(eph.Replace("\r\n", "|"), ((Observation)BrowserTests.FindPlan(inst.Db, "M31").Observations[0]).Elements);

                // The folder of every ImageSet of a Plan: a chosen one, then the default again
                string folder = Path.Combine(inst.Dir, "images");
                Directory.CreateDirectory(folder);
                // m_LastFolder is private, so reflection sets it to the new folder before the Plan
                // folder command runs.
                Ui.Do(() => typeof(BrowserForm).GetField("m_LastFolder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(Ui.Form, folder));
                Ui.Press(Ui.Node("Galaxies", "M31"), MouseButtons.Right);
                // After Browse... and OK, every Observation's first ImageSet has that folder.
                // Default folders then sets each Directory back to empty.
                Ui.Menu("mnuPlanFolder", Ui.Click("Browse..."), Ui.Click("OK"));
                foreach (Observation o in BrowserTests.FindPlan(inst.Db, "M31").Observations)
                    Assert.Equal(folder, ((Image)o.Images[0]).Directory);
                Ui.Press(Ui.Node("Galaxies", "M31"), MouseButtons.Right);
                Ui.Menu("mnuPlanFolder", Ui.Click("Default folders"));
                foreach (Observation o in BrowserTests.FindPlan(inst.Db, "M31").Observations)
                    Assert.Equal("", ((Image)o.Images[0]).Directory);
            }
        }
    }
}
