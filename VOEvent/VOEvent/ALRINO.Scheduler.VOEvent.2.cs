/*
 * Converts enum values for units, roles, citation types, time scales and position-angle references
 * to and from the exact strings written in the XML, and defines the Who and WhereWhen element
 * classes that hold child elements. Each enum has a ToString/FromString pair of matching switch
 * statements and a Names method that runs every declared value through ToString, so all three must
 * change together when a member is added. FromString collapses whitespace before matching and
 * throws LtInvalidValueException on any string it does not match. Who and WhereWhen touch
 * Registration in Init, keep their children in protected fields, and deep-copy them in Clone.
 */
using System;
using System.ComponentModel;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler.VOEvent {
/// <summary>
/// Static holder for the nested enums and their string converters; it keeps no instance state.
/// </summary>
public class Enumerations {

/// <summary>
/// The member names differ from the strings written out; AngleUnitTypesToString gives lowercase
/// forms such as "arcmin", and no member maps to an empty string.
/// </summary>
public enum AngleUnitTypes // enumeration
{
Deg,
Rad,
H,
Arcmin,
Arcsec,
}

/// <summary>
/// Written as "followup", "supersedes" and "retraction"; "retraction" is also a RoleTypes string,
/// so the converter that is called decides which enum it becomes.
/// </summary>
public enum CiteTypes // enumeration
{
Followup,
Supersedes,
Retraction,
}

public enum PosAngleReferenceTypes // enumeration
{
North,
X,
Y,
}

/// <summary>
/// Holds single units and two three-part compound units; EmptyEnum stands for the empty string, so
/// an empty unit round-trips instead of throwing.
/// </summary>
public enum PosUnitTypes // enumeration
{
Deg,
/// <summary>
/// Written as "deg deg m" with single spaces, which the member name spells out.
/// </summary>
DegSpacedegSpacem,
DegSpacedegSpaceMpc,
Rad,
H,
Arcmin,
Arcsec,
M,
Km,
/// <summary>
/// Maps to lowercase "mm", not to the capitalised member name.
/// </summary>
Mm,
AU,
Pc,
Kpc,
Mpc,
Lyr,
/// <summary>
/// Converts to and from "" only; it is not a unit of its own.
/// </summary>
EmptyEnum,
}

public enum RoleTypes // enumeration
{
Observation,
Test,
Utility,
Retraction,
}

/// <summary>
/// Each string is the member name itself, all in upper case, so lowercase input such as "utc" does
/// not parse.
/// </summary>
public enum TimeScaleTypes // enumeration
{
TT,
TDT,
ET,
TDB,
TEB,
TCG,
TCB,
TAI,
IAT,
UTC,
GPS,
LST,
GMST,
LOCAL,
}

/// <summary>
/// Same strings as VelTimeUnitTypes plus EmptyEnum for ""; an empty value parses here but throws in
/// VelTimeUnitTypesFromString.
/// </summary>
public enum TimeUnitTypes // enumeration
{
S,
H,
D,
A,
Yr,
Cy,
EmptyEnum,
}

public enum VelTimeUnitTypes // enumeration
{
S,
H,
D,
A,
Yr,
Cy,
}
/// <summary>
/// The default branch runs only for integers cast to the enum outside its declared members; for
/// example (TimeUnitTypes)99 puts "99" into the exception message.
/// </summary>
public static string TimeUnitTypesToString(Enumerations.TimeUnitTypes enumValue)
{
	switch (enumValue)
	{
		case Enumerations.TimeUnitTypes.S:
		{
			return "s";
		}
		case Enumerations.TimeUnitTypes.H:
		{
			return "h";
		}
		case Enumerations.TimeUnitTypes.D:
		{
			return "d";
		}
		case Enumerations.TimeUnitTypes.A:
		{
			return "a";
		}
		case Enumerations.TimeUnitTypes.Yr:
		{
			return "yr";
		}
		case Enumerations.TimeUnitTypes.Cy:
		{
			return "cy";
		}
		case Enumerations.TimeUnitTypes.EmptyEnum:
		{
			return "";
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for " + "ALRINO.Scheduler.VOEvent.Enumerations.TimeUnitTypes" + " [" + enumValue.ToString() + "]");
		}
	}
}

/// <summary>
/// Matching happens after WhitespaceUtils.Collapse and is case-sensitive: " yr " gives Yr, but "YR"
/// throws. The message quotes the raw input, not the collapsed one.
/// </summary>
public static Enumerations.TimeUnitTypes TimeUnitTypesFromString(string enumValue)
{
	switch (WhitespaceUtils.Collapse(enumValue))
	{
		case "s":
		{
			return Enumerations.TimeUnitTypes.S;
		}
		case "h":
		{
			return Enumerations.TimeUnitTypes.H;
		}
		case "d":
		{
			return Enumerations.TimeUnitTypes.D;
		}
		case "a":
		{
			return Enumerations.TimeUnitTypes.A;
		}
		case "yr":
		{
			return Enumerations.TimeUnitTypes.Yr;
		}
		case "cy":
		{
			return Enumerations.TimeUnitTypes.Cy;
		}
		// An empty string, or one of only spaces once collapsed, yields EmptyEnum, the inverse of
		// TimeUnitTypesToString.
		case "":
		{
			return Enumerations.TimeUnitTypes.EmptyEnum;
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for" + " ALRINO.Scheduler.VOEvent.Enumerations.TimeUnitTypes" + " [" + enumValue + "]");
		}
	}
}

/// <summary>
/// Lists the allowed strings by passing each value from Enum.GetValues through
/// TimeUnitTypesToString, in declared order: s, h, d, a, yr, cy and a final "". A member added to
/// the enum without a case in the converter makes this method throw.
/// </summary>
public static System.Collections.Specialized.StringCollection TimeUnitTypesNames()
{
	System.Collections.Specialized.StringCollection strCollection = new System.Collections.Specialized.StringCollection();
	System.Type enumType = typeof(Enumerations.TimeUnitTypes);
	foreach(Enumerations.TimeUnitTypes enumValue in System.Enum.GetValues(enumType))
	{
		strCollection.Add(TimeUnitTypesToString(enumValue));
	}
	return strCollection;
}

public static string CiteTypesToString(Enumerations.CiteTypes enumValue)
{
	switch (enumValue)
	{
		case Enumerations.CiteTypes.Followup:
		{
			return "followup";
		}
		case Enumerations.CiteTypes.Supersedes:
		{
			return "supersedes";
		}
		case Enumerations.CiteTypes.Retraction:
		{
			return "retraction";
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for " + "ALRINO.Scheduler.VOEvent.Enumerations.CiteTypes" + " [" + enumValue.ToString() + "]");
		}
	}
}

/// <summary>
/// No case accepts an empty string, so "" throws here, unlike the unit converters that have
/// EmptyEnum.
/// </summary>
public static Enumerations.CiteTypes CiteTypesFromString(string enumValue)
{
	switch (WhitespaceUtils.Collapse(enumValue))
	{
		case "followup":
		{
			return Enumerations.CiteTypes.Followup;
		}
		case "supersedes":
		{
			return Enumerations.CiteTypes.Supersedes;
		}
		case "retraction":
		{
			return Enumerations.CiteTypes.Retraction;
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for" + " ALRINO.Scheduler.VOEvent.Enumerations.CiteTypes" + " [" + enumValue + "]");
		}
	}
}

/// <summary>
/// Yields followup, supersedes, retraction in declared order.
/// </summary>
public static System.Collections.Specialized.StringCollection CiteTypesNames()
{
	System.Collections.Specialized.StringCollection strCollection = new System.Collections.Specialized.StringCollection();
	System.Type enumType = typeof(Enumerations.CiteTypes);
	foreach(Enumerations.CiteTypes enumValue in System.Enum.GetValues(enumType))
	{
		strCollection.Add(CiteTypesToString(enumValue));
	}
	return strCollection;
}

/// <summary>
/// Shares "deg", "rad", "h", "arcmin" and "arcsec" with PosUnitTypes, so the same text becomes a
/// different enum depending on which FromString is called.
/// </summary>
public static string AngleUnitTypesToString(Enumerations.AngleUnitTypes enumValue)
{
	switch (enumValue)
	{
		case Enumerations.AngleUnitTypes.Deg:
		{
			return "deg";
		}
		case Enumerations.AngleUnitTypes.Rad:
		{
			return "rad";
		}
		case Enumerations.AngleUnitTypes.H:
		{
			return "h";
		}
		case Enumerations.AngleUnitTypes.Arcmin:
		{
			return "arcmin";
		}
		case Enumerations.AngleUnitTypes.Arcsec:
		{
			return "arcsec";
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for " + "ALRINO.Scheduler.VOEvent.Enumerations.AngleUnitTypes" + " [" + enumValue.ToString() + "]");
		}
	}
}

/// <summary>
/// Compound strings such as "deg deg m" throw here; they exist only in PosUnitTypes.
/// </summary>
public static Enumerations.AngleUnitTypes AngleUnitTypesFromString(string enumValue)
{
	switch (WhitespaceUtils.Collapse(enumValue))
	{
		case "deg":
		{
			return Enumerations.AngleUnitTypes.Deg;
		}
		case "rad":
		{
			return Enumerations.AngleUnitTypes.Rad;
		}
		case "h":
		{
			return Enumerations.AngleUnitTypes.H;
		}
		case "arcmin":
		{
			return Enumerations.AngleUnitTypes.Arcmin;
		}
		case "arcsec":
		{
			return Enumerations.AngleUnitTypes.Arcsec;
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for" + " ALRINO.Scheduler.VOEvent.Enumerations.AngleUnitTypes" + " [" + enumValue + "]");
		}
	}
}

public static System.Collections.Specialized.StringCollection AngleUnitTypesNames()
{
	System.Collections.Specialized.StringCollection strCollection = new System.Collections.Specialized.StringCollection();
	System.Type enumType = typeof(Enumerations.AngleUnitTypes);
	foreach(Enumerations.AngleUnitTypes enumValue in System.Enum.GetValues(enumType))
	{
		strCollection.Add(AngleUnitTypesToString(enumValue));
	}
	return strCollection;
}

/// <summary>
/// Case in the output matters: "AU" and "Mpc" keep capitals while "pc" and "kpc" are lowercase, and
/// PosUnitTypesFromString expects exactly these forms.
/// </summary>
public static string PosUnitTypesToString(Enumerations.PosUnitTypes enumValue)
{
	switch (enumValue)
	{
		case Enumerations.PosUnitTypes.Deg:
		{
			return "deg";
		}
		case Enumerations.PosUnitTypes.DegSpacedegSpacem:
		{
			return "deg deg m";
		}
		case Enumerations.PosUnitTypes.DegSpacedegSpaceMpc:
		{
			return "deg deg Mpc";
		}
		case Enumerations.PosUnitTypes.Rad:
		{
			return "rad";
		}
		case Enumerations.PosUnitTypes.H:
		{
			return "h";
		}
		case Enumerations.PosUnitTypes.Arcmin:
		{
			return "arcmin";
		}
		case Enumerations.PosUnitTypes.Arcsec:
		{
			return "arcsec";
		}
		case Enumerations.PosUnitTypes.M:
		{
			return "m";
		}
		case Enumerations.PosUnitTypes.Km:
		{
			return "km";
		}
		case Enumerations.PosUnitTypes.Mm:
		{
			return "mm";
		}
		case Enumerations.PosUnitTypes.AU:
		{
			return "AU";
		}
		case Enumerations.PosUnitTypes.Pc:
		{
			return "pc";
		}
		case Enumerations.PosUnitTypes.Kpc:
		{
			return "kpc";
		}
		case Enumerations.PosUnitTypes.Mpc:
		{
			return "Mpc";
		}
		case Enumerations.PosUnitTypes.Lyr:
		{
			return "lyr";
		}
		case Enumerations.PosUnitTypes.EmptyEnum:
		{
			return "";
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for " + "ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes" + " [" + enumValue.ToString() + "]");
		}
	}
}

/// <summary>
/// Collapsing first turns input such as "deg  deg\tMpc" into "deg deg Mpc", which matches
/// DegSpacedegSpaceMpc; "mpc" in lowercase matches nothing and throws.
/// </summary>
public static Enumerations.PosUnitTypes PosUnitTypesFromString(string enumValue)
{
	switch (WhitespaceUtils.Collapse(enumValue))
	{
		case "deg":
		{
			return Enumerations.PosUnitTypes.Deg;
		}
		case "deg deg m":
		{
			return Enumerations.PosUnitTypes.DegSpacedegSpacem;
		}
		case "deg deg Mpc":
		{
			return Enumerations.PosUnitTypes.DegSpacedegSpaceMpc;
		}
		case "rad":
		{
			return Enumerations.PosUnitTypes.Rad;
		}
		case "h":
		{
			return Enumerations.PosUnitTypes.H;
		}
		case "arcmin":
		{
			return Enumerations.PosUnitTypes.Arcmin;
		}
		case "arcsec":
		{
			return Enumerations.PosUnitTypes.Arcsec;
		}
		case "m":
		{
			return Enumerations.PosUnitTypes.M;
		}
		case "km":
		{
			return Enumerations.PosUnitTypes.Km;
		}
		case "mm":
		{
			return Enumerations.PosUnitTypes.Mm;
		}
		case "AU":
		{
			return Enumerations.PosUnitTypes.AU;
		}
		case "pc":
		{
			return Enumerations.PosUnitTypes.Pc;
		}
		case "kpc":
		{
			return Enumerations.PosUnitTypes.Kpc;
		}
		case "Mpc":
		{
			return Enumerations.PosUnitTypes.Mpc;
		}
		case "lyr":
		{
			return Enumerations.PosUnitTypes.Lyr;
		}
		// Blank input gives EmptyEnum, matching what PosUnitTypesToString writes for it.
		case "":
		{
			return Enumerations.PosUnitTypes.EmptyEnum;
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for" + " ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes" + " [" + enumValue + "]");
		}
	}
}

/// <summary>
/// Returns 16 strings in declared order; the last is empty, for EmptyEnum.
/// </summary>
public static System.Collections.Specialized.StringCollection PosUnitTypesNames()
{
	System.Collections.Specialized.StringCollection strCollection = new System.Collections.Specialized.StringCollection();
	System.Type enumType = typeof(Enumerations.PosUnitTypes);
	foreach(Enumerations.PosUnitTypes enumValue in System.Enum.GetValues(enumType))
	{
		strCollection.Add(PosUnitTypesToString(enumValue));
	}
	return strCollection;
}

public static string VelTimeUnitTypesToString(Enumerations.VelTimeUnitTypes enumValue)
{
	switch (enumValue)
	{
		case Enumerations.VelTimeUnitTypes.S:
		{
			return "s";
		}
		case Enumerations.VelTimeUnitTypes.H:
		{
			return "h";
		}
		case Enumerations.VelTimeUnitTypes.D:
		{
			return "d";
		}
		case Enumerations.VelTimeUnitTypes.A:
		{
			return "a";
		}
		case Enumerations.VelTimeUnitTypes.Yr:
		{
			return "yr";
		}
		case Enumerations.VelTimeUnitTypes.Cy:
		{
			return "cy";
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for " + "ALRINO.Scheduler.VOEvent.Enumerations.VelTimeUnitTypes" + " [" + enumValue.ToString() + "]");
		}
	}
}

/// <summary>
/// Accepts the same six strings as TimeUnitTypesFromString but has no empty case, so "" throws
/// here.
/// </summary>
public static Enumerations.VelTimeUnitTypes VelTimeUnitTypesFromString(string enumValue)
{
	switch (WhitespaceUtils.Collapse(enumValue))
	{
		case "s":
		{
			return Enumerations.VelTimeUnitTypes.S;
		}
		case "h":
		{
			return Enumerations.VelTimeUnitTypes.H;
		}
		case "d":
		{
			return Enumerations.VelTimeUnitTypes.D;
		}
		case "a":
		{
			return Enumerations.VelTimeUnitTypes.A;
		}
		case "yr":
		{
			return Enumerations.VelTimeUnitTypes.Yr;
		}
		case "cy":
		{
			return Enumerations.VelTimeUnitTypes.Cy;
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for" + " ALRINO.Scheduler.VOEvent.Enumerations.VelTimeUnitTypes" + " [" + enumValue + "]");
		}
	}
}

public static System.Collections.Specialized.StringCollection VelTimeUnitTypesNames()
{
	System.Collections.Specialized.StringCollection strCollection = new System.Collections.Specialized.StringCollection();
	System.Type enumType = typeof(Enumerations.VelTimeUnitTypes);
	foreach(Enumerations.VelTimeUnitTypes enumValue in System.Enum.GetValues(enumType))
	{
		strCollection.Add(VelTimeUnitTypesToString(enumValue));
	}
	return strCollection;
}

public static string RoleTypesToString(Enumerations.RoleTypes enumValue)
{
	switch (enumValue)
	{
		case Enumerations.RoleTypes.Observation:
		{
			return "observation";
		}
		case Enumerations.RoleTypes.Test:
		{
			return "test";
		}
		case Enumerations.RoleTypes.Utility:
		{
			return "utility";
		}
		case Enumerations.RoleTypes.Retraction:
		{
			return "retraction";
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for " + "ALRINO.Scheduler.VOEvent.Enumerations.RoleTypes" + " [" + enumValue.ToString() + "]");
		}
	}
}

/// <summary>
/// Lowercase only: "Test" or "OBSERVATION" throws.
/// </summary>
public static Enumerations.RoleTypes RoleTypesFromString(string enumValue)
{
	switch (WhitespaceUtils.Collapse(enumValue))
	{
		case "observation":
		{
			return Enumerations.RoleTypes.Observation;
		}
		case "test":
		{
			return Enumerations.RoleTypes.Test;
		}
		case "utility":
		{
			return Enumerations.RoleTypes.Utility;
		}
		case "retraction":
		{
			return Enumerations.RoleTypes.Retraction;
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for" + " ALRINO.Scheduler.VOEvent.Enumerations.RoleTypes" + " [" + enumValue + "]");
		}
	}
}

public static System.Collections.Specialized.StringCollection RoleTypesNames()
{
	System.Collections.Specialized.StringCollection strCollection = new System.Collections.Specialized.StringCollection();
	System.Type enumType = typeof(Enumerations.RoleTypes);
	foreach(Enumerations.RoleTypes enumValue in System.Enum.GetValues(enumType))
	{
		strCollection.Add(RoleTypesToString(enumValue));
	}
	return strCollection;
}

/// <summary>
/// Unlike most converters here, "North" keeps its capital and "X" and "Y" are upper case.
/// </summary>
public static string PosAngleReferenceTypesToString(Enumerations.PosAngleReferenceTypes enumValue)
{
	switch (enumValue)
	{
		case Enumerations.PosAngleReferenceTypes.North:
		{
			return "North";
		}
		case Enumerations.PosAngleReferenceTypes.X:
		{
			return "X";
		}
		case Enumerations.PosAngleReferenceTypes.Y:
		{
			return "Y";
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for " + "ALRINO.Scheduler.VOEvent.Enumerations.PosAngleReferenceTypes" + " [" + enumValue.ToString() + "]");
		}
	}
}

/// <summary>
/// Case-sensitive, so "north" or "x" throws.
/// </summary>
public static Enumerations.PosAngleReferenceTypes PosAngleReferenceTypesFromString(string enumValue)
{
	switch (WhitespaceUtils.Collapse(enumValue))
	{
		case "North":
		{
			return Enumerations.PosAngleReferenceTypes.North;
		}
		case "X":
		{
			return Enumerations.PosAngleReferenceTypes.X;
		}
		case "Y":
		{
			return Enumerations.PosAngleReferenceTypes.Y;
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for" + " ALRINO.Scheduler.VOEvent.Enumerations.PosAngleReferenceTypes" + " [" + enumValue + "]");
		}
	}
}

public static System.Collections.Specialized.StringCollection PosAngleReferenceTypesNames()
{
	System.Collections.Specialized.StringCollection strCollection = new System.Collections.Specialized.StringCollection();
	System.Type enumType = typeof(Enumerations.PosAngleReferenceTypes);
	foreach(Enumerations.PosAngleReferenceTypes enumValue in System.Enum.GetValues(enumType))
	{
		strCollection.Add(PosAngleReferenceTypesToString(enumValue));
	}
	return strCollection;
}

/// <summary>
/// Each of the 14 members is written as its own name; TT and TDT, or TAI and IAT, stay distinct
/// values and are not merged.
/// </summary>
public static string TimeScaleTypesToString(Enumerations.TimeScaleTypes enumValue)
{
	switch (enumValue)
	{
		case Enumerations.TimeScaleTypes.TT:
		{
			return "TT";
		}
		case Enumerations.TimeScaleTypes.TDT:
		{
			return "TDT";
		}
		case Enumerations.TimeScaleTypes.ET:
		{
			return "ET";
		}
		case Enumerations.TimeScaleTypes.TDB:
		{
			return "TDB";
		}
		case Enumerations.TimeScaleTypes.TEB:
		{
			return "TEB";
		}
		case Enumerations.TimeScaleTypes.TCG:
		{
			return "TCG";
		}
		case Enumerations.TimeScaleTypes.TCB:
		{
			return "TCB";
		}
		case Enumerations.TimeScaleTypes.TAI:
		{
			return "TAI";
		}
		case Enumerations.TimeScaleTypes.IAT:
		{
			return "IAT";
		}
		case Enumerations.TimeScaleTypes.UTC:
		{
			return "UTC";
		}
		case Enumerations.TimeScaleTypes.GPS:
		{
			return "GPS";
		}
		case Enumerations.TimeScaleTypes.LST:
		{
			return "LST";
		}
		case Enumerations.TimeScaleTypes.GMST:
		{
			return "GMST";
		}
		case Enumerations.TimeScaleTypes.LOCAL:
		{
			return "LOCAL";
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for " + "ALRINO.Scheduler.VOEvent.Enumerations.TimeScaleTypes" + " [" + enumValue.ToString() + "]");
		}
	}
}

/// <summary>
/// Exact upper-case match after collapsing; "Utc" throws.
/// </summary>
public static Enumerations.TimeScaleTypes TimeScaleTypesFromString(string enumValue)
{
	switch (WhitespaceUtils.Collapse(enumValue))
	{
		case "TT":
		{
			return Enumerations.TimeScaleTypes.TT;
		}
		case "TDT":
		{
			return Enumerations.TimeScaleTypes.TDT;
		}
		case "ET":
		{
			return Enumerations.TimeScaleTypes.ET;
		}
		case "TDB":
		{
			return Enumerations.TimeScaleTypes.TDB;
		}
		case "TEB":
		{
			return Enumerations.TimeScaleTypes.TEB;
		}
		case "TCG":
		{
			return Enumerations.TimeScaleTypes.TCG;
		}
		case "TCB":
		{
			return Enumerations.TimeScaleTypes.TCB;
		}
		case "TAI":
		{
			return Enumerations.TimeScaleTypes.TAI;
		}
		case "IAT":
		{
			return Enumerations.TimeScaleTypes.IAT;
		}
		case "UTC":
		{
			return Enumerations.TimeScaleTypes.UTC;
		}
		case "GPS":
		{
			return Enumerations.TimeScaleTypes.GPS;
		}
		case "LST":
		{
			return Enumerations.TimeScaleTypes.LST;
		}
		case "GMST":
		{
			return Enumerations.TimeScaleTypes.GMST;
		}
		case "LOCAL":
		{
			return Enumerations.TimeScaleTypes.LOCAL;
		}
		default:
		{
			throw new LtInvalidValueException("Unknown enumeration value for" + " ALRINO.Scheduler.VOEvent.Enumerations.TimeScaleTypes" + " [" + enumValue + "]");
		}
	}
}

/// <summary>
/// Yields the 14 time-scale strings in declared order, from TT to LOCAL.
/// </summary>
public static System.Collections.Specialized.StringCollection TimeScaleTypesNames()
{
	System.Collections.Specialized.StringCollection strCollection = new System.Collections.Specialized.StringCollection();
	System.Type enumType = typeof(Enumerations.TimeScaleTypes);
	foreach(Enumerations.TimeScaleTypes enumValue in System.Enum.GetValues(enumType))
	{
		strCollection.Add(TimeScaleTypesToString(enumValue));
	}
	return strCollection;
}

}
} // END NAMESPACE ALRINO.Scheduler.VOEvent

