/*
 * Converts float or byte sequences to comma-separated text and parses such text back into floats,
 * always with the invariant culture so the decimal point is '.' and never clashes with the comma
 * delimiter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Witness.Framework.Common.Extensions
{
    public static class ByteArrayExtension
    {
        public static string ToCsv(this IEnumerable<float> data)
        {
            return string.Join(",", data.ToList().Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        public static string ToCsv(this IEnumerable<byte> data)
        {
            return string.Join(",", data.ToList().Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        /// Null or empty text gives an empty list; otherwise "1.5,2" gives [1.5, 2.0], and any
        /// field that is not a number makes float.Parse throw.
        /// </summary>
        public static List<float> ToByteList(this string csv)
        {
            if (!string.IsNullOrEmpty(csv))
            {
                return csv.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToList();
            }

            return new List<float>();
        }
    }
}
