/*
 * Sits on top of an ITCPServer: it forwards the server's data and report events, and keeps its own
 * dictionary of clients, which are registered by Guid through AddClient. It sends typed messages
 * to the registered clients. A timer checks every five seconds: an idle, live socket gets the
 * keep-alive message, while a socket that is closed, shows end-of-stream or throws is dropped from
 * the dictionary. Start subscribes to the server before starting it, and Stop reverses both steps
 * and halts the timer.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.Network;
using Witness.Framework.Interfaces.TcpNetworkData;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Network
{
    public class TCPServerClientManager<T> where T: class, ITCPClientConnectionHandler, new()
    {
        /// <summary>
        /// Concurrent because the timer callback enumerates and removes entries while other threads
        /// add clients and send.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, T> _clients;
        private readonly ITimer _connectionCheckTimer;
        private readonly ITCPServer<T> _tcpServer;
        private readonly IRawData _keepAlive;


        public TCPServerClientManager(ITCPServer<T> tcpserver, IRawData keepalive)
        {
            _tcpServer = tcpserver;
            _keepAlive = keepalive;
            // Both timer arguments are Timeout.Infinite, so nothing fires until Start calls
            // Change.
            _connectionCheckTimer = new GalvazaTimer(ConnectionCheckHandler, null, Timeout.Infinite, Timeout.Infinite);
            _clients = new ConcurrentDictionary<Guid, T>();
        }

        public void Start()
        {
            _tcpServer.OnNewClientData += NewClientDataHandler;
            _tcpServer.OnReportMessage += OnReportMessageHandler;

            _tcpServer.Start();

            // The first check runs after 5 seconds, then one runs every 5 seconds.
            _connectionCheckTimer.Change(5000, 5000);
        }


        public void Stop()
        {
            _tcpServer.Stop();
            _tcpServer.OnNewClientData -= NewClientDataHandler;
            _tcpServer.OnReportMessage -= OnReportMessageHandler;
            _connectionCheckTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void Send(Guid uuid, TcpNetworkDataMessageType messageType)
        {
            try
            {
                // If the timer removes the client between this check and the indexer, the indexer
                // throws KeyNotFoundException, which the catch below reports.
                if (!_clients.ContainsKey(uuid))
                {
                    return;
                }

                Send(_clients[uuid], new TcpNetworkDataMessage(messageType));
            }
            catch (Exception)
            {
                ReportMessage("Failed to send message of type [" + messageType + "] to [" + uuid + "]", LogLevel.Error);
            }
        }

        /// <summary>
        /// Null data or an unknown id sends nothing and reports nothing.
        /// </summary>
        public void Send(Guid uuid, TcpNetworkDataMessageType messageType, byte[] data)
        {
            if (!_clients.ContainsKey(uuid) || data == null)
            {
                return;
            }

            try
            {
                Send(_clients[uuid], new TcpNetworkDataMessage(messageType, data));
            }
            catch (Exception)
            {
                ReportMessage("Failed to send message of type [" + messageType + "]", LogLevel.Error);
            }
        }

        /// <summary>
        /// Failures from SendData are reported here and swallowed, so the callers' catch blocks
        /// only see failures from the dictionary lookup or from building the message.
        /// </summary>
        protected void Send(ITCPClientConnectionHandler client, ITcpNetworkDataMessage message)
        {
            try
            {
                client.SendData(message);
            }
            catch (Exception)
            {
                ReportMessage("Failed to send message of type [" + message.MessageType + "]", LogLevel.Error);
            }
        }

        private void NewClientDataHandler(object sender, TCPClientReadDataEventArgs e)
        {
            OnNewClientData?.Invoke(this, e);
        }

        public event EventHandler<TCPClientReadDataEventArgs> OnNewClientData;
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        private void OnReportMessageHandler(object sender, OnTextMessageEventArgs e)
        {
            ReportMessage(e.Message, e.MessageLogLevel);
        }

        private void ReportMessage(string message, LogLevel level = LogLevel.Info)
        {
            OnReportMessage?.Invoke(this, new OnTextMessageEventArgs(message, level, false));
        }

        /// <summary>
        /// Poll with SelectRead returns true when data is waiting or when the peer has closed the
        /// connection. A peek that returns 0 bytes means the peer closed, so the client is removed.
        /// A peek that returns 1 byte means data is pending, so the client is kept and gets no
        /// keep-alive this round. Removing entries during foreach is allowed for a
        /// ConcurrentDictionary.
        /// </summary>
        private void ConnectionCheckHandler(object o)
        {
            foreach (var pair in _clients)
            {
                var client = pair.Value;
                try
                {
                    if (client.TcpClient != null && client.TcpClient.Connected)
                    {
                        if (!client.TcpClient.Client.Poll(0, SelectMode.SelectRead))
                        {
                            client.SendData(_keepAlive);
                        }
                        else
                        {
                            var buff = new byte[1];
                            // Peek leaves the byte in the socket buffer for the client's own
                            // reader.
                            if (client.TcpClient.Client.Receive(buff, SocketFlags.Peek) == 0)
                            {
                                //Client disconnected
                                RemoveClient(pair.Key);
                            }
                        }
                    }
                    else
                    {
                        RemoveClient(pair.Key);
                    }
                }
                catch (Exception)
                {
                    // A reset or broken connection throws on the poll, the peek or the keep-alive:
                    // the client is gone.
                    RemoveClient(pair.Key);
                }
            }
        }

        /// <summary>
        /// Add client details to the dictionary.
        /// </summary>
        public void AddClient(Guid radarId, T client)
        {
            // With a duplicate id, the first registration is kept and the new client is ignored
            // without a report. TryAdd also covers a race between this check and the add.
            if (_clients.ContainsKey(radarId))
            {
                return;
            }

            if (!_clients.TryAdd(radarId, client))
            {
                return;
            }

            ReportMessage($"Added TCP Client {client.ClientIPAddress}", LogLevel.Debug);
            // Assigned after the add, so the stored client briefly carries its previous
            // identifier. TCPServer.SendMessage matches against this identifier.
            client.ClientIdentifier = radarId;
        }

        /// <summary>
        /// Drops the entry from this dictionary only. The connection itself is not closed here.
        /// </summary>
        private void RemoveClient(Guid radarId)
        {
            if (!_clients.ContainsKey(radarId))
            {
                return;
            }

            T client;
            if (_clients.TryRemove(radarId, out client))
            {
                ReportMessage($"Removed TCP Client {radarId}", LogLevel.Debug);
            }
        }
    }
}
