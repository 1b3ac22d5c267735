/*
 * Exposes scheduler settings read from Scheduler.exe.xml, which sits in a folder located from the
 * running assembly's path. The constructor finds that folder once and opens the file. Each
 * property then reads an engine or logger value on every access, passing a fallback value.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using ALRINO.Profile;


namespace ALRINO.Scheduler
{

  [Guid("ADA80AF6-2EBA-482c-895E-A0D6C645FEC9")]
public interface _SchedulerConfig 
    {
        
    double SunDownAlt { get; }
    bool UserPriorities { get; }
    double PeriodicAF { get; }
    string LogDirectory { get; }
    string ConfPath { get; }
    }


  [ClassInterface(ClassInterfaceType.None)]
  [Guid("447D2319-8B28-311A-9D9F-2E933F9B720D")]
  public class SchedulerConfig : _SchedulerConfig
   {
    Xml P;
    string cpath = "??";

    public      SchedulerConfig()
      {
      cpath  = Assembly.GetExecutingAssembly().Location;
      char sep = System.IO.Path.DirectorySeparatorChar;
      // For a location like X/SchedulerConfig/bin/Debug/a.dll, the match points at the separator
      // before SchedulerConfig, so the trimmed path is X.
      int index = cpath.LastIndexOf(sep + "SchedulerConfig" + sep + "bin" + sep);
      // Without that layout, the cut falls at the last separator, leaving the assembly's own
      // folder.
      if (index == -1) index = cpath.LastIndexOf(sep);
      cpath = cpath.Remove(index,cpath.Length-index);
      P = new Xml(System.IO.Path.Combine(cpath, "Scheduler.exe.xml"));
      }

    public double SunDownAlt 
      {
      get {
        return P.GetValue("engine","sun down altitude",-12.0);
        }
      }

    public bool  UserPriorities 
      {
      get {
        return P.GetValue("engine", "user priorities",true);
        }
      }
    public double  PeriodicAF 
      {
      get {
        return P.GetValue("engine","periodic autofocus interval",0.0);
        }
      }
    public string  LogDirectory 
      {
      get {
        string L = P.GetValue("logger", "log directory", "");
        // An empty setting falls back to a Scheduler Engine Logs folder under the user's
        // documents, with a trailing separator.
        if (L == "")
          L = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ACP Astronomy", "Scheduler Engine Logs") + System.IO.Path.DirectorySeparatorChar;
        return L;
        }
      }

    public string  ConfPath { get { return cpath; } }
    }
}
