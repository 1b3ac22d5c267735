/*
 * Handles mouse and menu events for the schedule tree and the import commands of the browser form.
 * A mouse press on tvDB selects the node and offers to save or discard unsaved edits on the node
 * being left. It then binds the detail controls of the matching tab to the node's Project, Plan,
 * Observation or Image object, and on a right click picks and adjusts the context menu. Mouse
 * movement keeps a tooltip showing the description of the node under the cursor. The RTML and
 * database imports pause refreshTimer, change m_DB, rebuild the user tabs in gpUserPanel and
 * reload the tree with TreeLoadProjectsAndPlans.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
	public partial class BrowserForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs on every mouse press, so the node under the pointer is selected before any context
		/// menu is shown; m_SelectedNode is the form-level copy of that selection and is kept in
		/// step here.
		/// </summary>
		private void tvDB_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//
			//	Automatically select a project
			//
			TreeNode prevNode = tvDB.SelectedNode;
			// GetNodeAt returns null when the press lands on empty space beside or below the
			// nodes, which leads to the null branch further down.
			TreeNode node = tvDB.GetNodeAt(e.X, e.Y);

			// Deselect old node
			if (prevNode != null)
			{
				// Highlight colours are painted onto the node itself further down, so the node
				// being left has to be given back the tree's own colours.
				prevNode.BackColor = tvDB.BackColor;
				prevNode.ForeColor = tvDB.ForeColor;

				if (prevNode.IsEditing)
				{
					// EndEdit(false) ends a label edit still in progress without cancelling it,
					// before the selection moves away.
					prevNode.EndEdit(false);
				}
			}

			// Select new node;
			tvDB.SelectedNode = node;
			m_SelectedNode = node;

			// With nothing under the pointer the first tab is shown and both context menus are
			// cleared, so a right click on empty space opens no menu.
			if (node == null)
			{
				// Nothing selected
				tabBrowse.SelectedIndex = 0;
				blockerBar1.Title = "ACP Scheduler";
				tvDB.ContextMenu = null;
				gpUserPanel.ContextMenu = null;
			}
			else
			{
				NodeType nodetype = GetNodeType(node);

				node.BackColor = Color.FromKnownColor(KnownColor.Highlight);
				node.ForeColor = Color.FromKnownColor(KnownColor.HighlightText);

				// m_LoadingPage stays true while the detail controls are rebound below and is
				// cleared only after that switch ends.
				m_LoadingPage = true;

				// The tab index is the NodeType value cast to int, so the order of the pages in
				// tabBrowse has to match the enum values.
				int tabSel = (int)nodetype;
				tabBrowse.SelectedIndex = tabSel;

				if (prevNode != null)
				{
					// objtype stays empty unless the node being left holds an object whose Editing
					// flag is set; a Root node never triggers the prompt.
					string objtype = "";
					switch(GetNodeType(prevNode))
					{
						case NodeType.Root:
							break;

						case NodeType.Project:
							Project proj = (Project)prevNode.Tag;
							if (proj.Editing)
							{
								objtype = "Project";
							}
							break;

						case NodeType.Plan:
							Plan plan = (Plan)prevNode.Tag;
							if (plan.Editing)
							{
								objtype = "Plan";
							}
							break;

						case NodeType.Observation:
							Observation obs = (Observation)prevNode.Tag;
							if (obs.Editing)
							{
								objtype = "Observation";
							}
							break;

						case NodeType.ImageSet:
							Image image = (Image)prevNode.Tag;
							if (image.Editing)
							{
								objtype = "ImageSet";
							}
							break;
					}

					if (objtype != "")
					{					
						if (MessageBox.Show("You have unsaved changes, would you like to save now?",
										"Editing " + objtype,
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Question,
										MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						{
							// m_SelectedNode is pointed back at the node being left while its save
							// handler runs and is restored to the new node afterwards, so anything
							// reading m_SelectedNode during the save sees the object being saved.
							m_SelectedNode = prevNode;
							switch(GetNodeType(prevNode))
							{
								case NodeType.Project:
									btnSaveProject_Click(prevNode, new EventArgs());
									break;

								case NodeType.Plan:
									btnSavePlan_Click(prevNode, new EventArgs());
									break;

								case NodeType.Observation:
									btnSaveObs_Click(prevNode, new EventArgs());
									break;

								case NodeType.ImageSet:
									btnSaveImage_Click(prevNode, new EventArgs());
									break;
							}
							m_SelectedNode = node;
						}
						else
						{
							// Answering No calls Refresh on the edited object and then reports in
							// a balloon that the changes were discarded.
							switch(GetNodeType(prevNode))
							{
								case NodeType.Project:
									((Project)prevNode.Tag).Refresh();
									break;

								case NodeType.Plan:
									((Plan)prevNode.Tag).Refresh();
									break;

								case NodeType.Observation:
									((Observation)prevNode.Tag).Refresh();
									break;

								case NodeType.ImageSet:
									((Image)prevNode.Tag).Refresh();
									break;
							}

							// objtype becomes the balloon text, so "Plan" turns into "Plan changes
							// discarded.".
							objtype += " changes discarded.";
							// The balloon points at the centre of the node left behind: bounds X
							// 10, width 80, Y 32, height 16 give the tree point (50, 40), which
							// PointToScreen converts to screen coordinates for ShowBalloon.
							Point pt = new Point(prevNode.Bounds.X + prevNode.Bounds.Width / 2, 
										prevNode.Bounds.Y + prevNode.Bounds.Height / 2); // Middle of the node
							pt = this.tvDB.PointToScreen(pt);
							ShowBalloon(pt,
										objtype,
										"Schedule Database",
										SystemIcons.Warning);

						}
					}
				}

				//
				//	Set up the details panel
				//
				switch(nodetype)
				{
					case NodeType.Root:
						blockerBar1.Title = "ACP Scheduler";
						UpdateUI();
						break;

					case NodeType.Project:
					{
						Project proj = (Project)node.Tag;

						// Every binding collection is cleared before its binding is added, because
						// Windows Forms throws when a second binding targets the same control
						// property.
						txtProjDesc.DataBindings.Clear();
						txtProjDesc.DataBindings.Add("Text", proj, "Description");
						txtObservers.DataBindings.Clear();
						txtObservers.DataBindings.Add("Text", proj, "Observers");
						txtExternalID.DataBindings.Clear();
						txtExternalID.DataBindings.Add("Text", proj, "ExternalID");
						txtContactName.DataBindings.Clear();
						txtContactName.DataBindings.Add("Text", proj, "ContactName");
						txtContactEmail.DataBindings.Clear();
						txtContactEmail.DataBindings.Add("Text", proj, "ContactEmail");
						txtContactOrg.DataBindings.Clear();
						txtContactOrg.DataBindings.Add("Text", proj, "ContactOrganization");

						// The owner's name is read from m_DB through the project's UserID for the
						// caption.
						User user = new User(proj.UserID, m_DB);
						lblProjUserDesc.Text = "This belongs to " + user.Name + ".";

						this.blockerBar1.Title = "Project: " + proj.Name;

						UpdateUI();
					} break;

					case NodeType.Plan:
					{
						Plan plan = (Plan)node.Tag;

						txtPlanDesc.DataBindings.Clear();
						txtPlanDesc.DataBindings.Add("Text", plan, "Description");
						txtPriority.DataBindings.Clear();
						txtPriority.DataBindings.Add("Text", plan, "BasePriority");
							// Clearing first makes the new binding index 0, so the Parse handler
							// is attached to the binding just added and MainForm_Parse runs when
							// the text is written back to the object.
							txtPriority.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtMonitorInterval.DataBindings.Clear();
						txtMonitorInterval.DataBindings.Add("Text", plan, "MonitorInterval");
							txtMonitorInterval.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);

						dtpNotBefore.DataBindings.Clear();
						dtpNotBefore.DataBindings.Add("Value", plan, "Earliest");
						// Each date picker carries two bindings: Value follows the date and the
						// picker's check box follows the matching Valid flag.
						dtpNotBefore.DataBindings.Add("Checked", plan, "EarliestValid");
						dtpNotAfter.DataBindings.Clear();
						dtpNotAfter.DataBindings.Add("Value", plan, "Latest");
						dtpNotAfter.DataBindings.Add("Checked", plan, "LatestValid");

						// A second pair of date pickers is bound to the same Plan properties, so
						// both pairs show the same limits.
						dtpNotBefore2.DataBindings.Clear();
						dtpNotBefore2.DataBindings.Add("Value", plan, "Earliest");
						dtpNotBefore2.DataBindings.Add("Checked", plan, "EarliestValid");
						dtpNotAfter2.DataBindings.Clear();
						dtpNotAfter2.DataBindings.Add("Value", plan, "Latest");
						dtpNotAfter2.DataBindings.Add("Checked", plan, "LatestValid");

						chkRunAtTime.DataBindings.Clear();
						chkRunAtTime.DataBindings.Add("Checked", plan, "RunAtTime");
						chkBestEfforts.DataBindings.Clear();
						chkBestEfforts.DataBindings.Add("Checked", plan, "BestEfforts");

						// The caption uses the node's position among its siblings, so the third of
						// five plans gives "Plan 3 of 5 in Project ..."; the parent node's Tag is
						// cast to Project.
						lblPlanDesc.Text = "Plan " + (node.Index + 1) + " of " + node.Parent.Nodes.Count + " in Project " + ((Project)node.Parent.Tag).Name;
						lblPlanStatus.Text = "Status: " + plan.Status.ToString();
						lblPlanFailureReason.Text = plan.FailureReason;

						this.blockerBar1.Title = "Plan: " + plan.Name;

						UpdateUI();
					} break;

					case NodeType.Observation:
					{
						Observation obs = (Observation)node.Tag;

						txtObsDesc.DataBindings.Clear();
						txtObsDesc.DataBindings.Add("Text", obs, "Description");
						txtRA.DataBindings.Clear();
						txtRA.DataBindings.Add("Text", obs, "RA");
							txtRA.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtDec.DataBindings.Clear();
						txtDec.DataBindings.Add("Text", obs, "Dec");
							txtDec.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtPA.DataBindings.Clear();
						txtPA.DataBindings.Add("Text", obs, "PA");
							txtPA.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtSetCount.DataBindings.Clear();
						txtSetCount.DataBindings.Add("Text", obs, "SetCount");
							txtSetCount.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);

						txtTFP.DataBindings.Clear();
						txtTFP.DataBindings.Add("Text", obs, "TimeFromPrevious");
							txtTFP.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtTol.DataBindings.Clear();
						txtTol.DataBindings.Add("Text", obs, "TimingTolerance");
							txtTol.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);

						txtElements.DataBindings.Clear();
						txtElements.DataBindings.Add("Text", obs, "Elements");
						txtPlanet.DataBindings.Clear();
						txtPlanet.DataBindings.Add("Text", obs, "Planet");

						chkAutoFocus.DataBindings.Clear();
						chkAutoFocus.DataBindings.Add("Checked", obs, "AutoFocus");
						chkImmAftPrev.DataBindings.Clear();
						chkImmAftPrev.DataBindings.Add("Checked", obs, "ImmediatelyAfterPrevious");
						chkOrbitalTracking.DataBindings.Clear();
						chkOrbitalTracking.DataBindings.Add("Checked", obs, "OrbitalTracking");

						// Planet takes precedence over Elements: an observation with both set
						// shows the planet option, and coordinates are chosen only when both
						// strings are empty.
						if (obs.Planet != "")
						{
							rbPlanet.Checked = true;
						}
						else if (obs.Elements != "")
						{
							rbElements.Checked = true;
						}
						else
						{
							rbCoordinates.Checked = true;
						}

						lblObsDesc.Text = "Observation " + (node.Index + 1) + " of " + node.Parent.Nodes.Count + " in Plan " + ((Plan)node.Parent.Tag).Name;
						lblObsStatus.Text = "Status: " + obs.Status.ToString();
						lblObsFailureReason.Text = obs.FailureReason;

						this.blockerBar1.Title = "Observation: " + obs.Name + "(" + (node.Index + 1) + " of " + node.Parent.Nodes.Count + ")";

						// A Sequence of 0 marks the first observation. These controls are written
						// while m_LoadingPage is still true.
						if (obs.Sequence == 0)
						{	// Override the checkbox and TFP if first observation
							chkImmAftPrev.Checked = false;
							this.txtTFP.Text = this.txtTol.Text = "0";
						}

						clbConstraints.Items.Clear();
						// m_LastSelConst is reset to -1 because the constraint list is rebuilt
						// from scratch for the new observation.
						m_LastSelConst = -1;
						// Each constraint's check box mirrors its Active flag.
						foreach (Constraint c in obs.ConstraintArray)
						{
							int idx = clbConstraints.Items.Add(c);
							if (c.Active)
							{
								clbConstraints.SetItemCheckState(idx, CheckState.Checked);
							}
							else
							{
								clbConstraints.SetItemCheckState(idx, CheckState.Unchecked);
							}
						}
						clbConstraints.SelectedIndex = 0;

						UpdateUI();
					} break;

					case NodeType.ImageSet:
					{
						Image img = (Image)node.Tag;

						txtImageDesc.DataBindings.Clear();
						txtImageDesc.DataBindings.Add("Text", img, "Description");
						txtFilter.DataBindings.Clear();
						txtFilter.DataBindings.Add("Text", img, "Filter");
						txtExposure.DataBindings.Clear();
						txtExposure.DataBindings.Add("Text", img, "ExposureInterval");
							txtExposure.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtBinning.DataBindings.Clear();
						txtBinning.DataBindings.Add("Text", img, "Binning");
							txtBinning.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtRepeatCount.DataBindings.Clear();
						txtRepeatCount.DataBindings.Add("Text", img, "RepeatCount");
							txtRepeatCount.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtDither.DataBindings.Clear();
						txtDither.DataBindings.Add("Text", img, "Dither");
							txtDither.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);

						txtImageDir.DataBindings.Clear();
						txtImageDir.DataBindings.Add("Text", img, "Directory");
						chkAutoStack.DataBindings.Clear();
						chkAutoStack.DataBindings.Add("Checked", img, "AutoStack");
						chkDarkFrame.DataBindings.Clear();
						chkDarkFrame.DataBindings.Add("Checked", img, "DarkFrame");
						chkAutoCalibrate.DataBindings.Clear();
						chkAutoCalibrate.DataBindings.Add("Checked", img, "Dark");
						chkHotPix.DataBindings.Clear();
						chkHotPix.DataBindings.Add("Checked", img, "HotPix");

						// Same caption scheme as for plans, with the parent node's Tag cast to
						// Observation.
						lblImageDesc.Text = "ImageSet " + (node.Index + 1) + " of " + node.Parent.Nodes.Count + " in Observation " + ((Observation)node.Parent.Tag).Name;
						lblImageStatus.Text = "Status: " + img.Status.ToString();
						lblImageFailureReason.Text = img.FailureReason;

						// The title adds the position, for example "ImageSet: Name(2 of 4)".
						this.blockerBar1.Title = "ImageSet: " + img.Name + "(" + (node.Index + 1) + " of " + node.Parent.Nodes.Count + ")";

						UpdateUI();
					} break;
				}

				m_LoadingPage = false;

				// Only a right click assigns a context menu. Items for a Plan, Observation or
				// ImageSet are switched off with an explanatory caption whenever the owning plan
				// is running.
				if (e.Button == MouseButtons.Right)
				{
					switch(nodetype)
					{
						case NodeType.Project:
							Project proj = ((Project)node.Tag);

							if (proj.Disabled)
							{
								mnuPauseResumeProject.Text = "Resume Project";
							}
							else
							{
								mnuPauseResumeProject.Text = "Pause Project";
							}

							tvDB.ContextMenu = this.mnuProject;
							break;

						case NodeType.Plan:
							Plan plan = (Plan)node.Tag;

							// A running plan disables every plan command and puts the reason into
							// each item's text.
							if (plan.Status == Plan.StatusValue.Running )
							{
								mnuDisablePlan.Enabled			= false;
								mnuDisablePlan.Text				= "Can't disable running Plan";
								mnuResubmit.Enabled				= false;
								mnuResubmit.Text				= "Can't resubmit running Plan";
								mnuAddNewObservation.Enabled	= false;
								mnuAddNewObservation.Text		= "Can't add to running Plan";
								mnuImportObs.Enabled			= false;
								mnuImportObs.Text				= "Can't import to running plan";
								mnuPlanFolder.Enabled			= false;
								mnuPlanFolder.Text				= "Cant change folder in running Plan.";
								mnuDeletePlan.Enabled			= false;
								mnuDeletePlan.Text				= "Can't delete running Plan";
							}
							else
							{
								// The shared menu items keep whatever state an earlier click left,
								// so every item is set in both branches; Disable stays off for a
								// plan that is already disabled.
								if (plan.Status == Plan.StatusValue.Disabled)
								{
									mnuDisablePlan.Enabled		= false;
								}
								else
								{
									mnuDisablePlan.Enabled		= true;
								}
								mnuDisablePlan.Text				= "Disable Plan";
								mnuResubmit.Enabled				= true;
								mnuResubmit.Text				= "Resubmit Plan";
								mnuAddNewObservation.Enabled	= true;
								mnuAddNewObservation.Text		= "Add new Observation";
								mnuImportObs.Enabled			= true;
								mnuImportObs.Text				= "Import Observation...";
								mnuPlanFolder.Enabled			= true;
								mnuPlanFolder.Text				= "Folder for ImageSets...";
								mnuDeletePlan.Enabled			= true;
								mnuDeletePlan.Text				= "Delete Plan";
							}

							tvDB.ContextMenu = this.mnuPlan;
							break;

						case NodeType.Observation:
							Observation obs = ((Observation)node.Tag);

							// An observation checks the status of its own plan, so its commands
							// are locked together with that plan.
							if (obs.Plan.Status == Plan.StatusValue.Running)
							{
								mnuAddNewImageSet.Enabled			= false;
								mnuAddNewImageSet.Text				= "Can't add to running Plan";
								mnuImportImage.Enabled				= false;
								mnuImportImage.Text					= "Can't import into running Plan";
								mnuDuplicateObservation.Enabled		= false;
								mnuDuplicateObservation.Text		= "Can't duplicate in running Plan";
								mnuObservationFolder.Enabled		= false;
								mnuObservationFolder.Text			= "Cant change folder in running Plan.";
								mnuDeleteObservation.Enabled		= false;
								mnuDeleteObservation.Text			= "Can't delete from running Plan";
							}
							else
							{
								mnuAddNewImageSet.Enabled			= true;
								mnuAddNewImageSet.Text				= "Add new ImageSet";
								mnuImportImage.Enabled				= true;
								mnuImportImage.Text					= "Import ImageSet...";
								mnuDuplicateObservation.Enabled		= true;
								mnuDuplicateObservation.Text		= "DuplicateObservation";
								mnuObservationFolder.Enabled		= true;
								mnuObservationFolder.Text			= "Folder for ImageSets...";
								mnuDeleteObservation.Enabled		= true;
								mnuDeleteObservation.Text			= "Delete Observation";
							}

							tvDB.ContextMenu = this.mnuObservation;
							break;

						case NodeType.ImageSet:
							Image img = ((Image)node.Tag);

							// An image set reaches the plan through its observation.
							if (img.Observation.Plan.Status == Plan.StatusValue.Running)
							{
								mnuDuplicateImageSet.Enabled		= false;
								mnuDuplicateImageSet.Text			= "Can't duplicate in running Plan";
								mnuImageDelete.Enabled				= false;
								mnuImageDelete.Text					= "Can't delete from running Plan";
							}
							else
							{
								mnuDuplicateImageSet.Enabled		= true;
								mnuDuplicateImageSet.Text			= "Duplicate ImageSet";
								mnuImageDelete.Enabled				= true;
								mnuImageDelete.Text					= "Delete ImageSet";
							}

							tvDB.ContextMenu = this.mnuImage;
							break;

						// Root and any other node type get no menu.
						default:
							tvDB.ContextMenu = null;
							break;
					}
				}
				else
				{
					// A left click gives keyboard focus to the tree.
					tvDB.Select();
				}
			}
		}

		/// <summary>
		/// Keeps the tree's tooltip on the description of the node under the pointer, and empties
		/// it over blank space or the root.
		/// </summary>
		private void tvDB_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode node = tvDB.GetNodeAt(e.X, e.Y);

			if (node == null)
			{
				this.tipTreeInfo.SetToolTip(tvDB, "");
				return;
			}

			NodeType nodetype = GetNodeType(node);
			string ttip = "";

			switch(nodetype)
			{
				case NodeType.Root:
					{	// Extra bracket for new variable declaration scope
						ttip = "";
					} break;

				case NodeType.Project:
					{	// Extra bracket for new variable declaration scope
						Project proj=(Project)node.Tag;
						ttip = proj.Description;
					} break;

				case NodeType.Plan:
					{	// Extra bracket for new variable declaration scope
						Plan plan=(Plan)node.Tag;
						ttip = plan.Description;
					} break;

				case NodeType.Observation:
					{	// Extra bracket for new variable declaration scope
						ttip = ((Observation)node.Tag).Description;
					} break;

				case NodeType.ImageSet:
					ttip = ((Image)node.Tag).Description;
					break;
			}

			// The tooltip is replaced only when its text changes, so moving within one node does
			// not reset it on every mouse event.
			if (ttip != this.tipTreeInfo.GetToolTip(tvDB))
			{
				this.tipTreeInfo.SetToolTip(tvDB, ttip);
			}
		}

		private void picSplash_Click(object sender, System.EventArgs e)
		{
			OpenHelp("AboutSplash.htm");
		}

		private void mnuImportAcpPlan_Click(object sender, System.EventArgs e)
		{
			// The import form gets this form both as a constructor argument and as the owner of
			// the modal dialog.
			ImportPlanForm impForm=new ImportPlanForm(this);
			impForm.ShowDialog(this);
		}

		private void lnkImportPlan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The link does the same as the menu item.
			mnuImportAcpPlan_Click(sender, e);
		}

		private void mnuImportRTML_Click(object sender, System.EventArgs e)
		{
			// refreshTimer is paused for the whole command, including when the dialog is
			// cancelled, and switched back on at the end.
			refreshTimer.Enabled = false;
			if (ofnImportRTML.ShowDialog() == DialogResult.OK)
			{
				RTML23.Importer importer = new RTML23.Importer(m_DB);

				try
				{
					this.Cursor = Cursors.WaitCursor;
					// An import error is shown in a message box, and the user tabs and tree are
					// rebuilt afterwards in either case.
					importer.Import(ofnImportRTML.FileName);
				} 
				catch(Exception ex)
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show(this, ex.Message, "RTML Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				this.Cursor = Cursors.Default;

				//
				// The following is for post import object type: User, Project and Plan...
				//

				// Update the userpanel
				foreach (User user in m_DB.Users())
				{
					//
					//	See if this user is already in our page list
					//
					bool found = false;
					// Tab page 0 is not a user page, so the search starts at index 1 and compares
					// each tab's User by ID.
					for (int i = 1; i < gpUserPanel.TabPages.Count; i++)
					{
						if (((User)gpUserPanel.TabPages[i].Tag).ID == user.ID)
						{
							found = true;
							break;
						}
					}

					//
					//	Add a new tab pages for any users we havent seen yet
					//
					if (!found)
					{
						// Each new tab keeps its User in Tag, which the ID comparison above reads
						// back.
						TabPage page = new TabPage(user.Name);
						page.Tag = user;
						gpUserPanel.TabPages.Add(page);
					}
				}

				//
				//	Reload the tree
				//
				gpUserPanel.SelectedIndex = 0;
				// The tree is cleared and reloaded from m_DB, and then handed to the first tab
				// page through AddControl.
				tvDB.Nodes.Clear();
				TreeLoadProjectsAndPlans();
				gpUserPanel.TabPages[0].AddControl(tvDB);
				UpdateUI();
			}
			this.Refresh();
			refreshTimer.Enabled = true;
		}

		private void lnkImportRTML_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The link does the same as the menu item.
			mnuImportRTML_Click(sender, e);
		}

		private void mnuImportDatabase_Click(object sender, System.EventArgs e)
		{
			// The default button is No (Button2), so pressing Enter leaves the database untouched.
			if (MessageBox.Show(frmMain, 
								"This will replace everything in the database. All of the current data will be lost.\r\nAre you sure?",
								"Database Import",
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question,
								MessageBoxDefaultButton.Button2) == DialogResult.No)
			{	// Exit without doing anything
				return;
			}

			if (ofnImport.ShowDialog() != DialogResult.OK)
			{	// Exit without doing anything
				return;
			}

			System.IO.StreamReader sr = System.IO.File.OpenText(ofnImport.FileName);
			// The culture is switched to invariant so the version attribute parses with a period
			// as the decimal separator. Every exit path below restores oldci.
			System.Globalization.CultureInfo oldci = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

			// This first pass only checks the file. Nothing in the database is deleted until all
			// checks have passed.
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(sr);
			// A null XmlResolver keeps the reader from fetching external resources such as a DTD.
			reader.XmlResolver = null;
			// Significant whitespace handling skips indentation between tags, so a single Read
			// moves from one element to the next.
			reader.WhitespaceHandling = System.Xml.WhitespaceHandling.Significant;

			reader.Read();
			// Skips the declaration and any other leading nodes until the SchedulerData element is
			// reached. Running out of input is reported as a file without database data.
			while (!(reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "SchedulerData"))
			{
				if (!reader.Read())
				{	// End of file without any scheduler data
					MessageBox.Show("This file does not contain database level export data.",
						"Database Import",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					reader.Close();
					System.Threading.Thread.CurrentThread.CurrentCulture = oldci;
					return;
				}
			}

			float ftyVersion, ourVersion;

			ftyVersion = float.Parse(reader.GetAttribute("version"));
			ourVersion = m_DB.Version;

			// The whole-number part must match and the file may not be newer. With our version
			// 2.3, a file of 2.1 passes, 2.5 is rejected as newer, and 1.9 is rejected because 1
			// differs from 2.
			if (System.Math.Floor(ftyVersion) != System.Math.Floor(ourVersion) || ftyVersion > ourVersion)
			{	// This data doesn't correspond with our schema...
				System.Windows.Forms.MessageBox.Show(this, "The import data is for incompatible database version (" + reader.GetAttribute("version") + ")",
										"Database Import",
										System.Windows.Forms.MessageBoxButtons.OK,
										System.Windows.Forms.MessageBoxIcon.Exclamation);
				reader.Close();
				System.Threading.Thread.CurrentThread.CurrentCulture = oldci;
				return;
			}

			reader.Read();
			// An empty SchedulerData element ends the command here, before any existing data is
			// deleted.
			if (reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.Name == "SchedulerData")
			{	// Empty database...
				reader.Close();
				System.Threading.Thread.CurrentThread.CurrentCulture = oldci;
				return;
			}

			// The first child must be a User element, because the second pass below imports users
			// only.
			if (reader.Name != "User")
			{
				MessageBox.Show("This file does not contain database level export data.",
					"Database Import",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				reader.Close();
				System.Threading.Thread.CurrentThread.CurrentCulture = oldci;
				return;
			}

			// The checking reader is closed here. A fresh reader is opened on the same file for
			// the actual import.
			reader.Close();

			refreshTimer.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			// BeginUpdate is paired with the EndUpdate in the finally block.
			tvDB.BeginUpdate();

			foreach (User usr in m_DB.Users())
			{
				// Finds the tab whose User has this ID, starting after page 0.
				int i = 1;
				while(i < gpUserPanel.TabPages.Count)
				{
					if (((User)gpUserPanel.TabPages[i].Tag).ID == usr.ID)
					{
						break;
					}
					else
					{
						i++;
					}
				}
				// Each existing user is deleted from m_DB and the tab found for it is removed.
				m_DB.DeleteUser(usr);
				gpUserPanel.TabPages.Remove(i);
			}

			gpUserPanel.SelectedIndex = 0;
			tvDB.Nodes.Clear();
			// The emptied tree goes back to the first tab, and the details view returns to its
			// starting page.
			gpUserPanel.TabPages[0].AddControl(tvDB);
			tabBrowse.SelectedIndex = 0;
			blockerBar1.Title = "ACP Scheduler";

			this.Refresh();

			try
			{
				// Need to create new since global instance is closed...
				reader = new System.Xml.XmlTextReader(System.IO.File.OpenText(ofnImport.FileName));
				reader.XmlResolver = null;
				reader.WhitespaceHandling = System.Xml.WhitespaceHandling.Significant;

				reader.Read();
				// SchedulerData was found in the first pass, so this scan reaches it.
				while (!(reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "SchedulerData"))
				{
					reader.Read();
				}

				while(true)
				{	// This replicates the import routine from the global database class but creates needed Users
					// Each Read must land on the next User element or on the closing SchedulerData
					// tag. The loop therefore relies on ImportXml leaving the reader where one
					// further Read reaches the next sibling.
					reader.Read();
					if (reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.Name == "SchedulerData")
					{
						break;
					}

					User usr = new User(m_DB);
					// CurrentUser is set to the new user's ID before ImportXml runs, so anything
					// in the import that reads m_DB.CurrentUser sees this user.
					m_DB.CurrentUser = usr.ID;
					usr.ImportXml(reader);

					// One tab per imported user, with the User kept in Tag like the tabs built
					// elsewhere.
					TabPage page = new TabPage(usr.Name);
					page.Tag = usr;
					gpUserPanel.TabPages.Add(page);
				}

				// The culture is restored before the tree is loaded and is set again in the
				// finally block.
				System.Threading.Thread.CurrentThread.CurrentCulture = oldci;

				TreeLoadProjectsAndPlans();
			}
			finally
			{
				// The reader is closed, the timer and cursor are restored, and the tree is
				// unfrozen even when the import throws.
				reader.Close();
				System.Threading.Thread.CurrentThread.CurrentCulture = oldci;
				refreshTimer.Enabled = true;
				Cursor.Current = Cursors.Default;
				tvDB.EndUpdate();
			}
			// Reached only when no exception escaped the try block.
			MessageBox.Show(this, "Database import successful.",
								"Database Import",
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
		}

	}
}
