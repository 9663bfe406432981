/*
 * Adds a lazy DistinctBy extension that keeps the first element for each key, in source order.
 */
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public static class Distinct
    {
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector)
        {
            HashSet<TKey> knownKeys = new HashSet<TKey>();
            foreach (var element in source)
            {
                // HashSet.Add returns false for a key already seen, using default equality. For
                // keys 1, 2, 1, only the first two elements are yielded.
                if (knownKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }
    }
}
