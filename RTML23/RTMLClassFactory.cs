/*
 * Turns XML text, files, streams or parsed elements into objects of the classes in this namespace,
 * and defines several of those classes. Every FromXml overload ends in FromXmlElement. It picks a
 * type name and namespace for the root element, asks ClassFactoryHelper.CreateObject to build an
 * instance from the static _nsMap table, and then lets that instance read the element itself. Each
 * class keeps one element's data in protected fields. An IsValid flag marks each optional part and
 * guards its getter, and Clone copies field by field. ExposureOption and ExposureSpec hold choice
 * groups, where setting one alternative first clears all the others.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using LiquidTechnologies.Runtime.Net35;
namespace ALRINO.RTML23
{
    /// <summary>
    /// Entry point for loading. Each overload without a SerializationContext passes
    /// SerializationContext.Default to its two-argument form, so the pairs behave the same apart
    /// from the context.
    /// </summary>
    public static class ClassFactory
    {
        /// <summary>
        /// Keyed first by namespace URI, then by element or type name. For example ("", "Target")
        /// gives typeof(Target). Only the empty namespace is registered, so the table has no entry
        /// for elements in any other namespace.
        /// </summary>
        private static Dictionary<string, Dictionary<string, System.Type>> _nsMap;
        /// <summary>
        /// Runs once, before the first use of ClassFactory. Dictionary.Add throws on a repeated
        /// key, so registering a name twice would make type initialization fail. Every later call
        /// to the class would then throw TypeInitializationException.
        /// </summary>
        static ClassFactory()
        {
            _nsMap = new Dictionary<string, Dictionary<string, System.Type>>();
            Dictionary<string, System.Type> pMap = null;
            pMap = new Dictionary<string, System.Type>();
            pMap.Add("AirmassRange", typeof(ALRINO.RTML23.AirmassRange));
            pMap.Add("Contact", typeof(ALRINO.RTML23.Contact));
            pMap.Add("Coordinates", typeof(ALRINO.RTML23.Coordinates));
            pMap.Add("Correction", typeof(ALRINO.RTML23.Correction));
            pMap.Add("HourAngleRange", typeof(ALRINO.RTML23.HourAngleRange));
            pMap.Add("Moon", typeof(ALRINO.RTML23.Moon));
            // Keys are schema names and need not equal the class name. "Moon_Seq" loads a
            // Lorentzian, and the names ending in _Choice, _ChoiceA or _Seq map to TargetType,
            // ExposureSpec, ExposureOption and Offset.
            pMap.Add("Moon_Seq", typeof(ALRINO.RTML23.Lorentzian));
            pMap.Add("Picture", typeof(ALRINO.RTML23.Picture));
            pMap.Add("Picture_Choice", typeof(ALRINO.RTML23.ExposureSpec));
            pMap.Add("Picture_ChoiceA", typeof(ALRINO.RTML23.ExposureOption));
            pMap.Add("Picture_ChoiceA_Seq", typeof(ALRINO.RTML23.Offset));
            pMap.Add("Request", typeof(ALRINO.RTML23.Request));
            pMap.Add("RTML", typeof(ALRINO.RTML23.RTML));
            pMap.Add("Schedule", typeof(ALRINO.RTML23.Schedule));
            pMap.Add("Target", typeof(ALRINO.RTML23.Target));
            pMap.Add("Target_Choice", typeof(ALRINO.RTML23.TargetType));
            pMap.Add("TimeRange", typeof(ALRINO.RTML23.TimeRange));
            // The empty key stands for elements with no namespace URI. It matches the "" that each
            // class below returns from Namespace and TargetNamespace.
            _nsMap.Add("", pMap);
        }
        public static XmlObjectBase FromXml(string xmlIn)
        {
            return FromXml(xmlIn, SerializationContext.Default);
        }
        public static XmlObjectBase FromXml(string xmlIn, SerializationContext context)
        {
            // Parses the whole string into a document and passes only its DocumentElement on, so
            // the root element decides which class is created. Parse errors from LoadXmlDocument
            // are not caught here and reach the caller.
            return FromXmlElement(XmlObjectBase.LoadXmlDocument(xmlIn, context).DocumentElement, context);
        }
        public static XmlObjectBase FromXmlFile(string FileName)
        {
            return FromXmlFile(FileName, SerializationContext.Default);
        }
        public static XmlObjectBase FromXmlFile(string FileName, SerializationContext context)
        {
            // FileMode.Open throws if the file is missing, and FileShare.Read still lets other
            // readers open it. The using block closes the stream when loading ends, whether by
            // return or by exception.
            using (System.IO.Stream r = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read)) { return FromXmlStream(r, context); }
        }
        public static XmlObjectBase FromXmlStream(Stream stream)
        {
            return FromXmlStream(stream, SerializationContext.Default);
        }
        public static XmlObjectBase FromXmlStream(Stream stream, SerializationContext context)
        {
            // The stream is not closed or disposed here; the caller keeps ownership of it. Only
            // FromXmlFile closes the stream it opens.
            return FromXmlElement(XmlObjectBase.LoadXmlDocument(stream, context).DocumentElement, context);
        }
        public static XmlObjectBase FromXmlElement(XmlElement xmlParent)
        {
            return FromXmlElement(xmlParent, SerializationContext.Default);
        }
        public static XmlObjectBase FromXmlElement(XmlElement xmlParent, SerializationContext context)
        {
            string sElementType, sElementNS;
            // GetElementType decides the source of the name. When it returns "", the element's own
            // LocalName and NamespaceURI are used, so a root <RTML> with no namespace yields
            // ("RTML", ""), a pair the static constructor registered. A non-empty result takes
            // priority over the element name, paired with GetElementTypeNamespaceUri.
            if ((ClassFactoryHelper.GetElementType(xmlParent) == "")) {
                sElementType = xmlParent.LocalName;
                sElementNS = xmlParent.NamespaceURI;
            }
            else {
                sElementType = ClassFactoryHelper.GetElementType(xmlParent);
                sElementNS = ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent);
            }
            // CreateObject receives the whole two-level map plus the chosen name and namespace. A
            // null result means no class was found and becomes an LtException naming both parts,
            // so callers never get null back.
            XmlObjectBase xobj = ClassFactoryHelper.CreateObject(_nsMap, sElementType, sElementNS, context);
            if ((object)xobj == null) {
                throw new LtException(string.Format("Failed load the element {0}:{1}. No appropriate class exists to load the data into. Ensure that the XML document complies with the schema.", sElementType, sElementNS));
            }

            // Only after a class is chosen does the new object read its own children and
            // attributes from xmlParent. Errors in that content therefore come from this call, not
            // from the lookup.
            xobj.FromXmlElement(xmlParent, context);
            return xobj;
        }
    }
    /// <summary>
    /// A sequence of two mandatory float elements, Minimum then Maximum. Being mandatory, they have
    /// no IsValid flags and read 0 until set or loaded.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "AirmassRange", "", true, false, false)]
    public class AirmassRange : XmlCommonBase
    {
        protected float m_Minimum;
        protected float m_Maximum;
        public AirmassRange()
        {
            _elementName = "AirmassRange";
            Init();
        }
        /// <summary>
        /// Lets the same content be read or written under another element name. Clone passes
        /// _elementName back through this constructor so the copy keeps it.
        /// </summary>
        public AirmassRange(string elementName)
        {
            _elementName = elementName;
        Init();
        }
        /// <summary>
        /// Called from both constructors, so every new instance starts with both bounds at 0,
        /// whatever element name it uses.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Minimum = 0;
            m_Maximum = 0;
        }
        public override object Clone()
        {
            AirmassRange retVal = new AirmassRange(_elementName);
            retVal.m_Minimum = this.m_Minimum;
            retVal.m_Maximum = this.m_Maximum;
            return retVal;
        }
        protected override string TargetNamespace
        {
            get { return ""; }
        }
        /// <summary>
        /// Index 0 here and 1 in Maximum follow the order of the two properties and are the numbers
        /// passed to CheckElementRestriction. The "1.0" in this attribute sits among the
        /// restriction arguments.
        /// </summary>
        [ElementInfoSeqPrimMnd("Minimum", "", null, LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "1.0", "", "", "", -1, -1, -1, null)] 
        public float Minimum
        { 
            get
            {
                return m_Minimum;
            } 
            set
            {
                // The check runs before the assignment, so if it throws for a rejected value,
                // m_Minimum keeps its previous value.
                CheckElementRestriction(0, value);
                m_Minimum = value;
            } 
        }
        [ElementInfoSeqPrimMnd("Maximum", "", null, LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "1.0", "", "", "", -1, -1, -1, null)] 
        public float Maximum
        { 
            get
            {
                return m_Maximum;
            } 
            set
            {
                CheckElementRestriction(1, value);
                m_Maximum = value;
            } 
        }
        /// <summary>
        /// Namespace and TargetNamespace both return "", the same empty namespace under which
        /// ClassFactory registers these classes.
        /// </summary>
        public override string Namespace
        {
            get
            {
                return "";
            }
        }
        public override XmlObjectBase GetBase()
        {
            return (XmlObjectBase)this;
        }
    }
    /// <summary>
    /// Holds the mandatory string elements User and Email, followed by an optional Organization
    /// tracked by m_IsValidOrganization.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Contact", "", true, false, false)]
    public class Contact : XmlCommonBase
    {
        protected string m_User;
        protected string m_Email;
        protected bool m_IsValidOrganization;
        protected string m_Organization;
        public Contact()
        {
            _elementName = "Contact";
            Init();
        }
        public Contact(string elementName)
        {
            _elementName = elementName;
        Init();
        }
        /// <summary>
        /// Strings start as "" rather than null, so User and Email read as empty before anything is
        /// set or loaded.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_User = "";
            m_Email = "";
            m_Organization = "";
            m_IsValidOrganization = false;
        }
        public override object Clone()
        {
            Contact retVal = new Contact(_elementName);
            retVal.m_User = this.m_User;
            retVal.m_Email = this.m_Email;
            retVal.m_Organization = this.m_Organization;
            retVal.m_IsValidOrganization = this.m_IsValidOrganization;
            return retVal;
        }
        protected override string TargetNamespace
        {
            get { return ""; }
        }
        [ElementInfoSeqPrimMnd("User", "", null, LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)] 
        public string User
        { 
            get
            {
                return m_User;
            } 
            set
            {
                // The value passes through WhitespaceUtils.Preserve before it is stored. Preserve
                // is the rule named in the property's attribute, and Email does the same.
                value = WhitespaceUtils.Preserve(value);
                m_User = value;
            } 
        }
        [ElementInfoSeqPrimMnd("Email", "", null, LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)] 
        public string Email
        { 
            get
            {
                return m_Email;
            } 
            set
            {
                value = WhitespaceUtils.Preserve(value);
                m_Email = value;
            } 
        }
        /// <summary>
        /// IsValidOrganization, named in the attribute, is the flag that records whether this
        /// optional element is present.
        /// </summary>
        [ElementInfoSeqPrimOpt("Organization", "", "IsValidOrganization", null, LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)] 
        public string Organization
        { 
            get
            {
                // Reading an absent optional value throws LtInvalidStateException instead of
                // returning the "" placeholder, so callers should test IsValidOrganization first.
                if (!m_IsValidOrganization)
                {
                    throw new LtInvalidStateException("The Property Organization is not valid. Set OrganizationValid = true");
                }
                return m_Organization;
            } 
            set
            {
                value = WhitespaceUtils.Preserve(value);
                // Assigning any value, "" included, marks the element present.
                m_IsValidOrganization = true;
                m_Organization = value;
            } 
        }
        public bool IsValidOrganization
        {
            get { return m_IsValidOrganization; }
            // Only a real change of the flag has an effect, and it always resets m_Organization to
            // "". For example, setting it true on a new Contact makes Organization read "", and
            // setting it false after Organization = "x" discards "x". Setting the flag to its
            // current value leaves the text alone.
            set
            {
                if (value != m_IsValidOrganization)
                {
                    m_Organization = "";
                    m_IsValidOrganization = value;
                }
            }
        }
        public override string Namespace
        {
            get
            {
                return "";
            }
        }
        public override XmlObjectBase GetBase()
        {
            return (XmlObjectBase)this;
        }
    }
    /// <summary>
    /// Holds mandatory RightAscension and Declination doubles and an optional DateTime. m_DateTime
    /// always holds an object, even while IsValidDateTime is false.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Coordinates", "", true, false, false)]
    public class Coordinates : XmlCommonBase
    {
        protected double m_RightAscension;
        protected double m_Declination;
        protected bool m_IsValidDateTime;
        protected LiquidTechnologies.Runtime.Net35.XmlDateTime m_DateTime;
        public Coordinates()
        {
            _elementName = "Coordinates";
            Init();
        }
        public Coordinates(string elementName)
        {
            _elementName = elementName;
        Init();
        }
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_RightAscension = 0;
            m_Declination = 0;
            // Created with DateType.DateTime. The DateTime setter reuses this object's Type, so
            // every value written later keeps that date type.
            m_DateTime = new LiquidTechnologies.Runtime.Net35.XmlDateTime(LiquidTechnologies.Runtime.Net35.XmlDateTime.DateType.DateTime);
            m_IsValidDateTime = false;
        }
        public override object Clone()
        {
            Coordinates retVal = new Coordinates(_elementName);
            retVal.m_RightAscension = this.m_RightAscension;
            retVal.m_Declination = this.m_Declination;
            // Calls Clone on the XmlDateTime rather than sharing the reference. The DateTime
            // setter writes into the existing m_DateTime object instead of replacing it, so a copy
            // needs its own object.
            retVal.m_DateTime = (LiquidTechnologies.Runtime.Net35.XmlDateTime)this.m_DateTime.Clone();
            retVal.m_IsValidDateTime = this.m_IsValidDateTime;
            return retVal;
        }
        protected override string TargetNamespace
        {
            get { return ""; }
        }
        /// <summary>
        /// The "0.0" and "360.0" in this attribute are restriction arguments checked through
        /// CheckElementRestriction with index 0. Declination uses index 1 with "-90.0" and "90.0".
        /// </summary>
        [ElementInfoSeqPrimMnd("RightAscension", "", null, LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0.0", "", "", "360.0", -1, -1, -1, null)] 
        public double RightAscension
        { 
            get
            {
                return m_RightAscension;
            } 
            set
            {
                // If the check throws, m_RightAscension is left unchanged because the assignment
                // comes after it. The same order holds for Declination.
                CheckElementRestriction(0, value);
                m_RightAscension = value;
            } 
        }
        [ElementInfoSeqPrimMnd("Declination", "", null, LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "-90.0", "90.0", "", "", -1, -1, -1, null)] 
        public double Declination
        { 
            get
            {
                return m_Declination;
            } 
            set
            {
                CheckElementRestriction(1, value);
                m_Declination = value;
            } 
        }
        [ElementInfoSeqPrimOpt("DateTime", "", "IsValidDateTime", null, LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_dateTime, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)] 
        public LiquidTechnologies.Runtime.Net35.XmlDateTime DateTime
        { 
            get
            {
                // An absent DateTime throws rather than returning the empty placeholder object
                // created in Init.
                if (!m_IsValidDateTime)
                {
                    throw new LtInvalidStateException("The Property DateTime is not valid. Set DateTimeValid = true");
                }
                return m_DateTime;
            } 
            set
            {
                m_IsValidDateTime = true;
                // The passed object is not stored. Its value is written into the existing
                // m_DateTime with m_DateTime's own Type, so the field keeps pointing at the object
                // Init or IsValidDateTime created.
                m_DateTime.SetDateTime(value, m_DateTime.Type);
            } 
        }
        public bool IsValidDateTime
        {
            get { return m_IsValidDateTime; }
            set
            {
                // On a change of flag, m_DateTime is replaced by a new empty XmlDateTime. An
                // object obtained earlier from the getter is then no longer the one this instance
                // holds.
                if (value != m_IsValidDateTime)
                {
                    m_DateTime = new LiquidTechnologies.Runtime.Net35.XmlDateTime(LiquidTechnologies.Runtime.Net35.XmlDateTime.DateType.DateTime);
                    m_IsValidDateTime = value;
                }
            }
        }
        public override string Namespace
        {
            get
            {
                return "";
            }
        }
        public override XmlObjectBase GetBase()
        {
            return (XmlObjectBase)this;
        }
    }
    /// <summary>
    /// An element with seven optional boolean attributes (crPix, dark, dome, fixPix, flat, fringe,
    /// zero) plus text content in _primitiveValue.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Correction", "", true, false, false)]
    public class Correction : XmlCommonBase
    {
        /// <summary>
        /// Each attribute uses a pair of fields: m_IsValidX says whether the attribute is present,
        /// and m_X holds its value. In the shown code m_X is false whenever its flag is false,
        /// because Init, and any flag change, reset it.
        /// </summary>
        protected bool m_IsValidCrPix;
        protected bool m_CrPix;
        protected bool m_IsValidDark;
        protected bool m_Dark;
        protected bool m_IsValidDome;
        protected bool m_Dome;
        protected bool m_IsValidFixPix;
        protected bool m_FixPix;
        protected bool m_IsValidFlat;
        protected bool m_Flat;
        protected bool m_IsValidFringe;
        protected bool m_Fringe;
        protected bool m_IsValidZero;
        protected bool m_Zero;
        /// <summary>
        /// The element's text content. It has no presence flag, and "" is its unset state.
        /// </summary>
        protected string _primitiveValue;
        public Correction()
        {
            _elementName = "Correction";
            Init();
        }
        public Correction(string elementName)
        {
            _elementName = elementName;
        Init();
        }
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_CrPix = false;
            m_IsValidCrPix = false;
            m_Dark = false;
            m_IsValidDark = false;
            m_Dome = false;
            m_IsValidDome = false;
            m_FixPix = false;
            m_IsValidFixPix = false;
            m_Flat = false;
            m_IsValidFlat = false;
            m_Fringe = false;
            m_IsValidFringe = false;
            m_Zero = false;
            m_IsValidZero = false;
            _primitiveValue = "";

        }
        /// <summary>
        /// Copies all fourteen flag and value fields plus the text. Nothing here is a reference
        /// type that needs cloning, so a plain field copy is complete.
        /// </summary>
        public override object Clone()
        {
            Correction retVal = new Correction(_elementName);
            retVal.m_CrPix = this.m_CrPix;
            retVal.m_IsValidCrPix = this.m_IsValidCrPix;
            retVal.m_Dark = this.m_Dark;
            retVal.m_IsValidDark = this.m_IsValidDark;
            retVal.m_Dome = this.m_Dome;
            retVal.m_IsValidDome = this.m_IsValidDome;
            retVal.m_FixPix = this.m_FixPix;
            retVal.m_IsValidFixPix = this.m_IsValidFixPix;
            retVal.m_Flat = this.m_Flat;
            retVal.m_IsValidFlat = this.m_IsValidFlat;
            retVal.m_Fringe = this.m_Fringe;
            retVal.m_IsValidFringe = this.m_IsValidFringe;
            retVal.m_Zero = this.m_Zero;
            retVal.m_IsValidZero = this.m_IsValidZero;
            retVal._primitiveValue = this._primitiveValue;
            return retVal;
        }
        protected override string TargetNamespace
        {
            get { return ""; }
        }
        [AttributeInfoPrimitive("crPix", "", "IsValidCrPix", LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public bool CrPix
        {
            get
            { 
                // An absent attribute throws LtInvalidStateException instead of returning false,
                // which keeps "absent" apart from "present and false". The six other attribute
                // getters work the same way.
                if (!m_IsValidCrPix)
                {
                    throw new LtInvalidStateException("The Property crPix is not valid. Set crPixValid = true");
                }
                return m_CrPix;
            } 
            set
            {
                // Any assignment, false included, makes the attribute present.
                m_IsValidCrPix = true;
                m_CrPix = value;
            } 
        }
        public bool IsValidCrPix
        {
            get{ return m_IsValidCrPix; }
            set
            {
                // Example: after CrPix = true, setting IsValidCrPix = false clears the value to
                // false. Setting it true again gives a present attribute whose value is false.
                if (value != m_IsValidCrPix)
                {
                    m_CrPix = false;
                    m_IsValidCrPix = value;
                }
            }
        }
        [AttributeInfoPrimitive("dark", "", "IsValidDark", LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public bool Dark
        {
            get
            { 
                if (!m_IsValidDark)
                {
                    throw new LtInvalidStateException("The Property dark is not valid. Set darkValid = true");
                }
                return m_Dark;
            } 
            set
            {
                m_IsValidDark = true;
                m_Dark = value;
            } 
        }
        public bool IsValidDark
        {
            get{ return m_IsValidDark; }
            set
            {
                if (value != m_IsValidDark)
                {
                    m_Dark = false;
                    m_IsValidDark = value;
                }
            }
        }
        [AttributeInfoPrimitive("dome", "", "IsValidDome", LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public bool Dome
        {
            get
            { 
                if (!m_IsValidDome)
                {
                    throw new LtInvalidStateException("The Property dome is not valid. Set domeValid = true");
                }
                return m_Dome;
            } 
            set
            {
                m_IsValidDome = true;
                m_Dome = value;
            } 
        }
        public bool IsValidDome
        {
            get{ return m_IsValidDome; }
            set
            {
                if (value != m_IsValidDome)
                {
                    m_Dome = false;
                    m_IsValidDome = value;
                }
            }
        }
        [AttributeInfoPrimitive("fixPix", "", "IsValidFixPix", LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public bool FixPix
        {
            get
            { 
                if (!m_IsValidFixPix)
                {
                    throw new LtInvalidStateException("The Property fixPix is not valid. Set fixPixValid = true");
                }
                return m_FixPix;
            } 
            set
            {
                m_IsValidFixPix = true;
                m_FixPix = value;
            } 
        }
        public bool IsValidFixPix
        {
            get{ return m_IsValidFixPix; }
            set
            {
                if (value != m_IsValidFixPix)
                {
                    m_FixPix = false;
                    m_IsValidFixPix = value;
                }
            }
        }
        [AttributeInfoPrimitive("flat", "", "IsValidFlat", LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public bool Flat
        {
            get
            { 
                if (!m_IsValidFlat)
                {
                    throw new LtInvalidStateException("The Property flat is not valid. Set flatValid = true");
                }
                return m_Flat;
            } 
            set
            {
                m_IsValidFlat = true;
                m_Flat = value;
            } 
        }
        public bool IsValidFlat
        {
            get{ return m_IsValidFlat; }
            set
            {
                if (value != m_IsValidFlat)
                {
                    m_Flat = false;
                    m_IsValidFlat = value;
                }
            }
        }
        [AttributeInfoPrimitive("fringe", "", "IsValidFringe", LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public bool Fringe
        {
            get
            { 
                if (!m_IsValidFringe)
                {
                    throw new LtInvalidStateException("The Property fringe is not valid. Set fringeValid = true");
                }
                return m_Fringe;
            } 
            set
            {
                m_IsValidFringe = true;
                m_Fringe = value;
            } 
        }
        public bool IsValidFringe
        {
            get{ return m_IsValidFringe; }
            set
            {
                if (value != m_IsValidFringe)
                {
                    m_Fringe = false;
                    m_IsValidFringe = value;
                }
            }
        }
        [AttributeInfoPrimitive("zero", "", "IsValidZero", LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public bool Zero
        {
            get
            { 
                if (!m_IsValidZero)
                {
                    throw new LtInvalidStateException("The Property zero is not valid. Set zeroValid = true");
                }
                return m_Zero;
            } 
            set
            {
                m_IsValidZero = true;
                m_Zero = value;
            } 
        }
        public bool IsValidZero
        {
            get{ return m_IsValidZero; }
            set
            {
                if (value != m_IsValidZero)
                {
                    m_Zero = false;
                    m_IsValidZero = value;
                }
            }
        }
        /// <summary>
        /// Unlike the attributes, the text has no IsValid flag, so its getter never throws.
        /// </summary>
        [PrimitiveValueInfoAttribute((LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_string), null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
        public string PrimitiveValue
        { 
            get
            {
                return _primitiveValue;
            } 
            set
            {
                // Collapse is applied on every set, matching the Collapse rule in the attribute.
                // The stored text can therefore differ from the string that was assigned.
                value = WhitespaceUtils.Collapse(value);
                _primitiveValue = value;
            } 
        }
        public override string Namespace
        {
            get
            {
                return "";
            }
        }
        public override XmlObjectBase GetBase()
        {
            return (XmlObjectBase)this;
        }
    }
    /// <summary>
    /// A choice group between a float Dither and a nested Offset. _validElement names the
    /// alternative picked through the setters.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "Picture_ChoiceA", "", false, false, false)]
    public class ExposureOption : XmlCommonBase
    {
        protected bool m_IsValidDither;
        protected float m_Dither;
        protected Offset m_Offset;
        /// <summary>
        /// Holds "Dither" or "Offset" for the chosen alternative, or "" when none is chosen. It is
        /// read through ChoiceSelectedElement.
        /// </summary>
        protected string _validElement;
        public ExposureOption()
        {
            _elementName = "Picture_ChoiceA";
            Init();
        }
        public ExposureOption(string elementName)
        {
            _elementName = elementName;
        Init();
        }
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Dither = 0;
            m_IsValidDither = false;
            m_Offset = null;
            _validElement = "";
        }
        /// <summary>
        /// Clears every alternative and then records the new selection. Each alternative's setter
        /// calls it before storing, so after any setter runs, at most one of Dither and Offset
        /// holds a value.
        /// </summary>
        protected void ClearChoice(string selectedElement)
        {
            m_Dither = 0;
            m_IsValidDither = false;
            m_Offset = null;
            _validElement = selectedElement;
        }
        public override object Clone()
        {
            ExposureOption retVal = new ExposureOption(_elementName);
            retVal.m_Dither = this.m_Dither;
            retVal.m_IsValidDither = this.m_IsValidDither;
            // The nested Offset is copied through its own Clone when present, and stays null in
            // the copy when absent.
            retVal.m_Offset = null;
            if ((object)m_Offset != null) {
                retVal.m_Offset = (Offset)m_Offset.Clone();
            }
            retVal._validElement = this._validElement;
            return retVal;
        }
        protected override string TargetNamespace
        {
            get { return ""; }
        }
        [ElementInfoChoicePrimOpt("Dither", "", "IsValidDither", null, LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "0.0", "", -1, -1, -1, null)] 
        public float Dither
        { 
            get
            {
                if (!m_IsValidDither)
                {
                    throw new LtInvalidStateException("The Property Dither is not valid. Set DitherValid = true");
                }
                return m_Dither;
            } 
            set
            {
                // The restriction check runs before ClearChoice, so a rejected value leaves the
                // current alternative, such as an Offset, in place. An accepted one replaces it.
                // Example: with Offset set, Dither = 2 leaves ChoiceSelectedElement "Dither",
                // Offset null and IsValidDither true.
                CheckElementRestriction(0, value);
                ClearChoice(@"Dither");
                m_IsValidDither = true;
                m_Dither = value;
            } 
        }
        public bool IsValidDither
        {
            get { return m_IsValidDither; }
            set
            {
                // Changes only Dither's flag and value. _validElement and m_Offset are not touched
                // here.
                if (value != m_IsValidDither)
                {
                    m_Dither = 0;
                    m_IsValidDither = value;
                }
            }
        }
        [ElementInfoChoiceClsOpt("Picture_ChoiceA_Seq", "", XmlObjectBase.XmlElementType.PseudoElement, typeof(ALRINO.RTML23.Offset))]
        public ALRINO.RTML23.Offset Offset
        { 
            get
            {
                return m_Offset;
            } 
            set
            {
                // Setting null clears both alternatives and leaves "" as the selection. Any other
                // value selects "Offset" and drops Dither. The object is stored as given, not
                // cloned.
                ClearChoice((object)value == null ? "" : @"Offset");
                if ((object)value == null)
                {
                    m_Offset = null;
                    return;
                }
                m_Offset = value;
            } 
        }
        /// <summary>
        /// Tells which alternative was chosen without calling a getter that could throw.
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
            get
            {
                return "";
            }
        }
        public override XmlObjectBase GetBase()
        {
            return (XmlObjectBase)this;
        }
    }
    /// <summary>
    /// A choice group between ExposureTime and LimitingMagnitude, both optional floats. Setting
    /// either one clears the other.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "Picture_Choice", "", false, false, false)]
    public class ExposureSpec : XmlCommonBase
    {
        protected bool m_IsValidExposureTime;
        protected float m_ExposureTime;
        protected bool m_IsValidLimitingMagnitude;
        protected float m_LimitingMagnitude;
        protected string _validElement;
        public ExposureSpec()
        {
            _elementName = "Picture_Choice";
            Init();
        }
        public ExposureSpec(string elementName)
        {
            _elementName = elementName;
        Init();
        }
        /// <summary>
        /// Resets the same fields as ClearChoice, except that the selection becomes "" instead of
        /// an element name.
        /// </summary>
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            m_ExposureTime = 0;
            m_IsValidExposureTime = false;
            m_LimitingMagnitude = 0;
            m_IsValidLimitingMagnitude = false;
            _validElement = "";
        }
        protected void ClearChoice(string selectedElement)
        {
            m_ExposureTime = 0;
            m_IsValidExposureTime = false;
            m_LimitingMagnitude = 0;
            m_IsValidLimitingMagnitude = false;
            _validElement = selectedElement;
        }
        public override object Clone()
        {
            // Copies both alternatives and the selection. There is no nested object here, so a
            // field copy is complete.
            ExposureSpec retVal = new ExposureSpec(_elementName);
            retVal.m_ExposureTime = this.m_ExposureTime;
            retVal.m_IsValidExposureTime = this.m_IsValidExposureTime;
            retVal.m_LimitingMagnitude = this.m_LimitingMagnitude;
            retVal.m_IsValidLimitingMagnitude = this.m_IsValidLimitingMagnitude;
            retVal._validElement = this._validElement;
            return retVal;
        }
        protected override string TargetNamespace
        {
            get { return ""; }
        }
        [ElementInfoChoicePrimOpt("ExposureTime", "", "IsValidExposureTime", null, LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0.0", "", "", "", -1, -1, -1, null)] 
        public float ExposureTime
        { 
            get
            {
                if (!m_IsValidExposureTime)
                {
                    throw new LtInvalidStateException("The Property ExposureTime is not valid. Set ExposureTimeValid = true");
                }
                return m_ExposureTime;
            } 
            set
            {
                // The check runs before ClearChoice, so a rejected ExposureTime keeps any
                // LimitingMagnitude set earlier. The attribute's "0.0" is one of this check's
                // restriction arguments.
                CheckElementRestriction(0, value);
                ClearChoice(@"ExposureTime");
                m_IsValidExposureTime = true;
                m_ExposureTime = value;
            } 
        }
        public bool IsValidExposureTime
        {
            get { return m_IsValidExposureTime; }
            set
            {
                if (value != m_IsValidExposureTime)
                {
                    m_ExposureTime = 0;
                    m_IsValidExposureTime = value;
                }
            }
        }
        [ElementInfoChoicePrimOpt("LimitingMagnitude", "", "IsValidLimitingMagnitude", null, LiquidTechnologies.Runtime.Net35.Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)] 
        public float LimitingMagnitude
        { 
            get
            {
                if (!m_IsValidLimitingMagnitude)
                {
                    throw new LtInvalidStateException("The Property LimitingMagnitude is not valid. Set LimitingMagnitudeValid = true");
                }
                return m_LimitingMagnitude;
            } 
            set
            {
                // There is no restriction check here, and ClearChoice runs first. Example:
                // ExposureTime = 30 and then LimitingMagnitude = 18 gives ChoiceSelectedElement
                // "LimitingMagnitude", IsValidExposureTime false and ExposureTime throwing when
                // read.
                ClearChoice(@"LimitingMagnitude");
                m_IsValidLimitingMagnitude = true;
                m_LimitingMagnitude = value;
            } 
        }
        public bool IsValidLimitingMagnitude
        {
            get { return m_IsValidLimitingMagnitude; }
            set
            {
                // Like the other IsValid setters, this acts only on a change. It resets the value
                // to 0 and leaves _validElement as it was.
                if (value != m_IsValidLimitingMagnitude)
                {
                    m_LimitingMagnitude = 0;
                    m_IsValidLimitingMagnitude = value;
                }
            }
        }
        /// <summary>
        /// Returns "ExposureTime", "LimitingMagnitude" or "", according to the last setter or
        /// ClearChoice call.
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
            get
            {
                return "";
            }
        }
        public override XmlObjectBase GetBase()
        {
            return (XmlObjectBase)this;
        }
    }
}
