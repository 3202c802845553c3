/*
 * Read-only tracker status report: type and extension flags, counts of tracks, clusters,
 * hypotheses, links and measurements, update period, overload flags, sender id.
 */
using System;

namespace Witness.Framework.Interfaces
{
    public interface ITrackerStatus
    {
        UInt32 ReportType { get; }

        UInt32 ReportExtFlags { get; }

        UInt16 NumTracks { get; }

        UInt16 NumClusters { get; }

        UInt16 NumHypotheses { get; }

        UInt16 NumTrackLinks { get; }

        UInt32 NumMeasAccepted { get; }

        UInt32 NumMeasRejected { get; }

        float UpdatePeriod { get; }

        UInt16 OverloadFlags { get; }

        Byte SenderId { get; }
    }
}
