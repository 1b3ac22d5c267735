/*
 * Defines two XML-bound classes in the VOEvent 1.1 namespace. Position3D is a three-part position
 * with optional attributes, up to three name elements, a required Value3 child and an optional
 * Error3Radius child. MJDTime is a set of attributes around a single double. Each optional item
 * pairs a value field with an m_IsValid flag: reading it while the flag is false throws
 * LtInvalidStateException, and writing it normalizes whitespace and raises the flag. Both
 * constructors store the element name and then call Init, which resets every field and writes 0 to
 * the static Registration.iRegistrationIndicator. Clone rebuilds an instance from the element
 * name, copies the fields and clones the child objects.
 */
namespace ALRINO.Scheduler.VOEvent {
    using ALRINO.Scheduler.W3C.Schema;
    using LiquidTechnologies.Runtime.Net20;
    
    
    /// <summary>
    /// Runtime metadata that maps this class to the Position3D element of the VOEvent 1.1
    /// namespace. The attributes on the properties below give the same runtime each item's XML
    /// name, its namespace, its whitespace rule and the IsValid property paired with it.
    /// </summary>
    [LiquidTechnologies.Runtime.Net20.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.ElementWithNamedProperties, LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.RegularElement, "Position3D", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.None, null, false)]
    public class Position3D : ALRINO.Scheduler.VOEventParser.XmlCommonBase {
        
        /// <summary>
        /// Every optional item below comes as a pair: an m_IsValid flag and the value itself. The
        /// flag is false until a value is set, and the value holds "" while the item is absent.
        /// Getters check the flag before they return the value.
        /// </summary>
        protected bool m_IsValidId = false;
        
        protected string m_Id = "";
        
        protected bool m_IsValidIdref = false;
        
        protected string m_Idref = "";
        
        protected bool m_IsValidUcd = false;
        
        protected string m_Ucd = "";
        
        /// <summary>
        /// The xlink type attribute is the only item whose flag starts true. It holds Simple, so
        /// Type can be read on a fresh object without setting it first.
        /// </summary>
        protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
        
        protected bool m_IsValidType = true;
        
        protected bool m_IsValidHref = false;
        
        protected string m_Href = "";
        
        protected bool m_IsValidID_type = false;
        
        protected string m_ID_type = "";
        
        protected bool m_IsValidIDREF_type = false;
        
        protected string m_IDREF_type = "";
        
        protected bool m_IsValidCoord_system_id = false;
        
        protected string m_Coord_system_id = "";
        
        protected bool m_IsValidFrame_id = false;
        
        protected string m_Frame_id = "";
        
        /// <summary>
        /// This field has no initializer here. Init gives it Deg but leaves m_IsValidUnit false, so
        /// the Unit getter still throws until a unit is assigned.
        /// </summary>
        protected ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes m_Unit;
        
        protected bool m_IsValidUnit = false;
        
        protected bool m_IsValidName1 = false;
        
        protected string m_Name1 = "";
        
        protected bool m_IsValidName2 = false;
        
        protected string m_Name2 = "";
        
        protected bool m_IsValidName3 = false;
        
        protected string m_Name3 = "";
        
        /// <summary>
        /// Value3 is the one required child. Init always replaces this default with a new Value3
        /// named "Value3", so a freshly built Position3D never holds null here.
        /// </summary>
        protected Value3 m_Value3 = default(Value3);
        
        /// <summary>
        /// Optional child: null means the element is absent, and Init leaves it in that state.
        /// </summary>
        protected Double1 m_Error3Radius = default(Double1);
        
        
        /// <summary>
        /// Uses the schema name Position3D. The other constructor lets the caller pick the element
        /// name, which Clone uses to keep the name of the object being copied.
        /// </summary>
        public Position3D() {
            this._elementName = "Position3D";
            this.Init();
        }
        
        public Position3D(string elementName) {
            this._elementName = elementName;
            this.Init();
        }
        
        /// <summary>
        /// Resets every field to its starting state. The result matches the field initializers,
        /// except that Unit becomes Deg and Value3 becomes a fresh child. Both constructors call
        /// this before any property can be read.
        /// </summary>
        protected override void Init() {
            // Writes 0 to a static field on every construction, so code that reads it sees the
            // value left by the most recently built object of either class here.
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
            this.m_Id = "";
            this.m_IsValidId = false;
            this.m_Idref = "";
            this.m_IsValidIdref = false;
            this.m_Ucd = "";
            this.m_IsValidUcd = false;
            this.m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
            this.m_IsValidType = true;
            this.m_Href = "";
            this.m_IsValidHref = false;
            this.m_ID_type = "";
            this.m_IsValidID_type = false;
            this.m_IDREF_type = "";
            this.m_IsValidIDREF_type = false;
            this.m_Coord_system_id = "";
            this.m_IsValidCoord_system_id = false;
            this.m_Frame_id = "";
            this.m_IsValidFrame_id = false;
            this.m_Unit = ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes.Deg;
            this.m_IsValidUnit = false;
            this.m_Name1 = "";
            this.m_IsValidName1 = false;
            this.m_Name2 = "";
            this.m_IsValidName2 = false;
            this.m_Name3 = "";
            this.m_IsValidName3 = false;
            // The child gets the fixed element name "Value3", not the parent's name, so it always
            // serializes under its own slot.
            this.m_Value3 = new ALRINO.Scheduler.VOEvent.Value3("Value3");
            // Error3Radius starts absent; it is only set through its property.
            this.m_Error3Radius = ((ALRINO.Scheduler.VOEvent.Double1)(null));
        }
        
        /// <summary>
        /// Returns a deep copy. Strings, enums and flags are copied by assignment, so the clone
        /// reports the same present and absent items. Each child gets its own copy from that
        /// child's Clone, so changing the clone's children does not touch the original's.
        /// </summary>
        public override object Clone() {
            Position3D temp = new Position3D(this._elementName);
            temp.m_Id = this.m_Id;
            temp.m_IsValidId = this.m_IsValidId;
            temp.m_Idref = this.m_Idref;
            temp.m_IsValidIdref = this.m_IsValidIdref;
            temp.m_Ucd = this.m_Ucd;
            temp.m_IsValidUcd = this.m_IsValidUcd;
            temp.m_Type = this.m_Type;
            temp.m_IsValidType = this.m_IsValidType;
            temp.m_Href = this.m_Href;
            temp.m_IsValidHref = this.m_IsValidHref;
            temp.m_ID_type = this.m_ID_type;
            temp.m_IsValidID_type = this.m_IsValidID_type;
            temp.m_IDREF_type = this.m_IDREF_type;
            temp.m_IsValidIDREF_type = this.m_IsValidIDREF_type;
            temp.m_Coord_system_id = this.m_Coord_system_id;
            temp.m_IsValidCoord_system_id = this.m_IsValidCoord_system_id;
            temp.m_Frame_id = this.m_Frame_id;
            temp.m_IsValidFrame_id = this.m_IsValidFrame_id;
            temp.m_Unit = this.m_Unit;
            temp.m_IsValidUnit = this.m_IsValidUnit;
            temp.m_Name1 = this.m_Name1;
            temp.m_IsValidName1 = this.m_IsValidName1;
            temp.m_Name2 = this.m_Name2;
            temp.m_IsValidName2 = this.m_IsValidName2;
            temp.m_Name3 = this.m_Name3;
            temp.m_IsValidName3 = this.m_IsValidName3;
            // The constructor above already gave temp a fresh Value3. That child is dropped here
            // and replaced by a clone of this object's Value3, or left null if this object's
            // Value3 is null.
            temp.m_Value3 = null;
            if ((this.m_Value3 != null)) {
                temp.m_Value3 = ((ALRINO.Scheduler.VOEvent.Value3)(this.m_Value3.Clone()));
            }
            // Error3Radius stays null on the copy when it is absent on the original.
            temp.m_Error3Radius = null;
            if ((this.m_Error3Radius != null)) {
                temp.m_Error3Radius = ((ALRINO.Scheduler.VOEvent.Double1)(this.m_Error3Radius.Clone()));
            }
            return temp;
        }
        
        /// <summary>
        /// Returns the VOEvent 1.1 namespace URI, the same string as the public Namespace property
        /// further down.
        /// </summary>
        protected override string TargetNamespace {
            get {
                return "http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }
        
        /// <summary>
        /// Maps to the unprefixed id attribute with the collapse whitespace rule, which matches the
        /// Collapse call in the setter.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("id", "", "IsValidId", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Id {
            get {
                // Reading an absent attribute throws instead of returning "". Callers must test
                // IsValidId first or handle LtInvalidStateException.
                if ((this.m_IsValidId == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property id is not valid. Set idValid = true");
                }
                return this.m_Id;
            }
            set {
                // Collapse applies the collapse rule: " a\t\tb " is stored as "a b". Assigning any
                // string, including "", marks the attribute as present.
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
                this.m_IsValidId = true;
                this.m_Id = value;
            }
        }
        
        /// <summary>
        /// Changing the flag also resets the value. Going from false to true leaves Id as "" and
        /// present. Going from true to false wipes the old value to "" and marks it absent. Setting
        /// the flag to its current value does nothing.
        /// </summary>
        public bool IsValidId {
            get {
                return this.m_IsValidId;
            }
            set {
                // The Id setter first raises the flag while storing "", and the next line then
                // overwrites the flag with the requested value. Without that second line, a
                // request for false would leave the attribute marked present.
                if ((value != this.m_IsValidId)) {
                    this.Id = "";
                    this.m_IsValidId = value;
                }
            }
        }
        
        /// <summary>
        /// The idref attribute follows the same flag pattern as id and is also collapsed.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("idref", "", "IsValidIdref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Idref {
            get {
                if ((this.m_IsValidIdref == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
                }
                return this.m_Idref;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
                this.m_IsValidIdref = true;
                this.m_Idref = value;
            }
        }
        
        public bool IsValidIdref {
            get {
                return this.m_IsValidIdref;
            }
            set {
                if ((value != this.m_IsValidIdref)) {
                    // As with Id, the value is wiped to "" before the flag takes the requested
                    // value.
                    this.Idref = "";
                    this.m_IsValidIdref = value;
                }
            }
        }
        
        /// <summary>
        /// ucd uses the preserve rule, so the setter keeps spaces, tabs and line breaks exactly as
        /// given, unlike id and idref.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("ucd", "", "IsValidUcd", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string Ucd {
            get {
                if ((this.m_IsValidUcd == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
                }
                return this.m_Ucd;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
                this.m_IsValidUcd = true;
                this.m_Ucd = value;
            }
        }
        
        public bool IsValidUcd {
            get {
                return this.m_IsValidUcd;
            }
            set {
                if ((value != this.m_IsValidUcd)) {
                    // Turning the flag on or off always leaves Ucd as "".
                    this.Ucd = "";
                    this.m_IsValidUcd = value;
                }
            }
        }
        
        /// <summary>
        /// Enum attribute in the xlink namespace. Its metadata names TypeFromString and
        /// TypeToString as the text conversions and "simple" as the default text.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute("type", "http://www.w3.org/1999/xlink", "IsValidType", typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", "simple")]
        public ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type {
            get {
                if ((this.m_IsValidType == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property type is not valid. Set typeValid = true");
                }
                return this.m_Type;
            }
            // An enum needs no whitespace step; assigning any member marks the attribute as
            // present.
            set {
                this.m_Type = value;
                this.m_IsValidType = true;
            }
        }
        
        public bool IsValidType {
            get {
                return this.m_IsValidType;
            }
            set {
                // The flag starts true, so setting IsValidType to false resets Type to Simple and
                // marks it absent. Setting it back to true gives Simple, not the earlier value.
                if ((value != this.m_IsValidType)) {
                    this.Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
                    this.m_IsValidType = value;
                }
            }
        }
        
        /// <summary>
        /// href is the second attribute in the xlink namespace. Its text is collapsed like id's, so
        /// line breaks inside a link become single spaces.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("href", "http://www.w3.org/1999/xlink", "IsValidHref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Href {
            get {
                if ((this.m_IsValidHref == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
                }
                return this.m_Href;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
                this.m_IsValidHref = true;
                this.m_Href = value;
            }
        }
        
        public bool IsValidHref {
            get {
                return this.m_IsValidHref;
            }
            set {
                if ((value != this.m_IsValidHref)) {
                    // The same reset-then-flag order as IsValidId applies here.
                    this.Href = "";
                    this.m_IsValidHref = value;
                }
            }
        }
        
        /// <summary>
        /// The ID_type attribute, and IDREF_type below, use the preserve rule, so their text is
        /// stored exactly as assigned.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("ID_type", "", "IsValidID_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string ID_type {
            get {
                if ((this.m_IsValidID_type == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
                }
                return this.m_ID_type;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
                this.m_IsValidID_type = true;
                this.m_ID_type = value;
            }
        }
        
        public bool IsValidID_type {
            get {
                return this.m_IsValidID_type;
            }
            set {
                if ((value != this.m_IsValidID_type)) {
                    this.ID_type = "";
                    this.m_IsValidID_type = value;
                }
            }
        }
        
        /// <summary>
        /// Same pattern as ID_type for the IDREF_type attribute.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("IDREF_type", "", "IsValidIDREF_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string IDREF_type {
            get {
                if ((this.m_IsValidIDREF_type == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
                }
                return this.m_IDREF_type;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
                this.m_IsValidIDREF_type = true;
                this.m_IDREF_type = value;
            }
        }
        
        public bool IsValidIDREF_type {
            get {
                return this.m_IsValidIDREF_type;
            }
            set {
                if ((value != this.m_IsValidIDREF_type)) {
                    this.IDREF_type = "";
                    this.m_IsValidIDREF_type = value;
                }
            }
        }
        
        /// <summary>
        /// coord_system_id keeps its text unchanged under the preserve rule.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("coord_system_id", "", "IsValidCoord_system_id", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string Coord_system_id {
            get {
                if ((this.m_IsValidCoord_system_id == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property coord_system_id is not valid. Set coord_system_idValid = true");
                }
                return this.m_Coord_system_id;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
                this.m_IsValidCoord_system_id = true;
                this.m_Coord_system_id = value;
            }
        }
        
        public bool IsValidCoord_system_id {
            get {
                return this.m_IsValidCoord_system_id;
            }
            set {
                if ((value != this.m_IsValidCoord_system_id)) {
                    this.Coord_system_id = "";
                    this.m_IsValidCoord_system_id = value;
                }
            }
        }
        
        /// <summary>
        /// frame_id is collapsed, unlike coord_system_id, so surrounding spaces are trimmed before
        /// it is stored.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("frame_id", "", "IsValidFrame_id", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Frame_id {
            get {
                if ((this.m_IsValidFrame_id == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property frame_id is not valid. Set frame_idValid = true");
                }
                return this.m_Frame_id;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
                this.m_IsValidFrame_id = true;
                this.m_Frame_id = value;
            }
        }
        
        public bool IsValidFrame_id {
            get {
                return this.m_IsValidFrame_id;
            }
            set {
                if ((value != this.m_IsValidFrame_id)) {
                    this.Frame_id = "";
                    this.m_IsValidFrame_id = value;
                }
            }
        }
        
        /// <summary>
        /// The unit attribute has no default text in its metadata (the final null), unlike type.
        /// Its conversions are named PosUnitTypesFromString and PosUnitTypesToString.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute("unit", "", "IsValidUnit", typeof(ALRINO.Scheduler.VOEvent.Enumerations), "PosUnitTypesFromString", "PosUnitTypesToString", null)]
        public ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes Unit {
            get {
                if ((this.m_IsValidUnit == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
                }
                return this.m_Unit;
            }
            set {
                // Storing any enum member marks the unit as present; no range check is made on the
                // value.
                this.m_Unit = value;
                this.m_IsValidUnit = true;
            }
        }
        
        public bool IsValidUnit {
            get {
                return this.m_IsValidUnit;
            }
            set {
                if ((value != this.m_IsValidUnit)) {
                    // Turning the flag on or off resets Unit to Deg. A later IsValidUnit = true
                    // therefore yields Deg, not the unit held before.
                    this.Unit = ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes.Deg;
                    this.m_IsValidUnit = value;
                }
            }
        }
        
        /// <summary>
        /// Name1, Name2 and Name3 are optional text child elements in this element's sequence. Each
        /// uses the preserve rule and the same flag pattern as the attributes.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimOptAttribute("Name1", "", "IsValidName1", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.preserve, "", -1, -1, "", "", "", "", -1)]
        public string Name1 {
            get {
                if ((this.m_IsValidName1 == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property Name1 is not valid. Set Name1Valid = true");
                }
                return this.m_Name1;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
                this.m_IsValidName1 = true;
                this.m_Name1 = value;
            }
        }
        
        public bool IsValidName1 {
            get {
                return this.m_IsValidName1;
            }
            set {
                if ((value != this.m_IsValidName1)) {
                    // Turning the flag on or off leaves Name1 as "".
                    this.Name1 = "";
                    this.m_IsValidName1 = value;
                }
            }
        }
        
        /// <summary>
        /// Second optional name element; it has the same preserve rule and flag pattern as Name1.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimOptAttribute("Name2", "", "IsValidName2", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.preserve, "", -1, -1, "", "", "", "", -1)]
        public string Name2 {
            get {
                if ((this.m_IsValidName2 == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property Name2 is not valid. Set Name2Valid = true");
                }
                return this.m_Name2;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
                this.m_IsValidName2 = true;
                this.m_Name2 = value;
            }
        }
        
        public bool IsValidName2 {
            get {
                return this.m_IsValidName2;
            }
            set {
                if ((value != this.m_IsValidName2)) {
                    this.Name2 = "";
                    this.m_IsValidName2 = value;
                }
            }
        }
        
        /// <summary>
        /// Third optional name element; it has the same preserve rule and flag pattern as Name1.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.ElementInfoSeqPrimOptAttribute("Name3", "", "IsValidName3", null, LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.preserve, "", -1, -1, "", "", "", "", -1)]
        public string Name3 {
            get {
                if ((this.m_IsValidName3 == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property Name3 is not valid. Set Name3Valid = true");
                }
                return this.m_Name3;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
                this.m_IsValidName3 = true;
                this.m_Name3 = value;
            }
        }
        
        public bool IsValidName3 {
            get {
                return this.m_IsValidName3;
            }
            set {
                if ((value != this.m_IsValidName3)) {
                    this.Name3 = "";
                    this.m_IsValidName3 = value;
                }
            }
        }
        
        /// <summary>
        /// Required class-typed child in the sequence; the trailing true in its metadata marks it
        /// as mandatory.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsMndAttribute("Value3", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.RegularElement, typeof(ALRINO.Scheduler.VOEvent.Value3), true)]
        public ALRINO.Scheduler.VOEvent.Value3 Value3 {
            // Never throws, unlike the flagged getters. Presence is shown by the reference itself.
            get {
                return this.m_Value3;
            }
            set {
                // The base helper refuses null, which keeps the rule that Value3 is always set.
                base.Throw_IfPropertyIsNull(value, "Value3");
                if ((value != null)) {
                    // SetElementName is given "Value3", so a child built under another element
                    // name is stored under this slot's name.
                    base.SetElementName(value, "Value3");
                }
                this.m_Value3 = value;
            }
        }
        
        /// <summary>
        /// Optional class-typed child; unlike Value3, it accepts null.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsOptAttribute("Error3Radius", "", LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.RegularElement, typeof(ALRINO.Scheduler.VOEvent.Double1))]
        public ALRINO.Scheduler.VOEvent.Double1 Error3Radius {
            get {
                return this.m_Error3Radius;
            }
            set {
                // Null removes the element and returns before SetElementName, so that call only
                // ever receives a real object.
                if ((value == null)) {
                    this.m_Error3Radius = ((ALRINO.Scheduler.VOEvent.Double1)(null));
                    return;
                }
                base.SetElementName(value, "Error3Radius");
                this.m_Error3Radius = value;
            }
        }
        
        /// <summary>
        /// Public counterpart of TargetNamespace, returning the same URI.
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }
        
        /// <summary>
        /// Returns the object itself as its XmlObjectBase.
        /// </summary>
        public override LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase() {
            return this;
        }
    }

    /// <summary>
    /// Carries the same seven attribute pairs as Position3D, from id through IDREF_type, with the
    /// same flag and whitespace rules. It also holds one double that has no flag.
    /// </summary>
    public class MJDTime : ALRINO.Scheduler.VOEventParser.XmlCommonBase {
        
        protected bool m_IsValidId = false;
        
        protected string m_Id = "";
        
        protected bool m_IsValidIdref = false;
        
        protected string m_Idref = "";
        
        protected bool m_IsValidUcd = false;
        
        protected string m_Ucd = "";
        
        protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
        
        protected bool m_IsValidType = true;
        
        protected bool m_IsValidHref = false;
        
        protected string m_Href = "";
        
        protected bool m_IsValidID_type = false;
        
        protected string m_ID_type = "";
        
        protected bool m_IsValidIDREF_type = false;
        
        protected string m_IDREF_type = "";
        
        /// <summary>
        /// The double value has no validity flag, so it can always be read and reads 0 until it is
        /// set.
        /// </summary>
        protected double _primitiveValue = 0;

        /// <summary>
        /// Uses the element name MJDTime; the second constructor takes any name, which Clone uses
        /// to preserve it.
        /// </summary>
        public MJDTime() {
            this._elementName = "MJDTime";
            this.Init();
        }

        public MJDTime(string elementName) { 
            this._elementName = elementName;
            this.Init();
        }

        /// <summary>
        /// Leaves every attribute absent except type, which is present as Simple, and sets the
        /// value to 0. Both constructors call it.
        /// </summary>
        protected override void Init() {
            // The same static write as in Position3D.Init, made on every construction.
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;
            this.m_Id = "";
            this.m_IsValidId = false;
            this.m_Idref = "";
            this.m_IsValidIdref = false;
            this.m_Ucd = "";
            this.m_IsValidUcd = false;
            this.m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
            this.m_IsValidType = true;
            this.m_Href = "";
            this.m_IsValidHref = false;
            this.m_ID_type = "";
            this.m_IsValidID_type = false;
            this.m_IDREF_type = "";
            this.m_IsValidIDREF_type = false;
            this._primitiveValue = 0;
        }

        /// <summary>
        /// Every field here is a string, enum, bool or double, so plain assignment gives a full
        /// copy with no child objects to clone.
        /// </summary>
        public override object Clone() {
            MJDTime temp = new MJDTime(this._elementName);
            temp.m_Id = this.m_Id;
            temp.m_IsValidId = this.m_IsValidId;
            temp.m_Idref = this.m_Idref;
            temp.m_IsValidIdref = this.m_IsValidIdref;
            temp.m_Ucd = this.m_Ucd;
            temp.m_IsValidUcd = this.m_IsValidUcd;
            temp.m_Type = this.m_Type;
            temp.m_IsValidType = this.m_IsValidType;
            temp.m_Href = this.m_Href;
            temp.m_IsValidHref = this.m_IsValidHref;
            temp.m_ID_type = this.m_ID_type;
            temp.m_IsValidID_type = this.m_IsValidID_type;
            temp.m_IDREF_type = this.m_IDREF_type;
            temp.m_IsValidIDREF_type = this.m_IsValidIDREF_type;
            // The double is copied by value, so later changes to either object's PrimitiveValue do
            // not affect the other.
            temp._primitiveValue = this._primitiveValue;
            return temp;
        }

        protected override string TargetNamespace {
            get {
                return "http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }
        
        /// <summary>
        /// The id attribute is collapsed, exactly as on Position3D.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("id", "", "IsValidId", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Id {
            get {
                // Throws until id is assigned or IsValidId is set to true.
                if ((this.m_IsValidId == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property id is not valid. Set idValid = true");
                }
                return this.m_Id;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
                this.m_IsValidId = true;
                this.m_Id = value;
            }
        }
        
        public bool IsValidId {
            get {
                return this.m_IsValidId;
            }
            set {
                // The setter call raises the flag with "" before the requested value replaces it,
                // so turning the flag off always clears the old text.
                if ((value != this.m_IsValidId)) {
                    this.Id = "";
                    this.m_IsValidId = value;
                }
            }
        }
        
        /// <summary>
        /// The idref attribute is collapsed, with the same flag rules as id.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("idref", "", "IsValidIdref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Idref {
            get {
                if ((this.m_IsValidIdref == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
                }
                return this.m_Idref;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
                this.m_IsValidIdref = true;
                this.m_Idref = value;
            }
        }
        
        public bool IsValidIdref {
            get {
                return this.m_IsValidIdref;
            }
            set {
                if ((value != this.m_IsValidIdref)) {
                    this.Idref = "";
                    this.m_IsValidIdref = value;
                }
            }
        }
        
        /// <summary>
        /// The ucd attribute is preserved, keeping its whitespace as given.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("ucd", "", "IsValidUcd", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string Ucd {
            get {
                if ((this.m_IsValidUcd == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
                }
                return this.m_Ucd;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
                this.m_IsValidUcd = true;
                this.m_Ucd = value;
            }
        }
        
        public bool IsValidUcd {
            get {
                return this.m_IsValidUcd;
            }
            set {
                if ((value != this.m_IsValidUcd)) {
                    this.Ucd = "";
                    this.m_IsValidUcd = value;
                }
            }
        }
        
        /// <summary>
        /// The xlink type attribute starts present as Simple, so it can be read without being set.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute("type", "http://www.w3.org/1999/xlink", "IsValidType", typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", "simple")]
        public ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type {
            get {
                if ((this.m_IsValidType == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property type is not valid. Set typeValid = true");
                }
                return this.m_Type;
            }
            set {
                this.m_Type = value;
                this.m_IsValidType = true;
            }
        }
        
        public bool IsValidType {
            get {
                return this.m_IsValidType;
            }
            set {
                // Turning the flag off resets Type to Simple; turning it back on does not restore
                // the earlier value.
                if ((value != this.m_IsValidType)) {
                    this.Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
                    this.m_IsValidType = value;
                }
            }
        }
        
        /// <summary>
        /// The xlink href attribute is collapsed before it is stored.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("href", "http://www.w3.org/1999/xlink", "IsValidHref", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Href {
            get {
                if ((this.m_IsValidHref == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
                }
                return this.m_Href;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Collapse(value);
                this.m_IsValidHref = true;
                this.m_Href = value;
            }
        }
        
        public bool IsValidHref {
            get {
                return this.m_IsValidHref;
            }
            set {
                if ((value != this.m_IsValidHref)) {
                    this.Href = "";
                    this.m_IsValidHref = value;
                }
            }
        }
        
        /// <summary>
        /// The ID_type attribute is preserved unchanged.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("ID_type", "", "IsValidID_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string ID_type {
            get {
                if ((this.m_IsValidID_type == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
                }
                return this.m_ID_type;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
                this.m_IsValidID_type = true;
                this.m_ID_type = value;
            }
        }
        
        public bool IsValidID_type {
            get {
                return this.m_IsValidID_type;
            }
            set {
                if ((value != this.m_IsValidID_type)) {
                    this.ID_type = "";
                    this.m_IsValidID_type = value;
                }
            }
        }
        
        /// <summary>
        /// The IDREF_type attribute is preserved unchanged.
        /// </summary>
        [LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("IDREF_type", "", "IsValidIDREF_type", LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.NotConverted, null, LiquidTechnologies.Runtime.Net20.WhitespaceUtils.WhitespaceRule.preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string IDREF_type {
            get {
                if ((this.m_IsValidIDREF_type == false)) {
                    throw new LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
                }
                return this.m_IDREF_type;
            }
            set {
                value = LiquidTechnologies.Runtime.Net20.WhitespaceUtils.Preserve(value);
                this.m_IsValidIDREF_type = true;
                this.m_IDREF_type = value;
            }
        }
        
        public bool IsValidIDREF_type {
            get {
                return this.m_IsValidIDREF_type;
            }
            set {
                if ((value != this.m_IsValidIDREF_type)) {
                    this.IDREF_type = "";
                    this.m_IsValidIDREF_type = value;
                }
            }
        }
        
        /// <summary>
        /// Plain get and set with no whitespace step or range check; any double, including
        /// negatives or NaN, is stored as given.
        /// </summary>
        public double PrimitiveValue {
            get {
                return this._primitiveValue;
            }
            set {
                this._primitiveValue = value;
            }
        }
        
        /// <summary>
        /// Public namespace URI, the same string TargetNamespace returns above.
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }
        
        /// <summary>
        /// Returns the object itself as its XmlObjectBase, as Position3D does.
        /// </summary>
        public override LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase() {
            return this;
        }
    }
}
