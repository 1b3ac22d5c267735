/*
 * Turns VOEvent XML into typed objects. The string, file and stream loaders each build an
 * XmlDocument that keeps whitespace and fetches no external resources, then pass its root element
 * to FromXmlElement. The overloads without a context use XmlSerializationContext.Default.
 * FromXmlElement chooses a type name and namespace for the element, creates the matching VOEvent
 * class and asks that object to load itself from the element. An element whose name or namespace
 * matches no class stops the load with an exception.
 */
namespace ALRINO.Scheduler.VOEventParser
{
    public class ClassFactory : global::LiquidTechnologies.Runtime.Net20.ClassFactoryBase
    {
        /// <summary>
        /// Same as the next method, using the default serialization context.
        /// </summary>
        public static global::LiquidTechnologies.Runtime.Net20.XmlObjectBase FromXml(string xmlIn)
        {
            return ClassFactory.FromXml(xmlIn, global::LiquidTechnologies.Runtime.Net20.XmlSerializationContext.Default);
        }

        public static global::LiquidTechnologies.Runtime.Net20.XmlObjectBase FromXml(string xmlIn, global::LiquidTechnologies.Runtime.Net20.XmlSerializationContext context)
        {
            System.Xml.XmlDocument xmlOut = new System.Xml.XmlDocument();
            // With no resolver set, external resources that the document refers to, such as DTDs,
            // are not fetched.
            xmlOut.XmlResolver = null;
            // Keeps whitespace-only text nodes so element text reaches the object model as
            // written; the classes then apply their own whitespace rules, such as IVORN's
            // collapse.
            xmlOut.PreserveWhitespace = true;
            // Malformed XML makes LoadXml throw before any object is built.
            xmlOut.LoadXml(xmlIn);
            return ClassFactory.FromXmlElement(xmlOut.DocumentElement, context);
        }

        public static global::LiquidTechnologies.Runtime.Net20.XmlObjectBase FromXmlFile(string FileName)
        {
            return ClassFactory.FromXmlFile(FileName, global::LiquidTechnologies.Runtime.Net20.XmlSerializationContext.Default);
        }

        public static global::LiquidTechnologies.Runtime.Net20.XmlObjectBase FromXmlFile(string FileName, global::LiquidTechnologies.Runtime.Net20.XmlSerializationContext context)
        {
            // The file is opened read-only and shared for reading, so other readers may hold it
            // too; the using block closes it whether parsing returns or throws.
            using (System.IO.Stream stream = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                return ClassFactory.FromXmlStream(stream, context);
            }
        }

        public static global::LiquidTechnologies.Runtime.Net20.XmlObjectBase FromXmlStream(System.IO.Stream stream)
        {
            return ClassFactory.FromXmlStream(stream, global::LiquidTechnologies.Runtime.Net20.XmlSerializationContext.Default);
        }

        /// <summary>
        /// Same steps as the string loader, reading from the stream; this method leaves the stream
        /// open for the caller to dispose.
        /// </summary>
        public static global::LiquidTechnologies.Runtime.Net20.XmlObjectBase FromXmlStream(System.IO.Stream stream, global::LiquidTechnologies.Runtime.Net20.XmlSerializationContext context)
        {
            System.Xml.XmlDocument xmlOut = new System.Xml.XmlDocument();
            xmlOut.XmlResolver = null;
            xmlOut.PreserveWhitespace = true;
            xmlOut.Load(stream);
            return ClassFactory.FromXmlElement(xmlOut.DocumentElement, context);
        }

        public static global::LiquidTechnologies.Runtime.Net20.XmlObjectBase FromXmlElement(System.Xml.XmlElement xmlParent)
        {
            return ClassFactory.FromXmlElement(xmlParent, global::LiquidTechnologies.Runtime.Net20.XmlSerializationContext.Default);
        }

