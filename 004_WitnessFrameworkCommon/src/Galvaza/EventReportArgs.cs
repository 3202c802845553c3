/*
 * Event arguments that carry a report's type, severity, source name and message. EventType starts
 * as General, and the other properties start at their defaults.
 */
using System;
using Witness.Framework.Common.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    public class EventReportArgs : EventArgs, IWitnessEventReport
    {
        public EventReportArgs()
        {
            EventType = WitnessEventReportType.General;
        }

        public WitnessEventReportType EventType { get; set; }

        public WitnessEventReportSeverity SeverityType { get; set; }

        public String SourceName { get; set; }

        public String Message { get; set; }
    }
}
