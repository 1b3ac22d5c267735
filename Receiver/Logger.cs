using System;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace ALRINO.Scheduler
{
	// The static class for logging messages to file.
	public class Logger
	{
		private static string s_LogDir;
		private static string s_LogName;
		private static StreamWriter s_LogFile;
		private static LogLevel s_Level;
		private static string s_UserLogDir;

		// A private dummy constructor, to prevent instantiation of this static class.
		private Logger()
		{
		}

		public static LogLevel Level
		{
			get
			{
				return s_Level;
			}
		}

		// Open the log file.
		public static void Open(LogLevel level, string directory)
		{
			if (s_LogFile == null)	// Only do this if log file hasn't already been opened.
			{
				s_Level = level;
				s_UserLogDir = directory;
				if (s_UserLogDir != "")
				{	// User specified custom log directory.
					s_LogDir = s_UserLogDir + Path.DirectorySeparatorChar;
				}
				else
				{	// Default log directory.
					s_LogDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ACP Astronomy", "VOEvent Receiver Logs") + Path.DirectorySeparatorChar;
				}
				// Create the directories if needed.
				if (!Directory.Exists(s_LogDir))
				{
					Directory.CreateDirectory(s_LogDir);
				}
				// Filenames are date-stamped for separation and sorting.
				s_LogName = s_LogDir + DateTime.UtcNow.ToString("yyyyMMdd@HHmmss", DateTimeFormatInfo.InvariantInfo) + ".txt";
				s_LogFile = File.CreateText(s_LogName);
				s_LogFile.AutoFlush = true;
				s_LogFile.WriteLine("Log opened at " + DateTime.UtcNow.ToString("ddd, MMM dd yyyy HH:mm:ss UTC", DateTimeFormatInfo.InvariantInfo) + " (actual time)");
				Version v = Assembly.GetExecutingAssembly().GetName().Version;
				s_LogFile.WriteLine("VOEvent Receiver version {0}.{1}.{2}", v.Major, v.Minor, v.Build);
			}
		}

		// Close the log file.
		public static void Close()
		{
			if (s_LogFile != null)	// Only do this if log file is open.
			{
				s_LogFile.WriteLine("Log closed at " + DateTime.UtcNow.ToString("ddd, MMM dd yyyy HH:mm:ss UTC", DateTimeFormatInfo.InvariantInfo) + " (actual time)");
				s_LogFile.Close();
				s_LogFile = null;
			}
		}

		public static void Log(string Message, LogLevel Level)
		{
			if ((Level <= s_Level) && (s_LogFile != null))
			{
				s_LogFile.WriteLine(DateTime.UtcNow.ToString("dd-MMM-yyyy HH:mm:ss.f")+": "+Message);
			}
		}
	}
}
