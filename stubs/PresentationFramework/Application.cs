// Stand-in of WPF's PresentationFramework: no WPF application runs in a test or workflow host
// process here, so there is no current application. The element classes only let classes derived
// from them load (the dialogs whose static helpers activities call); no window is shown.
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

    public class FrameworkElement
    {
    }

    public class Window : System.Windows.Controls.ContentControl
    {
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
    }

    // Controls named by the types of a dialog's fields (InlineScriptDialog), which must load for
    // the dialog's static helpers that activities call.
    public class ComboBox : Control
    {
    }

    public class ComboBoxItem : ContentControl
    {
    }

    public class Button : ContentControl
    {
    }
}
