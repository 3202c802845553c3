/*
 * One tour stop: a preset id, its Order in the sequence, an unsigned rest duration and an enabled
 * flag.
 */
using System;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    public interface ICameraTourPreset : ICloneable
    {
        int PresetId { get; set; }

        int Order { get; set; }

        uint RestDuration { get; set; }

        bool Enabled { get; set; }
    }
}
