using System;
using System.Net.Sockets;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Interfaces.Network
{
    /// <summary>
    /// One client connection of a TCP server: reads its data and sends to it.
    /// </summary>
    public interface ITCPClientConnectionHandler
    {
        /// <summary>
        /// Set by the server when the client is accepted.
        /// </summary>
        TcpClient TcpClient { get; set; }

        string ClientIPAddress { get; }

        Guid ClientIdentifier { get; set; }

        void SendData(IRawData data);

        event EventHandler<TCPClientReadDataEventArgs> OnNewClientData;

        event EventHandler<ClientIOErrorEventArgs> OnIOError;
    }
}
