/*
 * A dialog that compiles a plan file with ALRINO.ACP.Plan, showing its messages in the log box,
 * and writes the result under the chosen Observer and a named Project. Import checks the Observer
 * and the file, then runs Init and Read, finds or creates the Project and adds a Plan. It then
 * adds Observations with their ImageSets inside one database transaction, commits, and selects the
 * new Plan in the browser tree. Term always runs at the end, through finally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Imports a plan file of the observatory-control program: it is compiled by the program's own
	/// plan reader (ALRINO.ACP.Plan), whose messages are shown here, and becomes one Plan, in a
	/// Project of the chosen Observer, with an Observation per target and an ImageSet per image set.
	/// </summary>
	public class ImportPlanForm : Form
	{
		/// <summary>
		/// Supplies the Database and the Tree.
		/// </summary>
		private BrowserForm m_Browser;
		private TextBox txtFile = new TextBox();
		private ComboBox cbUser = new ComboBox();
		private TextBox txtProject = new TextBox();
		private TextBox txtLog = new TextBox();
		private OpenFileDialog ofnPlan = new OpenFileDialog();

		public ImportPlanForm(BrowserForm Browser)
		{
			m_Browser = Browser;
			Text = "Import ACP Plan";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(520, 330);
			Label l1 = new Label(), l2 = new Label(), l3 = new Label();
			l1.Text = "Plan file:"; l1.SetBounds(8, 12, 80, 20);
			l2.Text = "Observer:"; l2.SetBounds(8, 44, 80, 20);
			l3.Text = "Project:"; l3.SetBounds(8, 76, 80, 20);
			txtFile.SetBounds(92, 10, 330, 22);
			Button btnBrowse = new Button();
			btnBrowse.Text = "Browse...";
			btnBrowse.SetBounds(430, 8, 82, 26);
			btnBrowse.Click += delegate
			{
				ofnPlan.Filter = "Plans (*.txt)|*.txt|All files (*.*)|*.*";
				if (ofnPlan.ShowDialog(this) == DialogResult.OK)
					txtFile.Text = ofnPlan.FileName;
			};
			cbUser.DropDownStyle = ComboBoxStyle.DropDownList;
			cbUser.DisplayMember = "Name";
			cbUser.SetBounds(92, 42, 330, 22);
			foreach (User u in m_Browser.Database.Users())
			{
				cbUser.Items.Add(u);
				// The first user is selected at once, and the current user then overrides it. For
				// example, with users A, B and C and B current, B ends selected. With no users the
				// selection stays null, and Import logs that.
				if (u.ID == m_Browser.Database.CurrentUser || cbUser.SelectedIndex == -1)
					cbUser.SelectedItem = u;
			}
			txtProject.Text = "Imported ACP Plans";
			txtProject.SetBounds(92, 74, 330, 22);
			txtLog.Multiline = true;
			txtLog.ReadOnly = true;
			txtLog.ScrollBars = ScrollBars.Vertical;
			txtLog.SetBounds(8, 106, 504, 176);
			Button btnImport = new Button(), btnClose = new Button();
			btnImport.Text = "Import";
			btnImport.SetBounds(346, 294, 80, 28);
			// Importing leaves the dialog open so the log can be read.
			btnImport.Click += delegate { Import(txtFile.Text); };
			btnClose.Text = "Close";
			btnClose.DialogResult = DialogResult.Cancel;
			btnClose.SetBounds(432, 294, 80, 28);
			Controls.AddRange(new Control[] { l1, l2, l3, txtFile, btnBrowse, cbUser, txtProject, txtLog, btnImport, btnClose });
			AcceptButton = btnImport;
			CancelButton = btnClose;
		}

		private void Log(string text)
		{
			txtLog.AppendText(text + Environment.NewLine);
		}

		// Reads the plan file and adds it to the database and the tree; false if nothing was imported
		public bool Import(string file)
		{
			// The log shows one attempt at a time.
			txtLog.Clear();
			User user = (User)cbUser.SelectedItem;
			if (user == null || !File.Exists(file))
			{
				Log(user == null ? "There is no Observer to import for." : "There is no plan file " + file + ".");
				return false;
			}
			Database db = m_Browser.Database;
			ALRINO.ACP.Plan acp = new ALRINO.ACP.Plan();
			// Log is also the compiler's message sink; Term in the finally block pairs with this
			// Init.
			acp.Init(new ALRINO.ACP.Plan.CompilerLogger(Log), user.Name);
			try
			{
				// A failed Read returns before any transaction, so the database is untouched.
				if (!acp.Read(file))
				{
					Log("The plan has errors: nothing was imported.");
					return false;
				}
				db.CurrentUser = user.ID;
				Project proj = null;
				// Matched by trimmed name; when several match, the last one wins. With no match, a
				// Project is created carrying the Observer's contact details.
				foreach (Project p in db.Projects())
					if (p.Name == txtProject.Text.Trim())
						proj = p;
				// The transaction covers the Project, Plan, Observations and images; any exception
				// rolls all of them back and is rethrown to the caller.
				db.BeginTransaction();
				try
				{
					if (proj == null)
					{
						proj = db.AddNewProject();
						proj.Name = txtProject.Text.Trim();
						proj.ContactName = user.Name;
						proj.ContactEmail = user.Email;
						proj.ContactOrganization = user.Organization;
						proj.Update();
					}
					Plan plan = db.AddNewPlan(proj.ID);
					plan.Name = Path.GetFileNameWithoutExtension(file);
					plan.Description = "Imported from " + Path.GetFileName(file);
					// MinValue means the plan sets no quit time, so Latest is left unset.
					if (acp.QuitAt != DateTime.MinValue)
					{
						plan.Latest = acp.QuitAt;
						plan.LatestValid = true;
					}
					plan.Update(false);
					// Counts only the targets added; skipped targets are logged instead.
					int n = 0;
					foreach (ALRINO.ACP.Target t in acp.Targets)
						if (AddObservation(db, plan, t))
							n++;
					db.CommitTransaction();
					Log("Imported Plan " + plan.Name + " with " + n + " Observation(s) into Project " + proj.Name + ".");
					ShowInTree(user, proj, plan);
				}
				catch (Exception)
				{
					db.RollbackTransaction();
					throw;
				}
			}
			finally
			{
				acp.Term();
			}
			return true;
		}

		private bool AddObservation(Database db, Plan plan, ALRINO.ACP.Target t)
		{
			ALRINO.ACP.Target.TargetType type = t.Type;
			bool cal = type == ALRINO.ACP.Target.TargetType.DarkFrame || type == ALRINO.ACP.Target.TargetType.BiasFrame;
			// Types are compared by enum order: anything after Planet is skipped except dark and
			// bias frames.
			if (type > ALRINO.ACP.Target.TargetType.Planet && !cal)
			{
				Log("Target " + t.Name + " (" + type + ") is not an observation: skipped.");
				return false;
			}
			Observation obs = db.AddNewObservation(plan.ID);
			obs.Name = t.Name;
			obs.Description = string.Join(" ", t.Comments.ToArray());
			// A planet is stored by name, otherwise the orbital elements are used if present,
			// otherwise fixed RA/Dec.
			if (type == ALRINO.ACP.Target.TargetType.Planet)
				obs.Planet = t.Name;
			else if (t.Elements != "")
				obs.Elements = t.Elements;
			else
			{
				obs.RA = t.RA;
				obs.Dec = t.Dec;
			}
			obs.PA = t.PA;
			obs.SetCount = t.Repeat;
			obs.AutoFocus = t.AutoFocus;
			obs.OrbitalTracking = t.OrbTrack;
			obs.Update(false);
			foreach (ALRINO.ACP.ImageSet s in t.ImageSets)
			{
				Image img = db.AddNewImage(obs.ID);
				// Calibration images are named by their type, others by filter, or "ImageSet" when
				// the filter is empty.
				img.Name = cal ? type.ToString() : s.Filter != "" ? s.Filter : "ImageSet";
				img.Filter = s.Filter;
				// Bias frames always get a zero exposure.
				img.ExposureInterval = type == ALRINO.ACP.Target.TargetType.BiasFrame ? 0 : s.Interval;
				img.Binning = (short)s.Binning;
				img.RepeatCount = (short)s.Count;
				// Stacking needs more than one image.
				img.AutoStack = t.Stack && s.Count > 1;
				img.Dither = t.Dither;
				img.Directory = t.Directory;
				// True for both dark and bias frames.
				img.DarkFrame = cal;
				img.Dark = t.Calibrate;
				img.Update(false);
			}
			return true;
		}

		// The Observer's tab, with the new Plan selected in its Project's node
		private void ShowInTree(User user, Project proj, Plan plan)
		{
			m_Browser.UpdateTreeUser(user);
			TreeView tree = m_Browser.Tree;
			TreeNode projNode = null, planNode = null;
			// The top-level nodes are taken as Projects and matched by ID; a missing node is
			// appended, with its icon chosen by Disabled.
			foreach (TreeNode n in tree.Nodes)
				if (((Project)n.Tag).ID == proj.ID)
					projNode = n;
			if (projNode == null)
			{
				projNode = tree.Nodes.Add(proj.Name);
				projNode.Tag = proj;
				projNode.ImageIndex = projNode.SelectedImageIndex = proj.Disabled ? 7 : 8;
			}
			// The Plan node is found by ID or added under the Project.
			foreach (TreeNode n in projNode.Nodes)
				if (((Plan)n.Tag).ID == plan.ID)
					planNode = n;
			if (planNode == null)
			{
				planNode = projNode.Nodes.Add(plan.Name);
				planNode.Tag = plan;
			}
			projNode.Expand();		// refreshes the Plans' icons
			tree.SelectedNode = planNode;
		}
	}
}
