/*
 * Defines a COM-visible import interface and three XML-bound data classes, which the Liquid XML
 * runtime reads and writes through the element attributes on each property. Each class gets its
 * default field values from Init, which both constructors call. Clone builds a new instance under
 * the same element name, with dates and nested objects cloned rather than shared. The mandatory
 * date properties keep one XmlDateTime instance for life and copy incoming values into it.
 * Optional and choice properties pair a value with an IsValid flag, and reading the value while
 * its flag is false throws. Moon lets only one of Phase, Down and Lorentzian be set at a time and
 * records which one in ChoiceSelectedElement.
 */
using System;
using System.Timers;
using System.Xml.Schema;
using System.Collections;
using RTML23;


namespace ALRINO.RTML23
{
/// <summary>
/// The fixed Guid gives the interface the same identity to COM clients on every build.
/// </summary>
[System.Runtime.InteropServices.Guid("C8382DB9-CD24-4cbd-B674-8DE34E882DD5")]
public interface _Importer
{
	ALRINO.Scheduler.Database DB{ get ; set ; }
	void Import(string RtmlFile) ;
	void ImportString(string XML) ;
	System.Collections.ArrayList Users{ get ; }
	System.Collections.ArrayList Projects{ get ; }
	System.Collections.ArrayList Plans{ get ; }
} ;
#region LiquidXmlObject

[LiquidTechnologies.Runtime.Net20.XmlObjectInfo(LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.LtElement, LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.LtSequence, "TimeRange", "", true, false, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.LtString, null, false)]
public partial class TimeRange: LiquidTechnologies.Runtime.Net20.XmlCommonBase
{
	/// <summary>
	/// Both bounds are created empty in Init and are never replaced; the setters copy new values
	/// into these instances.
	/// </summary>
	protected LiquidTechnologies.Runtime.Net20.XmlDateTime m_Earliest;
	protected LiquidTechnologies.Runtime.Net20.XmlDateTime m_Latest;
public TimeRange()
{
	_elementName = "TimeRange";
	Init();
}
public TimeRange(string elementName)
{
	_elementName = elementName;
	Init();
}
/// <summary>
/// Both constructors call this, so every field is in its empty state before any property is read.
/// </summary>
protected override void Init()
{
	Registration.iRegistrationIndicator = 0;
	m_Earliest = new LiquidTechnologies.Runtime.Net20.XmlDateTime(LiquidTechnologies.Runtime.Net20.XmlDateTime.DateType.LtDateTime);
	m_Latest = new LiquidTechnologies.Runtime.Net20.XmlDateTime(LiquidTechnologies.Runtime.Net20.XmlDateTime.DateType.LtDateTime);
}
/// <summary>
/// Dates are cloned, not shared, so changing the copy's Earliest or Latest cannot alter the
/// original.
/// </summary>
public override object Clone()
{
	TimeRange copy = new TimeRange(_elementName);
	copy.m_Earliest = (LiquidTechnologies.Runtime.Net20.XmlDateTime)m_Earliest.Clone();
	copy.m_Latest = (LiquidTechnologies.Runtime.Net20.XmlDateTime)m_Latest.Clone();
	return copy;
}
		protected  override string TargetNamespace
        {
            get { return ""; } }
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimMnd("Earliest", "", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.LtDateTime, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.LtCollapse, "", -1, -1, "", "", "", "", -1)]
		public LiquidTechnologies.Runtime.Net20.XmlDateTime Earliest
		{ 
		get { return m_Earliest; }
		// Passing the field's own Type keeps the stored value the LtDateTime kind set in Init, and
		// a reference obtained earlier from the getter sees the new value.
		set	{ m_Earliest.SetDateTime(value, m_Earliest.Type);}

		}
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimMnd("Latest", "", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.LtDateTime, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.LtCollapse, "", -1, -1, "", "", "", "", -1)]
		public LiquidTechnologies.Runtime.Net20.XmlDateTime Latest
		{ 
		get { return m_Latest; }
		set	{ m_Latest.SetDateTime(value, m_Latest.Type);}

		}
public override string Namespace
{
get { return ""; }
}


/// <summary>
/// These classes are their own XmlObjectBase, so GetBase returns the object itself.
/// </summary>
public override LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase()
{
return this;
}
}
#endregion
#region LiquidXmlObject

