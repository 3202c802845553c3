/*
 * Flags enum of powers of two, so connections combine with bitwise OR, and None is 0.
 */
using System;

namespace Witness.Framework.Common.WCF
{
    [Flags]
    public enum WitnessConnections
    {
        None = 0,
        Config = 1,
        Area = 2,
        Tracker = 4,
        Camera = 8,
        Log = 16,
        Rule = 32
    }
}
