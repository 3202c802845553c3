/*
 * Selects a carriageway by id, with an AllSections flag and an array of section Guids.
 */
using System;

namespace Witness.Framework.Interfaces
{
    public interface ICarriagewaySelection
    {
        int CarriagewayId { get; set; }

        bool AllSections { get; set; }

        Guid[] Sections { get; set; }
    }
}
