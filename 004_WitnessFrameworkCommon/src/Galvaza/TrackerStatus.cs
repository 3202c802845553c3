/*
 * Plain data holder for one tracker status report: report type and extension flags, counts of
 * tracks, clusters, hypotheses, track links and accepted or rejected measurements, update period,
 * overload flags and sender id.
 */
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    public class TrackerStatus : ITrackerStatus
    {
        public uint ReportType { get; set; }

        public uint ReportExtFlags { get; set; }

        public ushort NumTracks { get; set; }

        public ushort NumClusters { get; set; }

        public ushort NumHypotheses { get; set; }

        public ushort NumTrackLinks { get; set; }

        public uint NumMeasAccepted { get; set; }

        public uint NumMeasRejected { get; set; }
        
        public float UpdatePeriod { get; set; }

        public ushort OverloadFlags { get; set; }

        public byte SenderId { get; set; }
    }
}