namespace ALRINO.Scheduler.VOEvent {

/// <summary>
/// Holds the optional children of a Who element. Each child starts unset, and Date has a separate
/// validity flag because its XmlDateTime field always exists.
/// </summary>
public class Who : ALRINO.Scheduler.VOEventParser.XmlCommonBase
{

protected IVORN m_AuthorIVORN;
/// <summary>
/// False until Date is assigned; while false the Date getter throws.
/// </summary>
protected bool m_IsValidDate;
/// <summary>
/// Never null: Init creates it as a date-only value, and the Date setter copies into it through
/// SetDateTime instead of replacing it.
/// </summary>
protected XmlDateTime m_Date;
protected Description m_Description;
protected Author m_Author;
protected Reference m_Reference;

public Who()
{
	_elementName = "Who";
	Init();
}

/// <summary>
/// Uses the given element name instead of "Who"; Clone passes the current name here so a copy keeps
/// it.
/// </summary>
public Who(string elementName)
{
	_elementName = elementName;
	Init();
}

/// <summary>
/// Writing Registration.iRegistrationIndicator makes Registration's static initializer run first,
/// so registration and the namespace aliases are in place before this object is used; Init does not
/// read the stored value.
/// </summary>
protected override void Init()
{
	ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator =0;
	m_AuthorIVORN = (IVORN) null;
	// The date starts empty and flagged invalid, so reading Date on a new Who throws until a value
	// is assigned.
	m_Date = new XmlDateTime(XmlDateTime.DateType.Date);
	m_IsValidDate = (bool) false;
	m_Description = (Description) null;
	m_Author = (Author) null;
	m_Reference = (Reference) null;
}

/// <summary>
/// Deep copy: each non-null child is cloned and null children stay null; m_Date is always cloned
/// since Init never leaves it null, and the flag is copied so an unset date stays unset.
/// </summary>
public override System.Object Clone()
{
	Who newXmlObject = new Who(_elementName);
	newXmlObject.m_AuthorIVORN = null;
	if (m_AuthorIVORN != null)
	{
		newXmlObject.m_AuthorIVORN = ((IVORN)m_AuthorIVORN.Clone());
	}
	newXmlObject.m_Date = ((XmlDateTime)m_Date.Clone());
	newXmlObject.m_IsValidDate = m_IsValidDate;
	newXmlObject.m_Description = null;
	if (m_Description != null)
	{
		newXmlObject.m_Description = ((Description)m_Description.Clone());
	}
	newXmlObject.m_Author = null;
	if (m_Author != null)
	{
		newXmlObject.m_Author = ((Author)m_Author.Clone());
	}
	newXmlObject.m_Reference = null;
	if (m_Reference != null)
	{
		newXmlObject.m_Reference = ((Reference)m_Reference.Clone());
	}
	return newXmlObject;
}

/// <summary>
/// Same namespace string as Namespace below; the two must stay equal.
/// </summary>
protected override string TargetNamespace
{
	get
	{
		 return "http://www.ivoa.net/xml/VOEvent/v1.1";
	}
}
[ElementInfoAllClsOpt("AuthorIVORN", "", XmlObjectBase.XmlElementType.Element, typeof(IVORN))]
public IVORN AuthorIVORN
{
	get
	{
		return m_AuthorIVORN;
	}
	set
	{
		if (value == null)
		{
			m_AuthorIVORN = null;
			return;
		}
		SetElementName(value, "AuthorIVORN");
		m_AuthorIVORN = ((IVORN)value);
	}
}
/// <summary>
/// The attribute names IsValidDate as this value's flag and applies the collapse whitespace rule to
/// the date text.
/// </summary>
[ElementInfoAllPrimOpt("Date", "", "IsValidDate", null, Conversions.ConversionType.type_date, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
public XmlDateTime Date
{
	get
	{
		// Reading an unset date, for example on a fresh Who, throws LtInvalidStateException
		// instead of returning the empty placeholder.
		if (m_IsValidDate == false)
		{
			throw new LtInvalidStateException("The Property Date is not valid. Set DateValid = true");
		}
		return m_Date;
	}
	// Marks the date valid, then copies value into the existing m_Date, passing m_Date's own date
	// type rather than the type of value.
	set
	{
		m_IsValidDate = true;
		m_Date.SetDateTime(value, m_Date.Type);
	}
}
public bool IsValidDate
{
	get
	{
		return m_IsValidDate;
	}
	// Only a change does anything: the date is reset to an empty value, and because that goes
	// through the Date setter, which forces the flag true, m_IsValidDate must be written
	// afterwards. For example, setting true on a fresh Who gives a valid but empty date; setting
	// false afterwards clears it and marks it invalid.
	set
	{
		if (value != m_IsValidDate)
		{
			Date = new XmlDateTime(XmlDateTime.DateType.Date);
			m_IsValidDate = value;
		}
	}
}
/// <summary>
/// Same pattern as AuthorIVORN: null clears, anything else is renamed to "Description" and stored.
/// </summary>
[ElementInfoAllClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(Description))]
public Description Description
{
	get
	{
		return m_Description;
	}
	set
	{
		if (value == null)
		{
			m_Description = null;
			return;
		}
		SetElementName(value, "Description");
		m_Description = ((Description)value);
	}
}
/// <summary>
/// Same pattern, renaming the child to "Author".
/// </summary>
[ElementInfoAllClsOpt("Author", "", XmlObjectBase.XmlElementType.Element, typeof(Author))]
public Author Author
{
	get
	{
		return m_Author;
	}
	set
	{
		if (value == null)
		{
			m_Author = null;
			return;
		}
		SetElementName(value, "Author");
		m_Author = ((Author)value);
	}
}
/// <summary>
/// Same pattern, renaming the child to "Reference".
/// </summary>
[ElementInfoAllClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof(Reference))]
public Reference Reference
{
	get
	{
		return m_Reference;
	}
	set
	{
		if (value == null)
		{
			m_Reference = null;
			return;
		}
		SetElementName(value, "Reference");
		m_Reference = ((Reference)value);
	}
}
#region Implement abstract methods in base
public override string Namespace
{
	get
	{
		return "http://www.ivoa.net/xml/VOEvent/v1.1";
	}
}
/// <summary>
/// Returns the object itself as its base.
/// </summary>
public override XmlObjectBase GetBase()
{
	return this;
}
#endregion
} // END CLASS DEFINITION Who


/// <summary>
/// Declares an element named WhereWhen in the VOEvent 1.1 namespace; ObsDataLocation is its
/// mandatory child, and Description and Reference are optional.
/// </summary>
[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.All, XmlObjectBase.XmlElementType.Element, "WhereWhen", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.None, null, false)]
public class WhereWhen : ALRINO.Scheduler.VOEventParser.XmlCommonBase
{

protected ObsDataLocation m_ObsDataLocation;
protected Description m_Description;
protected Reference m_Reference;

public WhereWhen()
{
	_elementName = "WhereWhen";
	Init();
}

public WhereWhen(string elementName)
{
	_elementName = elementName;
	Init();
}

protected override void Init()
{
	ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator =0;
	// ObsDataLocation is mandatory, so Init creates one instead of leaving it null; a new
	// WhereWhen already holds an empty location child.
	m_ObsDataLocation = new ObsDataLocation("ObsDataLocation");
	m_Description = (Description) null;
	m_Reference = (Reference) null;
}

/// <summary>
/// Same deep copy as Who.Clone; ObsDataLocation is still null-checked before cloning.
/// </summary>
public override System.Object Clone()
{
	WhereWhen newXmlObject = new WhereWhen(_elementName);
	newXmlObject.m_ObsDataLocation = null;
	if (m_ObsDataLocation != null)
	{
		newXmlObject.m_ObsDataLocation = ((ObsDataLocation)m_ObsDataLocation.Clone());
	}
	newXmlObject.m_Description = null;
	if (m_Description != null)
	{
		newXmlObject.m_Description = ((Description)m_Description.Clone());
	}
	newXmlObject.m_Reference = null;
	if (m_Reference != null)
	{
		newXmlObject.m_Reference = ((Reference)m_Reference.Clone());
	}
	return newXmlObject;
}

protected override string TargetNamespace
{
	get
	{
		 return "http://www.ivoa.net/xml/VOEvent/v1.1";
	}
}
[ElementInfoAllClsMnd("ObsDataLocation", "", XmlObjectBase.XmlElementType.Element, typeof(ObsDataLocation), true)]
public ObsDataLocation ObsDataLocation
{
	get
	{
		return m_ObsDataLocation;
	}
	// Unlike the optional setters there is no early return for null; the value first goes to
	// Throw_IfPropertyIsNull, and SetElementName runs only for a non-null value before it is
	// stored.
	set
	{
		Throw_IfPropertyIsNull(value, "ObsDataLocation");
		if (value != null)
		{
			SetElementName(value, "ObsDataLocation");
		}
		m_ObsDataLocation = ((ObsDataLocation)value);
	}
}
[ElementInfoAllClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(Description))]
public Description Description
{
	get
	{
		return m_Description;
	}
	// Null clears the child; otherwise it is renamed to "Description" and stored.
	set
	{
		if (value == null)
		{
			m_Description = null;
			return;
		}
		SetElementName(value, "Description");
		m_Description = ((Description)value);
	}
}
[ElementInfoAllClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof(Reference))]
public Reference Reference
{
	get
	{
		return m_Reference;
	}
	// Null clears the child; otherwise it is renamed to "Reference" and stored.
	set
	{
		if (value == null)
		{
			m_Reference = null;
			return;
		}
		SetElementName(value, "Reference");
		m_Reference = ((Reference)value);
	}
}
#region Implement abstract methods in base
public override string Namespace
{
	get
	{
		return "http://www.ivoa.net/xml/VOEvent/v1.1";
	}
}
public override XmlObjectBase GetBase()
{
	return this;
}
#endregion
} // END CLASS DEFINITION WhereWhen
} // END NAMESPACE ALRINO.Scheduler.VOEvent
