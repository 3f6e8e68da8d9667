/*
 * Sorts a copy of any sequence with a comparison and returns it, leaving the source untouched so
 * calls can chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MVC.Utilities.Helpers
{
    public static class EnumerableHelper
    {
        public static IEnumerable<T> ChainableSort<T>(this IEnumerable<T> List, Comparison<T> Comparison)
        {
            var Copy = List.ToList();
            Copy.Sort(Comparison);
            return Copy;

        }
    }
}
