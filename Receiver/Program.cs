/*
 * Builds MainForm and runs it only if its StartupOK is true, handing it the command-line arguments
 * first; otherwise Main simply returns.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Remoting;

namespace ALRINO.Scheduler
{
	static class Program
	{
		/// <summary>
		/// Application entry point.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			MainForm f = new MainForm();
			if (f.StartupOK == true)
			{
				try
				{
					f.c_CmdArgs = args;
					Application.Run(f);
				}
				catch (RemotingException)
				{
					// A RemotingException escaping the message loop ends the program after this
					// notice.
					MessageBox.Show("The connection to the scheduler has been lost", "VOEvent Receiver", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

	}

}
