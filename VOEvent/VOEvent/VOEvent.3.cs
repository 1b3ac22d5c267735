using System;
using System.Text.RegularExpressions;
using LiquidTechnologies.Runtime.Net20;
using System.Xml.Schema;
using Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type;
using ALRINO.Scheduler.VOEventParser;
using Enumerations = ALRINO.Scheduler.VOEvent.Enumerations;

namespace ALRINO.Scheduler.VOEvent
{
	/// <summary>xsd Element Value3 Type</summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence,
		XmlObjectBase.XmlElementType.Element,
		"Value3",
		"http://www.ivoa.net/xml/VOEvent/v1.1",
		true,
		false,
		Conversions.ConversionType.type_none,
		null,
		false)]
	public class Value3 : XmlCommonBase
	{
		/// <summary>
		/// constructor - populate vars to default values
		/// </summary>
		public Value3()
			:base()
		{
			_elementName = "Value3";
			Init();
		}

		/// <summary>
		/// constructor 
		/// </summary>
		public Value3(string elementName)
			:base()
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Initialise all the attributes to their default values
		/// </summary>
		protected override void Init ()
		{
			Registration.iRegistrationIndicator = 0;
            
			m_Id = "";
			 m_IsValidId = false;
			m_Idref = "";
			 m_IsValidIdref = false;
			m_Ucd = "";
			 m_IsValidUcd = false;
			m_Type = Type.Simple;
			 m_IsValidType = true;
			m_Href = "";
			 m_IsValidHref = false;
			m_ID_type = "";
			 m_IsValidID_type = false;
			m_IDREF_type = "";
			 m_IsValidIDREF_type = false;
			m_Unit = Enumerations.PosUnitTypes.Deg;
			 m_IsValidUnit = false;
			m_Vel_time_unit = Enumerations.VelTimeUnitTypes.S;
			 m_IsValidVel_time_unit = false;
			m_Gen_unit = "";
			 m_IsValidGen_unit = false;
			m_C1 = new Double1("C1");
			m_C2 = new Double1("C2");
			m_C3 = new Double1("C3");
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public override object Clone()
		{
			Value3 c = new Value3(_elementName);

			c.m_Id = m_Id;
			c.m_IsValidId = m_IsValidId;
			c.m_Idref = m_Idref;
			c.m_IsValidIdref = m_IsValidIdref;
			c.m_Ucd = m_Ucd;
			c.m_IsValidUcd = m_IsValidUcd;
			c.m_Type = m_Type;
			c.m_IsValidType = m_IsValidType;
			c.m_Href = m_Href;
			c.m_IsValidHref = m_IsValidHref;
			c.m_ID_type = m_ID_type;
			c.m_IsValidID_type = m_IsValidID_type;
			c.m_IDREF_type = m_IDREF_type;
			c.m_IsValidIDREF_type = m_IsValidIDREF_type;
			c.m_Unit = m_Unit;
			c.m_IsValidUnit = m_IsValidUnit;
			c.m_Vel_time_unit = m_Vel_time_unit;
			c.m_IsValidVel_time_unit = m_IsValidVel_time_unit;
			c.m_Gen_unit = m_Gen_unit;
			c.m_IsValidGen_unit = m_IsValidGen_unit;

			c.m_C1 = null;
			if (m_C1 != null)
			{
				c.m_C1 =  (Double1) ((XmlObjectBase)m_C1).Clone();
			}

			c.m_C2 = null;
			if (m_C2 != null)
			{
				c.m_C2 =  (Double1) ((XmlObjectBase)m_C2).Clone();
			}

			c.m_C3 = null;
			if (m_C3 != null)
			{
				c.m_C3 =  (Double1) ((XmlObjectBase)m_C3).Clone();
			}
            
            return c;
		}

        protected override string TargetNamespace
        {
        	get { return "http://www.ivoa.net/xml/VOEvent/v1.1";}
        }

		/// <summary>Field Property for id</summary>
		protected bool m_IsValidId;
		/// <summary>Field Property for id</summary>
		protected string m_Id;

		/// <summary>SimpleType Property accessor for property id</summary>
		[AttributeInfoPrimitive("id", "", "IsValidId", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Id
		{
			get
			{
				if (!m_IsValidId)
				{
					throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
				}

				return m_Id;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);

				m_IsValidId = true;
				m_Id = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property id</summary>
		public bool IsValidId
		{
			get
			{
				return m_IsValidId;
			}
			set
			{
				if (value != m_IsValidId)
				{
					Id =  "";
					m_IsValidId = value;
				}
			}
		}

		/// <summary>Field Property for idref</summary>
		protected bool m_IsValidIdref;
		/// <summary>Field Property for idref</summary>
		protected string m_Idref;

		/// <summary>SimpleType Property accessor for property idref</summary>
		[AttributeInfoPrimitive("idref", "", "IsValidIdref", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Idref
		{
			get
			{
				if (!m_IsValidIdref)
				{
					throw new LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
				}

				return m_Idref;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);

				m_IsValidIdref = true;
				m_Idref = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property idref</summary>
		public bool IsValidIdref
		{
			get
			{
				return m_IsValidIdref;
			}
			set
			{
				if (value != m_IsValidIdref)
				{
					Idref =  "";
					m_IsValidIdref = value;
				}
			}
		}

		/// <summary>Field Property for ucd</summary>
		protected bool m_IsValidUcd;
		/// <summary>Field Property for ucd</summary>
		protected string m_Ucd;

		/// <summary>SimpleType Property accessor for property ucd</summary>
		[AttributeInfoPrimitive("ucd", "", "IsValidUcd", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Ucd
		{
			get
			{
				if (!m_IsValidUcd)
				{
					throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
				}

				return m_Ucd;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);

				m_IsValidUcd = true;
				m_Ucd = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property ucd</summary>
		public bool IsValidUcd
		{
			get
			{
				return m_IsValidUcd;
			}
			set
			{
				if (value != m_IsValidUcd)
				{
					Ucd =  "";
					m_IsValidUcd = value;
				}
			}
		}

		/// <summary>Field Property for type</summary>
		protected bool m_IsValidType;
		/// <summary>Field Property for type</summary>
		protected Type m_Type;

		/// <summary>SimpleType Property accessor for property type</summary>
		[AttributeInfoEnum("type", "http://www.w3.org/1999/xlink", "IsValidType", typeof(W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", "simple")]
		public Type Type
		{
			get
			{
				if (!m_IsValidType)
				{
					throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");
				}

				return m_Type;
			}
			set
			{
				m_Type = value;
				m_IsValidType = true;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property type</summary>
		public bool IsValidType
		{
			get
			{
				return m_IsValidType;
			}
			set
			{
				if (value != m_IsValidType)
				{
					Type =  Type.Simple;
					m_IsValidType = value;
				}
			}
		}

		/// <summary>Field Property for href</summary>
		protected bool m_IsValidHref;
		/// <summary>Field Property for href</summary>
		protected string m_Href;

		/// <summary>SimpleType Property accessor for property href</summary>
		[AttributeInfoPrimitive("href", "http://www.w3.org/1999/xlink", "IsValidHref", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Href
		{
			get
			{
				if (!m_IsValidHref)
				{
					throw new LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
				}

				return m_Href;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);

				m_IsValidHref = true;
				m_Href = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property href</summary>
		public bool IsValidHref
		{
			get
			{
				return m_IsValidHref;
			}
			set
			{
				if (value != m_IsValidHref)
				{
					Href =  "";
					m_IsValidHref = value;
				}
			}
		}

		/// <summary>Field Property for ID_type</summary>
		protected bool m_IsValidID_type;
		/// <summary>Field Property for ID_type</summary>
		protected string m_ID_type;

		/// <summary>SimpleType Property accessor for property ID_type</summary>
		[AttributeInfoPrimitive("ID_type", "", "IsValidID_type", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string ID_type
		{
			get
			{
				if (!m_IsValidID_type)
				{
					throw new LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
				}

				return m_ID_type;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);

				m_IsValidID_type = true;
				m_ID_type = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property ID_type</summary>
		public bool IsValidID_type
		{
			get
			{
				return m_IsValidID_type;
			}
			set
			{
				if (value != m_IsValidID_type)
				{
					ID_type =  "";
					m_IsValidID_type = value;
				}
			}
		}

		/// <summary>Field Property for IDREF_type</summary>
		protected bool m_IsValidIDREF_type;
		/// <summary>Field Property for IDREF_type</summary>
		protected string m_IDREF_type;

		/// <summary>SimpleType Property accessor for property IDREF_type</summary>
		[AttributeInfoPrimitive("IDREF_type", "", "IsValidIDREF_type", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string IDREF_type
		{
			get
			{
				if (!m_IsValidIDREF_type)
				{
					throw new LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
				}

				return m_IDREF_type;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);

				m_IsValidIDREF_type = true;
				m_IDREF_type = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property IDREF_type</summary>
		public bool IsValidIDREF_type
		{
			get
			{
				return m_IsValidIDREF_type;
			}
			set
			{
				if (value != m_IsValidIDREF_type)
				{
					IDREF_type =  "";
					m_IsValidIDREF_type = value;
				}
			}
		}

		/// <summary>Field Property for unit</summary>
		protected bool m_IsValidUnit;
		/// <summary>Field Property for unit</summary>
		protected Enumerations.PosUnitTypes m_Unit;

		/// <summary>SimpleType Property accessor for property unit</summary>
		[AttributeInfoEnum("unit", "", "IsValidUnit", typeof(Enumerations), "PosUnitTypesFromString", "PosUnitTypesToString", null)]
		public Enumerations.PosUnitTypes Unit
		{
			get
			{
				if (!m_IsValidUnit)
				{
					throw new LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
				}

				return m_Unit;
			}
			set
			{
				m_Unit = value;
				m_IsValidUnit = true;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property unit</summary>
		public bool IsValidUnit
		{
			get
			{
				return m_IsValidUnit;
			}
			set
			{
				if (value != m_IsValidUnit)
				{
					Unit =  Enumerations.PosUnitTypes.Deg;
					m_IsValidUnit = value;
				}
			}
		}

		/// <summary>Field Property for vel_time_unit</summary>
		protected bool m_IsValidVel_time_unit;
		/// <summary>Field Property for vel_time_unit</summary>
		protected Enumerations.VelTimeUnitTypes m_Vel_time_unit;

		/// <summary>SimpleType Property accessor for property vel_time_unit</summary>
		[AttributeInfoEnum("vel_time_unit", "", "IsValidVel_time_unit", typeof(Enumerations), "VelTimeUnitTypesFromString", "VelTimeUnitTypesToString", null)]
		public Enumerations.VelTimeUnitTypes Vel_time_unit
		{
			get
			{
				if (!m_IsValidVel_time_unit)
				{
					throw new LtInvalidStateException("The Property vel_time_unit is not valid. Set vel_time_unitValid = true");
				}

				return m_Vel_time_unit;
			}
			set
			{
				m_Vel_time_unit = value;
				m_IsValidVel_time_unit = true;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property vel_time_unit</summary>
		public bool IsValidVel_time_unit
		{
			get
			{
				return m_IsValidVel_time_unit;
			}
			set
			{
				if (value != m_IsValidVel_time_unit)
				{
					Vel_time_unit =  Enumerations.VelTimeUnitTypes.S;
					m_IsValidVel_time_unit = value;
				}
			}
		}

		/// <summary>Field Property for gen_unit</summary>
		protected bool m_IsValidGen_unit;
		/// <summary>Field Property for gen_unit</summary>
		protected string m_Gen_unit;

		/// <summary>SimpleType Property accessor for property gen_unit</summary>
		[AttributeInfoPrimitive("gen_unit", "", "IsValidGen_unit", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Gen_unit
		{
			get
			{
				if (!m_IsValidGen_unit)
				{
					throw new LtInvalidStateException("The Property gen_unit is not valid. Set gen_unitValid = true");
				}

				return m_Gen_unit;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);

				m_IsValidGen_unit = true;
				m_Gen_unit = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property gen_unit</summary>
		public bool IsValidGen_unit
		{
			get
			{
				return m_IsValidGen_unit;
			}
			set
			{
				if (value != m_IsValidGen_unit)
				{
					Gen_unit =  "";
					m_IsValidGen_unit = value;
				}
			}
		}

		/// <summary>xsd Element C1 Type Double1, exists</summary>
		protected Double1 m_C1;

		/// <summary>Field Property for C1</summary>
		[ElementInfoSeqClsMnd("C1", "", XmlObjectBase.XmlElementType.Element, typeof(Double1), false)]
		public Double1 C1
		{
			get
			{
				return m_C1;
			}
			set
			{
				Throw_IfPropertyIsNull(value, "C1");

				if (value != null)
				{
					SetElementName(value, "C1");
				}

				m_C1 = value;
			}
		}
		/// <summary>xsd Element C2 Type Double1, exists</summary>
		protected Double1 m_C2;

		/// <summary>Field Property for C2</summary>
		[ElementInfoSeqClsMnd("C2", "", XmlObjectBase.XmlElementType.Element, typeof(Double1), false)]
		public Double1 C2
		{
			get
			{
				return m_C2;
			}
			set
			{
				Throw_IfPropertyIsNull(value, "C2");

				if (value != null)
				{
					SetElementName(value, "C2");
				}

				m_C2 = value;
			}
		}
		/// <summary>xsd Element C3 Type Double1, exists</summary>
		protected Double1 m_C3;

		/// <summary>Field Property for C3</summary>
		[ElementInfoSeqClsMnd("C3", "", XmlObjectBase.XmlElementType.Element, typeof(Double1), false)]
		public Double1 C3
		{
			get
			{
				return m_C3;
			}
			set
			{
				Throw_IfPropertyIsNull(value, "C3");

				if (value != null)
				{
					SetElementName(value, "C3");
				}

				m_C3 = value;
			}
		}

        public override string Namespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
        }

        public override XmlObjectBase GetBase()
        {
		    return this;
		}
	}

	/// <summary>xsd Element Param Type</summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence,
		XmlObjectBase.XmlElementType.Element,
		"Param",
		"http://www.ivoa.net/xml/VOEvent/v1.1",
		true,
		false,
		Conversions.ConversionType.type_none,
		null,
		false)]
	public class Param : XmlCommonBase
	{
		/// <summary>
		/// constructor - populate vars to default values
		/// </summary>
		public Param()
			:base()
		{
			_elementName = "Param";
			Init();
		}

		/// <summary>
		/// constructor 
		/// </summary>
		public Param(string elementName)
			:base()
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Initialise all the attributes to their default values
		/// </summary>
		protected override void Init ()
		{
			Registration.iRegistrationIndicator = 0;
            
			m_Name = "";
			 m_IsValidName = false;
			m_Ucd = "";
			 m_IsValidUcd = false;
			m_Value = "";
			 m_IsValidValue = false;
			m_Unit = "";
			 m_IsValidUnit = false;
			m_Url = "";
			 m_IsValidUrl = false;
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public override object Clone()
		{
			Param c = new Param(_elementName);

			c.m_Name = m_Name;
			c.m_IsValidName = m_IsValidName;
			c.m_Ucd = m_Ucd;
			c.m_IsValidUcd = m_IsValidUcd;
			c.m_Value = m_Value;
			c.m_IsValidValue = m_IsValidValue;
			c.m_Unit = m_Unit;
			c.m_IsValidUnit = m_IsValidUnit;
			c.m_Url = m_Url;
			c.m_IsValidUrl = m_IsValidUrl;
            
            return c;
		}

        protected override string TargetNamespace
        {
        	get { return "http://www.ivoa.net/xml/VOEvent/v1.1";}
        }

		/// <summary>Field Property for name</summary>
		protected bool m_IsValidName;
		/// <summary>Field Property for name</summary>
		protected string m_Name;

		/// <summary>SimpleType Property accessor for property name</summary>
		[AttributeInfoPrimitive("name", "", "IsValidName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Name
		{
			get
			{
				if (!m_IsValidName)
				{
					throw new LtInvalidStateException("The Property name is not valid. Set nameValid = true");
				}

				return m_Name;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);

				m_IsValidName = true;
				m_Name = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property name</summary>
		public bool IsValidName
		{
			get
			{
				return m_IsValidName;
			}
			set
			{
				if (value != m_IsValidName)
				{
					Name =  "";
					m_IsValidName = value;
				}
			}
		}

		/// <summary>Field Property for ucd</summary>
		protected bool m_IsValidUcd;
		/// <summary>Field Property for ucd</summary>
		protected string m_Ucd;

		/// <summary>SimpleType Property accessor for property ucd</summary>
		[AttributeInfoPrimitive("ucd", "", "IsValidUcd", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Ucd
		{
			get
			{
				if (!m_IsValidUcd)
				{
					throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
				}

				return m_Ucd;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);

				m_IsValidUcd = true;
				m_Ucd = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property ucd</summary>
		public bool IsValidUcd
		{
			get
			{
				return m_IsValidUcd;
			}
			set
			{
				if (value != m_IsValidUcd)
				{
					Ucd =  "";
					m_IsValidUcd = value;
				}
			}
		}

		/// <summary>Field Property for value</summary>
		protected bool m_IsValidValue;
		/// <summary>Field Property for value</summary>
		protected string m_Value;

		/// <summary>SimpleType Property accessor for property value</summary>
		[AttributeInfoPrimitive("value", "", "IsValidValue", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Value
		{
			get
			{
				if (!m_IsValidValue)
				{
					throw new LtInvalidStateException("The Property value is not valid. Set valueValid = true");
				}

				return m_Value;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);

				m_IsValidValue = true;
				m_Value = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property value</summary>
		public bool IsValidValue
		{
			get
			{
				return m_IsValidValue;
			}
			set
			{
				if (value != m_IsValidValue)
				{
					Value =  "";
					m_IsValidValue = value;
				}
			}
		}

		/// <summary>Field Property for unit</summary>
		protected bool m_IsValidUnit;
		/// <summary>Field Property for unit</summary>
		protected string m_Unit;

		/// <summary>SimpleType Property accessor for property unit</summary>
		[AttributeInfoPrimitive("unit", "", "IsValidUnit", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Unit
		{
			get
			{
				if (!m_IsValidUnit)
				{
					throw new LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
				}

				return m_Unit;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);

				m_IsValidUnit = true;
				m_Unit = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property unit</summary>
		public bool IsValidUnit
		{
			get
			{
				return m_IsValidUnit;
			}
			set
			{
				if (value != m_IsValidUnit)
				{
					Unit =  "";
					m_IsValidUnit = value;
				}
			}
		}

		/// <summary>Field Property for url</summary>
		protected bool m_IsValidUrl;
		/// <summary>Field Property for url</summary>
		protected string m_Url;

		/// <summary>SimpleType Property accessor for property url</summary>
		[AttributeInfoPrimitive("url", "", "IsValidUrl", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Url
		{
			get
			{
				if (!m_IsValidUrl)
				{
					throw new LtInvalidStateException("The Property url is not valid. Set urlValid = true");
				}

				return m_Url;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);

				m_IsValidUrl = true;
				m_Url = value;
			}
		}

		/// <summary>SimpleType Property IsValid accessor for property url</summary>
		public bool IsValidUrl
		{
			get
			{
				return m_IsValidUrl;
			}
			set
			{
				if (value != m_IsValidUrl)
				{
					Url =  "";
					m_IsValidUrl = value;
				}
			}
		}

        public override string Namespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
        }

        public override XmlObjectBase GetBase()
        {
		    return this;
		}
	}

	/// <summary>xsd Element What_Group Type</summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice,
		XmlObjectBase.XmlElementType.PseudoElement,
		"What_Group",
		"http://www.ivoa.net/xml/VOEvent/v1.1",
		false,
		false,
		Conversions.ConversionType.type_none,
		null,
		false)]
	public class What_Group : XmlCommonBase
	{
		/// <summary>
		/// constructor - populate vars to default values
		/// </summary>
		public What_Group()
			:base()
		{
			_elementName = "What_Group";
			Init();
		}

		/// <summary>
		/// constructor 
		/// </summary>
		public What_Group(string elementName)
			:base()
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Initialise all the attributes to their default values
		/// </summary>
		protected override void Init ()
		{
			Registration.iRegistrationIndicator = 0;
			
			m_Param = null;
			m_Group = null;
			m_Description = null;
			m_Reference = null;
			_validElement = "";
		}

        protected void ClearChoice(string selectedElement)
        {
            m_Param = null;
		    m_Group = null;
		    m_Description = null;
		    m_Reference = null;
		    _validElement = selectedElement;
        }

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public override object Clone()
		{
			What_Group c = new What_Group(_elementName);

			c.m_Param = null;
			if (m_Param != null)
			{
				c.m_Param =  (Param) ((XmlObjectBase)m_Param).Clone();
			}

			c.m_Group = null;
			if (m_Group != null)
			{
				c.m_Group =  (Group) ((XmlObjectBase)m_Group).Clone();
			}

			c.m_Description = null;
			if (m_Description != null)
			{
				c.m_Description =  (Description) ((XmlObjectBase)m_Description).Clone();
			}

			c.m_Reference = null;
			if (m_Reference != null)
			{
				c.m_Reference =  (Reference) ((XmlObjectBase)m_Reference).Clone();
			}

			c._validElement = _validElement;

			return c;
		}

        protected override string TargetNamespace
        {
        	get { return "http://www.ivoa.net/xml/VOEvent/v1.1";}
        }

		/// <summary>xsd Element Param Type Param, exists</summary>
		protected Param m_Param;

		/// <summary>Field Property for Param</summary>
		[ElementInfoChoiceClsOpt("Param", "", XmlObjectBase.XmlElementType.Element, typeof(Param))]
		public Param Param
		{
			get
			{
				return m_Param;
			}
			set
			{
				ClearChoice(value == null ? "" : "Param");
				if (value == null)
				{
					m_Param = null;
					return;
				}

				SetElementName(value, "Param");

				m_Param = value;
			}
		}
		/// <summary>xsd Element Group Type Group, exists</summary>
		protected Group m_Group;

		/// <summary>Field Property for Group</summary>
		[ElementInfoChoiceClsOpt("Group", "", XmlObjectBase.XmlElementType.Element, typeof(Group))]
		public Group Group
		{
			get
			{
				return m_Group;
			}
			set
			{
				ClearChoice(value == null ? "" : "Group");
				if (value == null)
				{
					m_Group = null;
					return;
				}

				SetElementName(value, "Group");

				m_Group = value;
			}
		}
		/// <summary>xsd Element Description Type Description, exists</summary>
		protected Description m_Description;

		/// <summary>Field Property for Description</summary>
		[ElementInfoChoiceClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(Description))]
		public Description Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				ClearChoice(value == null ? "" : "Description");
				if (value == null)
				{
					m_Description = null;
					return;
				}

				SetElementName(value, "Description");

				m_Description = value;
			}
		}
		/// <summary>xsd Element Reference Type Reference, exists</summary>
		protected Reference m_Reference;

		/// <summary>Field Property for Reference</summary>
		[ElementInfoChoiceClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof(Reference))]
		public Reference Reference
		{
			get
			{
				return m_Reference;
			}
			set
			{
				ClearChoice(value == null ? "" : "Reference");
				if (value == null)
				{
					m_Reference = null;
					return;
				}

				SetElementName(value, "Reference");

				m_Reference = value;
			}
		}
		/// <summary>
		/// Name of which element in the group has been selected. Set to "" if no valid element selected.
		/// </summary>
		protected string _validElement;

		/// <summary>
		/// Name of which element in the group has been selected. Set to "" if no valid element selected.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get
			{
				return _validElement;
			}
		}

        public override string Namespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
        }

        public override XmlObjectBase GetBase()
        {
		    return this;
		}
    }
}
