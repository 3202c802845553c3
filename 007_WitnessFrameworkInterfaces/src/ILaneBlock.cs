using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using System.Collections.Generic;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Road area made of carriageways, lanes and sections, with queue and heavy-traffic settings.
    /// </summary>
    public interface ILaneBlock : IPositioned, ICenterPosition, IUIProperties, System.ICloneable, IAuditable, IObjectBase
    {
        int Id { get; set; }

        string Name { get; set; }

        /// <summary>
        /// Time used to predict track position forward.
        /// </summary>
        int PositionPredictionTime { get; set; }

        List<ILaneCarriageway> CarriageWays { get; set; }

        /// <summary>
        /// Returns the lane containing the position.
        /// </summary>
        ILaneDetails GetLaneAtPosition(Vector3 position);

        List<ILaneDetails> GetLanes(System.Guid sectionId);

        /// <summary>
        /// Returns the lane track for this track when it lies in the block.
        /// </summary>
        ILaneTrack ContainsTrack(ITrack track);

        bool Active { get; set; }

        bool HideTracks { get; set; }

        /// <summary>
        /// Density limits: one for all tracks, one for tracks below SpeedThresholdForQueue.
        /// </summary>
        double TrackDensityForQueue { get; set; }

        /// <summary>
        /// Tracks less than this speed will be classed as queueing
        /// </summary>
        double SpeedThresholdForQueue { get; set; }

        double SlowTrackDensityForQueue { get; set; }

        /// <summary>
        /// Queue resend Countdown
        /// </summary>
        int ResetCountDown { get; set; }

        /// <summary>
        /// Only create queue alarms for lanes on one carriageway
        /// </summary>
        bool SetUpstreamSectionQueueing { get; set; }

        /// <summary>
        /// Window in seconds where count is examined to determine heavy traffic status
        /// </summary>
        int HeavyTrafficDetectionWindow { get; set; }

        /// <summary>
        /// The count has to exceed this value in the period defined by <see cref="ILaneBlock.HeavyTrafficDetectionWindow"/> to be
        /// considered heavry traffic
        /// </summary>
        int HeavyTrafficCount { get; set; }

        /// <summary>
        /// Speed used alongside HeavyTrafficCount when deciding heavy traffic.
        /// </summary>
        double HeavyTrafficSpeed { get; set; }

        /// <summary>
        /// Require this many sections to show heavy traffic before declaring the lane heavily congested
        /// </summary>
        int HeavyTrafficRequiredSections { get; set; }

        /// <summary>
        /// Turns queue detection on or off for the block.
        /// </summary>
        bool EnableQueueLogic { get; set; }

        ICountClassify CountClassify { get; set; }


        /// <summary>
        /// Updates block statistics from the tracks and returns any incidents raised.
        /// </summary>
        List<IIncident> UpdateLaneBlockStats(IEnumerable<ITrack> tracks);

        /// <summary>
        /// Update queuing info for sections within this carriage way
        /// </summary>
        /// <param name="carriageWay"></param>
        /// <param name="carriageWayTracks"></param>
        IEnumerable<IIncident> SetSectionQueues(ILaneCarriageway carriageWay, List<ITrack> carriageWayTracks);

        /// <summary>
        /// Builds areas for the given trackers.
        /// </summary>
        void CreateAreas(List<ITracker> trackers);

        /// <summary>
        /// Geospatial types of section that can be created from sensors. These should be removed as they are always
        /// updated when the geomtery changes on the actual sections
        /// </summary>
        /// <param name="radarId"></param>
        /// <param name="sections"></param>
        void AddRadarSections(int radarId, List<ILaneSection> sections);

        /// <summary>
        /// Adds or removes a carriageway in this block.
        /// </summary>
        void AddCarriageWay(ILaneCarriageway carriageway);

        void RemoveCarriageWay(ILaneCarriageway carriageway);

        /// <summary>
        /// Renumbers ids across the block.
        /// </summary>
        void ResetIds();
    }
}
