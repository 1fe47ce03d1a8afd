using System;
using System.Collections.Generic;

namespace DaldaVex.Extensions.Linq
{
    public static class SelectWhereExtension
    {
        /// <summary>
        /// Selects the items that match the predicate, handing the selector each item together
        /// with its position in the whole source (not among the matches).
        /// </summary>
        public static IEnumerable<TResult> SelectWhere<TSource, TResult>(this IEnumerable<TSource> source,
            Func<TSource, int, TResult> selector, Func<TSource, bool> predicate)
        {
            int index = 0;
            foreach (TSource item in source)
            {
                if (predicate(item))
                {
                    yield return selector(item, index);
                }

                index++;
            }
        }
    }
}
