/*
 * Wraps the generated VOEvent object model in simpler classes that hold plain strings, and
 * converts them back. Each class has two constructors: one takes values directly, and one reads a
 * generated VOEvent object, turning an absent or invalid attribute into "" (or NaN or null). Each
 * To... method builds a fresh generated object and sets only the fields that are not "", so an
 * empty string and a missing value both come back as unset after a round trip. ParameterGroup is
 * built from Parameter, Description and Reference wrappers, Inference holds an optional
 * Description and Reference, and Author pairs an IVORN with contact details.
 */
using System;
using ALRINO.Scheduler.VOEvent;
using static ALRINO.Scheduler.VOEvent.Enumerations;
using System.Collections.Generic;

namespace ALRINO.Scheduler.SimpleVOEvent {
    /// <summary>
    /// Holds the text and format of a VOEvent description, using "" to mark either as absent.
    /// </summary>
    public class Description {
        private string _text;
        private string _format;

        /// <summary>
        /// Stores the arguments as given, so a null passed here stays null; only the other
        /// constructor turns missing values into "".
        /// </summary>
        public Description( string text, string format ) { _text = text; _format = format; }
        /// <summary>
        /// A null source gives an empty text and format, so callers can pass an optional child
        /// straight in.
        /// </summary>
        public Description( ALRINO.Scheduler.VOEvent.Description D ) {
            if ( D == null )
                _text = _format = "";
            else {
                _text = ( D.PrimitiveValue != null ) ? D.PrimitiveValue : ""; // text is text
                _format = ( D.IsValidFormat ) ? D.Format : ""; // format is optional
            }
        }

        /// <summary>
        /// Copies only non-empty fields into a new generated Description, so "" becomes an unset
        /// value rather than an empty string.
        /// </summary>
        public ALRINO.Scheduler.VOEvent.Description ToVODescription() {
            ALRINO.Scheduler.VOEvent.Description D = new ALRINO.Scheduler.VOEvent.Description();

            if ( _text != "" )
                D.PrimitiveValue = _text;
            if ( _format != "" )
                D.Format = _format;

            return D;
        }

        public string Text { get { return _text; } }
        public string Format { get { return _format; } }
    }

    /// <summary>
    /// Holds an IVORN's text and its cite kind; the cite is kept as a string rather than as the
    /// enum.
    /// </summary>
    public class IVORN {
        private string _text;
        private string _cite;

        public IVORN( string text, string cite ) { _text = text; _cite = cite; }
        public IVORN( ALRINO.Scheduler.VOEvent.IVORN I ) {
            if ( I == null )
                _text = _cite = "";
            else {
                _text = ( I.PrimitiveValue != null ) ? I.PrimitiveValue : "";
                // Concatenating with "" turns the CiteTypes enum value into its member name, which
                // ToVOIvorn later parses back.
                _cite = ( I.IsValidCite ) ? ( "" + I.Cite ) : "";
            }
        }

        /// <summary>
        /// Builds a new generated IVORN, writing the text and cite only when they are not empty.
        /// </summary>
        public ALRINO.Scheduler.VOEvent.IVORN ToVOIvorn() {
            ALRINO.Scheduler.VOEvent.IVORN I = new ALRINO.Scheduler.VOEvent.IVORN();

            if ( _text != "" )
                I.PrimitiveValue = _text;
            // Enum.Parse ignores case, so a cite in any letter case finds its CiteTypes member; a
            // name that matches no member makes Enum.Parse throw ArgumentException.
            if ( _cite != "" )
                I.Cite = (ALRINO.Scheduler.VOEvent.Enumerations.CiteTypes)
                    Enum.Parse( typeof( CiteTypes ), _cite, true ); // case insensitive

            return I;
        }
        
        public string Text { get { return _text; } }
        public string Cite { get { return _cite; } }
    }

    /// <summary>
    /// Holds the name, type and uri of a VOEvent reference, each "" when absent.
    /// </summary>
    public class Reference {
        private string _name;
        private string _type;
        private string _uri;

