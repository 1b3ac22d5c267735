using System;
using Net35 = LiquidTechnologies.Runtime.Net35;

namespace ALRINO.RTML23
{

	[Net35.XmlObjectInfo( Net35.XmlObjectBase.XmlElementGroupType.Sequence, Net35.XmlObjectBase.XmlElementType.Element,
		 "HourAngleRange", "", true, false, false)]
	public class HourAngleRange : XmlCommonBase
	{

		/// <summary>
		/// Default constructor
		/// </summary>
		public HourAngleRange()
		{
			this._elementName = "HourAngleRange";
			Init();
		}

		/// <summary>
		/// Constructor which allows you to specify the name of the element.
		/// </summary>
		public HourAngleRange(string elementName)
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
			m_East = 0;
			m_West = 0;
		}

		/// <summary>
		/// Make a value-copy clone of this object
		/// </summary>
		/// <returns> The clone.</returns>
		public override object Clone()
		{
			HourAngleRange objClone = new HourAngleRange(_elementName);
			objClone.m_East = m_East;
			objClone.m_West = m_West;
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

		protected float m_East;
/// <summary> Implementation of the East Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqPrimMnd("East", "", null, Net35.Conversions.ConversionType.type_float, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "-12.0", "", "", "24.0", -1, -1, -1, null)]

		public float East
		{
			get { return m_East; }
			set
			{
				base.CheckElementRestriction(0, value);
				m_East = value;
			}
		} // East

		protected float m_West;
/// <summary> Implementation of the West Property ( LT Version 9.1.1.0 ) </summary>
		[Net35.ElementInfoSeqPrimMnd("West", "", null, Net35.Conversions.ConversionType.type_float, null, Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "-12.0", "", "", "24.0", -1, -1, -1, null)]

		public float West
		{
			get { return m_West; }
			set
			{
				base.CheckElementRestriction(1, value);
				m_West = value;
			}
		} // West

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
	} // HourAngleRange

} // namespace ALRINO.RTML23
