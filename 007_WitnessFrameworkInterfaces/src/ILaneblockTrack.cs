using System;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// ILaneblockTrack - a special track used for counting and lane block statistics
    /// </summary>
    public interface ILaneblockTrack
    {
        /// <summary>
        /// Gets the unique id.
        /// </summary>
        /// <value>
        /// The unique id.
        /// </value>
        Guid UniqueId { get; }

        /// <summary>
        /// Gets the lane id.
        /// </summary>
        /// <value>
        /// The lane id.
        /// </value>
        int LaneId { get; }
        /// <summary>
        /// Gets the section id.
        /// </summary>
        /// <value>
        /// The section id.
        /// </value>
        int SectionId { get; }

        /// <summary>
        /// Gets the time the representative track was recorded at.
        /// </summary>
        /// <value>
        /// The recorded time.
        /// </value>
        DateTime RecordedTime { get; }
        /// <summary>
        /// Gets the avg speed in mps.
        /// </summary>
        /// <value>
        /// The avg speed in mps.
        /// </value>
        double AvgSpeedMps { get; }

        /// <summary>
        /// Gets the average Recorded size of this track (m)
        /// </summary>
        /// <value>
        /// The avg size.
        /// </value>
        double AvgRecordedSize { get; }

        /// <summary>
        /// Gets or sets the size classification.
        /// </summary>
        /// <value>
        /// The size classification.
        /// </value>
        string SizeClassification { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can be counted by the current lane block.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this track can be counted by the current lane block; otherwise, <c>false</c>.
        /// </value>
        bool CanBeCounted { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ILaneblockTrack"/> is counted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if counted; otherwise, <c>false</c>.
        /// </value>
        bool Counted { get; set; }

        /// <summary>
        /// Update the lane block track with the latest track details
        /// </summary>
        /// <param name="track"></param>
        /// <param name="countConfig"></param>
        /// <returns></returns>
        ILaneblockTrack Update(ITrack track, ICountClassify countConfig);
    }
}
