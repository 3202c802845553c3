using System;
using System.Linq;

namespace Witness.Framework.Core.Network
{
    public partial class TCPServer<T>
    {
        /// <summary>
        /// Stops listening, closes every client connection and stops the data worker.
        /// </summary>
        public void Stop()
        {
            _listen = false;
            // Wakes the accept loop so it can see _listen and stop the listener.
            _connectionWaitHandle.Set();
            try
            {
                _listener?.Stop();
            }
            catch (Exception ex)
            {
                ReportMessage("Stop: " + ex.Message);
            }

            foreach (var client in Clients)
            {
                DisconnectClient(client);
            }

            _inputDataWorker?.Stop(false);
            IsRunning = false;
            ReportMessage("Telnet Server interface stopped. Port: " + Port);
        }

        /// <summary>
        /// Removes the client from the list, closes its connection and raises the disconnection.
        /// </summary>
        public void DisconnectClient(T client)
        {
            if (client == null) { return; }
            lock (_clientlock)
            {
                if (_clients == null || !_clients.Remove(client)) { return; }
            }

            client.OnNewClientData -= OnNewClientDataHandler;
            client.OnIOError -= OnClientIOErrorHandler;
            try
            {
                client.TcpClient?.Close();
            }
            catch (Exception ex)
            {
                ReportMessage("DisconnectClient: " + ex.Message);
            }
            ClientDisconnected(client);
        }
    }
}
