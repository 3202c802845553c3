/*
 * Keeps the latest position, time and expiry period of each track, keyed by track unique id in a
 * concurrent dictionary that callers can also read directly. Update adds an entry the first time a
 * track is seen and afterwards overwrites that entry's fields in place, leaving BreachSegment as
 * set elsewhere. RemoveExpired drops each entry whose recorded time lies at least its expiry
 * period in the past.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.TrackHandling
{
    public class LastSightingBuffer
    {
        #region Members

        public readonly ConcurrentDictionary<Guid, LastSightingTrackData> LastSightings;

        #endregion

        #region Ctors

        public LastSightingBuffer()
        {
            LastSightings = new ConcurrentDictionary<Guid, LastSightingTrackData>();
        }

        #endregion

        #region Public Methods

        public void RemoveExpired()
        {
            // Example: ExpiryPeriod 5000 with RecordedTime t means the entry is removed once
            // UtcNow reaches t plus 5 s. RecordedTime is compared with UtcNow, so it has to be in
            // UTC. The matches are copied with ToList and then removed one at a time.
            var notSeenTrackUniqueIds = LastSightings.Where(t => ( t.Value.RecordedTime <= DateTime.UtcNow.Add(-TimeSpan.FromMilliseconds(t.Value.ExpiryPeriod)) )).ToList();

            foreach (var expiredTrack in notSeenTrackUniqueIds)
            {
                Remove(expiredTrack.Key);
            }
        }

        /// <summary>
        /// Returns null for an unknown id; otherwise it returns the stored instance itself, so
        /// changes to it alter the buffer's entry.
        /// </summary>
        public LastSightingTrackData GetLastSighting( Guid uniqueId )
        {
            if ( !LastSightings.ContainsKey( uniqueId ) )
            {
                return null;
            }

            return LastSightings[uniqueId];
        }

        /// <summary>
        /// Returns null both for an unknown id and for a known track with no BreachSegment, since
        /// Update never sets that field.
        /// </summary>
        public string GetTrackBreachs( Guid uniqueId )
        {
            if ( !LastSightings.ContainsKey( uniqueId ) )
            {
                return null;
            }

            return LastSightings[uniqueId].BreachSegment;
        }

        /// <summary>
        /// The result of TryAdd is ignored, so if another thread adds the same id first, this first
        /// sighting is dropped instead of merged.
        /// </summary>
        public void Update( ITrack track )
        {
            if ( !LastSightings.ContainsKey( track.UniqueId ) )
            {
                LastSightings.TryAdd( track.UniqueId, new LastSightingTrackData( track ) );
                return;
            }

            LastSightings[track.UniqueId].ExpiryPeriod = track.ExpiryPeriod;
            LastSightings[track.UniqueId].RecordedTime = track.RecordedTime;
            LastSightings[track.UniqueId].Position = track.Position;
        }

        /// <summary>
        /// Removing an id that is not present does nothing.
        /// </summary>
        public void Remove( Guid uniqueId )
        {
            LastSightingTrackData lastSighting;
            LastSightings.TryRemove( uniqueId, out lastSighting );
        }

        #endregion

        /// <summary>
        /// Holds one track's mutable sighting data; RemoveExpired reads ExpiryPeriod as
        /// milliseconds.
        /// </summary>
        public class LastSightingTrackData
        {
            #region Ctors

            public LastSightingTrackData( ITrack track )
            {
                ExpiryPeriod = track.ExpiryPeriod;
                RecordedTime = track.RecordedTime;
                Position = track.Position;
            }

            #endregion

            #region Properties

            public int ExpiryPeriod { get; set; }

            public DateTime RecordedTime { get; set; }

            public Vector3 Position { get; set; }

            public string BreachSegment { get; set; }

            #endregion
        }
    }
}
