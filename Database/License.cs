using System;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace ALRINO.Scheduler
{
    /// <summary>
    /// The suite's licence, read by the Scheduler and the Browser at their start. The evaluation
    /// period counts from the first run, whose date is kept under the installer's registry key.
    /// The code holds no key check, so no licence here is taken for a full one.
    /// </summary>
    public static class License
    {
        public enum LicenseType { Demo, Full }

        public const int EVAL_DAYS = 30;
        private const string REG_KEY = @"Software\Telvetia\ACP Scheduler";

        /// <summary>
        /// The Scheduler's settings file: the install folder (from the registry, else this
        /// program's folder) and Scheduler.exe.xml
        /// </summary>
        public static string ProfilePath
        {
            get
            {
                string dir = RegValue("InstallPath");
                if (dir == "")
                    dir = AppDomain.CurrentDomain.BaseDirectory;
                return Path.Combine(dir, "Scheduler.exe.xml");
            }
        }

        public static LicenseType Type { get { return LicenseType.Demo; } }

        public static bool Valid { get { return Type == LicenseType.Full || DaysLeft > 0; } }

        /// <summary>
        /// Days left of the evaluation period; the first call stores today as the first run.
        /// </summary>
        public static int DaysLeft
        {
            get
            {
                DateTime first;
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(REG_KEY))
                {
                    string s = (string)key.GetValue("FirstRun", "");
                    if (s == "")
                    {
                        s = DateTime.UtcNow.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                        key.SetValue("FirstRun", s, RegistryValueKind.String);
                    }
                    if (!DateTime.TryParseExact(s, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out first))
                        return 0;
                }
                return Math.Max(0, EVAL_DAYS - (DateTime.UtcNow.Date - first).Days);
            }
        }

        public static string Name { get { return RegValue("Name"); } }
        public static string Email { get { return RegValue("Email"); } }
        public static string Key { get { return RegValue("Key"); } }
        public static string UpgradesExpireCOM { get { return RegValue("UpgradesExpire"); } }

        private static string RegValue(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(REG_KEY))
                return key == null ? "" : (string)key.GetValue(name, "");
        }
    }
}
