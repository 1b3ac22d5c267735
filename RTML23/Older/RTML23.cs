/*
 * Holds one telescope target as typed objects that the XML runtime maps to and from elements and
 * attributes of the same names. Target keeps its optional timing, repeat, autofocus, ID,
 * description and position-angle values, each beside a validity flag, along with a mandatory Name,
 * one TargetType and a Picture collection. TargetType keeps at most one of Coordinates, Planet or
 * OrbitalElements. Every optional getter throws until its flag is set, and every setter sets the
 * flag, so reading an unset value is an error rather than a default. Each constructor runs Init,
 * which touches Registration so that the runtime licence and serialization settings are in place
 * before any object is built.
 */
namespace ALRINO.RTML23 {
	/// <summary>
	/// Models the three-way choice between Coordinates, Planet and OrbitalElements: at most one
	/// item is selected at a time, and ChoiceSelectedElement names it, or is an empty string when
	/// none is.
	/// </summary>
	[LiquidTechnologies.Runtime.Net20.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.Choice, LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.PseudoElement, "Target_Choice", "", false, false, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_none, null, false)]
	public class TargetType : XmlCommonBase {
		/// <summary>
		/// The Coordinates choice item; null whenever another item or nothing is selected.
		/// </summary>
		protected Coordinates m_Coordinates;
		/// <summary>
		/// True only while Planet is the selected item; the Planet getter throws when it is false.
		/// </summary>
		protected bool m_IsValidPlanet;
		protected string m_Planet;
		/// <summary>
		/// True only while OrbitalElements is the selected item; the OrbitalElements getter throws
		/// when it is false.
		/// </summary>
		protected bool m_IsValidOrbitalElements;
		protected string m_OrbitalElements;
		/// <summary>
		/// Name of the selected item ("Coordinates", "Planet" or "OrbitalElements"), or an empty
		/// string; written only by Init, ClearChoice and Clone.
		/// </summary>
		protected string _validElement;
		/// <param name="elementName">the element name override</param>
		public TargetType (string elementName) : base() {
			// Keeps the caller's element name so the same class can serialize under another tag;
			// Target passes "Target_Choice".
			_elementName = elementName;
			Init();
		}
		/// <summary>
		/// Default constructor.
		/// </summary>
		public TargetType () : base() {
			_elementName = "Target_Choice";
			Init();
		}
		/// <summary>
		/// Writing to Registration.iRegistrationIndicator forces Registration's static initializer
		/// to run before the write, so the licence is registered once per application domain before
		/// any object exists; the 0 stored afterwards is never read here.
		/// </summary>
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			m_Coordinates = null;
			m_Planet = "";
			m_IsValidPlanet = false;
			m_OrbitalElements = "";
			m_IsValidOrbitalElements = false;
			_validElement = "";
		}
		/// <summary>
		/// Deselects any currently selected Choice item and selects the item indicated.
		/// </summary>
		protected void ClearChoice (string selectedElement) {
			// Every choice setter calls this first, which keeps the items mutually exclusive. For
			// example, setting Planet after Coordinates nulls Coordinates and empties
			// OrbitalElements before Planet is stored. Passing an empty string leaves nothing
			// selected.
			m_Coordinates = null;
			m_Planet = "";
			m_IsValidPlanet = false;
			m_OrbitalElements = "";
			m_IsValidOrbitalElements = false;
			_validElement = selectedElement;
		}
		/// <summary>
		/// Creates a deep copy of this instance.
		/// </summary>
		public override object Clone() {
			// Coordinates is cloned so the copy can be edited without changing this instance;
			// strings are immutable, so sharing them cannot link the two. Copying _validElement
			// makes the copy report the same selection.
			TargetType copy = new TargetType(_elementName);
			copy.m_Coordinates = null;
			if (m_Coordinates != null) {
				copy.m_Coordinates = (Coordinates)m_Coordinates.Clone();
			}
			copy.m_Planet = m_Planet;
			copy.m_IsValidPlanet = m_IsValidPlanet;
			copy.m_OrbitalElements = m_OrbitalElements;
			copy.m_IsValidOrbitalElements = m_IsValidOrbitalElements;
			copy._validElement = _validElement;
			return copy;
		}
		protected override string TargetNamespace {
			get {
				return "";
			}
		}
		/// <summary>
		/// Property representing element Coordinates of choice Target_Choice as defined in schema.<br />
		/// It is valid if and only if holder is current selected Choice item.<br />
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoChoiceClsOptAttribute("Coordinates", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Element, typeof(Coordinates))]
		public Coordinates Coordinates {
			get {
				return this.m_Coordinates;
			}
			set {
				// All items are cleared first, and Coordinates is recorded as selected only for a
				// non-null value, so assigning null deselects everything and ChoiceSelectedElement
				// becomes empty.
				ClearChoice ((( value == null ) ? ( "" ) : ( "Coordinates" )));
				if (value == null) {
					m_Coordinates = null;
					return;
				}
				// Renames the supplied object's element to Coordinates, so it serializes under
				// that tag whatever name it was built with.
				SetElementName (value, "Coordinates");
				this.m_Coordinates = value;
			}
		}
		/// <summary>
		/// Property representing element Planet of choice Target_Choice as defined in schema.<br />
		/// It is valid if and only if holder is current selected Choice item.<br />
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoChoicePrimOptAttribute("Planet", "", "IsValidPlanet", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Planet {
			get {
				if (!this.m_IsValidPlanet) {
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException ("The Property Planet is not valid. Set PlanetValid = true");
				}
				return this.m_Planet;
			}
			set {
				// The value is processed by the Preserve whitespace rule named in the property's
				// attribute, then ClearChoice drops Coordinates and OrbitalElements before Planet
				// is stored.
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
				 ClearChoice ("Planet");
				this.m_IsValidPlanet = true;
				this.m_Planet = value;
			}
		}
		/// <summary>
		/// Only a change of state does anything. The Planet setter runs first with an empty string,
		/// which clears the other choice items; the flag then takes the requested value. For
		/// example, setting true while Coordinates is selected leaves Planet readable as "" and
		/// Coordinates null.
		/// </summary>
		public bool IsValidPlanet {
			get {
				return this.m_IsValidPlanet;
			}
			set {
				if (value != this.m_IsValidPlanet) {
					this.Planet = "";
					this.m_IsValidPlanet = value;
				}
			}
		}
		/// <summary>
		/// Property representing element OrbitalElements of choice Target_Choice as defined in schema.<br />
		/// It is valid if and only if holder is current selected Choice item.<br />
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoChoicePrimOptAttribute("OrbitalElements", "", "IsValidOrbitalElements", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string OrbitalElements {
			get {
				if (!this.m_IsValidOrbitalElements) {
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException ("The Property OrbitalElements is not valid. Set OrbitalElementsValid = true");
				}
				return this.m_OrbitalElements;
			}
			set {
				// Same order as Planet: whitespace handling, then ClearChoice drops Coordinates
				// and Planet, then the flag and value are stored.
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
				 ClearChoice ("OrbitalElements");
				this.m_IsValidOrbitalElements = true;
				this.m_OrbitalElements = value;
			}
		}
		/// <summary>
		/// Same pattern as IsValidPlanet: a change runs the OrbitalElements setter with "",
		/// clearing the other items, and then stores the requested flag.
		/// </summary>
		public bool IsValidOrbitalElements {
			get {
				return this.m_IsValidOrbitalElements;
			}
			set {
				if (value != this.m_IsValidOrbitalElements) {
					this.OrbitalElements = "";
					this.m_IsValidOrbitalElements = value;
				}
			}
		}
		/// <summary>
		/// Returns the name recorded by ClearChoice; check it before deciding which of the three
		/// items holds data.
		/// </summary>
		public string ChoiceSelectedElement {
			get {
				return this._validElement;
			}
		}
		public override string Namespace {
			get {
				return "";
			}
		}
		/// <summary>
		/// Returns the root object of the XML document this object is contained in.
		/// </summary>
		public override LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase() {
			return this;
		}
	}
	/// <summary>
	/// One target entry. Init leaves every optional flag false, Name empty, a fresh TargetType with
	/// nothing selected and an empty Picture collection.
	/// </summary>
	public class Target : XmlCommonBase {
		/// <summary>
		/// Each m_IsValid flag pairs with the value field after it; that value is readable only
		/// while its flag is true.
		/// </summary>
		protected bool m_IsValidTimefromprev;
		protected float m_Timefromprev;
		protected bool m_IsValidTolfromprev;
		protected float m_Tolfromprev;
		protected bool m_IsValidCount;
		protected uint m_Count;
		protected bool m_IsValidInterval;
		protected float m_Interval;
		protected bool m_IsValidTolerance;
		protected float m_Tolerance;
		protected bool m_IsValidAutofocus;
		protected bool m_Autofocus;
		protected bool m_IsValidID;
		protected string m_ID;
		/// <summary>
		/// Name has no flag: it is mandatory, always readable and starts as an empty string.
		/// </summary>
		protected string m_Name;
		protected bool m_IsValidDescription;
		protected string m_Description;
		/// <summary>
		/// Created by Init; the TargetType setter passes any new value through
		/// Throw_IfPropertyIsNull before storing it.
		/// </summary>
		protected TargetType m_TargetType;
		protected bool m_IsValidPositionAngle;
		protected double m_PositionAngle;
		/// <summary>
		/// Created once in Init and never replaced; Pictures exposes this same instance for
		/// in-place changes.
		/// </summary>
		protected XmlObjectCollection<Picture> m_Pictures;
		/// <param name="elementName">the element name override</param>
		public Target (string elementName) : base() {
			_elementName = elementName;
			Init();
		}
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Target () : base() {
			_elementName = "Target";
			Init();
		}
		/// <summary>
		/// Same Registration touch as TargetType.Init. Every value is zeroed and every flag
		/// cleared, so a reused instance starts over completely.
		/// </summary>
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			m_Timefromprev = ((float)(0L));
			m_IsValidTimefromprev = false;
			m_Tolfromprev = ((float)(0L));
			m_IsValidTolfromprev = false;
			m_Count = ((uint)(0L));
			m_IsValidCount = false;
			m_Interval = ((float)(0L));
			m_IsValidInterval = false;
			m_Tolerance = ((float)(0L));
			m_IsValidTolerance = false;
			m_Autofocus = false;
			m_IsValidAutofocus = false;
			m_ID = "";
			m_IsValidID = false;
			m_Name = "";
			m_Description = "";
			m_IsValidDescription = false;
			// Named "Target_Choice" to match the element name in the attribute on the TargetType
			// property.
			m_TargetType = new TargetType("Target_Choice");
			m_PositionAngle = ((double)(0L));
			m_IsValidPositionAngle = false;
			m_Pictures = new XmlObjectCollection<Picture>("Picture", "", 1, -1, false);
		}
		/// <summary>
		/// Creates a deep copy of this instance.
		/// </summary>
		public override object Clone() {
			// The new Target's Init has already made an empty TargetType and an empty Picture
			// collection. The choice is replaced by a deep clone, and each Picture is cloned into
			// the new collection, so editing a copied picture never changes the original.
			Target copy = new Target(_elementName);
			copy.m_Timefromprev = this.m_Timefromprev;
			copy.m_IsValidTimefromprev = this.m_IsValidTimefromprev;
			copy.m_Tolfromprev = this.m_Tolfromprev;
			copy.m_IsValidTolfromprev = this.m_IsValidTolfromprev;
			copy.m_Count = this.m_Count;
			copy.m_IsValidCount = this.m_IsValidCount;
			copy.m_Interval = this.m_Interval;
			copy.m_IsValidInterval = this.m_IsValidInterval;
			copy.m_Tolerance = this.m_Tolerance;
			copy.m_IsValidTolerance = this.m_IsValidTolerance;
			copy.m_Autofocus = this.m_Autofocus;
			copy.m_IsValidAutofocus = this.m_IsValidAutofocus;
			copy.m_ID = this.m_ID;
			copy.m_IsValidID = this.m_IsValidID;
			copy.m_Name = this.m_Name;
			copy.m_Description = this.m_Description;
			copy.m_IsValidDescription = this.m_IsValidDescription;
			// Init's fresh TargetType is discarded; if this instance's choice is null, the copy's
			// stays null too.
			copy.m_TargetType = null;
			if (m_TargetType != null) {
				copy.m_TargetType = (TargetType)m_TargetType.Clone();
			}
			copy.m_PositionAngle = this.m_PositionAngle;
			copy.m_IsValidPositionAngle = this.m_IsValidPositionAngle;
			foreach (Picture picture in m_Pictures) {
				copy.m_Pictures.Add((Picture)picture.Clone());
			}
			return copy;
		}
		protected override string TargetNamespace {
			get {
				return "";
			}
		}
		/// <summary>
		/// Property representing attribute timefromprev of type float
		/// as defined in schema.
		/// if retrieved the containing XmlObjectBase's IsValidTimefromprev property must return true
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("timefromprev", "", "IsValidTimefromprev", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_float, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "0.0", "", "", "", -1)]
		public float Timefromprev {
			get {
				if (!this.m_IsValidTimefromprev) {
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException ("The Property timefromprev is not valid. Set timefromprevValid = true");
				}
				return this.m_Timefromprev;
			}
			set {
				// The value goes through CheckAttributeRestriction with index 0 before anything is
				// stored, so if that call throws, neither the flag nor the old value changes.
				CheckAttributeRestriction(0, value);
				this.m_IsValidTimefromprev = true;
				this.m_Timefromprev = value;
			}
		}
		public bool IsValidTimefromprev {
			get {
				return this.m_IsValidTimefromprev;
			}
			set {
				// A change of state first stores 0 through the setter, so 0 must also pass the
				// restriction check; the flag then takes the requested value. For example, after
				// Timefromprev = 12.5, setting false leaves the field at 0 and the getter
				// throwing.
				if (value != this.m_IsValidTimefromprev) {
					this.Timefromprev = ((float)(0L));
					this.m_IsValidTimefromprev = value;
				}
			}
		}
		/// <summary>
		/// Property representing attribute tolfromprev of type float
		/// as defined in schema.
		/// if retrieved the containing XmlObjectBase's IsValidTolfromprev property must return true
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("tolfromprev", "", "IsValidTolfromprev", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_float, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "0.0", "", "", "", -1)]
		public float Tolfromprev {
			get {
				if (!this.m_IsValidTolfromprev) {
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException ("The Property tolfromprev is not valid. Set tolfromprevValid = true");
				}
				return this.m_Tolfromprev;
			}
			set {
				// Restriction index 1, checked before the flag and value are stored, as for
				// Timefromprev.
				CheckAttributeRestriction(1, value);
				this.m_IsValidTolfromprev = true;
				this.m_Tolfromprev = value;
			}
		}
		public bool IsValidTolfromprev {
			get {
				return this.m_IsValidTolfromprev;
			}
			set {
				if (value != this.m_IsValidTolfromprev) {
					// Resets through the setter, so 0 passes restriction index 1 before the flag
					// changes.
					this.Tolfromprev = ((float)(0L));
					this.m_IsValidTolfromprev = value;
				}
			}
		}
		/// <summary>
		/// Property representing attribute count of type uint
		/// as defined in schema.
		/// if retrieved the containing XmlObjectBase's IsValidCount property must return true
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("count", "", "IsValidCount", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_unsignedInt, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public uint Count {
			get {
				if (!this.m_IsValidCount) {
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException ("The Property count is not valid. Set countValid = true");
				}
				return this.m_Count;
			}
			set {
				// Unlike the float attributes, there is no restriction check: any uint, including
				// 0, is stored.
				this.m_IsValidCount = true;
				this.m_Count = value;
			}
		}
		public bool IsValidCount {
			get {
				return this.m_IsValidCount;
			}
			set {
				if (value != this.m_IsValidCount) {
					// Resets to 0 before storing the new flag, so re-enabling Count reads 0, not
					// the earlier value.
					this.Count = ((uint)(0L));
					this.m_IsValidCount = value;
				}
			}
		}
		/// <summary>
		/// Property representing attribute interval of type float
		/// as defined in schema.
		/// if retrieved the containing XmlObjectBase's IsValidInterval property must return true
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("interval", "", "IsValidInterval", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_float, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "0.0", "", "", "", -1)]
		public float Interval {
			get {
				if (!this.m_IsValidInterval) {
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException ("The Property interval is not valid. Set intervalValid = true");
				}
				return this.m_Interval;
			}
			set {
				// Restriction index 3, checked before the flag is set.
				CheckAttributeRestriction(3, value);
				this.m_IsValidInterval = true;
				this.m_Interval = value;
			}
		}
		public bool IsValidInterval {
			get {
				return this.m_IsValidInterval;
			}
			set {
				if (value != this.m_IsValidInterval) {
					this.Interval = ((float)(0L));
					this.m_IsValidInterval = value;
				}
			}
		}
		/// <summary>
		/// Property representing attribute tolerance of type float
		/// as defined in schema.
		/// if retrieved the containing XmlObjectBase's IsValidTolerance property must return true
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("tolerance", "", "IsValidTolerance", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_float, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "0.0", "", "", "", -1)]
		public float Tolerance {
			get {
				if (!this.m_IsValidTolerance) {
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException ("The Property tolerance is not valid. Set toleranceValid = true");
				}
				return this.m_Tolerance;
			}
			set {
				// Restriction index 4, checked before the flag is set.
				CheckAttributeRestriction(4, value);
				this.m_IsValidTolerance = true;
				this.m_Tolerance = value;
			}
		}
		public bool IsValidTolerance {
			get {
				return this.m_IsValidTolerance;
			}
			set {
				if (value != this.m_IsValidTolerance) {
					this.Tolerance = ((float)(0L));
					this.m_IsValidTolerance = value;
				}
			}
		}
		/// <summary>
		/// Property representing attribute autofocus of type bool
		/// as defined in schema.
		/// if retrieved the containing XmlObjectBase's IsValidAutofocus property must return true
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("autofocus", "", "IsValidAutofocus", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_boolean, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public bool Autofocus {
			get {
				if (!this.m_IsValidAutofocus) {
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException ("The Property autofocus is not valid. Set autofocusValid = true");
				}
				return this.m_Autofocus;
			}
			set {
				// No restriction check; either boolean value is stored and marked valid.
				this.m_IsValidAutofocus = true;
				this.m_Autofocus = value;
			}
		}
		public bool IsValidAutofocus {
			get {
				return this.m_IsValidAutofocus;
			}
			set {
				if (value != this.m_IsValidAutofocus) {
					// Resets to false, so re-enabling Autofocus reads false, not the earlier
					// value.
					this.Autofocus = false;
					this.m_IsValidAutofocus = value;
				}
			}
		}
		/// <summary>
		/// Property representing element ID as defined in schema.<br />
		/// It is valid if and only if IsValidID is true.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimOptAttribute("ID", "", "IsValidID", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string ID {
			get {
				if (!this.m_IsValidID) {
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException ("The Property ID is not valid. Set IDValid = true");
				}
				return this.m_ID;
			}
			set {
				// Whitespace handling only; any string is stored and marked valid.
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
				this.m_IsValidID = true;
				this.m_ID = value;
			}
		}
		public bool IsValidID {
			get {
				return this.m_IsValidID;
			}
			set {
				// Resets to an empty string, so re-enabling ID reads "", not the earlier value.
				if (value != this.m_IsValidID) {
					this.ID = "";
					this.m_IsValidID = value;
				}
			}
		}
		/// <summary>
		/// Property representing element Name as defined in schema.<br />
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimMndAttribute("Name", "", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Name {
			get {
				return this.m_Name;
			}
			set {
				// Whitespace handling only; there is no flag to set.
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
				this.m_Name = value;
			}
		}
		/// <summary>
		/// Property representing element Description as defined in schema.<br />
		/// It is valid if and only if IsValidDescription is true.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimOptAttribute("Description", "", "IsValidDescription", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Description {
			get {
				if (!this.m_IsValidDescription) {
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException ("The Property Description is not valid. Set DescriptionValid = true");
				}
				return this.m_Description;
			}
			set {
				// Whitespace handling, then the value is stored and marked valid.
				value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
				this.m_IsValidDescription = true;
				this.m_Description = value;
			}
		}
		public bool IsValidDescription {
			get {
				return this.m_IsValidDescription;
			}
			set {
				if (value != this.m_IsValidDescription) {
					// Resets to an empty string before the requested flag is stored.
					this.Description = "";
					this.m_IsValidDescription = value;
				}
			}
		}
		/// <summary>
		/// Property representing element Target_Choice as defined in schema.<br />
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsMndAttribute("Target_Choice", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.PseudoElement, typeof(TargetType), false)]
		public TargetType TargetType {
			get {
				return this.m_TargetType;
			}
			set {
				// To deselect the target, clear the items inside the existing choice rather than
				// assigning a new object here.
				Throw_IfPropertyIsNull(value, "TargetType");
				this.m_TargetType = value;
			}
		}
		/// <summary>
		/// Property representing element PositionAngle as defined in schema.<br />
		/// It is valid if and only if IsValidPositionAngle is true.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimOptAttribute("PositionAngle", "", "IsValidPositionAngle", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_double, null, 
LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "-180.0", "", "", "360.0", -1)]
		public double PositionAngle {
			get {
				if (!this.m_IsValidPositionAngle) {
					throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException ("The Property PositionAngle is not valid. Set PositionAngleValid = true");
				}
				return this.m_PositionAngle;
			}
			set {
				// Checked through CheckElementRestriction with index 4 before the flag is set; the
				// property's attribute lists -180.0 and 360.0 among its arguments.
				CheckElementRestriction(4, value);
				this.m_IsValidPositionAngle = true;
				this.m_PositionAngle = value;
			}
		}
		public bool IsValidPositionAngle {
			get {
				return this.m_IsValidPositionAngle;
			}
			set {
				if (value != this.m_IsValidPositionAngle) {
					// Resets through the setter, so 0.0 also passes the element restriction check
					// before the flag changes.
					this.PositionAngle = ((double)(0L));
					this.m_IsValidPositionAngle = value;
				}
			}
		}
		/// <summary>
		/// Property representing element Picture as defined in schema.<br />
		/// This property represents a collection of Picture.<br />
		/// Use the Add, Clear, IndexOf, Remove methods and the Count proprty
		/// to manipulate the collection.
		/// </summary>
		[LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsColAttribute("Picture", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<Picture> Pictures {
			// Read-only: the collection object is fixed, and callers change only its contents.
			get {
				return this.m_Pictures;
			}
		}
		public override string Namespace {
			get {
				return "";
			}
		}
		/// <summary>
		/// Returns the root object of the XML document this object is contained in.
		/// </summary>
		public override LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase() {
			return this;
		}
	}
}
namespace ALRINO.RTML23 {
	/// <summary>
	/// Performs one-time runtime setup through a static field initializer. Any code that touches
	/// iRegistrationIndicator, as both Init methods do, makes the setup run before that access.
	/// </summary>
	internal class Registration {
		private static int RegisterLicense() {
			// Registers licence details with the XML runtime for the RTML-2.3.xsd schema.
			LiquidTechnologies.Runtime.Net20.XmlObjectBase.Register("Example Licensee (1 * Standard License)", "RTML-2.3.xsd", "LICENSE_KEY_PLACEHOLDER");
			// Changes the shared default serialization context, so every object that uses
			// XmlSerializationContext.Default follows XSD schema rules, not only these classes.
			LiquidTechnologies.Runtime.Net20.XmlSerializationContext.Default.SchemaType = LiquidTechnologies.Runtime.Net20.SchemaType.XSD;
			// Adds the xs prefix for the XML Schema instance namespace to the default context.
			// Because the static initializer runs once per application domain, the alias is added
			// only once.
			LiquidTechnologies.Runtime.Net20.XmlSerializationContext.Default.NamespaceAliases.Add("xs","http://www.w3.org/2001/XMLSchema-instance");
			// Returns 1 only so the call can initialize an int field.
			return 1;
		}
		/// <summary>
		/// Set from RegisterLicense by the static initializer; both Init methods later overwrite it
		/// with 0, and nothing here reads it.
		/// </summary>
		public static int iRegistrationIndicator = RegisterLicense();
	}
}
