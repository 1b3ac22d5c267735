/*
 * Runs setup work when the install is committed. Commit reads the install folder from the "name"
 * context parameter and works out the matching folder under the user's VirtualStore. It moves four
 * known files from that virtual copy back into the real folder, then deletes the virtual folder.
 * Next it runs subinacl.exe from the install folder to grant the same access string on two
 * registry keys and several files. If no database exists yet, it creates one from the shipped
 * template. Both paths are stored in fields, so they must be set before either helper runs.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;
using System.Security.Permissions;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace SecAdjustForUac
{
	/// <summary>
	/// This installer will take whatever was done with the files
	/// and will move them to the proper folder under the user's data area.
	/// Although this strategy is what is done (with pseudo-transparency)
	/// by Windows Vista, when we check the actions taken by Vista on
	/// all these files, our access to them under administrative privileges
	/// is lost!!!  Therefore, this software needs to fix permissions
	/// immediately after, or it can leave things in a non-functional state.
	/// </summary>
	[RunInstaller(true)]
	public class Installer1 : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Both paths are set only in Commit and are read by SafeUnvirtualizeFile and SubInAcl.
		/// m_fldPath has no trailing backslash, while m_virPath ends with one.
		/// </summary>
		private string m_fldPath, m_virPath;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The category name passed with every trace line, so these messages can be filtered
		/// together.
		/// </summary>
		const string traceClassInstall = "SchInst";

		public Installer1()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}
		//Installer overrides

		// Override the 'Install' method.
		[SecurityPermission(SecurityAction.Demand)]
			public override void Install(IDictionary stateSaver)
		{
			Trace.WriteLine ("Install phase", traceClassInstall);
			// The Install phase only logs; all the real work waits for Commit.
			base.Install(stateSaver);
		}

		// Override the 'Commit' method.
		[SecurityPermission(SecurityAction.Demand)]
			public override void Commit(IDictionary savedState)
			{
				Trace.WriteLine ("Commit phase", traceClassInstall);
				// The base commit runs first, so the files are already in place before they are
				// moved or their permissions changed.
				base.Commit(savedState);

				// Find the destination path, available in the context parameters
				m_fldPath = Context.Parameters["name"].ToString().Trim();
				// remove the final backslash
				m_fldPath = m_fldPath.Substring(0,m_fldPath.Length-1);
				// The Substring above always drops the last character, so the parameter must end
				// with a backslash. For example, C:\Program Files\Scheduler\ becomes C:\Program
				// Files\Scheduler.
				Trace.WriteLine ("Tgt is " + m_fldPath, traceClassInstall);

				// OK, move the files
				m_virPath = System.Environment.GetFolderPath(
					System.Environment.SpecialFolder.LocalApplicationData)
					+ "\\VirtualStore\\";

				// Transform e.g. c:\Program..\Scheduler
				// into c:\Users\user\AppData\Local\VirtualStore\Program..\Scheduler
				m_virPath = m_fldPath.Replace (
					m_fldPath.Substring(0, 3), m_virPath);
				// The three-character drive root is replaced by the VirtualStore path. For
				// example, C:\Program Files\Scheduler becomes <LocalAppData>\VirtualStore\Program
				// Files\Scheduler.
				Trace.WriteLine ("Virt is " + m_virPath, traceClassInstall);

				// Each move is skipped when that file has no virtual copy, so a clean first
				// install passes through unchanged.
				SafeUnvirtualizeFile ("SchedulerData.mdb");
				SafeUnvirtualizeFile ("SchedulerData.Backup.mdb");
				SafeUnvirtualizeFile ("Scheduler.exe.xml");
				SafeUnvirtualizeFile ("VOReceiver.exe.xml");
				// The recursive delete runs only after the moves, and it discards any other
				// virtualized files still left in that folder.
				if (Directory.Exists (m_virPath))
					Directory.Delete (m_virPath, true);		// make sure it gets noticed!

				// Throw an exception to fail
				if (!Directory.Exists(m_fldPath))
					throw new InstallException (
						"Bad install path " + m_fldPath);
				
				// Now set some reasonable permissions, for things we know about
				SubInAcl(@"/keyreg HKEY_CLASSES_ROOT\Interface\{0EC93140-7AE8-4a22-A01D-DDA14B84BD55} /grant=S-1-5-32-545=R");
				// The key path contains a space, so it is wrapped in quotes inside the argument
				// string.
				SubInAcl(@"/keyreg ""HKEY_LOCAL_MACHINE\Software\Telvetia\ACP Scheduler"" /grant=S-1-5-32-545=F");
				// The whole folder is granted access first, and then the individual files.
				SubInAcl(@"/file """ + m_fldPath + @""" /grant=S-1-5-32-545=W");
				Trace.WriteLine ("Should have all access for Users now", traceClassInstall);
				SubInAcl(@"/file """ + m_fldPath + @"\Scheduler.exe.xml"" /grant=S-1-5-32-545=F");
				SubInAcl(@"/file """ + m_fldPath + @"\VOReceiver.exe.xml"" /grant=S-1-5-32-545=F");
				SubInAcl(@"/file """ + m_fldPath + @"\Empty SchedulerData.mdb"" /grant=S-1-5-32-545=F");
				Trace.WriteLine ("Should have all access for Scheduler files",
					traceClassInstall);

				// Now see if the database exists.  If not, we need to do some tweaks.
				string fileName = Path.Combine (m_fldPath, "SchedulerData.mdb");
				// An existing database is kept; only a missing one is created from the template.
				if (!File.Exists (fileName))
				{
					Trace.WriteLine ("Creating new SchedulerData.mdb",
						traceClassInstall);
					// File.Copy throws if the template is missing. The copy keeps the template's
					// attributes, which is why the read-only flag is cleared next.
					File.Copy (Path.Combine (m_fldPath, "Empty SchedulerData.mdb"), fileName);

					// Turn off the readonly flag
					File.SetAttributes(fileName, File.GetAttributes(fileName)
						& ~(FileAttributes.ReadOnly));

					// And inform the poor schlub that they need to run the db
					// first to create the session management tables.
					MessageBox.Show("You must  start the Scheduler first in " +
						"order to initialize the constraint tables.",
						"Important!", System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
				}

				// Finally set permissions on the database
				// This will cause an exception if the file still doesn't exist!
				SubInAcl(@"/file """ + m_fldPath + @"\SchedulerData.mdb"" /grant=S-1-5-32-545=F");

			}

		// Override the 'Rollback' method.
		[SecurityPermission(SecurityAction.Demand)]
			public override void Rollback(IDictionary savedState)
		{
			base.Rollback(savedState);
		}

		// Override the 'Uninstall' method.
		[SecurityPermission(SecurityAction.Demand)]
			public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);
		}

		/// <summary>
		/// Replaces the real file with its virtual copy, deleting the real one first because
		/// File.Move will not overwrite.
		/// </summary>
		void SafeUnvirtualizeFile (string name)
		{
			string virt = m_virPath + "\\" + name;
			string real = m_fldPath + "\\" + name;
			if (File.Exists (virt))
			{
				if (File.Exists (real))
					File.Delete (real);
				Trace.WriteLine ("Moving " + virt + " to " + real,
					traceClassInstall);
				File.Move (virt, real);
			}
		}
		/// <summary>
		/// Runs subinacl.exe from the install folder without a window and waits up to ten seconds.
		/// A nonzero exit code throws an InstallException, which fails the Commit.
		/// </summary>
		void SubInAcl (string cmd)
		{
			Trace.WriteLine ("subinacl " + cmd, traceClassInstall);
			Process proc = new Process();
			proc.StartInfo = new ProcessStartInfo(
				Path.Combine (m_fldPath, "subinacl.exe"), cmd);
			proc.StartInfo.WorkingDirectory = m_fldPath;
			proc.StartInfo.CreateNoWindow = true;
			proc.StartInfo.UseShellExecute = false;
			try
			{
			proc.Start();
			}
			catch (Exception ex)
			{
				// A start failure is only logged here; the wait and the exit-code check still run
				// afterwards.
				Trace.WriteLine (ex.Message);
			}
			proc.WaitForExit (10000);
			if (proc.ExitCode != 0)
			{
				Trace.WriteLine ("Failed (" + proc.ExitCode + "): " + cmd,
					traceClassInstall);
				throw new InstallException("Failed to set permissions, " +
					"see trace output");
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
