/*
 * Maps two VOEvent v1.1 XML elements onto objects. Value2 carries two Double1 children, C1 and C2,
 * plus id, xlink and unit attributes. ObsDataLocation carries two Location children plus the same
 * id and xlink attributes. Each attribute is a value field paired with a validity flag: getters
 * throw LtInvalidStateException while the flag is false, setters normalize the value and raise the
 * flag, and the IsValid properties push a default through the setter before storing the new flag.
 * Constructors set the element name and then call Init, and Clone copies fields onto a freshly
 * constructed instance. The empty LiquidTechnologies namespace blocks above make the imported
 * Attributes namespace exist, which its using directive needs in order to compile.
 */
using System;

using LiquidTechnologies.Runtime.Net20;
using LiquidTechnologies.Runtime.Net20.Attributes;

using ALRINO.Scheduler.VOEvent;
using ALRINO.Scheduler.W3C.Schema.xlink;

namespace LiquidTechnologies
{
	namespace Runtime
	{
		namespace Net20
		{
			namespace Attributes
			{
			}//namespace Attributes

			namespace Exceptions
			{
			}//namespace Exceptions

			namespace GlobalizedMessages
			{
			}//namespace GlobalizedMessages
		}//namespace Net20
	}//namespace Runtime
}//namespace LiquidTechnologies




namespace ALRINO.Scheduler.VOEvent
{
	//http://www.ivoa.net/xml/VOEvent/v1.1:Value2
	[global::LiquidTechnologies.Runtime.Net20.XmlObjectInfoAttribute(global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.Sequence, global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Element, "Value2", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_none, null, false)]
	public class Value2 : ALRINO.Scheduler.VOEventParser.XmlCommonBase
	{
		//attribute(s) ------
		protected bool m_IsValidId;
		/// <summary>
		/// Each value field has an m_IsValid flag next to it; the value counts only while that flag
		/// is true, and the properties below keep the two in step.
		/// </summary>
		protected string m_Id;
		protected bool m_IsValidIdref;
		protected string m_Idref;
		protected bool m_IsValidUcd;
		protected string m_Ucd;
		/// <summary>
		/// Unlike the other attributes, Init starts this flag as true, so Type can be read on a new
		/// object without a prior set.
		/// </summary>
		protected global::ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type;
		protected bool m_IsValidType;
		protected bool m_IsValidHref;
		protected string m_Href;
		protected bool m_IsValidID_type;
		protected string m_ID_type;
		protected bool m_IsValidIDREF_type;
		protected string m_IDREF_type;
		/// <summary>
		/// Init stores Deg and S in these two enum fields but leaves their flags false, so the
		/// getters throw until a caller assigns a unit.
		/// </summary>
		protected ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes m_Unit;
		protected bool m_IsValidUnit;
		protected ALRINO.Scheduler.VOEvent.Enumerations.VelTimeUnitTypes m_Vel_time_unit;
		protected bool m_IsValidVel_time_unit;
		protected bool m_IsValidGen_unit;
		/// <summary>
		/// Free-text unit kept as a string with the Preserve whitespace rule, unlike the two enum
		/// units above it.
		/// </summary>
		protected string m_Gen_unit;
		//element(s) ---------
		protected global::ALRINO.Scheduler.VOEvent.Double1 m_C1;
		/// <summary>
		/// Init creates both Double1 children, so C1 and C2 are non-null on a new Value2 until a
		/// setter replaces them.
		/// </summary>
		protected global::ALRINO.Scheduler.VOEvent.Double1 m_C2;
  

		#region Constructors: 
		/// <summary>
		/// Uses the same local name "Value2" that appears in the class's XmlObjectInfo attribute.
		/// </summary>
		public Value2()
		{
			// Clone reads this name back and passes it to the copy's constructor, so a renamed
			// instance keeps its name when cloned.
			_elementName = "Value2";
			// Init overwrites every field, so anything set before this call would be lost.
			Init();
		}

		// <summary>Constructor that takes an XML element name as a parameter.</summary>
		// <param name="elementName">Name to assign to this XML element</param>
		// <returns></returns>
		public Value2(string elementName)
		{
			// Lets a parent give this object its own element name, in the same way Value2 builds
			// its Double1 children as "C1" and "C2".
			_elementName = elementName;
			Init();
		}
		#endregion //end constructors
  

