/*
 * Sets out what the engine needs from an observatory sequencer. It needs read-only site, mount and
 * timing figures, which are also used to load constraint plug-ins. It also needs the actions that
 * attach, acquire data, take flats and calibration frames, focus, run the dome, start up, shut
 * down and send notices.
 */
using System;
using ALRINO.Scheduler;

namespace ALRINO.SequencerInterface
{
    /// <summary>
    /// What the dispatcher asks of an observatory sequencer (ACP or the simulator).
    /// </summary>
    public interface ISequencer
    {
        double Latitude { get; }
        double Longitude { get; }
        double Elevation { get; }
        string ObservatoryName { get; }
        AlignModeType AlignMode { get; }
        double TiltUpLimit { get; }
        double MinimumElevation { get; }
        double PABias { get; }
        bool Busy { get; }
        bool WeatherSafe { get; }
        bool ScopeConnected { get; }
        double CurrentRA { get; }
        double CurrentDec { get; }
        bool DomeAvailable { get; }
        bool DomeOpen { get; }
        DateTime LastAfTime { get; }
        /// <summary>
        /// Set-only: the engine pushes its own status to the sequencer.
        /// </summary>
        Engine.StatusValue DispatcherStatus { set; }
        bool DispatcherEnabled { get; set; }
        string WebDocRoot { get; }
        string WebUrlBase { get; }
        float SlewRate { get; }
        int ImagerDownloadTime { get; }
        int FilterSwitchTime { get; }
        int GuiderStartTime { get; }
        int MinUnguidedExposure { get; }
        int PostProcTime { get; }
        int AutoFocusTime { get; }
        int SlewSettleTime { get; }
        int GermanFlipTime { get; }
        bool AutoFlatConfig { get; }
        double SkyFlatHiSun { get; }
        double SkyFlatLoSun { get; }
        bool ScreenFlats { get; }
        /// <summary>
        /// Set-only, like DispatcherStatus.
        /// </summary>
        bool FunctionTestMode { set; }

        int SlewTime(double RA, double Dec, double PA);
        /// <summary>
        /// Callers treat LimitType.None as observable; any other value means a limit blocks the
        /// target at tUtc.
        /// </summary>
        Engine.LimitType CheckLimits(double RA, double Dec, DateTime tUtc);
        float GetHorizon(double az);
        /// <summary>
        /// Reports whether the sequencer could be attached.
        /// </summary>
        bool Attach();
        void Release();
        /// <summary>
        /// The outcome of one observation comes back as an AcquisitionStatus rather than as an
        /// exception.
        /// </summary>
        Engine.AcquisitionStatus AcquireData(Observation Obs);
        bool AbortRequest();
        void DoAutoFlats(bool isDawn);
        void DoAutoFocus();
        void DoCalFrames();
        bool DoStartup();
        bool DoShutdown();
        bool OpenDome();
        void CloseDome();
        void ConnectWeather();
        void SlewToAltAz(double Alt, double Az);
        void AlarmGNS(string Message);
        void IdleGNS(string Message);
        void NotifyGNS(string Message, int Timeout);
    }
}
