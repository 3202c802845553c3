/*
 * Holds statistics for one lane block: its block and carriageway ids, a calculation time set at
 * construction, and per-section statistics in a dictionary keyed by int.
 */
using Witness.Framework.Interfaces;
using System;
using System.Collections.Generic;

namespace Witness.Framework.Common.Galvaza
{
    public class LaneBlockStatistics : ILaneBlockStatistics
    {
        public DateTime CalculationTime { get; set; }
        public int LaneBlockId { get; set; }
        public int CarriageWayId { get; set; }
        public Dictionary<int, ILaneItemStatistics> SectionStatistics { get; set; }

        public LaneBlockStatistics()
        {
            // Stamped in UTC when the object is created; the public setter lets callers overwrite
            // it.
            this.CalculationTime = DateTime.UtcNow;
            // Starts empty rather than null, so entries can be added right after construction.
            SectionStatistics = new Dictionary<int, ILaneItemStatistics>();
        }
    }
}
