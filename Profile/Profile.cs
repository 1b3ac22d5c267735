/*
 * Reads and writes settings kept as entries under named sections, leaving storage to subclasses
 * through the three abstract members. Each typed GetValue overload fetches the raw object,
 * converts its string form and falls back to the caller's default when the entry is missing or
 * won't parse.
 */
using System;
using System.Globalization;

namespace ALRINO.Profile
{
	/// <summary>
	/// Settings stored as entries within named sections. The typed GetValue
	/// overloads return the default when the entry is missing or unreadable.
	/// </summary>
	public abstract class Profile
	{
		public abstract object GetValue(string section, string entry);
		public abstract void SetValue(string section, string entry, object value);
		public abstract bool HasSection(string section);

		public string GetValue(string section, string entry, string defaultValue)
		{
			object v = GetValue(section, entry);
			return v == null ? defaultValue : v.ToString();
		}

		public int GetValue(string section, string entry, int defaultValue)
		{
			int r;
			object v = GetValue(section, entry);
			// Parsing is integer-only and culture-invariant, so "42" gives 42 while "3.5" or "4,2"
			// give the default.
			return v != null && int.TryParse(v.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
		}

		public double GetValue(string section, string entry, double defaultValue)
		{
			double r;
			object v = GetValue(section, entry);
			return v != null && double.TryParse(v.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
		}

		public bool GetValue(string section, string entry, bool defaultValue)
		{
			bool r;
			object v = GetValue(section, entry);
			// bool.TryParse accepts "True" or "false" in any letter case; "1" or "yes" yield the
			// default.
			return v != null && bool.TryParse(v.ToString(), out r) ? r : defaultValue;
		}
	}
}
