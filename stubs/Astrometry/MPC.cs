// Stand-in for the MPC orbit look-ups: elements by designation from MPCORB.DAT and CometEls.txt (MPC one-line formats) beside the program.
using System;
using System.Globalization;
using System.IO;

namespace Kepler
{
	public abstract class MPCFile
	{
		private readonly string m_FileName;
		private readonly int m_PackedLength, m_NameColumn, m_NameLength;		// packed designation from column 1; readable one
		private StreamReader m_File;
		protected MPCFile(string FileName, int PackedLength, int NameColumn, int NameLength)
		{
			m_FileName = FileName; m_PackedLength = PackedLength; m_NameColumn = NameColumn; m_NameLength = NameLength;
		}

		public string Name { get; protected set; }
		public double Epoch { get; protected set; }
		public double e { get; protected set; }
		public double peri { get; protected set; }
		public double node { get; protected set; }
		public double incl { get; protected set; }

		public void Open() { m_File = File.OpenText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, m_FileName)); }
		public void Close() { m_File.Close(); }

		// Loads the first line whose designation (packed, readable, or readable without its name or number part) is Desig.
		public void GetElements(string Desig)
		{
			string d = Desig.Trim();
			string line;
			while ((line = m_File.ReadLine()) != null) {		// the whole file can be large: read as far as the body
				if (line.Length <= m_NameColumn) continue;
				string name = line.Substring(m_NameColumn, Math.Min(m_NameLength, line.Length - m_NameColumn)).Trim();
				if (Same(d, line.Substring(0, m_PackedLength)) || Same(d, name) || Same(d, Before(name, " (")) || Same(d, After(name, ")"))
						|| (name.StartsWith("(") && Same(d, Before(name.Substring(1), ")")))) {
					Name = name;
					Load(line);
					return;
				}
			}
			throw new ApplicationException("\"" + d + "\" is not in " + m_FileName);
		}

		protected abstract void Load(string line);

		protected static double Num(string line, int start, int length) { return double.Parse(line.Substring(start, length), CultureInfo.InvariantCulture); }
		protected static double Julian(DateTime t) { return t.ToOADate() + 2415018.5; }
		private static bool Same(string a, string b) { return b.Trim() != "" && string.Equals(a, b.Trim(), StringComparison.OrdinalIgnoreCase); }
		private static string Before(string s, string mark) { int i = s.IndexOf(mark); return i < 0 ? "" : s.Substring(0, i); }
		private static string After(string s, string mark) { int i = s.IndexOf(mark); return i < 0 ? "" : s.Substring(i + 1); }
	}

	// Minor planets, MPCORB.DAT: epoch packed at column 21, then M, peri, node, incl, e, n, a; readable designation in columns 167-194.
	public class MPCORB : MPCFile
	{
		public MPCORB() : base("MPCORB.DAT", 7, 166, 28) {}
		public double M { get; private set; }
		public double n { get; private set; }
		public double a { get; private set; }
		protected override void Load(string line)
		{
			string p = line.Substring(20, 5);			// e.g. K205V: century I/J/K, year, month and day as 1-9 then A-V
			Func<char, int> unpack = c => char.IsDigit(c) ? c - '0' : c - 'A' + 10;
			Epoch = Julian(new DateTime(unpack(p[0]) * 100 + int.Parse(p.Substring(1, 2)), unpack(p[3]), unpack(p[4])));
			M = Num(line, 26, 9);
			peri = Num(line, 37, 9);
			node = Num(line, 48, 9);
			incl = Num(line, 59, 9);
			e = Num(line, 70, 9);
			n = Num(line, 80, 11);
			a = Num(line, 92, 11);
		}
	}

	// Comets, CometEls.txt: perihelion date at column 15, then q, e, peri, node, incl; designation and name in columns 103-158. Epoch is the perihelion time.
	public class MPCCOMET : MPCFile
	{
		public MPCCOMET() : base("CometEls.txt", 12, 102, 56) {}
		public double q { get; private set; }
		protected override void Load(string line)
		{
			Epoch = Julian(new DateTime((int)Num(line, 14, 4), (int)Num(line, 19, 2), 1).AddDays(Num(line, 22, 7) - 1.0));
			q = Num(line, 30, 9);
			e = Num(line, 41, 8);
			peri = Num(line, 51, 8);
			node = Num(line, 61, 8);
			incl = Num(line, 71, 8);
		}
	}
}
