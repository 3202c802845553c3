/*
 * Holds one lane-section count and classification result: where it was counted, its size class,
 * the track count, the average size and speed, and when it was calculated.
 */
using System;

namespace Witness.Framework.Interfaces
{
    public interface ILaneSectionCountClassifyData
    {
        Guid LaneblockCountClassifyItemId { get; set; }
        int CarriageWayId { get; set; }
        int LaneId { get; set; }
        int LaneUserId { get; set; }
        /// <summary>
        /// SectionId here is a Guid, while SectionIntId holds the section's int id.
        /// </summary>
        Guid SectionId { get; set; }
        int SectionUserId { get; set; }
        string SectionName { get; set; }
        string SizeClassification { get; set; }
        int TrackCount { get; set; }
        double AverageSize { get; set; }
        double AverageSpeed { get; set; }
        DateTime CalculationTime { get; set; }
        int SectionIntId { get; set; }
    }
}
