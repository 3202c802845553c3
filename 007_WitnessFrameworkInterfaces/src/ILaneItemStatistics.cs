/*
 * Per-section statistics: centroid, flags, average length, speed figures, track count and
 * densities, plus a queue break count and reason.
 */
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    public interface ILaneItemStatistics : System.ICloneable
    {
        Vector3 Centroid { get; set; }

        SectionFlag Flags { get; set; }

        double AverageLength { get; set; }

        double MeanSpeed { get; set; }

        double MedianSpeed { get; set; }

        double MinSpeed { get; set; }

        double MaxSpeed { get; set; }

        int TrackCount { get; set; }
        double TrackDensityBelowQueueThreshold { get; set; }
        /// <summary>
        /// Get-only, unlike TrackDensityBelowQueueThreshold beside it, so callers cannot set it
        /// directly.
        /// </summary>
        double TrackDensity { get; }

        int QueueBreakCount { get; set; }

        string QueueReason { get; set; }
    }
}
