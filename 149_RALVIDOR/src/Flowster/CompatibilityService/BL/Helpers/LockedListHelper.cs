/*
 * Extension methods that add, remove and insert items on a List<T> while holding a single static
 * lock. They only exclude each other, so code that touches the same list directly, or enumerates
 * it, is not covered by the lock.
 */
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Helpers
{
    public static class LockedListHelper
    {
        /// <summary>
        /// One lock object shared by every list and every element type, so calls on unrelated lists
        /// also wait for each other.
        /// </summary>
        private static object sync = new object();

        public static void LockedAdd<T>(this List<T> elements, T item)
        {
            try
            {
                // Exceptions from the list operation, such as an out-of-range index on Insert,
                // reach the caller, and the lock statement releases the lock on the way out.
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
