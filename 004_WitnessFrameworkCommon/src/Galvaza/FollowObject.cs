/*
 * Captures a snapshot of a tracked object for following: ids, position, status, motion, threat,
 * classification, alarm priorities and its most relevant alarm. Every property is marked for
 * data-contract serialization. One constructor copies these values from a track; the other builds
 * a bare object at a position with no track. Clone copies the priority list and the recent alarm,
 * so the copy does not share them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public class FollowObject : IFollowObject
    {
        [DataMember]
        public Guid UniqueId { get; private set; }
        [DataMember]
        public int TrackId { get; private set; }
        [DataMember]
        public Vector3 Position { get; private set; }
        [DataMember]
        public FollowObjectStatus Status { get; set; }
        [DataMember]
        public bool IsFollowing { get; private set; }
        [DataMember]
        public uint Seen { get; private set; }
        [DataMember]
        public DateTime RecordedTime { get; private set; }
        [DataMember]
        public double DirectionRad { get; private set; }
        [DataMember]
        public double SpeedMps { get; private set; }
        [DataMember]
        public ThreatTypes ThreatType { get; private set; }
        [DataMember]
        public IEnumerable<AlarmPriority> Priorities { get; private set; }
        [DataMember]
        public ClassificationTypes ClassificationType { get; private set; }
        [DataMember]
        public IAlarmInstance RecentAlarm { get; private set; }

        /// <summary>
        /// Reads track.Threat without a null check, so every track passed in must have a Threat.
        /// Priorities and RecentAlarm stay null when Threat.Alarms is null.
        /// </summary>
        public FollowObject(ITrack track)
        {
            UniqueId = track.UniqueId;
            TrackId = track.TrackId;
            Position = track.Position;
            Status = MapTrackStatus(track.Status);
            Seen = track.Seen;
            RecordedTime = track.RecordedTime;
            DirectionRad = track.DirectionRad;
            SpeedMps = track.SpeedMps;
            ThreatType = track.Threat.ThreatType;
            if (track.Threat.Alarms != null)
            {
                // ToList builds a new list, so later changes to the track's alarms don't reach
                // this snapshot's priorities.
                Priorities = track.Threat.Alarms.Select(a => a.AlarmConfig.Priority).ToList();
            }
            ClassificationType = track.ClassificationType;

            // True when the NotAvailableForViewer flag is set, false when it is clear.
            IsFollowing = !((track.Flags & TrackFlags.NotAvailableForViewer) == 0);

            if (track.Threat.Alarms != null)
            {
                // Picks the alarm whose source has the highest Severity and, among equals, the
                // latest LastSet; an empty alarm list gives null.
                RecentAlarm = track.Threat.Alarms
                    .OrderByDescending(a => a.AlarmSource.Severity)
                    .ThenByDescending(a => a.LastSet).FirstOrDefault();
            }
        }

        /// <summary>
        /// For a position with no track: TrackId is 0, Status is Normal and RecordedTime is the
        /// current UTC time. Speed, direction, seen count, threat, priorities and alarm keep their
        /// type defaults.
        /// </summary>
        public FollowObject(Vector3 position, Guid uniqueId)
        {
            UniqueId = uniqueId;
            Position = position;
            TrackId = 0;
            Status = FollowObjectStatus.Normal;
            RecordedTime = DateTime.UtcNow;
        }

        private FollowObjectStatus MapTrackStatus(TrackStatus status)
        {
            // Only TrackStatus.Updated counts as Normal; every other status maps to Lost.
            switch (status)
            {
                case TrackStatus.Updated:
                    return FollowObjectStatus.Normal;
                default:
                    return FollowObjectStatus.Lost;
            }
        }

        #region IProtocolConvertable Members

        public object Clone()
        {
            FollowObject followObject = (FollowObject) MemberwiseClone();
            // A null or empty Priorities keeps the shared reference; a non-empty one is copied
            // into a new list.
            if (Priorities != null && Priorities.Any())
            {
                followObject.Priorities = new List<AlarmPriority>(Priorities.Select(p => p));
            }
            if (RecentAlarm != null)
            {
                // RecentAlarm must implement ICloneable here; otherwise the cast throws
                // InvalidCastException.
                followObject.RecentAlarm = (IAlarmInstance)((ICloneable)RecentAlarm).Clone();
            }
            return followObject;
        }
        #endregion
    } 
}
