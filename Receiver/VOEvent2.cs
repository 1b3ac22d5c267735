// The VOEvent 2.0 binding the receiver reads broker messages with (its namespace ALRINO.Scheduler.VOEvent2): the elements MainForm uses, on the XML runtime; the rest of a message is passed over.
using System;
using ww = LiquidTechnologies.Runtime.Net35;

namespace ALRINO.Scheduler.VOEvent2
{
	public abstract class XmlCommonBase : ww.XmlGeneratedClass
	{
		protected XmlCommonBase(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
		}

		public override object Clone()
		{
			return MemberwiseClone();
		}

		protected override string TargetNamespace { get { return ""; } }

		public override string Namespace { get { return ""; } }

		public override ww.XmlObjectBase GetBase()
		{
			return this;
		}
	}

	public class VOEvent : XmlCommonBase
	{
		public VOEvent() : base("VOEvent")
		{
			// a message holds more than the elements bound here (What, How, Why, Citations...)
			ww.SerializationContext.Default.IgnoreUnknownElements = true;
			ww.SerializationContext.Default.IgnoreUnknownAttributes = true;
		}

		public override string Namespace { get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; } }

		[ww.AttributeInfoPrimitive("ivorn", "", null, ww.Conversions.ConversionType.String, null, ww.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string Ivorn { get; set; }

		[ww.AttributeInfoPrimitive("role", "", null, ww.Conversions.ConversionType.String, null, ww.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string Role { get; set; } = "observation";

		[ww.ElementInfoSeqClsOpt("Who", "", ww.XmlObjectBase.XmlElementType.Element, typeof(Who))]
		public Who Who { get; set; }

		[ww.ElementInfoSeqClsOpt("WhereWhen", "", ww.XmlObjectBase.XmlElementType.Element, typeof(WhereWhen))]
		public WhereWhen WhereWhen { get; set; }
	}

	public class Who : XmlCommonBase
	{
		public Who() : base("Who") { }

		[ww.ElementInfoSeqPrimOpt("Date", "", null, null, ww.Conversions.ConversionType.DateTimeType, null, ww.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public ww.XmlDateTime Date { get; set; }
	}

	public class WhereWhen : XmlCommonBase
	{
		public WhereWhen() : base("WhereWhen") { }

		[ww.ElementInfoSeqClsCol("WhereWhen_Group", "", ww.XmlObjectBase.XmlElementType.PseudoElement)]
		public ww.XmlCollection<WhereWhen_Group> WhereWhen_Groups { get; } = new ww.XmlCollection<WhereWhen_Group>("WhereWhen_Group", "", 0, -1, true);
	}

	public class WhereWhen_Group : XmlCommonBase
	{
		public WhereWhen_Group() : base("WhereWhen_Group") { }

		[ww.ElementInfoSeqClsOpt("ObsDataLocation", "", ww.XmlObjectBase.XmlElementType.Element, typeof(ObsDataLocation))]
		public ObsDataLocation ObsDataLocation { get; set; }
	}

	public class ObsDataLocation : XmlCommonBase
	{
		public ObsDataLocation() : base("ObsDataLocation") { }

		[ww.ElementInfoSeqClsOpt("ObservatoryLocation", "", ww.XmlObjectBase.XmlElementType.Element, typeof(ObservatoryLocation))]
		public ObservatoryLocation ObservatoryLocation { get; set; }

		[ww.ElementInfoSeqClsOpt("ObservationLocation", "", ww.XmlObjectBase.XmlElementType.Element, typeof(ObservationLocation))]
		public ObservationLocation ObservationLocation { get; set; }
	}

	public class ObservationLocation : XmlCommonBase
	{
		public ObservationLocation() : this("ObservationLocation") { }

		protected ObservationLocation(string elementName) : base(elementName) { }

		[ww.ElementInfoSeqClsOpt("AstroCoordSystem", "", ww.XmlObjectBase.XmlElementType.Element, typeof(AstroCoordSystem))]
		public AstroCoordSystem AstroCoordSystem { get; set; } = new AstroCoordSystem();

		[ww.ElementInfoSeqClsOpt("AstroCoords", "", ww.XmlObjectBase.XmlElementType.Element, typeof(AstroCoords))]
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

		[ww.AttributeInfoPrimitive("id", "", "IsValidId", ww.Conversions.ConversionType.String, null, ww.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string Id
		{
			get { return m_Id; }
			set { m_Id = value; IsValidId = value != null; }
		}

		public bool IsValidId { get; set; }
	}

	public class AstroCoords : XmlCommonBase
	{
		private string m_Coord_system_id;

		public AstroCoords() : base("AstroCoords") { }

		[ww.AttributeInfoPrimitive("coord_system_id", "", "IsValidCoord_system_id", ww.Conversions.ConversionType.String, null, ww.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string Coord_system_id
		{
			get { return m_Coord_system_id; }
			set { m_Coord_system_id = value; IsValidCoord_system_id = value != null; }
		}

		public bool IsValidCoord_system_id { get; set; }

		[ww.ElementInfoSeqClsOpt("Time", "", ww.XmlObjectBase.XmlElementType.Element, typeof(Time))]
		public Time Time { get; set; }

		[ww.ElementInfoSeqClsOpt("Position2D", "", ww.XmlObjectBase.XmlElementType.Element, typeof(Position2D))]
		public Position2D Position2D { get; set; }

		[ww.ElementInfoSeqClsOpt("Position3D", "", ww.XmlObjectBase.XmlElementType.Element, typeof(Position3D))]
		public Position3D Position3D { get; set; }
	}

	public class Time : XmlCommonBase
	{
		public Time() : base("Time") { }

		[ww.ElementInfoSeqClsCol("Time_Group", "", ww.XmlObjectBase.XmlElementType.PseudoElement)]
		public ww.XmlCollection<Time_Group> Time_Groups { get; } = new ww.XmlCollection<Time_Group>("Time_Group", "", 0, -1, true);
	}

	public class Time_Group : XmlCommonBase
	{
		public Time_Group() : base("Time_Group") { }

		[ww.ElementInfoSeqClsOpt("TimeInstant", "", ww.XmlObjectBase.XmlElementType.Element, typeof(TimeInstant))]
		public TimeInstant TimeInstant { get; set; }
	}

	public class TimeInstant : XmlCommonBase
	{
		public TimeInstant() : base("TimeInstant") { }

		[ww.ElementInfoSeqClsCol("TimeInstant_Group", "", ww.XmlObjectBase.XmlElementType.PseudoElement)]
		public ww.XmlCollection<TimeInstant_Group> TimeInstant_Groups { get; } = new ww.XmlCollection<TimeInstant_Group>("TimeInstant_Group", "", 0, -1, true);
	}

	public class TimeInstant_Group : XmlCommonBase
	{
		private string m_ISOTime;

		public TimeInstant_Group() : base("TimeInstant_Group") { }

		[ww.ElementInfoChoicePrimOpt("ISOTime", "", "IsValidISOTime", null, ww.Conversions.ConversionType.String, null, ww.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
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

		[ww.ElementInfoSeqClsOpt("Value2", "", ww.XmlObjectBase.XmlElementType.Element, typeof(Value2))]
		public Value2 Value2 { get; set; }
	}

	public class Value2 : XmlCommonBase
	{
		public Value2() : base("Value2") { }

		[ww.ElementInfoSeqPrimMnd("C1", "", null, ww.Conversions.ConversionType.DoubleType, null, ww.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public double C1 { get; set; }

		[ww.ElementInfoSeqPrimMnd("C2", "", null, ww.Conversions.ConversionType.DoubleType, null, ww.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public double C2 { get; set; }
	}

	public class Position3D : XmlCommonBase
	{
		public Position3D() : base("Position3D") { }

		[ww.ElementInfoSeqClsOpt("Value3", "", ww.XmlObjectBase.XmlElementType.Element, typeof(Value3))]
		public Value3 Value3 { get; set; }
	}

	public class Value3 : XmlCommonBase
	{
		public Value3() : base("Value3") { }

		[ww.ElementInfoSeqPrimMnd("C1", "", null, ww.Conversions.ConversionType.DoubleType, null, ww.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public double C1 { get; set; }

		[ww.ElementInfoSeqPrimMnd("C2", "", null, ww.Conversions.ConversionType.DoubleType, null, ww.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public double C2 { get; set; }

		[ww.ElementInfoSeqPrimMnd("C3", "", null, ww.Conversions.ConversionType.DoubleType, null, ww.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public double C3 { get; set; }
	}
}
