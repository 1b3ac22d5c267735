/*
 * Wraps a late-bound plan target and exposes its settings as typed properties. Scalar properties
 * read and write straight through to that object on every access, so nothing scalar is cached
 * here. Image sets, comments and wait-until times are copied into local lists once, in the
 * constructor. No shown member writes those lists back, so later edits to them stay local.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
#pragma warning disable 1591

namespace ALRINO.ACP
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Target
    {
        /// <summary>
        /// Tgt must expose enumerable ImageSets, Comments and WaitUntilAuto members, or the loops
        /// throw at run time. Field initializers run before this body, so the three lists already
        /// exist when filled. A wait-until entry that Conversions.ToDate cannot read as a date
        /// throws and aborts construction.
        /// </summary>
        public Target(object Tgt)
        {
            m_Target = Tgt;
            foreach (var Set in m_Target.ImageSets) ImageSets.Add(new ImageSet(Set));
            foreach (var Comment in m_Target.Comments) Comments.Add(Conversions.ToString(Comment));
            foreach (var Until in m_Target.WaitUntilAuto) WaitUntil.Add(Conversions.ToDate(Until));
        }

        /// <summary>
        /// Members on this dynamic field are bound at run time, so a misspelled or missing member
        /// only fails when that property is used.
        /// </summary>
        private dynamic m_Target = null;
        public bool Align { get { return m_Target.Align; } set { m_Target.Align = value; } }
        public bool AutoFocus { get { return m_Target.AutoFocus; } set { m_Target.AutoFocus = value; } }
        public bool AutoGuide { get { return m_Target.AutoGuide; } set { m_Target.AutoGuide = value; } }
        public bool CalFrame { get { return m_Target.CalFrame; } set { m_Target.CalFrame = value; } }
        public bool Calibrate { get { return m_Target.Calibrate; } set { m_Target.Calibrate = value; } }
        public string CalPathName { get { return m_Target.CalPathName; } set { m_Target.CalPathName = value; } }
        /// <summary>
        /// Float properties convert with Conversions.ToSingle, so any numeric or numeric-string
        /// value is accepted. Bool, int, double and string properties rely on dynamic's implicit
        /// conversion instead, which throws at run time on a type mismatch.
        /// </summary>
        public float ChillTemp { get { return Conversions.ToSingle(m_Target.ChillTemp); } set { m_Target.ChillTemp = value; } }

        private System.Collections.Generic.List<string> m_Comments = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> Comments { get { return m_Comments; } }
        public double Dec { get { return m_Target.Dec; } set { m_Target.Dec = value; } }
        public float DecRate { get { return Conversions.ToSingle(m_Target.DecRate); } set { m_Target.DecRate = value; } }
        public int Defocus { get { return m_Target.Defocus; } set { m_Target.Defocus = value; } }
        public string Directory { get { return m_Target.Directory; } set { m_Target.Directory = value; } }
        public float Dither { get { return Conversions.ToSingle(m_Target.Dither); } set { m_Target.Dither = value; } }
        /// <summary>
        /// Read through Convert.ToString rather than by implicit conversion, so a non-string value
        /// still comes back as text.
        /// </summary>
        public string Elements { get { return Convert.ToString(m_Target.Elements); } set { m_Target.Elements = value; } }
        public string FlatPlanName { get { return m_Target.FlatPlanName; } set { m_Target.FlatPlanName = value; } }

        private System.Collections.Generic.List<ImageSet> m_ImageSets = new System.Collections.Generic.List<ImageSet>();
        /// <summary>
        /// Assigning here only swaps the local list; the wrapped target's image sets are untouched.
        /// </summary>
        public System.Collections.Generic.List<ImageSet> ImageSets { get { return m_ImageSets; } set { m_ImageSets = value; } }
        public string Name { get { return m_Target.Name; } set { m_Target.Name = value; } }
        public bool NeedEphem { get { return m_Target.NeedEphem; } set { m_Target.NeedEphem = value; } }
        public bool NonImage { get { return m_Target.NonImage; } set { m_Target.NonImage = value; } }
        public bool NoPointing { get { return m_Target.NoPointing; } set { m_Target.NoPointing = value; } }
        public bool NoPreview { get { return m_Target.NoPreview; } set { m_Target.NoPreview = value; } }
        public bool NoSolve { get { return m_Target.NoSolve; } set { m_Target.NoSolve = value; } }
        public bool OrbTrack { get { return m_Target.OrbTrack; } set { m_Target.OrbTrack = value; } }
        public bool Pointing { get { return m_Target.Pointing; } set { m_Target.Pointing = value; } }

        public float PA { get { return Conversions.ToSingle(m_Target.PA); } set { m_Target.PA = value; } }
        public double RA { get { return m_Target.RA; } set { m_Target.RA = value; } }
        public float RARate { get { return Conversions.ToSingle(m_Target.RARate); } set { m_Target.RARate = value; } }
        public int Repeat { get { return m_Target.Repeat; } set { m_Target.Repeat = value; } }
        public bool Stack { get { return m_Target.Stack; } set { m_Target.Stack = value; } }
        /// <summary>
        /// Write-only: the value is handed to the target and cannot be read back through this
        /// class.
        /// </summary>
        public object SupportLibrary { set { m_Target.SupportLibrary = value; } }
        private System.Collections.Generic.List<string> m_Tags = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Never filled by the constructor, so it starts empty for every target.
        /// </summary>
        public System.Collections.Generic.List<string> Tags { get { return m_Tags; } }
        public string TargetLine { get { return m_Target.TargetLine; } set { m_Target.TargetLine = value; } }

        /// <summary>
        /// The number is cast without range checking. An underlying 6 reads as Planet, while a
        /// value outside 0–14 yields an unnamed TargetType.
        /// </summary>
        public TargetType Type { get { return (TargetType)Conversions.ToInteger(m_Target.Type); } set { m_Target.Type = value; } }

        /// <summary>
        /// DBNull means no air-mass wait, returned as null. Otherwise a new AirMassInfo is built on
        /// every read from AirMass and TimeLimit. Changing that copy does not reach the target.
        /// </summary>
        public AirMassInfo WaitAirMass { get { return ((object)m_Target.WaitAirMass == System.DBNull.Value) ? null : new AirMassInfo(Conversions.ToSingle(m_Target.WaitAirMass.AirMass), Conversions.ToInteger(m_Target.WaitAirMass.TimeLimit)); } }
        public int WaitFor { get { return m_Target.WaitFor; } set { m_Target.WaitFor = value; } }
        public int WaitInLimits { get { return m_Target.WaitInLimits; } set { m_Target.WaitInLimits = value; } }

        private System.Collections.Generic.List<DateTime> m_WaitUntils = new System.Collections.Generic.List<DateTime>();
        public System.Collections.Generic.List<DateTime> WaitUntil { get { return m_WaitUntils; } }
        /// <summary>
        /// Same pattern as WaitAirMass: DBNull gives null, otherwise a fresh ZenDistInfo is built
        /// from ZenDist and TimeLimit on each read.
        /// </summary>
        public ZenDistInfo WaitZenDist { get { return ((object)m_Target.WaitZenDist == System.DBNull.Value) ? null : new ZenDistInfo(Conversions.ToSingle(m_Target.WaitZenDist.ZenDist), Conversions.ToInteger(m_Target.WaitZenDist.TimeLimit)); } }

        /// <summary>
        /// RA, Dec and the rate properties are read through on every access, so reads after this
        /// call return whatever the target then holds.
        /// </summary>
        public void UpdateEphem() { m_Target.UpdateEphem(); }

        /// <summary>
        /// These numbers must match the target's own type codes, because Type converts by number in
        /// both directions.
        /// </summary>
        public enum TargetType : int
        {
            DeepSky = 0,
            CoordJ2000 = 1,
            AsteroidElements = 2,
            CometElements = 3,
            NamedAsteroid = 4,
            NEO_Ephemeris = 5,
            Planet = 6,
            BiasFrame = 7,
            CoolerChill = 8,
            DarkFrame = 9,
            CloseDome = 10,
            OpenDome = 11,
            ManualTarget = 12,
            DiskFlats = 13,
            DawnFlats = 14,
        }
    }
}
