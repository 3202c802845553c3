/*
 * Sends XML documents or raw bytes over UDP to one remote address and port. Start connects a
 * UdpClient, which fixes the destination for every later Send, and sets IsStarted; until then
 * every send path returns silently. Errors from starting or sending are not thrown: they are
 * raised through OnIOError with the name of the failing step, and status lines go through
 * OnReportMessage. Stop closes and discards the client, so a later Start builds a new one.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using Witness.Canary.Common.Interfaces;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Canary.Common.Common
{
    public class UdpInterface : IDisposable, IUdpInterface
    {
        private bool _disposed;
        private UdpClient _udpClient;
        public bool IsStarted { get; private set; }

        public string BoundAddress { get; private set; }

        public string RemoteIPAddress { get; set; }

        public int Port { get; set; }

        public event EventHandler<ClientIOErrorEventArgs> OnIOError;
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        /// <summary>
        /// RemoteIPAddress and Port must be set first. A null or malformed address makes
        /// IPAddress.Parse throw, which is reported as a "Start" IO error and leaves IsStarted
        /// false.
        /// </summary>
        public void Start()
        {
            if (_udpClient == null)
                _udpClient = new UdpClient();
            try
            {
                // Connect to the remote address
                var address = IPAddress.Parse(RemoteIPAddress);
                _udpClient.Connect(address,Port);
                // Remember the bound address
                var ep = _udpClient.Client.LocalEndPoint as IPEndPoint;
                if (ep != null)
                {
                    BoundAddress = ep.Address.ToString();
                }
                IsStarted = true;
                ReportMessage("UDP interface started on port: " + Port + ", IP: " + RemoteIPAddress);
            }
            catch (Exception e)
            {
                ReportIOError("Start", e.Message);
            }
        }

        /// <summary>
        /// The document is turned into text by ToStringWithDeclaration and then sent as UTF-8 bytes
        /// in one datagram.
        /// </summary>
        public void SendMessage(XDocument xml)
        {
            if (xml == null || !IsStarted) return;
            var xmlStr = xml.ToStringWithDeclaration();

            SendMessage(xmlStr);
        }

        public void SendMessage(byte[] bytes)
        {
            if (!IsStarted) return;
            // Null or empty arrays are ignored rather than sent as an empty datagram.
            if (bytes == null || bytes.Length<=0)return;
            try
            {
                _udpClient.Send(bytes, bytes.Length);
            }
            catch (Exception e)
            {
                ReportIOError("SendMessage-Bytes", e.Message);
            }
        }

        private void SendMessage(string  message)
        {
            if (!IsStarted) return;
            try
            {
                var bytes = Encoding.UTF8.GetBytes(message);
                _udpClient.Send(bytes, bytes.Length);
            }
            catch (Exception e)
            {
                ReportIOError("SendMessage-Message", e.Message);
            }
        }

        public void Stop()
        {
            IsStarted = false;
            if(_udpClient != null)
            _udpClient.Close();
            _udpClient = null;
            ReportMessage("UDP interface stopped.");
        }

        private void ReportIOError(string function, string message)
        {
            if (OnIOError != null)
            {
                OnIOError(this, new ClientIOErrorEventArgs(function, message));
            }
        }

        private void ReportMessage(string msg, LogLevel level = LogLevel.Info)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage(this, new OnTextMessageEventArgs(msg, level));
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated Dispose calls do nothing. The first call runs Stop,
        /// which also raises a "stopped" message.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // get rid of managed resources
                Stop();
            }

            _disposed = true;
            GC.Collect();
        }

    }
}
