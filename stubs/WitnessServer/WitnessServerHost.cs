// Plain stand-in for the Witness communications server, which is not part of this repository.
// Hosts its discovery service on the loopback address, written for this repository.
using System;
using System.ServiceModel;

namespace WitnessServer
{
    /// <summary>
    /// Hosts a <see cref="DiscoveryService"/> at net.tcp://127.0.0.1:port/DiscoveryService, the address
    /// 008's ChannelEndpoints builds from the server address "127.0.0.1:port", with the clients' binding
    /// (NetTcpBinding "WitnessServices", security None).
    /// </summary>
    public sealed class WitnessServerHost : IDisposable
    {
        #region Declarations

        private readonly ServiceHost _host;

        #endregion

        #region Constructors

        /// <summary>
        /// Opens the host on the given loopback port.
        /// </summary>
        /// <param name="port">A free TCP port on 127.0.0.1.</param>
        public WitnessServerHost(int port)
        {
            Port = port;
            Discovery = new DiscoveryService();

            _host = new ServiceHost(Discovery, new Uri("net.tcp://127.0.0.1:" + port + "/"));
            _host.AddServiceEndpoint(typeof(IDiscoveryService), CreateBinding(), "DiscoveryService");

            try
            {
                _host.Open();
            }
            catch
            {
                _host.Abort();
                throw;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The TCP port the services listen on.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// The server address a client's settings take (BaseSettings.PiccadillyAddress): "127.0.0.1:port".
        /// </summary>
        public string Address
        {
            get { return "127.0.0.1:" + Port; }
        }

        /// <summary>
        /// The hosted discovery service.
        /// </summary>
        public DiscoveryService Discovery { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Closes the host, or aborts it when closing fails.
        /// </summary>
        public void Dispose()
        {
            try
            {
                _host.Close(TimeSpan.FromSeconds(5));
            }
            catch (Exception)
            {
                _host.Abort();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The clients' binding (BaseConnection's), listening on the exact host of the address only.
        /// </summary>
        private static NetTcpBinding CreateBinding()
        {
            return new NetTcpBinding
            {
                Name = "WitnessServices",
                HostNameComparisonMode = HostNameComparisonMode.Exact,
                MaxReceivedMessageSize = int.MaxValue,
                Security = new NetTcpSecurity { Mode = SecurityMode.None }
            };
        }

        #endregion
    }
}