        public Reference( string name, string type, string uri ) { _name = name; _type = type; _uri = uri; }
        public Reference( ALRINO.Scheduler.VOEvent.Reference R ) {
            if ( R == null )
                _name = _type = _uri = "";
            else {
                _name = R.IsValidName ? R.Name : ""; // Name is optional for References
                _type = R.IsValidType ? R.Type : ""; // same for Type
                _uri = ( R.Uri != null ) ? R.Uri : ""; // Uri is optional
            }
        }

        public ALRINO.Scheduler.VOEvent.Reference ToVOReference() {
            ALRINO.Scheduler.VOEvent.Reference R = new ALRINO.Scheduler.VOEvent.Reference();

            if ( _name != "" )
                R.Name = _name;
            if ( _type != "" )
                R.Type = _type;
            if ( _uri != "" )
                R.Uri = _uri;

            return R;
        }

        public string Name { get { return _name; } }
        public string Type { get { return _type; } }
        public string Uri { get { return _uri; } }
    }

    /// <summary>
    /// Holds the five optional attributes of a VOEvent Param as strings, with "" meaning the
    /// attribute is absent.
    /// </summary>
    public class Parameter {
        private string _name;
        private string _ucd;
        private string _value;
        private string _unit;
        private string _url;

        public Parameter( string name, string ucd, string value, string unit, string url ) {
            _name = name;
            _ucd = ucd;
            _value = value;
            _unit = unit;
            _url = url;
        }
        /// <summary>
        /// A null Param leaves all five attributes empty.
        /// </summary>
        public Parameter( ALRINO.Scheduler.VOEvent.Param P ) {
            if( P == null )
                _name = _ucd = _value = _unit = _url = "";
            else {
                // All properties are optional
                _name = P.IsValidName ? P.Name : ""; // "" means they don't exist
                _ucd = P.IsValidUcd ? P.Ucd : ""; // same
                _value = P.IsValidValue ? P.Value : ""; // same
                _unit = P.IsValidUnit ? P.Unit : ""; // same
                _url = P.IsValidUrl ? P.Url : ""; // same
            }
        }
        /// <summary>
        /// Builds a new generated Param and assigns only the attributes that are not empty.
        /// </summary>
        public ALRINO.Scheduler.VOEvent.Param ToVOParam() {
            ALRINO.Scheduler.VOEvent.Param P = new ALRINO.Scheduler.VOEvent.Param();

            if ( _name != "" )
                P.Name = _name;
            if ( _ucd != "" )
                P.Ucd = _ucd;
            if ( _value != "" )
                P.Value = _value;
            if ( _unit != "" )
                P.Unit = _unit;
            if ( _url != "" )
                P.Url = _url;

            return P;
        }

        public string Name { get { return _name; } }
        public string UCD { get { return _ucd; } }
        public string Value { get { return _value; } }
        public string Unit { get { return _unit; } }
        public string Url { get { return _url; } }
    }

    /// <summary>
    /// Groups parameters, descriptions and references under an optional name and type.
    /// </summary>
    public class ParameterGroup {
        private string _name;
        private string _type;
        private List<Parameter> _params;
        private List<Description> _descs;
        private List<Reference> _refs;

        /// <summary>
        /// The lists are stored as passed, not copied, and may be null; ToVOGroup skips any null
        /// list.
        /// </summary>
        public ParameterGroup( string gName, string gType, List<Parameter> gParams,
            List<Description> gDescs, List<Reference> gRefs ) {
            _name = gName;
            _type = gType;
            _params = gParams;
            _descs = gDescs;
            _refs = gRefs;
        }
        /// <summary>
        /// Reads the name and type from WG.Group and sorts each child into one of three lists by
        /// its ChoiceSelectedElement, so the lists built here are never null.
        /// </summary>
        public ParameterGroup( ALRINO.Scheduler.VOEvent.What_Group WG ) {
            _name = WG.Group.IsValidName ? WG.Group.Name : "";
            _type = WG.Group.IsValidType ? WG.Group.Type : "";

            List<Parameter> ps = new List<Parameter>();
            List<Description> ds = new List<Description>();
            List<Reference> rs = new List<Reference>();

            // Only params, descriptions or references can be found as direct children
            // of a group.
            foreach ( ALRINO.Scheduler.VOEvent.Group_Group child in WG.Group.Group_Groups ) {
                switch ( child.ChoiceSelectedElement ) {
                    case ( "Param" ):
                        ps.Add( new Parameter( child.Param ) );
                        break;
                    case ( "Description" ):
                        ds.Add( new Description( child.Description ) );
                        break;
                    case ( "Reference" ):
                        rs.Add( new Reference( child.Reference ) );
                        break;
                    default:
                        // Any child kind other than the three handled stops the whole conversion
                        // with a general Exception.
                        throw new Exception( "Unexpected child " + child.ChoiceSelectedElement + " of Group" );
                }
            }

            _params = ps;
            _descs = ds;
            _refs = rs;
        }

