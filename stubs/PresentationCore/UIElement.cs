// Stand-in of WPF's PresentationCore: no element is laid out or drawn here; an element only keeps
// its Visibility (the Designer's REST client shows or hides its error label). IInputElement is
// only the type the designer's dialog editors name.
using System.Reflection;

[assembly: AssemblyTitle("PresentationCore (Flowster stand-in)")]
[assembly: AssemblyVersion("4.0.0.0")]
[assembly: AssemblyFileVersion("4.0.0.0")]

namespace System.Windows
{
    public enum Visibility
    {
        Visible = 0,
        Hidden = 1,
        Collapsed = 2
    }

    // What takes input (a dialog editor is handed the element that opened it).
    public interface IInputElement
    {
    }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
    }
}
