using System.Collections.Generic;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// A node is a cross section of a lane block. It has a top and bottom point with
    /// distances between them to represent each lane
    /// </summary>
    public interface ILaneNode : System.ICloneable
    {
        /// <summary>
        /// Index sets the node's order along the block.
        /// </summary>
        int Index { get; set; }

        Vector3 TopPoint { get; set; }

        Vector3 BottomPoint { get; set; }

        /// <summary>
        /// Distances from TopPoint along the node that mark each lane.
        /// </summary>
        List<double> LaneDistances { get; set; }

        List<ILaneNodeArea> LaneNodeAreas { get; set; }
    }
}
