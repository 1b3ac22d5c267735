/*
 * Keeps a VOEvent message in two forms: the generated object model in _VO, and underscore-prefixed
 * fields that cache values read from it or hold lists waiting to be written into it. The XML
 * getter copies every non-null pending list into the model and then serializes it. The setter
 * cleans up the incoming text and parses it into the same model. Each scalar property follows one
 * pattern: its Exists check fills a cache field from the model when the field still holds its
 * sentinel (null, DateTime.MinValue, NaN or "?") and turns any read exception into false, and its
 * getter throws VOEventFormatException when that check fails. Setters update the cache and the
 * model together, first creating any missing parent elements through the Assure and Create
 * helpers.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler.SimpleVOEvent
{
public partial class Document
{
    #region "Properties"

    /// <summary>
    /// XML string of the entire VOEvent message.
    /// </summary>
    public string XML
    {
        // Every read rewrites parts of _VO before serializing, so the getter has side effects. A
        // null list leaves its part of the model alone. A non-null list first removes every group
        // of its choice kind, so reading the property twice never duplicates entries, and an empty
        // list removes all groups of that kind.
        get
        {
            // Finish writing to XMLModel.
            if (this._HowDescs != null)
            {
                VOEvent.How_Group m;
                this.AssureHow();
                // Removes only the How groups whose selected choice is Description, so How
                // references that are already in the model stay in place until the next block
                // handles them.
                RemoveChoices(this._VO.How.How_Groups, "Description", g => g.ChoiceSelectedElement);
                foreach (Description d in this._HowDescs)
                {
                    m = new VOEvent.How_Group();
                    m.Description = d.ToVODescription();
                    this._VO.How.How_Groups.Add(m);
                }
            }
            if (this._HowRefs != null)
            {
                VOEvent.How_Group m;
                this.AssureHow();
                // Runs after the description block, so regenerated descriptions end up ahead of
                // regenerated references. Groups of any kind that is not regenerated keep their
                // place ahead of both.
                RemoveChoices(this._VO.How.How_Groups, "Reference", g => g.ChoiceSelectedElement);
                foreach (Reference r in this._HowRefs)
                {
                    m = new VOEvent.How_Group();
                    m.Reference = r.ToVOReference();
                    this._VO.How.How_Groups.Add(m);

                }
            }
            // The What section is rebuilt from four separate lists (descriptions, references,
            // params and param groups). Each list clears only its own choice kind, so one list can
            // be replaced while groups from the other three are kept.
            if (this._WhatDescs != null)
            {
                VOEvent.What_Group m;
                this.AssureWhat();
                RemoveChoices(this._VO.What.What_Groups, "Description", g => g.ChoiceSelectedElement);
                foreach (Description d in this._WhatDescs)
                {
                    m = new VOEvent.What_Group();
                    m.Description = d.ToVODescription();
                    this._VO.What.What_Groups.Add(m);
                }
            }
            if (this._WhatRefs != null)
            {
                VOEvent.What_Group m;
                this.AssureWhat();
                RemoveChoices(this._VO.What.What_Groups, "Reference", g => g.ChoiceSelectedElement);
                foreach (Reference r in this._WhatRefs)
                {
                    m = new VOEvent.What_Group();
                    m.Reference = r.ToVOReference();
                    this._VO.What.What_Groups.Add(m);

                }
            }
            // Each Parameter becomes its own What group that holds a single Param.
            if (this._Params != null)
            {
                VOEvent.What_Group m;
                this.AssureWhat();
                RemoveChoices(this._VO.What.What_Groups, "Param", g => g.ChoiceSelectedElement);
                foreach (Parameter p in this._Params)
                {
                    m = new VOEvent.What_Group();
                    m.Param = p.ToVOParam();
                    this._VO.What.What_Groups.Add(m);                    
                }
            }
            // Parameter groups go through ToVOGroup and are appended after the single params.
            if (this._ParamGrps != null)
            {
                VOEvent.What_Group m;
                this.AssureWhat();
                RemoveChoices(this._VO.What.What_Groups, "Group", g => g.ChoiceSelectedElement);
                foreach (ParameterGroup g in this._ParamGrps)
                {
                    m = new VOEvent.What_Group();
                    m.Group = g.ToVOGroup();
                    this._VO.What.What_Groups.Add(m);
                }
            }
            // Citations follow the same pattern: EventIVORN, then Description, then Reference
            // groups, each cleared by its own kind before it is re-added.
            if (this._CitesIvorns != null)
            {
                VOEvent.Citations_Group m;
                this.AssureCitations();
                RemoveChoices(this._VO.Citations.Citations_Groups, "EventIVORN", g => g.ChoiceSelectedElement);
                foreach (IVORN id in this._CitesIvorns)
                {
                    m = new VOEvent.Citations_Group();
                    m.EventIVORN = id.ToVOIvorn();
                    this._VO.Citations.Citations_Groups.Add(m);
                }
            }
            if (this._CitesDescs != null)
            {
                VOEvent.Citations_Group m;
                this.AssureCitations();
                RemoveChoices(this._VO.Citations.Citations_Groups, "Description", g => g.ChoiceSelectedElement);
                foreach (Description d in this._CitesDescs)
                {
                    m = new VOEvent.Citations_Group();
                    m.Description = d.ToVODescription();
                    this._VO.Citations.Citations_Groups.Add(m);
                }
            }
            if (this._CitesRefs != null)
            {
                VOEvent.Citations_Group m;
                this.AssureCitations();
                RemoveChoices(this._VO.Citations.Citations_Groups, "Reference", g => g.ChoiceSelectedElement);
                foreach (Reference r in this._CitesRefs)
                {
                    m = new VOEvent.Citations_Group();
                    m.Reference = r.ToVOReference();
                    this._VO.Citations.Citations_Groups.Add(m);

                }
            }
            // Inferences sit in a plain collection rather than choice groups, so the whole
            // collection is cleared and refilled from _Infs.
            if (this._Infs != null)
            {
                this.AssureWhy();
                this._VO.Why.Inferences.Clear();
                foreach (Inference inf in this._Infs)
                {
                    this._VO.Why.Inferences.Add(inf.ToVOInference());
                }
            }

            // NoBanner is set through the type name, so it is static and applies to every later
            // ToXml call in the process, not just this document.
            XmlObjectBase.NoBanner = true; // Suppress XML banner/comment.

            // A fresh context is built on each read, so these aliases apply only to this
            // serialization.
            XmlSerializationContext ctx = new XmlSerializationContext();
            ctx.NamespaceAliases.Add("voe", "http://www.ivoa.net/xml/VOEvent/v1.1");
            ctx.NamespaceAliases.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            ctx.NamespaceAliases.Add("xlink", "http://www.w3.org/1999/xlink");

            // The replacements below rely on the exact text ToXml produces: the plain declaration,
            // and the xlink namespace declaration written out with these attribute quotes and
            // spacing.
            string s = this._VO.ToXml(true, Formatting.Indented, EOLType.LF, ctx);
            // Adds the encoding to the XML declaration. This only works if the serializer wrote
            // the declaration exactly as matched here.
            s = s.Replace("<?xml version=\"1.0\"?>", "<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            // Swaps every xlink namespace declaration for the VOEvent schemaLocation attribute.
            // The xsi alias registered above is what makes that attribute's prefix valid. The
            // replacement on the ObsDataLocation line puts an xlink declaration back on that
            // element.
            s = s.Replace("xmlns:xlink=\"http://www.w3.org/1999/xlink\"",
                "xsi:schemaLocation=\"http://www.ivoa.net/xml/VOEvent/v1.1 http://www.ivoa.net/xml/VOEvent/VOEvent-v1.1.xsd\"");
            // The empty replacement removes every occurrence in the document, not only those on
            // ivorn elements.
            s = s.Replace(" xlink:type=\"simple\"", ""); // Sometimes we don't need this attribute in ivorn element.
            // Makes the STC namespace the default for the ObsDataLocation subtree and declares
            // xlink there. The setter strips this same default namespace again on input.
            s = s.Replace("<ObsDataLocation>", "<ObsDataLocation xmlns=\"http://www.ivoa.net/xml/STC/stc-v1.30.xsd\" xmlns:xlink=\"http://www.w3.org/1999/xlink\">");

            return s;
        }

        // The value is rewritten as a string before parsing. Only _VO is reloaded; the cache
        // fields such as _Date, _RA, _Desc and the pending lists keep whatever they held before.
        set
        {
            // Strip default namespace and schema references.
            string v = value;
            // This runs even for pre-patched input, because the matching getter always adds this
            // default namespace and it has to come out again before the text is parsed back.
            v = v.Replace("xmlns=\"http://www.ivoa.net/xml/STC/stc-v1.30.xsd\"", "");

            // Fix common coding errors.
            if (!v.Contains("<!--@@PREPATCHED@@-->"))
            {
                // Turns a default VOEvent namespace into the voe prefix. The two lines after it
                // rename the root tags to match, so the root element lands in the prefixed
                // namespace.
                v = v.Replace("xmlns=\"http://www.ivoa.net/xml/VOEvent/v1.1\"", "xmlns:voe=\"http://www.ivoa.net/xml/VOEvent/v1.1\"");
                v = v.Replace("<VOEvent", "<voe:VOEvent");
                v = v.Replace("</VOEvent", "</voe:VOEvent");
                // Matches a schemaLocation whose namespace and schema address have no space
                // between them, and puts the separating space back.
                v = v.Replace("xsi:schemaLocation=\"http://www.ivoa.net/xml/VOEvent/v1.1http://www.ivoa.net/xml/VOEvent/VOEvent-v1.1.xsd\"",
                    "xsi:schemaLocation=\"http://www.ivoa.net/xml/VOEvent/v1.1 http://www.ivoa.net/xml/VOEvent/VOEvent-v1.1.xsd\"");

                // Definitely need to do the 1st 2 of these, at least (above) or the parse will fail.
                
                // Part of VOEvent Standard Section 4.2.2, but causes problems for alerts such as VOEvent-X:
                v = v.Replace("<Citations/>", "");
                // The spaced self-closing form needs its own Replace, because the line above only
                // matches the form without a space.
                v = v.Replace("<Citations />", "");

                // The fix only applies when the whole token matches; other spellings of the system
                // ID pass through as they are.
                v = v.Replace("FK5-UTC-GEO", "UTC-FK5-GEO"); // Other way around is correct. Error in some schema docs & examples.

                // Open and close tags are renamed separately. Attributes on the opening tag are
                // kept, because only the tag-name prefix is matched.
                v = v.Replace("<EventID", "<EventIVORN");
                v = v.Replace("</EventID", "</EventIVORN");

                // Singleline lets the Description span several lines. The lazy .*? stops at the
                // first closing Description tag, so only a Name that directly wraps one
                // Description is unwrapped.
                Regex rx = new Regex(@"<Name>\s*(<Description>.*?</Description>)\s*</Name>", RegexOptions.Singleline);
                v = rx.Replace(v, "$1"); // VOEvent-X putting a Description element in a Name element.

                // A plain substring replace, so every occurrence of the text units=" anywhere in
                // the message becomes unit=".
                v = v.Replace("units=\"", "unit=\"");

                // Lowercases the ID attribute only where it directly follows the AstroCoordSystem
                // tag name.
                v = v.Replace("<AstroCoordSystem ID=", "<AstroCoordSystem id=");

                // This repair runs only for messages whose ivorn attribute begins with the prefix
                // tested here.
                if (v.Contains("ivorn=\"ivo://nvo.caltech.edu/voeventnet#catot"))
                {
                    // The leading greedy .* makes the capture the content of the last ISOTime
                    // element. Everything outside it is dropped, leaving only that time text in
                    // iTime.
                    rx = new Regex(@".*<ISOTime>(.*)</ISOTime>.*", RegexOptions.Singleline);
                    string iTime = rx.Replace(v, "$1");
                    // A compact date with no dashes is expanded to an ISO date at midnight. For
                    // example 20080115 becomes 2008-01-15T00:00:00. Text shorter than eight
                    // characters makes Substring throw, and since this is outside the try block
                    // the exception reaches the caller unwrapped.
                    if (!iTime.Contains("-"))
                    {
                        string isoTime = iTime.Substring(0, 4) + "-" + iTime.Substring(4, 2) + "-" + iTime.Substring(6, 2) + "T00:00:00";
                        // The greedy capture runs from the first ISOTime tag to the last, so the
                        // replacement assumes the message has a single ISOTime element.
                        rx = new Regex(@"<ISOTime>(.*)</ISOTime>", RegexOptions.Singleline);
                        v = rx.Replace(v, "<ISOTime>" + isoTime + "</ISOTime>");
                    }
                }

                // Lazy matching with Singleline removes each Instrument element separately,
                // including ones that span several lines. The same applies to the Error2PA and
                // SpaceFrame removals below.
                rx = new Regex(@"<Instrument>.*?</Instrument>", RegexOptions.Singleline);
                v = rx.Replace(v, "");

                rx = new Regex(@"<Error2PA>.*?</Error2PA>", RegexOptions.Singleline);
                v = rx.Replace(v, "");

                rx = new Regex(@"<SpaceFrame>.*?</SpaceFrame>", RegexOptions.Singleline);
                v = rx.Replace(v, "");
            }

            // Parse.
            bool fail = false;
            // msg collects the error text from the whole exception chain, because only this text
            // is handed on.
            string msg = "";
            try
            {
                // The model ignores unknown attributes and elements, so parts it has no type for
                // are dropped silently rather than causing a failure.
                XmlSerializationContext ctx = XmlSerializationContext.Default;
                ctx.IgnoreUnknownAttributes = true;
                ctx.IgnoreUnknownElements = true;
                // Parses into the existing _VO object instead of replacing it, so the XMLModel
                // reference held by callers stays valid.
                this._VO.FromXml(v, ctx);
            }
            catch (Exception e)
            {
                fail = true;
                // Each inner exception's message is added on its own CRLF-separated line,
                // outermost first.
                msg = "Bad VOEvent message: " + e.Message;
                while (e.InnerException != null)
                {
                    e = e.InnerException;
                    msg = msg + "\r\n" + e.Message;
                }
            }

            if (fail)
            {
                // Only the collected message is passed on; the original exception is not attached
                // as an inner exception.
                throw new VOEventFormatException(msg);
            }
        }
    }

    /// <summary>
    /// Returns the live model itself. Edits made through it skip the cache fields, and the next XML
    /// read overwrites any group kind whose pending list is non-null.
    /// </summary>
    public VOEvent.VOEvent XMLModel
    {
        get { return _VO; }
    }


    /// <summary>
    /// Gets or sets the IVORN, a globally unique identifier for a VOEvent.
    /// </summary>
    public string IVORN
    {
        // Reads and writes go straight to the model with no caching and no checks.
        get { return this._VO.Ivorn; }
        set { this._VO.Ivorn = value; }
    }


    /// <summary>
    /// Gets or sets attribute that defines the purpose of the VOEvent message.
    /// </summary>
    /// <exception cref="ArgumentException">
    /// Value not one of expected: test, prediction, utility, or observation.
    /// </exception>
    public string Role
    {
        get 
        {             
            return this._VO.Role.ToString();
        }

        set
        {
            // Parsing ignores case, so "Observation" and "observation" both work. An unknown name
            // throws ArgumentException and null throws ArgumentNullException, both from
            // Enum.Parse.
            this._VO.Role = (VOEvent.Enumerations.RoleTypes)Enum.Parse(typeof(VOEvent.Enumerations.RoleTypes), value, true);
        }
    }


    /// <summary>
    /// Gets or sets the VOEvent message schema version.
    /// </summary>
    public string Version
    {
        // Stored as given, without checks; the XML setter does not change the version text either.
        get { return this._VO.Version; }
        set { this._VO.Version = value; }
    }


    /// <summary>
    /// Gets whether a Description to XMLModel exists.
    /// </summary>
    public bool DescriptionExists
    {
        get 
        {
            // The wrapper is built once, the first time a model description is found. Later checks
            // return true from the cache without looking at the model again.
            if (this._Desc == null)
            {
                if (this._VO.Description == null)
                {
                    return false;
                }
                this._Desc = new Description(this._VO.Description);
            }
            return true;
        }
    }


    /// <summary>
    /// Gets or sets the 1-line short description of the event.
    /// </summary>
    public Description Description
    {
        get
        {
            if (this.DescriptionExists)
            {
                return this._Desc;
            }
            throw new VOEventFormatException("Description cannot be found.");
        }

        set 
        {
            // The cache is assigned before the conversion, so it changes even if ToVODescription
            // then throws.
            this._Desc = value;
            this._VO.Description = value.ToVODescription();
        }
    }


    /// <summary>
    /// Gets whether a valid Date exists in the model.
    /// </summary>
    public bool DateExists
    {
        get
        {
            // DateTime.MinValue marks an empty cache, so a date equal to MinValue is never treated
            // as cached.
            if (this._Date != DateTime.MinValue)
            {
                return true;
            }                
            try
            {
                if (this._VO.Who.IsValidDate)
                {
                    // The model value is forced to Kind Utc whatever kind the library reports. Any
                    // exception, for example a missing Who element, makes the check return false.
                    this._Date = DateTime.SpecifyKind(this._VO.Who.Date.AsUtcDateTime, DateTimeKind.Utc);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {                
                return false;
            }
        }
    }



    /// <summary>
    /// Gets or sets the VOEvent issue date/time.
    /// Your Kind propety must be DateTimeKind.Utc. Do not send any local mode 
    /// dates in VOEvents.
    /// </summary>
    public DateTime Date
    {
        get
        {
            if (this.DateExists)
            {
                return this._Date;
            }
            throw new VOEventFormatException("Date cannot be found.");
        }
        
        set
        {
            // The cache stores the value as passed, with its original Kind. Only the model copy
            // goes through DateTimeToXml.
            this._Date = value;
            this.AssureWho();
            this._VO.Who.Date = this.DateTimeToXml(value, false);
        }
    }


    /// <summary>
    /// Gets whether a valid event name (IVOA ivorn of known event source) exists.
    /// </summary>
    public bool NameExists
    {
        get
        {
            try
            {
                // Not cached: the model is asked every time, and any exception from the lookup
                // counts as absent.
                return this._VO.Why.IsValidName;
            }
            catch (Exception)
            {                
                return false;
            }
        }
    }


    /// <summary>
    /// Gets or sets the event name (IVOA ivorn of known event source).
    /// May be set to null.
    /// </summary>
    public string Name
    {
        get
        {
            if (!this.NameExists)
            {
                throw new VOEventFormatException("Name cannot be found.");
            }
            // Reached only after NameExists has returned true, so the Why section exists by this
            // point.
            return this._VO.Why.Name; 
        }

        set 
        {
            // AssureWhy runs first so the assignment has a Why element to write into.
            this.AssureWhy(); 
            this._VO.Why.Name = value;
        }
    }    
        

    /// <summary>
    /// Gets whether a valid event's concept exists.
    /// </summary>
    public bool ConceptExists
    {
        get
        {
            try
            {
                // Like NameExists, this asks the model on every call and has no cache.
                return this._VO.Why.IsValidConcept;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }


    /// <summary>
    /// Gets or sets the event concept.
    /// May be set to null.
    /// </summary>
    public string Concept
    {
        get
        {
            if (!this.ConceptExists)
            {
                throw new VOEventFormatException("Concept cannot be found.");
            }
            return this._VO.Why.Concept;
        }

        set 
        {
            this.AssureWhy();
            this._VO.Why.Concept = value;
        }
    }


    /// <summary>
    /// Gets whether event importance is available.
    /// </summary>
    public bool ImportanceExists
    {
        get
        {
            try
            {
                // A missing Why element or any other read failure counts as absent instead of
                // throwing.
                return this._VO.Why.IsValidImportance;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }


    /// <summary>
    /// Gets or sets the event's importance, a floating point value between
    /// 0.0 (unimportant or unknown) and 1.0 (essential).  Value cannot be
    /// set to null.
    /// </summary>
    public float Importance
    {
        get 
        {
            if (!this.ImportanceExists)
            {
                throw new VOEventFormatException("Importance cannot be found.");
            }
            // Returned as stored; this getter does not check the documented 0.0 to 1.0 range.
            return this._VO.Why.Importance;            
        }

        set
        {
            this.AssureWhy(); 
            // Stored as given; the setter does not check the value's range.
            this._VO.Why.Importance = value;
        }
    }


    /// <summary>
    /// Gets whether event expiration time is available.
    /// </summary>
    public bool ExpiresExists
    {
        get
        {
            try
            {
                return this._VO.Why.IsValidExpires;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }


    /// <summary>
    /// Gets or sets the event's expiration time.
    /// Your Kind propety must be DateTimeKind.Utc. Do not send any local mode 
    /// dates in VOEvents.
    /// </summary>
    public DateTime Expires
    {
        get
        {
            if (!this.ExpiresExists)
            {
                throw new VOEventFormatException("Expires cannot be found.");
            }
            // Converted again on every read, because Expires has no cache field.
            return DateTime.SpecifyKind(this._VO.Why.Expires.AsUtcDateTime, DateTimeKind.Utc);
        }

        set
        {
            this.AssureWhy(); 
            // Written through the same conversion as Date, so the two values are formatted alike.
            this._VO.Why.Expires = this.DateTimeToXml(value, false);
        }
    }


    /// <summary>
    /// Gets whether an Author exists.
    /// </summary>
    public bool AuthorExists
    {
        get 
        {
            // Without a Who element there is no author. Once a Who element exists, this returns
            // true even if both author parts are null, because the wrapper is built from whatever
            // the model holds.
            if (this._VO.Who == null)
            {
                return false;
            }

            if (this._Author != null)
            {
                return true;
            }
            // The wrapper combines the two separate model fields, AuthorIVORN and Author, into one
            // object.
            this._Author = new Author(this._VO.Who.AuthorIVORN, this._VO.Who.Author);
            return true;
        }
    }


    /// <summary>
    /// Gets or sets the author of the event.
    /// </summary>
    public Author Author
    {
        get
        {
            if (!this.AuthorExists)
            {
                throw new VOEventFormatException("Author info cannot be found.");
            }
            return this._Author;
        }

        set
        {
            this._Author = value;
            // The author's IVORN is written only when its text is non-empty, so an empty IVORN
            // leaves any AuthorIVORN already in the model unchanged.
            if (value.IVORN.Text != "")
            {
                this.AssureWho();
                this._VO.Who.AuthorIVORN = value.IVORN.ToVOIvorn();
            }
            this.AssureWho();
            this._VO.Who.Author = value.ToVOAuthor();
        }
    }

    
    /// <summary>
    /// Gets whether a valid ObsLong exists in the model.
    /// </summary>
    public bool ObsLongExists
    {
        get
        {
            // NaN marks an empty cache. Once any value has been cached, the model is not read
            // again.
            if (!double.IsNaN(this._ObsLong))
            {
                return true;
            }
            try
            {
                // The 3D position is tried first and the 2D position second. If reading the 3D
                // path throws, the catch returns false before the 2D branch is tried, so the
                // fallback is used only when the 3D path can be read but has no C1.
                if (this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C1 != null)
                {
                    this._ObsLong = this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C1.PrimitiveValue;
                    return true;
                }
                else if (this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position2D.Value2.C1 != null)
                {
                    this._ObsLong = this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position2D.Value2.C1.PrimitiveValue;
                    return true;
                }
                return false;
            }
            catch (Exception)
            {                
                return false;
            }
        }
    }


    /// <summary>
    /// Gets or sets observatory longitude.
    /// </summary>
    public double ObsLong
    {
        get
        {
            if (!this.ObsLongExists)
            {
                throw new VOEventFormatException("Obs Longitude cannot be found");
            }
            return this._ObsLong;
        }

        set
        {
            // The setters always write to the 3D position, in degrees, whichever position the
            // value was read from.
            this.CreateObsCoordsIf(); this._ObsLong = value;
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Name1 = "Long";
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C1 = new VOEvent.Double1();
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C1.PrimitiveValue = value;
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C1.Pos_unit = VOEvent.Enumerations.PosUnitTypes.Deg;
        }
    }


    /// <summary>
    /// Gets whether a valid ObsLat exists in the model.
    /// </summary>
    public bool ObsLatExists
    {
        get
        {
            if (!double.IsNaN(this._ObsLat))
            {
                return true;
            }
            try
            {
                // Latitude uses the second component, C2, with the same 3D-first order and the
                // same rule that a throw ends the search.
                if (this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C2 != null)
                {
                    this._ObsLat = this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C2.PrimitiveValue;
                    return true;
                }
                else if (this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position2D.Value2.C2 != null)
                {
                    this._ObsLat = this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position2D.Value2.C2.PrimitiveValue;
                    return true;
                }
                return false;
            }
            catch (Exception)
            {                
                return false;
            }
        }
    }


    /// <summary>
    /// Gets or sets observatory Latitude.
    /// </summary>
    public double ObsLat
    {
        get
        {
            if (!this.ObsLatExists)
            {
                throw new VOEventFormatException("Obs Latitude cannot be found");
            }
            return this._ObsLat;
        }

        set
        {
            this.CreateObsCoordsIf(); this._ObsLat = value;
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Name2 = "Lat";
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C2 = new VOEvent.Double1();
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C2.PrimitiveValue = value;
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C2.Pos_unit = VOEvent.Enumerations.PosUnitTypes.Deg;
        }
    }


    /// <summary>
    /// Gets whether a valid ObsElev exists in the model.
    /// </summary>
    public bool ObsElevExists
    {
        get
        {
            if (!double.IsNaN(this._ObsElev))
            {
                return true;
            }
            try
            {
                // Elevation has no 2D fallback, because a 2D position holds only two components.
                if (this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C3 != null)
                {
                    this._ObsElev = this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C3.PrimitiveValue;
                    return true;
                }
                return false;
            }
            catch (Exception)
            {                
                return false;
            }
        }
    }


    /// <summary>
    /// Gets or sets observatory elevation (altitude).
    /// </summary>
    public double ObsElev
    {
        get
        {
            if (!this.ObsElevExists)
            {
                throw new VOEventFormatException("Obs Elevation cannot be found.");
            }
            return this._ObsElev;
        }

        set
        {
            this.CreateObsCoordsIf(); this._ObsElev = value;
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Name3 = "Elev";
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C3 = new VOEvent.Double1();
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C3.PrimitiveValue = value;
            // Elevation is the only observatory coordinate written in metres; longitude and
            // latitude use degrees.
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3.C3.Pos_unit = VOEvent.Enumerations.PosUnitTypes.M;
        }
    }


    /// <summary>
    /// Gets or sets observatory name/id.
    /// Cannot be set to an empty string.
    /// </summary>
    public string ObsId
    {
        get
        {
            // Returns only the cached field and never reads the model, so after parsing through
            // XML this stays null until it is set here.
            return this._ObsId;
        }

        set 
        {
            // Only the empty string is rejected; null gets past this check.
            if (value == "")
            {
                throw new VOEventFormatException("Obs ID cannot be set to an empty string.");
            }
            this.CreateObsCoordsIf(); this._ObsId = value;
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.Id = value;
        }
    }


    /// <summary>
    /// Gets whether a valid 2D RA exists in the model.
    /// </summary>
    public bool RAExists
    {
        get
        {
            if (!double.IsNaN(this._RA))
            {
                return true;
            }
            // Degrees are assumed unless the position declares a valid unit.
            VOEvent.Enumerations.PosUnitTypes unit = VOEvent.Enumerations.PosUnitTypes.Deg;
            try
            {
                VOEvent.Position2D p = this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D;
                if (p.IsValidUnit)
                {
                    unit = p.Unit;
                }                

                // Component names are compared after trimming. For example Name1 "Dec" and Name2 "
                // RA " select C2. When neither name is set, C1 is taken by position. If names are
                // set but neither is RA, the result is false.
                if (p.IsValidName1 && p.Name1.Trim() == "RA")
                {
                    this._RA = p.Value2.C1.PrimitiveValue;
                }
                else if (p.IsValidName2 && p.Name2.Trim() == "RA")
                {
                    this._RA = p.Value2.C2.PrimitiveValue;
                }
                else if (!p.IsValidName1  &&  !p.IsValidName2)
                {
                    this._RA = p.Value2.C1.PrimitiveValue;
                }
                else
                {
                    return false;
                }                
            }
            catch (Exception)
            {
                return false;
            }
            
            // A unit other than degrees clears the cache and throws from this Exists check itself.
            // Callers that use it as a plain test must be ready for that exception.
            if (unit != VOEvent.Enumerations.PosUnitTypes.Deg)
            {
                this._RA = double.NaN;
                throw new VOEventFormatException("Coordinates in " + unit.ToString() + " are not supported.");
            }
            return true;
        }
    }


    /// <summary>
    /// Gets or sets target's 2D RA in degrees.
    /// </summary>
    public double RA
    {
        get
        {            
            if (this.RAExists)
            {
                return this._RA;
            }
            else
            {
                throw new VOEventFormatException("RA cannot be found.");
            }
        }

        set
        {
            // Setting RA also writes Name1 "RA", so the name-based lookup above finds it in C1 on
            // later reads.
            this.CreateTargetCoordsIf(); this._RA = value;

            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Name1 = "RA";

            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C1 = new VOEvent.Double1();
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C1.PrimitiveValue = value;
        }
    }


    /// <summary>
    /// Gets whether a valid 2D Dec exists in the model.
    /// </summary>
    public bool DecExists
    {
        get
        {
            if (!double.IsNaN(this._DE))
            {
                return true;
            }
            VOEvent.Enumerations.PosUnitTypes unit = VOEvent.Enumerations.PosUnitTypes.Deg;
            try
            {
                VOEvent.Position2D p = this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D;
                if (p.IsValidUnit)
                {
                    unit = p.Unit;
                }                

                // This mirrors RAExists. With no names set, Dec is taken from C2 by position.
                if (p.IsValidName1 && p.Name1.Trim() == "Dec")
                {
                    this._DE = p.Value2.C1.PrimitiveValue;
                }
                else if (p.IsValidName2 && p.Name2.Trim() == "Dec")
                {
                    this._DE = p.Value2.C2.PrimitiveValue;
                }
                else if (!p.IsValidName1 && !p.IsValidName2)
                {
                    this._DE = p.Value2.C2.PrimitiveValue;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            // Throws here as well, outside the try block, so the exception reaches callers of both
            // DecExists and Dec.
            if (unit != VOEvent.Enumerations.PosUnitTypes.Deg)
            {
                this._DE = double.NaN;
                throw new VOEventFormatException("Coordinates in " + unit.ToString() + " are not supported.");
            }
            return true;
        }
    }


    /// <summary>
    /// Gets or sets target's 2D Dec in degrees.
    /// </summary>
    public double Dec
    {
        get
        {
            if (this.DecExists)
            {
                return this._DE;
            }
            else
            {
                throw new VOEventFormatException("Dec cannot be found.");
            }
        }

        set
        {
            this.CreateTargetCoordsIf(); this._DE = value;

            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Name2 = "Dec";

            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C2 = new VOEvent.Double1();
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2.C2.PrimitiveValue = value;
        }
    }


    /// <summary>
    /// Gets whether a valid 2D Error2Radius exists in the model.
    /// </summary>
    public bool ErrorRadiusExists
    {
        get
        {
            if (!double.IsNaN(this._ErrorRad))
            {
                return true;
            }
            try
            {
                VOEvent.Position2D e2d = this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D;
                // A missing radius element means absent. The radius is read without any unit
                // check, unlike RA and Dec.
                if (e2d.Error2Radius == null)
                {
                    return false;                    
                }

                this._ErrorRad = e2d.Error2Radius.PrimitiveValue;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }


    /// <summary>
    /// Gets or sets error radius in degrees.
    /// </summary>
    public double ErrorRadius
    {
        get
        {
            if (this.ErrorRadiusExists)
            {
                return this._ErrorRad;
            }
            else
            {
                throw new VOEventFormatException("Error2Radius cannot be found.");
            }
        }

        set
        {
            this.CreateTargetCoordsIf(); this._ErrorRad = value;
            
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Error2Radius = new VOEvent.Double1();
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Error2Radius.PrimitiveValue = value;
        }
    }


    /// <summary>
    /// Gets whether a valid CoordSystemID exists in the model (valid systems appear in AstroCoordSystem or in AstroCoords).
    /// </summary>
    public bool CoordSystemIDExists
    {
        get
        {
            // "?" marks an empty cache, so an ID that really is "?" is never treated as cached.
            if (this._coordSys != "?")
            {
                return true;
            }
            try
            {
                // The lookup order is the observation's AstroCoordSystem id, then the
                // observation's AstroCoords coord_system_id, then the observatory's AstroCoords
                // coord_system_id. The first match wins and is cached.
                if (this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.IsValidId)
                {
                    this._coordSys = this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.Id;
                    return true;
                }
                else if (this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Coord_system_id != null)
                {
                    this._coordSys = this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Coord_system_id;
                    return true;
                }
                else if (this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Coord_system_id != null)
                {
                    this._coordSys = this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Coord_system_id;
                    return true;
                }
            }
            catch (Exception) 
            { 
            }
            // Any exception while walking the path is ignored and leads to this false.
            return false;
        }
    }


    /// <summary>
    /// Gets or sets the location's reference frame/coordinate system ID.
    /// </summary>
    public string CoordSystemID
    {
        get
        {
            if (this.CoordSystemIDExists)
            {
                return this._coordSys;
            }
            throw new VOEventFormatException("CoordSystemID cannot be found.");
        }

        set
        {
            this.CreateTargetCoordsIf(); this._coordSys = value;
            
            // Writes the ID in both places the lookup checks, and builds the Href by putting the
            // value between the fixed prefix and a trailing slash. For example UTC-FK5-GEO ends up
            // just before the final slash.
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.Id = value;
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.Href = "ivo://STClib/CoordSys#" + value + "/";

            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Coord_system_id = value;
        }
    }


    /// <summary>
    /// Gets whether a valid target ISOTime exists in the model.
    /// </summary>
    public bool ObsDateTimeExists
    {
        get
        {
            if (this._ObsDate != DateTime.MinValue)
            {
                return true;
            }

            // Only the first three characters of the coordinate system ID are compared.
            // UTC-FK5-GEO gives UTC and passes, while TT-ICRS-TOPO gives "TT-" and returns false.
            // An ID shorter than three characters makes Substring throw here. When no ID exists,
            // UTC is assumed.
            string timeSys = this.CoordSystemIDExists ? this.CoordSystemID.Substring(0, 3) : "UTC";
            if (timeSys != "UTC")
            {
                return false;
            }

            // Julian date of the observation.
            double gen = 0;
            VOEvent.TimeInstant i;
            try
            {
                i = this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.TimeInstant;
                if (i.ISOTime != null)
                {
                    // An ISO time is used directly and returns at once; the Julian conversion
                    // below handles only the JD and MJD forms.
                    this._ObsDate = DateTime.SpecifyKind(i.ISOTime.PrimitiveValue.AsUtcDateTime, DateTimeKind.Utc);
                    return true;
                }
                else if (i.JDTime != null)
                {
                    gen = i.JDTime.PrimitiveValue;
                }
                else if (i.MJDTime != null)
                {
                    // The modified Julian date is moved to the Julian scale. For example MJD
                    // 51544.0 plus 2400000.5 gives 2451544.5.
                    gen = i.MJDTime.PrimitiveValue + 2400000.5;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception) 
            {                
                return false;
            }

            // Convert Julian date to DateTime ticks.
            // 1 day = 8.64e+11 ticks; Julian date 2451544.5 = 2000-01-01 00:00:00 UTC = 6.30822816e+17 ticks.
            long us = (long)(6.30822816e+17 + 8.64e+11 * (gen - 2451544.5));
            this._ObsDate = DateTime.SpecifyKind(new DateTime(us), DateTimeKind.Utc);

            return true;
        }
    }


    /// <summary>
    /// Gets or sets the date/time of the observation.
    /// Your Kind propety must be DateTimeKind.Utc. Do not send any local mode 
    /// dates in VOEvents.
    /// Your CoordSystemID property must be "UTC".
    /// </summary>	
    public DateTime ObsDateTime
    {
        get
        {
            if (this.ObsDateTimeExists)
            {
                return this._ObsDate;
            }
            throw new VOEventFormatException("TimeInstant cannot be found or is unsupported type/format.");
        }

        set
        {
            this.CreateTargetCoordsIf(); this._ObsDate = value;
            
            // Only ISOTime is written, and the value's Kind is not checked. Any JD or MJD value in
            // the model is left as it is; on reads ISOTime wins because it is checked first.
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.TimeInstant.ISOTime.PrimitiveValue = this.DateTimeToXml(value, false);
        }
    }


    /// <summary>
    /// Gets whether a VOEvent.Description exists in model.Who.
    /// </summary>
    public bool WhoDescriptionExists
    {
        get
        {
            if (this._WhoDesc != null)
            {
                return true;
            }
            // A missing Who element and a Who element with no description both count as absent.
            if (this._VO.Who == null || this._VO.Who.Description == null)
            {
                return false;
            }
            this._WhoDesc = new Description(this._VO.Who.Description);
            return true;
        }
    }


    /// <summary>
    /// Gets or sets the description of Who.
    /// </summary>
    public Description WhoDescription
    {
        get
        {
            if (this.WhoDescriptionExists)
            {
                return this._WhoDesc;
            }
            throw new VOEventFormatException("WhoDescription cannot be found.");
        }

        set
        {
            // Stored in the cache before AssureWho runs, so the cache is updated even if the model
            // write that follows fails.
            this._WhoDesc = value;
            this.AssureWho();
            this._VO.Who.Description = value.ToVODescription();
        }
    }


    /// <summary>
    /// Gets whether a VOEvent.Reference exists in model.Who.
    /// </summary>
    public bool WhoReferenceExists
    {
        get
        {
            if (this._WhoRef != null)
            {
                return true;
            }
            // As with the Who description, the check needs both the Who element and its Reference
            // before it builds and caches a wrapper.
            if (this._VO.Who == null || this._VO.Who.Reference == null)
            {
                return false;
            }
            this._WhoRef = new Reference(this._VO.Who.Reference);
            return true;
    }
    }


    /// <summary>
    /// Gets or sets the reference of Who.
    /// </summary>
    public Reference WhoReference
    {
        get
        {
            if (this.WhoReferenceExists)
            {
                return this._WhoRef;
            }
            throw new VOEventFormatException("Who-Reference cannot be found.");
        }        

        set 
        {
            // The same order as WhoDescription: the cache first, then the Who element is made sure
            // to exist, then the converted model value is written.
            this._WhoRef = value;
            this.AssureWho();
            this._VO.Who.Reference = value.ToVOReference();
        }
    }

    #endregion
}
}
