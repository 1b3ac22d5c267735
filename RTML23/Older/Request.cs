/*
 * Holds one observation request and reads it from, or writes it to, XML through the Liquid XML
 * runtime, which finds each member by its attribute. ID and UserName are mandatory strings.
 * Bestefforts, Observers, Description, Reason, Project, Telescope and TimeStamp are optional, and
 * each is paired with a validity flag: a getter throws until its value has been set. Schedule and
 * Correction are optional child objects, where null means absent. Targets is a collection of child
 * objects. Clone builds an independent copy that shares none of these child objects with the
 * source.
 */
namespace ALRINO.RTML23
{
	using System;

	using LiquidTechnologies.Runtime.Net20;

	/// <summary>An observation request</summary>
	
	public class Request : XmlCommonBase
	{
		#region Fields

		/// <summary>
		/// Each m_IsValidX flag records whether the optional value beside it is present. The X
		/// setter turns the flag on, and the X getter refuses to read while it is off.
		/// </summary>
		protected bool m_IsValidBestefforts;

		/// <summary>True if Best effort scheduling is acceptable</summary>
		protected bool m_Bestefforts;
		
		/// <summary>
		/// Mandatory, so it has no validity flag and holds "" until it is set or loaded.
		/// </summary>
		protected string m_ID;
		
		protected string m_UserName;
		
		protected bool m_IsValidObservers;
		
		/// <summary>Emails of registered observers for status updates</summary>
		protected string m_Observers;
		
		protected bool m_IsValidDescription;
		
		protected string m_Description;
		
		protected bool m_IsValidReason;
		
		protected string m_Reason;
		
		protected bool m_IsValidProject;
		
		protected string m_Project;
		
		/// <summary>
		/// Null means the optional Schedule element is absent.
		/// </summary>
		protected Schedule m_Schedule;
		
		protected bool m_IsValidTelescope;
		
		protected string m_Telescope;
		
		protected bool m_IsValidTimeStamp;
		
		/// <summary>
		/// Init creates one XmlDateTime of type DateTime. The TimeStamp setter updates this object
		/// in place, so the field never points to a caller's object.
		/// </summary>
		protected XmlDateTime m_TimeStamp;
		
		/// <summary>
		/// Created empty in Init and never replaced, because the Targets property has no setter.
		/// Callers and Clone fill it through Add.
		/// </summary>
		protected XmlObjectCollection<Target> m_Targets;
		
		protected Correction m_Correction;

		#endregion
		#region Constructors

		public Request() 
		{
			_elementName = "Request";
			Init();
		}

		public Request(string elementName) 
		{
			_elementName = elementName;
			Init();
		}
		
		#endregion
		/// <summary>
		/// Both constructors call this, so a new Request and a fresh clone start from the same
		/// empty state before any copying happens.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// Because these are optional members of the class, we
			// might need to know whether they were explictly set to
			// have a valid value.  These values are initialised to
			// false as we don't know if the use has set them yet
			// or not.
			// The use of a value only occures if it has been set to true
			// (after being set), or if the value was loaded from the
			// source xml document.
			m_Bestefforts = false;         // default value
			m_IsValidBestefforts = false;
			m_ID = "";                     // default value
			m_UserName = "";               // default value
			m_Observers = "";              // default value
			m_IsValidObservers = false;
			m_Description = "";            // default value
			m_IsValidDescription = false;
			m_Reason = "";                 // default value
			m_IsValidReason = false;
			m_Project = "";                // default value
			m_IsValidProject = false;
			m_Schedule = null;             // default value
			m_Telescope = "";              // default value
			m_IsValidTelescope = false;
			m_TimeStamp = new XmlDateTime(XmlDateTime.DateType.DateTime);// default value
			m_IsValidTimeStamp = false;
			// A new collection for each instance, so Clone can add its copied targets without
			// touching the source's list.
			m_Targets = new XmlObjectCollection<Target>("Target","", 1, -1, false);
			m_Correction = null;           // default value
		}  //END Init()
		
