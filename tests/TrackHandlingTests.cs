/*
 * Tests the track buffers and the tracker track handler against hand-built tracks. The Track
 * helper builds a TrackBase at a given position, with a status and with its recorded time set back
 * by an age. Given another track, it also reuses that track's UniqueId, so the new object reads as
 * a later report of the same track. Report builds on Track and sets a TrackId for the handler
 * tests. The handler tests use a timer that never fires on its own, so the sweep runs only when a
 * test calls the timer's callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Witness.Framework.Common;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Common.TrackHandling;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// Job L4: the track buffers and the tracker track handler keep, update and expire tracks by
    /// their status and age.
    /// </summary>
    public class TrackHandlingTests
    {
        /// <summary>
        /// A track at (x, y) with the given status and age; with <paramref name="sameAs"/>, a later
        /// report of that track (its UniqueId).
        /// </summary>
        internal static TrackBase Track(double x, double y, TrackStatus status = TrackStatus.New, ITrack sameAs = null, double ageSeconds = 0)
        {
            // Age 0 gives a track recorded now. A positive age moves RecordedTime into the past,
            // which lets the expiry tests place a track beyond its expiry period.
            var track = new TrackBase(new Vector3 { X = x, Y = y }) { Status = status, RecordedTime = DateTime.UtcNow.AddSeconds(-ageSeconds) };
            // Without sameAs, the track keeps the UniqueId its constructor gave it.
            track.UniqueId = sameAs?.UniqueId ?? track.UniqueId;
            return track;
        }

        [Fact]
        public void TrackBufferAddsNewTracksReplacesUpdatesAndRemovesDeleted()
        {
            var buffer = new TrackBuffer();
            var first = Track(10, 20);
            buffer.Add(first);
            // This Updated report carries a UniqueId the buffer has never held. The Single() below
            // expects it not to be stored.
            buffer.Add(Track(1, 1, TrackStatus.Updated));

            var update = Track(15, 25, TrackStatus.Updated, first);
            buffer.Add(update);

            // The test expects the stored instance to be the update object itself. It should also
            // carry first's TrackId and the Sentinel flag, neither of which was set on the update
            // here.
            var stored = buffer.Tracks.Single();
            Assert.Same(update, stored);
            Assert.Equal(15, stored.Position.X);
            Assert.Equal(first.TrackId, stored.TrackId);
            Assert.True(stored.Flags.HasFlag(TrackFlags.Sentinel));

            // A second threat override, e.g. to change severity, keeps the track unclassified.
            var threatOverride = new TrackUpdateSettings { UniqueId = first.UniqueId, UpdateMode = TrackUpdateMode.Override, Severity = ThreatTypes.Threat };
            // The same override is applied twice, and the track must still end up flagged
            // NoClassification.
            buffer.Update(threatOverride);
            buffer.Update(threatOverride);
            Assert.True(stored.Flags.HasFlag(TrackFlags.NoClassification));

            // A Deleted report that reuses first's UniqueId removes the track, which leaves the
            // buffer empty.
            buffer.Add(Track(15, 25, TrackStatus.Deleted, first));
            Assert.Empty(buffer.Tracks);
        }

        [Fact]
        public void TrackBufferListsTracksOlderThanTheirExpiryPeriodAsExpired()
        {
            var buffer = new TrackBuffer();
            // DefaultExpiryPeriod is divided by 1000, so it is in milliseconds. For example, a
            // 30000 ms period gives an age of 30.5 s, half a second past expiry.
            var old = Track(10, 20, ageSeconds: TrackBase.DefaultExpiryPeriod / 1000.0 + 0.5);
            buffer.Add(old);
            buffer.Add(Track(30, 40));

            Assert.Same(old, buffer.ExpiredTracks.Single());
        }

        [Fact]
        public void QuadTreeTrackBufferKeepsItsIndexAtTheTracksLatestPosition()
        {
            var tree = new QuadTree(new QuadArea(0, 0, 1000, 1000), 2);
            var buffer = new QuadTreeTrackBuffer(tree);
            var track = Track(100, 100);
            buffer.Add(track);
            buffer.Add(Track(900, 900));
            // The 20-by-20 area spans 90 to 110 on each axis. It holds (100, 100) but not (900,
            // 900).
            Assert.Same(track, tree.FindTargets(new QuadArea(90, 90, 20, 20)).Single());

            var moved = Track(600, 100, TrackStatus.Updated, track);
            buffer.Add(moved);
            Assert.Empty(tree.FindTargets(new QuadArea(90, 90, 20, 20)));
            // After the update, the index must find the track only at its new position.
            Assert.Same(moved, tree.FindTargets(new QuadArea(590, 90, 20, 20)).Single());

            buffer.Add(Track(600, 100, TrackStatus.Deleted, track));
            // The 0 to 800 area holds (600, 100) but not (900, 900). An empty result therefore
            // shows that only the deleted track left the index.
            Assert.Empty(tree.FindTargets(new QuadArea(0, 0, 800, 800)));

            // A track taken out through Remove leaves the index too.
            var other = Assert.Single(buffer.Tracks);
            // The one track remaining is the one at (900, 900).
            buffer.Remove(other);
            Assert.Empty(tree.FindTargets(new QuadArea(0, 0, 1000, 1000)));
        }

        [Fact]
        public void LastSightingBufferUpdatesASightingInPlaceKeepingItsBreach()
        {
            var buffer = new LastSightingBuffer();
            var track = Track(10, 20);
            buffer.Update(track);
            // The breach segment is set on the stored sighting before the later report arrives.
            buffer.GetLastSighting(track.UniqueId).BreachSegment = "Fence 1";

            var later = Track(30, 40, TrackStatus.Updated, track);
            // The later report is one second newer and has a non-default expiry period, so each
            // field it replaces can be checked.
            later.RecordedTime = track.RecordedTime.AddSeconds(1);
            later.ExpiryPeriod = 5000;
            buffer.Update(later);

            var sighting = buffer.GetLastSighting(track.UniqueId);
            // Position, time and expiry period must come from the later report, while the breach
            // segment set earlier must survive.
            Assert.Equal(new object[] { 30.0, later.RecordedTime, 5000, "Fence 1" },
                new object[] { sighting.Position.X, sighting.RecordedTime, sighting.ExpiryPeriod, buffer.GetTrackBreachs(track.UniqueId) });
        }

        [Fact]
        public void LastSightingBufferRemovesSightingsOlderThanTheirExpiryPeriod()
        {
            var buffer = new LastSightingBuffer();
            var old = Track(10, 20, ageSeconds: TrackBase.DefaultExpiryPeriod / 1000.0 + 0.5);
            var fresh = Track(30, 40);
            buffer.Update(old);
            buffer.Update(fresh);

            buffer.RemoveExpired();

            Assert.Null(buffer.GetLastSighting(old.UniqueId));
            Assert.NotNull(buffer.GetLastSighting(fresh.UniqueId));
        }

        /// <summary>
        /// Report sets only the TrackId; the handler is the one that assigns or reuses the
        /// UniqueId.
        /// </summary>
        private static TrackBase Report(int trackId, TrackStatus status, double ageSeconds = 0)
        {
            var track = Track(0, 0, status, null, ageSeconds);
            track.TrackId = trackId;
            return track;
        }

        [Fact]
        public void TrackerTrackHandlerKeepsOneUniqueIdPerTrackIdUntilExpired()
        {
            // With an infinite due time and period, the timer never fires by itself.
            using (var timer = new GalvazaTimer(null, null, Timeout.Infinite, Timeout.Infinite))
            {
                var handler = new TrackerTrackHandler(new TestThreadQueue<ITrack>(), timer);
                var processed = new List<ITrack>();
                handler.OnNewTrackProcessed += (s, e) => processed.Add(e.Track);
                handler.Start();
                // TrackId 7 passes through New, Updated and Expired, then is reported New again.
                foreach (var status in new[] { TrackStatus.New, TrackStatus.Updated, TrackStatus.Expired, TrackStatus.New })
                {
                    handler.Add(Report(7, status));
                }
                handler.Stop();

                var ids = processed.Select(t => t.UniqueId).ToList();
                Assert.Equal(4, ids.Count);
                // The first three reports must share a UniqueId. The New report after Expired must
                // get a different one.
                Assert.Equal(new[] { ids[0], ids[0], ids[0] }, ids.Take(3));
                Assert.NotEqual(ids[0], ids[3]);
            }
        }

        [Fact]
        public void TrackerTrackHandlerSweepForgetsTracksNotReportedForFourSeconds()
        {
            using (var timer = new GalvazaTimer(null, null, Timeout.Infinite, Timeout.Infinite))
            {
                var handler = new TrackerTrackHandler(new TestThreadQueue<ITrack>(), timer);
                handler.Start();
                // stale is five seconds old, past the four-second limit the test names. live is
                // fresh.
                ITrack stale = Report(5, TrackStatus.New, 5), live = Report(6, TrackStatus.New);
                handler.Add(stale);
                handler.Add(live);
                // The handler's own sweep, run now rather than on the timer's next tick.
                timer.Callback(null);
                ITrack staleAgain = Report(5, TrackStatus.Updated), liveAgain = Report(6, TrackStatus.Updated);
                handler.Add(staleAgain);
                handler.Add(liveAgain);
                handler.Stop();

                // After the sweep, TrackId 5 counts as unseen and gets a new UniqueId, while
                // TrackId 6 keeps its old one.
                Assert.NotEqual(stale.UniqueId, staleAgain.UniqueId);
                Assert.Equal(live.UniqueId, liveAgain.UniqueId);
            }
        }
    }
}
