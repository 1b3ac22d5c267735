/*
 * Holds an East and a West hour angle as floats and maps them to two mandatory child elements
 * through the Liquid XML runtime. Each setter checks the value against the bounds declared in that
 * property's attribute before storing it.
 */
namespace ALRINO.RTML23
{
	using System;

	using LiquidTechnologies.Runtime.Net20;

	/// <summary>Range of time angles as HH.dddd hours between -12 and 24 inclusive</summary>
	[XmlObjectInfoAttribute((LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.Sequence), 
     (LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Full) , 
     "HourAngleRange", 
     "", true, false,(LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Error), null, false)]
	
	public class HourAngleRange : XmlCommonBase
	{
		#region Fields

		/// <summary>HH.dddd hour angle range [12,24]</summary>
		protected float m_East;
		
		/// <summary>HH.dddd hour angle range (-12,0]</summary>
		protected float m_West;

		#endregion
		#region Constructors

		public HourAngleRange() 
		{
			_elementName = "HourAngleRange";
			Init();
		}

		public HourAngleRange(string elementName) 
		{
			_elementName = elementName;
			Init();
		}
		
		#endregion
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			// Zero lies inside the declared range of -12.0 to 24.0, so a new instance starts with
			// valid values.
			m_East = 0F;                // default value
			m_West = 0F;                // default value
		}  //END Init()
		
		public override object Clone() 
		{
			HourAngleRange objClone = new HourAngleRange(_elementName);
			
			// Both values are plain floats, so this copy shares no state with the source.
			objClone.m_East = m_East;
			objClone.m_West = m_West;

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
		/// The attribute carries the bounds -12.0 and 24.0 that CheckElementRestriction applies to
		/// this property.
		/// </summary>
		[ElementInfoSeqPrimMnd("East", "", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Float), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse), "", -1, -1, "-12.0", "", "", "24.0", -1)]
		
		public float East
		{
			get
			{	
				return m_East;
			} //END Get
			
			set
			{
				// Index 0 refers to the restriction declared for East. The check runs before the
				// field is assigned.
				CheckElementRestriction(0, value);
				m_East = value;
			} //END Set
		} //END East
		
		
		[ElementInfoSeqPrimMnd("West", "", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Float), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse), "", -1, -1, "-12.0", "", "", "24.0", -1)]
		
		public float West
		{
			get
			{	
				return m_West;
			} //END Get
			
			set
			{
				// Index 1 refers to West's restriction, which has the same -12.0 to 24.0 bounds as
				// East.
				CheckElementRestriction(1, value);
				m_West = value;
			} //END Set
		} //END West
		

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

	}  //END class HourAngleRange
}  //END namespace ALRINO
