using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ALRINO.Scheduler.Tests
{
    // What the test projects that run a program share: a copy of the built install folder, a free
    // port, the Scheduler's settings for a simulated clock at a site on the equator, and the open forms
    public static class TestInstall
    {
        public const string Key = @"Software\Telvetia\ACP Scheduler";

        // The install folder (beside the tests' bin/) copied to dir with a fresh database and no
        // settings, registered in this run's HKLM as the installer does
        public static void Copy(string dir, int firstRunDaysAgo = 0)
        {
            string inst = Path.Combine(Path.GetDirectoryName(typeof(TestInstall).Assembly.Location), "../../../install");
            foreach (string f in Directory.GetFiles(inst, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(dir, f.Substring(inst.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            File.Copy(Path.Combine(inst, "Empty SchedulerData.mdb"), Path.Combine(dir, "SchedulerData.mdb"), true);
            File.Delete(Path.Combine(dir, "Scheduler.exe.xml"));
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Key))
            {
                k.SetValue("InstallPath", dir);
                k.SetValue("FirstRun", DateTime.UtcNow.AddDays(-firstRunDaysAgo).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Scheduler.exe.xml in dir: the HTTP command port, logs in dir/logs, the clock at utc running
        // ten times as fast (sleeping no time), the simulator on the equator at longitude 0, no dome, clear sky
        public static ALRINO.Profile.Xml Simulation(string dir, int port, string utc)
        {
            ALRINO.Profile.Xml prof = new ALRINO.Profile.Xml(Path.Combine(dir, "Scheduler.exe.xml"));
            prof.SetValue("engine", "http command port", port);
            prof.SetValue("logger", "log directory", Path.Combine(dir, "logs"));
            prof.SetValue("clock", "real time", false);
            prof.SetValue("clock", "simulation time", utc);
            prof.SetValue("clock", "simulation rate", 10);
            prof.SetValue("sim sequencer", "latitude", 0.0);
            prof.SetValue("sim sequencer", "longitude", 0.0);
            prof.SetValue("sim sequencer", "has dome", false);
            prof.SetValue("sim sequencer", "cloud probability", 0.0);
            return prof;
        }

        // A copy of the open forms, taken again while the program's thread changes them
        public static Form[] OpenForms()
        {
            for (;;)
                try { return System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { }
        }
    }
}
