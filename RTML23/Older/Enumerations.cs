/*
 * Converts two enums, RTML versions and schedule sky conditions, to and from fixed text values,
 * and lists each enum's text values. Each ToString method maps a member to its text. Each
 * FromString method runs the input through WhitespaceUtils.Collapse and then matches it exactly.
 * Each Names method builds its list through the matching ToString method, so the three methods of
 * an enum must stay in step.
 */
using ALRINO.RTML23;
using LiquidTechnologies.Runtime.Net20;
using System;
using System.Collections.Specialized;


namespace ALRINO.RTML23
{
	public class Enumerations
	{
		public enum RTML_Version
		{
			n2FullStop1,
			n2FullStop2,
			n2FullStop3
		}


		public static String RTML_VersionToString(ALRINO.RTML23.Enumerations.RTML_Version enumValue)
		{
			switch (enumValue)
			{
			case ALRINO.RTML23.Enumerations.RTML_Version.n2FullStop1:
				return "2.1";
			case ALRINO.RTML23.Enumerations.RTML_Version.n2FullStop2:
				return "2.2";
			case ALRINO.RTML23.Enumerations.RTML_Version.n2FullStop3:
				return "2.3";
			default:
				// Reached only for a value cast from an integer outside the declared members, such
				// as (RTML_Version)7.
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.RTML_Version [" + enumValue + "]");
			}
		}


		public static ALRINO.RTML23.Enumerations.RTML_Version RTML_VersionFromString(String enumValue)
		{
			// Matching is exact and case-sensitive after collapsing, and the exception message
			// shows the raw input rather than the collapsed text.
			switch (WhitespaceUtils.Collapse(enumValue))
			{
			case "2.1":
				return ALRINO.RTML23.Enumerations.RTML_Version.n2FullStop1;
			case "2.2":
				return ALRINO.RTML23.Enumerations.RTML_Version.n2FullStop2;
			case "2.3":
				return ALRINO.RTML23.Enumerations.RTML_Version.n2FullStop3;
			default:
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.RTML_Version [" + enumValue + "]");
			}
		}


		public static StringCollection RTML_VersionNames()
		{
			StringCollection list = new StringCollection();
			Type type = typeof(ALRINO.RTML23.Enumerations.RTML_Version);
			// Enum.GetValues yields members in ascending numeric order, so the result is "2.1",
			// "2.2", "2.3". A member added without a ToString case makes this loop throw.
			foreach (ALRINO.RTML23.Enumerations.RTML_Version enumVal in Enum.GetValues(type))
			{
				list.Add(ALRINO.RTML23.Enumerations.RTML_VersionToString(enumVal));
			}
			return list;
		}


		public enum Schedule_SkyCondition
		{
			Excellent,
			Good,
			Fair,
			Poor
		}


		public static String Schedule_SkyConditionToString(ALRINO.RTML23.Enumerations.Schedule_SkyCondition enumValue)
		{
			switch (enumValue)
			{
			case ALRINO.RTML23.Enumerations.Schedule_SkyCondition.Excellent:
				return "Excellent";
			case ALRINO.RTML23.Enumerations.Schedule_SkyCondition.Good:
				return "Good";
			case ALRINO.RTML23.Enumerations.Schedule_SkyCondition.Fair:
				return "Fair";
			case ALRINO.RTML23.Enumerations.Schedule_SkyCondition.Poor:
				return "Poor";
			default:
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.Schedule_SkyCondition [" + enumValue + "]");
			}
		}


		public static ALRINO.RTML23.Enumerations.Schedule_SkyCondition Schedule_SkyConditionFromString(String enumValue)
		{
			// Only these four exact spellings match, so input such as "good" throws.
			switch (WhitespaceUtils.Collapse(enumValue))
			{
			case "Excellent":
				return ALRINO.RTML23.Enumerations.Schedule_SkyCondition.Excellent;
			case "Good":
				return ALRINO.RTML23.Enumerations.Schedule_SkyCondition.Good;
			case "Fair":
				return ALRINO.RTML23.Enumerations.Schedule_SkyCondition.Fair;
			case "Poor":
				return ALRINO.RTML23.Enumerations.Schedule_SkyCondition.Poor;
			default:
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.Schedule_SkyCondition [" + enumValue + "]");
			}
		}


		public static StringCollection Schedule_SkyConditionNames()
		{
			StringCollection list = new StringCollection();
			Type type = typeof(ALRINO.RTML23.Enumerations.Schedule_SkyCondition);
			// The values come out in declaration order, since the members are numbered 0 to 3,
			// giving "Excellent", "Good", "Fair", "Poor".
			foreach (ALRINO.RTML23.Enumerations.Schedule_SkyCondition enumVal in Enum.GetValues(type))
			{
				list.Add(ALRINO.RTML23.Enumerations.Schedule_SkyConditionToString(enumVal));
			}
			return list;
		}


	}
}
