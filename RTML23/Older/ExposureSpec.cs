/*
 * Holds a choice of either an exposure time or a limiting magnitude, not both, mapped to XML as
 * the Picture_Choice group. Setting either value first calls ClearChoice, which wipes both
 * branches and records which one was picked. ChoiceSelectedElement reports that name, and each
 * branch's flag says whether its value is present. The getters throw while their flag is off.
 */
namespace ALRINO.RTML23
{
	using LiquidTechnologies.Runtime.Net20;

	[XmlObjectInfoAttribute((LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.Choice), 
     (LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Empty) , 
     "Picture_Choice", 
     "", false, false,(LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Error), null, false)]
	
	public class ExposureSpec : XmlCommonBase
	{
		#region Fields

		/// <summary>
		/// Set only by the ExposureTime setter and cleared by ClearChoice.
		/// </summary>
		protected bool m_IsValidExposureTime;

		/// <summary>Exposure time in seconds</summary>
		protected float m_ExposureTime;
		
		protected bool m_IsValidLimitingMagnitude;

		/// <summary>limiting magnitude of requested measurement</summary>
		protected float m_LimitingMagnitude;

		/// <summary>
		/// The name of the selected branch: "ExposureTime", "LimitingMagnitude" or "" when nothing
		/// has been chosen. It is exposed as ChoiceSelectedElement.
		/// </summary>
		protected string _validElement;

		#endregion
		#region Constructors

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
		
		#endregion
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// Because these are optional members of the class, we
			// might need to know whether they were explictly set to
			// have a valid value.  These values are initialised to
			// false as we don't know if the use has set them yet
			// or not.
			// The use of a value only occures if it has been set to true
			// (after being set), or if the value was loaded from the
			// source xml document.

			m_ExposureTime = 0F;        // default value
			m_IsValidExposureTime = false;
			m_LimitingMagnitude = 0F;   // default value
			m_IsValidLimitingMagnitude = false;

			_validElement = "";
		}  //END Init()
		
		/// <summary>
		/// Resets both branches to 0 and invalid, then records the new choice. This keeps at most
		/// one flag true.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_ExposureTime = 0F;        // default value
			m_IsValidExposureTime = false;
			m_LimitingMagnitude = 0F;   // default value
			m_IsValidLimitingMagnitude = false;

			_validElement = selectedElement;
		} //END ClearChoice()
		
		public override object Clone() 
		{
			ExposureSpec objClone = new ExposureSpec(_elementName);
			
			objClone.m_ExposureTime = m_ExposureTime;
			objClone.m_IsValidExposureTime = m_IsValidExposureTime;
			objClone.m_LimitingMagnitude = m_LimitingMagnitude;
			objClone.m_IsValidLimitingMagnitude = m_IsValidLimitingMagnitude;

			// The selected-branch name is copied too, so the clone reports the same choice as the
			// source.
			objClone._validElement = _validElement;
			return objClone;
		} //END Clone()
		
		protected override string TargetNamespace
		{
			get
			{	
				return Namespace;
			} //END Get
		} //END TargetNamespace
		
		
		/// <summary>
		/// The "0.0" in the attribute is the bound that CheckElementRestriction(0, ...) checks.
		/// </summary>
		[ElementInfoChoicePrimOpt("ExposureTime", "", "IsValidExposureTime", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Float), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse), "", -1, -1, "0.0", "", "", "", -1)]
		
		public float ExposureTime
		{
			get
			{	
				if (!m_IsValidExposureTime)
				{
					throw new LtInvalidStateException("The Property ExposureTime is not valid. Set ExposureTimeValid = true");
				} //End if
				return m_ExposureTime;
			} //END Get
			
			set
			{
				// The check runs before ClearChoice, so the clearing only happens after this check
				// has been called.
				CheckElementRestriction(0, value);
				// Picking this branch drops any LimitingMagnitude that was set. For example, after
				// LimitingMagnitude = 18 and then ExposureTime = 30, IsValidLimitingMagnitude is
				// false.
				ClearChoice("ExposureTime");
				m_IsValidExposureTime = true;
				m_ExposureTime = value;
			} //END Set
		} //END ExposureTime


		public bool IsValidExposureTime
		{
			get
			{
				return m_IsValidExposureTime;
			}
			set
			{
				if (value != m_IsValidExposureTime)
				{
					// Moving the flag goes through the setter, which selects this branch and
					// clears the other, and then applies the requested flag.
					ExposureTime = 0F;
					m_IsValidExposureTime = value;
				}
			}
		} //END IsValidExposureTime
		
		/// <summary>
		/// No bounds are declared here, and the setter makes no restriction check.
		/// </summary>
		[ElementInfoChoicePrimOpt("LimitingMagnitude", "", "IsValidLimitingMagnitude", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Float), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse), "", -1, -1, "", "", "", "", -1)]
		
		public float LimitingMagnitude
		{
			get
			{	
				if (!m_IsValidLimitingMagnitude)
				{
					throw new LtInvalidStateException("The Property LimitingMagnitude is not valid. Set LimitingMagnitudeValid = true");
				} //End if
				return m_LimitingMagnitude;
			} //END Get
			
			set
			{
				// Selecting this branch clears ExposureTime and its flag.
				ClearChoice("LimitingMagnitude");
				m_IsValidLimitingMagnitude = true;
				m_LimitingMagnitude = value;
			} //END Set
		} //END LimitingMagnitude


		public bool IsValidLimitingMagnitude
		{
			get
			{
				return m_IsValidLimitingMagnitude;
			}
			set
			{
				if (value != m_IsValidLimitingMagnitude)
				{
					LimitingMagnitude = 0F;
					m_IsValidLimitingMagnitude = value;
				}
			}
		} //END IsValidLimitingMagnitude
		
		
		public string ChoiceSelectedElement
		{
			get
			{
				return _validElement;
			}
		} //END ChoiceSelectedElement
		
		
		/// <summary>Returns the class instance as an <code>XmlObjectBase</code>.  This is a common method in all 
		/// the classes genearated.
		/// </summary>
		/// <returns>The current class instance as an <code>XmlObjectBase</code>.</returns>
		public override XmlObjectBase GetBase() { return this; } //END GetBase()
		
		public override string Namespace
		{ 
			get
			{ 
				return "";
			}
		}

	}  //END class ExposureSpec
}  //END namespace ALRINO
