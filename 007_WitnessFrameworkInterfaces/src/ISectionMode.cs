using System;

using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Operating mode of one section, keyed by the section's Guid.
    /// </summary>
    public interface ISectionMode : ICloneable
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        int Id { get; set; }

        /// <summary>
        /// Gets or sets the section id.
        /// </summary>
        /// <value>The section id.</value>
        Guid SectionId { get; set; }

        /// <summary>
        /// Gets or sets the operating mode.
        /// </summary>
        /// <value>The operating mode.</value>
        CarriageWayOperatingModes OperatingMode { get; set; }
    }
}
