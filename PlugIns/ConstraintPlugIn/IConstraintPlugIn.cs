/*
 * Defines the contract between a scheduler host and its constraint plug-ins, plus the exceptions
 * and enums they share. The host and plug-in reference each other: the plug-in receives the host
 * through its write-only Host property, and the host receives the plug-in through Register. Nearly
 * every plug-in property is write-only. Data goes in through setters and comes back only through
 * Allowable, EstimatedTime and FailureReason.
 */
using System;

namespace ALRINO.Scheduler;

public class NeverRiseException : ApplicationException
{
    public NeverRiseException()
    {
    }

    public NeverRiseException(string message) : base(message)
    {
    }

    public NeverRiseException(string message, Exception inner) : base(message, inner)
    {
    }
}

public class NeverSetException : ApplicationException
{
    public NeverSetException()
    {
    }

    public NeverSetException(string message) : base(message)
    {
    }

    public NeverSetException(string message, Exception inner) : base(message, inner)
    {
    }
}

public enum AlignModeType
{
    AltAz,
    Polar,
    German
}

public enum ConstraintResult
{
    Allow,
    Veto,
    Fail
}

public interface IConstraintHost
{
    bool Register(IConstraintPlugIn ipi);
    void Log(string message, LogLevel level);
    DateTime RiseTime(double RA, double Dec, double Altitude);
    DateTime SetTime(double RA, double Dec, double Altitude);
    double LowLimit(double Azimuth);
    void SunEphem(DateTime UtcTime, out double RA, out double Dec);
    void MoonEphem(DateTime UtcTime, out double RA, out double Dec);
    double SunAltitude { get; }
    double HoursToSunrise { get; }
    bool IsMoonDown { get; }
    double HoursToMoonrise { get; }
    double HoursToMoonset { get; }
    double MoonDistance(double RA, double Dec);
    double MoonPhase { get; }
    double MoonIllumination { get; }
    SkyConditionValue SkyCondition { get; }
}

public interface IConstraintPlugIn
{
    IConstraintHost Host { set; }
    string Name { get; }
    int Version { get; }
    string ParamSpec { get; }

    double Lat { set; }
    double Long { set; }
    double Elev { set; }
    AlignModeType AlignMode { set; }

    double UpLimit { set; }
    double MinElev { set; }
    double RotOffs { set; }
    double RA { set; }
    double Dec { set; }
    double PA { set; }
    double HA { set; }
    double Az { set; }
    double Alt { set; }
    double LST { set; }
    DateTime UTC { set; }
    double Duration { set; }

    /// <summary>
    /// The array is untyped, and nothing in the interface checks how many elements it has or their
    /// types.
    /// </summary>
    object[] Param { set; }

    ConstraintResult Allowable();
    DateTime EstimatedTime { get; }
    string FailureReason { get; }
}

/// <summary>
/// The values are not contiguous because no member has the value 1, so casting the int 1 gives an
/// unnamed LogLevel.
/// </summary>
public enum LogLevel
{
    Brief = 0,
    Normal = 2,
    Debug = 3,
    Extreme = 4
}

/// <summary>
/// The numbers rise with quality, so Excellent (3) compares greater than Fair (1) and ordering
/// checks work on these values directly.
/// </summary>
public enum SkyConditionValue
{
    Excellent = 3,
    Good = 2,
    Fair = 1,
    Poor = 0
}
