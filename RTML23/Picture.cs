/*
 * Binds a Picture XML element to an object with two attributes (count, autostack), a required
 * Name, optional Description, Binning and Filter elements, a required ExposureSpec child held
 * under the pseudo-element name "Picture_Choice", and an optional ExposureOption child. Each
 * optional value pairs a backing field with an m_IsValid flag. Setting the value raises the flag,
 * reading it while the flag is down throws LtInvalidStateException, and changing the flag resets
 * the value to its default. Both constructors run Init to set these defaults, and Clone copies
 * every field, cloning the two child objects.
 */
using System;
using Net35 = LiquidTechnologies.Runtime.Net35;

namespace ALRINO.RTML23
{

	[Net35.XmlObjectInfo( Net35.XmlObjectBase.XmlElementGroupType.Sequence, Net35.XmlObjectBase.XmlElementType.Element,
		 "Picture", "", true, false, false)]
	public class Picture : XmlCommonBase
	{

		/// <summary>
		/// Default constructor
		/// </summary>
		public Picture()
		{
			this._elementName = "Picture";
			Init();
		}

		/// <summary>
		/// Constructor which allows you to specify the name of the element.
		/// </summary>
		public Picture(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Initialize the private backing members of all properties to default values.
		/// </summary>
		protected override void Init()
		{
			// ExposureSpec is created here so the required child is present right after
			// construction, while ExposureOption starts null to mean the optional child is absent;
			// Name starts as "" rather than null.
			Registration.iRegistrationIndicator = 0;
			m_Count = 0;
      this.m_IsValidCount = false;
			m_Autostack = false;
      this.m_IsValidAutostack = false;
			m_Name = "";
			m_Description = "";
      this.m_IsValidDescription = false;
			m_ExposureSpec = new ExposureSpec("Picture_Choice");
			m_Binning = 0;
      this.m_IsValidBinning = false;
			m_Filter = "";
      this.m_IsValidFilter = false;
			m_ExposureOption = null;
		}

		/// <summary>
		/// Make a value-copy clone of this object
		/// </summary>
		/// <returns> The clone.</returns>
		public override object Clone()
		{
			Picture objClone = new Picture(_elementName);
			objClone.m_Count = m_Count;
			objClone.m_IsValidCount = m_IsValidCount;
			objClone.m_Autostack = m_Autostack;
			objClone.m_IsValidAutostack = m_IsValidAutostack;
			objClone.m_Name = m_Name;
			objClone.m_Description = m_Description;
			objClone.m_IsValidDescription = m_IsValidDescription;
			// The clone's child is set to null first and replaced only when this object has one,
			// so an absent ExposureSpec or ExposureOption stays absent in the copy and a present
			// one is cloned rather than shared.
			objClone.m_ExposureSpec = null;
			if ( null != m_ExposureSpec)
			{
				objClone.m_ExposureSpec = (ExposureSpec)m_ExposureSpec.Clone();
			}
			objClone.m_Binning = m_Binning;
			objClone.m_IsValidBinning = m_IsValidBinning;
			objClone.m_Filter = m_Filter;
			objClone.m_IsValidFilter = m_IsValidFilter;
			objClone.m_ExposureOption = null;
			if ( null != m_ExposureOption)
			{
				objClone.m_ExposureOption = (ExposureOption)m_ExposureOption.Clone();
			}
			return objClone;
		}

		/// <summary>
		/// Gets the Target Namespace of the Xsd associated with this type.
		/// </summary>
		/// <value>The target namespace.</value>
		protected override string TargetNamespace
		{
			get
			{
				return @"";
			}
		}
		#region Properties

		/// <summary>
		/// The flag records whether the count attribute is present; m_Count alone cannot tell,
		/// because 0 is both the default and a legal value.
		/// </summary>
		protected bool m_IsValidCount;
		protected uint m_Count;
/// <summary> Implementation of the count Attribute ( LT Version 9.1.1.0 ) </summary>
		[Net35.AttributeInfoPrimitive("count", "", "IsValidCount", Net35.Conversions.ConversionType.type_unsignedInt, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]

		public uint Count
		{
			get
			{
				// Reading an unset attribute throws instead of returning the stored 0, so callers
				// should test IsValidCount first.
				if( !m_IsValidCount )
				{
					throw new Net35.LtInvalidStateException("The Property count is not valid. Set countValid = true");
				}
				return m_Count;
			}
			set
			{
				// Any assignment, including 0, marks the attribute present.
				this.m_IsValidCount = true;
				m_Count = value;
			}
		} // Count

		public bool IsValidCount
		{
			get	{ return m_IsValidCount; }
			set
			{
				// The value is reset only when the flag actually changes. For example, Count = 5
				// followed by IsValidCount = false leaves m_Count at 0, and a later IsValidCount =
				// true makes Count readable as 0, not 5. Assigning the same flag again keeps the
				// value.
				if ( value != this.m_IsValidCount)
				{
					m_Count = 0;
				}
				this.m_IsValidCount = value;
			}
		}

		protected bool m_IsValidAutostack;
		protected bool m_Autostack;
/// <summary> Implementation of the autostack Attribute ( LT Version 9.1.1.0 ) </summary>
		[Net35.AttributeInfoPrimitive("autostack", "", "IsValidAutostack", Net35.Conversions.ConversionType.type_boolean, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]

		public bool Autostack
		{
			get
			{
				if( !m_IsValidAutostack )
				{
					throw new Net35.LtInvalidStateException("The Property autostack is not valid. Set autostackValid = true");
				}
				return m_Autostack;
			}
			set
			{
				this.m_IsValidAutostack = true;
				m_Autostack = value;
			}
		} // Autostack

		public bool IsValidAutostack
		{
			get	{ return m_IsValidAutostack; }
			set
			{
				// Same reset rule as IsValidCount: a change of flag in either direction puts
				// m_Autostack back to false.
				if ( value != this.m_IsValidAutostack)
				{
					m_Autostack = false;
				}
				this.m_IsValidAutostack = value;
			}
		}

		protected string m_Name;
/// <summary> Implementation of the Name Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqPrimMnd("Name", "", null, Net35.Conversions.ConversionType.type_string, null, Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]

		public string Name
		{
			get { return m_Name; }
			set
			{
				// Name is required, so it has no validity flag and is always readable; its text is
				// passed through the Preserve whitespace rule before storing.
				value = Net35.WhitespaceUtils.Preserve( value);
				m_Name = value;
			}
		} // Name

		protected bool m_IsValidDescription;
		protected string m_Description;
/// <summary> Implementation of the Description Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqPrimOpt("Description", "", "IsValidDescription", null, Net35.Conversions.ConversionType.type_string, null, Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]

		public string Description
		{
			get
			{
				if( !m_IsValidDescription )
				{
					throw new Net35.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
				}
				return m_Description;
			}
			set
			{
				// Whitespace handling runs before the flag is raised, so the stored text is the
				// processed form.
				value = Net35.WhitespaceUtils.Preserve( value);
				this.m_IsValidDescription = true;
				m_Description = value;
			}
		} // Description

		public bool IsValidDescription
		{
			get	{ return m_IsValidDescription; }
			set
			{
				if ( value != this.m_IsValidDescription)
				{
					m_Description = "";
				}
				this.m_IsValidDescription = value;
			}
		}

		/// <summary>
		/// Mandatory child element; Init and the setter together keep this from becoming null
		/// through this class.
		/// </summary>
		protected ExposureSpec m_ExposureSpec;
/// <summary> Implementation of the ExposureSpec Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqClsMnd("Picture_Choice", "", Net35.XmlObjectBase.XmlElementType.PseudoElement, typeof(ALRINO.RTML23.ExposureSpec), false)]

		public ExposureSpec ExposureSpec
		{ 
			get { return m_ExposureSpec; }
      set
      {
        // Null is passed to the base null check before storing because this child element is
        // required, unlike ExposureOption.
        base.Throw_IfPropertyIsNull( value, "ExposureSpec");
        m_ExposureSpec = value;
      }
		} // ExposureSpec

		protected bool m_IsValidBinning;
		protected uint m_Binning;
/// <summary> Implementation of the Binning Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqPrimOpt("Binning", "", "IsValidBinning", null, Net35.Conversions.ConversionType.type_unsignedInt, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "16", "0", "", -1, -1, -1, null)]

		public uint Binning
		{
			get
			{
				if( !m_IsValidBinning )
				{
					throw new Net35.LtInvalidStateException("The Property Binning is not valid. Set BinningValid = true");
				}
				return m_Binning;
			}
			set
			{
				// The base restriction check runs before the flag and field are written. If it
				// rejects the value, both keep their previous state. Index 3 selects this
				// element's restriction entry in the base class.
				base.CheckElementRestriction(3, value);
				this.m_IsValidBinning = true;
				m_Binning = value;
			}
		} // Binning

		public bool IsValidBinning
		{
			get	{ return m_IsValidBinning; }
			set
			{
				if ( value != this.m_IsValidBinning)
				{
					// Turning the flag on or off puts m_Binning back to 0, following the same
					// changed-flag rule as the other optional values.
					m_Binning = 0;
				}
				this.m_IsValidBinning = value;
			}
		}

		protected bool m_IsValidFilter;
		protected string m_Filter;
/// <summary> Implementation of the Filter Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqPrimOpt("Filter", "", "IsValidFilter", null, Net35.Conversions.ConversionType.type_string, null, Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]

		public string Filter
		{
			get
			{
				if( !m_IsValidFilter )
				{
					throw new Net35.LtInvalidStateException("The Property Filter is not valid. Set FilterValid = true");
				}
				return m_Filter;
			}
			set
			{
				// Filter follows the same pattern as Description: whitespace is processed, then
				// the value is marked present.
				value = Net35.WhitespaceUtils.Preserve( value);
				this.m_IsValidFilter = true;
				m_Filter = value;
			}
		} // Filter

		public bool IsValidFilter
		{
			get	{ return m_IsValidFilter; }
			set
			{
				if ( value != this.m_IsValidFilter)
				{
					// A flag change clears the stored filter text to "" whichever way it goes.
					m_Filter = "";
				}
				this.m_IsValidFilter = value;
			}
		}

		/// <summary>
		/// Optional child element; null stands for absence, and Init and Clone rely on that.
		/// </summary>
		protected ExposureOption m_ExposureOption;
/// <summary> Implementation of the ExposureOption Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqClsOpt("Picture_ChoiceA", "", Net35.XmlObjectBase.XmlElementType.PseudoElement, typeof(ALRINO.RTML23.ExposureOption))]

		public ExposureOption ExposureOption
		{ 
			get { return m_ExposureOption; }
			set
			{
				// Null is accepted and clears the child, which is how the optional element is
				// removed.
				if ( null == value )
				{
					m_ExposureOption = null;
					return;
				}
				m_ExposureOption = value;
			}
		} // ExposureOption

		#endregion Properties

		/// <summary>
		/// Gets the Namespace property
		/// </summary>
		public override string Namespace { get { return "";}}

		#region Private/Protected Members

		#endregion Private/Protected Members

		#region Infrastructure
		/// <summary>
		/// Implementation of GetBase method
		/// </summary>
		public override Net35.XmlObjectBase GetBase()
		{
			// Returns this object itself seen as its library base type; nothing is created or
			// copied.
			return (Net35.XmlObjectBase)this;
		}
		#endregion Infrastructure
	} // Picture

} // namespace ALRINO.RTML23
