using System;
using System.Windows.Forms;

namespace ALRINO
{
	/// <summary>
	/// A TreeView whose labels are edited only on request (BeginEdit), and whose new labels are
	/// offered to ValidateLabelEdit first: a cancelled label goes back to editing.
	/// </summary>
	public class TreeLE : TreeView
	{
		public delegate void ValidateLabelEditEventHandler(object sender, ValidateLabelEditEventArgs e);

		public event ValidateLabelEditEventHandler ValidateLabelEdit;

		public void BeginEdit()
		{
			if (SelectedNode == null)
				return;
			LabelEdit = true;
			SelectedNode.BeginEdit();
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			if (e.Label != null)
			{
				ValidateLabelEditEventArgs v = new ValidateLabelEditEventArgs(e.Label);
				if (ValidateLabelEdit != null)
					ValidateLabelEdit(this, v);
				if (v.Cancel)
				{
					e.CancelEdit = true;
					e.Node.BeginEdit();
					return;
				}
			}
			base.OnAfterLabelEdit(e);
			LabelEdit = false;
		}
	}

	public class ValidateLabelEditEventArgs : EventArgs
	{
		public string Label;
		public bool Cancel;

		public ValidateLabelEditEventArgs(string label)
		{
			Label = label;
		}
	}
}
