/*
 * Accepts TCP clients on one port, keeps a ClientConnectionHandler for each, and turns the text
 * they read into parsed XML events. Start creates the input worker and a background listen thread;
 * that thread starts the listener, sets IsStarted and keeps one asynchronous accept outstanding,
 * waiting on _connectionWaitHandle until HandleClientComms or Stop signals it. Each accepted
 * handler is wired to this class's handlers and added to _clientHandlers under _clientlock. Text a
 * handler reads is queued to _inputDataWorker, parsed in ProcessIncomingData and raised as
 * OnNewXmlData, while SendMessage writes to every listed handler and a send or read error
 * disconnects that handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Plugin.ICD002Interface.Interface;
using LogLevel = Witness.Framework.Interfaces.Enums.LogLevel;
using EventArgs = Witness.Framework.Interfaces.EventArgs;

namespace Witness.Plugin.ICD002Interface
{
    public class TcpServerInterface : ITcpServerInterface
    {
        /// <summary>
        /// Created in Start from Port, and started and stopped only on the listen thread.
        /// </summary>
        private TcpListener _listener;
        /// <summary>
        /// Paces the accept loop: one BeginAcceptTcpClient is outstanding until this is set, by an
        /// accept completing or failing, or by Stop.
        /// </summary>
        private readonly AutoResetEvent _connectionWaitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Guards adding to and removing from _clientHandlers, which happen on accept callbacks,
        /// error events and send failures on different threads.
        /// </summary>
        private readonly object _clientlock = new object();
        private Thread _listenThread;
        private List<ClientConnectionHandler> _clientHandlers;
        /// <summary>
        /// Moves parsing and OnNewXmlData off the handlers' read threads; each queued string is
        /// handed to ProcessIncomingData.
        /// </summary>
        private TaskQueueThread<string> _inputDataWorker;
        /// <summary>
        /// Cleared by Stop; the listen loop and late accept callbacks test it to end.
        /// </summary>
        private bool _listen;
        /// <summary>
        /// True only while the listener is running; it is set on the listen thread after the
        /// listener starts, so sends and incoming data are dropped between Start returning and that
        /// point.
        /// </summary>
        private bool IsStarted { get; set; }

        public event EventHandler<TcpClientArgs> OnClientConnectionChanged;
        public event EventHandler<System.EventArgs> OnNewClientHeartbeat;
        public event EventHandler<ServerReadDataArgs> OnNewXmlData;
        public event EventHandler<EventArgs.ClientIOErrorEventArgs> OnIOError;
        public event EventHandler<Framework.Interfaces.EventArgs.OnTextMessageEventArgs> OnReportMessage;

        /// <summary>
        /// Port must be set before this call, as the listener is built from it here. Returns before
        /// the port is bound; a bind failure is reported through OnReportMessage from the listen
        /// thread rather than thrown to the caller.
        /// </summary>
        public void Start()
        {
            _clientHandlers = new List<ClientConnectionHandler>();
            _clientHandlers.Clear();

            _inputDataWorker = new TaskQueueThread<string>
            {
                WorkOnTask = ProcessIncomingData
            };
            _inputDataWorker.Start();
            
            _listener = new TcpListener(IPAddress.Any, Port);
            _listenThread = new Thread(ListenForConnections)
            {
                IsBackground = true
            };
            _listen = true;
            _listenThread.Start();
        }

        /// <summary>
        /// Copies the handler list under the lock and sends outside it, so a slow write does not
        /// hold up accepts, and a handler removed by DisconnectClient during the loop does not
        /// change the collection being enumerated.
        /// </summary>
        public void SendMessage(XDocument xml)
        {
            if (_clientHandlers == null || !IsStarted)
                return;

            if (xml == null)
                return;

            ClientConnectionHandler[] handlers;
            lock (_clientlock)
            {
                handlers = _clientHandlers.ToArray();
            }

            foreach (var handler in handlers)
            {
                try
                {
                    handler.SendData(xml);
                    ReportMessage(String.Format("{0} was sent {1}", handler.ClientIPAddress, xml.ToString(SaveOptions.DisableFormatting)), LogLevel.Trace);
                }
                catch (Exception ex)
                {
                    // One failing client is dropped and the loop goes on, so the other clients
                    // still receive the message.
                    ReportMessage("Failed to send data to client: " + handler.ClientIPAddress + ". Client connection will be closed: " + ex.Message, LogLevel.Error);
                    DisconnectClient(handler);
                }
            }
        }

        /// <summary>
        /// Works like the XML overload but passes the raw bytes to each handler; an empty array is
        /// not sent, and the trace log shows the bytes as hyphen-separated hex, for example 02-41
        /// for the bytes 0x02 and 0x41.
        /// </summary>
        public void SendMessage(byte[] bytes)
        {
            if (_clientHandlers == null || !IsStarted)
                return;

            if (bytes == null || bytes.Length <= 0)
                return;

            ClientConnectionHandler[] handlers;
            lock (_clientlock)
            {
                handlers = _clientHandlers.ToArray();
            }

            foreach (var handler in handlers)
            {
                try
                {
                    handler.SendData(bytes);
                    ReportMessage(string.Format("{0} was sent bytes {1}", handler.ClientIPAddress, BitConverter.ToString(bytes)), LogLevel.Trace);
                }
                catch (Exception ex)
                {
                    ReportMessage("Failed to send data to client: " + handler.ClientIPAddress + ". Client connection will be closed: " + ex.Message, LogLevel.Error);
                    DisconnectClient(handler);
                }
            }
        }

        /// <summary>
        /// Order matters: the flags are cleared before the wait handle wakes the listen thread, so
        /// its loop exits and stops the listener instead of issuing another accept.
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
                    // Each handler is detached from this class's events before it is closed, so
                    // its closing does not come back through OnClientIOErrorHandler and
                    // DisconnectClient.
                    handler.OnNewClientData -= OnNewClientDataHandler;
                    handler.OnNewClientHeartbeat -= OnNewClientHeartbeatHandler;
                    handler.OnIOError -= OnClientIOErrorHandler;
                    handler.Disconnect();
                    handler.Dispose();
                }
                _clientHandlers.Clear();
                _clientHandlers = null;
            }
            if (_inputDataWorker != null && _inputDataWorker.IsRunning)
                _inputDataWorker.Stop(true);
            // With the field null, OnNewClientDataHandler enqueues nothing more.
            _inputDataWorker = null;
            ReportMessage("TCP Server interface stopped");
        }

        /// <summary>
        /// Listening port on all local addresses; read in Start and in log messages.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Runs on the background listen thread. Any exception, including a failure to bind the
        /// port, ends the thread and leaves IsStarted false; there is no retry.
        /// </summary>
        private void ListenForConnections()
        {
            try
            {
                _listener.Start();
                ReportMessage("TCP Server interface started successfully. Listening Port: " + Port);
                IsStarted = true;

                while (_listen)
                {
                    // The listener goes in as the async state so HandleClientComms can end the
                    // accept on it.
                    _listener.BeginAcceptTcpClient(HandleClientComms, _listener);
                    _connectionWaitHandle.WaitOne();//will wait for the next connection request.
                }
                // Reached only after Stop clears _listen and sets the wait handle.
                _listener.Stop();
            }
            catch (Exception ex)
            {
                ReportMessage("TCP Server interface failed to start. Listening Port: " + Port + ". Error: " + ex.Message, LogLevel.Error);
                IsStarted = false;
            }
        }

        /// <summary>
        /// Accept callback. It signals the listen loop as soon as the accept has ended, on success
        /// or failure, so the next accept is issued while this client is still being set up.
        /// </summary>
        private void HandleClientComms(IAsyncResult result)
        {
            // Callbacks that arrive after Stop are ignored.
            if (!_listen)
                return; //Received after the interface had been shut down

            var listener = result.AsyncState as TcpListener; //extract listener from async data
            if (listener == null)
                return;

            TcpClient client;
            try
            {
                client = listener.EndAcceptTcpClient(result);
            }
            catch (Exception ex)
            {
                _connectionWaitHandle.Set();
                ReportMessage("Failed to accept client connection: " + ex.Message, LogLevel.Error);
                return;
            }

            _connectionWaitHandle.Set();

            // Constructing the handler starts its background read thread.
            var handler = new ClientConnectionHandler(client);

            handler.OnNewClientHeartbeat += OnNewClientHeartbeatHandler;
            handler.OnNewClientData += OnNewClientDataHandler;
            handler.OnIOError += OnClientIOErrorHandler;

            //manage the client
            lock(_clientlock)
            {
                _clientHandlers.Add(handler);
            }
            handler.Start();

            // Listeners learn of the client only after it is listed, so a send made from their
            // event handler reaches it.
            ClientConnected(handler);
        }

        /// <summary>
        /// A read or write error from a handler is forwarded with that handler as sender, and then
        /// the client is dropped, so one error ends the connection.
        /// </summary>
        private void OnClientIOErrorHandler(object sender, EventArgs.ClientIOErrorEventArgs e)
        {
            var client = sender as ClientConnectionHandler;
            if (OnIOError != null)
                OnIOError(client, e);
            DisconnectClient(client);
        }

        /// <summary>
        /// Runs on the handler's read thread; only the string is queued, so parsing and
        /// OnNewXmlData happen on the input worker. Data arriving before the listener is up or
        /// after Stop is discarded.
        /// </summary>
        private void OnNewClientDataHandler(object sender, ClientReadDataArgs e)
        {
            if (!IsStarted)
                return;

            if (_inputDataWorker != null && _inputDataWorker.IsRunning)
                _inputDataWorker.EnqueueTask(e.XmlString, false, false);
        }

        /// <summary>
        /// Passes the handler on as sender, not this server.
        /// </summary>
        private void OnNewClientHeartbeatHandler(object sender, System.EventArgs e)
        {
            if (OnNewClientHeartbeat != null)
                OnNewClientHeartbeat(sender, e);
        }

        /// <summary>
        /// Raises Disconnected first, while the handler is still listed, then unsubscribes it,
        /// removes it from the list and disposes it.
        /// </summary>
        private void DisconnectClient(ClientConnectionHandler client)
        {
            if (client != null)
            {
                ClientDisconnected(client);

                client.OnNewClientHeartbeat -= OnNewClientHeartbeatHandler;
                client.OnNewClientData -= OnNewClientDataHandler;
                client.OnIOError -= OnClientIOErrorHandler;

                lock (_clientlock)
                {
                    // Null once Stop has run.
                    _clientHandlers?.Remove(client);
                }

                client.Dispose();
            }
        }

        private void ClientConnected(ClientConnectionHandler tcpClient)
        {
            if (OnClientConnectionChanged != null && tcpClient != null)
                OnClientConnectionChanged(this, new TcpClientArgs(tcpClient, ConnectionState.Connected));
        }

        private void ClientDisconnected(ClientConnectionHandler tcpClient)
        {
            if (OnClientConnectionChanged != null && tcpClient != null)
                OnClientConnectionChanged(this, new TcpClientArgs(tcpClient, ConnectionState.Disconnected));
        }

        private void ProcessIncomingData(string data)
        {
            try
            {
                // Text that is not exactly one well-formed XML document, such as two messages run
                // together or a partial one, throws here and is reported below; that data is then
                // dropped.
                var message = XDocument.Parse(data);
                if (OnNewXmlData != null)
                    OnNewXmlData(this, new ServerReadDataArgs(message));
            }
            catch (Exception ex)
            {
                ReportMessage("Incoming message is invalid. " + ex.Message, LogLevel.Error);
            }
        }

        private void ReportMessage(string msg)
        {
            if (OnReportMessage != null)
                OnReportMessage(this, new Framework.Interfaces.EventArgs.OnTextMessageEventArgs(msg));
        }

        private void ReportMessage(String msg, LogLevel level)
        {
            if (OnReportMessage != null)
                OnReportMessage(this, new Framework.Interfaces.EventArgs.OnTextMessageEventArgs(msg, level));
        }
    }

    /// <summary>
    /// Carries the handler and whether it has just connected or disconnected, for
    /// OnClientConnectionChanged.
    /// </summary>
    public class TcpClientArgs : System.EventArgs
    {
        public ClientConnectionHandler Client { get; private set; }
        public ConnectionState State { get; private set; }

        public TcpClientArgs(ClientConnectionHandler client, ConnectionState state)
        {
            Client = client;
            State = state;
        }
    }

    /// <summary>
    /// Text a handler read between frame bytes, before parsing.
    /// </summary>
    public class ClientReadDataArgs : System.EventArgs
    {
        public string XmlString { get; private set; }
        public ClientReadDataArgs(string xml)
        {
            XmlString = xml;
        }
    }

    /// <summary>
    /// The parsed document raised by OnNewXmlData.
    /// </summary>
    public class ServerReadDataArgs : System.EventArgs
    {
        public XDocument Xml { get; private set; }
        public ServerReadDataArgs(XDocument xml)
        {
            Xml = xml;
        }
    }
}
