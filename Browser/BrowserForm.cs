/*
 * The schedule browser's main form and the program's entry point. Main allows one running copy,
 * checks the license and runs the form only if the constructor connected to the database. The
 * constructor finds the program folder, reads the shared profile and builds the controls. It then
 * connects to the Database, adds a tab for all observers and one per user, starts the refresh
 * timer, and opens an IPC remoting channel so it can call the Scheduler and receive its change
 * events. The tree holds one level per object type, with each node's Tag holding its Project,
 * Plan, Observation or Image, and each deeper level is loaded only when needed. Change events
 * arrive on a remoting thread and are queued in m_PndChgEvts under a lock.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Threading;
using ALRINO;
using ALRINO.Scheduler;

namespace ALRINO.Scheduler
{
	public partial class BrowserForm : System.Windows.Forms.Form
	{
		// ACP Browser main form
		private BlockerBar blockerBar1;
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuData;
		private System.Windows.Forms.MenuItem mnuBrowserExit;
		private TreeLE tvDB;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem mnuResubmit;
		private System.Windows.Forms.ContextMenu mnuImage;
		private System.Windows.Forms.MenuItem mnuImgRename;
		private System.Windows.Forms.MenuItem mnuImageDelete;
		private System.Windows.Forms.ToolTip tipTreeInfo;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TabControl tabBrowse;
		private System.Windows.Forms.TabPage tpSplash;
		private System.Windows.Forms.TabPage tpProject;
		private System.Windows.Forms.TabPage tpPlan;
		private System.Windows.Forms.TabPage tpObservation;
		private System.Windows.Forms.TabPage tpImage;
		private System.Windows.Forms.TabPage tpUser;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtProjDesc;
		private System.Windows.Forms.TextBox txtPlanDesc;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblPriority;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtPriority;
		private System.Windows.Forms.TextBox txtObsDesc;
		private System.Windows.Forms.TextBox txtImageDesc;
		private System.Windows.Forms.Label label13;
		private HmsTextBox txtRA;
		private DmsTextBox txtDec;
		private System.Windows.Forms.TextBox txtTFP;
		private System.Windows.Forms.Label lblTFP;
		private System.Windows.Forms.Label lblTol;
		private System.Windows.Forms.TextBox txtTol;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private Umbrae.Windows.Forms.DateTimeSlicker dtpNotBefore;
		private Umbrae.Windows.Forms.DateTimeSlicker dtpNotAfter;
		private System.Windows.Forms.TextBox txtExposure;
		private System.Windows.Forms.TextBox txtFilter;
		private System.Windows.Forms.Button btnSaveProject;
		private System.Windows.Forms.Button btnSavePlan;
		private System.Windows.Forms.Button btnSaveObs;
		private System.Windows.Forms.Button btnSaveImage;
		private System.Windows.Forms.TextBox txtRepeatCount;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkAutoStack;
		private GroupPanel gpUserPanel;
		private System.Windows.Forms.ContextMenu mnuUser;
		private System.Windows.Forms.MenuItem mnuRenameUser;
		private System.Windows.Forms.MenuItem mnuDeleteUser;
		private System.Windows.Forms.MenuItem mnuAddNewUser;
		private System.Windows.Forms.MenuItem mnuSep3;
		private System.Windows.Forms.MenuItem mnuAddNewProject;
		private System.Windows.Forms.TextBox txtOrganization;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnSaveUser;
		private System.Windows.Forms.CheckBox chkDarkFrame;
		private System.Windows.Forms.Label lblImageStatus;
		private System.Windows.Forms.Label lblImageFailureReason;
		private System.Windows.Forms.Label lblImageDesc;
		private System.Windows.Forms.Label lblConstraint1;
		private System.Windows.Forms.Label lblConstraint2;
		private System.Windows.Forms.CheckedListBox clbConstraints;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtConstraint2;
		private System.Windows.Forms.TextBox txtConstraint1;
		private System.Windows.Forms.CheckBox chkAutoFocus;
		private System.Windows.Forms.Label lblObsDesc;
		private System.Windows.Forms.Label lblObsStatus;
		private System.Windows.Forms.Label lblObsFailureReason;
		private System.Windows.Forms.Label lblPlanDesc;
		private System.Windows.Forms.Label lblPlanStatus;
		private System.Windows.Forms.Label lblPlanFailureReason;
		private System.Windows.Forms.Label lblProjUserDesc;
		private System.Windows.Forms.Label lblConstType1;
		private System.Windows.Forms.Label lblConstType2;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.MenuItem mnuPauseAll;
		private System.Windows.Forms.MenuItem mnuDeleteAllCompleted;
		private System.Windows.Forms.MenuItem mnuUtility;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtBinning;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Timer refreshTimer;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkHotPix;
		private System.Windows.Forms.CheckBox chkAutoCalibrate;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtContactName;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtContactEmail;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtContactOrg;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txtObservers;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtExternalID;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuImportRTML;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txtDither;
		private System.Windows.Forms.ComboBox cbSkyCondition;
		private System.Windows.Forms.Label lblRA;
		private System.Windows.Forms.Label lblDec;
		private System.Windows.Forms.RadioButton rbCoordinates;
		private System.Windows.Forms.TextBox txtPlanet;
		private System.Windows.Forms.TextBox txtElements;
		private System.Windows.Forms.RadioButton rbElements;
		private System.Windows.Forms.RadioButton rbPlanet;
		private System.Windows.Forms.CheckBox chkOrbitalTracking;
		private System.Windows.Forms.ContextMenu mnuPlan;
		private System.Windows.Forms.ContextMenu mnuProject;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.ContextMenu mnuObservation;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem mnuExpandAllProject;
		private System.Windows.Forms.MenuItem mnuRenameProject;
		private System.Windows.Forms.MenuItem mnuAddNewPlan;
		private System.Windows.Forms.MenuItem mnuDeleteProject;
		private System.Windows.Forms.MenuItem mnuExpandAllObservation;
		private System.Windows.Forms.MenuItem mnuRenameObservation;
		private System.Windows.Forms.MenuItem mnuAddNewImageSet;
		private System.Windows.Forms.MenuItem mnuDeleteObservation;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuExpandAllPlan;
		private System.Windows.Forms.MenuItem mnuRenamePlan;
		private System.Windows.Forms.MenuItem mnuAddNewObservation;
		private System.Windows.Forms.MenuItem mnuDeletePlan;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnuDisablePlan;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem mnuResubmitAllPlans;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem mnuPauseResumeProject;
		private System.Windows.Forms.StatusBar statusBar;
		private Umbrae.Windows.Forms.DateTimeSlicker dtpNotBefore2;
		private Umbrae.Windows.Forms.DateTimeSlicker dtpNotAfter2;
		private System.Windows.Forms.CheckBox chkRunAtTime;
		private System.Windows.Forms.TextBox txtImageDir;
		private System.Windows.Forms.FolderBrowserDialog fldBrowse;
		private System.Windows.Forms.Label hypBrowse;
		private System.Windows.Forms.MenuItem mnuExportProject;
		private System.Windows.Forms.MenuItem mnuExportPlan;
		private System.Windows.Forms.MenuItem mnuExportObs;
		private System.Windows.Forms.MenuItem mnuExportImage;
		private System.Windows.Forms.OpenFileDialog ofnImportRTML;
		private System.Windows.Forms.MenuItem mnuExportUserProjects;
		private System.Windows.Forms.MenuItem mnuExportDatabase;
		private System.Windows.Forms.MenuItem mnuImportImage;
		private System.Windows.Forms.OpenFileDialog ofnImport;
		private System.Windows.Forms.MenuItem mnuImportObs;
		private System.Windows.Forms.MenuItem mnuImportPlan;
		private System.Windows.Forms.MenuItem mnuImportProject;
		private System.Windows.Forms.MenuItem mnuImportDatabase;
		private System.Windows.Forms.MenuItem mnuProjectFolder;
		private System.Windows.Forms.MenuItem mnuPlanFolder;
		private System.Windows.Forms.MenuItem mnuObservationFolder;
		private System.Windows.Forms.Button btnObsEditEph;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtPA;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox chkBestEfforts;
		private System.Windows.Forms.TextBox txtSetCount;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.CheckBox chkImmAftPrev;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuHelpContents;
		private System.Windows.Forms.MenuItem mnuHelpIndex;
		private System.Windows.Forms.MenuItem mnuHelpSearch;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.PictureBox picSplash;
		private System.Windows.Forms.MenuItem mnuImportAcpPlan;
		private System.Windows.Forms.LinkLabel lnkImportPlan;
		private System.Windows.Forms.LinkLabel lnkImportRTML;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtMonitorInterval;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.MenuItem mnuDisableAllPlans;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem mnuResumeAll;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem mnuResubmitFailedPlans;
		private System.Windows.Forms.MenuItem mnuDuplicatePlan;
		private System.Windows.Forms.MenuItem mnuDuplicateImageSet;
		private System.Windows.Forms.MenuItem mnuDuplicateObservation;
		private System.Windows.Forms.MenuItem mnuResubmitAll;
		private System.Windows.Forms.SaveFileDialog ofnExport;

		/// <summary>
		/// Set by Main before Application.Run, so the change-event sink and the numeric validator
		/// can reach the running form through it.
		/// </summary>
		public static BrowserForm frmMain = null;

		private string m_AppPath;
		/// <summary>
		/// The node whose details are on show; TreeDeleteSelectedNode requires it to be non-null.
		/// </summary>
		private TreeNode m_SelectedNode = null;
		private int m_LastSelConst = -1;
		/// <summary>
		/// Stays null when the constructor fails to connect, which makes StartupOK false.
		/// </summary>
		private Database m_DB = null;
		/// <summary>
		/// Cleared only after the user tabs are filled, so it stays true if the database connection
		/// fails and the constructor returns early.
		/// </summary>
		private bool m_LoadingPage = true;
		private bool m_DtpCheckboxLock = false;
		private string m_LastFolder = null;
		private ALRINO.Profile.Xml m_Profile;
		/// <summary>
		/// Defaults to true when the profile has no "user priorities" entry; it chooses the
		/// priority hint shown in lblPriority.
		/// </summary>
		private bool m_bUserPriorities = true;
		/// <summary>
		/// Registered in the constructor whether or not a Scheduler answers.
		/// </summary>
		private System.Runtime.Remoting.Channels.Ipc.IpcChannel m_Channel = null;
		/// <summary>
		/// Null whenever no Scheduler answered at startup; Dispose and the status bar test this.
		/// </summary>
		private ISchedulerRemote m_ISchedulerRemote = null;
		private RemoteSponsor m_SchedulerRemoteSponsor = null;
		private RemoteSponsor m_ChgEvtSponsor = null;
		private DBChangeEventSink m_ChgEvtSink = null;
		/// <summary>
		/// Filled by DBChangeEventSink on a remoting thread, so every access must lock its
		/// SyncRoot.
		/// </summary>
		private ArrayList m_PndChgEvts = new ArrayList();


		// SINGLE INSTANCE PROGRAM MAIN ENTRY POINT
		[STAThread]
		static void Main()
		{
			// ensure there is only one instance
			using (SingleProgramInstance spi = new SingleProgramInstance("ACPSBrowser"))
			{
				// A second copy runs no form; it only signals the first copy to come to the front.
				if (spi.IsSingleInstance)
				{
					if (License.Valid)
					{
						// The warning appears with 10 or fewer days left, so 10 shows it and 11
						// does not.
						if (License.Type == License.LicenseType.Demo  &&  License.DaysLeft <= 10)
						{
							MessageBox.Show("Only " + License.DaysLeft + " days left for evaluating ACP Scheduler. To buy a license go to http://store.example/.",
								"Demo Expires Soon", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}

						// The form is always built, but when the database could not be opened
						// StartupOK is false and the program exits without showing it.
						frmMain = new BrowserForm();
						if (frmMain.StartupOK)
							Application.Run(frmMain);
					}
					else
					{
						MessageBox.Show("Sorry, your demo period has expired, or there is some problem with your license information.\r\nStart the Scheduler to enter your license information. The Browser will now exit.",
							"ACP Schedule Browser", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
					spi.RaiseOtherProcess();
			}	// using spi
		}


		#region Constructor

		public BrowserForm()
		{
			m_AppPath = Assembly.GetEntryAssembly().Location;
			// When run from a build folder such as C:\Work\Browser\bin\Debug\Browser.exe, the path
			// is cut at "\Browser\bin\", giving C:\Work. Otherwise it is cut at the last
			// separator, so C:\Work\Browser.exe also gives C:\Work.
			int iPos = m_AppPath.LastIndexOf("\\Browser\\bin\\");
			if (iPos == -1)
				iPos = m_AppPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			m_AppPath = m_AppPath.Remove(iPos, m_AppPath.Length - iPos);

			// The profile is the Scheduler's own settings file in that folder, so both programs
			// read the same settings.
			m_Profile = new ALRINO.Profile.Xml(System.IO.Path.Combine(m_AppPath, "Scheduler.exe.xml"));
			m_LastFolder = m_Profile.GetValue("browser", "last folder", "");
			m_bUserPriorities = m_Profile.GetValue("engine", "user priorities", true);

			// Must come before the wiring below, which uses controls this call creates.
			InitializeComponent();

			// CUSTOM MODIFY:  Added TreeLabelEdit so I could trap empty labels ('' instead
			//			of raising exception).  tvDB.LabelEdit must now be false (set in Designer).
			tvDB.ValidateLabelEdit+=new ALRINO.TreeLE.ValidateLabelEditEventHandler(tvDB_ValidateLabelEdit);
			// Runs after InitializeComponent so the designer's validators are already attached.
			// Handlers run in the order they were added, so each field's binding handler runs
			// after its validators.
			BindAfterValidators(tabBrowse);

			// Values run from 3 for Excellent down to 0 for Poor; the drop-down shows all four
			// without scrolling.
			ArrayList SkyConditions = new ArrayList();
			SkyConditions.Add(new NameValue("Excellent", 3));
			SkyConditions.Add(new NameValue("Good", 2));
			SkyConditions.Add(new NameValue("Fair", 1));
			SkyConditions.Add(new NameValue("Poor", 0));
			cbSkyCondition.MaxDropDownItems = SkyConditions.Count;
			cbSkyCondition.DataSource = SkyConditions;
			cbSkyCondition.DisplayMember = "Name";
			cbSkyCondition.ValueMember = "Value";

			if (m_bUserPriorities)
				lblPriority.Text = "Use your own priority levels. They will be normalized with respect to other users.";
			else
				lblPriority.Text = "Priorities are shared across all users on this system. Try to be fair!";

			// DATABASE CONNECTION
			TabPage tp;

			try
			{
				m_DB = new Database();
				m_DB.Connect();
			}
			catch (Exception ex)
			{
				// An error mentioning constraints gets its own advice, and the connection that was
				// partly opened is closed before m_DB is dropped.
				if (ex.Message.Contains("Constraint"))
				{
					// then ignore any other preceding error
					MessageBox.Show("Constraint tables not initialized. Run the Scheduler to initialize the" +
						" database constraint tables", "Schedule Database Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					m_DB.Disconnect();
				}
				else
					MessageBox.Show("Failed to connect to database: " + ex.Message, "Schedule Database Error",
						MessageBoxButtons.OK, MessageBoxIcon.Stop);

				// With m_DB null and an early return, StartupOK is false and neither the timer nor
				// the remoting channel is set up.
				m_DB = null;	
				return;
			}

			// TAB PAGES
			gpUserPanel.TabPages.Clear();

			// The first tab's null Tag stands for all observers; every other tab carries its User.
			tp = new TabPage("All Observers");
			tp.Tag = null;
			gpUserPanel.TabPages.Add(tp);
			foreach (User u in m_DB.Users())
			{
				tp = new TabPage(u.Name);
				tp.Tag = u;
				gpUserPanel.TabPages.Add(tp);
			}
			gpUserPanel.SelectedIndex = 0;

			m_LoadingPage = false;

			// Started only once the database is open.
			refreshTimer.Enabled = true;

			// Set up .NET remoting channel on which to make remote procedure calls to
			//   the Scheduler, and on which the Scheduler calls back to
			//	 us with database change events.
			BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
			// Full lets the server formatter deserialize the delegate and object references the
			// Scheduler passes back for callbacks; the Low level would refuse them.
			provider.TypeFilterLevel = TypeFilterLevel.Full;
			BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
			IDictionary props = new Hashtable();
			// This process's own named port, on which the Scheduler calls back with change events.
			props["portName"] = "ACPSBrowserIpc";
			// Limits use of the port to the account running the Browser.
			props["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
			m_Channel = new IpcChannel(props, clientProvider, provider);
			ChannelServices.RegisterChannel(m_Channel, false);

			// Try to connect to the Scheduler by reading its ClockUtcNow property.  If there is no Scheduler
			//  running, a remoting exception will be thrown.
			try
			{
				// GetObject only builds a proxy and does not contact the Scheduler; the property
				// read below is the first real call.
				m_ISchedulerRemote = (ISchedulerRemote)Activator.GetObject(typeof(ISchedulerRemote), "ipc://ACPSchedulerIpc/SchedulerRemote");
				{
					// Throws when no Scheduler is listening; the catch then leaves
					// m_ISchedulerRemote null.
					DateTime dummy = m_ISchedulerRemote.ClockUtcNow;

					// The sponsor keeps the remote object's lease alive with a two-minute renewal
					// time.
					m_SchedulerRemoteSponsor = new RemoteSponsor();
					m_SchedulerRemoteSponsor.RenewalTime = TimeSpan.FromMinutes(2);
					m_SchedulerRemoteSponsor.Register((MarshalByRefObject)m_ISchedulerRemote);

					m_ChgEvtSink = new DBChangeEventSink();
					// The Scheduler raises this event across the channel, so the sink's handler
					// runs on a remoting thread and not on the UI thread.
					m_ISchedulerRemote.OnDatabaseChange +=  new DatabaseChangeEventHandler(m_ChgEvtSink.RemotableChangeEvent);

					// A separate sponsor keeps the sink's own lease, since the Scheduler holds a
					// reference to it for callbacks.
					m_ChgEvtSponsor = new RemoteSponsor();
					m_ChgEvtSponsor.RenewalTime = TimeSpan.FromMinutes(2.5);
					m_ChgEvtSponsor.Register(m_ChgEvtSink);
				}
			}
			catch(Exception )
			{
				// Any failure, including one after the event was subscribed, leaves the form in
				// its no-Scheduler mode.
				m_ISchedulerRemote = null;
			}

			// For example, "Database version 3.0    -    No connection to Scheduler"; the version
			// always shows one decimal place.
			statusBar.Text = "Database version " + m_DB.Version.ToString("0.0") + "    -    " + (m_ISchedulerRemote == null ? "No connection to Scheduler" : "Dynamic display from Scheduler enabled");
		}	// constructor

		#endregion

		#region Destructor

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is stopped first so no tick runs while the connections are torn down.
				refreshTimer.Enabled = false;

				if (m_ISchedulerRemote != null)
				{
					try
					{
						// A new delegate with the same target and method compares equal, so this
						// removes the handler added in the constructor. Errors are ignored because
						// the Scheduler may already have exited.
						m_ISchedulerRemote.OnDatabaseChange -=  new DatabaseChangeEventHandler(m_ChgEvtSink.RemotableChangeEvent);
						m_SchedulerRemoteSponsor.Unregister((MarshalByRefObject)m_ISchedulerRemote);
						m_ChgEvtSponsor.Unregister(m_ChgEvtSink);
						m_ISchedulerRemote = null;
						ChannelServices.UnregisterChannel(m_Channel);
					}
					catch (System.Exception )
					{
					}
				}

				if (m_DB != null)
				{
					// Runs whether or not the Scheduler was reached.
					m_DB.Disconnect();
					m_DB = null;
				}

				if(components != null)
					components.Dispose();
			}

			base.Dispose( disposing );
		}
	#endregion

		public TreeView Tree
		{
			get {return tvDB;}
		}
		/// <summary>
		/// False when the constructor could not open the database; Main then skips Application.Run.
		/// </summary>
		public bool StartupOK
		{
			get {return m_DB != null;}
		}
		public string AppPath
		{
			get {return m_AppPath;}
		}
		public Database Database
		{
			get {return m_DB;}
		}

		/// <summary>
		/// Adds one root node per project and one child per plan to whatever nodes the tree already
		/// has. Observations and images are left for the later loaders. BeginUpdate and EndUpdate
		/// hold off redrawing until all nodes are in.
		/// </summary>
		private void TreeLoadProjectsAndPlans()
		{
			tvDB.BeginUpdate();

			foreach (Project proj in m_DB.Projects())
			{
				TreeNode projNode = tvDB.Nodes.Add(proj.Name);
				projNode.Tag = proj;
				// Icon 7 marks a disabled project and 8 any other, the same choice
				// TreeRefreshProjects makes.
				if (proj.Disabled)
					projNode.ImageIndex = projNode.SelectedImageIndex = 7;
				else
					projNode.ImageIndex = projNode.SelectedImageIndex = 8;

				projNode.Nodes.Clear();
				foreach (Plan plan in proj.Plans)
				{
					TreeNode planNode = projNode.Nodes.Add(plan.Name);
					planNode.Tag = plan;
					SetPlanIcon(planNode);
				}
			}
				
			tvDB.EndUpdate();
		}

		/// <summary>
		/// Re-reads each project and updates only its icon; names and child nodes stay as they are.
		/// Every root node's Tag must be a Project.
		/// </summary>
		private void TreeRefreshProjects()
		{
			tvDB.BeginUpdate();
			foreach (TreeNode projNode in tvDB.Nodes)
			{
				Project proj = (Project)projNode.Tag;
				proj.Refresh();
				if (proj.Disabled)
					projNode.ImageIndex = projNode.SelectedImageIndex = 7;
				else
					projNode.ImageIndex = projNode.SelectedImageIndex = 8;
			}
			tvDB.EndUpdate();
		}

		/// <summary>
		/// N is a project node. Each plan under it is re-read and its icon updated.
		/// </summary>
		private void TreeRefreshProjectPlans(TreeNode N)
		{
			tvDB.BeginUpdate();
			foreach (TreeNode planNode in N.Nodes)
			{
				Plan plan = (Plan)planNode.Tag;
				plan.Refresh();
				SetPlanIcon(planNode);
			}
			tvDB.EndUpdate();
		}

		/// <summary>
		/// N is a plan node; the labels are rebuilt as well, since SetCount can change.
		/// </summary>
		private void TreeRefreshPlanObservations(TreeNode N)
		{
			tvDB.BeginUpdate();
			foreach (TreeNode obsNode in N.Nodes)
			{
				Observation obs = (Observation)obsNode.Tag;
				obs.Refresh();
				SetObservationIcon(obsNode);
				SetObservationLabel(obsNode);
			}
			tvDB.EndUpdate();
		}

		/// <summary>
		/// N is a project node. Every plan under it gets its observation children rebuilt, so the
		/// level below N's children is filled before those plans are expanded. Clear first keeps
		/// repeated calls from duplicating nodes.
		/// </summary>
		private void TreeLoadObservationsForProjectPlans(TreeNode N)
		{
			tvDB.BeginUpdate();
			foreach (TreeNode planNode in N.Nodes)
			{
				planNode.Nodes.Clear();
				Plan plan = (Plan)planNode.Tag;
				foreach (Observation obs in plan.Observations)
				{
					TreeNode obsNode = planNode.Nodes.Add(obs.Name);
					obsNode.Tag = obs;
					SetObservationIcon(obsNode);
					SetObservationLabel(obsNode);
				}
			}
			tvDB.EndUpdate();
		}

		/// <summary>
		/// Does the same one level down: N is a plan node, and each observation under it gets its
		/// image nodes rebuilt.
		/// </summary>
		private void TreeLoadImagesForPlanObservations(TreeNode N)
		{
			tvDB.BeginUpdate();
			foreach (TreeNode obsNode in N.Nodes)
			{
				obsNode.Nodes.Clear();
				Observation obs = (Observation)obsNode.Tag;
				foreach (Image img in obs.Images)
				{
					TreeNode imgNode = obsNode.Nodes.Add(img.Name);
					imgNode.Tag = img;
					SetImageIcon(imgNode);
					SetImageLabel(imgNode);
				}
			}
			tvDB.EndUpdate();
		}

		/// <summary>
		/// Searches depth first, stopping at the depth that matches the event's object type. Any
		/// type past Observation is matched against image nodes. Returns null when the object's
		/// level has not been loaded yet, such as an observation event for a plan that was never
		/// expanded.
		/// </summary>
		private TreeNode TreeFindEventNode(Database.ChangeEventArgs e)
		{
			foreach (TreeNode projNode in tvDB.Nodes)
			{
				if (e.ObjectType == Database.ObjectTypeValue.Project)
				{
					if (e.ID == ((Project)projNode.Tag).ID)
						return projNode;
					continue;
				}
				foreach (TreeNode planNode in projNode.Nodes)
				{
					if (e.ObjectType == Database.ObjectTypeValue.Plan)
					{
						if (e.ID == ((Plan)planNode.Tag).ID)
							return planNode;
						continue;
					}
					foreach (TreeNode obsNode in planNode.Nodes)
					{
						if (e.ObjectType == Database.ObjectTypeValue.Observation)
						{
							if (e.ID == ((Observation)obsNode.Tag).ID)
								return obsNode;
							continue;
						}
						foreach (TreeNode imgNode in obsNode.Nodes)
						{
							if (e.ID == ((Image)imgNode.Tag).ID)
								return imgNode;
						}
					}
				}
			}
			return null;
		}

		// PSUEDO EVENT HANDLERS	------------------------------------------------------------------

		private void TreeDeleteSelectedNode()
		{
			// Requires m_SelectedNode to be set. For a child node the parent becomes selected and
			// is collapsed and re-expanded to redraw it.
			if (m_SelectedNode.Parent != null)
			{
				TreeNode parent = m_SelectedNode.Parent;

				m_SelectedNode.Remove();
				m_SelectedNode = tvDB.SelectedNode = parent;

				parent.Collapse();
				parent.Expand();

				Rectangle r = parent.Bounds;
				// Fakes a left click just inside the parent's top-left corner, so tvDB_MouseDown
				// loads the parent's detail page and menus as a real click would.
				MouseEventArgs mea = new MouseEventArgs(MouseButtons.Left, 1, r.Left+1, r.Top+1, 0);
				tvDB_MouseDown(this, mea);
			}
			else
			{
				// A project has no parent to fall back on, so the splash tab returns and the
				// context menus are removed until something else is chosen.
				m_SelectedNode.Remove();
				tabBrowse.SelectedIndex = 0;
				blockerBar1.Title = "ACP Scheduler";
				tvDB.ContextMenu = null;
				gpUserPanel.ContextMenu = null;
			}

			// Gives focus back to the tree after deletion.
			tvDB.Select();
		}

		private NodeType GetNodeType(TreeNode N)
		{
			// The depth is the number of backslash-separated parts of FullPath: "Proj" gives 1
			// (Project) and "Proj\Plan\Obs" gives 3 (Observation). A backslash inside a node's
			// name also adds a part.
			return (NodeType)(N.FullPath.Split('\\').Length);
		}

		/// <summary>
		/// Each status sets both icon indexes, so the icon stays the same when the node is
		/// selected. A status not listed leaves the node's current icon.
		/// </summary>
		private void SetPlanIcon(TreeNode N)
		{
			switch (((Plan)N.Tag).Status)
			{
			case Plan.StatusValue.Completed:
				N.ImageIndex = N.SelectedImageIndex = 1;
				break;
			case Plan.StatusValue.Disabled:
				N.ImageIndex = N.SelectedImageIndex = 2;
				break;
			case Plan.StatusValue.Pending:
				N.ImageIndex = N.SelectedImageIndex = 0;
				break;
			case Plan.StatusValue.Failed:
				N.ImageIndex = N.SelectedImageIndex = 3;
				break;
			case Plan.StatusValue.Running:
				N.ImageIndex = N.SelectedImageIndex = 4;
				break;
			case Plan.StatusValue.Deferred:
				N.ImageIndex = N.SelectedImageIndex = 6;
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Uses the same indexes as plans, with Vetoed taking index 6.
		/// </summary>
		private void SetObservationIcon(TreeNode N)
		{
			switch (((Observation)N.Tag).Status)
			{
			case Observation.StatusValue.Completed:
				N.ImageIndex = N.SelectedImageIndex = 1;
				break;
			case Observation.StatusValue.Pending:
				N.ImageIndex = N.SelectedImageIndex = 0;
				break;
			case Observation.StatusValue.Failed:
				N.ImageIndex = N.SelectedImageIndex = 3;
				break;
			case Observation.StatusValue.Running:
				N.ImageIndex = N.SelectedImageIndex = 4;
				break;
			case Observation.StatusValue.Disabled:
				N.ImageIndex = N.SelectedImageIndex = 2;
				break;
			case Observation.StatusValue.Vetoed:
				N.ImageIndex = N.SelectedImageIndex = 6;
				break;
			default:
				break;
			}
		}

		private void SetObservationLabel(TreeNode N)
		{
			Observation obs = (Observation)N.Tag;
			// A SetCount of 3 shows as "Target (3)"; a count of 1 or less shows the bare name.
			if (obs.SetCount > 1)
				N.Text = obs.Name + " (" + obs.SetCount.ToString() + ")";
			else
				N.Text = obs.Name;
		}

		/// <summary>
		/// Here Disabled takes index 6, not the 2 used for plans and observations.
		/// </summary>
		private void SetImageIcon(TreeNode N)
		{
			switch (((Image)N.Tag).Status)
			{
			case Image.StatusValue.Completed:
				N.ImageIndex = N.SelectedImageIndex = 1;
				break;
			case Image.StatusValue.Pending:
				N.ImageIndex = N.SelectedImageIndex = 0;
				break;
			case Image.StatusValue.Failed:
				N.ImageIndex = N.SelectedImageIndex = 3;
				break;
			case Image.StatusValue.Running:
				N.ImageIndex = N.SelectedImageIndex = 4;
				break;
			case Image.StatusValue.Disabled:
				N.ImageIndex = N.SelectedImageIndex = 6;
				break;
			default:
				break;
			}
		}

		private void SetImageLabel(TreeNode N)
		{
			Image img = (Image)N.Tag;
			// A RepeatCount of 4 shows as "Name (4)"; 1 or less shows the bare name.
			if (img.RepeatCount > 1)
				N.Text = img.Name + " (" + img.RepeatCount.ToString() + ")";
			else
				N.Text = img.Name;
		}

		// Mono's bindings take the value in a Validating handler of their own that undoes the validators'
		// e.Cancel and stays on the field when its bindings are cleared; the detail pages' bindings
		// take it here instead, after the validators, and only through the field's present bindings.
		private void BindAfterValidators(Control parent)
		{
			// Visits every descendant of parent, not only its direct children.
			foreach (Control c in parent.Controls)
			{
				// The default mode applies to bindings added later, so fields bound when a page
				// loads also never write back on their own.
				c.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.Never;
				c.Validating += new System.ComponentModel.CancelEventHandler(MainForm_ValidateBindings);
				BindAfterValidators(c);
			}
		}

		private void MainForm_ValidateBindings(object sender, System.ComponentModel.CancelEventArgs e)
		{
			foreach (Binding b in ((Control)sender).DataBindings)
			{
				// Once a validator or an earlier binding has canceled, no further value is
				// written. A value that fails to convert cancels the event, which keeps focus on
				// the field.
				try { if (!e.Cancel) b.WriteValue(); }
				catch { e.Cancel = true; }
			}
		}

		private void MainForm_ValidateNonBlank(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox txt = (TextBox)sender;
			// Only the empty string is refused; spaces alone pass.
			if (txt.Text == "")
			{
				ShowBalloon(txt, "This field can't be empty.", "Input Error", SystemIcons.Exclamation);
				e.Cancel = true;
			}
		}

		private void MainForm_ValidateString255(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox txt = (TextBox)sender;
			// 255 characters pass and 256 are refused.
			if (txt.Text.Length > 255)
			{
				ShowBalloon(txt, "This field is limited to 255 characters.", "Input Error", SystemIcons.Exclamation);
				e.Cancel = true;
			}
		}

		private void MainForm_ValidateNumericNonZero(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox txt = (TextBox)sender;
			string s = txt.Text;
			if (s == "")
			{
				ShowBalloon(txt, "This field can't be empty.", "Input Error", SystemIcons.Exclamation);
				e.Cancel = true;
				return;
			}
			try
			{
				// "0" and "0.00" are refused. Text that does not parse, such as "abc", shows the
				// conversion error's own message.
				if (Convert.ToSingle(s) == 0)
				{
					ShowBalloon(txt, "Field must have a non-zero value.", "Input Error", SystemIcons.Exclamation);
					e.Cancel = true;
				}
			}
			catch (Exception ex)
			{
				ShowBalloon(txt, ex.Message, "Input Error", SystemIcons.Exclamation);
				e.Cancel = true;
			}

			// Runs on every check, whether it passed or failed.
			frmMain.BringToFront();
		}
	}
}
