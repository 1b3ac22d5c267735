/*
 * Maps VOEvent v1.1 XML elements to objects that the Liquid runtime base class reads and writes,
 * guided by the attributes placed on each class and property. Each class stores its element name
 * in its constructor and then calls Init to reset every field to its starting state. Clone builds
 * a fresh instance under the same element name and copies the fields, cloning child elements
 * rather than sharing them. Optional attributes are kept as a value paired with a validity flag:
 * the getter throws while the flag is false, and the setter stores the value and raises the flag.
 * JDTime and Description carry text content in PrimitiveValue, while TimeInstant and How hold
 * child element objects.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;
using ALRINO.Scheduler.VOEventParser;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler.VOEvent
{
    #region JDTime


    /// <summary>
    /// JDTime carries a double as its element text, as the Double conversion declares, along with
    /// optional string attributes and an xlink type attribute.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.GlobalElement, "JDTime", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, Conversions.ConversionType.Double, null, false)]
    public class JDTime : XmlCommonBase
    {
        #region Constructors
        public JDTime()
            : base()
        {
            this._elementName = "JDTime";
            this.Init();
        }

        /// <summary>
        /// This overload lets a container store the element under a different name; Clone uses it
        /// to keep the copy's name.
        /// </summary>
        public JDTime(string elementName)
            : base()
        {
            this._elementName = elementName;
            this.Init();
        }
        #endregion

        #region Implementation
        /// <summary>
        /// String attributes start out empty and invalid, so reading any of them throws until it is
        /// set. Type alone starts valid as Simple, so its getter works without setup. The text
        /// value starts at 0.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
			this.m_Id = "";
			this.m_IsValidId = false;
			this.m_Idref = "";
			this.m_IsValidIdref = false;
			this.m_Ucd = "";
			this.m_IsValidUcd = false;
			this.m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
			this.m_IsValidType = true;
			this.m_Href = "";
			this.m_IsValidHref = false;
			this.m_ID_type = "";
			this.m_IsValidID_type = false;
			this.m_IDREF_type = "";
			this.m_IsValidIDREF_type = false;
			this._primitiveValue = 0d;

        }

        /// <summary>
        /// Validity flags are copied with their values, so an attribute that was unset in the
        /// source stays unset in the copy rather than becoming an empty valid string.
        /// </summary>
        public override object Clone()
        {
            JDTime newObj;
            newObj = new JDTime(this._elementName);
			newObj.m_Id = this.m_Id;
			newObj.m_IsValidId = this.m_IsValidId; 
			newObj.m_Idref = this.m_Idref;
			newObj.m_IsValidIdref = this.m_IsValidIdref; 
			newObj.m_Ucd = this.m_Ucd;
			newObj.m_IsValidUcd = this.m_IsValidUcd; 
			newObj.m_Type = this.m_Type;
			newObj.m_IsValidType = this.m_IsValidType; 
			newObj.m_Href = this.m_Href;
			newObj.m_IsValidHref = this.m_IsValidHref; 
			newObj.m_ID_type = this.m_ID_type;
			newObj.m_IsValidID_type = this.m_IsValidID_type; 
			newObj.m_IDREF_type = this.m_IDREF_type;
			newObj.m_IsValidIDREF_type = this.m_IsValidIDREF_type; 
			newObj._primitiveValue = this._primitiveValue;
            return newObj;
        }

        protected override string TargetNamespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1";  } }

		#region Id
		
        /// <summary>
        /// m_IsValidId records whether id is present at all; an empty m_Id with the flag set is a
        /// present but empty attribute.
        /// </summary>
        protected bool m_IsValidId;
		protected string m_Id;
		[AttributeInfoPrimitive("id", "", "IsValidId", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Id
		{
			get
			{
				// Throwing here rather than returning "" means callers must check IsValidId before
				// reading an optional attribute.
				if (!m_IsValidId)
				{
					throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
				}
				return m_Id;
			}
			set
			{
				// The value is collapsed to match the Collapse rule declared in the attribute
				// metadata above, so whatever is stored is already normalised.
				value = WhitespaceUtils.Collapse(value);
				m_IsValidId = true;
				m_Id = value;
			}
		}
		public bool IsValidId
		{
			set
			{
				// Nothing happens unless the flag actually changes. Going through the Id setter
				// raises the flag for a moment and clears the value, and the next line then sets
				// the requested state. For example, setting IsValidId to true on a fresh object
				// leaves Id readable as "", and setting it back to false discards any stored id.
				if (value != m_IsValidId)
				{
					Id = "";
					m_IsValidId = value;
				}
			}
			get
			{
				return m_IsValidId;
			}
		}
		#endregion
		#region Idref
		
        protected bool m_IsValidIdref;
		protected string m_Idref;
		[AttributeInfoPrimitive("idref", "", "IsValidIdref", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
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
		public bool IsValidIdref
		{
			set
			{
				if (value != m_IsValidIdref)
				{
					Idref = "";
					m_IsValidIdref = value;
				}
			}
			get
			{
				return m_IsValidIdref;
			}
		}
		#endregion
		#region Ucd
		
        protected bool m_IsValidUcd;
		protected string m_Ucd;
		/// <summary>
		/// Unlike id and idref, ucd uses the Preserve rule, so its whitespace is kept as given.
		/// </summary>
		[AttributeInfoPrimitive("ucd", "", "IsValidUcd", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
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
		public bool IsValidUcd
		{
			set
			{
				if (value != m_IsValidUcd)
				{
					Ucd = "";
					m_IsValidUcd = value;
				}
			}
			get
			{
				return m_IsValidUcd;
			}
		}
		#endregion
		#region Type
		
        protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type;
		protected bool m_IsValidType;
		/// <summary>
		/// Type sits in the xlink namespace and is converted through TypeFromString and
		/// TypeToString, with "simple" as its declared default.
		/// </summary>
		[AttributeInfoEnum("type", "http://www.w3.org/1999/xlink", "IsValidType", typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", "simple")]
		public ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type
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
		public bool IsValidType
		{
			set
			{
				if (value != m_IsValidType)
				{
					// Resetting to Simple matches the value Init assigns, so turning the flag off
					// and on again returns the attribute to its starting state.
					Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
					m_IsValidType = value;
				}
			}
			get
			{
				return m_IsValidType;
			}
		}
		#endregion
		#region Href
		
        protected bool m_IsValidHref;
		protected string m_Href;
		/// <summary>
		/// href is also in the xlink namespace and, like id, has its whitespace collapsed.
		/// </summary>
		[AttributeInfoPrimitive("href", "http://www.w3.org/1999/xlink", "IsValidHref", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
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
		public bool IsValidHref
		{
			set
			{
				if (value != m_IsValidHref)
				{
					Href = "";
					m_IsValidHref = value;
				}
			}
			get
			{
				return m_IsValidHref;
			}
		}
		#endregion
		#region ID_type
		
        protected bool m_IsValidID_type;
		protected string m_ID_type;
		/// <summary>
		/// ID_type and IDREF_type below keep their whitespace through the Preserve rule and follow
		/// the same validity pattern as id.
		/// </summary>
		[AttributeInfoPrimitive("ID_type", "", "IsValidID_type", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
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
		public bool IsValidID_type
		{
			set
			{
				if (value != m_IsValidID_type)
				{
					ID_type = "";
					m_IsValidID_type = value;
				}
			}
			get
			{
				return m_IsValidID_type;
			}
		}
		#endregion
		#region IDREF_type
		
        protected bool m_IsValidIDREF_type;
		protected string m_IDREF_type;
		[AttributeInfoPrimitive("IDREF_type", "", "IsValidIDREF_type", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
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
		public bool IsValidIDREF_type
		{
			set
			{
				if (value != m_IsValidIDREF_type)
				{
					IDREF_type = "";
					m_IsValidIDREF_type = value;
				}
			}
			get
			{
				return m_IsValidIDREF_type;
			}
		}
        #endregion
        #region Primitive Value
        /// <summary>
        /// The text value has no validity flag, so it can always be read; until it is set it holds
        /// the 0 from Init.
        /// </summary>
        protected double _primitiveValue;
        public double PrimitiveValue
        {
            get
            {
                return _primitiveValue;
            }
            set
            {
                _primitiveValue = value;
            }
        }
        #endregion
        #region Namespace
        /// <summary>
        /// Namespace repeats the value of TargetNamespace, so both report the VOEvent v1.1
        /// namespace.
        /// </summary>
        public override string Namespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; } }
        public override XmlObjectBase GetBase()
        {
            return (XmlObjectBase)this;
        }
        #endregion
        #endregion

	}

	#endregion
	#region Description


    /// <summary>
    /// Description carries string text content with a format attribute whose declared default is
    /// "text/plain".
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.GlobalElement, "Description", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, Conversions.ConversionType.String, null, false)]
    public class Description : XmlCommonBase
    {
        #region Constructors
        public Description() : base()
        {
            this._elementName = "Description";
            this.Init();
        }

        public Description(string elementName) : base()
        {
            this._elementName = elementName;
            this.Init();
        }
        #endregion

        #region Implementation
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
			// Init fills format through stringFromString using Collapse, while the setter applies
			// Preserve, so values assigned later are not collapsed.
			this.m_Format = Conversions.stringFromString("text/plain", WhitespaceUtils.WhitespaceRule.Collapse);
			this.m_IsValidFormat = true; 
			this._primitiveValue = "";

        }

        public override object Clone()
        {
            Description newObj;
            newObj = new Description(this._elementName);
			newObj.m_Format = this.m_Format;
			newObj.m_IsValidFormat = this.m_IsValidFormat; 
			newObj._primitiveValue = this._primitiveValue;
            return newObj;
        }

        protected override string TargetNamespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1";  } }

		#region Format
		
        protected bool m_IsValidFormat;
		protected string m_Format;
		[AttributeInfoPrimitive("format", "", "IsValidFormat", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, "text/plain", "", -1, -1, "", "", "", "", -1)]
		public string Format
		{
			get
			{
				if (!m_IsValidFormat)
				{
					throw new LtInvalidStateException("The Property format is not valid. Set formatValid = true");
				}
				return m_Format;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidFormat = true;
				m_Format = value;
			}
		}
		public bool IsValidFormat
		{
			set
			{
				// Format can never be made invalid: passing false throws, and passing true changes
				// nothing, so the stored value is never cleared.
				if (value != true)
				{
					throw new LtInvalidStateException("The Property format has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
			get
			{
				return m_IsValidFormat;
			}
		}
        #endregion
        #region Primitive Value
        protected string _primitiveValue;
        public string PrimitiveValue
        {
            get
            {
                return _primitiveValue;
            }
            set
            {
                // Assigned text is passed through Preserve before storing, so the property never
                // holds unnormalised input.
                _primitiveValue = WhitespaceUtils.Preserve(value);
            }
        }
        #endregion
        #region Namespace
        public override string Namespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; } }
        public override XmlObjectBase GetBase()
        {
            return (XmlObjectBase)this;
        }
        #endregion
        #endregion

	}

	#endregion
	#region TimeInstant


    /// <summary>
    /// TimeInstant is declared as a choice of ISOTime, JDTime and MJDTime. Its three setters are
    /// independent, so this class does not stop more than one of them being set.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.GlobalElement, "TimeInstant", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, Conversions.ConversionType.Class, null, false)]
    public class TimeInstant : XmlCommonBase
    {
        #region Constructors
        public TimeInstant() : base()
        {
            this._elementName = "TimeInstant";
            this.Init();
        }

        public TimeInstant(string elementName) : base()
        {
            this._elementName = elementName;
            this.Init();
        }
        #endregion

        #region Implementation
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
			// Init assigns through the property setters, and the null branch of each setter only
			// clears the field.
			ISOTime = null;
			JDTime = null;
			MJDTime = null;

        }

        /// <summary>
        /// Each child that is present is cloned by its own Clone, so changing a time in the copy
        /// does not affect the original.
        /// </summary>
        public override object Clone()
        {
            TimeInstant newObj;
            newObj = new TimeInstant(this._elementName);
            newObj.m_ISOTime = null;
            if (this.m_ISOTime != null)
            {
                newObj.m_ISOTime = (ISOTime)this.m_ISOTime.Clone();
            }
            newObj.m_JDTime = null;
            if (this.m_JDTime != null)
            {
                newObj.m_JDTime = (JDTime)this.m_JDTime.Clone();
            }
            newObj.m_MJDTime = null;
            if (this.m_MJDTime != null)
            {
                newObj.m_MJDTime = (MJDTime)this.m_MJDTime.Clone();
            }
            return newObj;
        }

        protected override string TargetNamespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1";  } }

		#region ISOTime
		
		protected ISOTime m_ISOTime;
		[ElementInfoAllClsOpt("ISOTime", "", XmlObjectBase.XmlElementType.GlobalElement, typeof(ISOTime))]
		public ISOTime ISOTime
		{
			get
			{
				return m_ISOTime;
			}
			set
			{
				if (value == null)
				{
					m_ISOTime = null;
					return;
				}
				// A null value skips this call and just clears the field; a non-null child is
				// passed to SetElementName with "ISOTime" before being stored.
				SetElementName(value, "ISOTime");
				m_ISOTime = value;
			}
		}
		#endregion
		#region JDTime
		
		protected JDTime m_JDTime;
		[ElementInfoAllClsOpt("JDTime", "", XmlObjectBase.XmlElementType.GlobalElement, typeof(JDTime))]
		public JDTime JDTime
		{
			get
			{
				return m_JDTime;
			}
			set
			{
				if (value == null)
				{
					m_JDTime = null;
					return;
				}
				// JDTime follows the same rule as ISOTime, with "JDTime" passed as the element
				// name.
				SetElementName(value, "JDTime");
				m_JDTime = value;
			}
		}
		#endregion
		#region MJDTime
		
		protected MJDTime m_MJDTime;
		[ElementInfoAllClsOpt("MJDTime", "", XmlObjectBase.XmlElementType.GlobalElement, typeof(MJDTime))]
		public MJDTime MJDTime
		{
			get
			{
				return m_MJDTime;
			}
			set
			{
				if (value == null)
				{
					m_MJDTime = null;
					return;
				}
				// MJDTime follows the same rule, with "MJDTime" passed as the element name.
				SetElementName(value, "MJDTime");
				m_MJDTime = value;
			}
		}
        #endregion
        #region Namespace
        public override string Namespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; } }
        public override XmlObjectBase GetBase()
        {
            return (XmlObjectBase)this;
        }
        #endregion
        #endregion

	}

	#endregion
	#region How


    /// <summary>
    /// How holds a sequence of How_Group entries, collected in an XmlObjectCollection that Init
    /// creates.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.GlobalElement, "How", "http://www.ivoa.net/xml/VOEvent/v1.1", false, false, Conversions.ConversionType.Class, null, false)]
    public class How : XmlCommonBase
    {
        #region Constructors
        public How() : base()
        {
            this._elementName = "How";
            this.Init();
        }

        public How(string elementName) : base()
        {
            this._elementName = elementName;
            this.Init();
        }
        #endregion

        #region Implementation
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
			// The collection is created here and exposed only through a getter, so callers add and
			// remove groups rather than replace the collection. A new How starts with none.
			this.m_How_Groups = new XmlObjectCollection<How_Group>("How_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", 0, -1, true);

        }

        public override object Clone()
        {
            How newObj;
            newObj = new How(this._elementName);
            // Each group is cloned into the copy's own collection, so the copy and the source
            // never share How_Group objects.
            foreach (How_Group obj in this.m_How_Groups) {
				newObj.m_How_Groups.Add((How_Group)obj.Clone());
			}
            return newObj;
        }

        protected override string TargetNamespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1";  } }

		#region How_Group
		
		protected XmlObjectCollection<How_Group> m_How_Groups;
		/// <summary>
		/// How_Group is marked as a PseudoElement in the VOEvent namespace, unlike the
		/// GlobalElement children of TimeInstant.
		/// </summary>
		[ElementInfoSeqClsCol("How_Group", "http://www.ivoa.net/xml/VOEvent/v1.1", XmlObjectBase.XmlElementType.PseudoElement)]
		public XmlObjectCollection<How_Group> How_Groups
		{
			get
			{
				return m_How_Groups;
			}
		}
        #endregion
        #region Namespace
        public override string Namespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; } }
        public override XmlObjectBase GetBase()
        {
            return (XmlObjectBase)this;
        }
        #endregion
        #endregion

	}

	#endregion

}
