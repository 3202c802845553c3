/*
 * Status record for one module or child: its identity, connection and health state, raise time,
 * health infos, and flags for first report, change and removal.
 */
using System;
using System.Collections.Generic;

using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces
{
    public interface IModuleChildInfo
    {
        Guid UniqueId { get; set; }
        int SourceId { get; set; }
        string Name { get; set; }
        bool FirstTime { get; set; }
        bool Remove { get; set; }
        ConnectionStatus ConnectionStatus { get; set; }
        DateTime Raised { get; set; }
        bool Changed { get; set; }
        /// <summary>
        /// HealthInfosChanged and HealthStatus are read-only through this interface.
        /// </summary>
        bool HealthInfosChanged { get; }
        List<IHealthInfo> HealthInfos { get; set; }
        ModuleInfoType Type { get; set; }
        HealthStatus HealthStatus { get; }
    }
}
