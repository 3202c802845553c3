/*
 * A named tour that can be switched off; each TourPresets entry carries its own order, rest time
 * and enabled flag.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    public interface ICameraTour : ICloneable
    {
        string Name { get; set; }

        bool Enabled { get; set; }

        List<ICameraTourPreset> TourPresets { get; set; }
    }
}
