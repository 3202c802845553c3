/*
 * Carries one DiagnosticData value to event handlers; the constructor stores it and the Data
 * property can be reassigned later.
 */
using System;
using Witness.Framework.Common.Radars;

namespace Witness.Framework.Common.Events
{
    public class DiagnosticDataEventArgs : EventArgs
    {
        public DiagnosticData Data { get; set; }

        public DiagnosticDataEventArgs(DiagnosticData data)
        {
            Data = data;
        }
    }
}
