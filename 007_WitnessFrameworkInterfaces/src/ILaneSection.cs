namespace Witness.Framework.Interfaces
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Concurrent;

    using Witness.Framework.Interfaces.Common;
    using Witness.Framework.Interfaces.Enums;

    /// <summary>
    /// ILaneblock - defines an aggregation of lane blocks
    /// </summary>
    public interface ILaneSection : IObjectBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the unique id.
        /// </summary>
        /// <value>
        /// The unique id.
        /// </value>
        int Id { get; set; }

        /// <summary>
        /// Gets or sets the id of the carriageway this section is in
        /// This value is the value as used inside Piccadilly
        /// </summary>
        /// <value>The carriage way id.</value>
        int CarriageWayId { get; set; }

        /// <summary>
        /// Gets or sets the reported id of the carriageway this section is in
        /// This may correspond to the CarriageWayId but may, (for historical reasons, be different
        /// </summary>
        /// <value>The carriage way id.</value>
        int ReportedCarriageWayId { get; set; }

        /// <summary>
        /// Gets or sets the section id.
        /// </summary>
        /// <value>
        /// The section id - This value is the value as used internally
        /// </value>
        int SectionId { get; set; }

        /// <summary>
        /// Gets or sets the relay id.
        /// </summary>
        /// <value>
        /// The relay id.
        /// </value>
        int RelayId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name { get; set; }
        
        /// <summary>
        /// Gets or sets the distance from CMU origin [m]
        /// </summary>
        double SectionDistance { get; set; }
        /// <summary>
        /// Gets or sets the origin distance.
        /// </summary>
        /// <value>
        /// The origin distance.
        /// </value>
        double OriginDistance { get; set; }

        /// <summary>
        /// Gets or sets the section line.
        /// </summary>
        /// <value>
        /// The section line.
        /// </value>
        List<Vector3> SectionLine { get; set; }

        /// <summary>
        /// Gets or sets the section area.
        /// </summary>
        /// <value>
        /// The section area.
        /// </value>
        List<Vector3> SectionArea { get; set; }

        /// <summary>
        /// Gets or sets the section statistics.
        /// </summary>
        /// <value>
        /// The section statistics.
        /// </value>
        ILaneItemStatistics SectionStatistics { get; set; }

        /// <summary>
        /// Gets or sets the alarm severity.
        /// </summary>
        /// <value>
        /// The alarm severity.
        /// </value>
        ThreatTypes AlarmSeverity { get; set; }

        /// <summary>
        /// Gets or sets the section centroid.
        /// </summary>
        /// <value>
        /// The section centroid.
        /// </value>
        Vector3 SectionCentroid { get; set; }

        /// <summary>
        /// Containses the point.
        /// </summary>
        /// <param name="vector3">The vector3.</param>
        /// <returns>True if the lane section contains the specified position</returns>
        bool ContainsPoint(Vector3 vector3);

        /// <summary>
        /// Gets or sets a collection of radar ids associated with this Lane.
        /// </summary>
        List<int> RadarIds { get; set; }

        /// <summary>
        /// Colour used when the section is drawn; stored as a plain int, so its packing is left to
        /// whoever renders it.
        /// </summary>
        int Color { get; set; }

        /// <summary>
        /// Tracks currently inside this section, keyed by their unique id; a concurrent dictionary
        /// because track updates and count/classify reads may run on different threads.
        /// </summary>
        ConcurrentDictionary<Guid, ILaneblockTrack> SectionTracks { get; set; }
        /// <summary>
        /// Operating mode of the carriageway this section belongs to; ISectionMode holds the same
        /// value per section.
        /// </summary>
        CarriageWayOperatingModes CarriageWayOperatingMode { get; set; }
        /// <summary>
        /// Feeds one track update into the section so its lane block track can be created or
        /// refreshed using the given count/classify settings.
        /// </summary>
        void UpdateTracks(ITrack track, ICountClassify countClassify);

        /// <summary>
        /// Builds count/classify results for this section from the given lane block; the list may
        /// be empty when nothing was counted.
        /// </summary>
        IList<ILaneSectionCountClassifyData> UpdateCountClassify(ILaneBlock laneBlock);

        /// <summary>
        /// Gets or sets a display name for the assigned carriageway
        /// </summary>
        string CarriagewayName { get; set; }
    }
}