		// <summary>Initialize variables for this object.</summary>
		// <returns></returns> 
		override protected void Init()
		{
			//Force LTInterface dll to be loaded - just to register it.
			global::ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;

			//initialize attribute(s)
			m_Id = "";
			// Each string attribute starts as "" with its flag false, so reading Id right after
			// construction throws rather than returning the empty string.
			m_IsValidId = false;
			m_Idref = "";
			m_IsValidIdref = false;
			m_Ucd = "";
			m_IsValidUcd = false;
			// Simple with the flag set true matches the "simple" default listed in the Type
			// property's enum attribute.
			m_Type = global::ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple; //do correct string to enumeration at runtime;
			m_IsValidType = true;
			m_Href = "";
			m_IsValidHref = false;
			m_ID_type = "";
			m_IsValidID_type = false;
			m_IDREF_type = "";
			m_IsValidIDREF_type = false;
			// Deg is only a placeholder; the false flag on the next line keeps it from being
			// reported as a real unit.
			m_Unit = ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes.Deg; //do correct string to enumeration at runtime;
			m_IsValidUnit = false;
			m_Vel_time_unit = ALRINO.Scheduler.VOEvent.Enumerations.VelTimeUnitTypes.S; //do correct string to enumeration at runtime;
			m_IsValidVel_time_unit = false;
			m_Gen_unit = "";
			m_IsValidGen_unit = false;

			//disable warning for this
			#pragma warning disable 162
			//initialize element(s)
			m_C1 = new global::ALRINO.Scheduler.VOEvent.Double1("C1");
			// The children get the names "C1" and "C2", the same names the C1 and C2 setters
			// assign through SetElementName.
			m_C2 = new global::ALRINO.Scheduler.VOEvent.Double1("C2");
			#pragma warning restore
		}
		//---------------------------------------------------------------
		// <summary>Clones this object.</summary>
		// <returns>a cloned copy of this object, which can safely be changed without affecting the original</returns> 
		override public object Clone()
		{
			// This constructor runs Init, which builds new C1 and C2 children; the element block
			// below replaces them, so those fresh children are discarded.
			global::ALRINO.Scheduler.VOEvent.Value2 t = new global::ALRINO.Scheduler.VOEvent.Value2(_elementName);

			//clone attribute(s)
			t.m_Id = m_Id;
			// Fields are copied directly rather than through the properties, so invalid attributes
			// copy without throwing and strings are not normalized a second time.
			t.m_IsValidId = m_IsValidId;
			t.m_Idref = m_Idref;
			t.m_IsValidIdref = m_IsValidIdref;
			t.m_Ucd = m_Ucd;
			t.m_IsValidUcd = m_IsValidUcd;
			t.m_Type = m_Type;
			t.m_IsValidType = m_IsValidType;
			t.m_Href = m_Href;
			t.m_IsValidHref = m_IsValidHref;
			t.m_ID_type = m_ID_type;
			t.m_IsValidID_type = m_IsValidID_type;
			t.m_IDREF_type = m_IDREF_type;
			t.m_IsValidIDREF_type = m_IsValidIDREF_type;
			t.m_Unit = m_Unit;
			t.m_IsValidUnit = m_IsValidUnit;
			t.m_Vel_time_unit = m_Vel_time_unit;
			t.m_IsValidVel_time_unit = m_IsValidVel_time_unit;
			t.m_Gen_unit = m_Gen_unit;
			t.m_IsValidGen_unit = m_IsValidGen_unit;

			//clone element(s)
			t.m_C1 = null;
			// A null child stays null in the copy instead of throwing on Clone; the assignment
			// just above already cleared the copy's field.
			if (m_C1 != null)
			{
				// Clone returns object, so the result is cast back to Double1 before it is stored.
				t.m_C1 = ((global::ALRINO.Scheduler.VOEvent.Double1)(m_C1.Clone()));
			}
			t.m_C2 = null;
			if (m_C2 != null)
			{
				t.m_C2 = ((global::ALRINO.Scheduler.VOEvent.Double1)(m_C2.Clone()));
			}
			return t;
		}

