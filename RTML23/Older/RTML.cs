/*
 * Represents the root RTML document: a version attribute, a mandatory Contact and a collection of
 * Request children, mapped to XML through the Liquid XML runtime. Init gives a new document a
 * default version and an empty Contact, so a fresh instance already has its mandatory element.
 * Clone deep-copies the Contact and every Request.
 */
namespace ALRINO.RTML23
{
	using System;

	using LiquidTechnologies.Runtime.Net20;

	/// <summary>A Robotic Telescope Markup Language document.  
	/// Parent element for all RTML elements.</summary>
	[XmlObjectInfoAttribute((LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.Sequence), 
     (LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Full) , 
     "RTML", 
     "", true, false,(LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.Error), null, false)]
	
	public class RTML : XmlCommonBase
	{
		#region Fields

		/// <summary>Major and minor version of RTML.</summary>
		protected Enumerations.RTML_Version m_Version;
		
		/// <summary>Contact details for problems with this document</summary>
		protected Contact m_Contact;
		
		protected XmlObjectCollection<Request> m_Requests;

		#endregion
		#region Constructors

		public RTML() 
		{
			_elementName = "RTML";
			Init();
		}

		public RTML(string elementName) 
		{
			_elementName = elementName;
			Init();
		}
		
		#endregion
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			// The default version used when the attribute has not been set or loaded.
			m_Version = Enumerations.RTML_Version.n2FullStop1;          // default value
			// Created up front because Contact is a mandatory element, so the property is never
			// null on a new document.
			m_Contact = new Contact("Contact");    // default value
			// An empty collection for each instance. Requests has no setter, so this object is
			// kept for the document's whole life.
			m_Requests = new XmlObjectCollection<Request>("Request","", 1, -1, false);
		}  //END Init()
		
		public override object Clone() 
		{
			RTML objClone = new RTML(_elementName);
			
			objClone.m_Version = m_Version;
			// The Contact is cloned only if one is present, and the copy otherwise keeps null.
			objClone.m_Contact = null; 
			if (m_Contact != null)
			{
				objClone.m_Contact = (Contact)m_Contact.Clone();
			} //End if
		
			// Each Request is cloned in turn, which copies its targets, schedule and correction as
			// well.
			foreach(Request objIT in m_Requests)
			{
				objClone.m_Requests.Add((Request)objIT.Clone());
			} //End for each 
			
			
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
		/// The enum is converted to and from the version attribute's text by the Enumerations
		/// methods named here.
		/// </summary>
		[AttributeInfoEnum("version", "", typeof(Enumerations), "RTML_VersionFromString", "RTML_VersionToString", null)]
		
		public Enumerations.RTML_Version Version
		{
			get
			{	
				return m_Version;
			} //END Get
			
			set
			{
				m_Version = value;
			} //END Set
		} //END Version
		
		[ElementInfoSeqClsMnd("Contact", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Full, typeof(Contact), true)]

		public Contact Contact
		{
			get
			{	

				return m_Contact;
			} //END Get
			
			set
			{
				// Throw_IfPropertyIsNull is called first with the property name. Renaming to
				// "Contact" only happens for a non-null value.
				Throw_IfPropertyIsNull(value, "Contact" );
				if (value != null) 
				{
					SetElementName(value, "Contact");
				} //End if
				m_Contact = value;				
			} //END Set
		} //END Contact
		
		[ElementInfoSeqClsCol("Request", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Full)]
		
		public XmlObjectCollection<Request> Requests
		{
			get
			{	

				return m_Requests;
			} //END Get
			
		} //END Requests
		

		/// <summary>Returns the class instance as an <code>XmlObjectBase</code>.  This is a common method in all 
		/// the classes genearated.
		/// </summary>
		/// <returns>The current class instance as an <code>XmlObjectBase</code>.</returns>
		public override XmlObjectBase GetBase() { return this; } //END GetBase()
		
		public override string Namespace
		{ 
			get
			{ 
				return "";
			}
		}

	}  //END class RTML
}  //END namespace ALRINO
