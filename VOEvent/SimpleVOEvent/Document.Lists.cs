/*
 * Builds, caches and exposes typed lists drawn from the wrapped VOEvent model's How, What,
 * Citations and Why sections. On first read, each getter walks the matching section's groups and
 * keeps those whose ChoiceSelectedElement names the wanted element. It wraps each kept item in a
 * Description, Reference, Parameter, ParameterGroup or IVORN object and stores the list in a
 * backing field, and later reads return that same list. Setters replace the cached list outright,
 * and nothing in these properties writes list changes back to _VO.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler.SimpleVOEvent
{
public partial class Document
{
    #region "Collection-access Properties"

    /// <summary>
    /// Gets or sets list of How Description elements to XMLModel.
    /// </summary>
    public List<Description> HowDescriptions
    {
        // The getter returns the cached list whenever one exists, so the groups are scanned at
        // most once until the backing field is set to null again.
        get
        {
            if (this._HowDescs != null)
            {
                return this._HowDescs;
            }

            // The list is created and cached before the null checks, so a document without a How
            // section or groups yields an empty list rather than null, and that empty list is
            // reused.
            this._HowDescs = new List<Description>();
            if (this._VO.How != null  &&  this._VO.How.How_Groups != null)
            {
                foreach (VOEvent.How_Group g in this._VO.How.How_Groups)
                {
                    // Each group holds one chosen element, and only those whose choice is
                    // "Description" count. For example, groups [Description, Reference,
                    // Description] give two entries here and one in HowReferences, in document
                    // order.
                    if (g.ChoiceSelectedElement == "Description")
                    {
                        this._HowDescs.Add(new Description(g.Description));
                    }
                }
            }
            return this._HowDescs;
        }

        set
        {
            // Assigning null clears the cache so the next read rebuilds the list from _VO.
            // Assigning a list makes later reads return it unchanged, with no check against _VO.
            this._HowDescs = value;
        }
    }


    /// <summary>
    /// Gets or sets list of How Reference elements to XMLModel.
    /// </summary>
    public List<Reference> HowReferences
    {
        get
        {
            if (this._HowRefs != null)
            {
                return this._HowRefs;
            }

            // This getter follows the same build-once pattern as HowDescriptions over the same How
            // groups, but keeps only "Reference" choices.
            this._HowRefs = new List<Reference>();
            if (this._VO.How != null  &&  this._VO.How.How_Groups != null)
            {
                foreach (VOEvent.How_Group g in this._VO.How.How_Groups)
                {
                    if (g.ChoiceSelectedElement == "Reference")
                    {
                        this._HowRefs.Add(new Reference(g.Reference));
                    }
                }
            }
            return this._HowRefs;
        }

        set
        {
            this._HowRefs = value;
        }
    }


    /// <summary>
    /// Gets or sets list of What Descriptions elements to XMLModel.
    /// </summary>
    public List<Description> WhatDescriptions
    {
        get
        {
            if (this._WhatDescs != null)
            {
                return this._WhatDescs;
            }

            this._WhatDescs = new List<Description>();
            // The four What-based properties filter the same What_Groups by different element
            // names. Since a group has a single ChoiceSelectedElement, it lands in at most one of
            // the four lists, and groups naming any other element appear in none.
            if (this._VO.What != null  &&  this._VO.What.What_Groups != null)
            {
                foreach (VOEvent.What_Group g in this._VO.What.What_Groups)
                {
                    if (g.ChoiceSelectedElement == "Description")
                    {
                        this._WhatDescs.Add(new Description(g.Description));
                    }
                }
            }
            return this._WhatDescs;
        }

        set
        {
            this._WhatDescs = value;
        }
    }


    /// <summary>
    /// Gets or sets list of What Reference elements to XMLModel.
    /// </summary>
    public List<Reference> WhatReferences
    {
        get
        {
            if (this._WhatRefs != null)
            {
                return this._WhatRefs;
            }

            this._WhatRefs = new List<Reference>();
            if (this._VO.What != null  &&  this._VO.What.What_Groups != null)
            {
                foreach (VOEvent.What_Group g in this._VO.What.What_Groups)
                {
                    if (g.ChoiceSelectedElement == "Reference")
                    {
                        // Each Reference wraps the group's Reference child, and a new wrapper is
                        // made only on the first uncached read.
                        this._WhatRefs.Add(new Reference(g.Reference));
                    }
                }
            }
            return this._WhatRefs;
        }

        set
        {
            this._WhatRefs = value;
        }
    }


    /// <summary>
    /// Gets or sets list of What Param elements to XMLModel.
    /// </summary>
    public List<Parameter> Parameters
    {
        get
        {
            if (this._Params != null)
            {
                return this._Params;
            }

            this._Params = new List<Parameter>();
            if (this._VO.What != null  &&  this._VO.What.What_Groups != null)
            {
                foreach (VOEvent.What_Group g in this._VO.What.What_Groups)
                {
                    // Only "Param" choices become Parameter objects, and "Group" choices are left
                    // to ParameterGroups.
                    if (g.ChoiceSelectedElement == "Param")
                    {
                        this._Params.Add(new Parameter(g.Param));
                    }
                }
            }
            return this._Params;
        }

        set
        {
            this._Params = value;
        }
    }


    /// <summary>
    /// Gets or sets list of What Group elements to XMLModel.
    /// </summary>
    public List<ParameterGroup> ParameterGroups
    {
        get
        {
            if (this._ParamGrps != null)
            {
                return this._ParamGrps;
            }

            this._ParamGrps = new List<ParameterGroup>();
            if (this._VO.What != null  &&  this._VO.What.What_Groups != null)
            {
                foreach (VOEvent.What_Group g in this._VO.What.What_Groups)
                {
                    if (g.ChoiceSelectedElement == "Group")
                    {
                        // Unlike the other lists, the whole What_Group is passed to
                        // ParameterGroup, not a child element taken from it.
                        this._ParamGrps.Add(new ParameterGroup(g));
                    }
                }
            }
            return this._ParamGrps;
        }

        set
        {
            this._ParamGrps = value;
        }
    }


    /// <summary>
    /// Gets or sets list of Citation IVORN elements to XMLModel.
    /// </summary>
    public List<IVORN> CitationsIvorns
    {
        get
        {
            if (this._CitesIvorns != null)
            {
                return this._CitesIvorns;
            }

            this._CitesIvorns = new List<IVORN>();
            // Both the Citations section and its group collection may be absent, and either case
            // leaves the cached list empty.
            if (this._VO.Citations != null  &&  this._VO.Citations.Citations_Groups != null)
            {
                foreach (VOEvent.Citations_Group g in this._VO.Citations.Citations_Groups)
                {
                    // Only groups whose choice is "EventIVORN" are wrapped as IVORN objects here,
                    // while "Description" and "Reference" choices go to the two properties below.
                    if (g.ChoiceSelectedElement == "EventIVORN")
                    {
                        this._CitesIvorns.Add(new IVORN(g.EventIVORN));
                    }
                }
            }
            return this._CitesIvorns;
        }

        set
        {
            this._CitesIvorns = value;
        }
    }


    /// <summary>
    /// Gets or sets list of Citation Description elements to XMLModel.
    /// </summary>
    public List<Description> CitationsDescriptions
    {
        get
        {
            if (this._CitesDescs != null)
            {
                return this._CitesDescs;
            }

            this._CitesDescs = new List<Description>();
            if (this._VO.Citations != null  &&  this._VO.Citations.Citations_Groups != null)
            {
                foreach (VOEvent.Citations_Group g in this._VO.Citations.Citations_Groups)
                {
                    if (g.ChoiceSelectedElement == "Description")
                    {
                        // This is the same kind of filter over Citations_Groups used for the IVORN
                        // list, and it keeps the document order of the kept items.
                        this._CitesDescs.Add(new Description(g.Description));
                    }
                }
            }
            return this._CitesDescs;
        }

        set
        {
            this._CitesDescs = value;
        }
    }


    /// <summary>
    /// Gets or sets list of Citation Reference elements to XMLModel.
    /// </summary>
    public List<Reference> CitationsReferences
    {
        get
        {
            if (this._CitesRefs != null)
            {
                return this._CitesRefs;
            }
            // The new list is stored before the scan, so it is cached even when the Citations
            // section is missing.
            this._CitesRefs = new List<Reference>();
            if (this._VO.Citations != null  &&  this._VO.Citations.Citations_Groups != null)
            {
                foreach (VOEvent.Citations_Group g in this._VO.Citations.Citations_Groups)
                {
                    if (g.ChoiceSelectedElement == "Reference")
                    {
                        this._CitesRefs.Add(new Reference(g.Reference));
                    }
                }
            }
            return this._CitesRefs;
        }

        set
        {
            this._CitesRefs = value;
        }
    }


    /// <summary>
    /// Exposes every inference in the Why section, wrapped one to one, using the same
    /// cache-or-build rule as the other lists.
    /// </summary>
    public List<Inference> Inferences
    {
        get
        {
            if (this._Infs != null)
            {
                return this._Infs;
            }

            this._Infs = new List<Inference>();
            // Inferences are read straight from the Why section's collection rather than from
            // choice groups, so no ChoiceSelectedElement filter applies and each item is kept.
            if (this._VO.Why != null  &&  this._VO.Why.Inferences != null)
            {
                foreach (VOEvent.Inference inf in this._VO.Why.Inferences)
                {
                    this._Infs.Add(new Inference(inf));
                }
            }
            return this._Infs;
        }

        set
        {
            // As with the other setters, null forces a rebuild on the next read, and any other
            // list is returned as given.
            this._Infs = value;
        }
    }

    #endregion
}
}
