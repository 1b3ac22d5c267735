using System;
using Net35 = LiquidTechnologies.Runtime.Net35;

namespace ALRINO.RTML23
{

	[Net35.XmlObjectInfo( Net35.XmlObjectBase.XmlElementGroupType.Choice, Net35.XmlObjectBase.XmlElementType.Element,
		 "Moon", "", true, false, false)]
	public class Moon : XmlCommonBase
	{

		/// <summary>
		/// Default constructor
		/// </summary>
		public Moon()
		{
			this._elementName = "Moon";
			Init();
		}

		/// <summary>
		/// Constructor which allows you to specify the name of the element.
		/// </summary>
		public Moon(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Initialize the private backing members of all properties to default values.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Phase = 0;
			this.m_IsValidPhase = false;
			m_Down = false;
			this.m_IsValidDown = false;
			m_Lorentzian = null;
			_validElement = "";
		}

		/// <summary>
		/// Clear any choices that are not the one whose name is passed in as an argument.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_Phase = 0;
			this.m_IsValidPhase = false;
			m_Down = false;
			this.m_IsValidDown = false;
			m_Lorentzian = null;

			_validElement = selectedElement;
		}

		/// <summary>
		/// Make a value-copy clone of this object
		/// </summary>
		/// <returns> The clone.</returns>
		public override object Clone()
		{
			Moon objClone = new Moon(_elementName);
			objClone.m_Phase = m_Phase;
			objClone.m_IsValidPhase = m_IsValidPhase;
			objClone.m_Down = m_Down;
			objClone.m_IsValidDown = m_IsValidDown;
			if ( null != m_Lorentzian)
			{
				objClone.m_Lorentzian = (Lorentzian)m_Lorentzian.Clone();
			}
			objClone._validElement = _validElement;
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
		// Choice 0

		protected bool m_IsValidPhase;
		protected float m_Phase;
/// <summary> Implementation of the Phase Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoChoicePrimOpt("Phase", "", "IsValidPhase", null, Net35.Conversions.ConversionType.type_float, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0.0", "1.0", "", "", -1, -1, -1, null)]

		public float Phase
		{
			get
			{
				if( !m_IsValidPhase )
				{
					throw new Net35.LtInvalidStateException("The Property Phase is not valid. Set PhaseValid = true");
				}
				return m_Phase;
			}
			set
			{

				base.CheckElementRestriction(0, value);
				ClearChoice("Phase");
				this.m_IsValidPhase = true;
				m_Phase = value;
			}
		} // Phase

		public bool IsValidPhase
		{
			get	{ return m_IsValidPhase; }
			set
			{
				if ( value != this.m_IsValidPhase)
				{
					m_Phase = 0;
				}
				this.m_IsValidPhase = value;
			}
		}
		// Choice 1

		protected bool m_IsValidDown;
		protected bool m_Down;
/// <summary> Implementation of the Down Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoChoicePrimOpt("Down", "", "IsValidDown", null, Net35.Conversions.ConversionType.type_boolean, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]

		public bool Down
		{
			get
			{
				if( !m_IsValidDown )
				{
					throw new Net35.LtInvalidStateException("The Property Down is not valid. Set DownValid = true");
				}
				return m_Down;
			}
			set
			{
				ClearChoice("Down");
				this.m_IsValidDown = true;
				m_Down = value;
			}
		} // Down

		public bool IsValidDown
		{
			get	{ return m_IsValidDown; }
			set
			{
				if ( value != this.m_IsValidDown)
				{
					m_Down = false;
				}
				this.m_IsValidDown = value;
			}
		}
		// Choice 2

		protected Lorentzian m_Lorentzian;
/// <summary> Implementation of the Lorentzian Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoChoiceClsOpt("Moon_Seq", "", Net35.XmlObjectBase.XmlElementType.PseudoElement, typeof(ALRINO.RTML23.Lorentzian))]
		

		public Lorentzian Lorentzian
		{ 
			get { return m_Lorentzian; }
			set
			{
				ClearChoice((value == null) ? "" : "Lorentzian");
				if ( null == value )
				{
					m_Lorentzian = null;
					return;
				}
				m_Lorentzian = value;
			}
		} // Lorentzian

		public string ChoiceSelectedElement { get { return this._validElement; }}
		#endregion Properties
		/// <summary>
		/// Gets the Namespace property
		/// </summary>
		public override string Namespace { get { return "";}}

		#region Private/Protected Members
		protected string _validElement;
		#endregion Private/Protected Members

		#region Infrastructure
		/// <summary>
		/// Implementation of GetBase method
		/// </summary>
		public override Net35.XmlObjectBase GetBase()
		{
			return (Net35.XmlObjectBase)this;
		}
		#endregion Infrastructure
	} // Moon

} // namespace ALRINO.RTML23
