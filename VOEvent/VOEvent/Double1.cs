/*
 * Models an XML element that holds a double value and a set of optional attributes, each kept as a
 * backing field paired with a validity flag. Both constructors call Init, which puts every
 * attribute into the unset state with a default value. Setting an attribute property stores the
 * value, after whitespace handling for strings, and marks it valid. Reading an unset attribute
 * throws. The IsValid* setters clear an attribute or switch it back on, and Clone copies every
 * field pair directly.
 */
namespace ALRINO.Scheduler.VOEvent
{
	public class Double1 : ALRINO.Scheduler.VOEventParser.XmlCommonBase
	{
		/// <summary>
		/// Uses the class name as the element name; the other constructor lets the caller choose
		/// it.
		/// </summary>
		public Double1()
		{
			_elementName = @"Double1";
			// Init runs after the element name is set, so every validity flag starts false and
			// every attribute getter throws until its property is assigned.
			Init();
		}

		/// <summary>
		/// Clone uses this constructor to keep the source object's element name, even when it
		/// differs from the default.
		/// </summary>
		public Double1(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Gives each attribute a default value and clears its flag. The string defaults are empty,
		/// and the enum defaults are S or Deg, the same values the IsValid* setters use on reset,
		/// so a cleared attribute matches a freshly built one. PrimitiveValue has no flag and
		/// starts at zero.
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
			m_Type = "";
			m_IsValidType = false;
			m_Href = "";
			m_IsValidHref = false;
			m_ID_type = "";
			m_IsValidID_type = false;
			m_IDREF_type = "";
			m_IsValidIDREF_type = false;
			m_Time_unit = Enumerations.TimeUnitTypes.S;
			m_IsValidTime_unit = false;
			m_Pos_unit = Enumerations.PosUnitTypes.Deg;
			m_IsValidPos_unit = false;
			m_Pos_angle_unit = Enumerations.AngleUnitTypes.Deg;
			m_IsValidPos_angle_unit = false;
			m_Vel_time_unit = Enumerations.VelTimeUnitTypes.S;
			m_IsValidVel_time_unit = false;
			m_Gen_unit = "";
			m_IsValidGen_unit = false;
			_primitiveValue = 0.0;
		}

		/// <summary>
		/// Copies the backing fields rather than going through the properties, so validity flags
		/// are kept as they are and strings are not run through whitespace handling again; going
		/// through a setter would force its flag to true. Any attribute field added to the class
		/// must also be copied here, or clones will silently keep the Init defaults.
		/// </summary>
		public override object Clone()
		{
			// The constructor's Init call sets defaults that the assignments below then overwrite
			// field by field.
			Double1 clone = new Double1(_elementName);
			clone.m_Id = m_Id;
			clone.m_IsValidId = m_IsValidId;
			clone.m_Idref = m_Idref;
			clone.m_IsValidIdref = m_IsValidIdref;
			clone.m_Ucd = m_Ucd;
			clone.m_IsValidUcd = m_IsValidUcd;
			clone.m_Type = m_Type;
			clone.m_IsValidType = m_IsValidType;
			clone.m_Href = m_Href;
			clone.m_IsValidHref = m_IsValidHref;
			clone.m_ID_type = m_ID_type;
			clone.m_IsValidID_type = m_IsValidID_type;
			clone.m_IDREF_type = m_IDREF_type;
			clone.m_IsValidIDREF_type = m_IsValidIDREF_type;
			clone.m_Time_unit = m_Time_unit;
			clone.m_IsValidTime_unit = m_IsValidTime_unit;
			clone.m_Pos_unit = m_Pos_unit;
			clone.m_IsValidPos_unit = m_IsValidPos_unit;
			clone.m_Pos_angle_unit = m_Pos_angle_unit;
			clone.m_IsValidPos_angle_unit = m_IsValidPos_angle_unit;
			clone.m_Vel_time_unit = m_Vel_time_unit;
			clone.m_IsValidVel_time_unit = m_IsValidVel_time_unit;
			clone.m_Gen_unit = m_Gen_unit;
			clone.m_IsValidGen_unit = m_IsValidGen_unit;
			// The double is copied by value, so later changes to either object's PrimitiveValue do
			// not affect the other.
			clone._primitiveValue = _primitiveValue;
			return clone;
		}

