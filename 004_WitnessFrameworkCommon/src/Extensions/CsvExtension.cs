/*
 * Turns an object into one CSV row, with an optional header, from the properties marked with the
 * CSVExport attribute. GetCSVExportPropertyInfos picks and orders those properties. ToCSV writes
 * the header from each attribute's ColumnName, then asks MakeValueCsvFriendly for each cell. That
 * helper blanks nulls, formats DateTime values, may convert speeds, and quotes text containing
 * commas or quotes. Callers writing many rows can fetch the property list once and pass it in, so
 * reflection is not repeated per object.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Reflection;
using System.Text;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Extensions
{
    /// <summary>
    /// Marks a property for CSV export; its fields control the column heading, where the column
    /// falls and which conversions apply.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CSVExport : Attribute
    {
        //allow caller to control what gets exported
        public bool CanExportAsLocalTime = true;
        /// <summary>
        /// When true, a double value is converted from metres per second into the caller's chosen
        /// speed unit.
        /// </summary>
        public bool CanExportAsLocalSpeedUnit;
        /// <summary>
        /// When null, the header uses the property name instead.
        /// </summary>
        public string ColumnName;
        /// <summary>
        /// Columns sort ascending by this value; properties left at the default 1 keep the order
        /// reflection returned, because OrderBy is stable.
        /// </summary>
        public double Order = 1;
    }

    public static class CsvExtension
    {
        public static List<PropertyInfo> GetCSVExportPropertyInfos(this object objsrc)
        {
            var info = new List<PropertyInfo>();

            var t = objsrc.GetType();
            // Only the first CSVExport attribute on each property is read for its Order.
            info = (from p in t.GetProperties() let attributes = p.GetCustomAttributes(typeof (CSVExport), false) where attributes.Length > 0 orderby ((CSVExport)attributes[0]).Order select p).ToList();

            return info;
        }
        public static string ToCSV(this object objSrc, bool includeHeaderLine, List<PropertyInfo> propertyInfos = null, bool exportAsLocalTime = true, SpeedUnits localSpeedUnit = SpeedUnits.MetresPerSecond)
        {
            // An empty supplied list counts as none, so reflection runs on objSrc.
            if (propertyInfos == null || propertyInfos.Count == 0)
            {
                propertyInfos = objSrc.GetCSVExportPropertyInfos();
            }

            // An object with no marked properties yields an empty string, not a blank line.
            if (propertyInfos.Count == 0)
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            if (includeHeaderLine)
            {
                // Every supplied property must carry CSVExport, since its attribute is read here
                // without a null check.
                foreach (var info in propertyInfos.Select(propertyInfo => propertyInfo.GetCustomAttribute<CSVExport>().ColumnName ?? propertyInfo.Name))
                {
                    builder.Append(info).Append(",");
                }

                // Drops the trailing comma: headings A and B build "A,B," and end as "A,B" plus a
                // newline.
                builder.Remove(builder.Length - 1, 1).AppendLine();
            }

            foreach (var valueInfo in propertyInfos)
            {
                builder.Append(MakeValueCsvFriendly(valueInfo, objSrc, exportAsLocalTime, localSpeedUnit)).Append(",");
            }

            builder.Remove(builder.Length - 1, 1).AppendLine();

            return builder.ToString();
        }

        private static string MakeValueCsvFriendly(PropertyInfo info, object objSrc, bool exportAsLocalTime, SpeedUnits localSpeedUnit)
        {
            var value = info.GetValue(objSrc, null);

            if (value == null)
                return "";

            // Database null types such as SqlInt32.Null count as empty cells, just like a plain
            // null.
            if (value is INullable && ((INullable)value).IsNull)
                return "";

            if (value is DateTime)
            {
                // Both the caller's flag and the property's attribute must allow the local-time
                // conversion.
                if (exportAsLocalTime && info.GetCustomAttribute<CSVExport>().CanExportAsLocalTime)
                {
                    value = ((DateTime) value).ToLocalTime();
                }

                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            }

            // Only double values are converted, and only when the target unit differs from metres
            // per second.
            if (value is double && localSpeedUnit != SpeedUnits.MetresPerSecond && info.GetCustomAttribute<CSVExport>().CanExportAsLocalSpeedUnit)
            {
                var speedMs = (double) value;
                value = speedMs.FromMetresPerSecondToSpeedUnit(localSpeedUnit);
            }

            var output = value.ToString();

            // Wraps the field in quotes and doubles any inner quotes, so He said "hi" becomes "He
            // said ""hi""".
            if (output.Contains(",") || output.Contains("\""))
            {
                output = '"' + output.Replace("\"", "\"\"") + '"';
            }

            return output;
        }
    }
}
