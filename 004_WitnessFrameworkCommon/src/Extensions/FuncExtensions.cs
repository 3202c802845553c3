/*
 * Wraps a function so that its results are computed once and then cached: once overall for the
 * parameterless form, once per distinct argument for the one-argument form.
 */
using System;
using System.Collections.Generic;

namespace Witness.Framework.Common.Extensions
{
    public static class FuncExtensions
    {
        public static Func<T> AsMemoized<T>(this Func<T> func)
        {
            T value = default(T);
            // A separate flag keeps a computed default(T) result cached instead of recomputing it.
            var isSet = false;
            return () =>
            {
                if (!isSet)
                {
                    value = func();
                    isSet = true;
                }
                return value;
            };
        }

        public static Func<T, U> AsMemoized<T, U>(this Func<T, U> func)
        {
            // The cache grows by one entry per distinct argument and is never trimmed.
            var values = new Dictionary<T, U>();

            return v =>
            {
                U result;

                if (!values.TryGetValue(v, out result))
                    values[v] = result = func(v);

                return result;
            };
        }
    }
}