		//---------------------------------------------------------------
		override protected string TargetNamespace
		{
			// Returns the same VOEvent v1.1 URI as the public Namespace property at the end of the
			// class.
			get
			{
				return "http://www.ivoa.net/xml/VOEvent/v1.1";
			} //get
		} //TargetNamespace
		#region Property
		// <i>id</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("id", "", "IsValidId", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Id
		{
			get
			{
				// On a fresh object this throws even though m_Id already holds "", so callers
				// should check IsValidId before reading.
				if (m_IsValidId == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property id is not valid. Set idValid = true");
				}
				return m_Id;
			} //get
			set
			{
                // Collapse follows the XML Schema rule: tabs and newlines become spaces, runs of
                // spaces shrink to one, and ends are trimmed, so "  a\t b " is stored as "a b".
                value = WhitespaceUtils.Collapse(value);
				// Any assignment, even "", marks the attribute as present.
				m_IsValidId = true;
				m_Id = value;
			} //set
		} //Id

		// <i>id</i> ValidityControl: <className>this</className>
		public bool IsValidId
		{
			get
			{
				return m_IsValidId;
			} //get
			set
			{
				// Assigning the flag its current value does nothing, so the stored id survives a
				// repeated true.
				if (value != m_IsValidId)
				{
					// Traced: with the flag false, IsValidId = true calls Id = "", which stores ""
					// and sets the flag true, and the next line sets it true again; with the flag
					// true, IsValidId = false stores "" and then clears the flag.
					this.Id = "";
					// This must follow the setter call, because the setter always raises the flag;
					// in the other order, disabling would leave the flag true.
					m_IsValidId = value;
				}
			} //set
		} //IsValidId
		#endregion //end Property

		#region Property
		// <i>idref</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("idref", "", "IsValidIdref", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Idref
		{
			get
			{
				if (m_IsValidIdref == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
				}
				return m_Idref;
			} //get
			set
			{
                // idref uses the same Collapse rule as id, so an idref with padding or internal
                // runs of spaces is stored in collapsed form.
                value = WhitespaceUtils.Collapse(value);
				m_IsValidIdref = true;
				m_Idref = value;
			} //set
		} //Idref

		// <i>idref</i> ValidityControl: <className>this</className>
		public bool IsValidIdref
		{
			get
			{
				return m_IsValidIdref;
			} //get
			set
			{
				if (value != m_IsValidIdref)
				{
					// Re-enabling idref after disabling it yields "", not the earlier value,
					// because this line has already overwritten it.
					this.Idref = "";
					m_IsValidIdref = value;
				}
			} //set
		} //IsValidIdref
		#endregion //end Property

		#region Property
		// <i>ucd</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("ucd", "", "IsValidUcd", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Ucd
		{
			get
			{
				if (m_IsValidUcd == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
				}
				return m_Ucd;
			} //get
			set
			{
                // Preserve keeps ucd exactly as given, so surrounding spaces remain part of the
                // value, unlike id and idref.
                value = WhitespaceUtils.Preserve(value);
				m_IsValidUcd = true;
				m_Ucd = value;
			} //set
		} //Ucd

		// <i>ucd</i> ValidityControl: <className>this</className>
		public bool IsValidUcd
		{
			get
			{
				return m_IsValidUcd;
			} //get
			set
			{
				if (value != m_IsValidUcd)
				{
					this.Ucd = "";
					m_IsValidUcd = value;
				}
			} //set
		} //IsValidUcd
		#endregion //end Property

		#region Property
		// <i>type</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute("type", "http://www.w3.org/1999/xlink", "IsValidType", typeof(global::ALRINO.Scheduler.W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", "simple")]
		public global::ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type
		{
			get
			{
				if (m_IsValidType == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property type is not valid. Set typeValid = true");
				}
				return m_Type;
			} //get
			set
			{
				// Enum setters do no normalization; the value is stored as given and marks the
				// attribute present.
				m_Type = value;
				m_IsValidType = true;
			} //set
		} //Type

		// <i>type</i> ValidityControl: <className>this</className>
		public bool IsValidType
		{
			get
			{
				return m_IsValidType;
			} //get
			set
			{
				if (value != m_IsValidType)
				{
					// Both enabling and disabling reset Type to Simple, the same default that Init
					// uses.
					this.Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
					m_IsValidType = value;
				}
			} //set
		} //IsValidType
		#endregion //end Property

		#region Property
		// <i>href</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("href", "http://www.w3.org/1999/xlink", "IsValidHref", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Href
		{
			get
			{
				if (m_IsValidHref == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
				}
				return m_Href;
			} //get
			set
			{
                // href, from the xlink namespace, uses Collapse like id, so a padded link value is
                // stored trimmed.
                value = WhitespaceUtils.Collapse(value);
				m_IsValidHref = true;
				m_Href = value;
			} //set
		} //Href

