/*
 * A named profile giving a carriageway a default operating mode plus per-section modes through
 * SectionsModes.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    public interface ICarriagewayProfile : ICloneable, IObjectBase
    {
        int Id { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        CarriageWayOperatingModes DefaultMode { get; set; }

        /// <summary>
        /// Read-only, unlike the other members, so it cannot be set through this interface.
        /// </summary>
        string Om { get; }

        List<ISectionMode> SectionsModes { get; set; }
    }
}
