// The program's name and version (shown in the log, the About balloon and the broker replies).
using System.Reflection;

[assembly: AssemblyTitle("VOEvent Receiver")]
[assembly: AssemblyConfiguration("the ALRINO Scheduler suite")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
