// Stand-in for the XML binding runtime, namespace Net20 (used by the VOEvent 1.1 binding): the types, members and attribute forms its callers use.
using System;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net20
{
	public abstract class XmlObjectBase : XmlObjectCore
	{
		public abstract XmlObjectBase GetBase();

		internal override Exception Error(string message, bool invalidValue)
		{
			return invalidValue ? new LtInvalidValueException(message) : new LtException(message);
		}

		public void FromXml(string xml, XmlSerializationContext context)
		{
			FromXmlElement(Load(d => d.LoadXml(xml)).DocumentElement, context);
		}

		public void FromXmlElement(XmlElement element, XmlSerializationContext context)
		{
			ReadRoot(element, context);
		}

		public string ToXml(bool includeDocHeader, Formatting formatting, EOLType eol, XmlSerializationContext context)
		{
			return WriteRoot(includeDocHeader, formatting, eol == EOLType.LF ? "\n" : "\r\n", context);
		}
	}

	public abstract class XmlGeneratedClass : XmlObjectBase
	{
	}

	public interface XmlObjectInterface
	{
	}

	public class ClassFactoryBase
	{
		public static string GetElementType(XmlElement element)
		{
			return XmlObjectCore.XsiType(element)[0];
		}

		public static string GetElementTypeNamespaceUri(XmlElement element)
		{
			return XmlObjectCore.XsiType(element)[1];
		}
	}

	public class XmlSerializationContext : ContextCore
	{
		public static XmlSerializationContext Default = new XmlSerializationContext();
		public SchemaType SchemaType;
	}

	public enum SchemaType { XSD }

	public enum EOLType { CRLF, LF }

	public class Conversions
	{
		/// <summary>The spellings the generated files use; one meaning each (the numbered ones are fixed by casts in the files).</summary>
		public enum ConversionType
		{
			None = 0, type_none = 0, CtypeNone = 0, Undefined = 0, Class = 0,
			Float = 11, LiteralType_Float = 11,
			Double = 12,
			type_date = 14, LiteralType_Date = 14,
			String = 23, type_string = 23, LiteralType_String = 23, Ctypebuiltin = 23, NotConverted = 23,
		}

		public static string stringFromString(string value, WhitespaceUtils.WhitespaceRule rule)
		{
			return WhitespaceCore.Apply(value, (int)rule);
		}
	}

	public class WhitespaceUtils : WhitespaceCore
	{
		public enum WhitespaceRule { Preserve = 1, preserve = 1, Replace = 2, Collapse = 3, collapse = 3 }
	}

	public class PrimitiveRestrictions
	{
	}

	/// <summary>An xs:dateTime. The files name the type of Who.Date, Why.Expires and ISOTime three ways; the VOEvent schema makes each an xs:dateTime.</summary>
	public class XmlDateTime : XmlDateTimeCore
	{
		public enum DateType { DateTime, Date = DateTime, TimeInstant = DateTime }

		XmlDateTime() : base(0) { }

		public XmlDateTime(DateType type) : base((int)type) { }

		public XmlDateTime(short year, byte month, byte day, byte hour, byte minute, byte second, short ms, short zoneHours, short zoneMinutes)
			: base(year, month, day, hour, minute, second, ms, zoneHours, zoneMinutes) { }

		public DateType Type
		{
			get { return (DateType)kind; }
		}

		public void SetDateTime(XmlDateTime value, DateType type)
		{
			CopyFrom(value, (int)type);
		}
	}

	public class XmlCollection<T> : XmlCollectionCore<T> where T : XmlObjectBase, new()
	{
		public XmlCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, bool isPseudoElement) { }
	}

	public class XmlAbstractCollection<T> : XmlCollectionCore<T> where T : XmlObjectInterface
	{
		public XmlAbstractCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, Type classFactoryType, string createObjectMethod) { }
	}

	public class XmlEnumCollection<T> : XmlCollectionCore<T>
	{
		public XmlEnumCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, Type enumClass, string fromStringMethod, string toStringMethod) { }
	}

	public class XmlTypeCollection<T> : XmlCollectionCore<T>
	{
		public XmlTypeCollection(string elementName, string targetNamespace, Conversions.ConversionType dataType, int minOccurs, int maxOccurs, string formatOverride, WhitespaceUtils.WhitespaceRule wsRule, PrimitiveRestrictions primValues) { }
	}

	public class LtException : Exception
	{
		public LtException(string message) : base(message) { }
	}

	public class LtInvalidParamException : LtException
	{
		public LtInvalidParamException(string message) : base(message) { }
	}

	public class LtInvalidStateException : LtException
	{
		public LtInvalidStateException(string message) : base(message) { }
	}

	public class LtInvalidValueException : LtException
	{
		public LtInvalidValueException(string message) : base(message) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class XmlObjectInfoAttribute : Attribute
	{
		public XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType groupType, XmlObjectBase.XmlElementType elementType, string elementName, string targetNamespace, bool isElement, bool isAbstract, Conversions.ConversionType primitiveType, string formatOverride, bool isMixed) { }
	}

	public class AttributeInfoPrimitiveAttribute : MemberAttribute
	{
		public AttributeInfoPrimitiveAttribute(string name, string ns, string valid, Conversions.ConversionType type, string format, WhitespaceUtils.WhitespaceRule ws, string defaultValue,
			string pattern, int totalDigits, int fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int length)
			: base(true, name, ns, valid)
		{
			Limits(minInclusive, maxInclusive, minExclusive, maxExclusive);
		}

		public AttributeInfoPrimitiveAttribute(string name, string ns, Conversions.ConversionType type, string format, WhitespaceUtils.WhitespaceRule ws, string defaultValue,
			string pattern, int totalDigits, int fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int length)
			: this(name, ns, null, type, format, ws, defaultValue, pattern, totalDigits, fractionDigits, minInclusive, maxInclusive, minExclusive, maxExclusive, length) { }
	}

	public class AttributeInfoEnumAttribute : MemberAttribute
	{
		public AttributeInfoEnumAttribute(string name, string ns, string valid, Type enumClass, string fromString, string toString, string defaultValue) : base(true, name, ns, valid)
		{
			Enum(enumClass, fromString, toString);
		}
	}

	public class ElementInfoSeqPrimOptAttribute : MemberAttribute
	{
		public ElementInfoSeqPrimOptAttribute(string name, string ns, string valid, string unused, Conversions.ConversionType type, string format, WhitespaceUtils.WhitespaceRule ws,
			string pattern, int totalDigits, int fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int length)
			: base(false, name, ns, valid)
		{
			Limits(minInclusive, maxInclusive, minExclusive, maxExclusive);
		}
	}

	public class ElementInfoAllPrimOptAttribute : ElementInfoSeqPrimOptAttribute
	{
		public ElementInfoAllPrimOptAttribute(string name, string ns, string valid, string unused, Conversions.ConversionType type, string format, WhitespaceUtils.WhitespaceRule ws,
			string pattern, int totalDigits, int fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int length)
			: base(name, ns, valid, unused, type, format, ws, pattern, totalDigits, fractionDigits, minInclusive, maxInclusive, minExclusive, maxExclusive, length) { }
	}

	public class ElementInfoChoicePrimOptAttribute : ElementInfoSeqPrimOptAttribute
	{
		public ElementInfoChoicePrimOptAttribute(string name, string ns, string valid, string unused, Conversions.ConversionType type, string format, WhitespaceUtils.WhitespaceRule ws,
			string pattern, int totalDigits, int fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int length)
			: base(name, ns, valid, unused, type, format, ws, pattern, totalDigits, fractionDigits, minInclusive, maxInclusive, minExclusive, maxExclusive, length)
		{
			Choice = true;
		}
	}

	public class ElementInfoSeqClsOptAttribute : MemberAttribute
	{
		public ElementInfoSeqClsOptAttribute(string name, string ns, XmlObjectBase.XmlElementType type, Type cls) : base(false, name, ns, null)
		{
			Element(type, cls, false, false);
		}
	}

	public class ElementInfoAllClsOptAttribute : ElementInfoSeqClsOptAttribute
	{
		public ElementInfoAllClsOptAttribute(string name, string ns, XmlObjectBase.XmlElementType type, Type cls) : base(name, ns, type, cls) { }
	}

	public class ElementInfoChoiceClsOptAttribute : MemberAttribute
	{
		public ElementInfoChoiceClsOptAttribute(string name, string ns, XmlObjectBase.XmlElementType type, Type cls) : base(false, name, ns, null)
		{
			Element(type, cls, false, true);
		}
	}

	public class ElementInfoSeqClsMndAttribute : ElementInfoSeqClsOptAttribute
	{
		public ElementInfoSeqClsMndAttribute(string name, string ns, XmlObjectBase.XmlElementType type, Type cls, bool isAbstract) : base(name, ns, type, cls) { Mnd = true; }
	}

	public class ElementInfoAllClsMndAttribute : ElementInfoSeqClsOptAttribute
	{
		public ElementInfoAllClsMndAttribute(string name, string ns, XmlObjectBase.XmlElementType type, Type cls, bool isAbstract) : base(name, ns, type, cls) { Mnd = true; }
	}

	public class ElementInfoSeqClsColAttribute : MemberAttribute
	{
		public ElementInfoSeqClsColAttribute(string name, string ns, XmlObjectBase.XmlElementType type) : base(false, name, ns, null)
		{
			Element(type, null, true, false);
		}
	}
}
