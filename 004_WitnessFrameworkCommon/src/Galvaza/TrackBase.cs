using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// A general track built from a position in metres (X east, Y north). Its fields are set by
    /// the sender; range, azimuth and the derived sizes follow from them.
    /// </summary>
    [DataContract]
    public class TrackBase : ObjectBase, ITrack
    {
        /// <summary>
        /// Expiry period, in milliseconds, a new track starts with (the same as PanelRadarTrack).
        /// </summary>
        public const int DefaultExpiryPeriod = 1000;

        private List<int> _areas;

        #region Constructors

        /// <summary>
        /// Creates a New track at the given position, recorded now (UTC) with no threat. Range and
        /// azimuth are taken from the position, measured from the point the position is relative to.
        /// </summary>
        /// <param name="position">The position in metres.</param>
        public TrackBase(Vector3 position)
        {
            Position = position;
            RangeMetres = Math.Sqrt((position.X * position.X) + (position.Y * position.Y));
            AzimuthDegrees = (450 - (Math.Atan2(position.Y, position.X) * 180 / Math.PI)) % 360;

            Status = TrackStatus.New;
            RecordedTime = DateTime.UtcNow;
            NtpDateTime = RecordedTime;
            CreatedTickCount = Stopwatch.GetTimestamp();
            ExpiryPeriod = DefaultExpiryPeriod;
            ClassificationType = ClassificationTypes.Unclassified;
            Threat = new ThreatBase("No threat", ThreatTypes.None);
            TrackData = new List<IRuleData>();
        }

        #endregion

        #region IPositioned Members

        /// <summary>
        /// Gets or sets the position in metres.
        /// </summary>
        [DataMember]
        public Vector3 Position { get; set; }

        /// <summary>
        /// Gets or sets the geographic position (latitude and longitude in radians).
        /// </summary>
        [DataMember]
        public ICoordinates GeoCoordinates { get; set; }

        /// <summary>
        /// Gets or sets the Z order.
        /// </summary>
        public int? ZOrder { get; set; }

        /// <summary>
        /// Moves the track by the given offset.
        /// </summary>
        public void Move(Vector3 offset)
        {
            Position = Position.Plus(offset);
        }

        #endregion

        #region ITrack Members

        /// <summary>
        /// Gets or sets the last unique id.
        /// </summary>
        [DataMember]
        public Guid LastUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the track id.
        /// </summary>
        [DataMember]
        public int TrackId { get; set; }

        /// <summary>
        /// Gets or sets the id of the sensor that reported the track.
        /// </summary>
        [DataMember]
        public int SenderId { get; set; }

        /// <summary>
        /// Gets or sets the channel id.
        /// </summary>
        [DataMember]
        public int ChannelId { get; set; }

        /// <summary>
        /// Gets or sets the speed in metres per second.
        /// </summary>
        [DataMember]
        public double SpeedMps { get; set; }

        /// <summary>
        /// Gets the direction in radians, from DirectionDegrees.
        /// </summary>
        public double DirectionRad
        {
            get { return DirectionDegrees * Math.PI / 180; }
        }

        /// <summary>
        /// Gets or sets the distance from the origin in metres.
        /// </summary>
        [DataMember]
        public double RangeMetres { get; set; }

        /// <summary>
        /// Gets or sets the direction in degrees.
        /// </summary>
        [DataMember]
        public double DirectionDegrees { get; set; }

        /// <summary>
        /// Gets or sets the size along the range in metres.
        /// </summary>
        [DataMember]
        public double SizeRangeMetres { get; set; }

        /// <summary>
        /// Gets the area in square metres: SizeRangeMetres times SizeAzimuthMetres.
        /// </summary>
        public double SizeAreaMetres
        {
            get { return SizeRangeMetres * SizeAzimuthMetres; }
        }

        /// <summary>
        /// Gets the standard deviation of the range.
        /// </summary>
        [DataMember]
        public double SdRange { get; protected set; }

        /// <summary>
        /// Gets the standard deviation of the azimuth.
        /// </summary>
        [DataMember]
        public double SdAzimuth { get; protected set; }

        /// <summary>
        /// Gets the standard deviation of the range size.
        /// </summary>
        [DataMember]
        public double SdRangeSize { get; protected set; }

        /// <summary>
        /// Gets the standard deviation of the azimuth size.
        /// </summary>
        [DataMember]
        public double SdAzimuthSize { get; protected set; }

        /// <summary>
        /// Gets or sets the recorded size in metres.
        /// </summary>
        [DataMember]
        public double? RecordedSizeRangeMetres { get; set; }

        /// <summary>
        /// Gets the angle, in degrees, that the azimuth size spans at the track's range; 0 at
        /// range 0.
        /// </summary>
        public double SizeAzimuthDegrees
        {
            get { return RangeMetres > 0 ? SizeAzimuthMetres / RangeMetres * 180 / Math.PI : 0; }
        }

        /// <summary>
        /// Gets or sets the arc length of the track in metres.
        /// </summary>
        [DataMember]
        public double SizeAzimuthMetres { get; set; }

        /// <summary>
        /// Gets or sets the number of times the track has been seen.
        /// </summary>
        [DataMember]
        public uint Seen { get; set; }

        /// <summary>
        /// Gets or sets the strength.
        /// </summary>
        [DataMember]
        public uint Strength { get; set; }

        /// <summary>
        /// Gets or sets the time of the report; the track handlers compare it with UTC.
        /// </summary>
        [DataMember]
        public DateTime RecordedTime { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [DataMember]
        public TrackStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the threat.
        /// </summary>
        [DataMember]
        public ITrackThreat Threat { get; set; }

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        [DataMember]
        public TrackFlags Flags { get; set; }

        /// <summary>
        /// Takes the track's range and azimuth as polar coordinates from a sensor at the given
        /// position, turns them clockwise by offset (radians) and sets Position and, from origin,
        /// GeoCoordinates. Range and azimuth are kept, so calling it again gives the same result.
        /// DirectionDegrees is kept as set.
        /// </summary>
        public void SetGlobalPosition(IVector3 position, double offset, ICoordinates origin)
        {
            var bearing = (AzimuthDegrees * Math.PI / 180) + offset;
            Position = new Vector3
            {
                X = position.X + (Math.Sin(bearing) * RangeMetres),
                Y = position.Y + (Math.Cos(bearing) * RangeMetres),
                Z = position.Z
            };

            GeoCoordinates = Position.CalculateLatLong(origin);
        }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        [DataMember]
        public string Tag { get; set; }

        /// <summary>
        /// Gets the ids of the areas the track is in.
        /// </summary>
        public List<int> Areas
        {
            get { return _areas ?? (_areas = new List<int>()); }
        }

        /// <summary>
        /// Gets or sets the lane info.
        /// </summary>
        [DataMember]
        public ILaneTrack LaneInfo { get; set; }

        /// <summary>
        /// Gets or sets the track data.
        /// </summary>
        [DataMember]
        public IList<IRuleData> TrackData { get; set; }

        /// <summary>
        /// Gets or sets the classification.
        /// </summary>
        [DataMember]
        public ClassificationTypes ClassificationType { get; set; }

        /// <summary>
        /// Gets or sets the confidence for ClassificationType.
        /// </summary>
        [DataMember]
        public double ClassificationProbability { get; set; }

        /// <summary>
        /// Gets the number of updates the track has been coasted.
        /// </summary>
        [DataMember]
        public int Coasts { get; protected set; }

        /// <summary>
        /// Gets or sets whether the track is carried without a detection.
        /// </summary>
        [DataMember]
        public bool IsCoasting { get; set; }

        /// <summary>
        /// Gets or sets the weighting of the detection.
        /// </summary>
        [DataMember]
        public uint Weight { get; set; }

        /// <summary>
        /// Gets the adjusted weight; no adjustment applies to a base track, so it is Weight.
        /// </summary>
        public uint AdjustedWeight
        {
            get { return Weight; }
        }

        /// <summary>
        /// Gets the adjusted strength; no adjustment applies to a base track, so it is Strength.
        /// </summary>
        public uint AdjustedStrength
        {
            get { return Strength; }
        }

        /// <summary>
        /// Gets the azimuth, in degrees clockwise from north, of the position the track was created
        /// with.
        /// </summary>
        [DataMember]
        public double AzimuthDegrees { get; protected set; }

        /// <summary>
        /// Gets or sets the predicted position.
        /// </summary>
        [DataMember]
        public Vector3 PredictedPosition { get; set; }

        /// <summary>
        /// Gets or sets the time taken from the network time source.
        /// </summary>
        [DataMember]
        public DateTime NtpDateTime { get; set; }

        /// <summary>
        /// Gets or sets the Stopwatch timestamp at which the track was created.
        /// </summary>
        [DataMember]
        public long CreatedTickCount { get; set; }

        /// <summary>
        /// Gets or sets the number of detections.
        /// </summary>
        [DataMember]
        public int NumDetectionsPQ { get; set; }

        /// <summary>
        /// Gets or sets the time, in milliseconds after RecordedTime, at which the track expires.
        /// </summary>
        [DataMember]
        public int ExpiryPeriod { get; set; }

        /// <summary>
        /// Gets or sets the last sentinel update.
        /// </summary>
        [DataMember]
        public DateTime LastSentinelUpdate { get; set; }

        /// <summary>
        /// Gets or sets the kind of source the track came from.
        /// </summary>
        [DataMember]
        public TrackSourceType SourceType { get; set; }

        /// <summary>
        /// The clone has its own threat, lane info, areas and track data lists; the rule data
        /// items are shared.
        /// </summary>
        public ITrack Clone()
        {
            var track = (TrackBase)MemberwiseClone();
            if (Threat != null)
            {
                track.Threat = (ITrackThreat)Threat.Clone();
            }
            var laneInfo = LaneInfo as ICloneable;
            if (laneInfo != null)
            {
                track.LaneInfo = (ILaneTrack)laneInfo.Clone();
            }
            if (_areas != null)
            {
                track._areas = _areas.ToList();
            }
            if (TrackData != null)
            {
                track.TrackData = TrackData.ToList();
            }
            return track;
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
