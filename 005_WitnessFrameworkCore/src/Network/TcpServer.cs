/*
 * Accepts TCP connections on a background thread, wraps each one in a new T, keeps the wrappers in
 * a lock-guarded list, and raises events when clients connect, send data or hit IO errors. The
 * listen thread starts one asynchronous accept at a time and then waits on an AutoResetEvent that
 * the accept callback sets, so accepts are handled one after another. Client data is queued to a
 * TaskQueueThread, so OnNewClientData subscribers run on that worker rather than on the client's
 * thread. Until Start runs, the client list is null, so SendMessage sends nothing and Clients
 * returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.Network;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Core.Network
{
    public partial class TCPServer<T> : ITCPServer<T>
        where T : class, ITCPClientConnectionHandler, new()
    {
        /// <summary>
        /// Guards _clients in Clients, Start, SendMessage and the accept callback.
        /// </summary>
        private readonly object _clientlock = new object();

        /// <summary>
        /// Created unsignalled. Each Set releases one WaitOne in ListenForConnections and then
        /// resets, which allows one more BeginAcceptTcpClient.
        /// </summary>
        private readonly AutoResetEvent _connectionWaitHandle = new AutoResetEvent(false);

        private TcpListener _listener;
        private Thread _listenThread;
        private bool _listen;
        private readonly IPAddress _listenAddress;
        public int Port { get; private set; }

        private TaskQueueThread<TCPClientReadDataEventArgs> _inputDataWorker;

        public bool IsRunning { get; set; }


        private List<T> _clients;

        /// <summary>
        /// Returns a copy taken under the lock, so callers can iterate it freely, but adding to or
        /// removing from the copy does not change the server's list.
        /// </summary>
        public List<T> Clients
        {
            get
            {
                lock (_clientlock)
                {
                    var clientList = new List<T>();
                    if (_clients != null)
                    {
                        clientList = _clients.ToList();
                    }
                    return clientList;
                }
            }
        }

        public TCPServer(string ipAddress, int port)
        {
            Port = port;
            // IPAddress.Parse throws on text that is not an address, so a bad address fails here
            // rather than when the listener starts.
            _listenAddress = IPAddress.Parse(ipAddress);

        }


        public TCPServer(int port)
        {
            Port = port;
            _listenAddress = IPAddress.Any;
        }

        public void Start()
        {
            lock (_clientlock)
            {
                // Each Start replaces any earlier client list with an empty one.
                _clients = new List<T>();
                _clients.Clear();
            }

            // The worker is running before the listener exists, so OnNewClientDataHandler does not
            // drop data from the first client.
            _inputDataWorker = new TaskQueueThread<TCPClientReadDataEventArgs> { WorkOnTask = ProcessIncomingData };
            _inputDataWorker.Start();

            _listener = new TcpListener(_listenAddress, Port);
            _listenThread = new Thread(ListenForConnections) { IsBackground = true };
            // Set before the thread starts so the loop's first check in ListenForConnections
            // passes.
            _listen = true;
            _listenThread.Start();
            ReportMessage("Telnet Server interface started successfully. Listening Port: " + Port);
            // Set as soon as the thread is launched. If _listener.Start later fails on that
            // thread, the failure is only reported, and this flag stays true.
            IsRunning = true;
        }

        /// <summary>
        /// Picks recipients as follows. With identifier X and excludeClient false, only client X
        /// receives the data, and nothing is sent if X is unknown. With X and excludeClient true,
        /// every client except X receives it. With Guid.Empty, every client receives it, whatever
        /// excludeClient is.
        /// </summary>
        public void SendMessage(IRawData data, Guid clientIdentifier, bool excludeClient = false)
        {
            lock (_clientlock)
            {
                if (_clients == null)
                {
                    return;
                }

                if (data == null)
                {
                    return;
                }

                if (clientIdentifier != Guid.Empty && !excludeClient)
                {
                    var client = _clients.FirstOrDefault(c => c.ClientIdentifier == clientIdentifier);
                    if (client == null) { return; }
                    SendDataToClient(client, data);
                }
                else
                {
                    // Loops over an array copy, so changes made to _clients while sending cannot
                    // break the enumeration.
                    var clients = _clients.ToArray();
                    foreach (
                        var client in
                            clients.Where(
                                client =>
                                    !excludeClient || clientIdentifier == Guid.Empty ||
                                    client.ClientIdentifier != clientIdentifier))
                    {
                        SendDataToClient(client, data);
                    }
                }
            }
        }

        /// <summary>
        /// Any exception from SendData is reported at Error level and the client is disconnected.
        /// Nothing is rethrown, so one failing client does not stop a broadcast to the others.
        /// </summary>
        private void SendDataToClient(T tcpClient, IRawData data)
        {
            try
            {
                tcpClient.SendData(data);
            }
            catch (Exception ex)
            {
                ReportMessage("Failed to send data to client: " + tcpClient.ClientIPAddress + ". Client connection will be closed: " + ex.Message, LogLevel.Error);
                DisconnectClient(tcpClient);
            }
        }

        private void ReportMessage(string msg)
        {
            OnReportMessage?.Invoke(this, new OnTextMessageEventArgs(msg, LogLevel.Info, false));
        }

        private void ReportMessage(string msg, LogLevel level)
        {
            OnReportMessage?.Invoke(this, new OnTextMessageEventArgs(msg, level, false));
        }

        public event EventHandler<TCPServerClientEventArgs> OnClientConnectionChanged;
        public event EventHandler<TCPClientReadDataEventArgs> OnNewClientData;
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;
        public event EventHandler<ClientIOErrorEventArgs> OnIOError;

        /// <summary>
        /// Runs on the worker thread. An exception thrown by a subscriber is reported as an invalid
        /// message instead of propagating into the worker.
        /// </summary>
        private void ProcessIncomingData(TCPClientReadDataEventArgs args)
        {
            try
            {
                OnNewClientData?.Invoke(this, args);
            }
            catch (Exception ex)
            {
                ReportMessage("Incoming message is invalid. " + ex.Message, LogLevel.Error);
            }
        }

        /// <summary>
        /// Raises the Disconnected state with this server's port. A null handler raises nothing.
        /// </summary>
        private void ClientDisconnected(ITCPClientConnectionHandler tcpClient)
        {
            if (tcpClient == null) { return; }
            OnClientConnectionChanged?.Invoke(this, new TCPServerClientEventArgs(tcpClient, Port, ConnectionState.Disconnected));
        }

        private void ListenForConnections()
        {
            try
            {
                // A failure here, for example a port already in use, is reported at Info level and
                // ends the thread, so no connections are ever accepted.
                _listener.Start();
            }
            catch (Exception ex)
            {
                ReportMessage(string.Format("ListenForConnections: {0}", ex.Message));
                return;
            }

            while (_listen)
            {
                // The callback runs on a thread-pool thread. The listener is passed as state so
                // the callback can complete the accept.
                _listener.BeginAcceptTcpClient(HandleClientComms, _listener);

                // Wait until a connection is made and processed before continuing.
                _connectionWaitHandle.WaitOne();
            }
            // Reached only after _listen is false and the wait handle has released the loop.
            _listener.Stop();
        }

        private void HandleClientComms(IAsyncResult result)
        {
            // Once listening is switched off, a completing accept creates no client.
            if (!_listen) { return; }
            var listener = result.AsyncState as TcpListener;
            if (listener == null) { return; }

            TcpClient tcpClient;
            try
            {
                tcpClient = listener.EndAcceptTcpClient(result);
            }
            catch (Exception ex)
            {
                ReportMessage("HandleClientComms: " + ex.Message, LogLevel.Error);
                // The handle must be signalled even on failure; otherwise the listen thread would
                // wait forever and no further accepts would start.
                _connectionWaitHandle.Set();
                return;
            }

            // Signal the calling thread to continue.
            _connectionWaitHandle.Set();

            // The handle was already set above, so the next accept can start while this client is
            // being set up. A fresh T is created through the new() constraint, and TcpClient is
            // assigned before the event handlers are attached.
            var client = new T {TcpClient = tcpClient};
            client.OnNewClientData += OnNewClientDataHandler;
            client.OnIOError += OnClientIOErrorHandler;
            lock (_clientlock)
            {
                _clients.Add(client);
            }
            // Raised after the add and outside the lock, so a handler that sends to the new client
            // finds it in the list, and the lock is not held while handlers run.
            ClientConnected(client);

        }

        private void ClientConnected(ITCPClientConnectionHandler tcpClient)
        {
            if (OnClientConnectionChanged != null && tcpClient != null)
            {
                OnClientConnectionChanged.Invoke(this, new TCPServerClientEventArgs(tcpClient, Port, ConnectionState.Connected));
            }
        }

        /// <summary>
        /// Data is dropped without a report if the worker is missing or not running.
        /// </summary>
        private void OnNewClientDataHandler(object sender, TCPClientReadDataEventArgs e)
        {
            if (_inputDataWorker != null && _inputDataWorker.IsRunning)
            {
                _inputDataWorker.EnqueueTask(e, false, false);
            }

        }

        private void OnClientIOErrorHandler(object sender, ClientIOErrorEventArgs e)
        {
            // The sender is the client handler that raised the error. It is reported to
            // subscribers and then disconnected.
            var client = sender as T;
            //Report IO Exception
            OnIOError?.Invoke(client, e);
            //Client IO Error so closing client connection
            DisconnectClient(client);
        }

    }
}