		// <i>href</i> ValidityControl: <className>this</className>
		public bool IsValidHref
		{
			get
			{
				return m_IsValidHref;
			} //get
			set
			{
				if (value != m_IsValidHref)
				{
					this.Href = "";
					m_IsValidHref = value;
				}
			} //set
		} //IsValidHref
		#endregion //end Property

		#region Property
		// <i>ID_type</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("ID_type", "", "IsValidID_type", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string ID_type
		{
			get
			{
				if (m_IsValidID_type == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
				}
				return m_ID_type;
			} //get
			set
			{
                // ID_type is preserved as given, the same as ucd and gen_unit.
                value = WhitespaceUtils.Preserve(value);
				m_IsValidID_type = true;
				m_ID_type = value;
			} //set
		} //ID_type

		// <i>ID_type</i> ValidityControl: <className>this</className>
		public bool IsValidID_type
		{
			get
			{
				return m_IsValidID_type;
			} //get
			set
			{
				if (value != m_IsValidID_type)
				{
					this.ID_type = "";
					m_IsValidID_type = value;
				}
			} //set
		} //IsValidID_type
		#endregion //end Property

		#region Property
		// <i>IDREF_type</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("IDREF_type", "", "IsValidIDREF_type", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string IDREF_type
		{
			get
			{
				if (m_IsValidIDREF_type == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
				}
				return m_IDREF_type;
			} //get
			set
			{
                value = WhitespaceUtils.Preserve(value);
				m_IsValidIDREF_type = true;
				m_IDREF_type = value;
			} //set
		} //IDREF_type

		// <i>IDREF_type</i> ValidityControl: <className>this</className>
		public bool IsValidIDREF_type
		{
			get
			{
				return m_IsValidIDREF_type;
			} //get
			set
			{
				if (value != m_IsValidIDREF_type)
				{
					// As with the other string attributes, toggling the flag replaces any stored
					// IDREF_type with "".
					this.IDREF_type = "";
					m_IsValidIDREF_type = value;
				}
			} //set
		} //IsValidIDREF_type
		#endregion //end Property

		#region Property
		// <i>unit</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute("unit", "", "IsValidUnit", typeof(ALRINO.Scheduler.VOEvent.Enumerations), "PosUnitTypesFromString", "PosUnitTypesToString", null)]
		public ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes Unit
		{
			get
			{
				if (m_IsValidUnit == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
				}
				return m_Unit;
			} //get
			set
			{
				// Assigning any unit, Deg included, turns the attribute on, while Init's Deg
				// placeholder does not.
				m_Unit = value;
				m_IsValidUnit = true;
			} //set
		} //Unit

		// <i>unit</i> ValidityControl: <className>this</className>
		public bool IsValidUnit
		{
			get
			{
				return m_IsValidUnit;
			} //get
			set
			{
				if (value != m_IsValidUnit)
				{
					// Enabling IsValidUnit without assigning a unit makes Unit read Deg.
					this.Unit = ALRINO.Scheduler.VOEvent.Enumerations.PosUnitTypes.Deg;
					m_IsValidUnit = value;
				}
			} //set
		} //IsValidUnit
		#endregion //end Property

		#region Property
		// <i>vel_time_unit</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute("vel_time_unit", "", "IsValidVel_time_unit", typeof(ALRINO.Scheduler.VOEvent.Enumerations), "VelTimeUnitTypesFromString", "VelTimeUnitTypesToString", null)]
		public ALRINO.Scheduler.VOEvent.Enumerations.VelTimeUnitTypes Vel_time_unit
		{
			get
			{
				if (m_IsValidVel_time_unit == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property vel_time_unit is not valid. Set vel_time_unitValid = true");
				}
				return m_Vel_time_unit;
			} //get
			set
			{
				m_Vel_time_unit = value;
				m_IsValidVel_time_unit = true;
			} //set
		} //Vel_time_unit

		// <i>vel_time_unit</i> ValidityControl: <className>this</className>
		public bool IsValidVel_time_unit
		{
			get
			{
				return m_IsValidVel_time_unit;
			} //get
			set
			{
				if (value != m_IsValidVel_time_unit)
				{
					// Enabling IsValidVel_time_unit alone makes Vel_time_unit read S, the same
					// placeholder that Init sets.
					this.Vel_time_unit = ALRINO.Scheduler.VOEvent.Enumerations.VelTimeUnitTypes.S;
					m_IsValidVel_time_unit = value;
				}
			} //set
		} //IsValidVel_time_unit
		#endregion //end Property

