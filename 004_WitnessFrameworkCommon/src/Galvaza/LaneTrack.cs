/*
 * Holds the lane, section and carriageway state of one tracked object as plain settable
 * properties. The constructor marks the main IDs as unset with -1 and gives each instance a fresh
 * section Guid. Clone returns a shallow member-wise copy.
 */
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Track specific to lane tracking.
    /// </summary>
    public class LaneTrack : ILaneTrack, ICloneable
    {
        public bool HideTracks { get; set; }
        public Boolean Reversing { get; set; }
        public Boolean Queueing { get; set; }

        public bool ChangedSectionID { get; set; }

        public Int32 SeenInSection { get; set; }
        public Int32 SeenInLastSection { get; set; }
        public Int32 LaneBlockID { get; set; }
        public Int32 CarriageWayID { get; set; }
        public Int32 LaneID { get; set; }
        public Int32? PredictedLaneID { get; set; }

        public Int32? FirstLaneID { get; set; }


        public Int32 SectionID { get; set; }
        public Guid SectionUniqueID { get; set; }
        public Int32? LastSectionID { get; set; }
        public Guid? LastSectionUniqueID { get; set; }
        public Int32? LastReportedSectionID { get; set; }
        public Int32 ReportedSectionID { get; set; }
        public Int32 ReportedLaneID { get; set; }
        public Int32 ReportedCarriageWayID { get; set; }
        public Int32 RelayId { get; set; }

        public string CarriagewayName { get; set; }

        /// <summary>
        /// LaneBlockID, CarriageWayID, LaneID and SectionID start at -1. The nullable IDs stay
        /// null, and the reported IDs and RelayId stay at 0.
        /// </summary>
        public LaneTrack()
        {
            this.Reversing = false;
            this.Queueing = false;
            this.LaneBlockID = -1;
            this.CarriageWayID = -1;
            this.LaneID = -1;
            this.SectionID = -1;
            this.SectionUniqueID = Guid.NewGuid();
        }

        /// <summary>
        /// MemberwiseClone copies the Guid field, so a clone keeps the same SectionUniqueID instead
        /// of getting a new one from the constructor.
        /// </summary>
        public object Clone() => this.MemberwiseClone();
    }
}
