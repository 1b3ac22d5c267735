using System;

namespace ALRINO.Scheduler
{
	public delegate void DatabaseChangeEventHandler(object sender, Database.ChangeEventArgs e);

	#region ISchedulerRemote interface description
	public interface ISchedulerRemote
	{
		// subscribe to this event to be updated when the Scheduler database changes
		event DatabaseChangeEventHandler OnDatabaseChange;

		// subscribe to this event to be updated when SchedulerPlan objects complete
		event DatabaseChangeEventHandler OnPlanCompletion;

		bool DispatcherEnabled { get; }
		DateTime ClockUtcNow { get; }

		string WebDocRoot { get; }
		string WebUrlBase { get; }

		double ObservatoryLatitude { get; }
		double ObservatoryLongitude { get; }
		double ObservatoryElevation { get; }
		bool IsObservable(double RA, double Dec, System.DateTime UtcDate);
		void AltAzToRaDec(double Alt, double Az, DateTime UtcDate, out double RA, out double Dec);

		void InterruptDispatcher(bool StopRunningPlans);

		void PopTrayBalloon(string title, string msg, System.Windows.Forms.ToolTipIcon icon);
		void Log(string message);

		void SendEmail(string subj, string msg);
		void SendEmail(string subj, string msg, string addr);

		float GetHorizon(double az);
	}
	#endregion
}
