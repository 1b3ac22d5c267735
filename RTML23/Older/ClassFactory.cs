/*
 * Turns an XML string, file, stream or element into the matching typed class from this library.
 * Every overload passes its input to FromXmlElement using the document element. FromXmlElement
 * chooses a class from the element's xsi:type or, if none is given, from its local name. It then
 * has that instance load itself. Only elements in the empty namespace are recognised. Anything
 * else throws.
 */
namespace ALRINO.RTML23
{
	using System;
	using System.IO;
	using System.Xml;
	
	using LiquidTechnologies.Runtime.Net20;

	public class ClassFactory : ClassFactoryBase
	{
		public static XmlObjectBase FromXml(string xmlIn) 
		{
			// Overloads without a context use XmlSerializationContext.Default.
			return FromXml(xmlIn, XmlSerializationContext.Default);
		}
		
		public static XmlObjectBase FromXml(string xmlIn, XmlSerializationContext context)
		{
			//We preserve all whitespace for a strong typed class library to ensure all round trip fidelity.
			XmlDocument objDoc = new XmlDocument();
			// Whitespace is kept while loading, so text values read back with their original
			// spacing.
			objDoc.PreserveWhitespace = true;
			objDoc.LoadXml(xmlIn);
			
			return FromXmlElement(objDoc.DocumentElement, context);
		} //END XML()
		
		public static XmlObjectBase FromXmlFile(string FileName) 
		{
			return FromXmlFile(FileName, XmlSerializationContext.Default);
		}
		
		public static XmlObjectBase FromXmlFile(string FileName, XmlSerializationContext context)
		{
			// Opened read-only with FileShare.Read, so other readers can share the file. The using
			// block closes it once loading finishes.
			using (Stream objStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return FromXmlStream(objStream, context);
			} //End using
		} //END XMLFile()
		
		public static XmlObjectBase FromXmlStream(Stream stream)
		{
			return FromXmlStream(stream, XmlSerializationContext.Default);
		}
		
		public static XmlObjectBase FromXmlStream(Stream stream, XmlSerializationContext context)
		{
			//We preserve all whitespace for a strong typed class library to ensure all round trip fidelity.
			XmlDocument objDoc = new XmlDocument();
			objDoc.PreserveWhitespace = true;
			objDoc.Load(stream);
			
			return FromXmlElement(objDoc.DocumentElement, context);
		} //END XMLStream()
		
		public static XmlObjectBase FromXmlElement(XmlElement xmlParent)
		{
			return FromXmlElement(xmlParent, XmlSerializationContext.Default);	
		}

		public static XmlObjectBase FromXmlElement(XmlElement xmlParent, XmlSerializationContext context)
		{
			XmlObjectBase objClass = null;
			string strElName;
			string strNsUri;

			// An element that has no xsi:type is matched by its own local name and namespace URI.
			if (GetElementType(xmlParent) == "") //No xsi type attribute set, so it must be the inline declared type
			{
				strElName = xmlParent.LocalName;
				strNsUri = xmlParent.NamespaceURI; //This could be "" if it has inherited the default namespace
			} 
			else //The element had a xsi:type="" attribute, so this indicates the type to load the data into.
			{
				strElName = GetElementType(xmlParent);
				strNsUri = GetElementTypeNamespaceUri(xmlParent);
			}
			
			// Covers an element whose xsi:type is present but resolves to an empty name.
			if (strElName == null || strElName == String.Empty)
			{
				throw new LtInvalidParamException("The element to load has no name");
			}
			
			// Matching needs both the name and an empty namespace URI. For example, a Request
			// element in any non-empty namespace falls through to the final throw.
			if (strElName == "AirmassRange" && strNsUri == "")
			{
				objClass = new AirmassRange();
			}
			else if (strElName == "Contact" && strNsUri == "")
			{
				objClass = new Contact();
			}
			else if (strElName == "Coordinates" && strNsUri == "")
			{
				objClass = new Coordinates();
			}
			else if (strElName == "Correction" && strNsUri == "")
			{
				objClass = new Correction();
			}
			else if (strElName == "HourAngleRange" && strNsUri == "")
			{
				objClass = new HourAngleRange();
			}
			else if (strElName == "ID" && strNsUri == "")
			{
				objClass = new ID();
			}
			else if (strElName == "Moon" && strNsUri == "")
			{
				objClass = new Moon();
			}
			else if (strElName == "Moon_Seq" && strNsUri == "")
			{
				// Some keys are group names rather than class names: Moon_Seq creates Lorentzian,
				// Picture_Choice creates ExposureSpec, Picture_ChoiceA creates ExposureOption,
				// Picture_ChoiceA_Seq creates Offset and Target_Choice creates TargetType.
				objClass = new Lorentzian();
			}
			else if (strElName == "Picture" && strNsUri == "")
			{
				objClass = new Picture();
			}
			else if (strElName == "Picture_Choice" && strNsUri == "")
			{
				objClass = new ExposureSpec();
			}
			else if (strElName == "Picture_ChoiceA" && strNsUri == "")
			{
				objClass = new ExposureOption();
			}
			else if (strElName == "Picture_ChoiceA_Seq" && strNsUri == "")
			{
				objClass = new Offset();
			}
			else if (strElName == "Request" && strNsUri == "")
			{
				objClass = new Request();
			}
			else if (strElName == "RTML" && strNsUri == "")
			{
				objClass = new RTML();
			}
			else if (strElName == "Schedule" && strNsUri == "")
			{
				objClass = new Schedule();
			}
			else if (strElName == "Target" && strNsUri == "")
			{
				objClass = new Target();
			}
			else if (strElName == "Target_Choice" && strNsUri == "")
			{
				objClass = new TargetType();
			}
			else if (strElName == "TimeRange" && strNsUri == "")
			{
				objClass = new TimeRange();
			}
			else
			{
				// Reached for any name not listed above. The message includes the element's
				// qualified name and namespace.
				throw new LtException("Failed load the element " + xmlParent.Name + @":" + xmlParent.NamespaceURI + @". No appropriate class exists to load the data into. Ensure that the XML document complies with the schema.");
			}
			// The new instance fills itself from the element using the context passed in, and is
			// returned as XmlObjectBase for the caller to cast.
			objClass.FromXmlElement(xmlParent, context);
			return objClass;
			
		} //END FromXmlElement()
		
	} //END class ClassFactory
} //END namespace ALRINO
