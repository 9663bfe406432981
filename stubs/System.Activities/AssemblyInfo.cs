// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): assembly identity.
using System.Reflection;

[assembly: AssemblyTitle("System.Activities (Flowster stand-in of the WF4 runtime)")]
[assembly: AssemblyVersion("4.0.0.0")]
[assembly: AssemblyFileVersion("4.0.0.0")]
