/*
 * Contract for reports that carry a settable Guid identity.
 */
using System;

namespace Witness.Plugin.ICD002Interface.Interface
{
    public interface IReport
    {
        Guid UniqueId { get; set; }
    }
}
