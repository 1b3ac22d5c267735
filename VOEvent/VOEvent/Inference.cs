/*
 * Represents an Inference element. Its probability and relation attributes and its Name and
 * Concept child elements each carry a validity flag, and it has optional Description and Reference
 * child objects. The scalar getters throw LtInvalidStateException while their flag is false, and
 * the setters store the value and raise the flag. On a real change, each IsValid property resets
 * its value to zero or the empty string before storing the new flag. Description and Reference are
 * independent and may both be set. Clone copies values and flags and clones each child object that
 * is present.
 */
namespace ALRINO.Scheduler.VOEvent
{
    [global::LiquidTechnologies.Runtime.Net20.XmlObjectInfoAttribute((global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType)2, (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)0, "Inference", @"http://www.ivoa.net/xml/VOEvent/v1.1", true, false, (global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType)0/*CT_None*/, null, false)]
    public class Inference : ALRINO.Scheduler.VOEventParser.XmlCommonBase
    {
        /// <summary>
        /// Each value field is paired with a flag, and the value means something only while that
        /// flag is true.
        /// </summary>
        protected bool m_IsValidProbability;
        protected float m_Probability;
        protected bool m_IsValidRelation;
        protected string m_Relation;
        protected bool m_IsValidName;
        protected string m_Name;
        protected bool m_IsValidConcept;
        protected string m_Concept;
        protected ALRINO.Scheduler.VOEvent.Description m_Description;
        protected ALRINO.Scheduler.VOEvent.Reference m_Reference;
        public Inference() : base()
        {
            this._elementName = "Inference";
            Init();
        }
        
        public Inference(string elementName) : base()
        {
            this._elementName = elementName;
            Init();
        }
        
        protected override void Init()
        {
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0; // forces registration of the xsd
            
            // All four scalars start at zero or empty and unset, and both child objects start
            // null.
            this.m_Probability = (float)0;
            this.m_IsValidProbability = false;
            this.m_Relation = "";
            this.m_IsValidRelation = false;
            this.m_Name = "";
            this.m_IsValidName = false;
            this.m_Concept = "";
            this.m_IsValidConcept = false;
            
            this.m_Description = null;
            this.m_Reference = null;
        }
        
        public override object Clone()
        {
            ALRINO.Scheduler.VOEvent.Inference retVal = new ALRINO.Scheduler.VOEvent.Inference(this._elementName);
            retVal.m_Probability = this.m_Probability;
            retVal.m_IsValidProbability = this.m_IsValidProbability;
            retVal.m_Relation = this.m_Relation;
            retVal.m_IsValidRelation = this.m_IsValidRelation;
            retVal.m_Name = this.m_Name;
            retVal.m_IsValidName = this.m_IsValidName;
            retVal.m_Concept = this.m_Concept;
            retVal.m_IsValidConcept = this.m_IsValidConcept;
            retVal.m_Description = null;
            if (this.m_Description != null)
            {
                retVal.m_Description = (ALRINO.Scheduler.VOEvent.Description)this.m_Description.Clone();
            }
            retVal.m_Reference = null;
            if (this.m_Reference != null)
            {
                retVal.m_Reference = (ALRINO.Scheduler.VOEvent.Reference)this.m_Reference.Clone();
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
        
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"probability", @"", @"IsValidProbability", (global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType)11/*CT_Float*/, null, (global::LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule)3/*W_Collapse*/, null, @"", (int)-1, (int)-1, @"", @"", @"", @"", (int)-1)]
		public float Probability
		{
			get
			{
				// An unset probability throws rather than returning 0, so a default zero is never
				// read as a real value.
				if (!this.m_IsValidProbability)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property probability is not valid. Set probabilityValid = true");
				}
				return this.m_Probability;
			}
			
			set
			{
			    // Stores whatever float is given and marks it set.
			    this.m_IsValidProbability = true;
				this.m_Probability = value;
			}
		}
		
