/*
 * Binds the VOEvent v1.1 Time element to a class, with one property for each attribute and child
 * element. Each optional value is a field paired with an IsValid flag. Init sets defaults, with
 * most flags down. Setters store the value and raise its flag, and getters throw
 * LtInvalidStateException while the flag is down. Child elements are one TimeInstant object and
 * three Double1 collections named Error, Resolution and Size. Clone makes a copy that clones the
 * children, and the LiquidTechnologies attributes on each member give the XML names, namespaces
 * and whitespace rules the runtime uses.
 */
namespace ALRINO.Scheduler.VOEvent
{
	using System;

	/// <summary>
	/// Declares the element name Time and the VOEvent v1.1 namespace for the runtime.
	/// </summary>
	[LiquidTechnologies.Runtime.Net20.XmlObjectInfo(LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Element, "Time", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_none, null, false)]
	public class Time : ALRINO.Scheduler.VOEventParser.XmlCommonBase
	{
		/// <summary>
		/// Each m_IsValid flag pairs with the value field beside it and records whether that value
		/// counts as set; the properties enforce the flag on reads.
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
		protected bool m_IsValidCoord_system_id;
		protected string m_Coord_system_id;
		protected bool m_IsValidFrame_id;
		protected string m_Frame_id;
		/// <summary>
		/// Init stores S here but leaves the flag down, so reading Unit before assigning it throws
		/// even though a value is present.
		/// </summary>
		protected ALRINO.Scheduler.VOEvent.Enumerations.TimeUnitTypes m_Unit;
		protected bool m_IsValidUnit;
		protected ALRINO.Scheduler.VOEvent.TimeInstant m_TimeInstant;
		/// <summary>
		/// The three collections are created in Init and never replaced, since their properties
		/// have no setters.
		/// </summary>
		protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<ALRINO.Scheduler.VOEvent.Double1> m_Errors;
		protected bool m_IsValidName;
		protected string m_Name;
		protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<ALRINO.Scheduler.VOEvent.Double1> m_Resolutions;
		protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<ALRINO.Scheduler.VOEvent.Double1> m_Sizes;

		/// <summary>
		/// Both constructors name the element and then call Init; the second form lets this type
		/// serve under a different element name, which Clone passes on to the copy.
		/// </summary>
		public Time() : 
				base()
		{
			this._elementName = "Time";
			Init();
		}

		public Time(string elementName) : 
				base()
		{
			this._elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			// Resets the shared static iRegistrationIndicator to 0 on every construction, before
			// any field is set.
			ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_IsValidId = false;
			m_Idref = "";
			m_IsValidIdref = false;
			m_Ucd = "";
			m_IsValidUcd = false;
			// Type is the only value marked valid from the start, holding Simple.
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
			m_Unit = Enumerations.TimeUnitTypes.S;
			m_IsValidUnit = false;
			// The child is created at once under its own element name, so a new Time starts with
			// an empty TimeInstant rather than null.
			m_TimeInstant = new TimeInstant("TimeInstant");
			// Each collection starts empty and is tied to its element name; Error, Resolution and
			// Size are set up the same way.
			m_Errors = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Double1>("Error", "", 0, 2, false);
			m_Name = "";
			m_IsValidName = false;
			m_Resolutions = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Double1>("Resolution", "", 0, 2, false);
			m_Sizes = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Double1>("Size", "", 0, 2, false);
		}

		/// <summary>
		/// The new object runs Init through its constructor and then takes every value and flag. It
		/// also receives a clone of TimeInstant when that is not null, and a clone of each item of
		/// the three collections, appended to its own fresh, empty collections.
		/// </summary>
		public override System.Object Clone()
		{
			Time l_Time;
			l_Time = new Time(_elementName);
			l_Time.m_Id = m_Id;
			l_Time.m_IsValidId = m_IsValidId;
			l_Time.m_Idref = m_Idref;
			l_Time.m_IsValidIdref = m_IsValidIdref;
			l_Time.m_Ucd = m_Ucd;
			l_Time.m_IsValidUcd = m_IsValidUcd;
			l_Time.m_Type = m_Type;
			l_Time.m_IsValidType = m_IsValidType;
			l_Time.m_Href = m_Href;
			l_Time.m_IsValidHref = m_IsValidHref;
			l_Time.m_ID_type = m_ID_type;
			l_Time.m_IsValidID_type = m_IsValidID_type;
			l_Time.m_IDREF_type = m_IDREF_type;
			l_Time.m_IsValidIDREF_type = m_IsValidIDREF_type;
			l_Time.m_Coord_system_id = m_Coord_system_id;
			l_Time.m_IsValidCoord_system_id = m_IsValidCoord_system_id;
			l_Time.m_Frame_id = m_Frame_id;
			l_Time.m_IsValidFrame_id = m_IsValidFrame_id;
			l_Time.m_Unit = m_Unit;
			l_Time.m_IsValidUnit = m_IsValidUnit;
			// Reset first, so that a source holding no TimeInstant yields a copy with none instead
			// of the empty one Init created.
			l_Time.m_TimeInstant = null;
			if ((m_TimeInstant != null))
			{
				l_Time.m_TimeInstant = ((TimeInstant)(m_TimeInstant.Clone()));
			}
			// Items are cloned one by one rather than shared, and they keep their original order.
			foreach (Double1 l_Error in m_Errors)
			{
				l_Time.m_Errors.Add(((Double1)(l_Error.Clone())));
			}
			l_Time.m_Name = m_Name;
			l_Time.m_IsValidName = m_IsValidName;
			foreach (Double1 l_Resolution in m_Resolutions)
			{
				l_Time.m_Resolutions.Add(((Double1)(l_Resolution.Clone())));
			}
			foreach (Double1 l_Size in m_Sizes)
			{
				l_Time.m_Sizes.Add(((Double1)(l_Size.Clone())));
			}
			return l_Time;
		}

