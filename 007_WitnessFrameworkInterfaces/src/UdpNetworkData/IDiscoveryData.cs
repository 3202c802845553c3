namespace Witness.Framework.Interfaces.UdpNetworkData
{
    /// <summary>
    /// What a discovered device tells of itself.
    /// </summary>
    public interface IDiscoveryData
    {
    }
}
