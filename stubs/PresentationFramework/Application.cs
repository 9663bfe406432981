// Stand-in of WPF's PresentationFramework (System.Windows.Application): no WPF application runs in
// a test or workflow host process here, so there is no current application.
using System.Reflection;

[assembly: AssemblyTitle("PresentationFramework (Flowster stand-in)")]
[assembly: AssemblyVersion("4.0.0.0")]
[assembly: AssemblyFileVersion("4.0.0.0")]

namespace System.Windows
{
    public class Application
    {
        public static Application Current
        {
            get { return null; }
        }
    }
}
