/*
 * Provides the engine's static file log. Open reads the level and folder from the profile, creates
 * a new file named by the UTC time, and writes a header. It also records the file's path in the
 * install folder for the web UI. Log appends messages that pass the level filter, and Close stores
 * the level back in the profile. While no file is open, Log writes nothing.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.Windows.Forms;
using ALRINO.Profile;

namespace ALRINO.Scheduler
{
    public class Logger
    {
        private Logger() { }

        static string s_LogDir=null;
        static string s_LogName=null;
        /// <summary>
        /// Null means no log is open; Open, Log and Close all test it.
        /// </summary>
        static StreamWriter s_LogFile = null;
        /// <summary>
        /// Until Open reads the profile, this holds the enum's zero value.
        /// </summary>
        static LogLevel s_Level;

        /// <summary>
        /// Define the level of messages that will go into the log. By default,
        /// the level is Information.
        /// </summary>
        public static LogLevel Level
        {
            get { return s_Level; }
            set
            {
                // A change is written only while a file is open and the level really differs.
                if (s_LogFile != null && value != s_Level)
                    s_LogFile.WriteLine("Log level changed from " + s_Level.ToString() + " to " + value.ToString());
                s_Level = value;
            }
        }

        /// <summary>
        /// Holds the raw profile entry; s_LogDir is the folder actually used, with a separator
        /// appended.
        /// </summary>
        static string s_UserLogDir = null;
        /// <summary>
        /// The log directory path
        /// </summary>
        public static string LogDir
        {
            get { return s_LogDir; }
        }

        /// <summary>
        /// Full current log file pathname
        /// </summary>
		public static string LogPath
		{
			get { return s_LogName; }
		}

        public static string TraceCategory
        {
            get { return "$acps"; }
        }

        /// <summary>
        /// Open a log to receive operational information from the Engine.
        /// The log will be in a file (e.g. My Documents\ACP Astronomy\Scheduler Engine Logs\yyyyMMdd@HHmmss.txt)
        /// </summary>
        public static bool Open()
        {
            // When a file is already open, Open changes nothing and returns true.
            if (s_LogFile == null)
            {
                s_Level = (LogLevel)((ALRINO.Profile.Profile)Engine.Profile).GetValue("logger", "level", (int)LogLevel.Normal);

                s_UserLogDir = ((ALRINO.Profile.Profile)Engine.Profile).GetValue("logger", "log directory", "");
                // The trailing separator is needed because the file name is appended by plain
                // concatenation, so D:\Logs becomes D:\Logs\.
                if (s_UserLogDir != "")
                    s_LogDir = s_UserLogDir + Path.DirectorySeparatorChar;
                else
                    s_LogDir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "ACP Astronomy", "Scheduler Engine Logs") + Path.DirectorySeparatorChar;

                if (!Directory.Exists(s_LogDir))
                {
                    try
                    {
                        Directory.CreateDirectory(s_LogDir);
                    }
                    catch (DirectoryNotFoundException)
                    {
                        MessageBox.Show(
                            "Failed to create user-specified log folder. Check the " +
                            " Scheduler's Dispatcher > Log Directory setting. It probably points " +
                            " to an inaccessible or illegal directory.",
                            "ACP Expert Scheduler",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Returning false leaves s_LogFile null, so later Log calls are dropped.
                        return false;
                    }
                }

                // The yyyyMMdd@HHmmss name makes the log files sort in time order.
                s_LogName = s_LogDir + DateTime.UtcNow.ToString("yyyyMMdd@HHmmss", DateTimeFormatInfo.InvariantInfo)+".txt";
                s_LogFile = File.CreateText(s_LogName);
                // AutoFlush sends each line to disk at once, so the lines are kept even when Close
                // never runs.
                s_LogFile.AutoFlush = true;

                s_LogFile.WriteLine("Log opened at " + DateTime.UtcNow.ToString("ddd, MMM dd yyyy HH:mm:ss UTC", DateTimeFormatInfo.InvariantInfo) + " (actual time)");
                s_LogFile.WriteLine("Current log level is " + s_Level.ToString());

                Version v = Assembly.GetExecutingAssembly().GetName().Version;
                s_LogFile.WriteLine("ACP Expert Scheduler Engine Version {0}.{1}.{2}", v.Major, v.Minor, v.Build);

                // Reads the AssemblyConfiguration attribute, which this assembly sets to the
                // suite's name.
                string cfgstr = ((AssemblyConfigurationAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyConfigurationAttribute), false)).Configuration;
                s_LogFile.WriteLine("Part of " + cfgstr);

                // License status.
                switch (License.Type)
                {
                    // License types other than Demo and Full add no header line.
                    case License.LicenseType.Demo:
                        s_LogFile.WriteLine("Time-limited evaluation mode ({0} days left)", License.DaysLeft);
                        break;

                    case License.LicenseType.Full:
                        s_LogFile.WriteLine("Full license: {0}", License.Name);
                        break;
                }

                // The web UI needs the full path of the current log. It is written to a file
                // in the install folder, whose location is read from the registry.
                string path = "";
                // When the key is missing, reg is null and path stays empty, which leads to the
                // warning line below.
                using (var reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Telvetia\\ACP Scheduler"))
                {
                    if (reg != null)
                        path = (string)reg.GetValue("InstallPath", "");
                }
                if (path != "")
                {
                    string file = Path.Combine(path, "CurrentLogPath.txt");
                    try
                    {
						// The file is overwritten on every Open, so it always names the newest
						// log. A failure is noted in the log itself and does not stop logging.
						File.WriteAllText(file, s_LogName + "\r\n");
					}
                    catch (Exception ex)
                    {
                        s_LogFile.WriteLine("** Failed to update the engine log location for the web UI.");
                        s_LogFile.WriteLine("** " + ex.Message);
                        s_LogFile.WriteLine("** To solve, manually delete the file " + file);
                    }
                }
                else
                    s_LogFile.WriteLine("WARNING: Program error WUIRLF, contact developer");
            }
            return true;
        }

        /// <summary>
        /// Stop logging, closing any file that was created.
        /// </summary>
        public static void Close()
        {
            ((ALRINO.Profile.Profile)Engine.Profile).SetValue("logger", "level", (int)s_Level);

            // A second Close only stores the level again.
            if (s_LogFile != null)
            {
                s_LogFile.WriteLine("Log closed at " + DateTime.UtcNow.ToString("ddd, MMM dd yyyy HH:mm:ss UTC", DateTimeFormatInfo.InvariantInfo) + " (actual time)");
                s_LogFile.Close();
                // Resetting the writer to null lets the next Open create a fresh file.
                s_LogFile = null;
            }
        }

		/// <summary>
		/// Log a string to file and trace.
		/// </summary>
		public static void Log(string Message, LogLevel Level)
		{
            // Lower levels are more important. With the level at Normal (2), messages at Brief (0)
            // and Normal are written and Debug (3) is skipped. The timestamp comes from
            // Clock.UtcNow, which can be simulated time, while the open and close lines use actual
            // time.
            if (Level <= s_Level && s_LogFile!=null)
			{
                string s = Clock.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.f") + ": " + Message;
                s_LogFile.WriteLine(s);

                // The trace copy has no timestamp and is tagged with TraceCategory.
                Trace.WriteLine(Message, TraceCategory);
            }
        }

        /// <summary>
        /// Close the current log file and create a new one.
        /// </summary>
        public static void Rotate()
        {
            // Close stores the level in the profile first, so Open reads the same level back and
            // starts a new file with a new name.
            Close();
            Open();
        }
    }
}
