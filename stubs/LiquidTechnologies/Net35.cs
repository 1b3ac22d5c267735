// Stand-in for the XML binding runtime, namespace Net35 (used by the RTML 2.3 binding): the types, members and attribute forms its callers use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net35
{
	public abstract class XmlObjectBase : XmlObjectCore
	{
		public abstract XmlObjectBase GetBase();

		internal override Exception Error(string message, bool invalidValue)
		{
			return invalidValue ? new LtInvalidValueException(message) : new LtException(message);
		}

		public static XmlDocument LoadXmlDocument(string xml, SerializationContext context)
		{
			return Load(d => d.LoadXml(xml));
		}

		public static XmlDocument LoadXmlDocument(Stream stream, SerializationContext context)
		{
			return Load(d => d.Load(stream));
		}

		public void FromXml(string xml)
		{
			FromXml(xml, SerializationContext.Default);
		}

		public void FromXml(string xml, SerializationContext context)
		{
			FromXmlElement(LoadXmlDocument(xml, context).DocumentElement, context);
		}

		public void FromXmlFile(string fileName, SerializationContext context)
		{
			using (Stream s = File.OpenRead(fileName))
				FromXmlElement(LoadXmlDocument(s, context).DocumentElement, context);
		}

		public void FromXmlElement(XmlElement element, SerializationContext context)
		{
			ReadRoot(element, context);
		}

		public string ToXml(bool includeDocHeader, Formatting formatting, EOLType eol)
		{
			return WriteRoot(includeDocHeader, formatting, eol == EOLType.Win ? "\r\n" : "\n", SerializationContext.Default);
		}
	}

	public abstract class XmlGeneratedClass : XmlObjectBase
	{
	}

	public interface XmlObjectInterface
	{
	}

	public static class ClassFactoryHelper
	{
		public static string GetElementType(XmlElement element)
		{
			return XmlObjectCore.XsiType(element)[0];
		}

		public static string GetElementTypeNamespaceUri(XmlElement element)
		{
			return XmlObjectCore.XsiType(element)[1];
		}

		/// <summary>A new object of the class the map names for the type in its namespace, or null.</summary>
		public static XmlObjectBase CreateObject(Dictionary<string, Dictionary<string, Type>> map, string type, string ns, SerializationContext context)
		{
			Dictionary<string, Type> types;
			Type t;
			if (map.TryGetValue(ns ?? "", out types) && types.TryGetValue(type, out t)) return (XmlObjectBase)Activator.CreateInstance(t);
			return null;
		}
	}

	public class SerializationContext : ContextCore
	{
		public static SerializationContext Default = new SerializationContext();
		public SchemaType SchemaType;
	}

	public enum SchemaType { XSD }

	public enum EOLType { Win, LF }

	public class Conversions
	{
		/// <summary>The spellings the generated files use; one meaning each.</summary>
		public enum ConversionType
		{
			String, StringType = String, type_string = String,
			Bool, BoolType = Bool, type_boolean = Bool,
			Float, FloatType = Float, type_float = Float,
			DoubleType, type_double = DoubleType,
			UnsignedIntType, type_unsignedInt = UnsignedIntType,
			Byte,
			DateTimeType, type_dateTime = DateTimeType, AnyUriOrDateTime = DateTimeType,
		}
	}

	public class WhitespaceUtils : WhitespaceCore
	{
		public enum WhitespaceRule { Preserve = 1, Replace = 2, Collapse = 3 }
	}

	public class PrimitiveRestrictions
	{
	}

	public class XmlDateTime : XmlDateTimeCore
	{
		public enum DateType { DateTime }

		XmlDateTime() : base(0) { }

		public XmlDateTime(DateType type) : base((int)type) { }

		public DateType Type
		{
			get { return (DateType)kind; }
		}

		public void SetDateTime(XmlDateTime value, DateType type)
		{
			CopyFrom(value, (int)type);
		}

		public static bool operator >(XmlDateTime a, XmlDateTime b)
		{
			return a.AsUtcDateTime > b.AsUtcDateTime;
		}

		public static bool operator <(XmlDateTime a, XmlDateTime b)
		{
			return a.AsUtcDateTime < b.AsUtcDateTime;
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
		public XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType groupType, XmlObjectBase.XmlElementType elementType, string elementName, string targetNamespace, bool isElement, bool isAbstract, bool isMixed) { }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class PrimitiveValueInfoAttribute : Attribute
	{
		public PrimitiveValueInfoAttribute(Conversions.ConversionType type, string format, WhitespaceUtils.WhitespaceRule ws, string pattern, int totalDigits, int fractionDigits,
			string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int length, int minLength, int maxLength) { }
	}

	public class AttributeInfoPrimitiveAttribute : MemberAttribute
	{
		public AttributeInfoPrimitiveAttribute(string name, string ns, string valid, Conversions.ConversionType type, string format, WhitespaceUtils.WhitespaceRule ws, string pattern, int totalDigits,
			int fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int length, int minLength, int maxLength, string[] enumeration = null)
			: base(true, name, ns, valid)
		{
			Limits(minInclusive, maxInclusive, minExclusive, maxExclusive);
		}
	}

	public class AttributeInfoEnumAttribute : MemberAttribute
	{
		public AttributeInfoEnumAttribute(string name, string ns, string valid, Type enumClass, string fromString, string toString, string defaultValue) : base(true, name, ns, valid)
		{
			Enum(enumClass, fromString, toString);
		}
	}

	public class ElementInfoSeqPrimMndAttribute : MemberAttribute
	{
		public ElementInfoSeqPrimMndAttribute(string name, string ns, string unused, Conversions.ConversionType type, string format, WhitespaceUtils.WhitespaceRule ws, string pattern, int totalDigits,
			int fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int length, int minLength, int maxLength, string[] enumeration = null)
			: base(false, name, ns, null)
		{
			Limits(minInclusive, maxInclusive, minExclusive, maxExclusive);
			Mnd = true;
		}
	}

	public class ElementInfoSeqPrimOptAttribute : MemberAttribute
	{
		public ElementInfoSeqPrimOptAttribute(string name, string ns, string valid, string unused, Conversions.ConversionType type, string format, WhitespaceUtils.WhitespaceRule ws, string pattern,
			int totalDigits, int fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int length, int minLength, int maxLength, string[] enumeration = null)
			: base(false, name, ns, valid)
		{
			Limits(minInclusive, maxInclusive, minExclusive, maxExclusive);
		}
	}

	public class ElementInfoChoicePrimOptAttribute : ElementInfoSeqPrimOptAttribute
	{
		public ElementInfoChoicePrimOptAttribute(string name, string ns, string valid, string unused, Conversions.ConversionType type, string format, WhitespaceUtils.WhitespaceRule ws, string pattern,
			int totalDigits, int fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, int length, int minLength, int maxLength, string[] enumeration = null)
			: base(name, ns, valid, unused, type, format, ws, pattern, totalDigits, fractionDigits, minInclusive, maxInclusive, minExclusive, maxExclusive, length, minLength, maxLength, enumeration)
		{
			Choice = true;
		}
	}

	public class ElementInfoSeqEnumOptAttribute : MemberAttribute
	{
		public ElementInfoSeqEnumOptAttribute(string name, string ns, string valid, string unused, Type enumClass, string fromString, string toString, string defaultValue) : base(false, name, ns, valid)
		{
			Enum(enumClass, fromString, toString);
		}
	}

	public class ElementInfoSeqClsOptAttribute : MemberAttribute
	{
		public ElementInfoSeqClsOptAttribute(string name, string ns, XmlObjectBase.XmlElementType type, Type cls) : base(false, name, ns, null)
		{
			Element(type, cls, false, false);
		}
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

	public class ElementInfoSeqClsColAttribute : MemberAttribute
	{
		public ElementInfoSeqClsColAttribute(string name, string ns, XmlObjectBase.XmlElementType type) : base(false, name, ns, null)
		{
			Element(type, null, true, false);
		}
	}
}
