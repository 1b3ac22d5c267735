// Ignore Spelling:Decs

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ALRINO.Scheduler {
    /// <summary>
    /// Main UI form of the ACP Expert schedule browser
    /// </summary>
    public partial class BrowserForm : Form {
        private void InitializeComponent() {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(BrowserForm));
            TabPageCollection userPanelPages = new TabPageCollection();
            this.mnuMain = new MainMenu(this.components);
            this.mnuData = new MenuItem();
            this.mnuImportAcpPlan = new MenuItem();
            this.mnuImportRTML = new MenuItem();
            this.mnuImportDatabase = new MenuItem();
            this.mnuExportDatabase = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.mnuBrowserExit = new MenuItem();
            this.mnuUtility = new MenuItem();
            this.mnuPauseAll = new MenuItem();
            this.mnuResumeAll = new MenuItem();
            this.mnuResubmitAll = new MenuItem();
            this.menuItem12 = new MenuItem();
            this.mnuDeleteAllCompleted = new MenuItem();
            this.mnuHelp = new MenuItem();
            this.mnuHelpContents = new MenuItem();
            this.mnuHelpIndex = new MenuItem();
            this.mnuHelpSearch = new MenuItem();
            this.menuItem15 = new MenuItem();
            this.mnuHelpAbout = new MenuItem();
            this.tvDB = new TreeLE();
            this.imageList = new ImageList(this.components);
            this.mnuPlan = new ContextMenu();
            this.mnuDisablePlan = new MenuItem();
            this.mnuResubmit = new MenuItem();
            this.mnuExpandAllPlan = new MenuItem();
            this.menuItem1 = new MenuItem();
            this.mnuAddNewObservation = new MenuItem();
            this.mnuImportObs = new MenuItem();
            this.menuItem10 = new MenuItem();
            this.mnuRenamePlan = new MenuItem();
            this.mnuDuplicatePlan = new MenuItem();
            this.mnuExportPlan = new MenuItem();
            this.mnuPlanFolder = new MenuItem();
            this.menuItem6 = new MenuItem();
            this.mnuDeletePlan = new MenuItem();
            this.mnuImage = new ContextMenu();
            this.mnuImgRename = new MenuItem();
            this.mnuDuplicateImageSet = new MenuItem();
            this.mnuExportImage = new MenuItem();
            this.menuItem8 = new MenuItem();
            this.mnuImageDelete = new MenuItem();
            this.tipTreeInfo = new ToolTip(this.components);
            this.hypBrowse = new Label();
            this.txtImageDir = new TextBox();
            this.rbPlanet = new RadioButton();
            this.rbElements = new RadioButton();
            this.rbCoordinates = new RadioButton();
            this.picSplash = new PictureBox();
            this.lnkImportRTML = new LinkLabel();
            this.lnkImportPlan = new LinkLabel();
            this.statusBar = new StatusBar();
            this.splitter1 = new Splitter();
            this.tabBrowse = new TabControl();
            this.tpSplash = new TabPage();
            this.label14 = new Label();
            this.tpProject = new TabPage();
            this.label25 = new Label();
            this.txtExternalID = new TextBox();
            this.label24 = new Label();
            this.txtObservers = new TextBox();
            this.groupBox2 = new GroupBox();
            this.label23 = new Label();
            this.txtContactOrg = new TextBox();
            this.label18 = new Label();
            this.txtContactEmail = new TextBox();
            this.label17 = new Label();
            this.txtContactName = new TextBox();
            this.lblProjUserDesc = new Label();
            this.btnSaveProject = new Button();
            this.txtProjDesc = new TextBox();
            this.label3 = new Label();
            this.tpPlan = new TabPage();
            this.label20 = new Label();
            this.txtMonitorInterval = new TextBox();
            this.label28 = new Label();
            this.label16 = new Label();
            this.chkBestEfforts = new CheckBox();
            this.chkRunAtTime = new CheckBox();
            this.dtpNotAfter2 = new Umbrae.Windows.Forms.DateTimeSlicker();
            this.dtpNotBefore2 = new Umbrae.Windows.Forms.DateTimeSlicker();
            this.btnSavePlan = new Button();
            this.lblPlanDesc = new Label();
            this.lblPlanStatus = new Label();
            this.lblPlanFailureReason = new Label();
            this.dtpNotAfter = new Umbrae.Windows.Forms.DateTimeSlicker();
            this.dtpNotBefore = new Umbrae.Windows.Forms.DateTimeSlicker();
            this.lblPriority = new Label();
            this.txtPriority = new TextBox();
            this.label9 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.txtPlanDesc = new TextBox();
            this.label4 = new Label();
            this.tpObservation = new TabPage();
            this.chkImmAftPrev = new CheckBox();
            this.txtSetCount = new TextBox();
            this.label27 = new Label();
            this.txtPA = new TextBox();
            this.label2 = new Label();
            this.txtTol = new TextBox();
            this.txtTFP = new TextBox();
            this.btnObsEditEph = new Button();
            this.chkOrbitalTracking = new CheckBox();
            this.txtElements = new TextBox();
            this.txtPlanet = new TextBox();
            this.lblDec = new Label();
            this.cbSkyCondition = new ComboBox();
            this.lblConstType1 = new Label();
            this.lblConstType2 = new Label();
            this.lblObsDesc = new Label();
            this.lblObsStatus = new Label();
            this.lblObsFailureReason = new Label();
            this.chkAutoFocus = new CheckBox();
            this.label5 = new Label();
            this.lblConstraint1 = new Label();
            this.lblConstraint2 = new Label();
            this.txtConstraint2 = new TextBox();
            this.txtConstraint1 = new TextBox();
            this.clbConstraints = new CheckedListBox();
            this.btnSaveObs = new Button();
            this.lblTol = new Label();
            this.lblTFP = new Label();
            this.txtDec = new DmsTextBox();
            this.txtRA = new HmsTextBox();
            this.txtObsDesc = new TextBox();
            this.label11 = new Label();
            this.lblRA = new Label();
            this.tpImage = new TabPage();
            this.label19 = new Label();
            this.label26 = new Label();
            this.txtDither = new TextBox();
            this.groupBox1 = new GroupBox();
            this.chkHotPix = new CheckBox();
            this.chkAutoCalibrate = new CheckBox();
            this.chkAutoStack = new CheckBox();
            this.label15 = new Label();
            this.txtBinning = new TextBox();
            this.lblImageDesc = new Label();
            this.lblImageStatus = new Label();
            this.lblImageFailureReason = new Label();
            this.chkDarkFrame = new CheckBox();
            this.label1 = new Label();
            this.txtRepeatCount = new TextBox();
            this.btnSaveImage = new Button();
            this.txtExposure = new TextBox();
            this.label21 = new Label();
            this.txtFilter = new TextBox();
            this.label22 = new Label();
            this.txtImageDesc = new TextBox();
            this.label13 = new Label();
            this.tpUser = new TabPage();
            this.btnSaveUser = new Button();
            this.txtEmail = new TextBox();
            this.label12 = new Label();
            this.txtOrganization = new TextBox();
            this.label6 = new Label();
            this.blockerBar1 = new BlockerBar();
            this.gpUserPanel = new GroupPanel();
            this.mnuUser = new ContextMenu();
            this.mnuAddNewProject = new MenuItem();
            this.mnuImportProject = new MenuItem();
            this.mnuSep3 = new MenuItem();
            this.mnuRenameUser = new MenuItem();
            this.mnuExportUserProjects = new MenuItem();
            this.menuItem3 = new MenuItem();
            this.mnuAddNewUser = new MenuItem();
            this.mnuDeleteUser = new MenuItem();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.ofnImportRTML = new OpenFileDialog();
            this.mnuProject = new ContextMenu();
            this.mnuPauseResumeProject = new MenuItem();
            this.mnuResubmitAllPlans = new MenuItem();
            this.mnuResubmitFailedPlans = new MenuItem();
            this.mnuDisableAllPlans = new MenuItem();
            this.mnuExpandAllProject = new MenuItem();
            this.menuItem4 = new MenuItem();
            this.mnuAddNewPlan = new MenuItem();
            this.mnuImportPlan = new MenuItem();
            this.menuItem5 = new MenuItem();
            this.mnuRenameProject = new MenuItem();
            this.mnuExportProject = new MenuItem();
            this.mnuProjectFolder = new MenuItem();
            this.menuItem9 = new MenuItem();
            this.mnuDeleteProject = new MenuItem();
            this.mnuObservation = new ContextMenu();
            this.mnuExpandAllObservation = new MenuItem();
            this.menuItem11 = new MenuItem();
            this.mnuAddNewImageSet = new MenuItem();
            this.mnuImportImage = new MenuItem();
            this.menuItem7 = new MenuItem();
            this.mnuRenameObservation = new MenuItem();
            this.mnuDuplicateObservation = new MenuItem();
            this.mnuExportObs = new MenuItem();
            this.mnuObservationFolder = new MenuItem();
            this.menuItem13 = new MenuItem();
            this.mnuDeleteObservation = new MenuItem();
            this.fldBrowse = new FolderBrowserDialog();
            this.ofnExport = new SaveFileDialog();
            this.ofnImport = new OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)picSplash).BeginInit();
            this.tabBrowse.SuspendLayout();
            tpSplash.SuspendLayout();
            tpProject.SuspendLayout();
            groupBox2.SuspendLayout();
            this.tpPlan.SuspendLayout();
            this.tpObservation.SuspendLayout();
            this.tpImage.SuspendLayout();
            groupBox1.SuspendLayout();
            this.tpUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.AddRange(new MenuItem[] {
            this.mnuData,
            this.mnuUtility,
            this.mnuHelp});
            // 
            // mnuData
            // 
            this.mnuData.Index = 0;
            this.mnuData.MenuItems.AddRange(new MenuItem[] {
            this.mnuImportAcpPlan,
            this.mnuImportRTML,
            this.mnuImportDatabase,
            this.mnuExportDatabase,
            this.menuItem2,
            this.mnuBrowserExit});
            this.mnuData.Text = "Data";
            // 
            // mnuImportAcpPlan
            // 
            this.mnuImportAcpPlan.Index = 0;
            this.mnuImportAcpPlan.Text = "Import ACP Plan...";
            this.mnuImportAcpPlan.Click += new EventHandler(this.mnuImportAcpPlan_Click);
            // 
            // mnuImportRTML
            // 
            this.mnuImportRTML.Index = 1;
            this.mnuImportRTML.Text = "Import RTML...";
            this.mnuImportRTML.Click += new EventHandler(this.mnuImportRTML_Click);
            // 
            // mnuImportDatabase
            // 
            this.mnuImportDatabase.Index = 2;
            this.mnuImportDatabase.Text = "Import Database...";
            this.mnuImportDatabase.Click += new EventHandler(this.mnuImportDatabase_Click);
            // 
            // mnuExportDatabase
            // 
            this.mnuExportDatabase.Index = 3;
            this.mnuExportDatabase.Text = "Export Database...";
            this.mnuExportDatabase.Click += new EventHandler(this.mnuExportDatabase_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 4;
            this.menuItem2.Text = "-";
            // 
            // mnuBrowserExit
            // 
            this.mnuBrowserExit.Index = 5;
            this.mnuBrowserExit.Text = "Exit";
            this.mnuBrowserExit.Click += new EventHandler(this.mnuBrowserExit_Click);
            // 
            // mnuUtility
            // 
            this.mnuUtility.Index = 1;
            this.mnuUtility.MenuItems.AddRange(new MenuItem[] {
            this.mnuPauseAll,
            this.mnuResumeAll,
            this.mnuResubmitAll,
            this.menuItem12,
            this.mnuDeleteAllCompleted});
            this.mnuUtility.Text = "Utility";
            // 
            // mnuPauseAll
            // 
            this.mnuPauseAll.Index = 0;
            this.mnuPauseAll.Text = "Pause All Projects";
            this.mnuPauseAll.Click += new EventHandler(this.mnuPauseAll_Click);
            // 
            // mnuResumeAll
            // 
            this.mnuResumeAll.Index = 1;
            this.mnuResumeAll.Text = "Resume All Projects";
            this.mnuResumeAll.Click += new EventHandler(this.mnuResumeAll_Click);
            // 
            // mnuResubmitAll
            // 
            this.mnuResubmitAll.Index = 2;
            this.mnuResubmitAll.Text = "Resubmit All Plans";
            this.mnuResubmitAll.Click += new EventHandler(this.mnuResubmitAll_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 3;
            this.menuItem12.Text = "-";
            // 
            // mnuDeleteAllCompleted
            // 
            this.mnuDeleteAllCompleted.Index = 4;
            this.mnuDeleteAllCompleted.Text = "Delete All Completed Plans";
            this.mnuDeleteAllCompleted.Click += new EventHandler(this.mnuDeleteAllCompleted_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Index = 2;
            this.mnuHelp.MenuItems.AddRange(new MenuItem[] {
            this.mnuHelpContents,
            this.mnuHelpIndex,
            this.mnuHelpSearch,
            this.menuItem15,
            this.mnuHelpAbout});
            this.mnuHelp.Text = "Help";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.Index = 0;
            this.mnuHelpContents.Text = "Contents";
            this.mnuHelpContents.Click += new EventHandler(this.mnuHelpContents_Click);
            // 
            // mnuHelpIndex
            // 
            this.mnuHelpIndex.Index = 1;
            this.mnuHelpIndex.Text = "Index";
            this.mnuHelpIndex.Click += new EventHandler(this.mnuHelpIndex_Click);
            // 
            // mnuHelpSearch
            // 
            this.mnuHelpSearch.Index = 2;
            this.mnuHelpSearch.Text = "Search...";
            this.mnuHelpSearch.Click += new EventHandler(this.mnuHelpSearch_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.Index = 3;
            this.menuItem15.Text = "-";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Index = 4;
            this.mnuHelpAbout.Text = "About Expert Scheduler...";
            this.mnuHelpAbout.Click += new EventHandler(this.mnuHelpAbout_Click);
            // 
            // tvDB
            // 
            this.tvDB.BorderStyle = BorderStyle.FixedSingle;
            this.tvDB.HideSelection = false;
            this.tvDB.ImageIndex = 5;
            this.tvDB.ImageList = this.imageList;
            this.tvDB.Location = new System.Drawing.Point(344, 56);
            this.tvDB.Name = "tvDB";
            this.tvDB.SelectedImageIndex = 0;
            this.tvDB.Size = new Size(148, 164);
            this.tvDB.TabIndex = 0;
            this.tvDB.BeforeLabelEdit += new NodeLabelEditEventHandler(this.tvDB_BeforeLabelEdit);
            this.tvDB.AfterLabelEdit += new NodeLabelEditEventHandler(this.tvDB_AfterLabelEdit);
            this.tvDB.AfterCollapse += new TreeViewEventHandler(this.tvDB_AfterCollapse);
            this.tvDB.BeforeExpand += new TreeViewCancelEventHandler(this.tvDB_BeforeExpand);
            this.tvDB.MouseDown += new MouseEventHandler(this.tvDB_MouseDown);
            this.tvDB.MouseMove += new MouseEventHandler(this.tvDB_MouseMove);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            // 
            // mnuPlan
            // 
            this.mnuPlan.MenuItems.AddRange(new MenuItem[] {
            this.mnuDisablePlan,
            this.mnuResubmit,
            this.mnuExpandAllPlan,
            this.menuItem1,
            this.mnuAddNewObservation,
            this.mnuImportObs,
            this.menuItem10,
            this.mnuRenamePlan,
            this.mnuDuplicatePlan,
            this.mnuExportPlan,
            this.mnuPlanFolder,
            this.menuItem6,
            this.mnuDeletePlan});
            // 
            // mnuDisablePlan
            // 
            this.mnuDisablePlan.Index = 0;
            this.mnuDisablePlan.Text = "Disable Plan";
            this.mnuDisablePlan.Click += new EventHandler(this.mnuDisablePlan_Click);
            // 
            // mnuResubmit
            // 
            this.mnuResubmit.Index = 1;
            this.mnuResubmit.Text = "Resubmit Plan";
            this.mnuResubmit.Click += new EventHandler(this.mnuResubmit_Click);
            // 
            // mnuExpandAllPlan
            // 
            this.mnuExpandAllPlan.Index = 2;
            this.mnuExpandAllPlan.Text = "Expand All";
            this.mnuExpandAllPlan.Click += new EventHandler(this.mnuExpandAll_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 3;
            this.menuItem1.Text = "-";
            // 
            // mnuAddNewObservation
            // 
            this.mnuAddNewObservation.Index = 4;
            this.mnuAddNewObservation.Text = "Add New Observation";
            this.mnuAddNewObservation.Click += new EventHandler(this.mnuAddNew_Click);
            // 
            // mnuImportObs
            // 
            this.mnuImportObs.Index = 5;
            this.mnuImportObs.Text = "Import Observation...";
            this.mnuImportObs.Click += new EventHandler(this.mnuImport_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 6;
            this.menuItem10.Text = "-";
            // 
            // mnuRenamePlan
            // 
            this.mnuRenamePlan.Index = 7;
            this.mnuRenamePlan.Text = "Rename Plan";
            this.mnuRenamePlan.Click += new EventHandler(this.mnuRename_Click);
            // 
            // mnuDuplicatePlan
            // 
            this.mnuDuplicatePlan.Index = 8;
            this.mnuDuplicatePlan.Text = "DuplicatePlan";
            this.mnuDuplicatePlan.Click += new EventHandler(this.mnuDuplicate_Click);
            // 
            // mnuExportPlan
            // 
            this.mnuExportPlan.Index = 9;
            this.mnuExportPlan.Text = "Export Plan...";
            this.mnuExportPlan.Click += new EventHandler(this.mnuExport_Click);
            // 
            // mnuPlanFolder
            // 
            this.mnuPlanFolder.Index = 10;
            this.mnuPlanFolder.Text = "Folder for ImageSets...";
            this.mnuPlanFolder.Click += new EventHandler(this.mnuPlanFolder_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 11;
            this.menuItem6.Text = "-";
            // 
            // mnuDeletePlan
            // 
            this.mnuDeletePlan.Index = 12;
            this.mnuDeletePlan.Text = "Delete Plan";
            this.mnuDeletePlan.Click += new EventHandler(this.mnuDelete_Click);
            // 
            // mnuImage
            // 
            this.mnuImage.MenuItems.AddRange(new MenuItem[] {
            this.mnuImgRename,
            this.mnuDuplicateImageSet,
            this.mnuExportImage,
            this.menuItem8,
            this.mnuImageDelete});
            // 
            // mnuImgRename
            // 
            this.mnuImgRename.Index = 0;
            this.mnuImgRename.Text = "Rename ImageSet...";
            this.mnuImgRename.Click += new EventHandler(this.mnuImgRename_Click);
            // 
            // mnuDuplicateImageSet
            // 
            this.mnuDuplicateImageSet.Index = 1;
            this.mnuDuplicateImageSet.Text = "Duplicate ImageSet";
            this.mnuDuplicateImageSet.Click += new EventHandler(this.mnuDuplicate_Click);
            // 
            // mnuExportImage
            // 
            this.mnuExportImage.Index = 2;
            this.mnuExportImage.Text = "Export ImageSet...";
            this.mnuExportImage.Click += new EventHandler(this.mnuExport_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 3;
            this.menuItem8.Text = "-";
            // 
            // mnuImageDelete
            // 
            this.mnuImageDelete.Index = 4;
            this.mnuImageDelete.Text = "Delete ImageSet";
            this.mnuImageDelete.Click += new EventHandler(this.mnuImageDelete_Click);
            // 
            // hypBrowse
            // 
            this.hypBrowse.Font = new Font("Trebuchet MS", 11.25F,
                ((FontStyle)((FontStyle.Bold | FontStyle.Underline))),
                GraphicsUnit.Point,((byte)(0)));
            this.hypBrowse.ForeColor = Color.Blue;
            this.hypBrowse.Location = new System.Drawing.Point(24, 309);
            this.hypBrowse.Name = "hypBrowse";
            this.hypBrowse.Size = new System.Drawing.Size(60, 19);
            this.hypBrowse.TabIndex = 41;
            this.hypBrowse.Text = "Folder:";
            this.tipTreeInfo.SetToolTip(this.hypBrowse, "Click to browse for a folder");
            this.hypBrowse.Click += new EventHandler(this.hypBrowse_Click);
            // 
            // txtImageDir
            // 
            this.txtImageDir.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtImageDir.BorderStyle = BorderStyle.FixedSingle;
            this.txtImageDir.Location = new System.Drawing.Point(92, 307);
            this.txtImageDir.Name = "txtImageDir";
            this.txtImageDir.Size = new System.Drawing.Size(431, 25);
            this.txtImageDir.TabIndex = 42;
            this.tipTreeInfo.SetToolTip(this.txtImageDir, "Leave blank for the default folder");
            this.txtImageDir.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // rbPlanet
            // 
            this.rbPlanet.Location = new System.Drawing.Point(24, 142);
            this.rbPlanet.Name = "rbPlanet";
            this.rbPlanet.Size = new System.Drawing.Size(92, 20);
            this.rbPlanet.TabIndex = 55;
            this.rbPlanet.Text = "Planet";
            this.tipTreeInfo.SetToolTip(this.rbPlanet, "Target given by major planet name or minor planet name, number, or designation");
            this.rbPlanet.CheckedChanged += new EventHandler(this.TargetType_CheckedChanged);
            // 
            // rbElements
            // 
            this.rbElements.Location = new System.Drawing.Point(24, 120);
            this.rbElements.Name = "rbElements";
            this.rbElements.Size = new System.Drawing.Size(112, 20);
            this.rbElements.TabIndex = 54;
            this.rbElements.Text = "Ephemeris";
            this.tipTreeInfo.SetToolTip(this.rbElements, "Target specified by MPC 1-line elements or set of 4 ephemeris positions");
            this.rbElements.CheckedChanged += new EventHandler(this.TargetType_CheckedChanged);
            // 
            // rbCoordinates
            // 
            this.rbCoordinates.Location = new System.Drawing.Point(24, 98);
            this.rbCoordinates.Name = "rbCoordinates";
            this.rbCoordinates.Size = new System.Drawing.Size(112, 20);
            this.rbCoordinates.TabIndex = 53;
            this.rbCoordinates.Text = "Coordinates";
            this.tipTreeInfo.SetToolTip(this.rbCoordinates, "Target has J2000 RA and Dec");
            this.rbCoordinates.CheckedChanged += new EventHandler(this.TargetType_CheckedChanged);
            // 
            // picSplash
            // 
            this.picSplash.BackColor = Color.Black;
            this.picSplash.Cursor = Cursors.Hand;
            this.picSplash.Image = ((System.Drawing.Image)(resources.GetObject("picSplash.Image")));
            this.picSplash.Location = new System.Drawing.Point(0, 10);
            this.picSplash.Name = "picSplash";
            this.picSplash.Size = new System.Drawing.Size(530, 500);
            this.picSplash.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picSplash.TabIndex = 1;
            this.picSplash.TabStop = false;
            this.tipTreeInfo.SetToolTip(this.picSplash, "Click for info on this image");
            // 
            // lnkImportRTML
            // 
            this.lnkImportRTML.AutoSize = true;
            this.lnkImportRTML.BackColor = Color.Transparent;
            this.lnkImportRTML.Font = new Font(
                "Microsoft Sans Serif", 9F, FontStyle.Regular,
                GraphicsUnit.Point,((byte)(0)));
            this.lnkImportRTML.LinkColor = Color.DeepSkyBlue;
            this.lnkImportRTML.Location = new System.Drawing.Point(36, 148);
            this.lnkImportRTML.Name = "lnkImportRTML";
            this.lnkImportRTML.Size = new System.Drawing.Size(79, 15);
            this.lnkImportRTML.TabIndex = 3;
            this.lnkImportRTML.TabStop = true;
            this.lnkImportRTML.Text = "Import RTML";
            this.tipTreeInfo.SetToolTip(this.lnkImportRTML, "Click to import RTML request data");
            this.lnkImportRTML.VisitedLinkColor = Color.DeepSkyBlue;
            this.lnkImportRTML.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkImportRTML_LinkClicked);
            // 
            // lnkImportPlan
            // 
            this.lnkImportPlan.AutoSize = true;
            this.lnkImportPlan.BackColor = Color.Transparent;
            this.lnkImportPlan.Font = new Font(
                "Microsoft Sans Serif", 9F, FontStyle.Regular,GraphicsUnit.Point,
                ((byte)(0)));
            this.lnkImportPlan.LinkColor = Color.DeepSkyBlue;
            this.lnkImportPlan.Location = new System.Drawing.Point(36, 118);
            this.lnkImportPlan.Name = "lnkImportPlan";
            this.lnkImportPlan.Size = new System.Drawing.Size(96, 15);
            this.lnkImportPlan.TabIndex = 2;
            this.lnkImportPlan.TabStop = true;
            this.lnkImportPlan.Text = "Import ACP Plan";
            this.tipTreeInfo.SetToolTip(this.lnkImportPlan, "Click to import an ACP Observing Plan");
            this.lnkImportPlan.VisitedLinkColor = Color.DeepSkyBlue;
            this.lnkImportPlan.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkImportPlan_LinkClicked);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 544);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(789, 22);
            this.statusBar.SizingGrip = false;
            this.statusBar.TabIndex = 3;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(230, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 544);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // tabBrowse
            // 
            this.tabBrowse.Appearance = TabAppearance.FlatButtons;
            this.tabBrowse.Controls.Add(this.tpSplash);
            this.tabBrowse.Controls.Add(this.tpProject);
            this.tabBrowse.Controls.Add(this.tpPlan);
            this.tabBrowse.Controls.Add(this.tpObservation);
            this.tabBrowse.Controls.Add(this.tpImage);
            this.tabBrowse.Controls.Add(this.tpUser);
            this.tabBrowse.Dock = DockStyle.Fill;
            this.tabBrowse.ItemSize = new System.Drawing.Size(34, 20);
            this.tabBrowse.Location = new System.Drawing.Point(234, 0);
            this.tabBrowse.Name = "tabBrowse";
            this.tabBrowse.SelectedIndex = 0;
            this.tabBrowse.Size = new System.Drawing.Size(555, 544);
            this.tabBrowse.TabIndex = 5;
            // 
            // tpSplash
            // 
            this.tpSplash.BackColor = Color.Black;
            this.tpSplash.Controls.Add(this.lnkImportRTML);
            this.tpSplash.Controls.Add(this.lnkImportPlan);
            this.tpSplash.Controls.Add(this.picSplash);
            this.tpSplash.Controls.Add(this.label14);
            this.tpSplash.Location = new System.Drawing.Point(4, 24);
            this.tpSplash.Name = "tpSplash";
            this.tpSplash.Padding = new Padding(0, 12, 0, 0);
            this.tpSplash.Size = new System.Drawing.Size(547, 516);
            this.tpSplash.TabIndex = 0;
            this.tpSplash.Text = "Intro";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(140, 204);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(232, 23);
            this.label14.TabIndex = 0;
            this.label14.Text = "This space for rent";
            // 
            // tpProject
            // 
            this.tpProject.BackColor = Color.LemonChiffon;
            this.tpProject.Controls.Add(this.label25);
            this.tpProject.Controls.Add(this.txtExternalID);
            this.tpProject.Controls.Add(this.label24);
            this.tpProject.Controls.Add(this.txtObservers);
            this.tpProject.Controls.Add(this.groupBox2);
            this.tpProject.Controls.Add(this.lblProjUserDesc);
            this.tpProject.Controls.Add(this.btnSaveProject);
            this.tpProject.Controls.Add(this.txtProjDesc);
            this.tpProject.Controls.Add(this.label3);
            this.tpProject.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold,GraphicsUnit.Point, ((byte)(0)));
            this.tpProject.Location = new System.Drawing.Point(4, 24);
            this.tpProject.Name = "tpProject";
            this.tpProject.Size = new System.Drawing.Size(547, 516);
            this.tpProject.TabIndex = 1;
            this.tpProject.Text = "Project";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(352, 92);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(116, 24);
            this.label25.TabIndex = 43;
            this.label25.Text = "External ID:";
            // 
            // txtExternalID
            // 
            this.txtExternalID.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtExternalID.BorderStyle = BorderStyle.FixedSingle;
            this.txtExternalID.Location = new System.Drawing.Point(348, 116);
            this.txtExternalID.Name = "txtExternalID";
            this.txtExternalID.Size = new System.Drawing.Size(173, 25);
            this.txtExternalID.TabIndex = 2;
            this.txtExternalID.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(28, 92);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(104, 24);
            this.label24.TabIndex = 39;
            this.label24.Text = "Observer(s):";
            // 
            // txtObservers
            // 
            this.txtObservers.BorderStyle = BorderStyle.FixedSingle;
            this.txtObservers.Location = new System.Drawing.Point(24, 116);
            this.txtObservers.Name = "txtObservers";
            this.txtObservers.Size = new System.Drawing.Size(312, 25);
            this.txtObservers.TabIndex = 1;
            this.txtObservers.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.txtContactOrg);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.txtContactEmail);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.txtContactName);
            this.groupBox2.FlatStyle = FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(24, 170);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(497, 148);
            this.groupBox2.TabIndex = 37;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Contact";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(16, 105);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 24);
            this.label23.TabIndex = 5;
            this.label23.Text = "Org:";
            // 
            // txtContactOrg
            // 
            this.txtContactOrg.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtContactOrg.BorderStyle = BorderStyle.FixedSingle;
            this.txtContactOrg.Location = new System.Drawing.Point(76, 104);
            this.txtContactOrg.Name = "txtContactOrg";
            this.txtContactOrg.Size = new System.Drawing.Size(401, 25);
            this.txtContactOrg.TabIndex = 5;
            this.txtContactOrg.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(16, 69);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(60, 24);
            this.label18.TabIndex = 3;
            this.label18.Text = "Email:";
            // 
            // txtContactEmail
            // 
            this.txtContactEmail.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtContactEmail.BorderStyle = BorderStyle.FixedSingle;
            this.txtContactEmail.Location = new System.Drawing.Point(76, 68);
            this.txtContactEmail.Name = "txtContactEmail";
            this.txtContactEmail.Size = new System.Drawing.Size(327, 25);
            this.txtContactEmail.TabIndex = 4;
            this.txtContactEmail.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(16, 33);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(60, 24);
            this.label17.TabIndex = 1;
            this.label17.Text = "Name:";
            // 
            // txtContactName
            // 
            this.txtContactName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtContactName.BorderStyle = BorderStyle.FixedSingle;
            this.txtContactName.Location = new System.Drawing.Point(76, 32);
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Size = new System.Drawing.Size(327, 25);
            this.txtContactName.TabIndex = 3;
            this.txtContactName.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // lblProjUserDesc
            // 
            this.lblProjUserDesc.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lblProjUserDesc.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.lblProjUserDesc.Location = new System.Drawing.Point(24, 392);
            this.lblProjUserDesc.Name = "lblProjUserDesc";
            this.lblProjUserDesc.Size = new System.Drawing.Size(480, 40);
            this.lblProjUserDesc.TabIndex = 36;
            this.lblProjUserDesc.Text = "<project info here->";
            // 
            // btnSaveProject
            // 
            this.btnSaveProject.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSaveProject.BackColor = SystemColors.Control;
            this.btnSaveProject.FlatStyle = FlatStyle.Flat;
            this.btnSaveProject.Location = new System.Drawing.Point(447, 470);
            this.btnSaveProject.Name = "btnSaveProject";
            this.btnSaveProject.Size = new System.Drawing.Size(80, 28);
            this.btnSaveProject.TabIndex = 6;
            this.btnSaveProject.Text = "Save";
            this.btnSaveProject.UseVisualStyleBackColor = false;
            this.btnSaveProject.Click += new EventHandler(this.btnSaveProject_Click);
            // 
            // txtProjDesc
            // 
            this.txtProjDesc.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtProjDesc.BorderStyle = BorderStyle.FixedSingle;
            this.txtProjDesc.Location = new System.Drawing.Point(24, 40);
            this.txtProjDesc.Multiline = true;
            this.txtProjDesc.Name = "txtProjDesc";
            this.txtProjDesc.Size = new System.Drawing.Size(499, 46);
            this.txtProjDesc.TabIndex = 0;
            this.txtProjDesc.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtProjDesc.Validating += new CancelEventHandler(this.MainForm_ValidateString255);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 18);
            this.label3.TabIndex = 3;
            this.label3.Text = "Project Description:";
            // 
            // tpPlan
            // 
            this.tpPlan.BackColor = Color.LemonChiffon;
            this.tpPlan.Controls.Add(this.label20);
            this.tpPlan.Controls.Add(this.txtMonitorInterval);
            this.tpPlan.Controls.Add(this.label28);
            this.tpPlan.Controls.Add(this.label16);
            this.tpPlan.Controls.Add(this.chkBestEfforts);
            this.tpPlan.Controls.Add(this.chkRunAtTime);
            this.tpPlan.Controls.Add(this.dtpNotAfter2);
            this.tpPlan.Controls.Add(this.dtpNotBefore2);
            this.tpPlan.Controls.Add(this.btnSavePlan);
            this.tpPlan.Controls.Add(this.lblPlanDesc);
            this.tpPlan.Controls.Add(this.lblPlanStatus);
            this.tpPlan.Controls.Add(this.lblPlanFailureReason);
            this.tpPlan.Controls.Add(this.dtpNotAfter);
            this.tpPlan.Controls.Add(this.dtpNotBefore);
            this.tpPlan.Controls.Add(this.lblPriority);
            this.tpPlan.Controls.Add(this.txtPriority);
            this.tpPlan.Controls.Add(this.label9);
            this.tpPlan.Controls.Add(this.label8);
            this.tpPlan.Controls.Add(this.label7);
            this.tpPlan.Controls.Add(this.txtPlanDesc);
            this.tpPlan.Controls.Add(this.label4);
            this.tpPlan.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.tpPlan.Location = new System.Drawing.Point(4, 24);
            this.tpPlan.Name = "tpPlan";
            this.tpPlan.Size = new System.Drawing.Size(547, 516);
            this.tpPlan.TabIndex = 2;
            this.tpPlan.Text = "Plan";
            // 
            // label20
            // 
            this.label20.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label20.BackColor = Color.Transparent;
            this.label20.Font = new Font("Trebuchet MS", 9.75F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.label20.Location = new System.Drawing.Point(108, 171);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(415, 40);
            this.label20.TabIndex = 59;
            this.label20.Text = "Automatically resubmit this plan at the interval given. A value of 0 (default) disables monitoring; the plan will be run once.";
            // 
            // txtMonitorInterval
            // 
            this.txtMonitorInterval.BorderStyle = BorderStyle.FixedSingle;
            this.txtMonitorInterval.Location = new System.Drawing.Point(24, 176);
            this.txtMonitorInterval.Name = "txtMonitorInterval";
            this.txtMonitorInterval.Size = new System.Drawing.Size(64, 25);
            this.txtMonitorInterval.TabIndex = 58;
            this.txtMonitorInterval.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtMonitorInterval.Validating += new CancelEventHandler(this.MainForm_ValidateNonBlank);
            // 
            // label28
            // 
            this.label28.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.label28.Location = new System.Drawing.Point(24, 152);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(180, 19);
            this.label28.TabIndex = 57;
            this.label28.Text = "Monitor Interval (days):";
            // 
            // label16
            // 
            this.label16.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label16.BackColor = Color.Transparent;
            this.label16.Font = new Font("Trebuchet MS", 9.75F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.label16.Location = new System.Drawing.Point(143, 215);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(394, 40);
            this.label16.TabIndex = 56;
            this.label16.Text = "Applies to Plans with multiple Observations or a repeated Observation. Plan will run until a constraint fails.";
            // 
            // chkBestEfforts
            // 
            this.chkBestEfforts.AutoSize = true;
            this.chkBestEfforts.Location = new System.Drawing.Point(28, 219);
            this.chkBestEfforts.Name = "chkBestEfforts";
            this.chkBestEfforts.Size = new System.Drawing.Size(110, 24);
            this.chkBestEfforts.TabIndex = 55;
            this.chkBestEfforts.Text = "Best Efforts";
            this.chkBestEfforts.UseVisualStyleBackColor = true;
            this.chkBestEfforts.CheckedChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // chkRunAtTime
            // 
            this.chkRunAtTime.Location = new System.Drawing.Point(28, 348);
            this.chkRunAtTime.Name = "chkRunAtTime";
            this.chkRunAtTime.Size = new System.Drawing.Size(416, 24);
            this.chkRunAtTime.TabIndex = 54;
            this.chkRunAtTime.Text = "Fixed time - override dispatcher (use with caution)";
            this.chkRunAtTime.CheckedChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // dtpNotAfter2
            // 
            this.dtpNotAfter2.Checked = false;
            this.dtpNotAfter2.CustomFormat = "HH:mm:ss UTC";
            this.dtpNotAfter2.Font = new Font("Trebuchet MS", 9.75F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.dtpNotAfter2.Format = DateTimePickerFormat.Custom;
            this.dtpNotAfter2.Location = new System.Drawing.Point(188, 317);
            this.dtpNotAfter2.MaxDate = new DateTime(2030, 12, 31, 0, 0, 0, 0);
            this.dtpNotAfter2.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpNotAfter2.Name = "dtpNotAfter2";
            this.dtpNotAfter2.ShowCheckBox = true;
            this.dtpNotAfter2.ShowUpDown = true;
            this.dtpNotAfter2.Size = new System.Drawing.Size(132, 23);
            this.dtpNotAfter2.TabIndex = 53;
            this.dtpNotAfter2.Value = resources.GetObject("dtpNotAfter2.Value");
            this.dtpNotAfter2.CheckedChanged += new EventHandler(this.dtpNotAfter2_CheckedChanged);
            this.dtpNotAfter2.ValueChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // dtpNotBefore2
            // 
            this.dtpNotBefore2.Checked = false;
            this.dtpNotBefore2.CustomFormat = "HH:mm:ss UTC";
            this.dtpNotBefore2.Font = new Font("Trebuchet MS", 9.75F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.dtpNotBefore2.Format = DateTimePickerFormat.Custom;
            this.dtpNotBefore2.Location = new System.Drawing.Point(188, 274);
            this.dtpNotBefore2.MaxDate = new DateTime(2030, 12, 31, 0, 0, 0, 0);
            this.dtpNotBefore2.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpNotBefore2.Name = "dtpNotBefore2";
            this.dtpNotBefore2.ShowCheckBox = true;
            this.dtpNotBefore2.ShowUpDown = true;
            this.dtpNotBefore2.Size = new System.Drawing.Size(132, 23);
            this.dtpNotBefore2.TabIndex = 52;
            this.dtpNotBefore2.Value = resources.GetObject("dtpNotBefore2.Value");
            this.dtpNotBefore2.CheckedChanged += new EventHandler(this.dtpNotBefore2_CheckedChanged);
            this.dtpNotBefore2.ValueChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // btnSavePlan
            // 
            this.btnSavePlan.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSavePlan.BackColor = SystemColors.Control;
            this.btnSavePlan.FlatStyle = FlatStyle.Flat;
            this.btnSavePlan.Location = new System.Drawing.Point(447, 470);
            this.btnSavePlan.Name = "btnSavePlan";
            this.btnSavePlan.Size = new System.Drawing.Size(80, 28);
            this.btnSavePlan.TabIndex = 22;
            this.btnSavePlan.Text = "Save";
            this.btnSavePlan.UseVisualStyleBackColor = false;
            this.btnSavePlan.Click += new EventHandler(this.btnSavePlan_Click);
            // 
            // lblPlanDesc
            // 
            this.lblPlanDesc.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lblPlanDesc.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.lblPlanDesc.Location = new System.Drawing.Point(24, 389);
            this.lblPlanDesc.Name = "lblPlanDesc";
            this.lblPlanDesc.Size = new System.Drawing.Size(480, 19);
            this.lblPlanDesc.TabIndex = 51;
            this.lblPlanDesc.Text = "<plan n of m in project -name->";
            // 
            // lblPlanStatus
            // 
            this.lblPlanStatus.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lblPlanStatus.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.lblPlanStatus.Location = new System.Drawing.Point(24, 413);
            this.lblPlanStatus.Name = "lblPlanStatus";
            this.lblPlanStatus.Size = new System.Drawing.Size(180, 19);
            this.lblPlanStatus.TabIndex = 48;
            this.lblPlanStatus.Text = "<status>";
            // 
            // lblPlanFailureReason
            // 
            this.lblPlanFailureReason.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lblPlanFailureReason.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.lblPlanFailureReason.Location = new System.Drawing.Point(24, 437);
            this.lblPlanFailureReason.Name = "lblPlanFailureReason";
            this.lblPlanFailureReason.Size = new System.Drawing.Size(400, 59);
            this.lblPlanFailureReason.TabIndex = 49;
            this.lblPlanFailureReason.Text = "<failure-reason>";
            // 
            // dtpNotAfter
            // 
            this.dtpNotAfter.Checked = false;
            this.dtpNotAfter.CustomFormat = "dd-MMM-yyyy UTC";
            this.dtpNotAfter.Font = new Font("Trebuchet MS", 9.75F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.dtpNotAfter.Format = DateTimePickerFormat.Custom;
            this.dtpNotAfter.Location = new System.Drawing.Point(24, 317);
            this.dtpNotAfter.MaxDate = new DateTime(2030, 12, 31, 0, 0, 0, 0);
            this.dtpNotAfter.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpNotAfter.Name = "dtpNotAfter";
            this.dtpNotAfter.ShowCheckBox = true;
            this.dtpNotAfter.Size = new System.Drawing.Size(152, 23);
            this.dtpNotAfter.TabIndex = 21;
            this.dtpNotAfter.Value = resources.GetObject("dtpNotAfter.Value");
            this.dtpNotAfter.CheckedChanged += new EventHandler(this.dtpNotAfter_CheckedChanged);
            this.dtpNotAfter.ValueChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // dtpNotBefore
            // 
            this.dtpNotBefore.Checked = false;
            this.dtpNotBefore.CustomFormat = "dd-MMM-yyyy UTC";
            this.dtpNotBefore.Font = new Font("Trebuchet MS", 9.75F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.dtpNotBefore.Format = DateTimePickerFormat.Custom;
            this.dtpNotBefore.Location = new System.Drawing.Point(24, 274);
            this.dtpNotBefore.MaxDate = new DateTime(2030, 12, 31, 0, 0, 0, 0);
            this.dtpNotBefore.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpNotBefore.Name = "dtpNotBefore";
            this.dtpNotBefore.ShowCheckBox = true;
            this.dtpNotBefore.Size = new System.Drawing.Size(152, 23);
            this.dtpNotBefore.TabIndex = 20;
            this.dtpNotBefore.Value = resources.GetObject("dtpNotBefore.Value");
            this.dtpNotBefore.CheckedChanged += new EventHandler(this.dtpNotBefore_CheckedChanged);
            this.dtpNotBefore.ValueChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // lblPriority
            // 
            this.lblPriority.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblPriority.BackColor = Color.Transparent;
            this.lblPriority.Font = new Font("Trebuchet MS", 9.75F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblPriority.Location = new System.Drawing.Point(108, 113);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(415, 40);
            this.lblPriority.TabIndex = 19;
            this.lblPriority.Text = "<runtime>";
            // 
            // txtPriority
            // 
            this.txtPriority.BorderStyle = BorderStyle.FixedSingle;
            this.txtPriority.Location = new System.Drawing.Point(24, 118);
            this.txtPriority.Name = "txtPriority";
            this.txtPriority.Size = new System.Drawing.Size(64, 25);
            this.txtPriority.TabIndex = 18;
            this.txtPriority.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtPriority.Validating += new CancelEventHandler(this.MainForm_ValidateNonBlank);
            // 
            // label9
            // 
            this.label9.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label9.Location = new System.Drawing.Point(24, 94);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(116, 19);
            this.label9.TabIndex = 17;
            this.label9.Text = "Priority:";
            // 
            // label8
            // 
            this.label8.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label8.Location = new System.Drawing.Point(24, 297);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(296, 19);
            this.label8.TabIndex = 14;
            this.label8.Text = "Must run before or stop monitoring at:";
            // 
            // label7
            // 
            this.label7.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label7.Location = new System.Drawing.Point(24, 254);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 19);
            this.label7.TabIndex = 12;
            this.label7.Text = "Must run after:";
            // 
            // txtPlanDesc
            // 
            this.txtPlanDesc.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtPlanDesc.BorderStyle = BorderStyle.FixedSingle;
            this.txtPlanDesc.Location = new System.Drawing.Point(24, 40);
            this.txtPlanDesc.Multiline = true;
            this.txtPlanDesc.Name = "txtPlanDesc";
            this.txtPlanDesc.Size = new System.Drawing.Size(499, 46);
            this.txtPlanDesc.TabIndex = 9;
            this.txtPlanDesc.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtPlanDesc.Validating += new CancelEventHandler(this.MainForm_ValidateString255);
            // 
            // label4
            // 
            this.label4.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label4.Location = new System.Drawing.Point(24, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 19);
            this.label4.TabIndex = 8;
            this.label4.Text = "Plan Description:";
            // 
            // tpObservation
            // 
            this.tpObservation.BackColor = Color.LemonChiffon;
            this.tpObservation.Controls.Add(this.chkImmAftPrev);
            this.tpObservation.Controls.Add(this.txtSetCount);
            this.tpObservation.Controls.Add(this.label27);
            this.tpObservation.Controls.Add(this.txtPA);
            this.tpObservation.Controls.Add(this.label2);
            this.tpObservation.Controls.Add(this.txtTol);
            this.tpObservation.Controls.Add(this.txtTFP);
            this.tpObservation.Controls.Add(this.btnObsEditEph);
            this.tpObservation.Controls.Add(this.chkOrbitalTracking);
            this.tpObservation.Controls.Add(this.txtElements);
            this.tpObservation.Controls.Add(this.txtPlanet);
            this.tpObservation.Controls.Add(this.rbPlanet);
            this.tpObservation.Controls.Add(this.rbElements);
            this.tpObservation.Controls.Add(this.rbCoordinates);
            this.tpObservation.Controls.Add(this.lblDec);
            this.tpObservation.Controls.Add(this.cbSkyCondition);
            this.tpObservation.Controls.Add(this.lblConstType1);
            this.tpObservation.Controls.Add(this.lblConstType2);
            this.tpObservation.Controls.Add(this.lblObsDesc);
            this.tpObservation.Controls.Add(this.lblObsStatus);
            this.tpObservation.Controls.Add(this.lblObsFailureReason);
            this.tpObservation.Controls.Add(this.chkAutoFocus);
            this.tpObservation.Controls.Add(this.label5);
            this.tpObservation.Controls.Add(this.lblConstraint1);
            this.tpObservation.Controls.Add(this.lblConstraint2);
            this.tpObservation.Controls.Add(this.txtConstraint2);
            this.tpObservation.Controls.Add(this.txtConstraint1);
            this.tpObservation.Controls.Add(this.clbConstraints);
            this.tpObservation.Controls.Add(this.btnSaveObs);
            this.tpObservation.Controls.Add(this.lblTol);
            this.tpObservation.Controls.Add(this.lblTFP);
            this.tpObservation.Controls.Add(this.txtDec);
            this.tpObservation.Controls.Add(this.txtRA);
            this.tpObservation.Controls.Add(this.txtObsDesc);
            this.tpObservation.Controls.Add(this.label11);
            this.tpObservation.Controls.Add(this.lblRA);
            this.tpObservation.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.tpObservation.Location = new System.Drawing.Point(4, 24);
            this.tpObservation.Name = "tpObservation";
            this.tpObservation.Size = new System.Drawing.Size(547, 516);
            this.tpObservation.TabIndex = 3;
            this.tpObservation.Text = "Observation";
            // 
            // chkImmAftPrev
            // 
            this.chkImmAftPrev.AutoSize = true;
            this.chkImmAftPrev.Location = new System.Drawing.Point(293, 182);
            this.chkImmAftPrev.Name = "chkImmAftPrev";
            this.chkImmAftPrev.Size = new System.Drawing.Size(222, 24);
            this.chkImmAftPrev.TabIndex = 65;
            this.chkImmAftPrev.Text = "Immediately After Previous";
            this.chkImmAftPrev.UseVisualStyleBackColor = true;
            this.chkImmAftPrev.CheckedChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // txtSetCount
            // 
            this.txtSetCount.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtSetCount.BorderStyle = BorderStyle.FixedSingle;
            this.txtSetCount.Location = new System.Drawing.Point(473, 136);
            this.txtSetCount.Name = "txtSetCount";
            this.txtSetCount.Size = new System.Drawing.Size(50, 25);
            this.txtSetCount.TabIndex = 64;
            this.txtSetCount.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtSetCount.Validating += new CancelEventHandler(this.MainForm_ValidateNonBlank);
            // 
            // label27
            // 
            this.label27.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label27.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label27.Location = new System.Drawing.Point(363, 138);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(112, 19);
            this.label27.TabIndex = 63;
            this.label27.Text = "Repeat Count:";
            // 
            // txtPA
            // 
            this.txtPA.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtPA.BorderStyle = BorderStyle.FixedSingle;
            this.txtPA.Location = new System.Drawing.Point(473, 100);
            this.txtPA.Name = "txtPA";
            this.txtPA.Size = new System.Drawing.Size(50, 25);
            this.txtPA.TabIndex = 62;
            this.txtPA.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtPA.Validating += new CancelEventHandler(this.MainForm_ValidateNonBlank);
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label2.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label2.Location = new System.Drawing.Point(360, 102);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 19);
            this.label2.TabIndex = 61;
            this.label2.Text = "Position Angle:";
            // 
            // txtTol
            // 
            this.txtTol.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtTol.BorderStyle = BorderStyle.FixedSingle;
            this.txtTol.Location = new System.Drawing.Point(473, 247);
            this.txtTol.Name = "txtTol";
            this.txtTol.Size = new System.Drawing.Size(50, 25);
            this.txtTol.TabIndex = 24;
            this.txtTol.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtTol.Validating += new CancelEventHandler(this.txtTol_Validate);
            // 
            // txtTFP
            // 
            this.txtTFP.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtTFP.BorderStyle = BorderStyle.FixedSingle;
            this.txtTFP.Location = new System.Drawing.Point(473, 212);
            this.txtTFP.Name = "txtTFP";
            this.txtTFP.Size = new System.Drawing.Size(50, 25);
            this.txtTFP.TabIndex = 22;
            this.txtTFP.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtTFP.Validating += new CancelEventHandler(this.txtTFP_Validate);
            // 
            // btnObsEditEph
            // 
            this.btnObsEditEph.BackColor = SystemColors.Control;
            this.btnObsEditEph.FlatStyle = FlatStyle.Flat;
            this.btnObsEditEph.Location = new System.Drawing.Point(140, 100);
            this.btnObsEditEph.Name = "btnObsEditEph";
            this.btnObsEditEph.Size = new System.Drawing.Size(120, 24);
            this.btnObsEditEph.TabIndex = 60;
            this.btnObsEditEph.Text = "Enter/Edit...";
            this.btnObsEditEph.UseVisualStyleBackColor = false;
            this.btnObsEditEph.Click += new EventHandler(this.btnObsEditEph_Click);
            // 
            // chkOrbitalTracking
            // 
            this.chkOrbitalTracking.Location = new System.Drawing.Point(140, 136);
            this.chkOrbitalTracking.Name = "chkOrbitalTracking";
            this.chkOrbitalTracking.Size = new System.Drawing.Size(144, 24);
            this.chkOrbitalTracking.TabIndex = 59;
            this.chkOrbitalTracking.Text = "Orbital Tracking";
            this.chkOrbitalTracking.Visible = false;
            this.chkOrbitalTracking.CheckedChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // txtElements
            // 
            this.txtElements.BorderStyle = BorderStyle.FixedSingle;
            this.txtElements.Location = new System.Drawing.Point(139, 100);
            this.txtElements.Name = "txtElements";
            this.txtElements.Size = new System.Drawing.Size(161, 25);
            this.txtElements.TabIndex = 58;
            this.txtElements.Visible = false;
            this.txtElements.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // txtPlanet
            // 
            this.txtPlanet.BorderStyle = BorderStyle.FixedSingle;
            this.txtPlanet.Location = new System.Drawing.Point(140, 100);
            this.txtPlanet.Name = "txtPlanet";
            this.txtPlanet.Size = new System.Drawing.Size(125, 25);
            this.txtPlanet.TabIndex = 56;
            this.txtPlanet.Visible = false;
            this.txtPlanet.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // lblDec
            // 
            this.lblDec.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold,GraphicsUnit.Point,((byte)(0)));
            this.lblDec.Location = new System.Drawing.Point(136, 138);
            this.lblDec.Name = "lblDec";
            this.lblDec.Size = new System.Drawing.Size(40, 19);
            this.lblDec.TabIndex = 52;
            this.lblDec.Text = "Dec:";
            this.lblDec.Visible = false;
            // 
            // cbSkyCondition
            // 
            this.cbSkyCondition.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSkyCondition.Location = new System.Drawing.Point(176, 305);
            this.cbSkyCondition.Name = "cbSkyCondition";
            this.cbSkyCondition.Size = new System.Drawing.Size(88, 28);
            this.cbSkyCondition.TabIndex = 50;
            this.cbSkyCondition.Visible = false;
            this.cbSkyCondition.SelectedValueChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // lblConstType1
            // 
            this.lblConstType1.Font = new Font("Trebuchet MS", 9.75F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblConstType1.Location = new System.Drawing.Point(176, 334);
            this.lblConstType1.Name = "lblConstType1";
            this.lblConstType1.Size = new System.Drawing.Size(88, 19);
            this.lblConstType1.TabIndex = 49;
            this.lblConstType1.Text = "<const-1-u>";
            this.lblConstType1.Visible = false;
            // 
            // lblConstType2
            // 
            this.lblConstType2.Font = new Font("Trebuchet MS", 9.75F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblConstType2.Location = new System.Drawing.Point(271, 334);
            this.lblConstType2.Name = "lblConstType2";
            this.lblConstType2.Size = new System.Drawing.Size(84, 19);
            this.lblConstType2.TabIndex = 48;
            this.lblConstType2.Text = "<const-2-u>";
            this.lblConstType2.Visible = false;
            // 
            // lblObsDesc
            // 
            this.lblObsDesc.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lblObsDesc.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblObsDesc.Location = new System.Drawing.Point(24, 389);
            this.lblObsDesc.Name = "lblObsDesc";
            this.lblObsDesc.Size = new System.Drawing.Size(480, 19);
            this.lblObsDesc.TabIndex = 47;
            this.lblObsDesc.Text = "<observation n of m in plan -name->";
            // 
            // lblObsStatus
            // 
            this.lblObsStatus.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lblObsStatus.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblObsStatus.Location = new System.Drawing.Point(24, 413);
            this.lblObsStatus.Name = "lblObsStatus";
            this.lblObsStatus.Size = new System.Drawing.Size(260, 19);
            this.lblObsStatus.TabIndex = 44;
            this.lblObsStatus.Text = "<status>";
            // 
            // lblObsFailureReason
            // 
            this.lblObsFailureReason.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lblObsFailureReason.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblObsFailureReason.Location = new System.Drawing.Point(24, 437);
            this.lblObsFailureReason.Name = "lblObsFailureReason";
            this.lblObsFailureReason.Size = new System.Drawing.Size(400, 59);
            this.lblObsFailureReason.TabIndex = 45;
            this.lblObsFailureReason.Text = "<failure-reason>";
            // 
            // chkAutoFocus
            // 
            this.chkAutoFocus.Location = new System.Drawing.Point(24, 182);
            this.chkAutoFocus.Name = "chkAutoFocus";
            this.chkAutoFocus.Size = new System.Drawing.Size(237, 24);
            this.chkAutoFocus.TabIndex = 43;
            this.chkAutoFocus.Text = "Auto-Focus Before Observing";
            this.chkAutoFocus.CheckedChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // label5
            // 
            this.label5.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label5.Location = new System.Drawing.Point(24, 243);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(108, 19);
            this.label5.TabIndex = 41;
            this.label5.Text = "Constraints:";
            // 
            // lblConstraint1
            // 
            this.lblConstraint1.Font = new Font("Trebuchet MS", 9.75F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblConstraint1.Location = new System.Drawing.Point(176, 285);
            this.lblConstraint1.Name = "lblConstraint1";
            this.lblConstraint1.Size = new System.Drawing.Size(88, 19);
            this.lblConstraint1.TabIndex = 40;
            this.lblConstraint1.Text = "<const-1>";
            this.lblConstraint1.Visible = false;
            // 
            // lblConstraint2
            // 
            this.lblConstraint2.Font = new Font("Trebuchet MS", 9.75F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblConstraint2.Location = new System.Drawing.Point(271, 285);
            this.lblConstraint2.Name = "lblConstraint2";
            this.lblConstraint2.Size = new System.Drawing.Size(88, 19);
            this.lblConstraint2.TabIndex = 39;
            this.lblConstraint2.Text = "<const-2>";
            this.lblConstraint2.Visible = false;
            // 
            // txtConstraint2
            // 
            this.txtConstraint2.BorderStyle = BorderStyle.FixedSingle;
            this.txtConstraint2.Location = new System.Drawing.Point(271, 306);
            this.txtConstraint2.Name = "txtConstraint2";
            this.txtConstraint2.Size = new System.Drawing.Size(84, 25);
            this.txtConstraint2.TabIndex = 38;
            this.txtConstraint2.Visible = false;
            this.txtConstraint2.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // txtConstraint1
            // 
            this.txtConstraint1.BorderStyle = BorderStyle.FixedSingle;
            this.txtConstraint1.Location = new System.Drawing.Point(177, 306);
            this.txtConstraint1.Name = "txtConstraint1";
            this.txtConstraint1.Size = new System.Drawing.Size(84, 25);
            this.txtConstraint1.TabIndex = 37;
            this.txtConstraint1.Visible = false;
            this.txtConstraint1.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // clbConstraints
            // 
            this.clbConstraints.BorderStyle = BorderStyle.FixedSingle;
            this.clbConstraints.IntegralHeight = false;
            this.clbConstraints.Location = new System.Drawing.Point(24, 266);
            this.clbConstraints.Name = "clbConstraints";
            this.clbConstraints.Size = new System.Drawing.Size(144, 104);
            this.clbConstraints.Sorted = true;
            this.clbConstraints.TabIndex = 36;
            this.clbConstraints.UseTabStops = false;
            this.clbConstraints.ItemCheck += new ItemCheckEventHandler(this.clbConstraints_ItemCheck);
            this.clbConstraints.SelectedIndexChanged += new EventHandler(this.clbConstraints_SelectedIndexChanged);
            // 
            // btnSaveObs
            // 
            this.btnSaveObs.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSaveObs.BackColor = SystemColors.Control;
            this.btnSaveObs.FlatStyle = FlatStyle.Flat;
            this.btnSaveObs.Location = new System.Drawing.Point(447, 470);
            this.btnSaveObs.Name = "btnSaveObs";
            this.btnSaveObs.Size = new System.Drawing.Size(80, 28);
            this.btnSaveObs.TabIndex = 25;
            this.btnSaveObs.Text = "Save";
            this.btnSaveObs.UseVisualStyleBackColor = false;
            this.btnSaveObs.Click += new EventHandler(this.btnSaveObs_Click);
            // 
            // lblTol
            // 
            this.lblTol.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblTol.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblTol.Location = new System.Drawing.Point(339, 249);
            this.lblTol.Name = "lblTol";
            this.lblTol.Size = new System.Drawing.Size(136, 19);
            this.lblTol.TabIndex = 23;
            this.lblTol.Text = "Time Spacing Tol:";
            // 
            // lblTFP
            // 
            this.lblTFP.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblTFP.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblTFP.Location = new System.Drawing.Point(318, 213);
            this.lblTFP.Name = "lblTFP";
            this.lblTFP.Size = new System.Drawing.Size(157, 19);
            this.lblTFP.TabIndex = 21;
            this.lblTFP.Text = "Time From Previous:";
            // 
            // txtDec
            // 
            this.txtDec.BorderStyle = BorderStyle.FixedSingle;
            this.txtDec.Decimals = ((short)(2));
            this.txtDec.Location = new System.Drawing.Point(176, 136);
            this.txtDec.Name = "txtDec";
            this.txtDec.Size = new System.Drawing.Size(132, 25);
            this.txtDec.TabIndex = 20;
            this.txtDec.Visible = false;
            this.txtDec.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtDec.Validating += new CancelEventHandler(this.MainForm_ValidateNonBlank);
            // 
            // txtRA
            // 
            this.txtRA.BorderStyle = BorderStyle.FixedSingle;
            this.txtRA.Decimals = ((short)(3));
            this.txtRA.Location = new System.Drawing.Point(176, 100);
            this.txtRA.Name = "txtRA";
            this.txtRA.Size = new System.Drawing.Size(108, 25);
            this.txtRA.TabIndex = 18;
            this.txtRA.Visible = false;
            this.txtRA.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtRA.Validating += new CancelEventHandler(this.MainForm_ValidateNonBlank);
            // 
            // txtObsDesc
            // 
            this.txtObsDesc.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtObsDesc.BorderStyle = BorderStyle.FixedSingle;
            this.txtObsDesc.Location = new System.Drawing.Point(24, 40);
            this.txtObsDesc.Multiline = true;
            this.txtObsDesc.Name = "txtObsDesc";
            this.txtObsDesc.Size = new System.Drawing.Size(499, 46);
            this.txtObsDesc.TabIndex = 13;
            this.txtObsDesc.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtObsDesc.Validating += new CancelEventHandler(this.MainForm_ValidateString255);
            // 
            // label11
            // 
            this.label11.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label11.Location = new System.Drawing.Point(24, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(200, 19);
            this.label11.TabIndex = 12;
            this.label11.Text = "Observation Description:";
            // 
            // lblRA
            // 
            this.lblRA.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblRA.Location = new System.Drawing.Point(144, 102);
            this.lblRA.Name = "lblRA";
            this.lblRA.Size = new System.Drawing.Size(32, 19);
            this.lblRA.TabIndex = 51;
            this.lblRA.Text = "RA:";
            this.lblRA.Visible = false;
            // 
            // tpImage
            // 
            this.tpImage.BackColor = Color.LemonChiffon;
            this.tpImage.Controls.Add(this.label19);
            this.tpImage.Controls.Add(this.txtImageDir);
            this.tpImage.Controls.Add(this.hypBrowse);
            this.tpImage.Controls.Add(this.label26);
            this.tpImage.Controls.Add(this.txtDither);
            this.tpImage.Controls.Add(this.groupBox1);
            this.tpImage.Controls.Add(this.label15);
            this.tpImage.Controls.Add(this.txtBinning);
            this.tpImage.Controls.Add(this.lblImageDesc);
            this.tpImage.Controls.Add(this.lblImageStatus);
            this.tpImage.Controls.Add(this.lblImageFailureReason);
            this.tpImage.Controls.Add(this.chkDarkFrame);
            this.tpImage.Controls.Add(this.label1);
            this.tpImage.Controls.Add(this.txtRepeatCount);
            this.tpImage.Controls.Add(this.btnSaveImage);
            this.tpImage.Controls.Add(this.txtExposure);
            this.tpImage.Controls.Add(this.label21);
            this.tpImage.Controls.Add(this.txtFilter);
            this.tpImage.Controls.Add(this.label22);
            this.tpImage.Controls.Add(this.txtImageDesc);
            this.tpImage.Controls.Add(this.label13);
            this.tpImage.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.tpImage.Location = new System.Drawing.Point(4, 24);
            this.tpImage.Name = "tpImage";
            this.tpImage.Size = new System.Drawing.Size(547, 516);
            this.tpImage.TabIndex = 4;
            this.tpImage.Text = "ImageSet";
            // 
            // label19
            // 
            this.label19.Font = new Font("Trebuchet MS", 9F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label19.Location = new System.Drawing.Point(194, 259);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(151, 22);
            this.label19.TabIndex = 43;
            this.label19.Text = "(0 to disable, -1 for auto)";
            // 
            // label26
            // 
            this.label26.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label26.Location = new System.Drawing.Point(24, 256);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(124, 19);
            this.label26.TabIndex = 40;
            this.label26.Text = "Dither (pixels):";
            // 
            // txtDither
            // 
            this.txtDither.BorderStyle = BorderStyle.FixedSingle;
            this.txtDither.Location = new System.Drawing.Point(152, 256);
            this.txtDither.Name = "txtDither";
            this.txtDither.Size = new System.Drawing.Size(36, 25);
            this.txtDither.TabIndex = 39;
            this.txtDither.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtDither.Validating += new CancelEventHandler(this.MainForm_ValidateNonBlank);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chkHotPix);
            this.groupBox1.Controls.Add(this.chkAutoCalibrate);
            this.groupBox1.Controls.Add(this.chkAutoStack);
            this.groupBox1.FlatStyle = FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(368, 164);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(156, 117);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Post Processing";
            // 
            // chkHotPix
            // 
            this.chkHotPix.Location = new System.Drawing.Point(16, 54);
            this.chkHotPix.Name = "chkHotPix";
            this.chkHotPix.Size = new System.Drawing.Size(124, 24);
            this.chkHotPix.TabIndex = 32;
            this.chkHotPix.Text = "Hot Pixels";
            this.chkHotPix.CheckedChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // chkAutoCalibrate
            // 
            this.chkAutoCalibrate.Location = new System.Drawing.Point(16, 24);
            this.chkAutoCalibrate.Name = "chkAutoCalibrate";
            this.chkAutoCalibrate.Size = new System.Drawing.Size(128, 24);
            this.chkAutoCalibrate.TabIndex = 30;
            this.chkAutoCalibrate.Text = "Full Calibrate";
            this.chkAutoCalibrate.CheckedChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // chkAutoStack
            // 
            this.chkAutoStack.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.chkAutoStack.Location = new System.Drawing.Point(16, 84);
            this.chkAutoStack.Name = "chkAutoStack";
            this.chkAutoStack.Size = new System.Drawing.Size(120, 24);
            this.chkAutoStack.TabIndex = 29;
            this.chkAutoStack.Text = "Auto-Stack";
            this.chkAutoStack.CheckedChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // label15
            // 
            this.label15.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label15.Location = new System.Drawing.Point(24, 180);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(116, 19);
            this.label15.TabIndex = 37;
            this.label15.Text = "Binning:";
            // 
            // txtBinning
            // 
            this.txtBinning.BorderStyle = BorderStyle.FixedSingle;
            this.txtBinning.Location = new System.Drawing.Point(152, 180);
            this.txtBinning.Name = "txtBinning";
            this.txtBinning.Size = new System.Drawing.Size(36, 25);
            this.txtBinning.TabIndex = 36;
            this.txtBinning.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtBinning.Validating += new CancelEventHandler(this.MainForm_ValidateNumericNonZero);
            // 
            // lblImageDesc
            // 
            this.lblImageDesc.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lblImageDesc.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblImageDesc.Location = new System.Drawing.Point(24, 389);
            this.lblImageDesc.Name = "lblImageDesc";
            this.lblImageDesc.Size = new System.Drawing.Size(480, 19);
            this.lblImageDesc.TabIndex = 35;
            this.lblImageDesc.Text = "<image n of m in observation -name->";
            // 
            // lblImageStatus
            // 
            this.lblImageStatus.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lblImageStatus.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblImageStatus.Location = new System.Drawing.Point(24, 413);
            this.lblImageStatus.Name = "lblImageStatus";
            this.lblImageStatus.Size = new System.Drawing.Size(328, 19);
            this.lblImageStatus.TabIndex = 32;
            this.lblImageStatus.Text = "<status>";
            // 
            // lblImageFailureReason
            // 
            this.lblImageFailureReason.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.lblImageFailureReason.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.lblImageFailureReason.Location = new System.Drawing.Point(24, 437);
            this.lblImageFailureReason.Name = "lblImageFailureReason";
            this.lblImageFailureReason.Size = new System.Drawing.Size(400, 59);
            this.lblImageFailureReason.TabIndex = 33;
            this.lblImageFailureReason.Text = "<failure-reason>";
            // 
            // chkDarkFrame
            // 
            this.chkDarkFrame.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.chkDarkFrame.Location = new System.Drawing.Point(384, 123);
            this.chkDarkFrame.Name = "chkDarkFrame";
            this.chkDarkFrame.Size = new System.Drawing.Size(120, 24);
            this.chkDarkFrame.TabIndex = 31;
            this.chkDarkFrame.Text = "Dark Frames";
            this.chkDarkFrame.Visible = false;
            this.chkDarkFrame.CheckedChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // label1
            // 
            this.label1.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 220);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 19);
            this.label1.TabIndex = 28;
            this.label1.Text = "Repeat count:";
            // 
            // txtRepeatCount
            // 
            this.txtRepeatCount.BorderStyle = BorderStyle.FixedSingle;
            this.txtRepeatCount.Location = new System.Drawing.Point(152, 218);
            this.txtRepeatCount.Name = "txtRepeatCount";
            this.txtRepeatCount.Size = new System.Drawing.Size(36, 25);
            this.txtRepeatCount.TabIndex = 27;
            this.txtRepeatCount.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtRepeatCount.Validating += new CancelEventHandler(this.MainForm_ValidateNumericNonZero);
            // 
            // btnSaveImage
            // 
            this.btnSaveImage.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSaveImage.BackColor = SystemColors.Control;
            this.btnSaveImage.FlatStyle = FlatStyle.Flat;
            this.btnSaveImage.Location = new System.Drawing.Point(447, 470);
            this.btnSaveImage.Name = "btnSaveImage";
            this.btnSaveImage.Size = new System.Drawing.Size(80, 28);
            this.btnSaveImage.TabIndex = 26;
            this.btnSaveImage.Text = "Save";
            this.btnSaveImage.UseVisualStyleBackColor = false;
            this.btnSaveImage.Click += new EventHandler(this.btnSaveImage_Click);
            // 
            // txtExposure
            // 
            this.txtExposure.BorderStyle = BorderStyle.FixedSingle;
            this.txtExposure.Location = new System.Drawing.Point(152, 140);
            this.txtExposure.Name = "txtExposure";
            this.txtExposure.Size = new System.Drawing.Size(88, 25);
            this.txtExposure.TabIndex = 24;
            this.txtExposure.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtExposure.Validating += new CancelEventHandler(this.MainForm_ValidateNumericNonZero);
            // 
            // label21
            // 
            this.label21.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label21.Location = new System.Drawing.Point(24, 138);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(124, 19);
            this.label21.TabIndex = 23;
            this.label21.Text = "Exposure (sec):";
            // 
            // txtFilter
            // 
            this.txtFilter.BorderStyle = BorderStyle.FixedSingle;
            this.txtFilter.Location = new System.Drawing.Point(152, 100);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(88, 25);
            this.txtFilter.TabIndex = 22;
            this.txtFilter.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // label22
            // 
            this.label22.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label22.Location = new System.Drawing.Point(24, 104);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(96, 19);
            this.label22.TabIndex = 21;
            this.label22.Text = "Filter:";
            // 
            // txtImageDesc
            // 
            this.txtImageDesc.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtImageDesc.BorderStyle = BorderStyle.FixedSingle;
            this.txtImageDesc.Location = new System.Drawing.Point(24, 40);
            this.txtImageDesc.Multiline = true;
            this.txtImageDesc.Name = "txtImageDesc";
            this.txtImageDesc.Size = new System.Drawing.Size(499, 46);
            this.txtImageDesc.TabIndex = 17;
            this.txtImageDesc.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            this.txtImageDesc.Validating += new CancelEventHandler(this.MainForm_ValidateString255);
            // 
            // label13
            // 
            this.label13.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label13.Location = new System.Drawing.Point(24, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(184, 19);
            this.label13.TabIndex = 16;
            this.label13.Text = "ImageSet Description:";
            // 
            // tpUser
            // 
            this.tpUser.BackColor = Color.LemonChiffon;
            this.tpUser.Controls.Add(this.btnSaveUser);
            this.tpUser.Controls.Add(this.txtEmail);
            this.tpUser.Controls.Add(this.label12);
            this.tpUser.Controls.Add(this.txtOrganization);
            this.tpUser.Controls.Add(this.label6);
            this.tpUser.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.tpUser.Location = new System.Drawing.Point(4, 24);
            this.tpUser.Name = "tpUser";
            this.tpUser.Size = new System.Drawing.Size(547, 516);
            this.tpUser.TabIndex = 5;
            this.tpUser.Text = "Observer";
            // 
            // btnSaveUser
            // 
            this.btnSaveUser.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSaveUser.BackColor = SystemColors.Control;
            this.btnSaveUser.FlatStyle = FlatStyle.Flat;
            this.btnSaveUser.Location = new System.Drawing.Point(447, 470);
            this.btnSaveUser.Name = "btnSaveUser";
            this.btnSaveUser.Size = new System.Drawing.Size(80, 28);
            this.btnSaveUser.TabIndex = 27;
            this.btnSaveUser.Text = "Save";
            this.btnSaveUser.UseVisualStyleBackColor = false;
            this.btnSaveUser.Click += new EventHandler(this.btnSaveUser_Click);
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtEmail.BorderStyle = BorderStyle.FixedSingle;
            this.txtEmail.Location = new System.Drawing.Point(24, 100);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(499, 25);
            this.txtEmail.TabIndex = 17;
            this.txtEmail.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // label12
            // 
            this.label12.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label12.Location = new System.Drawing.Point(24, 76);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(200, 19);
            this.label12.TabIndex = 16;
            this.label12.Text = "Email Address:";
            // 
            // txtOrganization
            // 
            this.txtOrganization.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtOrganization.BorderStyle = BorderStyle.FixedSingle;
            this.txtOrganization.Location = new System.Drawing.Point(24, 40);
            this.txtOrganization.Name = "txtOrganization";
            this.txtOrganization.Size = new System.Drawing.Size(499, 25);
            this.txtOrganization.TabIndex = 15;
            this.txtOrganization.TextChanged += new EventHandler(this.MainForm_FieldChanged);
            // 
            // label6
            // 
            this.label6.Font = new Font("Trebuchet MS", 11.25F,
                FontStyle.Bold, GraphicsUnit.Point,((byte)(0)));
            this.label6.Location = new System.Drawing.Point(24, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(200, 19);
            this.label6.TabIndex = 14;
            this.label6.Text = "Organization:";
            // 
            // blockerBar1
            // 
            this.blockerBar1.BackColor = SystemColors.Control;
            this.blockerBar1.Dock = DockStyle.Top;
            this.blockerBar1.Location = new System.Drawing.Point(234, 0);
            this.blockerBar1.Name = "blockerBar1";
            this.blockerBar1.Padding = new Padding(5, 0, 5, 5);
            this.blockerBar1.Size = new System.Drawing.Size(555, 35);
            this.blockerBar1.TabIndex = 6;
            this.blockerBar1.Title = "ACP Expert Scheduler";
            this.blockerBar1.TitleBackgroundColor = SystemColors.Control;
            this.blockerBar1.TitleColor = SystemColors.ControlText;
            this.blockerBar1.TitleImage = null;
            // 
            // gpUserPanel
            // 
            this.gpUserPanel.BackColor = SystemColors.Window;
            this.gpUserPanel.ColorLeft = SystemColors.ControlLight;
            this.gpUserPanel.ColorRight = SystemColors.ControlLight;
            this.gpUserPanel.Dock = DockStyle.Left;
            this.gpUserPanel.DownImage = ((System.Drawing.Image)(resources.GetObject("gpUserPanel.DownImage")));
            this.gpUserPanel.HotTrack = true;
            this.gpUserPanel.HotTrackColor = SystemColors.HotTrack;
            this.gpUserPanel.ImageList = null;
            this.gpUserPanel.LabelMaxLenght = 32767;
            this.gpUserPanel.Location = new System.Drawing.Point(0, 0);
            this.gpUserPanel.Name = "gpUserPanel";
            this.gpUserPanel.SelectedIndex = -1;
            this.gpUserPanel.SelectedTab = null;
            this.gpUserPanel.Size = new System.Drawing.Size(230, 544);
            this.gpUserPanel.TabHeight = 20;
            this.gpUserPanel.TabIndex = 7;
            this.gpUserPanel.TabPages = userPanelPages;
            this.gpUserPanel.TransparentColor = Color.Magenta;
            this.gpUserPanel.UpImage = ((System.Drawing.Image)(resources.GetObject("gpUserPanel.UpImage")));
            this.gpUserPanel.AfterLabelEdit += new LabelEditEventHandler(this.gpUserPanel_AfterLabelEdit);
            this.gpUserPanel.TabPageMouseDown += new MouseEventHandler(this.gpUserPanel_TabPageMouseDown);
            this.gpUserPanel.SelectedIndexChanged += new EventHandler(this.gpUserPanel_SelectedIndexChanged);

            // 
            // mnuUser
            // 
            this.mnuUser.MenuItems.AddRange(new MenuItem[] {
            this.mnuAddNewProject,
            this.mnuImportProject,
            this.mnuSep3,
            this.mnuRenameUser,
            this.mnuExportUserProjects,
            this.menuItem3,
            this.mnuAddNewUser,
            this.mnuDeleteUser});
            // 
            // mnuAddNewProject
            // 
            this.mnuAddNewProject.Index = 0;
            this.mnuAddNewProject.Text = "Add New Project...";
            this.mnuAddNewProject.Click += new EventHandler(this.mnuAddNewProject_Click);
            // 
            // mnuImportProject
            // 
            this.mnuImportProject.Index = 1;
            this.mnuImportProject.Text = "Import Project...";
            this.mnuImportProject.Click += new EventHandler(this.mnuImportProject_Click);
            // 
            // mnuSep3
            // 
            this.mnuSep3.Index = 2;
            this.mnuSep3.Text = "-";
            // 
            // mnuRenameUser
            // 
            this.mnuRenameUser.Index = 3;
            this.mnuRenameUser.Text = "Rename Observer...";
            this.mnuRenameUser.Click += new EventHandler(this.mnuRenameUser_Click);
            // 
            // mnuExportUserProjects
            // 
            this.mnuExportUserProjects.Index = 4;
            this.mnuExportUserProjects.Text = "Export Projects...";
            this.mnuExportUserProjects.Click += new EventHandler(this.mnuExportUserProjects_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 5;
            this.menuItem3.Text = "-";
            // 
            // mnuAddNewUser
            // 
            this.mnuAddNewUser.Index = 6;
            this.mnuAddNewUser.Text = "Add New Observer...";
            this.mnuAddNewUser.Click += new EventHandler(this.mnuAddNewUser_Click);
            // 
            // mnuDeleteUser
            // 
            this.mnuDeleteUser.Index = 7;
            this.mnuDeleteUser.Text = "Delete Observer";
            this.mnuDeleteUser.Click += new EventHandler(this.mnuDeleteUser_Click);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
            // 
            // ofnImportRTML
            // 
            this.ofnImportRTML.DefaultExt = "rtml";
            this.ofnImportRTML.Filter = "RTML documents (*.rtml;*.xml)|*.rtml;*.xml|All Documents (*.*)|*.*";
            this.ofnImportRTML.ReadOnlyChecked = true;
            this.ofnImportRTML.ShowHelp = true;
            this.ofnImportRTML.ShowReadOnly = true;
            this.ofnImportRTML.Title = "Select RTML Request File";
            // 
            // mnuProject
            // 
            this.mnuProject.MenuItems.AddRange(new MenuItem[] {
            this.mnuPauseResumeProject,
            this.mnuResubmitAllPlans,
            this.mnuResubmitFailedPlans,
            this.mnuDisableAllPlans,
            this.mnuExpandAllProject,
            this.menuItem4,
            this.mnuAddNewPlan,
            this.mnuImportPlan,
            this.menuItem5,
            this.mnuRenameProject,
            this.mnuExportProject,
            this.mnuProjectFolder,
            this.menuItem9,
            this.mnuDeleteProject});
            // 
            // mnuPauseResumeProject
            // 
            this.mnuPauseResumeProject.Index = 0;
            this.mnuPauseResumeProject.Text = "Pause Project";
            this.mnuPauseResumeProject.Click += new EventHandler(this.mnuPauseResumeProject_Click);
            // 
            // mnuResubmitAllPlans
            // 
            this.mnuResubmitAllPlans.Index = 1;
            this.mnuResubmitAllPlans.Tag = "all";
            this.mnuResubmitAllPlans.Text = "Resubmit All Plans";
            this.mnuResubmitAllPlans.Click += new EventHandler(this.mnuResubmit_Click);
            // 
            // mnuResubmitFailedPlans
            // 
            this.mnuResubmitFailedPlans.Index = 2;
            this.mnuResubmitFailedPlans.Tag = "failed";
            this.mnuResubmitFailedPlans.Text = "Resubmit Failed Plans";
            this.mnuResubmitFailedPlans.Click += new EventHandler(this.mnuResubmit_Click);
            // 
            // mnuDisableAllPlans
            // 
            this.mnuDisableAllPlans.Index = 3;
            this.mnuDisableAllPlans.Text = "Disable All Plans";
            this.mnuDisableAllPlans.Click += new EventHandler(this.mnuDisableAllPlans_Click);
            // 
            // mnuExpandAllProject
            // 
            this.mnuExpandAllProject.Index = 4;
            this.mnuExpandAllProject.Text = "Expand All";
            this.mnuExpandAllProject.Click += new EventHandler(this.mnuExpandAll_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 5;
            this.menuItem4.Text = "-";
            // 
            // mnuAddNewPlan
            // 
            this.mnuAddNewPlan.Index = 6;
            this.mnuAddNewPlan.Text = "Add New Plan";
            this.mnuAddNewPlan.Click += new EventHandler(this.mnuAddNew_Click);
            // 
            // mnuImportPlan
            // 
            this.mnuImportPlan.Index = 7;
            this.mnuImportPlan.Text = "Import Plan...";
            this.mnuImportPlan.Click += new EventHandler(this.mnuImport_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 8;
            this.menuItem5.Text = "-";
            // 
            // mnuRenameProject
            // 
            this.mnuRenameProject.Index = 9;
            this.mnuRenameProject.Text = "Rename Project";
            this.mnuRenameProject.Click += new EventHandler(this.mnuRename_Click);
            // 
            // mnuExportProject
            // 
            this.mnuExportProject.Index = 10;
            this.mnuExportProject.Text = "Export Project...";
            this.mnuExportProject.Click += new EventHandler(this.mnuExport_Click);
            // 
            // mnuProjectFolder
            // 
            this.mnuProjectFolder.Index = 11;
            this.mnuProjectFolder.Text = "Folder for ImageSets...";
            this.mnuProjectFolder.Click += new EventHandler(this.mnuProjectFolder_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 12;
            this.menuItem9.Text = "-";
            // 
            // mnuDeleteProject
            // 
            this.mnuDeleteProject.Index = 13;
            this.mnuDeleteProject.Text = "Delete Project";
            this.mnuDeleteProject.Click += new EventHandler(this.mnuDelete_Click);

            // 
            // mnuObservation
            // 
            this.mnuObservation.MenuItems.AddRange(new MenuItem[] {
            this.mnuExpandAllObservation,
            this.menuItem11,
            this.mnuAddNewImageSet,
            this.mnuImportImage,
            this.menuItem7,
            this.mnuRenameObservation,
            this.mnuDuplicateObservation,
            this.mnuExportObs,
            this.mnuObservationFolder,
            this.menuItem13,
            this.mnuDeleteObservation});
            // 
            // mnuExpandAllObservation
            // 
            this.mnuExpandAllObservation.Index = 0;
            this.mnuExpandAllObservation.Text = "Expand All";
            this.mnuExpandAllObservation.Click += new EventHandler(this.mnuExpandAll_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 1;
            this.menuItem11.Text = "-";
            // 
            // mnuAddNewImageSet
            // 
            this.mnuAddNewImageSet.Index = 2;
            this.mnuAddNewImageSet.Text = "Add New ImageSet";
            this.mnuAddNewImageSet.Click += new EventHandler(this.mnuAddNew_Click);
            // 
            // mnuImportImage
            // 
            this.mnuImportImage.Index = 3;
            this.mnuImportImage.Text = "Import ImageSet...";
            this.mnuImportImage.Click += new EventHandler(this.mnuImport_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 4;
            this.menuItem7.Text = "-";
            // 
            // mnuRenameObservation
            // 
            this.mnuRenameObservation.Index = 5;
            this.mnuRenameObservation.Text = "Rename Observation";
            this.mnuRenameObservation.Click += new EventHandler(this.mnuRename_Click);
            // 
            // mnuDuplicateObservation
            // 
            this.mnuDuplicateObservation.Index = 6;
            this.mnuDuplicateObservation.Text = "Duplicate Observation";
            this.mnuDuplicateObservation.Click += new EventHandler(this.mnuDuplicate_Click);
            // 
            // mnuExportObs
            // 
            this.mnuExportObs.Index = 7;
            this.mnuExportObs.Text = "Export Observation...";
            this.mnuExportObs.Click += new EventHandler(this.mnuExport_Click);
            // 
            // mnuObservationFolder
            // 
            this.mnuObservationFolder.Index = 8;
            this.mnuObservationFolder.Text = "Folder for ImageSets...";
            this.mnuObservationFolder.Click += new EventHandler(this.mnuObservationFolder_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 9;
            this.menuItem13.Text = "-";
            // 
            // mnuDeleteObservation
            // 
            this.mnuDeleteObservation.Index = 10;
            this.mnuDeleteObservation.Text = "Delete Observation";
            this.mnuDeleteObservation.Click += new EventHandler(this.mnuDelete_Click);
            // 
            // ofnExport
            // 
            this.ofnExport.DefaultExt = "xml";
            this.ofnExport.Filter = "XML documents (*.xml)|*.xml|All Documents (*.*)|*.*";
            this.ofnExport.ShowHelp = true;
            this.ofnExport.Title = "Specify the XML export file to be created";
            // 
            // ofnImport
            // 
            this.ofnImport.DefaultExt = "xml";
            this.ofnImport.Filter = "XML documents (*.xml)|*.xml|All Documents (*.*)|*.*";
            this.ofnImport.ReadOnlyChecked = true;
            this.ofnImport.ShowHelp = true;
            this.ofnImport.ShowReadOnly = true;
            this.ofnImport.Title = "Select exported XML data file";

            // 
            // BrowserForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new Size(789, 566);
            this.Controls.Add(this.blockerBar1);
            this.Controls.Add(this.tabBrowse);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tvDB);
            this.Controls.Add(this.gpUserPanel);
            this.Controls.Add(this.statusBar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mnuMain;
            this.Name = "BrowserForm";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ACP Expert Schedule Browser";
            ((System.ComponentModel.ISupportInitialize)picSplash).EndInit();
            this.tabBrowse.ResumeLayout(false);
            tpSplash.ResumeLayout(false);
            tpSplash.PerformLayout();
            tpProject.ResumeLayout(false);
            tpProject.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            this.tpPlan.ResumeLayout(false);
            this.tpPlan.PerformLayout();
            this.tpObservation.ResumeLayout(false);
            this.tpObservation.PerformLayout();
            this.tpImage.ResumeLayout(false);
            this.tpImage.PerformLayout();
            groupBox1.ResumeLayout(false);
            this.tpUser.ResumeLayout(false);
            this.tpUser.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
