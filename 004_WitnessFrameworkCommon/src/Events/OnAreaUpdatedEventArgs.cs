/*
 * Event arguments that each carry one updated area, breach polyline or lane block. The value is
 * fixed by the constructor and read-only afterwards.
 */
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Events
{
    public class OnAreaUpdatedEventArgs : EventArgs
    {
        public IArea Area { get; private set; }

        public OnAreaUpdatedEventArgs(IArea area)
        {
            Area = area;
        }
    }

    public class OnBreachLineUpdatedEventArgs : EventArgs
    {
        public IBreachPolyLine PolyLine { get; private set; }

        /// <summary>
        /// The parameter is named area but holds the polyline that is stored as PolyLine.
        /// </summary>
        public OnBreachLineUpdatedEventArgs(IBreachPolyLine area)
        {
            PolyLine = area;
        }
    }

    public class OnLaneBlockUpdatedEventArgs : EventArgs
    {
        public ILaneBlock LaneBlock { get; private set; }

        public OnLaneBlockUpdatedEventArgs(ILaneBlock laneBlock)
        {
            LaneBlock = laneBlock;
        }
    }
}
