/*
 * Connection provider reached through an IP address string and an int port.
 */
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Interfaces
{
    public interface IEthernetConnectionProvider : IConnectionProvider
    {
        string Ip { get; set; }

        int Port { get; set; }
    }
}
