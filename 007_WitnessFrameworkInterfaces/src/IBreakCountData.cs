/*
 * Counts breaks and records when the last one happened; Reset returns this data to a starting
 * state.
 */
using System;

namespace Witness.Framework.Interfaces
{
    public interface IBreakCountData
    {
        int BreakCount { get; set; }

        DateTime LastBroken { get; set; }

        bool WasBroken { get; set; }

        void Reset();
    }
}
