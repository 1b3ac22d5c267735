namespace ALRINO.Scheduler.VOEventParser {
    using LiquidTechnologies.Runtime.Net20;
    
    /// <summary>
    /// Global EnumerationClass
    /// </summary>
    public class Enumerations {
        
        
        /// <summary>
        /// Constructor for Enumerations
        /// </summary>
        public Enumerations() {
        }
    }
    
}
