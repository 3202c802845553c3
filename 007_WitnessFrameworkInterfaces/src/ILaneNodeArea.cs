using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Defines an area around the lane node. It is used to calculate queueing but is not at the moment very accurate given
    /// that it is assumed to be a rectangular area when lots of curves and angled lane sections are more common
    /// </summary>
    public interface ILaneNodeArea
    {
        /// <summary>
        /// Ties the area to a lane; Direction gives the lane heading at that node.
        /// </summary>
        int LaneId { get; set; }

        Vector3 Centroid { get; set; }

        double Direction { get; set; }        
    }
}
