using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// Class that allows the setting to be made of when to highlight a
    /// target element during a drag drop operation
    /// </summary>
    public static class GridDropHighlighter
    {
        /// <summary>
        /// The current item that has the drop operation over it.
        /// </summary>
        private static DataGridRow _currentItem;

        /// <summary>
        /// Boolean flag that determines if a drop is possible
        /// </summary>
        private static bool _dropPossible;

        /// <summary>
        /// Key used to set the IsDropTarget property
        /// </summary>
        private static readonly DependencyPropertyKey IsPossibleDropTargetKey =
            DependencyProperty.RegisterAttachedReadOnly("IsPossibleDropTarget",
                typeof(bool),
                typeof(GridDropHighlighter),
                new FrameworkPropertyMetadata(null, CalculateIsPossibleDropTarget));

        /// <summary>
        /// Dependency property that can be placed directly on a target element to
        /// visualize if it can be the target of a drag drop operation
        /// </summary>
        public static readonly DependencyProperty IsPossibleDropTargetProperty =
            IsPossibleDropTargetKey.DependencyProperty;

        /// <summary>
        /// Gets the IsPossibleDropTarget value of a given dependency object
        /// </summary>
        /// <param name="obj">Object to get the value from</param>
        /// <returns>Value of the property that was attached to the object</returns>
        public static bool GetIsPossibleDropTarget(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsPossibleDropTargetProperty);
        }

        /// <summary>
        /// If an element has the IsPossibleDropTarget dependency property
        /// on it and it is the same element returned from the HitTest method
        /// let it know that it is the current valid drop target.
        /// </summary>
        /// <param name="item">Item that wants to check if it is the current
        /// valid drop target</param>
        /// <param name="value">Value used in the coerce value delegate.
        /// Unused in this method</param>
        /// <returns>Boolean value of true if the item is the drop target false otherwise</returns>
        private static object CalculateIsPossibleDropTarget(DependencyObject item, object value)
        {
            // Used as the coerce callback, so each InvalidateProperty recomputes the value. Only
            // the current row, and only while a drop is possible, gets true.
            return item == _currentItem && _dropPossible ? true : false;
        }

        /// <summary>
        /// Static constructor that registers the handlers for the
        /// DragEnter and DragOver events.  These are both tunneling events
        /// that are called on the parent elements first before the child
        /// elements get it.
        /// </summary>
        static GridDropHighlighter()
        {
            _currentItem = null;

            // The last argument, true, makes these handlers run even when a row's drag events are
            // already marked handled.
            EventManager.RegisterClassHandler(typeof(DataGridRow),
                DataGridRow.PreviewDragEnterEvent,
                new DragEventHandler(OnDragEvent), true);

            EventManager.RegisterClassHandler(typeof(DataGridRow),
                DataGridRow.PreviewDragLeaveEvent,
                new DragEventHandler(OnDragLeave), true);

            EventManager.RegisterClassHandler(typeof(DataGridRow),
                DataGridRow.PreviewDragOverEvent,
                new DragEventHandler(OnDragEvent), true);

            EventManager.RegisterClassHandler(typeof(DataGridRow),
                DataGridRow.PreviewDropEvent,
                new DragEventHandler(OnDropEvent), true);
        }

        /// <summary>
        /// Sets the current item being dragged over and invalidates its IsDropTarget property.
        /// </summary>
        /// <param name="sender">New current item being dragged over.</param>
        /// <param name="args">Drag event arguments.</param>
        private static void OnDragEvent(object sender, DragEventArgs args)
        {
            // Locking serializes updates to the two static fields shared by every row.
            lock (IsPossibleDropTargetProperty)
            {
                // invalidate the current item
                _dropPossible = false;
                if (_currentItem != null)
                {
                    DataGridRow item = _currentItem;
                    // The field is cleared before invalidating, so the old row's coercion now
                    // yields false.
                    _currentItem = null;
                    item.InvalidateProperty(IsPossibleDropTargetProperty);
                }

                // sanity check the effect
                if (args.Effects != DragDropEffects.None)
                {
                    // Any effect other than None counts as a droppable target.
                    _dropPossible = true;
                }

                if (sender is DataGridRow)
                {
                    // invalidate the new item
                    _currentItem = sender as DataGridRow;
                    // Invalidating after both fields are set makes the new row coerce to true.
                    _currentItem.InvalidateProperty(IsPossibleDropTargetProperty);
                }
            }
        }

        /// <summary>
        /// Sets the current item being dragged over and invalidates its IsDropTarget property.
        /// </summary>
        /// <param name="sender">New current item being dragged over.</param>
        /// <param name="args">Drag event arguments.</param>
        private static void OnDragLeave(object sender, DragEventArgs args)
        {
            // Leaving keeps the row current but with _dropPossible false, so its highlight turns
            // off.
            lock (IsPossibleDropTargetProperty)
            {
                // invalidate the current item
                _dropPossible = false;
                if (_currentItem != null)
                {
                    DataGridRow item = _currentItem;
                    _currentItem = null;
                    item.InvalidateProperty(IsPossibleDropTargetProperty);
                }

                if (sender is DataGridRow)
                {
                    // invalidate the new item
                    _currentItem = sender as DataGridRow;
                    _currentItem.InvalidateProperty(IsPossibleDropTargetProperty);
                }
            }
        }

        /// <summary>
        /// Sets the current item being dragged over and invalidates its IsDropTarget property.
        /// </summary>
        /// <param name="sender">New current item being dragged over.</param>
        /// <param name="args">Drag event arguments.</param>
        private static void OnDropEvent(object sender, DragEventArgs args)
        {
            // After a drop the row stays current, but _dropPossible is false, so no row stays
            // highlighted.
            lock (IsPossibleDropTargetProperty)
            {
                // invalidate the current item
                _dropPossible = false;
                if (_currentItem != null)
                {
                    DataGridRow item = _currentItem;
                    _currentItem = null;
                    item.InvalidateProperty(IsPossibleDropTargetProperty);
                }

                if (sender is DataGridRow)
                {
                    // invalidate the new item
                    _currentItem = sender as DataGridRow;
                    _currentItem.InvalidateProperty(IsPossibleDropTargetProperty);
                }
            }
        }
    }
}
