/*
 * Keeps a lane block, made of carriageways and a map from radar id to lane sections, and turns
 * incoming tracks into per-section statistics, queue flags and queue incidents. Each of the two
 * collections has its own lock, and readers get snapshot copies. CreateAreas rebuilds carriageway
 * geometry and the radar map, and ContainsTrack uses that map together with lane hit-testing to
 * tag a track with block, carriageway, lane and section ids. UpdateLaneBlockStats then groups
 * tagged tracks by carriageway and hands each group to SetSectionQueues, which walks the sections
 * in travel order and sets or clears queueing. Move and the default-building factories both finish
 * by calling CreateAreas without trackers, which leaves the radar map empty until it is called
 * again with trackers.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

#endregion

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// When a property marked YAXErrorIfMissed with Ignore is absent from the input, YAXLib gives
    /// it the stated DefaultValue instead of raising an error.
    /// </summary>
    public class LaneBlock : AuditableObject, ILaneBlock
    {
        /// <summary>
        /// Deep-copies the carriageways and rebuilds the radar map so that the copy's map points at
        /// the copy's sections and not at this block's.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every field by reference, including both collections, so both
            // are replaced below before the copy is returned.
            var lb = (LaneBlock)MemberwiseClone();
            // Maps each original section to its clone so the radar map can be translated.
            var sectionMap = new Dictionary<ILaneSection, ILaneSection>();

            lock(_carriageWaysLock)
            {
                // The copy holds the same lock object as this block, so the setter's lock is taken
                // again on the same thread; Monitor locks are reentrant, so it does not block.
                lb.CarriageWays = _carriageways.Select(item => (ILaneCarriageway) item.Clone()).ToList();

                for (int i = 0; i < _carriageways.Count; i++)
                {
                    // Sections are paired by position in each list. Zip stops at the shorter list,
                    // so an unmatched section gets no entry.
                    foreach (var pair in _carriageways[i].Sections.Zip(lb._carriageways[i].Sections, Tuple.Create))
                    {
                        sectionMap[pair.Item1] = pair.Item2;
                    }
                }
            }

            // The copy gets its own radar map, pointing at its own cloned sections.
            lock(_radarSectionsLock)
            {
                // A section with no entry in sectionMap keeps pointing at this block's object.
                lb._radarSections = _radarSections.ToDictionary(kv => kv.Key,
                    kv => kv.Value.Select(s => sectionMap.ContainsKey(s) ? sectionMap[s] : s).ToList());
            }

            return lb;
        }

        public Vector3 Position { get; set; }

        /// <summary>
        /// Always null.
        /// </summary>
        public ICoordinates GeoCoordinates
        {
            get { return null; }
        }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=null)]
        public int? ZOrder { get; set; }

        /// <summary>
        /// Shifts the block, its label, each carriageway's preset and label position, and every
        /// node's top and bottom points by the same offset. It then rebuilds the areas from the new
        /// points.
        /// </summary>
        public void Move(Vector3 offset)
        {
            Position = Position.Plus(offset);

            LabelPosition = LabelPosition.Plus(offset);

            foreach(ILaneCarriageway laneCarriageway in CarriageWays)
            {
                laneCarriageway.PresetPosition = laneCarriageway.PresetPosition.Plus(offset);

                ((IUIProperties)laneCarriageway).LabelPosition = ((IUIProperties)laneCarriageway).LabelPosition.Plus(offset);

                foreach (ILaneNode laneNode in laneCarriageway.Nodes)
                {
                    laneNode.TopPoint = laneNode.TopPoint.Plus(offset);

                    laneNode.BottomPoint = laneNode.BottomPoint.Plus(offset);
                }
            }

            // No trackers are passed, so the radar-section map is cleared here and section lookups
            // in ContainsTrack return null until CreateAreas runs again with trackers.
            CreateAreas();
        }

        [YAXAttributeForClass]
        [XmlAttribute]
        public int Color { get; set; }

        public Vector3 LabelPosition { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=false)]
        public bool IsHidden { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public int Id { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// The constructor also sets 125, but CreateDefaultLaneBlock overrides it with 1000.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=125)]
        public int PositionPredictionTime { get; set; }

        /// <summary>
        /// The getter returns a new list on each call, so adding to or removing from the result
        /// does not change the block; use AddCarriageWay and RemoveCarriageWay instead. The setter
        /// stores the given list itself, without copying it.
        /// </summary>
        [YAXCollection(YAXCollectionSerializationTypes.Recursive, EachElementName = "CarriageWay")]
        [XmlIgnore]
        public List<ILaneCarriageway> CarriageWays
        {
            get
            {
                lock(_carriageWaysLock)
                {
                    return _carriageways.ToList();
                }
            }
            set
            {
                lock(_carriageWaysLock)
                {
                    _carriageways = value;
                }
            }
        }

        /// <summary>
        /// Used only by the mean-speed rule in SetSectionQueues, which runs only when
        /// SlowTrackDensityForQueue is 0 or less.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=0)]
        [YAXAttributeForClass]
        [XmlAttribute]
        public double TrackDensityForQueue { get; set; }

        /// <summary>
        /// A value of 0 or less turns off both density-based queue rules. Speeds are compared with
        /// SpeedMps.
        /// </summary>
        [YAXAttributeForClass]
        [XmlAttribute]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=0)]
        public double SpeedThresholdForQueue { get; set; }

        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=0)]
        [XmlAttribute]
        public double SlowTrackDensityForQueue { get; set; }

        /// <summary>
        /// Number of update passes a queue stays on without being refreshed before SetSectionQueues
        /// turns it off.
        /// </summary>
        [YAXAttributeForClass]
        [XmlAttribute]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=10)]
        public int ResetCountDown { get; set; }

        /// <summary>
        /// When true, a section right after a self-detected queueing section in the walk order is
        /// marked as auto-queueing.
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=true)]
        [XmlAttribute]
        public bool SetUpstreamSectionQueueing { get; set; }

        /// <summary>
        /// Size of the sliding window, counted in sections, for heavy-traffic detection.
        /// Heavy-traffic detection runs only when this and HeavyTrafficRequiredSections are both
        /// above zero.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=0)]
        [YAXAttributeForClass]
        [XmlAttribute]
        public int HeavyTrafficDetectionWindow { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=0)]
        [YAXAttributeForClass]
        [XmlAttribute]
        public int HeavyTrafficCount { get; set; }

        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=0)]
        [XmlAttribute]
        public double HeavyTrafficSpeed { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=0)]
        public int HeavyTrafficRequiredSections { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=true)]
        [YAXAttributeForClass]
        [XmlAttribute]
        public bool EnableQueueLogic { get; set; }

        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue=null)]
        public ICountClassify CountClassify { get; set; }

        private List<ILaneCarriageway> _carriageways;
        /// <summary>
        /// Keyed by radar ObjectId in CreateAreas and looked up by track SenderId in
        /// GetLaneSectionForTrack.
        /// </summary>
        private Dictionary<int, List<ILaneSection>> _radarSections;

        private readonly object _carriageWaysLock = new object();
        private readonly object _radarSectionsLock = new object();

        /// <summary>
        /// With these defaults, SlowTrackDensityForQueue is 4, so the slow-track density rule is
        /// active and the mean-speed rule is not.
        /// </summary>
        public LaneBlock()
        {
            Id = 0;
            Name = "";
            SpeedThresholdForQueue = 11.0;
            TrackDensityForQueue = 10.0;
            SlowTrackDensityForQueue = 4;
            Active = true;
            EnableQueueLogic = true;
            _carriageways = new List<ILaneCarriageway>();
            PositionPredictionTime = 125;
            ResetCountDown = 10;
            _radarSections = new Dictionary<int, List<ILaneSection>>();
            Position = new Vector3();
            LabelPosition = new Vector3();
            this.CountClassify = new CountClassify();
        }

        /// <summary>
        /// Each carriageway is placed from the ones added before it, so they must be added one at a
        /// time in this loop. With carriageways 2 and points 5, the first carriageway gets Id 0 at
        /// the origin and section Ids 1 to 4. The second gets Id 1, an origin 10 below the first
        /// node's bottom point at Y 25, and section Ids 5 to 8.
        /// </summary>
        public static LaneBlock CreateDefaultLaneBlock(int carriageways = 1, int points = 5)
        {
            LaneBlock laneBlock = new LaneBlock
            {
                Id = 0,
                Name = "Lane Block",
                PositionPredictionTime=1000
            };

            for (int i = 0; i < carriageways; i++)
            {
                laneBlock.AddCarriageWay(CreateDefaultLaneCarriageWay(laneBlock, points));
            }

            // Called without trackers, so the new block has no radar-section entries.
            laneBlock.CreateAreas();

            return laneBlock;
        }

        /// <summary>
        /// When carriageways exist, at least one of them must have a section and the carriageway
        /// with the highest Id must have a node, because Max over an empty sequence throws and
        /// Nodes[0] is read.
        /// </summary>
        public static LaneCarriageway CreateDefaultLaneCarriageWay(ILaneBlock      laneBlock, 
                                                                          int      points = 5) {

            Vector3 origin = new Vector3 {X = 0, Y = 0};

            int id = 0;
            int maxSection = 0;

            if (laneBlock.CarriageWays.Count > 0) {

                maxSection = laneBlock.CarriageWays.SelectMany(cw => cw.Sections).Max(s => s.Id);

                id = laneBlock.CarriageWays.Select(c => c.Id).Max();

                ILaneCarriageway north = laneBlock.CarriageWays.First(c => c.Id == id);

                origin.X = north.Nodes[0].BottomPoint.X;
                origin.Y = north.Nodes[0].BottomPoint.Y + 10;

                id++;
            }
           

            LaneCarriageway laneCarriageWay = new LaneCarriageway
            {
                Id   = id, 
                Name = "CarriageWay"
            };

            // Three lanes with Id and Index 0, 1 and 2, each tagged with the new carriageway's Id.
            for (int laneIndex = 0; laneIndex < 3; laneIndex++) // hardwiring 3 lanes
            {
                laneCarriageWay.Lanes.Add(new LaneDetails
                {
                    Id=laneIndex, 
                    CarriageWayId=id, 
                    Index=laneIndex, 
                    Name="Lane: " + laneIndex
                });
            }

            // Nodes are 100 apart along X starting at origin.X, so points 5 gives X offsets of 0,
            // 100, 200, 300 and 400. Each bottom point lies 15 further along Y than the origin.
            for (int pointIndex = 0; pointIndex < points; pointIndex++)
            {
                Vector3 node = new Vector3 {X = origin.X + (100 * pointIndex), Y = origin.Y};

                LaneNode laneNode = new LaneNode {TopPoint = node};

                node.Y += 15;

                laneNode.BottomPoint = node;
                laneNode.LaneDistances = new List<double>();
                // Gives two distances, 15·1/3 = 5.0 and 15·2/3 = 10.0.
                for (int laneIndex = 0; laneIndex < 2; laneIndex++)
                {
                    laneNode.LaneDistances.Add(15.0 * ((laneIndex + 1) / 3.0));
                }

                laneCarriageWay.Nodes.Add(laneNode);
            }

            for (int pointIndex = 1; pointIndex < points; pointIndex++)
            {
                // Section k is built with distance 100·k and the system clock, which
                // UpdateCountClassify reads. Its Id is offset by the block's highest
                // section Id, while SectionId stays local to the carriageway (1..points-1).
                LaneSection laneSection = new LaneSection(100*pointIndex, new Witness.Framework.Core.Utility.GalvazaClock())
                {
                    Id = maxSection + pointIndex,
                    SectionId = pointIndex,
                    Name      = "Section - " + pointIndex
                };
                // With points of 1 or fewer, no sections are created.
                laneCarriageWay.Sections.Add(laneSection);
            }

            laneCarriageWay.CreateAreas(null);

            return laneCarriageWay;
        }

        /// <summary>
        /// Rebuilds each carriageway's areas and length information, then replaces the radar map. A
        /// section goes under a radar's ObjectId when its centroid is within Range of the radar,
        /// with the boundary included. A radar with no section in range gets no key. If two
        /// trackers share a radar ObjectId, their sections are added to the same list.
        /// </summary>
        public void CreateAreas(List<ITracker> trackers = null)
        {
            // Takes one snapshot so that both loops see the same carriageways even if the list
            // changes meanwhile.
            List<ILaneCarriageway> carriageways = CarriageWays;

            foreach (ILaneCarriageway carriageway in carriageways)
            {
                carriageway.CreateAreas(trackers);
                carriageway.SetLengthInformation();
            }

            lock(_radarSectionsLock)
            {
                _radarSections = new Dictionary<int, List<ILaneSection>>();

                if(trackers == null)
                {
                    return;
                }

                // Trackers are taken in Id order, which sets the order of sections within each
                // radar's list and so which section FirstOrDefault finds first in
                // GetLaneSectionForTrack.
                foreach(ITracker tracker in trackers.OrderBy(t => t.Id))
                {
                    foreach (ILaneCarriageway laneCarriageway in carriageways)
                    {
                        IRadar radar = tracker.Radar;
                    
                        IEnumerable<ILaneSection> allSections = laneCarriageway.Sections.Where(section =>
                                (radar.Position.DistanceTo(section.SectionCentroid) <= radar.Range));

                        foreach(ILaneSection section in allSections)
                        {
                            if(!_radarSections.ContainsKey(radar.ObjectId))
                            {
                                _radarSections.Add(radar.ObjectId, new List<ILaneSection>());
                            }

                            _radarSections[tracker.Radar.ObjectId].Add(section);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Walks sections in ascending SectionDistance when ReverseDirection is set, and in
        /// descending order otherwise. The section handled just before the current one is treated
        /// as its downstream section. For each section it recomputes statistics and applies, in
        /// order, the heavy-traffic window, the density rules, upstream propagation and the off
        /// countdown. It returns the incidents for queues turned on or off.
        /// </summary>
        public IEnumerable<IIncident> SetSectionQueues(ILaneCarriageway carriageWay, List<ITrack> carriageWayTracks )
        {
            int                         index             = 0;
            List<IIncident>             allQueueIncidents = new List<IIncident>();
            List<Tuple<int, bool>>      heavyTrafficItems = new List<Tuple<int, bool>>();

            // The query is deferred, so ElementAtOrDefault and the Where below sort the sections
            // again each time they run.
            var sectionsQuery = carriageWay.ReverseDirection
                                    ? carriageWay.Sections.OrderBy(s => s.SectionDistance)
                                    : carriageWay.Sections.OrderByDescending(s => s.SectionDistance);

            // Builds one DbLog alarm incident. The same factory is used for both Queue ON and
            // Queue OFF messages.
            Func<int, string, IncidentBase> cancelQueueWarning = (id, message) =>
                    new IncidentBase
                    {
                        Description = string.Format("Section Id {0}. {1}", id, message),
                        Source = Guid.Empty,
                        Source2 = "LaneBlock?" + Id,
                        Destination = LogDestination.DbLog,
                        Type = LogType.Alarm,
                        Severity = LogSeverity.None
                    };

            foreach (ILaneSection section in sectionsQuery)
            {
                // Read before any change in this pass. It decides both whether an ON incident is
                // new and whether the countdown runs.
                bool wasQueueing  = (section.SectionStatistics.Flags & SectionFlag.Queueing) == SectionFlag.Queueing;
                int  sectionId    = section.Id;
                int  fromSectionId = section.SectionId;

                // For the first section, index − 1 is −1, and ElementAtOrDefault returns null, so
                // the first section has no downstream section.
                ILaneSection downstreamSection = sectionsQuery.ElementAtOrDefault(index - 1);

                ILaneItemStatistics statistics = section.SectionStatistics;

                // Tracks are matched on the block-wide section Id, not on the carriageway-local
                // SectionId.
                List<ITrack> sectionTracks = carriageWayTracks.Where(t => t.LaneInfo.SectionID == sectionId).ToList();

                SetStatisticsInfo(sectionTracks, statistics);

                if (EnableQueueLogic)
                {
                    // Each section adds one entry that is true when its forward tracks at or below
                    // HeavyTrafficSpeed number at least HeavyTrafficCount. Only the last
                    // HeavyTrafficDetectionWindow entries are kept. For example, with window 3 and
                    // 2 required, if A is true, B is false and C is true, then at C all three of
                    // A, B and C are flagged, including B.
                    if(HeavyTrafficDetectionWindow > 0 && HeavyTrafficRequiredSections > 0)
                    {
                        var item = new Tuple<int, bool>(sectionId, sectionTracks.Count(t => !t.LaneInfo.Reversing &&  t.SpeedMps <= HeavyTrafficSpeed) >= HeavyTrafficCount);

                        if(heavyTrafficItems.Count >= HeavyTrafficDetectionWindow)
                        {
                            heavyTrafficItems.RemoveAt(0);
                        }

                        heavyTrafficItems.Add(item);

                        if(heavyTrafficItems.Count(q => q.Item2) >= HeavyTrafficRequiredSections)
                        {
                            IEnumerable<int> sectionIds = heavyTrafficItems.Select(q => q.Item1);

                            foreach(ILaneSection queueSection in sectionsQuery.Where(s => sectionIds.Contains(s.Id)))
                            {
                                // A section that stays in the window across several steps raises
                                // its incident only when HeavyTraffic is first set.
                                bool queueWasAlreadyOn = (queueSection.SectionStatistics.Flags & SectionFlag.HeavyTraffic) == SectionFlag.HeavyTraffic;

                                queueSection.SectionStatistics.Flags |= SectionFlag.Queueing;
                                queueSection.SectionStatistics.Flags |= SectionFlag.HeavyTraffic;
                                queueSection.SectionStatistics.Flags |= SectionFlag.AutoQueueing;
                                queueSection.SectionStatistics.QueueBreakCount = ResetCountDown;
                                queueSection.SectionStatistics.QueueReason = string.Format("Queue ON: Heavy Traffic detected");

                                if (!queueWasAlreadyOn)
                                {
                                    allQueueIncidents.Add(cancelQueueWarning(queueSection.SectionId, queueSection.SectionStatistics.QueueReason));
                                }
                            }
                        }
                    }

                    // A section flagged as heavy traffic skips the density rules, propagation and
                    // the transition incident below. Its incident is raised in the heavy-traffic
                    // block above.
                    if ((statistics.Flags & SectionFlag.HeavyTraffic) != 
                        SectionFlag.HeavyTraffic)
                    {
                        if (SpeedThresholdForQueue > 0)
                        {
                            // density of tracks in section below speed threshold
                            if (SlowTrackDensityForQueue > 0)
                            {
                                // Skipped when AverageLength is 0, which avoids dividing by zero.
                                if (statistics.AverageLength > 0)
                                {
                                    // Counts every track in the section, reversing ones included.
                                    // SetStatisticsInfo uses only forward tracks for speeds.
                                    statistics.TrackDensityBelowQueueThreshold = (sectionTracks.Count(t => t.SpeedMps <= SpeedThresholdForQueue)/statistics.AverageLength) * 100.0;

                                    if (statistics.TrackDensityBelowQueueThreshold >= SlowTrackDensityForQueue)
                                    {
                                        statistics.Flags |= SectionFlag.Queueing;
                                        // Clearing AutoQueueing marks the section as
                                        // self-detected, which is what lets it propagate a queue
                                        // to the next section in the walk.
                                        statistics.Flags &= ~SectionFlag.AutoQueueing;
                                        statistics.QueueBreakCount = ResetCountDown;
                                        statistics.QueueReason = string.Format("Queue ON: Slow Track Density - Actual = {0:0.000}, Limit = {1:0.000}",
                                                                               statistics.TrackDensityBelowQueueThreshold,
                                                                               SlowTrackDensityForQueue);
                                    }
                                }
                            }
                                // mean speed of section and density of tracks in section
                            else if (TrackDensityForQueue > 0)
                            {
                                if (statistics.MeanSpeed <= SpeedThresholdForQueue &&
                                    statistics.TrackDensity >= TrackDensityForQueue)
                                {
                                    statistics.Flags |= SectionFlag.Queueing;
                                    statistics.Flags &= ~SectionFlag.AutoQueueing;
                                    statistics.QueueBreakCount = ResetCountDown;
                                    statistics.QueueReason = string.Format(
                                        "Queue ON: Track Density - Actual = {0:0.000}, Limit = {1:0.000} / Mean Speed - Actual {2:0.000}, Limit {3:0.000}",
                                        statistics.TrackDensity, TrackDensityForQueue, statistics.MeanSpeed,
                                        SpeedThresholdForQueue);
                                }
                            }
                        }

                        // Propagation applies only to a section that is not queueing or is
                        // queueing only through propagation. A self-detected queue is never
                        // replaced by propagation.
                        if( ((statistics.Flags & SectionFlag.Queueing) !=
                                SectionFlag.Queueing) || ((statistics.Flags & SectionFlag.AutoQueueing) == SectionFlag.AutoQueueing))
                        {
                            // The source must be queueing and not auto-queueing, so a queue
                            // spreads to one section only per source, not along a chain.
                            // Heavy-traffic sections carry AutoQueueing and so do not propagate.
                            if (SetUpstreamSectionQueueing
                                && downstreamSection != null
                                && downstreamSection.SectionStatistics != null
                                && (downstreamSection.SectionStatistics.Flags & SectionFlag.Queueing) ==
                                SectionFlag.Queueing
                                &&
                                ((downstreamSection.SectionStatistics.Flags & SectionFlag.AutoQueueing) !=
                                 SectionFlag.AutoQueueing))
                            {
                                statistics.Flags |= SectionFlag.Queueing;
                                statistics.Flags |= SectionFlag.AutoQueueing;
                                // With ResetCountDown 10, a section that was already queueing is
                                // set to 11 and counted down to 10 in the same pass, one above the
                                // 9 left on its self-detected source.
                                statistics.QueueBreakCount = ResetCountDown + 1;
                                statistics.QueueReason =
                                    string.Format(
                                        "Queue ON: Section {0} Queueing and Set Upstream Queueing ON", downstreamSection.SectionId);
                            }
                        }

                        // Raises an incident only on an off-to-on change during this pass.
                        if (!wasQueueing && ((section.SectionStatistics.Flags & SectionFlag.Queueing) == SectionFlag.Queueing))
                        {
                            allQueueIncidents.Add(cancelQueueWarning(fromSectionId, statistics.QueueReason));
                        }
                    }
                }

                // Runs even when EnableQueueLogic is false, and it counts down only sections that
                // were queueing at the start of the pass. With ResetCountDown 10, a queue set in
                // pass 1 and never refreshed turns off in pass 11.
                if (statistics.QueueBreakCount > 0)
                {
                    if (wasQueueing)
                    {
                        statistics.QueueBreakCount--;

                        if (statistics.QueueBreakCount <= 0)
                        {
                            if ((statistics.Flags & SectionFlag.Queueing) == SectionFlag.Queueing)
                            {
                                statistics.QueueReason = "Queue OFF";
                                statistics.Flags &= ~SectionFlag.Queueing;
                                statistics.Flags &= ~SectionFlag.AutoQueueing;
                                statistics.Flags &= ~SectionFlag.HeavyTraffic;

                                allQueueIncidents.Add(cancelQueueWarning(fromSectionId, statistics.QueueReason));
                            }
                            else
                            {
                                // The count ran out while Queueing was already clear, so only the
                                // reason is cleared.
                                statistics.QueueReason = "";
                            }

                        }
                    }
                }

                index++;
            }

            return allQueueIncidents;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if radarId is already present. The next
        /// CreateAreas call replaces the whole map and drops these entries.
        /// </summary>
        public void AddRadarSections(int radarId, List<ILaneSection> sections)
        {
            lock(_radarSectionsLock)
            {
                _radarSections.Add(radarId, sections);
            }
        }

        /// <summary>
        /// Does not check for duplicate Ids.
        /// </summary>
        public void AddCarriageWay(ILaneCarriageway carriageway)
        {
            lock(_carriageWaysLock)
            {
                _carriageways.Add(carriageway);
            }
        }

        /// <summary>
        /// Matches by Id, not by reference. If more than one carriageway has that Id,
        /// SingleOrDefault throws, the exception is caught, and nothing is removed. The radar map
        /// keeps the removed carriageway's sections until CreateAreas runs.
        /// </summary>
        public void RemoveCarriageWay(ILaneCarriageway carriageway)
        {
            if(carriageway == null)
            {
                return;
            }

            lock(_carriageWaysLock)
            {
                try
                {
                    ILaneCarriageway carriagewayToRemove = _carriageways.SingleOrDefault(cw => cw.Id == carriageway.Id);

                    if(carriagewayToRemove != null)
                    {
                        _carriageways.Remove(carriagewayToRemove); 
                    }
                }
                catch(Exception)
                {
                }
            }
        }

        /// <summary>
        /// Gives the block and, through ResetIds on each carriageway, its contents new unique ids.
        /// The integer Id does not change.
        /// </summary>
        public void ResetIds()
        {
            UniqueId = Guid.NewGuid();

            foreach (ILaneCarriageway carriageway in CarriageWays)
            {
                carriageway.ResetIds();
            }
        }

        public ILaneDetails GetLaneAtPosition(Vector3 position)
        {
            // When carriageways overlap, the first one in list order that contains the point is
            // used.
            ILaneCarriageway carriageWay = CarriageWays.FirstOrDefault(c => c.ContainsPoint(position));

            if (carriageWay == null)
            {
                return null;
            }

            ILaneDetails lane = carriageWay.Lanes.FirstOrDefault(l => l.ContainsPoint(position));

            return lane;
        }

        /// <summary>
        /// Returns every lane of each carriageway that has a section with this UniqueId, or an
        /// empty list when none has one.
        /// </summary>
        public List<ILaneDetails> GetLanes(Guid sectionId)
        {
             return  (from laneCarriageway in CarriageWays
                        where laneCarriageway.Sections.Any(laneSection => laneSection.UniqueId == sectionId)
                            select laneCarriageway.Lanes).SelectMany(l => l).ToList();
        }

        /// <summary>
        /// Returns null when no lane contains the position, even if a section would match. The
        /// section is looked up separately through the radar map using track.SenderId, so it is not
        /// limited to the lane's carriageway. Without a section, the section fields are set to −1
        /// and SectionUniqueID keeps its default.
        /// </summary>
        public ILaneTrack ContainsTrack(ITrack track)
        {
            ILaneDetails lane = GetLaneAtPosition(track.Position);

            if (lane == null)
            {
                return null;
            }

            ILaneSection laneSection = GetLaneSectionForTrack(track.SenderId, track.Position);

            LaneTrack t;

            if(laneSection != null)
            {
                t = new LaneTrack
                {
                    LaneBlockID = Id,
                    CarriageWayID = laneSection.CarriageWayId,
                    ReportedCarriageWayID = laneSection.ReportedCarriageWayId,
                    LaneID = lane.Id,
                    ReportedLaneID = lane.LaneId,
                    SectionID = laneSection.Id,
                    SectionUniqueID = laneSection.UniqueId,
                    ReportedSectionID = laneSection.SectionId,
                    RelayId = laneSection.RelayId,
                    Queueing = (laneSection.SectionStatistics.Flags & SectionFlag.Queueing) == SectionFlag.Queueing,
                    CarriagewayName = laneSection.CarriagewayName
                };
            }
            else
            {
                t = new LaneTrack
                {
                    LaneBlockID = Id,
                    CarriageWayID = lane.CarriageWayId,
                    ReportedCarriageWayID = -1,
                    LaneID = lane.Id,
                    ReportedLaneID = lane.LaneId,
                    SectionID = -1,
                    ReportedSectionID = -1,
                    RelayId = -1,
                    Queueing = false,
                    CarriagewayName = string.Empty
                };
            }
            
            return t;
        }

        /// <summary>
        /// Groups tracks by the CarriageWayID that ContainsTrack wrote into LaneInfo. Tracks for
        /// carriageways not in this block are ignored. Carriageways with no tracks are still
        /// processed, so their statistics are reset and their countdowns move on.
        /// </summary>
        public List<IIncident> UpdateLaneBlockStats(IEnumerable<ITrack> tracks)
        {
            List<ITrack> allTracks = tracks.ToList();

            List<IIncident> allIncidents = new List<IIncident>();

            foreach (var carriageWay in CarriageWays)
            {
                int carriageWayId = carriageWay.Id;

                List<ITrack> carriageWayTracks = allTracks.Where(t => t.LaneInfo.CarriageWayID == carriageWayId).ToList();

                allIncidents.AddRange(SetSectionQueues(carriageWay, carriageWayTracks));
            }

            return allIncidents;
        }

        /// <summary>
        /// Expects a sorted, non-empty list. [2, 4, 6, 8] gives (6 + 4) / 2 = 5, and [1, 3, 9]
        /// gives 3.
        /// </summary>
        private static double GetMedianSpeed(IList<double> trackSpeeds)
        {
            int medianSpeedCount = trackSpeeds.Count;
            int midPosition = medianSpeedCount/2;

            return (medianSpeedCount % 2 == 0) ? (trackSpeeds[midPosition] + trackSpeeds[midPosition - 1])/2.0 : trackSpeeds[midPosition];
        }

        /// <summary>
        /// Returns null when the radar has no entry or none of its sections contains the position.
        /// </summary>
        private ILaneSection GetLaneSectionForTrack(int radarId, Vector3 trackPosition)
        {
            lock(_radarSectionsLock)
            {
                List<ILaneSection> allSections;

                return !_radarSections.TryGetValue(radarId, out allSections) ? null : allSections.FirstOrDefault(s => s.ContainsPoint(trackPosition));
            }
        } 

        /// <summary>
        /// TrackCount includes reversing tracks, but the speed figures use only forward tracks. All
        /// speed fields and the slow-track density are zeroed first, so a section with no forward
        /// tracks reports zeros.
        /// </summary>
        private static void SetStatisticsInfo(ICollection<ITrack> allTracks, ILaneItemStatistics statisticsItem)
        {
            statisticsItem.TrackCount = allTracks.Count;
            
            List<ITrack> allTracksInDirection = allTracks.Where(t => t.LaneInfo.Reversing == false).ToList();
            
            statisticsItem.MinSpeed = 0;
            statisticsItem.MaxSpeed = 0;
            statisticsItem.MedianSpeed = 0;
            statisticsItem.MeanSpeed = 0;
            statisticsItem.TrackDensityBelowQueueThreshold = 0;

            if (!allTracksInDirection.Any())
            {
                return;
            }
            
            statisticsItem.MinSpeed = allTracksInDirection.Min(t => t.SpeedMps);
            statisticsItem.MaxSpeed = allTracksInDirection.Max(t => t.SpeedMps);
            statisticsItem.MedianSpeed = GetMedianSpeed(allTracksInDirection.Select(t => t.SpeedMps).OrderBy(s => s).ToList());
            statisticsItem.MeanSpeed = allTracksInDirection.Average(t => t.SpeedMps);
        }

        [YAXAttributeForClass]
        [XmlAttribute]
        public bool Active { get; set; }

        [XmlAttribute]
        [YAXAttributeForClass]
        public bool HideTracks { get; set; }

        /// <summary>
        /// Runtime-only state, left out by both the XML serializer and YAXLib.
        /// </summary>
        [XmlIgnore]
        [YAXDontSerialize]
        public int ActiveCountDown { get; set; }

        [XmlIgnore]
        [YAXDontSerialize]
        public DateTime StatusLastSet { get; set; }
    }
}
