/*
 * Plain holder pairing a lane id with a centroid and a direction value, with no logic of its own.
 */
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Common.Galvaza
{
    public class LaneNodeArea : ILaneNodeArea
    {
        #region Implementation of ILaneNodeArea

        public int LaneId { get; set; }
        public Vector3 Centroid { get; set; }
        public double Direction { get; set; }

        #endregion
    }
}