        /// <summary>
        /// Writes children grouped by kind, all parameters first, then descriptions, then
        /// references, so the original order is not kept: a group read as Param, Description, Param
        /// is written as Param, Param, Description.
        /// </summary>
        public ALRINO.Scheduler.VOEvent.Group ToVOGroup() {
            ALRINO.Scheduler.VOEvent.Group G = new ALRINO.Scheduler.VOEvent.Group();
            if ( _name != "" )
                G.Name = _name; // attribute
            if ( _type != "" )
                G.Type = _type;

            if ( _params != null )
                foreach ( Parameter P in _params ) {
                    // Each child needs its own Group_Group holder, with exactly one of its choice
                    // members set.
                    ALRINO.Scheduler.VOEvent.Group_Group GG = new ALRINO.Scheduler.VOEvent.Group_Group();
                    GG.Param = P.ToVOParam();
                    
                    G.Group_Groups.Add( GG );
                }

            if ( _descs != null )
                foreach ( Description D in _descs ) {
                    ALRINO.Scheduler.VOEvent.Group_Group GG = new ALRINO.Scheduler.VOEvent.Group_Group();
                    GG.Description = D.ToVODescription();
                    G.Group_Groups.Add( GG );
                }

            if ( _refs != null )
                foreach ( Reference R in _refs ) {
                    ALRINO.Scheduler.VOEvent.Group_Group GG = new ALRINO.Scheduler.VOEvent.Group_Group();
                    GG.Reference = R.ToVOReference();
                    G.Group_Groups.Add( GG );
                }

            return G;
        }

        public string Name { get { return _name; } }
        public string Type { get { return _type; } }
        public List<Parameter> Parameters { get { return _params; } }
        public List<Description> Descriptions { get { return _descs; } }
        public List<Reference> References { get { return _refs; } }
    }

    /// <summary>
    /// Holds one VOEvent inference, with optional probability, relation, name and concept and an
    /// optional nested description and reference.
    /// </summary>
    public class Inference {
        /// <summary>
        /// A float cannot hold "", so NaN marks a missing probability.
        /// </summary>
        private float _prob; // NaN if none
        private string _rel;
        private string _name;
        private string _con;
        private Description _desc;
        private Reference _ref;

        public Inference( float prob, string rel, string name,
            string con, Description desc, Reference refer ) {
            _prob = prob;
            _rel = rel;
            _name = name;
            _con = con;
            _desc = desc;
            _ref = refer;
        }
        public Inference( ALRINO.Scheduler.VOEvent.Inference I ) {
            // An invalid probability is stored as NaN rather than 0, so that a real probability of
            // 0 can still be told apart from a missing one.
            _prob = I.IsValidProbability ? I.Probability : float.NaN;
            _rel = ( I.IsValidRelation ) ? I.Relation : "";
            _name = ( I.IsValidName ) ? I.Name : "";
            _con = ( I.IsValidConcept ) ? I.Concept : "";
            // The nested wrappers are created only when the source has them, and stay null
            // otherwise.
            _desc = ( I.Description != null ) ? new Description( I.Description) : null;
            _ref = ( I.Reference != null ) ? new Reference( I.Reference ) : null;
        }

        /// <summary>
        /// Sets each attribute only when it is present, and converts the nested description and
        /// reference through their own To... methods.
        /// </summary>
        public ALRINO.Scheduler.VOEvent.Inference ToVOInference() {
            ALRINO.Scheduler.VOEvent.Inference I =
                new ALRINO.Scheduler.VOEvent.Inference();

            if ( _con != "" )
                I.Concept = _con;
            if ( _name != "" )
                I.Name = _name;
            // NaN never compares equal to anything, including itself, so float.IsNaN is the only
            // reliable test for a missing probability.
            if ( !float.IsNaN( _prob ) )
                I.Probability = _prob;
            if ( _rel != "" )
                I.Relation = _rel;
            if ( _desc != null )
                I.Description = _desc.ToVODescription();
            if ( _ref != null )
                I.Reference = _ref.ToVOReference();

            return I;
        }

