/*
 * Typed element collection for items that implement XmlObjectInterface; all of its behaviour comes
 * from the runtime base class.
 */
using System;
using System.Runtime.InteropServices;
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.RTML23
{
	[ComVisible(false)]
	public class XmlAbstractObjectCollection<T>: XmlAbstractCollection<T> where T: XmlObjectInterface
	{
		/// <summary>
		/// The constructor is internal, so only this assembly can create instances, and every
		/// argument goes to the base unchanged.
		/// </summary>
		internal XmlAbstractObjectCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, Type classFactoryType, string createObjectMethod): base(elementName, targetNamespace, minOccurs, maxOccurs, classFactoryType, createObjectMethod)
		{
		}
	}

}
