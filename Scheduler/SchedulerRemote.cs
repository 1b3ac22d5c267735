using System;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
    /// <summary>
    /// The Scheduler's remoting service (ipc://ACPSchedulerIpc/SchedulerRemote) for the Browser and
    /// the VOEvent receiver: hands each call on to the engine, and passes the engine's database
    /// change and plan completion events on to the subscribers.
    /// </summary>
    public class SchedulerRemoteServer : MarshalByRefObject, ISchedulerRemote
    {
        private readonly MainForm m_Form;

        public event DatabaseChangeEventHandler OnDatabaseChange;
        public event DatabaseChangeEventHandler OnPlanCompletion;

        public SchedulerRemoteServer(MainForm form)
        {
            m_Form = form;
            Engine.OnEngineDatabaseChange += delegate(object s, Database.ChangeEventArgs e) { Raise(OnDatabaseChange, e); };
            Engine.OnEnginePlanCompletion += delegate(object s, Database.ChangeEventArgs e) { Raise(OnPlanCompletion, e); };
        }

        // One instance serves for the Scheduler's life
        public override object InitializeLifetimeService() { return null; }

        // Each subscriber in turn; one that has gone away is dropped, so that the others and the
        // engine (whose database call raised the event) go on
        private void Raise(DatabaseChangeEventHandler evt, Database.ChangeEventArgs e)
        {
            if (evt == null) return;
            foreach (DatabaseChangeEventHandler d in evt.GetInvocationList())
            {
                try { d(this, e); }
                catch (Exception)
                {
                    OnDatabaseChange -= d;
                    OnPlanCompletion -= d;
                }
            }
        }

        public bool DispatcherEnabled { get { return Engine.Enabled; } }
        public DateTime ClockUtcNow { get { return Clock.UtcNow; } }

        public string WebDocRoot { get { return Engine.Sequencer.WebDocRoot; } }
        public string WebUrlBase { get { return Engine.Sequencer.WebUrlBase; } }

        public double ObservatoryLatitude { get { return ObsSite.Latitude; } }
        public double ObservatoryLongitude { get { return ObsSite.Longitude; } }
        public double ObservatoryElevation { get { return ObsSite.Elevation; } }

        public bool IsObservable(double RA, double Dec, DateTime UtcDate)
        {
            return Engine.Sequencer.CheckLimits(RA, Dec, UtcDate) == Engine.LimitType.None;
        }

        public void AltAzToRaDec(double Alt, double Az, DateTime UtcDate, out double RA, out double Dec)
        {
            double ha;
            SkyMath.HorToZeq(Az, Alt, out ha, out Dec);
            RA = SkyMath.RightAscension(ha, SkyMath.DateUtcToLst(UtcDate));
        }

        public void InterruptDispatcher(bool StopRunningPlans) { Engine.InterruptDispatcher(StopRunningPlans); }

        public void PopTrayBalloon(string title, string msg, ToolTipIcon icon) { m_Form.PopTrayBalloon(title + ": " + msg, icon); }

        public void Log(string message) { Logger.Log(message, LogLevel.Brief); }

        public void SendEmail(string subj, string msg) { Engine.SendEmail(subj, msg); }
        public void SendEmail(string subj, string msg, string addr) { Engine.SendEmail(subj, msg, addr); }

        public float GetHorizon(double az) { return Engine.Sequencer.GetHorizon(az); }
    }
}
