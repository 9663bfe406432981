/*
 * Holds a name and a checked flag for one selectable list entry.
 */
using System.ComponentModel;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    public class LibraryModel
    {
        public bool IsChecked { get; set; }
        public string Name { get; set; }
    }
}
