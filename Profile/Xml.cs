/*
 * Stores a profile as an XML file of section elements holding entry elements, each matched by its
 * name attribute. Every read reloads the file from disk, and every write reloads, edits and saves
 * the whole document, so only the path and root name are kept between calls.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ALRINO.Profile
{
	/// <summary>
	/// A profile kept in an XML file: &lt;root&gt;&lt;section name=".."&gt;&lt;entry name=".."&gt;value&lt;/entry&gt;...
	/// The file is created when the first value is written.
	/// </summary>
	public class Xml : Profile
	{
		private readonly string m_Path;
		private string m_RootName = "profile";

		public Xml(string path)
		{
			m_Path = path;
		}

		public string RootName
		{
			get { return m_RootName; }
			set { m_RootName = value; }
		}

		private XmlDocument Load()
		{
			XmlDocument doc = new XmlDocument();
			if (File.Exists(m_Path))
				doc.Load(m_Path);
			return doc;
		}

		private static XmlElement Find(XmlNode parent, string tag, string name)
		{
			// A null parent gives null, so GetValue can chain two lookups and still get null when
			// the section is missing.
			if (parent == null) return null;
			foreach (XmlNode n in parent.ChildNodes)
				if (n is XmlElement e && e.Name == tag && e.GetAttribute("name") == name)
					return e;
			return null;
		}

		public override bool HasSection(string section)
		{
			return Find(Load().DocumentElement, "section", section) != null;
		}

		public override object GetValue(string section, string entry)
		{
			XmlElement e = Find(Find(Load().DocumentElement, "section", section), "entry", entry);
			return e == null ? null : e.InnerText;
		}

		public override void SetValue(string section, string entry, object value)
		{
			lock (this)
			{
				XmlDocument doc = Load();
				if (doc.DocumentElement == null)
				{
					// Removing a value when no file exists returns early, so no file is created
					// just to stay empty.
					if (value == null) return;
					doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
					doc.AppendChild(doc.CreateElement(m_RootName));
				}
				XmlElement sect = Find(doc.DocumentElement, "section", section);
				XmlElement ent = Find(sect, "entry", entry);
				if (value == null)
				{
					if (ent == null) return;
					sect.RemoveChild(ent);
				}
				else
				{
					if (sect == null)
					{
						sect = doc.CreateElement("section");
						sect.SetAttribute("name", section);
						doc.DocumentElement.AppendChild(sect);
					}
					if (ent == null)
					{
						ent = doc.CreateElement("entry");
						ent.SetAttribute("name", entry);
						sect.AppendChild(ent);
					}
					// Written with the invariant culture, so 3.5 is stored as "3.5" and reads back
					// through the invariant parsing in Profile.
					ent.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
				}
				doc.Save(m_Path);
			}
		}
	}
}
