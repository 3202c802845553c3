/*
 * Models one road section: its polygon for point tests, its serialized settings, and a concurrent
 * table of the tracks currently inside it. UpdateTracks is called per track update and adds or
 * refreshes entries whose lane info names this section's UniqueId. UpdateCountClassify later reads
 * that table, builds count records per lane and size classification from tracks that can be
 * counted, drops tracks older than the integration period and marks the aggregated ones as
 * counted. The injected clock supplies both the record time and the age test, so it must be set
 * before counting.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public class LaneSection : ObjectBase, ILaneSection
    {
        #region ICloneable implementation

        /// <summary>
        /// Shallow copy except for statistics: the clone gets fresh section statistics and its own
        /// lane-statistics dictionary, though the statistic objects inside it stay shared.
        /// SectionTracks, geometry lists and the area lock are shared with the original.
        /// SectionLaneStatistics must not be null here, or the dictionary constructor throws.
        /// </summary>
        public object Clone()
        {
            var clone = (LaneSection) MemberwiseClone();
            clone.SectionStatistics = new LaneItemStatistics();
            clone.SectionLaneStatistics = new Dictionary<int, ILaneItemStatistics>(SectionLaneStatistics);
            return clone;
        }
 
        #endregion

        #region Properties

        [YAXAttributeForClass]
        [XmlAttribute]
        [DataMember]
        public int Id { get; set; }

        [YAXDontSerialize]
        [XmlIgnore]
        [DataMember]
        public int CarriageWayId { get; set; }

        [YAXDontSerialize]
        [XmlIgnore]
        [DataMember]
        public int ReportedCarriageWayId { get; set; }

        /// <summary>
        /// When the attribute is absent YAXLib uses -1, the same value the constructor sets.
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore,DefaultValue = -1)]
        [XmlAttribute]
        [DataMember]
        public int SectionId { get; set; }

        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = null)]
        [XmlAttribute]
        [DataMember]
        public int RelayId { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        [DataMember]
        public string Name { get; set; }

        [YAXAttributeForClass]
        [XmlAttribute]
        [DataMember]
        public double SectionDistance { get; set; }

        [YAXDontSerialize]
        [DataMember]
        public double OriginDistance { get; set; }

        [XmlIgnore]
        [YAXDontSerialize]
        [DataMember]
        public List<Vector3> SectionLine { get; set; }

        /// <summary>
        /// Keyed by the track's UniqueId. Not a data member, so it is null after data-contract
        /// deserialization until a method recreates it.
        /// </summary>
        [XmlIgnore]
        [YAXDontSerialize]
        public ConcurrentDictionary<Guid, ILaneblockTrack> SectionTracks { get; set; }

        /// <summary>
        /// A missing attribute reads as Normal.
        /// </summary>
        [YAXAttributeForClass]
        [YAXErrorIfMissed(YAXExceptionTypes.Ignore, DefaultValue = CarriageWayOperatingModes.Normal)]
        [XmlAttribute]
        [DataMember]
        public CarriageWayOperatingModes CarriageWayOperatingMode { get; set; }

        [YAXDontSerialize]
        [XmlIgnore]
        [DataMember]
        public string CarriagewayName { get; set; }

        /// <summary>
        /// the interpolated points of the section - used to establish if points are contained within the section or not
        /// </summary>
        [XmlIgnore]
        [YAXDontSerialize]
        [DataMember]
        public  List<Vector3> SectionArea
        {
            get
            {
                return _sectionArea;
            }
            set
            {
                // DataContractSerializer runs neither constructors nor field initializers, so
                // after such deserialization the lock field is null until this recreates it.
                if (_sectionAreaLock == null)
                {
                    _sectionAreaLock = new object();
                }
                lock (_sectionAreaLock)
                {
                    _sectionArea = value;
                    if (_sectionArea == null)
                    {
                        return;
                    }

                    // Builds a closed ring: corners P1 to P4 become P1, P2, P3, P4, P1 (five
                    // points), while a list already ending on its first point is copied unchanged.
                    _sectionAreaPoints = new Vector3[0];
                    if (_sectionArea == null) return;
                    _sectionAreaPoints = new Vector3[_sectionArea.Count];
                    _sectionArea.CopyTo(_sectionAreaPoints);
                    if (_sectionAreaPoints.Length == 0) return;
                    var first = _sectionAreaPoints.First();
                    if (!Equals(first, _sectionAreaPoints.Last()))
                    {
                        _sectionAreaPoints = _sectionAreaPoints.Concat(new[] {first}).ToArray();
                    }
                }
            }
        }

        private object _sectionAreaLock = new object();
        private List<Vector3> _sectionArea;
        private Vector3[] _sectionAreaPoints;
        [DataMember]
        private readonly IClock _systemClock;

        /// <summary>
        /// Calculates and updates the LaneSectionCountClassifyData list
        /// </summary>
        /// <param name="laneBlock">The lane block.</param>
        public IList<ILaneSectionCountClassifyData> UpdateCountClassify(ILaneBlock laneBlock)
        {
            var countClassifyConfig = laneBlock.CountClassify;
            var result = new List<ILaneSectionCountClassifyData>();

            // Returns null, not an empty list, when the table had to be created, so callers must
            // handle null.
            if (SectionTracks == null)
            {
                SectionTracks = new ConcurrentDictionary<Guid, ILaneblockTrack>();
                return null;
            }

            // Snapshot taken once; this same list is aggregated below and marked counted at the
            // end.
            var countableTracks =
                SectionTracks.Where(t => t.Value.CanBeCounted).Select(t => t.Value).ToList();

            // One timestamp shared by every record built in this call.
            var now = _systemClock.UtcNow;

            // Lanes come from the first section of the first carriageway in the count-classify
            // configuration, not from this section, so that configuration needs at least one of
            // each. Duplicate lane UniqueIds would make ToDictionary throw.
            var lanes = laneBlock.GetLanes(laneBlock.CountClassify.CarriageWays[0].Sections[0]);

            var reportedClassification = lanes.ToDictionary(laneDetail => laneDetail.UniqueId,
                laneDetail => new List<ILaneSectionCountClassifyData>());

            //For each lane and for each size classification build a LaneSectionCountClassifyData
            //for each Lane
            foreach (var laneDetail in lanes)
            {
                // Every lane gets one record per size classification even with no tracks: 3 lanes
                // and 2 classifications always yield 6 records.
                foreach (var sizeClassification in laneBlock.CountClassify.SizeClassifications)
                {
                    //for the correct lane and size classification
                    var laneTracks =
                        countableTracks.Where(
                            t => t.LaneId == laneDetail.Id && t.SizeClassification == sizeClassification.ClassificationName)
                            .ToList();

                    LaneSectionCountClassifyData classificationResult;
                    // Averages are only taken on a non-empty list, since Average throws on an
                    // empty sequence.
                    if (laneTracks.Any())
                    {
                        classificationResult = new LaneSectionCountClassifyData
                        {
                            CarriageWayId = laneDetail.CarriageWayId,
                            SectionId = UniqueId,
                            SectionUserId = SectionId,
                            SectionName = Name,
                            LaneId = laneDetail.Id,
                            LaneUserId = laneDetail.LaneId,
                            SizeClassification = sizeClassification.ClassificationName,
                            AverageSize = laneTracks.Average(i=>i.AvgRecordedSize),
                            AverageSpeed = laneTracks.Average(i => i.AvgSpeedMps),
                            TrackCount = laneTracks.Count,
                            CalculationTime = now,
                            SectionIntId = Id
                        };

                        var sectionLaneResults = reportedClassification[laneDetail.UniqueId];
                        sectionLaneResults.Add(classificationResult);
                    }
                    else
                    {
                        // A zero record keeps this lane and classification present in the output.
                        var sectionLaneResults = reportedClassification[laneDetail.UniqueId];

                        sectionLaneResults.Add(new LaneSectionCountClassifyData
                        {
                            CarriageWayId = laneDetail.CarriageWayId,
                            SectionId = UniqueId,
                            SectionUserId = SectionId,
                            SectionName = Name,
                            SizeClassification = sizeClassification.ClassificationName,
                            AverageSize = 0,
                            AverageSpeed = 0,
                            TrackCount = 0,
                            CalculationTime = now,
                            LaneId = laneDetail.Id,
                            LaneUserId = laneDetail.LaneId,
                            SectionIntId = Id
                        });
                    }
                }
            }


            // Per-lane lists in dictionary key order, flattened into the result below.
            var laneSectionEvent = reportedClassification.Keys.Select(key => reportedClassification[key]).Cast<IEnumerable<ILaneSectionCountClassifyData>>().ToList();

            // Age uses a fresh clock read per track, not the captured time. With an
            // IntegrationPeriod of 60, a track recorded 75 seconds ago is removed. Stale tracks go
            // whether countable or not, and only after they have already been aggregated above.
            var tracksToRemove = SectionTracks.Where(
                t =>
                    _systemClock.UtcNow.Subtract(t.Value.RecordedTime).TotalSeconds >
                    countClassifyConfig.IntegrationPeriod).Select(t => t.Value.UniqueId).ToList();
            foreach (var track in tracksToRemove)
            {
                ILaneblockTrack trackBin;
                SectionTracks.TryRemove(track, out trackBin);
            }

            result.AddRange(laneSectionEvent.SelectMany(t => t.ToList()));


            // Marks only the tracks aggregated in this call, including any just pruned from the
            // table.
            countableTracks.AsParallel().ForAll(t =>
            {
                t.Counted = true;
            });

            return result;
        }

        /// <summary>
        /// LaneInfo is checked first so the SectionUniqueID test never dereferences null. A
        /// disappeared track that was never stored is skipped. A new LaneblockTrack is built on
        /// every call, even when AddOrUpdate instead calls Update on the existing entry and stores
        /// its return value.
        /// </summary>
        public void UpdateTracks(ITrack track, ICountClassify countClassify)
        {
            // Covers a table left null, such as after data-contract deserialization.
            if (SectionTracks == null)
            {
                SectionTracks = new ConcurrentDictionary<Guid, ILaneblockTrack>();
            }
            //if this track has no lane info, it's not in this section since it's not in any lane in the section.
            //if the track has disappeared but isn't in our dictionary, don't bother updating
            //if the track is not in this section, it can't be in the dictionary at all
            if (track.LaneInfo == null || 
                (track.Status == TrackStatus.Disappeared && !SectionTracks.ContainsKey(track.UniqueId)) || 
                track.LaneInfo.SectionUniqueID != UniqueId) return;

            //addorupdate on the Track's UniqueId (not the Radars!)
            SectionTracks.AddOrUpdate(track.UniqueId, new LaneblockTrack(track, countClassify),
                (key, existingval) => existingval.Update(track, countClassify));
        }

        /// <summary>
        /// Contains the latest statistics for this section
        /// </summary>
        [XmlIgnore]
        [DataMember]
        [YAXDontSerialize]
        public ILaneItemStatistics SectionStatistics { get; set; }

        /// <summary>
        /// Contains the Statistics for each lane in the section, based ont he LaneId of each LaneDetails
        /// </summary>
        [XmlIgnore]
        [YAXDontSerialize]
        [DataMember]
        public Dictionary<int, ILaneItemStatistics> SectionLaneStatistics { get; set; }

        /// <summary>
        /// Contains the Threat Type generated by a threat in this section
        /// </summary>
        [XmlIgnore]
        [YAXDontSerialize]
        [DataMember]
        public ThreatTypes AlarmSeverity { get; set; }

        /// <summary>
        /// Reads the closed ring built by the SectionArea setter, under the same per-instance lock
        /// as that rebuild.
        /// </summary>
        public bool ContainsPoint(Vector3 vector3)
        {
            lock (_sectionAreaLock)
            {
                return Utility.ContainsPoint(_sectionAreaPoints, vector3);
            }
        }


        [DataMember]
        [YAXDontSerialize]
        [XmlIgnore]
        public Vector3 SectionCentroid
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        [YAXDontSerialize]
        public List<int> RadarIds { get; set; }

        /// <summary>
        /// Separate from SectionStatistics; nothing in this class reads or writes it.
        /// </summary>
        [XmlIgnore]
        [YAXDontSerialize]
        public ILaneItemStatistics Statistics { get; set; }
        #endregion

        /// <summary>
        /// Chains to the clock constructor with one GalvazaClock and then replaces it with a
        /// second instance.
        /// </summary>
        public LaneSection():this(new GalvazaClock())
        {
            _systemClock = new GalvazaClock();
        }

        /// <summary>
        /// systemClock defaults to null, which leaves UpdateCountClassify without a clock; every
        /// table and list starts empty rather than null.
        /// </summary>
        public LaneSection( IClock systemClock = null)
        {

            Id = 0;
            SectionId = -1;
            Name = "Section";
            SectionStatistics = new LaneItemStatistics();
            SectionLaneStatistics = new Dictionary<int, ILaneItemStatistics>();
            RadarIds = new List<int>();
            SectionTracks = new ConcurrentDictionary<Guid, ILaneblockTrack>();
            _systemClock = systemClock;

        }
        /// <summary>
        /// Chains to the clock constructor first, then sets the distance.
        /// </summary>
        public LaneSection(double sectionDistance,IClock systemClock = null):this(systemClock)
        {
            SectionDistance = sectionDistance;
        }

        [YAXAttributeForClass]
        [DataMember]
        [XmlAttribute]
        public int Color { get; set; }

        public override string ToString()
        {
            // Example: Id 3 with the default name gives "3: Section".
            return Id + @": " + Name;
        }
    }
}