		/// <summary>
		/// TargetNamespace and Namespace both return the VOEvent v1.1 URI.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.ivoa.net/xml/VOEvent/v1.1";
			}
		}

		/// <summary>
		/// Maps Id to the unqualified id attribute; the attribute names IsValidId as its flag and
		/// Collapse as its whitespace rule.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitive("id", "", "IsValidId", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Id
		{
			get
			{
				// Reading an unset id throws instead of returning the empty default, so callers
				// check IsValidId first.
				if ((m_IsValidId == false))
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property id is not valid. Set idValid = true");
				}
				return m_Id;
			}
			set
			{
				// The value is normalized before it is stored, and the flag is raised, so
				// assigning even an empty string marks the attribute as set.
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
				m_IsValidId = true;
				m_Id = value;
			}
		}

		public bool IsValidId
		{
			get
			{
				return m_IsValidId;
			}
			set
			{
				// Only a real change acts: the value is reset to empty through the setter, which
				// raises the flag, and then the flag takes the requested state. For example,
				// setting true on an unset id leaves Id readable as an empty string, and setting
				// false clears the stored value. Assigning the current state keeps both value and
				// flag.
				if ((value != m_IsValidId))
				{
					Id = "";
					m_IsValidId = value;
				}
			}
		}

		/// <summary>
		/// Idref, Ucd, Href, ID_type, IDREF_type, Coord_system_id, Frame_id and Name follow the
		/// same value, flag and reset pattern as Id.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitive("idref", "", "IsValidIdref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Idref
		{
			get
			{
				if ((m_IsValidIdref == false))
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
				}
				return m_Idref;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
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
				if ((value != m_IsValidIdref))
				{
					Idref = "";
					m_IsValidIdref = value;
				}
			}
		}

		/// <summary>
		/// Ucd uses the Preserve rule, where id uses Collapse.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitive("ucd", "", "IsValidUcd", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Ucd
		{
			get
			{
				if ((m_IsValidUcd == false))
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
				}
				return m_Ucd;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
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
				if ((value != m_IsValidUcd))
				{
					Ucd = "";
					m_IsValidUcd = value;
				}
			}
		}

		/// <summary>
		/// The type attribute sits in the xlink namespace, is converted through TypeFromString and
		/// TypeToString, and has simple as its default text.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoEnum("type", "http://www.w3.org/1999/xlink", "IsValidType", typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", "simple")]
		public ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type
		{
			get
			{
				if ((m_IsValidType == false))
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property type is not valid. Set typeValid = true");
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
			get
			{
				return m_IsValidType;
			}
			set
			{
				// Toggling the flag restores Simple before the requested state is applied.
				if ((value != m_IsValidType))
				{
					Type = W3C.Schema.xlink.Enumerations.Type.Simple;
					m_IsValidType = value;
				}
			}
		}

		/// <summary>
		/// Href is also in the xlink namespace and uses the Collapse rule like id.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitive("href", "http://www.w3.org/1999/xlink", "IsValidHref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Href
		{
			get
			{
				if ((m_IsValidHref == false))
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
				}
				return m_Href;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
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
				if ((value != m_IsValidHref))
				{
					Href = "";
					m_IsValidHref = value;
				}
			}
		}

		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitive("ID_type", "", "IsValidID_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string ID_type
		{
			get
			{
				if ((m_IsValidID_type == false))
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
				}
				return m_ID_type;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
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
				if ((value != m_IsValidID_type))
				{
					ID_type = "";
					m_IsValidID_type = value;
				}
			}
		}

		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitive("IDREF_type", "", "IsValidIDREF_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string IDREF_type
		{
			get
			{
				if ((m_IsValidIDREF_type == false))
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
				}
				return m_IDREF_type;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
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
				if ((value != m_IsValidIDREF_type))
				{
					IDREF_type = "";
					m_IsValidIDREF_type = value;
				}
			}
		}

		/// <summary>
		/// Coord_system_id uses the Preserve rule, unlike Frame_id below, which uses Collapse.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitive("coord_system_id", "", "IsValidCoord_system_id", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Coord_system_id
		{
			get
			{
				if ((m_IsValidCoord_system_id == false))
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property coord_system_id is not valid. Set coord_system_idValid = true");
				}
				return m_Coord_system_id;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
				m_IsValidCoord_system_id = true;
				m_Coord_system_id = value;
			}
		}

		public bool IsValidCoord_system_id
		{
			get
			{
				return m_IsValidCoord_system_id;
			}
			set
			{
				if ((value != m_IsValidCoord_system_id))
				{
					Coord_system_id = "";
					m_IsValidCoord_system_id = value;
				}
			}
		}

		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitive("frame_id", "", "IsValidFrame_id", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Frame_id
		{
			get
			{
				if ((m_IsValidFrame_id == false))
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property frame_id is not valid. Set frame_idValid = true");
				}
				return m_Frame_id;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
				m_IsValidFrame_id = true;
				m_Frame_id = value;
			}
		}

		public bool IsValidFrame_id
		{
			get
			{
				return m_IsValidFrame_id;
			}
			set
			{
				if ((value != m_IsValidFrame_id))
				{
					Frame_id = "";
					m_IsValidFrame_id = value;
				}
			}
		}

		/// <summary>
		/// Unit converts through TimeUnitTypesFromString and TimeUnitTypesToString and, unlike
		/// type, has no default text.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoEnum("unit", "", "IsValidUnit", typeof(ALRINO.Scheduler.VOEvent.Enumerations), "TimeUnitTypesFromString", "TimeUnitTypesToString", null)]
		public ALRINO.Scheduler.VOEvent.Enumerations.TimeUnitTypes Unit
		{
			get
			{
				if ((m_IsValidUnit == false))
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
				}
				return m_Unit;
			}
			set
			{
				m_Unit = value;
				m_IsValidUnit = true;
			}
		}

		public bool IsValidUnit
		{
			get
			{
				return m_IsValidUnit;
			}
			set
			{
				if ((value != m_IsValidUnit))
				{
					// Toggling resets the unit to S before the flag takes its new state, so
					// turning the flag on yields S.
					Unit = Enumerations.TimeUnitTypes.S;
					m_IsValidUnit = value;
				}
			}
		}

		/// <summary>
		/// TimeInstant has no validity flag; the getter returns whatever the field holds.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsMnd("TimeInstant", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Element, typeof(TimeInstant), false)]
		public TimeInstant TimeInstant
		{
			get
			{
				return m_TimeInstant;
			}
			set
			{
				// After the null check, an assigned object is renamed to TimeInstant, so an
				// element built under another name is stored under this one.
				Throw_IfPropertyIsNull(value, "TimeInstant");
				if ((value != null))
				{
					SetElementName(value, "TimeInstant");
				}
				m_TimeInstant = value;
			}
		}

		/// <summary>
		/// Errors, Resolutions and Sizes expose only getters; callers add and remove Double1 items
		/// on the collection itself, which cannot be swapped for another.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsCol("Error", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Element)]
		public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Double1> Errors
		{
			get
			{
				return m_Errors;
			}
		}

		/// <summary>
		/// Name is a child element, not an attribute, but it is optional and uses the same flag
		/// pattern with the Preserve rule.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimOpt("Name", "", "IsValidName", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Name
		{
			get
			{
				if ((m_IsValidName == false))
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
				}
				return m_Name;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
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
				if ((value != m_IsValidName))
				{
					Name = "";
					m_IsValidName = value;
				}
			}
		}

		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsCol("Resolution", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Element)]
		public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Double1> Resolutions
		{
			get
			{
				return m_Resolutions;
			}
		}

		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsCol("Size", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Element)]
		public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Double1> Sizes
		{
			get
			{
				return m_Sizes;
			}
		}
		#region Base class method implementations

		public override string Namespace
		{
			get
			{
				return "http://www.ivoa.net/xml/VOEvent/v1.1";
			}
		}

		/// <summary>
		/// Returns this object itself as its base.
		/// </summary>
		public override LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion
	}

}
