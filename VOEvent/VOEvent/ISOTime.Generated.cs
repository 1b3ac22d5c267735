using LiquidTechnologies.Runtime.Net20;
using static LiquidTechnologies.Runtime.Net20.Conversions;

namespace ALRINO.Scheduler.VOEvent
{
#pragma warning disable 1591

	/// <summary>
	/// A generated class to represent the 'ISOTime' element and its type.
	/// </summary>
	/// <remarks>
	/// Created by the Xml code generator.
	/// </remarks>
	public class ISOTime : ALRINO.Scheduler.VOEventParser.XmlCommonBase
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
		protected LiquidTechnologies.Runtime.Net20.XmlDateTime _primitiveValue = null;
	
		/// <summary>
		/// Constructs a new ISOTime instance.
		/// </summary>
		public ISOTime()
		{
			_elementName = "ISOTime";
			Init();
		}
	
		/// <summary>
		/// Constructs a new ISOTime instance.
		/// </summary>
		/// <param name="elementName">The name of the element that encloses this instance.</param>
		public ISOTime(string elementName)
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
			_primitiveValue = new XmlDateTime(XmlDateTime.DateType.DateTime);
		}
		
		/// <summary>
		/// The generated class's copy constructor.
		/// </summary>
		/// <returns>
		/// A object of ISOTime that is a copy of current instance.
		/// </returns>
		public override object Clone()
		{
			ISOTime tmp = new ISOTime(_elementName);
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
			tmp._primitiveValue = _primitiveValue;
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
		/// Gets/sets the primitive string content of this 'ISOTime' element.
		/// </summary>
		public LiquidTechnologies.Runtime.Net20.XmlDateTime PrimitiveValue
		{
			get { return _primitiveValue; }
			set { _primitiveValue = value; }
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
