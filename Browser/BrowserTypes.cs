using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
	// A tree node's kind is its depth, and the detail tab that shows it
	public enum NodeType { Root, Project, Plan, Observation, ImageSet }

	// An item of a list control: DisplayMember Name, ValueMember Value
	public class NameValue
	{
		private string m_Name;
		private int m_Value;

		public NameValue(string Name, int Value)
		{
			m_Name = Name;
			m_Value = Value;
		}

		public string Name { get { return m_Name; } }
		public int Value { get { return m_Value; } }
	}

	/// <summary>
	/// Keeps a program to one running copy: the first holds a file naming its process in the
	/// temporary folder, and a later one asks it to come to the front by touching a second file.
	/// </summary>
	public class SingleProgramInstance : IDisposable
	{
		private string m_PidFile, m_RaiseFile;
		private bool m_Single;
		private FileSystemWatcher m_Watcher;

		public SingleProgramInstance(string Name)
		{
			m_PidFile = Path.Combine(Path.GetTempPath(), Name + ".pid");
			m_RaiseFile = Path.Combine(Path.GetTempPath(), Name + ".raise");
			m_Single = !OtherIsRunning();
			if (!m_Single)
				return;
			File.WriteAllText(m_PidFile, Process.GetCurrentProcess().Id.ToString());
			File.WriteAllText(m_RaiseFile, "");
			m_Watcher = new FileSystemWatcher(Path.GetTempPath(), Name + ".raise");
			m_Watcher.NotifyFilter = NotifyFilters.LastWrite;
			m_Watcher.Changed += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					f.BeginInvoke((MethodInvoker)delegate { f.WindowState = FormWindowState.Normal; f.Activate(); });
					break;
				}
			};
			m_Watcher.EnableRaisingEvents = true;
		}

		private bool OtherIsRunning()
		{
			try
			{
				Process p = Process.GetProcessById(int.Parse(File.ReadAllText(m_PidFile)));
				return p.Id != Process.GetCurrentProcess().Id && !p.HasExited;
			}
			catch (Exception)
			{
				return false;		// no file, or its process is gone
			}
		}

		public bool IsSingleInstance { get { return m_Single; } }

		public void RaiseOtherProcess()
		{
			File.AppendAllText(m_RaiseFile, Process.GetCurrentProcess().Id + Environment.NewLine);
		}

		public void Dispose()
		{
			if (!m_Single)
				return;
			m_Watcher.Dispose();
			File.Delete(m_PidFile);
			File.Delete(m_RaiseFile);
		}
	}

	public partial class BrowserForm
	{
		// Mono scales the form up for its wider default font and, doing so, moves the detail pages'
		// anchored Save buttons off the pages: the form keeps its designed size
		protected override void OnCreateControl()
		{
			AutoScale = false;
			base.OnCreateControl();
		}

		// Mono validates every field when the form closes, those of the hidden pages too, whose
		// empty fields would keep it open: the Browser closes, as it does where only the field
		// being edited is checked
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			e.Cancel = false;
			base.OnFormClosing(e);
		}

		// Receives the Scheduler's database change events (on a remoting thread) and queues them
		// for refreshTimer_Tick
		private class DBChangeEventSink : RemotableChangeEventSink
		{
			protected override void InternalChangeEvent(object sender, Database.ChangeEventArgs e)
			{
				lock (frmMain.m_PndChgEvts.SyncRoot)
					frmMain.m_PndChgEvts.Add(e);
			}
		}
	}
}