        /// <summary>
        /// Callers should check this before reading Probability, which returns NaN when no
        /// probability was given.
        /// </summary>
        public bool ProbabilityExists { get { return ( !float.IsNaN( _prob ) ); } }
        public float Probability { get { return _prob; } }
        public string Relation { get { return _rel; } }
        public string Concept { get { return _con; } }
        public string Name { get { return _name; } }
        public Description Description { get { return _desc; } }
        public Reference Reference { get { return _ref; } }
    }

    /// <summary>
    /// Holds an author's IVORN together with title, names, logo and contact details, each "" when
    /// absent.
    /// </summary>
    public class Author {
        private IVORN _ivorn;
        private string _title;
        private string _shortName;
        private string _logoURL;
        private string _contName;
        private string _contEmail;
        private string _contPhone;
        private string _contrib;

        public Author( IVORN ivorn, string title, string shortName, string logoURL,
            string contName, string contEmail, string contPhone, string contrib ) {
            _ivorn = ivorn;
            _title = title;
            _shortName = shortName;
            _logoURL = logoURL;
            _contName = contName;
            _contEmail = contEmail;
            _contPhone = contPhone;
            _contrib = contrib;
        }
        public Author( ALRINO.Scheduler.VOEvent.IVORN I, ALRINO.Scheduler.VOEvent.Author A ) {
            _ivorn = new IVORN( I );
            if ( A == null )
                _title = _shortName = _logoURL = _contName = _contEmail = _contPhone = _contrib = "";
            else {
                _title = ( A != null && A.IsValidTitle ) ? A.Title : "";
                _shortName = ( A != null && A.IsValidShortName ) ? A.ShortName : "";
                _logoURL = ( A != null && A.IsValidLogoURL ) ? A.LogoURL : "";
                _contName = ( A != null && A.IsValidContactName ) ? A.ContactName : "";
                _contEmail = ( A != null && A.IsValidContactEmail ) ? A.ContactEmail : "";
                _contPhone = ( A != null && A.IsValidContactPhone ) ? A.ContactPhone : "";
                _contrib = ( A != null && A.IsValidContributor ) ? A.Contributor : "";
            }
        }

        /// <summary>
        /// Returns only the author details. The IVORN is not written here and must be converted
        /// separately with IVORN.ToVOIvorn, matching the two-argument constructor.
        /// </summary>
        public ALRINO.Scheduler.VOEvent.Author ToVOAuthor() {
            ALRINO.Scheduler.VOEvent.Author A = new ALRINO.Scheduler.VOEvent.Author();

            if ( _title != "" )
                A.Title = _title;
            if ( _shortName != "" )
                A.ShortName = _shortName;
            if ( _logoURL != "" )
                A.LogoURL = _logoURL;
            if ( _contName != "" )
                A.ContactName = _contName;
            if ( _contEmail != "" )
                A.ContactEmail = _contEmail;
            if ( _contPhone != "" )
                A.ContactPhone = _contPhone;
            if ( _contrib != "" )
                A.Contributor = _contrib;

            return A;
        }

        /// <summary>
        /// The wrapped IVORN instance itself is returned, not a copy.
        /// </summary>
        public IVORN IVORN { get { return _ivorn; } }
        public string Title { get { return _title; } }
        public string ShortName { get { return _shortName; } }
        public string LogoURL { get { return _logoURL; } }
        public string ContactName { get { return _contName; } }
        public string ContactEmail { get { return _contEmail; } }
        public string ContactPhone { get { return _contPhone; } }
        public string Contributor { get { return _contrib; } }
    }

    /// <summary>
    /// Exception type that carries only a message, derived from ApplicationException.
    /// </summary>
    public class VOEventFormatException : ApplicationException {
        public VOEventFormatException( string message ) : base( message ) { }
    }
}
