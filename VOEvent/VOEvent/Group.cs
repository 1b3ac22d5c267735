/*
 * Models the VOEvent Group element as an object tree. Group holds optional type and name
 * attributes plus an ordered collection of Group_Group entries. Each Group_Group holds at most one
 * child: a Param, a Description or a Reference. Each attribute value sits beside a validity flag,
 * and reading a value whose flag is false throws, so callers either test IsValidType or
 * IsValidName first or assign a value. Setting one Group_Group child clears the other two and
 * records which one is selected, and Clone copies the whole tree, cloning every child object.
 */
namespace ALRINO.Scheduler.VOEvent
{
    [global::LiquidTechnologies.Runtime.Net20.XmlObjectInfoAttribute((global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType)1, (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)1, "Group_Group", @"http://www.ivoa.net/xml/VOEvent/v1.1", false, false, (global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType)0/*CT_None*/, null, false)]
    public class Group_Group : ALRINO.Scheduler.VOEventParser.XmlCommonBase
    {
        /// <summary>
        /// At most one of these three child fields is non-null at a time; ClearChoice and the three
        /// setters keep that rule.
        /// </summary>
        protected ALRINO.Scheduler.VOEvent.Param m_Param;
        protected ALRINO.Scheduler.VOEvent.Description m_Description;
        protected ALRINO.Scheduler.VOEvent.Reference m_Reference;
        
        /// <summary>
        /// Name of the child currently held ("Param", "Description" or "Reference"), or the empty
        /// string when none is; read through ChoiceSelectedElement.
        /// </summary>
        protected string _validElement;
        public Group_Group() : base()
        {
            this._elementName = "Group_Group";
            Init();
        }
        
        /// <summary>
        /// Lets a parent store this entry under another element name; Clone uses this overload so
        /// the copy keeps the source's name.
        /// </summary>
        public Group_Group(string elementName) : base()
        {
            this._elementName = elementName;
            Init();
        }
        
        /// <summary>
        /// Resets to the empty choice, with no child and an empty selected name; both constructors
        /// run it after setting the element name.
        /// </summary>
        protected override void Init()
        {
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0; // forces registration of the xsd
            
            this.m_Param = null;
            this.m_Description = null;
            this.m_Reference = null;
            
            this._validElement = "";
        }
        
        /// <summary>
        /// Nulls every child before the caller stores the new one, so a switch never leaves two
        /// children set. Example: after Param = p and then Description = d, Param returns null and
        /// ChoiceSelectedElement is "Description".
        /// </summary>
        protected void ClearChoice(string selectedElement)
        {
            this.m_Param = null;
            this.m_Description = null;
            this.m_Reference = null;
            this._validElement = selectedElement;
        }
        
        /// <summary>
        /// Each child that is present is cloned through its own Clone, and the selected name is
        /// copied so the copy reports the same choice as the source.
        /// </summary>
        public override object Clone()
        {
            ALRINO.Scheduler.VOEvent.Group_Group retVal = new ALRINO.Scheduler.VOEvent.Group_Group(this._elementName);
            retVal.m_Param = null;
            if (this.m_Param != null)
            {
                retVal.m_Param = (ALRINO.Scheduler.VOEvent.Param)this.m_Param.Clone();
            }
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
            retVal._validElement = _validElement;
            return retVal;
        }
       
