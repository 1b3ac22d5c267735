// Stand-in for the third-party date picker: a DateTimePicker whose Value is an object and whose check box raises CheckedChanged.
using System;
using System.Windows.Forms;

namespace Umbrae.Windows.Forms
{
	public class DateTimeSlicker : DateTimePicker
	{
		private bool m_Checked;

		public event EventHandler CheckedChanged;

		public new object Value
		{
			get { return base.Value; }
			set { if (value is DateTime) base.Value = (DateTime)value; }
		}

		public new bool Checked
		{
			get { return base.Checked; }
			set { base.Checked = value; OnCheckedChanged(); }
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			OnCheckedChanged();		// the check box is toggled through the value's change
		}

		private void OnCheckedChanged()
		{
			if (m_Checked == base.Checked)
				return;
			m_Checked = base.Checked;
			if (CheckedChanged != null)
				CheckedChanged(this, EventArgs.Empty);
		}
	}
}
