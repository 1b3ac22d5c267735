/*
 * Presents the receiver's settings as typed properties for a PropertyGrid, and each property reads
 * and writes through P with a section constant and a fixed key string. The constructor finds the
 * application folder from the entry assembly's location and builds P from the VOReceiver.exe.xml
 * path there. Only when that file is absent does it call SetDefaults, which pushes each
 * DefaultValueAttribute through its setter. PropertySorter orders the grid rows by PropertyOrder.
 * The nested converters give the enum properties closed drop-down lists and map the text
 * "required" to NaN, int.MaxValue or an empty string.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using ALRINO;
using ALRINO.Profile;
using System.IO;
using System.Reflection;
using System.Windows.Forms.Design;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// DefaultPropertyAttribute makes MaximumAge the row a PropertyGrid selects first when this
	/// object is shown.
	/// </summary>
	[TypeConverter(typeof(PropertySorter))]
	[DefaultProperty("MaximumAge")]
	public class RcvrConfig
	{
		private MainForm frmMain;
        /// <summary>
        /// Built once in the constructor from the configuration file path; every property getter
        /// and setter below goes through it, so it must exist before SetDefaults runs.
        /// </summary>
        private Xml P;
		/// <summary>
		/// Folder that holds the configuration file, without a trailing separator; it is empty
		/// until the constructor sets it and is exposed read-only as Path.
		/// </summary>
		private string m_AppPath = "";
		private string m_Sys32 = Environment.GetEnvironmentVariable("SystemRoot") + "\\system32";

		// These strings must EXACTLY match the names used in the VOReceiver.exe.xml for these parameters!

		private const string m_sectObs = "observability";
		/// <summary>
		/// Each section string is the first argument of every getter and setter in its grid
		/// category, so changing one makes those properties look under a different section and
		/// leaves values saved under the old name unread.
		/// </summary>
		private const string m_sectRcvr = "receiver";
		private const string m_sectFilter = "filter";
		private const string m_sectPatcher = "pre-patcher";
		private const string m_sectActEvt = "active events";
		private const string m_sectEmail = "email alerts";
		private const string m_sectTestGen = "test-messages";

		/// <summary>
		/// Derives the application folder from the entry assembly path, e.g.
		/// C:\Apps\VOReceiver\bin\Release\VOReceiver.exe gives C:\Apps, and C:\Apps\VOReceiver.exe,
		/// which lacks the bin segment, also gives C:\Apps.
		/// </summary>
		public RcvrConfig(MainForm frm)
		{
			frmMain = frm;
			m_AppPath = Assembly.GetEntryAssembly().Location;
			// LastIndexOf picks the rightmost match, so the cut happens at the deepest
			// \VOReceiver\bin\ segment; the comparison is case-sensitive.
			int index = m_AppPath.LastIndexOf("\\VOReceiver\\bin\\");
            // Fallback when the bin segment is absent: cut at the last separator, which removes
            // just the file name.
            if (index == -1) index = m_AppPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            
            // Removes everything from index onward, including the separator itself, so
            // Path.Combine below has to supply it again.
            m_AppPath = m_AppPath.Remove(index, m_AppPath.Length-index);

            string CfgFile = System.IO.Path.Combine(m_AppPath, "VOReceiver.exe.xml");
            // P is created before SetDefaults because SetDefaults writes through the property
            // setters, which all call P.
            if (!File.Exists(CfgFile))
            {
                P = new Xml(CfgFile);
                SetDefaults();
            }
            else
                P = new Xml(CfgFile);
		}

		/// <summary>
		/// Resets the settings by reflection: each public property carrying a DefaultValueAttribute
		/// has its setter invoked with that attribute's value, so a default is written under the
		/// same section and key as a user edit. Path has no such attribute and is skipped, which
		/// matters because it has no setter and SetValue on it would throw.
		/// </summary>
		public void SetDefaults()
		{
			PropertyInfo[] props = this.GetType().GetProperties();
			for(int i=0; i<props.Length; i++)
			{
				// Inherited attributes are not searched and only the first match is used;
				// DefaultValueAttribute cannot appear more than once on a property anyway.
				object[] attr = props[i].GetCustomAttributes(typeof(DefaultValueAttribute),false);
				if(attr.Length>0)
				{
					DefaultValueAttribute da = (DefaultValueAttribute)attr[0];
					// The boxed attribute value must match the property type, e.g.
					// DefaultValue(60) boxes an int for MaximumAge; a default of another type
					// would make SetValue throw ArgumentException.
					props[i].SetValue(this,da.Value,null);
				}
			}
		}

		// Properties:
		[Browsable(false)]
		public string Path { get { return m_AppPath; } }

		// Begin of Section Observability

		/// <summary>
		/// Maximum age (minutes) of message to accept - may be set to zero to accept any age of message.
		/// </summary>
		[Category("1. Observability")]
		[DisplayName("Maximum Age")]
		[Description("The VOEvent must be for a time within this value (minutes) of the current time (default = 60) if the filter designates it as a \"time critical\" type of event (with the standard DefaultEventFilter.js, Swift and INTEGRAL GRB events are time-critical). Ignored for non-time-critical events.")]
		[DefaultValue(60)]
		[PropertyOrder(12)]
		public int MaximumAge
		{
            // The fallback 60 repeats the DefaultValue; the grid compares the current value with
            // that attribute to decide bold display and Reset, so the two have to change together.
            get { return P.GetValue(m_sectObs, "maximum age", 60); }
            set { P.SetValue(m_sectObs, "maximum age", value); }
        }

		// Begin of Section Active Event Types

		[Category("2. Active Event Types")]
		[DisplayName("Filter Type Codes")]
		[Description("Comma-separated list of event type codes for the Filter, which uses these to determine which types of VOEvents will create observing requests. Codes are determined by the Filter. The standard filter DefaultEventFilter.js supports SWF (Swift GRB), TOC (CBAT Transient Object Confirmation Page), CRT (Caltech Real Time Transient Survey), and US1 (User 1, for Orbit Works Engineeting Tests)")]
		[DefaultValue("")]
		[PropertyOrder(20)]
		public string FilterTypeCodes
		{
            // Kept as one string; the comma-separated codes are not split or checked here.
            get { return P.GetValue(m_sectActEvt, "filter type codes", ""); }
            set { P.SetValue(m_sectActEvt, "filter type codes", value); }
		}

		// Begin of Section Receiver

		[Category("3. Receiver")]
		[DisplayName("IVO Identity")]
		[Description("Your GLOBALLY UNIQUE IVO identity: This is used in the connection maintenance messages of the receiver. IF YOU DON'T KNOW WHAT THIS IS, CHECK THE HELP FILE AND/OR CONTACT ORBIT WORKS FOR ASSISTANCE.")]
		[DefaultValue("com.alrino")]
		[PropertyOrder(50)]
		public string IvoIdentity
		{
            get { return P.GetValue(m_sectRcvr, "ivo identity", "com.alrino"); }
            set { P.SetValue(m_sectRcvr, "ivo identity", value); }
		}

		[Category("3. Receiver")]
		[DisplayName("Contact Email")]
		[Description("Not used for sending email messages! This email address appears only in the broker/receiving channel maintenance messages. The IVOA or Orbit Works may use this for technical or administrative communication.")]
		[DefaultValue("your@email.here")]
		[PropertyOrder(51)]
		public string ContactEmail
		{
            get { return P.GetValue(m_sectRcvr, "contact email", "your@email.here"); }
            set { P.SetValue(m_sectRcvr, "contact email", value); }
		}

		[Category("3. Receiver")]
		[DisplayName("Broker Address")]
		[Description("The host name or IP address of the VOEvent broker (default voevent.orbitworks.example).")]
		[DefaultValue("voevent.orbitworks.example")]
		[PropertyOrder(52)]
		public string BrokerAddress
		{
            get { return P.GetValue(m_sectRcvr, "broker address", "voevent.orbitworks.example"); }
            set { P.SetValue(m_sectRcvr, "broker address", value); }
		}

		[Category("3. Receiver")]
		[DisplayName("Broker Port")]
		[Description("The subscriber IP port number of the VOEvent broker (default 8099).")]
		[DefaultValue(8099)]
		[PropertyOrder(53)]
		public int BrokerPort
		{
            // Stored as an int with no range check here, so 0 or values above 65535 pass through
            // unchanged.
            get { return P.GetValue(m_sectRcvr, "broker port", 8099); }
            set { P.SetValue(m_sectRcvr, "broker port", value); }
		}

		[Category("3. Receiver")]
		[DisplayName("Log Level")]
		[Description("The logging level for the receiver (default Verbose)")]
		[DefaultValue(LogLevel.Verbose)]
		[PropertyOrder(54)]
		[TypeConverter(typeof(LogLevelConverter))]
 		public LogLevel LogLevel
		{
            // Read with the string fallback "1" and converted: a stored "2" yields Debug,
            // non-numeric text makes Convert.ToInt32 throw FormatException, and an integer outside
            // 0 to 2 becomes an unnamed LogLevel value without error.
            get { return (LogLevel)Convert.ToInt32(P.GetValue(m_sectRcvr, "log level", "1")); }
            // Stores the numeric value rather than the name, e.g. Verbose is saved as 1.
            set { P.SetValue(m_sectRcvr, "log level", (int)value); }
		}

		/// <summary>
		/// FolderNameEditor adds a browse button that opens a folder dialog; the chosen folder is
		/// saved as plain text, and an empty value is passed on as empty, unlike the pre-patcher
		/// fields.
		/// </summary>
		[Category("3. Receiver")]
		[DisplayName("Log Directory")]
		[Description("If not empty, specifies the directory under which the receiver's log files will be written. If empty (default) they go into My Documents\\ACP Astronomy\\VOEvent Receiver Logs. Useful for putting logs into web-visible location. \r\n\r\nREQUIRES RESTART OF THE RECEIVER.")]
		[PropertyOrder(55)]
		[DefaultValue("")]
		[Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
		public string LogDirectory
		{
            get { return P.GetValue(m_sectRcvr, "log directory", ""); }
            set { P.SetValue(m_sectRcvr, "log directory", value); }
		}

		[Category("3. Receiver")]
		[DisplayName("Check Digital Signatures")]
		[Description("If enabled, incoming messages with digital signatures will have their signatures checked. Lenient means signature validation failures are permitted, the message will still be processed. Strict means that messages with a signature that fails to validate will be discarded. NOTE: This requires additional (free) sofware to be installed and configured. See Scheduler help for details.")]
		[DefaultValue(MainForm.SignatureCheckMode.Disabled)]
		[PropertyOrder(56)]
		[TypeConverter(typeof(SignatureCheckModeConverter))]
		public MainForm.SignatureCheckMode SignatureCheckMode
		{
            // Uses the same integer scheme as LogLevel: the fallback "0" is converted and cast to
            // MainForm.SignatureCheckMode, and the setter stores the enum's numeric value.
            get { return (MainForm.SignatureCheckMode)Convert.ToInt32(P.GetValue(m_sectRcvr, "signature check mode", "0")); }
            set { P.SetValue(m_sectRcvr, "signature check mode", (int)value); }
		}

		// Begin Section Filter

		[Category("4. VOEvent Filter")]
		[DisplayName("Executable path")]
		[Description("Path and name of executable for event filter. This may be a specific executable or cscript.exe to use a script for the filter. Will look first in the Scheduler\\ReceiverData folder, then in the windows 'system32' folder (e.g., for cscript.exe)")]
		[DefaultValue("cscript.exe")]
		[PropertyOrder(60)]
		public string FilterExecutable
		{
            // The getter's fallback equals the DefaultValue, so an absent key and a Reset show the
            // same text.
            get { return P.GetValue(m_sectFilter, "executable path", "cscript.exe"); }
            set { P.SetValue(m_sectFilter, "executable path", value); }
		}

		[Category("4. VOEvent Filter")]
		[DisplayName("Command Line Arguments")]
		[Description("Arguments passed to the event filter program (default DefaultEventFilter.js, the standard VOEvent Receiver filter script). If using cscript.exe to run a script as the filter, include the script name as the first (or only) argument. Current directory is set to the Scheduler\\ReceiverData folder.")]
		[DefaultValue("DefaultEventFilter.js")]
		[PropertyOrder(62)]
		public string FilterArguments
		{
            get { return P.GetValue(m_sectFilter, "arguments", "DefaultEventFilter.js"); }
            // An empty entry is passed as null; the (object) cast makes the conditional's type
            // object instead of string.
            set { P.SetValue(m_sectFilter, "arguments", (value=="")?null:(object)value); }
		}

		// Begin Section Pre-Patcher

		[Category("5. VOEvent XML Pre-Patcher")]
		[DisplayName("Executable path")]
		[Description("Path and name of executable for XML pre-patcher (default cscript.exe for the default MessageArchiver.js script). This may be a specific executable or cscript.exe to use a script for the pre-patcher. Will look first in the Scheduler\\ReceiverData folder, then in the windows 'system32' folder (e.g., for cscript.exe)")]
		[DefaultValue("cscript.exe")]
		[PropertyOrder(70)]
		public string PatcherExecutable
		{
            // Like FilterArguments, both pre-patcher setters pass null for an empty entry, and
            // both getters fall back to an empty string.
            get { return P.GetValue(m_sectPatcher, "executable path", ""); }
            set { P.SetValue(m_sectPatcher, "executable path", (value == "") ? null : (object)value); }
		}

		[Category("5. VOEvent XML Pre-Patcher")]
		[DisplayName("Command Line Arguments")]
		[Description("Arguments passed to the event pre-patcher program (default MessageArchiver.js, which saves a copy of all incoming VOEvent messages). If using cscript.exe to run a script as the pre-patcher, include the script name as the first (or only) argument. Current directory is set to the Scheduler\\ReceiverData folder.")]
		[DefaultValue("MessageArchiver.js")]
		[PropertyOrder(72)]
		public string PatcherArguments
		{
            get { return P.GetValue(m_sectPatcher, "arguments", ""); }
            set { P.SetValue(m_sectPatcher, "arguments", (value == "") ? null : (object)value); }
		}

		// Begin Section Email Notifications

		[Category("6. Email Alerts")]
		[DisplayName("Send Email Alerts")]
		[Description("If set to True, an email will be sent for each observable VOEvent and for error conditions (default = false). Uses the email server configuration in the Scheduler, so it must be configured and tested.")]
		[DefaultValue(false)]
		[PropertyOrder(80)]
		public bool EnableEmailAlerts
		{
            // Boolean setting; the fallback false matches the DefaultValue.
            get { return P.GetValue(m_sectEmail, "enable emails", false); }
            set { P.SetValue(m_sectEmail, "enable emails", value); }
		}

		// Begin Section Test Message Generation

		[Category("7. Test Messages")]
		[DisplayName("Sign Outging Messages")]
		[Description("If True, generated test messages will be digitally signed with the key specified below. NOTE: This requires additional (free) sofware to be installed and configured. See Scheduler help for details.")]
		[DefaultValue(false)]
		[PropertyOrder(94)]
		public bool SignOutgoing
		{
            get { return P.GetValue(m_sectTestGen, "sign outgoing", false); }
            set { P.SetValue(m_sectTestGen, "sign outgoing", value); }
		}

		[Category("7. Test Messages")]
		[DisplayName("Signing Key")]
		[Description("The key ID of the key you want to use to sign test messages (an 8 digit hexadecimal code). NOTE: This key MUST have a name EXACTLY the same as your IVO Identity set above! See Scheduler Help for details.")]
		[DefaultValue("")]
		[PropertyOrder(95)]
		public string SigningKeyID
		{
            // Stored as typed; the eight-digit hexadecimal form the description asks for is not
            // checked here.
            get { return P.GetValue(m_sectTestGen, "signing key", ""); }
            set { P.SetValue(m_sectTestGen, "signing key", value); }
		}

		[Category("7. Test Messages")]
		[DisplayName("Key Passphrase")]
		[Description("The passphrase needed to access your VOEvent Author IVORN keypair, required to digitally sign test messages. See Scheduler Help for details.")]
		[DefaultValue("")]
		[PropertyOrder(96)]
		public string KeyPassphrase
		{
            get { return P.GetValue(m_sectTestGen, "key passphrase", ""); }
            set { P.SetValue(m_sectTestGen, "key passphrase", value); }
		}

		#region TypeConverters

		/// <summary>
		/// Gives LogLevel a closed drop-down list: the standard values are the three members,
		/// marked exclusive so the grid offers only those, and text converts to and from member
		/// names.
		/// </summary>
		internal class LogLevelConverter : StringConverter
		{
			/// <summary>
			/// Built once and shared by every converter instance; the array order is the order the
			/// list shows.
			/// </summary>
			private static TypeConverter.StandardValuesCollection logLevels = new TypeConverter.StandardValuesCollection(
				new LogLevel[] { LogLevel.Brief, LogLevel.Verbose, LogLevel.Debug } );

			/// <summary>
			/// Declaring string support lets the grid show the value as text; other targets go to
			/// the base StringConverter.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(string))
					return true;
				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				// Only LogLevel values become their member names, e.g. LogLevel.Debug becomes
				// "Debug"; anything else is passed to the base converter.
				if (destinationType == typeof(string) && value is LogLevel)
				{
					return ((LogLevel)value).ToString();
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				if (sourceType == typeof(string))
					return true;
				return base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				if (value is string)
				{
					// Enum.Parse is case-sensitive and also accepts numeric text, so "Verbose" and
					// "1" both give Verbose, while an unknown name throws ArgumentException.
					return Enum.Parse(typeof(LogLevel), (string)value);
				}
				return base.ConvertFrom(context, culture, value);
			}

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
			{
				// True restricts entry to the listed values, so the cell becomes a pick list with
				// no free typing.
				return true;
			}

			public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				return logLevels;
			}
		}

		/// <summary>
		/// Mirrors LogLevelConverter for MainForm.SignatureCheckMode: the list order follows the
		/// array below, and text round-trips through member names.
		/// </summary>
		internal class SignatureCheckModeConverter : StringConverter
		{
			private static TypeConverter.StandardValuesCollection signatureModes = new TypeConverter.StandardValuesCollection(
				new MainForm.SignatureCheckMode[] { MainForm.SignatureCheckMode.Disabled, MainForm.SignatureCheckMode.Lenient, MainForm.SignatureCheckMode.Strict } );

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(string))
					return true;
				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(string) && value is MainForm.SignatureCheckMode)
				{
					return ((MainForm.SignatureCheckMode)value).ToString();
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				if (sourceType == typeof(string))
					return true;
				return base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				if (value is string)
				{
					// Enum.Parse throws ArgumentException for a name that is not a
					// MainForm.SignatureCheckMode member.
					return Enum.Parse(typeof(MainForm.SignatureCheckMode), (string)value);
				}
				return base.ConvertFrom(context, culture, value);
			}

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
			{
				return true;
			}

			public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				return signatureModes;
			}
		}

		// custom "NoDefault" type converter, shows NaN (or int.MaxValue) as "required" and converts "required"
		// back to NaN (or int.MaxValue) for numeric types - use sparingly or you'll find it hard to reset to default!

		internal class NoDefaultNumericConverter : TypeConverter
		{
			/// <summary>
			/// Reports support for double, float and int targets; other types are left to the base
			/// converter.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
			{
				if (destinationType == typeof(double) || destinationType == typeof(float) || destinationType == typeof(int) )
				{
					return true;
				}
				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
			{
				// Turns a numeric value into display text and treats its sentinel as unset:
				// double.NaN, float.NaN and int.MaxValue show as "required", while e.g. 2.5 goes
				// through Convert.ToString, which formats with the current culture.
				if (destinationType == typeof(string))
				{
					if ( (value is double )) 
					{
						if (!double.IsNaN((double)value)) return Convert.ToString((double)value);
						else return "required";
					}
					else if ((value is float)) 
					{
						if (!float.IsNaN((float)value)) return Convert.ToString((float)value);
						else return "required";
					}
					else if ((value is int)) 
					{
						// Because int has no NaN, int.MaxValue serves as the unset marker, so a
						// real setting of that size would also show as "required".
						if ((int)value != int.MaxValue) return Convert.ToString((int)value);
						else return "required";
					}
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
			{
				if (sourceType == typeof(string))
				{
					return true;
				}
				return base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				if (value is string)
				{
					// Reads the target type from context.PropertyDescriptor, so the caller must
					// pass a context carrying a property descriptor, as the grid does; a null
					// context makes this line throw NullReferenceException.
					Type t = context.PropertyDescriptor.PropertyType;
					string s = (string)value;
					// Inverse of ConvertTo: for an int property "required" gives int.MaxValue and
					// "42" gives 42, text such as "abc" makes Convert throw FormatException, and
					// properties of other types fall through to the base.
					if (t.Equals(typeof(double)))
						return (s == "required") ? double.NaN : Convert.ToDouble(value);
					else if (t.Equals(typeof(float)))
						return (s == "required") ? float.NaN : Convert.ToSingle(value);
					else if (t.Equals(typeof(int)))
						return (s == "required") ? int.MaxValue : Convert.ToInt32(value);
				}
				return base.ConvertFrom(context, culture, value);
			}
		}

		/// <summary>
		/// String counterpart of the numeric converter: an empty string shows as "required", and
		/// typing "required" stores an empty string, so the literal word itself cannot be saved as
		/// a value.
		/// </summary>
		internal class NoDefaultStringConverter : TypeConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(string))
					return true;
				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(string) && value is string)
				{
					return ((string)value == "" ) ? "required" : ((string)value);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				if (sourceType == typeof(string))
					return true;
				return base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				if (value is string)
				{
					// Like the numeric converter, this needs a context with a PropertyDescriptor;
					// properties that are not strings fall through to the base converter.
					Type t = context.PropertyDescriptor.PropertyType;
					string s = (string)value;
					if (t.Equals(typeof(string)))
						return (s == "required") ? "" : (s);
				}
				return base.ConvertFrom(context, culture, value);
			}
		}


		#endregion
	}
}
