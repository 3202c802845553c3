/*
 * One lane: its ids, a position index, a name, a direction flag, a colour, a line and an area as
 * Vector3 lists, and ContainsPoint for testing a point.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Lane description; points in the lane and description
    /// </summary>
    public interface ILaneDetails : System.ICloneable, IObjectBase
    {
        int Id { get; set; }

        /// <summary>
        /// Id, LaneId and CarriageWayId are three separate int ids, kept apart from Index.
        /// </summary>
        int LaneId { get; set; }

        int CarriageWayId { get; set; }

        int Index { get; set; }

        string Name { get; set; }

        bool ReverseDirection { get; set; }

        int Color { get; set; }

        List<Vector3> LaneLine { get; set; }

        List<Vector3> LaneArea { get; set; }

        bool ContainsPoint(Vector3 vector3);
    }
}
