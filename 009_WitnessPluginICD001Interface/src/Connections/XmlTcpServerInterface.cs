/*
 * Runs a TCP server that accepts many clients, sends outgoing XML documents or raw bytes to every
 * connected client, and passes data received from any client through one background worker before
 * raising OnNewXmlData. A dedicated listen thread issues one asynchronous accept at a time and
 * blocks on an AutoResetEvent until the accept callback signals it, so accepts never overlap. Each
 * accepted client gets a connection handler that is added to the list under a lock and wired to
 * this server's data and error handlers. Port must be set before Start, and Stop undoes the setup
 * by closing all clients and the worker. Status text and per-send details go out through
 * OnReportMessage.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Extensions;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using EventArgs = System.EventArgs;

namespace Witness.Plugin.ICD001Interface.Connections
{
    public class XmlTcpServerInterface : IXmlTcpServerInterface
    {
        #region Member Variables

        private TcpListener _listener;
        private Thread _listenThread;
        /// <summary>
        /// Auto-reset signal between the accept callback and the listen loop: each Set releases one
        /// WaitOne, which lets the loop start the next accept. Stop also sets it so the loop can
        /// see that _listen is false and exit.
        /// </summary>
        private readonly AutoResetEvent _connectionWaitHandle = new AutoResetEvent(false);
        private readonly object _clientlock = new object();
        /// <summary>
        /// Guarded by _clientlock because the accept callback, the send methods and
        /// DisconnectClient touch it from different threads. Senders copy it under the lock and
        /// send outside it.
        /// </summary>
        private List<XmlClientConnectionHandler> _clientHandlers;
        /// <summary>
        /// Serialises received messages: client threads only enqueue, and the worker hands each
        /// item to ProcessIncomingData, so OnNewXmlData subscribers run on the worker's thread and
        /// not on a client's.
        /// </summary>
        private TaskQueueThread<NewICDMessageArgs> _inputDataWorker;
        /// <summary>
        /// Read by the listen loop and the accept callback, and cleared by Stop to end accepting.
        /// </summary>
        private bool _listen;

        #endregion

        #region Properties

        /// <summary>
        /// Set last in Start and first in Stop; while it is false, sends are skipped and received
        /// data is dropped.
        /// </summary>
        private bool IsStarted { get; set; }

        /// <summary>
        /// IP text of the listener's local endpoint, taken in Start; with IPAddress.Any this is the
        /// any-address form, 0.0.0.0.
        /// </summary>
        public string BoundAddress { get; private set; }

        #endregion

        #region Event Handling

        public event EventHandler<TcpClientArgs> OnClientConnectionChanged;
        public event EventHandler<NewICDMessageArgs> OnNewXmlData;
        public event EventHandler<ClientIOErrorEventArgs> OnIOError;
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        #endregion

        #region Methods

        /// <summary>
        /// Order matters: the client list and the worker exist before the listen thread starts, so
        /// the first accepted client has a list to join and a queue to feed.
        /// </summary>
        public void Start()
        {
            lock (_clientlock)
            {
                _clientHandlers = new List<XmlClientConnectionHandler>();
                _clientHandlers.Clear();
            }

            _inputDataWorker = new TaskQueueThread<NewICDMessageArgs>
            {
                WorkOnTask = ProcessIncomingData
            };
            _inputDataWorker.Start();

            // Binds to every local IPv4 interface on Port; the socket only starts listening when
            // ListenForConnections calls Start on the listen thread.
            _listener = new TcpListener(IPAddress.Any, Port);

            var endpoint = _listener.Server.LocalEndPoint as IPEndPoint;

            if (endpoint != null)
            {
                BoundAddress = endpoint.Address.ToString();
            }

            // Background thread, so it does not keep the process alive if Stop is never called.
            _listenThread = new Thread(ListenForConnections)
            {
                IsBackground = true
            };

            _listen = true;
            _listenThread.Start();

            ReportMessage("TCP Server interface started successfully. Listening Port: " + Port);

            IsStarted = true;
        }

        /// <summary>
        /// Sends one document to each client in a snapshot of the list, and does nothing before
        /// Start, after Stop or for null input. A client whose send throws is disconnected, and the
        /// loop carries on with the rest.
        /// </summary>
        public void SendMessage(XDocument xml)
        {
            if (_clientHandlers == null || !IsStarted) return;
            if (xml == null) return;

            XmlClientConnectionHandler[] handlers;

            lock (_clientlock)
            {
                handlers = _clientHandlers.ToArray();
            }

            foreach (var handler in handlers)
            {
                SendMessage(xml, handler);
            }
        }

        /// <summary>
        /// Sends to a single client. Any exception is logged and leads to DisconnectClient, which
        /// unsubscribes the client, removes it from the list, raises the Disconnected event and
        /// disposes the handler.
        /// </summary>
        public void SendMessage(XDocument xml, XmlClientConnectionHandler client)
        {
            try
            {
                client.SendData(xml);
                ReportMessage(string.Format("{0} was sent to client: {1}", xml.ToString(SaveOptions.DisableFormatting), client.ClientIPAddress), LogLevel.Debug);
            }
            catch (Exception e)
            {
                ReportMessage("Failed to send data to client: " + client.ClientIPAddress + ". Client connection will be closed: " + e.Message, LogLevel.Error);

                DisconnectClient(client);
            }
        }

        /// <summary>
        /// Same broadcast as the XDocument overload but for raw bytes, and it skips null or empty
        /// arrays. Each successful send logs the bytes as hyphen-separated hex from
        /// BitConverter.ToString, e.g. {0x0A,0xFF} becomes "0A-FF".
        /// </summary>
        public void SendMessage(byte[] bytes)
        {
            if (_clientHandlers == null || !IsStarted) return;
            if (bytes == null || bytes.Length <= 0) return;

            XmlClientConnectionHandler[] handlers;

            lock (_clientlock)
            {
                handlers = _clientHandlers.ToArray();
            }

            foreach (var handler in handlers)
            {
                try
                {
                    handler.SendData(bytes);
                    ReportMessage(string.Format("{0} was sent bytes {1}", handler.ClientIPAddress, BitConverter.ToString(bytes)), LogLevel.Debug);
                }
                catch (Exception e)
                {
                    ReportMessage("Failed to send data to client: " + handler.ClientIPAddress + ". Client connection will be closed: " + e.Message, LogLevel.Error);

                    DisconnectClient(handler);
                }
            }
        }

        /// <summary>
        /// Shuts down in reverse order: flags off, listen loop woken so it can exit and stop the
        /// listener, every client closed, then the worker stopped. Clients closed here raise no
        /// Disconnected event, unlike those closed through DisconnectClient.
        /// </summary>
        public void Stop()
        {
            IsStarted = false;

            _listen = false;

            _connectionWaitHandle.Set();

            if (_clientHandlers != null)
            {
                // A copy: a client closing meanwhile removes itself from the list.
                foreach (var handler in _clientHandlers.ToArray())
                {
                    // Unsubscribed first, so whatever these handlers raise while closing no longer
                    // reaches this server.
                    handler.OnNewClientData -= OnNewClientDataHandler;
                    handler.OnIOError -= OnClientIOErrorHandler;
                    handler.Disconnect();
                    handler.Dispose();
                }

                _clientHandlers.Clear();

                // Null afterwards, which the send methods and DisconnectClient test for.
                _clientHandlers = null;
            }

            if (_inputDataWorker != null && _inputDataWorker.IsRunning)
            {
                _inputDataWorker.Stop(true);
            }

            _inputDataWorker = null;

            ReportMessage("TCP Server interface stopped.");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Must be set before Start; changing it later does not move a running listener.
        /// </summary>
        public int Port { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Accept loop on the listen thread: one BeginAcceptTcpClient per pass, then a block until
        /// HandleClientComms or Stop signals. Once Stop clears _listen and signals, the loop ends
        /// and stops the listener.
        /// </summary>
        private void ListenForConnections()
        {
            _listener.Start();

            while (_listen)
            {
                _listener.BeginAcceptTcpClient(HandleClientComms, _listener);

                _connectionWaitHandle.WaitOne();
            }

            _listener.Stop();
        }

        /// <summary>
        /// Accept callback, run on a thread-pool thread. The wait handle is set on both the success
        /// and the failure path so the listen loop always gets its next pass, and a callback that
        /// arrives after Stop returns at once.
        /// </summary>
        private void HandleClientComms(IAsyncResult result)
        {
            if (!_listen) return;

            var listener = result.AsyncState as TcpListener;

            if (listener == null) return;

            TcpClient tcpClient;
            try
            {
                tcpClient = listener.EndAcceptTcpClient(result);
            }
            catch (Exception ex)
            {
                _connectionWaitHandle.Set();
                ReportMessage("Failed to accept client connection: " + ex.Message, LogLevel.Error);
                return;
            }

            // Released before the client is set up, so the listen loop can begin the next accept
            // while this one is being wired.
            _connectionWaitHandle.Set();

            var client = new XmlClientConnectionHandler(tcpClient);
            // Handlers are attached and the client listed before it starts reading, so its first
            // data or error is not missed.
            client.OnNewClientData += OnNewClientDataHandler;
            client.OnIOError += OnClientIOErrorHandler;

            lock (_clientlock)
            {
                _clientHandlers.Add(client);
            }
            client.Start();

            ClientConnected(client);
        }

        /// <summary>
        /// Forwards a client's IO error to OnIOError with the client handler as sender, then drops
        /// that client.
        /// </summary>
        private void OnClientIOErrorHandler(object sender, ClientIOErrorEventArgs e)
        {
            var client = sender as XmlClientConnectionHandler;

            if (OnIOError != null)
            {
                OnIOError(client, e);
            }

            DisconnectClient(client);
        }

        /// <summary>
        /// Runs on the client's thread and only enqueues, which leaves the raising of OnNewXmlData
        /// to the worker thread. Data is dropped while IsStarted is false or the worker is not
        /// running.
        /// </summary>
        private void OnNewClientDataHandler(object sender, NewICDMessageArgs e)
        {
            if (!IsStarted) return;

            if (_inputDataWorker != null && _inputDataWorker.IsRunning)
            {
                _inputDataWorker.EnqueueTask(e);
            }
        }

        /// <summary>
        /// Shared teardown for one client after a send failure or an IO error; null is ignored.
        /// Handlers are detached before removal so the client can raise nothing more here.
        /// </summary>
        private void DisconnectClient(XmlClientConnectionHandler client)
        {
            if (client != null)
            {
                client.OnNewClientData -= OnNewClientDataHandler;
                client.OnIOError -= OnClientIOErrorHandler;

                lock (_clientlock)
                {
                    // Null once Stop has run.
                    _clientHandlers?.Remove(client);
                }

                // Raised after the client has left the list, so a subscriber that broadcasts in
                // response no longer reaches it.
                ClientDisconnected(client);
                client.Dispose();
            }
        }

        #endregion

        #region Event Raisers

        private void ClientConnected(XmlClientConnectionHandler tcpClient)
        {
            if (OnClientConnectionChanged != null && tcpClient != null)
            {
                OnClientConnectionChanged(this, new TcpClientArgs(tcpClient, ConnectionState.Connected));
            }
        }

        private void ClientDisconnected(XmlClientConnectionHandler tcpClient)
        {
            if (OnClientConnectionChanged != null && tcpClient != null)
            {
                OnClientConnectionChanged(this, new TcpClientArgs(tcpClient, ConnectionState.Disconnected));
            }
        }

        /// <summary>
        /// Runs on the worker thread for each queued message.
        /// </summary>
        private void ProcessIncomingData(NewICDMessageArgs args)
        {
            if (OnNewXmlData != null)
            {
                OnNewXmlData(this, args);
            }
        }

        private void ReportMessage(String msg)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage(this, new OnTextMessageEventArgs(msg));
            }
        }

        private void ReportMessage(String msg, LogLevel level)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage(this, new OnTextMessageEventArgs(msg, level));
            }
        }

        #endregion
    }

    #region EventArgs

    /// <summary>
    /// Event data for OnClientConnectionChanged: the affected handler and whether it has just
    /// connected or disconnected.
    /// </summary>
    public class TcpClientArgs : EventArgs
    {
        public XmlClientConnectionHandler Client { get; private set; }
        public ConnectionState State { get; private set; }

        public TcpClientArgs(XmlClientConnectionHandler client, ConnectionState state)
        {
            Client = client;
            State = state;
        }
    }

    /// <summary>
    /// Event data for received messages: the decoded ICDMessage together with the handler it came
    /// from, so a reply can go to that client alone through SendMessage(xml, client).
    /// </summary>
    public class NewICDMessageArgs : EventArgs
    {
        public XmlClientConnectionHandler Client { get; private set; }
        public ICDMessage Message { get; private set; }

        public NewICDMessageArgs(XmlClientConnectionHandler client, ICDMessage message)
        {
            Client = client;
            Message = message;
        }
    }

    #endregion

}