[LiquidTechnologies.Runtime.Net20.XmlObjectInfo(LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.LtGroup, LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.LtSequence, "Moon", "", false, false, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.LtString, null, false)]
public partial class Moon: LiquidTechnologies.Runtime.Net20.XmlCommonBase
{
	/// <summary>
	/// Each primitive choice has a validity flag; at most one flag or the Lorentzian reference is
	/// set at a time, and _validElement names that one or is empty.
	/// </summary>
	protected bool m_IsValidPhase;
	protected float m_Phase;
	protected bool m_IsValidDown;
	protected bool m_Down;
	protected Lorentzian m_Lorentzian;
protected string _validElement;
public Moon()
{
	_elementName = "Moon";
	Init();
}
public Moon(string elementName)
{
	_elementName = elementName;
	Init();
}
protected override void Init()
{
	Registration.iRegistrationIndicator = 0;
	m_Phase = 0f;
	m_IsValidPhase = false;
	m_Down = false;
	m_IsValidDown = false;
	m_Lorentzian = null;
	_validElement = "";
}
/// <summary>
/// Resets all three alternatives and then records selectedElement, which is why every choice setter
/// calls it before storing its own value.
/// </summary>
protected void ClearChoice(string selectedElement)
{
	m_Phase = 0f;
	m_IsValidPhase = false;
	m_Down = false;
	m_IsValidDown = false;
	m_Lorentzian = null;
	_validElement = selectedElement;
}
public override object Clone()
{
	Moon copy = new Moon(_elementName);
	copy.m_Phase = m_Phase;
	copy.m_IsValidPhase = m_IsValidPhase;
	copy.m_Down = m_Down;
	copy.m_IsValidDown = m_IsValidDown;
	copy.m_Lorentzian = null;
	if (m_Lorentzian != null)
	{
		// The Lorentzian is cloned through its base type so the copy owns a separate instance; a
		// null reference stays null.
		copy.m_Lorentzian = (Lorentzian)((LiquidTechnologies.Runtime.Net20.XmlObjectBase)m_Lorentzian).Clone();
	}
	copy._validElement = _validElement;
	return copy;
}
		protected  override string TargetNamespace
        {
            get { return ""; } }
		[LiquidTechnologies.Runtime.Net20.ElementInfoChoicePrimOpt("Phase", "", "IsValidPhase", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.LtFloat, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.LtCollapse, "", -1, -1, "0.0", "1.0", "", "", -1)]
		public float Phase
		{ 
		get 
		{ 
			// Throws rather than returning the 0 default, so callers must check IsValidPhase
			// first.
			if(!m_IsValidPhase)
			{
				throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property Phase is not valid. Set PhaseValid = true");
			}
			return m_Phase; 
		}
		// The restriction check runs before ClearChoice, so if it throws, the previously chosen
		// element is kept; the attribute gives 0.0 and 1.0 as limits. Example: setting 0.5 after
		// Down was chosen clears Down and leaves ChoiceSelectedElement as "Phase".
		set	{ base.CheckElementRestriction(0, value);ClearChoice("Phase");m_IsValidPhase = true; m_Phase = value;}

		}
		public bool IsValidPhase
		{ 
		get { return m_IsValidPhase; }
		set { 
// A real change goes through the Phase setter, which clears the other choices and stores 0, and
// then the flag is overwritten with the requested value; setting false therefore also drops any
// Down or Lorentzian choice.
if (value != m_IsValidPhase)
{
	Phase = 0f;
	m_IsValidPhase = value;
}
}
		}
		[LiquidTechnologies.Runtime.Net20.ElementInfoChoicePrimOpt("Down", "", "IsValidDown", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.LtBool, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.LtCollapse, "", -1, -1, "", "", "", "", -1)]
		public bool Down
		{ 
		get 
		{ 
			if(!m_IsValidDown)
			{
				throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property Down is not valid. Set DownValid = true");
			}
			return m_Down; 
		}
		// Down has no range to check, so this setter only clears the other choices before storing
		// the value.
		set	{ ClearChoice("Down");m_IsValidDown = true; m_Down = value;}

		}
		public bool IsValidDown
		{ 
		get { return m_IsValidDown; }
		set { 
if (value != m_IsValidDown)
{
	// Follows the same pattern as IsValidPhase: the Down setter resets the other choices and
	// stores false before the flag takes the requested value.
	Down = false;
	m_IsValidDown = value;
}
}
		}
		[LiquidTechnologies.Runtime.Net20.ElementInfoChoiceClsOpt("Moon_Seq", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.LtChoice, typeof(Lorentzian))]
		public Lorentzian Lorentzian
		{ 
		get { return m_Lorentzian; }
		// A null clears every choice and leaves ChoiceSelectedElement empty; any other value
		// becomes the only choice.
		set	{ if(value == null) ClearChoice(""); else ClearChoice("Lorentzian"); if (value == null) { m_Lorentzian = null; } else { m_Lorentzian = value; }}

		}
		
/// <summary>
/// Changes only through ClearChoice, and is empty after Init or after Lorentzian is set to null.
/// </summary>
public string ChoiceSelectedElement
{
	get { return _validElement; }
}
public override string Namespace
{
get { return ""; }
}


public override LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase()
{
return this;
}
}
#endregion
#region LiquidXmlObject

