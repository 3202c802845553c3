/*
 * Runs a TCP server that accepts clients on a background thread and pushes XML documents to them,
 * one UTF-8 line per document. XmlTcpServerInterface's listen thread issues one asynchronous
 * accept at a time and blocks on an AutoResetEvent until the accept callback or Stop signals it.
 * Each accepted TcpClient is wrapped in an XmlClientConnectionHandler and kept in a list shared
 * under a lock. When a handler hits an IO error it closes itself and raises an event, and the
 * server then reports the error, announces the disconnect, and removes and disposes the handler.
 * The broadcast SendMessage does nothing until Start has run, and Stop leaves the list null, so
 * later accepts dispose their new client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;

using Witness.Framework.Common.Extensions;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Plugin.ICD100Interface.Connections
{
    #region XmlClientConnectionHandler

    /// <summary>
    /// Wraps one accepted TcpClient with a UTF-8 writer over its network stream. After Disconnect
    /// its fields are null, so SendData writes nothing and ClientIPAddress returns null.
    /// </summary>
    public class XmlClientConnectionHandler : IDisposable
    {
        private TcpClient _client;
        private NetworkStream _clientStream;
        private StreamWriter _writer;
        private bool _disposed;

        /// <summary>
        /// Remote address of the socket, or null when the handler was built with a null client or
        /// has been disconnected.
        /// </summary>
        public string ClientIPAddress
        {
            get
            {
                if (_client != null)
                {
                    IPEndPoint endPoint = _client.Client.RemoteEndPoint as IPEndPoint;
                    if (endPoint != null)
                    {
                        return endPoint.Address.ToString();
                    }
                }
                return null;
            }
        }

        public event EventHandler<ClientIOErrorEventArgs> OnIOError;

        public XmlClientConnectionHandler(TcpClient client)
        {
            // A null client leaves every field null, so the handler stays inert: SendData skips
            // its write and Disconnect only clears nulls.
            if (client == null) return;
            _client = client;
            _clientStream = client.GetStream();
            _writer = new StreamWriter(_clientStream, System.Text.Encoding.UTF8);
        }

        public void SendData(XDocument xml)
        {
            if (_clientStream != null && _writer != null)
            {
                try
                {
                    // The extension writes the document with its declaration, and WriteLine ends
                    // it with a line break. The Flush pushes the data onto the socket now instead
                    // of leaving it in the writer's buffer.
                    _writer.WriteLine(xml.ToStringWithDeclaration());
                    _writer.Flush();
                }
                catch (ObjectDisposedException e)
                {
                    ReportIOError("SendData", e.Message);
                }
                catch (IOException e)
                {
                    ReportIOError("SendData", e.Message);
                }
            }
        }

        /// <summary>
        /// Close and dispose the client stream and streamwriter; and close the client connection.
        /// </summary>
        public void Disconnect()
        {
            // The writer, stream and client are closed in that order. The finally clears all three
            // even if a Close throws, so later calls see a disconnected handler.
            try
            {
                if (_writer != null) _writer.Close();
                if (_clientStream != null) _clientStream.Close();
                if (_client != null) _client.Close();
            }
            finally
            {
                _writer = null;
                _clientStream = null;
                _client = null;
            }
        }

        private void ReportIOError(string function, string message)
        {
            // The handler disconnects before raising the event, so subscribers see it already
            // closed and further SendData calls on it do nothing.
            Disconnect();
            if (OnIOError != null) OnIOError(this, new ClientIOErrorEventArgs(function, message));
        }

        private void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here. _disposed is set whether or not disposing is
            // true.
            if (_disposed) return;

            if (disposing)
            {
                // Disconnnect the client first on dispose to flush.
                Disconnect();

                if (_writer != null) _writer.Dispose();
                if (_clientStream != null) _clientStream.Dispose();
                if (_client != null && _client.Connected) _client.Close();

                _writer = null;
                _clientStream = null;
                _client = null;
            }

            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    #endregion

    #region XmlTcpServerInterface

    /// <summary>
    /// Broadcasts XML documents to every connected TCP client and reports connects, disconnects,
    /// client IO errors and its own status through events.
    /// </summary>
    public class XmlTcpServerInterface : IXmlTcpServerInterface
    {
        #region Private Members

        private TcpListener _listener;
        private Thread _listenThread;
        private List<XmlClientConnectionHandler> _clientHandlers;
        private bool _listen;
        /// <summary>
        /// Starts unsignalled. Each Set releases exactly one WaitOne in the listen loop, which
        /// keeps accepts to one outstanding at a time.
        /// </summary>
        private readonly AutoResetEvent _connectionWaitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Guards _clientHandlers, which the accept callback, senders, DisconnectClient and Stop
        /// touch from different threads.
        /// </summary>
        private readonly object _clientlock = new object();

        #endregion

        #region Public Properties

        public int Port { get; set; }
        private bool IsStarted { get; set; }

        #endregion

        #region IConnectionInterface Members

        public event EventHandler<TcpClientArgs> OnClientConnectionChanged;

        public event EventHandler<ClientIOErrorEventArgs> OnIOError;

        /// <summary>
        /// Report message coming from the server itself.
        /// </summary>
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        /// <summary>
        /// Start TCP Server Interface.
        /// </summary>
        public void Start()
        {
            _clientHandlers = new List<XmlClientConnectionHandler>();
            _clientHandlers.Clear();

            // Binds to every local IPv4 interface on Port. The listener itself is started on the
            // listen thread.
            _listener = new TcpListener(IPAddress.Any, Port);

            // Setup the listentening thread.
            _listenThread = new Thread(new ThreadStart(ListenForConnections))
            {
                IsBackground = true // set as background thread for unexpected app shutdowns.
            };

            // _listen must be true before the thread runs, or its loop would exit at once.
            _listen = true;
            _listenThread.Start();

            ReportMessage("TCP Server interface started successfully. Listening Port: " + Port);

            // IsStarted is set only after the thread starts, so a broadcast issued in between is
            // dropped.
            IsStarted = true;
        }

        /// <summary>
        /// Send message to ALL connected clients.
        /// </summary>
        public void SendMessage(XDocument xml)
        {
            if (_clientHandlers == null || !IsStarted) return;
            if (xml == null) return;

            XmlClientConnectionHandler[] clients;
            // The list is copied under the lock and sent to outside it. This way a handler that
            // removes itself after an IO error does not disturb the loop, and slow writes do not
            // block new accepts.
            lock (_clientlock)
            {
                clients = _clientHandlers.ToArray();
            }

            foreach (XmlClientConnectionHandler client in clients)
            {
                try
                {
                    client.SendData(xml);
                }
                catch (Exception e)
                {
                    ReportMessage("Failed to send data to client: " + client.ClientIPAddress + ". Client connection will be closed: " + e.Message, LogLevel.Error);
                    DisconnectClient(client);
                }
            }
        }

        /// <summary>
        /// Send to a specified client.
        /// </summary>
        public void SendMessage(XDocument xml, XmlClientConnectionHandler client)
        {
            // Unlike the broadcast overload, this one does no started or null check. A failing
            // send still disconnects the client.
            try
            {
                client.SendData(xml);
            }
            catch (Exception e)
            {
                ReportMessage("Failed to send data to client: " + client.ClientIPAddress + ". Client connection will be closed: " + e.Message, LogLevel.Error);
                DisconnectClient(client);
            }
        }

        /// <summary>
        /// Stop the TCP Listner Interface
        /// </summary>
        public void Stop()
        {
            IsStarted = false;
            _listen = false;
            // Wakes the listen thread so it sees _listen false, stops the listener and exits.
            _connectionWaitHandle.Set();

            lock (_clientlock)
            {
                if (_clientHandlers != null)
                {
                    foreach (XmlClientConnectionHandler client in _clientHandlers)
                    {
                        // Unhooking first keeps any later IO error from a handler from reaching
                        // the server, whose list is about to become null.
                        client.OnIOError -= OnClientIOErrorHandler;
                        client.Disconnect();
                        client.Dispose();
                    }
                    _clientHandlers.Clear();
                    _clientHandlers = null;
                }
            }

            ReportMessage("TCP Server interface stopped");
        }

        #endregion

        #region Listener Methods

        /// <summary>
        /// Each pass starts one accept and waits until the callback signals, then starts the next.
        /// Stop sets the event to end the loop.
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

        private void HandleClientComms(IAsyncResult result)
        {
            // After Stop, a callback from the pending accept leaves here without calling
            // EndAcceptTcpClient.
            if (!_listen) return;
            TcpListener listener = result.AsyncState as TcpListener;
            if (listener == null) return;

            TcpClient client;
            try
            {
                client = listener.EndAcceptTcpClient(result);
            }
            catch (Exception ex)
            {
                // The event is set on both the failure and success paths, so the listen loop
                // always starts another accept. On success it is set before the handler is built,
                // so the next accept can run in parallel.
                _connectionWaitHandle.Set();
                ReportMessage("Failed to accept client connection: " + ex.Message, LogLevel.Error);
                return;
            }
            _connectionWaitHandle.Set();

            XmlClientConnectionHandler clientConnection = new XmlClientConnectionHandler(client);
            clientConnection.OnIOError += OnClientIOErrorHandler;

            lock (_clientlock)
            {
                // Stop ran between the accept and here, so the new client is disposed rather than
                // added.
                if (_clientHandlers == null)
                {
                    clientConnection.OnIOError -= OnClientIOErrorHandler;
                    clientConnection.Dispose();
                    return;
                }
                _clientHandlers.Add(clientConnection);
            }

            // Runs on the accept callback thread, outside the lock.
            ClientConnected(clientConnection);
        }

        #endregion

        #region Client Event Methods

        private void OnClientIOErrorHandler(object sender, ClientIOErrorEventArgs e)
        {
            XmlClientConnectionHandler client = sender as XmlClientConnectionHandler;

            // The handler's error is forwarded with the handler as sender. The handler has already
            // closed its connection in ReportIOError.
            if (OnIOError != null) OnIOError(client, e);

            DisconnectClient(client);
        }

        private void DisconnectClient(XmlClientConnectionHandler client)
        {
            if (client != null)
            {
                // Subscribers get the Disconnected event first, while the handler is still in the
                // list. It is then unhooked, removed and disposed.
                ClientDisconnected(client);

                client.OnIOError -= OnClientIOErrorHandler;
                lock (_clientlock)
                {
                    _clientHandlers.Remove(client);
                }

                client.Dispose();
            }
        }

        private void ClientConnected(XmlClientConnectionHandler tcpClient)
        {
            if (OnClientConnectionChanged != null && tcpClient != null)
                OnClientConnectionChanged(this, new TcpClientArgs(tcpClient, ConnectionState.Connected));
        }

        private void ClientDisconnected(XmlClientConnectionHandler tcpClient)
        {
            if (OnClientConnectionChanged != null && tcpClient != null)
                OnClientConnectionChanged(this, new TcpClientArgs(tcpClient, ConnectionState.Disconnected));
        }

        private void ReportMessage(string msg)
        {
            if (OnReportMessage != null)
                OnReportMessage(this, new OnTextMessageEventArgs(msg, LogLevel.Info, false));
        }

        private void ReportMessage(string msg, LogLevel level)
        {
            if (OnReportMessage != null)
                OnReportMessage(this, new OnTextMessageEventArgs(msg, level, false));
        }

        #endregion
    }

    /// <summary>
    /// Event data that pairs a handler with its Connected or Disconnected state for
    /// OnClientConnectionChanged.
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

    #endregion
}
