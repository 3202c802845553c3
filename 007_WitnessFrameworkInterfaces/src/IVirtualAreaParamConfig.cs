/*
 * Versioned set of virtual tracker areas, tied by Guid to a base tracker parameter set.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Interfaces
{
    public interface IVirtualAreaParamConfig
    {
        uint Version { get; set; }

        Guid BaseTrackerParamsId { get; set; }

        List<IVirtualTrackerArea> VirtualAreas { get; set; }
    }
}
