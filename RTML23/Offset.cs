using System;
using Net35 = LiquidTechnologies.Runtime.Net35;

namespace ALRINO.RTML23
{

	[Net35.XmlObjectInfo( Net35.XmlObjectBase.XmlElementGroupType.Sequence, Net35.XmlObjectBase.XmlElementType.PseudoElement,
		 "Picture_ChoiceA_Seq", "", false, false, false)]
	public class Offset : XmlCommonBase
	{

		/// <summary>
		/// Default constructor
		/// </summary>
		public Offset()
		{
			this._elementName = "Picture_ChoiceA_Seq";
			Init();
		}

		/// <summary>
		/// Constructor which allows you to specify the name of the element.
		/// </summary>
		public Offset(string elementName)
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
			m_RA = 0;
			m_Dec = 0;
		}

		/// <summary>
		/// Make a value-copy clone of this object
		/// </summary>
		/// <returns> The clone.</returns>
		public override object Clone()
		{
			Offset objClone = new Offset(_elementName);
			objClone.m_RA = m_RA;
			objClone.m_Dec = m_Dec;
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

		protected float m_RA;
/// <summary> Implementation of the RA Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqPrimMnd("RaOffset", "", null, Net35.Conversions.ConversionType.type_float, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "-10.0", "10.0", "", "", -1, -1, -1, null)]

		public float RA
		{
			get { return m_RA; }
			set
			{
				base.CheckElementRestriction(0, value);
				m_RA = value;
			}
		} // RA

		protected float m_Dec;
/// <summary> Implementation of the Dec Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqPrimMnd("DecOffset", "", null, Net35.Conversions.ConversionType.type_float, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "-10.0", "10.0", "", "", -1, -1, -1, null)]

		public float Dec
		{
			get { return m_Dec; }
			set
			{
				base.CheckElementRestriction(1, value);
				m_Dec = value;
			}
		} // Dec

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
			return (Net35.XmlObjectBase)this;
		}
		#endregion Infrastructure
	} // Offset

} // namespace ALRINO.RTML23
