/*
 * Holds one accent colour offered in the appearance picker: its lookup name and display brushes.
 */
using MahApps.Metro.Controls;
using System.Windows.Media;
namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public class AccentColorMenuData
    {
        public string Name { get; set; }

        public Brush BorderColorBrush { get; set; }

        public Brush ColorBrush { get; set; }
    }
}
