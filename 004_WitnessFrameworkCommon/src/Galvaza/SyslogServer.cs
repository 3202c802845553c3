/*
 * Listens for syslog text over UDP on a background thread and raises each received datagram as an
 * OnSyslogMessage event, with status and errors reported through OnReportMessage. Start opens the
 * socket and launches the reader; Stop clears IsRunning and closes the socket, which ends the
 * blocking receive. Received messages are raised on the reader thread, while Start and Stop report
 * on the caller's thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.Network;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    ///     Syslog Server.
    /// </summary>
    public class SyslogServer : ISyslogServer
    {
        private UdpClient _udpClient;
        private Thread _read;
        private IPEndPoint _clientIpEndPoint;

        #region Events

        public event EventHandler<OnSyslogMessageEventArgs> OnSyslogMessage;
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        #endregion

        #region Properties

        public bool IsRunning { get; set; }

        /// <summary>
        /// The UDP port listened on; the standard syslog port 514 unless set before Start.
        /// </summary>
        public int Port { get; set; } = 514;

        #endregion

        #region General Methods

        public void Start(string sourceIpAddress)
        {
            try
            {
                // Binds to Port (514 by default). If the port is already in use, or the address
                // fails to parse, the exception is only reported and IsRunning stays false.
                _udpClient = new UdpClient(Port);
                // Receive overwrites this endpoint with the address and port of each datagram's
                // sender.
                _clientIpEndPoint = new IPEndPoint(IPAddress.Parse(sourceIpAddress), 0);
                _read = new Thread(Read) { IsBackground = true };
                // Set before the thread starts, or the loop in Read could see false and exit at
                // once.
                IsRunning = true;
                _read.Start();
                ReportMessage("Syslog Server Started Listening for messages from: " + sourceIpAddress);
            }
            catch (Exception e)
            {
                ReportMessage("Syslog Server Start - " + e.Message, LogLevel.Error);
            }
        }

        public void Stop()
        {
            IsRunning = false;
            if (_udpClient != null)
            {
                // Closing the socket unblocks a pending Receive in Read; a SocketException with
                // code Interrupted then ends the loop.
                _udpClient.Close();
            }
            _udpClient = null;
            ReportMessage("Syslog Server Stopped.");
        }

        #endregion

        #region Helper Methods

        private void Read()
        {
            while (IsRunning)
            {
                try
                {
                    var data = _udpClient.Receive(ref _clientIpEndPoint);
                    // The payload is decoded as ASCII and every CR and LF is removed, so a
                    // multi-line datagram arrives as one line.
                    var text = Encoding.ASCII.GetString(data).Replace("\r", "").Replace("\n", "");
                    if (OnSyslogMessage != null)
                    {
                        OnSyslogMessage(this, new OnSyslogMessageEventArgs(text));
                    }
                }
                catch (SocketException e)
                {
                    // Other socket errors and any other exception are only reported, and the loop
                    // keeps reading while IsRunning is true.
                    if (e.SocketErrorCode == SocketError.Interrupted)
                        break;
                    ReportMessage("Syslog Server Read - " + e.Message, LogLevel.Error);
                }
                catch (Exception e)
                {
                    ReportMessage("Syslog Server Read - " + e.Message, LogLevel.Error);
                }
            }
        }

        private void ReportMessage(string msg, LogLevel level = LogLevel.Info)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage(this, new OnTextMessageEventArgs(msg, level, false));
            }
        }

        #endregion
    }
}
