using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ALRINO.Profile;
using System.Text.RegularExpressions;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// This is the Browser form.
	/// </summary>
	/// 
	public partial class BrowserForm : System.Windows.Forms.Form
	{
		private void txtTFP_Validate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox box = (TextBox) sender;
			string fieldName = box.Text;

			if (fieldName == "")
			{
				box.Text = "0";
				return;
			}

			try
			{
				int seconds = Convert.ToInt32(fieldName);

				if (seconds < 180 && seconds != 0)
				{
					ShowBalloon(box, "Time from previous Observation must be at least 180 seconds.", "Input Error", SystemIcons.Exclamation);
					e.Cancel = true;
				}
			}
			catch (Exception x)
			{
				ShowBalloon(box, x.Message, "Input Error", SystemIcons.Exclamation);
				e.Cancel = true;
			}
			frmMain.BringToFront();
		}

		private void txtTol_Validate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox box = (TextBox) sender;
			string fieldName = box.Text;

			if (fieldName == "")
			{
				box.Text = "0";
				return;
			}

			try
			{
				int seconds = Convert.ToInt32(fieldName);

				if (seconds < 120 && seconds != 0)
				{
					ShowBalloon(box, "Observation time spacing tolerance must be at least 120 seconds.", "Input Error", SystemIcons.Exclamation);
					e.Cancel = true;
				}
			}
			catch (Exception x)
			{
				ShowBalloon(box, x.Message, "Input Error", SystemIcons.Exclamation);
				e.Cancel = true;
			}
		}

		private void MainForm_Parse(object sender, ConvertEventArgs e)
		{
			try
			{
				e.Value = Convert.ChangeType(e.Value, e.DesiredType);
			}
			catch (Exception x)
			{
				// Handle any parsing errors.
				// Punt if no value entered:
				if ((e.Value.GetType() == typeof(string)) && (string) e.Value != "")
				{
					ShowBalloon(((Binding) sender).Control, x.Message, "Input Error", SystemIcons.Exclamation);
				}
			}
		}
		
		// Responds to tree events

		// Make the tab for this user show as the selected tab
		public void UpdateTreeUser(User U)
		{
			// Select this user's tab if it exists:
			foreach (TabPage tab in gpUserPanel.TabPages)
			{
				if (tab.Tag != null && ((User) tab.Tag).ID == U.ID)
				{
					gpUserPanel.SelectedTab = tab;
					return;
				}
			}

			// Otherwise, add a new tab

			// Create the tab:
			TabPage tpUser = new TabPage(U.Name);
			tpUser.Tag = U;

			// Add it to the user tabs:
			gpUserPanel.TabPages.Add(tpUser);

			// Make it the selected tab:
			gpUserPanel.SelectedTab = tpUser;
		}

		private void gpUserPanel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Make sure the tree is clear of the old user:
			foreach (TabPage page in gpUserPanel.TabPages)
			{
				if (page.Controls.Contains(tvDB))
				{
					page.Controls.Remove(tvDB);
					break;
				}
			}

			TabPage tpUser = (TabPage) sender;
			User U = (User) tpUser.Tag;

			// To indicate no user is selected

			if (U == null)
				m_DB.CurrentUser = 0;
			else
				m_DB.CurrentUser = U.ID;
			
			// Show the projects
			tvDB.Nodes.Clear();
			TreeLoadProjectsAndPlans();

			// Add the tree to the user tab:
			tpUser.AddControl(tvDB);	

			UpdateUI();
		}

		private void gpUserPanel_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			User U = (User) gpUserPanel.SelectedTab.Tag;

			if (e.Label == "")
			{
				UserBalloon("The name cannot be empty. Try again.", "Renaming an Observer", SystemIcons.Exclamation);
				e.CancelEdit = true;
				return;
			}

			U.Name = e.Label.Trim();
			U.Update();

			// Update the blocker bar:
			blockerBar1.Title = "Observer: " + e.Label;
		}

		private void tvDB_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			TreeNode node = e.Node;

			switch(GetNodeType(node))
			{
				// Add plans before we expand a project node, if not already added:
				case NodeType.Project:
					TreeRefreshProjectPlans(node);
					TreeLoadObservationsForProjectPlans(node);
					break;

					// Add observations here for the node being expanded, if not already added:
				case NodeType.Plan:
					TreeRefreshPlanObservations(node);
					TreeLoadImagesForPlanObservations(node);					
					break;
			}	

			// Often this will be off-screen, so scroll it into view:
			tvDB.SelectedNode = e.Node;			
			Cursor.Current = Cursors.Default;
		}

		private void tvDB_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Collapse the child nodes too
			foreach (TreeNode subnode in e.Node.Nodes)
				subnode.Collapse();
		}

		private void tvDB_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			NodeType type = GetNodeType(e.Node);
			int repeat = 0;

			// Get the repeat count if editing the observation or image name:
			switch (type)
			{
				case NodeType.Observation:
					repeat = ((Observation) e.Node.Tag).SetCount;
					break;

				case NodeType.ImageSet:
					repeat = ((Image) e.Node.Tag).RepeatCount;
					break;

				default:
					repeat = 0;
					break;
			}

			// Strip off the " (n)" if there is one:
			if (repeat > 1)
			{
				Regex regex = new Regex(" \\(" + repeat + "\\)$");
				e.Node.Text = regex.Replace(e.Node.Text, "");
			}
		}

		private void tvDB_ValidateLabelEdit(object sender, ValidateLabelEditEventArgs e)
		{
			if (e.Label.Trim() == "")
			{
				TreeBalloon("The name cannot be empty. Try again.", "Renaming an Object", SystemIcons.Exclamation);
				e.Cancel = true;
				return;
			}

			if (e.Label.IndexOfAny(new char[]{'@', ',', '!', '\\', '/', '<', '>', '*', ':', '?', '"', '|'}) != -1)
			{
				TreeBalloon("Invalid character(s) in name.\nCan't contain @ , \\ / < > * : ? \" | or !.\nTry again.", "Naming an Object", SystemIcons.Exclamation);
				e.Cancel = true;
				return;
			}
		}

		private void tvDB_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			if (e.Label != null)
			{
				e.Node.EndEdit(false);

				NodeType type = GetNodeType(e.Node);

				string objName = e.Label.Trim();
				e.Node.Text = objName;

				switch(type) 
				{
					case NodeType.Root:
						break;

					case NodeType.Project:
						blockerBar1.Title = "Project: " + objName;
						((Project) e.Node.Tag).Name = objName;
						((Project) e.Node.Tag).Update();
						break;
					
					case NodeType.Plan:
						blockerBar1.Title = "Plan: " + objName;
						((Plan) e.Node.Tag).Name = objName;
						((Plan) e.Node.Tag).Update(false);
						break;

					case NodeType.Observation:
						blockerBar1.Title = "Observation: " + objName;
						((Observation) e.Node.Tag).Name = objName;
						((Observation) e.Node.Tag).Update(false);
						SetObservationLabel(e.Node);
						break;
					
					case NodeType.ImageSet:
						blockerBar1.Title = "ImageSet: " + objName;
						((Image) e.Node.Tag).Name = objName;
						((Image) e.Node.Tag).Update(false);
						SetImageLabel(e.Node);
						break;
				}
			}
		}

		private void clbConstraints_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i = clbConstraints.SelectedIndex;

			if (i == -1)
				return;

			// Changing the index will change the available constraints.
			// Finish working on the old and load up the new:

			// First, save the contents of the old constraints:
			if (i != m_LastSelConst)
			{
				if (m_LastSelConst != -1)		// Except at first load
				{
					Constraint con = (Constraint) clbConstraints.Items[m_LastSelConst];
					bool active = clbConstraints.GetItemChecked(m_LastSelConst);

					if (active)
					{
						if (con.ParamName.Length != 0)
						{
							switch (con.ParamTypeString[0])
							{
								case "True/False":
									con.ParamValue[0] = true;
									break;
								
								case "Sky":
									con.ParamValue[0] = cbSkyCondition.SelectedValue;
									break;
								
								default:									
									try
									{
										con.ParamValue[0] = Convert.ChangeType(txtConstraint1.Text, con.ParamType[0]);
									}
									catch
									{
										ShowBalloon(txtConstraint1, "The value must be " + con.ParamTypeString[0] + ".", "Input Error", SystemIcons.Exclamation);
										clbConstraints.SelectedIndex = m_LastSelConst;
										return;
									}
									break;
							}
					
							if (con.ParamName.Length > 1)
							{
								if (con.ParamTypeString[0] == "True/False")
								{
									con.ParamValue[1] = true;
								}
								else
								{
									try
									{
										con.ParamValue[1] = Convert.ChangeType(txtConstraint2.Text, con.ParamType[1]);
									}
									catch
									{
										ShowBalloon(txtConstraint2, "The value must be " + con.ParamTypeString[1] + ".", "Input Error", SystemIcons.Exclamation);
										clbConstraints.SelectedIndex = m_LastSelConst;
										return;
									}
								}
							}
						}
					}
					else
					{
						if (con.ParamName.Length != 0)
						{
							con.ParamValue[0] = null;

							if (con.ParamName.Length > 1)
								con.ParamValue[1] = null;
						}
					}
				}

				CheckState cs = clbConstraints.GetItemCheckState(i);

				// Fool it into thinking this item has been checked, to force an update
				ItemCheckEventArgs ice = new ItemCheckEventArgs(i, cs, cs);
				m_LoadingPage = true;
				clbConstraints_ItemCheck(sender, ice);
				m_LoadingPage = false;
			}

			m_LastSelConst = i;
		}

		// When a constraint checkbox is checked, we want the associated controls visible
		private void clbConstraints_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			Constraint con = (Constraint) clbConstraints.Items[e.Index];
			
			// A constraint without parameters always stays checked:
			if (con.ParamName.Length == 0)
			{
				e.NewValue = CheckState.Checked;
			}

            if (e.CurrentValue != e.NewValue)
            {
                EventArgs ea = new EventArgs();
                MainForm_FieldChanged(sender, ea);
            }

            if (e.NewValue == CheckState.Checked)
			{
				if (con.ParamName.Length == 0)
				{
					lblConstraint1.Visible = lblConstraint2.Visible = false;
					lblConstType1.Visible = lblConstType2.Visible = false;
					txtConstraint1.Visible = txtConstraint2.Visible = false;
					cbSkyCondition.Visible = false;
					return;
				}
			
				switch (con.ParamTypeString[0])
				{
					case "True/False":
						lblConstraint1.Visible = false;
						lblConstType1.Visible = false;
						txtConstraint1.Visible = false;
						cbSkyCondition.Visible = false;
						break;
				
					case "Sky":
						if (con.Active)
							cbSkyCondition.SelectedValue = Convert.ToInt32(con.ParamValue[0]);
						else
							cbSkyCondition.SelectedValue = Convert.ToInt32(SkyConditionValue.Excellent);

						lblConstraint1.Visible = false;
						lblConstType1.Visible = false;						
						txtConstraint1.Visible = false;
						cbSkyCondition.Visible = true;
						break;
				
					default:
						if (con.Active)
							txtConstraint1.Text = con.ParamValue[0].ToString();
						else
							txtConstraint1.Text = "";
						
						lblConstraint1.Text = con.ParamName[0];
						lblConstType1.Text = con.ParamTypeString[0];

						lblConstraint1.Visible = true;
						lblConstType1.Visible = true;
						txtConstraint1.Visible = true;
						cbSkyCondition.Visible = false;
						break;
				}
			
				if (con.ParamName.Length > 1)
				{
					if (con.ParamTypeString[0] == "True/False")
					{
						lblConstraint2.Visible = false;
						lblConstType2.Visible = false;
						txtConstraint2.Visible = false;
					}
					else
					{
						if (con.Active)
							txtConstraint2.Text = con.ParamValue[1].ToString();
						else
							txtConstraint2.Text = "";
						
						lblConstraint2.Text = con.ParamName[1];
						lblConstType2.Text = con.ParamTypeString[1];							
						lblConstraint2.Visible = true;
						lblConstType2.Visible = true;
						txtConstraint2.Visible = true;
					}
				}
				else
				{	
					lblConstraint2.Visible = false;
					lblConstType2.Visible = false;
					txtConstraint2.Visible = false;
				}
			}
			else
			{
				lblConstraint1.Visible = lblConstraint2.Visible = false;
				lblConstType1.Visible = lblConstType2.Visible = false;
				txtConstraint1.Visible = txtConstraint2.Visible = false;
				cbSkyCondition.Visible = false;
			}
		}

		// Event handler for radio button click:

		private void TargetType_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbPlanet.Checked)
			{
				// Show planet, hide RA,Dec:
				lblRA.Visible = lblDec.Visible = txtRA.Visible = txtDec.Visible = false;

				// Wipe out elements:
				((Observation) tvDB.SelectedNode.Tag).Elements = "";
                btnObsEditEph.Visible = false;
                txtPlanet.Visible = true;

                chkOrbitalTracking.Visible = true;
            }
			else if (rbElements.Checked)
			{
				// Show Elements, hide RA, Dec:
				lblRA.Visible = lblDec.Visible = txtRA.Visible = txtDec.Visible = txtPlanet.Visible = false;
                btnObsEditEph.Visible = true;

                // Wipe out planet:
                ((Observation) tvDB.SelectedNode.Tag).Planet = "";
                chkOrbitalTracking.Visible = true;
            }
			else
			{
				// Show RA, Dec, hide Planet, Elements
				lblRA.Visible = lblDec.Visible = txtRA.Visible = txtDec.Visible = true;

				((Observation) tvDB.SelectedNode.Tag).Elements = "";
				txtElements.Visible = false;
				((Observation) tvDB.SelectedNode.Tag).Planet = "";
                btnObsEditEph.Visible = false;
                txtPlanet.Visible = false;

                // Turn off Orbital Tracking
                chkOrbitalTracking.Checked = false;
                chkOrbitalTracking.Visible = false;
            }

        }

        private void btnObsEditEph_Click(object sender, EventArgs e)
        {
            var obs = (Observation) tvDB.SelectedNode.Tag;

            var eform = new ElementsForm();

            eform.DBString = obs.Elements;

            if (eform.ShowDialog(this) == DialogResult.Cancel)
                return;

            obs.Elements = eform.DBString;

            CurrentTabEditing = true;
            UpdateUI();
        }

		// Display the folder browse dialog box:

		private void hypBrowse_Click(object sender, System.EventArgs e)
		{
			fldBrowse.Description = "Select the folder into which you want the images from this ImageSet stored.";
			fldBrowse.ShowNewFolderButton = true;
			fldBrowse.RootFolder = Environment.SpecialFolder.Desktop;
			fldBrowse.SelectedPath = m_LastFolder;
			
			if (fldBrowse.ShowDialog() == DialogResult.OK)
			{
				// The UI has to think we've done something to change the text.  Sleazy trick:
				txtImageDir.Focus();
				txtImageDir.Text = fldBrowse.SelectedPath;

				m_LastFolder = fldBrowse.SelectedPath;

				m_Profile.SetValue("browser", "last folder", m_LastFolder);
			}
		}

		private void gpUserPanel_TabPageMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_LoadingPage = true;

			TabPage tpSelected = gpUserPanel.SelectedTab;
					
			TabPage tpClicked = (TabPage)sender;
			tpClicked.Select();	// Right mouse button doesn't do this in the control
			
			// Currently selected tab
			if (tpSelected.Tag != null)
			{
				User U = (User) (tpSelected.Tag);

				if (U.Editing)
				{	
					// Discard user tab changes.  User changes don't go in the change panel,
					// but for consistency of UI.
					U.Refresh();	// Revert
				}	
			}

			// Left-click ?
			if (e.Button == MouseButtons.Left)
			{
				// Newly selected tab

				// If there is a user selection, load the data from that user into the info tab and trees
				if (tpClicked.Tag != null)
				{				
					txtOrganization.DataBindings.Clear();
					txtOrganization.DataBindings.Add("Text", (User) (tpClicked.Tag), "Organization");
				
					txtEmail.DataBindings.Clear();
					txtEmail.DataBindings.Add("Text", (User) (tpClicked.Tag), "Email");

					blockerBar1.Title = "Observer: " + ((User) (tpClicked.Tag)).Name;
					tabBrowse.SelectedIndex = 5;
					m_SelectedNode = tvDB.SelectedNode = null;
				}
				else
				{
					// Show the first tab when no user is selected
					tabBrowse.SelectedIndex = 0;

					blockerBar1.Title = "ACP Scheduler";

                    // No context menus without a user:
                    tvDB.ContextMenu = null;
					gpUserPanel.ContextMenu = null;
				}

				m_LoadingPage = false;
				return;
			}

			// We waited until here to filter out right mouse to make sure
			// Undo is done correctly:

			m_LoadingPage = false;
	
			// If not right-click, go home:
			if (e.Button != MouseButtons.Right)
				return;

			// Only the currently selected tab has the mnuUser menu:

			if (tpClicked.Index != gpUserPanel.SelectedIndex)
			{
				// This tab isn't selected:

				// Is this a real user?
				if (tpClicked.Tag == null)
					return;

				ShowBalloon(gpUserPanel, "You need to select " + ((User) (tpClicked.Tag)).Name + " before you can rename, delete, or add new projects. Left-click the " + ((User) (tpClicked.Tag)).Name + " tab to select and view the Project tree. Then you can right click again and see the menu.", "Modifying Users and Projects", SystemIcons.Information);

				gpUserPanel.ContextMenu = null;
				return;
			}

			gpUserPanel.ContextMenu = mnuUser;

			// If not a real user:
			if (tpClicked.Tag == null)
			{
				mnuAddNewProject.Enabled = false;
				mnuImportProject.Enabled = false;
				mnuRenameUser.Enabled = false;
				mnuDeleteUser.Enabled = false;
				mnuExportUserProjects.Enabled = false;
			}
			else
			{
				mnuAddNewProject.Enabled = true;
				mnuImportProject.Enabled = true;
				mnuRenameUser.Enabled = true;
				mnuDeleteUser.Enabled = true;
				mnuExportUserProjects.Enabled = true;
			}
		}
		
	}
}
