using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RALVIDOR.Flowster.Designer.UserControls
{
    /// <summary>
    /// A help balloon: a small pop-up with a caption, placed on one side of the element it explains;
    /// it closes when the mouse leaves it or its element.
    /// </summary>
    public class Balloon
    {
        public enum Position
        {
            Top,
            Bottom,
            Left,
            Right
        }

        private readonly Popup popup;

        public event EventHandler Closed;

        public Balloon(UIElement placementTarget, string caption, Position position)
        {
            popup = new Popup
            {
                PlacementTarget = placementTarget,
                Placement = position == Position.Top ? PlacementMode.Top
                    : position == Position.Left ? PlacementMode.Left
                    : position == Position.Right ? PlacementMode.Right
                    : PlacementMode.Bottom,
                StaysOpen = false,
                Child = new Border
                {
                    Padding = new Thickness(6),
                    BorderThickness = new Thickness(1),
                    BorderBrush = System.Windows.Media.Brushes.Gray,
                    Background = System.Windows.SystemColors.InfoBrush,
                    Child = new TextBlock { Text = caption, TextWrapping = TextWrapping.Wrap, MaxWidth = 300 }
                }
            };
            popup.Closed += (s, e) => Closed?.Invoke(this, EventArgs.Empty);
            popup.Child.MouseLeave += (s, e) => popup.IsOpen = false;
            placementTarget.MouseLeave += (s, e) => { if (!popup.Child.IsMouseOver) popup.IsOpen = false; };
        }

        public void Show()
        {
            popup.IsOpen = true;
        }
    }
}
