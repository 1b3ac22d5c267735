/*
 * Exercises the browser's context and utility menus: adding, renaming, duplicating and deleting
 * Plans, Observations, ImageSets, Projects and Observers, and changing Plan and Project state.
 * Each test opens the sample install and right-clicks a node or tab with Ui.Press or Ui.Tab so the
 * matching context menu is attached. It then runs a menu item through Ui.Menu with handlers for
 * any dialog the item raises, and checks both the tree and the objects found through
 * BrowserTests.FindPlan. Rename and Enter call protected WinForms handlers by reflection to
 * imitate a finished label edit and an Enter key press.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using ALRINO;
using ALRINO.Scheduler;
using Xunit;

namespace ALRINO.Scheduler.Tests
{
    public class CommandTests
    {
        // A new label typed into the tree's label editor
        public static void Rename(TreeNode n, string label)
        {
            // Invokes tvDB's protected OnAfterLabelEdit with event args carrying the new label, as
            // a completed edit in the tree would.
            Ui.Do(() => typeof(TreeView).GetMethod("OnAfterLabelEdit", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Ui.Get<TreeView>("tvDB"), new object[] { new NodeLabelEditEventArgs(n, label) }));
        }

        private static void Enter(Control c)
        {
            // Calls the protected OnKeyDown with Enter, which the tab label editor takes as
            // confirming its text.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        private static Plan Plan(Install inst, string name)
        {
            return BrowserTests.FindPlan(inst.Db, name);
        }

        [Fact]
        public void TreeCommands_AddRenameDuplicateDelete()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                inst.Start();
                Ui.Tab(1);
                TreeView tv = Ui.Get<TreeView>("tvDB");

                // A new Plan from the Project's menu, named in the label editor: a bad name is refused
                Ui.Press(Ui.Node("Galaxies"), MouseButtons.Right);
                Assert.Same(Ui.Get<ContextMenu>("mnuProject"), tv.ContextMenu);
                Ui.Menu("mnuAddNewPlan");
                TreeNode np = Ui.Node("Galaxies", "New Plan");
                Assert.NotNull(np);
                // A name containing a slash is rejected, and the Plan stays stored as New Plan.
                Rename(np, "NGC/891");
                Assert.NotNull(Plan(inst, "New Plan"));
                Rename(np, "NGC 891");
                Assert.Equal("NGC 891", np.Text);
                Assert.NotNull(Plan(inst, "NGC 891"));
                Assert.Null(Plan(inst, "New Plan"));

                // An Observation and its ImageSet added under it
                Ui.Press(np, MouseButtons.Right);
                Ui.Menu("mnuAddNewObservation");
                Ui.Press(Ui.Node("Galaxies", "NGC 891", "New Observation"), MouseButtons.Right);
                Ui.Menu("mnuAddNewImageSet");
                Plan p = Plan(inst, "NGC 891");
                Assert.Equal(1, ((Observation)p.Observations[0]).Images.Count);

                // Duplicating M31 copies its Observations
                Ui.Press(Ui.Node("Galaxies", "M31"), MouseButtons.Right);
                // The copy is appended as the fourth node under Galaxies, carrying both
                // Observation nodes and both Observation objects.
                Ui.Menu("mnuDuplicatePlan");
                TreeNode gal = Ui.Node("Galaxies");
                Assert.Equal(4, gal.Nodes.Count);
                Assert.Equal(2, gal.Nodes[3].Nodes.Count);
                Assert.Equal(2, ((Plan)gal.Nodes[3].Tag).Observations.Count);

                // Deleting asks first
                Ui.Press(np, MouseButtons.Right);
                // Ui.Click answers the confirmation: No leaves the Plan in place, while Yes
                // removes both the Plan and its node.
                Ui.Menu("mnuDeletePlan", Ui.Click("No"));
                Assert.NotNull(Plan(inst, "NGC 891"));
                Ui.Menu("mnuDeletePlan", Ui.Click("Yes"));
                Assert.Null(Plan(inst, "NGC 891"));
                Assert.Equal(3, gal.Nodes.Count);

                // A new Project from the Observer's tab menu takes the Observer as its contact
                Ui.Tab(1, MouseButtons.Right);
                Assert.Same(Ui.Get<ContextMenu>("mnuUser"), Ui.Get<GroupPanel>("gpUserPanel").ContextMenu);
                Ui.Menu("mnuAddNewProject");
                TreeNode nr = Ui.Node("New Project");
                Assert.Equal(7, nr.ImageIndex);
                Assert.Equal("Alice", ((Project)nr.Tag).ContactName);
            }
        }

        [Fact]
        public void StateCommands_PauseResubmitDisable_AndNotARunningPlan()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                Database db = inst.Connect();
                Plan m33 = BrowserTests.FindPlan(db, "M33");
                // M33 is set Running through its own connection before Start, so the browser loads
                // it in that state.
                m33.Status = ALRINO.Scheduler.Plan.StatusValue.Running;
                m33.UpdateStatus();
                db.Disconnect();
                inst.Start();

                // Pause and resume a Project
                TreeNode gal = Ui.Node("Galaxies");
                Ui.Press(gal, MouseButtons.Right);
                MenuItem pause = Ui.Get<MenuItem>("mnuPauseResumeProject");
                // The same item toggles. It reads Pause Project for an active Project and Resume
                // Project once paused, and the Project's Disabled flag follows.
                Assert.Equal("Pause Project", pause.Text);
                Ui.Menu(pause);
                Assert.Equal(7, gal.ImageIndex);
                Assert.True(Plan(inst, "M31").Project.Disabled);
                Ui.Press(gal, MouseButtons.Right);
                Assert.Equal("Resume Project", pause.Text);
                Ui.Menu(pause);
                Assert.False(Plan(inst, "M31").Project.Disabled);

                // Resubmit the failed Plans of a Project
                Ui.Press(Ui.Node("Comets"), MouseButtons.Right);
                // The failed Plan Hale goes back to Pending, and its node's image index becomes 0.
                Ui.Menu("mnuResubmitFailedPlans");
                Assert.Equal(ALRINO.Scheduler.Plan.StatusValue.Pending, Plan(inst, "Hale").Status);
                Assert.Equal(0, Ui.Node("Comets", "Hale").ImageIndex);

                // Disable a Plan; a running one can't be disabled, and Disable All leaves it
                Ui.Press(Ui.Node("Galaxies", "M31"), MouseButtons.Right);
                Ui.Menu("mnuDisablePlan");
                Assert.Equal(ALRINO.Scheduler.Plan.StatusValue.Disabled, Plan(inst, "M31").Status);
                Ui.Press(Ui.Node("Galaxies", "M33"), MouseButtons.Right);
                // For the running M33 the item is disabled and relabelled, and Disable All on
                // Galaxies later leaves M33 Running.
                Assert.False(Ui.Get<MenuItem>("mnuDisablePlan").Enabled);
                Assert.Equal("Can't disable running Plan", Ui.Get<MenuItem>("mnuDisablePlan").Text);
                Ui.Press(Ui.Node("Comets"), MouseButtons.Right);
                Ui.Menu("mnuDisableAllPlans");
                Assert.Equal(ALRINO.Scheduler.Plan.StatusValue.Disabled, Plan(inst, "Hale").Status);
                Ui.Press(gal, MouseButtons.Right);
                Ui.Menu("mnuDisableAllPlans");
                Assert.Equal(ALRINO.Scheduler.Plan.StatusValue.Running, Plan(inst, "M33").Status);
            }
        }

        [Fact]
        public void UtilityMenu_ActsOnEveryProjectAndPlan()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                inst.Start();
                // Every utility command asks for confirmation first; answering No to Pause All
                // leaves the Projects active.
                Ui.Menu("mnuPauseAll", Ui.Click("No"));
                Assert.False(Plan(inst, "M31").Project.Disabled);
                Ui.Menu("mnuPauseAll", Ui.Click("Yes"));
                Assert.True(Plan(inst, "RR Lyr").Project.Disabled);
                Assert.Equal(7, Ui.Node("Galaxies").ImageIndex);
                Ui.Menu("mnuResumeAll", Ui.Click("Yes"));
                Assert.False(Plan(inst, "Hale").Project.Disabled);
                Ui.Menu("mnuResubmitAll", Ui.Click("Yes"));
                Assert.Equal(ALRINO.Scheduler.Plan.StatusValue.Pending, Plan(inst, "RR Lyr").Status);
                // After Resubmit All nothing is Completed, so this delete removes nothing.
                Ui.Menu("mnuDeleteAllCompleted", Ui.Click("Yes"));
                Assert.NotNull(Plan(inst, "M33"));		// resubmitted: nothing is completed now
                Database db = inst.Connect();
                Plan m31 = BrowserTests.FindPlan(db, "M31");
                // M31 is marked Completed through a separate connection. The next Delete All
                // Completed removes it and leaves M33 as the only node under Galaxies.
                m31.Status = ALRINO.Scheduler.Plan.StatusValue.Completed;
                m31.UpdateStatus();
                db.Disconnect();
                Ui.Menu("mnuDeleteAllCompleted", Ui.Click("Yes"));
                Assert.Null(Plan(inst, "M31"));
                Assert.Equal(new[] { "M33" }, new[] { Ui.Node("Galaxies").Nodes[0].Text });
            }
        }

        [Fact]
        public void Observers_AddRenameDelete()
        {
            using (Install inst = new Install())
            {
                inst.Sample();
                inst.Start();
                GroupPanel gp = Ui.Get<GroupPanel>("gpUserPanel");
                Ui.Tab(2, MouseButtons.Right);
                // Added from the second observer's tab, the new Observer gets a fourth tab,
                // selected and named New Observer.
                Ui.Menu("mnuAddNewUser");
                Assert.Equal(4, gp.TabPages.Count);
                Assert.Same(gp.TabPages[3], gp.SelectedTab);
                Assert.Equal("New Observer", gp.SelectedTab.Text);

                // Renaming in the tab's label editor; an empty name is refused
                Ui.Tab(3, MouseButtons.Right);
                Ui.Menu("mnuRenameUser");
                // Any TextBox found inside the panel is taken as the tab's label editor.
                TextBox ed = Ui.Find<TextBox>(gp, t => true);
                // An empty name is refused and the tab keeps New Observer; Carol is then accepted
                // and stored as the third User.
                Ui.Do(() => { ed.Text = ""; Enter(ed); });
                Assert.Equal("New Observer", gp.SelectedTab.Text);
                Ui.Do(() => { ed.Text = "Carol"; Enter(ed); });
                Assert.Equal("Carol", gp.SelectedTab.Text);
                Database db = inst.Connect();
                Assert.Equal(3, db.Users().Count);
                Assert.Equal("Carol", ((User)db.Users()[2]).Name);
                db.Disconnect();

                // Deleting Bob takes his Projects with him
                Ui.Tab(2);
                Ui.Tab(2, MouseButtons.Right);
                // Deleting that observer removes the tab and returns the selection to All
                // Observers. It also deletes that observer's Plans, such as RR Lyr.
                Ui.Menu("mnuDeleteUser", Ui.Click("Yes"));
                Assert.Equal(3, gp.TabPages.Count);
                Assert.Same(gp.TabPages[0], gp.SelectedTab);
                Assert.Null(Plan(inst, "RR Lyr"));
            }
        }
    }
}
