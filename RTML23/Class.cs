/*
 * Defines XML-bound data objects for an RTML 2.3 document: a Target with timing attributes,
 * descriptive elements, a one-of-three position choice and a list of pictures; a TimeRange of two
 * date-times; string mappings for two enumerations; and a one-time runtime registration. Each
 * class keeps its data in protected fields and carries metadata attributes that name its XML
 * attributes and elements for the XmlCommonBase runtime. Optional values pair a field with a
 * validity flag that getters check and setters raise. Every constructor calls Init, which first
 * touches Registration so registration runs before any field is set; Clone builds a fresh instance
 * and copies fields over, deep-copying child objects.
 */
using System;
using System.Collections;
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.RTML23
{
	using LiquidTechnologies.Runtime.Net35;  

	/// <summary>
	/// Element named Target. Most of its data is optional, so a caller must test the IsValid flag
	/// before reading a value or else handle LtInvalidStateException.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.SeqGroup, XmlObjectBase.XmlElementType.SeqCls, "Target", "",  true,  false,  false)]
	public class Target : XmlCommonBase
	{
		/// <summary>
		/// Each optional value has an m_IsValid flag next to it. While the flag is false, the
		/// stored value is a default (0, false or "") and the public getter throws instead of
		/// returning it.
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
		/// Name has no validity flag because it is a mandatory element, so it can always be read
		/// and starts as "".
		/// </summary>
		protected string m_Name; 
		protected bool m_IsValidDescription;
		protected string m_Description; 
		/// <summary>
		/// Holds the mandatory position choice. Init creates an empty one named Target_Choice, and
		/// the public setter rejects null.
		/// </summary>
		protected TargetType m_TargetType; 
		protected bool m_IsValidPositionAngle;
		protected double m_PositionAngle; 
		/// <summary>
		/// Child Picture objects. The collection is created once in Init and never replaced,
		/// because Pictures has no setter; callers add and remove items in place.
		/// </summary>
		protected XmlObjectCollection<Picture> m_Pictures;

		/// <summary>
		/// Built lazily by PicturesC and left null until that property is first read.
		/// </summary>
		protected ArrayList m_PicturesC;

		/// <summary>
		/// The default element name is Target; the other constructor lets the same type be written
		/// under another element name.
		/// </summary>
		public Target()
		{
			this._elementName = "Target";
			this.Init();
		}

		public Target(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		/// <summary>
		/// Resets every field to its empty state. Writing to Registration.iRegistrationIndicator
		/// forces the Registration type initializer to run, so the runtime is registered before the
		/// first object is set up; the value written is not read in these files.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

		    this.m_Timefromprev = (float)0;
		    this.m_IsValidTimefromprev = (bool)false;
		    this.m_Tolfromprev = (float)0;
		    this.m_IsValidTolfromprev = (bool)false;
		    this.m_Count = (uint)0;
		    this.m_IsValidCount = (bool)false;
		    this.m_Interval = (float)0;
		    this.m_IsValidInterval = (bool)false;
		    this.m_Tolerance = (float)0;
		    this.m_IsValidTolerance = (bool)false;
		    this.m_Autofocus = (bool)false;
		    this.m_IsValidAutofocus = (bool)false;
		    this.m_ID = (string)"";
		    this.m_IsValidID = (bool)false;
		    this.m_Name = (string)"";
		    this.m_Description = (string)"";
		    this.m_IsValidDescription = (bool)false;
		    this.m_TargetType = (TargetType)new TargetType("Target_Choice");
		    this.m_PositionAngle = (double)0;
		    this.m_IsValidPositionAngle = (bool)false;
		    this.m_Pictures = (XmlObjectCollection<Picture>)new XmlObjectCollection<Picture>("Picture", "", 1, -1, false);
		} 

		/// <summary>
		/// The new instance goes through the element-name constructor, so Init has already given it
		/// an empty Pictures collection and a TargetType before these copies replace them. Strings
		/// and numbers are copied by assignment, and each child object gets its own Clone.
		/// </summary>
		public override object Clone()
		{
			Target cloneInstance = new Target(this._elementName);
		    cloneInstance.m_Timefromprev = (float)this.m_Timefromprev;
		    cloneInstance.m_IsValidTimefromprev = (bool)this.m_IsValidTimefromprev;
		    cloneInstance.m_Tolfromprev = (float)this.m_Tolfromprev;
		    cloneInstance.m_IsValidTolfromprev = (bool)this.m_IsValidTolfromprev;
		    cloneInstance.m_Count = (uint)this.m_Count;
		    cloneInstance.m_IsValidCount = (bool)this.m_IsValidCount;
		    cloneInstance.m_Interval = (float)this.m_Interval;
		    cloneInstance.m_IsValidInterval = (bool)this.m_IsValidInterval;
		    cloneInstance.m_Tolerance = (float)this.m_Tolerance;
		    cloneInstance.m_IsValidTolerance = (bool)this.m_IsValidTolerance;
		    cloneInstance.m_Autofocus = (bool)this.m_Autofocus;
		    cloneInstance.m_IsValidAutofocus = (bool)this.m_IsValidAutofocus;
		    cloneInstance.m_ID = (string)this.m_ID;
		    cloneInstance.m_IsValidID = (bool)this.m_IsValidID;
		    cloneInstance.m_Name = (string)this.m_Name;
		    cloneInstance.m_Description = (string)this.m_Description;
		    cloneInstance.m_IsValidDescription = (bool)this.m_IsValidDescription;

		    // Checked for null although the setter forbids it, so that Clone still works if a
		    // subclass has cleared the protected field.
		    cloneInstance.m_TargetType = null;
		    if (this.m_TargetType != null)
		      cloneInstance.m_TargetType = (TargetType)this.m_TargetType.Clone();

		    cloneInstance.m_PositionAngle = (double)this.m_PositionAngle;
		    cloneInstance.m_IsValidPositionAngle = (bool)this.m_IsValidPositionAngle;

		    // Each Picture is cloned into the clone's own collection, so changing a picture on one
		    // Target does not affect the other. m_PicturesC is not copied, and the clone builds
		    // its own adapter on first use.
		    foreach (Picture x in this.m_Pictures)
		      cloneInstance.m_Pictures.Add((Picture)x.Clone());
		 
			return cloneInstance;

		} 

		/// <summary>
		/// An empty namespace here and in Namespace means these elements are written without a
		/// namespace.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Optional float attribute. The metadata lists "0.0" among its restriction values, and the
		/// runtime enforces the restriction through CheckAttributeRestriction.
		/// </summary>
		[AttributeInfoPrimitive("timefromprev", "", "IsValidTimefromprev", Conversions.ConversionType.FloatType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0.0", "", "", "", -1, -1, -1)]
		public float Timefromprev
		{
			get
			{
				if (!this.m_IsValidTimefromprev)
					throw new LtInvalidStateException("The Property timefromprev is not valid. Set timefromprevValid = true");
				return this.m_Timefromprev;
			}
			set
			{
				// The index passed to CheckAttributeRestriction follows the order in which the
				// attributes are declared (timefromprev 0, tolfromprev 1, count 2, interval 3,
				// tolerance 4). The check runs before the flag and value change, so if it throws,
				// the old state is kept.
				base.CheckAttributeRestriction(0, value);
				this.m_IsValidTimefromprev = true;
				this.m_Timefromprev = value;

			}
		}
		public bool IsValidTimefromprev
		{
			get
			{
				return this.m_IsValidTimefromprev;
			}
			// Only a real change does anything, and both directions reset the value to 0. For
			// example, after Timefromprev = 5, setting IsValidTimefromprev to false and then to
			// true makes the getter return 0, not 5. Setting the flag to the value it already has
			// leaves the stored number alone.
			set
			{
				if (value != this.m_IsValidTimefromprev)
				{
					this.m_Timefromprev = (float)0;
					this.m_IsValidTimefromprev = value;
				}
			}
		}

		[AttributeInfoPrimitive("tolfromprev", "", "IsValidTolfromprev", Conversions.ConversionType.FloatType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0.0", "", "", "", -1, -1, -1)]
		public float Tolfromprev
		{
			get
			{
				if (!this.m_IsValidTolfromprev)
					throw new LtInvalidStateException("The Property tolfromprev is not valid. Set tolfromprevValid = true");
				return this.m_Tolfromprev;
			}
			set
			{
				base.CheckAttributeRestriction(1, value);
				this.m_IsValidTolfromprev = true;
				this.m_Tolfromprev = value;

			}
		}
		public bool IsValidTolfromprev
		{
			get
			{
				return this.m_IsValidTolfromprev;
			}
			set
			{
				if (value != this.m_IsValidTolfromprev)
				{
					this.m_Tolfromprev = (float)0;
					this.m_IsValidTolfromprev = value;
				}
			}
		}

		/// <summary>
		/// Unlike the float attributes, count has no restriction check in its setter, so any uint
		/// is accepted as it is.
		/// </summary>
		[AttributeInfoPrimitive("count", "", "IsValidCount", Conversions.ConversionType.UnsignedIntType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public uint Count
		{
			get
			{
				if (!this.m_IsValidCount)
					throw new LtInvalidStateException("The Property count is not valid. Set countValid = true");
				return this.m_Count;
			}
			set
			{
				this.m_IsValidCount = true;
				this.m_Count = value;
 
			}
		}
		public bool IsValidCount
		{
			get
			{
				return this.m_IsValidCount;
			}
			set
			{
				if (value != this.m_IsValidCount)
				{
					this.m_Count = (uint)0;
					this.m_IsValidCount = value;
				}
			}
		}

		/// <summary>
		/// Index 3 rather than 2, because count sits in slot 2 of the attribute order even though
		/// it is never checked.
		/// </summary>
		[AttributeInfoPrimitive("interval", "", "IsValidInterval", Conversions.ConversionType.FloatType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0.0", "", "", "", -1, -1, -1)]
		public float Interval
		{
			get
			{
				if (!this.m_IsValidInterval)
					throw new LtInvalidStateException("The Property interval is not valid. Set intervalValid = true");
				return this.m_Interval;
			}
			set
			{
				base.CheckAttributeRestriction(3, value);
				this.m_IsValidInterval = true;
				this.m_Interval = value;

			}
		}
		public bool IsValidInterval
		{
			get
			{
				return this.m_IsValidInterval;
			}
			set
			{
				if (value != this.m_IsValidInterval)
				{
					this.m_Interval = (float)0;
					this.m_IsValidInterval = value;
				}
			}
		}

		[AttributeInfoPrimitive("tolerance", "", "IsValidTolerance", Conversions.ConversionType.FloatType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0.0", "", "", "", -1, -1, -1)]
		public float Tolerance
		{
			get
			{
				if (!this.m_IsValidTolerance)
					throw new LtInvalidStateException("The Property tolerance is not valid. Set toleranceValid = true");
				return this.m_Tolerance;
			}
			set
			{
				base.CheckAttributeRestriction(4, value);
				this.m_IsValidTolerance = true;
				this.m_Tolerance = value;

			}
		}
		public bool IsValidTolerance
		{
			get
			{
				return this.m_IsValidTolerance;
			}
			set
			{
				if (value != this.m_IsValidTolerance)
				{
					this.m_Tolerance = (float)0;
					this.m_IsValidTolerance = value;
				}
			}
		}

		/// <summary>
		/// A plain optional flag with no restriction check. After IsValidAutofocus is toggled, the
		/// stored value goes back to false.
		/// </summary>
		[AttributeInfoPrimitive("autofocus", "", "IsValidAutofocus", Conversions.ConversionType.BoolType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public bool Autofocus
		{
			get
			{
				if (!this.m_IsValidAutofocus)
					throw new LtInvalidStateException("The Property autofocus is not valid. Set autofocusValid = true");
				return this.m_Autofocus;
			}
			set
			{
				this.m_IsValidAutofocus = true;
				this.m_Autofocus = value;
 
			}
		}
		public bool IsValidAutofocus
		{
			get
			{
				return this.m_IsValidAutofocus;
			}
			set
			{
				if (value != this.m_IsValidAutofocus)
				{
					this.m_Autofocus = false;
					this.m_IsValidAutofocus = value;
				}
			}
		}

		/// <summary>
		/// Optional string element. The setter runs WhitespaceUtils.Preserve before storing and
		/// then marks ID as present, so assigning "" still counts as a present, empty element.
		/// </summary>
		[ElementInfoSeqPrimOpt("ID", "", "IsValidID", null, Conversions.ConversionType.StringType, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string ID
		{
			get
			{
				if (!this.m_IsValidID)
					throw new LtInvalidStateException("The Property ID is not valid. Set IDValid = true");
				return this.m_ID;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidID = true;
				this.m_ID = value;
 
			}
		}
		public bool IsValidID
		{
			get
			{
				return this.m_IsValidID;
			}
			set
			{
				if (value != this.m_IsValidID)
				{
					this.m_ID = "";
					this.m_IsValidID = value;
				}
			}
		}

		/// <summary>
		/// Mandatory element. The getter never throws, and the value defaults to "", so an unset
		/// Name reads as empty rather than as missing.
		/// </summary>
		[ElementInfoSeqPrimMnd("Name", "", null, Conversions.ConversionType.StringType, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.m_Name = value;

			}
		}

		/// <summary>
		/// Behaves like ID: Preserve is applied and the flag is set on every assignment. Turning
		/// IsValidDescription off discards the text.
		/// </summary>
		[ElementInfoSeqPrimOpt("Description", "", "IsValidDescription", null, Conversions.ConversionType.StringType, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string Description
		{
			get
			{
				if (!this.m_IsValidDescription)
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
		public bool IsValidDescription
		{
			get
			{
				return this.m_IsValidDescription;
			}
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
		/// Mandatory choice element. It can be replaced but never removed; passing null to the
		/// setter makes Throw_IfPropertyIsNull throw before the field changes.
		/// </summary>
		[ElementInfoSeqClsMnd("Target_Choice", "", XmlObjectBase.XmlElementType.ChoiceCls, typeof(TargetType), false)]
		public TargetType TargetType
		{
			get
			{
				return this.m_TargetType;
			}
			set
			{
				this.Throw_IfPropertyIsNull(value, "TargetType");
				this.m_TargetType = value;
 
			}
		}

		/// <summary>
		/// Optional double element. The metadata carries "-180.0" and "360.0" as restriction
		/// values, and the runtime applies them through CheckElementRestriction.
		/// </summary>
		[ElementInfoSeqPrimOpt("PositionAngle", "", "IsValidPositionAngle", null, Conversions.ConversionType.DoubleType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "-180.0", "", "", "360.0", -1, -1, -1)]
		public double PositionAngle
		{
			get
			{
				if (!this.m_IsValidPositionAngle)
					throw new LtInvalidStateException("The Property PositionAngle is not valid. Set PositionAngleValid = true");
				return this.m_PositionAngle;
			}
			set
			{
				// Index 4 follows the element order ID 0, Name 1, Description 2, TargetType 3,
				// PositionAngle 4. As with the attributes, a failed check leaves the old value and
				// flag untouched.
				base.CheckElementRestriction(4, value);
				this.m_IsValidPositionAngle = true;
				this.m_PositionAngle = value;

			}
		}
		public bool IsValidPositionAngle
		{
			get
			{
				return this.m_IsValidPositionAngle;
			}
			set
			{
				if (value != this.m_IsValidPositionAngle)
				{
					this.m_PositionAngle = (double)0;
					this.m_IsValidPositionAngle = value;
				}
			}
		}

		/// <summary>
		/// Read-only: the collection object stays the same for the life of the Target, and only its
		/// contents change.
		/// </summary>
		[ElementInfoSeqClsCol("Picture", "", XmlObjectBase.XmlElementType.SeqCls)]
		public XmlObjectCollection<Picture> Pictures
		{
			get
			{
				return this.m_Pictures;
			}
		}

		public override string Namespace
		{
			get
			{
				return "";
			}
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}

		/// <summary>
		/// Exposes Pictures as a non-generic ArrayList. ArrayList.Adapter wraps the collection
		/// instead of copying it, so adds and removes through PicturesC go straight into
		/// m_Pictures. The wrapper is created on first read and reused after that.
		/// </summary>
		public ArrayList PicturesC
		{
			get
			{
				if (this.m_PicturesC == null)
				{
					this.m_PicturesC = ArrayList.Adapter(this.m_Pictures);

				}
				return this.m_PicturesC;
			}
		}

	}

	/// <summary>
	/// Choice group: at most one of Coordinates, Planet or OrbitalElements is set, and
	/// _validElement records which one it is.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.FreeChoiceGroup, XmlObjectBase.XmlElementType.ChoiceCls, "Target_Choice", "",  false,  false,  false)]
	public class TargetType : XmlCommonBase
	{
		protected Coordinates m_Coordinates;
		protected bool m_IsValidPlanet;
		protected string m_Planet; 
		protected bool m_IsValidOrbitalElements;
		protected string m_OrbitalElements; 

		/// <summary>
		/// Name of the chosen element, or "" when none is chosen; ChoiceSelectedElement returns it.
		/// </summary>
		protected string _validElement;
		

		public TargetType()
		{
			this._elementName = "Target_Choice";
			this.Init();
		}

		public TargetType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

		    this.m_Coordinates = null;
		    this.m_Planet = (string)"";
		    this.m_IsValidPlanet = (bool)false;
		    this.m_OrbitalElements = (string)"";
		    this.m_IsValidOrbitalElements = (bool)false;
			this._validElement = "";
		} 

		/// <summary>
		/// Empties all three alternatives and records the new selection. Setters call it before
		/// storing their own value, so choosing one alternative drops the others. For example, with
		/// Coordinates set, assigning Planet leaves Coordinates null and ChoiceSelectedElement
		/// returning "Planet".
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
		    this.m_Coordinates = null;
            this.m_Planet = (string)"";
            this.m_IsValidPlanet = (bool)false;
            this.m_OrbitalElements = (string)"";
            this.m_IsValidOrbitalElements = (bool)false;
			this._validElement = selectedElement;
		} 

		/// <summary>
		/// Copies the selection marker along with the data, so the clone reports the same chosen
		/// element.
		/// </summary>
		public override object Clone()
		{
			TargetType cloneInstance = new TargetType(this._elementName);
		    cloneInstance.m_Coordinates = null;
		    if (this.m_Coordinates != null)
		      cloneInstance.m_Coordinates = (Coordinates)this.m_Coordinates.Clone();
		    cloneInstance.m_Planet = (string)this.m_Planet;
		    cloneInstance.m_IsValidPlanet = (bool)this.m_IsValidPlanet;
		    cloneInstance.m_OrbitalElements = (string)this.m_OrbitalElements;
		    cloneInstance.m_IsValidOrbitalElements = (bool)this.m_IsValidOrbitalElements;
			cloneInstance._validElement = this._validElement;
		 
			return cloneInstance;

		} 

		protected override string TargetNamespace
		{
			get
			{
				return "";
			}
		}

		 /// <summary>
		 /// Assigning null clears the whole choice, leaving ChoiceSelectedElement as "". Any other
		 /// value is renamed to the Coordinates element with SetElementName and then stored by
		 /// reference.
		 /// </summary>
		 [ElementInfoChoiceClsOpt("Coordinates", "", XmlObjectBase.XmlElementType.SeqCls, typeof(Coordinates))]
		public Coordinates Coordinates
		{
			get
			{
				return this.m_Coordinates;
			}
			set
			{ 
				ClearChoice((value == null ? "" : "Coordinates"));
                if (value == null)
                {
    		        this.m_Coordinates = null;
                    return;
                }
			    this.SetElementName(value, "Coordinates");
			    this.m_Coordinates = value;
			 
			}
		}

		[ElementInfoChoicePrimOpt("Planet", "", "IsValidPlanet", null, Conversions.ConversionType.StringType, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string Planet
		{
			get
			{
				if (!this.m_IsValidPlanet)
					throw new LtInvalidStateException("The Property Planet is not valid. Set PlanetValid = true");
				return this.m_Planet;
			}
			set
			{
				// Whitespace is handled before ClearChoice, so the choice is switched and the
				// value stored in one pass. Planet then becomes the selected element even if the
				// text is empty.
				value = WhitespaceUtils.Preserve(value);
				ClearChoice("Planet");
				this.m_IsValidPlanet = true;
				this.m_Planet = value;
 
			}
		}
		public bool IsValidPlanet
		{
			get
			{
				return this.m_IsValidPlanet;
			}
			set
			{
				if (value != this.m_IsValidPlanet)
				{
					this.m_Planet = "";
					this.m_IsValidPlanet = value;
				}
			}
		}

		[ElementInfoChoicePrimOpt("OrbitalElements", "", "IsValidOrbitalElements", null, Conversions.ConversionType.StringType, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public string OrbitalElements
		{
			get
			{
				if (!this.m_IsValidOrbitalElements)
					throw new LtInvalidStateException("The Property OrbitalElements is not valid. Set OrbitalElementsValid = true");
				return this.m_OrbitalElements;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				// Same pattern as Planet: any earlier Coordinates or Planet is dropped, and the
				// selection becomes OrbitalElements.
				ClearChoice("OrbitalElements");
				this.m_IsValidOrbitalElements = true;
				this.m_OrbitalElements = value;
 
			}
		}
		public bool IsValidOrbitalElements
		{
			get
			{
				return this.m_IsValidOrbitalElements;
			}
			set
			{
				if (value != this.m_IsValidOrbitalElements)
				{
					this.m_OrbitalElements = "";
					this.m_IsValidOrbitalElements = value;
				}
			}
		}

		public string ChoiceSelectedElement
		{
			get
			{
				return this._validElement;
			}
		}

		public override string Namespace
		{
			get
			{
				return "";
			}
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}

	}

	/// <summary>
	/// Element holding a pair of date-times. Both are mandatory and are created in Init, so they
	/// are never null.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.SeqGroup, XmlObjectBase.XmlElementType.SeqCls, "TimeRange", "",  true,  false,  false)]
	public class TimeRange : XmlCommonBase
	{
		protected XmlDateTime m_Earliest;
		protected XmlDateTime m_Latest;

		public TimeRange()
		{
			this._elementName = "TimeRange";
			this.Init();
		}

		public TimeRange(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

		    // Both are created as DateTime-typed values. The setters keep this type because they
		    // pass the existing Type back in.
		    this.m_Earliest = (XmlDateTime)new XmlDateTime(XmlDateTime.DateType.DateTime);
		    this.m_Latest = (XmlDateTime)new XmlDateTime(XmlDateTime.DateType.DateTime);
		} 

		/// <summary>
		/// Clones each XmlDateTime, so changing a date on the copy does not change the original.
		/// </summary>
		public override object Clone()
		{
			TimeRange cloneInstance = new TimeRange(this._elementName);
		    cloneInstance.m_Earliest = (XmlDateTime)this.m_Earliest.Clone();
		    cloneInstance.m_Latest = (XmlDateTime)this.m_Latest.Clone();
		 
			return cloneInstance;

		} 

		protected override string TargetNamespace
		{
			get
			{
				return "";
			}
		}

		[ElementInfoSeqPrimMnd("Earliest", "", null, Conversions.ConversionType.DateTimeType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public XmlDateTime Earliest
		{
			get
			{
				return this.m_Earliest;
			}
			// Copies the given value into the existing m_Earliest through SetDateTime instead of
			// storing the caller's object. References handed out earlier by the getter stay in
			// use, and the stored type stays DateTime.
			set
			{
				this.m_Earliest.SetDateTime(value, this.m_Earliest.Type);
			}
		}

		[ElementInfoSeqPrimMnd("Latest", "", null, Conversions.ConversionType.DateTimeType, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
		public XmlDateTime Latest
		{
			get
			{
				return this.m_Latest;
			}
			// Same copy-in behavior as Earliest, again keeping the DateTime type of the stored
			// object.
			set
			{
				this.m_Latest.SetDateTime(value, this.m_Latest.Type);
			}
		}

		public override string Namespace
		{
			get
			{
				return "";
			}
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}

	}

	/// <summary>
	/// Maps enum values to and from their schema strings. Every method throws
	/// LtInvalidValueException on a value or string it does not know.
	/// </summary>
	public class Enumerations
	{
		public enum RTML_Version
		{			
			V21,
			V22,
			V23,
		}

		public static string RTML_VersionToString(RTML_Version enumValue)
		{
		    switch (enumValue)
			{
			case RTML_Version.V21:
				return "2.1";
			case RTML_Version.V22:
				return "2.2";
			case RTML_Version.V23:
				return "2.3";
			default:
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.RTML_Version [" + enumValue.ToString() + "]");
			}
		}

		/// <summary>
		/// The input is whitespace-collapsed before matching, so " 2.3 " returns V23. The error
		/// message shows the original, uncollapsed text.
		/// </summary>
		public static RTML_Version RTML_VersionFromString(string enumValue)
		{
			switch (WhitespaceUtils.Collapse(enumValue))
			{
			case "2.1":
				return RTML_Version.V21;
			case "2.2":
				return RTML_Version.V22;
			case "2.3":
				return RTML_Version.V23;
			default:
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.RTML_Version [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Enum.GetValues returns the values in ascending order, so the list reads "2.1", "2.2",
		/// "2.3".
		/// </summary>
		public static System.Collections.Specialized.StringCollection RTML_VersionNames()
		{
			System.Collections.Specialized.StringCollection strings = new System.Collections.Specialized.StringCollection();
			foreach (RTML_Version eVal in Enum.GetValues(typeof(RTML_Version)))
			{
				strings.Add(RTML_VersionToString(eVal));
			}
			return strings;
		}
		public enum Schedule_SkyCondition
		{			
			Excellent,
			Good,
			Fair,
			Poor,
		}

		public static string Schedule_SkyConditionToString(Schedule_SkyCondition enumValue)
		{
		    switch (enumValue)
			{
			case Schedule_SkyCondition.Excellent:
				return "Excellent";
			case Schedule_SkyCondition.Good:
				return "Good";
			case Schedule_SkyCondition.Fair:
				return "Fair";
			case Schedule_SkyCondition.Poor:
				return "Poor";
			default:
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.Schedule_SkyCondition [" + enumValue.ToString() + "]");
			}
		}

		/// <summary>
		/// Matching is case-sensitive after whitespace is collapsed, so "good" throws while " Good
		/// " returns Good.
		/// </summary>
		public static Schedule_SkyCondition Schedule_SkyConditionFromString(string enumValue)
		{
			switch (WhitespaceUtils.Collapse(enumValue))
			{
			case "Excellent":
				return Schedule_SkyCondition.Excellent;
			case "Good":
				return Schedule_SkyCondition.Good;
			case "Fair":
				return Schedule_SkyCondition.Fair;
			case "Poor":
				return Schedule_SkyCondition.Poor;
			default:
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.RTML23.Enumerations.Schedule_SkyCondition [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Yields the four names in declared order, from Excellent to Poor.
		/// </summary>
		public static System.Collections.Specialized.StringCollection Schedule_SkyConditionNames()
		{
			System.Collections.Specialized.StringCollection strings = new System.Collections.Specialized.StringCollection();
			foreach (Schedule_SkyCondition eVal in Enum.GetValues(typeof(Schedule_SkyCondition)))
			{
				strings.Add(Schedule_SkyConditionToString(eVal));
			}
			return strings;
		}
	}

	/// <summary>
	/// Its static field initializer calls RegisterLicense, so registration runs once per
	/// application domain, the first time any Init touches this class.
	/// </summary>
	internal class Registration
	{
		public static int iRegistrationIndicator = RegisterLicense();

	    private static int RegisterLicense()
		{
			// Registers the runtime with a licensee name, schema file name and key. It runs before
			// any RTML object is populated.
			LiquidTechnologies.Runtime.Net35.XmlObjectBase.Register("Sample Licensee ", "RTML-2.3.xsd", "YOUR-LICENSE-KEY");
			// These settings change the shared default SerializationContext, so they affect every
			// serialization that uses the default context, not only these classes.
			SerializationContext.Default.SchemaType = SchemaType.XSD;


			// Binds the "xs" prefix in the default context's alias table. Returning 1 only gives
			// the static field a value.
			SerializationContext.Default.NamespaceAliases["xs"] = @"http://www.w3.org/2001/XMLSchema-instance";
			return 1;
		}
		
	}
}