		#region Property
		// <i>gen_unit</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("gen_unit", "", "IsValidGen_unit", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Gen_unit
		{
			get
			{
				if (m_IsValidGen_unit == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property gen_unit is not valid. Set gen_unitValid = true");
				}
				return m_Gen_unit;
			} //get
			set
			{
                // gen_unit keeps its whitespace, so a value such as " m " is stored with its
                // spaces.
                value = WhitespaceUtils.Preserve(value);
				m_IsValidGen_unit = true;
				m_Gen_unit = value;
			} //set
		} //Gen_unit

		// <i>gen_unit</i> ValidityControl: <className>this</className>
		public bool IsValidGen_unit
		{
			get
			{
				return m_IsValidGen_unit;
			} //get
			set
			{
				if (value != m_IsValidGen_unit)
				{
					// Toggling the flag discards any earlier gen_unit text in favour of "".
					this.Gen_unit = "";
					m_IsValidGen_unit = value;
				}
			} //set
		} //IsValidGen_unit
		#endregion //end Property

		#region Property
		// <i>C1</i> element: <className>Value2</className>
		[global::LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsMndAttribute("C1", "", XmlObjectBase.XmlElementType.Element, typeof(global::ALRINO.Scheduler.VOEvent.Double1), false)]
		public global::ALRINO.Scheduler.VOEvent.Double1 C1
		{
			get
			{
				// Element getters have no validity flag and no throw; they return whatever child
				// is stored.
				return m_C1;
			} //get
			set
			{
				// The base class check runs before anything is stored, and the value != null guard
				// below means SetElementName is reached only with a real object.
				base.Throw_IfPropertyIsNull(value, "C1");
				if (value != null)
				{
					// Renames the assigned Double1 to "C1" whatever name it was built with;
					// assigning one instance to both C1 and C2 leaves a single shared object named
					// by whichever setter ran last.
					base.SetElementName(value, "C1");
				}
				// The caller's object is stored by reference, not cloned, so later changes made
				// through that reference appear here.
				m_C1 = value;
			} //set
		} //C1
		#endregion //end Property

		#region Property
		// <i>C2</i> element: <className>Value2</className>
		[global::LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsMndAttribute("C2", "", XmlObjectBase.XmlElementType.Element, typeof(global::ALRINO.Scheduler.VOEvent.Double1), false)]
		public global::ALRINO.Scheduler.VOEvent.Double1 C2
		{
			get
			{
				return m_C2;
			} //get
			set
			{
				base.Throw_IfPropertyIsNull(value, "C2");
				if (value != null)
				{
					// Renames the object to "C2", the same renaming the C1 setter does under its
					// own name.
					base.SetElementName(value, "C2");
				}
				m_C2 = value;
			} //set
		} //C2
		#endregion //end Property

		#region override Namespace and GetBase
		//--------------------------------------------------
		override public string Namespace
		{
			get
			{
				// Gives the public namespace for this element, the same URI that TargetNamespace
				// returns.
				return "http://www.ivoa.net/xml/VOEvent/v1.1";
			} //get
		} //Namespace

		override public global::LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase()
		{
			// Returns the object itself as its XmlObjectBase, since Value2 derives from that base
			// through XmlCommonBase.
			return this;
		} //GetBase
		#endregion //end override Namespace and GetBase
    }//end class Value2



	//http://www.ivoa.net/xml/VOEvent/v1.1:ObsDataLocation
	[global::LiquidTechnologies.Runtime.Net20.XmlObjectInfoAttribute(global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementGroupType.Sequence, global::LiquidTechnologies.Runtime.Net20.XmlObjectBase.XmlElementType.Element, "ObsDataLocation", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false, global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_none, null, false)]
	public class ObsDataLocation : ALRINO.Scheduler.VOEventParser.XmlCommonBase
	{
		//attribute(s) ------
		protected bool m_IsValidId;
		/// <summary>
		/// ObsDataLocation keeps the same value-and-flag pairs as Value2 but has no unit
		/// attributes.
		/// </summary>
		protected string m_Id;
		protected bool m_IsValidIdref;
		protected string m_Idref;
		protected bool m_IsValidUcd;
		protected string m_Ucd;
		protected global::ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type;
		protected bool m_IsValidType;
		protected bool m_IsValidHref;
		protected string m_Href;
		protected bool m_IsValidID_type;
		protected string m_ID_type;
		protected bool m_IsValidIDREF_type;
		protected string m_IDREF_type;
		//element(s) ---------
		protected global::ALRINO.Scheduler.VOEvent.Location m_ObservatoryLocation;
		/// <summary>
		/// Both Location children are created in Init, so neither is null on a new ObsDataLocation.
		/// </summary>
		protected global::ALRINO.Scheduler.VOEvent.Location m_ObservationLocation;
  

