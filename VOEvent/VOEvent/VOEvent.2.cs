/*
 * Binds four VOEvent v1.1 XML elements (Location, Reference, Citations and the How_Group choice)
 * to objects, and adds thin typed collection wrappers that only pass their arguments to their base
 * collections. Most attribute values sit in a pair of fields: the value and a validity flag. The
 * getter throws while the flag is false, and the setter both stores the value and sets the flag.
 * Each constructor must run Init, which sets every field to its default. Clone builds a new object
 * under the same element name and deep-copies any child objects. How_Group keeps at most one of
 * its two children, and it records which one is set.
 */
using System;

using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler.VOEvent
{
  /// <summary>
  /// Maps this class to the element "Location" in the VOEvent v1.1 namespace. It holds seven
  /// attribute values with their flags, plus two optional child elements.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Standalone, XmlObjectBase.XmlElementType.Default, "Location", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, Conversions.ConversionType.Undefined, null, false)]
  public class Location : ALRINO.Scheduler.VOEventParser.XmlCommonBase
  {
    public Location()
    {
      _elementName = "Location";
      Init();
    }
		
    /// <summary>
    /// Lets the same type be written under a different element name; Clone uses this constructor to
    /// keep the source object's name.
    /// </summary>
    public Location(string elementName)
    {
      _elementName = elementName;
      Init();
    }
		
    /// <summary>
    /// The fields have no initial values where they are declared, so every constructor calls this
    /// method. Type starts as Simple and is marked valid, so it can be read on a new Location. All
    /// other attributes start invalid, and their getters throw until the attributes are assigned.
    /// </summary>
    protected override void Init()
    {
      // This shared static indicator is reset to 0 each time any of these classes is constructed,
      // before the field defaults are set.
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
      m_AstroCoordSystem = null;
      m_AstroCoords = null;
    }
    /// <summary>
    /// Flags and strings are copied as they are. Non-null children are copied through their own
    /// Clone, so changing a child of the copy does not change the original; null children stay
    /// null.
    /// </summary>
    public override object Clone()
    {
      Location _tmp = new Location(_elementName);
      _tmp.m_Id = m_Id;
      _tmp.m_IsValidId = m_IsValidId;
      _tmp.m_Idref = m_Idref;
      _tmp.m_IsValidIdref = m_IsValidIdref;
      _tmp.m_Ucd = m_Ucd;
      _tmp.m_IsValidUcd = m_IsValidUcd;
      _tmp.m_Type = m_Type;
      _tmp.m_IsValidType = m_IsValidType;
      _tmp.m_Href = m_Href;
      _tmp.m_IsValidHref = m_IsValidHref;
      _tmp.m_ID_type = m_ID_type;
      _tmp.m_IsValidID_type = m_IsValidID_type;
      _tmp.m_IDREF_type = m_IDREF_type;
      _tmp.m_IsValidIDREF_type = m_IsValidIDREF_type;
      _tmp.m_AstroCoordSystem = null;
      if ( m_AstroCoordSystem != null )
      {
        _tmp.m_AstroCoordSystem = (CoordinateSystem) m_AstroCoordSystem.Clone();
      }	// if
      _tmp.m_AstroCoords = null;
      if ( m_AstroCoords != null )
      {
        _tmp.m_AstroCoords = (Coordinates) m_AstroCoords.Clone();
      }	// if
      return _tmp;
    }
		
    protected override string TargetNamespace
    {
      get
      {
        return "http://www.ivoa.net/xml/VOEvent/v1.1";
      }
    }
    /// <summary>
    /// Each value field m_X is only meaningful while its flag m_IsValidX is true; the attribute
    /// metadata names the matching IsValidX property as that flag.
    /// </summary>
    protected bool m_IsValidId;
    protected string m_Id;
    protected bool m_IsValidIdref;
    protected string m_Idref;
    protected bool m_IsValidUcd;
    protected string m_Ucd;
    protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type;
    protected bool m_IsValidType;
    protected bool m_IsValidHref;
    protected string m_Href;
    protected bool m_IsValidID_type;
    protected string m_ID_type;
    protected bool m_IsValidIDREF_type;
    protected string m_IDREF_type;
    protected CoordinateSystem m_AstroCoordSystem;
    protected Coordinates m_AstroCoords;

    [AttributeInfoPrimitive("id", "", "IsValidId", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
    public string Id
    {
      get
      {
        // An attribute that was never set throws here instead of returning "". This lets callers
        // tell an absent attribute apart from an empty one.
        if ( m_IsValidId == false ) 
          throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
        return m_Id;

      }
      set
      {
        // The XML Schema collapse rule turns tabs and line breaks into spaces, merges runs of
        // spaces and trims both ends, so " a  b " is stored as "a b". Idref and Href behave the
        // same way.
        value = WhitespaceUtils.Collapse(value);
        m_IsValidId = true;
        m_Id = value;
      }
    }
    /// <summary>
    /// The setter only acts when the flag changes. It passes through the Id setter, so the stored
    /// value becomes "" before the flag takes the requested value. Example: with Id "x", setting
    /// IsValidId to false leaves "" and invalid, and setting it back to true gives "" and valid.
    /// Setting true while already true keeps "x".
    /// </summary>
    public bool IsValidId 
    {
      get 
      {
        return m_IsValidId;
      }
      set
      {
        if ( value != m_IsValidId )
        {
          Id = "";
          m_IsValidId = value;
        }
      }
    }
    [AttributeInfoPrimitive("idref", "", "IsValidIdref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
    public string Idref
    {
      get
      {
        if ( m_IsValidIdref == false ) 
          throw new LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
        return m_Idref;

      }
      set
      {
        value = WhitespaceUtils.Collapse(value);
        m_IsValidIdref = true;
        m_Idref = value;
      }
    }
    public bool IsValidIdref 
    {
      get 
      {
        return m_IsValidIdref;
      }
      set
      {
        if ( value != m_IsValidIdref )
        {
          Idref = "";
          m_IsValidIdref = value;
        }
      }
    }
    [AttributeInfoPrimitive("ucd", "", "IsValidUcd", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
    public string Ucd
    {
      get
      {
        if ( m_IsValidUcd == false ) 
          throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
        return m_Ucd;

      }
      set
      {
        // Ucd, ID_type and IDREF_type use the preserve rule, so their whitespace is stored exactly
        // as given.
        value = WhitespaceUtils.Preserve(value);
        m_IsValidUcd = true;
        m_Ucd = value;
      }
    }
    public bool IsValidUcd 
    {
      get 
      {
        return m_IsValidUcd;
      }
      set
      {
        if ( value != m_IsValidUcd )
        {
          Ucd = "";
          m_IsValidUcd = value;
        }
      }
    }
    /// <summary>
    /// The "type" attribute is in the xlink namespace. It is converted through the TypeFromString
    /// and TypeToString methods of Enumerations, and its schema default is "simple".
    /// </summary>
    [AttributeInfoEnum("type","http://www.w3.org/1999/xlink", "IsValidType", typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations), "TypeFromString",  "TypeToString", "simple")]
    public ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type
    {
      get
      {
        if ( m_IsValidType == false ) 
          throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");
        return m_Type;
      }
      set
      {
        m_Type = value;
        m_IsValidType = true;
      }
    }
    public bool IsValidType 
    {
      get 
      {
        return m_IsValidType;
      }
      set
      {
        if ( value != m_IsValidType )
        {
          // Resetting to Simple means that after toggling the flag false and then true, Type reads
          // Simple, the same as the Init default.
          Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
          m_IsValidType = value;
        }
      }
    }
    [AttributeInfoPrimitive("href", "http://www.w3.org/1999/xlink", "IsValidHref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
    public string Href
    {
      get
      {
        if ( m_IsValidHref == false ) 
          throw new LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
        return m_Href;

      }
      set
      {
        value = WhitespaceUtils.Collapse(value);
        m_IsValidHref = true;
        m_Href = value;
      }
    }
    public bool IsValidHref 
    {
      get 
      {
        return m_IsValidHref;
      }
      set
      {
        if ( value != m_IsValidHref )
        {
          Href = "";
          m_IsValidHref = value;
        }
      }
    }
    [AttributeInfoPrimitive("ID_type", "", "IsValidID_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
    public string ID_type
    {
      get
      {
        if ( m_IsValidID_type == false ) 
          throw new LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
        return m_ID_type;

      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidID_type = true;
        m_ID_type = value;
      }
    }
    public bool IsValidID_type 
    {
      get 
      {
        return m_IsValidID_type;
      }
      set
      {
        if ( value != m_IsValidID_type )
        {
          ID_type = "";
          m_IsValidID_type = value;
        }
      }
    }
    [AttributeInfoPrimitive("IDREF_type", "", "IsValidIDREF_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
    public string IDREF_type
    {
      get
      {
        if ( m_IsValidIDREF_type == false ) 
          throw new LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
        return m_IDREF_type;

      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidIDREF_type = true;
        m_IDREF_type = value;
      }
    }
    public bool IsValidIDREF_type 
    {
      get 
      {
        return m_IsValidIDREF_type;
      }
      set
      {
        if ( value != m_IsValidIDREF_type )
        {
          IDREF_type = "";
          m_IsValidIDREF_type = value;
        }
      }
    }
    /// <summary>
    /// This optional child has no flag: null means absent, and the getter never throws.
    /// </summary>
    [ElementInfoSeqClsOpt("AstroCoordSystem", "", XmlObjectBase.XmlElementType.Default, typeof(CoordinateSystem))]
    public CoordinateSystem AstroCoordSystem
    {
      get
      {
        return m_AstroCoordSystem;
      }
      set
      {
        // A null value is stored directly, and SetElementName is not called for it.
        if ( value == null ) 
        {
          m_AstroCoordSystem = null;
          return;
        }
        // The assigned object itself is kept, not a copy, so changes the caller later makes to it
        // show up here. It is first passed to the base SetElementName together with
        // "AstroCoordSystem".
        base.SetElementName(value, "AstroCoordSystem");
        m_AstroCoordSystem = value;
      }
    }
    [ElementInfoSeqClsOpt("AstroCoords", "", XmlObjectBase.XmlElementType.Default, typeof(Coordinates))]
    public Coordinates AstroCoords
    {
      get
      {
        return m_AstroCoords;
      }
      set
      {
        if ( value == null ) 
        {
          m_AstroCoords = null;
          return;
        }
        base.SetElementName(value, "AstroCoords");
        m_AstroCoords = value;
      }
    }
    /// <summary>
    /// This returns the same URI as TargetNamespace.
    /// </summary>
    public override string Namespace
    {
      get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
    }
		
    /// <summary>
    /// Returns this same instance.
    /// </summary>
    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }
	
}
#pragma warning restore 1591, 1572, 1573
namespace ALRINO.Scheduler.VOEvent
{
  /// <summary>
  /// Maps this class to the element "Reference": uri has no flag, name is optional, and type has a
  /// default.
  /// </summary>
  [LiquidTechnologies.Runtime.Net20.XmlObjectInfo(LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.Standalone, LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Default, "Reference", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Undefined, null, false)]
  public class Reference : ALRINO.Scheduler.VOEventParser.XmlCommonBase
  {
    public Reference()
    {
      _elementName = "Reference";
      Init();
    }
		
    public Reference(string elementName)
    {
      _elementName = elementName;
      Init();
    }
		
    /// <summary>
    /// Uri starts as "" with no flag, so it can always be read. Type starts as "url", converted
    /// with the collapse rule, and is marked valid.
    /// </summary>
    protected override void Init()
    {
      ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
      m_Uri = "";
      m_Name = "";
      m_IsValidName = false;
      m_Type = LiquidTechnologies.Runtime.Net20.Conversions.stringFromString("url", WhitespaceUtils.WhitespaceRule.Collapse);
      m_IsValidType = true;
    }
    /// <summary>
    /// All fields are strings or flags, and strings cannot be changed in place, so copying each
    /// field gives a full copy.
    /// </summary>
    public override object Clone()
    {
      Reference _tmp = new Reference(_elementName);
      _tmp.m_Uri = m_Uri;
      _tmp.m_Name = m_Name;
      _tmp.m_IsValidName = m_IsValidName;
      _tmp.m_Type = m_Type;
      _tmp.m_IsValidType = m_IsValidType;
      return _tmp;
    }
		
    protected override string TargetNamespace
    {
      get
      {
        return "http://www.ivoa.net/xml/VOEvent/v1.1";
      }
    }
    protected string m_Uri;
    protected bool m_IsValidName;
    protected string m_Name;
    protected bool m_IsValidType;
    protected string m_Type;

    /// <summary>
    /// Unlike the other attributes, the metadata here names no validity property, which matches the
    /// lack of IsValidUri.
    /// </summary>
    [AttributeInfoPrimitive("uri", "", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
    public string Uri
    {
      get
      {
        return m_Uri;
      }
      set
      {
        value = WhitespaceUtils.Collapse(value);
        m_Uri = value;
      }
    }
    [AttributeInfoPrimitive("name", "", "IsValidName", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
    public string Name
    {
      get
      {
        if ( m_IsValidName == false ) 
          throw new LtInvalidStateException("The Property name is not valid. Set nameValid = true");
        return m_Name;

      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidName = true;
        m_Name = value;
      }
    }
    public bool IsValidName 
    {
      get 
      {
        return m_IsValidName;
      }
      set
      {
        if ( value != m_IsValidName )
        {
          Name = "";
          m_IsValidName = value;
        }
      }
    }
    /// <summary>
    /// The metadata gives "url" as the default value, which matches the value set in Init.
    /// </summary>
    [AttributeInfoPrimitive("type", "", "IsValidType", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, "url", "", -1, -1, "", "", "", "", -1)]
    public string Type
    {
      get
      {
        if ( m_IsValidType == false ) 
          throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");
        return m_Type;

      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidType = true;
        m_Type = value;
      }
    }
    /// <summary>
    /// The flag starts true, and only Init, the Type setter and Clone write it, so it can never
    /// become false and Type can always be read. Passing false throws, and passing true does
    /// nothing.
    /// </summary>
    public bool IsValidType 
    {
      get 
      {
        return m_IsValidType;
      }
      set
      {
        if ( value == false )
        {
          throw new LtInvalidStateException("The Property type has a a default value, and is an attribute, because of this it can not be removed from the schema");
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
	
}
#pragma warning restore 1591, 1572, 1573
namespace ALRINO.Scheduler.VOEvent
{
	
  /// <summary>
  /// Maps this class to the element "Citations", which holds a list of Citations_Group items.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Standalone, XmlObjectBase.XmlElementType.Default, "Citations", "http://www.ivoa.net/xml/VOEvent/v1.1", false, false, Conversions.ConversionType.Undefined, null, false)]
  public class Citations : ALRINO.Scheduler.VOEventParser.XmlCommonBase
  {
    public Citations()
    {
      _elementName = "Citations";
      Init();
    }
		
    public Citations(string elementName)
    {
      _elementName = elementName;
      Init();
    }
		
    protected override void Init()
    {
      ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
      // Creates the empty list with element name "Citations_Group", the VOEvent namespace, the
      // bounds 0 and -1, and the pseudo-element flag set to true.
      m_Citations_Groups = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Citations_Group>("Citations_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", 0, -1, true);
    }
    /// <summary>
    /// The list on the new object starts empty from Init, so cloning each group in order gives a
    /// copy with the same count and order.
    /// </summary>
    public override object Clone()
    {
      Citations _tmp = new Citations(_elementName);
      foreach ( Citations_Group item in m_Citations_Groups )
      {
        _tmp.m_Citations_Groups.Add( (Citations_Group) item.Clone() );
      }	// foreach
      return _tmp;
    }
		
    protected override string TargetNamespace
    {
      get
      {
        return "http://www.ivoa.net/xml/VOEvent/v1.1";
      }
    }
    protected  ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Citations_Group> m_Citations_Groups;

    /// <summary>
    /// The property has no setter. Callers change the contents of the list, but they cannot replace
    /// the list, so it is never null after construction.
    /// </summary>
    [ElementInfoSeqClsCol("Citations_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", XmlObjectBase.XmlElementType.GlobalInternal)]
    public  ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Citations_Group> Citations_Groups
    {
      get { return m_Citations_Groups; }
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
#pragma warning restore 1591, 1572, 1573
namespace ALRINO.Scheduler.VOEventParser
{
	
	//
	// XmlObjectCollection
	//
	// A collection of XmlObjects
	//
	//
  public class XmlObjectCollection<T> : XmlCollection<T> where T:XmlObjectBase,new()
  {
    /// <summary>
    /// Because this constructor is internal, only code in the same assembly can create the
    /// collection, as Citations.Init does. The arguments are passed unchanged, and T must derive
    /// from XmlObjectBase and have a parameterless constructor.
    /// </summary>
    internal XmlObjectCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, bool isPseudoElement):base(elementName, targetNamespace, minOccurs, maxOccurs, isPseudoElement)
    {
    }
  }
	
	// XmlAbstractObjectCollection
	//
	// A collection of XmlObjects
	//
	//
  public class XmlAbstractObjectCollection<T> : XmlAbstractCollection<T> where T : XmlObjectInterface
	{
		/// <summary>
		/// Items are of an interface type, so the base collection also gets a factory type and the
		/// name of its create method.
		/// </summary>
		internal XmlAbstractObjectCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, Type classFactoryType, string createObjectMethod):base(elementName, targetNamespace, minOccurs, maxOccurs, classFactoryType, createObjectMethod)
		{
		}
	}

	//
	// XmlEnumTypeCollection
	//
	// A collection of Enum types
	//
	//
  public class XmlEnumTypeCollection<T> : XmlEnumCollection<T>
  {
    /// <summary>
    /// Takes the enum class and the names of its string conversion methods, the same form that
    /// Location's type attribute uses.
    /// </summary>
    internal XmlEnumTypeCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, System.Type enumClass, string fromStringMethod, string toStringMethod):base(elementName, targetNamespace, minOccurs, maxOccurs, enumClass, fromStringMethod, toStringMethod)
    {
    }
  }
	
  //
  // XmlSimpleTypeCollection
  //
  // A collection of Simple types
  //
  //
  public class XmlSimpleTypeCollection<T> : XmlTypeCollection<T>
  {
    /// <summary>
    /// Passes the conversion type, format override, whitespace rule and restrictions unchanged to
    /// the base collection.
    /// </summary>
    internal XmlSimpleTypeCollection(string elementName, string targetNamespace, Conversions.ConversionType dataType, int minOccurs, int maxOccurs, string formatOverride, WhitespaceUtils.WhitespaceRule wsRule, PrimitiveRestrictions primValues):base(elementName, targetNamespace, dataType, minOccurs, maxOccurs, formatOverride, wsRule, primValues)
    {
    }
  }
}
#pragma warning restore 1591, 1572, 1573
namespace ALRINO.Scheduler.VOEvent
{
	
	/// <summary>
	/// Class for the How_Group group element
	/// </summary>
	/// <remarks>
	///  <xs:choice xmlns:xs="http://www.w3.org/2001/XMLSchema">
	///    <xs:element name="Description" type="Description" />
	///    <xs:element name="Reference" type="Reference" />
	///  </xs:choice>
	/// </remarks>
  [LiquidTechnologies.Runtime.Net20.XmlObjectInfo(LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.Group, LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.GlobalInternal, "How_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", false, false, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Undefined, null, false)]
  public class How_Group : ALRINO.Scheduler.VOEventParser.XmlCommonBase
  {
    public How_Group()
    {
      _elementName = "How_Group";
      Init();
    }
		
    public How_Group(string elementName)
    {
      _elementName = elementName;
      Init();
    }
		
    /// <summary>
    /// Both choices start null and the selected name starts as "", which means nothing has been
    /// chosen.
    /// </summary>
    protected override void Init()
    {
      ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
      m_Description = null;
      m_Reference = null;
      _validElement = "";
    }
		
    /// <summary>
    /// Every child setter calls this first. It clears both children and records the new selection,
    /// so at most one child is ever set.
    /// </summary>
    protected void ClearChoice(string selectedElement)
    {
      m_Description = null;
      m_Reference = null;
      _validElement = selectedElement;
    }
    /// <summary>
    /// Copies whichever child is set through its own Clone, and copies the selected name with it.
    /// </summary>
    public override object Clone()
    {
      How_Group _tmp = new How_Group(_elementName);
      _tmp.m_Description = null;
      ////
      //// Clone the element "Description"
      ////
      if ( m_Description != null )
      {
        _tmp.m_Description = (Description) m_Description.Clone();
      }	// if
      _tmp.m_Reference = null;
      ////
      //// Clone the element "Reference"
      ////
      if ( m_Reference != null )
      {
        _tmp.m_Reference = (Reference) m_Reference.Clone();
      }	// if
      _tmp._validElement = _validElement;
      return _tmp;
    }
		
    protected override string TargetNamespace
    {
      get
      {
        return "http://www.ivoa.net/xml/VOEvent/v1.1";
      }
    }
    protected Description m_Description;
    protected Reference m_Reference;
    protected string _validElement;

    [ElementInfoChoiceClsOpt("Description", "", XmlObjectBase.XmlElementType.Default, typeof(Description))]
    public Description Description
    {
      get
      {
        return m_Description;
      }
      set
      {
        // Any assignment clears the other child, even an assignment of null. Example: when
        // Reference is set, assigning null to Description drops Reference too and the selection
        // becomes "".
        ClearChoice( ( value == null ) ? "" : "Description");
        if ( value == null )
        {
          m_Description = null;
          return;
        }
        // A non-null child is passed with "Description" to the base SetElementName and is then
        // kept as the same object.
        base.SetElementName(value, "Description");
        m_Description = value;
      }
    }
    [ElementInfoChoiceClsOpt("Reference", "", XmlObjectBase.XmlElementType.Default, typeof(Reference))]
    public Reference Reference
    {
      get
      {
        return m_Reference;
      }
      set
      {
        // The same rule applies here: assigning anything, null included, removes Description and
        // records "Reference" or "".
        ClearChoice( ( value == null ) ? "" : "Reference");
        if ( value == null )
        {
          m_Reference = null;
          return;
        }
        base.SetElementName(value, "Reference");
        m_Reference = value;
      }
    }
    /// <summary>
    /// Returns "Description" or "Reference", whichever child was last assigned a non-null value, or
    /// "" when neither is set.
    /// </summary>
    public string ChoiceSelectedElement
    {
      get { return _validElement; }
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
#pragma warning restore 1591, 1572, 1573
