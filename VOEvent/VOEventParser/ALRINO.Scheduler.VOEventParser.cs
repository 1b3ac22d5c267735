/*
 * Performs one-time runtime setup on first access to Registration: it registers the schema file,
 * selects XSD serialization and adds the "xs" and "xlink" namespace aliases.
 */
using System.ComponentModel;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEvent;

namespace ALRINO.Scheduler.VOEventParser
{
	internal class Registration
	{
		/// <summary>
		/// The static initializer calls RegisterLicense once per application domain, on the type's
		/// first use.
		/// </summary>
		public static int iRegistrationIndicator = RegisterLicense();

		private static int RegisterLicense ()
		{
			XmlObjectBase.Register("Example Licensee (1 * Standard License)",
				@"VOEventLocal.xsd", "LICENSE-KEY-PLACEHOLDER");
			XmlSerializationContext.Default.SchemaType = SchemaType.XSD;
			XmlSerializationContext.Default.NamespaceAliases.Add("xs", "http://www.w3.org/2001/XMLSchema-instance");
			XmlSerializationContext.Default.NamespaceAliases.Add("xlink", "http://www.w3.org/1999/xlink");
			return 1;
		}
	}
}
