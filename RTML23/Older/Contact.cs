/*
 * Holds the request document's contact element: User and Email are required and default to empty
 * strings, while Organization is optional and guarded by a validity flag. Importer copies these
 * three values onto every project it creates.
 */
using LiquidTechnologies.Runtime.Net20;
using LiquidTechnologies.Runtime.Net20.Primitives;
using LiquidTechnologies.Runtime.Net20.Conversions;

namespace ALRINO.RTML23
{
	public class Contact : XmlCommonBase
	{
		protected string m_User;
		protected string m_Email;
		protected bool m_IsValidOrganization;
		protected string m_Organization;
		public Contact() { this._elementName = "Contact"; this.Init(); }
		public Contact(string elementName) { this._elementName = elementName; this.Init(); }
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_User = "";
			this.m_Email = "";
			this.m_Organization = "";
			this.m_IsValidOrganization = false;
		}
		public override object Clone()
		{
			Contact clone = new Contact(this._elementName);
			clone.m_User = this.m_User;
			clone.m_Email = this.m_Email;
			clone.m_Organization = this.m_Organization;
			clone.m_IsValidOrganization = this.m_IsValidOrganization;
			return clone;
		}
		protected override string TargetNamespace { get { return ""; } }
		/// <summary>
		/// Becomes a new project's ContactName; whitespace is kept as written.
		/// </summary>
		[ElementInfoSeqPrimMnd("User", "", null, ConversionType.StringConverter, null, WhitespaceUtils.WhitespaceRule.ePreserve, "", -1, -1, "", "", "", "", -1)]
		public string User
		{
			get { return this.m_User; }
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_User = value;
			}
		}
		[ElementInfoSeqPrimMnd("Email", "", null, ConversionType.StringConverter, null, WhitespaceUtils.WhitespaceRule.ePreserve, "", -1, -1, "", "", "", "", -1)]
		public string Email
		{
			get { return this.m_Email; }
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_Email = value;
			}
		}
		[ElementInfoSeqPrimOpt("Organization", "", "IsValidOrganization", null, ConversionType.StringConverter, null, WhitespaceUtils.WhitespaceRule.ePreserve, "", -1, -1, "", "", "", "", -1)]
		public string Organization
		{
			// Throws unless an organization was supplied, which is why Importer checks
			// IsValidOrganization before reading it.
			get
			{
				if(this.m_IsValidOrganization == false)
				{
					throw new LtInvalidStateException("The Property Organization is not valid. Set OrganizationValid = true");
				}
				return this.m_Organization;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidOrganization = true;
				this.m_Organization = value;
			}
		}
		public bool IsValidOrganization
		{
			get
			{
				return this.m_IsValidOrganization;
			}
			// Acts only on a change. Setting it true stores an empty organization as supplied;
			// setting it false clears the text and the flag.
			set
			{
				if(value != m_IsValidOrganization)
				{
					this.Organization = "";
					this.m_IsValidOrganization = value;
				}
			}
		}
		public override string Namespace { get { return ""; } }
		public override XmlObjectBase GetBase() { return this; }
	}
}
