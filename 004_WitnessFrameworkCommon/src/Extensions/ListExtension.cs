/*
 * Adds list helpers: XML serialization into a named wrapper element, splitting into fixed-size
 * chunks, and a truncated mean that drops an equal share from each end of the sorted data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;


namespace Witness.Framework.Common.Extensions
{
    public static class ListExtension
    {

        public static XElement ToXml<T>(this List<T> items, string elementName)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(List<T>));
                var xElement = new XElement(elementName);
                using (var writer = xElement.CreateWriter())
                {
                    serializer.Serialize(writer, items);
                }
                return xElement;
            }
            catch (Exception)
            {
                // Any serialization failure, such as a type XmlSerializer cannot handle, returns
                // null rather than throwing.
                return null;
            }
        }




        public static IEnumerable<IEnumerable<T>> Chunk<T>(this List<T> source, int chunksize)
        {
            while (source.Any())
            {
                yield return source.Take(chunksize);
                // Rebinds source to a new list, so chunks already yielded keep their items. Five
                // items with chunksize 2 give chunks of 2, 2 and 1.
                source = source.Skip(chunksize).ToList();
            }
        }

        public static double TruncatedMean(this List<double> data, double trcValue)
        {
            // Counts the items dropped from each end: 10 items with trcValue 0.2 gives floor(2/2)
            // = 1, so the mean covers sorted positions 1 to 8.
            var trunc = (int)Math.Floor((trcValue * data.Count) / 2);

            if (trunc == 0)
            {
                return data.Average();
            }

            if (trunc == data.Count)
            {
                return data.Median();
            }

            var sortedDoubles = data.OrderBy(d => d).ToList();

            double numerator = 0;
            var divisor = 0;

            // When 2*trunc reaches Count without equalling it, the loop adds nothing and 0/0
            // returns NaN.
            for (var n = trunc; n < sortedDoubles.Count - trunc; n++)
            {
                numerator += sortedDoubles[n];
                divisor++;
            }

            return numerator / divisor;
        }

        private static double Median(this List<double> data)
        {
            // Picks middle items by position in the list as it stands; an even count averages the
            // two central entries.
            if (data.Count % 2 == 0)
            {
                var middle1 = data[data.Count / 2 - 1];
                var middle2 = data[data.Count / 2];
                return ((middle1 + middle2) / 2);
            }
            return data[data.Count / 2];
        }
    }
}
