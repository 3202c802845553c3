/*
 * Keeps the latest report of each track in a concurrent dictionary keyed by unique id and merges
 * each incoming report with the one it replaces. Add routes a report by whether its id is already
 * held and by its status. A known id marked Deleted is merged and then removed, any other known id
 * is merged and stored, and an unknown id is stored only when its status is New. The protected
 * Handle methods are the override points that derived buffers use to keep their side indexes in
 * step.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.TrackHandling
{
    public class TrackBuffer : ITrackBuffer
    {
        /// <summary>
        /// Holds the current report for each UniqueId and is shared with derived classes.
        /// </summary>
        protected readonly ConcurrentDictionary<Guid, ITrack> TrackList;
        /// <summary>
        /// The last id handed out; it wraps so that ids stay between 1 and 10000.
        /// </summary>
        private int _globalTrackId;

        public TrackBuffer()
        {
            TrackList = new ConcurrentDictionary<Guid, ITrack>();
        }

        /// <summary>
        /// Returns a copied list, so callers can enumerate it while other threads change the
        /// dictionary.
        /// </summary>
        public IEnumerable<ITrack> Tracks => TrackList.Values.ToList();

        public ITrack GetTrack(Guid uniqueId)
        {
            // Returns null when the id is not held.
            TrackList.TryGetValue(uniqueId, out ITrack track);
            return track;
        }

        /// <summary>
        /// A track counts as expired once its RecordedTime is at or before now minus its own
        /// ExpiryPeriod in milliseconds. For example, with an ExpiryPeriod of 5000, a track
        /// recorded 6 seconds ago is returned and one recorded 4 seconds ago is not.
        /// </summary>
        public IEnumerable<ITrack> ExpiredTracks => TrackList.Values.Where(t => t.RecordedTime <= DateTime.UtcNow.Add(-TimeSpan.FromMilliseconds(t.ExpiryPeriod))).ToList();

        public void Add(ITrack track)
        {
            AddTrack(track);
        }

        public virtual void Remove(ITrack track)
        {
            // Ids that are not held are ignored, and this path does not go through the Handle
            // methods.
            TrackList.TryRemove(track.UniqueId, out track);
        }

        public void Update(ITrackUpdate args)
        {
            // Updates for tracks that are no longer held are dropped.
            if (!TrackList.ContainsKey(args.UniqueId))
            {
                return;
            }

            // Selects every defined TrackUpdateMode value whose bits are all set in
            // args.UpdateMode, so one update can apply several actions in enum order. Any selected
            // mode other than Override and Tag copies args.Flags over the track's flags.
            var modes = Enum.GetValues(typeof(TrackUpdateMode)).Cast<TrackUpdateMode>().Where(updateMode => (args.UpdateMode & updateMode) == updateMode);

            foreach (var mode in modes)
            {
                switch (mode)
                {
                    case TrackUpdateMode.Override:
                        TrackList[args.UniqueId].Threat.OverrideThreat(args.Severity);
                        // This sets NoClassification, so it stays set after any further
                        // override.
                        TrackList[args.UniqueId].Flags |= TrackFlags.NoClassification;
                        break;
                    case TrackUpdateMode.Tag:
                        TrackList[args.UniqueId].Tag = args.Tag;
                        break;
                    default:
                        TrackList[args.UniqueId].Flags = args.Flags;
                        break;
                }
            }
        }

        internal void AddTrack(ITrack track)
        {
            // The stored report with the same id decides which handler runs.
            var lastTrack = GetTrack(track.UniqueId);
            if (lastTrack != null)
            {
                if (track.Status == TrackStatus.Deleted)
                {
                    HandleDeletedTrack(track, lastTrack);
                }
                else
                {
                    HandleTrackUpdate(track, lastTrack);
                }
            }
            else
            {
                // Reports for unknown ids that are not New are ignored, so a track can only enter
                // the buffer through a New report.
                if (track.Status == TrackStatus.New)
                {
                    HandleAddTrack(track);
                }
            }
        }

        protected virtual void HandleAddTrack(ITrack track)
        {
            // Assigns the next id and then wraps: from 9999 the track gets 10000 and the counter
            // resets to 1, so the following new track gets 2.
            track.TrackId = _globalTrackId = _globalTrackId + 1;
            if (_globalTrackId >= 10000)
            {
                _globalTrackId = 1;
            }

            // New tracks start with the Sentinel flag set and the current time as their last
            // sentinel update.
            track.LastSentinelUpdate = DateTime.UtcNow;
            track.Flags |= TrackFlags.Sentinel;

            // TryAdd leaves any entry already stored under this id unchanged.
            TrackList.TryAdd(track.UniqueId, track);
        }

        protected virtual void HandleTrackUpdate(ITrack track, ITrack lastTrack)
        {
            // Carries id, flags, threat, tag, lane info and size over from the stored report, so
            // state built up on earlier reports survives into the replacement.
            track.TrackId = lastTrack.TrackId;
            track.Flags = lastTrack.Flags;
            // Coasting is true only when the coast count grew since the last report: 2 then 3
            // gives true, and 3 then 3 gives false.
            track.IsCoasting = lastTrack.Coasts < track.Coasts;
            // These flags are cleared on every update, so they must be set again for this report;
            // SetTracksProcessed sets Confirmed again.
            track.Flags &= ~TrackFlags.Coasted;
            track.Flags &= ~TrackFlags.Confirmed;
            track.Flags &= ~TrackFlags.Panel;
            // Threat and lane info must implement ICloneable or the cast throws; a null threat
            // also throws, while null lane info is skipped.
            track.Threat = (ITrackThreat)((ICloneable)lastTrack.Threat).Clone();
            // An empty incoming tag does not wipe a tag that was set earlier.
            if (!string.IsNullOrEmpty(lastTrack.Tag))
            {
                track.Tag = lastTrack.Tag;
            }
            if (lastTrack.LaneInfo != null)
            {
                track.LaneInfo = (ILaneTrack)((ICloneable)lastTrack.LaneInfo).Clone();
            }
            track.RecordedSizeRangeMetres = lastTrack.RecordedSizeRangeMetres;

            // Keeps the earlier classification and its probability when this report arrives
            // Unclassified.
            if (track.ClassificationType == ClassificationTypes.Unclassified && track.ClassificationType != lastTrack.ClassificationType)
            {
                track.ClassificationType = lastTrack.ClassificationType;
                track.ClassificationProbability = lastTrack.ClassificationProbability;
            }

            // Increments the seen count on both objects so they agree; for example, 4 becomes 5 on
            // each.
            track.Seen = lastTrack.Seen = lastTrack.Seen + 1;
            // Because flags are carried over, NoClassification set by an Override update holds the
            // minimum threat at None for every later report.
            if ((track.Flags & TrackFlags.NoClassification) != 0)
            {
                track.Threat.MinimumThreat = ThreatTypes.None;
            }

            if ((track.Flags & TrackFlags.Coasted) == TrackFlags.Coasted)
            {
                track.LastSentinelUpdate = DateTime.UtcNow;
                track.Flags &= ~TrackFlags.Sentinel;
            }
            else
            {
                track.LastSentinelUpdate = lastTrack.LastSentinelUpdate;
            }

            // NeedsSentinel removes the Sentinel flag that new tracks receive.
            if ((track.Flags & TrackFlags.NeedsSentinel) == TrackFlags.NeedsSentinel)
            {
                track.Flags &= ~TrackFlags.Sentinel;
            }

            // Replaces the stored report, so later lookups and handlers see this object.
            TrackList[track.UniqueId] = track;
        }

        protected virtual void HandleDeletedTrack(ITrack track, ITrack lastTrack)
        {
            // Copies the last id, lane info, threat and classification onto the deletion report,
            // so readers of it see the final state, then drops the id.
            track.TrackId = lastTrack.TrackId;
            if (lastTrack.LaneInfo != null)
            {
                track.LaneInfo = (ILaneTrack)((ICloneable)lastTrack.LaneInfo).Clone();
            }

            track.Threat = (ITrackThreat)((ICloneable)lastTrack.Threat).Clone();
            track.ClassificationType = lastTrack.ClassificationType;
            track.ClassificationProbability = lastTrack.ClassificationProbability;
            TrackList.TryRemove(track.UniqueId, out ITrack removedTrack);
        }

        public void SetTracksProcessed(IEnumerable<ITrack> tracks)
        {
            // Sets Confirmed on the given objects; the flag lasts only until that track's next
            // update, which clears it.
            foreach (var track in tracks)
            {
                track.Flags |= TrackFlags.Confirmed;
            }
        }

        public void Clear()
        {
            // Empties the dictionary directly, without running any Handle method.
            TrackList.Clear();
        }
    }
}
