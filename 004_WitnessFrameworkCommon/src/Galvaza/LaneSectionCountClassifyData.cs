/*
 * Carries one lane section's count-and-classify result: lane, section and carriageway identifiers,
 * a size classification, a track count, average size and speed, and the calculation time. The copy
 * constructor copies all thirteen interface members one by one, and a null source throws on the
 * first read; the parameterless constructor leaves every member at its type default.
 */
using System;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    public class LaneSectionCountClassifyData : ILaneSectionCountClassifyData
    {
        public LaneSectionCountClassifyData()
        {
            
        }

        public LaneSectionCountClassifyData(ILaneSectionCountClassifyData data)
        {
            LaneblockCountClassifyItemId = data.LaneblockCountClassifyItemId;
            CarriageWayId = data.CarriageWayId;
            LaneUserId = data.LaneUserId;
            LaneId = data.LaneId;
            SectionId = data.SectionId;
            SectionUserId = data.SectionUserId;
            SizeClassification = data.SizeClassification;
            TrackCount = data.TrackCount;
            AverageSize = data.AverageSize;
            AverageSpeed = data.AverageSpeed;
            CalculationTime = data.CalculationTime;
            SectionName = data.SectionName;
            SectionIntId = data.SectionIntId;
        }
        
        /// <summary>
        /// CSVExport orders run 0 to 8 as CalculationTime, SectionName, LaneUserId, SectionUserId,
        /// SizeClassification, TrackCount, AverageSpeed, AverageSize, SectionIntId; this property,
        /// CarriageWayId, LaneId and SectionId carry no attribute.
        /// </summary>
        public Guid LaneblockCountClassifyItemId { get; set; }
        public int CarriageWayId { get; set; }
        public int LaneId { get; set; }
        [CSVExport(Order = 2)]
        public int LaneUserId { get; set; }
        public Guid SectionId { get; set; }
        [CSVExport(Order = 3)]
        public int SectionUserId { get; set; }
        [CSVExport(Order = 1)]
        public string SectionName { get; set; }
        [CSVExport(Order = 4)]
        public string SizeClassification { get; set; }
        [CSVExport(Order = 5)]
        public int TrackCount { get; set; }
        [CSVExport(Order = 7)]
        public double AverageSize { get; set; }
        /// <summary>
        /// Only AverageSpeed is flagged CanExportAsLocalSpeedUnit.
        /// </summary>
        [CSVExport(Order = 6, CanExportAsLocalSpeedUnit = true)]
        public double AverageSpeed { get; set; }
        [CSVExport(Order = 0)]
        public DateTime CalculationTime { get; set; }
        [CSVExport(Order = 8)]
        public int SectionIntId { get; set; }
    }
}
