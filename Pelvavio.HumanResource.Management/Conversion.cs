/*
 * Provides a DistinctBy extension that streams a sequence lazily and keeps only the first element
 * for each key, in source order.
 */
using System;
using System.Collections.Generic;

namespace Pelvavio.HumanResource.Management
{
    public static class Conversion
    {
        public static IEnumerable<TSource> DistinctBy
           <TSource, TKey>(this IEnumerable<TSource> source,Func<TSource, TKey> keySelector)
        {
            HashSet<TKey> seenKeys = new HashSet<TKey>();
            foreach (TSource element in source)
            {
                // HashSet.Add returns false for a key already seen, so keys 1, 2, 1 yield only the
                // first two elements.
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }
    }
}