		public bool IsValidProbability
		{
		    get
		    {
		        return this.m_IsValidProbability;
		    }
		    set
		    {
		        // A change resets the value to 0, which raises the flag, and then stores the
		        // requested flag; setting the current flag changes nothing. Example:
		        // IsValidProbability = true on a fresh instance makes Probability read 0.
		        if (value != this.m_IsValidProbability)
		        {
                     this.Probability = (float)0;
			         this.m_IsValidProbability = value;
		        }
		   }
		} // end of property definitions for probability attribute
		
		
		
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"relation", @"", @"IsValidRelation", (global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType)23/*CT_String*/, null, (global::LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule)1/*W_Preserve*/, null, @"", (int)-1, (int)-1, @"", @"", @"", @"", (int)-1)]
		public string Relation
		{
			get
			{
				if (!this.m_IsValidRelation)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property relation is not valid. Set relationValid = true");
				}
				return this.m_Relation;
			}
			
			set
			{
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
			    this.m_IsValidRelation = true;
				this.m_Relation = value;
			}
		}
		
		public bool IsValidRelation
		{
		    get
		    {
		        return this.m_IsValidRelation;
		    }
		    set
		    {
		        // Same reset pattern as IsValidProbability, with the empty string as the reset
		        // value.
		        if (value != this.m_IsValidRelation)
		        {
                     this.Relation = "";
			         this.m_IsValidRelation = value;
		        }
		   }
		} // end of property definitions for relation attribute
		
		
		
		[global::LiquidTechnologies.Runtime.Net20.ElementInfoAllPrimOptAttribute(@"Name", @"", @"IsValidName", null, (global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType)23/*CT_String*/, null, (global::LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule)1/*W_Preserve*/, @"", (int)-1, (int)-1, @"", @"", @"", @"", (int)-1)]
		public string Name
		{
			get
			{
				// Name is a child element rather than an attribute, but the flag rule is the same:
				// reading it while unset throws.
				if (!this.m_IsValidName)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property Name is not valid. Set NameValid = true");
				}
				return this.m_Name;
			}
			
			set
			{
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
			    this.m_IsValidName = true;
				this.m_Name = value;
			}
		}
		
		public bool IsValidName
		{
		    get
		    {
		        return this.m_IsValidName;
		    }
		    set
		    {
		        // A change resets Name to the empty string before the flag takes its new value.
		        if (value != this.m_IsValidName)
		        {
                     this.Name = "";
			         this.m_IsValidName = value;
		        }
		   }
		} // end of property definitions for Name element
		
		
		
		[global::LiquidTechnologies.Runtime.Net20.ElementInfoAllPrimOptAttribute(@"Concept", @"", @"IsValidConcept", null, (global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType)23/*CT_String*/, null, (global::LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule)1/*W_Preserve*/, @"", (int)-1, (int)-1, @"", @"", @"", @"", (int)-1)]
		public string Concept
		{
			get
			{
				if (!this.m_IsValidConcept)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property Concept is not valid. Set ConceptValid = true");
				}
				return this.m_Concept;
			}
			
			set
			{
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
			    this.m_IsValidConcept = true;
				this.m_Concept = value;
			}
		}
		
		public bool IsValidConcept
		{
		    get
		    {
		        return this.m_IsValidConcept;
		    }
		    set
		    {
		        // Same reset pattern, applied to Concept.
		        if (value != this.m_IsValidConcept)
		        {
                     this.Concept = "";
			         this.m_IsValidConcept = value;
		        }
		   }
		} // end of property definitions for Concept element
		
		[global::LiquidTechnologies.Runtime.Net20.ElementInfoAllClsOptAttribute(@"Description", @"", (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)0, typeof(ALRINO.Scheduler.VOEvent.Description))]
		public ALRINO.Scheduler.VOEvent.Description Description
		{
			get
			{
				return this.m_Description;
			}
			
			set
			{
				// Null clears only this child and leaves Reference as it is.
				if(value == null)
				{
				    this.m_Description = null;
					return;
				}
				base.SetElementName(value, "Description");
				this.m_Description = value;
			}
		}

		[global::LiquidTechnologies.Runtime.Net20.ElementInfoAllClsOptAttribute(@"Reference", @"", (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)0, typeof(ALRINO.Scheduler.VOEvent.Reference))]
		public ALRINO.Scheduler.VOEvent.Reference Reference
		{
			get
			{
				return this.m_Reference;
			}
			
			set
			{
				if(value == null)
				{
				    this.m_Reference = null;
					return;
				}
				// As with Description, the child is passed to the base with its element name
				// before it is stored.
				base.SetElementName(value, "Reference");
				this.m_Reference = value;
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
        
    } // end of class Inference
}
