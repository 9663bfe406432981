/*
 * A serializable pair of an image string and an optional offset point.
 */
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes
{
    [System.Serializable]
    public class SnippingPattern
    {
        public string Image { get; set; }

        public Point? OffsetPoint { get; set; }
    }
}
