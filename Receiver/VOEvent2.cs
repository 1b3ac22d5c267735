// The VOEvent 2.0 binding the receiver reads broker messages with (its namespace ALRINO.Scheduler.VOEvent2): the elements MainForm uses, on the XML runtime; the rest of a message is passed over.
using System;
using Net35 = LiquidTechnologies.Runtime.Net35;

namespace ALRINO.Scheduler.VOEvent2
{
	public abstract class XmlCommonBase : Net35.XmlGeneratedClass
	{
		/// <summary>
		/// Init is empty, so calling it here sets nothing; defaults come from property initializers
		/// instead, and in C# those initializers of a derived class (such as Role or
		/// AstroCoordSystem) run before this base constructor.
		/// </summary>
		protected XmlCommonBase(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
		}

		/// <summary>
		/// MemberwiseClone is shallow: the clone shares its child elements and collections with the
		/// original, so changing a child through one changes it for both.
		/// </summary>
		public override object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Both namespaces are empty for every element except where a class overrides them; only
		/// VOEvent overrides Namespace, and none overrides TargetNamespace.
		/// </summary>
		protected override string TargetNamespace { get { return ""; } }

		public override string Namespace { get { return ""; } }

		/// <summary>
		/// Each element is its own base object for the runtime; no wrapper is involved.
		/// </summary>
		public override Net35.XmlObjectBase GetBase()
		{
			return this;
		}
	}

	public class VOEvent : XmlCommonBase
	{
		public VOEvent() : base("VOEvent")
		{
			// a message holds more than the elements bound here (What, How, Why, Citations...)
			Net35.SerializationContext.Default.IgnoreUnknownElements = true;
			Net35.SerializationContext.Default.IgnoreUnknownAttributes = true;
		}

		/// <summary>
		/// The root alone carries the VOEvent 2.0 namespace; its descendants keep the empty
		/// namespace from XmlCommonBase.
		/// </summary>
		public override string Namespace { get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; } }