		public override object Clone() 
		{
			// The copy keeps the source's element name, so it serialises under the same tag even
			// if it was built with a custom one.
			Request objClone = new Request(_elementName);
			
			objClone.m_Bestefforts = m_Bestefforts;
			objClone.m_IsValidBestefforts = m_IsValidBestefforts;
			objClone.m_ID = m_ID;
			objClone.m_UserName = m_UserName;
			objClone.m_Observers = m_Observers;
			objClone.m_IsValidObservers = m_IsValidObservers;
			objClone.m_Description = m_Description;
			objClone.m_IsValidDescription = m_IsValidDescription;
			objClone.m_Reason = m_Reason;
			objClone.m_IsValidReason = m_IsValidReason;
			objClone.m_Project = m_Project;
			objClone.m_IsValidProject = m_IsValidProject;
			// The copy starts with null and only deep-clones a Schedule that is present, so an
			// absent Schedule stays absent.
			objClone.m_Schedule = null; 
			if (m_Schedule != null)
			{
				objClone.m_Schedule = (Schedule)m_Schedule.Clone();
			} //End if
		
			objClone.m_Telescope = m_Telescope;
			objClone.m_IsValidTelescope = m_IsValidTelescope;
			// Never null, since Init always creates it. It is always cloned, so a later change to
			// the copy's timestamp leaves the source unchanged.
			objClone.m_TimeStamp = (XmlDateTime)m_TimeStamp.Clone();
			objClone.m_IsValidTimeStamp = m_IsValidTimeStamp;
			// Each target is cloned one by one, so an edit to a target in either Request leaves
			// the other unchanged.
			foreach(Target objIT in m_Targets)
			{
				objClone.m_Targets.Add((Target)objIT.Clone());
			} //End for each 
			objClone.m_Correction = null; 
			if (m_Correction != null)
			{
				objClone.m_Correction = (Correction)m_Correction.Clone();
			} //End if
		
			
			
			
			return objClone;
		} //END Clone()
		
