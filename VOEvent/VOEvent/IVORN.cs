/*
 * Holds an IVORN element: a text value plus an optional cite attribute drawn from the CiteTypes
 * enumeration. The text is whitespace-collapsed on every assignment. The cite value sits beside a
 * validity flag, so reading Cite before it is set throws. Clone copies the value, the cite and its
 * flag into a new instance with the same element name.
 */
namespace ALRINO.Scheduler.VOEvent
{
    [global::LiquidTechnologies.Runtime.Net20.XmlObjectInfoAttribute((global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType)0, (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)0, "IVORN", @"http://www.ivoa.net/xml/VOEvent/v1.1", true, false, (global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType)23/*CT_String*/, null, false)]
    public class IVORN : ALRINO.Scheduler.VOEventParser.XmlCommonBase
    {
        /// <summary>
        /// Init sets this to Followup, but it stays unreadable until m_IsValidCite is true.
        /// </summary>
        protected ALRINO.Scheduler.VOEvent.Enumerations.CiteTypes m_Cite;
        protected bool m_IsValidCite;
        
        protected string _primitiveValue;
        public IVORN() : base()
        {
            this._elementName = "IVORN";
            Init();
        }
        
        public IVORN(string elementName) : base()
        {
            this._elementName = elementName;
            Init();
        }
        
        protected override void Init()
        {
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0; // forces registration of the xsd
            
            // Followup is also the value IsValidCite resets to when its flag changes.
            this.m_Cite = ALRINO.Scheduler.VOEvent.Enumerations.CiteTypes.Followup;
            this.m_IsValidCite = false;
            
            this._primitiveValue = "";
        }
        
        public override object Clone()
        {
            ALRINO.Scheduler.VOEvent.IVORN retVal = new ALRINO.Scheduler.VOEvent.IVORN(this._elementName);
            retVal.m_Cite = this.m_Cite;
            retVal.m_IsValidCite = this.m_IsValidCite;
            retVal._primitiveValue = _primitiveValue;
            return retVal;
        }
        
        protected override string TargetNamespace
        {
            get
            {
                return @"http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }
        
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute(@"cite", @"", @"IsValidCite", typeof(ALRINO.Scheduler.VOEvent.Enumerations), @"CiteTypesFromString", @"CiteTypesToString", null)]
		public ALRINO.Scheduler.VOEvent.Enumerations.CiteTypes Cite
		{
			get
			{
				// Throws LtInvalidStateException until a value is assigned or IsValidCite is set
				// to true.
				if (!this.m_IsValidCite)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property cite is not valid. Set citeValid = true");
				}
				return this.m_Cite;
			}
			
			set
			{
				this.m_Cite = value;
			    this.m_IsValidCite = true;
			}
		}
		
		public bool IsValidCite
		{
		    get
		    {
		        return this.m_IsValidCite;
		    }
		    set
		    {
		        // A change resets Cite to Followup, which raises the flag, and then stores the
		        // requested flag. Example: IsValidCite = true on a fresh instance makes Cite
		        // readable as Followup.
		        if (value != this.m_IsValidCite)
		        {
                     this.Cite = ALRINO.Scheduler.VOEvent.Enumerations.CiteTypes.Followup;
			         this.m_IsValidCite = value;
		        }
		   }
		} // end of property definitions for Cite attribute
		
		public string PrimitiveValue
		{
			get
			{
				return _primitiveValue;
			}
			
			set
			{
				// Normalised by the runtime's collapse rule on every assignment, so the stored
				// text can differ from the string passed in.
				_primitiveValue = global::LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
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
        
    } // end of class IVORN
}
