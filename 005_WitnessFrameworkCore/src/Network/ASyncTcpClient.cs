using System;
using System.Net;
using System.Net.Sockets;

namespace Witness.Framework.Core.Network
{
    /// <summary>
    /// A TcpClient whose Connect gives up after a time-out instead of waiting for the system's.
    /// </summary>
    public class ASyncTcpClient : TcpClient
    {
        /// <summary>
        /// Connects within timeout milliseconds; on time-out or failure the client stays
        /// unconnected (Connected is false) and no exception is thrown.
        /// </summary>
        public void Connect(IPAddress address, int port, int timeout)
        {
            try
            {
                var result = BeginConnect(address, port, null, null);
                if (result.AsyncWaitHandle.WaitOne(timeout) && Client != null)
                {
                    EndConnect(result);
                }
                else if (Client != null)
                {
                    // Given up: closing the socket ends the attempt, so it cannot connect later.
                    Client.Close();
                }
            }
            catch (SocketException)
            {
            }
        }

        public void Connect(string host, int port, int timeout)
        {
            Connect(IPAddress.Parse(host), port, timeout);
        }
    }
}
