using System;
using System.Globalization;
using System.Windows.Forms;

namespace ALRINO
{
	/// <summary>
	/// A text box for right ascension in hours: it shows HH:MM:SS.sss and its Text reads back as
	/// decimal hours, so data binding to a double keeps working.
	/// </summary>
	public class HmsTextBox : TextBox
	{
		public short Decimals { get; set; } = 3;

		protected virtual string Format(double v) { return Sexagesimal.FormatHMS(v, Decimals); }

		public override string Text
		{
			get
			{
				string s = base.Text;
				try { return s.IndexOfAny("0123456789".ToCharArray()) < 0 ? s : Sexagesimal.Parse(s).ToString(CultureInfo.CurrentCulture); }
				catch (FormatException) { return s; }		// left to the binding's parse error
			}
			set
			{
				double v;
				base.Text = double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out v) ? Format(v) : value;
			}
		}

		// What was typed is shown in the box's own format once it is left
		protected override void OnValidated(EventArgs e)
		{
			base.OnValidated(e);
			double v;
			if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out v) && Format(v) != base.Text)
				base.Text = Format(v);
		}
	}

	/// <summary>
	/// The same for declination in degrees, shown as DD° MM' SS.ss".
	/// </summary>
	public class DmsTextBox : HmsTextBox
	{
		public DmsTextBox() { Decimals = 2; }

		protected override string Format(double v) { return Sexagesimal.FormatDMS(v, Decimals); }
	}
}
