/*
 * Typed collection of enum-valued elements that adds no behaviour and forwards every setting to
 * XmlEnumCollection.
 */
using System;
using System.Runtime.InteropServices;
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.RTML23
{
	[ComVisible(false)]
	public class XmlEnumTypeCollection<T>: XmlEnumCollection<T>
	{
		/// <summary>
		/// The constructor is internal; enumClass and the two conversion method names go to the
		/// base unchanged.
		/// </summary>
		internal XmlEnumTypeCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, Type enumClass, string fromStringMethod, string toStringMethod): base(elementName, targetNamespace, minOccurs, maxOccurs, enumClass, fromStringMethod, toStringMethod)
		{
		}
	}

}
