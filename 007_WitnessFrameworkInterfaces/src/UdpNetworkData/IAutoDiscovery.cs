using System.Collections.Generic;

namespace Witness.Framework.Interfaces.UdpNetworkData
{
    /// <summary>
    /// Radars and trackers found by discovery.
    /// </summary>
    public interface IAutoDiscovery
    {
        IEnumerable<IDiscoveryData> Radars { get; set; }

        IEnumerable<IModuleConfig> Trackers { get; set; }
    }
}
