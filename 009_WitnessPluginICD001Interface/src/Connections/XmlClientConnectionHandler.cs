/*
 * Wraps one accepted TcpClient. A background thread reads framed ICD messages, each a fixed-length
 * header followed by a body whose length the header gives, and raises OnNewClientData for each
 * one. SendData writes framed XML replies on the same stream. The constructor prepares the thread,
 * but nothing is read until Start is called. Disconnect clears _read before closing, so the reader
 * treats the resulting stream exception as expected rather than as an error. A failure while _read
 * is still set raises OnIOError, then disconnects.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Plugin.ICD001Interface.Connections
{
    public class XmlClientConnectionHandler : IDisposable
    {
        #region Public events

        public event EventHandler<NewICDMessageArgs> OnNewClientData;
        public event EventHandler<ClientIOErrorEventArgs> OnIOError;

        #endregion Public events

        #region Constructors

        public XmlClientConnectionHandler(TcpClient client)
        {
            // A null client leaves every field unset, so Start, SendData and Disconnect then do
            // nothing.
            if (client == null) return;

            _client = client;
            _clientStream = client.GetStream();
            var endPoint = client.Client.RemoteEndPoint as IPEndPoint;
            ClientIPAddress = endPoint == null ? null : endPoint.Address.ToString();
            // IsBackground keeps a reader blocked in Read from holding the process open when it
            // exits.
            _readThread = new Thread(ReadData) { IsBackground = true };
            _read = true;
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Starts reading. The owner calls it once it has subscribed, so the first message a
        /// client sends is not read before anyone listens.
        /// </summary>
        public void Start()
        {
            if (_readThread != null)
                _readThread.Start();
        }

        public void SendData(XDocument xml)
        {
            if (_clientStream == null) 
                return;

            // The XML text, declaration included, is wrapped in an ICDMessage so replies carry the
            // same framing that ReadData parses.
            var message = new ICDMessage(xml.ToStringWithDeclaration());
            _clientStream.Write(message.TotalBytes(), 0, message.TotalLength);
        }

        /// <summary>
        /// Raw bytes are written without framing, and null or empty arrays are ignored.
        /// </summary>
        public void SendData(byte[] bytes)
        {
            if (_clientStream != null)
                if (bytes != null && bytes.Length > 0)
                    _clientStream.Write(bytes, 0, bytes.Length);
        }

        public void Disconnect()
        {
            _read = false; // make sure the read thread finishes.
            try
            {
                if (_clientStream != null)
                    _clientStream.Close();
                if (_client != null)
                    _client.Close();
            }
            finally
            {
                // Both fields are cleared in finally, so even a Close that throws leaves SendData
                // and Dispose seeing a disconnected handler.
                _clientStream = null;
                _client = null;
            }
        }

        #endregion Public methods

        #region Private helpers

        private void ReadData()
        {
            if (_clientStream == null) 
                return;

            while (_read)
            {
                try
                {
                    // Read and process the message header.
                    var data = ReadBody(ICDMessage.HeaderLength);

                    ICDMessage message = new ICDMessage(data);
                    // Invalid or unknown-type headers are dropped, and the loop reads its next
                    // header from the bytes that follow.
                    if (!message.IsValid) continue;
                    if (message.MessageType == ICDMessage.MessageTypes.Unknown) 
                        continue;
                    
                    // Process heartbeats differently - with no message
                    // body following, do not attempt to read.
                    if (message.MessageType != ICDMessage.MessageTypes.Heartbeat)
                    {
                        // Read and process the message body.
                        if (message.MessageLength > 0)
                        {
                            // ReadBody blocks until exactly MessageLength bytes arrive, so a body
                            // split across several TCP reads is reassembled into one array.
                            var body = ReadBody(message.MessageLength);
                            if (body.Length > 0)
                                message.Message = body;
                        }
                    }

                    // Respond with new messages.
                    if (OnNewClientData != null)
                        OnNewClientData.Invoke(this, new NewICDMessageArgs(this, message));
                }
                catch (Exception ex)
                {
                    // Once Disconnect has cleared _read, the exception from the closed stream is
                    // expected and is not reported.
                    if (_read)
                        ReportIOError("ReadData", ex.Message);
                    break;
                }
            }

            // Cleanup in the event of a communications error.
            if (_read)
                Disconnect();
        }

        private byte[] ReadBody(int length)
        {
            using (var body = new MemoryStream())
            {
                // This reads in chunks of at most 8192 bytes and never asks for more than is still
                // missing, so the next message's bytes stay in the stream. For example, a length
                // of 20000 takes reads of up to 8192, 8192 and 3616.
                var chunk = new byte[Math.Min(length, 8192)];
                while (body.Length < length)
                {
                    int read = _clientStream.Read(chunk, 0, (int)Math.Min(chunk.Length, length - body.Length));
                    // Read returns 0 when the peer closes the connection. The throw sends ReadData
                    // out of its loop through the error path.
                    if (read <= 0)
                        throw new IOException("Connection closed while reading message body.");
                    body.Write(chunk, 0, read);
                }
                return body.ToArray();
            }
        }

        private void ReportIOError(string function, string message)
        {
            if (OnIOError != null)
                OnIOError.Invoke(this, new ClientIOErrorEventArgs(function, message));
        }

        #endregion Private helpers

        #region Public properties

        /// <summary>
        /// Taken when the client connects: once the socket is reset its remote end point can no
        /// longer be read.
        /// </summary>
        public string ClientIPAddress { get; private set; }

        #endregion Public properties

        #region IDispose Implementation

        // Dispose() calls Dispose(true)
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // The bulk of the clean-up code is implemented in Dispose(bool)
        private void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // free managed resources
                if (_read)
                    Disconnect();

                if (_readThread != null)
                    if (_readThread.ThreadState == ThreadState.Running)
                        _readThread.Abort();

                if (_clientStream != null)
                    _clientStream.Dispose();
                if (_client != null && _client.Connected)
                    _client.Close();
                _clientStream = null;
                _client = null;
            }

            _disposed = true;
        }

        #endregion IDispose

        #region Private fields

        private TcpClient _client;
        private NetworkStream _clientStream;
        /// <summary>
        /// This is volatile because Disconnect clears it on another thread while ReadData keeps
        /// checking it in its loop.
        /// </summary>
        private volatile bool _read;
        private readonly Thread _readThread;
        private bool _disposed;

        #endregion Private fields
    }
}
