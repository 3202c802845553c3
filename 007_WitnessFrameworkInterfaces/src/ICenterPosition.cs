/*
 * Exposes a single settable Vector3 position for objects that have a centre point.
 */
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Interfaces
{
    public interface ICenterPosition
    {
        Vector3 Position { get; set; }
    }
}
