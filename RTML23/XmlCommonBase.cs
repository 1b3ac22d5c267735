/*
 * Abstract base that adds nothing to XmlGeneratedClass; only subclasses can construct it.
 */
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.RTML23
{
	public abstract class XmlCommonBase: XmlGeneratedClass
	{
		protected XmlCommonBase()
		{
		}
	}

}
