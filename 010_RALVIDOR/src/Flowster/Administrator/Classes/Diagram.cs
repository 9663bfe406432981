/*
 * An ItemsControl whose static constructor makes WPF look up a default theme style keyed by
 * Diagram.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class Diagram : ItemsControl
    {
        static Diagram()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Diagram), new FrameworkPropertyMetadata(typeof(Diagram)));
        }
    }
}
