/*
 * Walks the WPF visual tree below an element and collects every descendant of the requested type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class WpfHelpers
    {
        /// <summary>
        /// The search is depth-first, with each match added before its own descendants, and the
        /// parent itself is not included. A null parent gives an empty list. Any exception is
        /// swallowed, and the list returns whatever was collected before it.
        /// </summary>
        public static List<T> GetChildrenOfType<T>(DependencyObject parent) where T : DependencyObject
        {
            var list = new List<T>();
            try
            {
                if (parent != null)
                {
                    int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
                    for (int i = 0; i < childrenCount; i++)
                    {
                        var child = VisualTreeHelper.GetChild(parent, i);
                        if (child is T)
                        {
                            list.Add((T)child);
                        }
                        list.AddRange(GetChildrenOfType<T>(child));
                    }
                }
            }
            catch (Exception)
            {
                // Ignore
            }
            return list;
        }
    }
}
