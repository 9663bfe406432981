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

    public class FrameworkElement : UIElement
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

    // The controls the inline script dialog holds in fields (its language list and buttons).
    public class ItemsControl : Control
    {
    }

    public class ComboBox : System.Windows.Controls.Primitives.Selector
    {
    }

    public class ListBoxItem : ContentControl
    {
    }

    public class ComboBoxItem : ListBoxItem
    {
    }

    public class Button : System.Windows.Controls.Primitives.ButtonBase
    {
    }

    // The controls the Designer's main window holds in fields (its REST client reads one of them).
    public class TabControl : System.Windows.Controls.Primitives.Selector
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class UserControl : ContentControl
    {
    }

    public class ProgressBar : System.Windows.Controls.Primitives.RangeBase
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    public class Selector : System.Windows.Controls.ItemsControl
    {
    }

    public class ButtonBase : System.Windows.Controls.ContentControl
    {
    }

    public class RangeBase : System.Windows.Controls.Control
    {
    }
}

namespace System.Windows.Markup
{
    // Implemented by the XAML-compiled Designer controls that hook events inside styles/templates.
    public interface IStyleConnector
    {
        void Connect(int connectionId, object target);
    }
}
