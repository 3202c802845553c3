/*
 * Connection provider with an IP address, an unsigned port, and a user name and password.
 */
namespace Witness.Framework.Interfaces
{
    public interface IHikVisionConnectionProvider : IConnectionProvider
    {
        string IpAddress { get; set; }

        uint Port { get; set; }

        string UserName { get; set; }

        string Password { get; set; }
    }
}
