/*
 * Handles observer export and deletion, ImageSet folder assignment and the Save buttons, and keeps
 * the editing pages in step with what is being edited. The tabBrowse index picks the page (0
 * output, 1 Project, 2 Plan, 3 Observation, 4 ImageSet, 5 observer), and both UpdateUI and
 * CurrentTabEditing dispatch on it to the selected node's Tag or the selected observer tab's User.
 * Field changes mark that record as editing, UpdateUI recolors the node and enables Save, and
 * saving writes the record and confirms with a balloon. refreshTimer_Tick applies database change
 * events queued in m_PndChgEvts to the tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Remoting;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using ALRINO.Profile;
using ALRINO.Scheduler;
using Rilling.Common.UI.Forms;
using Umbrae.Windows.Forms;

namespace ALRINO.Scheduler
{
	public partial class BrowserForm : Form
	{
		#region Menu Event Handlers
		/// <summary>
		/// Exports the current observer through User.ExportXml inside the same SchedulerData
		/// envelope as the other exports. The default file name is "Projects for " followed by the
		/// observer's name, and the refresh timer is paused while writing.
		/// </summary>
		private void mnuExportUserProjects_Click(object sender, System.EventArgs e)
		{
			User U = new User(m_DB.CurrentUser, m_DB);
			ofnExport.FileName = "Projects for " + U.Name;
			if (ofnExport.ShowDialog() != DialogResult.OK)
				return;

			refreshTimer.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			XmlTextWriter xmlExport = null;
			try
			{
				xmlExport = new XmlTextWriter(File.CreateText(ofnExport.FileName));
				xmlExport.Formatting = Formatting.Indented;
				xmlExport.Indentation = 2;
				xmlExport.WriteStartDocument();
				xmlExport.WriteComment(" Do not hand edit or create these documents yourself! ");
				xmlExport.WriteStartElement("SchedulerData");
				xmlExport.WriteAttributeString("version", m_DB.Version.ToString("0.00"));
				U.ExportXml(xmlExport);

				xmlExport.WriteEndElement();
				xmlExport.WriteEndDocument();
			}
			finally
			{
				if (xmlExport != null)
					xmlExport.Close();
				refreshTimer.Enabled = true;
				Cursor.Current = Cursors.Default;
			}
			string m = "Observer export successful.";
			MessageBox.Show(this, m, "Database Export",
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Deletes the selected observer after confirmation. The view switches to the first tab
		/// before the observer's tab is removed. The tree is then cleared and rebuilt through
		/// gpUserPanel_SelectedIndexChanged for what is now the first tab.
		/// </summary>
		private void mnuDeleteUser_Click(object sender, System.EventArgs e)
		{

			if (MessageBox.Show(frmMain,
				"This will delete the Observer's Projects, " +
				"Plans, Observations, and  Images as well as " +
				"the Observer.\r\nAre you sure?", "Delete Observer",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				TabPage TP = gpUserPanel.SelectedTab;
				gpUserPanel.SelectedIndex = 0;
				User U = (User)TP.Tag;
				m_DB.DeleteUser(U);
				gpUserPanel.TabPages.Remove(TP);
				tvDB.Nodes.Clear();
				TP = gpUserPanel.TabPages[0];
				gpUserPanel_SelectedIndexChanged(TP, null);
			}
		}
		#endregion

		#region Tree, Combo Navigation, Build, Paste
		/// <summary>
		/// Returns the ImageSet folder for a Project, Plan or Observation, using two sentinels. It
		/// returns "-" when the user cancels either dialog and an empty string when No is chosen in
		/// FolderDialog; otherwise it returns the chosen path. A chosen path is kept in
		/// m_LastFolder and saved to the profile under browser/last folder, so the next browse
		/// starts there.
		/// </summary>
		private string getFolder(string nodeType)
		{
			//Show dialog to ask: user/directory/No/Cancel
			FolderDialog FD = new FolderDialog();
			DialogResult R = FD.ShowDialog(this);
			if (R == DialogResult.Cancel)
				return "-";
			if (R == DialogResult.No)
				return "";
			//Standard folder browse dialog for a directory
			fldBrowse.Description = "Select the folder for all ImageSets belonging to this "
				+ nodeType + ".";
			fldBrowse.ShowNewFolderButton = true;
			fldBrowse.RootFolder = Environment.SpecialFolder.Desktop;
			fldBrowse.SelectedPath = m_LastFolder;
			if (fldBrowse.ShowDialog(this) != DialogResult.OK)
				return "-";
			m_LastFolder = fldBrowse.SelectedPath;
			m_Profile.SetValue("browser", "last folder", m_LastFolder);
			return m_LastFolder;
		}

		/// <summary>
		/// The folder commands pass the node's ID and type name to m_DB.SetFoldersForObject. A "-"
		/// from getFolder aborts, while an empty string is passed through unchanged.
		/// </summary>
		private void mnuProjectFolder_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null)
				return;

			//filter out improper selections
			if (this.GetNodeType(m_SelectedNode) != NodeType.Project)
				return;
			int parentProj = ((Project)m_SelectedNode.Tag).ID;

			string folder = getFolder("Project");

			//did they hit cancel?
			if (folder == "-")
				return;

			m_SelectedNode.Collapse();
			//has to go thru database to handle trigger events
			m_DB.SetFoldersForObject(parentProj, "Project", folder);
		}

		private void mnuPlanFolder_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null)
				return;

			//filter out improper selections
			if (this.GetNodeType(m_SelectedNode) != NodeType.Plan)
				return;
			int parentPlan = ((Plan)m_SelectedNode.Tag).ID;

			string folder = getFolder("Plan");

			//did they hit cancel?
			if (folder == "-")
				return;

			m_SelectedNode.Collapse();
			//has to go thru database to handle trigger events
			m_DB.SetFoldersForObject(parentPlan, "Plan", folder);
		}

		private void mnuObservationFolder_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null)
				return;

			//filter out improper selections
			if (this.GetNodeType(m_SelectedNode) != NodeType.Observation)
				return;
			int parentObs = ((Observation)m_SelectedNode.Tag).ID;

			string folder = getFolder("Observation");

			//did they hit cancel?
			if (folder == "-")
				return;

			//has to go thru database to handle trigger events
			m_DB.SetFoldersForObject(parentObs, "Observation", folder);

			// The child ImageSet objects are refreshed so they reflect the folder just stored
			// through the database. The Project and Plan commands collapse their node instead.
			foreach (TreeNode N in m_SelectedNode.Nodes)
			{
				((Image)N.Tag).Refresh();
			}
		}
		#endregion

		#region Save Buttons and Field FieldChangedEvents, Navigation
		/// <summary>
		/// Each save handler writes the selected node's record, then shows a balloon at the node's
		/// centre. Bounds is in client coordinates: X 40, width 80, Y 16, height 16 gives (80, 24),
		/// which PointToScreen converts for the balloon. UpdateUI then refreshes the controls, and
		/// focus returns to the tree.
		/// </summary>
		private void btnSaveProject_Click(object sender, System.EventArgs e)
		{
			((Project)m_SelectedNode.Tag).Update();
			TreeNode TN = m_SelectedNode;
			Point P = new Point(TN.Bounds.X + TN.Bounds.Width / 2, TN.Bounds.Y + TN.Bounds.Height / 2);
			P = tvDB.PointToScreen(P);
			ShowBalloon(P, "Project record updated.", "Schedule Database", SystemIcons.Information);
			UpdateUI();
			tvDB.Select();
		}

		private void btnSavePlan_Click(object sender, System.EventArgs e)
		{
			// RunAtTime is kept only when the Plan's earliest time is valid, matching UpdateUI,
			// which disables chkRunAtTime otherwise.
			Plan P = (Plan)m_SelectedNode.Tag;
			if (!P.EarliestValid)
				P.RunAtTime = false;
			P.Update(false);
			TreeNode TN = m_SelectedNode;
			Point Pt = new Point(TN.Bounds.X + TN.Bounds.Width / 2, TN.Bounds.Y + TN.Bounds.Height / 2);
			Pt = tvDB.PointToScreen(Pt);
			ShowBalloon(Pt, "Plan record updated.", "Schedule Database", SystemIcons.Information);
			UpdateUI();
			tvDB.Select();
		}

		/// <summary>
		/// Before saving, copies the parameters of the constraint selected in clbConstraints into
		/// its ParamValue slots. A checked constraint takes its first value by the first
		/// parameter's type string: True/False stores true, Sky stores the sky combo's selected
		/// value, and anything else converts the text box with Convert.ChangeType. An unchecked
		/// constraint has its values cleared to null.
		/// </summary>
		private void btnSaveObs_Click(object sender, System.EventArgs e)
		{
			int i = clbConstraints.SelectedIndex;
			if (i != -1)
			{
				Constraint C = (Constraint)clbConstraints.Items[i];
				if (clbConstraints.GetItemChecked(i))
				{
					//Some Constraints take no parameters
					if (C.ParamName.Length != 0)
					{
						//Set value by data type.
						switch (C.ParamTypeString[0])
						{
							case "True/False":
								C.ParamValue[0] = true;
								break;
							case "Sky":
								C.ParamValue[0] = cbSkyCondition.SelectedValue;
								break;
							default:
								// A value that can't be converted, such as "abc" for an Int32
								// parameter, shows a balloon on the text box. The list selection
								// then moves back to m_LastSelConst and the handler returns
								// without saving anything.
								try
								{
									C.ParamValue[0] = Convert.ChangeType(txtConstraint1.Text, C.ParamType[0]);
								}
								catch
								{
									ShowBalloon(txtConstraint1, "The value must be " + C.ParamTypeString[0] + ".", "Input Error",
										SystemIcons.Exclamation);
									clbConstraints.SelectedIndex = m_LastSelConst;
									frmMain.BringToFront();
									return;
								}
								break;
						}
						//Some Constraints take a second parameter
						if (C.ParamName.Length > 1)
						{
							if (C.ParamTypeString[0] == "True/False")
							{
								C.ParamValue[1] = true;
							}
							else
							{
								try
								{
									C.ParamValue[1] = Convert.ChangeType(txtConstraint2.Text, C.ParamType[1]);
								}
								catch
								{
									ShowBalloon(txtConstraint2, "The value must be " + C.ParamTypeString[1] + ".", "Input Error",
										SystemIcons.Exclamation);
									clbConstraints.SelectedIndex = m_LastSelConst;
									frmMain.BringToFront();
									return;
								}
							}
						}
					}
				}
				else
				{
					if (C.ParamName.Length != 0)
					{
						C.ParamValue[0] = null;
						if (C.ParamName.Length > 1)
							C.ParamValue[1] = null;
					}
				}
			}

			//for the ImmAftPrev virtual field (trigger processing)
			if (int.TryParse(txtTFP.Text, out int tfp) && tfp == 0 && int.TryParse(txtTol.Text, out int tol) && tol == 0)
				chkImmAftPrev.Checked = true;
			SetObservationLabel(m_SelectedNode);
			((Observation)m_SelectedNode.Tag).Update(false);
			TreeNode TN = m_SelectedNode;
			Point P = new Point(TN.Bounds.X + TN.Bounds.Width / 2, TN.Bounds.Y + TN.Bounds.Height / 2);
			P = tvDB.PointToScreen(P);
			ShowBalloon(P, "Observation record updated.", "Schedule Database", SystemIcons.Information);
			UpdateUI();
			tvDB.Select();
		}

		private void btnSaveImage_Click(object sender, System.EventArgs e)
		{
			SetImageLabel(m_SelectedNode);
			((Image)(m_SelectedNode.Tag)).Update(false);
			TreeNode TN = m_SelectedNode;
			Point P = new Point(TN.Bounds.X + TN.Bounds.Width / 2, TN.Bounds.Y + TN.Bounds.Height / 2);
			P = tvDB.PointToScreen(P);
			ShowBalloon(P, "ImageSet record updated.", "Schedule Database", SystemIcons.Information);
			UpdateUI();
			tvDB.Select();
		}

		/// <summary>
		/// The observer balloon is anchored to the button that raised the click.
		/// </summary>
		private void btnSaveUser_Click(object sender, System.EventArgs e)
		{
			((User)(gpUserPanel.SelectedTab.Tag)).Update();
			this.ShowBalloon(((Button)(sender)), "Observer record updated.", "Schedule Database", SystemIcons.Information);
			UpdateUI();
		}

		/// <summary>
		/// Shared handler for field edits. Changes made while m_LoadingPage is set come from
		/// filling the page and are ignored. Real edits mark the current record as editing, which
		/// UpdateUI shows in red with an enabled Save button.
		/// </summary>
		private void MainForm_FieldChanged(object sender, System.EventArgs e)
		{
			if (m_LoadingPage)
				return;
			CurrentTabEditing = true;
			UpdateUI();
		}

		/// <summary>
		/// The Not-before and Not-after pickers each appear twice and mirror their Checked state.
		/// m_DtpCheckboxLock is set while copying, so if the copy raises the partner's handler,
		/// that handler returns at once instead of copying back. Only the handler of the picker the
		/// user changed reports the field change.
		/// </summary>
		private void dtpNotBefore_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_LoadingPage || m_DtpCheckboxLock) return;
			m_DtpCheckboxLock = true;
			dtpNotBefore2.Checked = dtpNotBefore.Checked;
			m_DtpCheckboxLock = false;
			MainForm_FieldChanged(sender, e);
		}

		private void dtpNotBefore2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_LoadingPage || m_DtpCheckboxLock) return;
			m_DtpCheckboxLock = true;
			dtpNotBefore.Checked = dtpNotBefore2.Checked;
			m_DtpCheckboxLock = false;
			MainForm_FieldChanged(sender, e);
		}

		private void dtpNotAfter_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_LoadingPage || m_DtpCheckboxLock) return;
			m_DtpCheckboxLock = true;
			dtpNotAfter2.Checked = dtpNotAfter.Checked;
			m_DtpCheckboxLock = false;
			MainForm_FieldChanged(sender, e);
		}

		private void dtpNotAfter2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_LoadingPage || m_DtpCheckboxLock) return;
			m_DtpCheckboxLock = true;
			dtpNotAfter.Checked = dtpNotAfter2.Checked;
			m_DtpCheckboxLock = false;
			MainForm_FieldChanged(sender, e);
		}
		#endregion

		/// <summary>
		/// Sets the node highlight and the visible page's controls from whether its record is being
		/// edited. B stays false on the output page and when no node is selected. On pages 1-4 it
		/// comes from CurrentTabEditing, and the node is drawn white on red while edited, with the
		/// normal highlight colors otherwise. On the observer page it comes from the tab's User, or
		/// is false for a tab without one.
		/// </summary>
		private void UpdateUI()
		{
			bool B = false; //b is "is page editing"
			TreeNode TN = tvDB.SelectedNode; //TN is "current node"
			if (tabBrowse.SelectedIndex != 0) //not output page, which is U.N.S.H.A.R.E.A.B.L.E.
				if (tabBrowse.SelectedIndex != 5) //not user page
				{ //this is the master check out/check in edit checker for Project, Plan,
					//Obs, and Image pages
					if (TN != null)
					{
						B = this.CurrentTabEditing;
						if (B)
						{
							TN.ForeColor = Color.White;
							TN.BackColor = Color.Red;
						}
						else
						{
							TN.ForeColor = SystemColors.HighlightText;
							TN.BackColor = SystemColors.Highlight;
						}
					}
				}
				else //user page
				{
					if (gpUserPanel.SelectedTab.Tag != null)
						B = ((User)gpUserPanel.SelectedTab.Tag).Editing;
					else
						B = false;
				}
			switch (tabBrowse.SelectedIndex)
			{
				case 0: //disabled Output tab
					return;
				case 1: //Project page
					{
						btnSaveProject.Enabled = B;
						break;
					}
				case 2: //Plan page
					{
						// Best efforts is offered only when the Plan has more than one Observation
						// or its first Observation's set count exceeds 1. Edits to a running Plan
						// can't be saved: a warning balloon appears and Save stays disabled.
						if (TN == null) break;
						Plan P = (Plan)TN.Tag;
						if (P.ObservationCount > 1 || P.FirstObservationSetCount > 1)
							chkBestEfforts.Enabled = true;
						else
							chkBestEfforts.Enabled = false;
						if (B && P.Status == Plan.StatusValue.Running)
						{
							ShowBalloon(btnSavePlan, "Can't change running Plan", "Schedule Database", SystemIcons.Warning);
							btnSavePlan.Enabled = false;
						}
						else
							btnSavePlan.Enabled = B;
						// Without a valid earliest time, RunAtTime is forced off. Priority is
						// editable only while RunAtTime is off.
						if (P.EarliestValid)
							chkRunAtTime.Enabled = true;
						else
						{
							chkRunAtTime.Checked = false;
							chkRunAtTime.Enabled = false;
						}
						txtPriority.Enabled = !chkRunAtTime.Checked;
						break;
					}
				case 3: //Observation page
					{
						if (TN == null) break;
						Observation O = (Observation)TN.Tag;
						// Sequence 0 hides the follow-on timing controls. On later Observations,
						// the TFP and Tol fields show only while chkImmAftPrev is clear.
						if (O.Sequence == 0)
						{
							chkImmAftPrev.Visible = false;
							lblTFP.Visible = false;
							lblTol.Visible = false;
							txtTFP.Visible = false;
							txtTol.Visible = false;
						}
						else
						{
							chkImmAftPrev.Visible = true;
							if (chkImmAftPrev.Checked)
							{
								lblTFP.Visible = false;
								lblTol.Visible = false;
								txtTFP.Visible = false;
								txtTol.Visible = false;
							}
							else
							{
								lblTFP.Visible = true;
								lblTol.Visible = true;
								txtTFP.Visible = true;
								txtTol.Visible = true;
							}
						}
						if (B && O.Plan.Status == Plan.StatusValue.Running)
						{
							ShowBalloon(btnSaveObs, "Can't change Observation in running Plan", "Schedule Database", SystemIcons.Warning);
							btnSaveObs.Enabled = false;
						}
						else
							btnSaveObs.Enabled = B;
						break;
					}
				case 4: //ImageSet page
					{
						if (TN == null) break;
						if (B && ((Image)TN.Tag).Observation.Plan.Status == Plan.StatusValue.Running)
						{
							ShowBalloon(btnSaveImage, "Can't change ImageSet in running Plan", "Schedule Database", SystemIcons.Warning);
							btnSaveImage.Enabled = false;
						}
						else
							btnSaveImage.Enabled = B;

						// Repeat count text that doesn't convert to Int16 counts as 1. Auto-stack
						// needs at least 2, so "3" enables it, while "1", an empty box or "abc"
						// unchecks and disables it.
						Int16 RC;
						try
						{
							RC = Convert.ToInt16(txtRepeatCount.Text);
						}
						catch
						{
							RC = 1;
						}
						if (RC >= 2)
							chkAutoStack.Enabled = true;
						else
							chkAutoStack.Checked = chkAutoStack.Enabled = false;
						// A dark frame turns off the filter and auto-calibrate, and chkHotPix
						// needs auto-calibrate with no dark frame. The &= forms only ever clear a
						// value: txtDither stays disabled if it already was, and these checkboxes
						// are unchecked here but never checked.
						txtDither.Enabled &= !chkDarkFrame.Checked;
						txtFilter.Enabled = !chkDarkFrame.Checked;
						chkAutoCalibrate.Checked &= !chkDarkFrame.Checked;
						chkAutoCalibrate.Enabled = !chkDarkFrame.Checked;
						chkHotPix.Checked &= !chkDarkFrame.Checked && chkAutoCalibrate.Checked;
						chkHotPix.Enabled = !chkDarkFrame.Checked && chkAutoCalibrate.Checked;
						break;
					}
				case 5: //Observer page
					{
						btnSaveUser.Enabled = B;
						break;
					}
			}
		}

		/// <summary>
		/// Applies database change events queued by other code. Each event is taken off
		/// m_PndChgEvts under a lock on its SyncRoot, and the lock is released before the event is
		/// handled, so producers can keep queuing. Events with ID 0 and additions are skipped. B
		/// records whether anything was applied, so the form repaints once at the end.
		/// </summary>
		private void refreshTimer_Tick(object sender, System.EventArgs e)
		{
			Database.ChangeEventArgs E;
			TreeNode TN;
			bool B = false;
			while (true)
			{
				E = null;
				lock (m_PndChgEvts.SyncRoot)
				{
					if (m_PndChgEvts.Count > 0)
					{
						E = (Database.ChangeEventArgs)(m_PndChgEvts[0]);
						m_PndChgEvts.RemoveAt(0);
					}
				}
				if (E == null)
					break;
				if (E.ID != 0)
				{
					switch (E.ChangeType)
					{
						case Database.ChangeTypeValue.Addition:
							break;
						// A deleted record whose node isn't in the tree is skipped. Otherwise its
						// node is selected and removed the same way as a user delete.
						case Database.ChangeTypeValue.Deletion:
							TN = this.TreeFindEventNode(E);
							if (TN == null)
								continue;
							m_SelectedNode = tvDB.SelectedNode = TN;
							TreeDeleteSelectedNode();
							//UpdateUI() is done within the handler for the tvDB SelectedNode Changed, called above
							B = true;
							break;
						case (Database.ChangeTypeValue)2:
							break;
						// A modified record is reloaded and its icon reset according to its object
						// type. If it is the selected node, a synthetic click reloads the page so
						// the editors show the new values.
						case Database.ChangeTypeValue.Modification:
							TN = this.TreeFindEventNode(E);
							if (TN != null)
							{
								switch (E.ObjectType)
								{
									case Database.ObjectTypeValue.Project:
										((Project)TN.Tag).Refresh();
										B = true;
										break;
									case Database.ObjectTypeValue.Plan:
										((Plan)TN.Tag).Refresh();
										SetPlanIcon(TN);
										B = true;
										break;
									case Database.ObjectTypeValue.Observation:
										((Observation)TN.Tag).Refresh();
										SetObservationIcon(TN);
										B = true;
										break;
									case Database.ObjectTypeValue.Image:
										((Image)TN.Tag).Refresh();
										SetImageIcon(TN);
										B = true;
										break;
								}
								if (m_SelectedNode == TN)
								{
									Rectangle R = TN.Bounds;
									MouseEventArgs M = new MouseEventArgs(MouseButtons.Left, 1, R.Left + 1, R.Top + 1, 0);
									tvDB_MouseDown(sender, M);
								}
							}
							break;
					}
				}
			}
			if (B)
				this.Refresh();
		}
		#region Message Utilities
		/// <summary>
		/// The balloon helpers bring the form back to the front after showing, anchored either at a
		/// screen point or at a control.
		/// </summary>
		private void ShowBalloon(Point P, string Text, string Caption, Icon Icon)
		{
			MessageBalloon.Show(Text, Caption, Icon,
				MessageBalloonOptions.DefaultConfig, P);
			this.BringToFront();
		}

		private void ShowBalloon(Control C, string Text, string Caption, Icon Icon)
		{
			MessageBalloon.Show(Text, Caption, Icon,
				MessageBalloonOptions.DefaultConfig, C);
			this.BringToFront();
		}

		/// <summary>
		/// Centres the balloon on the selected observer tab by converting its CenterPoint to screen
		/// coordinates.
		/// </summary>
		private void UserBalloon(string Text, string Caption, Icon Icon)
		{
			Point P = gpUserPanel.SelectedTab.CenterPoint;
			P = gpUserPanel.PointToScreen(P);
			ShowBalloon(P, Text, Caption, Icon);
			this.BringToFront();
		}

		/// <summary>
		/// Centres the balloon on tvDB.SelectedNode, so a node must be selected.
		/// </summary>
		private void TreeBalloon(string Text, string Caption, Icon Icon)
		{
			Rectangle R = tvDB.SelectedNode.Bounds;
			Point P = R.Location + new Size(R.Width / 2, R.Height / 2);
			P = tvDB.PointToScreen(P);
			ShowBalloon(P, Text, Caption, Icon);
			this.BringToFront();
		}
		#endregion

		/// <summary>
		/// Gets or sets the Editing flag of the record the visible page edits, by tab index. Pages
		/// 1-4 use the selected node's Project, Plan, Observation or ImageSet, and page 5 uses the
		/// selected observer tab's User. With no selected node, pages 0-4 read false and ignore
		/// writes, and page 0 and unknown indexes never edit.
		/// </summary>
		private bool CurrentTabEditing
		{
			get
			{
				TreeNode TN = tvDB.SelectedNode;
				if (TN == null && tabBrowse.SelectedIndex != 5)
					return false;
				switch (tabBrowse.SelectedIndex)
				{
					case 0:
						//Can't edit Output, so this would be a good spot to check for
						//dispose-ability of Output-Data
						return false;
					case 1:
						return ((Project)TN.Tag).Editing;
					case 2:
						return ((Plan)TN.Tag).Editing;
					case 3:
						return ((Observation)TN.Tag).Editing;
					case 4:
						return ((Image)TN.Tag).Editing;
					case 5:
						return ((User)gpUserPanel.SelectedTab.Tag).Editing;
					default:
						return false;
				}
			}
			set
			{
				TreeNode TN = tvDB.SelectedNode;
				if (TN == null && tabBrowse.SelectedIndex != 5)
					return;
				switch (tabBrowse.SelectedIndex)
				{
					case 1:
						((Project)TN.Tag).Editing = value;
						break;
					case 2:
						((Plan)TN.Tag).Editing = value;
						break;
					case 3:
						((Observation)TN.Tag).Editing = value;
						break;
					case 4:
						((Image)TN.Tag).Editing = value;
						break;
					case 5:
						((User)gpUserPanel.SelectedTab.Tag).Editing = value;
						break;
				}
			}
		}

		#region Security, Filename Exceptions
		/// <summary>
		/// Turns a record name into a default file name. The &lt; and &gt; characters are dropped,
		/// and backslash, slash, colon, asterisk, question mark, double quote and vertical bar each
		/// become a hyphen, so M31: Core/Halo becomes M31- Core-Halo.
		/// </summary>
		private string SafeFileName(string RawName)
		{
			Regex R = new Regex(@"[\<\>]");
			RawName = R.Replace(RawName, ""); //NASA's suggestion
			R = new Regex(@"[\\\/\:\*\?\""\|]");  //the usu apple/pc suspects
			RawName = R.Replace(RawName, "-");
			return RawName;
		}

		/// <summary>
		/// Opens the compiled help file in the Help folder under m_AppPath, matching Target
		/// case-insensitively. contents and index open those sections, and search opens Find with
		/// an empty parameter. An empty string opens the contents, and anything else is shown as a
		/// topic page, such as AboutScheduler.htm from the About command.
		/// </summary>
		private void OpenHelp(string Target)
		{
			//msdn:HelpNavigator
			//Contents		Indicates that the contents section of the Help file is displayed
			//in default Help viewer for the user, and no further navigation occurs.
			//Index			Indicates that the index section of the Help file is displayed in
			//default Help viewer for the user, and no further navigation occurs.
			//KeywordIndex	Indicates that the specific topic that the param object specifies is
			//displayed in default Help viewer for the user from the keyword index.
			//Skipping: Find	Indicates that the user is shown the Find Setup Wizard to the Help file.
			//Skipping: Search	Indicates that the search section, both the Find tab and
			//the Results tab, are displayed in Help.
			//Topic	Indicates that the topic specified by the URL in the url parameter
			//is displayed in default Help viewer for the user.
			string URL = "file://" + m_AppPath + @"\Help\ACP Scheduler Help.chm";
			HelpNavigator HN;
			Object P = null;
			switch (Target.ToLower())
			{
				case "contents":
					HN = HelpNavigator.TableOfContents;
					break;
				case "index":
					HN = HelpNavigator.Index;
					break;
				case "search":
					HN = HelpNavigator.Find;
					P = "";
					break;
				default:
					if (Target == "")
						HN = HelpNavigator.TableOfContents;
					else
					{
						HN = HelpNavigator.Topic;
						P = Target;
					}
					break;
			}
			Help.ShowHelp(this, URL, HN, P);
		}
		#endregion
	}
}
