/*
 * Typed collection of simple-typed element values that hands its conversion, whitespace and
 * restriction settings to XmlTypeCollection.
 */
using System.Runtime.InteropServices;
using LiquidTechnologies.Runtime.Net35;
using static LiquidTechnologies.Runtime.Net35.Conversions;
using static LiquidTechnologies.Runtime.Net35.WhitespaceUtils;

namespace ALRINO.RTML23
{
	[ComVisible(false)]
	public class XmlSimpleTypeCollection<T>: XmlTypeCollection<T>
	{
		/// <summary>
		/// The constructor is internal, and all eight arguments reach the base unchanged and in the
		/// same order.
		/// </summary>
		internal XmlSimpleTypeCollection(string elementName, string targetNamespace, ConversionType dataType, int minOccurs, int maxOccurs, string formatOverride, WhitespaceRule wsRule, PrimitiveRestrictions primValues): base(elementName, targetNamespace, dataType, minOccurs, maxOccurs, formatOverride, wsRule, primValues)
		{
		}
	}

}