		#region Constructors: 
		public ObsDataLocation()
		{
			// Matches the local name "ObsDataLocation" in the class's XmlObjectInfo attribute.
			_elementName = "ObsDataLocation";
			Init();
		}

		// <summary>Constructor that takes an XML element name as a parameter.</summary>
		// <param name="elementName">Name to assign to this XML element</param>
		// <returns></returns>
		public ObsDataLocation(string elementName)
		{
			// Clone passes the current element name here, so a copy keeps any non-default name.
			_elementName = elementName;
			Init();
		}
		#endregion //end constructors
  

		// <summary>Initialize variables for this object.</summary>
		// <returns></returns> 
		override protected void Init()
		{
			//Force LTInterface dll to be loaded - just to register it.
			global::ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;

			//initialize attribute(s)
			m_Id = "";
			// Init leaves id and the other string attributes absent, so their getters throw until
			// a setter runs.
			m_IsValidId = false;
			m_Idref = "";
			m_IsValidIdref = false;
			m_Ucd = "";
			m_IsValidUcd = false;
			// Type starts valid as Simple, the only attribute of this class that can be read on a
			// fresh object.
			m_Type = global::ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple; //do correct string to enumeration at runtime;
			m_IsValidType = true;
			m_Href = "";
			m_IsValidHref = false;
			m_ID_type = "";
			m_IsValidID_type = false;
			m_IDREF_type = "";
			m_IsValidIDREF_type = false;

			//disable warning for this
			#pragma warning disable 162
			//initialize element(s)
			m_ObservatoryLocation = new global::ALRINO.Scheduler.VOEvent.Location("ObservatoryLocation");
			// Each child gets the same element name that the matching setter later assigns.
			m_ObservationLocation = new global::ALRINO.Scheduler.VOEvent.Location("ObservationLocation");
			#pragma warning restore
		}
		//---------------------------------------------------------------
		// <summary>Clones this object.</summary>
		// <returns>a cloned copy of this object, which can safely be changed without affecting the original</returns> 
		override public object Clone()
		{
			// Init builds fresh Location children for the copy, and the lines below then replace
			// them with clones or null.
			global::ALRINO.Scheduler.VOEvent.ObsDataLocation t = new global::ALRINO.Scheduler.VOEvent.ObsDataLocation(_elementName);

			//clone attribute(s)
			t.m_Id = m_Id;
			// Direct field copies carry both values and flags over unchanged, including attributes
			// that are not present.
			t.m_IsValidId = m_IsValidId;
			t.m_Idref = m_Idref;
			t.m_IsValidIdref = m_IsValidIdref;
			t.m_Ucd = m_Ucd;
			t.m_IsValidUcd = m_IsValidUcd;
			t.m_Type = m_Type;
			t.m_IsValidType = m_IsValidType;
			t.m_Href = m_Href;
			t.m_IsValidHref = m_IsValidHref;
			t.m_ID_type = m_ID_type;
			t.m_IsValidID_type = m_IsValidID_type;
			t.m_IDREF_type = m_IDREF_type;
			t.m_IsValidIDREF_type = m_IsValidIDREF_type;

			//clone element(s)
			t.m_ObservatoryLocation = null;
			if (m_ObservatoryLocation != null)
			{
				// Each non-null child is copied through its own Clone and then cast back to
				// Location, so the copy does not hold the source's child reference.
				t.m_ObservatoryLocation = ((global::ALRINO.Scheduler.VOEvent.Location)(m_ObservatoryLocation.Clone()));
			}
			t.m_ObservationLocation = null;
			if (m_ObservationLocation != null)
			{
				t.m_ObservationLocation = ((global::ALRINO.Scheduler.VOEvent.Location)(m_ObservationLocation.Clone()));
			}
			// The copy keeps the same element name, attributes and present flags as the source.
			return t;
		}

