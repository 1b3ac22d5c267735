/*
 * Drives the Scheduler browser window end to end. An Install fixture sets up an evaluation state
 * and a sample database, Start opens the form, and the Ui helpers select tree nodes and tabs, type
 * into fields and press buttons. Edits are then checked against Plan, Observation, Image and User
 * objects read back from the database. Type and Tick go through Edit, which moves focus to the
 * tree afterwards so the field is left and its value taken. FindPlan is also used by the other
 * browser test classes.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ALRINO;
using ALRINO.Scheduler;
using Xunit;

namespace ALRINO.Scheduler.Tests
{
    public class BrowserTests
    {
        [Fact]
        public void Start_IsRefusedPastEvaluationPeriod()
        {
            // Thirty-one days in, the start is refused: a message box appears instead of the main
            // form, and closing it ends the run with BrowserForm.frmMain still null.
            using (Install inst = new Install(31))
            {
                Form box = inst.Start();
                Assert.NotNull(box);
                Assert.Contains("demo period has expired", Ui.Text(box));
                box.Invoke((MethodInvoker)box.Close);
                Assert.True(inst.Ended(10000));
                Assert.Null(BrowserForm.frmMain);
            }
        }

        [Fact]
        public void Start_WarnsNearTheEndOfEvaluation_ThenShowsTheTree()
        {
            // Built with 25, the warning counts 5 days left, and closing it lets the main form
            // come up.
            using (Install inst = new Install(25))
            {
                inst.Sample();
                Form box = inst.Start();
                Assert.Contains("Only 5 days left", Ui.Text(box));
                box.Invoke((MethodInvoker)box.Close);
                // The form that appears after the warning must be the browser's main form.
                Form main = Install.WaitForm(box);
                Assert.Same(BrowserForm.frmMain, main);
                Assert.StartsWith("Database version 2.7", Ui.Get<StatusBar>("statusBar").Text);

                // The Observers' tabs; All Observers shows every Project, with its paused or active icon
                GroupPanel gp = Ui.Get<GroupPanel>("gpUserPanel");
                Assert.Equal(new[] { "All Observers", "Alice", "Bob" }, new[] { gp.TabPages[0].Text, gp.TabPages[1].Text, gp.TabPages[2].Text });
                TreeView tv = Ui.Get<TreeView>("tvDB");
                // The All Observers tab lists all three sample Projects: Comets, Galaxies and
                // Variables.
                Assert.Equal(3, tv.Nodes.Count);
                Assert.Equal(7, Ui.Node("Comets").ImageIndex);
                Assert.Equal(8, Ui.Node("Galaxies").ImageIndex);

                // Bob's tab shows his alone; plans carry their status icons
                Ui.Tab(2);
                // A single TreeView is moved onto whichever observer tab is selected.
                Assert.Same(gp.TabPages[2], tv.Parent);
                Assert.Equal(1, tv.Nodes.Count);
                Assert.Equal(2, Ui.Node("Variables", "RR Lyr").ImageIndex);

                // Alice's: expanding loads observations, then image sets, labelled with their counts
                Ui.Tab(1);
                Assert.Equal(0, Ui.Node("Galaxies", "M31").ImageIndex);
                Assert.Equal(1, Ui.Node("Galaxies", "M33").ImageIndex);
                Assert.Equal(3, Ui.Node("Comets", "Hale").ImageIndex);
                // M31 has two Observation nodes, Field 1 and Field 2, loaded on expansion.
                Assert.Equal(2, Ui.Node("Galaxies", "M31").Nodes.Count);
                Assert.Equal("Lum (3)", Ui.Node("Galaxies", "M31", "Field 2", "Lum (3)").Text);
            }
        }

        // Types into a field of the detail page and leaves it, as a person does (the binding takes
        // the value when the field is left)
        public static void Type(string field, string text)
        {
            Edit(field, c => c.Text = text);
        }

        public static void Tick(string field, bool on)
        {
            // Checks or clears a CheckBox through the same focus-in, focus-out path as Type.
            Edit(field, c => ((CheckBox)c).Checked = on);
        }

        /// <summary>
        /// Runs the edit inside Ui.Do with the field focused first, then focuses tvDB so the field
        /// loses focus. Without that last step the change stays in the control and never reaches
        /// the bound object.
        /// </summary>
        private static void Edit(string field, Action<Control> edit)
        {
            Ui.Do(() =>
            {
                Control c = Ui.Get<Control>(field);
                c.Focus();
                edit(c);
                Ui.Get<Control>("tvDB").Focus();
            });
        }

        [Fact]
        public void DetailPages_SaveWhatWasEdited()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                inst.Start();
                TabControl tab = Ui.Get<TabControl>("tabBrowse");

                // Plan: nothing to save until a field changes
                Button save = Ui.Get<Button>("btnSavePlan");
                Ui.Select("Galaxies", "M31");
                Assert.Equal(2, tab.SelectedIndex);
                Assert.Equal("Plan: M31", Ui.Get<BlockerBar>("blockerBar1").Title);
                // Save starts disabled, is enabled once a field changes, and is disabled again
                // after the click.
                Assert.False(save.Enabled);
                Type("txtPlanDesc", "Andromeda");
                Type("txtPriority", "7");
                Assert.True(save.Enabled);
                Ui.Do(save.PerformClick);
                Assert.False(save.Enabled);

                // Observation: RA and Dec shown and typed sexagesimal, a constraint with its two values
                Ui.Select("Galaxies", "M31", "Field 1");
                Assert.Equal(3, tab.SelectedIndex);
                TextBox ra = Ui.Get<TextBox>("txtRA");
                // RA is held in hours: the sample's 0.7 h shows as 00:42:00.000, since 0.7 × 60 =
                // 42 minutes.
                Assert.Equal("00:42:00.000", ra.Lines[0]);
                Type("txtRA", "12:30:00");
                Type("txtDec", "-05 30 00");
                // 12:30:00 is stored as 12 + 30/60 = 12.5 h and shown again with three decimals of
                // seconds. The Dec typed with spaces, -05 30 00, becomes -5.5 degrees.
                Assert.Equal("12:30:00.000", ra.Lines[0]);
                CheckedListBox clb = Ui.Get<CheckedListBox>("clbConstraints");
                // The HourAngle item is selected as well as checked, and the second value field
                // then shows for this two-valued constraint.
                Ui.Do(() =>
                {
                    for (int i = 0; i < clb.Items.Count; i++)
                        if (clb.Items[i].ToString() == "HourAngle")
                        {
                            clb.SelectedIndex = i;
                            clb.SetItemChecked(i, true);
                        }
                });
                Assert.True(Ui.Get<TextBox>("txtConstraint2").Visible);
                Type("txtConstraint1", "-2");
                Type("txtConstraint2", "3");
                Ui.Do(Ui.Get<Button>("btnSaveObs").PerformClick);

                // ImageSet: stacking only for a repeated set
                Ui.Select("Galaxies", "M31", "Field 1", "Lum (3)");
                Type("txtExposure", "120");
                Tick("chkAutoStack", true);
                Tick("chkAutoCalibrate", true);
                // With a repeat count of 1, auto-stack ends up disabled and cleared even though it
                // was ticked just before.
                Type("txtRepeatCount", "1");
                Assert.False(Ui.Get<CheckBox>("chkAutoStack").Enabled || Ui.Get<CheckBox>("chkAutoStack").Checked);
                Ui.Do(Ui.Get<Button>("btnSaveImage").PerformClick);

                // Observer page, from the Observer's tab
                GroupPanel gp = Ui.Get<GroupPanel>("gpUserPanel");
                Ui.Tab(1);
                Assert.Same(gp.TabPages[1], gp.SelectedTab);
                Assert.Equal(5, tab.SelectedIndex);
                Type("txtOrganization", "Mountain Observatory");
                Ui.Do(Ui.Get<Button>("btnSaveUser").PerformClick);

                // A separate connection reads back what each Save button wrote.
                Database db = inst.Connect();
                Plan p = FindPlan(db, "M31");
                Assert.Equal("Andromeda", p.Description);
                Assert.Equal(7, p.BasePriority);
                Observation o = (Observation)p.Observations[0];
                Assert.Equal(12.5, o.RA, 6);
                Assert.Equal(-5.5, o.Dec, 6);
                Assert.True(o.Constraints["HourAngle"].Active);
                Assert.Equal(new object[] { -2.0, 3.0 }, o.Constraints["HourAngle"].ParamValue);
                Image img = (Image)o.Images[0];
                Assert.Equal(120f, img.ExposureInterval);
                // The ticked auto-calibrate box is read back through the Dark property.
                Assert.True(img.Dark);
                Assert.Equal(1, img.RepeatCount);
                Assert.Equal("Mountain Observatory", new User("Alice", db).Organization);
                db.Disconnect();
            }
        }

        [Fact]
        public void DetailPage_WritesOnlyTheItemItShows()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                inst.Start();
                // Tag holds the object behind each node. The detail page follows the last
                // selection, so the typed priority lands on M33 and not on M31.
                Plan m31 = (Plan)Ui.Select("Galaxies", "M31").Tag;
                Plan m33 = (Plan)Ui.Select("Galaxies", "M33").Tag;
                Type("txtPriority", "4");
                Assert.Equal(4, m33.BasePriority);
                Assert.NotEqual(4, m31.BasePriority);
            }
        }

        [Fact]
        public void DetailPage_RefusedValueIsNotSaved()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                inst.Start();
                Ui.Select("Galaxies", "M31", "Field 2");
                // 100 is refused: focus stays in the field, and the following save does not store
                // it.
                Type("txtTFP", "100");
                Assert.Same(Ui.Get<TextBox>("txtTFP"), Ui.Form.ActiveControl);
                Ui.Do(Ui.Get<Button>("btnSaveObs").PerformClick);
                Assert.NotEqual(100, ((Observation)FindPlan(inst.Db, "M31").Observations[1]).TimeFromPrevious);
                // A non-numeric entry is not checked further here; the save after it only has to
                // complete.
                Type("txtTFP", "abc");
                Ui.Do(Ui.Get<Button>("btnSaveObs").PerformClick);      // saves the rest
            }
        }

        [Fact]
        public void DetailPage_RaWithoutDigitsIsAParseError()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                inst.Start();
                Observation o = (Observation)Ui.Select("Galaxies", "M31", "Field 1").Tag;
                // Text with no digits stays in the box as typed, while the observation keeps its
                // RA of 0.7 h.
                Type("txtRA", "abc");
                Assert.Equal("abc", Ui.Get<TextBox>("txtRA").Lines[0]);
                Assert.Equal(0.7, o.RA, 6);
            }
        }

        /// <summary>
        /// Sets CurrentUser to 0 before listing Projects, and the tests rely on it to find plans
        /// under any observer, such as RR Lyr on the second observer's tab. It returns the first
        /// Plan whose name matches exactly, or null when none does, which the deletion checks test
        /// for. CurrentUser stays changed on the database it is given.
        /// </summary>
        public static Plan FindPlan(Database db, string name)
        {
            db.CurrentUser = 0;
            foreach (Project r in db.Projects())
                foreach (Plan p in r.Plans)
                    if (p.Name == name)
                        return p;
            return null;
        }
    }
}
