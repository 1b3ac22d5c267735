/*
 * Holds the optional calibration flags of a request as boolean XML attributes, each paired with a
 * flag that records whether it was supplied. Reading a flag that was not supplied throws, so
 * callers such as Importer check IsValid first. Init resets every pair to false and unsupplied,
 * and Clone copies all of them, including the text content kept in PrimitiveValue.
 */
using LiquidTechnologies.Runtime.Net20;
using LiquidTechnologies.Runtime.Net20.Primitives;
using LiquidTechnologies.Runtime.Net20.Conversions;

namespace ALRINO.RTML23
{
	[XmlObjectInfo(XmlElementGroupType.eNone, XmlElementType.eNone, "Correction", "", true, false, ConversionType.StringConverter, null, false)]
	public class Correction : XmlCommonBase
	{
		/// <summary>
		/// Each value field has an IsValid partner; the value means something only while its
		/// partner is true.
		/// </summary>
		protected bool m_IsValidCrPix;
		protected bool m_CrPix;
		protected bool m_IsValidDark;
		protected bool m_Dark;
		protected bool m_IsValidDome;
		protected bool m_Dome;
		protected bool m_IsValidFixPix;
		protected bool m_FixPix;
		protected bool m_IsValidFlat;
		protected bool m_Flat;
		protected bool m_IsValidFringe;
		protected bool m_Fringe;
		protected bool m_IsValidZero;
		protected bool m_Zero;
		protected string _primitiveValue;
		public Correction() { this._elementName = "Correction"; this.Init(); }
		public Correction(string elementName) { this._elementName = elementName; this.Init(); }
		/// <summary>
		/// Runs from both constructors, so a new object starts with every flag unset and empty
		/// text.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_CrPix = false;
			this.m_IsValidCrPix = false;
			this.m_Dark = false;
			this.m_IsValidDark = false;
			this.m_Dome = false;
			this.m_IsValidDome = false;
			this.m_FixPix = false;
			this.m_IsValidFixPix = false;
			this.m_Flat = false;
			this.m_IsValidFlat = false;
			this.m_Fringe = false;
			this.m_IsValidFringe = false;
			this.m_Zero = false;
			this.m_IsValidZero = false;
			this._primitiveValue = "";
		}
		/// <summary>
		/// Copies each value and its validity flag separately, so unset flags stay unset in the
		/// copy.
		/// </summary>
		public override object Clone()
		{
			Correction clone = new Correction(this._elementName);
			clone.m_CrPix = this.m_CrPix;
			clone.m_IsValidCrPix = this.m_IsValidCrPix;
			clone.m_Dark = this.m_Dark;
			clone.m_IsValidDark = this.m_IsValidDark;
			clone.m_Dome = this.m_Dome;
			clone.m_IsValidDome = this.m_IsValidDome;
			clone.m_FixPix = this.m_FixPix;
			clone.m_IsValidFixPix = this.m_IsValidFixPix;
			clone.m_Flat = this.m_Flat;
			clone.m_IsValidFlat = this.m_IsValidFlat;
			clone.m_Fringe = this.m_Fringe;
			clone.m_IsValidFringe = this.m_IsValidFringe;
			clone.m_Zero = this.m_Zero;
			clone.m_IsValidZero = this.m_IsValidZero;
			clone._primitiveValue = this._primitiveValue;
			return clone;
		}
		protected override string TargetNamespace { get { return ""; } }
		/// <summary>
		/// Setting the property also marks it supplied. Reading it while it is unsupplied throws
		/// LtInvalidStateException instead of returning a default.
		/// </summary>
		[AttributeInfoPrimitive("crPix", "", "IsValidCrPix", ConversionType.BooleanConverter, null, WhitespaceUtils.WhitespaceRule.eCollapse, null, "", -1, -1, "", "", "", "", -1)]
		public bool CrPix
		{
			get
			{
				if(this.m_IsValidCrPix == false)
				{
					throw new LtInvalidStateException("The Property crPix is not valid. Set crPixValid = true");
				}
				return this.m_CrPix;
			}
			set
			{
				this.m_IsValidCrPix = true;
				this.m_CrPix = value;
			}
		}
		public bool IsValidCrPix
		{
			get
			{
				return this.m_IsValidCrPix;
			}
			// Only a real change does anything. Setting it true stores false as a supplied value.
			// Setting it false first writes false through the property, then clears the flag.
			set
			{
				if(value != m_IsValidCrPix)
				{
					this.CrPix = false;
					this.m_IsValidCrPix = value;
				}
			}
		}
		/// <summary>
		/// Copied by Importer into each image's Dark setting.
		/// </summary>
		[AttributeInfoPrimitive("dark", "", "IsValidDark", ConversionType.BooleanConverter, null, WhitespaceUtils.WhitespaceRule.eCollapse, null, "", -1, -1, "", "", "", "", -1)]
		public bool Dark
		{
			get
			{
				if(this.m_IsValidDark == false)
				{
					throw new LtInvalidStateException("The Property dark is not valid. Set darkValid = true");
				}
				return this.m_Dark;
			}
			set
			{
				this.m_IsValidDark = true;
				this.m_Dark = value;
			}
		}
		public bool IsValidDark
		{
			get
			{
				return this.m_IsValidDark;
			}
			set
			{
				if(value != m_IsValidDark)
				{
					this.Dark = false;
					this.m_IsValidDark = value;
				}
			}
		}
		[AttributeInfoPrimitive("dome", "", "IsValidDome", ConversionType.BooleanConverter, null, WhitespaceUtils.WhitespaceRule.eCollapse, null, "", -1, -1, "", "", "", "", -1)]
		public bool Dome
		{
			get
			{
				if(this.m_IsValidDome == false)
				{
					throw new LtInvalidStateException("The Property dome is not valid. Set domeValid = true");
				}
				return this.m_Dome;
			}
			set
			{
				this.m_IsValidDome = true;
				this.m_Dome = value;
			}
		}
		public bool IsValidDome
		{
			get
			{
				return this.m_IsValidDome;
			}
			set
			{
				if(value != m_IsValidDome)
				{
					this.Dome = false;
					this.m_IsValidDome = value;
				}
			}
		}
		/// <summary>
		/// Copied by Importer into each image's HotPix setting.
		/// </summary>
		[AttributeInfoPrimitive("fixPix", "", "IsValidFixPix", ConversionType.BooleanConverter, null, WhitespaceUtils.WhitespaceRule.eCollapse, null, "", -1, -1, "", "", "", "", -1)]
		public bool FixPix
		{
			get
			{
				if(this.m_IsValidFixPix == false)
				{
					throw new LtInvalidStateException("The Property fixPix is not valid. Set fixPixValid = true");
				}
				return this.m_FixPix;
			}
			set
			{
				this.m_IsValidFixPix = true;
				this.m_FixPix = value;
			}
		}
		public bool IsValidFixPix
		{
			get
			{
				return this.m_IsValidFixPix;
			}
			set
			{
				if(value != m_IsValidFixPix)
				{
					this.FixPix = false;
					this.m_IsValidFixPix = value;
				}
			}
		}
		[AttributeInfoPrimitive("flat", "", "IsValidFlat", ConversionType.BooleanConverter, null, WhitespaceUtils.WhitespaceRule.eCollapse, null, "", -1, -1, "", "", "", "", -1)]
		public bool Flat
		{
			get
			{
				if(this.m_IsValidFlat == false)
				{
					throw new LtInvalidStateException("The Property flat is not valid. Set flatValid = true");
				}
				return this.m_Flat;
			}
			set
			{
				this.m_IsValidFlat = true;
				this.m_Flat = value;
			}
		}
		public bool IsValidFlat
		{
			get
			{
				return this.m_IsValidFlat;
			}
			set
			{
				if(value != m_IsValidFlat)
				{
					this.Flat = false;
					this.m_IsValidFlat = value;
				}
			}
		}
		[AttributeInfoPrimitive("fringe", "", "IsValidFringe", ConversionType.BooleanConverter, null, WhitespaceUtils.WhitespaceRule.eCollapse, null, "", -1, -1, "", "", "", "", -1)]
		public bool Fringe
		{
			get
			{
				if(this.m_IsValidFringe == false)
				{
					throw new LtInvalidStateException("The Property fringe is not valid. Set fringeValid = true");
				}
				return this.m_Fringe;
			}
			set
			{
				this.m_IsValidFringe = true;
				this.m_Fringe = value;
			}
		}
		public bool IsValidFringe
		{
			get
			{
				return this.m_IsValidFringe;
			}
			set
			{
				if(value != m_IsValidFringe)
				{
					this.Fringe = false;
					this.m_IsValidFringe = value;
				}
			}
		}
		/// <summary>
		/// Copied by Importer into each image's Bias setting.
		/// </summary>
		[AttributeInfoPrimitive("zero", "", "IsValidZero", ConversionType.BooleanConverter, null, WhitespaceUtils.WhitespaceRule.eCollapse, null, "", -1, -1, "", "", "", "", -1)]
		public bool Zero
		{
			get
			{
				if(this.m_IsValidZero == false)
				{
					throw new LtInvalidStateException("The Property zero is not valid. Set zeroValid = true");
				}
				return this.m_Zero;
			}
			set
			{
				this.m_IsValidZero = true;
				this.m_Zero = value;
			}
		}
		public bool IsValidZero
		{
			get
			{
				return this.m_IsValidZero;
			}
			set
			{
				if(value != m_IsValidZero)
				{
					this.Zero = false;
					this.m_IsValidZero = value;
				}
			}
		}
		/// <summary>
		/// Collapses whitespace on assignment, so "  a   b " is stored as "a b".
		/// </summary>
		public string PrimitiveValue { get { return this._primitiveValue; } set { this._primitiveValue = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value); } }
		public override string Namespace { get { return ""; } }
		public override XmlObjectBase GetBase() { return this; }
	}
}
