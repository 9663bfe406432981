/*
 * An extension method that searches the visual tree depth-first for the first descendant of type
 * T. Children are visited in index order, and each child is tested before its own subtree.
 */
using System.Windows;
using System.Windows.Media;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes
{
    public static class WPFHelper
    {
        public static T GetChildOfType<T>(this DependencyObject depObj) where T : DependencyObject
        {
            T result;
            // A null starting object returns null instead of throwing.
            if (depObj == null)
            {
                result = default(T);
            }
            else
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    T t = child as T;
                    if (t == null)
                    {
                        // The search descends into a child only when the child itself is not a T.
                        t = child.GetChildOfType<T>();
                    }
                    T t2 = t;
                    if (t2 != null)
                    {
                        result = t2;
                        return result;
                    }
                }
                // When no descendant matches, the result is null, and depObj itself is never
                // tested.
                result = default(T);
            }
            return result;
        }
    }
}
