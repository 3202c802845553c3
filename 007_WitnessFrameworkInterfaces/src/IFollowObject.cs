using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// used to allow a cyclops to track a sensor point
    /// </summary>
    public interface IFollowObject : ICloneable
    {
        /// <summary>
        ///     gets the id of the track being followed, used during a track assignment process. unique golbally to identify this tracks 
        /// instance   
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        Guid UniqueId { get; }
        /// <summary>
        /// Sensor track number; UniqueId tells apart track instances that share it.
        /// </summary>
        int TrackId { get; }
        Vector3 Position { get; }
        uint Seen { get; }
        FollowObjectStatus Status { get; set; }
        bool IsFollowing { get; }
        DateTime RecordedTime { get; }
        /// <summary>
        /// Heading in radians and speed in metres per second, as the names state.
        /// </summary>
        double DirectionRad { get; }
        double SpeedMps { get; }
        ThreatTypes ThreatType { get; }
        /// <summary>
        /// Alarm priorities linked to the followed object.
        /// </summary>
        IEnumerable<AlarmPriority> Priorities { get;}
        ClassificationTypes ClassificationType { get; }
        IAlarmInstance RecentAlarm { get; }
    }
}
