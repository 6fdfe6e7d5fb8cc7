/*
 * Adds two helpers for any sequence: ForEach runs an action on each item in order, and IsEmpty
 * reports whether the sequence has no items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talridor.Present.Core
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        public static bool IsEmpty<T>(this IEnumerable<T> items)
        {
            // Any stops at the first item, so the sequence is not fully enumerated.
            return !items.Any();
        }
    }
}
