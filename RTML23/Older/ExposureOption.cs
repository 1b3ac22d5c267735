/*
 * Holds a choice of either a dither exposure time or an Offset object, mapped to XML as the
 * Picture_ChoiceA group. Each setter calls ClearChoice first, which empties both branches and
 * records the chosen name, so at most one branch is set at a time. ChoiceSelectedElement reports
 * the current branch, and Clone deep-copies the Offset.
 */
namespace ALRINO.RTML23
{
	using LiquidTechnologies.Runtime.Net20;

	[XmlObjectInfoAttribute((LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.Choice), 
     (LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Empty) , 
     "Picture_ChoiceA", 
     "", false, false,(LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Error), null, false)]
	
	public class ExposureOption : XmlCommonBase
	{
		#region Fields

		protected bool m_IsValidDither;

		/// <summary>Dither exposure time in seconds</summary>
		protected float m_Dither;
		
		/// <summary>
		/// Null means the Offset branch is not selected.
		/// </summary>
		protected Offset m_Offset;

		/// <summary>
		/// The selected branch: "Dither", "Offset" or "".
		/// </summary>
		protected string _validElement;

		#endregion
		#region Constructors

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

			m_Dither = 0F;              // default value
			m_IsValidDither = false;
			m_Offset = null;            // default value

			_validElement = "";
		}  //END Init()
		
		/// <summary>
		/// Wipes both branches before a new one is stored, so setting Dither drops any Offset and
		/// setting Offset drops any Dither.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_Dither = 0F;              // default value
			m_IsValidDither = false;
			m_Offset = null;            // default value

			_validElement = selectedElement;
		} //END ClearChoice()
		
		public override object Clone() 
		{
			ExposureOption objClone = new ExposureOption(_elementName);
			
			objClone.m_Dither = m_Dither;
			objClone.m_IsValidDither = m_IsValidDither;
			// The Offset is deep-cloned, so the copy does not share it with the source.
			objClone.m_Offset = null; 
			if (m_Offset != null)
			{
				objClone.m_Offset = (Offset)m_Offset.Clone();
			} //End if
		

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
		
		
		[ElementInfoChoicePrimOpt("Dither", "", "IsValidDither", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Float), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse), "", -1, -1, "", "", "0.0", "", -1)]
		
		public float Dither
		{
			get
			{	
				if (!m_IsValidDither)
				{
					throw new LtInvalidStateException("The Property Dither is not valid. Set DitherValid = true");
				} //End if
				return m_Dither;
			} //END Get
			
			set
			{
				// Checks the value against the "0.0" bound in the attribute before the choice is
				// cleared and the new value stored.
				CheckElementRestriction(0, value);
				ClearChoice("Dither");
				m_IsValidDither = true;
				m_Dither = value;
			} //END Set
		} //END Dither


		public bool IsValidDither
		{
			get
			{
				return m_IsValidDither;
			}
			set
			{
				if (value != m_IsValidDither)
				{
					// A flag change goes through the Dither setter, which also discards any
					// Offset, before the flag takes the requested state.
					Dither = 0F;
					m_IsValidDither = value;
				}
			}
		} //END IsValidDither
		
		/// <summary>
		/// The Offset branch is written as the Picture_ChoiceA_Seq element.
		/// </summary>
		[ElementInfoChoiceClsOpt("Picture_ChoiceA_Seq", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Empty, typeof(Offset))]
		
		public Offset Offset
		{
			get
			{	

				return m_Offset;
			} //END Get
			
			set
			{
				// Assigning null clears both branches and leaves the selected name as "". For
				// example, after Dither = 5, setting Offset = null makes IsValidDither false as
				// well.
				ClearChoice(value == null ? "" : "Offset");
				if (value == null) 
				{
					m_Offset = null;
					return;
				} //End if
				
				m_Offset = value;				
			} //END Set
		} //END Offset
		
		
		/// <summary>
		/// Read-only. It changes only through ClearChoice, which runs inside the branch setters.
		/// </summary>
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

	}  //END class ExposureOption
}  //END namespace ALRINO
