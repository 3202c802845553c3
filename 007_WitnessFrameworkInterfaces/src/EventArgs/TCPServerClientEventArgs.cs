/*
 * Reports a client connecting to or leaving a TCP server: the client's handler, the server port
 * and the resulting ConnectionState, all fixed at construction.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.EventArgs
{
    /// <summary>
    /// A client of a TCP server connected or disconnected.
    /// </summary>
    public class TCPServerClientEventArgs : System.EventArgs
    {
        public TCPServerClientEventArgs(Network.ITCPClientConnectionHandler client, int port, ConnectionState state)
        {
            Client = client;
            Port = port;
            State = state;
        }

        public Network.ITCPClientConnectionHandler Client { get; private set; }

        /// <summary>
        /// The port lets one handler tell apart events from servers listening on different ports.
        /// </summary>
        public int Port { get; private set; }

        public ConnectionState State { get; private set; }
    }
}
