/*
 * A stored camera position with a zoom offset, identified by an int Id that tour entries refer to.
 */
using Witness.Framework.Interfaces.Common;
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    public interface ICameraPreset : ICloneable
    {
        int Id { get; set; }

        Vector3 Position { get; set; }

        double ZoomOffset { get; set; }
    }
}
