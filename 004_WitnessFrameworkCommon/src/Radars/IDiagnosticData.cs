/*
 * Diagnostic snapshot contract: Created is read-only, while the first-data time, the temperatures,
 * revs, packet and bit counts, the status strings and the test result are all settable.
 */
using System;

namespace Witness.Framework.Common.Radars
{
    public interface IDiagnosticData
    {
        DateTime Created { get; }
        DateTime FirstDataReceived { get; set; }
        int Time { get; set; }
        int CurrentTemp { get; set; }
        int MinTemp { get; set; }
        int MaxTemp { get; set; }
        decimal Revs { get; set; }
        int Packets { get; set; }
        int KBits { get; set; }
        int Idle { get; set; }
        string VCOStatus { get; set; }
        string TCPStatus { get; set; }
        TestResult DiagTestResult { get; set; }
    }
}
