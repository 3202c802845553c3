#region References

using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

#endregion References

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// ITrack
    /// </summary>
    public interface ITrack : IPositioned, IObjectBase, ICloneable
    {
        // these changes effect sender (hour glass and track ID in Send),
        // Rocstar (LastUniqueID, TrackID), Overview (TrackID in Gradient Filtered view),
        // Spyglass (PC) - TrackID
        /// <summary>
        /// Gets or sets the last unique id.
        /// </summary>
        /// <value>
        /// The last unique id.
        /// </value>
        Guid LastUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the track id.
        /// </summary>
        /// <value>The track id.</value>
        int TrackId { get; set; }

        /// <summary>
        /// Gets or sets the sender id.
        /// </summary>
        int SenderId { get; set; }

        /// <summary>
        /// Gets or sets the channel id.
        /// </summary>
        /// <value>The channel id.</value>
        int ChannelId { get; set; }

        /// <summary>
        /// Gets or sets the speed of the track (in meters per second)
        /// </summary>
        /// <value>
        /// Speed in m/s
        /// </value>
        double SpeedMps { get; set; }

        /// <summary>
        /// Gets track direction (in Radians)
        /// </summary>
        /// <value>Direction in Radians</value>
        double DirectionRad { get;}

        /// <summary>
        /// Gets the track distance from an origin  in metres
        /// </summary>
        /// <value>
        /// Range in Metres
        /// </value>
        double RangeMetres { get; set;}

        /// <summary>
        /// Gets Track direction in Degrees
        /// </summary>
        /// <value>
        /// Direction in Degrees
        /// </value>
        double DirectionDegrees { get; set; }

        /// <summary>
        /// Gets the size of a track (in metres)
        /// </summary>
        /// <value>
        /// Size in Metres
        /// </value>
        double SizeRangeMetres { get; }

        /// <summary>
        /// Gets the area of track (in square metres)
        /// </summary>
        /// <value>
        /// Area in square meters
        /// </value>
        double SizeAreaMetres { get; }

        /// <summary>
        /// Gets the standard deviation range.
        /// </summary>
        /// <value>The standard deviation range.</value>
        double SdRange { get; }

        /// <summary>
        /// Gets the standard deviation azimuth.
        /// </summary>
        /// <value>The standard deviation azimuth.</value>
        double SdAzimuth { get; }

        /// <summary>
        /// Gets the standard deviation range size.
        /// </summary>
        /// <value>The standard deviation range size.</value>
        double SdRangeSize { get; }

        /// <summary>
        /// Gets the standard deviation azimuth size.
        /// </summary>
        /// <value>The standard deviation azimuth size.</value>
        double SdAzimuthSize { get; }

        /// <summary>
        /// Gets or sets the recorded size of a track (in metres) -This is the "Detection Range" -> combined Range and Azimuth
        /// </summary>
        /// <value>The recorded size in Metres</value>
        double? RecordedSizeRangeMetres { get; set; }

        /// <summary>
        /// Gets the size of the track in degrees
        /// </summary>
        /// <value>
        /// Size in Degrees
        /// </value>
        double SizeAzimuthDegrees { get; }

        /// <summary>
        /// Gets the arc length of the track
        /// </summary>
        /// <value>
        /// Size in Metres
        /// </value>
        double SizeAzimuthMetres { get; }

        /// <summary>
        /// Gets or sets the number of times the track has been seen in this lifetime
        /// </summary>
        /// <value>
        /// The seen.
        /// </value>
        uint Seen { get; set; }

        /// <summary>
        /// Gets or sets the strength.
        /// </summary>
        /// <value>
        /// The strength.
        /// </value>
        uint Strength { get; set; }

        /// <summary>
        /// Gets or sets the recorded time.
        /// </summary>
        /// <value>
        /// The recorded time.
        /// </value>
        DateTime RecordedTime { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        TrackStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the threat.
        /// </summary>
        /// <value>
        /// The threat.
        /// </value>
        ITrackThreat Threat { get; set; }

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        /// <value>
        /// The flags.
        /// </value>
        TrackFlags Flags { get; set; }

        /// <summary>
        /// Sets the global position of the track
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="origin">The origin.</param>
        void SetGlobalPosition(IVector3 position, double offset, ICoordinates origin);

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        string Tag { get; set; }

        /// <summary>
        /// Gets the areas.
        /// </summary>
        /// <value>
        /// The areas.
        /// </value>
        List<int> Areas { get; }

        /// <summary>
        /// Gets or sets the lane info.
        /// </summary>
        /// <value>
        /// The lane info.
        /// </value>
        ILaneTrack LaneInfo { get; set; }

        /// <summary>
        /// Gets or sets the track data.
        /// </summary>
        /// <value>
        /// The track data.
        /// </value>
        IList<IRuleData> TrackData { get; set; }

        /// <summary>
        /// Classification given to the track, with ClassificationProbability as its confidence.
        /// </summary>
        ClassificationTypes ClassificationType { get; set; }

        /// <summary>
        /// Confidence for ClassificationType, compared against the rule's
        /// ClassificationProbability.
        /// </summary>
        double ClassificationProbability { get; set; }

        /// <summary>
        /// Number of updates the track has been coasted, predicted without a new detection.
        /// </summary>
        int Coasts { get; }

        /// <summary>
        /// True while the track is carried without a detection.
        /// </summary>
        bool IsCoasting { get; set; }

        /// <summary>
        /// General 'weighting' of a detection applied by the CFAR algorithm
        /// </summary>
        uint Weight { get; set; }

        /// <summary>
        /// Weight after adjustment, read-only and derived from Weight.
        /// </summary>
        uint AdjustedWeight { get; }

        /// <summary>
        /// Strength after adjustment, read-only and derived from Strength.
        /// </summary>
        uint AdjustedStrength { get; }

        /// <summary>
        /// Azimuth of the track from the radar, in degrees.
        /// </summary>
        double AzimuthDegrees { get; }

        /// <summary>
        /// Gets or sets the predicted position.
        /// </summary>
        /// <value>
        /// The predicted position.
        /// </value>
        Vector3 PredictedPosition{ get; set; }

        /// <summary>
        /// Time taken from the network time source, kept apart from RecordedTime.
        /// </summary>
        DateTime NtpDateTime { get; set; }

        /// <summary>
        /// Gets or sets the created tick count.
        /// </summary>
        /// <value>
        /// The created tick count.
        /// </value>
        long CreatedTickCount { get; set; }

        /// <summary>
        /// Gets or sets the num detections pq.
        /// </summary>
        /// <value>
        /// The num detections pq.
        /// </value>
        int NumDetectionsPQ { get; set; }

        /// <summary>
        /// Gets or sets the length of the expiry.
        /// </summary>
        /// <value>
        /// The length of the expiry.
        /// </value>
        int ExpiryPeriod { get; set; }

        /// <summary>
        /// Gets or sets the last sentinel update.
        /// </summary>
        /// <value>
        /// The last sentinel update.
        /// </value>
        DateTime LastSentinelUpdate { get; set; }

        /// <summary>
        /// Kind of source the track came from.
        /// </summary>
        TrackSourceType SourceType { get; set; }

        /// <summary>
        /// Typed clone that replaces ICloneable.Clone for callers using this interface.
        /// </summary>
        ITrack Clone();
    }
}
