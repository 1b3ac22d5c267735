// Stand-in for the XML binding runtime: the part both namespaces share (reading and writing XML through the generated classes' attributes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace LiquidTechnologies.Runtime
{
	/// <summary>Base of every generated class: the generated members, and the engine that reads and writes them.</summary>
	public abstract class XmlObjectCore : ICloneable
	{
		public enum XmlElementGroupType
		{
			Sequence = 0, None = 0, Element = 0, ElementWithNamedProperties = 0, NotSpecified = 0, Standalone = 0, SeqGroup = 0,
			Choice = 1, Arbitrary = 1, Group = 1, FreeChoiceGroup = 1,
			All = 2,
		}

		public enum XmlElementType
		{
			Element = 0, Complex = 0, Default = 0, GlobalElement = 0, RegularElement = 0, Sequence = 0, Unspecified = 0, None = 0, SeqCls = 0,
			PseudoElement = 1, Pseudo = 1, GlobalInternal = 1, ChoiceCls = 1,
		}

		protected string _elementName;
		public static bool NoBanner;
		static string licensee;

		protected abstract void Init();
		public abstract object Clone();
		protected abstract string TargetNamespace { get; }
		public abstract string Namespace { get; }
		internal abstract Exception Error(string message, bool invalidValue);

		/// <summary>Records who the generated classes were made for; named in the banner of written documents.</summary>
		public static void Register(string licensee, string schema, string key)
		{
			// In this stub the schema and key are ignored, and only the licensee is kept, for the
			// banner comment that WriteRoot writes. The library's Register uses the key to check
			// the licence for that licensee and schema.
			XmlObjectCore.licensee = licensee;
		}

		protected void SetElementName(XmlObjectCore child, string name)
		{
			child._elementName = name;
		}

		protected void Throw_IfPropertyIsNull(object value, string name)
		{
			if (value == null) throw Error("The property " + name + " is mandatory and can not be set to null", true);
		}

		protected void CheckElementRestriction(int index, object value)
		{
			Check(MetaOf(GetType()).Elems[index].A, value);
		}

		protected void CheckAttributeRestriction(int index, object value)
		{
			Check(MetaOf(GetType()).Attrs[index].A, value);
		}

		void Check(MemberAttribute a, object value)
		{
			double x = Convert.ToDouble(value, CultureInfo.InvariantCulture);
			if (Past(a.MinI, l => x < l) || Past(a.MinE, l => x <= l) || Past(a.MaxI, l => x > l) || Past(a.MaxE, l => x >= l))
				throw Error(string.Format(CultureInfo.InvariantCulture, "The value {0} of {1} is outside the range the schema allows", value, a.Name), true);
		}

		static bool Past(string limit, Func<double, bool> outside)
		{
			return !string.IsNullOrEmpty(limit) && outside(XmlConvert.ToDouble(limit));
		}

		internal static XmlDocument Load(Action<XmlDocument> load)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.PreserveWhitespace = true;
			load(doc);
			return doc;
		}

		internal static string[] XsiType(XmlElement e)
		{
			string t = e.GetAttribute("type", XsiNs);
			int i = t.IndexOf(':');
			if (t == "") return new[] { "", "" };
			return new[] { t.Substring(i + 1), e.GetNamespaceOfPrefix(i < 0 ? "" : t.Substring(0, i)) };
		}

		#region Reading
		const string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";

		/// <summary>Fills this object from an element; namespaces are matched loosely (by local name), so a default namespace or a prefix both read.</summary>
		internal void ReadRoot(XmlElement e, ContextCore ctx)
		{
			if (e.LocalName != _elementName)
				throw Error("Expected the element " + _elementName + " but found " + e.Name, false);
			Init();
			ReadElement(this, e, ctx);
		}

		static void ReadElement(XmlObjectCore o, XmlElement e, ContextCore ctx)
		{
			Meta meta = MetaOf(o.GetType());
			foreach (XmlAttribute x in e.Attributes)
			{
				if (x.NamespaceURI == XsiNs || x.Prefix == "xmlns" || x.Name == "xmlns" || x.Prefix == "xml") continue;
				Member m = meta.Attrs.FirstOrDefault(a => a.A.Name == x.LocalName && a.A.Ns == x.NamespaceURI)
					?? meta.Attrs.FirstOrDefault(a => a.A.Name == x.LocalName);
				if (m != null) Set(o, m, x.Value);
				else if (!ctx.IgnoreUnknownAttributes) throw o.Error("Unexpected attribute " + x.Name + " in the element " + e.Name, false);
			}
			if (meta.Text != null) Set(o, meta.Text, e.InnerText);
			List<XmlElement> kids = e.ChildNodes.OfType<XmlElement>().ToList();
			int i = 0;
			ReadMembers(o, kids, ref i, ctx, false);
		}

		/// <summary>Reads child elements into the members; a pseudo (inline group) member takes the elements its group accepts.</summary>
		static bool ReadMembers(XmlObjectCore o, List<XmlElement> kids, ref int i, ContextCore ctx, bool group)
		{
			Meta meta = MetaOf(o.GetType());
			HashSet<Member> done = new HashSet<Member>();
			while (i < kids.Count)
			{
				XmlElement k = kids[i];
				Member m = meta.Elems.FirstOrDefault(x => Accepts(x, k.LocalName));
				if (group && (m == null || (meta.Choice && done.Count > 0) || (done.Contains(m) && !m.A.Col)))
					break;
				if (m == null)
				{
					if (!ctx.IgnoreUnknownElements) throw o.Error("Unexpected element " + k.Name + " in " + o._elementName, false);
					i++;
					continue;
				}
				done.Add(m);
				if (m.A.Pseudo)
				{
					XmlObjectCore c = (XmlObjectCore)Activator.CreateInstance(m.Type);
					ReadMembers(c, kids, ref i, ctx, true);
					Store(o, m, c);
				}
				else if (m.A.Cls || m.A.Col)
				{
					XmlObjectCore c = (XmlObjectCore)Activator.CreateInstance(m.Type);
					c._elementName = k.LocalName;
					ReadElement(c, k, ctx);
					Store(o, m, c);
					i++;
				}
				else
				{
					Set(o, m, k.InnerText);
					i++;
				}
			}
			Member lacking = group ? null : meta.Elems.FirstOrDefault(x => x.A.Mnd && !done.Contains(x));
			if (lacking != null) throw o.Error("The mandatory element " + lacking.A.Name + " is missing from " + o._elementName, false);
			return done.Count > 0;
		}

		static bool Accepts(Member m, string name)
		{
			return m.A.Pseudo ? MetaOf(m.Type).Elems.Any(x => Accepts(x, name)) : m.A.Name == name;
		}

		static void Store(XmlObjectCore o, Member m, XmlObjectCore c)
		{
			if (m.A.Col) ((IList)m.Prop.GetValue(o, null)).Add(c);
			else Invoke(() => { m.Prop.SetValue(o, c, null); return null; });
		}

		static void Set(XmlObjectCore o, Member m, string text)
		{
			object v;
			try
			{
				v = m.A != null && m.A.EnumClass != null ? Invoke(() => m.A.EnumClass.GetMethod(m.A.FromString).Invoke(null, new object[] { text })) : Parse(text, m.Prop.PropertyType);
			}
			catch (Exception x) when (x is FormatException || x is OverflowException || x is InvalidCastException)
			{
				throw o.Error("The value '" + text + "' of " + m.Prop.Name + " is not valid: " + x.Message, true);
			}
			Invoke(() => { m.Prop.SetValue(o, v, null); return null; });
		}

		static object Parse(string s, Type t)
		{
			if (t == typeof(string)) return s;
			s = s.Trim();
			if (t == typeof(bool)) return XmlConvert.ToBoolean(s);
			if (t == typeof(float)) return XmlConvert.ToSingle(s);
			if (t == typeof(double)) return XmlConvert.ToDouble(s);
			if (typeof(XmlDateTimeCore).IsAssignableFrom(t))
			{
				XmlDateTimeCore d = (XmlDateTimeCore)Activator.CreateInstance(t, true);
				d.Parse(s);
				return d;
			}
			return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
		}

		static object Invoke(Func<object> f)
		{
			try { return f(); }
			catch (TargetInvocationException x)
			{
				ExceptionDispatchInfo.Capture(x.InnerException).Throw();
				throw;
			}
		}
		#endregion

		#region Writing
		internal string WriteRoot(bool header, Formatting formatting, string eol, ContextCore ctx)
		{
			StringBuilder sb = new StringBuilder();
			bool indent = formatting == Formatting.Indented;
			if (header) sb.Append("<?xml version=\"1.0\"?>").Append(indent ? eol : "");
			XmlWriterSettings set = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = indent, IndentChars = "\t", NewLineChars = eol };
			using (XmlWriter w = XmlWriter.Create(sb, set))
			{
				if (!NoBanner) w.WriteComment(" Written by the XML binding runtime" + (licensee == null ? "" : " for " + licensee) + " ");
				string ns = Namespace ?? "";
				string prefix = ns == "" ? null : ctx.NamespaceAliases.Where(p => p.Value == ns).Select(p => p.Key).FirstOrDefault();
				w.WriteStartElement(prefix, _elementName, ns);
				foreach (KeyValuePair<string, string> p in ctx.NamespaceAliases)
					if (p.Key != prefix) w.WriteAttributeString("xmlns", p.Key, null, p.Value);
				WriteBody(this, w);
				w.WriteEndElement();
			}
			return sb.ToString();
		}

		static void WriteBody(XmlObjectCore o, XmlWriter w)
		{
			Meta meta = MetaOf(o.GetType());
			foreach (Member m in meta.Attrs)
			{
				object v = Value(o, m);
				if (v != null) w.WriteAttributeString(m.A.Name, m.A.Ns ?? "", Text(m, v));
			}
			if (meta.Text != null && meta.Text.Prop.GetValue(o, null) != null) w.WriteString(Text(meta.Text, meta.Text.Prop.GetValue(o, null)));
			WriteMembers(o, w);
		}

		static void WriteMembers(XmlObjectCore o, XmlWriter w)
		{
			foreach (Member m in MetaOf(o.GetType()).Elems)
			{
				object v = Value(o, m);
				if (v == null) continue;
				if (m.A.Col) foreach (XmlObjectCore c in (IList)v) WriteChild(c, m, w);
				else if (m.A.Cls || m.A.Pseudo) WriteChild((XmlObjectCore)v, m, w);
				else w.WriteElementString(m.A.Name, m.A.Ns ?? "", Text(m, v));
			}
		}

		static void WriteChild(XmlObjectCore c, Member m, XmlWriter w)
		{
			if (m.A.Pseudo)
			{
				WriteMembers(c, w);
				return;
			}
			w.WriteStartElement(null, m.A.Name, m.A.Ns ?? "");
			WriteBody(c, w);
			w.WriteEndElement();
		}

		/// <summary>The member's value, or null when its validity flag says it is not set.</summary>
		static object Value(XmlObjectCore o, Member m)
		{
			if (m.Valid != null && !(bool)m.Valid.GetValue(o, null)) return null;
			return m.Prop.GetValue(o, null);
		}

		static string Text(Member m, object v)
		{
			if (m.A != null && m.A.EnumClass != null) return (string)Invoke(() => m.A.EnumClass.GetMethod(m.A.ToStringMethod).Invoke(null, new[] { v }));
			if (v is bool) return XmlConvert.ToString((bool)v);
			if (v is float) return XmlConvert.ToString((float)v);
			if (v is double) return XmlConvert.ToString((double)v);
			if (v is IFormattable) return ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture);
			return v.ToString();
		}
		#endregion

		#region Metadata
		sealed class Member
		{
			public PropertyInfo Prop, Valid;
			public MemberAttribute A;
			public Type Type;
		}

		sealed class Meta
		{
			public List<Member> Attrs = new List<Member>(), Elems = new List<Member>();
			public Member Text;
			public bool Choice;
		}

		static readonly Dictionary<Type, Meta> metas = new Dictionary<Type, Meta>();

		/// <summary>A class's members in declaration order, from their metadata attributes.</summary>
		static Meta MetaOf(Type t)
		{
			lock (metas)
			{
				Meta meta;
				if (metas.TryGetValue(t, out meta)) return meta;
				meta = new Meta();
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance).OrderBy(p => p.MetadataToken))
				{
					MemberAttribute a = (MemberAttribute)Attribute.GetCustomAttribute(p, typeof(MemberAttribute));
					if (p.Name == "PrimitiveValue") meta.Text = new Member { Prop = p };
					if (a == null) continue;
					Member m = new Member { Prop = p, A = a, Valid = a.Valid == null ? null : t.GetProperty(a.Valid) };
					m.Type = a.Col ? ItemType(p.PropertyType) : a.Class ?? p.PropertyType;
					(a.IsAttribute ? meta.Attrs : meta.Elems).Add(m);
				}
				meta.Choice = meta.Elems.Count > 0 && meta.Elems.All(m => m.A.Choice);
				metas[t] = meta;
				return meta;
			}
		}

		static Type ItemType(Type t)
		{
			while (!t.IsGenericType || t.GetGenericTypeDefinition() != typeof(XmlCollectionCore<>)) t = t.BaseType;
			return t.GetGenericArguments()[0];
		}
		#endregion
	}

	/// <summary>Base of the metadata attributes on the generated classes' properties.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public abstract class MemberAttribute : Attribute
	{
		internal string Name, Ns, Valid, MinI, MaxI, MinE, MaxE, FromString, ToStringMethod;
		internal bool IsAttribute, Cls, Col, Pseudo, Choice, Mnd;
		internal Type Class, EnumClass;

		protected MemberAttribute(bool isAttribute, string name, string ns, string valid)
		{
			IsAttribute = isAttribute;
			Name = name;
			Ns = ns;
			Valid = valid;
		}

		protected void Limits(string minI, string maxI, string minE, string maxE)
		{
			MinI = minI;
			MaxI = maxI;
			MinE = minE;
			MaxE = maxE;
		}

		protected void Enum(Type enumClass, string fromString, string toString)
		{
			EnumClass = enumClass;
			FromString = fromString;
			ToStringMethod = toString;
		}

		protected void Element(XmlObjectCore.XmlElementType type, Type cls, bool col, bool choice)
		{
			Pseudo = type == XmlObjectCore.XmlElementType.PseudoElement;
			Class = cls;
			Cls = !col;
			Col = col;
			Choice = choice;
		}
	}

	/// <summary>The settings a read or write goes by.</summary>
	public class ContextCore
	{
		public NamespaceAliasCollection NamespaceAliases = new NamespaceAliasCollection();
		public bool IgnoreUnknownAttributes;
		public bool IgnoreUnknownElements;
	}

	/// <summary>Prefixes to write for namespaces; adding a prefix again replaces its namespace.</summary>
	public class NamespaceAliasCollection : Dictionary<string, string>
	{
		public new void Add(string prefix, string uri)
		{
			this[prefix] = uri;
		}
	}

	/// <summary>A list of generated objects, as one member of their parent (its element name comes from the member's attribute).</summary>
	public class XmlCollectionCore<T> : Collection<T>
	{
	}

	/// <summary>The whitespace rules of XML Schema.</summary>
	public class WhitespaceCore
	{
		public static string Preserve(string value)
		{
			return value;
		}

		public static string Collapse(string value)
		{
			return value == null ? null : Regex.Replace(value, "[ \t\n\r]+", " ").Trim(' ');
		}

		internal static string Apply(string value, int rule)
		{
			return rule == 3 ? Collapse(value) : rule == 2 && value != null ? Regex.Replace(value, "[\t\n\r]", " ") : value;
		}
	}

	/// <summary>An xs:dateTime value: its fields as written, with or without a zone.</summary>
	public abstract class XmlDateTimeCore : ICloneable
	{
		int year = 1, month = 1, day = 1, hour, minute, second, zone;
		long ticks;
		bool hasZone;
		protected int kind;

		static readonly Regex Lexical = new Regex(@"^(-?\d{4,})-(\d\d)-(\d\d)(?:T(\d\d):(\d\d):(\d\d)(\.\d+)?)?(Z|[+-]\d\d:\d\d)?$");

		protected XmlDateTimeCore(int kind)
		{
			this.kind = kind;
		}

		protected XmlDateTimeCore(int year, int month, int day, int hour, int minute, int second, int ms, int zoneHours, int zoneMinutes)
		{
			Set(year, month, day, hour, minute, second, ms * TimeSpan.TicksPerMillisecond, true, zoneHours * 60 + zoneMinutes);
		}

		void Set(int y, int mo, int d, int h, int mi, int s, long t, bool z, int zoneMinutes)
		{
			year = y; month = mo; day = d; hour = h; minute = mi; second = s; ticks = t; hasZone = z; zone = zoneMinutes;
		}

		/// <summary>Takes the value of the text; throws FormatException when it is not one.</summary>
		internal void Parse(string s)
		{
			Match m = Lexical.Match(s);
			if (!m.Success) throw new FormatException("'" + s + "' is not an xs:dateTime");
			Func<int, int> g = i => m.Groups[i].Success ? int.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture) : 0;
			string z = m.Groups[8].Value;
			int zm = z.Length > 1 ? (z[0] == '-' ? -1 : 1) * (int.Parse(z.Substring(1, 2)) * 60 + int.Parse(z.Substring(4, 2))) : 0;
			long t = m.Groups[7].Success ? (long)Math.Round(double.Parse("0" + m.Groups[7].Value, CultureInfo.InvariantCulture) * TimeSpan.TicksPerSecond) : 0;
			Set(g(1), g(2), g(3), g(4), g(5), g(6), t, z != "", zm);
			try { AsUtcDateTime.ToString(); }
			catch (ArgumentOutOfRangeException) { throw new FormatException("'" + s + "' is not a date and time"); }
		}

		protected void CopyFrom(XmlDateTimeCore o, int kind)
		{
			Set(o.year, o.month, o.day, o.hour, o.minute, o.second, o.ticks, o.hasZone, o.zone);
			this.kind = kind;
		}

		public DateTime AsUtcDateTime
		{
			get { return new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc).AddTicks(ticks).AddMinutes(-zone); }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "{0:0000}-{1:00}-{2:00}T{3:00}:{4:00}:{5:00}", year, month, day, hour, minute, second));
			if (ticks != 0) sb.Append(((double)ticks / TimeSpan.TicksPerSecond).ToString("0.#######", CultureInfo.InvariantCulture).Substring(1));
			if (hasZone) sb.Append(zone == 0 ? "Z" : string.Format(CultureInfo.InvariantCulture, "{0}{1:00}:{2:00}", zone < 0 ? "-" : "+", Math.Abs(zone) / 60, Math.Abs(zone) % 60));
			return sb.ToString();
		}
	}
}
