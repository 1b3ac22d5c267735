/*
 * Finds constraint plug-ins on disk and feeds each one the observatory and target geometry it
 * judges. LoadConstraints loads every DLL in the ConstraintPlugIns folder under Engine.Path. It
 * creates the class named after each file, gives it the one shared host, and adds it to the static
 * list. LoadObservation then fills one plug-in's inputs for a given observation at a given time.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Data;

namespace ALRINO.Scheduler
{
    public class Constraints
    {
        static ArrayList s_PlugIns = new ArrayList();
        static ConstraintHost s_Host = new ConstraintHost();

        private Constraints()
        {
        }

        public static ArrayList PlugIns
        {
            get { return s_PlugIns; }
        }

        public static void LoadConstraints()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(System.IO.Path.Combine(Engine.Path, "ConstraintPlugIns"));
            foreach (FileInfo file in dirInfo.GetFiles("*.dll"))
            {
                string AssemblyPath = file.FullName;
                // The type name comes from the file name without its extension, so Foo.dll must
                // define ALRINO.Scheduler.Foo.
                string ClassName = "ALRINO.Scheduler." + file.Name.Replace(file.Extension, "");
                try
                {
                    Assembly a = Assembly.LoadFrom(AssemblyPath);
                    // A missing type (throwOnError is true) or a failed cast lands in the catch
                    // below. That DLL is logged and skipped, and the remaining files still load.
                    Type t = a.GetType(ClassName, true);
                    IConstraintPlugIn ipi = (IConstraintPlugIn)Activator.CreateInstance(t);
                    ipi.Host = s_Host;
                    s_PlugIns.Add(ipi);
                }
                catch (Exception e)
                {
                    Logger.Log("Failed to load Constraint plugin " + AssemblyPath, LogLevel.Brief);
                    Logger.Log(e.Message, LogLevel.Brief);
                }
            }
        }

        public static void LoadObservation(IConstraintPlugIn C, Observation Obs, DateTime ObsTime)
        {
            // Hour angle, azimuth and altitude come from the sidereal time at ObsTime, so the
            // plug-in sees the target as it will stand then, not now.
            double LST = SkyMath.DateUtcToLst(ObsTime);
            double HA = SkyMath.HourAngle(Obs.RA, LST);
            double Az, Alt;
            SkyMath.ZeqToHor(HA, Obs.Dec, out Az, out Alt);

            C.Lat = Engine.Sequencer.Latitude;
            C.Long = Engine.Sequencer.Longitude;
            C.Elev = Engine.Sequencer.Elevation;
            C.AlignMode = Engine.Sequencer.AlignMode;
            C.UpLimit = Engine.Sequencer.TiltUpLimit;
            C.MinElev = Engine.Sequencer.MinimumElevation;
            C.RotOffs = Engine.Sequencer.PABias;
            C.RA = Obs.RA;
            C.Dec = Obs.Dec;
            C.PA = Obs.PA;
            C.HA = HA;
            C.Az = Az;
            C.Alt = Alt;
            C.LST = LST;
            C.UTC = ObsTime;
            C.Duration = (double)Obs.EstimatedTime;
            // Each observation keeps its constraint parameters keyed by the plug-in's Name.
            C.Param = Obs.Constraints[C.Name].ParamValue;
        }
    }
}
