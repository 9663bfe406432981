using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Designer.Classes
{
    /// <summary>
    /// A helper class containing methods to safely add and remove items from IList sources.
    /// </summary>
    public static class LockedListHelper
    {
        /// <summary>
        /// An object used to synchronize access to IList sources
        /// </summary>
        private static object sync = new object();

        /// <summary>
        /// Adds an item to the <see cref="T:System.Collections.IList"/>.
        /// </summary>
        /// <param name="elements">The list to add to.</param>
        /// <param name="item">The <see cref="T:System.Object"/> to add to the <see cref="T:System.Collections.IList"/>.</param>
        public static void LockedAdd<T>(this List<T> elements, T item)
        {
            try
            {
                lock (sync)
                {
                    elements.Add(item);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.IList"/>.
        /// </summary>
        /// <param name="elements">The list to remove from.</param>
        /// <param name="item">The <see cref="T:System.Object"/> to remove from the <see cref="T:System.Collections.IList"/>.</param>
        public static void LockedRemove<T>(this List<T> elements, T item)
        {
            try
            {
                lock (sync)
                {
                    elements.Remove(item);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts an item to the <see cref="T:System.Collections.IList"/> at the specified index.
        /// </summary>
        /// <param name="elements">The list to insert to.</param>
        /// <param name="index">The zero-based index at which value should be inserted.</param>
        /// <param name="item">The <see cref="T:System.Object"/> to insert into the <see cref="T:System.Collections.IList"/>.</param>
        public static void LockedInsert<T>(this List<T> elements, int index, T item)
        {
            try
            {
                lock (sync)
                {
                    elements.Insert(index, item);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds a range of items to the <see cref="List{T}"/>.
        /// </summary>
        /// <param name="elements">The list to add to.</param>
        /// <param name="items">The <see cref="IEnumerable{T}"/> to add to the <see cref="List{T}"/>.</param>
        public static void LockedAddRange<T>(this List<T> elements, IEnumerable<T> items)
        {
            try
            {
                lock (sync)
                {
                    elements.AddRange(items);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
