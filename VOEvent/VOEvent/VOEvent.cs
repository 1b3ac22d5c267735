/*
 * Maps three VOEvent XML structures onto objects: CoordinateSystem carries only attributes,
 * Citations_Group holds at most one of three child objects, and Why combines attributes, optional
 * text children, a list of Inference children and optional Description and Reference children.
 * Each optional value is a field paired with an IsValid flag. A getter throws
 * LtInvalidStateException while its flag is false, and a setter stores the value and raises the
 * flag. Writing a flag property resets its value to the default whenever the flag changes. Init
 * returns an instance to its defaults, and Clone first builds a new instance through the
 * element-name constructor, which runs Init, then overwrites its fields from the source.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.W3C.Schema.xlink;

#pragma warning disable 1591 // Ignore "Missing XML Comment" warning

namespace ALRINO.Scheduler.VOEvent
{
#region XmlObjectBase classes
    /// <summary>
    /// Element "CoordinateSystem" in the VOEvent namespace, made up only of attributes, with no
    /// child objects. Each attribute follows the value-plus-flag pattern, so a cleared flag means
    /// the attribute is absent rather than empty.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Element, XmlObjectBase.XmlElementType.Complex, "CoordinateSystem", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, default(Conversions.ConversionType), null, false)]
    public class CoordinateSystem : ALRINO.Scheduler.VOEventParser.XmlCommonBase
    {
        /// <summary>
        /// Each m_IsValidX flag says whether the matching m_X holds a real value. While a flag is
        /// false, the public property for that value throws instead of returning the empty default.
        /// </summary>
        protected Boolean m_IsValidId;
        protected String m_Id;
        protected Boolean m_IsValidIdref;
        protected String m_Idref;
        protected Boolean m_IsValidUcd;
        protected String m_Ucd;
        /// <summary>
        /// Unlike the string attributes, type starts out valid: Init sets it to Simple with its
        /// flag true, so a fresh instance already has a type value.
        /// </summary>
        protected W3C.Schema.xlink.Enumerations.Type m_Type;
        protected Boolean m_IsValidType;
        protected Boolean m_IsValidHref;
        protected String m_Href;
        protected Boolean m_IsValidID_type;
        protected String m_ID_type;
        protected Boolean m_IsValidIDREF_type;
        protected String m_IDREF_type;


        /// <summary>
        /// The parameterless constructor names the element "CoordinateSystem". The other
        /// constructor takes any name, and Clone uses it to keep the source's element name.
        /// </summary>
        public CoordinateSystem()
        {
            _elementName = "CoordinateSystem";
            Init();
        }

        public CoordinateSystem(String elementName)
        {
            _elementName = elementName;
            Init();
        }

        /// <summary>
        /// Resets every attribute to "" and marks it absent, except type, which becomes Simple and
        /// stays valid. It also writes 0 to the static Registration.iRegistrationIndicator, so
        /// every construction of this class resets that shared value.
        /// </summary>
        protected override void Init()
        {
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator=0;
            m_Id = "";
            m_IsValidId = false;
            m_Idref = "";
            m_IsValidIdref = false;
            m_Ucd = "";
            m_IsValidUcd = false;
            m_Type=W3C.Schema.xlink.Enumerations.Type.Simple;
            m_IsValidType = true;
            m_Href = "";
            m_IsValidHref = false;
            m_ID_type = "";
            m_IsValidID_type = false;
            m_IDREF_type = "";
            m_IsValidIDREF_type = false;
        }

        /// <summary>
        /// The constructor has already run Init, and each field is then overwritten, so the clone
        /// matches the source flag for flag. An attribute absent in the source stays absent in the
        /// copy.
        /// </summary>
        public override Object Clone()
        {
            CoordinateSystem cloneObject = new CoordinateSystem(_elementName);
            cloneObject.m_Id = m_Id;
            cloneObject.m_IsValidId = m_IsValidId;
            cloneObject.m_Idref = m_Idref;
            cloneObject.m_IsValidIdref = m_IsValidIdref;
            cloneObject.m_Ucd = m_Ucd;
            cloneObject.m_IsValidUcd = m_IsValidUcd;
            cloneObject.m_Type = m_Type;
            cloneObject.m_IsValidType = m_IsValidType;
            cloneObject.m_Href = m_Href;
            cloneObject.m_IsValidHref = m_IsValidHref;
            cloneObject.m_ID_type = m_ID_type;
            cloneObject.m_IsValidID_type = m_IsValidID_type;
            cloneObject.m_IDREF_type = m_IDREF_type;
            cloneObject.m_IsValidIDREF_type = m_IsValidIDREF_type;
            return cloneObject;
        }

        protected override string TargetNamespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }}

        /// <summary>
        /// id is a collapsed string attribute with no namespace, and its validity is reported
        /// through IsValidId.
        /// </summary>
        [AttributeInfoPrimitive("id", "", "IsValidId", Conversions.ConversionType.LiteralType_String, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public String Id
        {
            // Reading id before it has been set, or after IsValidId was set to false, throws.
            // Callers should test IsValidId first.
            get {
                if ( !m_IsValidId )
                    throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
                return m_Id;
            }
            // The value is whitespace-collapsed before it is stored, under the XML Schema collapse
            // rule: "  a   b " is stored as "a b". Any assignment, even "", marks the attribute
            // present.
            set {
                value = WhitespaceUtils.Collapse(value);
                m_IsValidId = true;
                m_Id  = value;
            }
        }

        /// <summary> 
        /// Validity flag for attribute id
        /// </summary>
        public Boolean IsValidId
        {
            get
            {
                return m_IsValidId;
            }

            // Acts only when the flag actually changes. It goes through the Id setter, which
            // stores "" and raises the flag, and then it writes the requested flag. So setting
            // false wipes the stored id, while setting true makes id present with an empty value.
            // Setting the flag to its current value leaves the stored id alone.
            set
            {
                if (value != m_IsValidId)
                {
                    Id = "";
                    m_IsValidId = value;
                }
            }
        }

        /// <summary>
        /// idref behaves exactly like id: it is collapsed on write, throws on read while invalid,
        /// and is reset to "" when IsValidIdref changes.
        /// </summary>
        [AttributeInfoPrimitive("idref", "", "IsValidIdref", Conversions.ConversionType.LiteralType_String, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public String Idref
        {
            get {
                if ( !m_IsValidIdref )
                    throw new LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
                return m_Idref;
            }
            set {
                value = WhitespaceUtils.Collapse(value);
                m_IsValidIdref = true;
                m_Idref  = value;
            }
        }

        /// <summary> 
        /// Validity flag for attribute idref
        /// </summary>
        public Boolean IsValidIdref
        {
            get
            {
                return m_IsValidIdref;
            }

            set
            {
                if (value != m_IsValidIdref)
                {
                    Idref = "";
                    m_IsValidIdref = value;
                }
            }
        }

        /// <summary>
        /// ucd uses the preserve rule, so spaces, tabs and newlines are stored exactly as given,
        /// unlike the collapsed id, idref and href.
        /// </summary>
        [AttributeInfoPrimitive("ucd", "", "IsValidUcd", Conversions.ConversionType.LiteralType_String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
        public String Ucd
        {
            get {
                if ( !m_IsValidUcd )
                    throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
                return m_Ucd;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidUcd = true;
                m_Ucd  = value;
            }
        }

        /// <summary> 
        /// Validity flag for attribute ucd
        /// </summary>
        public Boolean IsValidUcd
        {
            get
            {
                return m_IsValidUcd;
            }

            set
            {
                if (value != m_IsValidUcd)
                {
                    Ucd = "";
                    m_IsValidUcd = value;
                }
            }
        }

        /// <summary>
        /// type lives in the xlink namespace. It is converted to and from text through
        /// TypeFromString and TypeToString on the xlink Enumerations class, and "simple" is given
        /// as its default.
        /// </summary>
        [AttributeInfoEnum("type", "http://www.w3.org/1999/xlink", "IsValidType", typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", "simple")]
        public W3C.Schema.xlink.Enumerations.Type Type
        {
            get {
                if ( !m_IsValidType )
                    throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");
                return m_Type;
            }
            // No normalisation takes place here, since the value is already an enum; assigning it
            // marks type as valid.
            set {
                m_Type = value;
                m_IsValidType = true;
            }
        }

        /// <summary> 
        /// Validity flag for attribute type
        /// </summary>
        public Boolean IsValidType
        {
            get
            {
                return m_IsValidType;
            }

            // A changed flag first resets type to Simple. Clearing the flag therefore leaves
            // m_Type at Simple while reads throw.
            set
            {
                if (value != m_IsValidType)
                {
                    Type = W3C.Schema.xlink.Enumerations.Type.Simple;
                    m_IsValidType = value;
                }
            }
        }

        /// <summary>
        /// href is also in the xlink namespace and is collapsed like id. Its reset value is "".
        /// </summary>
        [AttributeInfoPrimitive("href", "http://www.w3.org/1999/xlink", "IsValidHref", Conversions.ConversionType.LiteralType_String, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public String Href
        {
            get {
                if ( !m_IsValidHref )
                    throw new LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
                return m_Href;
            }
            set {
                value = WhitespaceUtils.Collapse(value);
                m_IsValidHref = true;
                m_Href  = value;
            }
        }

        /// <summary> 
        /// Validity flag for attribute href
        /// </summary>
        public Boolean IsValidHref
        {
            get
            {
                return m_IsValidHref;
            }

            set
            {
                if (value != m_IsValidHref)
                {
                    Href = "";
                    m_IsValidHref = value;
                }
            }
        }

        /// <summary>
        /// ID_type keeps its whitespace as given. Its flag reset follows the same pattern as the
        /// other string attributes.
        /// </summary>
        [AttributeInfoPrimitive("ID_type", "", "IsValidID_type", Conversions.ConversionType.LiteralType_String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
        public String ID_type
        {
            get {
                if ( !m_IsValidID_type )
                    throw new LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
                return m_ID_type;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidID_type = true;
                m_ID_type  = value;
            }
        }

        /// <summary> 
        /// Validity flag for attribute ID_type
        /// </summary>
        public Boolean IsValidID_type
        {
            get
            {
                return m_IsValidID_type;
            }

            set
            {
                if (value != m_IsValidID_type)
                {
                    ID_type = "";
                    m_IsValidID_type = value;
                }
            }
        }

        /// <summary>
        /// IDREF_type has the same preserve rule and flag behaviour as ID_type.
        /// </summary>
        [AttributeInfoPrimitive("IDREF_type", "", "IsValidIDREF_type", Conversions.ConversionType.LiteralType_String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
        public String IDREF_type
        {
            get {
                if ( !m_IsValidIDREF_type )
                    throw new LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
                return m_IDREF_type;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidIDREF_type = true;
                m_IDREF_type  = value;
            }
        }

        /// <summary> 
        /// Validity flag for attribute IDREF_type
        /// </summary>
        public Boolean IsValidIDREF_type
        {
            get
            {
                return m_IsValidIDREF_type;
            }

            set
            {
                if (value != m_IsValidIDREF_type)
                {
                    IDREF_type = "";
                    m_IsValidIDREF_type = value;
                }
            }
        }

		/// <summary>
		/// Returns the same URI as TargetNamespace.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "http://www.ivoa.net/xml/VOEvent/v1.1";
			}
		}
		/// <summary>
		/// Returns the instance itself as its XmlObjectBase.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase) this;
		}
    }
    /// <summary>
    /// A choice group marked as a pseudo element, not a named element in its own right. It holds at
    /// most one of EventIVORN, Description or Reference at any time, and records which one was
    /// chosen.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Pseudo, "Citations_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", false, false, default(Conversions.ConversionType), null, false)]
    public class Citations_Group : ALRINO.Scheduler.VOEventParser.XmlCommonBase
    {
        protected IVORN m_EventIVORN;
        protected Description m_Description;
        protected Reference m_Reference;
        /// <summary>
        /// Holds the name of the child currently selected ("EventIVORN", "Description" or
        /// "Reference"), or "" when none is selected.
        /// </summary>
        protected String _validElement;

        public Citations_Group()
        {
            _elementName = "Citations_Group";
            Init();
        }

        public Citations_Group(String elementName)
        {
            _elementName = elementName;
            Init();
        }

        /// <summary>
        /// Starts with no child set and no selection.
        /// </summary>
        protected override void Init()
        {
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator=0;
            m_EventIVORN = null;
            m_Description = null;
            m_Reference = null;
            _validElement = "";
        }

        /// <summary>
        /// Drops all three children and records the new selection. Every child setter calls it
        /// first, which keeps the choice exclusive: setting Description and then Reference leaves
        /// Description null and ChoiceSelectedElement equal to "Reference".
        /// </summary>
        protected void ClearChoice(String selectedElement) 
        {
            m_EventIVORN = null;
            m_Description = null;
            m_Reference = null;
            _validElement = selectedElement;
        }

        /// <summary>
        /// Clones whichever child is present and copies the selection name along with it.
        /// </summary>
        public override Object Clone()
        {
            Citations_Group cloneObject = new Citations_Group(_elementName);
            cloneObject.m_EventIVORN = null;
            if (m_EventIVORN != null)
                cloneObject.m_EventIVORN = (IVORN) m_EventIVORN.Clone();
            cloneObject.m_Description = null;
            if (m_Description != null)
                cloneObject.m_Description = (Description) m_Description.Clone();
            cloneObject.m_Reference = null;
            if (m_Reference != null)
                cloneObject.m_Reference = (Reference) m_Reference.Clone();
            cloneObject._validElement = _validElement;
            return cloneObject;
        }

        protected override string TargetNamespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }}

        [ElementInfoChoiceClsOpt("EventIVORN", "", XmlObjectBase.XmlElementType.Complex, typeof(IVORN))]
        public IVORN EventIVORN
        {
            get
            {
                return m_EventIVORN;
            }
            // Assigning null calls ClearChoice(""), which nulls all three children, not only
            // EventIVORN. A previously selected Description or Reference is therefore dropped too.
            set
            {
                ClearChoice( value == null ? "" : "EventIVORN");
                if ( value == null )
                {
                    m_EventIVORN = null;
                    return;
                }
                // Passes the child and the name "EventIVORN" to the base SetElementName before
                // storing the child. This ties the child to this choice slot.
                base.SetElementName( (XmlObjectBase) value, "EventIVORN");
                m_EventIVORN = value;
            }
        }
          
        [ElementInfoChoiceClsOpt("Description", "", XmlObjectBase.XmlElementType.Complex, typeof(Description))]
        public Description Description
        {
            get
            {
                return m_Description;
            }
            // Takes the same path as EventIVORN: the other two children are cleared, and
            // "Description" becomes the selection unless the value is null.
            set
            {
                ClearChoice( value == null ? "" : "Description");
                if ( value == null )
                {
                    m_Description = null;
                    return;
                }
                base.SetElementName( (XmlObjectBase) value, "Description");
                m_Description = value;
            }
        }
          
        [ElementInfoChoiceClsOpt("Reference", "", XmlObjectBase.XmlElementType.Complex, typeof(Reference))]
        public Reference Reference
        {
            get
            {
                return m_Reference;
            }
            // Takes the same path as EventIVORN: the other two children are cleared, and
            // "Reference" becomes the selection unless the value is null.
            set
            {
                ClearChoice( value == null ? "" : "Reference");
                if ( value == null )
                {
                    m_Reference = null;
                    return;
                }
                base.SetElementName( (XmlObjectBase) value, "Reference");
                m_Reference = value;
            }
        }
          
        /// <summary>
        /// Read-only: the selection changes only through the three child setters or Init. It reads
        /// "" after a null assignment.
        /// </summary>
        public String ChoiceSelectedElement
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
				return "http://www.ivoa.net/xml/VOEvent/v1.1";
			}
		}
		public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase) this;
		}
    }
    /// <summary>
    /// Element "Why", a sequence element. It has attributes importance and expires, optional Name
    /// and Concept text children, any collected Inference children, and optional Description and
    /// Reference children.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Complex, "Why", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, default(Conversions.ConversionType), null, false)]
    public class Why : ALRINO.Scheduler.VOEventParser.XmlCommonBase
    {
        protected Boolean m_IsValidImportance;
        protected Single m_Importance;
        protected Boolean m_IsValidExpires;
        protected XmlDateTime m_Expires;
        protected Boolean m_IsValidName;
        protected String m_Name;
        protected Boolean m_IsValidConcept;
        protected String m_Concept;
        /// <summary>
        /// Created in Init and never replaced, since the Inferences property has no setter. Callers
        /// change the list through the collection itself.
        /// </summary>
        protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inference> m_Inferences;
        protected Description m_Description;
        protected Reference m_Reference;


        public Why()
        {
            _elementName = "Why";
            Init();
        }

        public Why(String elementName)
        {
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator=0;
            // importance starts at 0.0 and marked absent, so reading it throws until it is set.
            m_Importance = 0.0F;
            m_IsValidImportance = false;
            // expires starts as a TimeInstant XmlDateTime marked absent. Later writes go into this
            // same object rather than replacing it.
            m_Expires = new XmlDateTime(XmlDateTime.DateType.TimeInstant);
            m_IsValidExpires = false;
            m_Name = "";
            m_IsValidName = false;
            m_Concept = "";
            m_IsValidConcept = false;
            // Calling Init to reset an existing Why builds a new empty collection, discarding any
            // Inference objects already added.
            m_Inferences = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inference> ("Inference", "", 0, -1, false);
            m_Description = null;
            m_Reference = null;
        }

        /// <summary>
        /// expires is cloned, and each Inference is cloned into the clone's own collection, which
        /// Init created in the constructor. Neither object therefore shares expires or Inference
        /// instances with the source.
        /// </summary>
        public override Object Clone()
        {
            Why cloneObject = new Why(_elementName);
            cloneObject.m_Importance = m_Importance;
            cloneObject.m_IsValidImportance = m_IsValidImportance;
            cloneObject.m_Expires = (XmlDateTime) m_Expires.Clone();
            cloneObject.m_IsValidExpires = m_IsValidExpires;
            cloneObject.m_Name = m_Name;
            cloneObject.m_IsValidName = m_IsValidName;
            cloneObject.m_Concept = m_Concept;
            cloneObject.m_IsValidConcept = m_IsValidConcept;
            foreach (Inference container in m_Inferences)
            {
                cloneObject.m_Inferences.Add((Inference) container.Clone() );
            }
            cloneObject.m_Description = null;
            if (m_Description != null)
                cloneObject.m_Description = (Description) m_Description.Clone();
            cloneObject.m_Reference = null;
            if (m_Reference != null)
                cloneObject.m_Reference = (Reference) m_Reference.Clone();
            return cloneObject;
        }

        protected override string TargetNamespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }}

        /// <summary>
        /// importance is a float attribute. Its setter has no whitespace step because the value is
        /// already numeric.
        /// </summary>
        [AttributeInfoPrimitive("importance", "", "IsValidImportance", Conversions.ConversionType.LiteralType_Float, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public Single Importance
        {
            get {
                if ( !m_IsValidImportance )
                    throw new LtInvalidStateException("The Property importance is not valid. Set importanceValid = true");
                return m_Importance;
            }
            set {
                m_IsValidImportance = true;
                m_Importance  = value;
            }
        }

        /// <summary> 
        /// Validity flag for attribute importance
        /// </summary>
        public Boolean IsValidImportance
        {
            get
            {
                return m_IsValidImportance;
            }

            // A flag change resets importance to 0.0F through the setter before writing the
            // requested flag.
            set
            {
                if (value != m_IsValidImportance)
                {
                    Importance = 0.0F;
                    m_IsValidImportance = value;
                }
            }
        }

        [AttributeInfoPrimitive("expires", "", "IsValidExpires", Conversions.ConversionType.LiteralType_Date, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public XmlDateTime Expires
        {
            get {
                if ( !m_IsValidExpires )
                    throw new LtInvalidStateException("The Property expires is not valid. Set expiresValid = true");
                return m_Expires;
            }
            // Marks expires present, then writes value into the existing m_Expires through
            // SetDateTime. It passes m_Expires.Type, so the stored object keeps the date type it
            // was created with.
            set {
                m_IsValidExpires = true;
                m_Expires.SetDateTime(value, m_Expires.Type);
            }
        }

        /// <summary> 
        /// Validity flag for attribute expires
        /// </summary>
        public Boolean IsValidExpires
        {
            get
            {
                return m_IsValidExpires;
            }

            // A flag change pushes a fresh TimeInstant value through the Expires setter, then
            // writes the requested flag.
            set
            {
                if (value != m_IsValidExpires)
                {
                    Expires = new XmlDateTime(XmlDateTime.DateType.TimeInstant);
                    m_IsValidExpires = value;
                }
            }
        }

        /// <summary>
        /// Name is an optional child element, not an attribute, and keeps its whitespace as given.
        /// Its flag works like the attribute flags.
        /// </summary>
        [ElementInfoSeqPrimOpt("Name", "", "IsValidName", null, Conversions.ConversionType.LiteralType_String, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public String Name
        {
            get {
                if ( !m_IsValidName )
                    throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
                return m_Name;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidName = true;
                m_Name  = value;
            }
        }

        /// <summary> 
        /// Validity flag for element Name
        /// </summary>
        public Boolean IsValidName
        {
            get
            {
                return m_IsValidName;
            }

            set
            {
                if (value != m_IsValidName)
                {
                    Name = "";
                    m_IsValidName = value;
                }
            }
        }

        /// <summary>
        /// Concept is an optional child element following the same preserve and flag rules as Name.
        /// </summary>
        [ElementInfoSeqPrimOpt("Concept", "", "IsValidConcept", null, Conversions.ConversionType.LiteralType_String, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public String Concept
        {
            get {
                if ( !m_IsValidConcept )
                    throw new LtInvalidStateException("The Property Concept is not valid. Set ConceptValid = true");
                return m_Concept;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidConcept = true;
                m_Concept  = value;
            }
        }

        /// <summary> 
        /// Validity flag for element Concept
        /// </summary>
        public Boolean IsValidConcept
        {
            get
            {
                return m_IsValidConcept;
            }

            set
            {
                if (value != m_IsValidConcept)
                {
                    Concept = "";
                    m_IsValidConcept = value;
                }
            }
        }
          
        /// <summary>
        /// Returns the live collection, so adding to it or removing from it changes this Why
        /// directly.
        /// </summary>
        [ElementInfoSeqClsCol("Inference", "", XmlObjectBase.XmlElementType.Complex)]
        public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inference> Inferences
        {
            get
            {
                return m_Inferences;
            }
        }
          
        /// <summary>
        /// Unlike in Citations_Group, setting Description here does not affect Reference, so both
        /// can be present. Assigning null removes only Description.
        /// </summary>
        [ElementInfoSeqClsOpt("Description", "", XmlObjectBase.XmlElementType.Complex, typeof(Description))]
        public Description Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                if ( value == null )
                {
                    m_Description = null;
                    return;
                }
                base.SetElementName( (XmlObjectBase) value, "Description");
                m_Description = value;
            }
        }
          
        /// <summary>
        /// Reference is independent of Description, and assigning null removes only Reference.
        /// </summary>
        [ElementInfoSeqClsOpt("Reference", "", XmlObjectBase.XmlElementType.Complex, typeof(Reference))]
        public Reference Reference
        {
            get
            {
                return m_Reference;
            }
            set
            {
                if ( value == null )
                {
                    m_Reference = null;
                    return;
                }
                base.SetElementName( (XmlObjectBase) value, "Reference");
                m_Reference = value;
            }
        }
		/// <summary>
		/// Returns the same URI as TargetNamespace.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "http://www.ivoa.net/xml/VOEvent/v1.1";
			}
		}
		/// <summary>
		/// Returns the instance itself as its XmlObjectBase.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase) this;
		}
    }
#endregion
}
#pragma warning restore 1591
