namespace Witness.Framework.Interfaces.UdpNetworkData
{
    /// <summary>
    /// Radars and trackers found by discovery.
    /// </summary>
    public interface IAutoDiscovery
    {
    }
}
