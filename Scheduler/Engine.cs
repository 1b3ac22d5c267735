/*
 * Runs the observatory dispatcher as a class made only of static members. Run loads settings from
 * the registry and the XML profile, opens the database, then loops: it waits while disabled and
 * rebuilds the sequencer after a switch, does twilight flats, calibration frames, startup and
 * shutdown according to sun position, weather and settings, and runs schedule passes at night.
 * Each pass (DoSchedulePass) fails or finishes stale running plans. It then filters pending plans
 * by time, constraints, sequencer limits and clashes, scores the survivors with the weighted
 * Efficiency sum and drives the chosen observation set by set through the attached ISequencer. All
 * run state lives in static fields shared with the UI thread and an email thread, with
 * s_InterruptLock and s_TestLock guarding the parts those threads touch. Outcomes are written back
 * to Plan, Observation and Image records, logged, and optionally emailed.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;				// For Thread
using System.Windows.Forms;			// For MessageBox
using System.Net.Mail;
using Microsoft.Win32;
using ALRINO;

namespace ALRINO.Scheduler
{
    /// <summary>
    /// Every piece of scheduler state is a static field declared near the end of the class, so Run
    /// on the dispatcher thread, the UI thread calling the public properties and test methods, and
    /// the email worker thread all share one copy of it.
    /// </summary>
    public class Engine
    {

        // Fixed Parameters ---------
        public const float STD_PRIORITY_WEIGHT = 1.0f;
        public const float STD_SLEWDIST_WEIGHT = 0.30f;
        public const float STD_MERIDIAN_WEIGHT = 0.30f;
        public const float STD_RETRY_WEIGHT = 0.20f;
        public const float STD_OBSCOND_WEIGHT = 0.40f;
        public const float STD_PROJCOMPL_WEIGHT = 1.0f;

        /// <summary>
        /// The standard modes differ only in these two weights. PreferMeridian scores a plan by its
        /// altitude relative to its transit altitude (W[1]), and PreferWest scores it by how little
        /// time it has left (W[5]), each mode leaving the other weight at zero.
        /// </summary>
        public const float PREFMER_TRANSIT_WEIGHT = 0.7f;
        public const float PREFMER_LATENESS_WEIGHT = 0f;

        public const float PREFWEST_TRANSIT_WEIGHT = 0f;
        public const float PREFWEST_LATENESS_WEIGHT = 0.7f;
        // --------------------------

        // Expected limit types
        public enum LimitType : int { None = 0, Horizon, HardLimit };
        // various statuses of acquisition return
        public enum AcquisitionStatus : int { Success = 0, Interrupted, AcquireFailure, WeatherFailure, SequencerFailure, InstrumentFailure };

        /// <summary>
        /// Value published through Status to the UI and, while a sequencer is attached, to the
        /// sequencer's DispatcherStatus. Run and the helper methods set it as they move between
        /// phases, and Dead is set once the Run loop has exited.
        /// </summary>
        public enum StatusValue : int
        {
            Sleeping, Scheduling, Observing, Dead, Startup, Disabled,
            Opening, Closing, DuskFlats, DawnFlats, DawnCalFrames, AutoFocus, Shutdown
        };

        /// <summary>
        /// None is the starting value and is ignored by the SequencerType setter, so it can never
        /// trigger a sequencer rebuild; LoadXmlProfile replaces it with the stored type.
        /// </summary>
        public enum SequencerValue : int { None, Simulator, ACP };

        /// <summary>
        /// Chooses which weight set the Mode setter loads into W; Custom reads every weight from
        /// the profile.
        /// </summary>
        public enum EfficiencyMode : int { PreferMeridian, PreferWest, Custom };

        /// <summary>
        /// LoadXmlProfile parses the profile's "transport security" text by enum name.
        /// SendEmailWorker turns TLS and SSL3 on with EnableSsl and the matching protocol, and uses
        /// a plain connection for anything else.
        /// </summary>
        public enum EmailTransportTypes : int { TLS=0, SSL3=1, None=2 };

        /// <summary>
        /// Opened in Run. It is connected twice, first with ConnectNoConstraints so
        /// Constraints.LoadConstraints can read from it, then disconnected and connected normally.
        /// </summary>
        private static Database s_DB;
        /// <summary>
        /// The handler delegates are kept in fields so the same instances can be unsubscribed from
        /// s_DB in Run's exit path before the database is disconnected.
        /// </summary>
        private static Database.ChangeEventHandler s_DbChgEvtHdlr;
        private static Database.ChangeEventHandler s_PlanComplEvtHdlr;

        /// <summary>
        /// Settings store built in Run from License.ProfilePath. The setters below write straight
        /// through to it, so it must exist before any of them is used.
        /// </summary>
        private static Profile.Xml s_Profile;
        /// <summary>
        /// Directory of the entry assembly with the trailing scheduler bin folder, or just the file
        /// name, removed. It is the working directory and one search location for the operator
        /// intervention tool.
        /// </summary>
        private static string s_Path;
        /// <summary>
        /// Install directory read from the registry, or seeded there from s_Path, kept without a
        /// trailing backslash.
        /// </summary>
        private static string s_InstallPath;

        private static EfficiencyMode s_EffMode;

        /// <summary>
        /// Seconds between real polls of the weather driver in WeatherSafe; reads inside that
        /// window return the cached s_prevWeatherSafe without touching the driver.
        /// </summary>
        private const int WEATHER_POLL_INTERVAL = 5;

        // periodic autofocus intervals
        private static int[] s_AFIntvArray;

        // E-Mail
        private static Thread s_EmailThread = null;
        /// <summary>
        /// Email settings loaded by LoadXmlProfile and read by SendEmailWorker on its own thread.
        /// </summary>
        private static string s_EmailToAddress;
        private static string s_EmailFromAddress;
        private static string s_EmailSmtpServer;
        private static EmailTransportTypes s_EmailTransportSecurity;
        private static string s_EmailUsername;
        private static string s_EmailPassword;
        /// <summary>
        /// Subject and body handed from SendEmail to SendEmailWorker through these fields.
        /// SendEmail waits for any previous worker before overwriting them, so two messages never
        /// share them.
        /// </summary>
        private static string s_EmailSubj;
        private static string s_EmailMsg;

        // Random-number generator
        private static Random s_Random;

        // update available?
        private static bool s_UpdateAvailable = false;


        private Engine() {}  // nothing can create us due to this

        /// <summary>
        /// While a sequencer is attached, its DispatcherEnabled flag wins and is copied into
        /// s_Enabled, so enabling or disabling from the sequencer side is seen on the next read.
        /// With no attached sequencer the cached value is returned.
        /// </summary>
        public static bool Enabled
        {
            get
            {
                // Follow the sequencer's dispatcher state
                if (s_Sequencer != null && s_SequencerAttached)
                {
                    bool newState = s_Sequencer.DispatcherEnabled;
                    if (s_Enabled != newState)
                    {
                        s_Enabled = newState;
                    }
                }
                return s_Enabled;
            }
            // Writes both the sequencer's flag (when attached) and the cache, so a later read
            // returns the same value even after the sequencer has been released.
            set { if (s_Sequencer != null && s_SequencerAttached) s_Sequencer.DispatcherEnabled=value; s_Enabled = value; }
        }

        // Find out if the scheduler is the scheduling or observing or dead
        // NOTE: this is called by a thread other than the one in which we are
        // running, in most cases
        public static StatusValue Status
        {
            // The setter mirrors each status to the sequencer while one is attached. Run writes
            // s_Status directly on an unresponsive-sequencer exit so that the sequencer is not
            // called again.
            get { return s_Status; }
            set { s_Status = value; if (s_Sequencer != null && s_SequencerAttached) s_Sequencer.DispatcherStatus = s_Status; }
        }

        /// <summary>
        /// Loaded from "start in unsafe wx". When true, the evening startup runs even in unsafe
        /// weather, with DoStartupIf told not to open the dome.
        /// </summary>
        public static bool StartInUnsafeWx
        {
            get { return s_StartInUnsafeWx; }
        }

        /// <summary>
        /// When true, dispatching ignores the sun: the dusk and dawn branches in Run are skipped
        /// and schedule passes run in daylight. Run saves the value to the profile on exit.
        /// </summary>
        public static bool DayNight
        {
            get { return s_DayNight; }
            set { s_DayNight = value; }
        }

        public static Profile.Xml Profile { get { return s_Profile; } }

        public static string Path { get { return s_Path; } }
        public static string InstallPath { get { return s_InstallPath; } }

        public static Database Database { get { return s_DB; } }

        /// <summary>
        /// Counted once in Run from s_DB.Users(), and also reported by CheckForUpdate.
        /// </summary>
        public static int UserCount { get { return s_UserCount; } }

        public static int HttpCommandPort { get { return s_httpCommandPort; } }

        /// <summary>
        /// Must be set before Run starts, because the dispatcher and its helpers call
        /// PopTrayBalloon, SimulationOnlyOption, ForceSimulatorSequencer and Sky on this form
        /// throughout.
        /// </summary>
        public static MainForm TheMainForm
        {
            set { s_frmMain = value; }
        }

        /// <summary>
        /// True only while AcquireData runs inside DoSchedulePass; InterruptDispatcher polls it to
        /// learn when an abort has taken effect.
        /// </summary>
        public static bool SequencerBusy { get { return s_SequencerBusy; } }

        public static bool SequencerAttached { get { return s_SequencerAttached; } }

        public static bool UpdateAvailable { get { return s_UpdateAvailable; } }

        /// <summary>
        /// Setting a new type only raises s_SequencerSwitched and replaces the sky-condition
        /// object. The old sequencer is released and the new one built and attached by Run's
        /// disabled loop, so a switch takes effect only while the dispatcher is disabled.
        /// </summary>
        public static SequencerValue SequencerType
        {
            get { return s_SequencerType; }
            set  // resetting to the same seq type doesn't count as switch
            {
                // Ignoring None and the current type keeps a redundant assignment from forcing a
                // detach and reattach.
                if (value == SequencerValue.None || value == s_SequencerType)
                    return;

                s_SequencerType = value;

                s_SequencerSwitched = true;

                // This prevents us from freezing if an old skyserver site
                // is no longer online
                s_SkyServer = new SkyCondition();
            }
        }

        public static ISequencer Sequencer { get { return s_Sequencer; } }

        public static bool EmailEnabled {
            get { return s_EnableEmail; }
        }

        /// <summary>
        /// Setting the mode saves it and reloads the nine weights W[0] to W[8] used by Efficiency,
        /// which sums W[i] times its term E[i]. The standard modes take the fixed transit and
        /// lateness weights and zero the highest-altitude weight W[6], while Custom reads every
        /// weight, W[6] included, from "custom ..." keys.
        /// </summary>
        public static EfficiencyMode Mode
        {
            get { return s_EffMode; }
            set
            {
                s_EffMode = value;
                // Saved as an int so Run can cast it back to EfficiencyMode at the next startup.
                s_Profile.SetValue(s_effSectName, "mode", (int)value);
                switch (s_EffMode)
                {
                    case EfficiencyMode.PreferMeridian:
                        W[0] = s_Profile.GetValue(s_effSectName, "std priority", STD_PRIORITY_WEIGHT);
                        W[1] = PREFMER_TRANSIT_WEIGHT;
                        W[2] = s_Profile.GetValue(s_effSectName, "std slew distance", STD_SLEWDIST_WEIGHT);
                        W[3] = s_Profile.GetValue(s_effSectName, "std retry count", STD_RETRY_WEIGHT);
                        W[4] = s_Profile.GetValue(s_effSectName, "std meridian crossing", STD_MERIDIAN_WEIGHT);
                        W[5] = PREFMER_LATENESS_WEIGHT;
                        // W[6] is non-zero only in Custom mode; Efficiency logs a warning when
                        // both W[1] and W[6] end up non-zero.
                        W[6] = 0.0;
                        W[7] = s_Profile.GetValue(s_effSectName, "std observing conditions", STD_OBSCOND_WEIGHT);
                        W[8] = s_Profile.GetValue(s_effSectName, "std project completion", STD_PROJCOMPL_WEIGHT);
                        break;
                    case EfficiencyMode.PreferWest:
                        W[0] = s_Profile.GetValue(s_effSectName, "std priority", STD_PRIORITY_WEIGHT);
                        W[1] = PREFWEST_TRANSIT_WEIGHT;
                        W[2] = s_Profile.GetValue(s_effSectName, "std slew distance", STD_SLEWDIST_WEIGHT);
                        W[3] = s_Profile.GetValue(s_effSectName, "std retry count", STD_RETRY_WEIGHT);
                        W[4] = s_Profile.GetValue(s_effSectName, "std meridian crossing", STD_MERIDIAN_WEIGHT);
                        W[5] = PREFWEST_LATENESS_WEIGHT;
                        W[6] = 0.0;
                        W[7] = s_Profile.GetValue(s_effSectName, "std observing conditions", STD_OBSCOND_WEIGHT);
                        W[8] = s_Profile.GetValue(s_effSectName, "std project completion", STD_PROJCOMPL_WEIGHT);
                        break;
                    case EfficiencyMode.Custom:
                        // Custom defaults match the standard constants except lateness and highest
                        // altitude, which default to zero, and transit altitude, which defaults to
                        // 0.7.
                        W[0] = s_Profile.GetValue(s_effSectName, "custom priority", 1.0);
                        W[1] = s_Profile.GetValue(s_effSectName, "custom transit altitude", 0.7f);
                        W[2] = s_Profile.GetValue(s_effSectName, "custom slew distance", 0.3f);
                        W[3] = s_Profile.GetValue(s_effSectName, "custom retry count", 0.2f);
                        W[4] = s_Profile.GetValue(s_effSectName, "custom meridian crossing", 0.3f);
                        W[5] = s_Profile.GetValue(s_effSectName, "custom lateness", 0.0);
                        W[6] = s_Profile.GetValue(s_effSectName, "custom highest altitude", 0.0);
                        W[7] = s_Profile.GetValue(s_effSectName, "custom observing conditions", 0.4f);
                        W[8] = s_Profile.GetValue(s_effSectName, "custom project completion", 1.0);
                        break;
                }
                Logger.Log("Efficiency weights are set to:", LogLevel.Debug);
                Logger.Log("    Priority:          W[0]=" + W[0].ToString("0.00"), LogLevel.Debug);
                Logger.Log("    Transit Altitude:  W[1]=" + W[1].ToString("0.00"), LogLevel.Debug);
                Logger.Log("    Highest Altitude:  W[6]=" + W[6].ToString("0.00"), LogLevel.Debug);
                Logger.Log("    Lateness:          W[5]=" + W[5].ToString("0.00"), LogLevel.Debug);
                Logger.Log("    Slew Distance:     W[2]=" + W[2].ToString("0.00"), LogLevel.Debug);
                Logger.Log("    Retry Count:       W[3]=" + W[3].ToString("0.00"), LogLevel.Debug);
                Logger.Log("    Meridian Crossing: W[4]=" + W[4].ToString("0.00"), LogLevel.Debug);
                Logger.Log("    Obs Conditions:    W[7]=" + W[7].ToString("0.00"), LogLevel.Debug);
                Logger.Log("    Proj Completion:   W[8]=" + W[8].ToString("0.00"), LogLevel.Debug);
                Logger.Log("    Rising Plan Delay: " + (s_WaitHigher ? "in effect" : "disabled"), LogLevel.Debug);
            }
        }

        // Keep track of this thread-safe for our public property
        static private bool s_prevWeatherSafe = false;
        /// <summary>
        /// Last polled weather result, readable from other threads without triggering a poll of the
        /// driver.
        /// </summary>
        public static bool CrossThreadWeatherSafe { get { return s_prevWeatherSafe; } }

        /// <summary>
        /// Polls the sequencer's weather source at most once per WEATHER_POLL_INTERVAL seconds,
        /// calling ConnectWeather before each poll so a dropped connection is retried. Between
        /// polls the previous result is returned, so a change can take up to that interval to show.
        /// Transitions pop a balloon, log, and may email.
        /// </summary>
        private static bool WeatherSafe
        {
            get
            {
                // Because many different s_Sequencer functions must check this so frequently,
                // we poll the driver only after a WEATHER_POLL_INTERVAL interval
                DateTime tNow = Clock.Now;
                // For example, after a poll at 21:00:00, reads up to and including 21:00:05 return
                // the cached value, and the first read after that polls again.
                if (tNow > s_LastWeatherPoll.AddSeconds(WEATHER_POLL_INTERVAL))
                {
                    s_LastWeatherPoll = tNow;
                    s_Sequencer.ConnectWeather();
                    bool safe = s_Sequencer.WeatherSafe;

                    // Weather status change alerts for the log (and maybe email)
                    if (s_prevWeatherSafe && !safe)
                    {
                        s_frmMain.PopTrayBalloon("Weather has become unsafe.", ToolTipIcon.Warning);
                        Logger.Log("-- Weather Unsafe --", LogLevel.Brief);
                        // Weather emails go out only when weather-change emails are enabled,
                        // dispatching is on, and the sun is at or below the horizon.
                        if (s_EmailWxChanges && Enabled && SkyMath.SunAltitude <= 0.0)
                            SendEmail("ACPS Weather", "ACPS reports that the weather has become unsafe and has stopped dispatching.");
                    }
                    else if (!s_prevWeatherSafe & safe)
                    {
                        s_frmMain.PopTrayBalloon("Weather has become safe.", ToolTipIcon.Info);
                        Logger.Log("++ Weather Safe ++", LogLevel.Brief);
                        if (s_EmailWxChanges && Enabled && SkyMath.SunAltitude <= 0.0)
                            SendEmail("ACPS Weather", "ACPS reports that the weather has become safe and is resuming dispatching.");
                        // Clearing s_StartupDone makes the next DoStartupIf run the full startup
                        // sequence again once the weather has recovered.
                        s_StartupDone = false;
                    }

                    // The one-second pause happens only on a transition, and it blocks the
                    // dispatcher thread that is reading the property.
                    if (safe != s_prevWeatherSafe)
                    {
                        // don't thrash the safety sensors
                        Thread.Sleep(1000);
                    }

                    // Stored only after the alerts, so the comparisons above still see the
                    // previous value.
                    s_prevWeatherSafe = safe;
                    return safe;
                }
                else
                    return s_prevWeatherSafe;
            }
        }

        // Weighting parameters ------------
        public static double SlewWeight
        {
            get { return W[2]; }
            // In Custom mode any value is stored. In a standard mode the value only turns the term
            // off (0.0) or back on at STD_SLEWDIST_WEIGHT; for example, setting 0.8 in PreferWest
            // stores 0.30. Because Mode later reads the saved "std" key, a zero stored here stays
            // off after a mode change or restart.
            set {
                string prefix;
                if (s_EffMode == EfficiencyMode.Custom)
                {
                    prefix = "custom";
                    W[2] = value;
                }
                else
                {
                    prefix = "std";
                    W[2] = value == 0.0 ? 0.0 : STD_SLEWDIST_WEIGHT;
                }
                // Saved under the "custom" or "std" key that matches the mode, as text with two
                // decimals.
                s_Profile.SetValue(s_effSectName, prefix+" slew distance", W[2].ToString("0.00"));
            }
        }
        public static double RetryWeight
        {
            get { return W[3]; }
            // Same on/off rule as SlewWeight, with STD_RETRY_WEIGHT as the "on" value and the
            // "retry count" key.
            set {
                string prefix;
                if (s_EffMode == EfficiencyMode.Custom)
                {
                    prefix = "custom";
                    W[3] = value;
                }
                else
                {
                    prefix = "std";
                    W[3] = value == 0.0 ? 0.0 : STD_RETRY_WEIGHT;
                }
                s_Profile.SetValue(s_effSectName, prefix+" retry count", W[3].ToString("0.00"));
            }
        }
        public static double MeridianWeight
        {
            get { return W[4]; }
            // Same on/off rule as SlewWeight, with STD_MERIDIAN_WEIGHT as the "on" value and the
            // "meridian crossing" key.
            set {
                string prefix;
                if (s_EffMode == EfficiencyMode.Custom)
                {
                    prefix = "custom";
                    W[4] = value;
                }
                else
                {
                    prefix = "std";
                    W[4] = value == 0.0 ? 0.0 : STD_MERIDIAN_WEIGHT;
                }
                s_Profile.SetValue(s_effSectName, prefix+" meridian crossing", W[4].ToString("0.00"));
            }
        }
        public static double ProjectCompletion
        {
            get { return W[8]; }
            // Same on/off rule as SlewWeight, with STD_PROJCOMPL_WEIGHT as the "on" value and the
            // "project completion" key.
            set {
                string prefix;
                if (s_EffMode == EfficiencyMode.Custom)
                {
                    prefix = "custom";
                    W[8] = value;
                }
                else
                {
                    prefix = "std";
                    W[8] = value == 0.0 ? 0.0 : STD_PROJCOMPL_WEIGHT;
                }
                s_Profile.SetValue(s_effSectName, prefix+" project completion", W[8].ToString("0.00"));
            }
        }

        /// <summary>
        /// The twilight flags are saved as the bool's text ("True" or "False"), which
        /// LoadXmlProfile reads back as bools.
        /// </summary>
        public static bool DoDawnFlats {
            get { return s_DawnFlats; }
            set {
                s_DawnFlats = value;
                s_Profile.SetValue(s_engSectName, "dawn flats", value.ToString());
            }
        }

        public static bool DoDawnCalFrames {
            get { return s_DawnCalFrames; }
            set {
                s_DawnCalFrames = value;
                s_Profile.SetValue(s_engSectName, "dawn calframes", value.ToString());
            }
        }

        /// <summary>
        /// Run can later force the in-memory flag to false after attaching a sequencer that does
        /// screen flats, without writing the profile.
        /// </summary>
        public static bool DoDuskFlats {
            get { return s_DuskFlats; }
            set {
                Logger.Log("[ET] Engine client set Dusk Flats to "+value.ToString(), LogLevel.Extreme);
                s_DuskFlats = value;
                s_Profile.SetValue(s_engSectName, "dusk flats", value.ToString());
            }
        }

        /// <summary>
        /// Clearing both latches forces DoStartupIf through the full startup, with the dome opened.
        /// Holding s_TestLock keeps Run's disabled loop from resetting the latches in the middle of
        /// the test. Errors are shown in a message box instead of propagating.
        /// </summary>
        public static void TestStartup()
        {
            lock (s_TestLock)
            {
                s_StartupDone = false;
                s_ShutdownDone = false;
                try
                {
                    DoStartupIf(true);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message + "\r\nSee Scheduler Log for details\r\nThis would cause a Dead state in Scheduler.", "Test Startup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Clearing s_ShutdownDone is what makes DoShutdownIf actually run. s_StartupDone is
        /// cleared too, so the next real dispatch performs a full startup.
        /// </summary>
        public static void TestShutdown()
        {
            lock (s_TestLock)  // so we can run this in parallel with a running dispatcher
            {
                s_StartupDone = false;
                s_ShutdownDone = false;
                try
                {
                    DoShutdownIf();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message + "\r\nSee Scheduler Log for details\r\nThis would cause a Dead state in Scheduler.", "Test Shutdown", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Runs the configured operator intervention tool with a fixed text on its standard input
        /// and shows what it printed. RunDeadCommand returns an empty string when no tool is
        /// configured, which is then reported as an empty success.
        /// </summary>
        public static void TestOperatorIntervention()
        {
            Logger.Log("-- Testing Operator Intervention tool --", LogLevel.Brief);
            lock (s_TestLock)  // so we can run this in parallel with a running dispatcher
            {
                try
                {
                    string res=RunDeadCommand("This is a test");
                    MessageBox.Show("Success! The following was read from standard output:\r\n"+res, "Test Operator Intervention", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Operator Intervention Tool failed: " + exc.Message, "Test Operator Intervention", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Called from other threads. Level 1 stops the current observation before its next set;
        /// level 2 also fails each running plan that is not fixed-time. DoSchedulePass and its set
        /// loop read and clear the level under s_InterruptLock. If the sequencer is busy, the
        /// method then asks it to abort and waits up to 30 seconds for AcquireData to return.
        /// </summary>
        public static void InterruptDispatcher(bool StopRunningPlans)
        {
            lock (s_InterruptLock)
            {
                // Set the interrupt level as requested
                // NOTE: if there is already a pending higher
                // -level interrupt event then we will stomp on it!!!
                if (StopRunningPlans)
                    s_InterruptLevel = 2;
                else
                    s_InterruptLevel = 1;
            }
            Logger.Log("**DISPATCHER INTERRUPT LEVEL " + s_InterruptLevel.ToString() + " RECEIVED**", LogLevel.Brief);

            if (Status == StatusValue.Observing)
            {
                string msg = "Interrupt received: ";
                if (StopRunningPlans)
                    msg += "Stopping all running plans.";
                else
                    msg += "Stopping current plan";
                s_frmMain.PopTrayBalloon(msg, ToolTipIcon.Warning);
            }

            // Clock.InterruptSleep is called before any abort request, so a dispatcher waiting
            // between passes reaches the interrupt check without waiting out its wake interval.
            Clock.InterruptSleep();
            if (s_SequencerBusy)
            {
                // Ask the sequencer to abort its acquisition, then wait
                // up to 30 seconds for the dispatcher thread to notice
                // and wind down.
                s_Sequencer.AbortRequest();
                // After 30 one-second checks the method returns even if the sequencer still
                // reports busy.
                for (int n = 0; n < 30; n++)
                {
                    if (!s_SequencerBusy)
                        break;
                    Thread.Sleep(1000);
                }
            }
        }

        public static event DatabaseChangeEventHandler OnEngineDatabaseChange;
        public static event DatabaseChangeEventHandler OnEnginePlanCompletion;

        /// <summary>
        /// Forwards object-change notifications from s_DB to Engine's static event. Because the
        /// event belongs to Engine, UI code can subscribe before Run creates the database.
        /// </summary>
        public static void DatabaseChanged(Object sender, Database.ChangeEventArgs e)
        {
            if (OnEngineDatabaseChange != null)
            {
                OnEngineDatabaseChange(sender, e);
            }
        }

        /// <summary>
        /// Forwards plan-completion notifications from s_DB the same way, through
        /// OnEnginePlanCompletion.
        /// </summary>
        public static void PlanCompleted(Object sender, Database.ChangeEventArgs e)
        {
            if (OnEnginePlanCompletion != null)
            {
                OnEnginePlanCompletion(sender, e);
            }
        }

        /// <summary>
        /// Body of the dispatcher thread; a second call returns at once. It ends early with Status
        /// Dead if the log cannot be opened or the database will not connect. Otherwise it loops
        /// until a ThreadInterruptedException (shutdown request) or any other exception (operator
        /// intervention). It then resets stranded plans, saves settings, logs efficiencies,
        /// releases the sequencer, closes the database and copies it to a backup file.
        /// </summary>
        public static void Run()
        {
            // The check and the set happen together under the type lock, so startup runs only once
            // even if two threads call Run.
            lock (typeof(Engine))
            {
                if (s_Started)
                    return;
                else
                    s_Started = true;
            }

            Status = StatusValue.Startup;

            // Seeded from a new GUID's hash so separate runs shuffle plans with equal efficiency
            // differently in SelectBestPlan.
            s_Random = new Random(Guid.NewGuid().GetHashCode());

            // Create the xml profile
            s_Path = Assembly.GetEntryAssembly().Location;
            // Cuts the path at the last scheduler bin folder, or at the last separator if that
            // folder is absent. For example, X\Scheduler\bin\Release\app.exe becomes X, and
            // X\app.exe becomes X.
            int pos = s_Path.LastIndexOf("\\Scheduler\\bin\\");
            if (pos == -1) pos = s_Path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            s_Path = s_Path.Remove(pos, s_Path.Length - pos);
            using (RegistryKey rootkey = Registry.LocalMachine.CreateSubKey(@"Software\Telvetia\ACP Scheduler"))
            {
                // We need correct install path to find our fonts
                // We may also need it to find the run-when-Dead command
                s_InstallPath = (string)rootkey.GetValue("InstallPath", "");
                // An absent or empty InstallPath value is seeded with s_Path. A present one has a
                // single trailing backslash removed and written back, so later code can append a
                // backslash and a file name.
                if (s_InstallPath == "")
                {
                    s_InstallPath = s_Path;
                    rootkey.SetValue("InstallPath", s_InstallPath, RegistryValueKind.String);
                }
                else  // it is present: clean it up if needed
                {
                    int lastpos = s_InstallPath.Length - 1;
                    if (s_InstallPath[lastpos] == '\\')
                    {
                        s_InstallPath = s_InstallPath.Substring(0, lastpos);
                        rootkey.SetValue("InstallPath", s_InstallPath, RegistryValueKind.String);
                    }
                }
                rootkey.Close();
            }
            string xmlpath = License.ProfilePath;
            s_Profile = new Profile.Xml(xmlpath);

            // A profile without the engine section marks a first run, and the settings dialog is
            // shown modally before anything reads the settings.
            if (!s_Profile.HasSection(s_engSectName)) {
                MessageBox.Show("It looks like this is the first time you have run Scheduler. "+
                    "Please review the settings here. You can always come back and change these, "+
                    "or restore the settings file "+xmlpath+
                    " from a system backup then restart the scheduler.",
                    "ACP Expert Scheduler",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                ConfigForm frm = new ConfigForm();
                frm.ShowDialog();
            }

            // Public flag telling other code that s_Profile has been created and may be read.
            s_ProfileInitialized = true;

            // If the logger cannot open its directory, the settings dialog is shown once more and
            // Run ends with Status Dead, before the clock or the database exist.
            if (!Logger.Open()) {  // outta here
                ConfigForm frm = new ConfigForm();
                frm.ShowDialog();
                MessageBox.Show("Scheduler must now exit. Hopefully you fixed the user log directory.",
                    "ACP Expert Scheduler",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                Status = StatusValue.Dead;
                return;
            }

            // More Profile stuff - must be after Logger init.
            LoadXmlProfile();

            // The clock must exist before any Clock.UtcNow or time-based SkyMath call below.
            Clock.Create();
            Logger.Log("Dispatcher started at " + Clock.UtcNowStr, LogLevel.Brief);
            Logger.Log("[ET] Settings file read, dusk flats is "+s_DuskFlats.ToString(), LogLevel.Extreme);

            // SkyMath's Earth is built for the current time before HoursToSolarTransit schedules
            // the first log rotation about one solar transit ahead.
            SkyMath.Earth = new Earth(Clock.UtcNow);

            // Rotate at end of each night
            s_NextLogRotation = Clock.UtcNow.AddHours(SkyMath.HoursToSolarTransit);

            s_EmailThread = null;

            // Assigning through the Mode setter, not s_EffMode, fills W from the profile and
            // writes the mode back.
            Mode = (EfficiencyMode)s_Profile.GetValue(s_effSectName, "mode", (int)EfficiencyMode.PreferMeridian);

            try
            {
                // A failure here shows a message box, logs, marks Status Dead and undoes the Clock
                // and Logger setup before returning.
                s_DB = new Database();
                s_DB.ConnectNoConstraints();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Failed to open database: \n" + exc.Message, "Database Engine", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log("Failed to open database:", LogLevel.Brief);
                Logger.Log(exc.Message, LogLevel.Brief);
                Status = StatusValue.Dead;
                Clock.Dispose();
                Logger.Close();
                return;
            }

            // Load the constraints now that we have the db connection
            Constraints.LoadConstraints();

            // Reconnect with constraints
            s_DB.Disconnect();
            // The second connection is the normal one, made after Constraints.LoadConstraints has
            // read what it needs over the unconstrained connection.
            s_DB.Connect();

            // Now connect our database OnChange event handler so we can hear of external database changes
            s_DbChgEvtHdlr = new Database.ChangeEventHandler(DatabaseChanged);
            s_DB.OnObjectChange += s_DbChgEvtHdlr;
            s_PlanComplEvtHdlr = new Database.ChangeEventHandler(PlanCompleted);
            s_DB.OnPlanCompletion += s_PlanComplEvtHdlr;

            s_UserCount = s_DB.Users().Count;

            // The update check runs once here and again at each log rotation.
            s_UpdateAvailable = CheckForUpdate();

            // AcquireNow is raised on each observation set in DoSchedulePass, so any flags left
            // from an earlier run are cleared before dispatching starts.
            s_DB.ClearAllAcquireNowFlags();

            // Only logged here; the idle-close logic runs after schedule passes that find nothing
            // to observe.
            if (s_CloseIfIdleHours > 0.0)
            {
                Logger.Log("Close or park if idle for more than " + s_CloseIfIdleHours.ToString("0.0") + " hours", LogLevel.Brief);
                string cp = Profile.GetValue("engine", "idle scope alt-az", "").Trim();
                if (cp != "")
                    Logger.Log("Park-if-idle alt/az is " + cp, LogLevel.Brief);
            }

            // False means plans stranded as Running have not yet been reset since dispatching last
            // stopped. The disabled loop does that reset once and sets it true, and every enabled
            // turn sets it false again.
            bool PendingPlansAtEntry = false;
            if (Logger.Level == LogLevel.Normal || Logger.Level == LogLevel.Debug)
                Logger.Log(s_DB.Plans(Plan.StatusValue.Pending).Count.ToString() + " plans are now pending.", LogLevel.Normal);

            // Time spent in nighttime schedule passes, idle closing and idle sleeps included; it
            // is the denominator of the efficiencies logged on exit.
            TimeSpan cumEff = new TimeSpan(0L);
            bool shownSimAlert = false;
            // Records that the loop ended because the sequencer stopped responding. It changes how
            // the exit path sets Status and whether the sequencer is called again.
            bool CompromisedACP = false;
            // Each turn waits while disabled, rotates logs about once a day, runs the dusk or dawn
            // tasks, starts up at night when the weather is safe, then runs a schedule pass. Every
            // exception is caught at the bottom of the turn.
            while (true)
            {
                try
                {
                    // Test if we are enabled-or this outer loop with low cpu load till so
                    while (!Enabled)
                    {
                        // Status Disabled is set every second while waiting; it reaches the
                        // sequencer only while one is attached.
                        Status = StatusValue.Disabled;
                        if (s_SequencerSwitched)  // we are resetting dispatcher or restarting after...
                        {
                            // With the simulation-only command-line option, the first switch
                            // forces the Simulator type and restarts the loop, so this branch then
                            // builds the Simulator instead.
                            if (!shownSimAlert && s_frmMain.SimulationOnlyOption)
                            {
                                shownSimAlert = true;
                                Logger.Log("== Simulation-only mode via command line option ==", LogLevel.Brief);
                                s_frmMain.ForceSimulatorSequencer(); // next time around the loop
                                continue;
                            }
                            // Initialization we do when scheduler is disabled
                            PleaseWaitForm frm = new PleaseWaitForm();
                            frm.Show();
                            // Marked detached before Release, so Enabled and Status stop calling
                            // the old sequencer while the new one is built.
                            s_SequencerAttached = false;
                            if (s_Sequencer != null)
                                s_Sequencer.Release();
                            switch (s_SequencerType)
                            {
                                case SequencerValue.Simulator:
                                    s_Sequencer = new SimulatorSequencer();
                                    break;
                                case SequencerValue.ACP:
                                    s_Sequencer = new ACPSequencer();
                                    break;
                                default:
                                    s_SequencerSwitched = false;  // so we don't keep coming back here....
                                    throw new ApplicationException("Illegal sequencer, internal error");
                            }
                            // A failed attach of the real sequencer opens the log file with the
                            // shell, switches to the Simulator and loops again. A failed Simulator
                            // attach throws, which ends Run through the general exception path.
                            if (!s_Sequencer.Attach())
                            {
                                frm.Close();
                                frm.Dispose();
                                if (s_SequencerType == SequencerValue.ACP)
                                {
                                    MessageBox.Show("Failed to attach to ACP. Check the log for details. Switching to the Simulator",
                                        "ACP Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    try
                                    {
                                        // Opening the log file is best effort, and any exception
                                        // from starting it is ignored.
                                        Process proc = new Process();
                                        proc.StartInfo.FileName = Logger.LogPath;
                                        proc.StartInfo.UseShellExecute = true;
                                        proc.Start();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    shownSimAlert = true;  // no need to notify them about it twice
                                    s_frmMain.ForceSimulatorSequencer();
                                    continue;
                                }
                                else
                                {
                                    throw new ApplicationException("Failed to attach the simulator sequencer. This is bad.");
                                }
                            }
                            // The switch flag is cleared and the site position copied from the
                            // sequencer only after a successful attach.
                            s_SequencerSwitched = false;
                            s_SequencerAttached = true;
                            ObsSite.Latitude = s_Sequencer.Latitude;
                            ObsSite.Longitude = s_Sequencer.Longitude;
                            ObsSite.Elevation = s_Sequencer.Elevation;
                            // If using a sequencer that does screen flats
                            // we must turn off our dusk screen flat option
                            // to avoid duplicate screen flats.
                            if (s_Sequencer.ScreenFlats && !s_StartInUnsafeWx)
                            {
                            // The override is skipped when start-in-unsafe-weather is on, and it
                            // changes only the in-memory flag, not the saved profile value.
                            Logger.Log("[ET] New Sequencer does screen flats, dusk flats set to false",
                                LogLevel.Extreme);
                                s_DuskFlats = false;
                            }
                            frm.Close();
                            frm.Dispose();
                        }

                        // Periodic autofocus starts over after the dispatcher was disabled
                        s_NextAF = DateTime.MinValue;
                        // With s_NextAF at DateTime.MinValue, the next DoPeriodicAutoFocusIf
                        // treats its autofocus as the initial one and restarts the interval list;
                        // the failure count restarts too.
                        s_NumFocusFailures = 0;

                        // Every time we get into the disabled state we can
                        // clean up plans stranded by a previous run
                        if (!PendingPlansAtEntry)
                        {
                            // We don't know if a Dispatcher-terminating crash left some plans Running
                            // so we look for it now and mark them Pending.
                            s_DB.MarkUncompletedPlansPending();
                            // Also fail any fixed-time plans that were completely missed
                            FailMissedTimedPlans();
                            // Set so that the cleanup above runs once per disabled period; the
                            // enabled branch clears it again.
                            PendingPlansAtEntry = true;
                        }

                        // Keep polling the weather while disabled
                        bool idleWeatherSafe = WeatherSafe;

                        // End of scheduler-disabled loop test
                        lock (s_TestLock)  // so we can run this in parallel with a running dispatcher
                        {
                            // These resets run under s_TestLock so a TestStartup or TestShutdown
                            // in progress is not undone halfway. After a disabled period the next
                            // night begins with a full startup, no pending shutdown, and every
                            // twilight task still to do.
                            s_StartupDone = false;
                            s_ShutdownDone = true;
                            s_DawnFlatsDone = false;
                            s_DuskFlatsDone = false;
                            s_DawnCalFramesDone = false;
                            // Sleeping inside the lock makes a waiting test method wait at most
                            // about one second.
                            Thread.Sleep(1000);
                        }
                    }

                    // Rotation happens on the first turn more than ten minutes past the stored
                    // solar-transit time; the next rotation is then set one solar transit after
                    // that moment.
                    if (Clock.UtcNow.AddMinutes(-10.0) > s_NextLogRotation)
                    {
                        // The run summary is written before the rotation, so it goes to the log of
                        // the period that is ending.
                        DumpAndLogSummary();
                        Logger.Rotate();
                        s_NextLogRotation = Clock.UtcNow.AddHours(SkyMath.HoursToSolarTransit);
                        // The log rotation is also a good time to check for updates
                        s_UpdateAvailable = CheckForUpdate();

                        // Also, do the daily refresh of periodic autofocus parameters
                        InitializePeriodicAF();
                        s_NumFocusFailures = 0;
                    }

                    Status = StatusValue.Sleeping;

                    // Twilight, startup and scheduling work happens only while enabled; a disable
                    // during the waits above drops straight to the bottom of the loop.
                    if (Enabled)
                    {
                        PendingPlansAtEntry = false;

                        // The sky-condition object is recreated here if missing; the SequencerType
                        // setter also replaces it on a switch.
                        if (s_SkyServer == null)
                            s_SkyServer = new SkyCondition();

                        // Use local sunset if opening before sunset, else astronomical sunset
                        double HoursUntilSunset;
                        // The open-before-sunset setting is in minutes. A non-negative value
                        // measures from local sunset, and a negative one measures its absolute
                        // value from astronomical sunset.
                        if (s_OpenBeforeSunset >= 0)
                            HoursUntilSunset = SkyMath.HoursToLocalSunset;
                        else
                            HoursUntilSunset = SkyMath.HoursToAstronomicalSunset;

                        // Adjust sunset calcs so it counts as "is setting" till dawn
                        if (HoursUntilSunset > 12.0)
                            HoursUntilSunset -= 24.0;

                        // After that fold, for example, 23.5 hours to sunset just after sunset
                        // becomes -0.5, so the dusk branch's window test keeps passing until
                        // IsSunDown turns true.
                        if (!SkyMath.IsSunDown) Logger.Log("[ET] IsSunSetting="+SkyMath.IsSunSetting.ToString()+" IsAstroSunLow="+SkyMath.IsSunDown.ToString()+" OpenTime="+Math.Abs(s_OpenBeforeSunset/60.0).ToString("0.000")+" HrsToHorizSunset="+HoursUntilSunset.ToString("0.000"), LogLevel.Extreme);

                        // Dusk branch: not in daylight-dispatch mode, sun setting but not yet
                        // down, and within the open-before-sunset window. With 60 minutes and 0.75
                        // hours to sunset, 0.75 < 1.0, so the branch runs.
                        if (!s_DayNight && SkyMath.IsSunSetting && !SkyMath.IsSunDown && /* If we are in daylight but setting */
                                HoursUntilSunset < Math.Abs(s_OpenBeforeSunset) / 60.0)  /* And it's within the open-before-sunset time */
                        {
                            // Restart this flag at sunset
                            s_DawnFlatsDone = false;
                            // Dawn latches are cleared on each dusk turn, so the next dawn redoes
                            // flats and calibration frames.
                            s_DawnCalFramesDone = false;

                            Logger.Log("[ET-EVE] DuskFlats="+s_DuskFlats.ToString()+" DuskFlatsDone="+s_DuskFlatsDone.ToString(),LogLevel.Extreme);
                            Logger.Log("[ET-EVE] AutoFlatConfig says SKY:"+(!s_Sequencer.ScreenFlats).ToString()
                                    +" AltHi="+s_Sequencer.SkyFlatHiSun+" AltLo="+s_Sequencer.SkyFlatLoSun,LogLevel.Extreme);
                            Logger.Log("[ET-EVE] Sun Altitude="+SkyMath.SunAltitude,LogLevel.Extreme);

                            // What will we do when the dusk (eve) flats interval comes?
                            bool doEveFlats = s_DuskFlats && !s_DuskFlatsDone;  // Make sure we only do them once
                            // Screen flats wait until the sun is below 5 degrees. Sky flats need
                            // the sun between 2 degrees above the sequencer's low limit and half a
                            // degree above its high limit; with limits -6 and 2, that is -4 to 2.5
                            // degrees.
                            bool doEveScreenFlats = doEveFlats && s_Sequencer.ScreenFlats && SkyMath.SunAltitude < 5;
                            bool doEveSkyFlats = doEveFlats && !s_Sequencer.ScreenFlats &&
                                        SkyMath.SunAltitude <= s_Sequencer.SkyFlatHiSun+0.5 &&
                                        SkyMath.SunAltitude >= s_Sequencer.SkyFlatLoSun+2;

                            // The balloon and the 5-second pause appear only before the night's
                            // first startup, when that startup goes ahead despite unsafe weather.
                            if (!WeatherSafe && !s_StartupDone && s_StartInUnsafeWx)
                            {
                                Logger.Log("[ET-EVE] Unsafe weather startup, inform user not to worry about dome opening",
                                    LogLevel.Extreme);
                                if (s_Sequencer.DomeAvailable)
                                    s_frmMain.PopTrayBalloon("Don't worry, the dome/roof won't be opened until the weather is safe.", ToolTipIcon.Info);
                                else
                                    s_frmMain.PopTrayBalloon("Starting up with known unsafe weather for thermal settling.", ToolTipIcon.Info);
                                Thread.Sleep(5000);
                            }

                            // The dome is opened only if the weather is safe at call time. In
                            // unsafe weather with start-in-unsafe allowed, the equipment is
                            // started with the dome closed. A startup that actually ran resets the
                            // periodic autofocus schedule.
                            if (WeatherSafe || s_StartInUnsafeWx)
                            {
                                Logger.Log("[ET-EVE] Startup the observatory for eve/dusk flats",LogLevel.Extreme);
                                if (DoStartupIf(WeatherSafe))
                                    InitializePeriodicAF();
                            }

                            // Do dusk/eve flats
                            if (doEveScreenFlats)
                            {
                                // Screen flats do not check the weather, and the done latch is set
                                // once DoAutoFlats returns.
                                s_frmMain.PopTrayBalloon("Starting evening screen flat acquisition", ToolTipIcon.Info);
                                Logger.Log("++ Evening Screen Flats ++", LogLevel.Brief);
                                Status = StatusValue.DuskFlats;
                                s_Sequencer.DoAutoFlats(false);
                                s_DuskFlatsDone = true;
                                // Flats move the scope, so the idle-position flag is cleared for
                                // the close-if-idle logic.
                                s_ScopeAtIdlePos = false;
                            }
                            else if (doEveSkyFlats)
                            {
                                // Unsafe weather leaves s_DuskFlatsDone false, so later turns
                                // retry while the sun is still inside the band.
                                if (WeatherSafe)
                                {
                                    Logger.Log("[ET-EVE] Weather is safe, do dusk flats!",LogLevel.Extreme);
                                    s_frmMain.PopTrayBalloon("Starting dusk sky flat acquisition", ToolTipIcon.Info);
                                    Logger.Log("++ Dusk Sky Flats ++", LogLevel.Brief);
                                    Status = StatusValue.DuskFlats;
                                    s_Sequencer.DoAutoFlats(false);
                                    s_DuskFlatsDone = true;
                                    s_ScopeAtIdlePos = false;
                                }
                                else
                                {
                                    Logger.Log("Skipping dusk sky flats because the weather was unsafe. Will try again.", LogLevel.Normal);
                                }
                            }

                        }
                        else if (!s_DayNight && SkyMath.IsSunRising && !SkyMath.IsSunDown)
                        {
                            // Dawn branch. Dawn flats come before calibration frames, and shutdown
                            // runs only when neither is pending. While dawn sky flats are pending
                            // but the sun is outside their window, this turn runs neither
                            // calibration frames nor shutdown.
                            s_DuskFlatsDone = false;  // put it away for next night
                            if (s_DawnFlats && !s_DawnFlatsDone)
                            {

                                // Screen flats start up with the dome kept closed and run
                                // regardless of the weather.
                                if (s_Sequencer.ScreenFlats)
                                {
                                    if (!WeatherSafe && !s_StartupDone)
                                    {
                                        if (s_Sequencer.DomeAvailable)
                                            s_frmMain.PopTrayBalloon("Don't worry, this is for screen flats. The dome/roof won't be opened", ToolTipIcon.Info);
                                        else
                                            s_frmMain.PopTrayBalloon("Starting up with known unsafe weather, this is for screen flats.", ToolTipIcon.Info);
                                        Thread.Sleep(5000);
                                    }
                                    DoStartupIf(false);
                                    s_frmMain.PopTrayBalloon("Starting morning screen flat acquisition", ToolTipIcon.Info);
                                    Logger.Log("++ Morning Screen Flats ++", LogLevel.Brief);
                                    Status = StatusValue.DawnFlats;
                                    s_Sequencer.DoAutoFlats(true);
                                    s_DawnFlatsDone = true;
                                    s_ScopeAtIdlePos = false;
                                }
                                else if (SkyMath.SunAltitude >= s_Sequencer.SkyFlatLoSun - 0.5 &&
                                        SkyMath.SunAltitude <= s_Sequencer.SkyFlatHiSun - 2.0)
                                {
                                    // Whatever the weather, the dawn sky-flat attempt is marked
                                    // done after this check, so it is tried at most once per dawn;
                                    // the dusk branch clears the latch.
                                    if (WeatherSafe)
                                    {
                                        // This startup opens the dome, so the weather is checked
                                        // again after it.
                                        DoStartupIf(true);
                                        if (WeatherSafe)
                                        {
                                            s_frmMain.PopTrayBalloon("Starting dawn sky flat acquisition", ToolTipIcon.Info);
                                            Logger.Log("++ Dawn Flats ++", LogLevel.Brief);
                                            Status = StatusValue.DawnFlats;
                                            s_Sequencer.DoAutoFlats(true);
                                            s_ScopeAtIdlePos = false;
                                        }
                                        else
                                        {
                                            Logger.Log("Skipping dawn sky flats because the weather went unsafe while starting up", LogLevel.Normal);
                                        }
                                        s_DawnFlatsDone = true;
                                    }
                                    else  // Skip sky flats because weather was unsafe! Try at tomorrow's dawn
                                    {
                                        Logger.Log("Skipping dawn sky flats because the weather was unsafe at sky-flat time", LogLevel.Normal);
                                        s_DawnFlatsDone = true; // For now - reset at sundown
                                    }
                                }
                            }
                            else if (s_DawnCalFrames && !s_DawnCalFramesDone && SkyMath.SunAltitude < 15)
                            {
                                if (!WeatherSafe && !s_StartupDone)
                                {
                                    if (s_Sequencer.DomeAvailable)
                                        s_frmMain.PopTrayBalloon("Don't worry, this is for dark/bias (cal) frames. The dome/roof won't be opened", ToolTipIcon.Info);
                                    else
                                        s_frmMain.PopTrayBalloon("Starting up with known unsafe weather, this is for dark/bias (cal) frames.", ToolTipIcon.Info);
                                    Thread.Sleep(5000);
                                }
                                DoStartupIf(false);
                                s_frmMain.PopTrayBalloon("Starting morning calibration frame acquisition", ToolTipIcon.Info);
                                Logger.Log("++ Morning Cal Frames ++", LogLevel.Brief);
                                Status = StatusValue.DawnCalFrames;
                                s_Sequencer.DoCalFrames();
                                s_DawnCalFramesDone = true;
                                s_ScopeAtIdlePos = false;
                            }
                            else
                            {
                                // Only do this here if we aren't doing sky flats
                                DoShutdownIf();

                                // In Simulated mode, either stop at sunrise or advance the clock
                                // to the next night's opening time.
                                if (s_SequencerType == SequencerValue.Simulator)
                                {
                                    // In the Simulator, a sunrise stop disables dispatching after
                                    // shutdown. Otherwise the simulated clock jumps to the next
                                    // opening time, which is sunset minus the open-before-sunset
                                    // minutes.
                                    if (s_SunriseStop)
                                    {
                                        string txt = "Simulated run completed for this night";
                                        if (!WeatherSafe)
                                            txt += " during bad weather";
                                        s_frmMain.PopTrayBalloon(txt, ToolTipIcon.Info);
                                        Enabled = false;  // update UI and everything
                                    }
                                    else
                                    {
                                        // For example, with 60 minutes and 10 hours to local
                                        // sunset the clock moves ahead 9 hours; with -30 minutes
                                        // and 10 hours to astronomical sunset it moves ahead 9.5
                                        // hours.
                                        if (s_OpenBeforeSunset >= 0)
                                            Clock.UtcNow = Clock.UtcNow.AddHours(SkyMath.HoursToLocalSunset - s_OpenBeforeSunset / 60.0);
                                        else
                                            Clock.UtcNow = Clock.UtcNow.AddHours(SkyMath.HoursToAstronomicalSunset - (-s_OpenBeforeSunset) / 60.0);
                                    }
                                }
                            }
                        }

                        // Do regular night of observing; only start up on a safe sky
                        bool nightReady = false;
                        // Night startup needs safe weather and darkness, or daylight dispatch. In
                        // close-if-idle mode, startup and periodic autofocus are left to the
                        // schedule pass, so a night with no work keeps the dome closed.
                        if (WeatherSafe)
                        {
                            if (s_DayNight || SkyMath.IsSunDown)
                            {
                                // The sky condition from the sky server is shown on the form only
                                // when the server is available.
                                if (s_SkyServer.Available)
                                    s_frmMain.Sky = s_SkyServer.Sky;

                                // In close-if-idle mode startup is left to the schedule pass
                                if (s_CloseIfIdleHours == 0.0)
                                {
                                    if (DoStartupIf(true))
                                        InitializePeriodicAF();
                                    DoPeriodicAutoFocusIf();
                                }
                                nightReady = true;
                            }
                        }

                        // Not ready and unsafe: sleep one wake interval and start the loop over,
                        // skipping the schedule pass. Safe daylight falls through to the daylight
                        // sleep below.
                        if (!nightReady && !WeatherSafe)
                        {
                            Status = StatusValue.Sleeping;
                            Clock.Sleep(s_WakeInterval);
                            Thread.Sleep(100);  // dampen looping somewhat in simulation
                            continue;  // sleep till weather is safe
                        }
                    }

                    // Run a schedule pass; if there is nothing to do for a while,
                    // close the dome and/or park the scope at the idle position.
                    if (Enabled && WeatherSafe)
                    {
                        // Marks the start of the pass so cumEff counts the whole pass, idle
                        // closing and sleep included.
                        DateTime prevCycleTime = Clock.UtcNow;
                        if (s_DayNight || SkyMath.IsSunDown)
                        {
                            // DoSchedulePass returns false when nothing was observed. Only then is
                            // idle closing considered and the wake interval slept, so after an
                            // observation the next pass starts at once.
                            if (!DoSchedulePass())
                            {
                                // Close if idle hours

                                if (WeatherSafe && s_CloseIfIdleHours > 0 &&
                                        s_DB.Plans(Plan.StatusValue.Running).Count == 0)
                                {

                                    double HoursUntilNextPriorityBoost = Database.HoursToEarliestDeferred(Clock.UtcNow);
                                    bool  doingAMFlats = s_DawnFlats && !s_DawnFlatsDone && !s_Sequencer.ScreenFlats;
                                    double HoursUntilDawn = SkyMath.HoursToAstronomicalSunrise;

                                    // The idle position is an "alt,az" string; an empty one means
                                    // no idle slew.
                                    string CooldownPosition = Profile.GetValue("engine", "idle scope alt-az", "").Trim();
                                    if(CooldownPosition == null) CooldownPosition = "";

                                    // Idle closing needs no running plans, no deferred plan due
                                    // back within the idle hours, dawn farther away than those
                                    // hours if dawn sky flats are pending, and either an open dome
                                    // or an idle slew still to do. For example, with 2 idle hours
                                    // and the earliest deferral 3 hours away, an open dome is
                                    // closed.
                                    if (HoursUntilNextPriorityBoost > s_CloseIfIdleHours &&
                                        (!doingAMFlats || HoursUntilDawn > s_CloseIfIdleHours) &&
                                        ( (s_Sequencer.DomeAvailable && s_Sequencer.DomeOpen) ||
                                            (CooldownPosition!="" && !s_ScopeAtIdlePos)))
                                    {
                                        string reason = "It appears that there are no more requests that can be run for a while ";
                                        Status = StatusValue.Closing;
                                        // With no dome and no idle position there is nothing to
                                        // do, so the case is only logged.
                                        if (!s_Sequencer.DomeAvailable && CooldownPosition == "")
                                        {
                                            Logger.Log("...but there's nothing to do at Close-If-Idle. No dome, and no idle alt/az!", LogLevel.Brief);
                                        }
                                        else
                                        {
                                            Logger.Log("Closing for lack of work (" + HoursUntilDawn.ToString("0.0") + "h)", LogLevel.Brief);
                                            // Close dome
                                            if (s_Sequencer.DomeAvailable && s_Sequencer.DomeOpen)
                                            {
                                                s_Sequencer.CloseDome();
                                                reason += " so the dome/roof has been closed";
                                            }
                                            // Move to cool-off spot:
                                            if (s_Sequencer.ScopeConnected && CooldownPosition != "" && !s_ScopeAtIdlePos)
                                            {
                                                // The first part is parsed as altitude and the
                                                // second as azimuth with Double.Parse; a malformed
                                                // value throws into the outer handler and leads to
                                                // operator intervention.
                                                string[] altaz =  CooldownPosition.Split(new char[]{','});
                                                s_Sequencer.SlewToAltAz(Double.Parse(altaz[0]), Double.Parse(altaz[1]));
                                                // The flag stops repeated idle slews until an
                                                // observation or flats move the scope.
                                                s_ScopeAtIdlePos = true;
                                                reason += " and the scope has been moved to the idle position";
                                            }
                                            reason += ".";
                                            s_frmMain.PopTrayBalloon("Observatory entering idle mode", ToolTipIcon.Info);
                                            Thread.Sleep(5000);
                                            SendEmail("Closing for lack of work", reason);
                                        }
                                    }
                                }
                                Status = StatusValue.Sleeping;
                                Clock.Sleep(s_WakeInterval);
                            }
                            // Accumulated for the exit summary only for nighttime passes; daylight
                            // sleeps are not counted.
                            cumEff += (Clock.UtcNow - prevCycleTime);
                        }
                        else
                        {
                            // Daylight
                            Clock.Sleep(s_WakeInterval);
                            Status = StatusValue.Sleeping;
                        }
                    }
                    Thread.Sleep(100);  // dampen looping somewhat in simulation
                }
                catch (ThreadInterruptedException exc)
                {
                    // Interrupting the dispatcher thread is the shutdown request, so the loop
                    // breaks and the cleanup below runs.
                    string txt = exc.Message;
                    Logger.Log("Requested shutdown of scheduler", LogLevel.Brief);

                    break;
                }
                catch (Exception exc)
                {
                    // Exceptions from the sequencer's interop assembly, or mscorlib exceptions
                    // whose message carries this specific code, are treated as a sequencer that
                    // stopped responding. It is marked detached and is not called again during
                    // cleanup.
                    if (exc.Source == "Interop.ACP"
                            || (exc.Source == "mscorlib" && exc.Message.Contains("0x80010007")))
                    {
                        CompromisedACP = true;
                        s_SequencerAttached = false;
                        Logger.Log("**ACP HAS BECOME COMPROMISED:", LogLevel.Brief);
                        Logger.Log("  Scheduler depends on ACP and yet ACP is frozen, dead, or otherwise compromised.", LogLevel.Brief);
                        Logger.Log("  If this happens again, please look at ACP. Is it running? Is a fatal error box visible? Is it frozen?", LogLevel.Brief);
                        Logger.Log("  Usually this is a result of a device or USB failure or lock-up.", LogLevel.Brief);
                    }
                    else  // not a compromised ACP error
                    {
                        // For any other exception the stack trace is logged and a dome close is
                        // attempted. Any error from the close is captured separately, so it cannot
                        // replace the original exception.
                        Logger.Log("**EXCEPTION IN SCHEDULER:", LogLevel.Brief);
                        Logger.Log(exc.Message, LogLevel.Brief);
                        Logger.Log("Traceback:\r\n" + exc.StackTrace.ToString(), LogLevel.Brief);

                        // Unsure of state of the whole system, close down dome
                        // and make no further attempts to do anything further
                        string closeRes = "";
                        try
                        {
                            if (s_Sequencer.DomeAvailable)
                                s_Sequencer.CloseDome();
                        }
                        catch (Exception exc2)
                        {
                            closeRes = exc2.Message;
                        }
                        if (closeRes != "")
                        {
                            Logger.Log("DOME/ROOF FAILURE: In addition, attempting to close your dome/roof this error occurred:", LogLevel.Brief);
                            Logger.Log(closeRes, LogLevel.Brief);
                        }
                    }
                    // Set up our ACP alarm, if possible
                    if (!CompromisedACP)
                        s_Sequencer.AlarmGNS("Scheduler is in Operator Intervention");
                    // Email, balloon and the operator intervention tool follow for both kinds of
                    // exception; the tool receives the original exception message on its standard
                    // input.
                    SendEmail("Serious Observatory Problem", "A serious error occurred somewhere in the observatory system. Operator intervention is required. An attempt was made to close the dome or roof, but it is possible that the instruments are now exposed to the elements, so please attend to this as soon as possible.");

                    s_frmMain.PopTrayBalloon("Serious error occurred. Operator Intervention Required.", ToolTipIcon.Error);

                    // Finally, run the Dead command, if any, with the error string on StdIn
                    string deadRes = "";
                    try
                    {
                        deadRes = RunDeadCommand(exc.Message);
                        if (!String.IsNullOrEmpty(deadRes))
                        {
                            Logger.Log("Operator Intervention tool returned message:", LogLevel.Brief);
                            Logger.Log("  '" + deadRes + "'", LogLevel.Brief);
                        }
                    }
                    catch (Exception exc2)
                    {
                        Logger.Log("**Operator Intervention tool failed:", LogLevel.Brief);
                        Logger.Log("  '" + exc2.Message + "'", LogLevel.Brief);
                    }

                    // Disabling through Enabled also clears the sequencer's dispatcher flag, so
                    // this is skipped when the sequencer is unresponsive.
                    if (!CompromisedACP)
                        Enabled = false;
                    break;
                }

            }

            // Set the status depending on reason for exit (interrupt or dead)
            if (!CompromisedACP)
                Status = StatusValue.Dead;
            else
                s_Status = StatusValue.Dead;

            // Tidy up any running plans, to avoid stranding them when closing down
            s_DB.MarkUncompletedPlansPending();
            // Runs after the reset above, so fixed-time plans that were just returned to Pending
            // are failed as well if their latest start has passed.
            FailMissedTimedPlans();

            // Save the dispatching settings for the next startup
            s_Profile.SetValue(s_engSectName, "daylight dispatch", s_DayNight);
            // The sequencer type is saved so the next Run attaches the same kind.
            s_Profile.SetValue(s_engSectName, "sequencer", (int)s_SequencerType);

            // Efficiencies are logged only if some nighttime pass ran. Shutter-open efficiency is
            // completed image seconds over cumEff, and overall efficiency is sequencer seconds
            // over cumEff, capped at 99.9%. For example, 5 h of images and 7 h of sequencer time
            // in 8 h of passes give 62.50% and 87.50%.
            if (cumEff.TotalSeconds > 0.0)
            {
                DumpAndLogSummary();

                double e = 100.0 * (s_cumImgTime.TotalSeconds / cumEff.TotalSeconds);
                Logger.Log("Shutter-Open efficiency: " + e.ToString("0.00") + "%", LogLevel.Brief);
                e = 100.0 * (s_cumSeqTime.TotalSeconds / cumEff.TotalSeconds);
                if (e > 99.9)
                    e = 99.9;
                Logger.Log("Overall Efficiency: " + e.ToString("0.00") + "%", LogLevel.Brief);
            }

            // An unresponsive sequencer is not released; the operator gets a modal message
            // instead.
            if (!CompromisedACP)
                s_Sequencer.Release();
            else
               MessageBox.Show("Scheduler Operator Intervention due to ACP becoming compromised. If ACP is still running but frozen or unresponsive, check your ACP-connected devices and weather input now. If ACP is gone, something killed it. Scheduler depends on ACP. Try to determine why it was killed.", "ACP Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Unhook the db and close it
            s_DB.OnObjectChange -= s_DbChgEvtHdlr;
            s_DB.OnPlanCompletion -= s_PlanComplEvtHdlr;
            //Save before it is gone
            string dbFile = s_DB.DatabaseFileName;
            s_DB.Disconnect();

            // Connection closing and final timing can overlap a bit - give it a chance to finish
            System.Threading.Thread.Sleep(1000);
            Clock.Dispose();
            // Back up the database
            try {
                // The backup sits next to the database file. Any earlier backup is deleted first
                // because File.Copy without overwrite throws on an existing target, and any
                // failure here is only logged.
                string bufFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(dbFile), "SchedulerData.backup.mdb");
                if (File.Exists(bufFile)) {
                    File.Delete(bufFile);
                }
                File.Copy(dbFile, bufFile);
            } catch {
                Logger.Log("Failed back up database. It may have been locked.",
                    LogLevel.Brief);
            }

            Logger.Close();
        }

        // Do a pass in which we check to see if the running plans are done, running,
        // or ready to be aborted; also, see what's pending, pick the best one, and
        // get it started.
        private static bool DoSchedulePass()
        {
            // Returns true once the set loop has been reached, whatever the outcome of the
            // observation. It returns false when nothing was observed: no usable plan, an
            // interrupt arriving while disabled, or unsafe weather before acquisition. Run sleeps
            // only after false.
            Status = StatusValue.Scheduling;

            // Run the clock at real rate while scheduling, restore fast-forward afterwards
            int savedRate = Clock.Rate;
            // Clock.Rate is forced to 1 so the pass's own computing time is not multiplied in
            // simulation; every return path below restores the saved rate if it was above 1.
            Clock.Rate = 1;
            // Cycle timing uses the real DateTime.UtcNow, not the simulated Clock.
            DateTime TimeBeforeScheduling = DateTime.UtcNow;

            if (s_SkyServer.Available)
                s_frmMain.Sky = s_SkyServer.Sky;

            // First, calculate the timespan of all the pending plans that don't have a timespan
            foreach (Plan P in s_DB.PendingPlansWithNoTimeSpan())
            {
                // Plans without a time span get their observation estimates and total span
                // computed before any timing test reads P.TimeSpan.
                ArrayList Olist = P.Observations;
                CalculateTimeSpans(P, Olist);
            }

            // Normalize priorities
            s_DB.NormalizePriorities(s_UserPriorities);

            // Load any monitor-mode items
            foreach (Plan P in Database.PlansForMonitorMode(Clock.UtcNow.AddHours(SkyMath.HoursToAstronomicalSunrise)))
            {
                // A monitor-mode plan whose latest time has passed gets MonitorInterval 0 so it
                // stops coming back. Otherwise a fixed-time plan's earliest time moves ahead by
                // MonitorInterval days before resubmission; an interval of 1 turns 03:00 today
                // into 03:00 tomorrow.
                if (P.LatestValid && P.Latest < Clock.UtcNow)  // Don't keep reloading passed plans
                {
                    Logger.Log("**Plan " + P.Name + " has Monitor Mode but its Latest Time has been passed. Disabling Monitor Mode.", LogLevel.Brief);
                    P.MonitorInterval = 0;
                    P.Update(false);
                }
                else
                {
                    Logger.Log("Plan " + P.Name + " has Monitor Mode. Time to resubmit it.", LogLevel.Normal);
                    if (P.EarliestValid && P.RunAtTime)
                    {
                        P.Earliest = P.Earliest.AddDays(P.MonitorInterval);
                        Logger.Log("  and it is a fixed time plan, so the start time was advanced by " + P.MonitorInterval + " days.", LogLevel.Normal);
                        P.Update(false);
                    }
                    P.Resubmit();
                }
            }

            Plan P_Best;
            Observation O_Next=null;

            // The level is read and cleared here under s_InterruptLock. Level 2 fails each running
            // plan that is not fixed-time, so fixed-time plans keep running. If the interrupt came
            // together with a disable, the pass ends here.
            lock (s_InterruptLock)
            {
                if (s_InterruptLevel > 0)
                {
                    if (s_InterruptLevel == 2) // Stop all running
                    {
                        foreach (Plan P in s_DB.Plans(Plan.StatusValue.Running))
                        {
                            if (!P.RunAtTime)
                            {
                                Logger.Log("**Plan " + P.Name + " stopped for dispatcher interrupt", LogLevel.Brief);
                                P.Status = Plan.StatusValue.Failed;
                                P.FailureReason = "Stopped for dispatcher interrupt";
                                P.UpdateStatus();
                            }
                        }
                    }
                    s_InterruptLevel = 0;  // Reset
                    if (!Enabled)
                    {
                        if (savedRate > 1)
                            Clock.Rate = savedRate;
                        return false;
                    }
                }
            }

            // Fixed-time plans due tonight are started first, so SelectBestRunningPlan below can
            // pick one up immediately.
            StartTimedPlans();  // see if we have a fixed time plan that can be started

            // First we check the currently running plans.
            if ((P_Best = SelectBestRunningPlan()) != null)
            {
                // Resume running plans
                O_Next = P_Best.NextObservation;
            }
            else  // nothing, start a new one if available
            {
                // Now, select plans that have met the criteria, for starting tonight
                s_DB.MarkDeferredPlansPending(Clock.UtcNow);
                // Plans whose deferral has expired were just returned to Pending, so this
                // selection sees them.
                ArrayList Plist = SelectAvailablePlans();
                if (Plist.Count == 0)
                {
                    Logger.Log("No pending plans that can be started now.", LogLevel.Debug);
                    TimeSpan CycleTime = DateTime.UtcNow - TimeBeforeScheduling;
                    Logger.Log("Dispatcher cycle time: " + CycleTime.TotalSeconds.ToString("0.0") + " sec.", LogLevel.Debug);
                    if (savedRate>1)
                        Clock.Rate = savedRate;
                    return false;
                }
                else // find the best one and start it
                {

                    P_Best = SelectBestPlan(Plist);
                    // A null choice or a disable during selection ends the pass without observing.
                    bool retval = Enabled && (P_Best != null);
                    if (!retval)  // not enabled!
                    {
                        TimeSpan CycleTime = DateTime.UtcNow - TimeBeforeScheduling;
                        Logger.Log("Dispatcher cycle time: " + CycleTime.TotalSeconds.ToString("0.0") + " sec.", LogLevel.Debug);
                        if (savedRate>1)
                            Clock.Rate = savedRate;
                        return false;
                    }

                    // Pop up tray notification
                    if (s_SequencerType != SequencerValue.Simulator)
                    {
                        // The start balloon is shown only for the real sequencer, not the
                        // Simulator.
                        string pb = "Starting plan " + P_Best.Name + " for " + P_Best.Project.User.Name;
                        s_frmMain.PopTrayBalloon(pb, ToolTipIcon.Info);
                    }

                    // StartPlan marks the plan Running, sets each observation's timing window from
                    // now, and returns the first observation.
                    O_Next = StartPlan(P_Best, Clock.UtcNow);

                }
            }
            // Best efforts does not apply to a single observation with one set
            if (P_Best.BestEfforts && P_Best.ObservationCount == 1 &&
                    ((Observation)P_Best.Observations[0]).SetCount == 1)
            {
                // Best efforts is turned off on such a plan and saved without an immediate flush.
                Logger.Log("**Best Efforts N/A for single Obs with SetCount = 1, ignored**", LogLevel.Debug);
                P_Best.BestEfforts = false;
                P_Best.Update(false);
            }

            TimeSpan ThisCycleTime = DateTime.UtcNow - TimeBeforeScheduling;
            Logger.Log("Dispatcher cycle time: " + ThisCycleTime.TotalSeconds.ToString("0.0") + " sec.", LogLevel.Brief);

            // Do the observation
            Logger.Log("Acquire data for Observation " + O_Next.Name + "...", LogLevel.Brief);
            Logger.Log("  (belongs to Project " + O_Next.Plan.Project.Name + ", Plan " + O_Next.Plan.Name + ")", LogLevel.Brief);
            if (O_Next.SetCount > 1)
                Logger.Log("Doing " + O_Next.SetCount.ToString() + " sets", LogLevel.Brief);

            // Restore fast-forward time now that the above possibly time-consuming work is done
            if (savedRate > 1)
                Clock.Rate = savedRate;

            // The weather is checked before startup, after it, and after autofocus. Each failure
            // records a WeatherFailure, which can resubmit the plan, and returns false.
            if (!WeatherSafe)
            {
                UpdatePlanAndObs(P_Best, O_Next, AcquisitionStatus.WeatherFailure);
                return false;
            }

            // Possibly turn the system on to get ready for the observing
            if (DoStartupIf(true))
                InitializePeriodicAF();
            if (!WeatherSafe)
            {
                UpdatePlanAndObs(P_Best, O_Next, AcquisitionStatus.WeatherFailure);
                return false;
            }

            // Maybe do Auto Focus here
            DoPeriodicAutoFocusIf();
            if (!WeatherSafe)
            {
                UpdatePlanAndObs(P_Best, O_Next, AcquisitionStatus.WeatherFailure);
                return false;
            }

            Status = StatusValue.Observing;

            // The observation is marked Running with zero sets completed before the first
            // AcquireData.
            O_Next.StartTime = Clock.UtcNow;
            O_Next.Status = Observation.StatusValue.Running;
            O_Next.SetsCompleted = 0;
            O_Next.UpdateStatus();

            TimeSpan AcquireTime = new TimeSpan(0L);

            AcquisitionStatus obsres = AcquisitionStatus.Success;
            // Each turn acquires one set. A best-efforts stop, a fixed-time forced end, an
            // interrupt or a failed acquisition breaks out, with obsres telling UpdatePlanAndObs
            // which case occurred.
            for (int n = 0; n < O_Next.SetCount; n++)
            {
                TimeBeforeScheduling = DateTime.UtcNow;

                // Set by the best-efforts checks and by the fixed-time forced-end check below.
                bool bestEffortsStopEarly = false;
                string emailbody="";
                if (P_Best.BestEfforts)
                {
                    // If this Observation would miss constraints, end the best efforts plan
                    if (!TestConstraints(P_Best, O_Next, Clock.UtcNow))
                    {
                        P_Best.Status = Plan.StatusValue.Completed;
                        P_Best.FailureReason = "Obs in Best Efforts Plan would not meet constraints";
                        P_Best.UpdateStatus();
                        O_Next.Status = Observation.StatusValue.Completed;
                        O_Next.FailureReason = "Obs would not meet strict constraints (Best Efforts)";
                        O_Next.UpdateStatus();
                        Logger.Log("***Running Plan " + P_Best.Name + " (best efforts) completed early:", LogLevel.Brief);
                        emailbody = "   Best Efforts Obs " + O_Next.Name + " would not meet strict constraints";
                        Logger.Log(emailbody, LogLevel.Brief);
                        bestEffortsStopEarly = true;
                    }
                    // The dawn test compares the hours left with one set's share of EstimatedTime;
                    // for example, 3600 s over 4 sets is 0.25 h.
                    if (SkyMath.HoursToAstronomicalSunrise < O_Next.EstimatedTime / (3600.0 * O_Next.SetCount))
                    {
                        P_Best.Status = Plan.StatusValue.Completed;
                        P_Best.FailureReason = "Obs in Best Efforts Plan would extend past dawn";
                        P_Best.UpdateStatus();
                        O_Next.Status = Observation.StatusValue.Completed;
                        O_Next.FailureReason = "Obs would extend past dawn (Best Efforts)";
                        O_Next.UpdateStatus();
                        Logger.Log("***Running Plan " + P_Best.Name + " (best efforts) completed early:", LogLevel.Brief);
                        emailbody = "   Best Efforts Obs " + O_Next.Name + " would extend past dawn";
                        Logger.Log(emailbody, LogLevel.Brief);
                        bestEffortsStopEarly = true;
                    }
                }
                // A fixed-time plan with a valid window stops once the current time reaches its
                // latest time.
                if (P_Best.RunAtTime && P_Best.EarliestValid && P_Best.LatestValid
                        && P_Best.Latest>P_Best.Earliest
                        && Clock.UtcNow >= P_Best.Latest)
                {
                    P_Best.Status = Plan.StatusValue.Completed;
                    P_Best.FailureReason = "Obs in Fixed Time Plan would extend past Plan's forced ending time.";
                    P_Best.UpdateStatus();
                    O_Next.Status = Observation.StatusValue.Completed;
                    O_Next.FailureReason = "Obs would extend past Plan's forced ending time";
                    O_Next.UpdateStatus();
                    Logger.Log("***Running Fixed-Time Plan " + P_Best.Name + " completed early:", LogLevel.Brief);
                    emailbody = "   Obs " + O_Next.Name + " would start after Plan's specified forced ending time";
                    Logger.Log(emailbody, LogLevel.Brief);
                    bestEffortsStopEarly = true;
                }
                // An early stop reports Success to UpdatePlanAndObs after the statuses above have
                // already been set.
                if (bestEffortsStopEarly)
                {
                    if (s_EmailPlanNotices) {
                        string msg = "Observing plan " + P_Best.Name + " completed early at " + P_Best.CompletionTime.ToString("u") + "\r\n"
                            + emailbody + "\r\n" +
                            MakeLogLinks(P_Best);
                        SendEmail("ACPS Plan " + P_Best.Name + " Completed Early", msg, P_Best);
                    }
                    // A partially done observation gets its images marked, so it
                    // is not left with SetsCompleted>0 in an inconsistent state.
                    if (n > 0) {
                        foreach (Image I in O_Next.Images)
                        {
                            I.Status = Image.StatusValue.Completed;
                            I.FailureReason = "Completed " + n.ToString()
                                + "/" + O_Next.SetCount.ToString() + " (Best Efforts or Forced Ending)";
                            I.UpdateStatus();
                        }
                    }

                    // The time spent on this check counts as dispatcher overhead in the cycle
                    // efficiency.
                    ThisCycleTime += (DateTime.UtcNow - TimeBeforeScheduling);
                    obsres = AcquisitionStatus.Success;
                    break;  // end of for .n
                }

                // Check for interruptions before we start a new segment on the sequencer
                lock (s_InterruptLock)
                {
                    // s_SequencerBusy is raised inside the same lock, so an interrupt arriving
                    // after this check finds the sequencer busy and asks it to abort.
                    if (s_InterruptLevel > 0)  // Note: set to zero outside of this block
                    {
                        O_Next.Status = Observation.StatusValue.Failed;
                        O_Next.FailureReason = "Interrupted by dispatcher";
                        O_Next.UpdateStatus();
                        Logger.Log("   Obs " + O_Next.Name + " interrupted by dispatcher", LogLevel.Brief);
                        obsres = AcquisitionStatus.Interrupted;
                        break;  // drop out of observing loop
                    }

                    // Set flag we are busy doing acquisition
                    s_SequencerBusy = true;
                }
                // AcquireNow is raised and flushed at once for each set; Run clears every such
                // flag at startup.
                O_Next.AcquireNow = true;
                O_Next.Update(true);
                ThisCycleTime += (DateTime.UtcNow - TimeBeforeScheduling);
                // From here TimeBeforeScheduling holds the simulated Clock time to measure the
                // segment, and it is reset to real time afterwards.
                TimeBeforeScheduling = Clock.UtcNow;

                {
                    // Save the last autofocus time so we can tell whether the
                    // sequencer did a successful autofocus during this observation.
                    DateTime preAfocTime = s_Sequencer.LastAfTime;

                    // Call to sequencer - one segment of an observation
                    obsres = s_Sequencer.AcquireData(O_Next);
                    // Any acquisition moves the scope off the idle position.
                    s_ScopeAtIdlePos = false;

                    // Clear the flag we are doing an exposure
                    s_SequencerBusy = false;

                    // Segment time counts toward this observation's AcquireTime and toward the
                    // run-wide s_cumSeqTime used in the exit summary.
                    TimeSpan segmentTime = Clock.UtcNow - TimeBeforeScheduling;
                    AcquireTime += segmentTime;
                    s_cumSeqTime += segmentTime;
                    TimeBeforeScheduling = DateTime.UtcNow;

                    O_Next.Refresh();
                    ThisCycleTime += (DateTime.UtcNow - TimeBeforeScheduling);

                    // If we did autofocus this obs, update the next AF interval
                    if (s_AFInterval > 0 && O_Next.AutoFocus)
                    {
                        // A LastAfTime newer than the one saved before the segment means the
                        // sequencer autofocused during it, so the periodic countdown restarts from
                        // that time. With a 3600 s interval and autofocus at 22:10, the next one
                        // is due after 23:10.
                        if (s_Sequencer.LastAfTime > preAfocTime)
                        {
                            s_NextAF = s_Sequencer.LastAfTime.AddSeconds(s_AFInterval);
                            Logger.Log("Observation had successful requested AF, defer next periodic AF:", LogLevel.Normal);
                            Logger.Log("Next periodic AF will be ASAP after " + s_AFInterval.ToString() + "sec. "+
                                s_NextAF.ToString("dd-MMM-yyyy HH:mm:ss") + " UTC", LogLevel.Normal);
                        }
                        else
                        {
                            Logger.Log("Observation's requested AF failed. Next periodic AF still "+
                                s_NextAF.ToString("dd-MMM-yyyy HH:mm:ss") + " UTC", LogLevel.Brief);
                        }
                    }
                }

                // Failures count across observations and passes. When the limit is above zero,
                // exceeding it throws, which Run treats as operator intervention; with 4, the
                // fifth failure in a row throws.
                if (obsres != AcquisitionStatus.Success)
                {
                    s_SequencerConsecutiveFailures += 1;
                    if (s_MaxSequencerConsecutiveFailures > 0 &&
                            s_SequencerConsecutiveFailures > s_MaxSequencerConsecutiveFailures)
                        throw new Exception("ACP Has failed to acquire data more than "+
                            s_MaxSequencerConsecutiveFailures.ToString()+" times in a row. Something is really wrong!");
                    break;
                }

                // A successful set resets the failure streak.
                O_Next.SetsCompleted += 1;
                s_SequencerConsecutiveFailures = 0;
                // If the plan's latest time has passed with sets still to go, the images go back
                // to Pending and the observation back to Running before the status is saved.
                if (Clock.UtcNow > O_Next.Plan.Latest && n < (O_Next.SetCount - 1))
                {
                    foreach (Image I in O_Next.Images)
                    {
                        I.Status = Image.StatusValue.Pending;  // set it back
                        I.UpdateStatus();
                    }
                    O_Next.Status = Observation.StatusValue.Running;  // set it back
                }
                O_Next.UpdateStatus();

            }

            if (obsres == AcquisitionStatus.Success) Logger.Log("Acquisition time: " + AcquireTime.TotalSeconds.ToString() + " sec.", LogLevel.Brief);

            TimeBeforeScheduling = DateTime.UtcNow;
            // UpdatePlanAndObs applies the outcome, and the CompletedImageTime read afterwards is
            // added to the run's image total.
            UpdatePlanAndObs(P_Best, O_Next, obsres);
            TimeSpan cumulativeImgTime = new TimeSpan(0, 0, O_Next.CompletedImageTime);
            s_cumImgTime += cumulativeImgTime;

            ThisCycleTime += (DateTime.UtcNow - TimeBeforeScheduling);
            if (obsres == AcquisitionStatus.Success)
            {
                // Image efficiency is completed image seconds over acquisition time plus
                // dispatcher overhead, and cycle efficiency is acquisition time over the same
                // total. For example, 600 s of images, 800 s acquiring and 40 s overhead give
                // 71.4% and 95.2%.
                float eff = (float)(100.0 * (cumulativeImgTime.TotalSeconds / (AcquireTime.TotalSeconds + ThisCycleTime.TotalSeconds)));
                Logger.Log("Image Efficiency: " + eff.ToString("0.0") + "%", LogLevel.Brief);
                eff = (float)(100.0 * (AcquireTime.TotalSeconds / (AcquireTime.TotalSeconds + ThisCycleTime.TotalSeconds)));
                Logger.Log("Cycle Efficiency: " + eff.ToString("0.0") + "%", LogLevel.Brief);
            }
            return true;
        }

        // Test the running plans and select the one that should continue at the
        // current time; plans that can no longer run are failed or finished here.
        private static Plan SelectBestRunningPlan()
        {
            // Walks every Running plan, completing or failing those that can no longer continue,
            // and returns the one to resume. That is the first due fixed-time plan if there is
            // one, otherwise the last non-fixed-time plan still Running after the checks, in
            // database order, or null.
            Plan P_Best = null;
            bool activeFTPlanFound = false;
            double HoursTillDawn = SkyMath.HoursToAstronomicalSunrise;
            DateTime tNow = Clock.UtcNow;

            ArrayList plans = s_DB.Plans(Plan.StatusValue.Running);
            if (plans.Count > 0)
            {
                Logger.Log("SelectRunning: Selecting from " + plans.Count.ToString() + " running plans:", LogLevel.Debug);
                foreach (Plan P in plans)
                {
                    // A running plan with no next observation is marked Completed and skipped.
                    Observation O_Next = P.NextObservation;
                    if (O_Next == null)
                    {
                        Logger.Log("  **SelectRunningPlans() found Plan " + P.Name + " running with no Observations left!", LogLevel.Debug);
                        P.Status = Plan.StatusValue.Completed;
                        P.FailureReason = "";
                        P.UpdateStatus();
                        continue;
                    }
                    else
                    {
                        Logger.Log("  Plan " + P.Name + " next Obs is " + O_Next.Name, LogLevel.Debug);
                        // Observations not chained directly to the previous one are skipped until
                        // their earliest time.
                        if (!O_Next.ImmediatelyAfterPrevious && O_Next.EarliestValid && O_Next.Earliest > tNow)
                        {
                            string msg = "";
                            if (!P.RunAtTime)
                                msg = "at least ";
                            Logger.Log("    Not due for " + msg + ((int)(O_Next.Earliest - tNow).TotalSeconds).ToString()
                                + " sec. (skip)", LogLevel.Debug);
                            continue;  // skip because too early
                        }
                        else if (P.RunAtTime && tNow >= O_Next.Earliest)  // special case: fixed time must jump on opportunity immediately
                        {
                            // Lateness allowed for a fixed-time observation is two wake intervals
                            // plus 10% of its estimate. With a 30 s wake interval and a 1200 s
                            // estimate, that is 180 s past its latest time before it fails.
                            int maxArrivalLag = s_WakeInterval*2 + O_Next.EstimatedTime/10;  // 10% of the est time
                            if (O_Next.Latest < tNow.AddSeconds(-maxArrivalLag))  // We missed it!
                            {
                                Logger.Log("**Plan " + P.Name + " Obs " + O_Next.Name + " failed: came up " +
                                    ((int)(tNow - O_Next.Latest).TotalSeconds).ToString() + " sec. late", LogLevel.Brief);
                                Logger.Log("  probably due to an intervening period of unsafe weather.", LogLevel.Brief);
                                O_Next.Status = Observation.StatusValue.Failed;
                                O_Next.FailureReason = "Missed its fixed time slot";
                                O_Next.Update(true);
                                P.Status = Plan.StatusValue.Failed;
                                P.FailureReason = "Obs " + O_Next.Name + " missed its fixed time slot.";
                                P.Update(true);
                            }
                            else if (activeFTPlanFound)
                            {
                                // Two fixed-time plans conflict; keep the first and fail this one
                                Logger.Log("** SCHEDULING ERROR: Fixed-time Plan "+P.Name+" Obs "+O_Next.Name, LogLevel.Brief);
                                Logger.Log("    conflicts with another fixed-time Plan "+P_Best.Name+". Failing", LogLevel.Brief);
                                O_Next.Status = Observation.StatusValue.Failed;
                                O_Next.FailureReason = "Fixed-time scheduling conflict";
                                O_Next.Update(true);
                                P.Status = Plan.StatusValue.Failed;
                                P.FailureReason = "Obs " + O_Next.Name + " conflicted with another fixed-time Plan";
                                P.Update(true);
                                if (s_EmailPlanNotices) {
                                    string msg = "Fixed-time Plan "+P.Name+" Observation "+O_Next.Name+
                                        "conflicts with an Observation in another fixed-time Plan "+P_Best.Name+
                                        ", and therefore failed. You have scheduled multiple fixed-time Plans with "+
                                        "ovberlapping and therefore conflicting Observations.\r\n" +
                                        MakeLogLinks(P);
                                    SendEmail("ACPS Fixed-time Plan " + P.Name + " conflict", msg, P);
                                }
                            }
                            else  // OK, we have a plan for this fixed-time interval
                            {
                                Logger.Log("  Fixed-time Plan "+P.Name+" so run this Observation now!", LogLevel.Debug);
                                activeFTPlanFound = true;
                                P_Best = P;
                            }
                        }
                        else if (!P.RunAtTime && !O_Next.ImmediatelyAfterPrevious && O_Next.LatestValid && tNow>O_Next.Latest)
                        {
                            // A non-fixed-time observation past its latest time fails. A
                            // best-efforts plan continues with its next observation if it has one,
                            // and any other plan fails.
                            O_Next.Status = Observation.StatusValue.Failed;
                            O_Next.FailureReason = "Missed its time slot";
                            O_Next.Update(true);
                            if (P.BestEfforts)
                            {
                                if (P.NextObservation == null)
                                {
                                    P.Status = Plan.StatusValue.Completed;
                                    P.FailureReason = "Obs " + O_Next.Name + " missed its time slot.";
                                    P.Update(true);
                                    Logger.Log("***Obs missed its time slot. Plan completed best efforts.", LogLevel.Brief);
                                }
                                else
                                {
                                    Logger.Log("***Obs missed its time slot. Plan continued best efforts.", LogLevel.Brief);
                                }
                            }
                            else
                            {
                                P.Status = Plan.StatusValue.Failed;
                                P.FailureReason = "Obs " + O_Next.Name + " missed its time slot.";
                                P.Update(true);
                                Logger.Log("***Obs missed its time slot. Plan failed.", LogLevel.Brief);
                            }
                        }
                        else if (CalculateObsPosition(P, O_Next, tNow))
                        {
                            // The position is refreshed for now, for solar-system targets, before
                            // constraints and sequencer limits are applied. Either step can defer,
                            // complete or fail the plan, so each later step first checks that it
                            // is still Running.
                            ApplyConstraints(P, O_Next, tNow);

                            // Finally, test current Sequencer limits (actually horizon)
                            if (P.Status == Plan.StatusValue.Running)
                                ApplySequencerLimits(P, O_Next, tNow);

                            // Check to see if an existing Best Efforts Plan needs to stop because its
                            // observation will extend past dawn
                            if (P.Status == Plan.StatusValue.Running && P.BestEfforts &&
                                    O_Next.EstimatedTime / (3600.0 * O_Next.SetCount) > HoursTillDawn)
                            {
                                // As in DoSchedulePass, the dawn test uses one set's share of the
                                // estimate.
                                P.Status = Plan.StatusValue.Completed;
                                P.FailureReason = "Obs in Best Efforts Plan would extend past dawn";
                                P.UpdateStatus();
                                O_Next.Status = Observation.StatusValue.Completed;
                                O_Next.FailureReason = "Obs would extend past dawn (Best Efforts)";
                                O_Next.UpdateStatus();
                                Logger.Log("***Running Plan " + P.Name + " (best efforts) completed early:", LogLevel.Brief);
                                string msg = "   Obs " + O_Next.Name + " would extend past dawn";
                                Logger.Log(msg, LogLevel.Brief);
                                if (s_EmailPlanNotices) {
                                    string msg2 = "Observing plan " + P.Name + " (best efforts) completed early at " + P.CompletionTime.ToString("u") + "\r\n"
                                        + msg + "\r\n" +
                                        MakeLogLinks(P);
                                    SendEmail("ACPS Plan " + P.Name + " Completed Early", msg2, P);
                                }
                            }

                            // Remember if at least one is valid
                            if (P.Status == Plan.StatusValue.Running)
                            {
                                // A valid non-fixed-time plan becomes the choice only while no
                                // fixed-time plan has been found.
                                if (!activeFTPlanFound)
                                    P_Best = P;
                            }
                        }
                    }
                }
            }
            else
            {
                Logger.Log("SelectRunning: No running plans", LogLevel.Debug);
            }
            return P_Best;
        }

        // Select plans that can be run based on time constraints and position
        // constraints, and are not running plans
        private static ArrayList SelectAvailablePlans()
        {
            // Returns a copy of the Pending list without the plans that are paused, mistimed,
            // blocked by constraints or limits, clashing with running observations, or deferred
            // for rising. Each removed plan has its new status saved. nUsablePlans counts
            // survivors only to cross-check the list.
            int nUsablePlans = 0;
            double HoursTillDawn = SkyMath.HoursToAstronomicalSunrise;
            DateTime tStart = Clock.UtcNow;

            // Assume running plans will keep running, schedule this plan to run after them, if possible
            ArrayList obsEndClashList = s_DB.NominalTimesForRunningObservations();

            ArrayList pending = s_DB.Plans(Plan.StatusValue.Pending);
            // Removals go to the clone so the foreach over the original is not disturbed; removing
            // a plan that is already gone does nothing.
            ArrayList FinalPList = (ArrayList)pending.Clone();
            foreach (Plan P in pending)
            {
                if (P.Project.Disabled)  // Handle paused projects at the database level
                {
                    Logger.Log("NOTE: Plan " + P.Name + " belongs to a paused Project! This should not  happen.", LogLevel.Brief);
                    FinalPList.Remove(P);
                    continue;
                }

                // A fixed-time plan lacking either time fails here, before the timing tests.
                if (P.RunAtTime)  // first handle fixed time plans
                {
                    if (!P.EarliestValid || !P.LatestValid)  // Should never happen
                    {
                        Logger.Log("Plan " + P.Name + " was Fixed-Time but did not have Earliest and Latest time, failed.", LogLevel.Brief);
                        P.FailureReason = "Fixed-Time missing earliest and latest time.";
                        P.Status = Plan.StatusValue.Failed;
                        P.UpdateStatus();
                        FinalPList.Remove(P);
                        continue;
                    }
                }

                // The timing tests run in order. Too early defers until Earliest, too late fails,
                // and without daylight dispatch a plan that is not best efforts and is longer than
                // the hours to dawn is deferred until astronomical sunset; a 5 h plan with 3 h to
                // dawn waits for the next night.
                if (P.EarliestValid && P.Earliest > tStart)
                {
                    Logger.Log("Plan " + P.Name + " deferred, too early", LogLevel.Normal);
                    P.Status = Plan.StatusValue.Deferred;
                    P.DeferralExpires = P.Earliest; //revisit at early time
                    P.FailureReason = "Will be reconsidered at early time";
                    P.UpdateStatus();
                    FinalPList.Remove(P);
                }
                else if (P.LatestValid && tStart > P.Latest)
                {
                    Logger.Log("Plan " + P.Name + " couldn't be run before latest time, failed.", LogLevel.Brief);
                    P.FailureReason = "Couldn't be run before latest start time.";
                    P.Status = Plan.StatusValue.Failed;
                    P.UpdateStatus();
                    FinalPList.Remove(P);
                }
                else if (!s_DayNight && !P.BestEfforts && (P.TimeSpan / 3600.0) > HoursTillDawn)
                {
                    // Plan cannot be completed before morning, defer it to tomorrow night
                    Logger.Log("Plan " + P.Name + " would extend past daylight, deferred to next night", LogLevel.Debug);
                    P.FailureReason = "Observations would extend past daylight.";
                    P.Status = Plan.StatusValue.Deferred;
                    P.DeferralExpires = tStart.AddHours(SkyMath.HoursToAstronomicalSunset);
                    P.UpdateStatus();
                    FinalPList.Remove(P);
                }
                else
                {
                    // Decide if it is worth building the timeline for this plan.
                    DateTime nextObsStart = tStart;
                    // Each observation is tested at its planned start, found by adding
                    // TimeFromPrevious values to now; offsets 0, 600 and 1200 s put the third
                    // observation 1800 s ahead.
                    int EarliestTime = 0;

                    ArrayList Olist = P.Observations;
                    if (Olist.Count > 0)
                        Logger.Log("Check Plan " + P.Name + " for constraints & clashes (" + Olist.Count.ToString() + " Obs)...", LogLevel.Extreme);

                    foreach (Observation O_Test in Olist)
                    {
                        // A null entry fails the plan outright.
                        if (O_Test == null)
                        {
                            Logger.Log(P.Name + " has no observations, failed.", LogLevel.Brief);
                            P.Status = Plan.StatusValue.Failed;
                            P.FailureReason = "Plan has no observations";
                            P.UpdateStatus();
                            FinalPList.Remove(P);
                            break;
                        }

                        nextObsStart = nextObsStart.AddSeconds(O_Test.TimeFromPrevious);
                        EarliestTime += O_Test.TimeFromPrevious;
                        Logger.Log("Obs "+O_Test.Name+" starts "+EarliestTime.ToString()+" sec. from now, at "
                            +nextObsStart.ToString("dd-MMM-yyyy HH:mm:ss"), LogLevel.Extreme);

                        // update the elements in case it is a solar system body - returns
                        // true if ok, false if error
                        if (!CalculateObsPosition(P, O_Test, nextObsStart))
                        {
                            // CalculateObsPosition has already failed and saved the plan, so here
                            // it only leaves the list.
                            FinalPList.Remove(P);
                            Logger.Log("  Solar System Object, ephem failed. forget it.", LogLevel.Debug);
                            break;
                        }
                        Logger.Log(P.Name + " position calculation complete.", LogLevel.Extreme);

                        // Do the constraint checking - for best efforts plans only on the first observation
                        if (!P.BestEfforts || O_Test.Sequence == 0)
                        {
                            // Best-efforts plans are checked only on observation 0, other plans on
                            // every observation at its planned start. Any change from Pending
                            // removes the plan.
                            ApplyConstraints(P, O_Test, nextObsStart);
                            if (P.Status != Plan.StatusValue.Pending)
                            {
                                FinalPList.Remove(P);
                                break;
                            }

                            // Finally, test current Sequencer limits (actually horizon)
                            ApplySequencerLimits(P, O_Test, nextObsStart);
                            if (P.Status != Plan.StatusValue.Pending)
                            {
                                FinalPList.Remove(P);
                                break;
                            }

                            Logger.Log(P.Name + " constraint/limits checks complete.", LogLevel.Extreme);
                        }
                        else
                        {
                            Logger.Log(P.Name + " Best Efforts Plan, skip constraint checks for obs " + O_Test.Name, LogLevel.Debug);
                        }

                        Logger.Log("Constaints OK. Check for clashes with " + obsEndClashList.Count + " other Plans...", LogLevel.Extreme);

                        // Adjust the estimated time by the autofocus time, if the periodic autofocus interval is due
                        if (s_AFInterval > 0 && !O_Test.AutoFocus && nextObsStart>s_NextAF)
                        {
                            // When periodic autofocus will be due by this observation's start and
                            // the observation does not autofocus itself, its estimate grows by the
                            // autofocus time.
                            Logger.Log("Adding " + s_Sequencer.AutoFocusTime + "sec. for periodic AF.", LogLevel.Extreme);
                            O_Test.EstimatedTime += s_Sequencer.AutoFocusTime;
                        }

                        Logger.Log("Obs " + O_Test.Name + " estimated time " + O_Test.EstimatedTime + " sec.", LogLevel.Extreme);
                        Logger.Log("Obs " + O_Test.Name + " starts at " + nextObsStart.ToString("dd-MMM-yyyy HH:mm:ss")
                            + " and ends at " + nextObsStart.AddSeconds(O_Test.EstimatedTime).ToString("dd-MMM-yyyy HH:mm:ss"), LogLevel.Extreme);

                        // Check for overlaps with observations of running plans
                        if (obsEndClashList.Count > 0)
                        {
                            foreach (Database.ObsNominalTimes e in obsEndClashList)
                            {
                                Logger.Log("Plan " + e.PlanName + " starts at " + e.StartTime.ToString("dd-MMM-yyyy HH:mm:ss")
                                    + " and ends at " + e.EndTime.ToString("dd-MMM-yyyy HH:mm:ss"), LogLevel.Extreme);

                                // Two intervals overlap unless this one ends before the other
                                // starts or starts after it ends. For example, 22:00-22:30 clashes
                                // with a running 22:20-22:50, but not with 22:31-23:00.
                                if (!((nextObsStart.AddSeconds(O_Test.EstimatedTime) < e.StartTime)
                                        || (nextObsStart > e.EndTime)))
                                {
                                    Logger.Log("Obs " + O_Test.Name + " CLASH - Vetoed", LogLevel.Extreme);
                                    // A clash vetoes the observation and defers the plan only
                                    // until now, so the next pass considers it again.
                                    O_Test.Status = Observation.StatusValue.Vetoed;
                                    O_Test.FailureReason = "Vetoed - Would overlap linked observation";
                                    O_Test.UpdateStatus();
                                    P.Status = Plan.StatusValue.Deferred;
                                    P.FailureReason = "Will be considered at next cycle";
                                    P.DeferralExpires = tStart;
                                    P.UpdateStatus();
                                    FinalPList.Remove(P);

                                    Logger.Log("Obs " + O_Test.Name + " in Plan " + P.Name
                                        + " would overlap Obs " + e.ObservationName + " in running Plan " + e.PlanName
                                        + " -- vetoed", LogLevel.Debug);
                                }

                                if (P.Status != Plan.StatusValue.Pending)
                                {
                                    FinalPList.Remove(P);
                                    break;
                                }
                            }
                            if (P.Status != Plan.StatusValue.Pending)
                            {
                                FinalPList.Remove(P);
                                break;
                            }
                            Logger.Log(P.Name + " slot-clash tests complete. Status = " + P.Status,
                                LogLevel.Extreme);
                        }
                    }
                    // Rising plan delay: defer a rising plan so it runs closer to transit
                    if (!P.RunAtTime && s_WaitHigher && P.Status == Plan.StatusValue.Pending)
                    {
                        // Observation centroid for multi-obs plans
                        double ra, dec;
                        // Multi-observation plans use the centroid of all their targets, and
                        // single ones use the next observation's position.
                        if (P.ObservationCount > 1)
                            CalculatePlanCentroid(P, out ra, out dec);
                        else
                        {
                            Observation O = P.NextObservation;
                            ra = O.RA;
                            dec = O.Dec;
                        }

                        int EstTimeSpan = P.TimeSpan;
                        // Lead is 10% of the plan's span, in seconds; it is subtracted from the
                        // final delay so the plan becomes eligible a little before the ideal
                        // start.
                        double tLead = 0.1 * EstTimeSpan; // this is in secs
                        double HaCent = SkyMath.HourAngle(ra, SkyMath.LstNow);
                        // An hour angle above 12 h puts the target east of the meridian, so it is
                        // rising; targets within 10 degrees of a pole are never delayed.
                        if (HaCent > 12.0 && Math.Abs(dec) < 80.0)  // rising
                        {
                            Logger.Log("Rising plan delay enabled for Plan "+P.Name+":", LogLevel.Normal);
                            Logger.Log("    TimeSpan:       "+EstTimeSpan.ToString()+" sec.", LogLevel.Debug);
                            Logger.Log("    Lead:           "+((int)tLead).ToString()+" sec.", LogLevel.Debug);
                            Logger.Log("    Centroid:       RA="+Sexagesimal.FormatHMS(ra)+" DE="+
                                    Sexagesimal.FormatDMS(dec), LogLevel.Debug);
                            // Fold into -12<->+12 span
                            double HaCentTest = HaCent;
                            if (HaCentTest >= 12.0) HaCentTest -= 24.0;
                            Logger.Log("    Centroid HA:    "+
                                    Sexagesimal.FormatHMS(HaCentTest), LogLevel.Debug);

                            // Time left to meet strict constraints
                            double tLimit1 = (P.AllowExpires - tStart).TotalHours;
                            Logger.Log("    "+((int)(tLimit1*60.0))+" min. remaining to meet strict constraints.", LogLevel.Normal);

                            // Time left for the plan to fit before dawn
                            double tLimit2 = HoursTillDawn - EstTimeSpan/3600.0;
                            Logger.Log("    "+((int)(tLimit2*60.0))+" min. remaining for the plan to fit before dawn.", LogLevel.Normal);

                            // Time for Plan Latest test, if any
                            double tLimit3 = Double.MaxValue;
                            if (P.LatestValid)
                            {
                                tLimit3 = (P.Latest-tStart).TotalHours;
                                Logger.Log("    "+((int)(tLimit3*60.0))+" min. remaining for the plan to fit before \"must run before\" time.", LogLevel.Normal);
                            }

                            // Get the limit
                            if (tLimit2 < tLimit1) tLimit1 = tLimit2;
                            // The delay is the smallest of: time until strict constraints expire,
                            // time left for the plan to fit before dawn, time until its "must run
                            // before" time, and time until a start that puts transit mid-span. The
                            // lead is then subtracted.
                            if (tLimit3 < tLimit1) tLimit1 = tLimit3;

                            // Time until the plan would transit mid-way in its time span
                            // (hour angle converted to solar hours by the sidereal rate)
                            double tLimit4 = (24.0-HaCent)/SkyMath.SIDRATE - EstTimeSpan/7200.0;
                            // Worked example: HaCent 22 h and a 7200 s span give (24-22)/SIDRATE,
                            // just under 2 h, minus 1 h, which is about 0.99 h. If that is the
                            // smallest limit, subtracting the 720 s lead leaves about 0.79 h, so
                            // the plan is deferred 47 minutes.
                            if (tLimit4 < tLimit1)
                            {
                                Logger.Log("    but only "+((int)(tLimit4*60.0))+" min till "
                                    +"start so Plan transits mid-way in its time span.", LogLevel.Normal);
                                tLimit1 = tLimit4;
                            }

                            // Reduce by the lead time so the plan is eligible at that time
                            tLimit1 -= tLead/3600.0;
                            // A result at or below zero means the ideal start has passed, so the
                            // plan stays Pending and eligible.
                            if (tLimit1 <= 0.0)
                            {
                                Logger.Log("    ending rising plan delay. Plan is now eligible.", LogLevel.Normal);
                            }
                            else
                            {
                                P.Status = Plan.StatusValue.Deferred;
                                P.DeferralExpires = tStart.AddHours(tLimit1);
                                string buf = P.DeferralExpires.ToString("dd-MMM-yyyy HH:mm:ss")+" UTC";
                                P.FailureReason = "Deferred until "+buf+" to allow further rise";
                                P.UpdateStatus();
                                FinalPList.Remove(P);
                                Logger.Log("    deferred (rising) for "+((int)(tLimit1*60.0))
                                    +" min, until "+buf, LogLevel.Normal);
                                // continue skips the usable-plan count for the deferred plan.
                                continue;
                            }
                        }
                    }
                    if (P.Status == Plan.StatusValue.Pending)
                        nUsablePlans++;
                }
            }

            //check that FinalPList.Count = nUsablePlans
            if (FinalPList.Count != nUsablePlans)
                Logger.Log("ASSERT: FinalPList.Count not the same as nUsablePlans.", LogLevel.Normal);

            return FinalPList;
        }

        // Cycle through the PList to assign efficiencies to all elements in the pending list,
        // choosing max value.  Sets plan's "considered" flag.
        private static Plan SelectBestPlan(ArrayList PList)
        {
            // Marks each candidate Considered, saving the flag once, and returns the
            // highest-scoring plan. It returns null if the list is empty or the best score is
            // negative. A single candidate is returned without scoring.
            Plan P_Best = null;
            double maxEff = -1.0;

            if (PList.Count > 0)
            {

                if (PList.Count > 1)
                {
                    Logger.Log("Efficiency: Selecting from " + PList.Count.ToString() + " pending plans:", LogLevel.Debug);
                    // Shuffle the plans so that equal efficiencies don't always
                    // favor the same plan.
                    ArrayList shuffledPList = (ArrayList)PList.Clone();
                    // Because the comparison is strict, a tie keeps the first plan that reached
                    // the maximum; shuffling first makes that a random plan rather than the
                    // database's first one.
                    for (int i = shuffledPList.Count - 1; i > 0; i--)
                    {
                        // Fisher-Yates shuffle
                        int other = s_Random.Next(i + 1);
                        object tmp = shuffledPList[i];
                        shuffledPList[i] = shuffledPList[other];
                        shuffledPList[other] = tmp;
                    }

                    foreach (Plan P in shuffledPList)
                    {
                        if (!P.Considered)
                        {
                            P.Considered = true;
                            P.UpdateStatus();
                        }
                        double eff = Efficiency(P, Clock.UtcNow);
                        if (eff > maxEff)
                        {
                            maxEff = eff;
                            Logger.Log("Plan " + P.Name + " has new high Eff " + maxEff.ToString("0.000"), LogLevel.Extreme);
                            P_Best = P;
                        }
                    }
                }
                else  // only one, so it is the winner
                {
                    P_Best = (Plan)PList[0];
                    if (!P_Best.Considered)
                    {
                        P_Best.Considered = true;
                        P_Best.UpdateStatus();
                    }
                    Logger.Log("Efficiency: Only one pending plan " + P_Best.Name + ", it is the \"best\"", LogLevel.Debug);
                    return P_Best;
                }

            }

            if (PList.Count == 0)
                Logger.Log("Efficiency: No pending plans", LogLevel.Debug);

            if (maxEff < 0.0)
            {
                Logger.Log("Efficiency found nothing to do", LogLevel.Debug);
                return null; // all weights were zero, or something else went wrong
            }

            Logger.Log("  Selected Plan " + P_Best.Name + " (TotEff=" + maxEff.ToString("0.00") + ")", LogLevel.Debug);

            return P_Best;
        }

        private static double Efficiency(Plan P, DateTime t)
        {
            // Scores a plan at time t as the sum of W[i] times E[i] for i from 0 to 8, with W set
            // by Mode. E[0] is the normalized priority and most other terms lie between 0 and 1. A
            // plan with no next observation scores 0.
            Observation O_Next = P.NextObservation;
            if (O_Next == null) // should not happen as selected plans always have next observation
            {
                Logger.Log("**[efficiency entry] Plan " + P.Name + " has no observations! Returning eff=0", LogLevel.Brief);
                return 0.0;
            }

            double[] E = new double[10];
            Logger.Log("  Plan " + P.Name + " next Obs is " + O_Next.Name, LogLevel.Extreme);

            if (s_IgnorePriority)
            {
                E[0] = 0;
                Logger.Log("    Priority ignored by setting. E[0] = 0.0", LogLevel.Extreme);
            }
            else
            {
                E[0] = P.Priority; // These are currently normalized to 0-10, higher is more important
                Logger.Log("    UserPri="+P.BasePriority.ToString("0.00")
                        +" NormPri="+ P.Priority.ToString("0.00")
                        +" E[0]=" + E[0].ToString("0.00"), LogLevel.Extreme);
            }

            // Get the target position: for an unstarted multi-obs plan use the centroid
            // of the targets at the middle of the plan's time span.
            double RaTarget, DecTarget, lstUsed;
            // An unstarted multi-observation plan is judged by its target centroid at the sidereal
            // time halfway through its span; other plans by the next observation at t.
            if (P.Status == Plan.StatusValue.Pending && P.ObservationCount > 1)
            {
                CalculatePlanCentroid(P, out RaTarget, out DecTarget);
                lstUsed = SkyMath.DateUtcToLst(t.AddSeconds(P.TimeSpan / 2.0));
                Logger.Log("    Unstarted multi-obs plan, use centroid of targets and middle of time span", LogLevel.Extreme);
                Logger.Log("    Centroid: ra=" + RaTarget.ToString("00.00") + " dec=" + DecTarget.ToString("00.00"), LogLevel.Extreme);
                Logger.Log("    LST=" + lstUsed.ToString("00.00"), LogLevel.Extreme);
            }
            else
            {
                RaTarget = O_Next.RA;
                DecTarget = O_Next.Dec;
                lstUsed = SkyMath.DateUtcToLst(t);
            }
            double ha = SkyMath.HourAngle(RaTarget, lstUsed);

            // E[1] - current altitude relative to transit altitude
            if (System.Math.Abs(O_Next.Dec) > 89.0)
            {
                // The pole test uses the next observation's declination. When it is true, E[1] is
                // set to 1 and E[6] is not computed, so it stays 0.
                E[1] = 1.0;
                Logger.Log("    Target at pole, always at transit alt. E[1]=1.00", LogLevel.Extreme);
            }
            else
            {
                if (W[1] > 0.0 && W[6] > 0.0)
                    Logger.Log("    **WARNING! W[1] and W[6] both non-zero!", LogLevel.Brief);

                // E[1] is current altitude over transit altitude; 40 degrees now with a 60-degree
                // transit altitude gives 0.67, and a target below the horizon gives a negative
                // value.
                if (W[1] > 0.0)  // prefer meridian
                {
                    double zAz, HorAlt,
                            dummyAz, tranAlt;
                    SkyMath.ZeqToHor(ha, DecTarget, out zAz, out HorAlt);
                    SkyMath.ZeqToHor(0.0, DecTarget, out dummyAz, out tranAlt);
                    E[1] = HorAlt / tranAlt;
                    Logger.Log("    CurAlt=" + HorAlt.ToString("0.0") +
                       " TransAlt=" + tranAlt.ToString("0.0") +
                       " E[1]=" + E[1].ToString("0.00"), LogLevel.Extreme);
                }
                else  // apparently W[1]==0.0
                {
                    E[1] = 0.0;
                    Logger.Log("    E[1]=0.00 (disabled)", LogLevel.Extreme);
                }


                // E[6] - current altitude relative to the highest altitude the
                // object will reach tonight
                if (W[6] > 0.0)
                {
                    double zAz, curAlt,
                            dmAz, hghAlt;
                    SkyMath.ZeqToHor(ha, DecTarget, out zAz, out curAlt);

                    // For a rising target without daylight dispatch, the highest altitude tonight
                    // is at transit unless dawn comes first, in which case it is the altitude at
                    // dawn. For example, HA 20 h is 4 h before transit, so with 2 sidereal hours
                    // to dawn the peak is taken at HA 22 h.
                    if (ha>12.0 && !s_DayNight)
                    {
                        // Rising: highest point is at transit or at dawn, whichever comes first
                        double dHaDawn = SkyMath.HoursToAstronomicalSunrise*SkyMath.SIDRATE;
                        double dHaNow = 24.0 - ha;
                        if (dHaDawn < dHaNow)
                        {
                            double newHa = ha + dHaDawn;
                            if (newHa >= 24.0) newHa -= 24.0;
                            SkyMath.ZeqToHor(newHa, DecTarget, out dmAz, out hghAlt);
                        }
                        else
                        {
                            SkyMath.ZeqToHor(0.0, DecTarget, out dmAz, out hghAlt);
                        }
                    }
                    else
                    {
                        SkyMath.ZeqToHor(0.0, DecTarget, out dmAz, out hghAlt);
                    }
                    E[6] = curAlt / (double)hghAlt;
                    Logger.Log("    CurAlt="+curAlt.ToString("0.0")+" HighAlt="+hghAlt.ToString("0.0")
                        +" E[6]="+E[6].ToString("0.00"), LogLevel.Extreme);
                }
                else  // apparently W[6]==0.0
                {
                    E[6] = 0.0;
                    Logger.Log("    E[6]=0.00 (disabled)", LogLevel.Extreme);
                }
            }

            // Calculate slew-move fraction of efficiency
            double SlewTimeSec = s_Sequencer.SlewTime(O_Next.RA, O_Next.Dec, O_Next.PA);
            // E[2] is imaging time over imaging time plus slew time; 600 s of imaging after a 60 s
            // slew gives 0.91.
            E[2] = (double)(O_Next.EstimatedTime) / (SlewTimeSec + O_Next.EstimatedTime);
            Logger.Log("    ImgTime=" + O_Next.EstimatedTime + " SlewTime=" + SlewTimeSec + " E[2]=" + E[2].ToString("0.00"), LogLevel.Extreme);


            // E[3] - retry count, up to 3
            E[3] = ((double)P.RetryCount) / 3.0;
            // E[3] rises with each retry and is capped at 1 from the third retry on; 2 retries
            // give 0.67.
            if (E[3] > 1.0) E[3] = 1.0;
            Logger.Log("    Retry count = " + P.RetryCount + " E[3]=" + E[3].ToString("0.00"), LogLevel.Extreme);

            // E[4] - penalty if the meridian would be crossed from the current position

            // If no meridian flip is enabled, no penalty is needed:
            if (s_Sequencer.GermanFlipTime == 0)
            {
                // A zero flip time means crossing the meridian costs nothing, so there is no
                // penalty.
                E[4] = 1.0;
                Logger.Log("    Zero meridian flip time, no penalty E[4]=1.0", LogLevel.Extreme);
            }
            else
            {
                // Initialize with no discount for crossing:
                E[4] = 1.0;
                // The crossing test runs only after startup. It compares which side of 12 h the
                // current and target hour angles fall on, and any crossing drops E[4] to 0.
                if (s_StartupDone)
                {
                    double myLst = SkyMath.DateUtcToLst(t);
                    double CplHa = SkyMath.HourAngle(s_Sequencer.CurrentRA, myLst);
                    double NplHa = SkyMath.HourAngle(O_Next.RA, myLst);
                    if ((CplHa < 12.0 && NplHa > 12.0) || (CplHa > 12.0 && NplHa < 12.0))  // they're on different halves!
                    {
                        E[4] = 0.0;
                        Logger.Log("    Meridian will be crossed E[4]=0.00", LogLevel.Extreme);
                    }
                    else
                    {
                        Logger.Log("    Meridian will not be crossed E[4]=1.00", LogLevel.Extreme);
                    }
                }
                else
                {
                    Logger.Log("    Not started, assume no meridian crossing E[4]=1.00", LogLevel.Extreme);
                }
            }

            // E[5] - lateness: plans with little time left get priority
            double lateness = CalculateHoursLeft(P);
            // E[5] is 1 minus hours left over 8, floored at 0; 2 h left gives 0.75, and 8 h or
            // more gives 0.
            E[5] = 1.0 - (lateness / 8.0);
            if (E[5] < 0.0) E[5] = 0.0;  // Don't go negative ever
            Logger.Log("    Lateness=" + lateness.ToString("0.00") + "h E[5]=" + E[5].ToString("0.00"), LogLevel.Extreme);

            // E[7] - match of the required sky condition to the current sky condition
            object ReqSkyParam = O_Next.Constraints["SkyCondition"].ParamValue[0];
            // With no required sky condition E[7] is 0. Otherwise it is 1/(|required - current| +
            // 1); required 1 and current 3 give 0.33.
            if (ReqSkyParam == null)
            {
                E[7] = 0.0; // no effect
                Logger.Log("    No sky condition constraint. E[7]=0.00", LogLevel.Extreme);
            }
            else
            {
                int ObjReqCondition = System.Convert.ToInt32(ReqSkyParam);
                int CurSkyCondition = System.Convert.ToInt32(ObsSite.SkyCondition);

                E[7] = 1.0 / (Math.Abs(ObjReqCondition - CurSkyCondition) + 1.0);
                Logger.Log("    Req sky "+ObjReqCondition+" cur sky " + CurSkyCondition + " E[7]="+E[7].ToString("0.00"),
                    LogLevel.Extreme);
            }

            // E[8] - fraction of the project's plans already completed
            ArrayList pl = P.Project.Plans;
            int planCount = pl.Count;
            float nComplete = 0.0f;
            foreach ( Plan p2 in pl)
                if (p2.Status == Plan.StatusValue.Completed)
                    nComplete += 1.0f;
            // E[8] is 0 when the project has no completed plans, otherwise 0.5 plus half the
            // completed fraction; 1 of 4 completed gives 0.625.
            float fractionComplete = nComplete / (float)planCount;
            pl = null;
            if (fractionComplete > 0.0)
            {
                E[8] = 0.5 + 0.5 * fractionComplete;
                Logger.Log("    Proj " + fractionComplete.ToString("0.00") + " compl E[8]=" + E[8].ToString("0.00"), LogLevel.Extreme);
            }
            else
            {
                E[8] = 0.0;
                Logger.Log("    Proj has no completed plans. E[8] = 0.0", LogLevel.Extreme);
            }

            // Calculate total efficiency
            double TotEffic = 0.0;
            // Only W[0] through W[8] enter the sum.
            for (int i = 0; i < 9; i++)
            {
                double prod = W[i] * E[i];
                Logger.Log("    E["+i+"]*W["+i+"]="+prod.ToString("0.00"), LogLevel.Extreme);
                TotEffic = TotEffic + prod;
            }
            Logger.Log("    Sum(E[i]*W[i])=" + TotEffic.ToString("0.00"), LogLevel.Extreme);
            return TotEffic;
        }

       /// <summary>
       /// Returns true when it ran the full startup or, with startup already done, opened or closed
       /// the dome, and false when nothing changed. openDome false closes the dome on an
       /// already-started observatory. It throws if the sequencer's startup fails or the dome fails
       /// to open in safe weather, and Run treats that as operator intervention.
       /// </summary>
       private static bool DoStartupIf(bool openDome)
        {
            string subj = "ACPS Startup";
            // Any call here means a shutdown will be needed later, so the shutdown latch is
            // cleared first.
            s_ShutdownDone = false;
            if (s_StartupDone)
            {
                if (s_Sequencer.DomeAvailable)
                {
                    if (openDome && WeatherSafe && !s_Sequencer.DomeOpen)  // already Closed
                    {
                        Status = StatusValue.Opening;
                        string res = "Dome opened for running observatory";
                        // Opening is checked both by OpenDome's result and by DomeOpen. A failure
                        // is tolerated only when the weather has turned unsafe, in which case the
                        // email reports it.
                        if (!s_Sequencer.OpenDome() || !s_Sequencer.DomeOpen)
                        {
                            if (!WeatherSafe)
                                res += ", but weather went unsafe again!";
                            else
                                throw new Exception("**Dome failed to open for reason other than hardware weather closure");
                        }
                        SendEmail(subj, res);
                        return true;
                    }
                    else if (!openDome && s_Sequencer.DomeOpen)
                    {
                        Status = StatusValue.Closing;
                        s_Sequencer.CloseDome();
                        SendEmail(subj, "Dome closed for running observatory");
                        return true;
                    }
                }
                return false;  // already started
            }

            s_frmMain.PopTrayBalloon("Doing observatory startup tasks",
                            ToolTipIcon.Info);
            Logger.Log("++ Observatory Startup ++", LogLevel.Brief);

            Status = StatusValue.Startup;
            string res2 = "Observatory startup";
            // The latch is set only after the sequencer's startup succeeds; a failure leaves it
            // false and throws below.
            if (s_Sequencer.DoStartup())
            {
                res2 += " succeeded";
                s_StartupDone = true;
                // After a successful startup the dome opens only if requested, present, closed and
                // the weather is safe. In unsafe weather the subject and message say so.
                if (openDome && s_Sequencer.DomeAvailable && !s_Sequencer.DomeOpen &&
                    WeatherSafe)   // already Closed
                {
                    Status = StatusValue.Opening;
                    if (!s_Sequencer.OpenDome() || !s_Sequencer.DomeOpen)
                    {
                        if (!WeatherSafe)
                        {
                            subj += " in unsafe weather";
                            res2 += ", but weather went unsafe while dome was opening";
                        }
                        else
                        {
                            throw new Exception("**Dome failed to open for reason other than hardware weather closure");
                        }
                    }
                    else
                    {
                        res2 += ", and dome opened successfully";
                    }
                }
                else if (!WeatherSafe)
                {
                    subj += " in unsafe weather";
                    res2 += " in unsafe weather.";
                }
            }
            else
            {
                subj += " Failure";
                if (!WeatherSafe)
                {
                    res2 += " was interrupted by a weather unsafe event.";
                }
                else
                {
                    res2 += " failed, cannot continue.";
                }
                // A startup failure always throws, with the message saying whether unsafe weather
                // interrupted it.
                throw new ApplicationException(res2);
            }
            Logger.Log(res2, LogLevel.Brief);
            SendEmail(subj, res2);

            Status = StatusValue.Sleeping;
            return s_StartupDone;
        }

        private static void DoShutdownIf()
        {
            // Runs the sequencer's shutdown once per night, and s_ShutdownDone stays true until a
            // startup clears it. A failed shutdown emails and throws before either latch changes.
            if (!s_ShutdownDone)
            {
                s_frmMain.PopTrayBalloon("Doing observatory shutdown tasks",
                                ToolTipIcon.Info);
                Logger.Log("-- Observatory Shutdown --", LogLevel.Brief);

                Status = StatusValue.Shutdown;
                if (s_Sequencer.DoShutdown())
                {
                    string msg = "Observatory shutdown succeeded.";
                    SendEmail("ACPS Shutdown", msg);
                }
                else
                {
                    string msg = "Observatory shutdown failed, cannot continue.";
                    SendEmail("ACPS Failure", msg);
                    throw new Exception(msg);
                }
                s_ShutdownDone = true;  // Until we start with an obs again the next night
                s_StartupDone = false;
            }
        }

        private static bool DoPeriodicAutoFocusIf()
        {
            // Returns false when autofocus was due but skipped or failed, and true when it was not
            // due or succeeded. It is skipped in unsafe weather, and also when the sky server is
            // available and reports an Excellent sky.
            bool afocok = true;

            if (s_AFInterval > 0 && Clock.UtcNow > s_NextAF)
            {
                if (WeatherSafe)
                {
                    if (s_SkyServer.Available == false || ObsSite.SkyCondition != SkyConditionValue.Excellent)
                    {
                        // Startup here can reset the schedule through InitializePeriodicAF, but
                        // the autofocus still proceeds on this call.
                        if (DoStartupIf(true))
                            InitializePeriodicAF();

                        // Abort if weather just went unsafe
                        if (!WeatherSafe)
                        {
                            Logger.Log("** Autofocus Failed - Weather became unsafe", LogLevel.Brief);
                            Status = StatusValue.Sleeping;
                            return false;
                        }

                        string type = "periodic";

                        // MinValue marks the first autofocus since the dispatcher was enabled, so
                        // the interval list restarts from its first entry.
                        if (s_NextAF == DateTime.MinValue)
                        {
                            type = "initial";  // Run soon after first observing after startup
                            s_AFIntvIndex = 0;
                            s_AFInterval = s_AFIntvArray[0];
                        }
                        DateTime tBefore = s_Sequencer.LastAfTime;
                        Status = StatusValue.AutoFocus;
                        Logger.Log("++ Auto Focus ++", LogLevel.Brief);
                        s_frmMain.PopTrayBalloon("Starting " + type + " auto-focus", ToolTipIcon.Info);
                        Logger.Log("Doing " + type + " autofocus.", LogLevel.Normal);
                        s_Sequencer.DoAutoFocus();
                        DateTime tAfter = s_Sequencer.LastAfTime;
                        // An unchanged LastAfTime means failure. Retries wait 0, 5, 10, 15, then
                        // 20 minutes for each further failure in a row; the variable holds
                        // minutes.
                        if (tAfter == tBefore)  // failed: retry after a growing delay
                        {
                            afocok = false;
                            s_NumFocusFailures += 1;
                            int sec;
                            sec = Math.Min(5 * (s_NumFocusFailures-1), 20);
                            s_NextAF = Clock.UtcNow.AddMinutes(sec);
                            Logger.Log("** Autofocus failed (n="+s_NumFocusFailures+"), will retry ASAP" +
                                (s_NumFocusFailures == 0 ? "." : " after " + sec + " min."), LogLevel.Brief);
                        }
                        else
                        {
                            // On success the next autofocus is due one interval later, and the
                            // interval steps to the next list entry; a list 1800|3600 gives gaps
                            // of 30 then 60 minutes.
                            s_NumFocusFailures = 0;
                            s_NextAF = tAfter.AddSeconds(s_AFInterval);
                            Logger.Log("Next periodic autofocus ASAP after " + s_AFInterval.ToString() 
                                    + "sec. "+s_NextAF.ToString("dd-MMM-yyyy HH:mm:ss")+ " UTC", LogLevel.Normal);

                            AdvanceAFInterval();
                        }
                    }
                    else
                    {
                        afocok = false;
                    }
                }
                else
                {
                    afocok = false;
                }
                Status = StatusValue.Sleeping;
            }

            return afocok;
        }

        // Get the operational timeline for one plan: estimated times of each
        // observation and the whole plan's time span.
        public static void CalculateTimeSpans(Plan P, ArrayList OList)
        {
            // Estimates each observation's duration and the plan's total span in seconds and saves
            // both. A linked observation whose spacing is shorter than the previous observation's
            // estimate fails the plan, with TimeSpan set to 0.
            int TotalPlanTimeSpan = 0;
            int NObs = OList.Count;

            // TTF holds the previous observation's estimate; an observation chained immediately
            // after the previous one gets it as both its spacing and its tolerance.
            int TTF = 0;
            foreach (Observation O in OList)
            {
                if (O.Sequence > 0)  // number from 0-N
                {
                    if (O.ImmediatelyAfterPrevious)
                    {
                        O.TimeFromPrevious = TTF;
                        O.TimingTolerance = TTF;
                        O.Update(true);
                    }
                    if (TTF > O.TimeFromPrevious)
                    {
                        Logger.Log("**Plan "+P.Name+" failed:", LogLevel.Brief);
                        Logger.Log("**Linked Observation "+O.Name+" (#"+(O.Sequence+1)
                            +") time from previous is too small.", LogLevel.Brief);
                        Logger.Log("  Previous obs requires "+TTF+" sec, yet time spacing is only "
                            +O.TimeFromPrevious+" sec.", LogLevel.Brief);
                        O.Status = Observation.StatusValue.Failed;
                        O.FailureReason = "Time from previous too small";
                        O.UpdateStatus();
                        P.Status = Plan.StatusValue.Failed;
                        P.FailureReason = "Obs "+O.Name+" time spacing too small";
                        P.TimeSpan = 0;
                        P.Update(true);
                        return;
                    }
                }

                int singleObservationTime = 0;
                ArrayList ImgSeq = O.Images;
                if (ImgSeq.Count > 0)
                {
                    // The first image's filter counts as already loaded, so only changes between
                    // consecutive image lines cost a filter switch.
                    string lastFilter = ((Image)ImgSeq[0]).Filter;

                    foreach (Image I in ImgSeq)
                    {
                        // Add filter change, guider start, exposure, download and post-processing times
                        if (I.Filter != lastFilter)
                        {
                            singleObservationTime += s_Sequencer.FilterSwitchTime;
                            lastFilter = I.Filter;
                        }
                        // Guider start time is added once for each image line whose exposure
                        // exceeds the unguided maximum.
                        if (I.ExposureInterval > s_Sequencer.MinUnguidedExposure)
                            singleObservationTime += s_Sequencer.GuiderStartTime;
                        // Each image line costs RepeatCount times exposure plus download plus
                        // post-processing; 3 x (120 + 20 + 5) gives 435 s.
                        singleObservationTime += (int)(I.RepeatCount * (I.ExposureInterval + s_Sequencer.ImagerDownloadTime + s_Sequencer.PostProcTime));
                    }
                }
                // The per-set total is multiplied by SetCount, then one slew (30 over the slew
                // rate, plus settle time) and any autofocus are added once. A 435 s set done
                // twice, slew rate 3.5 and 5 s settle give 870 + 8 + 5 = 883 s.
                singleObservationTime *= O.SetCount;
                // One slew per observation, plus autofocus if requested
                singleObservationTime += (int)(30.0f / s_Sequencer.SlewRate) + s_Sequencer.SlewSettleTime;
                if (O.AutoFocus)
                {
                    singleObservationTime += s_Sequencer.AutoFocusTime;
                }
                O.EstimatedTime = singleObservationTime;

                // Initialize the Obs call params
                O.StartTimeValid = O.CompletionTimeValid = O.EarliestValid = O.LatestValid = false;
                O.Update(true);

                // Initialize the time for the next entry
                TTF = singleObservationTime;

                // The span is every spacing plus the last observation's estimate; spacings 0 and
                // 1800 with a 900 s last estimate give 2700 s.
                TotalPlanTimeSpan += O.TimeFromPrevious;
            }

            if (NObs > 0)
                TotalPlanTimeSpan += ((Observation)OList[NObs - 1]).EstimatedTime;
            P.TimeSpan = TotalPlanTimeSpan;
            P.Update(true);

            return;
        }

        // Return the centroid of all the observations in the plan
        private static void CalculatePlanCentroid(Plan P, out double ra, out double dec)
        {
            // Each RA/Dec pair goes through SkyMath._equ2usr, the three returned components are
            // summed across observations, and SkyMath._usr2equ turns the sum back into RA and Dec.
            double[] dVectorSum = new double[3];  // Vector sum of observation points
            double[] dThisPoint = new double[2];   // Ra-Dec pair

            foreach (Observation O in P.Observations)
            {
                dThisPoint[0] = O.RA;
                dThisPoint[1] = O.Dec;
                double[] v = SkyMath._equ2usr(dThisPoint);
                // The vector sum defines the centroid direction
                dVectorSum[0] += v[0];
                dVectorSum[1] += v[1];
                dVectorSum[2] += v[2];
            }

            // Convert the vector sum back to RA/Dec
            dThisPoint = SkyMath._usr2equ(dVectorSum);
            ra = dThisPoint[0];
            dec = dThisPoint[1];
        }

        // Hours left until the plan can no longer be completed
        private static double CalculateHoursLeft(Plan P)
        {
            // Starts from the plan's AllowExpires and lowers it to the latest time any observation
            // could start and still finish above the local horizon at its position. The result is
            // in hours from now and can be negative.
            double tmpAz, Alt;
            double OffZenith;

            DateTime ExpTime = P.AllowExpires;
            DateTime Tslice = Clock.UtcNow;
            foreach (Observation O in P.Observations)
            {
                Tslice = Tslice.AddSeconds(O.TimeFromPrevious);
                SkyMath.ZeqToHor(SkyMath.HourAngle(O.RA, SkyMath.DateUtcToLst(Tslice)), O.Dec, out tmpAz, out Alt);
                // Horizon altitude at the target's azimuth; HoursToRiseSet is given 90 minus that
                // value.
                OffZenith = s_Sequencer.GetHorizon(tmpAz);

                try
                {
                    // Latest time the observation can start and still finish above the horizon
                    DateTime NoLaterThan = Tslice.AddHours(SkyMath.HoursToRiseSet(Tslice, O.RA, O.Dec, (90.0 - OffZenith), false) - (O.EstimatedTime / 3600.0));

                    // Targets that never set, or never rise, leave the limit unchanged through the
                    // empty catches below.
                    if (NoLaterThan < ExpTime)
                    {
                        ExpTime = NoLaterThan;
                    }
                }
                catch (NeverSetException) { }
                catch (NeverRiseException) { }
            }

            return (ExpTime - Clock.UtcNow).TotalHours;
        }

        // Start any fixed-time plans whose time has come tonight
        private static void StartTimedPlans()
        {
            // Scans all plans. A Pending or Deferred fixed-time plan with both times set is
            // skipped if it starts after tonight's astronomical sunrise, failed if its latest time
            // has passed, started now if its earliest time has passed, and started at its earliest
            // time otherwise.
            ArrayList plans = s_DB.Plans();
            int n = 0;  // count number of timed plans started
            foreach (Plan P in plans)
            {
                if (!P.Project.Disabled)
                {
                    if (P.Status == Plan.StatusValue.Pending
                            || P.Status == Plan.StatusValue.Deferred)
                    {
                        if (P.RunAtTime && P.EarliestValid && P.LatestValid)
                        {
                            DateTime astroSunrise = Clock.UtcNow.AddHours(SkyMath.HoursToAstronomicalSunrise);
                            if (P.Earliest > astroSunrise)
                            {
                                Logger.Log("Plan " + P.Name + " is fixed-time but not tonight.", LogLevel.Normal);
                                continue;
                            }
                            else if (Clock.UtcNow >= P.Latest)  // we missed it!  fail the plan asap
                            {
                                string msg = "Fixed time plan failed because its Latest Start time has been passed.";
                                P.Status = Plan.StatusValue.Failed;
                                P.FailureReason = msg;
                                P.UpdateStatus();
                                Logger.Log("Plan \"" + P.Name + "\": " + msg, LogLevel.Brief);
                                Logger.Log("  (Dispatcher was started too late!)", LogLevel.Normal);
                                continue;
                            }
                            // All else, run it
                            if (Clock.UtcNow > P.Earliest)
                            {
                                Logger.Log("Fixed time Plan " + P.Name + " was started late.", LogLevel.Normal);
                                Logger.Log("  (Dispatcher was started too late!)", LogLevel.Normal);
                                StartPlan(P, Clock.UtcNow);
                            }
                            else  // on time or early
                            {
                                Logger.Log("Plan " + P.Name + " is fixed-time and has been started on time.", LogLevel.Normal);
                                StartPlan(P, P.Earliest);
                            }
                            // Plan P has been started
                            P.Considered = true;
                            P.UpdateStatus();
                            n++;
                        }
                    }
                }
            }
            // One balloon covers however many fixed-time plans started.
            if ( n > 0 )
                s_frmMain.PopTrayBalloon("Starting fixed-time plan(s).", ToolTipIcon.Info);
        }

        public static void FailMissedTimedPlans()
        {
            // Fails pending fixed-time plans of enabled projects whose latest time has passed. Run
            // calls it on entering the disabled state and at exit.
            foreach (Plan P in s_DB.PendingPlansWithRunAtTime())
            {
                if (!P.Project.Disabled && Clock.UtcNow >= P.Latest)  // we missed it!  fail the plan asap
                {
                    string msg = "Fixed time plan failed because its Latest Start time has been passed.";
                    P.Status = Plan.StatusValue.Failed;
                    P.FailureReason = msg;
                    P.UpdateStatus();
                    Logger.Log("Plan \"" + P.Name + "\": " + msg, LogLevel.Brief);
                }
            }
        }

        // Prepare the plan in its starting state: timestamp with StartTime,
        // set the earliest/latest times of its observations, switch plan to "active" state,
        // and return the first observation in the plan
        private static Observation StartPlan(Plan P, DateTime StartTime)
        {
            // Windows are cumulative: each observation after the first is due at StartTime plus
            // the spacings so far, plus or minus its tolerance. A start at 22:00 with spacing 600
            // s and tolerance 60 s gives 22:09-22:11 for the second observation.
            DateTime t = StartTime;
            P.Status = Plan.StatusValue.Running;
            P.StartTime = t;
            P.Update(true);  // flush update immediately
            ArrayList Olist = P.Observations;
            for (int n = 0; n < Olist.Count; n++)
            {
                Observation O = (Observation)Olist[n];
                O.Status = Observation.StatusValue.Pending;
                if (n > 0)
                    t = t.AddSeconds(O.TimeFromPrevious);
                O.Earliest = t.AddSeconds(-O.TimingTolerance);
                O.Latest = t.AddSeconds(O.TimingTolerance);
                O.Update(true);  // apply status/earliest/latest changes
            }

            // Indexing element 0 throws if the plan has no observations.
            return (Observation)Olist[0]; // first element: the current one we are doing
        }


        // An observation has finished, for whatever reason - weather-unsafe, interrupted, normal, etc.
        // Update the statuses of the records and, if the plan was finished, post
        // completion bookkeeping in the database as well.
        private static void UpdatePlanAndObs(Plan P, Observation Obs, AcquisitionStatus obsStat)
        {
            // On success the observation completes and the remaining ones are re-timed from its
            // actual start; with none left the plan completes. On failure the observation, its
            // running image and the plan fail, the retry count rises, and a weather failure of a
            // non-fixed-time plan can resubmit it.
            Obs.CompletionTime = Clock.UtcNow;
            DateTime ObsStartTime = Obs.StartTime;
            TimeSpan ElapsedImageTime = Obs.CompletionTime - Obs.StartTime;
            double t = ElapsedImageTime.TotalSeconds;

            if (obsStat == AcquisitionStatus.Success)
            {
                Logger.Log("Data for Observation " + Obs.Name + " of Plan " + P.Name + " acquired successfully.", LogLevel.Brief);
                Obs.Status = Observation.StatusValue.Completed;
                Obs.Update(true);

                // Modify all the deferral times of the other obs
                ArrayList RemainingObs = P.RemainingObservations;
                // Remaining observations are re-timed by chaining spacings from this observation's
                // start. A start at 23:05 with a next spacing of 1200 s and tolerance 120 s gives
                // 23:23-23:27.
                if (RemainingObs.Count > 0)  // Re-estimate yet to be done ones
                {
                    for (int i = 0; i < RemainingObs.Count; i++)
                    {
                        Observation O = (Observation)RemainingObs[i];
                        O.Earliest = ObsStartTime.AddSeconds(O.TimeFromPrevious - O.TimingTolerance);
                        O.Latest = ObsStartTime.AddSeconds(O.TimeFromPrevious + O.TimingTolerance);
                        O.Update(true);
                        ObsStartTime = ObsStartTime.AddSeconds(O.TimeFromPrevious);
                    }
                }
                else
                {
                    P.Status = Plan.StatusValue.Completed;
                    P.CompletionTime = Obs.CompletionTime;
                    Logger.Log("Plan " + P.Name + " completed successfully.", LogLevel.Brief);
                    if (s_EmailPlanNotices) {
                       string msg = "Observing plan " + P.Name +" completed successfully at "+P.CompletionTime.ToString("u")+"\r\n"+
                          MakeLogLinks(P);
                       SendEmail("ACPS Plan " + P.Name + " Completed", msg, P);
                    }
                }
                Obs.Update(true);
                P.Update(true);
            }
            else
            {
                Logger.Log(s_SequencerType.ToString() + " data acquisition failed for Observation " + Obs.Name + ".", LogLevel.Brief);

                string why = "Observation " + Obs.Name + " interrupted ";
                bool resResubmit = false;
                switch (obsStat)
                {
                    case AcquisitionStatus.Interrupted:
                        why += "by operator or system.";
                        break;
                    case AcquisitionStatus.AcquireFailure:
                        why += "by acquisition process failure.";
                        break;
                    case AcquisitionStatus.WeatherFailure:
                        why += "by weather unsafe event.";
                        if (s_WeatherResubmit && !P.RunAtTime)
                        {
                            Logger.Log("  (Plan " + P.Name + " will be resubmitted in its entirety.", LogLevel.Brief);
                            resResubmit = true;
                        }
                        break;
                    case AcquisitionStatus.InstrumentFailure:
                        why += "by instrument hardware/driver failure.";
                        break;
                    case AcquisitionStatus.SequencerFailure:
                        why += "by " + s_SequencerType.ToString() + " sequencer problem.";
                        break;
                }
                Logger.Log("  (" + why + ")", LogLevel.Brief);

                // Mark affected observation
                if (Obs.Status != Observation.StatusValue.Failed)
                {
                    // An observation already failed, such as one stopped by an interrupt, keeps
                    // its earlier reason.
                    Obs.Status = Observation.StatusValue.Failed;
                    Obs.FailureReason = "Interrupted " + why;
                }
                Obs.Update(true);

                // Mark the affected exposure
                Image I = Obs.RunningImage;
                if (I != null)
                {
                    if (I.Status != Image.StatusValue.Failed)
                    {
                        I.Status = Image.StatusValue.Failed;
                        I.FailureReason = "Interrupted " + why;
                        I.UpdateStatus();
                    }
                }


                // Mark Plan as failed
                P.Status = Plan.StatusValue.Failed;
                P.RetryCount += 1;
                // The plan's completion time is set to the failed observation's start time.
                P.CompletionTime = ObsStartTime;
                P.Update(true);
                if (s_EmailPlanNotices) {
                    string msg = "Plan "+P.Name+" failed: "+why+"\r\n"+MakeLogLinks(P);
                    SendEmail("ACPS Plan " + P.Name + " Failed", msg, P);
                }

                if (resResubmit)
                    P.Resubmit();
            }
        }

        // Calculate the position of solar system targets at the given time
        public static bool CalculateObsPosition(Plan P, Observation O, DateTime tUtc)
        {
            // Updates RA and Dec at tUtc for solar-system targets and returns true; targets with
            // no elements and no planet name are left as they are. Bad data fails the observation
            // and plan, saves their status and returns false. Position updates are not flushed
            // here.
            try
            {
                string CometDetails = "??";
                bool bok;
                double ra, dec;
                // Elements are classified by content: the comet designation pattern after the
                // first 94 characters means a comet, a '|' means an NEO ephemeris, and anything
                // else is a minor planet.
                if (O.Elements.Trim() != "")   // Minor planet, comet, or NEO
                {
                    if (O.Elements.Length > 94 && System.Text.RegularExpressions.Regex.IsMatch(O.Elements.Substring(94), "[PCDI]-?[A-Z]?/"))
                    {
                        O.Type = "Comet";
                        bok = SkyMath.Comet(O.Elements, tUtc, out CometDetails, out ra, out dec);
                        O.RA = ra; O.Dec = dec;
                    }
                    else if (O.Elements.IndexOf('|') != -1)  // Must be NEO
                    {
                        O.Type = "NEO";
                        bok = SkyMath.NEOEph(O.Elements, tUtc, out ra, out dec);
                        O.RA = ra; O.Dec = dec;
                    }
                    else
                    {
                        O.Type = "Minor Planet";
                        bok = SkyMath.MinorPlanet(O.Elements, tUtc, out CometDetails, out ra, out dec);
                        O.RA = ra; O.Dec = dec;
                    }

                    if (!bok)
                    {
                        Logger.Log(P.Name + " failed, bad elements or ephemerides in Obs " + O.Name, LogLevel.Brief);
                        Logger.Log("Message: " + CometDetails, LogLevel.Brief);
                        O.Status = Observation.StatusValue.Failed;
                        O.FailureReason = "Elements or ephemerides are bad";
                        P.Status = Plan.StatusValue.Failed;
                        P.FailureReason = "Bad elements or ephemerides in Obs " + O.Name;
                        O.UpdateStatus();
                        P.UpdateStatus();
                        return false;
                    }

                    O.Update(false);  // no flush yet

                    Logger.Log("EPH (" + O.Name + "): type=" + O.Type + " time=" + tUtc.ToString("HH:mm:ss") + " ra=" + O.RA.ToString("0.0000000") + " dec=" + O.Dec.ToString("0.000000"), LogLevel.Normal);


                }
                else if (O.Planet != "")
                {
                    // A planet name is tried as a major planet, then a minor planet, then a comet;
                    // O.Type keeps the last type tried.
                    O.Type = "Major Planet";
                    Logger.Log("  (try \"" + O.Planet + "\" as major planet in in Obs " + O.Name + ")", LogLevel.Extreme);
                    bok = SkyMath.MajorPlanet(O.Planet, tUtc, out ra, out dec);
                    if (!bok) {
                        Logger.Log("  (nope, try \""+O.Planet+"\" as minor planet in in Obs "+O.Name+")",
                            LogLevel.Extreme);
                        O.Type = "Minor Planet";
                        bok = SkyMath.MinorPlanet(O.Planet, tUtc, out CometDetails, out ra, out dec);
                        if (!bok) {
                            Logger.Log("  (nope, try \""+O.Planet+"\" as comet in in Obs "+O.Name+")",
                                LogLevel.Extreme);
                            O.Type = "Comet";
                            bok = SkyMath.Comet(O.Planet, tUtc, out CometDetails, out ra, out dec);
                        }
                    }

                    if (!bok)
                    {
                        Logger.Log(P.Name + " failed, bad planet name \"" + O.Planet + "\" in Obs " + O.Name, LogLevel.Brief);
                        Logger.Log("Message: " + CometDetails, LogLevel.Brief);
                        O.Status = Observation.StatusValue.Failed;
                        O.FailureReason = "Bad planet name";
                        P.Status = Plan.StatusValue.Failed;
                        P.FailureReason = "Bad planet name in Obs " + O.Name;
                        O.UpdateStatus();
                        P.UpdateStatus();
                        return false;
                    }

                    O.RA = ra; O.Dec = dec;
                    O.Update(false);  // no flush at this layer - the caller should do that!

                    Logger.Log("EPH (" + O.Name + "): type=" + O.Type + " time=" + tUtc.ToString("HH:mm:ss") + " ra=" + O.RA.ToString("0.0000000") + " dec=" + O.Dec.ToString("0.000000"), LogLevel.Normal);
                }
            }
            catch (Exception exc) // invalid elements or ephemerides
            {
                Logger.Log(P.Name + " failed, bad elements, ephemerides, or bad planet in Obs " + O.Name, LogLevel.Brief);
                O.Status = Observation.StatusValue.Failed;
                O.FailureReason = exc.Message;
                P.Status = Plan.StatusValue.Failed;
                P.FailureReason = "Bad elements, epemerides, or planet in Obs " + O.Name;
                O.UpdateStatus();
                P.UpdateStatus();
                return false;
            }
            return true;
        }

        public static void ApplyConstraints(Plan P, Observation O, DateTime ObsTime)
        {
            // For each active constraint plug-in with data for this observation, the constraint is
            // tested at ObsTime and, if it allows, again at the end of the observation. The first
            // veto or failure updates the observation and plan and returns. AllowExpires starts 12
            // hours from now and is lowered to the smallest EstimatedTime reported by an allowing
            // constraint.
            if ((P.Status != Plan.StatusValue.Pending) && (P.Status != Plan.StatusValue.Running))
            {
                throw new Exception("ASSERT: ApplyConstraints() given Plan in wrong state");
            }


            // Initialize P.AllowExpires
            P.AllowExpires = Clock.UtcNow.AddHours(12.0);

            foreach (IConstraintPlugIn Filter in Constraints.PlugIns)
            {
                if (O.Constraints[Filter.Name] == null)
                {
                    Logger.Log("Observation " + O.Name + " has no data for constraint " + Filter.Name + ", constraint ignored", LogLevel.Debug);
                    continue;
                }

                if (O.Constraints[Filter.Name].Active)
                {
                    Constraints.LoadObservation(Filter, O, ObsTime);
                    ConstraintResult res = Filter.Allowable();
                    // A fixed-time plan cannot wait for a later slot, so a veto is handled as a
                    // failure.
                    if (P.RunAtTime && res == ConstraintResult.Veto)  // same as failed for fixed-time plans
                        res = ConstraintResult.Fail;

                    if (res == ConstraintResult.Allow)
                    {
                        if (Filter.EstimatedTime < P.AllowExpires)  // Regardless of outcome, record time
                        {
                            P.AllowExpires = Filter.EstimatedTime;
                            P.UpdateStatus();
                        }
                        // Best-efforts plans are tested at the end of one set, other plans at the
                        // end of all sets; 3600 s over 4 sets tests 900 s ahead for best efforts.
                        int ObsLength = O.EstimatedTime;
                        if (P.BestEfforts)
                            ObsLength /= O.SetCount;

                        // Also test the constraint at the end of the observation
                        Constraints.LoadObservation(Filter, O, ObsTime.AddSeconds(ObsLength));
                        ConstraintResult endRes = Filter.Allowable();
                        if (endRes == ConstraintResult.Veto)
                        {
                            // For a best-efforts plan an end-of-observation veto is ignored, and
                            // checking moves on to the next constraint.
                            if (P.BestEfforts)
                                continue;  // best efforts plans may run into a veto
                            Logger.Log("STRICT VETO:", LogLevel.Debug);
                            res = ConstraintResult.Veto;
                        }
                        else if (endRes != ConstraintResult.Allow)
                        {
                            Logger.Log("STRICT FAIL:", LogLevel.Debug);
                            res = ConstraintResult.Fail;
                        }
                    }

                    switch (res)
                    {
                        case ConstraintResult.Allow:
                            break;
                        case ConstraintResult.Veto: // Veto - set for expire test and leave for retry
                            Logger.Log("Obs " + O.Name + " in Plan " + P.Name + " was vetoed by " + Filter.Name + " constraint.", LogLevel.Debug);
                            // A pending plan is deferred. For observation 0 the deferral is the
                            // constraint's estimate. For a later observation, the first
                            // observation is re-tested at that time; if it would be vetoed then,
                            // its new estimate is used, otherwise the original estimate stands.
                            if (P.Status == Plan.StatusValue.Pending)  // not yet started
                            {
                                O.Status = Observation.StatusValue.Vetoed;
                                O.FailureReason = "Vetoed by " + Filter.Name + " constraint";
                                P.Status = Plan.StatusValue.Deferred;
                                string of = " estimates ready after ";
                                string more;
                                if (O.Sequence == 0)
                                {
                                    P.DeferralExpires = Filter.EstimatedTime;
                                }
                                else
                                {
                                    // Observations after the first only control the deferral time
                                    // if the first observation is also vetoed at that time
                                    DateTime deeptest = Filter.EstimatedTime;
                                    Observation FirstObs = P.FirstObservation;
                                    Constraints.LoadObservation(Filter, FirstObs, deeptest);
                                    if (Filter.Allowable() == ConstraintResult.Veto)
                                    {
                                        of = " estimates 1st obs ready after ";
                                        P.DeferralExpires = Filter.EstimatedTime;
                                    }
                                    else
                                    {
                                        P.DeferralExpires = deeptest;
                                    }
                                }
                                more = P.DeferralExpires.ToString("dd-MMM-yyyy HH:mm:ss") + " UTC";
                                P.FailureReason = Filter.Name + of + more;
                                Logger.Log("    " + Filter.Name + of + more, LogLevel.Debug);
                            }
                            else  // running plan
                            {
                                // For a running plan, a best-efforts plan that is not fixed-time
                                // completes early; any other plan fails along with all of this
                                // observation's images.
                                O.Status = Observation.StatusValue.Failed;
                                O.FailureReason = "Obs in running or fixed-time Plan did not meet " + Filter.Name + " constraint";
                                P.FailureReason = "Vetoed on Obs " + O.Name + " by " + Filter.Name + " constraint";
                                if (P.BestEfforts && !P.RunAtTime)
                                {
                                    P.Status = Plan.StatusValue.Completed;
                                    Logger.Log("**Running Plan " + P.Name + " (best efforts) completed early:", LogLevel.Brief);
                                    if (s_EmailPlanNotices) {
                                        string msg = "Observing plan " + P.Name + " (best efforts) completed early at " + P.CompletionTime.ToString("u") + "\r\n"
                                            + P.FailureReason + "\r\n" +
                                            MakeLogLinks(P);
                                        SendEmail("ACPS Plan " + P.Name + " Completed Early", msg, P);
                                    }
                                }
                                else
                                {
                                    P.Status = Plan.StatusValue.Failed;
                                    Logger.Log("**Running  Plan " + P.Name + " failed:", LogLevel.Brief);
                                    foreach (Image I in O.Images)
                                    {
                                        I.Status = Image.StatusValue.Failed;
                                        I.FailureReason = "Observation vetoed by " + Filter.Name + " constraint.";
                                        I.UpdateStatus();
                                    }
                                }
                                Logger.Log("   Obs " + O.Name + " vetoed by constraint " + Filter.Name, LogLevel.Brief);
                            }
                            O.UpdateStatus();
                            P.UpdateStatus();
                            return;
                        case ConstraintResult.Fail:  // Fail - record and then drop to end
                            Logger.Log("Obs " + O.Name + " in Plan " + P.Name + " was failed by " + Filter.Name + " constraint.", LogLevel.Debug);
                            O.Status = Observation.StatusValue.Failed;
                            O.FailureReason = Filter.FailureReason;
                            P.FailureReason = "Failed on Obs " + O.Name + " by " + Filter.Name + " constraint";
                            // A failure fails a pending plan outright, while a running
                            // best-efforts plan completes early instead.
                            if (P.Status == Plan.StatusValue.Pending)
                            {
                                P.Status = Plan.StatusValue.Failed;
                            }
                            else  // Plan was running
                            {
                                if (P.BestEfforts)
                                {
                                    P.Status = Plan.StatusValue.Completed;
                                    Logger.Log("**Running Plan " + P.Name + " (best efforts) completed early:", LogLevel.Brief);
                                    if (s_EmailPlanNotices) {
                                        string msg = "Observing plan " + P.Name + " (best efforts) completed early at " + P.CompletionTime.ToString("u") + "\r\n   "
                                            + P.FailureReason + "\r\n" +
                                            MakeLogLinks(P);
                                        SendEmail("ACPS Plan " + P.Name + " Completed Early", msg, P);
                                    }
                                }
                                else
                                {
                                    P.Status = Plan.StatusValue.Failed;
                                    if (P.RunAtTime)
                                    {
                                        P.FailureReason = "Failed by " + Filter.Name + " constraint at required start time";
                                        Logger.Log("**Fixed-Time Plan " + P.Name + " failed:", LogLevel.Brief);
                                    }
                                    else
                                    {
                                        P.FailureReason = "Failed by " + Filter.Name + " constraint while running (???)";
                                        Logger.Log("**Fixed-Time Plan " + P.Name + " failed:", LogLevel.Brief);
                                    }
                                    Logger.Log("  " + P.FailureReason, LogLevel.Brief);
                                    O.FailureReason = P.FailureReason;
                                    foreach (Image I in O.Images)
                                    {
                                        I.Status = Image.StatusValue.Failed;
                                        I.FailureReason = "Observation failed by " + Filter.Name + " constraint.";
                                        I.UpdateStatus();
                                    }
                                }
                            }
                            O.UpdateStatus();
                            P.UpdateStatus();
                            return;  // no more constraints are applicable
                        default:
                            throw new Exception("Unexpected constraint result");
                    }
                }
            }
        }

        // Test whether the current observation meets constraints at its start and end
        // Used to allow best-efforts to stop when constraints are no longer met
        public static bool TestConstraints(Plan P, Observation O, DateTime ObsTime)
        {
            // Unlike ApplyConstraints, this tests every plug-in without checking the Active flag,
            // changes no status, and treats a veto and a failure alike. Without best efforts, the
            // end test covers only the sets still to go; 3600 s, 4 sets and 1 done test 2700 s
            // ahead.
            foreach (IConstraintPlugIn Filter in Constraints.PlugIns)
            {
                Constraints.LoadObservation(Filter, O, ObsTime);
                if (Filter.Allowable() != ConstraintResult.Allow)
                {
                    Logger.Log("TestConstraints: " + Filter.Name + " vetoed/failed for start time of Obs", LogLevel.Debug);
                    return false;
                }

                // Test at the end of one set for best efforts, else at the end of the remaining sets
                int ObsLength;
                if (P.BestEfforts)
                    ObsLength = O.EstimatedTime / O.SetCount;
                else
                    ObsLength = (int)(O.EstimatedTime *
                                ((double)(O.SetCount - O.SetsCompleted) / O.SetCount));

                Constraints.LoadObservation(Filter, O, ObsTime.AddSeconds(ObsLength));
                if (Filter.Allowable() != ConstraintResult.Allow)
                {
                    Logger.Log("TestConstraints: " + Filter.Name + " vetoed/failed for end time of Obs", LogLevel.Debug);
                    return false;
                }
            }
            return true;
        }


        // Test the observation against the sequencer's horizon and hard limits,
        // deferring or stopping the plan if they are not met.
        private static void ApplySequencerLimits(Plan P, Observation O, DateTime obsTime)
        {
            // Defers or stops the plan when the sequencer reports a horizon or hard limit at
            // obsTime. Pending plans are deferred and running ones complete (best efforts) or
            // fail. Both the observation and the plan are saved only when a limit was hit.
            if ((P.Status != Plan.StatusValue.Pending) && (P.Status != Plan.StatusValue.Running))
            {
                throw new Exception("ASSERT: ApplySequencerLimits() given Plan in wrong state");
            }

            LimitType res = s_Sequencer.CheckLimits(O.RA, O.Dec, obsTime);
            if (res != LimitType.None)
            {
                if (res == LimitType.Horizon)
                {
                    double alt, az, horalt;
                    SkyMath.ZeqToHor(SkyMath.HourAngle(O.RA, SkyMath.DateUtcToLst(obsTime)), O.Dec,
                                        out az, out alt);
                    // For the horizon case, a pending plan is deferred until the target climbs 2
                    // degrees above the local horizon. A target that never sets returns without
                    // any change.
                    horalt = s_Sequencer.GetHorizon(az) + 2.0; // a bit above the horizon
                    try
                    {
                        P.DeferralExpires = obsTime.AddHours(SkyMath.HoursToRiseSet(obsTime, O.RA, O.Dec, 90.0 - horalt, true));
                    }
                    catch (NeverRiseException)
                    {
                        // A target that never rises returns after Math.Floor(20 +
                        // SkyMath.GaussRand(5.0)) minutes, not below zero.
                        double rand = Math.Floor(20.0 + SkyMath.GaussRand(5.0));
                        if (rand < 0.0)
                            rand = 0.0;
                        P.DeferralExpires = Clock.UtcNow.AddMinutes(rand);
                    }
                    catch (NeverSetException)
                    {
                        return;
                    }

                    O.Status = Observation.StatusValue.Vetoed;
                    O.FailureReason = "Vetoed - below sequencer horizon";
                    Logger.Log("Obs " + O.Name + " in Plan " + P.Name + " vetoed - below sequencer horizon.", LogLevel.Debug);

                    if (P.Status == Plan.StatusValue.Pending)
                    {
                        P.Status = Plan.StatusValue.Deferred;
                        P.FailureReason = "Deferred until " + P.DeferralExpires.ToString();
                        Logger.Log(" (deferred until " + P.DeferralExpires.ToString() + ")", LogLevel.Debug);
                    }
                    else
                    {
                        P.DeferralExpiresValid = false;  // Active plans are restarted immediately
                        if (P.BestEfforts)
                        {
                            P.Status = Plan.StatusValue.Completed;
                        }
                        else
                        {
                            P.Status = Plan.StatusValue.Failed;
                        }
                        P.FailureReason = "Observation would hit sequencer horizon limit";
                        Logger.Log("Running Plan " + P.Name + " stopped for sequencer horizon limit.", LogLevel.Debug);
                    }
                }
                else // HardLimit
                {
                    // For a hard limit, a pending plan returns after Math.Floor(60 +
                    // SkyMath.GaussRand(10.0)) minutes, not below zero.
                    double rand = Math.Floor(60.0 + SkyMath.GaussRand(10.0));
                    if (rand < 0.0)
                        rand = 0.0;

                    O.Status = Observation.StatusValue.Vetoed;
                    O.FailureReason = "Vetoed - sequencer hard limit";

                    if (P.Status == Plan.StatusValue.Pending)
                    {
                        P.Status = Plan.StatusValue.Deferred;
                        P.DeferralExpires = Clock.UtcNow.AddMinutes(rand);
                        P.FailureReason = "Deferred until " + P.DeferralExpires.ToString("dd-MMM-yyyy HH:mm:ss") + " UTC";
                        Logger.Log("Obs " + O.Name + " in Plan " + P.Name + " vetoed for sequencer hard limit.", LogLevel.Debug);
                        Logger.Log(" (deferred for " + ((int)rand).ToString() + " min, until " + P.DeferralExpires.ToString("dd-MMM-yyyy HH:mm:ss") + " UTC", LogLevel.Debug);
                    }
                    else  // running, don't use expires but abort the plan
                    {
                        if (P.BestEfforts)
                        {
                            P.Status = Plan.StatusValue.Completed;
                        }
                        else
                        {
                            P.Status = Plan.StatusValue.Failed;
                        }
                        P.FailureReason = "Observation would hit hard limit";
                        Logger.Log("Running Plan " + P.Name + " stopped for sequencer hard limit.", LogLevel.Debug);
                    }
                }

                O.UpdateStatus();
                P.UpdateStatus();
            }
        }


        // Calculate time until the next observation of a running plan is due
        public static TimeSpan TimeToNextObs()
       {
           // Returns the shortest time until a running plan's next observation reaches its
           // earliest time, negative if one is already due, or TimeSpan.MaxValue when no next
           // observation has a valid earliest time.
           TimeSpan t=TimeSpan.MaxValue;
           DateTime TimeRightNow=Clock.UtcNow;
           ArrayList plans=s_DB.Plans(Plan.StatusValue.Running);
           if (plans.Count > 0)
           {
              foreach (Plan P in plans)
              {
                 Observation O = P.NextObservation;
                 if (O != null)
                 {
                     TimeSpan diff = O.Earliest-TimeRightNow;
                     if (O.EarliestValid && diff<t)
                        t=diff;
                 }
              }
           }
           return t;
        }

        // Reset the periodic AF schedule to the first interval, counted from
        // the last autofocus done by the sequencer.
        public static void InitializePeriodicAF()
        {
            // Does nothing when the current interval is 0, which means periodic autofocus is off.
            // Otherwise it restarts at the first interval counted from the sequencer's last
            // autofocus; if that time is far enough in the past, autofocus is due at once.
            DateTime t = s_Sequencer.LastAfTime; // the time it was done by sequencer
            if (s_AFInterval == 0) return;
            s_AFInterval = s_AFIntvArray[0];
            s_AFIntvIndex = 0;
            s_NextAF = t.AddSeconds(s_AFInterval);
            Logger.Log("Periodic AF schedule reset. Interval is now "
                + (s_AFInterval / 3600.0).ToString("0.0") + " hours", LogLevel.Normal);
            Logger.Log("Last AutoFocus was completed at " + t.ToString("dd-MMM-yyyy HH:mm:ss")
                + " UTC", LogLevel.Normal);
            TimeSpan ttns = s_NextAF-Clock.UtcNow;
            if (ttns.TotalMinutes > 0.0)
            {
                Logger.Log("Next AutoFocus in " + ttns.TotalMinutes.ToString("0.0")
                    + " minutes or ASAP after that.", LogLevel.Normal);
            }
            else
                Logger.Log("Autofocus will be done ASAP.", LogLevel.Normal);
        }

        // Advance to the next periodic AF interval in the array; the last one
        // is the maximum and stays in effect.
        public static void AdvanceAFInterval()
        {
            // The last entry stays in force; a list 1800|3600|7200 steps through to 7200 and
            // remains there.
            if (s_AFIntvIndex < s_AFIntvArray.Length - 1)
            {
                s_AFInterval = s_AFIntvArray[++s_AFIntvIndex];
            }
        }

        public static void LoadXmlProfile()
        {
            // Copies settings from the profile into the static fields, supplying defaults for
            // missing keys. Run calls it after the logger has opened.
            s_WakeInterval = s_Profile.GetValue(s_engSectName, "wake interval", 30);

            s_DayNight = s_Profile.GetValue(s_engSectName, "daylight dispatch", false);
            // Read into s_SequencerType directly rather than through the SequencerType setter.
            // s_SequencerSwitched therefore keeps its starting value true, and Run's disabled loop
            // builds the sequencer.
            s_SequencerType = (SequencerValue)s_Profile.GetValue(s_engSectName, "sequencer", (int)SequencerValue.ACP);
            ObsSite.SkyCondition = (SkyConditionValue)s_Profile.GetValue(s_engSectName, "sky condition", (int)Convert.ToByte(SkyConditionValue.Fair));
            SkyMath.SunDownAlt = s_Profile.GetValue(s_engSectName, "sun down altitude", -12.0);
            SkyMath.MoonDownAlt = s_Profile.GetValue(s_engSectName, "moon down altitude", -2.0);
            s_OpenBeforeSunset = s_Profile.GetValue(s_engSectName, "open before sunset", 60);
            s_StartInUnsafeWx = s_Profile.GetValue(s_engSectName, "start in unsafe wx", true);
            s_CloseIfIdleHours = s_Profile.GetValue(s_engSectName, "close if idle hours", 0.0);

            // Periodic autofocus intervals, comma or bar separated
            s_AFIntvArray = Array.ConvertAll<string, int>(
                s_Profile.GetValue(s_engSectName, "periodic autofocus interval", "0").Replace(',','|').Split(new char[]{'|'}),
                delegate(string s) { return int.Parse(s); });
            // The interval list accepts ',' or '|' separators and each entry goes through
            // int.Parse; "1800,3600" becomes {1800, 3600}, with 1800 in force first.
            s_AFIntvIndex = 0;
            s_AFInterval = s_AFIntvArray[0];

            s_DawnFlats = s_Profile.GetValue(s_engSectName, "dawn flats", false);
            s_DawnCalFrames = s_Profile.GetValue(s_engSectName, "dawn calframes", false);
            s_DuskFlats = s_Profile.GetValue(s_engSectName, "dusk flats", false);
            s_WaitHigher = s_Profile.GetValue(s_engSectName, "rising plan delay", true);
            s_UserPriorities = s_Profile.GetValue(s_engSectName, "user priorities", true);
            s_IgnorePriority = s_Profile.GetValue(s_engSectName, "ignore priority", false);  // false if using pri calcs
            s_WeatherResubmit = s_Profile.GetValue(s_engSectName, "weather resubmit", true);
            s_httpCommandPort = s_Profile.GetValue(s_engSectName, "http command port", 9123);

            s_MaxSequencerConsecutiveFailures = s_Profile.GetValue(s_engSectName, "max consecutive acq failures", 0);
            // The sunrise-stop flag is read from the simulator section, not the engine section.
            s_SunriseStop = s_Profile.GetValue("sim sequencer", "sunrise stop", true);

            s_EnableEmail = s_Profile.GetValue(s_emailSectName, "enable emails", false);
            s_EmailPlanNotices = s_Profile.GetValue(s_emailSectName, "plan notices", false);
            s_EmailWxChanges = s_Profile.GetValue(s_emailSectName, "weather changes", true);
            s_EmailToAddress = s_Profile.GetValue(s_emailSectName, "to address", "your@address.here");
            s_EmailFromAddress = s_Profile.GetValue(s_emailSectName, "from address", "acpscheduler@noreply.com,ACP Scheduler");
            s_EmailSmtpServer = s_Profile.GetValue(s_emailSectName, "mail server", "smtp.someserver.net");
            // The transport security text is parsed by enum name, such as "TLS" or "SSL3".
            s_EmailTransportSecurity = (EmailTransportTypes)Enum.Parse(typeof(EmailTransportTypes),s_Profile.GetValue(s_emailSectName, "transport security", "TLS"));
            s_EmailUsername = s_Profile.GetValue(s_emailSectName, "username", "");
            s_EmailPassword = s_Profile.GetValue(s_emailSectName, "password", "");
        }

        // Set the initial values of a new profile
        private static void InitializeXmlProfile()
        {
            // This is how the client knows if we had to create it or not
            s_Profile.RootName = "scheduler";
            // Optimize for meridian is the safe choice
            s_Profile.SetValue(s_effSectName, "mode", (int)EfficiencyMode.PreferMeridian);
            // These are off by default
            s_Profile.SetValue(s_engSectName, "dusk flats", "False");
            // Writes defaults for the engine, logger, clock, email, simulator and sequencer
            // settings, the efficiency weights and the test generators, using the same keys
            // LoadXmlProfile and Mode read.
            s_Profile.SetValue(s_engSectName, "dawn flats", "False");
            s_Profile.SetValue(s_engSectName, "dawn calframes", "False");
            s_Profile.SetValue("logger", "level", (int)LogLevel.Normal);
            s_Profile.SetValue(s_engSectName, "wake interval", 30);
            s_Profile.SetValue(s_engSectName, "daylight dispatch", "False");
            s_Profile.SetValue(s_engSectName, "sky condition", (int)1);
            s_Profile.SetValue(s_engSectName, "sequencer", Convert.ToInt16(SequencerValue.ACP));
            s_Profile.SetValue(s_engSectName, "sun down altitude", -12.0);
            s_Profile.SetValue(s_engSectName, "moon down altitude", -2.0);
            s_Profile.SetValue(s_engSectName, "periodic autofocus interval", ( "0.0" ));
            s_Profile.SetValue(s_engSectName, "open before sunset", 60);
            s_Profile.SetValue(s_engSectName, "start if unsafe wx", "True");
            s_Profile.SetValue(s_engSectName, "close if idle hours", 0);
            s_Profile.SetValue(s_engSectName, "idle scope alt-az", "");
            s_Profile.SetValue(s_engSectName, "rising plan delay", "True");
            s_Profile.SetValue(s_engSectName, "user priorities", "True");
            s_Profile.SetValue(s_engSectName, "ignore priority", "False");
            s_Profile.SetValue(s_engSectName, "weather resubmit", "True");
            s_Profile.SetValue(s_engSectName, "sky server ID", "");
            s_Profile.SetValue(s_engSectName, "dead executable", "");
            s_Profile.SetValue(s_engSectName, "dead command line", "");
            s_Profile.SetValue(s_engSectName, "http command port", 9123);
            s_Profile.SetValue(s_engSectName, "max consecutive acq failures", 4);
            s_Profile.SetValue("logger", "Logger directory", "");

            // The clock section defaults to real time, with the simulation start time set to the
            // current UTC time.
            string secBlk = "clock";
            s_Profile.SetValue(secBlk, "real time", "True");
            s_Profile.SetValue(secBlk, "simulation running", "False");
            s_Profile.SetValue(secBlk, "simulation time", DateTime.UtcNow.ToString("dd-MMM-yyyy HH:mm:ss"));
            s_Profile.SetValue(secBlk, "simulation rate", "1");

            s_Profile.SetValue(s_emailSectName, "enable emails", false);
            s_Profile.SetValue(s_emailSectName, "plan notices", false);
            s_Profile.SetValue(s_emailSectName, "weather changes", true);
            s_Profile.SetValue(s_emailSectName, "to address", "your@address.here");
            s_Profile.SetValue(s_emailSectName, "from address", "acpscheduler@noreply.com,ACP Scheduler");
            s_Profile.SetValue(s_emailSectName, "mail server", "smtp.someserver.net");
            s_Profile.SetValue(s_emailSectName, "transport security", "TLS");
            s_Profile.SetValue(s_emailSectName, "username", "");
            s_Profile.SetValue(s_emailSectName, "password", "");

            string blk = "sim sequencer";
            s_Profile.SetValue(blk, "latitude", 34.0);
            s_Profile.SetValue(blk, "longitude", -111.0);
            s_Profile.SetValue(blk, "elevation", 400.0);
            s_Profile.SetValue(blk, "slew rate", 3.5);
            s_Profile.SetValue(blk, "has dome", "True");
            s_Profile.SetValue(blk, "slew settle time", 5);
            s_Profile.SetValue(blk, "guider start time", 30);
            s_Profile.SetValue(blk, "max unguided exposure time", 120);
            s_Profile.SetValue(blk, "imager download time", 20);
            s_Profile.SetValue(blk, "image postproc time", 5);
            s_Profile.SetValue(blk, "image auto-stack time", 5);
            s_Profile.SetValue(blk, "filter switch time", 20);
            s_Profile.SetValue(blk, "german flip time", 90);
            s_Profile.SetValue(blk, "auto focus time", 120);
            s_Profile.SetValue(blk, "horizon elevation", 25);
            s_Profile.SetValue(blk, "screen flats", false);
            s_Profile.SetValue(blk, "cloud probability", 0.0);
            s_Profile.SetValue(blk, "timing noise", 0.05);
            s_Profile.SetValue(blk, "sunrise stop", true);
            s_Profile.SetValue(blk, "web doc root", "C:\\Users\\Public\\Documents\\ACP Web Data\\Doc Root");
            s_Profile.SetValue(blk, "web url base", "http://localhost/");

            // Standard and custom weights are stored as two-decimal text, which Mode reads back.
            s_Profile.SetValue(s_effSectName, "std priority", STD_PRIORITY_WEIGHT.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "std slew distance", STD_SLEWDIST_WEIGHT.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "std retry count", STD_RETRY_WEIGHT.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "std meridian crossing", STD_MERIDIAN_WEIGHT.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "std observing conditions", STD_OBSCOND_WEIGHT.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "std project completion", STD_PROJCOMPL_WEIGHT.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "custom transit altitude", 0.7f.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "custom highest altitude", "0.00");
            s_Profile.SetValue(s_effSectName, "custom lateness", 0f.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "custom priority", 1f.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "custom slew distance", 0.3f.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "custom retry count", STD_RETRY_WEIGHT.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "custom meridian crossing", STD_MERIDIAN_WEIGHT.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "custom observing conditions", STD_OBSCOND_WEIGHT.ToString("0.00"));
            s_Profile.SetValue(s_effSectName, "custom project completion", STD_PROJCOMPL_WEIGHT.ToString("0.00"));

            string secName = "sky simulator";
            s_Profile.SetValue(secName, "active", false);
            // The sky simulator fractions take their values from the weight constants.
            s_Profile.SetValue(secName, "excellent sky fraction", STD_RETRY_WEIGHT);
            s_Profile.SetValue(secName, "good sky fraction", STD_OBSCOND_WEIGHT);
            s_Profile.SetValue(secName, "fair sky fraction", STD_RETRY_WEIGHT);
            s_Profile.SetValue(secName, "poor sky fraction", STD_RETRY_WEIGHT);
            s_Profile.SetValue(secName, "change interval", 3.0f);

            string secName2 = "acp sequencer";
            s_Profile.SetValue(secName2, "weather latch time", 10);
            s_Profile.SetValue(secName2, "slew rate", 3.5);
            s_Profile.SetValue(secName2, "rotator rate", 0.0);
            s_Profile.SetValue(secName2, "guider start time", 30);
            s_Profile.SetValue(secName2, "imager download time", 20);
            s_Profile.SetValue(secName2, "image postproc time", 5);
            s_Profile.SetValue(secName2, "filter switch time", 10);
            s_Profile.SetValue(secName2, "german flip time", 90);
            s_Profile.SetValue(secName2, "auto focus time", 180);
            s_Profile.SetValue(secName2, "web server domain", "");

            string genName1 = "test generator";
            s_Profile.SetValue(genName1, "low horizon", 35);
            s_Profile.SetValue(genName1, "light load fraction", 0.2);
            s_Profile.SetValue(genName1, "full load fraction", 0.7);
            s_Profile.SetValue(genName1, "over load fraction", 2.0);

            string genName2 = "single generator";
            s_Profile.SetValue(genName2, "average exposure", 240);
            s_Profile.SetValue(genName2, "exposure std dev", 60);
            s_Profile.SetValue(genName2, "average priority", 5);
            s_Profile.SetValue(genName2, "priority std dev", 2);
            s_Profile.SetValue(genName2, "load fraction", 0.6);

            string genName3 = "asteroid generator";
            s_Profile.SetValue(genName3, "num obs", 4);
            s_Profile.SetValue(genName3, "exposure", 180);
            // Spacing and tolerance are in seconds: 2400 and 600.
            s_Profile.SetValue(genName3, "obs spacing", (10 * 60 * 4));
            s_Profile.SetValue(genName3, "obs tolerance", (10 * 60));  // 10 min tolerance
            s_Profile.SetValue(genName3, "priority", 5);
            s_Profile.SetValue(genName3, "load fraction", 0.2);

            string genName4 = "lrgb generator";
            s_Profile.SetValue(genName4, "base exposure", (5 * 60));
            s_Profile.SetValue(genName4, "priority", 3);
            s_Profile.SetValue(genName4, "load fraction", 0.2);
            s_Profile.SetValue(genName4, "block time", 1.0);
            s_Profile.SetValue(genName4, "mintime project", 2);  // 2 hrs min request
            s_Profile.SetValue(genName4, "maxtime project", 20);  // 20 hr max request
        }






        //////////////////////////////////////////////////////////////////////////////////////////////////////////
        // Log a detailed analysis of the run - plans evaluated, why skipped, run, failed, Observations
        // in detail: Ra, Dec, start time etc. for later analysis of the schedule
        private static void DumpAndLogSummary()
        {
            // Writes one tab-separated line per observation of tonight's relevant plans to a
            // RunDetail file in the log directory, then logs the counts. Plans of disabled
            // projects, and plans completed before the previous sunset, are left out.
            int nObs = 0, nEval = 0, nNeverEligible = 0, nSkip = 0,
                    nComplete = 0, nFail = 0;

            // The file name uses the real UTC time in the invariant yyyyMMdd@HHmmss pattern.
            StreamWriter sw2 = File.CreateText(Logger.LogDir + "RunDetail-" + DateTime.UtcNow.ToString("yyyyMMdd@HHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + ".txt");
            sw2.WriteLine("; Detail of run ending "+Clock.UtcNowStr);
            sw2.WriteLine("; Fields are:");
            sw2.WriteLine(";   Plan-Name Observation-Name RA Dec Start-Time End-Time Julian-Start-Time HA*Cos(Dec) Status Numeric-Status");
            sw2.WriteLine(";   (Numeric-Status: 0=Observed 1-Failed 2=Plan-Failed 3=Skipped 4=Never-Eligible)");
            sw2.WriteLine(";");

            // Save and restore time over this to get the past night's sunset/sunrise
            DateTime now = Clock.UtcNow;
            // The clock is moved back 24 hours to find the previous night's sunset and sunrise,
            // then restored; in simulation this sets Clock.UtcNow.
            Clock.UtcNow = now.AddHours(-24.0);
            DateTime sunset = Clock.UtcNow.AddHours(SkyMath.HoursToAstronomicalSunset);
            DateTime sunrise = Clock.UtcNow.AddHours(SkyMath.HoursToAstronomicalSunrise);
            Clock.UtcNow = now;
            sw2.WriteLine("; Sunset:  " + sunset.ToString());
            sw2.WriteLine("; Sunrise: " + sunrise.ToString());
            sw2.WriteLine("; LstSet:  " + SkyMath.DateUtcToLst(sunset).ToString("0.0000"));
            sw2.WriteLine("; LstRise: " + SkyMath.DateUtcToLst(sunrise).ToString("0.0000"));
            sw2.WriteLine(";");

            ArrayList plans = s_DB.PlansExcept(Plan.StatusValue.Disabled);
            foreach (Plan P in plans)
            {
                if (P.Project.Disabled) continue;

                // Skip plans that were completed before this night
                if (P.Status == Plan.StatusValue.Completed
                        && P.CompletionTimeValid && P.CompletionTime < sunset)
                    continue;

                foreach (Observation O in P.Observations)
                {
                    string stat, numcode;
                    double hadccos = 0.0;
                    string tstart = "";
                    string tend = "";
                    string jul_tstart = "";

                    nObs++;

                    // Find if the plan was considered at least once
                    if (P.Considered)
                    {
                        // Observations of plans never considered get code 4. Considered ones get 0
                        // if observed, 1 if the observation failed, 2 if only the plan failed, and
                        // 3 otherwise.
                        nEval++;
                        switch (O.Status)
                        {
                            case Observation.StatusValue.Completed:
                                nComplete++;
                                stat = "Observed";
                                numcode = "0";
                                double ha = SkyMath.HourAngle(O.RA, SkyMath.DateUtcToLst(O.StartTime));
                                // The hour angle is folded into -12..12 and scaled by cos(dec); HA
                                // 22 h at dec 60 gives -2 x 0.5 = -1.00.
                                if (ha > 12.0) ha -= 24.0;
                                hadccos = ha * Math.Cos(O.Dec * (Math.PI / 180.0));
                                tstart = O.StartTime.ToString();
                                tend = O.CompletionTime.ToString();
                                jul_tstart = SkyMath.DateUtcToJulian(O.StartTime).ToString();
                                break;
                            case Observation.StatusValue.Failed:  // Failed
                                nFail++;
                                stat = "Failed";
                                numcode = "1";
                                break;
                            default:
                                if (P.Status == Plan.StatusValue.Failed)
                                {
                                    nFail++;
                                    stat = "Plan Failed";
                                    numcode = "2";
                                }
                                else  // Some other alternative
                                {
                                    nSkip++;
                                    stat = "Skipped";
                                    numcode = "3";
                                }
                                break;
                        }
                    }
                    else
                    {
                        nNeverEligible++;
                        stat = "Never Eligible";
                        numcode = "4";
                    }

                    sw2.WriteLine(P.Name + "\t" +
                                        O.Name + "\t" +
                                        O.RA.ToString() + "\t" +
                                        O.Dec.ToString() + "\t" +
                                        tstart + "\t" +
                                        tend + "\t" +
                                        jul_tstart + "\t" +
                                        hadccos.ToString("0.00") + "\t" +
                                        stat + "\t" +
                                        numcode);
                }
            }

            sw2.Close();
            Logger.Log("Run statistics:", LogLevel.Brief);
            Logger.Log("  Observations:   " + nObs.ToString(), LogLevel.Brief);
            Logger.Log("  Considered:     " + nEval.ToString(), LogLevel.Brief);
            Logger.Log("  Completed:      " + nComplete.ToString(), LogLevel.Brief);
            Logger.Log("  Skipped:        " + nSkip.ToString(), LogLevel.Brief);
            Logger.Log("  Never Eligible: " + nNeverEligible.ToString(), LogLevel.Brief);
            Logger.Log("  Failed:         " + nFail.ToString(), LogLevel.Brief);
        }


        public static void SendEmail(string subj, string msg) {
            // Passes an empty string, so only the configured recipient is used.
            SendEmail(subj, msg, "");
        }

        /// <summary>
        /// With plan notices on, the project contact and the owner's address are added when they
        /// contain '@'; the owner is skipped when it equals the contact, ignoring case.
        /// </summary>
        public static void SendEmail(string subj, string msg, Plan P) {
            string specialAddr = "";
            if (s_EmailPlanNotices && P!=null) {
                if (P.Project.ContactEmail.Contains("@")) {
                    specialAddr = P.Project.ContactEmail;
                }
                if (P.Project.User.Email.Contains("@")) {
                    if (specialAddr != "") {
                        if (specialAddr.ToLower() != P.Project.User.Email.ToLower()) {
                            specialAddr += "," + P.Project.User.Email;
                        }
                    } else {  // just the latter, the project contact addr is missing
                        specialAddr = P.Project.User.Email;
                    }
                }
            }
            SendEmail(subj, msg, specialAddr);
        }

        public static void SendEmail(string subj, string msg, string specialAddr)
        {
            // Does nothing unless email is enabled. Only one worker runs at a time: an earlier one
            // gets up to 60 s to finish, otherwise this message is dropped with a warning. The log
            // link is appended and the data handed over through static fields before the new
            // thread starts.
            if (!s_EnableEmail) return;

            // Send the message in a thread so we don't hold up the dispatcher if the mail server is slow
            if (s_EmailThread != null && s_EmailThread.IsAlive) {
                if (!s_EmailThread.Join(60000)) {
                    Logger.Log("Email sending thread appears to be stuck!", LogLevel.Brief);
                    s_frmMain.PopTrayBalloon("Email sending thread appears to be stuck!",ToolTipIcon.Warning);
                    return;
                }
            }

            string link = s_Sequencer.WebUrlBase+"sc/sviewlog.asp?op=SCH";
            msg += "\r\n\r\nScheduler Engine Log:\r\n  "+link;
            s_EmailSubj = subj;
            s_EmailMsg = msg;
            s_EmailSpecialToAddress = specialAddr;
            s_EmailThread = new Thread(new ThreadStart(SendEmailWorker));
            s_EmailThread.Start();
        }

        private static void SendEmailWorker()
        {
            // Extra addresses come first, then the configured one. The field is cleared so the
            // next message starts without extras.
            string recip = (s_EmailSpecialToAddress != "" ? s_EmailSpecialToAddress+","+s_EmailToAddress : s_EmailToAddress);
            s_EmailSpecialToAddress = "";
            string[] toRcpts = recip.Split(new char[]{','});
            string[] fromRcpt = s_EmailFromAddress.Split(new char[]{','});  // address, display name
            string fromDisp = null;

            MailMessage Message = new MailMessage();

            try
            {
                // A from setting of the form "address,display name" gives a display name; any
                // other shape is parsed as a single address.
                if (fromRcpt.Length == 2)
                {
                    fromDisp = fromRcpt[1].Trim();
                    Message.From = new MailAddress(fromRcpt[0].Trim(), fromDisp);
                }
                else
                {
                    Message.From = new MailAddress(s_EmailFromAddress);
                }
            }
            catch (System.FormatException exc1)
            {
                string txt = "Bad From address \""+s_EmailFromAddress+"\" "+exc1.Message;
                Logger.Log(txt, LogLevel.Brief);
                s_frmMain.PopTrayBalloon(txt, ToolTipIcon.Warning);
                return;
            }

            string to = "?";  // Initialize for exception in loop
            try
            {
                foreach (string rcpt in toRcpts)
                {
                    string rcptLower = rcpt.Trim().ToLower();
                    // The placeholder default addresses are skipped, so an unconfigured setup adds
                    // no recipient from them.
                    if (rcptLower == "your@email.here" || rcptLower == "your@address.here")
                        continue;
                    to = rcpt.Trim();

                    // Filter duplicates out of the same email
                    foreach (MailAddress ma in Message.To)
                    {
                        // A recipient is dropped if an address already added contains it as a
                        // substring.
                        if (ma.Address.Contains(to))
                        {
                            to = "";
                            break;
                        }
                    }
                    if (to != "")
                        Message.To.Add(to);
                }
            }
            catch (System.FormatException exc2)
            {
                string txt = "Bad To address \"" + to + "\" " + exc2.Message;
                Logger.Log(txt, LogLevel.Brief);
                s_frmMain.PopTrayBalloon(txt, ToolTipIcon.Warning);
                return;
            }


            Message.Subject = "[" + s_Sequencer.ObservatoryName + "] " + s_EmailSubj;
            Message.Body = s_EmailMsg;

            SmtpClient Sender;
            // Allow server:port in the mail server setting
            if (s_EmailSmtpServer.Contains(":")) {
                string[] hostports = s_EmailSmtpServer.Split(new char[]{':'});
                Sender = new SmtpClient(hostports[0], Convert.ToInt32(hostports[1]));
            } else {
                Sender = new SmtpClient(s_EmailSmtpServer);
            }

            // Turn on security if requested
            var saveProtocol = System.Net.ServicePointManager.SecurityProtocol;
            // The process-wide ServicePointManager protocol is switched for this send and restored
            // in the finally below, whether Send succeeds or throws.
            switch (s_EmailTransportSecurity) {
                case EmailTransportTypes.TLS:
                    Logger.Log("Email: using TLS security with "+s_EmailSmtpServer, LogLevel.Debug);
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls;
                    Sender.EnableSsl = true;
                    break;
                case EmailTransportTypes.SSL3:
                    Logger.Log("Email: using SSL3 security with "+s_EmailSmtpServer, LogLevel.Debug);
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3;
                    Sender.EnableSsl = true;
                    break;
                default:  // none
                    Logger.Log("Email: using no transport security with "+s_EmailSmtpServer, LogLevel.Debug);
                    break;
            }

            // Turn on credentials only if a user name is given
            if (s_EmailUsername != "")
                Sender.Credentials = new System.Net.NetworkCredential(s_EmailUsername, s_EmailPassword);

            try
            {
                try
                {
                    Sender.Send(Message);
                }
                finally
                {
                    System.Net.ServicePointManager.SecurityProtocol = saveProtocol;
                }
                s_frmMain.PopTrayBalloon("Email sent.", ToolTipIcon.Info);
            }
            catch (Exception exc)
            {
                // All inner exception messages are appended, one per line.
                string txt = "Email failed: " + exc.Message;
                while (exc.InnerException != null)
                {
                    exc = exc.InnerException;
                    txt += "\r\n" + exc.Message;
                }
                Logger.Log(txt, LogLevel.Brief);
                s_frmMain.PopTrayBalloon(txt, ToolTipIcon.Warning);
            }
        }

        private static string MakeLogLinks(Plan P) {
            // One link per observation to the sequencer's log page, keyed by observation ID; the
            // Simulator has none.
            string res = "\r\nAcquisition logs:";
            if (s_SequencerType == SequencerValue.Simulator) {
                res += "\r\n  (available only from the real ACP)";
            } else {
                foreach (Observation O in P.Observations) {
                    res += "\r\n  "+O.Name+" "+s_Sequencer.WebUrlBase+"sc/sviewlog.asp?op=ACP&oid="+O.ID;
                }
            }
            return res;
        }

        // Run the operator intervention tool, passing the text on its standard input;
        // returns its standard output
        private static string RunDeadCommand(string inText) {
            // Looks for the configured tool as given, then under s_Path, then in the system's
            // syswow64 and system32 folders, and throws if none exists. The tool runs hidden with
            // standard input, output and error redirected, and a non-zero exit logs both outputs
            // and throws.
            string deadCmd = s_Profile.GetValue(s_engSectName, "dead executable", "");
            if (deadCmd == "") {
                Logger.Log("No operator intervention command tool specified", LogLevel.Brief);
                return "";
            }

            Process p = new Process();
            p.StartInfo.FileName = "";
            // Look for the tool as a full path, in the install path, or in the system folders
            if (File.Exists(deadCmd)) {  // hard path
                p.StartInfo.FileName = deadCmd;
            } else if (File.Exists(s_Path+"\\"+deadCmd)) {  // relative to install path
                p.StartInfo.FileName = s_Path+"\\"+deadCmd;
            } else if (File.Exists(Environment.GetEnvironmentVariable("SystemRoot")+"\\syswow64\\"+deadCmd)) {
                p.StartInfo.FileName = Environment.GetEnvironmentVariable("SystemRoot")+"\\syswow64\\"+deadCmd;
            } else if (File.Exists(Environment.GetEnvironmentVariable("SystemRoot")+"\\system32\\"+deadCmd)) {
                p.StartInfo.FileName = Environment.GetEnvironmentVariable("SystemRoot")+"\\system32\\"+deadCmd;
            }
            if (p.StartInfo.FileName == "") {
                throw new ApplicationException("Can't find operator intervention tool "+deadCmd);
            }
            Logger.Log("Running "+p.StartInfo.FileName, LogLevel.Brief);

            // Suppress the cscript logo
            string addtl = "";
            // Only a tool name starting with "cscript" gets //NoLogo placed before the configured
            // arguments.
            if (deadCmd.ToLower().StartsWith("cscript")) {
                addtl += "//NoLogo ";
            }
            p.StartInfo.Arguments = addtl+s_Profile.GetValue(s_engSectName, "dead command line");
            Logger.Log("Arguments: '"+p.StartInfo.Arguments+"'",LogLevel.Brief);
            p.StartInfo.WorkingDirectory = s_Path;
            p.StartInfo.UseShellExecute = false;    // for redirect
            p.StartInfo.CreateNoWindow = true;      // don't bring up a new command window
            p.StartInfo.RedirectStandardInput = true;   // stdin - to pass the error text
            p.StartInfo.RedirectStandardOutput = true;  // stdout - to get the message back
            p.StartInfo.RedirectStandardError = true;  // stderr - for the log on failure
            p.Start();
            StreamWriter stdin = p.StandardInput;
            stdin.AutoFlush = true;
            StreamReader stdout = p.StandardOutput;
            StreamReader stderr = p.StandardError;
            stdin.Write(inText);
            stdin.Close();  // so the child sees EOF on its standard input

            string serr = "";
            Thread errReader = new Thread(new ThreadStart(delegate() { serr = stderr.ReadToEnd(); }));
            errReader.Start();  // drain stderr in parallel so the child cannot block on it
            string sout = stdout.ReadToEnd();  // This blocks until the child process is finished
            errReader.Join();
            // Waiting after both reads ensures ExitCode is available.
            p.WaitForExit();
            if (p.ExitCode != 0) {
                string txt = "**Operator-intervention program exited with error status "
                    + p.ExitCode.ToString() + ".";
                Logger.Log(txt, LogLevel.Brief);
                Logger.Log("StdOut: '"+sout+"'",LogLevel.Brief);
                Logger.Log("StdErr: '"+serr+"'",LogLevel.Brief);
                txt += " See the Scheduler Engine Log.";
                s_frmMain.PopTrayBalloon(txt, ToolTipIcon.Warning);
                stdout.Close();
                stderr.Close();
                p.Close();
                throw new ApplicationException(txt);
            }
            stdout.Close();
            stderr.Close();
            p.Close();
            Logger.Log("Results look OK, the tool returned this text:",LogLevel.Brief);
            Logger.Log("  '"+sout+"'",LogLevel.Brief);
            return sout;
        }

        /// <summary>
        /// Sends the running file version, license details and database counts to the update
        /// server. It returns true only if the reply "a|b|c" names a higher version; a network
        /// error or a reply not in three parts returns false.
        /// </summary>
        private static bool CheckForUpdate() {
           // Ask the server if there's an update
           FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
           string ver = fvi.FileMajorPart.ToString() + "." + fvi.FileMinorPart.ToString()
               + "." + fvi.FileBuildPart.ToString();
           string url = "http://updates.example/vercheck.asp?ver=" + ver;
           if (License.Type == License.LicenseType.Demo)
                url += "&own=DEMO&email=NONE&exp=NONE&key=NONE";
            else
                url+= "&own="+License.Name+"&email="+License.Email
                    +"&exp="+License.UpgradesExpireCOM+"&key="+License.Key;

            // The database's current user is set to 0 while projects and plans are counted, then
            // restored.
            int savusr=s_DB.CurrentUser;
            s_DB.CurrentUser = 0;
            url+= "&usrs="+s_UserCount.ToString()+"&projs="+s_DB.Projects().Count.ToString()
                    +"&plans="+s_DB.Plans().Count.ToString();
            s_DB.CurrentUser = savusr;

            string webResult = "";
            try {
                System.Net.WebRequest wr = System.Net.WebRequest.Create(url);
                wr.Proxy = null;	// For speed - maybe out-of-date proxy info
                Stream result = wr.GetResponse().GetResponseStream();
                StreamReader sr = new StreamReader(result);
                webResult = sr.ReadToEnd();
                sr.Close();
                result.Close();
            } catch (Exception) {
                return false;
            }
            // A reply of "2|1|5" becomes version 2.1.5, which is newer than 2.1.4.
            string[] wid = webResult.Split(new char[]{'|'});
            if (wid.Length != 3)
                return false;
            string webver = wid[0]+"."+wid[1]+"."+wid[2];
            Version curver = new Version(ver);
            Version wwwver = new Version(webver);
            return wwwver.CompareTo(curver) > 0;
        }


        // Run State
        static private MainForm s_frmMain = null;
        static private int s_UserCount = 0;

        /// <summary>
        /// Seconds passed to Clock.Sleep between passes when idle, unsafe or in daylight; it is
        /// also part of the fixed-time lateness allowance.
        /// </summary>
        static private int s_WakeInterval = 30;
        /// <summary>
        /// In minutes; the sign chooses local sunset (zero or positive) or astronomical sunset
        /// (negative).
        /// </summary>
        static private int s_OpenBeforeSunset = 60;  // Open early so we are ready to go as soon as sky/weather says
        static private bool s_StartInUnsafeWx = true; // But do enough of the startup to settle if in bad wx
        static private double s_CloseIfIdleHours = 0.0;     // 0.0 is off
        static private bool s_ScopeAtIdlePos = false;   // True if we have moved it to the idle position

        /// <summary>
        /// Cached enable state returned by Enabled when no sequencer is attached.
        /// </summary>
        static private bool s_Enabled = false;
        /// <summary>
        /// Keeps Run from starting twice.
        /// </summary>
        static private bool s_Started = false;
        static private bool s_DayNight = false;
        static private bool s_DuskFlats = false;
        static private bool s_DawnFlats = false;
        static private bool s_DawnCalFrames = false;
        static private bool s_WaitHigher = false;
        static private bool s_UserPriorities = true;
        static private bool s_IgnorePriority = false;
        static private bool s_SunriseStop = true;
        static private bool s_WeatherResubmit = true;

        // Dispatcher-Sequencer vars
        static private StatusValue s_Status = StatusValue.Startup;
        /// <summary>
        /// Created and attached only in Run's disabled loop, so it is null until that loop first
        /// runs.
        /// </summary>
        static private ISequencer s_Sequencer = null;
        static private SequencerValue s_SequencerType = SequencerValue.None;  // a new value will recreate the sequencer
        /// <summary>
        /// Counted across observations and passes, and reset by any successful set.
        /// </summary>
        static private int s_SequencerConsecutiveFailures = 0;
        /// <summary>
        /// LoadXmlProfile replaces this value; a loaded 0 turns the limit off.
        /// </summary>
        static private int s_MaxSequencerConsecutiveFailures = 4;

        /// <summary>
        /// MinValue forces a real poll on the first WeatherSafe read.
        /// </summary>
        static private DateTime s_LastWeatherPoll = DateTime.MinValue;

        /// <summary>
        /// Run-wide totals of sequencer time and completed image time, used in the exit efficiency
        /// log.
        /// </summary>
        static private TimeSpan s_cumSeqTime = new TimeSpan(0L);
        static private TimeSpan s_cumImgTime = new TimeSpan(0L);

        static private bool s_SequencerAttached = false;
        /// <summary>
        /// Starts true so the first disabled loop builds a sequencer.
        /// </summary>
        static private bool s_SequencerSwitched = true;
        static private bool s_SequencerBusy = false;


        /// <summary>
        /// Efficiency weights: 0 priority, 1 transit altitude, 2 slew, 3 retry, 4 meridian, 5
        /// lateness, 6 highest altitude, 7 observing conditions, 8 project completion.
        /// </summary>
        static private double[] W = new double[10];

        /// <summary>
        /// Position in s_AFIntvArray and the interval in seconds now in force; an interval of 0
        /// turns periodic autofocus off.
        /// </summary>
        static private int s_AFIntvIndex = 0;
        static private int s_AFInterval = 0;
        static private DateTime s_NextAF = DateTime.MinValue;
        static private DateTime s_NextLogRotation = DateTime.MinValue;
        /// <summary>
        /// Consecutive autofocus failures; they set the retry delay in DoPeriodicAutoFocusIf.
        /// </summary>
        static private int s_NumFocusFailures = 0;

        static private SkyCondition s_SkyServer = null;

        /// <summary>
        /// Startup runs in full whenever s_StartupDone is false, and shutdown is skipped while
        /// s_ShutdownDone is true.
        /// </summary>
        static private bool s_StartupDone = false;
        static private bool s_ShutdownDone = false;

        /// <summary>
        /// Once-per-twilight latches: the dusk flag clears at dawn, the dawn flags clear at dusk,
        /// and all are cleared while disabled.
        /// </summary>
        static private bool s_DawnFlatsDone = false;
        static private bool s_DuskFlatsDone = false;
        static private bool s_DawnCalFramesDone = false;

        /// <summary>
        /// 0 for none, 1 to stop the current observation, 2 to also fail running plans.
        /// InterruptDispatcher writes it, and DoSchedulePass reads and clears it under
        /// s_InterruptLock.
        /// </summary>
        static private int s_InterruptLevel = 0;  // No interrupt
        static private object s_InterruptLock = new Object();

        /// <summary>
        /// Serializes the test methods with the disabled loop's latch reset.
        /// </summary>
        static private object s_TestLock = new Object();

        static private int s_httpCommandPort = 9123;

        // E-mail data
        static private bool s_EnableEmail = false;
        static private bool s_EmailPlanNotices = false;
        static private bool s_EmailWxChanges = false;
        /// <summary>
        /// Extra recipients for the next message; SendEmail sets it and the worker uses and clears
        /// it.
        /// </summary>
        static private string s_EmailSpecialToAddress = "";
        /// <summary>
        /// Profile section names shared by every GetValue and SetValue call here.
        /// </summary>
        static private string s_engSectName = "engine";
        static private string s_effSectName = "efficiency weights";
        static private string s_emailSectName = "email alerts";

        // Set once the profile has been opened
        static public bool s_ProfileInitialized = false;


    }
}