		//---------------------------------------------------------------
		override protected string TargetNamespace
		{
			get
			{
				// Returns the same VOEvent v1.1 URI as the Namespace property near the end of the
				// class.
				return "http://www.ivoa.net/xml/VOEvent/v1.1";
			} //get
		} //TargetNamespace
		#region Property
		// <i>id</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("id", "", "IsValidId", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Id
		{
			get
			{
				// On a new object this throws until Id is assigned or IsValidId is set true.
				if (m_IsValidId == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property id is not valid. Set idValid = true");
				}
				return m_Id;
			} //get
			set
			{
                // Collapse normalizes internal whitespace and trims the ends, so the stored id can
                // differ from the string passed in.
                value = WhitespaceUtils.Collapse(value);
				m_IsValidId = true;
				m_Id = value;
			} //set
		} //Id

		// <i>id</i> ValidityControl: <className>this</className>
		public bool IsValidId
		{
			get
			{
				return m_IsValidId;
			} //get
			set
			{
				if (value != m_IsValidId)
				{
					// Runs through the setter, which sets the flag true, before the next line
					// stores the requested flag; this is why the order of the two lines matters.
					this.Id = "";
					m_IsValidId = value;
				}
			} //set
		} //IsValidId
		#endregion //end Property

		#region Property
		// <i>idref</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("idref", "", "IsValidIdref", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Idref
		{
			get
			{
				if (m_IsValidIdref == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
				}
				return m_Idref;
			} //get
			set
			{
                // The idref value is collapsed in the same way as id.
                value = WhitespaceUtils.Collapse(value);
				m_IsValidIdref = true;
				m_Idref = value;
			} //set
		} //Idref

		// <i>idref</i> ValidityControl: <className>this</className>
		public bool IsValidIdref
		{
			get
			{
				return m_IsValidIdref;
			} //get
			set
			{
				if (value != m_IsValidIdref)
				{
					this.Idref = "";
					m_IsValidIdref = value;
				}
			} //set
		} //IsValidIdref
		#endregion //end Property

		#region Property
		// <i>ucd</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("ucd", "", "IsValidUcd", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Ucd
		{
			get
			{
				if (m_IsValidUcd == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
				}
				return m_Ucd;
			} //get
			set
			{
                // ucd keeps its whitespace as given.
                value = WhitespaceUtils.Preserve(value);
				m_IsValidUcd = true;
				m_Ucd = value;
			} //set
		} //Ucd

		// <i>ucd</i> ValidityControl: <className>this</className>
		public bool IsValidUcd
		{
			get
			{
				return m_IsValidUcd;
			} //get
			set
			{
				if (value != m_IsValidUcd)
				{
					this.Ucd = "";
					m_IsValidUcd = value;
				}
			} //set
		} //IsValidUcd
		#endregion //end Property

		#region Property
		// <i>type</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoEnumAttribute("type", "http://www.w3.org/1999/xlink", "IsValidType", typeof(global::ALRINO.Scheduler.W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", "simple")]
		public global::ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type
		{
			get
			{
				if (m_IsValidType == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property type is not valid. Set typeValid = true");
				}
				return m_Type;
			} //get
			set
			{
				m_Type = value;
				m_IsValidType = true;
			} //set
		} //Type

		// <i>type</i> ValidityControl: <className>this</className>
		public bool IsValidType
		{
			get
			{
				return m_IsValidType;
			} //get
			set
			{
				if (value != m_IsValidType)
				{
					// Switching the flag either way puts Type back to Simple.
					this.Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
					m_IsValidType = value;
				}
			} //set
		} //IsValidType
		#endregion //end Property

		#region Property
		// <i>href</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("href", "http://www.w3.org/1999/xlink", "IsValidHref", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Href
		{
			get
			{
				if (m_IsValidHref == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
				}
				return m_Href;
			} //get
			set
			{
                // The xlink href is collapsed before it is stored.
                value = WhitespaceUtils.Collapse(value);
				m_IsValidHref = true;
				m_Href = value;
			} //set
		} //Href

		// <i>href</i> ValidityControl: <className>this</className>
		public bool IsValidHref
		{
			get
			{
				return m_IsValidHref;
			} //get
			set
			{
				if (value != m_IsValidHref)
				{
					this.Href = "";
					m_IsValidHref = value;
				}
			} //set
		} //IsValidHref
		#endregion //end Property