        protected override string TargetNamespace
        {
            get
            {
                return @"http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }
        
		[global::LiquidTechnologies.Runtime.Net20.ElementInfoChoiceClsOptAttribute(@"Param", @"", (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)0, typeof(ALRINO.Scheduler.VOEvent.Param))]
		public ALRINO.Scheduler.VOEvent.Param Param
		{
			get
			{
				return this.m_Param;
			}
			
			set
			{
			    // Runs before the null test, so assigning null here also drops a Description or
			    // Reference held through the other members and leaves the selected name empty.
			    ClearChoice(value == null ? "" : "Param");				
				if(value == null)
				{
				    this.m_Param = null;
					return;
				}
				// The child is passed to the base with the element name it stands for before it is
				// stored; the other two setters take the same step.
				base.SetElementName(value, "Param");
				this.m_Param = value;
			}
		}

		[global::LiquidTechnologies.Runtime.Net20.ElementInfoChoiceClsOptAttribute(@"Description", @"", (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)0, typeof(ALRINO.Scheduler.VOEvent.Description))]
		public ALRINO.Scheduler.VOEvent.Description Description
		{
			get
			{
				return this.m_Description;
			}
			
			set
			{
			    ClearChoice(value == null ? "" : "Description");				
				if(value == null)
				{
				    this.m_Description = null;
					return;
				}
				base.SetElementName(value, "Description");
				this.m_Description = value;
			}
		}

		[global::LiquidTechnologies.Runtime.Net20.ElementInfoChoiceClsOptAttribute(@"Reference", @"", (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)0, typeof(ALRINO.Scheduler.VOEvent.Reference))]
		public ALRINO.Scheduler.VOEvent.Reference Reference
		{
			get
			{
				return this.m_Reference;
			}
			
			set
			{
			    ClearChoice(value == null ? "" : "Reference");				
				if(value == null)
				{
				    this.m_Reference = null;
					return;
				}
				base.SetElementName(value, "Reference");
				this.m_Reference = value;
			}
		}
		
		/// <summary>
		/// Read-only; it changes only through the three child setters and Init.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get
			{
				return _validElement;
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
        
    } // end of class Group_Group
    
    /// <summary>
    /// Group element with optional type and name attributes and a list of Group_Group entries that
    /// callers read or fill through Group_Groups.
    /// </summary>
    [global::LiquidTechnologies.Runtime.Net20.XmlObjectInfoAttribute((global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType)0, (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)0, "Group", @"http://www.ivoa.net/xml/VOEvent/v1.1", false, false, (global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType)0/*CT_None*/, null, false)]
    public class Group : ALRINO.Scheduler.VOEventParser.XmlCommonBase
    {
        /// <summary>
        /// Each attribute has a flag saying whether its value counts as set; the getters throw
        /// while the flag is false.
        /// </summary>
        protected bool m_IsValidType;
        protected string m_Type;
        protected bool m_IsValidName;
        protected string m_Name;
        protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<ALRINO.Scheduler.VOEvent.Group_Group> m_Group_Groups;
        public Group() : base()
        {
            this._elementName = "Group";
            Init();
        }
        
        public Group(string elementName) : base()
        {
            this._elementName = elementName;
            Init();
        }
        
        protected override void Init()
        {
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0; // forces registration of the xsd
            
            // Both attributes start empty and unset, and the entry collection starts empty.
            this.m_Type = "";
            this.m_IsValidType = false;
            this.m_Name = "";
            this.m_IsValidName = false;
            
            // The collection is created once here and exposed only by a getter, so callers fill it
            // in place rather than replace it.
            this.m_Group_Groups = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<ALRINO.Scheduler.VOEvent.Group_Group>("Group_Group", @"http://www.ivoa.net/xml/VOEvent/v1.1", (int)0, (int)-1, true);
        }
        
        /// <summary>
        /// Copies strings and flags as they are and clones each Group_Group in order, so edits to
        /// the copy's entries do not reach the source.
        /// </summary>
        public override object Clone()
        {
            ALRINO.Scheduler.VOEvent.Group retVal = new ALRINO.Scheduler.VOEvent.Group(this._elementName);
            retVal.m_Type = this.m_Type;
            retVal.m_IsValidType = this.m_IsValidType;
            retVal.m_Name = this.m_Name;
            retVal.m_IsValidName = this.m_IsValidName;
            if (true)
            {
                foreach(ALRINO.Scheduler.VOEvent.Group_Group x in this.m_Group_Groups)
                {
                    retVal.m_Group_Groups.Add((ALRINO.Scheduler.VOEvent.Group_Group)x.Clone());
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
        
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"type", @"", @"IsValidType", (global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType)23/*CT_String*/, null, (global::LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule)1/*W_Preserve*/, null, @"", (int)-1, (int)-1, @"", @"", @"", @"", (int)-1)]
		public string Type
		{
			get
			{
				// Reading before a value is assigned, or after IsValidType is set to false, throws
				// LtInvalidStateException.
				if (!this.m_IsValidType)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property type is not valid. Set typeValid = true");
				}
				return this.m_Type;
			}
			
			set
			{
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
			    // Any assignment, including the empty string, marks the attribute as set.
			    this.m_IsValidType = true;
				this.m_Type = value;
			}
		}
		
		public bool IsValidType
		{
		    get
		    {
		        return this.m_IsValidType;
		    }
		    set
		    {
		        // Only a real change acts. The value is reset to the empty string, which briefly
		        // marks it set, and then the flag takes the requested value. Example: setting true
		        // on an unset attribute leaves Type readable as ""; setting false clears it back
		        // to "" and makes it unreadable.
		        if (value != this.m_IsValidType)
		        {
                     this.Type = "";
			         this.m_IsValidType = value;
		        }
		   }
		} // end of property definitions for type attribute
		
		
		
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute(@"name", @"", @"IsValidName", (global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType)23/*CT_String*/, null, (global::LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule)1/*W_Preserve*/, null, @"", (int)-1, (int)-1, @"", @"", @"", @"", (int)-1)]
		public string Name
		{
			get
			{
				// Same rule as Type: this throws until a name is assigned or IsValidName is set to
				// true.
				if (!this.m_IsValidName)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException(@"The Property name is not valid. Set nameValid = true");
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
		        // Mirrors IsValidType. A change resets Name to the empty string before the flag
		        // takes the new value, and setting the current value does nothing.
		        if (value != this.m_IsValidName)
		        {
                     this.Name = "";
			         this.m_IsValidName = value;
		        }
		   }
		} // end of property definitions for name attribute
		
        
		/// <summary>
		/// Entries keep insertion order, and there is no setter, so the list is always the one
		/// built in Init.
		/// </summary>
		[global::LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsColAttribute(@"Group_Group", @"http://www.ivoa.net/xml/VOEvent/v1.1", (global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType)1)]
        public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<ALRINO.Scheduler.VOEvent.Group_Group> Group_Groups
		{
			get
			{
				return this.m_Group_Groups;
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
        
    } // end of class Group
    
    
}
