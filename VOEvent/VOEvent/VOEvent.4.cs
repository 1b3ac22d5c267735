using System;
using System.Xml.XPath;
using System.Resources;


using LiquidTechnologies.Runtime.Net20;
using static LiquidTechnologies.Runtime.Net20.Conversions;

using ALRINO.Scheduler.VOEventParser;



namespace ALRINO.Scheduler.VOEvent {
[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.All,XmlObjectBase.XmlElementType.Unspecified,
  "Coordinates",
  "http://www.ivoa.net/xml/VOEvent/v1.1",
  true,
  false,
  ConversionType.type_none,
  null,false)]
public class Coordinates : ALRINO.Scheduler.VOEventParser.XmlCommonBase
{
public Coordinates()
{
  this._elementName = "Coordinates";
  Init();
}

public Coordinates(String elementName)
{
  this._elementName = elementName;
  Init();
}


////<summary>Init is called from the constructor to set the defaults.
////  It can be called directly to reset the object.
////</summary>
protected override void Init()
{
  Registration.iRegistrationIndicator=0;
  m_Id = "";
  m_IsValidId = false;
  m_Idref = "";
  m_IsValidIdref = false;
  m_Ucd = "";
  m_IsValidUcd = false;
  m_Type = W3C.Schema.xlink.Enumerations.Type.Simple;
  m_IsValidType = true;
  m_Href = "";
  m_IsValidHref = false;
  m_ID_type = "";
  m_IsValidID_type = false;
  m_IDREF_type = "";
  m_IsValidIDREF_type = false;
  m_Coord_system_id = "";
  m_Time=null;
  m_Position2D=null;
  m_Position3D=null;
}


////<summary>Clone the object</summary>
////<returns>a clone of the root object</returns> 
public override object Clone()
{
  Coordinates cloneobj = new Coordinates(this._elementName);
  cloneobj.m_Id = this.m_Id;
  cloneobj.m_IsValidId = this.m_IsValidId;
  cloneobj.m_Idref = this.m_Idref;
  cloneobj.m_IsValidIdref = this.m_IsValidIdref;
  cloneobj.m_Ucd = this.m_Ucd;
  cloneobj.m_IsValidUcd = this.m_IsValidUcd;
  cloneobj.m_Type = this.m_Type;
  cloneobj.m_IsValidType = this.m_IsValidType;
  cloneobj.m_Href = this.m_Href;
  cloneobj.m_IsValidHref = this.m_IsValidHref;
  cloneobj.m_ID_type = this.m_ID_type;
  cloneobj.m_IsValidID_type = this.m_IsValidID_type;
  cloneobj.m_IDREF_type = this.m_IDREF_type;
  cloneobj.m_IsValidIDREF_type = this.m_IsValidIDREF_type;
  cloneobj.m_Coord_system_id = this.m_Coord_system_id;
  cloneobj.m_Time = null;  
  if (m_Time != null)
  {
    cloneobj.m_Time = (Time)this.m_Time.Clone();
  }
  cloneobj.m_Position2D = null;  
  if (m_Position2D != null)
  {
    cloneobj.m_Position2D = (Position2D)this.m_Position2D.Clone();
  }
  cloneobj.m_Position3D = null;  
  if (m_Position3D != null)
  {
    cloneobj.m_Position3D = (Position3D)this.m_Position3D.Clone();
  }
  return cloneobj;
}


protected override string TargetNamespace
{
  get 
  {
    return "http://www.ivoa.net/xml/VOEvent/v1.1";
  }
}


////<summary>Get/Set the value of the id</summary>  
////<remarks>
////For strings there is a 'Whitespace' property which can have the values 'preserve', 'collapse' or 'replace'
////  The whitespace field is handled in the class.
////</remarks>
[AttributeInfoPrimitive("id","",
  "IsValidId",
  ConversionType.type_string,
  null,
  WhitespaceUtils.WhitespaceRule.collapse,
  null,"",
  -1,
   -1,
  "",
  "",
  "",
  "",
  -1)]
public string Id
{
  set
  {
    value = WhitespaceUtils.Collapse(value);
    m_IsValidId = true;
    m_Id = value;
  }
  get
  {
    if (m_IsValidId==false)
    {
      throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
    }
    return m_Id;
  }
}
protected bool m_IsValidId;
protected string m_Id;


////<summary>True if id is valid</summary>  
public bool IsValidId
{
  set
  {
    if (value != m_IsValidId)
    {
      this.Id = "";
      m_IsValidId = value;
    }
  }
  get
  {
    return m_IsValidId;
  }
}

////<summary>Get/Set the value of the idref</summary>  
////<remarks>
////For strings there is a 'Whitespace' property which can have the values 'preserve', 'collapse' or 'replace'
////  The whitespace field is handled in the class.
////</remarks>
[AttributeInfoPrimitive("idref","",
  "IsValidIdref",
  ConversionType.type_string,
  null,
  WhitespaceUtils.WhitespaceRule.collapse,
  null,"",
  -1,
   -1,
  "",
  "",
  "",
  "",
  -1)]
public string Idref
{
  set
  {
    value = WhitespaceUtils.Collapse(value);
    m_IsValidIdref = true;
    m_Idref = value;
  }
  get
  {
    if (m_IsValidIdref==false)
    {
      throw new LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
    }
    return m_Idref;
  }
}
protected bool m_IsValidIdref;
protected string m_Idref;


////<summary>True if idref is valid</summary>  
public bool IsValidIdref
{
  set
  {
    if (value != m_IsValidIdref)
    {
      this.Idref = "";
      m_IsValidIdref = value;
    }
  }
  get
  {
    return m_IsValidIdref;
  }
}

////<summary>Get/Set the value of the ucd</summary>  
////<remarks>
////For strings there is a 'Whitespace' property which can have the values 'preserve', 'collapse' or 'replace'
////  The whitespace field is handled in the class.
////</remarks>
[AttributeInfoPrimitive("ucd","",
  "IsValidUcd",
  ConversionType.type_string,
  null,
  WhitespaceUtils.WhitespaceRule.preserve,
  null,"",
  -1,
   -1,
  "",
  "",
  "",
  "",
  -1)]
public string Ucd
{
  set
  {
    value = WhitespaceUtils.Preserve(value);
    m_IsValidUcd = true;
    m_Ucd = value;
  }
  get
  {
    if (m_IsValidUcd==false)
    {
      throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
    }
    return m_Ucd;
  }
}
protected bool m_IsValidUcd;
protected string m_Ucd;


////<summary>True if ucd is valid</summary>  
public bool IsValidUcd
{
  set
  {
    if (value != m_IsValidUcd)
    {
      this.Ucd = "";
      m_IsValidUcd = value;
    }
  }
  get
  {
    return m_IsValidUcd;
  }
}

////<summary>Get/Set the value of the type</summary>  
[AttributeInfoEnum("type","http://www.w3.org/1999/xlink", 
  "IsValidType",
  typeof(W3C.Schema.xlink.Enumerations),
  "TypeFromString",
  "TypeToString",
  "simple"
 )] 
public W3C.Schema.xlink.Enumerations.Type Type
{
  set
  {
    m_Type = value;
    m_IsValidType = true;
  }
  get
  {
    if (m_IsValidType==false)
    {
      throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");
    }
    return m_Type;
  }
}
protected W3C.Schema.xlink.Enumerations.Type  m_Type;
protected bool m_IsValidType;


////<summary>True if type is valid</summary>  
public bool IsValidType
{
  set
  {
    if (value != m_IsValidType)
    {
      this.Type = W3C.Schema.xlink.Enumerations.Type.Simple;
      m_IsValidType = value;
    }
  }
  get
  {
    return m_IsValidType;
  }
}

////<summary>Get/Set the value of the href</summary>  
////<remarks>
////For strings there is a 'Whitespace' property which can have the values 'preserve', 'collapse' or 'replace'
////  The whitespace field is handled in the class.
////</remarks>
[AttributeInfoPrimitive("href","http://www.w3.org/1999/xlink",
  "IsValidHref",
  ConversionType.type_string,
  null,
  WhitespaceUtils.WhitespaceRule.collapse,
  null,"",
  -1,
   -1,
  "",
  "",
  "",
  "",
  -1)]
public string Href
{
  set
  {
    value = WhitespaceUtils.Collapse(value);
    m_IsValidHref = true;
    m_Href = value;
  }
  get
  {
    if (m_IsValidHref==false)
    {
      throw new LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
    }
    return m_Href;
  }
}
protected bool m_IsValidHref;
protected string m_Href;


////<summary>True if href is valid</summary>  
public bool IsValidHref
{
  set
  {
    if (value != m_IsValidHref)
    {
      this.Href = "";
      m_IsValidHref = value;
    }
  }
  get
  {
    return m_IsValidHref;
  }
}

////<summary>Get/Set the value of the ID_type</summary>  
////<remarks>
////For strings there is a 'Whitespace' property which can have the values 'preserve', 'collapse' or 'replace'
////  The whitespace field is handled in the class.
////</remarks>
[AttributeInfoPrimitive("ID_type","",
  "IsValidID_type",
  ConversionType.type_string,
  null,
  WhitespaceUtils.WhitespaceRule.preserve,
  null,"",
  -1,
   -1,
  "",
  "",
  "",
  "",
  -1)]
public string ID_type
{
  set
  {
    value = WhitespaceUtils.Preserve(value);
    m_IsValidID_type = true;
    m_ID_type = value;
  }
  get
  {
    if (m_IsValidID_type==false)
    {
      throw new LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
    }
    return m_ID_type;
  }
}
protected bool m_IsValidID_type;
protected string m_ID_type;


////<summary>True if ID_type is valid</summary>  
public bool IsValidID_type
{
  set
  {
    if (value != m_IsValidID_type)
    {
      this.ID_type = "";
      m_IsValidID_type = value;
    }
  }
  get
  {
    return m_IsValidID_type;
  }
}

////<summary>Get/Set the value of the IDREF_type</summary>  
////<remarks>
////For strings there is a 'Whitespace' property which can have the values 'preserve', 'collapse' or 'replace'
////  The whitespace field is handled in the class.
////</remarks>
[AttributeInfoPrimitive("IDREF_type","",
  "IsValidIDREF_type",
  ConversionType.type_string,
  null,
  WhitespaceUtils.WhitespaceRule.preserve,
  null,"",
  -1,
   -1,
  "",
  "",
  "",
  "",
  -1)]
public string IDREF_type
{
  set
  {
    value = WhitespaceUtils.Preserve(value);
    m_IsValidIDREF_type = true;
    m_IDREF_type = value;
  }
  get
  {
    if (m_IsValidIDREF_type==false)
    {
      throw new LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
    }
    return m_IDREF_type;
  }
}
protected bool m_IsValidIDREF_type;
protected string m_IDREF_type;


////<summary>True if IDREF_type is valid</summary>  
public bool IsValidIDREF_type
{
  set
  {
    if (value != m_IsValidIDREF_type)
    {
      this.IDREF_type = "";
      m_IsValidIDREF_type = value;
    }
  }
  get
  {
    return m_IsValidIDREF_type;
  }
}

////<summary>Get/Set the value of the coord_system_id</summary>  
////<remarks>
////For strings there is a 'Whitespace' property which can have the values 'preserve', 'collapse' or 'replace'
////  The whitespace field is handled in the class.
////</remarks>
[AttributeInfoPrimitive("coord_system_id","",
  ConversionType.type_string,
  null,
  WhitespaceUtils.WhitespaceRule.preserve,
  null,"",
  -1,
   -1,
  "",
  "",
  "",
  "",
  -1)]
public string Coord_system_id
{
  set
  {
    value = WhitespaceUtils.Preserve(value);
    m_Coord_system_id = value;
  }
  get
  {
    return m_Coord_system_id;
  }
}
protected string m_Coord_system_id;
////<summary>Get/Set the value of the Time field. 
////</summary>
[ElementInfoAllClsOpt("Time","",
  XmlElementType.Unspecified,typeof(Time))]
public Time Time
{
  set
  {
    if (value == null)
    {
      m_Time = null;
    }
    else
    {
      this.SetElementName(value,"Time");
      m_Time = value;
    }
  }
  get
  {
    return m_Time;
  }
}
////<summary>Get/Set the value of the Position2D field. 
////</summary>
[ElementInfoAllClsOpt("Position2D","",
  XmlElementType.Unspecified,typeof(Position2D))]
public Position2D Position2D
{
  set
  {
    if (value == null)
    {
      m_Position2D = null;
    }
    else
    {
      this.SetElementName(value,"Position2D");
      m_Position2D = value;
    }
  }
  get
  {
    return m_Position2D;
  }
}
////<summary>Get/Set the value of the Position3D field. 
////</summary>
[ElementInfoAllClsOpt("Position3D","",
  XmlElementType.Unspecified,typeof(Position3D))]
public Position3D Position3D
{
  set
  {
    if (value == null)
    {
      m_Position3D = null;
    }
    else
    {
      this.SetElementName(value,"Position3D");
      m_Position3D = value;
    }
  }
  get
  {
    return m_Position3D;
  }
}

protected Time m_Time;
protected Position2D m_Position2D;
protected Position3D m_Position3D;

public override string Namespace
{
  get
  {
    return "http://www.ivoa.net/xml/VOEvent/v1.1";
  }
}

public override XmlObjectBase GetBase()
{
  return this;
}

} //end of class Coordinates

}    // namespace
namespace ALRINO.Scheduler.VOEvent {



public class VOEvent : ALRINO.Scheduler.VOEventParser.XmlCommonBase
{
public VOEvent()
{
  this._elementName = "VOEvent";
  Init();
}

public VOEvent(String elementName)
{
  this._elementName = elementName;
  Init();
}


////<summary>Init is called from the constructor to set the defaults.
////  It can be called directly to reset the object.
////</summary>
protected override void Init()
{
  Registration.iRegistrationIndicator=0;
  m_Version = "";
  m_Ivorn = "";
  m_Role = Enumerations.RoleTypes.Observation;
  m_IsValidRole = true;
  m_Who=null;
  m_What=null;
  m_WhereWhen=null;
  m_How=null;
  m_Why=null;
  m_Citations=null;
  m_Description=null;
  m_Reference=null;
}


////<summary>Clone the object</summary>
////<returns>a clone of the root object</returns> 
public override object Clone()
{
  VOEvent cloneobj = new VOEvent(this._elementName);
  cloneobj.m_Version = this.m_Version;
  cloneobj.m_Ivorn = this.m_Ivorn;
  cloneobj.m_Role = this.m_Role;
  cloneobj.m_IsValidRole = this.m_IsValidRole;
  cloneobj.m_Who = null;  
  if (m_Who != null)
  {
    cloneobj.m_Who = (Who)this.m_Who.Clone();
  }
  cloneobj.m_What = null;  
  if (m_What != null)
  {
    cloneobj.m_What = (What)this.m_What.Clone();
  }
  cloneobj.m_WhereWhen = null;  
  if (m_WhereWhen != null)
  {
    cloneobj.m_WhereWhen = (WhereWhen)this.m_WhereWhen.Clone();
  }
  cloneobj.m_How = null;  
  if (m_How != null)
  {
    cloneobj.m_How = (How)this.m_How.Clone();
  }
  cloneobj.m_Why = null;  
  if (m_Why != null)
  {
    cloneobj.m_Why = (Why)this.m_Why.Clone();
  }
  cloneobj.m_Citations = null;  
  if (m_Citations != null)
  {
    cloneobj.m_Citations = (Citations)this.m_Citations.Clone();
  }
  cloneobj.m_Description = null;  
  if (m_Description != null)
  {
    cloneobj.m_Description = (Description)this.m_Description.Clone();
  }
  cloneobj.m_Reference = null;  
  if (m_Reference != null)
  {
    cloneobj.m_Reference = (Reference)this.m_Reference.Clone();
  }
  return cloneobj;
}


protected override string TargetNamespace
{
  get 
  {
    return "http://www.ivoa.net/xml/VOEvent/v1.1";
  }
}


////<summary>Get/Set the value of the version</summary>  
////<remarks>
////For strings there is a 'Whitespace' property which can have the values 'preserve', 'collapse' or 'replace'
////  The whitespace field is handled in the class.
////</remarks>
[AttributeInfoPrimitive("version","",
  ConversionType.type_string,
  null,
  WhitespaceUtils.WhitespaceRule.collapse,
  null,"",
  -1,
   -1,
  "",
  "",
  "",
  "",
  -1)]
public string Version
{
  set
  {
    value = WhitespaceUtils.Collapse(value);
    m_Version = value;
  }
  get
  {
    return m_Version;
  }
}
protected string m_Version;

////<summary>Get/Set the value of the ivorn</summary>  
////<remarks>
////For strings there is a 'Whitespace' property which can have the values 'preserve', 'collapse' or 'replace'
////  The whitespace field is handled in the class.
////</remarks>
[AttributeInfoPrimitive("ivorn","",
  ConversionType.type_string,
  null,
  WhitespaceUtils.WhitespaceRule.collapse,
  null,"",
  -1,
   -1,
  "",
  "",
  "",
  "",
  -1)]
public string Ivorn
{
  set
  {
    value = WhitespaceUtils.Collapse(value);
    m_Ivorn = value;
  }
  get
  {
    return m_Ivorn;
  }
}
protected string m_Ivorn;

////<summary>Get/Set the value of the role</summary>  
[AttributeInfoEnum("role","", 
  "IsValidRole",
  typeof(Enumerations),
  "RoleTypesFromString",
  "RoleTypesToString",
  "observation"
 )] 
public Enumerations.RoleTypes Role
{
  set
  {
    m_Role = value;
    m_IsValidRole = true;
  }
  get
  {
    if (m_IsValidRole==false)
    {
      throw new LtInvalidStateException("The Property role is not valid. Set roleValid = true");
    }
    return m_Role;
  }
}
protected Enumerations.RoleTypes  m_Role;
protected bool m_IsValidRole;


////<summary>True if role is valid</summary>  
public bool IsValidRole
{
  set
  {
    if (value != m_IsValidRole)
    {
      this.Role = Enumerations.RoleTypes.Observation;
      m_IsValidRole = value;
    }
  }
  get
  {
    return m_IsValidRole;
  }
}

////<summary>Get/Set the value of the Who field. 
////</summary>
[ElementInfoAllClsOpt("Who","",
  XmlElementType.Unspecified,typeof(Who))]
public Who Who
{
  set
  {
    if (value == null)
    {
      m_Who = null;
    }
    else
    {
      this.SetElementName(value,"Who");
      m_Who = value;
    }
  }
  get
  {
    return m_Who;
  }
}
////<summary>Get/Set the value of the What field. 
////</summary>
[ElementInfoAllClsOpt("What","",
  XmlElementType.Unspecified,typeof(What))]
public What What
{
  set
  {
    if (value == null)
    {
      m_What = null;
    }
    else
    {
      this.SetElementName(value,"What");
      m_What = value;
    }
  }
  get
  {
    return m_What;
  }
}
////<summary>Get/Set the value of the WhereWhen field. 
////</summary>
[ElementInfoAllClsOpt("WhereWhen","",
  XmlElementType.Unspecified,typeof(WhereWhen))]
public WhereWhen WhereWhen
{
  set
  {
    if (value == null)
    {
      m_WhereWhen = null;
    }
    else
    {
      this.SetElementName(value,"WhereWhen");
      m_WhereWhen = value;
    }
  }
  get
  {
    return m_WhereWhen;
  }
}
////<summary>Get/Set the value of the How field. 
////</summary>
[ElementInfoAllClsOpt("How","",
  XmlElementType.Unspecified,typeof(How))]
public How How
{
  set
  {
    if (value == null)
    {
      m_How = null;
    }
    else
    {
      this.SetElementName(value,"How");
      m_How = value;
    }
  }
  get
  {
    return m_How;
  }
}
////<summary>Get/Set the value of the Why field. 
////</summary>
[ElementInfoAllClsOpt("Why","",
  XmlElementType.Unspecified,typeof(Why))]
public Why Why
{
  set
  {
    if (value == null)
    {
      m_Why = null;
    }
    else
    {
      this.SetElementName(value,"Why");
      m_Why = value;
    }
  }
  get
  {
    return m_Why;
  }
}
////<summary>Get/Set the value of the Citations field. 
////</summary>
[ElementInfoAllClsOpt("Citations","",
  XmlElementType.Unspecified,typeof(Citations))]
public Citations Citations
{
  set
  {
    if (value == null)
    {
      m_Citations = null;
    }
    else
    {
      this.SetElementName(value,"Citations");
      m_Citations = value;
    }
  }
  get
  {
    return m_Citations;
  }
}
////<summary>Get/Set the value of the Description field. 
////</summary>
[ElementInfoAllClsOpt("Description","",
  XmlElementType.Unspecified,typeof(Description))]
public Description Description
{
  set
  {
    if (value == null)
    {
      m_Description = null;
    }
    else
    {
      this.SetElementName(value,"Description");
      m_Description = value;
    }
  }
  get
  {
    return m_Description;
  }
}
////<summary>Get/Set the value of the Reference field. 
////</summary>
[ElementInfoAllClsOpt("Reference","",
  XmlElementType.Unspecified,typeof(Reference))]
public Reference Reference
{
  set
  {
    if (value == null)
    {
      m_Reference = null;
    }
    else
    {
      this.SetElementName(value,"Reference");
      m_Reference = value;
    }
  }
  get
  {
    return m_Reference;
  }
}

protected Who m_Who;
protected What m_What;
protected WhereWhen m_WhereWhen;
protected How m_How;
protected Why m_Why;
protected Citations m_Citations;
protected Description m_Description;
protected Reference m_Reference;

public override string Namespace
{
  get
  {
    return "http://www.ivoa.net/xml/VOEvent/v1.1";
  }
}

public override XmlObjectBase GetBase()
{
  return this;
}

} //end of class VOEvent

}    // namespace
