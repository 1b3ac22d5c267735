namespace ALRINO.RTML23
{
	using System;
	using System.Xml;
	using LiquidTechnologies.Runtime.Net35;
	using System.Collections;

	using XmlString = System.String;
	using XmlChar = System.Char;
	using XmlDecimal = System.Decimal;
	using XmlDouble = System.Double;
	using XmlFloat = System.Single;
	using XmlLong = System.Int64;
	using XmlULong = System.UInt64;
	using XmlInt = System.Int32;
	using XmlUInt = System.UInt32;
	using XmlShort = System.Int16;
	using XmlUShort = System.UInt16;
	using XmlByte = System.SByte;
	using XmlUByte = System.Byte;
	using XmlBoolean = System.Boolean;

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.None, "Request", @"", true, false, false)]
	public class Request : XmlCommonBase
	{
		#region Fields
		protected XmlBoolean m_IsValidBestefforts;
		protected XmlBoolean m_Bestefforts;
		protected XmlString m_ID;
		protected XmlString m_UserName;
		protected XmlBoolean m_IsValidObservers;
		protected XmlString m_Observers;
		protected XmlBoolean m_IsValidDescription;
		protected XmlString m_Description;
		protected XmlBoolean m_IsValidReason;
		protected XmlString m_Reason;
		protected XmlBoolean m_IsValidProject;
		protected XmlString m_Project;
		protected Schedule m_Schedule;
		protected XmlBoolean m_IsValidTelescope;
		protected XmlString m_Telescope;
		protected XmlBoolean m_IsValidTimeStamp;
		protected XmlDateTime m_TimeStamp;
		protected XmlObjectCollection<Target> m_Targets;
		protected Correction m_Correction;
		#endregion
		
		public Request() : base()
		{
			_elementName = "Request";
			Init();
		}

		/// <summary>
		/// C'tor
		/// </summary>
		/// <param name="elementName">The element name of this class instance when serialized.</param>
		public Request(XmlString elementName) : base()
		{
			_elementName = elementName;
			Init();
		}
		
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_Bestefforts = false;
			this.m_IsValidBestefforts = false;
			this.m_ID = "";
			this.m_UserName = "";
			this.m_Observers = "";
			this.m_IsValidObservers = false;
			this.m_Description = "";
			this.m_IsValidDescription = false;
			this.m_Reason = "";
			this.m_IsValidReason = false;
			this.m_Project = "";
			this.m_IsValidProject = false;
			this.m_Schedule = null;
			this.m_Telescope = "";
			this.m_IsValidTelescope = false;
			this.m_TimeStamp = new XmlDateTime(XmlDateTime.DateType.DateTime);
			this.m_IsValidTimeStamp = false;
			this.m_Targets = new XmlObjectCollection<Target>( "Target", "", 1, -1, false);
			this.m_Correction = null;
		}

		public override object Clone()
		{
			Request clone = new Request(this._elementName);
			clone.m_Bestefforts = this.m_Bestefforts;
			clone.m_IsValidBestefforts = this.m_IsValidBestefforts;
			clone.m_ID = this.m_ID;
			clone.m_UserName = this.m_UserName;
			clone.m_Observers = this.m_Observers;
			clone.m_IsValidObservers = this.m_IsValidObservers;
			clone.m_Description = this.m_Description;
			clone.m_IsValidDescription = this.m_IsValidDescription;
			clone.m_Reason = this.m_Reason;
			clone.m_IsValidReason = this.m_IsValidReason;
			clone.m_Project = this.m_Project;
			clone.m_IsValidProject = this.m_IsValidProject;
			clone.m_Schedule = null;
			if (this.m_Schedule != null)
				clone.m_Schedule = (Schedule)this.m_Schedule.Clone();
			clone.m_Telescope = this.m_Telescope;
			clone.m_IsValidTelescope = this.m_IsValidTelescope;
			clone.m_TimeStamp = (XmlDateTime)this.m_TimeStamp.Clone();
			clone.m_IsValidTimeStamp = this.m_IsValidTimeStamp;
			
			for (int i = 0; i < this.m_Targets.Count; ++i)
				clone.m_Targets.Add((Target)this.m_Targets[i].Clone());
	
			clone.m_Correction = null;
			if (this.m_Correction != null)
				clone.m_Correction = (Correction)this.m_Correction.Clone();

			return clone;
		}
		#region Properties

		/// <summary>
		/// Gets the target namespace for this class instance.  The target
		/// namespace is the complete namespace to which the class instance belongs.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "";
			}
		}
		/// <summary>
		/// The bestefforts attribute.
		/// </summary>
		[AttributeInfoPrimitive("bestefforts", "", "IsValidBestefforts", Conversions.ConversionType.Bool, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlBoolean Bestefforts
		{
			get
			{
				if (this.m_IsValidBestefforts != true)
					throw new LtInvalidStateException("The Property bestefforts is not valid. Set besteffortsValid = true");
				return this.m_Bestefforts;
			}
			set
			{
				this.m_IsValidBestefforts = true;
				this.m_Bestefforts = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the bestefforts attribute is valid
		/// </summary>
		public XmlBoolean IsValidBestefforts 
		{ 
			get { return this.m_IsValidBestefforts; } 
			set 
			{ 
				if (value != this.m_IsValidBestefforts)
				{
					this.m_Bestefforts = false;
					this.m_IsValidBestefforts = value;
				}
			} 
		}
		/// <summary>
		/// The ID element.
		/// </summary>
		[ElementInfoSeqPrimMnd("ID", "", null, Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlString ID
		{
			get
			{
				return this.m_ID;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_ID = value;
			}		
		}

		/// <summary>
		/// The UserName element.
		/// </summary>
		[ElementInfoSeqPrimMnd("UserName", "", null, Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlString UserName
		{
			get
			{
				return this.m_UserName;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_UserName = value;
			}		
		}

		/// <summary>
		/// The Observers element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Observers", "", "IsValidObservers", null, Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlString Observers
		{
			get
			{
				if (this.m_IsValidObservers != true)
					throw new LtInvalidStateException("The Property Observers is not valid. Set ObserversValid = true");
				return this.m_Observers;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidObservers = true;
				this.m_Observers = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the Observers element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidObservers 
		{ 
			get { return this.m_IsValidObservers; } 
			set 
			{ 
				if (value != this.m_IsValidObservers)
				{
					this.m_Observers = "";
					this.m_IsValidObservers = value;
				}
			} 
		}
		/// <summary>
		/// The Description element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Description", "", "IsValidDescription", null, Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlString Description
		{
			get
			{
				if (this.m_IsValidDescription != true)
					throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
				return this.m_Description;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidDescription = true;
				this.m_Description = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the Description element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidDescription 
		{ 
			get { return this.m_IsValidDescription; } 
			set 
			{ 
				if (value != this.m_IsValidDescription)
				{
					this.m_Description = "";
					this.m_IsValidDescription = value;
				}
			} 
		}
		/// <summary>
		/// The Reason element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Reason", "", "IsValidReason", null, Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlString Reason
		{
			get
			{
				if (this.m_IsValidReason != true)
					throw new LtInvalidStateException("The Property Reason is not valid. Set ReasonValid = true");
				return this.m_Reason;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidReason = true;
				this.m_Reason = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the Reason element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidReason 
		{ 
			get { return this.m_IsValidReason; } 
			set 
			{ 
				if (value != this.m_IsValidReason)
				{
					this.m_Reason = "";
					this.m_IsValidReason = value;
				}
			} 
		}
		/// <summary>
		/// The Project element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Project", "", "IsValidProject", null, Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlString Project
		{
			get
			{
				if (this.m_IsValidProject != true)
					throw new LtInvalidStateException("The Property Project is not valid. Set ProjectValid = true");
				return this.m_Project;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidProject = true;
				this.m_Project = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the Project element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidProject 
		{ 
			get { return this.m_IsValidProject; } 
			set 
			{ 
				if (value != this.m_IsValidProject)
				{
					this.m_Project = "";
					this.m_IsValidProject = value;
				}
			} 
		}
		/// <summary>
		/// The Schedule Element.
		/// </summary>
		[ElementInfoSeqClsOpt("Schedule", "", XmlObjectBase.XmlElementType.None, typeof(Schedule))]
		public Schedule Schedule
		{
			get
			{
				return this.m_Schedule;
			}
			set
			{
				if (value == null)
				{
					this.m_Schedule = null;
				}
				else
				{
					base.SetElementName(value, "Schedule");
					this.m_Schedule = value;
				}
			}		
		}
		
		/// <summary>
		/// The Telescope element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Telescope", "", "IsValidTelescope", null, Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlString Telescope
		{
			get
			{
				if (this.m_IsValidTelescope != true)
					throw new LtInvalidStateException("The Property Telescope is not valid. Set TelescopeValid = true");
				return this.m_Telescope;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidTelescope = true;
				this.m_Telescope = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the Telescope element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidTelescope 
		{ 
			get { return this.m_IsValidTelescope; } 
			set 
			{ 
				if (value != this.m_IsValidTelescope)
				{
					this.m_Telescope = "";
					this.m_IsValidTelescope = value;
				}
			} 
		}
		/// <summary>
		/// The TimeStamp element.
		/// </summary>
		[ElementInfoSeqPrimOpt("TimeStamp", "", "IsValidTimeStamp", null, Conversions.ConversionType.AnyUriOrDateTime, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlDateTime TimeStamp
		{
			get
			{
				if (this.m_IsValidTimeStamp != true)
					throw new LtInvalidStateException("The Property TimeStamp is not valid. Set TimeStampValid = true");
				return this.m_TimeStamp;
			}
			set
			{
				this.m_IsValidTimeStamp = true;
				this.m_TimeStamp.SetDateTime(value, this.m_TimeStamp.Type);
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the TimeStamp element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidTimeStamp 
		{ 
			get { return this.m_IsValidTimeStamp; } 
			set 
			{ 
				if (value != this.m_IsValidTimeStamp)
				{
					this.m_TimeStamp = new XmlDateTime(XmlDateTime.DateType.DateTime);
					this.m_IsValidTimeStamp = value;
				}
			} 
		}
		/// <summary>
		/// The Target element.
		/// </summary>
		[ElementInfoSeqClsCol("Target", "", XmlObjectBase.XmlElementType.None)]
		public XmlObjectCollection<Target> Targets
		{
			get
			{	
				return this.m_Targets;
			}
		}
		/// <summary>
		/// The Correction Element.
		/// </summary>
		[ElementInfoSeqClsOpt("Correction", "", XmlObjectBase.XmlElementType.None, typeof(Correction))]
		public Correction Correction
		{
			get
			{
				return this.m_Correction;
			}
			set
			{
				if (value == null)
				{
					this.m_Correction = null;
				}
				else
				{
					base.SetElementName(value, "Correction");
					this.m_Correction = value;
				}
			}		
		}
		
		/// <summary>
		/// Gets the target namespace for this class instance.  The target
		/// namespace is the complete namespace to which the class instance belongs.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "";
			}
		}
		
		#endregion
		
		#region Methods

		public override LiquidTechnologies.Runtime.Net35.XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion
		
		#region Obsolete
		#region ArrayList interface
		protected ArrayList m_TargetsC;
		public ArrayList TargetsC
		{
			get
			{
				if (m_TargetsC == null)
				{
					m_TargetsC = ArrayList.Adapter(m_Targets);
				}
				return m_TargetsC;
			}
		}
		#endregion
		#endregion
	}

	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.None, "RTML", @"", true, false, false)]
	public partial class RTML : XmlCommonBase
	{
		#region Fields
		protected Enumerations.RTML_Version m_Version;
		protected XmlBoolean m_IsValidVersion;
		protected Contact m_Contact;
		protected XmlObjectCollection<Request> m_Requests;
		#endregion
		
		public RTML() : base()
		{
			_elementName = "RTML";
			Init();
		}

		/// <summary>
		/// C'tor
		/// </summary>
		/// <param name="elementName">The element name of this class instance when serialized.</param>
		public RTML(XmlString elementName) : base()
		{
			_elementName = elementName;
			Init();
		}
		
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_Version = Enumerations.RTML_Version.V23;
			this.m_IsValidVersion = true;
			this.m_Contact = new Contact("Contact");
			this.m_Requests = new XmlObjectCollection<Request>( "Request", "", 1, -1, false);
		}

		public override object Clone()
		{
			RTML clone = new RTML(this._elementName);
			clone.m_Version = this.m_Version;
			clone.m_IsValidVersion = this.m_IsValidVersion;
			clone.m_Contact = null;
			if (this.m_Contact != null)
				clone.m_Contact = (Contact)this.m_Contact.Clone();
			
			for (int i = 0; i < this.m_Requests.Count; ++i)
				clone.m_Requests.Add((Request)this.m_Requests[i].Clone());

			return clone;
		}
		#region Properties

		/// <summary>
		/// Gets the target namespace for this class instance.  The target
		/// namespace is the complete namespace to which the class instance belongs.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "";
			}
		}
		/// <summary>
		/// The version attribute.
		/// </summary>
		[AttributeInfoEnum("version", "", "IsValidVersion", typeof(Enumerations), "RTML_VersionFromString", "RTML_VersionToString", "2.3")]
		public Enumerations.RTML_Version Version
		{
			get
			{
				if (this.m_IsValidVersion != true)
					throw new LtInvalidStateException("The Property version is not valid. Set versionValid = true");
				return this.m_Version;
			}
			set
			{
				this.m_Version = value;
				this.m_IsValidVersion = true;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the version attribute is valid
		/// </summary>
		public XmlBoolean IsValidVersion 
		{ 
			get { return this.m_IsValidVersion; } 
			set 
			{ 
				if (value != this.m_IsValidVersion)
				{
					this.m_Version = Enumerations.RTML_Version.V23;
					this.m_IsValidVersion = value;
				}
			} 
		}
		/// <summary>
		/// The Contact Element.
		/// </summary>
		[ElementInfoSeqClsMnd("Contact", "", XmlObjectBase.XmlElementType.None, typeof(Contact), true)]
		public Contact Contact
		{
			get
			{
				return this.m_Contact;
			}
			set
			{
				base.Throw_IfPropertyIsNull(value, "Contact");

				if (value != null)
				{
					base.SetElementName(value, "Contact");
				}	
				this.m_Contact = value;
			}		
		}
		
		/// <summary>
		/// The Request element.
		/// </summary>
		[ElementInfoSeqClsCol("Request", "", XmlObjectBase.XmlElementType.None)]
		public XmlObjectCollection<Request> Requests
		{
			get
			{	
				return this.m_Requests;
			}
		}
		/// <summary>
		/// Gets the target namespace for this class instance.  The target
		/// namespace is the complete namespace to which the class instance belongs.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "";
			}
		}
		
		#endregion
		
		#region Methods

		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion
		
		#region Obsolete
		#region ArrayList interface
		protected ArrayList m_RequestsC;
		public ArrayList RequestsC
		{
			get
			{
				if (m_RequestsC == null)
				{
					m_RequestsC = ArrayList.Adapter(m_Requests);
				}
				return m_RequestsC;
			}
		}
		#endregion
		#endregion
}
	/// <summary>
	/// Extend the auto-generated RTML class
	/// </summary>
	public partial class RTML : XmlCommonBase
	{
		/// <summary>
		/// This method will read an RTML file and attach the content of the file to the RTML class
		/// </summary>
		public void AttachRTML(XmlString RtmlFile)
		{			
			try
			{
				LiquidTechnologies.Runtime.Net35.SerializationContext context = LiquidTechnologies.Runtime.Net35.SerializationContext.Default;
				context.IgnoreUnknownAttributes = false;
				context.IgnoreUnknownElements = false;
				this.FromXmlFile(RtmlFile, context);
			}
			catch (Exception ex)
			{
				String errMsg = "Bad RTML message: " + ex.Message;
				while (ex.InnerException != null)
				{
					ex = ex.InnerException;
					errMsg += "\r\n" + ex.Message;
				}
				throw new ApplicationException(errMsg);
			}
		}
		public XmlString XML(bool Formatted)
		{
			Formatting structured = Formatted ? Formatting.Indented : Formatting.None;
			LiquidTechnologies.Runtime.Net35.XmlObjectBase.NoBanner = true;
			return this.ToXml(true, structured, LiquidTechnologies.Runtime.Net35.EOLType.Win);
		}
	}
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.None, "Schedule", @"", true, false, false)]
	public class Schedule : XmlCommonBase
	{
		#region Fields
		protected XmlBoolean m_IsValidExtinct;
		protected XmlFloat m_Extinct;
		protected XmlBoolean m_IsValidSeeing;
		protected XmlFloat m_Seeing;
		protected XmlBoolean m_IsValidAirmass;
		protected XmlFloat m_Airmass;
		protected AirmassRange m_AirmassRange;
		protected XmlBoolean m_IsValidHorizon;
		protected XmlFloat m_Horizon;
		protected HourAngleRange m_HourAngleRange;
		protected Enumerations.Schedule_SkyCondition m_SkyCondition;
		protected XmlBoolean m_IsValidSkyCondition;
		protected Moon m_Moon;
		protected TimeRange m_TimeRange;
		protected XmlBoolean m_IsValidPriority;
		protected XmlByte m_Priority;
		#endregion
		
		public Schedule() : base()
		{
			_elementName = "Schedule";
			Init();
		}

		/// <summary>
		/// C'tor
		/// </summary>
		/// <param name="elementName">The element name of this class instance when serialized.</param>
		public Schedule(XmlString elementName) : base()
		{
			_elementName = elementName;
			Init();
		}
		
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_Extinct = 0;
			this.m_IsValidExtinct = false;
			this.m_Seeing = 0;
			this.m_IsValidSeeing = false;
			this.m_Airmass = 0;
			this.m_IsValidAirmass = false;
			this.m_AirmassRange = null;
			this.m_Horizon = 0;
			this.m_IsValidHorizon = false;
			this.m_HourAngleRange = null;
			this.m_SkyCondition = Enumerations.Schedule_SkyCondition.Excellent;
			this.m_IsValidSkyCondition = false;
			this.m_Moon = null;
			this.m_TimeRange = null;
			this.m_Priority = 0;
			this.m_IsValidPriority = false;
		}

		public override object Clone()
		{
			Schedule clone = new Schedule(this._elementName);
			clone.m_Extinct = this.m_Extinct;
			clone.m_IsValidExtinct = this.m_IsValidExtinct;
			clone.m_Seeing = this.m_Seeing;
			clone.m_IsValidSeeing = this.m_IsValidSeeing;
			clone.m_Airmass = this.m_Airmass;
			clone.m_IsValidAirmass = this.m_IsValidAirmass;
			clone.m_AirmassRange = null;
			if (this.m_AirmassRange != null)
				clone.m_AirmassRange = (AirmassRange)this.m_AirmassRange.Clone();
			clone.m_Horizon = this.m_Horizon;
			clone.m_IsValidHorizon = this.m_IsValidHorizon;
			clone.m_HourAngleRange = null;
			if (this.m_HourAngleRange != null)
				clone.m_HourAngleRange = (HourAngleRange)this.m_HourAngleRange.Clone();
			clone.m_SkyCondition = this.m_SkyCondition;
			clone.m_IsValidSkyCondition = this.m_IsValidSkyCondition;
			clone.m_Moon = null;
			if (this.m_Moon != null)
				clone.m_Moon = (Moon)this.m_Moon.Clone();
			clone.m_TimeRange = null;
			if (this.m_TimeRange != null)
				clone.m_TimeRange = (TimeRange)this.m_TimeRange.Clone();
			clone.m_Priority = this.m_Priority;
			clone.m_IsValidPriority = this.m_IsValidPriority;

			return clone;
		}
		#region Properties

		/// <summary>
		/// Gets the target namespace for this class instance.  The target
		/// namespace is the complete namespace to which the class instance belongs.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "";
			}
		}
		/// <summary>
		/// The Extinct element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Extinct", "", "IsValidExtinct", null, Conversions.ConversionType.Float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlFloat Extinct
		{
			get
			{
				if (this.m_IsValidExtinct != true)
					throw new LtInvalidStateException("The Property Extinct is not valid. Set ExtinctValid = true");
				return this.m_Extinct;
			}
			set
			{
				this.m_IsValidExtinct = true;
				this.m_Extinct = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the Extinct element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidExtinct 
		{ 
			get { return this.m_IsValidExtinct; } 
			set 
			{ 
				if (value != this.m_IsValidExtinct)
				{
					this.m_Extinct = 0;
					this.m_IsValidExtinct = value;
				}
			} 
		}
		/// <summary>
		/// The Seeing element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Seeing", "", "IsValidSeeing", null, Conversions.ConversionType.Float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlFloat Seeing
		{
			get
			{
				if (this.m_IsValidSeeing != true)
					throw new LtInvalidStateException("The Property Seeing is not valid. Set SeeingValid = true");
				return this.m_Seeing;
			}
			set
			{
				this.m_IsValidSeeing = true;
				this.m_Seeing = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the Seeing element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidSeeing 
		{ 
			get { return this.m_IsValidSeeing; } 
			set 
			{ 
				if (value != this.m_IsValidSeeing)
				{
					this.m_Seeing = 0;
					this.m_IsValidSeeing = value;
				}
			} 
		}
		/// <summary>
		/// The Airmass element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Airmass", "", "IsValidAirmass", null, Conversions.ConversionType.Float, null, WhitespaceUtils.WhitespaceRule.Collapse, "1.0", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlFloat Airmass
		{
			get
			{
				if (this.m_IsValidAirmass != true)
					throw new LtInvalidStateException("The Property Airmass is not valid. Set AirmassValid = true");
				return this.m_Airmass;
			}
			set
			{
				CheckElementRestriction((int)0x0002, value);

				this.m_IsValidAirmass = true;
				this.m_Airmass = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the Airmass element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidAirmass 
		{ 
			get { return this.m_IsValidAirmass; } 
			set 
			{ 
				if (value != this.m_IsValidAirmass)
				{
					this.m_Airmass = 0;
					this.m_IsValidAirmass = value;
				}
			} 
		}
		/// <summary>
		/// The AirmassRange Element.
		/// </summary>
		[ElementInfoSeqClsOpt("AirmassRange", "", XmlObjectBase.XmlElementType.None, typeof(AirmassRange))]
		public AirmassRange AirmassRange
		{
			get
			{
				return this.m_AirmassRange;
			}
			set
			{
				if (value == null)
				{
					this.m_AirmassRange = null;
				}
				else
				{
					base.SetElementName(value, "AirmassRange");
					this.m_AirmassRange = value;
				}
			}		
		}
		
		/// <summary>
		/// The Horizon element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Horizon", "", "IsValidHorizon", null, Conversions.ConversionType.Float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlFloat Horizon
		{
			get
			{
				if (this.m_IsValidHorizon != true)
					throw new LtInvalidStateException("The Property Horizon is not valid. Set HorizonValid = true");
				return this.m_Horizon;
			}
			set
			{
				this.m_IsValidHorizon = true;
				this.m_Horizon = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the Horizon element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidHorizon 
		{ 
			get { return this.m_IsValidHorizon; } 
			set 
			{ 
				if (value != this.m_IsValidHorizon)
				{
					this.m_Horizon = 0;
					this.m_IsValidHorizon = value;
				}
			} 
		}
		/// <summary>
		/// The HourAngleRange Element.
		/// </summary>
		[ElementInfoSeqClsOpt("HourAngleRange", "", XmlObjectBase.XmlElementType.None, typeof(HourAngleRange))]
		public HourAngleRange HourAngleRange
		{
			get
			{
				return this.m_HourAngleRange;
			}
			set
			{
				if (value == null)
				{
					this.m_HourAngleRange = null;
				}
				else
				{
					base.SetElementName(value, "HourAngleRange");
					this.m_HourAngleRange = value;
				}
			}		
		}
		
		/// <summary>
		/// The SkyCondition Element.
		/// </summary>
		[ElementInfoSeqEnumOpt("SkyCondition", "", "IsValidSkyCondition", null, typeof(Enumerations), "Schedule_SkyConditionFromString", "Schedule_SkyConditionToString", null)]
		public Enumerations.Schedule_SkyCondition SkyCondition
		{
			get
			{
				if (this.m_IsValidSkyCondition != true)
					throw new LtInvalidStateException("The Property SkyCondition is not valid. Set SkyConditionValid = true");
				return this.m_SkyCondition;
			}
			set
			{
				this.m_SkyCondition = value;
				this.m_IsValidSkyCondition = true;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the SkyCondition element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidSkyCondition 
		{ 
			get { return this.m_IsValidSkyCondition; } 
			set 
			{ 
				if (value != this.m_IsValidSkyCondition)
				{
					this.m_SkyCondition = Enumerations.Schedule_SkyCondition.Excellent;
					this.m_IsValidSkyCondition = value;
				}
			} 
		}
		/// <summary>
		/// The Moon Element.
		/// </summary>
		[ElementInfoSeqClsOpt("Moon", "", XmlObjectBase.XmlElementType.None, typeof(Moon))]
		public Moon Moon
		{
			get
			{
				return this.m_Moon;
			}
			set
			{
				if (value == null)
				{
					this.m_Moon = null;
				}
				else
				{
					base.SetElementName(value, "Moon");
					this.m_Moon = value;
				}
			}		
		}
		
		/// <summary>
		/// The TimeRange Element.
		/// </summary>
		[ElementInfoSeqClsOpt("TimeRange", "", XmlObjectBase.XmlElementType.None, typeof(TimeRange))]
		public TimeRange TimeRange
		{
			get
			{
				return this.m_TimeRange;
			}
			set
			{
				if (value == null)
				{
					this.m_TimeRange = null;
				}
				else
				{
					base.SetElementName(value, "TimeRange");
					this.m_TimeRange = value;
				}
			}		
		}
		
		/// <summary>
		/// The Priority element.
		/// </summary>
		[ElementInfoSeqPrimOpt("Priority", "", "IsValidPriority", null, Conversions.ConversionType.Byte, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlByte Priority
		{
			get
			{
				if (this.m_IsValidPriority != true)
					throw new LtInvalidStateException("The Property Priority is not valid. Set PriorityValid = true");
				return this.m_Priority;
			}
			set
			{
				this.m_IsValidPriority = true;
				this.m_Priority = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets whether the Priority element is valid.  If set to true, it will be serialized.
		/// </summary>
		public XmlBoolean IsValidPriority 
		{ 
			get { return this.m_IsValidPriority; } 
			set 
			{ 
				if (value != this.m_IsValidPriority)
				{
					this.m_Priority = 0;
					this.m_IsValidPriority = value;
				}
			} 
		}
		/// <summary>
		/// Gets the target namespace for this class instance.  The target
		/// namespace is the complete namespace to which the class instance belongs.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "";
			}
		}
		
		#endregion
		
		#region Methods

		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion
	}
}
