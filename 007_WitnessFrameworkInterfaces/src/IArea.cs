/*
 * Contract for a map area: an active flag, id, name, outline points, a position, and Move, which
 * takes an offset vector.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// A named polygon on the map.
    /// </summary>
    public interface IArea
    {
        bool Active { get; set; }

        int Id { get; set; }

        string Name { get; set; }

        List<Vector3> Points { get; set; }

        Vector3 Position { get; set; }

        void Move(Vector3 offset);
    }
}
