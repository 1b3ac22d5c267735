/*
 * Converts between four xlink enumerations (STCReference_type, Type, Show, Actuate) and their
 * string literals, in both directions. Each ToString method switches on the constant and throws
 * LtInvalidValueException for any value outside the defined set. Each FromString method passes the
 * text through WhitespaceUtils.Collapse and then switches on exact, case-sensitive literals,
 * throwing for anything else. Each Names method walks the enum's values by reflection and maps
 * them through the matching ToString method, so the three methods of a group share one table of
 * literals. For every defined constant, ToString followed by FromString returns the same constant.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
using System.Collections.Specialized;
namespace ALRINO.Scheduler.W3C.Schema.xlink {
    /// <summary>
    /// Global EnumerationClass
    /// </summary>
    public class Enumerations {
        
        
        /// <summary>
        /// Converts an enumeration value into the string repesentation
        /// </summary>
        public static string STCReference_typeToString(STCReference_type enumValue) {
            // Maps each constant to its lower-case literal. A value outside the six defined
            // constants, such as one produced by casting an int, skips every case and reaches the
            // throw.
            switch (enumValue) {
                case Enumerations.STCReference_type.Simple:
                    return "simple";
                case Enumerations.STCReference_type.Extended:
                    return "extended";
                case Enumerations.STCReference_type.Locator:
                    return "locator";
                case Enumerations.STCReference_type.Arc:
                    return "arc";
                case Enumerations.STCReference_type.Resource:
                    return "resource";
                case Enumerations.STCReference_type.Title:
                    return "title";
            }
            // Concatenating the enum into the message prints its name for a defined value and its
            // number otherwise; for example, (STCReference_type)9 gives "[9]".
            throw new LtInvalidValueException(("Unknown enumeration value for ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.STCR" +
                    "eference_type [" 
                        + (enumValue + "]")));
        }
        
        
        /// <summary>
        /// Converts a string into an enumeration value
        /// </summary>
        public static STCReference_type STCReference_typeFromString(string enumValue) {
            // The input is passed through WhitespaceUtils.Collapse before matching. The match
            // itself is exact and case-sensitive, so "Simple" is rejected.
            string stringValue = WhitespaceUtils.Collapse(enumValue);
            switch (stringValue) {
                case "simple":
                    return Enumerations.STCReference_type.Simple;
                case "extended":
                    return Enumerations.STCReference_type.Extended;
                case "locator":
                    return Enumerations.STCReference_type.Locator;
                case "arc":
                    return Enumerations.STCReference_type.Arc;
                case "resource":
                    return Enumerations.STCReference_type.Resource;
                case "title":
                    return Enumerations.STCReference_type.Title;
            }
            // The message quotes the caller's original string, not the collapsed one used for
            // matching.
            throw new LtInvalidValueException(("Unknown enumeration value for ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.STCR" +
                    "eference_type [" 
                        + (enumValue + "]")));
        }
        
        
        /// <summary>
        /// Returns the enumeration names
        /// </summary>
        public static StringCollection STCReference_typeNames() {
            // Enum.GetValues returns the constants sorted by underlying value, so the collection
            // lists simple, extended, locator, arc, resource, title in that order.
            StringCollection returnColl = new StringCollection();
            // System.Type is written in full because the nested enum named Type hides it inside
            // this class.
            System.Type enumType = typeof(Enumerations.STCReference_type);
            foreach (STCReference_type enumValue in Enum.GetValues(enumType)) {
                // Each entry goes through STCReference_typeToString, so the collection holds the
                // literals rather than the C# constant names. The call cannot hit its throw here
                // because only defined values are enumerated.
                returnColl.Add(STCReference_typeToString(enumValue));
            }
            return returnColl;
        }
        
        
        /// <summary>
        /// Converts an enumeration value into the string repesentation
        /// </summary>
        public static string TypeToString(Type enumValue) {
            // Type has the same six constants and literals as STCReference_type. It needs its own
            // converter because the two enums are distinct types with no implicit conversion
            // between them.
            switch (enumValue) {
                case Enumerations.Type.Simple:
                    return "simple";
                case Enumerations.Type.Extended:
                    return "extended";
                case Enumerations.Type.Locator:
                    return "locator";
                case Enumerations.Type.Arc:
                    return "arc";
                case Enumerations.Type.Resource:
                    return "resource";
                case Enumerations.Type.Title:
                    return "title";
            }
            // The enum value is concatenated into the message, so an undefined value shows as its
            // number.
            throw new LtInvalidValueException(("Unknown enumeration value for ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type " +
                    "[" 
                        + (enumValue + "]")));
        }
        
        
        /// <summary>
        /// Converts a string into an enumeration value
        /// </summary>
        public static Type TypeFromString(string enumValue) {
            // Accepts exactly the same six literals as STCReference_typeFromString, after the same
            // whitespace collapsing.
            string stringValue = WhitespaceUtils.Collapse(enumValue);
            switch (stringValue) {
                case "simple":
                    return Enumerations.Type.Simple;
                case "extended":
                    return Enumerations.Type.Extended;
                case "locator":
                    return Enumerations.Type.Locator;
                case "arc":
                    return Enumerations.Type.Arc;
                case "resource":
                    return Enumerations.Type.Resource;
                case "title":
                    return Enumerations.Type.Title;
            }
            throw new LtInvalidValueException(("Unknown enumeration value for ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type " +
                    "[" 
                        + (enumValue + "]")));
        }
        
        
        /// <summary>
        /// Returns the enumeration names
        /// </summary>
        public static StringCollection TypeNames() {
            StringCollection returnColl = new StringCollection();
            System.Type enumType = typeof(Enumerations.Type);
            // Inside this class Type means the nested enum, so this loop variable is
            // Enumerations.Type while enumType above is System.Type.
            foreach (Type enumValue in Enum.GetValues(enumType)) {
                returnColl.Add(TypeToString(enumValue));
            }
            return returnColl;
        }
        
        
        /// <summary>
        /// Converts an enumeration value into the string repesentation
        /// </summary>
        public static string ShowToString(Show enumValue) {
            switch (enumValue) {
                // The constant is named new_ because new is a C# keyword, yet it still maps to the
                // literal "new".
                case Enumerations.Show.new_:
                    return "new";
                case Enumerations.Show.Replace:
                    return "replace";
                case Enumerations.Show.Embed:
                    return "embed";
                case Enumerations.Show.Other:
                    return "other";
                case Enumerations.Show.None:
                    return "none";
            }
            throw new LtInvalidValueException(("Unknown enumeration value for ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Show" +
                    " [" 
                        + (enumValue + "]")));
        }
        
        
        /// <summary>
        /// Converts a string into an enumeration value
        /// </summary>
        public static Show ShowFromString(string enumValue) {
            string stringValue = WhitespaceUtils.Collapse(enumValue);
            switch (stringValue) {
                case "new":
                    // The literal "new" maps back to new_, the reverse of ShowToString, so the
                    // constant round-trips through both methods.
                    return Enumerations.Show.new_;
                case "replace":
                    return Enumerations.Show.Replace;
                case "embed":
                    return Enumerations.Show.Embed;
                case "other":
                    return Enumerations.Show.Other;
                case "none":
                    return Enumerations.Show.None;
            }
            throw new LtInvalidValueException(("Unknown enumeration value for ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Show" +
                    " [" 
                        + (enumValue + "]")));
        }
        
        
        /// <summary>
        /// Returns the enumeration names
        /// </summary>
        public static StringCollection ShowNames() {
            StringCollection returnColl = new StringCollection();
            System.Type enumType = typeof(Enumerations.Show);
            // Yields new, replace, embed, other, none in that order, following the underlying
            // values 0 to 4.
            foreach (Show enumValue in Enum.GetValues(enumType)) {
                returnColl.Add(ShowToString(enumValue));
            }
            return returnColl;
        }
        
        
        /// <summary>
        /// Converts an enumeration value into the string repesentation
        /// </summary>
        public static string ActuateToString(Actuate enumValue) {
            switch (enumValue) {
                // The literals keep mixed case, "onLoad" and "onRequest", while the constants use
                // Pascal case.
                case Enumerations.Actuate.OnLoad:
                    return "onLoad";
                case Enumerations.Actuate.OnRequest:
                    return "onRequest";
                case Enumerations.Actuate.Other:
                    return "other";
                case Enumerations.Actuate.None:
                    return "none";
            }
            throw new LtInvalidValueException(("Unknown enumeration value for ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Actu" +
                    "ate [" 
                        + (enumValue + "]")));
        }
        
        
        /// <summary>
        /// Converts a string into an enumeration value
        /// </summary>
        public static Actuate ActuateFromString(string enumValue) {
            string stringValue = WhitespaceUtils.Collapse(enumValue);
            // Matching is case-sensitive, so "onload" or "OnLoad" fall through to the throw even
            // though a constant with that C# name exists.
            switch (stringValue) {
                case "onLoad":
                    return Enumerations.Actuate.OnLoad;
                case "onRequest":
                    return Enumerations.Actuate.OnRequest;
                case "other":
                    return Enumerations.Actuate.Other;
                case "none":
                    return Enumerations.Actuate.None;
            }
            throw new LtInvalidValueException(("Unknown enumeration value for ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Actu" +
                    "ate [" 
                        + (enumValue + "]")));
        }
        
        
        /// <summary>
        /// Returns the enumeration names
        /// </summary>
        public static StringCollection ActuateNames() {
            StringCollection returnColl = new StringCollection();
            System.Type enumType = typeof(Enumerations.Actuate);
            // Produces onLoad, onRequest, other, none, following the underlying values 0 to 3.
            foreach (Actuate enumValue in Enum.GetValues(enumType)) {
                returnColl.Add(ActuateToString(enumValue));
            }
            return returnColl;
        }
        
        
        /// <summary>
        /// Constructor for Enumerations
        /// </summary>
        public Enumerations() {
        }
        
        
        /// <summary>
        /// Enumeration Class for STCReference_type
        /// </summary>
        public enum STCReference_type {
            
            /// <summary>
            /// Constant for simple
            /// </summary>
            Simple = 0,
            
            /// <summary>
            /// Constant for extended
            /// </summary>
            Extended = 1,
            
            /// <summary>
            /// Constant for locator
            /// </summary>
            Locator = 2,
            
            /// <summary>
            /// Constant for arc
            /// </summary>
            Arc = 3,
            
            /// <summary>
            /// Constant for resource
            /// </summary>
            Resource = 4,
            
            /// <summary>
            /// Constant for title
            /// </summary>
            Title = 5,
        }
        
        
        /// <summary>
        /// Enumeration Class for Type
        /// </summary>
        public enum Type {
            
            /// <summary>
            /// Constant for simple
            /// </summary>
            Simple = 0,
            
            /// <summary>
            /// Constant for extended
            /// </summary>
            Extended = 1,
            
            /// <summary>
            /// Constant for locator
            /// </summary>
            Locator = 2,
            
            /// <summary>
            /// Constant for arc
            /// </summary>
            Arc = 3,
            
            /// <summary>
            /// Constant for resource
            /// </summary>
            Resource = 4,
            
            /// <summary>
            /// Constant for title
            /// </summary>
            Title = 5,
        }
        
        
        /// <summary>
        /// Enumeration Class for Show
        /// </summary>
        public enum Show {
            
            /// <summary>
            /// Constant for new_
            /// </summary>
            new_ = 0,
            
            /// <summary>
            /// Constant for replace
            /// </summary>
            Replace = 1,
            
            /// <summary>
            /// Constant for embed
            /// </summary>
            Embed = 2,
            
            /// <summary>
            /// Constant for other
            /// </summary>
            Other = 3,
            
            /// <summary>
            /// Constant for none
            /// </summary>
            None = 4,
        }
        
        
        /// <summary>
        /// Enumeration Class for Actuate
        /// </summary>
        public enum Actuate {
            
            /// <summary>
            /// Constant for onLoad
            /// </summary>
            OnLoad = 0,
            
            /// <summary>
            /// Constant for onRequest
            /// </summary>
            OnRequest = 1,
            
            /// <summary>
            /// Constant for other
            /// </summary>
            Other = 2,
            
            /// <summary>
            /// Constant for none
            /// </summary>
            None = 3,
        }
    }
    
}