		/// <summary>
		/// Returns the same namespace string as Namespace below, so a change to one should be
		/// matched in the other.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return @"http://www.ivoa.net/xml/VOEvent/v1.1";
			}
		}

		protected bool m_IsValidId;
		protected string m_Id;
		/// <summary>
		/// Names the XML attribute and, as a string, the property holding its validity flag, and
		/// selects whitespace collapsing; renaming IsValidId without updating this string would
		/// break that link.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"id", @"", @"IsValidId", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, @"", -1, -1, @"", @"", @"", @"", -1)]
		public string Id
		{
			get
			{
				// Guards against reading an attribute that was never set or was cleared; callers
				// should check IsValidId first.
				if (!m_IsValidId)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property id is not valid. Set idValid = true");
				}
				
				return m_Id;
			}
			set
			{
				// Collapsing trims leading and trailing whitespace and reduces inner runs to one
				// space, so "  a   b " is stored as "a b". The flag is set only after this
				// succeeds.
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
				// Only a real change does anything. For example, with Id valid and holding "x",
				// assigning false stores "" and clears the flag; assigning true to an unset Id
				// yields a valid empty string.
				if (value != m_IsValidId)
				{
					// Goes through the Id setter, which forces the flag to true, so the next line
					// must follow it to store the requested flag value.
					Id = "";
					m_IsValidId = value;
				}
			}
		}

		protected bool m_IsValidIdref;
		protected string m_Idref;
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"idref", @"", @"IsValidIdref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, @"", -1, -1, @"", @"", @"", @"", -1)]
		public string Idref
		{
			get
			{
				if (!m_IsValidIdref)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property idref is not valid. Set idrefValid = true");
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
				if (value != m_IsValidIdref)
				{
					Idref = "";
					m_IsValidIdref = value;
				}
			}
		}

		protected bool m_IsValidUcd;
		protected string m_Ucd;
		/// <summary>
		/// Unlike id, this attribute uses the preserve whitespace rule, and its setter matches
		/// that.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"ucd", @"", @"IsValidUcd", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, @"", -1, -1, @"", @"", @"", @"", -1)]
		public string Ucd
		{
			get
			{
				if (!m_IsValidUcd)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property ucd is not valid. Set ucdValid = true");
				}
				
				return m_Ucd;
			}
			set
			{
				// Keeps the text as given, so surrounding or repeated whitespace is stored
				// unchanged.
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
				if (value != m_IsValidUcd)
				{
					Ucd = "";
					m_IsValidUcd = value;
				}
			}
		}

		protected bool m_IsValidType;
		protected string m_Type;
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"type", @"", @"IsValidType", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, @"", -1, -1, @"", @"", @"", @"", -1)]
		public string Type
		{
			get
			{
				if (!m_IsValidType)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property type is not valid. Set typeValid = true");
				}
				
				return m_Type;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
				m_IsValidType = true;
				m_Type = value;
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
				if (value != m_IsValidType)
				{
					Type = "";
					m_IsValidType = value;
				}
			}
		}

		protected bool m_IsValidHref;
		protected string m_Href;
		/// <summary>
		/// Href uses the collapse rule, like id and idref, so the stored link text has no leading,
		/// trailing or repeated whitespace.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"href", @"", @"IsValidHref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, @"", -1, -1, @"", @"", @"", @"", -1)]
		public string Href
		{
			get
			{
				if (!m_IsValidHref)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property href is not valid. Set hrefValid = true");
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
				if (value != m_IsValidHref)
				{
					Href = "";
					m_IsValidHref = value;
				}
			}
		}

		protected bool m_IsValidID_type;
		protected string m_ID_type;
		/// <summary>
		/// The string names and the preserve rule here must stay in step with the ID_type property
		/// and its setter.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"ID_type", @"", @"IsValidID_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, @"", -1, -1, @"", @"", @"", @"", -1)]
		public string ID_type
		{
			get
			{
				if (!m_IsValidID_type)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property ID_type is not valid. Set ID_typeValid = true");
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
				if (value != m_IsValidID_type)
				{
					ID_type = "";
					m_IsValidID_type = value;
				}
			}
		}

		protected bool m_IsValidIDREF_type;
		protected string m_IDREF_type;
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"IDREF_type", @"", @"IsValidIDREF_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, @"", -1, -1, @"", @"", @"", @"", -1)]
		public string IDREF_type
		{
			get
			{
				if (!m_IsValidIDREF_type)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property IDREF_type is not valid. Set IDREF_typeValid = true");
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
				if (value != m_IsValidIDREF_type)
				{
					IDREF_type = "";
					m_IsValidIDREF_type = value;
				}
			}
		}

		protected Enumerations.TimeUnitTypes m_Time_unit;
		protected bool m_IsValidTime_unit;
		/// <summary>
		/// For enum attributes the metadata names the conversion methods on Enumerations as
		/// strings, so renaming those methods requires updating these names.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute(@"time_unit", @"", @"IsValidTime_unit", typeof(Enumerations), @"TimeUnitTypesFromString", @"TimeUnitTypesToString", null)]
		public Enumerations.TimeUnitTypes Time_unit
		{
			get
			{
				if (!m_IsValidTime_unit)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property time_unit is not valid. Set time_unitValid = true");
				}
				
				return m_Time_unit;
			}
			set
			{
				// Enum values need no whitespace handling, so the setter just stores the value and
				// raises the flag.
				m_Time_unit = value;
				m_IsValidTime_unit = true;
			}
		}

		public bool IsValidTime_unit
		{
			get
			{
				return m_IsValidTime_unit;
			}
			set
			{
				if (value != m_IsValidTime_unit)
				{
					// Resets through the property, which sets the flag to true; the following line
					// then applies the requested state.
					Time_unit = Enumerations.TimeUnitTypes.S;
					m_IsValidTime_unit = value;
				}
			}
		}

		protected Enumerations.PosUnitTypes m_Pos_unit;
		protected bool m_IsValidPos_unit;
		[LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute(@"pos_unit", @"", @"IsValidPos_unit", typeof(Enumerations), @"PosUnitTypesFromString", @"PosUnitTypesToString", null)]
		public Enumerations.PosUnitTypes Pos_unit
		{
			get
			{
				if (!m_IsValidPos_unit)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property pos_unit is not valid. Set pos_unitValid = true");
				}
				
				return m_Pos_unit;
			}
			set
			{
				m_Pos_unit = value;
				m_IsValidPos_unit = true;
			}
		}

		public bool IsValidPos_unit
		{
			get
			{
				return m_IsValidPos_unit;
			}
			set
			{
				if (value != m_IsValidPos_unit)
				{
					// Deg is the same default Init uses, so a cleared pos_unit matches a fresh
					// object.
					Pos_unit = Enumerations.PosUnitTypes.Deg;
					m_IsValidPos_unit = value;
				}
			}
		}

		protected Enumerations.AngleUnitTypes m_Pos_angle_unit;
		protected bool m_IsValidPos_angle_unit;
		[LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute(@"pos_angle_unit", @"", @"IsValidPos_angle_unit", typeof(Enumerations), @"AngleUnitTypesFromString", @"AngleUnitTypesToString", null)]
		public Enumerations.AngleUnitTypes Pos_angle_unit
		{
			get
			{
				if (!m_IsValidPos_angle_unit)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property pos_angle_unit is not valid. Set pos_angle_unitValid = true");
				}
				
				return m_Pos_angle_unit;
			}
			set
			{
				m_Pos_angle_unit = value;
				m_IsValidPos_angle_unit = true;
			}
		}

		public bool IsValidPos_angle_unit
		{
			get
			{
				return m_IsValidPos_angle_unit;
			}
			set
			{
				if (value != m_IsValidPos_angle_unit)
				{
					// Resets to Deg, the Init default, before the requested flag state is stored.
					Pos_angle_unit = Enumerations.AngleUnitTypes.Deg;
					m_IsValidPos_angle_unit = value;
				}
			}
		}

		protected Enumerations.VelTimeUnitTypes m_Vel_time_unit;
		protected bool m_IsValidVel_time_unit;
		[LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute(@"vel_time_unit", @"", @"IsValidVel_time_unit", typeof(Enumerations), @"VelTimeUnitTypesFromString", @"VelTimeUnitTypesToString", null)]
		public Enumerations.VelTimeUnitTypes Vel_time_unit
		{
			get
			{
				if (!m_IsValidVel_time_unit)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property vel_time_unit is not valid. Set vel_time_unitValid = true");
				}
				
				return m_Vel_time_unit;
			}
			set
			{
				m_Vel_time_unit = value;
				m_IsValidVel_time_unit = true;
			}
		}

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
					// Resets to S, the Init default, before the requested flag state is stored.
					Vel_time_unit = Enumerations.VelTimeUnitTypes.S;
					m_IsValidVel_time_unit = value;
				}
			}
		}

		protected bool m_IsValidGen_unit;
		protected string m_Gen_unit;
		/// <summary>
		/// Uses the preserve whitespace rule, so units text keeps its spacing exactly.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"gen_unit", @"", @"IsValidGen_unit", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, null, @"", -1, -1, @"", @"", @"", @"", -1)]
		public string Gen_unit
		{
			get
			{
				if (!m_IsValidGen_unit)
				{
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property gen_unit is not valid. Set gen_unitValid = true");
				}
				
				return m_Gen_unit;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
				m_IsValidGen_unit = true;
				m_Gen_unit = value;
			}
		}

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
					Gen_unit = "";
					m_IsValidGen_unit = value;
				}
			}
		}

		/// <summary>
		/// The element's content value has no validity flag, so it can always be read and is 0.0
		/// until assigned.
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

		/// <summary>
		/// Public counterpart of TargetNamespace, returning the identical string.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "http://www.ivoa.net/xml/VOEvent/v1.1";
			}
		}

		/// <summary>
		/// The object is its own base representation, so callers get this same instance back.
		/// </summary>
		public override LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase()
		{
			return this;
		}
	}
}