[LiquidTechnologies.Runtime.Net20.XmlObjectInfo(LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.LtElement, LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.LtSequence, "Coordinates", "", true, false, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.LtString, null, false)]
public partial class Coordinates: LiquidTechnologies.Runtime.Net20.XmlCommonBase
{
	protected double m_RightAscension;
	protected double m_Declination;
	/// <summary>
	/// Only DateTime is optional; RightAscension and Declination are mandatory and stay at 0 until
	/// set.
	/// </summary>
	protected bool m_IsValidDateTime;
	protected LiquidTechnologies.Runtime.Net20.XmlDateTime m_DateTime;
public Coordinates()
{
	_elementName = "Coordinates";
	Init();
}
public Coordinates(string elementName)
{
	_elementName = elementName;
	Init();
}
protected override void Init()
{
	Registration.iRegistrationIndicator = 0;
	m_RightAscension = 0d;
	m_Declination = 0d;
	m_DateTime = new LiquidTechnologies.Runtime.Net20.XmlDateTime(LiquidTechnologies.Runtime.Net20.XmlDateTime.DateType.LtDateTime);
	m_IsValidDateTime = false;
}
public override object Clone()
{
	Coordinates copy = new Coordinates(_elementName);
	copy.m_RightAscension = m_RightAscension;
	copy.m_Declination = m_Declination;
	copy.m_DateTime = (LiquidTechnologies.Runtime.Net20.XmlDateTime)m_DateTime.Clone();
	copy.m_IsValidDateTime = m_IsValidDateTime;
	return copy;
}
		protected  override string TargetNamespace
        {
            get { return ""; } }
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimMnd("RightAscension", "", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.LtDouble, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.LtCollapse, "", -1, -1, "0.0", "", "", "360.0", -1)]
		public double RightAscension
		{ 
		get { return m_RightAscension; }
		// Restriction index 0 holds the limits from the attribute above, 0.0 and 360.0; if the
		// check throws, the old value stays.
		set	{ base.CheckElementRestriction(0, value); m_RightAscension = value;}

		}
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimMnd("Declination", "", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.LtDouble, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.LtCollapse, "", -1, -1, "-90.0", "90.0", "", "", -1)]
		public double Declination
		{ 
		get { return m_Declination; }
		// Index 1 holds the Declination limits, -90.0 to 90.0; as with RightAscension, the field
		// changes only after the check passes.
		set	{ base.CheckElementRestriction(1, value); m_Declination = value;}

		}
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimOpt("DateTime", "", "IsValidDateTime", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.LtDateTime, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.LtCollapse, "", -1, -1, "", "", "", "", -1)]
		public LiquidTechnologies.Runtime.Net20.XmlDateTime DateTime
		{ 
		get 
		{ 
			if(!m_IsValidDateTime)
			{
				throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property DateTime is not valid. Set DateTimeValid = true");
			}
			return m_DateTime; 
		}
		// Assigning a date marks it present, so a later read no longer throws.
		set		{ 			m_IsValidDateTime = true; 
m_DateTime.SetDateTime(value, m_DateTime.Type);
}

		}
		public bool IsValidDateTime
		{ 
		get { return m_IsValidDateTime; }
		set { 
if (value != m_IsValidDateTime)
{
	// A real change first stores a fresh empty date through the setter, and then the flag takes
	// the requested value, so turning it off also discards any earlier date.
	DateTime = new LiquidTechnologies.Runtime.Net20.XmlDateTime(LiquidTechnologies.Runtime.Net20.XmlDateTime.DateType.LtDateTime);
	m_IsValidDateTime = value;
}
}
		}
public override string Namespace
{
get { return ""; }
}


public override LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase()
{
return this;
}
}
#endregion
}
