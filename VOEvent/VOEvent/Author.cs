/*
 * Holds the optional text children of a VOEvent Author element (title, short name, logo URL,
 * contact name, email, phone and contributor), each as a string paired with a validity flag. Both
 * constructors call Init, which empties every string and clears every flag, so a fresh object
 * reports no child as present. Setting a string property marks it present. Reading one whose flag
 * is clear throws LtInvalidStateException, and each IsValid property lets the flag be switched
 * directly. Clone builds a new instance through the same constructor path and then copies all
 * fourteen fields.
 */
using System;
using ALRINO.Scheduler.VOEventParser;
using LiquidTechnologies.Runtime.Net20;
namespace ALRINO.Scheduler.VOEvent {
    /// <summary>
    /// Name of the group publishing the event
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.All, XmlObjectBase.XmlElementType.Element, "Author", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, Conversions.ConversionType.type_none, null, false)]
    public class Author : XmlCommonBase
    {
        
        /// <summary>
        /// Each m_IsValid flag records whether its paired string holds a set value. Every getter
        /// below refuses to read the string while its flag is false.
        /// </summary>
        protected bool m_IsValidTitle;
        
        /// <summary>
        /// Each paired string is "" after Init and only carries meaning while its matching flag is
        /// true.
        /// </summary>
        protected string m_Title;

        protected bool m_IsValidShortName;
        
        protected string m_ShortName;
        
        protected bool m_IsValidLogoURL;
        
        protected string m_LogoURL;
        
        protected bool m_IsValidContactName;
        
        protected string m_ContactName;

        protected bool m_IsValidContactEmail;
        
        protected string m_ContactEmail;
        
        protected bool m_IsValidContactPhone;
        
        protected string m_ContactPhone;
        
        protected bool m_IsValidContributor;
        
        protected string m_Contributor;
        

        /// <summary>
        /// Constructor for Author
        /// </summary>
        public Author() {
            // _elementName is assigned before Init. Init leaves _elementName untouched and resets
            // only the data fields.
            _elementName = "Author";
            Init();
        }
        

        /// <summary>
        /// Alternative Constructor for Author allowing the element name to be specified
        /// </summary>
        public Author(string elementName) {
            // Lets the same data be written under a different element name. Clone uses this
            // constructor to carry the current name into the copy.
            _elementName = elementName;
            Init();
        }
        

        /// <summary>
        /// Initialises all the data members of Author
        /// </summary>
        protected override void Init() {
            // Init runs on every construction, including the one inside Clone, so creating any
            // Author sets this static indicator to 0.
            VOEventParser.Registration.iRegistrationIndicator = 0;
            // Every string is reset to "" and every flag to false, so no optional child counts as
            // present until a setter or a flag assignment marks it.
            m_Title = "";
            m_IsValidTitle = false;
            m_ShortName = "";
            m_IsValidShortName = false;
            m_LogoURL = "";
            m_IsValidLogoURL = false;
            m_ContactName = "";
            m_IsValidContactName = false;
            m_ContactEmail = "";
            m_IsValidContactEmail = false;
            m_ContactPhone = "";
            m_IsValidContactPhone = false;
            m_Contributor = "";
            m_IsValidContributor = false;
        }


        /// <summary>
        /// Creates a deep copy of objects of this type
        /// </summary>
        /// <returns>A copy of this instance of the Author object</returns>
        public override object Clone() {
            // The new object's constructor runs Init first and clears everything; the assignments
            // below then overwrite all fourteen fields. Any field left out here would come back
            // empty and invalid in the copy.
            Author newObject = new Author(_elementName);
            // Strings are immutable in .NET, so copying the references gives the copy values that
            // later changes to this instance cannot affect.
            newObject.m_Title = m_Title;
            newObject.m_IsValidTitle = m_IsValidTitle;
            newObject.m_ShortName = m_ShortName;
            newObject.m_IsValidShortName = m_IsValidShortName;
            newObject.m_LogoURL = m_LogoURL;
            newObject.m_IsValidLogoURL = m_IsValidLogoURL;
            newObject.m_ContactName = m_ContactName;
            newObject.m_IsValidContactName = m_IsValidContactName;
            newObject.m_ContactEmail = m_ContactEmail;
            newObject.m_IsValidContactEmail = m_IsValidContactEmail;
            newObject.m_ContactPhone = m_ContactPhone;
            newObject.m_IsValidContactPhone = m_IsValidContactPhone;
            newObject.m_Contributor = m_Contributor;
            newObject.m_IsValidContributor = m_IsValidContributor;
            return newObject;
        }
        

        /// <summary>
        /// Returns the target namespace for objects of the Author class.
        /// </summary>      
        protected override string TargetNamespace {
            get {
                // Same literal as the Namespace property and the namespace given in the class
                // attribute.
                return "http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }
        

        /// <summary>
        /// A human-readable title for the publishing group
        /// </summary>
        [ElementInfoAllPrimOpt("title", "", "IsValidTitle", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string Title {
            get {
                // Reading before a value is set, or after IsValidTitle was set to false, throws
                // instead of returning the "" left by Init. Callers treating the child as optional
                // should check IsValidTitle first.
                if ((m_IsValidTitle == false)) {
                    throw new LtInvalidStateException("The Property title is not valid. Set titleValid = true");
                }
                return m_Title;
            }
            set {
                // Whitespace is handled with the Preserve rule, the same rule named in the
                // property's attribute. Assigning any string, including "", marks the title as
                // present.
                value = WhitespaceUtils.Preserve(value);
                m_IsValidTitle = true;
                m_Title = value;
            }
        }


        public bool IsValidTitle {
            set {
                // Only a real change of state acts. The Title setter stores "" and sets the flag
                // true, then the flag is overwritten with the requested value. Example: false to
                // true leaves Title readable as ""; true to false discards the stored text;
                // assigning true when it is already true keeps the existing text.
                if ((value != m_IsValidTitle)) {
                    Title = "";
                    m_IsValidTitle = value;
                }
            }
            get {
                return m_IsValidTitle;
            }
        }
        

        /// <summary>
        /// A short name for the group, e.g., suitable for use in a menu item
        /// </summary>
        [ElementInfoAllPrimOpt("shortName", "", "IsValidShortName", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string ShortName {
            get {
                // Same guard as Title: this throws while m_IsValidShortName is false, which is the
                // state after Init.
                if ((m_IsValidShortName == false)) {
                    throw new LtInvalidStateException("The Property shortName is not valid. Set shortNameValid = true");
                }
                return m_ShortName;
            }
            set {
                // Assigning any string, "" included, flips the flag to true before storing the
                // value.
                value = WhitespaceUtils.Preserve(value);
                m_IsValidShortName = true;
                m_ShortName = value;
            }
        }


        public bool IsValidShortName {
            set {
                // Switching the flag either way first empties ShortName through its own setter.
                // Assigning the current flag value changes nothing.
                if ((value != m_IsValidShortName)) {
                    ShortName = "";
                    m_IsValidShortName = value;
                }
            }
            get {
                return m_IsValidShortName;
            }
        }
        

        /// <summary>
        /// A reference to an online image identifying the group (e.g., a logo of some sort)
        /// </summary>
        [ElementInfoAllPrimOpt("logoURL", "", "IsValidLogoURL", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string LogoURL {
            get {
                // Throws until LogoURL has been assigned or IsValidLogoURL set to true.
                if ((m_IsValidLogoURL == false)) {
                    throw new LtInvalidStateException("The Property logoURL is not valid. Set logoURLValid = true");
                }
                return m_LogoURL;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidLogoURL = true;
                m_LogoURL = value;
            }
        }


        public bool IsValidLogoURL {
            set {
                // A change of state always leaves m_LogoURL as "", so turning the flag back on
                // does not restore an earlier URL.
                if ((value != m_IsValidLogoURL)) {
                    LogoURL = "";
                    m_IsValidLogoURL = value;
                }
            }
            get {
                return m_IsValidLogoURL;
            }
        }
        

        /// <summary>
        /// The identity of the person managing the group
        /// </summary>
        [ElementInfoAllPrimOpt("contactName", "", "IsValidContactName", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string ContactName {
            get {
                // Throws while m_IsValidContactName is false, the state after construction or
                // Clone of an unset source.
                if ((m_IsValidContactName == false)) {
                    throw new LtInvalidStateException("The Property contactName is not valid. Set contactNameValid = true");
                }
                return m_ContactName;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidContactName = true;
                m_ContactName = value;
            }
        }


        public bool IsValidContactName {
            set {
                // As with the other flags, the setter call is what empties the value. The flag
                // assignment that follows decides whether the child counts as present.
                if ((value != m_IsValidContactName)) {
                    ContactName = "";
                    m_IsValidContactName = value;
                }
            }
            get {
                return m_IsValidContactName;
            }
        }
        

        /// <summary>
        /// Email address for contact person
        /// </summary>
        [ElementInfoAllPrimOpt("contactEmail", "", "IsValidContactEmail", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string ContactEmail {
            get {
                // Throws while m_IsValidContactEmail is false. The stored string is returned as
                // given, with no format check on the address.
                if ((m_IsValidContactEmail == false)) {
                    throw new LtInvalidStateException("The Property contactEmail is not valid. Set contactEmailValid = true");
                }
                return m_ContactEmail;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidContactEmail = true;
                m_ContactEmail = value;
            }
        }


        public bool IsValidContactEmail {
            set {
                // A true-to-false change discards the stored address; a false-to-true change
                // exposes "".
                if ((value != m_IsValidContactEmail)) {
                    ContactEmail = "";
                    m_IsValidContactEmail = value;
                }
            }
            get {
                return m_IsValidContactEmail;
            }
        }
        

        /// <summary>
        /// Phone number for contact person (may include country code)
        /// </summary>
        [ElementInfoAllPrimOpt("contactPhone", "", "IsValidContactPhone", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string ContactPhone {
            get {
                // Throws while m_IsValidContactPhone is false.
                if ((m_IsValidContactPhone == false)) {
                    throw new LtInvalidStateException("The Property contactPhone is not valid. Set contactPhoneValid = true");
                }
                return m_ContactPhone;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidContactPhone = true;
                m_ContactPhone = value;
            }
        }


        public bool IsValidContactPhone {
            set {
                // Same pattern as the other flags: it acts only when the requested value differs
                // from the current one.
                if ((value != m_IsValidContactPhone)) {
                    ContactPhone = "";
                    m_IsValidContactPhone = value;
                }
            }
            get {
                return m_IsValidContactPhone;
            }
        }
        

        /// <summary>
        /// Entity with which publishing group's association should be credited
        /// </summary>
        [ElementInfoAllPrimOpt("contributor", "", "IsValidContributor", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string Contributor {
            get {
                // Throws while m_IsValidContributor is false.
                if ((m_IsValidContributor == false)) {
                    throw new LtInvalidStateException("The Property contributor is not valid. Set contributorValid = true");
                }
                return m_Contributor;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidContributor = true;
                m_Contributor = value;
            }
        }


        public bool IsValidContributor {
            set {
                if ((value != m_IsValidContributor)) {
                    // Empties the contributor through its setter, which briefly sets the flag true
                    // before the next line stores the requested value.
                    Contributor = "";
                    m_IsValidContributor = value;
                }
            }
            get {
                return m_IsValidContributor;
            }
        }
        

        /// <summary>
        /// Returns the namespace for this element
        /// </summary>
        public override System.String Namespace {
            get {
                // Returns the same fixed namespace literal as TargetNamespace.
                return "http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }

        #region Implementation of abstract methods required for the XML Base class

        /// <summary>
        /// Returns this object as XmlObjectBase
        /// </summary>
        public override XmlObjectBase GetBase() {
            // Returns the instance itself, since Author derives from XmlObjectBase through
            // XmlCommonBase.
            return this;
        }

        #endregion

    }
    
    
}
