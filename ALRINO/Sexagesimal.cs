using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace ALRINO
{
	/// <summary>
	/// Sexagesimal provides a parser for sexagesimal strings that appear
	/// as numbers written in the form A:B:C, and formatters that produce them.
	/// Any non-numeric characters between the fields act as separators.
	/// </summary>
	/// 
	public class Sexagesimal
	{
		/// <summary>
		/// Private constructor; this class provides only static methods.
		/// </summary>
		private Sexagesimal() { ; }

		/// <summary>
		/// Parse a string containing a sexagesimal number into a double
		/// precision value</summary>
		/// <param name = "SexagesimalString">a string containing a sexagesimal number
		/// in the format H:M:S or D:M:S with a sign permitted in the leftmost position.
		/// Each field can contain zero or more digits before an optional radix character
		/// (".") followed by zero or more digits.</param>
		/// <returns>a double precision representation of the sexagesimal number</returns>
		public static double Parse(string SexagesimalString)
		{
			// trim off the leading and trailing whitespace
			string S = SexagesimalString.Trim();
			// return zero for an empty string
			if (S == "") return 0;

			// check for leading minus sign and track the resulting sign multiplier
			int Sign = 1;
			if (S[0] == '-')
			{
				Sign = -1;
				S = S.Substring(1);
			}

			Regex NumPicker = new Regex(@"[0-9\.]+");
			MatchCollection Matches = NumPicker.Matches(S);

			// if no matched substrings, return zero
			if (Matches.Count == 0) return 0;

			double d;

			// the first is the base unit
			d = Convert.ToDouble(Matches[0].Value, CultureInfo.InvariantCulture);

			if (Matches.Count > 1)
			{
				d += Convert.ToDouble(Matches[1].Value, CultureInfo.InvariantCulture) / 60;

				if (Matches.Count > 2)
					d += Convert.ToDouble(Matches[2].Value, CultureInfo.InvariantCulture) / 3600;

			}
			return d * Sign;
		}

		/// <summary>
		/// Format a numerical value into a sexagesimal string</summary>
		/// <param name = "Value">a double value to be converted</param>
		/// <param name = "Delimiter1">the first delimiter, required</param>
		/// <param name = "Delimiter2">the second delimiter, required</param>
		/// <param name = "Delimiter3">the third delimiter, usually empty</param>
		/// <param name = "DecimalDigits">number showing the desired digits after the decimal</param>
		/// <returns>a string containing the sexagesimal representation of the number</returns>
		public static string Format(double Value, string Delimiter1, string Delimiter2, string Delimiter3, int DecimalDigits)
		{
			int Sign = 1;
			if (Value < 0)
			{
				Sign = -1; Value = -Value;
			}

			int d0 = (int)Math.Floor(Value);
			double d1 = (Value - d0) * 60;
			int d2 = (int)Math.Floor(d1);
			double d3 = (d1 - d2) * 60;

			// convert decimal places into format string
			string FormatSpecifier = "00";
			if (DecimalDigits > 0)
			{
				FormatSpecifier += ".";
				for (int i = 0; i < DecimalDigits; i++)
				{
					FormatSpecifier += "0";
				}
			}
			// get seconds field
			string SecondField = d3.ToString(FormatSpecifier, CultureInfo.InvariantCulture);

			// if rounding up to 60.000 then correct
			if (SecondField.Substring(0, 2) == "60")
			{
				d1 = 0; SecondField = d1.ToString(FormatSpecifier, CultureInfo.InvariantCulture);
				d2++;
				if (d2 == 60)
				{
					d2 = 0;
					d0++;
				}
			}

			// compose output
			string s = d0.ToString("00");
			if (Sign < 0) s = '-' + s;

			return s + Delimiter1 + d2.ToString("00") + Delimiter2 + SecondField + Delimiter3;
		}

		/// <summary>
		/// Format a numerical value into a colon-separated (sexagesimal) string in the form HH:MM:SS.ss...</summary>
		/// <param name = "Value">a double value to be converted</param>
		/// <param name = "DecimalDigits">number of decimal points to show in seconds field</param>
		/// <returns>a string containing the colon-separated (sexagesimal) representation of the number in the form HH:MM:SS.ss...</returns>
		public static string FormatHMS(double Value, int DecimalDigits)
		{
			return Format(Value, ":", ":", "", DecimalDigits);
		}

		/// <summary>
		/// Format a numerical value into a colon-separated (sexagesimal) string in the form HH:MM:SS</summary>
		/// <param name = "Value">a double value to be converted</param>
		/// <returns>a string containing the colon-separated (sexagesimal) representation of the number in the form HH:MM:SS</returns>
		public static string FormatHMS(double Value)
		{
			return Format(Value, ":", ":", "", 0);
		}

		/// <summary>
		/// Format a numerical value into a sexagesimal string in the form
		/// Dd° MM' SS.ss...", where Dd is the signed 2-digit integer number of degrees, MM is the
		/// two-digit integer number of minutes, and "SS.ss..." is the decimal number of seconds
		/// with the specified number of decimal places.</summary>
		/// <param name = "Value">the number to be converted</param>
		/// <param name = "DecimalDigits">number of decimal places to show in
		/// the seconds field.</param>
		/// <returns>a string containing the sexagesimal representation in the
		/// form DD° MM' SS.ss..."</returns>
		public static string FormatDMS(double Value, int DecimalDigits)
		{
			return Format(Value, "° ", "' ", "\" ", DecimalDigits);
		}

		/// <summary>
		/// Format a numerical value into a sexagesimal string in the form
		/// Dd° MM' SS", where Dd is the signed 2-digit integer number of degrees, MM is the
		/// two-digit integer number of minutes, and SS is the number of seconds
		/// without decimal digits.</summary>
		/// <param name = "Value">the number to be converted</param>
		/// <returns>a string containing the sexagesimal representation in the
		/// form DD° MM' SS"</returns>
		public static string FormatDMS(double Value)
		{
			return Format(Value, "° ", "' ", "\" ", 0);
		}
	}

}
