/*
 * Adds sequence helpers: picking the element with the largest or smallest key, running an action
 * per item and returning the materialized list, producing adjacent pairs, shuffling, and sliding
 * fixed-size windows. MaxBy, MinBy, ForEach, Shuffle and Windowed copy their input into a list or
 * array first, so the source is enumerated only once. Pairwise and Windowed are lazy iterators and
 * run only when enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Witness.Framework.Common.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Returns the first element whose selected value is the maximum in a generic sequence.
        /// </summary>
        public static TIn MaxBy<TIn, TOut>(this IEnumerable<TIn> items, Func<TIn, TOut> maxBy)
        {
            // Reuses an existing IList so the source is not walked twice, once for Max and once
            // for First.
            var elements = items as IList<TIn> ?? items.ToList();
            var largest = elements.Max(maxBy);
            // Ties go to the earliest element: keys 3, 5, 5 return the first 5. Empty input throws
            // InvalidOperationException from Max or from First.
            return elements.First(o => maxBy.Invoke(o).Equals(largest));
        }

        /// <summary>
        /// Returns the first element whose selected value is the minimum in a generic sequence.
        /// </summary>
        public static TIn MinBy<TIn, TOut>(this IEnumerable<TIn> items, Func<TIn, TOut> minBy)
        {
            var elements = items as IList<TIn> ?? items.ToList();
            var largest = elements.Min(minBy);
            // Same tie and empty-input rules as MaxBy, with the smallest key.
            return elements.First(o => minBy.Invoke(o).Equals(largest));
        }

        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> items, Action<T, int> action)
        {
            var elements = items as IList<T> ?? items.ToList();
            if (items != null)
            {
                // The index passed to the action counts from 0 in enumeration order.
                var i = 0;
                foreach (var item in elements)
                    action.Invoke(item, i++);
            }

            // Returns the materialized list so callers can chain without rerunning a lazy source.
            return elements;
        }

        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            var elements = items as IList<T> ?? items.ToList();
            if (items != null)
            {
                foreach (var item in elements)
                    action.Invoke(item);
            }

            return elements;
        }

        /// <summary>
        /// Iterates over an IEnumerable and provides adjacent pairs
        /// { 1, 3, 5, 7, 9 } becomes { (1, 3), (3, 5), (5, 7), (7, 9) }
        /// </summary>
        public static IEnumerable<Tuple<T, T>> Pairwise<T>(this IEnumerable<T> source)
        {
            // Uses a flag rather than comparing prev with default(T), so items equal to the
            // default still pair correctly; fewer than two items yield nothing.
            bool first = true;
            T prev = default(T);
            foreach (var item in source)
            {
                if (!first)
                    yield return new Tuple<T, T>(prev, item);
                prev = item;
                first = false;
            }
        }

        public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> source)
        {
            var r = new Random();
            T[] values = source.ToArray();
            int n = values.Length;
            // Fisher–Yates shuffle: k is drawn from 0 to n-1 before n drops, so an item may stay
            // put. For three items, a random one swaps into index 2, then one of the first two
            // swaps into index 1.
            while (n > 1)
            {
                int k = r.Next(n);
                n--;
                T temp = values[n];
                values[n] = values[k];
                values[k] = temp;
            }

            // The result is a new array; the source sequence is left untouched.
            return values;
        }

        public static IEnumerable<T[]> Windowed<T>(this IEnumerable<T> seq, int windowSize)
        {
            var enumerable = seq as T[] ?? seq.ToArray();

            // Overlapping windows advance one step: {1,2,3,4} with size 3 yields {1,2,3} and
            // {2,3,4}. A size longer than the input yields nothing.
            for (int i = 0; i + windowSize <= enumerable.Length; i++)
            {
                // Each window is a fresh array, so callers may keep or modify it without affecting
                // later windows.
                T[] withinWindow = new T[windowSize];
                Array.Copy(enumerable, i, withinWindow, 0, windowSize);
                yield return withinWindow;
            }
        }
    }
}
