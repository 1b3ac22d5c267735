/*
 * Runs a tray-resident form that receives VOEvent XML from a broker over TCP, screens each event,
 * and turns accepted ones into scheduled observations through a remote scheduler and a database.
 * The constructor connects the database and the IPC scheduler proxy, and Load opens the log,
 * builds the test-event menus and starts the Listener thread, which registers HandleRequest as the
 * SimpleTcp message handler. HandleRequest answers the broker and queues real events in
 * c_EventXml. tmrAlert_Tick takes at most one queued event (or a menu-made fake from c_FakeAlert)
 * per tick and pre-patches, parses, verifies, filters, age-checks and observability-checks it,
 * then imports an RTML template and writes the project, plans and observations. Time-critical
 * events that are not yet observable wait in the c_LastVO fields and are retried on later ticks,
 * while the same timer watches c_LastMsgRcv and the listener thread to reconnect or restart it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Globalization;
using System.IO;
using System.Data;
using System.Drawing;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Security;

using NOVAS;

using ALRINO.Scheduler.VOEvent2;
using LiquidTechnologies.Runtime.Net35;
using ALRINO.RTML23;
using ALRINO.Network;

namespace ALRINO.Scheduler
{
    /// <summary>
    /// Main window and controller: the property grid edits c_Conf, and the tray icon carries every
    /// status balloon, because the form itself is normally hidden when minimized.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Origin text placed into every broker reply; it holds this starting value until the first
        /// "iamalive" request supplies the broker's own Origin.
        /// </summary>
        private string c_BrokerOrigin = "ivo://com.ACP/expert.broker#";

        /// <summary>
        /// Configuration object shown in the property grid; it supplies the broker address, filter
        /// and patcher commands, signature mode, maximum age and mail settings read throughout the
        /// class.
        /// </summary>
        private RcvrConfig c_Conf;
        /// <summary>
        /// Folder that holds the RTML templates, the fake-event templates and the filter/patcher
        /// programs; it is also the working directory of the child processes.
        /// </summary>
        private string c_RcvrDataPath;

        /// <summary>
        /// Must be assigned before the form loads, because MainForm_Load reads its Length; a first
        /// argument of "-n" turns the TCP listener off.
        /// </summary>
        public string[] c_CmdArgs;

        /// <summary>
        /// When false, no listener thread is started, and the timer skips all listener health
        /// checks, so only menu-generated test events get processed.
        /// </summary>
        private bool c_Listen = true;

        // remoting stuff
        private IpcChannel c_Channel;
        /// <summary>
        /// Proxy to the scheduler process; it stays null when the connection fails in the
        /// constructor, which StartupOK reports, and almost every step of event processing calls
        /// through it.
        /// </summary>
        private ISchedulerRemote c_Sch;
        /// <summary>
        /// Sponsor that keeps the remoting lease on c_Sch alive; it is registered in the
        /// constructor and unregistered when the form closes.
        /// </summary>
        private RemoteSponsor c_SchedulerRemoteSponsor;
        /// <summary>
        /// Created empty after the database connects and only exposed through PendingChangeEvents;
        /// this class never adds to it.
        /// </summary>
        private List<Database.ChangeEventArgs> c_PendingChangeEvents;

        // database stuff
        private Database c_DB;

        // vo and counterpart stuff
        private VOEvent c_LastVO;
        /// <summary>
        /// Together with c_LastVO and the fields below it, this holds one time-critical event that
        /// passed the filter but was not yet observable, so later ticks can schedule it without
        /// running the filter again.
        /// </summary>
        private string c_LastXml;
        /// <summary>
        /// Holds fake event XML from the test menu until the next tick takes it; an empty string
        /// means there is none waiting.
        /// </summary>
        private string c_FakeAlert;
        /// <summary>
        /// Real broker messages, enqueued by HandleRequest and dequeued one per tick by
        /// tmrAlert_Tick; both sides lock the queue because they run on different threads.
        /// </summary>
        private Queue<string> c_EventXml;
        private string c_LastVOName;
        private string c_LastVOMessage;
        private string c_LastVOTemplate;
        private bool c_LastVOTimeCrit;

        // listener stuff
        private Thread c_ListenThread;
        /// <summary>
        /// Counts listener restarts over the life of the program and is never reset, so restarts
        /// are capped in total rather than per outage.
        /// </summary>
        private int c_ListenerRestarts;
        /// <summary>
        /// Set first thing in FormClosing so the Listener thread's exception handlers stay quiet
        /// while the thread is being aborted for shutdown.
        /// </summary>
        private bool c_AppClosing;
        /// <summary>
        /// With the check "restarts &lt; 4", four restarts are allowed (counts 0 to 3), and a fifth
        /// listener death closes the application.
        /// </summary>
        private const int c_MaxListenerRestarts = 4;
        /// <summary>
        /// Time of the last broker message, written by HandleRequest; the timer treats three
        /// minutes without an update as a silent connection.
        /// </summary>
        DateTime c_LastMsgRcv;

        // random number generator
        Random c_RandGen;

        // astro stuff
        private const double DEGRAD = 0.017453292519943295;
        /// <summary>
        /// DEGRAD is pi/180 (degrees to radians), and RADDEG is its reciprocal, 180/pi, which
        /// converts radians back to degrees in _sphDist.
        /// </summary>
        private const double RADDEG = (1.0 / 0.017453292519943295);

        /// <summary>
        /// TCP client created by Listener and disposed by Listener, the timer's restart path and
        /// FormClosing, so code that touches it must expect null.
        /// </summary>
        SimpleTcp c_SmpTcp;

        // constants
        private const string c_AppName = "VOEvent Receiver";
        private const string c_BalloonAlertTitle = "VOEvent Alert";
        private const string c_BalloonInfoTitle = "VOEvent Receiver";

        // designer stuff
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Drives all event processing; each tick turns the timer off while it works and turns it
        /// back on at every exit, except the exits that close the form.
        /// </summary>
        private System.Windows.Forms.Timer tmrAlert;
        private System.Windows.Forms.NotifyIcon ntiTray;
        private System.Windows.Forms.PropertyGrid propGrid;
        private System.Windows.Forms.ContextMenu ctxMenuTray;
        private System.Windows.Forms.MenuItem ctxMenuTrayRestore;
        private System.Windows.Forms.MenuItem ctxMenuTrayExit;
        private System.Windows.Forms.ContextMenu ctxMenuGrid;
        private System.Windows.Forms.MenuItem ctxMenuGridResetDefaults;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuControl;
        private System.Windows.Forms.ToolStripMenuItem mnuControlExitItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGenFake;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpContents;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpIndex;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;

        /// <summary>
        /// Disabled skips signature checks, Lenient logs a failed check and goes on with the
        /// message, and Strict discards a message whose check fails.
        /// </summary>
        public enum SignatureCheckMode { Disabled, Lenient, Strict };

        /// <summary>
        /// Builds the UI and configuration, connects the database, then opens an IPC channel and a
        /// proxy to the scheduler; a database failure returns early and leaves c_Sch null, so
        /// StartupOK reads false.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            c_Conf = new RcvrConfig(this);
            propGrid.SelectedObject = c_Conf;
            
            // Every template and helper program is resolved under this path, relative to the
            // configured base path.
            c_RcvrDataPath = Path.Combine(c_Conf.Path, "ReceiverData");

            c_DB = null;

            // connect to the database
            try
            {
                // c_DB is assigned before Connect so the catch below still has an object to call
                // Disconnect on when Connect throws.
                c_DB = new Database();
                c_DB.Connect();
            }
            catch (Exception e)
            {
                // An error message that mentions "Constraint" gets its own dialog telling the user
                // to run the Scheduler to set up those tables; any other error shows the raw
                // message.
                if (e.Message.Contains("Constraint"))
                {
                    MessageBox.Show(
                        "Constraint tables not initialized. Run the Scheduler to initialize the database constraint tables", "Schedule Database Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                        );
                    c_DB.Disconnect();
                }
                else
                    MessageBox.Show(
                        "Failed to connect to database: " + e.Message, "Schedule Database Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                        );
                
                // Whatever failed, the database is dropped, and the early return skips the
                // remoting setup, so c_Sch stays null.
                c_DB = null;

                return;
            }

            // The list is created only when the database connected; after the early return above
            // it stays null.
            c_PendingChangeEvents = new List<Database.ChangeEventArgs>();

            // remoting setup
            BinaryServerFormatterSinkProvider serverFormatter = new BinaryServerFormatterSinkProvider();
            // The server sink accepts full deserialization so that objects passed back from the
            // scheduler, such as sponsor and lease callbacks, can be received over this channel.
            serverFormatter.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
            BinaryClientFormatterSinkProvider clientFormatter = new BinaryClientFormatterSinkProvider();

            System.Collections.IDictionary channelProperties = new System.Collections.Hashtable();
            // Names this process's own IPC port and limits access to the current Windows user.
            channelProperties["portName"] = "ACPSVORcvrIpc";
            channelProperties["authorizedGroup"] = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            c_Channel = new IpcChannel(channelProperties, clientFormatter, serverFormatter);
            // The channel must be registered before the proxy below is used, because it also
            // carries the calls this process makes to the scheduler.
            ChannelServices.RegisterChannel(c_Channel, false);

            try
            {
                // GetObject only builds a proxy without contacting the server, so the property
                // read on the next line forces a real call and throws at once when the scheduler
                // is not running.
                c_Sch = (ISchedulerRemote)Activator.GetObject(typeof(ISchedulerRemote),
                                                    "ipc://ACPSchedulerIpc/SchedulerRemote");
                DateTime tm = c_Sch.ClockUtcNow;
                c_SchedulerRemoteSponsor = new RemoteSponsor();
                // The sponsor is set to renew every two minutes so the remote lease on the proxy
                // does not expire while the receiver runs.
                c_SchedulerRemoteSponsor.RenewalTime = TimeSpan.FromMinutes(2);
                c_SchedulerRemoteSponsor.Register((MarshalByRefObject)(object)c_Sch);
            }
            catch (Exception)
            {
                // Any failure, including the test call above, is treated as the scheduler not
                // running; c_Sch is then null and StartupOK reports false.
                MessageBox.Show(
                    "The Scheduler is not running", c_AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                c_Sch = null;
            }
        }

        /// <summary>
        /// Startup after the constructor: resets state, reads the "-n" switch, opens the log,
        /// builds the test menus, starts the listener thread when listening is on, and enables the
        /// timer last so no tick runs before this setup is done.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Used only to fill the ##RANDNUM## placeholder in fake events.
            c_RandGen = new Random();
            c_FakeAlert = "";
            c_EventXml = new Queue<string>();
            c_ListenerRestarts = 0;

            c_FakeAlert = "";

            // Throws if c_CmdArgs was never set, because the Length check needs an array.
            if (c_CmdArgs.Length != 0 && c_CmdArgs[0] == "-n")
                c_Listen = false;

            // setup the UI stuff
            propGrid.ContextMenu = ctxMenuGrid;
            ntiTray.ContextMenu = ctxMenuTray;
            // Overrides the 1000 ms interval set in InitializeComponent.
            tmrAlert.Interval = 500;
            // Enlarges the grid's help pane to eight text lines.
            SetDescriptionWindowSize(8);

            // Logger.Open does nothing if the log is already open, so these settings apply only
            // the first time.
            Logger.Open(c_Conf.LogLevel, c_Conf.LogDirectory);
            Logger.Log("VOEvent Receiver started...", LogLevel.Brief);

            // generate the fake event menus
            CreateFakeAlertMenu();

            // start the listener
            if (c_Listen)
            {
                // The listener blocks inside SimpleTcp, so it runs on its own thread; the timer
                // polls that thread's IsAlive to detect a failure.
                c_ListenThread = new Thread(Listener);
                c_ListenThread.Start();
                // Starts the three-minute silence clock now, so the first health check does not
                // see a stale time.
                c_LastMsgRcv = System.DateTime.Now;
            }
            else
                Logger.Log("Listner is disabled. Use test messages to provide alerts", LogLevel.Brief);

            // The first tick fires one interval after this point.
            tmrAlert.Enabled = true;
        }

        /// <summary>
        /// Minimizing hides the window entirely, leaving only the tray icon, and enables the tray
        /// menu's Restore item.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Visible = false;
                ctxMenuTrayRestore.Enabled = true;
            }
        }

        /// <summary>
        /// Shutdown order: stop the timer, tear down the TCP client and the listener thread, then
        /// the database, then the remoting sponsor and channel.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before the thread is aborted so the Listener's catch blocks do not log the abort
            // as an error.
            c_AppClosing = true;

            // Stops new ticks from starting processing during teardown.
            tmrAlert.Enabled = false;

            try
            {
                // Disposing the client first unblocks the listener, then Abort and a Join of up to
                // five seconds end the thread. When listening is off the thread field is null, and
                // the resulting exception is caught and ignored.
                if (c_SmpTcp != null) c_SmpTcp.Dispose();
                c_ListenThread.Abort();
                c_ListenThread.Join(5000);
            }
            catch (Exception) { }

            // Disconnects only a live connection; c_DB is null when the constructor failed.
            if (c_DB != null)
            {
                c_DB.Disconnect();
                c_DB = null;
            }

            if (c_Sch != null)
            {
                try
                {
                    // Unregistering the sponsor lets the remote lease lapse; the channel is
                    // unregistered only after that call succeeds, and any remoting error here is
                    // ignored.
                    c_SchedulerRemoteSponsor.Unregister((MarshalByRefObject)(object)c_Sch);
                    c_Sch = null;
                    ChannelServices.UnregisterChannel(c_Channel);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Reaches PropertyGrid internals by reflection to set the height of its description pane
        /// in text lines.
        /// </summary>
        private void SetDescriptionWindowSize(int lines)
        {
            // Reads the grid's Controls property through reflection and walks its child controls.
            foreach (Control ctl in (Control.ControlCollection)propGrid.GetType().GetProperty("Controls").GetValue(propGrid, null))
            {

                Type type = ctl.GetType();
                // The help pane is matched by the internal type name "DocComment"; if no child has
                // that name the loop ends without changing anything.
                if (type.Name == "DocComment")
                {
                    type.GetProperty("Lines").SetValue(ctl, lines, null);
                    // Marks the pane as user-sized through a private base-class field so the grid
                    // keeps the new line count; if the field is not found, GetField returns null
                    // and this line throws.
                    type.BaseType.GetField("userSized", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ctl, true);
                    break;
                }
            }
        }

        /// <summary>
        /// Read-only views of this form's state for other classes; StartupOK is true only when the
        /// scheduler proxy was set up.
        /// </summary>
        public LogLevel LogLevel { get { return c_Conf.LogLevel; } }
        public NotifyIcon TrayIcon { get { return ntiTray; } }
        public RcvrConfig Config { get { return c_Conf; } }
        public List<Database.ChangeEventArgs> PendingChangeEvents { get { return c_PendingChangeEvents; } }
        public bool StartupOK { get { return (c_Sch != null); } }
        public ISchedulerRemote Scheduler { get { return c_Sch; } }
        public Database DB { get { return c_DB; } }

        /// <summary>
        /// One processing pass per tick. It checks listener health, picks at most one real or fake
        /// event, or retries the saved time-critical one, and carries it through pre-patch, parse,
        /// signature check, filter, coordinate/age/observability checks, template import and
        /// database update. A RemotingException closes the form; any other exception is logged and
        /// the timer resumes.
        /// </summary>
        private void tmrAlert_Tick(object sender, EventArgs e)
        {
            VOEvent v = null;
            string res = "";
            string err;
            string txt1 = "";
            string projName = "", msg = "", template = "";

            bool timeCritical = false;
            ToolTipIcon ticon = ToolTipIcon.Info;
            // Turned off so a slow pass, or a message box that pumps messages, cannot start
            // another tick; every normal exit below turns it back on.
            tmrAlert.Enabled = false;

            try
            {
                // Check the listener
                if (c_Listen)
                {
                    // Listener health runs only in listening mode: a living thread is checked for
                    // silence, a dead one is restarted.
                    if (c_ListenThread.IsAlive == true)
                    {
                        // Example: with the last message at 10:00, the first tick at or after
                        // 10:03 finds the connection silent.
                        if (c_LastMsgRcv.AddMinutes(3) <= DateTime.Now)
                        {
                            // While SimpleTcp is already reconnecting, only the clock is reset,
                            // which gives the reconnect another three minutes before the next
                            // check.
                            if (!c_SmpTcp.DoingReconnect)
                            {
                                Logger.Log("**Stopped receiving messages from broker, reconnecting.", LogLevel.Brief);
                                ShowTrayBalloon(c_AppName, "Stopped receiving messages from broker, reconnecting.", ToolTipIcon.Warning);
                                // Closes the TCP connection after three silent minutes; the thread
                                // itself is not restarted here.
                                c_SmpTcp.Close();
                            }
                            else
                                c_LastMsgRcv = System.DateTime.Now;
                        }
                        
                    }
                    else
                    {
                        // A dead listener is replaced with a new thread and a new SimpleTcp
                        // instance, up to the restart limit.
                        Logger.Log("**TCP Listener died. Attempting restart.", LogLevel.Brief);

                        // The number logged below is the count before incrementing, so the first
                        // restart shows as attempt 0.
                        if (c_ListenerRestarts < c_MaxListenerRestarts)
                        {
                            Logger.Log("  (restart attempt " + c_ListenerRestarts.ToString() + ")", LogLevel.Debug);

                            if (c_SmpTcp != null)
                            {
                                c_SmpTcp.Dispose();
                                c_SmpTcp = null;
                            }

                            // Listener disposes any leftover client, but it is also disposed just
                            // above so the old socket is freed before the new thread starts.
                            c_ListenThread = new Thread(Listener);
                            c_ListenThread.Start();
                            c_ListenerRestarts++;
                            c_LastMsgRcv = System.DateTime.Now;


                            // reset event since we don't know if we missed any while listener down
                            c_LastVO = null;
                            // A saved time-critical event is dropped after a restart, and this
                            // tick does no more processing.
                            c_LastXml = "";

                            // Blocks the UI thread for five seconds so the new listener can
                            // connect before the next tick checks it.
                            Thread.Sleep(5000);
                            tmrAlert.Enabled = true;
                            return;
                        }
                        else
                        {
                            // Past the limit the user is told and the form closes; the timer stays
                            // off because FormClosing follows.
                            Logger.Log("The listener died and failed to restart " + c_MaxListenerRestarts.ToString() + " times.", LogLevel.Brief);
                            MessageBox.Show(
                                "The listener died and failed to restart " + c_MaxListenerRestarts.ToString() + " times.", c_AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error
                                );
                            Close();
                            return;
                        }
                    }
                }

                // refresh db credentials
                var elevation = c_Sch.ObservatoryElevation;

                // get latest message if any
                string xml;
                string fakeXml;
                // Only one queued message is taken per tick; the rest wait for later ticks.
                lock (c_EventXml)
                {
                    xml = c_EventXml.Count > 0 ? c_EventXml.Dequeue() : "";
                }
                // The fake alert is read and cleared in the same lock, so each menu-generated
                // event is used at most once.
                lock (c_FakeAlert)
                {
                    fakeXml = c_FakeAlert;
                    c_FakeAlert = "";
                }

                res = "";
                try
                {
                    // A real message takes priority; any fake taken on this tick is dropped, and
                    // because c_FakeAlert was already cleared it is not retried.
                    if (xml != "")
                    {
                        res = PrePatchXML(xml);
                        // Both inputs are empty on most ticks, so res stays "" and only the
                        // saved-event path below can act.
                        fakeXml = "";
                    }
                    else if (fakeXml != "")
                    {
                        // A fake event discards any saved time-critical event, so each test starts
                        // from a clean state.
                        res = PrePatchXML(fakeXml);
                        c_LastVO = null;
                        c_LastXml = "";
                    }
                }
                catch (Exception e1)
                {
                    // A pre-patcher that throws, for example when its program cannot be started,
                    // is reported by balloon, by optional e-mail and in the log, and the event is
                    // dropped.
                    err = "VOEvent received, but the Pre-Patcher failed!";
                    ShowTrayBalloon(c_BalloonAlertTitle, err, ToolTipIcon.Warning);
                    if (c_Conf.EnableEmailAlerts) {
                      c_Sch.SendEmail("VOEvent Pre-Patcher Failed", err);
                    }
                    Logger.Log(err, LogLevel.Verbose);
                    // Debug logs the full exception text with its stack trace, while Verbose logs
                    // only the message.
                    if (Logger.Level == LogLevel.Debug)
                        Logger.Log(e1.ToString(), LogLevel.Debug);
                    else if (Logger.Level == LogLevel.Verbose)
                        Logger.Log(e1.Message, LogLevel.Verbose);

                    tmrAlert.Enabled = true;
                    return;
                }

                // An empty res (no input, or a pre-patcher that exited with an error) skips
                // parsing, so v stays null.
                if (res.Length > 0) {
                    // parse VO message
                    try
                    {
                        // XML that the VOEvent schema classes cannot load is reported the same way
                        // as a pre-patch failure, and the event is dropped.
                        v = new VOEvent();
                        v.FromXml(res);
                    }
                    catch (Exception e1)
                    {
                        err = "VOEvent received, but it could not be recognized (XML error)";
                        ShowTrayBalloon(c_BalloonAlertTitle, err, ToolTipIcon.Warning);
                        if (c_Conf.EnableEmailAlerts) {
                          c_Sch.SendEmail("VOEvent Failed XML parsing", err);
                        }
                        Logger.Log(err, LogLevel.Verbose);
                        if (Logger.Level == LogLevel.Debug)
                            Logger.Log(e1.ToString(), LogLevel.Debug);
                        else if (Logger.Level == LogLevel.Verbose)
                            Logger.Log(e1.Message, LogLevel.Verbose);

                        tmrAlert.Enabled = true;
                        return;
                    }
                }


                // if counterpart message appeared, process it
                DateTime eventTime = DateTime.MinValue;
                // A parsed event takes this path when nothing is saved or its Who.Date is later
                // than the saved event's; otherwise the saved event is re-examined in the branch
                // below.
                if (v != null && (c_LastVO == null || v.Who.Date > c_LastVO.Who.Date))
                {
                    Logger.Log("NEW MESSAGE (" + v.Role.ToString() + "): " + v.Ivorn, LogLevel.Verbose);

                    // check digital signature if enabled, reject if there is a problem
                    string signerIvorn = "";
                    // The signature check runs on the patched text; an empty XmlSignatures key and
                    // passphrase are passed because only verification is needed here.
                    if (c_Conf.SignatureCheckMode != SignatureCheckMode.Disabled)
                    {
                        try
                        {
                            XmlSignatures xSig = new XmlSignatures("","");
                            // Verify returns the text that is passed on to the filter and replaces
                            // res, and SignerIvorn is then handed to the filter as its /signer
                            // argument.
                            res = xSig.Verify(res, true);
                            signerIvorn = xSig.SignerIvorn;
                            if (signerIvorn != "")
                                Logger.Log("Valid digital signature from " + signerIvorn, LogLevel.Verbose);
                        }
                        catch (Exception e1)
                        {
                            Logger.Log("Digital signature validation failed: ", LogLevel.Brief);
                            Logger.Log(" " + e1.Message, LogLevel.Brief);

                            // In Lenient mode a failure is only logged and processing goes on with
                            // signerIvorn left empty.
                            if (c_Conf.SignatureCheckMode == SignatureCheckMode.Strict)
                            {
                                Logger.Log(" Strict signature validation - message discarded", LogLevel.Brief);
                                ShowTrayBalloon(c_AppName, "Signature verification failed, message discarded. Check the VOEvent Receiver log.", ToolTipIcon.Warning);
                                tmrAlert.Enabled = true;
                                return;
                            }
                        }
                    }

                    // filter the message
                    Logger.Log("Filtering...", LogLevel.Verbose);
                    // The filter's output has the form "project|message|template|option". An empty
                    // result is a silent rejection; a result with an empty project and a message
                    // is a rejection shown to the user.
                    string filtered = FilterEvent(res, signerIvorn).Trim();
                    // An empty result means the filter rejected the event without giving a reason.
                    if (filtered == "")
                    {
                        Logger.Log("...rejected by filter", LogLevel.Verbose);
                        tmrAlert.Enabled = true;
                        return;
                    }

                    // split return on |
                    string[] parts = filtered.Split('|');

                    // Example: "GRB-Proj|~wLate alert|grb|timecrit" splits into project
                    // "GRB-Proj", message "~wLate alert", template "grb" and the time-critical
                    // option.
                    projName = parts[0].Trim();
                    // With a single part the message stays empty, and the three-part check below
                    // then fails unless the project is empty too.
                    if (parts.Length >= 2) msg = parts[1].Trim();

                    // if it has an explanation that overrides the 
                    // balloon icon, parse it and change before we get rid of it
                    if (msg.Length >= 2 && msg.Substring(0, 1) == "~")
                    {
                        // The letter after "~" chooses the balloon icon: i Info, w Warning, e
                        // Error, n None; any other letter keeps Info, but the two characters are
                        // removed either way.
                        switch (msg.Substring(1, 1).ToLower())
                        {
                            case "i":
                                ticon = ToolTipIcon.Info;
                                break;
                            case "w":
                                ticon = ToolTipIcon.Warning;
                                break;
                            case "e":
                                ticon = ToolTipIcon.Error;
                                break;
                            case "n":
                                ticon = ToolTipIcon.None;
                                break;
                            default:
                                break;
                        }
                        // Example: "~eFilter crashed" becomes icon Error and message "Filter
                        // crashed".
                        msg = msg.Substring(2);
                    }

                    // check for rejection with explanation
                    if (projName == "" && msg != "")
                    {
                        Logger.Log("...rejected by filter with explanation:", LogLevel.Verbose);
                        Logger.Log(msg, LogLevel.Verbose);
                        ShowTrayBalloon("VOEvent Receiver", msg, ticon);
                        tmrAlert.Enabled = true;
                        return;
                    }
                    // The project-and-message rejection is checked first, so a rejection like
                    // "|text" needs only two parts, while an accepted event needs at least three.
                    if (parts.Length < 3)
                    {
                        string txt = "Broken filter: return did not contain at least three parts. Cannot process message.";
                        Logger.Log("FILTER ERROR: " + txt, LogLevel.Brief);
                        ShowTrayBalloon(c_BalloonAlertTitle, txt, ToolTipIcon.Warning);
                        if (c_Conf.EnableEmailAlerts) {
                          c_Sch.SendEmail("VOEvent Filter Failure", txt);
                        }
                        tmrAlert.Enabled = true;
                        return;
                    }

                    // The template name goes through an extension check, gets ".rtml" added when
                    // it has none, and is then read from c_RcvrDataPath further down.
                    template = parts[2].Trim();

                    // process options
                    if (parts.Length > 3)
                    {
                        // Only a fourth part is read; "timecrit" (any case, spaces trimmed) is the
                        // one recognized option.
                        if (parts[3].ToLower().Trim() == "timecrit")
                            timeCritical = true;
                        else
                            Logger.Log("Filter returned unknown option \"" + parts[3] + "\".",
                                                       LogLevel.Brief);
                    }
                    
                    // announce that event was received
                    txt1 = "";
                    // txt1 builds up step by step into the message used for balloons, mails and
                    // the log.
                    if (timeCritical) txt1 = "Time-critical ";
                    txt1 = txt1 + "VOEvent received for " + projName + " ";

                    // check that we have coordinates
                    if (v.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservationLocation.AstroCoords == null)
                    {
                        txt1 = txt1 + "but it has no coordinate information.";

                        ShowTrayBalloon(c_BalloonAlertTitle, txt1, ToolTipIcon.Info);
                        Logger.Log(txt1, LogLevel.Verbose);

                        tmrAlert.Enabled = true;
                        return;
                    }

                    // parse the time provided
                    if (v.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservationLocation.AstroCoords.Time.Time_Groups[0].TimeInstant.TimeInstant_Groups[0].IsValidISOTime == true)
                    {
                        // "Z" is appended so the timestamp is read as UTC; example:
                        // "2001-02-03T04:05:06" becomes a UTC DateTime. Without a valid ISO time,
                        // eventTime stays MinValue and the age test is skipped.
                        eventTime = DateTime.Parse(
                              (v.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservationLocation.AstroCoords.Time.Time_Groups[0].TimeInstant.TimeInstant_Groups[0].ISOTime + "Z"),
                                                CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                    }

                    // if time critical, check to see if message is too old
                    if (timeCritical && eventTime != DateTime.MinValue)
                    {
                        // Example: with MaximumAge 60, an event stamped 61 minutes before the
                        // scheduler clock is rejected; ages are measured against the scheduler's
                        // clock, not the local one.
                        if ((c_Sch.ClockUtcNow - eventTime).TotalMinutes > c_Conf.MaximumAge)
                        {
                            txt1 = txt1 + "but it is too old.";
                            ShowTrayBalloon(c_BalloonAlertTitle, txt1, ToolTipIcon.Info);
                            Logger.Log(txt1, LogLevel.Verbose);
                            tmrAlert.Enabled = true;
                            return;
                        }
                    }

                    // get target coordinates
                    double raJ2000 = v.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C1 / 15.0;
                    // C1 is divided by 15 on the line above because the event gives RA in degrees
                    // and the scheduler calls take hours (180 degrees becomes 12 hours); C2 is Dec
                    // in degrees.
                    double decJ2000 = v.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C2;

                    // check to see if it is currently observable
                    if (timeCritical && !c_Sch.IsObservable(raJ2000, decJ2000, c_Sch.ClockUtcNow))
                    {
                        // save in case we have to try after it rises
                        c_LastVO = v;
                        // Saves the already-filtered values, so the retry path below does not run
                        // the filter again; a newer event that reaches this point replaces the
                        // saved one.
                        c_LastXml = res;
                        c_LastVOName = projName;
                        c_LastVOMessage = msg;
                        c_LastVOTemplate = template;
                        c_LastVOTimeCrit = timeCritical;

                        txt1 = txt1 + "but it is not yet observable.";
                        ShowTrayBalloon(c_BalloonAlertTitle, txt1, ToolTipIcon.Info);
                        if (c_Conf.EnableEmailAlerts) {
                          c_Sch.SendEmail(c_BalloonAlertTitle, txt1);
                        }
                        Logger.Log(txt1, LogLevel.Verbose);

                        tmrAlert.Enabled = true;
                        return;
                    }
                }

                // no new message, so check for old one
                else if (c_LastVO != null)
                {
                    // announce that old message was used
                    txt1 = "Old time-critical alert for " + c_LastVOName + " ";

                    // Re-checks the saved event first for age, then for observability; it stays
                    // saved only while both checks still hold it back.
                    VOEvent old_v = c_LastVO;

                    // parse the time provided
                    DateTime old_eventTime = DateTime.MinValue;
                    // Same UTC parse as for a new event; without a valid time the saved event can
                    // never expire by age.
                    if (old_v.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservationLocation.AstroCoords.Time.Time_Groups[0].TimeInstant.TimeInstant_Groups[0].IsValidISOTime == true)
                    {
                        old_eventTime = DateTime.Parse(
                              (old_v.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservationLocation.AstroCoords.Time.Time_Groups[0].TimeInstant.TimeInstant_Groups[0].ISOTime + "Z"),
                                                CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                    }

                    // check to see if it is too old

                    if (old_eventTime != DateTime.MinValue)
                    {
                        // An expired saved event is reported and forgotten, so the next ticks stop
                        // checking it.
                        if ((c_Sch.ClockUtcNow - old_eventTime).TotalMinutes > c_Conf.MaximumAge)
                        {
                            txt1 = txt1 + "has become too old.";
                            ShowTrayBalloon(c_BalloonAlertTitle, txt1, ToolTipIcon.Info);
                            if (c_Conf.EnableEmailAlerts) {
                              c_Sch.SendEmail(c_BalloonAlertTitle, txt1);
                            }
                            c_LastVO = null;
                            c_LastXml = "";

                            Logger.Log(txt1, LogLevel.Verbose);
                            tmrAlert.Enabled = true;
                            return;
                        }
                    }

                    // check to see if it is currently observable
                    double raJ2000 = old_v.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C1 / 15.0;
                    // Still not observable means the event stays saved and is retried on the next
                    // tick.
                    double decJ2000 = old_v.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C2;

                    // This check uses the scheduler clock at the time of each tick, so the answer
                    // changes as the target rises.
                    if (!c_Sch.IsObservable(raJ2000, decJ2000, c_Sch.ClockUtcNow))
                    {
                        tmrAlert.Enabled = true;
                        return;
                    }
                    // Falls through to the common scheduling code below with v still null, which
                    // then loads the saved fields.
                    txt1 = txt1 + "has become observable";
                }

                // if we got to here, we have a message or an old message to use
                // if there is no event, then we used an old message
                if (v == null)
                {
                    // This path is reached when nothing new arrived and nothing is saved, so the
                    // tick ends here.
                    if (c_LastVO == null)
                    {
                        tmrAlert.Enabled = true;
                        return;
                    }

                    // Restores the values saved when the event was held back, including the
                    // patched XML and the filter's template choice.
                    v = c_LastVO;
                    res = c_LastXml;
                    projName = c_LastVOName;
                    msg = c_LastVOMessage;
                    template = c_LastVOTemplate;
                    timeCritical = c_LastVOTimeCrit;
                    
                }

                // if dispatcher is disabled, report this fact
                if (!c_Sch.DispatcherEnabled)
                {
                    // With the dispatcher disabled, the announcement is still mailed and logged,
                    // and the event is still written to the database below.
                    if (c_Conf.EnableEmailAlerts) {
                      c_Sch.SendEmail(c_BalloonAlertTitle, txt1);
                    }
                    Logger.Log(txt1, LogLevel.Brief);
                }

                // we can forget the last event, as we know we will 
                // make it into the scheduler after this
                c_LastVO = null;
                // Cleared before the import, so a failure further down does not leave the event
                // saved for retry.
                c_LastXml = "";

                // construct the file name for the template
                if (Path.GetExtension(template) == "") template = template + ".rtml";

                // Example: template "grb" is read from "grb.rtml" in c_RcvrDataPath, and every
                // "##PROJ##" in it is replaced by the project name.
                string rtml;
                try
                {
                    // A missing or unreadable template is reported and the event is dropped.
                    rtml = File.ReadAllText(Path.Combine(c_RcvrDataPath, template));
                    rtml = rtml.Replace("##PROJ##", projName);
                }
                catch (Exception e1)
                {
                    string txt2 = "Failed to open template " + template + ": " + e1.Message;
                    Logger.Log(txt2, LogLevel.Brief);
                    ShowTrayBalloon(c_BalloonAlertTitle, txt2, ToolTipIcon.Error);
                    if (c_Conf.EnableEmailAlerts) {
                      c_Sch.SendEmail(c_BalloonAlertTitle, txt2);
                    }

                    tmrAlert.Enabled = true;
                    return;
                }

                // read and import the template
                Importer importer = null;
                try
                {
                    // Importer parses the RTML and fills Projects and Plans, which the steps below
                    // read by index.
                    importer = new Importer(c_DB);
                    importer.ImportString(rtml);
                }
                catch (Exception e1)
                {
                    string txt2 = "RTML template " + template + " failed: " + e1.Message;
                    ShowTrayBalloon(c_BalloonAlertTitle, txt2, ToolTipIcon.Error);
                    if (c_Conf.EnableEmailAlerts) {
                      c_Sch.SendEmail(c_BalloonAlertTitle, txt2);
                    }
                    Logger.Log("RTML template " + template + " failed: " + e1.ToString(), LogLevel.Brief);
                    tmrAlert.Enabled = true;
                    return;
                }

                // update the project and plans in the database
                bool runNow = false;
                // Everything up to CommitTransaction is one transaction; any exception rolls it
                // back, logs it, shows a message box and closes the form.
                try
                {
                    c_DB.BeginTransaction();
                    // Only the first imported project is updated; an import with no projects
                    // throws here and is handled by the rollback catch.
                    Project proj = (Project)importer.Projects[0];
                    // The event's Ivorn is written as the project description, which gives each
                    // project the ID of the alert that created it.
                    proj.Description = v.Ivorn;  // write unique alert ID to Description field
                    proj.Update();

                    txt1 = txt1 + "- Scheduling observations!";
                    // Uses the scheduler's tray balloon rather than this form's, and mails the
                    // project's contact address when e-mail alerts are on.
                    c_Sch.PopTrayBalloon(c_BalloonAlertTitle, txt1, ToolTipIcon.Info);
                    if (c_Conf.EnableEmailAlerts) {
                      c_Sch.SendEmail(c_BalloonAlertTitle, txt1, proj.ContactEmail);
                    }
                    Logger.Log(txt1, LogLevel.Brief);
                    c_Sch.Log(txt1);

                    // set name of plans based on file name of template
                    int planCount = importer.Plans.Count;
                    // Example: with three plans and project "P", the plans become "P (0)", "P (1)"
                    // and "P (2)", described as "Plan 0 of 3 created using template grb.rtml."
                    for (int planIndex = 0; planIndex < planCount; planIndex++)
                    {
                        Plan p = (Plan)importer.Plans[planIndex];
                        p.Name = projName;
                        if (planCount > 1) p.Name = p.Name + " (" + planIndex.ToString() + ")";
                        // The plan timestamp is the event's Who.Date, marked as UTC.
                        p.TimeStamp = DateTime.SpecifyKind(v.Who.Date.AsUtcDateTime, DateTimeKind.Utc);
                        if (eventTime != DateTime.MinValue)
                            p.Description = "Event observed at " + eventTime.ToString("s") + " UTC\r\n";
                        if (planCount > 1)
                            p.Description = p.Description + "Plan " + planIndex.ToString() + " of " + importer.Plans.Count.ToString();
                        else
                            p.Description = p.Description + "Plan";

                        // When the event had no valid time, the description starts at "Plan" with
                        // no observation-time line.
                        p.Description = p.Description + " created using template " + template + ".";

                        // problem with Azure-SQL datetime support, had to alter this
                        if (p.EarliestValid && p.Earliest < DateTime.Parse("0010-01-01T00:00:00"))
                        {
                            // Template times before year 10 count as offsets from now. Zero ticks
                            // gives now minus one hour; otherwise the ticks are added to the
                            // scheduler clock, so a value of 30 minutes past DateTime.MinValue
                            // becomes now plus 30 minutes.
                            if (p.Earliest.Ticks == 0)
                                p.Earliest = c_Sch.ClockUtcNow.AddHours(-1.0);
                            else
                                p.Earliest = c_Sch.ClockUtcNow.Add(new TimeSpan(p.Earliest.Ticks));
                        }

                        // problem with Azure-SQL datetime support, had to alter this
                        if (p.LatestValid && p.Latest < DateTime.Parse("0010-01-01T00:00:00"))
                        {
                            // Same offset rule for the latest time, except that zero ticks gives
                            // now plus five minutes.
                            if (p.Latest.Ticks == 0)
                                p.Latest = c_Sch.ClockUtcNow.AddMinutes(5);
                            else
                                p.Latest = c_Sch.ClockUtcNow.Add(new TimeSpan(p.Latest.Ticks));
                        }

                        // Any plan flagged RunAtTime makes the dispatcher interrupt below ask for
                        // an immediate run.
                        if (p.RunAtTime)
                            runNow = true;

                        // Each observation gets its coordinates from the event, after any
                        // topocentric conversion, before it is saved.
                        p.Update(true);
                        foreach (Observation o in p.Observations)
                        {
                            GetTargetCoordinates(v, o);
                            o.Update(true);
                        }
                    }

                    // After the commit the project is enabled and its plans are resubmitted
                    // outside the transaction.
                    c_DB.CommitTransaction();

                    // pause before enabling/resubmitting to prevent race condition
                    Thread.Sleep(5000);

                    // Enabling the project and resubmitting its plans runs only after the
                    // five-second pause above.
                    proj.Disabled = false;
                    proj.Update();
                    foreach (Plan p in proj.Plans)
                    {
                        p.Resubmit();
                    }
                }
                catch (Exception e1)
                {
                    // Rolls back the whole transaction; the form then closes, and the return to
                    // the outer method re-enables the timer.
                    c_DB.RollbackTransaction();
                    Logger.Log("Database error: " + e1.ToString(), LogLevel.Brief);
                    MessageBox.Show(
                        "Database error: " + e1.Message, c_AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                        );
                    // Close starts FormClosing, which turns the timer off again.
                    this.Close();
                }

                // Only time-critical events interrupt the dispatcher; runNow tells it whether any
                // new plan asked to run at once.
                if (timeCritical)
                    c_Sch.InterruptDispatcher(runNow);

                // Reached both after a successful schedule and after the database error path
                // above.
                tmrAlert.Enabled = true;
            }
            catch (RemotingException)
            {
                // Any remoting failure during the pass means the scheduler is gone, so the
                // receiver closes and the timer stays off.
                Logger.Log("The connection to the scheduler has been lost", LogLevel.Brief);
                MessageBox.Show(
                    "The connection to the scheduler has been lost", c_AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error
                    );

                this.Close();
            }
            catch (Exception e1)
            {
                // Any other exception, such as a missing element in the event, is logged, the
                // event is dropped, and processing resumes on the next tick.
                Logger.Log("Event processing failed: " + e1.ToString(), LogLevel.Brief);
                tmrAlert.Enabled = true;
            }
        }

        private void mnuControlExitItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds a test event from FakeEventTemplate&lt;prefix&gt;.xml in ReceiverData. It places
        /// the target 20 degrees above the horizon (OBS, OLD) or 10 degrees below it (LOW) at
        /// azimuth 90, then hands the XML to the timer through c_FakeAlert.
        /// </summary>
        private void mnuGenFake_Click(object sender, EventArgs e)
        {
            // menus are generated from the template files in ReceiverData
            ToolStripMenuItem srcMenuItem = ((ToolStripMenuItem)sender);
            // The prefix comes from the parent menu's Tag and the case type from the clicked
            // item's Tag, both set in CreateFakeAlertMenu.
            string menuPrefix = (string)((ToolStripMenuItem)srcMenuItem.OwnerItem).Tag;
            string tstType = (string)srcMenuItem.Tag;

            // Uses the scheduler's clock, so test events match the time the scheduler checks age
            // and observability against.
            DateTime now = c_Sch.ClockUtcNow;
            // The event is stamped 30 seconds in the past.
            DateTime late = now.AddSeconds(-30);
            double alt, az;

            if (tstType == "OBS")
            {
                alt = c_Sch.GetHorizon(90) + 20;
                az = 90;
            }
            else if (tstType == "LOW")
            {
                alt = c_Sch.GetHorizon(90) - 10;
                az = 90;
            }
            else if (tstType != "OLD")
            {
                return;   // this just prevents an unassigned error msg
            }
            else //test == "old"
            {
                alt = c_Sch.GetHorizon(90) + 20;
                az = 90;
                // Example: with MaximumAge 60, the stamp becomes 61 minutes and 30 seconds before
                // now, one minute past the age limit.
                late = late.AddMinutes(-(c_Conf.MaximumAge + 1));
            }

            string xml = "";
            double ra, dec;
            // Converts the chosen altitude/azimuth at the stamp time to RA in hours and Dec in
            // degrees.
            c_Sch.AltAzToRaDec(alt, az, late, out ra, out dec);
            // RA is converted to degrees because event positions carry degrees, which the timer
            // later divides by 15 again.
            ra *= 15;

            try
            {
                // Example: prefix "ABC" reads FakeEventTemplateABC.xml; ##DATE##, ##RA##, ##DEC##
                // and ##RANDNUM## are filled in, the last with a six-digit number that keeps IDs
                // distinct.
                xml = File.ReadAllText(Path.Combine(c_RcvrDataPath, "FakeEventTemplate" + menuPrefix + ".xml"));
                xml = xml.Replace("##DATE##", late.ToString("s"));
                xml = xml.Replace("##RA##", ra.ToString("0.000000"));
                xml = xml.Replace("##DEC##", dec.ToString("0.00000"));
                // Next(999999) returns 0 to 999998, padded to six digits.
                xml = xml.Replace("##RANDNUM##", c_RandGen.Next(999999).ToString("000000"));
            }
            catch (Exception)
            {
                MessageBox.Show(this,
                      "Can't find file FakeEventTemplate" + menuPrefix + ".xml in ReceiverData.", c_AppName,
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // sign it if signing is enabled
            if ((c_Conf.SignOutgoing == true)
                && (c_Conf.SigningKeyID != "")
                && (c_Conf.KeyPassphrase != ""))
            {
                // Signing happens only when all three signing settings are set, so the fake can
                // pass a signature check in Strict mode.
                xml = new XmlSignatures(c_Conf.SigningKeyID, c_Conf.KeyPassphrase).Sign(xml);
            }

            // Only the latest fake is kept; a second click before the next tick replaces the
            // first.
            lock(c_FakeAlert) 
            {
                c_FakeAlert = xml;
            }
        }

        private void mnuHelpContents_Click(object sender, EventArgs e)
        {
            OpenHelp("contents");
        }

        private void mnuHelpIndex_Click(object sender, EventArgs e)
        {
            OpenHelp("index");
        }

        private void mnuHelpSearch_Click(object sender, EventArgs e)
        {
            OpenHelp("search");
        }

        /// <summary>
        /// Shows the version and either the broker address and port or the test-mode note in a tray
        /// balloon.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string msg = String.Format(
                "This is VOEvent Receiver version {0}.{1}.{2} and is ",
                 version.Major, version.Minor, version.Build
                );
            
            // c_Listen false means the "-n" switch was given.
            if (c_Listen)
            {
                msg += String.Format("connected to {0}:{1}", c_Conf.BrokerAddress, c_Conf.BrokerPort);
            }
            else
                msg += "not listening (fake message testing mode)";

            ShowTrayBalloon(c_AppName, msg, ToolTipIcon.Info);
        }


        /// <summary>
        /// Also wired to the tray icon's double-click: it brings the window back from its hidden
        /// minimized state and disables the Restore item again.
        /// </summary>
        private void ctxMenuTrayRestore_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Show();
                WindowState = FormWindowState.Normal;
                ctxMenuTrayRestore.Enabled = false;
            }
            Activate();
            Focus();
        }

        private void ctxMenuTrayExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Asks first, because SetDefaults replaces every setting in c_Conf.
        /// </summary>
        private void ctxMenuGridResetDefaults_Click(object sender, EventArgs e)
        {
            DialogResult r = MessageBox.Show(
                this,
                "Are you sure you want to reset everything to default values?", c_AppName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question
                );
            if (r == DialogResult.Yes)
                c_Conf.SetDefaults();
        }

        /// <summary>
        /// Edits in the grid go straight to c_Conf; this handler adds nothing.
        /// </summary>
        private void propGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
        }

        // server callback for TCP-based listener
        private string HandleRequest(string reqXml, string remoteIP)
        {
            // Called by SimpleTcp with each broker message and runs on a different thread from the
            // timer. It records the receive time, answers "iamalive" with the same role and real
            // events with "ack", and queues real events for the timer.
            c_LastMsgRcv = System.DateTime.Now;

            // Template for mandatory "I am alive" responses.
            string outBuffer = @"<?xml version='1.0' encoding='UTF-8'?>

<trn:Transport role=""iamalive"" version=""1.1""  xmlns:trn=""http://www.telescope-networks.org/xml/Transport/v1.1"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:schemaLocation=""http://www.telescope-networks.org/xml/Transport/v1.1 http://www.telescope-networks.org/schema/Transport-v1.1.xsd"">
    <Origin>ivo://uk.org.estar/estar.ex#</Origin>
    <Response>ivo://#IVOI##</Response>
    <TimeStamp>#DATE#</TimeStamp>
    <Meta>
        <Param name=""RECEIVER"" value=""ACP Scheduler VOEvent Receiver #VERS#"" />
        <Param name=""IPADDR"" value=""#IPADDR#"" />
        <Param name=""CONTACT"" value=""#EMAIL#"" />
    </Meta>
</trn:Transport>
"
                    .Replace("#DATE#", DateTime.UtcNow.ToString("s"));
            // The rest of the reply template is filled with the configured identity, this
            // program's version, the local IP from SimpleTcp and the contact e-mail.
            outBuffer = outBuffer.Replace("#IVOI#", c_Conf.IvoIdentity);
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string epVers = "V" + version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString();
            outBuffer = outBuffer.Replace("#VERS#", epVers);
            // c_SmpTcp is read here, so this handler relies on the client being live while it
            // processes a message.
            outBuffer = outBuffer.Replace("#IPADDR#", c_SmpTcp.LocalIP);
            outBuffer = outBuffer.Replace("#EMAIL#", c_Conf.ContactEmail);
  
            // Any message without role="iamalive" is treated as an event, so it is queued and
            // acknowledged.
            if (reqXml.Contains("role=\"iamalive\""))
            {
                // Save broker Origin for use in "iamalive"
                c_BrokerOrigin = Regex.Replace(reqXml, ".*<Origin>(.*)</Origin>.*", "$1", RegexOptions.Singleline);
                // Singleline lets the pattern span the whole multi-line request, which is replaced
                // by the Origin text alone.
                Logger.Log("Received and replied to 'iamalive'", LogLevel.Debug);
            }
            else
            {
                // Normal VO Event. "ack" reply to broker.
                lock (c_EventXml)
                {
                    // Locked because tmrAlert_Tick dequeues from the same queue on the UI thread.
                    Logger.Log("Got a real message... queued", LogLevel.Debug);
                    c_EventXml.Enqueue(reqXml);
                }

                // change to ack response
                outBuffer = outBuffer.Replace("role=\"iamalive\"", "role=\"ack\"");
            }

            // Put captured Origin back into outBuffer. (this will be different from above replace)
            outBuffer = System.Text.RegularExpressions.Regex.Replace(outBuffer, "<Origin>.*</Origin>", "<Origin>" + c_BrokerOrigin + "</Origin>");
           
            // The Origin element of the reply was replaced just above by the broker's Origin,
            // which is the latest one learned from "iamalive" or the starting value.
            return outBuffer;
        }

        /// <summary>
        /// Routes SimpleTcp log lines into the program log, debug lines at Debug level and the rest
        /// at Verbose.
        /// </summary>
        private void TcpLogger(string msg, bool debug)
        {
            Logger.Log(msg, debug ? LogLevel.Debug : LogLevel.Verbose);
        }

        /// <summary>
        /// Shows SimpleTcp notices as tray balloons, mapping their type to the matching icon and
        /// any unknown type to None.
        /// </summary>
        private void TcpNotifier(string msg, SimpleTcp.NotifierMessageType msgType)
        {
            ToolTipIcon ti;
            switch (msgType)
            {
                case SimpleTcp.NotifierMessageType.Error: ti = ToolTipIcon.Error; break;
                case SimpleTcp.NotifierMessageType.Info: ti = ToolTipIcon.Info; break;
                case SimpleTcp.NotifierMessageType.Warning: ti = ToolTipIcon.Warning; break;
                default: ti = ToolTipIcon.None; break;
            }

            ShowTrayBalloon(c_AppName, msg, ti);
        }

        // listener thread routine for TCP interface
        private void Listener()
        {
            // Thread body: builds a fresh SimpleTcp client, wires its log, notify and message
            // callbacks, and blocks in ConnectedListener until it returns or throws; the finally
            // block always disposes the client so a restart starts clean.
            try
            {
                // Drops any client left from an earlier thread before a new one is created.
                if (c_SmpTcp != null)
                {
                    c_SmpTcp.Dispose();
                    c_SmpTcp = null;
                }

                c_SmpTcp = new SimpleTcp();

                c_SmpTcp.LoggingHandler = new SimpleTcp.Logger(TcpLogger);
                c_SmpTcp.NotifierHandler = new SimpleTcp.Notifier(TcpNotifier);

                // Blocks for the life of the connection; a normal return or any exception ends the
                // thread, and the timer sees that through IsAlive.
                c_SmpTcp.ConnectedListener(c_Conf.BrokerAddress, c_Conf.BrokerPort, new SimpleTcp.MessageHandler(HandleRequest));
            }
            catch (RemotingException)
            {
                // this happens when scheduler crashes/is killed, just hara kiri ourselves
                return;
            }
            catch (ThreadAbortException)
            {
                // Abort is used both at shutdown and, in principle, for restarts, so the log entry
                // is skipped when the form is closing.
                if (c_AppClosing == false)
                    Logger.Log("Listener thread aborted, probably shutting down or restarting receiver.", LogLevel.Debug);
                return;
            }
            catch (Exception e)
            {
                // Other failures are logged at Brief level, unless the application is closing, and
                // the timer then restarts the thread.
                if (c_AppClosing == false)
                    Logger.Log("Listener thread fatal error: " + e.ToString(), LogLevel.Brief);
                return;
            }
            finally
            {
                // close connection, get ready for restart
                if (c_SmpTcp != null)
                {
                    // Runs on every exit, so the timer's restart path always finds c_SmpTcp null
                    // or freshly replaced.
                    c_SmpTcp.Dispose();
                    c_SmpTcp = null;
                }
            }
        }
        

        /// <summary>
        /// Runs the configured filter program with the event XML on standard input and returns its
        /// standard output. A missing configuration or a nonzero exit code gives a "|~e...|"
        /// string, which the timer treats as a rejection with an error balloon.
        /// </summary>
        private string FilterEvent(string eventXml, string signerIvorn)
        {
            // The "~e" prefix makes the caller show this rejection with the Error icon.
            if (c_Conf.FilterExecutable == "")
                return "|~eVOEvent filter not configured! This event will be discarded|";

            Process p = new Process();
            string command;

            // The program is looked up first in ReceiverData, then in the Windows system32 folder.
            if (File.Exists(Path.Combine(c_RcvrDataPath, c_Conf.FilterExecutable)))
                p.StartInfo.FileName = Path.Combine(c_RcvrDataPath, c_Conf.FilterExecutable);
            else if (File.Exists(Environment.GetEnvironmentVariable("SystemRoot") + "\\system32\\" + c_Conf.FilterExecutable))
                p.StartInfo.FileName = Environment.GetEnvironmentVariable("SystemRoot") + "\\system32\\" + c_Conf.FilterExecutable;

            command = "";
            // A cscript command gets //NoLogo so its banner does not mix with the filter's output.
            if (c_Conf.FilterExecutable.ToLower().StartsWith("cscript"))
                command += "//NoLogo ";

            // Example: arguments "filter.js" with type codes "GRB" give //NoLogo filter.js
            // "/ftypes:GRB" "/rxdata:<data path>" "/signer:<ivorn>"; quotes are removed from the
            // signer so it cannot close its quoted argument.
            p.StartInfo.Arguments = command
                                    + c_Conf.FilterArguments
                                    + " \"/ftypes:" + c_Conf.FilterTypeCodes + "\" "
                                    + " \"/rxdata:" + c_RcvrDataPath + "\" "
                                    + " \"/signer:" + (signerIvorn ?? "").Replace("\"", "") + "\"";
            // Starts in ReceiverData so the filter can open relative files there.
            p.StartInfo.WorkingDirectory = c_RcvrDataPath;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            // Standard input, output and error are all redirected, which requires UseShellExecute
            // to be false.
            p.Start();

            StreamWriter din = p.StandardInput;
            din.AutoFlush = true;
            StreamReader dout = p.StandardOutput;
            StreamReader derr = p.StandardError;

            // Closing input right after the write marks the end of the XML, so the filter can
            // finish reading.
            din.Write(eventXml);
            din.Close();

            // Output is read to its end before error, and both before WaitForExit; the call blocks
            // the timer until the filter finishes.
            string res = dout.ReadToEnd();
            string err = derr.ReadToEnd();

            p.WaitForExit();
            
            // On a nonzero exit code, standard error is included in the rejection message; on a
            // zero exit the raw output is returned even if it is empty.
            if (p.ExitCode != 0)
            {
                string err1 = "**Filter task exited with error status " + p.ExitCode.ToString() + ": " + err;
                dout.Close();
                derr.Close();
                p.Close();
                return "|~e" + err1 + "|";
            }

            // The caller trims this and splits it on "|".
            return res;
        }

        // Stops possible exceptions by backing an XML string back through an external process. This
        // will strip many XML tags that can cause exceptions even if they aren't part of any schema.
        private string PrePatchXML(string eventXml)
        {
            // With no patcher configured, the XML passes through unchanged.
            if (c_Conf.PatcherExecutable == "")
            {
                return eventXml;
            }

            Process p = new Process();
            string command;

            // Same lookup as the filter: ReceiverData first, then system32.
            if (File.Exists(Path.Combine(c_RcvrDataPath, c_Conf.PatcherExecutable)))
                p.StartInfo.FileName = Path.Combine(c_RcvrDataPath, c_Conf.PatcherExecutable);
            else if (File.Exists(Environment.GetEnvironmentVariable("SystemRoot") + "\\system32\\" + c_Conf.PatcherExecutable))
                p.StartInfo.FileName = Environment.GetEnvironmentVariable("SystemRoot") + "\\system32\\" + c_Conf.PatcherExecutable;

            command = "";
            if (c_Conf.PatcherExecutable.ToLower().StartsWith("cscript"))
                command += "//NoLogo ";

            // Unlike the filter, the patcher gets only its configured arguments and no extra
            // switches.
            p.StartInfo.Arguments = command
                                    + c_Conf.PatcherArguments;
            p.StartInfo.WorkingDirectory = c_RcvrDataPath;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.Start();

            StreamWriter din = p.StandardInput;
            din.AutoFlush = true;
            StreamReader dout = p.StandardOutput;
            StreamReader derr = p.StandardError;

            din.Write(eventXml);
            din.Close();

            string res = dout.ReadToEnd();
            string err1 = derr.ReadToEnd();

            p.WaitForExit();
            // A nonzero exit is logged and shown, and "" is returned, so the timer parses nothing
            // on this tick and the event is lost.
            if (p.ExitCode != 0)
            {
                string err = "**Pre-patcher task exited with error status " + p.ExitCode.ToString() + ": " + err1;
                Logger.Log("**" + err, LogLevel.Brief);
                ShowTrayBalloon(c_AppName, err, ToolTipIcon.Warning);
                dout.Close();
                derr.Close();
                p.Close();
                // The caller sees "" the same way as a tick with no message.
                return "";
            }

            return res;
        }

        // convert from RA/DEC/TOPO to RA/DEC/J2000
        private void GetTargetCoordinates(VOEvent VO, Observation O)
        {
            // Sets the observation's RA (hours) and Dec (degrees) from the event. The event values
            // are used as given unless the position is topocentric and a non-geocentric
            // observatory site is supplied; in that case the position is iterated to an
            // astrometric one for that site.
            ObservationLocation VOobsLoc = VO.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservationLocation;

            // guess co-ordinate system from 'coord_system_id="..."' attribute
            string coordSysName = null;

            // The system name comes from the coordinate-system element ID or, failing that, from
            // the coordinates' coord_system_id attribute.
            if (VOobsLoc.AstroCoordSystem.IsValidId)
                coordSysName = VOobsLoc.AstroCoordSystem.Id.ToString();
            else if (VOobsLoc.AstroCoords.IsValidCoord_system_id)
                coordSysName = VOobsLoc.AstroCoords.Coord_system_id.ToString();

            // get astrometric coords from VO message
            double astroRA = VOobsLoc.AstroCoords.Position2D.Value2.C1 / 15.0;
            // RA is converted from degrees to hours by dividing by 15, as the observation and the
            // NOVAS star type take hours.
            double astroDec = VOobsLoc.AstroCoords.Position2D.Value2.C2;

            // With no system name at all, the position is used as given.
            if (coordSysName == null)
            {
                Logger.Log("** Event message missing coordinate system ID, assuming J2000.", LogLevel.Brief);
                O.RA = astroRA;
                O.Dec = astroDec;
                return;
            }


            // Only names containing "TOPO" are converted; any other name is used as given, with a
            // log warning when it does not contain "GEO" either.
            if (!coordSysName.Contains("TOPO"))
            {
                if (!coordSysName.Contains("GEO"))
                    Logger.Log("** Event message contained neither TOPO nor GEO coordinates, assuming J2000.", LogLevel.Brief);

                O.RA = astroRA;
                O.Dec = astroDec;
                return;
            }

            // A topocentric position needs the observatory's location to be converted back.
            ObservatoryLocation VOobsvLoc = VO.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservatoryLocation;

            if (VOobsvLoc == null)
            {
                Logger.Log("** Event message contained TOPO coordinates but lat/long/elev missing, use coords as is.", LogLevel.Brief);
                O.RA = astroRA;
                O.Dec = astroDec;
                return;
            }

            coordSysName = null;
            // The observatory's coordinate-system name is found the same way, with an extra null
            // check on its coordinates.
            if (VOobsvLoc.AstroCoordSystem.IsValidId)
                coordSysName = VOobsvLoc.AstroCoordSystem.Id.ToString();
            else if (VOobsvLoc.AstroCoords != null && VOobsvLoc.AstroCoords.IsValidCoord_system_id)
                coordSysName = VOobsvLoc.AstroCoords.Coord_system_id.ToString();

            // a geocentric observatory, or one without a coordinate system ID, means the RA/DEC is used as is
            if (coordSysName == null || coordSysName.StartsWith("GEO"))
            {
                Logger.Log("** Observatory " + coordSysName + ", assuming J2000.", LogLevel.Brief);
                O.RA = astroRA;
                O.Dec = astroDec;
                return;
            }

            // if we haven't reason to quit, use the provided site
            Value3 site3d = VOobsvLoc.AstroCoords.Position3D.Value3;
            // The site takes latitude, longitude and height from the observatory's 3-D position
            // components C1, C2 and C3.
            site lsite = new site();
            lsite.Latitude = site3d.C1;
            lsite.Longitude = site3d.C2;
            lsite.Height = site3d.C3;

            // convert to Julian (in UT timescale!!!)
            double jd = DateUtcToJulian(c_Sch.ClockUtcNow);

            // cook up postion vector and calculate astrometric position
            star atPos = new star();
            // The given position is treated as a catalog position to get the target vector that
            // the iteration aims for.
            atPos.RightAscension = astroRA;
            atPos.Declination = astroDec;
            PositionVector astPos = atPos.GetAstrometricPosition(jd);

            // iterative technique

            // cook up a ref pos
            star refPos = new star();
            refPos.RightAscension = astroRA;
            refPos.Declination = astroDec;
            int iters;
            // Up to four passes: compute where the current guess would appear topocentrically,
            // stop if that is close enough to the given position, otherwise move the guess by the
            // vector difference and try again.
            for (iters = 0; iters < 4; iters++)
            {
                // Check current observed position:
                PositionVector obsPos = refPos.GetTopocentricPosition(jd, lsite, false);

                // _sphDist returns degrees, so the tolerance is 2.778e-05 degrees of separation.
                if (_sphDist(atPos.RightAscension, atPos.Declination, obsPos.RightAscension, obsPos.Declination) < 2.778e-05)
                {
                    break;   // to exit the loop
                }

                // Calculate improved observed position:
                double deltaX = astPos.x - obsPos.x;
                double deltaY = astPos.y - obsPos.y;
                double deltaZ = astPos.z - obsPos.z;

                // Adds the x/y/z difference to the guess's astrometric vector, then reads the new
                // RA/Dec back from the shifted vector.
                PositionVector trialPos = refPos.GetAstrometricPosition(jd);

                trialPos.x += deltaX;
                trialPos.y += deltaY;
                trialPos.z += deltaZ;
                refPos.RightAscension = trialPos.RightAscension;
                refPos.Declination = trialPos.Declination;
            }

            // iters reaches 4 only when no pass met the tolerance, and in that case the position
            // is used as given.
            if (iters >= 4)
            {
                Logger.Log("** Topo to J2000 failed, using topo coords as is.", LogLevel.Brief);

                O.RA = astroRA;
                O.Dec = astroDec;
                return;
            }

            // convert from JNow to J2000
            O.RA = refPos.RightAscension;
            O.Dec = refPos.Declination;
            return;
        }

        /// <summary>
        /// Julian date from a UTC DateTime, found by counting ticks from the epoch whose JD is
        /// 2451544.5.
        /// </summary>
        private double DateUtcToJulian(DateTime dt)
        {
            // ticks since 2000-01-01 00:00
            double ticks = (double)(dt.Ticks - 630822816000000000L);
            // 864000000000 ticks make one day (10^7 per second times 86400); example: 1.5 days
            // after the epoch gives 2451546.0.
            return 2451544.5 + (ticks / 864000000000.0);
        }

        /// <summary>
        /// Unit vector for RA a and Dec d in radians: (cos a cos d, sin a cos d, sin d).
        /// </summary>
        private double[] _equ2usr(double a, double d)
        {
            double[] pnt = new double[3];
            double cosd = Math.Cos(d);

            pnt[0] = Math.Cos(a) * cosd;
            pnt[1] = Math.Sin(a) * cosd;
            pnt[2] = Math.Sin(d);

            return pnt;
        }

        /// <summary>
        /// Angular separation in degrees between two positions given as RA in hours and Dec in
        /// degrees. It uses the chord between unit vectors: a quarter of the squared chord is
        /// sin²(θ/2), and atan2 of its root against the root of the remainder gives θ/2.
        /// </summary>
        private double _sphDist(double a1, double d1, double a2, double d2)
        {
            double t, chord;
            double ra1, ra2;
            double radConv = DEGRAD;

            // convert to radians
            ra1 = 15.0 * radConv * a1;
            // RA in hours times 15 gives degrees, which DEGRAD then turns into radians.
            ra2 = 15.0 * radConv * a2;
            double dec1 = radConv * d1;
            double dec2 = radConv * d2;

            double[] p1 = _equ2usr(ra1, dec1);
            double[] p2 = _equ2usr(ra2, dec2);

            // Example: RA 0h and 6h, both at Dec 0, give vectors (1,0,0) and (0,1,0), a squared
            // chord of 2, a quarter of 0.5, atan2(√0.5, √0.5) = 45°, doubled to 90°.
            chord = 0.0;

            for (int i = 0; i < 3; i++)
            {
                t = p1[i] - p2[i];
                chord = chord + t * t;
            }

            // Dividing by four turns the squared chord into the squared sine of half the angle.
            chord = chord / 4.0;
            t = 1.0 - chord;

            // Max(0, t) keeps rounding error from passing a tiny negative value to Sqrt when two
            // points are nearly opposite.
            return (RADDEG * 2.0 * Math.Atan2(Math.Sqrt(chord), Math.Sqrt(Math.Max(0, t))));
        }

        /// <summary>
        /// Opens the help file under the configured base path at the page named by Target.
        /// </summary>
        private void OpenHelp(string Target)
        {
            // The help file path is built from the configured base path, not from the program's
            // own folder.
            string path = "file://" + c_Conf.Path + "\\Help\\ACP Scheduler Help.chm";
            HelpNavigator nav;
            object obj = null;

            switch (Target.ToLower())
            {
                case "contents": nav = HelpNavigator.TableOfContents; break;
                case "index": nav = HelpNavigator.Index; break;
                // Find gets an empty search string as its parameter.
                case "search": nav = HelpNavigator.Find; obj = ""; break;
                default:
                    // An empty Target opens the table of contents; any other unknown value is
                    // passed to the help file as a topic name.
                    if (Target == "")
                    {
                        nav = HelpNavigator.TableOfContents;
                    }
                    else
                    {
                        nav = HelpNavigator.Topic;
                        obj = Target;
                    }
                    break;
            }

            Help.ShowHelp(this, path, nav, obj);
        }


        /// <summary>
        /// Shows a five-second balloon on the tray icon; the icon is hidden and shown again before
        /// each balloon.
        /// </summary>
        private void ShowTrayBalloon(string title, string message, ToolTipIcon icon)
        {
            ntiTray.Visible = false;
            ntiTray.Visible = true;
            ntiTray.ShowBalloonTip(5000, title, message, icon);
        }

        /// <summary>
        /// Create the menu for artificial event generation
        /// </summary>
        private void CreateFakeAlertMenu()
        {
            // One test submenu is built per FakeEventTemplate*.xml file in ReceiverData.
            string[] xmlFileEntries = Directory.GetFiles(c_RcvrDataPath, "FakeEventTemplate*.xml");

            // Without matching files the Generate Test Event menu stays empty.
            if (xmlFileEntries.Length == 0)   //  just avoid making menu items unless there are ACP/Faulkes. 
                return;                               //  could be report-able error

                // generate one menu item for each match
            for (int pad = 0; pad < xmlFileEntries.Length; pad++)
            {

                    // extract identifier from the file name
                string prefix = Path.GetFileNameWithoutExtension(xmlFileEntries[pad]).Substring(17, 3).ToUpper();

                    // menu item for observable object

                ToolStripMenuItem mnuGenObsItem = new ToolStripMenuItem();
                // The prefix is the three characters right after the 17-character
                // "FakeEventTemplate", upper-cased, so "FakeEventTemplateAbc.xml" gives "ABC"; a
                // name with fewer than three characters there makes Substring throw.
                mnuGenObsItem.Name = "mnuGenFake" + prefix + "NowObsItem";
                mnuGenObsItem.Tag = "OBS";
                mnuGenObsItem.Text = "Now and observable";
                mnuGenObsItem.Click += new System.EventHandler(mnuGenFake_Click);

                    // menu item for too low object
                ToolStripMenuItem mnuGenLowItem = new ToolStripMenuItem();
                mnuGenLowItem.Name = "mnuGenFake" + prefix + "NowLowItem";
                mnuGenLowItem.Tag = "LOW";
                mnuGenLowItem.Text = "Now but too low";
                mnuGenLowItem.Click += new System.EventHandler(mnuGenFake_Click);

                    // menu item for too old
                ToolStripMenuItem mnuGenOldItem = new ToolStripMenuItem();
                mnuGenOldItem.Name = "mnuGenFake" + prefix + "TooOldItem";
                mnuGenOldItem.Tag = "OLD";
                mnuGenOldItem.Text = "Too old";
                mnuGenOldItem.Click += new System.EventHandler(mnuGenFake_Click);

                    // menu item for group
                ToolStripMenuItem mnuGenItem = new ToolStripMenuItem();
                // The group item's Tag holds the prefix and each child's Tag the case type, which
                // is how mnuGenFake_Click finds both.
                mnuGenItem.Name = "mnuGenFake" + prefix;
                mnuGenItem.Tag = prefix;
                mnuGenItem.Text = prefix;
                mnuGenItem.DropDownItems.AddRange(new ToolStripItem[] { mnuGenObsItem, mnuGenLowItem, mnuGenOldItem });

                    // add this menu item to the common parent
                mnuGenFake.DropDownItems.Add(mnuGenItem);
            }
        }

        /// <summary>
        /// Releases the designer-created components (timer and tray icon), then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: creates the timer, tray icon, property grid, context menus and
        /// menu strip, wires their events, and starts the form minimized; the 1000 ms timer
        /// interval set here is overridden in MainForm_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tmrAlert = new System.Windows.Forms.Timer(this.components);
            this.ntiTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.propGrid = new System.Windows.Forms.PropertyGrid();
            this.ctxMenuTray = new System.Windows.Forms.ContextMenu();
            this.ctxMenuTrayRestore = new System.Windows.Forms.MenuItem();
            this.ctxMenuTrayExit = new System.Windows.Forms.MenuItem();
            this.ctxMenuGrid = new System.Windows.Forms.ContextMenu();
            this.ctxMenuGridResetDefaults = new System.Windows.Forms.MenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuControl = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuControlExitItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenFake = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrAlert
            // 
            this.tmrAlert.Interval = 1000;
            this.tmrAlert.Tick += new System.EventHandler(this.tmrAlert_Tick);
            // 
            // ntiTray
            // 
            this.ntiTray.Icon = ((System.Drawing.Icon)(resources.GetObject("ntiTray.Icon")));
            this.ntiTray.Text = "VOEvent Receiver";
            this.ntiTray.Visible = true;
            this.ntiTray.DoubleClick += new System.EventHandler(this.ctxMenuTrayRestore_Click);
            // 
            // propGrid
            // 
            this.propGrid.CommandsBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.propGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propGrid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propGrid.LineColor = System.Drawing.SystemColors.Control;
            this.propGrid.Location = new System.Drawing.Point(0, 24);
            this.propGrid.Name = "propGrid";
            this.propGrid.Size = new System.Drawing.Size(386, 489);
            this.propGrid.TabIndex = 1;
            this.propGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propGrid_PropertyValueChanged);
            // 
            // ctxMenuTray
            // 
            this.ctxMenuTray.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxMenuTrayRestore,
            this.ctxMenuTrayExit});
            // 
            // ctxMenuTrayRestore
            // 
            this.ctxMenuTrayRestore.Index = 0;
            this.ctxMenuTrayRestore.Text = "Restore VOEvent Receiver";
            this.ctxMenuTrayRestore.Click += new System.EventHandler(this.ctxMenuTrayRestore_Click);
            // 
            // ctxMenuTrayExit
            // 
            this.ctxMenuTrayExit.Index = 1;
            this.ctxMenuTrayExit.Text = "Exit VOEvent Receiver";
            this.ctxMenuTrayExit.Click += new System.EventHandler(this.ctxMenuTrayExit_Click);
            // 
            // ctxMenuGrid
            // 
            this.ctxMenuGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxMenuGridResetDefaults});
            // 
            // ctxMenuGridResetDefaults
            // 
            this.ctxMenuGridResetDefaults.Index = 0;
            this.ctxMenuGridResetDefaults.Text = "Reset all to defaults";
            this.ctxMenuGridResetDefaults.Click += new System.EventHandler(this.ctxMenuGridResetDefaults_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.Window;
            this.menuStrip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuControl,
            this.mnuGenFake,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(386, 24);
            this.menuStrip.TabIndex = 2;
            // 
            // mnuControl
            // 
            this.mnuControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuControlExitItem});
            this.mnuControl.Name = "mnuControl";
            this.mnuControl.Size = new System.Drawing.Size(58, 20);
            this.mnuControl.Text = "Control";
            // 
            // mnuControlExitItem
            // 
            this.mnuControlExitItem.Name = "mnuControlExitItem";
            this.mnuControlExitItem.Size = new System.Drawing.Size(94, 22);
            this.mnuControlExitItem.Text = "Exit";
            this.mnuControlExitItem.Click += new System.EventHandler(this.mnuControlExitItem_Click);
            // 
            // mnuGenFake
            // 
            this.mnuGenFake.Name = "mnuGenFake";
            this.mnuGenFake.Size = new System.Drawing.Size(135, 20);
            this.mnuGenFake.Text = "Generate Test Event";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpContents,
            this.mnuHelpIndex,
            this.mnuHelpSearch,
            this.toolStripMenuItem1,
            this.mnuHelpAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.Name = "mnuHelpContents";
            this.mnuHelpContents.Size = new System.Drawing.Size(211, 22);
            this.mnuHelpContents.Text = "Contents";
            this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
            // 
            // mnuHelpIndex
            // 
            this.mnuHelpIndex.Name = "mnuHelpIndex";
            this.mnuHelpIndex.Size = new System.Drawing.Size(211, 22);
            this.mnuHelpIndex.Text = "Index";
            this.mnuHelpIndex.Click += new System.EventHandler(this.mnuHelpIndex_Click);
            // 
            // mnuHelpSearch
            // 
            this.mnuHelpSearch.Name = "mnuHelpSearch";
            this.mnuHelpSearch.Size = new System.Drawing.Size(211, 22);
            this.mnuHelpSearch.Text = "Search...";
            this.mnuHelpSearch.Click += new System.EventHandler(this.mnuHelpSearch_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(208, 6);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(211, 22);
            this.mnuHelpAbout.Text = "About VOEvent Receiver";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(386, 513);
            this.Controls.Add(this.propGrid);
            this.Controls.Add(this.menuStrip);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "ACP Expert VOEvent Receiver";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