		[Net35.AttributeInfoPrimitive("ivorn", "", null, Net35.Conversions.ConversionType.String, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string Ivorn { get; set; }

		/// <summary>
		/// A new VOEvent starts with role "observation", so code that builds one without setting
		/// Role still has a value here.
		/// </summary>
		[Net35.AttributeInfoPrimitive("role", "", null, Net35.Conversions.ConversionType.String, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string Role { get; set; } = "observation";

		/// <summary>
		/// Who and WhereWhen are optional, so either is null on a message that lacks that element,
		/// and readers must check before going deeper.
		/// </summary>
		[Net35.ElementInfoSeqClsOpt("Who", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(Who))]
		public Who Who { get; set; }

		[Net35.ElementInfoSeqClsOpt("WhereWhen", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(WhereWhen))]
		public WhereWhen WhereWhen { get; set; }
	}

	public class Who : XmlCommonBase
	{
		public Who() : base("Who") { }

		[Net35.ElementInfoSeqPrimOpt("Date", "", null, null, Net35.Conversions.ConversionType.DateTimeType, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public Net35.XmlDateTime Date { get; set; }
	}

	public class WhereWhen : XmlCommonBase
	{
		public WhereWhen() : base("WhereWhen") { }

		/// <summary>
		/// The collection is created with the object and has no setter, so it is never null; an
		/// element without groups leaves it empty (minimum 0).
		/// </summary>
		[Net35.ElementInfoSeqClsCol("WhereWhen_Group", "", Net35.XmlObjectBase.XmlElementType.PseudoElement)]
		public Net35.XmlCollection<WhereWhen_Group> WhereWhen_Groups { get; } = new Net35.XmlCollection<WhereWhen_Group>("WhereWhen_Group", "", 0, -1, true);
	}

	public class WhereWhen_Group : XmlCommonBase
	{
		public WhereWhen_Group() : base("WhereWhen_Group") { }

		[Net35.ElementInfoSeqClsOpt("ObsDataLocation", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(ObsDataLocation))]
		public ObsDataLocation ObsDataLocation { get; set; }
	}

	public class ObsDataLocation : XmlCommonBase
	{
		public ObsDataLocation() : base("ObsDataLocation") { }

		/// <summary>
		/// Both locations share one layout, since ObservatoryLocation derives from
		/// ObservationLocation; only the element name differs.
		/// </summary>
		[Net35.ElementInfoSeqClsOpt("ObservatoryLocation", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(ObservatoryLocation))]
		public ObservatoryLocation ObservatoryLocation { get; set; }

		[Net35.ElementInfoSeqClsOpt("ObservationLocation", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(ObservationLocation))]
		public ObservationLocation ObservationLocation { get; set; }
	}

	public class ObservationLocation : XmlCommonBase
	{
		public ObservationLocation() : this("ObservationLocation") { }

		/// <summary>
		/// This constructor lets ObservatoryLocation reuse the same members under its own element
		/// name.
		/// </summary>
		protected ObservationLocation(string elementName) : base(elementName) { }

		[Net35.ElementInfoSeqClsOpt("AstroCoordSystem", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(AstroCoordSystem))]
		public AstroCoordSystem AstroCoordSystem { get; set; } = new AstroCoordSystem();

		[Net35.ElementInfoSeqClsOpt("AstroCoords", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(AstroCoords))]
		public AstroCoords AstroCoords { get; set; }
	}

	public class ObservatoryLocation : ObservationLocation
	{
		public ObservatoryLocation() : base("ObservatoryLocation") { }
	}

	public class AstroCoordSystem : XmlCommonBase
	{
		private string m_Id;

		public AstroCoordSystem() : base("AstroCoordSystem") { }

		[Net35.AttributeInfoPrimitive("id", "", "IsValidId", Net35.Conversions.ConversionType.String, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string Id
		{
			get { return m_Id; }
			// The setter keeps IsValidId in step with the value: any non-null id marks the
			// attribute present, and setting null marks it absent; the attribute declaration names
			// IsValidId as its validity member.
			set { m_Id = value; IsValidId = value != null; }
		}

		/// <summary>
		/// Setting IsValidId on its own leaves m_Id unchanged, so the flag and the value can then
		/// disagree.
		/// </summary>
		public bool IsValidId { get; set; }
	}

	public class AstroCoords : XmlCommonBase
	{
		private string m_Coord_system_id;

		public AstroCoords() : base("AstroCoords") { }

		[Net35.AttributeInfoPrimitive("coord_system_id", "", "IsValidCoord_system_id", Net35.Conversions.ConversionType.String, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string Coord_system_id
		{
			get { return m_Coord_system_id; }
			// Same pattern as AstroCoordSystem.Id: assigning "x" makes IsValidCoord_system_id
			// true, assigning null makes it false.
			set { m_Coord_system_id = value; IsValidCoord_system_id = value != null; }
		}

		public bool IsValidCoord_system_id { get; set; }

		/// <summary>
		/// Time, Position2D and Position3D are each optional and independent; a message may carry a
		/// time without a position, or the reverse.
		/// </summary>
		[Net35.ElementInfoSeqClsOpt("Time", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(Time))]
		public Time Time { get; set; }

		[Net35.ElementInfoSeqClsOpt("Position2D", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(Position2D))]
		public Position2D Position2D { get; set; }

		[Net35.ElementInfoSeqClsOpt("Position3D", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(Position3D))]
		public Position3D Position3D { get; set; }
	}

	public class Time : XmlCommonBase
	{
		public Time() : base("Time") { }

		[Net35.ElementInfoSeqClsCol("Time_Group", "", Net35.XmlObjectBase.XmlElementType.PseudoElement)]
		public Net35.XmlCollection<Time_Group> Time_Groups { get; } = new Net35.XmlCollection<Time_Group>("Time_Group", "", 0, -1, true);
	}

	public class Time_Group : XmlCommonBase
	{
		public Time_Group() : base("Time_Group") { }

		[Net35.ElementInfoSeqClsOpt("TimeInstant", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(TimeInstant))]
		public TimeInstant TimeInstant { get; set; }
	}

	public class TimeInstant : XmlCommonBase
	{
		public TimeInstant() : base("TimeInstant") { }

		/// <summary>
		/// An instant holds a list of groups; code wanting one time has to pick among them and
		/// handle an empty list.
		/// </summary>
		[Net35.ElementInfoSeqClsCol("TimeInstant_Group", "", Net35.XmlObjectBase.XmlElementType.PseudoElement)]
		public Net35.XmlCollection<TimeInstant_Group> TimeInstant_Groups { get; } = new Net35.XmlCollection<TimeInstant_Group>("TimeInstant_Group", "", 0, -1, true);
	}

	public class TimeInstant_Group : XmlCommonBase
	{
		private string m_ISOTime;

		public TimeInstant_Group() : base("TimeInstant_Group") { }

		/// <summary>
		/// ISOTime is bound as a choice member and kept as a string, not converted to a date, so
		/// callers parse it themselves.
		/// </summary>
		[Net35.ElementInfoChoicePrimOpt("ISOTime", "", "IsValidISOTime", null, Net35.Conversions.ConversionType.String, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string ISOTime
		{
			get { return m_ISOTime; }
			set { m_ISOTime = value; IsValidISOTime = value != null; }
		}

		public bool IsValidISOTime { get; set; }
	}

	public class Position2D : XmlCommonBase
	{
		public Position2D() : base("Position2D") { }

		[Net35.ElementInfoSeqClsOpt("Value2", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(Value2))]
		public Value2 Value2 { get; set; }
	}

	public class Value2 : XmlCommonBase
	{
		public Value2() : base("Value2") { }

		/// <summary>
		/// C1 and C2 are mandatory doubles; on a new Value2 both are 0 until set or read, so 0
		/// cannot be told apart from unset.
		/// </summary>
		[Net35.ElementInfoSeqPrimMnd("C1", "", null, Net35.Conversions.ConversionType.DoubleType, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public double C1 { get; set; }

		[Net35.ElementInfoSeqPrimMnd("C2", "", null, Net35.Conversions.ConversionType.DoubleType, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public double C2 { get; set; }
	}

	public class Position3D : XmlCommonBase
	{
		public Position3D() : base("Position3D") { }

		[Net35.ElementInfoSeqClsOpt("Value3", "", Net35.XmlObjectBase.XmlElementType.Element, typeof(Value3))]
		public Value3 Value3 { get; set; }
	}

	public class Value3 : XmlCommonBase
	{
		public Value3() : base("Value3") { }

		/// <summary>
		/// Value3 follows Value2 with a third mandatory coordinate, C3, also 0 on a new object.
		/// </summary>
		[Net35.ElementInfoSeqPrimMnd("C1", "", null, Net35.Conversions.ConversionType.DoubleType, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public double C1 { get; set; }

		[Net35.ElementInfoSeqPrimMnd("C2", "", null, Net35.Conversions.ConversionType.DoubleType, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public double C2 { get; set; }

		[Net35.ElementInfoSeqPrimMnd("C3", "", null, Net35.Conversions.ConversionType.DoubleType, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public double C3 { get; set; }
	}
}