		protected override string TargetNamespace
		{
			get
			{	
				return Namespace;
			} //END Get
		} //END TargetNamespace
		
		
		/// <summary>
		/// Bestefforts is serialised as the XML attribute "bestefforts" on the Request element, not
		/// as a child element. The attribute names IsValidBestefforts as the flag that decides
		/// whether it is written.
		/// </summary>
		[AttributeInfoPrimitive("bestefforts", "", "IsValidBestefforts", (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Boolean), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse), null, "", -1, -1, "", "", "", "", -1)]
		public bool Bestefforts
		{
			get
			{	
				// Reading before a value is set or loaded throws LtInvalidStateException instead
				// of returning the false default.
				if (!m_IsValidBestefforts)
				{
					throw new LtInvalidStateException("The Property bestefforts is not valid. Set besteffortsValid = true");
				} //End if
				return m_Bestefforts;
			} //END Get
			
			set
			{
				m_IsValidBestefforts = true;
				m_Bestefforts = value;
			} //END Set
		} //END Bestefforts


		public bool IsValidBestefforts
		{
			get
			{
				return m_IsValidBestefforts;
			}
			set
			{
				// A change in either direction goes through the setter, which resets the value.
				// For example, with Bestefforts = true, setting IsValidBestefforts = false leaves
				// the value false. Setting the flag back to true later gives false, not the old
				// true.
				if (value != m_IsValidBestefforts)
				{
					Bestefforts = false;
					m_IsValidBestefforts = value;
				}
			}
		} //END IsValidBestefforts
		
		
		/// <summary>
		/// A mandatory child element, with no validity flag, so it is always written, even as "".
		/// </summary>
		[ElementInfoSeqPrimMnd("ID", "", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve), "", -1, -1, "", "", "", "", -1)]
		
		public string ID
		{
			get
			{	
				return m_ID;
			} //END Get
			
			set
			{
				// Applies the Preserve whitespace rule, the same rule the attribute declares for
				// loading, so set values and loaded values are treated alike.
				value = WhitespaceUtils.Preserve(value);
				
				m_ID = value;
			} //END Set
		} //END ID
		
		
		[ElementInfoSeqPrimMnd("UserName", "", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve), "", -1, -1, "", "", "", "", -1)]
		
		public string UserName
		{
			get
			{	
				return m_UserName;
			} //END Get
			
			set
			{
				value = WhitespaceUtils.Preserve(value);
				
				m_UserName = value;
			} //END Set
		} //END UserName
		
		/// <summary>
		/// The flag named in the attribute, IsValidObservers, decides whether the element is
		/// emitted.
		/// </summary>
		[ElementInfoSeqPrimOpt("Observers", "", "IsValidObservers", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve), "", -1, -1, "", "", "", "", -1)]
		
		public string Observers
		{
			get
			{	
				if (!m_IsValidObservers)
				{
					throw new LtInvalidStateException("The Property Observers is not valid. Set ObserversValid = true");
				} //End if
				return m_Observers;
			} //END Get
			
			set
			{
				value = WhitespaceUtils.Preserve(value);
				// Setting any value, even "", marks the element present.
				m_IsValidObservers = true;
				
				m_Observers = value;
			} //END Set
		} //END Observers


		public bool IsValidObservers
		{
			get
			{
				return m_IsValidObservers;
			}
			set
			{
				// The value is reset to "" before the flag moves. For example, Observers = "a"
				// followed by IsValidObservers = false and then true reads back "", not "a".
				if (value != m_IsValidObservers)
				{
					Observers = "";
					m_IsValidObservers = value;
				}
			}
		} //END IsValidObservers
		
		[ElementInfoSeqPrimOpt("Description", "", "IsValidDescription", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve), "", -1, -1, "", "", "", "", -1)]

		
		public string Description
		{
			get
			{	
				if (!m_IsValidDescription)
				{
					throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
				} //End if
				return m_Description;
			} //END Get
			
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidDescription = true;
				
				m_Description = value;
			} //END Set
		} //END Description


		public bool IsValidDescription
		{
			get
			{
				return m_IsValidDescription;
			}
			set
			{
				if (value != m_IsValidDescription)
				{
					Description = "";
					m_IsValidDescription = value;
				}
			}
		} //END IsValidDescription
		
		[ElementInfoSeqPrimOpt("Reason", "", "IsValidReason", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve), "", -1, -1, "", "", "", "", -1)]

		
		public string Reason
		{
			get
			{	
				if (!m_IsValidReason)
				{
					throw new LtInvalidStateException("The Property Reason is not valid. Set ReasonValid = true");
				} //End if
				return m_Reason;
			} //END Get
			
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidReason = true;
				
				m_Reason = value;
			} //END Set
		} //END Reason


		public bool IsValidReason
		{
			get
			{
				return m_IsValidReason;
			}
			set
			{
				if (value != m_IsValidReason)
				{
					Reason = "";
					m_IsValidReason = value;
				}
			}
		} //END IsValidReason
		
		[ElementInfoSeqPrimOpt("Project", "", "IsValidProject", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve), "", -1, -1, "", "", "", "", -1)]

		
		public string Project
		{
			get
			{	
				if (!m_IsValidProject)
				{
					throw new LtInvalidStateException("The Property Project is not valid. Set ProjectValid = true");
				} //End if
				return m_Project;
			} //END Get
			
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidProject = true;
				
				m_Project = value;
			} //END Set
		} //END Project


		public bool IsValidProject
		{
			get
			{
				return m_IsValidProject;
			}
			set
			{
				if (value != m_IsValidProject)
				{
					Project = "";
					m_IsValidProject = value;
				}
			}
		} //END IsValidProject
		
		/// <summary>
		/// An optional child element, present only when this property is not null.
		/// </summary>
		[ElementInfoSeqClsOpt("Schedule", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Full, typeof(Schedule))]
		
		public Schedule Schedule
		{
			get
			{	

				return m_Schedule;
			} //END Get
			
			set
			{
				// Assigning null removes the element and skips renaming.
				if (value == null) 
				{
					m_Schedule = null;
					return;
				} //End if
				
				// Renames the assigned object to "Schedule", so it is written under that tag
				// whatever name it was built with.
				SetElementName(value, "Schedule");
				m_Schedule = value;				
			} //END Set
		} //END Schedule
		
		[ElementInfoSeqPrimOpt("Telescope", "", "IsValidTelescope", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.String), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve), "", -1, -1, "", "", "", "", -1)]

		
		public string Telescope
		{
			get
			{	
				if (!m_IsValidTelescope)
				{
					throw new LtInvalidStateException("The Property Telescope is not valid. Set TelescopeValid = true");
				} //End if
				return m_Telescope;
			} //END Get
			
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidTelescope = true;
				
				m_Telescope = value;
			} //END Set
		} //END Telescope


		public bool IsValidTelescope
		{
			get
			{
				return m_IsValidTelescope;
			}
			set
			{
				if (value != m_IsValidTelescope)
				{
					Telescope = "";
					m_IsValidTelescope = value;
				}
			}
		} //END IsValidTelescope
		
		[ElementInfoSeqPrimOpt("TimeStamp", "", "IsValidTimeStamp", null, (LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.DateTime), null, (LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse), "", -1, -1, "", "", "", "", -1)]
		
		public XmlDateTime TimeStamp
		{
			get
			{	
				if (!m_IsValidTimeStamp)
				{
					throw new LtInvalidStateException("The Property TimeStamp is not valid. Set TimeStampValid = true");
				} //End if
				return m_TimeStamp;
			} //END Get
			
			set
			{
				m_IsValidTimeStamp = true;
				// Copies the value into the existing XmlDateTime and keeps that object's own
				// DateType, so the field keeps its type even if the caller passes a different
				// kind.
				m_TimeStamp.SetDateTime(value, m_TimeStamp.Type);
			} //END Set
		} //END TimeStamp


		public bool IsValidTimeStamp
		{
			get
			{
				return m_IsValidTimeStamp;
			}
			set
			{
				if (value != m_IsValidTimeStamp)
				{
					// The reset goes through the setter, which turns the flag on. The assignment
					// after it then sets the flag to the requested state.
					TimeStamp = new XmlDateTime(XmlDateTime.DateType.DateTime);
					m_IsValidTimeStamp = value;
				}
			}
		} //END IsValidTimeStamp
		
		/// <summary>
		/// Each Target in the collection is written as its own Target element. The list is changed
		/// only through the collection's own methods.
		/// </summary>
		[ElementInfoSeqClsCol("Target", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Full)]
		
		public XmlObjectCollection<Target> Targets
		{
			get
			{	

				return m_Targets;
			} //END Get
			
		} //END Targets
		
		[ElementInfoSeqClsOpt("Correction", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Full, typeof(Correction))]
		
		public Correction Correction
		{
			get
			{	

				return m_Correction;
			} //END Get
			
			set
			{
				if (value == null) 
				{
					m_Correction = null;
					return;
				} //End if
				
				// Like Schedule, the assigned object is renamed so it serialises as "Correction".
				SetElementName(value, "Correction");
				m_Correction = value;				
			} //END Set
		} //END Correction
		

		/// <summary>Returns the class instance as an <code>XmlObjectBase</code>.  This is a common method in all 
		/// the classes genearated.
		/// </summary>
		/// <returns>The current class instance as an <code>XmlObjectBase</code>.</returns>
		public override XmlObjectBase GetBase() { return this; } //END GetBase()
		
		/// <summary>
		/// An empty namespace. ClassFactory recognises Request only when its namespace URI is "".
		/// </summary>
		public override string Namespace
		{ 
			get
			{ 
				return "";
			}
		}

	}  //END class Request
}  //END namespace ALRINO
