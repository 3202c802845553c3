/*
 * Builds the default lane block, covers it with one radar's tracker, and places each test track by
 * asking the block which section and lane contain it. One test feeds sightings into a section and
 * checks its per-lane, per-size counts; the other runs block statistics over slow and fast tracks
 * and follows the queue flags of a section and its upstream neighbour as the countdown runs out on
 * empty updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// Job L4, lanes: a default lane block (one carriageway of three 5 m lanes along X, four 100 m
    /// sections, Ids 1 to 4) seen by one radar places tracks, counts and classifies them per lane
    /// and sets its sections' queue flags.
    /// </summary>
    public class LaneTests
    {
        private const int RadarId = 7;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh block.
        /// </summary>
        private readonly LaneBlock _block = LaneBlock.CreateDefaultLaneBlock();

        public LaneTests()
        {
            var radar = new RadarBase(RadarId, "Radar 7") { Position = new Vector3 { X = 200, Y = 7 }, Range = 1000 };
            // The areas are created from this single tracker, whose radar is the one every test
            // track names as its sender.
            _block.CreateAreas(new List<ITracker> { new TrackerBase { Id = 1, Radar = radar } });
        }

        /// <summary>
        /// Single throws unless there is exactly one carriageway and one section with the given Id.
        /// </summary>
        private ILaneSection Section(int id) => _block.CarriageWays.Single().Sections.Single(s => s.Id == id);

        private TrackBase Track(double x, double y, double speed, double size = 0, TrackBase sameAs = null)
        {
            var track = new TrackBase(new Vector3 { X = x, Y = y }) { SenderId = RadarId, SpeedMps = speed, SizeRangeMetres = size, RangeMetres = 0 };
            // Passing sameAs gives the new track the earlier track's UniqueId, making it a further
            // sighting of that track.
            track.UniqueId = sameAs?.UniqueId ?? track.UniqueId;
            track.LaneInfo = _block.ContainsTrack(track);
            return track;
        }

        [Fact]
        public void SectionCountsAndClassifiesEachTrackOncePerLaneAfterItsMinimumSightings()
        {
            var section = Section(1);
            // Only section 1 is selected; sizes 0 to 5 count as Car and 6 to 20 as Lorry, and two
            // sightings are needed before a track is counted.
            _block.CountClassify = new CountClassify
            {
                MinimumSightings = 2,
                IntegrationPeriod = 60,
                CarriageWays = new List<ICarriagewaySelection> { new Selection { Sections = new[] { section.UniqueId } } },
                SizeClassifications = new List<ISizeClassification>
                {
                    new SizeClassification { ClassificationName = "Car", MinSize = 0, MaxSize = 5 },
                    new SizeClassification { ClassificationName = "Lorry", MinSize = 6, MaxSize = 20 }
                }
            };
            // With 5 m lanes, Y of 2 and 3 fall in lane 0 and Y of 7 in lane 1; sizes 4 and 10
            // make a Car and a Lorry.
            var car = Track(20, 2, 20, 4);
            var lorry = Track(40, 3, 15, 10);
            var seenOnce = Track(60, 7, 25, 4);
            // 120 s back is beyond the 60 s IntegrationPeriod.
            seenOnce.RecordedTime = DateTime.UtcNow.AddSeconds(-120);
            Assert.Equal(new object[] { 1, 0, 0, 1 }, new object[] { car.LaneInfo.SectionID, car.LaneInfo.LaneID, lorry.LaneInfo.LaneID, seenOnce.LaneInfo.LaneID });
            // The last two tracks repeat car and lorry, giving each two sightings; seenOnce gets
            // only one.
            foreach (var track in new[] { car, lorry, seenOnce, Track(22, 2, 20, 4, car), Track(42, 3, 15, 10, lorry) })
            {
                section.UpdateTracks(track, _block.CountClassify);
            }

            var counts = section.UpdateCountClassify(_block);

            // Every lane and size class gets an entry, zeros included: 3 lanes times 2 classes is
            // 6.
            Assert.Equal(6, counts.Count);
            Assert.Equal(new[] { "0 Car 1", "0 Lorry 1", "1 Car 0", "1 Lorry 0", "2 Car 0", "2 Lorry 0" },
                counts.Select(c => c.LaneId + " " + c.SizeClassification + " " + c.TrackCount).OrderBy(s => s));
            // Older than the integration period: dropped after the count.
            Assert.False(section.SectionTracks.ContainsKey(seenOnce.UniqueId));
            // A second count finds no new tracks, so each track is counted once.
            Assert.All(section.UpdateCountClassify(_block), c => Assert.Equal(0, c.TrackCount));
        }

        [Fact]
        public void SlowTracksQueueTheirSectionAndTheOneUpstreamUntilTheCountdownRunsOut()
        {
            // On, as a stored block without the setting loads it; a block built in code starts off.
            _block.SetUpstreamSectionQueueing = true;
            _block.ResetCountDown = 2;
            // Four tracks at 3 m/s with X from 210 to 270 fall in section 3, which spans 200 to
            // 300; the fast track at X 50 is in section 1.
            var tracks = Enumerable.Range(0, 4).Select(i => Track(210 + (20 * i), 2 + (3.5 * i), 3)).ToList();
            tracks.Add(Track(50, 7, 30));

            var on = _block.UpdateLaneBlockStats(tracks);

            // The two returned items match the two sections whose flags turn on: section 3 and
            // section 2 upstream of it.
            Assert.Equal(2, on.Count);
            Assert.Equal(new object[] { 4, 3.0 }, new object[] { Section(3).SectionStatistics.TrackCount, Section(3).SectionStatistics.MeanSpeed });
            Assert.Equal(new[] { SectionFlag.None, SectionFlag.Queueing | SectionFlag.AutoQueueing, SectionFlag.Queueing, SectionFlag.None },
                Enumerable.Range(1, 4).Select(id => Section(id).SectionStatistics.Flags).ToArray());

            var none = new List<ITrack>();
            // With ResetCountDown 2, the first empty update only counts down, the second turns
            // section 3 off, and a third turns off section 2.
            Assert.Empty(_block.UpdateLaneBlockStats(none));
            Assert.Equal("Section Id 3. Queue OFF", Assert.Single(_block.UpdateLaneBlockStats(none)).Description);
            Assert.Equal(SectionFlag.Queueing | SectionFlag.AutoQueueing, Section(2).SectionStatistics.Flags);
            Assert.Equal("Section Id 2. Queue OFF", Assert.Single(_block.UpdateLaneBlockStats(none)).Description);
            Assert.All(Enumerable.Range(1, 4), id => Assert.Equal(SectionFlag.None, Section(id).SectionStatistics.Flags));
        }

        private class Selection : ICarriagewaySelection
        {
            public int CarriagewayId { get; set; }

            public bool AllSections { get; set; }

            public Guid[] Sections { get; set; }
        }
    }
}
