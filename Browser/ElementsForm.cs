using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Editor of an Observation's orbital elements as the database keeps them: one line of MPC
	/// elements (minor planet or comet), or NEO ephemeris lines separated by '|'.
	/// </summary>
	public class ElementsForm : Form
	{
		private TextBox txtElements = new TextBox();

		public ElementsForm()
		{
			Text = "Orbital Elements";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(760, 200);
			Label lbl = new Label();
			lbl.Text = "Paste the one-line MPC elements of the minor planet or comet, or the NEO ephemeris (one line per position):";
			lbl.SetBounds(8, 8, 744, 20);
			txtElements.Multiline = true;
			txtElements.ScrollBars = ScrollBars.Both;
			txtElements.WordWrap = false;
			txtElements.Font = new Font(FontFamily.GenericMonospace, 9F);
			txtElements.SetBounds(8, 32, 744, 120);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(592, 164, 75, 26);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(677, 164, 75, 26);
			Controls.AddRange(new Control[] { lbl, txtElements, ok, cancel });
			AcceptButton = null;		// Enter makes a new line of the ephemeris
			CancelButton = cancel;
		}

		// The database string: ephemeris lines joined by '|'
		public string DBString
		{
			get { return string.Join("|", txtElements.Text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)); }
			set { txtElements.Text = value.Replace("|", Environment.NewLine); }
		}
	}

	/// <summary>
	/// Asks how to set the folder of the ImageSets below a node: browse for one (OK), go back to
	/// the default folders (No), or leave them (Cancel).
	/// </summary>
	public class FolderDialog : Form
	{
		public FolderDialog()
		{
			Text = "Folder for ImageSets";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 100);
			Label lbl = new Label();
			lbl.Text = "Store the images of all the ImageSets below in a folder of your choice, or in the default folders?";
			lbl.SetBounds(8, 8, 404, 40);
			Button browse = new Button();
			browse.Text = "Browse...";
			browse.DialogResult = DialogResult.OK;
			browse.SetBounds(8, 60, 120, 28);
			Button def = new Button();
			def.Text = "Default folders";
			def.DialogResult = DialogResult.No;
			def.SetBounds(150, 60, 120, 28);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(292, 60, 120, 28);
			Controls.AddRange(new Control[] { lbl, browse, def, cancel });
			AcceptButton = browse;
			CancelButton = cancel;
		}
	}
}