		#region Property
		// <i>ID_type</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("ID_type", "", "IsValidID_type", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string ID_type
		{
			get
			{
				if (m_IsValidID_type == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
				}
				return m_ID_type;
			} //get
			set
			{
                // ID_type keeps its whitespace as given.
                value = WhitespaceUtils.Preserve(value);
				m_IsValidID_type = true;
				m_ID_type = value;
			} //set
		} //ID_type

		// <i>ID_type</i> ValidityControl: <className>this</className>
		public bool IsValidID_type
		{
			get
			{
				return m_IsValidID_type;
			} //get
			set
			{
				if (value != m_IsValidID_type)
				{
					this.ID_type = "";
					m_IsValidID_type = value;
				}
			} //set
		} //IsValidID_type
		#endregion //end Property

		#region Property
		// <i>IDREF_type</i> attribute: <className>this</className>
		[global::LiquidTechnologies.Runtime.Net20.AttributeInfoPrimitiveAttribute("IDREF_type", "", "IsValidIDREF_type", global::LiquidTechnologies.Runtime.Net20.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string IDREF_type
		{
			get
			{
				if (m_IsValidIDREF_type == false)
				{
					throw new global::LiquidTechnologies.Runtime.Net20.LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
				}
				return m_IDREF_type;
			} //get
			set
			{
                value = WhitespaceUtils.Preserve(value);
				m_IsValidIDREF_type = true;
				m_IDREF_type = value;
			} //set
		} //IDREF_type

		// <i>IDREF_type</i> ValidityControl: <className>this</className>
		public bool IsValidIDREF_type
		{
			get
			{
				return m_IsValidIDREF_type;
			} //get
			set
			{
				if (value != m_IsValidIDREF_type)
				{
					// Toggling the flag clears IDREF_type to "".
					this.IDREF_type = "";
					m_IsValidIDREF_type = value;
				}
			} //set
		} //IsValidIDREF_type
		#endregion //end Property

		#region Property
		// <i>ObservatoryLocation</i> element: <className>ObsDataLocation</className>
		[global::LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsMndAttribute("ObservatoryLocation", "", XmlObjectBase.XmlElementType.Element, typeof(global::ALRINO.Scheduler.VOEvent.Location), false)]
		public global::ALRINO.Scheduler.VOEvent.Location ObservatoryLocation
		{
			get
			{
				// Returns the stored Location with no validity check.
				return m_ObservatoryLocation;
			} //get
			set
			{
				// The base class check runs before the name is changed or the child is stored.
				base.Throw_IfPropertyIsNull(value, "ObservatoryLocation");
				if (value != null)
				{
					// Renames the incoming Location to "ObservatoryLocation"; giving the same
					// instance to ObservationLocation later would rename that shared object again.
					base.SetElementName(value, "ObservatoryLocation");
				}
				// The value is kept by reference, not copied.
				m_ObservatoryLocation = value;
			} //set
		} //ObservatoryLocation
		#endregion //end Property

		#region Property
		// <i>ObservationLocation</i> element: <className>ObsDataLocation</className>
		[global::LiquidTechnologies.Runtime.Net20.ElementInfoSeqClsMndAttribute("ObservationLocation", "", XmlObjectBase.XmlElementType.Element, typeof(global::ALRINO.Scheduler.VOEvent.Location), false)]
		public global::ALRINO.Scheduler.VOEvent.Location ObservationLocation
		{
			get
			{
				return m_ObservationLocation;
			} //get
			set
			{
				base.Throw_IfPropertyIsNull(value, "ObservationLocation");
				if (value != null)
				{
					// Renames the child to "ObservationLocation", matching the name Init uses.
					base.SetElementName(value, "ObservationLocation");
				}
				m_ObservationLocation = value;
			} //set
		} //ObservationLocation
		#endregion //end Property

		#region override Namespace and GetBase
		//--------------------------------------------------
		override public string Namespace
		{
			get
			{
				// Gives the public namespace URI, the same one TargetNamespace returns.
				return "http://www.ivoa.net/xml/VOEvent/v1.1";
			} //get
		} //Namespace

		override public global::LiquidTechnologies.Runtime.Net20.XmlObjectBase GetBase()
		{
			// Returns this object as its XmlObjectBase.
			return this;
		} //GetBase
		#endregion //end override Namespace and GetBase
    }//end class ObsDataLocation
} //end namespace ALRINO.Scheduler.VOEvent