        public static global::LiquidTechnologies.Runtime.Net20.XmlObjectBase FromXmlElement(System.Xml.XmlElement xmlParent, global::LiquidTechnologies.Runtime.Net20.XmlSerializationContext context)
        {
            global::LiquidTechnologies.Runtime.Net20.XmlObjectBase retVal = null;
            string sType;
            string sNamespace;
            // When the base reports no element type, the element's own local name and namespace
            // URI decide the class. Otherwise the reported type name and its namespace decide it,
            // so an element can be loaded as a class other than its tag.
            if (global::LiquidTechnologies.Runtime.Net20.ClassFactoryBase.GetElementType(xmlParent) == "")
            {
                sType = xmlParent.LocalName;
                sNamespace = xmlParent.NamespaceURI;
            }
            else
            {
                sType = global::LiquidTechnologies.Runtime.Net20.ClassFactoryBase.GetElementType(xmlParent);
                sNamespace = global::LiquidTechnologies.Runtime.Net20.ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent);
            }

            // Neither path may produce an empty name; an empty or null result throws
            // LtInvalidParamException before any class is tried.
            if (sType == null || sType == string.Empty)
            {
                throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidParamException("The element to load has no name");
            }

            
            // Each branch needs an exact, case-sensitive name match and the VOEvent v1.1
            // namespace. Example: a Who element in that namespace becomes a new Who, while the
            // same element with no namespace falls through to the final throw.
            if (sType == "Author" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Author();
            }
            else if (sType == "Citations" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Citations();
            }
            else if (sType == "Citations_Group" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Citations_Group();
            }
            else if (sType == "Coordinates" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Coordinates();
            }
            else if (sType == "CoordinateSystem" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.CoordinateSystem();
            }
            else if (sType == "Description" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Description();
            }
            else if (sType == "Double1" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Double1();
            }
            else if (sType == "Group" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Group();
            }
            else if (sType == "Group_Group" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                // Names that end in _Group are matched like any other type name.
                retVal = new ALRINO.Scheduler.VOEvent.Group_Group();
            }
            else if (sType == "How" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.How();
            }
            else if (sType == "How_Group" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.How_Group();
            }
            else if (sType == "Inference" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Inference();
            }
            else if (sType == "ISOTime" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.ISOTime();
            }
            else if (sType == "IVORN" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.IVORN();
            }
            else if (sType == "JDTime" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.JDTime();
            }
            else if (sType == "Location" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Location();
            }
            else if (sType == "MJDTime" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.MJDTime();
            }
            else if (sType == "ObsDataLocation" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.ObsDataLocation();
            }
            else if (sType == "Param" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Param();
            }
            else if (sType == "Position2D" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Position2D();
            }
            else if (sType == "Position3D" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Position3D();
            }
            else if (sType == "Reference" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Reference();
            }
            else if (sType == "Time" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Time();
            }
            else if (sType == "TimeInstant" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.TimeInstant();
            }
            else if (sType == "Value2" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Value2();
            }
            else if (sType == "Value3" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Value3();
            }
            else if (sType == "VOEvent" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.VOEvent();
            }
            else if (sType == "What" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.What();
            }
            else if (sType == "What_Group" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.What_Group();
            }
            else if (sType == "WhereWhen" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.WhereWhen();
            }
            else if (sType == "Who" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Who();
            }
            else if (sType == "Why" && sNamespace == "http://www.ivoa.net/xml/VOEvent/v1.1")
            {
                retVal = new ALRINO.Scheduler.VOEvent.Why();
            }
            else
            {
                // No class matched; the message gives the element's qualified name and its
                // namespace URI.
                throw new global::LiquidTechnologies.Runtime.Net20.LtException(string.Format("Failed load the element {0}:{1}. No appropriate class exists to load the data into. Ensure that the XML document complies with the schema.", xmlParent.Name, xmlParent.NamespaceURI));
            }
            // The new object, still in its freshly constructed state, fills itself from the
            // element using the same context before it is returned.
            retVal.FromXmlElement(xmlParent, context);
            return retVal;
        }
    } // end of class ClassFactory
}
