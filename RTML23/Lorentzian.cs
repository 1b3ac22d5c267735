using System;
using Net35 = LiquidTechnologies.Runtime.Net35;

namespace ALRINO.RTML23
{

	[Net35.XmlObjectInfo( Net35.XmlObjectBase.XmlElementGroupType.Sequence, Net35.XmlObjectBase.XmlElementType.PseudoElement,
		 "Moon_Seq", "", false, false, false)]
	public class Lorentzian : XmlCommonBase
	{

		/// <summary>
		/// Default constructor
		/// </summary>
		public Lorentzian()
		{
			this._elementName = "Moon_Seq";
			Init();
		}

		/// <summary>
		/// Constructor which allows you to specify the name of the element.
		/// </summary>
		public Lorentzian(string elementName)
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
			m_Distance = 0;
			m_Width = 0;
		}

		/// <summary>
		/// Make a value-copy clone of this object
		/// </summary>
		/// <returns> The clone.</returns>
		public override object Clone()
		{
			Lorentzian objClone = new Lorentzian(_elementName);
			objClone.m_Distance = m_Distance;
			objClone.m_Width = m_Width;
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

		protected float m_Distance;
/// <summary> Implementation of the Distance Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqPrimMnd("Distance", "", null, Net35.Conversions.ConversionType.type_float, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0.0", "180.0", "", "", -1, -1, -1, null)]

		public float Distance
		{
			get { return m_Distance; }
			set
			{
				base.CheckElementRestriction(0, value);
				m_Distance = value;
			}
		} // Distance

		protected float m_Width;
/// <summary> Implementation of the Width Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqPrimMnd("Width", "", null, Net35.Conversions.ConversionType.type_float, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0.0", "28.0", "", "", -1, -1, -1, null)]

		public float Width
		{
			get { return m_Width; }
			set
			{
				base.CheckElementRestriction(1, value);
				m_Width = value;
			}
		} // Width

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
	} // Lorentzian

} // namespace ALRINO.RTML23
