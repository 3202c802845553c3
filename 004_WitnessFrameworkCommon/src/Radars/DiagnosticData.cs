/*
 * Parses one line of a radar's diagnostic text into typed fields. Parse first checks the whole
 * line against a regular expression, then splits it on spaces and drops the empty pieces. The ten
 * resulting tokens map in order to time, three temperatures, revolutions, packets, kbits, idle,
 * VCO status and TCP status. A mismatch or a parse failure returns null instead of throwing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Radars
{
    public class DiagnosticData : IDiagnosticData
    {
        /// <summary>
        /// Matches four signed integers of up to six digits, then "Rotating" or a decimal with one
        /// or two digits on each side of the point. Then come three unsigned integers, a VCO token
        /// ending in -On or -Off, and IP-Listening or IP-Connected. Every field must be preceded by
        /// one or more spaces, so the line itself starts with a space.
        /// </summary>
        private const string DiagStringPattern =
            @"^([ ]+-?\d{1,6}){4}[ ]+(Rotating|\d{1,2}\.\d{1,2})([ ]+\d{1,6}){3}[ ]+[A|M]-O(n|ff)[ ]+IP-(Listening|Connected)$";

        private static readonly Regex DiagString = new Regex(DiagStringPattern);

        public DiagnosticData()
        {
            Created = DateTime.UtcNow;
        }

        public DateTime Created { get; private set; }

        public DateTime FirstDataReceived { get; set; }

        /// <summary>
        ///     Diagnostic time in seconds
        /// </summary>
        public int Time { get; set; }

        public int CurrentTemp { get; set; }

        public int MinTemp { get; set; }

        public int MaxTemp { get; set; }

        /// <summary>
        ///     Revs in Hz
        /// </summary>
        public decimal Revs { get; set; }

        public int Packets { get; set; }

        public int KBits { get; set; }

        /// <summary>
        ///     Current idle time in microseconds
        /// </summary>
        public int Idle { get; set; }

        /// <summary>
        ///     Automatic ( AFC enabled ) or Manual ( AFC disabled )
        /// </summary>
        public string VCOStatus { get; set; }

        public string TCPStatus { get; set; }
        public TestResult DiagTestResult { get; set; }

        public static DiagnosticData Parse(string diagData)
        {
            // Null or non-matching input returns null before any splitting.
            if (diagData == null || !DiagString.Match(diagData).Success) return null;

            var strings = diagData.Split(' ');

            // Runs of spaces make Split return empty strings; removing them leaves exactly ten
            // tokens for a matching line. For example, "  12 40 35 45 Rotating 100 2000 50 A-On
            // IP-Connected" yields tokens 0 to 9 in that order.
            var dataStrings = (from c in strings where c != "" select c).ToArray();

            try
            {
                // "Rotating" is stored as Revs -1. Otherwise the value is parsed with the
                // invariant culture so the point is always the decimal separator.
                // FirstDataReceived and DiagTestResult are left at their defaults.
                return new DiagnosticData
                {
                    Created = DateTime.UtcNow,
                    Time = int.Parse(dataStrings[0]),
                    CurrentTemp = int.Parse(dataStrings[1]),
                    MinTemp = int.Parse(dataStrings[2]),
                    MaxTemp = int.Parse(dataStrings[3]),
                    Revs = dataStrings[4] == "Rotating"
                        ? -1
                        : decimal.Parse(dataStrings[4], CultureInfo.InvariantCulture),
                    Packets = int.Parse(dataStrings[5]),
                    KBits = int.Parse(dataStrings[6]),
                    Idle = int.Parse(dataStrings[7]),
                    VCOStatus = dataStrings[8],
                    TCPStatus = dataStrings[9],
                };
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
