/*
 * Cloneable three-coordinate double vector with a TransportMode flag, equatable to the Vector3
 * type.
 */
using Witness.Framework.Interfaces.Common;
using System;

namespace Witness.Framework.Interfaces
{
    public interface IVector3 : IEquatable<Vector3>, ICloneable
    {
        double X { get; set; }

        double Y { get; set; }

        double Z { get; set; }

        bool TransportMode { get; set; }

        int GetHashCode();
    }
}
