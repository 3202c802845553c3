using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    ///     IModuleInfoStatus - each info object typed for data transfer
    /// </summary>
    public interface IModuleInfoStatus : ICloneable
    {
        /// <summary>
        /// Gets or sets the unique id.
        /// </summary>
        /// <value>
        /// The unique id.
        /// </value>
        Guid UniqueId { get; set; }

        /// <summary>
        ///     The name of the module
        /// </summary>
        string Name { get; set; }

        /// <summary>
        ///     The type of module generating the info
        /// </summary>
        ModuleInfoType Type { get; set; }

        /// <summary>
        ///     The connection status of the module
        /// </summary>
        ConnectionStatus ConnectionStatus { get; set; }

        /// <summary>
        ///     The current general health of the module
        /// </summary>
        HealthStatus HealthStatus { get; set; }

        /// <summary>
        ///     The time the module info was last updated
        /// </summary>
        DateTime LastUpdated { get; set; }

        /// <summary>
        /// Last updated time displayed using local time
        /// </summary>
        DateTime LastUpdatedLocal { get; }

        /// <summary>
        ///     Collection of module health
        /// </summary>
        List<IHealthInfo> HealthInfos { get; set; }

        /// <summary>
        /// Has the info changed
        /// </summary>
        bool Changed { get; set; }

        /// <summary>
        /// Get all details as a readable string
        /// </summary>
        /// <returns></returns>
        string Details();

        /// <summary>
        /// Set when the status entry should be dropped by the receiver.
        /// </summary>
        bool Remove { get; set; }
    }
}
