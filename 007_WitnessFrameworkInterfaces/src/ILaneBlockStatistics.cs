using System;
using System.Collections.Generic;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Statistics from one calculation run for one carriageway in a lane block.
    /// </summary>
    public interface ILaneBlockStatistics
    {
        DateTime CalculationTime { get; set; }

        int LaneBlockId { get; set; }

        /// <summary>
        ///     Carriageway in block that this calculation applies to
        /// </summary>
        int CarriageWayId { get; set; }

        /// <summary>
        /// Statistics keyed by section id.
        /// </summary>
        Dictionary<int, ILaneItemStatistics> SectionStatistics { get; set; }
    }
}
