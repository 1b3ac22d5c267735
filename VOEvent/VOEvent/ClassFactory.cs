namespace ALRINO.Scheduler.VOEvent
{
    public class ClassFactory : global::LiquidTechnologies.Runtime.Net20.ClassFactoryBase
    {
    } // end of class ClassFactory
}
