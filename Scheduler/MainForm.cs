using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
    /// <summary>
    /// The Scheduler's window: it runs the engine (and the HTTP command receiver) on worker
    /// threads, shows the sky condition and the engine's tray notices, and stops the engine on exit.
    /// </summary>
    public class MainForm : Form
    {
        private readonly bool m_SimOnly;
        private readonly NotifyIcon m_Tray = new NotifyIcon();
        private readonly Label m_lblSky = new Label();
        private Thread m_Engine, m_Http;

        public MainForm(string[] args)
        {
            // "/simulate" (or -simulate) on the command line: run on the simulator only
            m_SimOnly = Array.Exists(args, a => a.TrimStart('/', '-').ToLower() == "simulate");
            Text = "Scheduler";
            ClientSize = new Size(260, 40);
            m_lblSky.Text = "Sky: unknown";
            m_lblSky.Dock = DockStyle.Fill;
            m_lblSky.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(m_lblSky);
            m_Tray.Icon = SystemIcons.Application;
            m_Tray.Text = "Scheduler";
            m_Tray.Visible = true;
        }

        public bool SimulationOnlyOption { get { return m_SimOnly; } }

        public void ForceSimulatorSequencer()
        {
            Engine.SequencerType = Engine.SequencerValue.Simulator;
        }

        public SkyConditionValue Sky
        {
            set { BeginInvoke((MethodInvoker)delegate { m_lblSky.Text = "Sky: " + value; }); }
        }

        public void PopTrayBalloon(string msg, ToolTipIcon icon)
        {
            BeginInvoke((MethodInvoker)delegate { m_Tray.ShowBalloonTip(5000, "Scheduler", msg, icon); });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Engine.TheMainForm = this;
            // The remoting service of the Browser and the VOEvent receiver (they pass callbacks: full filter level)
            BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
            provider.TypeFilterLevel = TypeFilterLevel.Full;
            IDictionary props = new Hashtable();
            props["portName"] = "ACPSchedulerIpc";
            props["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
            ChannelServices.RegisterChannel(new IpcChannel(props, null, provider), false);
            RemotingServices.Marshal(new SchedulerRemoteServer(this), "SchedulerRemote");
            m_Engine = new Thread(Engine.Run);
            m_Engine.Name = "Dispatcher";
            m_Engine.Start();
            // The receiver takes its port from the settings, which the engine loads first
            m_Http = new Thread(delegate()
            {
                while (Engine.Status == Engine.StatusValue.Startup) Thread.Sleep(500);
                HttpServer.RunReceiver();
            });
            m_Http.IsBackground = true;
            m_Http.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            HttpServer.StopReceiver();
            m_Http.Interrupt();
            // The engine catches the interrupt, tidies up and closes its log
            m_Engine.Interrupt();
            while (!m_Engine.Join(100))
                Application.DoEvents();
            m_Tray.Dispose();
            base.OnFormClosed(e);
        }
    }
}
