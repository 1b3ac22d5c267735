namespace ALRINO.Scheduler.W3C.Schema.xlink
{
    public class ClassFactory : global::LiquidTechnologies.Runtime.Net20.ClassFactoryBase
    {
    } // end of class ClassFactory
}
