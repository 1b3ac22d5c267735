/*
 * Represents the What element as an ordered collection of What_Group entries. The collection is
 * created once in Init and exposed read-only. Clone builds a new What with the same element name
 * and clones each entry in order.
 */
namespace ALRINO.Scheduler.VOEvent
{
    [global::LiquidTechnologies.Runtime.Net20.XmlObjectInfoAttribute((global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType)0, (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)0, "What", @"http://www.ivoa.net/xml/VOEvent/v1.1", false, false, (global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType)0/*CT_None*/, null, false)]
    public class What : ALRINO.Scheduler.VOEventParser.XmlCommonBase
    {
        /// <summary>
        /// Built once in Init and never replaced; callers add and read entries in place.
        /// </summary>
        protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<ALRINO.Scheduler.VOEvent.What_Group> m_What_Groups;
        public What() : base()
        {
            this._elementName = "What";
            Init();
        }
        
        /// <summary>
        /// Clone uses this overload so the copy keeps the source's element name.
        /// </summary>
        public What(string elementName) : base()
        {
            this._elementName = elementName;
            Init();
        }
        
        protected override void Init()
        {
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0; // forces registration of the xsd
            
            this.m_What_Groups = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<ALRINO.Scheduler.VOEvent.What_Group>("What_Group", @"http://www.ivoa.net/xml/VOEvent/v1.1", (int)0, (int)-1, true);
        }
        
        /// <summary>
        /// Each What_Group is cloned through its own Clone, so the copy and the source share no
        /// entries; an empty collection gives an empty copy.
        /// </summary>
        public override object Clone()
        {
            ALRINO.Scheduler.VOEvent.What retVal = new ALRINO.Scheduler.VOEvent.What(this._elementName);
            if (true)
            {
                foreach(ALRINO.Scheduler.VOEvent.What_Group x in this.m_What_Groups)
                {
                    retVal.m_What_Groups.Add((ALRINO.Scheduler.VOEvent.What_Group)x.Clone());
                }
            }
            return retVal;
        }
        
        protected override string TargetNamespace
        {
            get
            {
                return @"http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }
        
		[global::LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsColAttribute(@"What_Group", @"http://www.ivoa.net/xml/VOEvent/v1.1", (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)1)]
        public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<ALRINO.Scheduler.VOEvent.What_Group> What_Groups
		{
			get
			{
				return this.m_What_Groups;
			}
		}
		
		public override string Namespace
		{
			get
			{
				return @"http://www.ivoa.net/xml/VOEvent/v1.1";
			}
		}
		
        public override global::LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase()
        {
            return this;
        }
        
    } // end of class What
}
