using LiquidTechnologies.Runtime.Net20;
using static LiquidTechnologies.Runtime.Net20.Conversions;

namespace ALRINO.Scheduler.VOEvent
{
#pragma warning disable 1591

	/// <summary>
	/// A generated class to represent the 'Position2D' element and its type.
	/// </summary>
	/// <remarks>
	/// Created by the Xml code generator.
	/// </remarks>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NotSpecified,XmlObjectBase.XmlElementType.Sequence,
"Position2D","http://www.ivoa.net/xml/VOEvent/v1.1",true,false,ConversionType.CtypeNone,null,false)]
	public class Position2D : ALRINO.Scheduler.VOEventParser.XmlCommonBase
	{
		protected bool m_IsValidId = false;
		protected string m_Id = "";
		protected bool m_IsValidIdref = false;
		protected string m_Idref = "";
		protected bool m_IsValidUcd = false;
		protected string m_Ucd = "";
		protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
		protected bool m_IsValidType = true;
		protected bool m_IsValidHref = false;
		protected string m_Href = "";
		protected bool m_IsValidID_type = false;
		protected string m_ID_type = "";
		protected bool m_IsValidIDREF_type = false;
		protected string m_IDREF_type = "";
		protected bool m_IsValidCoord_system_id = false;
		protected string m_Coord_system_id = "";
		protected bool m_IsValidFrame_id = false;
		protected string m_Frame_id = "";
		protected Enumerations.PosUnitTypes m_Unit = Enumerations.PosUnitTypes.Deg;
		protected bool m_IsValidUnit = false;
		protected bool m_IsValidName1 = false;
		protected string m_Name1 = "";
		protected bool m_IsValidName2 = false;
		protected string m_Name2 = "";
		protected Value2 m_Value2 = null;
		protected Double1 m_Error2Radius = null;
	
		/// <summary>
		/// Constructs a new Position2D instance.
		/// </summary>
		public Position2D()
		{
			_elementName = "Position2D";
			Init();
		}
	
		/// <summary>
		/// Constructs a new Position2D instance.
		/// </summary>
		/// <param name="elementName">The name of the element that encloses this instance.</param>
		public Position2D(string elementName)
		{
			_elementName = elementName;
			Init();
		}
	 
		/// <summary>
		/// Initialises the instance's fields.
		/// </summary>
		protected override void Init()
		{
			ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_IsValidId = false;
			m_Idref = "";
			m_IsValidIdref = false;
			m_Ucd = "";
			m_IsValidUcd = false;
			m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
			m_IsValidType = true;
			m_Href = "";
			m_IsValidHref = false;
			m_ID_type = "";
			m_IsValidID_type = false;
			m_IDREF_type = "";
			m_IsValidIDREF_type = false;
			m_Coord_system_id = "";
			m_IsValidCoord_system_id = false;
			m_Frame_id = "";
			m_IsValidFrame_id = false;
			m_Unit = Enumerations.PosUnitTypes.Deg;
			m_IsValidUnit = false;
			m_Name1 = "";
			m_IsValidName1 = false;
			m_Name2 = "";
			m_IsValidName2 = false;
			m_Value2 = new Value2("Value2");
			m_Error2Radius = null;
		}
		
		/// <summary>
		/// The generated class's copy constructor.
		/// </summary>
		/// <returns>
		/// A object of Position2D that is a copy of current instance.
		/// </returns>
		public override object Clone()
		{
			Position2D tmp = new Position2D(_elementName);
			tmp.m_Id = m_Id;
			tmp.m_IsValidId = m_IsValidId;
			tmp.m_Idref = m_Idref;
			tmp.m_IsValidIdref = m_IsValidIdref;
			tmp.m_Ucd = m_Ucd;
			tmp.m_IsValidUcd = m_IsValidUcd;
			tmp.m_Type = m_Type;
			tmp.m_IsValidType = m_IsValidType;
			tmp.m_Href = m_Href;
			tmp.m_IsValidHref = m_IsValidHref;
			tmp.m_ID_type = m_ID_type;
			tmp.m_IsValidID_type = m_IsValidID_type;
			tmp.m_IDREF_type = m_IDREF_type;
			tmp.m_IsValidIDREF_type = m_IsValidIDREF_type;
			tmp.m_Coord_system_id = m_Coord_system_id;
			tmp.m_IsValidCoord_system_id = m_IsValidCoord_system_id;
			tmp.m_Frame_id = m_Frame_id;
			tmp.m_IsValidFrame_id = m_IsValidFrame_id;
			tmp.m_Unit = m_Unit;
			tmp.m_IsValidUnit = m_IsValidUnit;
			tmp.m_Name1 = m_Name1;
			tmp.m_IsValidName1 = m_IsValidName1;
			tmp.m_Name2 = m_Name2;
			tmp.m_IsValidName2 = m_IsValidName2;
			tmp.m_Value2=null;
			if (m_Value2 != null) {
					tmp.m_Value2 = (Value2)m_Value2.Clone();
			}
			tmp.m_Error2Radius=null;
			if (m_Error2Radius != null) {
					tmp.m_Error2Radius = (Double1)m_Error2Radius.Clone();
			}
			return tmp;
		}
		/// <summary>
		/// Gets the TargetNamespace for the object.
		/// </summary>
		protected override string TargetNamespace
		{ get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; } }
		
		/// <summary>
		/// Gets/sets the id attribute.
		/// </summary>
	
		[AttributeInfoPrimitive("id","","IsValidId",ConversionType.Ctypebuiltin,null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1,-1, "", "","","", -1)]
		public string Id
		{
			get { if (!m_IsValidId) {throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");}
				return m_Id;
			}
			set
			{ value = WhitespaceUtils.Collapse(value); m_IsValidId = true; m_Id = value; }	}
	
		/// <summary>
		/// Gets/sets the 'Id' attribute's valid flag. 
		/// </summary>
		public bool IsValidId
		{ get { return m_IsValidId; } set { if (value != m_IsValidId) {Id="";m_IsValidId=value;} } }	
	
	
		/// <summary>
		/// Gets/sets the idref attribute.
		/// </summary>
	
		[AttributeInfoPrimitive("idref","","IsValidIdref",ConversionType.Ctypebuiltin,null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1,-1, "", "","","", -1)]
		public string Idref
		{
			get { if (!m_IsValidIdref) {throw new LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");}
				return m_Idref;
			}
			set
			{ value = WhitespaceUtils.Collapse(value); m_IsValidIdref = true; m_Idref = value; }	}
	
		/// <summary>
		/// Gets/sets the 'Idref' attribute's valid flag. 
		/// </summary>
		public bool IsValidIdref
		{ get { return m_IsValidIdref; } set { if (value != m_IsValidIdref) {Idref="";m_IsValidIdref=value;} } }	
	
	
		/// <summary>
		/// Gets/sets the ucd attribute.
		/// </summary>
	
		[AttributeInfoPrimitive("ucd","","IsValidUcd",ConversionType.Ctypebuiltin,null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1,-1, "", "","","", -1)]
		public string Ucd
		{
			get { if (!m_IsValidUcd) {throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");}
				return m_Ucd;
			}
			set
			{ value = WhitespaceUtils.Preserve(value); m_IsValidUcd = true; m_Ucd = value; }	}
	
		/// <summary>
		/// Gets/sets the 'Ucd' attribute's valid flag. 
		/// </summary>
		public bool IsValidUcd
		{ get { return m_IsValidUcd; } set { if (value != m_IsValidUcd) {Ucd="";m_IsValidUcd=value;} } }	
	
	
		/// <summary>
		/// Gets/sets the type attribute.
		/// </summary>
	
		[AttributeInfoEnum("type","http://www.w3.org/1999/xlink","IsValidType",typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations),
"TypeFromString","TypeToString","simple")]
		public ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type
		{
			get { if (!m_IsValidType) {throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");}
				return m_Type;
			}
			set {
					m_Type= value; m_IsValidType=true; }	}
	
		/// <summary>
		/// Gets/sets the 'Type' attribute's valid flag. 
		/// </summary>
		public bool IsValidType
		{ get { return m_IsValidType; } set { if (value != m_IsValidType) {Type=ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;m_IsValidType=value;} } }	
	
	
		/// <summary>
		/// Gets/sets the href attribute.
		/// </summary>
	
		[AttributeInfoPrimitive("href","http://www.w3.org/1999/xlink","IsValidHref",ConversionType.Ctypebuiltin,null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1,-1, "", "","","", -1)]
		public string Href
		{
			get { if (!m_IsValidHref) {throw new LtInvalidStateException("The Property href is not valid. Set hrefValid = true");}
				return m_Href;
			}
			set
			{ value = WhitespaceUtils.Collapse(value); m_IsValidHref = true; m_Href = value; }	}
	
		/// <summary>
		/// Gets/sets the 'Href' attribute's valid flag. 
		/// </summary>
		public bool IsValidHref
		{ get { return m_IsValidHref; } set { if (value != m_IsValidHref) {Href="";m_IsValidHref=value;} } }	
	
	
		/// <summary>
		/// Gets/sets the ID_type attribute.
		/// </summary>
	
		[AttributeInfoPrimitive("ID_type","","IsValidID_type",ConversionType.Ctypebuiltin,null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1,-1, "", "","","", -1)]
		public string ID_type
		{
			get { if (!m_IsValidID_type) {throw new LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");}
				return m_ID_type;
			}
			set
			{ value = WhitespaceUtils.Preserve(value); m_IsValidID_type = true; m_ID_type = value; }	}
	
		/// <summary>
		/// Gets/sets the 'ID_type' attribute's valid flag. 
		/// </summary>
		public bool IsValidID_type
		{ get { return m_IsValidID_type; } set { if (value != m_IsValidID_type) {ID_type="";m_IsValidID_type=value;} } }	
	
	
		/// <summary>
		/// Gets/sets the IDREF_type attribute.
		/// </summary>
	
		[AttributeInfoPrimitive("IDREF_type","","IsValidIDREF_type",ConversionType.Ctypebuiltin,null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1,-1, "", "","","", -1)]
		public string IDREF_type
		{
			get { if (!m_IsValidIDREF_type) {throw new LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");}
				return m_IDREF_type;
			}
			set
			{ value = WhitespaceUtils.Preserve(value); m_IsValidIDREF_type = true; m_IDREF_type = value; }	}
	
		/// <summary>
		/// Gets/sets the 'IDREF_type' attribute's valid flag. 
		/// </summary>
		public bool IsValidIDREF_type
		{ get { return m_IsValidIDREF_type; } set { if (value != m_IsValidIDREF_type) {IDREF_type="";m_IsValidIDREF_type=value;} } }	
	
	
		/// <summary>
		/// Gets/sets the coord_system_id attribute.
		/// </summary>
	
		[AttributeInfoPrimitive("coord_system_id","","IsValidCoord_system_id",ConversionType.Ctypebuiltin,null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1,-1, "", "","","", -1)]
		public string Coord_system_id
		{
			get { if (!m_IsValidCoord_system_id) {throw new LtInvalidStateException("The Property coord_system_id is not valid. Set coord_system_idValid = true");}
				return m_Coord_system_id;
			}
			set
			{ value = WhitespaceUtils.Preserve(value); m_IsValidCoord_system_id = true; m_Coord_system_id = value; }	}
	
		/// <summary>
		/// Gets/sets the 'Coord_system_id' attribute's valid flag. 
		/// </summary>
		public bool IsValidCoord_system_id
		{ get { return m_IsValidCoord_system_id; } set { if (value != m_IsValidCoord_system_id) {Coord_system_id="";m_IsValidCoord_system_id=value;} } }	
	
	
		/// <summary>
		/// Gets/sets the frame_id attribute.
		/// </summary>
	
		[AttributeInfoPrimitive("frame_id","","IsValidFrame_id",ConversionType.Ctypebuiltin,null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1,-1, "", "","","", -1)]
		public string Frame_id
		{
			get { if (!m_IsValidFrame_id) {throw new LtInvalidStateException("The Property frame_id is not valid. Set frame_idValid = true");}
				return m_Frame_id;
			}
			set
			{ value = WhitespaceUtils.Collapse(value); m_IsValidFrame_id = true; m_Frame_id = value; }	}
	
		/// <summary>
		/// Gets/sets the 'Frame_id' attribute's valid flag. 
		/// </summary>
		public bool IsValidFrame_id
		{ get { return m_IsValidFrame_id; } set { if (value != m_IsValidFrame_id) {Frame_id="";m_IsValidFrame_id=value;} } }	
	
	
		/// <summary>
		/// Gets/sets the unit attribute.
		/// </summary>
	
		[AttributeInfoEnum("unit","","IsValidUnit",typeof(Enumerations),
"PosUnitTypesFromString","PosUnitTypesToString",null)]
		public Enumerations.PosUnitTypes Unit
		{
			get { if (!m_IsValidUnit) {throw new LtInvalidStateException("The Property unit is not valid. Set unitValid = true");}
				return m_Unit;
			}
			set {
					m_Unit= value; m_IsValidUnit=true; }	}
	
		/// <summary>
		/// Gets/sets the 'Unit' attribute's valid flag. 
		/// </summary>
		public bool IsValidUnit
		{ get { return m_IsValidUnit; } set { if (value != m_IsValidUnit) {Unit=Enumerations.PosUnitTypes.Deg;m_IsValidUnit=value;} } }	
	
	
		/// <summary>
		/// Gets/sets a optional string ctype value for the Name1 element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Name1","","IsValidName1",null,ConversionType.Ctypebuiltin,null,WhitespaceUtils.WhitespaceRule.Preserve, "", -1,-1, "", "","","", -1)]
		public string Name1	
		{
			get
			{ if (!m_IsValidName1) {throw new LtInvalidStateException("The Property Name1 is not valid. Set Name1Valid = true");}
				return m_Name1;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidName1 = true;
				m_Name1 = value;
			}
		}

		/// <summary>
		/// Gets/sets the 'Name1' element's valid flag. 
		/// </summary>
		public bool IsValidName1
		{ get { return m_IsValidName1; } set { if (value != m_IsValidName1) {Name1="";m_IsValidName1=value;} } }	
	
		/// <summary>
		/// Gets/sets a optional string ctype value for the Name2 element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Name2","","IsValidName2",null,ConversionType.Ctypebuiltin,null,WhitespaceUtils.WhitespaceRule.Preserve, "", -1,-1, "", "","","", -1)]
		public string Name2	
		{
			get
			{ if (!m_IsValidName2) {throw new LtInvalidStateException("The Property Name2 is not valid. Set Name2Valid = true");}
				return m_Name2;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidName2 = true;
				m_Name2 = value;
			}
		}

		/// <summary>
		/// Gets/sets the 'Name2' element's valid flag. 
		/// </summary>
		public bool IsValidName2
		{ get { return m_IsValidName2; } set { if (value != m_IsValidName2) {Name2="";m_IsValidName2=value;} } }	
	
			
	
		/// <summary>
		/// A mandatory 'Value2' element of type Value2. 
		/// </summary>
		[ElementInfoSeqClsMnd("Value2","",XmlObjectBase.XmlElementType.Sequence,typeof(Value2), true)]
		public Value2 Value2
		{
			get{
				return m_Value2;
			}
			set
			{
				Throw_IfPropertyIsNull(value, "Value2");
				if (value != null) {SetElementName(value,"Value2");}
				m_Value2 = value;
			}
		}
	
		/// <summary>
		/// An optional 'Error2Radius' element of type Double1. 
		/// </summary>
		[ElementInfoSeqClsOpt("Error2Radius","",XmlObjectBase.XmlElementType.Sequence,typeof(Double1))]
		public Double1 Error2Radius
		{
			get{
				return m_Error2Radius;
			}
			set
			{
				if (value == null) {m_Error2Radius = null; return;}
				SetElementName(value,"Error2Radius");
				m_Error2Radius = value;
			}
		}
	
		/// <summary>
		/// Get the namespace of this object.
		/// </summary>
		public override string Namespace
		{
				get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}
		
		/// <summary>
		/// Returns this instance as its base object.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
#pragma warning restore 1591
}
