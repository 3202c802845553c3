/*
 * YAXLib settings for TCP and UDP listeners, serialised as attributes of the element. Enabled
 * defaults to false, Port defaults to 10000, and UdpServer adds RemoteIPAddress, which defaults to
 * 127.0.0.1.
 */
namespace Witness.Canary.Common.Config
{
    using YAXLib;

    public class TcpServer
    {
        public TcpServer()
        {
            this.Port = 10000;
        }

        [YAXAttributeForClass]
        public bool Enabled { get; set; }

        [YAXAttributeForClass]
        public int Port { get; set; }
    }

    /// <summary>
    /// Inherits Enabled and Port, and with them the 10000 default.
    /// </summary>
    public class UdpServer : TcpServer
    {
        public UdpServer()
        {
            this.RemoteIPAddress = "127.0.0.1";
        }

        [YAXAttributeForClass]
        public string RemoteIPAddress { get; set; }
    }
}
