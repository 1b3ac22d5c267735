namespace ALRINO.Scheduler.VOEventParser
{
#pragma warning disable 1591

	/// <summary>
	/// This class is the base class from which all other generated CLR classes derive from. 
	/// In addition it can be used as the base class for user defined classes.
	/// </summary>
	public abstract class XmlCommonBase : LiquidTechnologies.Runtime.Net20.XmlGeneratedClass
	{
		protected XmlCommonBase() {} 
	}
#pragma warning restore 1591
}
