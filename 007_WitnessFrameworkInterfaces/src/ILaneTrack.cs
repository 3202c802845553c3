namespace Witness.Framework.Interfaces
{
    using System;

    /// <summary>
    /// ILaneTrack - defines track details with lane information from a Lane Rule
    /// </summary>
    public interface ILaneTrack : ICloneable
    {
        /// <summary>
        /// Gets or sets a value indicating whether [hide tracks].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [hide tracks]; otherwise, <c>false</c>.
        /// </value>
        bool HideTracks { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ILaneTrack"/> is reversing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if reversing; otherwise, <c>false</c>.
        /// </value>
        bool Reversing { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ILaneTrack"/> is queueing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if queueing; otherwise, <c>false</c>.
        /// </value>
        bool Queueing { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [changed section id].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [changed section id]; otherwise, <c>false</c>.
        /// </value>
        bool ChangedSectionID { get; set; }

        /// <summary>
        /// Gets or sets the seen in section.
        /// </summary>
        /// <value>
        /// The seen in section.
        /// </value>
        int SeenInSection { get; set; }

        /// <summary>
        /// Gets or sets the last seen in section.
        /// </summary>
        /// <value>
        /// The seen in last section.
        /// </value>
        int SeenInLastSection { get; set; }

        /// <summary>
        /// Gets or sets the lane block.
        /// </summary>
        /// <value>
        /// The seen in lane block.
        /// </value>
        int LaneBlockID { get; set; }

        /// <summary>
        /// Gets or sets the carriage way.
        /// </summary>
        /// <value>
        /// The carriage way.
        /// </value>
        int CarriageWayID { get; set; }

        /// <summary>
        /// Gets or sets the lane identifier.
        /// </summary>
        /// <value>
        /// The lane identifier.
        /// </value>
        int LaneID { get; set; }

        /// <summary>
        /// Gets or sets the predicted lane identifier.
        /// </summary>
        /// <value>
        /// The predicted lane identifier.
        /// </value>
        int? PredictedLaneID { get; set; }

        /// <summary>
        /// Gets or sets the first lane identifier.
        /// </summary>
        /// <value>
        /// The first lane identifier.
        /// </value>
        int? FirstLaneID { get; set; }

        /// <summary>
        /// Gets or sets the section identifier.
        /// </summary>
        /// <value>
        /// The section identifier.
        /// </value>
        int SectionID { get; set; }

        /// <summary>
        /// Gets or sets the section unique identifier.
        /// </summary>
        /// <value>
        /// The section unique identifier.
        /// </value>
        Guid SectionUniqueID { get; set; }

        /// <summary>
        /// Gets or sets the last section identifier.
        /// </summary>
        /// <value>
        /// The last section identifier.
        /// </value>
        int? LastSectionID { get; set; }

        /// <summary>
        /// Gets or sets the last section unique identifier.
        /// </summary>
        /// <value>
        /// The last section unique identifier.
        /// </value>
        Guid? LastSectionUniqueID { get; set; }

        /// <summary>
        /// Gets or sets the last reported ReportedSectionID (used by various modules). This version takes into account
        /// changes to the ReportedSectionID caused by manual algorithm changes by the user.
        /// </summary>
        /// <value>
        /// The last reported ReportedSectionID.
        /// </value>
        int? LastReportedSectionID { get; set; }

        /// <summary>
        /// Gets or sets the reported section identifier. This is the algorithm/system instigated reported section id
        /// </summary>
        /// <value>
        /// The reported section identifier.
        /// </value>
        int ReportedSectionID { get; set; }

        /// <summary>
        /// Gets or sets the reported lane identifier.
        /// </summary>
        /// <value>
        /// The reported lane identifier.
        /// </value>
        int ReportedLaneID { get; set; }

        /// <summary>
        /// Gets or sets the reported carriage way identifier.
        /// </summary>
        /// <value>
        /// The reported carriage way identifier.
        /// </value>
        int ReportedCarriageWayID { get; set; }

        /// <summary>
        /// Relay linked to the lane this track is in, matching RelayId on ILaneSection.
        /// </summary>
        int RelayId { get; set; }

        /// <summary>
        /// Gets or sets a display name for the assigned carriageway
        /// </summary>
        string CarriagewayName { get; set; }
    }
}
