using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    public class LaneItemStatistics : ILaneItemStatistics
    {
        public LaneItemStatistics()
        {
            Flags = SectionFlag.None;
            MeanSpeed = 0;
            MedianSpeed = 0;
            MinSpeed = 0;
            MaxSpeed = 0;
            TrackCount = 0;
        }

        public Vector3 Centroid { get; set; }

        public SectionFlag Flags { get; set; }

        public double AverageLength { get; set; }

        /// <summary>
        /// Calculate mean speed over all vision tracks
        /// </summary>
        /// <value>
        /// The mean speed.
        /// </value>
        public double MeanSpeed { get; set; }
        /// <summary>
        /// Calculate medain speed over all vision tracks
        /// </summary>
        /// <value>
        /// The median speed.
        /// </value>
        public double MedianSpeed { get; set; }
        /// <summary>
        /// Calculate minimum speed over all vision tracks in section
        /// </summary>
        /// <value>
        /// The minimum speed.
        /// </value>
        public double MinSpeed { get; set; }
        /// <summary>
        /// Calculage maximum speed over all vision tracks in a section
        /// </summary>
        /// <value>
        /// The maximum speed.
        /// </value>
        public double MaxSpeed { get; set; }
        /// <summary>
        /// Number of tracks within the section
        /// </summary>
        /// <value>
        /// The track count.
        /// </value>
        public int TrackCount { get; set; }

        /// <summary>
        /// The density of tracks in the section that are below the QueueBreak threshold
        /// </summary>
        public double TrackDensityBelowQueueThreshold { get; set; }

        public double TrackDensity
        {
            // This is tracks per 100 length units. For example, 5 tracks with an AverageLength of
            // 250 gives 2. Zero or negative lengths give 0 instead of dividing.
            get { return AverageLength > 0 ? TrackCount / AverageLength * 100 : 0; }
        }

        public int QueueBreakCount { get; set; }

        public string QueueReason { get; set; }

        /// <summary>
        /// This is a shallow copy, so the Centroid value is copied and the strings are shared.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
