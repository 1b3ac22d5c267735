// The engine and both sequencers name ISequencer from their own namespace.
global using ALRINO.SequencerInterface;
using System.Reflection;

[assembly: AssemblyTitle("Scheduler")]
[assembly: AssemblyConfiguration("the ALRINO Scheduler suite")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
