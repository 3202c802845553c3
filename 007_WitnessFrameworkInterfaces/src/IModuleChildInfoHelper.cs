using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Keeps the child module entries of one module keyed by unique id and sends them on through
    /// IModuleInfoHelper.
    /// </summary>
    public interface IModuleChildInfoHelper : IModuleInfoHelper
    {
        /// <summary>
        /// Helper that builds the health infos passed to UpdateInfo.
        /// </summary>
        IHealthInfoHelper HealthInfoHelper { get; }

        /// <summary>
        /// Tidy module info object
        /// </summary>
        void Tidy();

        /// <summary>
        ///     Find the Module with corresponding uniqueId - true if it exists
        /// </summary>
        /// <param name="uniqueId"></param>
        bool ModuleExists(Guid uniqueId);

        /// <summary>
        /// Update with a new Time-Date Stamp
        /// </summary>
        /// <param name="uniqueId"></param>
        void UpdateInfo(Guid uniqueId);

        /// <summary>
        ///     Updates the info.
        /// </summary>
        /// <param name="uniqueId">The unique id.</param>
        /// <param name="healthInfos">The health infos.</param>
        void UpdateInfo(Guid uniqueId, IEnumerable<IHealthInfo> healthInfos);

        /// <summary>
        /// Removes the info.
        /// </summary>
        /// <param name="uniqueId">The unique id.</param>
        void RemoveInfo(Guid uniqueId);

        /// <summary>
        /// Updates the information.
        /// </summary>
        /// <param name="uniqueId">The unique identifier.</param>
        /// <param name="sourceId"></param>
        /// <param name="name"></param>
        /// <param name="moduleInfoType"></param>
        /// <param name="healthInfos">The health infos.</param>
        void UpdateInfo(Guid uniqueId, int sourceId, string name, ModuleInfoType moduleInfoType, IEnumerable<IHealthInfo> healthInfos);
    }
}
