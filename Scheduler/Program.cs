using System;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
    static class Program
    {
        /// <summary>
        /// The Scheduler's entry point: the licence check, then the main form, which runs the engine.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (!License.Valid)
            {
                MessageBox.Show("Sorry, your demo period has expired, or there is some problem with your license information.\r\nThe Scheduler will now exit.",
                    "Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args));
        }
    }
}
