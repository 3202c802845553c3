/*
 * External interface addressed by an IP address string and a port number.
 */
namespace Witness.Canary.Common.Interfaces
{
    public interface IEthernetConnection : ICanaryExternalInterface
    {
        int Port { get; set; }

        string IPAddress { get; set; }
    }
}
