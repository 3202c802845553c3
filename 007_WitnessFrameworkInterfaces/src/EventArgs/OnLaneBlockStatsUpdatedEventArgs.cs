/*
 * Passes a lane block statistics object to handlers. The reference is stored as given, without a
 * null check, and cannot be replaced.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    public class OnLaneBlockStatsUpdatedEventArgs : System.EventArgs
    {
        public OnLaneBlockStatsUpdatedEventArgs(ILaneBlockStatistics laneBlockStats)
        {
            LaneBlockStats = laneBlockStats;
        }

        public ILaneBlockStatistics LaneBlockStats { get; private set; }
    }
}
