/*
 * Declares an interface with no members of its own, so implementers supply only ICloneable's
 * Clone.
 */
using System;

namespace Witness.Framework.Interfaces
{
    public interface IBehaviourSettings : ICloneable
    {
    }
}
