/*
 * Typed collection of object elements; all of its behaviour comes from XmlCollection.
 */
using System.Runtime.InteropServices;
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.RTML23
{
	/// <summary>
	/// The new() constraint means each item type must have a public parameterless constructor.
	/// </summary>
	[ComVisible(false)]
	public class XmlObjectCollection<T>: XmlCollection<T> where T: XmlObjectBase, new()
	{
		internal XmlObjectCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, bool isPseudoElement): base(elementName, targetNamespace, minOccurs, maxOccurs, isPseudoElement)
		{
		}
	}

}
