/*
 * Wraps a VOEvent model object and builds its optional sections only when they are first needed,
 * keeping cached values beside it. The constructor creates the model at version 1.1. Each Assure
 * helper creates one missing section, and AssureObsDataLocation chains through AssureWhereWhen.
 * The two Create...If helpers lay out default observation and observatory location subtrees with
 * fixed coordinate-system ids. RemoveChoices and DateTimeToXml help turn lists and dates into
 * model items.
 */
using System;
using System.Collections.Generic;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler.SimpleVOEvent
{
/// <summary>
/// Class for managing all VOEvent fields.
/// </summary>
public partial class Document
{
    #region "Fields"

    /// <summary>
    /// The model object that every Assure and Create helper builds into; the constructor creates it
    /// with Version 1.1, so it is not null after construction.
    /// </summary>
    private VOEvent.VOEvent _VO;    
    private Description _Desc;
    private Author _Author;
    private Description _WhoDesc;
    private Reference _WhoRef;
    private List<Description> _HowDescs;
    private List<Reference> _HowRefs;
    private List<Description> _WhatDescs;
    private List<Reference> _WhatRefs;
    private List<Parameter> _Params;
    private List<ParameterGroup> _ParamGrps;
    private List<IVORN> _CitesIvorns;
    private List<Description> _CitesDescs;
    private List<Reference> _CitesRefs;
    private List<Inference> _Infs;
    private string _coordSys = "?"; // Single-character string indicates not set yet.
    /// <summary>
    /// NaN marks the numeric fields as not set, and DateTime.MinValue does the same for the two
    /// dates below; a test must use double.IsNaN, since NaN never compares equal to itself.
    /// </summary>
    private double _RA = double.NaN;
    private double _DE = double.NaN;
    private double _ErrorRad = double.NaN;
    private double _ObsLong = double.NaN;
    private double _ObsLat = double.NaN;
    private double _ObsElev = double.NaN;
    /// <summary>
    /// Starts empty, and CreateObsCoordsIf treats an empty id as not set.
    /// </summary>
    private string _ObsId = "";
    private DateTime _Date = DateTime.MinValue;
    private DateTime _ObsDate = DateTime.MinValue;

    #endregion

    #region "Constructors"

    /// <summary>
    /// Create new VOEvent Document object.
    /// </summary>
    public Document()
    {
        this._VO = new VOEvent.VOEvent();
        this._VO.Version = "1.1";
    }

    #endregion

    #region "Private methods"

    /// <summary>
    /// Each Assure method creates its section only when it is null, so repeated calls keep what
    /// earlier calls stored.
    /// </summary>
    private void AssureHow()
    {
        if (this._VO.How == null)
        {
            this._VO.How = new VOEvent.How();
        }
    }

    private void AssureWhat()
    {
        if (this._VO.What == null)
        {
            this._VO.What = new VOEvent.What();
        }
    }

    private void AssureWhereWhen()
    {
        if (this._VO.WhereWhen == null)
        {
            this._VO.WhereWhen = new VOEvent.WhereWhen();
        }
    }

    /// <summary>
    /// WhereWhen is ensured first, since ObsDataLocation hangs below it and would otherwise be
    /// assigned on a null section.
    /// </summary>
    private void AssureObsDataLocation()
    {
        this.AssureWhereWhen();
        if (this._VO.WhereWhen.ObsDataLocation == null)
        {
            this._VO.WhereWhen.ObsDataLocation = new VOEvent.ObsDataLocation();
        }
    }

    private void AssureWho()
    {
        if (this._VO.Who == null)
        {
            this._VO.Who = new VOEvent.Who();
        }
    }

    private void AssureWhy()
    {
        if (this._VO.Why == null)
        {
            this._VO.Why = new VOEvent.Why();
        }
    }

    private void AssureCitations()
    {
        if (this._VO.Citations == null)
        {
            this._VO.Citations = new VOEvent.Citations();
        }
    }

    // Takes out of a model list the items of one kind, before XML writes them again from their list.
    private static void RemoveChoices<T>(IList<T> groups, string element, Func<T, string> selected)
    {
        // Walks backward so that a removal does not shift the items still to be checked; for [a,
        // b, b] with element b, indexes 2 and 1 are removed and index 0 stays.
        for (int i = groups.Count - 1; i >= 0; i--)
        {
            if (selected(groups[i]) == element)
            {
                groups.RemoveAt(i);
            }
        }
    }

    private XmlDateTime DateTimeToXml(DateTime t, bool mil)
    {
        // Copies the date parts one by one; milliseconds go in only when mil is true and are 0
        // otherwise, and the last two arguments are always zero.
        return new XmlDateTime((short)t.Year, (byte)t.Month, (byte)t.Day, 
            (byte)t.Hour, (byte)t.Minute, (byte)t.Second, mil ? (short)t.Millisecond : (short)0, 
            (short)0, (short)0);
    }

    private void CreateTargetCoordsIf()
    {
        // Builds the observation location only while all five checks report nothing set; once any
        // of them holds a value, the existing subtree is kept instead of being replaced by a fresh
        // one.
        if (!this.RAExists  &&  !this.DecExists  &&  !this.CoordSystemIDExists  &&  !this.ErrorRadiusExists  &&  !this.ObsDateTimeExists)
        {
            this.AssureObsDataLocation();
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation = new VOEvent.Location();
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem = new VOEvent.CoordinateSystem();
            // The chained assignment also stores the default id in _coordSys, which replaces the
            // single-character not-set marker.
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.Id = this._coordSys = "UTC-FK5-GEO"; // Default.
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoordSystem.Href = "ivo://STClib/CoordSys#UTC-FK5-GEO/";
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords = new VOEvent.Coordinates();
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Coord_system_id = "UTC-FK5-GEO"; // Default.
            // Time, TimeInstant, ISOTime and Value2 are created empty here, and their values are
            // filled in afterwards.
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time = new VOEvent.Time();
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.Unit = VOEvent.Enumerations.TimeUnitTypes.S;
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.TimeInstant = new VOEvent.TimeInstant();
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Time.TimeInstant.ISOTime = new VOEvent.ISOTime();
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D = new VOEvent.Position2D();
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Unit = VOEvent.Enumerations.PosUnitTypes.Deg;
            this._VO.WhereWhen.ObsDataLocation.ObservationLocation.AstroCoords.Position2D.Value2 = new VOEvent.Value2();
        }
    }

    private void CreateObsCoordsIf()
    {
        // The observatory follows the same pattern: its subtree is built only while longitude,
        // latitude, elevation and the observatory id are all unset.
        if (!this.ObsLongExists  &&  !this.ObsLatExists  &&  !this.ObsElevExists  &&  this.ObsId == "")
        {
            this.AssureObsDataLocation();
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation = new VOEvent.Location();
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoordSystem = new VOEvent.CoordinateSystem();
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoordSystem.Id = "UTC-GEOD-TOPO";
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoordSystem.Href = "ivo://STClib/CoordSys#UTC-GEOD-TOPO/";
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords = new VOEvent.Coordinates();
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Coord_system_id = "UTC-GEOD-TOPO"; // Default.
            // The observatory uses a 3D position with Value3, where the target above uses
            // Position2D with Value2.
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D = new VOEvent.Position3D();
            this._VO.WhereWhen.ObsDataLocation.ObservatoryLocation.AstroCoords.Position3D.Value3 = new VOEvent.Value3();
        }
    }

    #endregion
}
}
