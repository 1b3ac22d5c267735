/*
 * Handles the browser's menu commands over a Project, Plan, Observation, ImageSet tree in tvDB,
 * where each TreeNode's Tag holds the matching data object and m_SelectedNode is the node the
 * commands act on. Most commands change the record through m_DB or the object itself, then mirror
 * that change in the tree between BeginUpdate and EndUpdate. Export and import work on a
 * SchedulerData XML element carrying a version attribute, under the invariant culture. After
 * creating a node, several commands send a synthetic left click to tvDB_MouseDown so the new node
 * is selected the same way a real click would select it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using System.IO;
using System.Threading;

namespace ALRINO.Scheduler
{
	public partial class BrowserForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Writes the whole database to a file the user picks. The culture switches to invariant
		/// only after the file is created and is put back in finally, so the version is written
		/// with a period in any locale: 1.5 with format 0.00 becomes 1.50, not 1,50. If
		/// File.CreateText throws, xw is still null, so finally only restores the culture and
		/// cursor, and the success box is skipped because the exception propagates.
		/// </summary>
		private void mnuExportDatabase_Click(object sender, System.EventArgs e)
		{
			ofnExport.FileName = "SchedulerData";
			if (ofnExport.ShowDialog() != DialogResult.OK) return;
			Cursor.Current = Cursors.WaitCursor;
			CultureInfo cul = Thread.CurrentThread.CurrentCulture;
			XmlTextWriter xw = null;
			try
			{
				StreamWriter sw = File.CreateText(ofnExport.FileName);
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				xw = new XmlTextWriter(sw);
				xw.Formatting = Formatting.Indented;
				xw.Indentation = 2;
				xw.WriteStartDocument();
				xw.WriteComment(" Do not hand edit or create these documents yourself! ");
				xw.WriteStartElement("SchedulerData");
				xw.WriteAttributeString("version", m_DB.Version.ToString("0.00"));
				// m_DB.ExportXml writes its content inside the open SchedulerData element, and the
				// two end calls close it, giving the closing tag the importers stop on.
				m_DB.ExportXml(xw);
				xw.WriteEndElement();
				xw.WriteEndDocument();
			}
			finally
			{
				if (xw != null)
					xw.Close();
				Thread.CurrentThread.CurrentCulture = cul;
				Cursor.Current = Cursors.Default;
			}
			MessageBox.Show(this, "Database export successful.", "Database Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void mnuBrowserExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void mnuPauseAll_Click(object sender, EventArgs e)
		{
			// Asks first, with No as the default button, and anything but Yes leaves every project
			// untouched. The tree is collapsed before the database-wide change, and
			// TreeRefreshProjects then redraws the project level from the new state.
			if (MessageBox.Show(frmMain, "This will stop any further execution of all Plans in the system. " +
				"The Plans will remain in their current state, and any running Plans will continue to run " +
				"until they complete", "Resume All", MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			tvDB.CollapseAll();
			m_DB.MarkAllProjectsDisabled();
			TreeRefreshProjects();
		}

		private void mnuResumeAll_Click(object sender, EventArgs e)
		{
			// Same sequence as pausing: confirm, collapse, change every project in m_DB, then
			// redraw the project level.
			if (MessageBox.Show(frmMain, "This will enable all Plans in the system to run under the appropriate conditions. " +
				"Running plans will continue to run until they complete", "Resume All Projects", MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			tvDB.CollapseAll();
			m_DB.MarkAllProjectsEnabled();
			TreeRefreshProjects();
		}

		private void mnuResubmitAll_Click(object sender, EventArgs e)
		{
			// Resets plans to pending across the database but leaves each project's paused flag
			// alone, which is why plans of paused projects still won't run afterwards.
			if (MessageBox.Show(frmMain, "This will set all Plans, Observations, and Images to an uncompleted state. " +
				"Plans belonging to paused Projects will not run. Yyou can use Unpause All Projects in this menu to make everyting eligible to be run. " +
				"Are you sure?", "Resubmit All", MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			tvDB.CollapseAll();
			m_DB.MarkAllPlansPending();
			TreeRefreshProjects();
		}

		private void mnuDeleteAllCompleted_Click(object sender, EventArgs e)
		{
			// After DeleteCompletedPlans the tree is cleared instead of being pruned node by node.
			// Calling gpUserPanel_SelectedIndexChanged with the first observer tab rebuilds the
			// view through the same handler that runs when that tab is chosen.
			if (MessageBox.Show(frmMain, "This will delete all Plans that have been completed. " +
				"All items in completed items will be lost.\r\nAre you sure?", "Delete All Completed", MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			tvDB.CollapseAll();
			m_DB.DeleteCompletedPlans();
			tvDB.Nodes.Clear();
			TabPage tab = gpUserPanel.TabPages[0];
			gpUserPanel_SelectedIndexChanged(tab, null);
		}

		private void mnuHelpContents_Click(object sender, System.EventArgs e)
		{
			OpenHelp("contents");
		}

		private void mnuHelpIndex_Click(object sender, System.EventArgs e)
		{
			OpenHelp("index");		
		}

		private void mnuHelpSearch_Click(object sender, System.EventArgs e)
		{
			OpenHelp("search");
		}

		/// <summary>
		/// Help commands pass a keyword to OpenHelp, while About passes a page name, which OpenHelp
		/// shows as a topic.
		/// </summary>
		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			OpenHelp("AboutScheduler.htm");
		}

		/// <summary>
		/// Expands everything below m_SelectedNode, then makes tvDB's selection match it.
		/// </summary>
		private void mnuExpandAll_Click(object sender, System.EventArgs e)
		{
			if ( m_SelectedNode == null ) return;
			m_SelectedNode.ExpandAll();
			tvDB.SelectedNode = m_SelectedNode;
		}

		/// <summary>
		/// Label editing applies to the TreeView's selected node, so m_SelectedNode is made the
		/// selection before BeginEdit.
		/// </summary>
		private void mnuRename_Click(object sender, System.EventArgs e)
		{
			if ( m_SelectedNode == null ) return;
			tvDB.SelectedNode = m_SelectedNode;
			tvDB.BeginEdit();
		}

		/// <summary>
		/// Adds one child under the selected node: a Plan under a Project, an Observation under a
		/// Plan, or an ImageSet under an Observation. The database creates the record, the node
		/// takes its name and holds the object as Tag, and the icon is set from the object. Any
		/// other node type throws, so the menu must only be offered on those three.
		/// </summary>
		private void mnuAddNew_Click(object sender, System.EventArgs e)
		{
			if ( m_SelectedNode == null ) return;
			m_SelectedNode.Expand();
			NodeType nodeType = GetNodeType(m_SelectedNode);
			TreeNode newNode = null;
			tvDB.BeginUpdate();

			switch ( nodeType )
			{
				case NodeType.Project : // INDENT OK
						Plan newPlan = m_DB.AddNewPlan(((Project)m_SelectedNode.Tag).ID);
						newNode = m_SelectedNode.Nodes.Add(newPlan.Name); 
						newNode.Tag = newPlan;
						SetPlanIcon(newNode);
						break;

				case NodeType.Plan : // INDENT OK
						Observation newObservation = m_DB.AddNewObservation(((Plan)m_SelectedNode.Tag).ID);
						newNode = m_SelectedNode.Nodes.Add(newObservation.Name);
						newNode.Tag = newObservation;
						SetObservationIcon(newNode);
						break;

				case NodeType.Observation : // INDENT OK
						Image newImageSet = m_DB.AddNewImage(((Observation)m_SelectedNode.Tag).ID);
						newNode = m_SelectedNode.Nodes.Add(newImageSet.Name);
						newNode.Tag = newImageSet;
						SetImageIcon(newNode);
						break;

				default :
						throw new Exception("Internal error: Wrong node type");
			}

			tvDB.EndUpdate();
			m_SelectedNode.Expand();
			// A left click one pixel inside the new node's top-left corner goes to tvDB_MouseDown,
			// so selection and page loading run exactly as for a real click. Label editing then
			// starts so the user can name the new item at once.
			Rectangle newNodeRect = newNode.Bounds;
			MouseEventArgs e2 = new MouseEventArgs(MouseButtons.Left, 1, newNodeRect.Left+1, newNodeRect.Top+1, 0); 
			tvDB_MouseDown(sender, e2);
			m_SelectedNode = newNode;
			tvDB.Select();
			tvDB.BeginEdit();
		}

		/// <summary>
		/// Copies the selected item with its own Duplicate method and adds the copy as a sibling
		/// under the same parent. The copy's direct children get nodes too, one level deep:
		/// Observations for a Plan, ImageSets for an Observation. Projects and the root are not
		/// handled and throw.
		/// </summary>
		private void mnuDuplicate_Click(object sender, System.EventArgs e)
		{
			if ( m_SelectedNode == null ) return;
			NodeType nodeType = GetNodeType(m_SelectedNode);
			TreeNode newNode = null;
			tvDB.BeginUpdate();

			switch ( nodeType )
			{
				case NodeType.Plan : // INDENT OK
						Plan newPlan = ((Plan)m_SelectedNode.Tag).Duplicate();
						newNode = m_SelectedNode.Parent.Nodes.Add(newPlan.Name); 
						newNode.Tag = newPlan;
						SetPlanIcon(newNode);
						foreach (Observation o in newPlan.Observations) 
						{
							TreeNode newObservationNode = newNode.Nodes.Add(o.Name);
							newObservationNode.Tag = o;
							SetObservationIcon(newObservationNode);
							SetObservationLabel(newObservationNode);
						}
						break;

				case NodeType.Observation : // INDENT OK
						Observation newObservation = ((Observation)m_SelectedNode.Tag).Duplicate();
						newNode = m_SelectedNode.Parent.Nodes.Add(newObservation.Name);
						newNode.Tag = newObservation;
						SetObservationIcon(newNode);
						SetObservationLabel(newNode);
						foreach (Image i in newObservation.Images) 
						{
							TreeNode newImageNode = newNode.Nodes.Add(i.Name);
							newImageNode.Tag = i;
							SetImageIcon(newImageNode);
							SetImageLabel(newImageNode);
						}
						break;

				case NodeType.ImageSet : // INDENT OK
						Image newImageSet = ((Image)m_SelectedNode.Tag).Duplicate();
						newNode = m_SelectedNode.Parent.Nodes.Add(newImageSet.Name);
						newNode.Tag = newImageSet;
						SetImageIcon(newNode);
						SetImageLabel(newNode);
						break;

				default :
						throw new Exception("Internal error: Wrong node type");
			}

			tvDB.EndUpdate();
			Rectangle newNodeRect = newNode.Bounds;
			MouseEventArgs e2 = new MouseEventArgs(MouseButtons.Left, 1, newNodeRect.Left+1, newNodeRect.Top+1, 0); 
			tvDB_MouseDown(sender, e2);
			m_SelectedNode = newNode;
			tvDB.Select();
			tvDB.BeginEdit();
		}

		/// <summary>
		/// dr starts as No, and only a Yes answer moves on to the tree. A refused prompt, the Root
		/// node and any unlisted type all return before the tree is touched. Each case deletes the
		/// record in m_DB first, and TreeDeleteSelectedNode then removes the node.
		/// </summary>
		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			if ( m_SelectedNode == null ) return;
			NodeType nodeType = GetNodeType(m_SelectedNode);
			DialogResult dr = DialogResult.No;

			switch ( nodeType )
			{
				case NodeType.Project : // INDENT OK
						dr = MessageBox.Show(frmMain, "This will delete its Plans, Observations, and ImageSets " +
							"as well as the Project.\r\nAre you sure?", "Delete Project", MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						if ( dr == DialogResult.Yes ) m_DB.DeleteProject((Project)m_SelectedNode.Tag);
						break;

				case NodeType.Plan : // INDENT OK
						dr = MessageBox.Show(frmMain, "This will delete its Observations, and ImageSets " +
							"as well as the Plan.\r\nAre you sure?", "Delete Plan", MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						if ( dr == DialogResult.Yes ) m_DB.DeletePlan((Plan)m_SelectedNode.Tag);
						break;

				case NodeType.Observation : // INDENT OK
						dr = MessageBox.Show(frmMain, "This will delete its and ImageSets " +
							"as well as the Observation.\r\nAre you sure?", "Delete Observation", MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						if ( dr == DialogResult.Yes ) m_DB.DeleteObservation((Observation)m_SelectedNode.Tag);
						break;

				case NodeType.ImageSet : // INDENT OK
						dr = MessageBox.Show(frmMain, "Are you sure you want to delete this ImageSet?", "Delete ImageSet", 
							MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						if ( dr == DialogResult.Yes ) m_DB.DeleteImage((Image)m_SelectedNode.Tag);
						break;

				case NodeType.Root : // INDENT OK
						break;
			}

			if ( dr == DialogResult.No ) return;
			TreeDeleteSelectedNode();
		}

		/// <summary>
		/// Resubmits plans but never one that is running. On a Project node, the clicked MenuItem's
		/// Tag string sets the scope: "all" resubmits every child Plan that isn't running, and
		/// "failed" resubmits only Plans whose status is Failed. Any other tag changes nothing. On
		/// a Plan node, only that plan is resubmitted. Other node types return before Refresh.
		/// </summary>
		private void mnuResubmit_Click(object sender, System.EventArgs e)
		{
			if ( m_SelectedNode == null ) return;
			m_SelectedNode.Collapse();
			NodeType nodeType = GetNodeType(m_SelectedNode);
			Plan sp;

			switch ( nodeType )
			{
				case NodeType.Project :
					if ( m_SelectedNode.Nodes.Count > 0 )
					{
						foreach (TreeNode tn in m_SelectedNode.Nodes)
							{
							sp = (Plan)tn.Tag;
							string action = (string)((MenuItem) sender).Tag;
							if ((action == "all") && (sp.Status != Plan.StatusValue.Running)) 
								{
								sp.Resubmit();
								SetPlanIcon(tn);
								} 
							else if ((action == "failed") && ( sp.Status == Plan.StatusValue.Failed)) 
								{
								sp.Resubmit();
								SetPlanIcon(tn);
								}
							}
					} 
					break;
				case NodeType.Plan : 
					sp = (Plan)m_SelectedNode.Tag;
					if ( sp.Status != Plan.StatusValue.Running )
					{
						sp.Resubmit();
						SetPlanIcon(m_SelectedNode);
					}
					break;
				default :
					return;
			}

			Refresh();
		}

		/// <summary>
		/// Exports only the selected item. The first switch names the file after the item through
		/// SafeFileName and returns for the root or any other type, so the second switch's default
		/// is never reached for a node that got this far.
		/// </summary>
		private void mnuExport_Click(object sender, System.EventArgs e)
		{
			if ( m_SelectedNode == null ) return;
			NodeType nodeType = GetNodeType(m_SelectedNode);

			switch ( nodeType )
			{
				default :
					return;
				case NodeType.Project :
					ofnExport.FileName = SafeFileName(((Project)m_SelectedNode.Tag).Name);
					break;
				case NodeType.Plan :
					ofnExport.FileName = SafeFileName(((Plan)m_SelectedNode.Tag).Name);
					break;
				case NodeType.Observation :
					ofnExport.FileName = SafeFileName(((Observation)m_SelectedNode.Tag).Name);
					break;
				case NodeType.ImageSet :
					ofnExport.FileName = SafeFileName(((Image)m_SelectedNode.Tag).Name);
					break;
			}
			if (ofnExport.ShowDialog() != DialogResult.OK) return;
			// Stopping refreshTimer keeps refreshTimer_Tick from refreshing or deleting nodes,
			// including m_SelectedNode, while the object is being written; finally turns the timer
			// back on.
			refreshTimer.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			CultureInfo cul = Thread.CurrentThread.CurrentCulture;
			XmlTextWriter xw = null;
			try
			{
				StreamWriter sw = File.CreateText(ofnExport.FileName);
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				xw = new XmlTextWriter(sw);
				xw.Formatting = Formatting.Indented;
				xw.Indentation = 2;
				xw.WriteStartDocument();
				xw.WriteComment(" Do not hand edit or create these documents yourself! ");
				xw.WriteStartElement("SchedulerData");
				xw.WriteAttributeString("version", m_DB.Version.ToString("0.00"));
				// The item writes its own element inside SchedulerData. A Plan export therefore
				// holds a Plan element, which is what mnuImport expects when importing under a
				// Project.
				switch ( nodeType )
				{
					default :
						return;
					case NodeType.Project :
						((Project)m_SelectedNode.Tag).ExportXml(xw);
						break;
					case NodeType.Plan :
						((Plan)m_SelectedNode.Tag).ExportXml(xw);
						break;
					case NodeType.Observation :
						((Observation)m_SelectedNode.Tag).ExportXml(xw);
						break;
					case NodeType.ImageSet :
						((Image)m_SelectedNode.Tag).ExportXml(xw);
						break;
				}
				xw.WriteEndElement();
				xw.WriteEndDocument();
			}
			finally
			{
				if (xw != null)
					xw.Close();
				Thread.CurrentThread.CurrentCulture = cul;
				Cursor.Current = Cursors.Default;
				refreshTimer.Enabled = true;
			}
			MessageBox.Show(this, nodeType.ToString()+" export successful.", "Database Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Imports items under the selected node from an export file. The selected node decides
		/// what the file must hold: Plans under a Project, Observations under a Plan, ImageSets
		/// under an Observation.
		/// </summary>
		private void mnuImport_Click(object sender, System.EventArgs e)
		{
			if ( m_SelectedNode == null ) return;
			m_SelectedNode.Expand();
			NodeType nodeType = GetNodeType(m_SelectedNode);

			if (ofnImport.ShowDialog() != DialogResult.OK) return;
			StreamReader sr = File.OpenText(ofnImport.FileName);
			CultureInfo cul = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			XmlTextReader xr = new XmlTextReader(sr);
			// With no resolver, external DTDs and entities named in the file are not fetched. Only
			// significant whitespace is reported, so Read doesn't stop on the indentation between
			// elements.
			xr.XmlResolver = null;
			xr.WhitespaceHandling = WhitespaceHandling.Significant;
			xr.Read();
			// Skips the declaration, the comment and anything else until the SchedulerData start
			// element. Reaching the end of the file first means it holds no export, and the reader
			// and culture are restored before returning.
			while ((xr.NodeType != XmlNodeType.Element) || (xr.Name != "SchedulerData"))
				if (!xr.Read())
				{	// End of file without any scheduler data
					MessageBox.Show(this, "This file does not contain export data.", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					xr.Close();
					Thread.CurrentThread.CurrentCulture = cul;
					return;
				}
			// Parsed under the invariant culture set above, so 2.10 reads as 2.1 in any locale.
			// The file is accepted only when it has the same whole-number version as m_DB and
			// isn't newer: with the database at 2.10, a 2.05 file loads, while 2.20 and 1.90 are
			// refused.
			float iv = float.Parse(xr.GetAttribute("version"));
			float jv = m_DB.Version;
			if ((Math.Floor(iv) != Math.Floor(jv)) || (iv > jv))
			{
				MessageBox.Show(this, "The import data is for incompatible database version ("+xr.GetAttribute("version")+")", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				xr.Close();
				Thread.CurrentThread.CurrentCulture = cul;
				return;
			}
			refreshTimer.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			tvDB.BeginUpdate();
			TreeNode newNode = null;
			string title;
			try
			{
				// Each pass reads the next node and stops at the closing SchedulerData tag. Each
				// ImportXml call is expected to consume its element, so the next Read lands on the
				// following sibling or on that closing tag. An element of the wrong kind shows a
				// message and returns, and finally still closes the reader and restores the
				// culture, timer, cursor and tree painting.
				while (true)
				{
					xr.Read();
					if (xr.NodeType == XmlNodeType.EndElement & xr.Name == "SchedulerData") break;
					switch ( nodeType )
					{
						case NodeType.Project :
							if (xr.Name != "Plan")
							{
								MessageBox.Show("This file does not contain Plan export data.", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return;
							}
							// A blank record is created in the database first and then filled from
							// the XML. The node text is set again afterwards because the imported
							// name replaces the one the node was created with.
							Plan newPlan = m_DB.AddNewPlan(((Project)m_SelectedNode.Tag).ID);
							newNode = m_SelectedNode.Nodes.Add(newPlan.Name); 
							newNode.Tag = newPlan;
							newPlan.ImportXml(xr);
							newNode.Text = newPlan.Name;
							SetPlanIcon(newNode);
							foreach (Observation o in newPlan.Observations) 
							{
								TreeNode newObservationNode = newNode.Nodes.Add(o.Name);
								newObservationNode.Tag = o;
								SetObservationIcon(newObservationNode);
								SetObservationLabel(newObservationNode);
							}
							break;

						case NodeType.Plan :
							if (xr.Name != "Observation")
							{
								MessageBox.Show("This file does not contain Observation export data.", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return;
							}
							Observation newObservation = m_DB.AddNewObservation(((Plan)m_SelectedNode.Tag).ID);
							newNode = m_SelectedNode.Nodes.Add(newObservation.Name);
							newNode.Tag = newObservation;
							// The Sequence assigned when the record was created is saved and put
							// back after ImportXml, so the file's own Sequence doesn't set the
							// Observation's place in its Plan. Update(true) follows with the
							// restored value in place.
							short os = newObservation.Sequence;
							newObservation.ImportXml(xr);
							newObservation.Sequence = os;
							newObservation.Update(true);
							newNode.Text = newObservation.Name;
							SetObservationIcon(newNode);
							SetObservationLabel(newNode);
							foreach (Image i in newObservation.Images) 
							{
								TreeNode newImageNode = newNode.Nodes.Add(i.Name);
								newImageNode.Tag = i;
								SetImageIcon(newImageNode);
								SetImageLabel(newImageNode);
							}
							break;

						case NodeType.Observation :
							if (xr.Name != "ImageSet")
							{
								MessageBox.Show("This file does not contain ImageSet export data.", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return;
							}
							Image newImageSet = m_DB.AddNewImage(((Observation)m_SelectedNode.Tag).ID);
							newNode = m_SelectedNode.Nodes.Add(newImageSet.Name);
							newNode.Tag = newImageSet;
							// Same Sequence handling as for an Observation above.
							short s = newImageSet.Sequence;
							newImageSet.ImportXml(xr);
							newImageSet.Sequence = s;
							newImageSet.Update(true);
							newNode.Text = newImageSet.Name;
							SetImageIcon(newNode);
							SetImageLabel(newNode);
							break;
					}
				}
				// The loop only breaks on the closing SchedulerData tag, so title is that
				// element's name.
				title = xr.Name;
			}
			finally
			{
				xr.Close();
				Thread.CurrentThread.CurrentCulture = cul;
				refreshTimer.Enabled = true;
				Cursor.Current = Cursors.Default;
				tvDB.EndUpdate();
			}
			// newNode is the last item imported. It is selected through the same synthetic click
			// the add and duplicate commands use.
			m_SelectedNode.Expand();
			Rectangle newNodeRect = newNode.Bounds;
			MouseEventArgs e2 = new MouseEventArgs(MouseButtons.Left, 1, newNodeRect.Left+1, newNodeRect.Top+1, 0); 
			tvDB_MouseDown(sender, e2);
			m_SelectedNode = newNode;
			tvDB.Select();
			MessageBox.Show(this, "Import "+title+" successful.", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Disables a single Plan unless it is running; a running Plan keeps its status and icon.
		/// </summary>
		private void mnuDisablePlan_Click(object sender, System.EventArgs e)
		{
			if ( m_SelectedNode == null ) return;
			if (GetNodeType(m_SelectedNode) != NodeType.Plan) return;
			m_SelectedNode.Collapse();
			Plan sp = (Plan)m_SelectedNode.Tag;
			if (sp.Status != Plan.StatusValue.Running)
			{
				sp.Disable();
				SetPlanIcon(m_SelectedNode);
			}
			Refresh();
		}

		/// <summary>
		/// Removes the selected Project's completed Plans from both the database and the tree. The
		/// index only moves on when a node is kept, because Remove shifts the next node into the
		/// current slot. With children Completed, Pending, Completed: index 0 is removed, Pending
		/// moves to index 0 and is kept, then the last node is removed at index 1.
		/// </summary>
		private void mnuDelCompleted_Click(object sender, System.EventArgs e)
		{
			if ( m_SelectedNode == null ) return;
			if (GetNodeType(m_SelectedNode) != NodeType.Project) return;
			int i = 0;
			while (m_SelectedNode.Nodes.Count > i)
			{
				TreeNode sn = m_SelectedNode.Nodes[i];
				Plan sp = (Plan)sn.Tag;
				if (sp.Status == Plan.StatusValue.Completed)
				{
					m_DB.DeletePlan(sp);
					sn.Remove();
				}
				else
				{
					++i;
				}
			}
		}

		/// <summary>
		/// Toggles the Project's Disabled flag, saves it with Update and swaps the node icon. Index
		/// 7 is used while the project is disabled and 8 otherwise, the same pair used when
		/// importing projects.
		/// </summary>
		private void mnuPauseResumeProject_Click(object sender, EventArgs e)
		{
			if (m_SelectedNode == null) return;
			if (GetNodeType(m_SelectedNode) != NodeType.Project) return;
			Project sp = (Project)m_SelectedNode.Tag;
			if (sp.Disabled)
			{
				sp.Disabled = false;
				m_SelectedNode.ImageIndex = m_SelectedNode.SelectedImageIndex = 8;
				mnuPauseResumeProject.Text = "Resume Project";
			}
			else
			{
				sp.Disabled = true;
				m_SelectedNode.ImageIndex = m_SelectedNode.SelectedImageIndex = 7;
				mnuPauseResumeProject.Text = "Pause Project";
			}
			sp.Update();
			Refresh();
		}

		/// <summary>
		/// Disables every non-running Plan of the selected Project and redraws the icon of every
		/// child, including running plans, which keep their status.
		/// </summary>
		private void mnuDisableAllPlans_Click(object sender, System.EventArgs e)
		{
			if ( m_SelectedNode == null ) return;
			if (GetNodeType(m_SelectedNode) != NodeType.Project) return;
			if (m_SelectedNode.Nodes.Count == 0) return;
			m_SelectedNode.Collapse();
			foreach (TreeNode plan in m_SelectedNode.Nodes)
			{
				Plan sp = (Plan)plan.Tag;
				if (sp.Status != Plan.StatusValue.Running)
				{
					sp.Disable();
				}
				SetPlanIcon(plan);
			}
		}

		/// <summary>
		/// The image menu entries reuse the tree commands, which act on m_SelectedNode whatever its
		/// node type.
		/// </summary>
		private void mnuImgRename_Click(object sender, EventArgs e)
		{
			mnuRename_Click(sender, e);
		}

		private void mnuImageDelete_Click(object sender, EventArgs e)
		{
			mnuDelete_Click(sender, e);		
		}

		/// <summary>
		/// Creates a Project in m_DB, fills its contact fields from its owning User, and adds it as
		/// a top-level node. That node becomes both m_SelectedNode and the tree's selection.
		/// </summary>
		private void mnuAddNewProject_Click(object sender, EventArgs e)
		{
			tvDB.BeginUpdate();
			Project proj = m_DB.AddNewProject();
			proj.ContactEmail = proj.User.Email;
			proj.ContactOrganization = proj.User.Organization;
			proj.ContactName = proj.User.Name;
			TreeNode node = tvDB.Nodes.Add(proj.Name);
			node.Tag = proj;
			m_SelectedNode = tvDB.SelectedNode = node;
			node.ImageIndex = node.SelectedImageIndex = 7;
			tvDB.EndUpdate();
			tvDB.Select();
			Refresh();
		}

		/// <summary>
		/// Imports Projects at the top level of the tree, using the same SchedulerData scan and
		/// version check as mnuImport. Each Project element becomes a new database Project filled
		/// by ImportXml, with nodes for its Plans. The first element that isn't a Project shows a
		/// message and ends the loop.
		/// </summary>
		private void mnuImportProject_Click(object sender, EventArgs e)
		{
			if (ofnImport.ShowDialog() != DialogResult.OK) return;
			StreamReader sr = File.OpenText(ofnImport.FileName);
			CultureInfo cul = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			XmlTextReader xr = new XmlTextReader(sr);
			xr.XmlResolver = null;
			xr.WhitespaceHandling = WhitespaceHandling.Significant;
			xr.Read();
			while ((xr.NodeType != XmlNodeType.Element) || (xr.Name != "SchedulerData"))
				if (!xr.Read())
				{	// End of file without any scheduler data
					MessageBox.Show(this, "This file does not contain Project export data.", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					xr.Close();
					Thread.CurrentThread.CurrentCulture = cul;
					return;
				}
			float iv = float.Parse(xr.GetAttribute("version"));
			float jv = m_DB.Version;
			if ((Math.Floor(iv) != Math.Floor(jv)) || (iv > jv))
			{
				MessageBox.Show(this, "The import data is for incompatible database version ("+xr.GetAttribute("version")+")", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				xr.Close();
				Thread.CurrentThread.CurrentCulture = cul;
				return;
			}
			refreshTimer.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			tvDB.BeginUpdate();

			try
			{
				while (true)
				{
					xr.Read();
					if (xr.NodeType == XmlNodeType.EndElement & xr.Name == "SchedulerData") break;
					if (xr.Name != "Project")
					{
						MessageBox.Show("This file does not contain Project export data.", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						break;
					}
					Project newProject = m_DB.AddNewProject();
					TreeNode newNode = tvDB.Nodes.Add(newProject.Name); 
					newNode.Tag = newProject;
					newProject.ImportXml(xr);
					newNode.Text = newProject.Name;
					// The icon follows the imported Disabled flag and uses the same indices as
					// pausing or resuming a project.
					if (newProject.Disabled)
					{
						newNode.ImageIndex = newNode.SelectedImageIndex = 7;
					}
					else
					{
						newNode.ImageIndex = newNode.SelectedImageIndex = 8;
					}
					foreach (Plan p in newProject.Plans) 
					{
						TreeNode newPlanNode = newNode.Nodes.Add(p.Name);
						newPlanNode.Tag = p;
						SetPlanIcon(newPlanNode);
					}
				}
			}
			finally
			{
				xr.Close();
				Thread.CurrentThread.CurrentCulture = cul;
				tvDB.EndUpdate();
				refreshTimer.Enabled = true;
				Cursor.Current = Cursors.Default;
			}
			MessageBox.Show(this, "Import Project successful.", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Starts in-place editing of the selected observer tab's caption.
		/// </summary>
		private void mnuRenameUser_Click(object sender, EventArgs e)
		{
			gpUserPanel.SelectedTab.BeginEdit();
		}

		/// <summary>
		/// Creates a User bound to m_DB and shows it as a new tab, then selects that tab. The tab
		/// is tagged with the User so the save and delete handlers can reach it.
		/// </summary>
		private void mnuAddNewUser_Click(object sender, EventArgs e)
		{
			User newUser = new User(m_DB);
			TabPage tab = new TabPage(newUser.Name);
			tab.Tag = newUser;
			gpUserPanel.TabPages.Add(tab);
			gpUserPanel.SelectedTab = tab;
		}
	}
}
