/*
 * Keeps a line-based ASCII telnet link to a console. Connect opens the TCP client, wraps its
 * stream in a reader and a writer, and starts a background thread that reads lines, strips NUL and
 * backspace characters, stamps the receive time and raises a new-data event. A one-shot timer
 * re-arms itself to watch for silence and calls Disconnect when the link goes quiet. Disconnect
 * clears the Reading flag before disposing the streams, so the read thread takes the resulting
 * exception as a normal stop. The receive time is shared between the read thread and the timer
 * callback under its own lock.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Witness.Framework.Common.Events;
using Witness.Framework.Core.Network;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Common.Radars
{
    public class TelnetConnection : Connection<OnTextEventArgs>, ITelnetConnection
    {
        /// <summary>
        /// Seconds of silence allowed before a timeout disconnect. Times 1000, it is also the
        /// timer's re-arm delay in milliseconds (15000).
        /// </summary>
        private const int DisconnectedTimeOut = 15;
        private readonly object _lockTimeStamp = new object();
        private System.IO.StreamReader _reader;
        private System.IO.StreamWriter _writer;
        private ASyncTcpClient _telnetClient;
        private DateTime _timeOfLastRx;
        private Timer _timeOutTimer;
        /// <summary>
        /// Keeps concurrent Connect calls from building clients and streams over each other.
        /// </summary>
        private readonly object _lockConnect = new object();

        #region ITelnetConnection Members

        public string ServerIPAddress { get; set; }
        public int ServerPort { get; set; }
        public bool UseDataTimeout { get; set; }

        /// <summary>
        ///     Sends a line of text over telnet.
        /// </summary>
        /// <param name="toSend">The line of text to send.</param>
        /// <param name="perChar">TRUE to send character by character, FALSE for the whole line.</param>
        /// <returns></returns>
        public bool SendLine(string toSend, bool perChar = false)
        {
            if (_writer == null)
                return false;
            try
            {
                // Pushes out anything still buffered before the new line starts.
                _writer.Flush();
                // In per-character mode each character is flushed on its own, then a 5 ms pause
                // and an explicit CRLF follow. The whole-line path instead ends with the writer's
                // NewLine value.
                if (perChar)
                {
                    var chars = toSend.ToCharArray();
                    foreach (var c in chars)
                    {
                        _writer.Write(c);
                        _writer.Flush();
                    }
                    Thread.Sleep(5);
                    _writer.Write("\r\n");
                    _writer.Flush();
                }
                else
                {
                    _writer.WriteLine(toSend);
                    _writer.Flush();
                }
                return true;
            }
            catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException)
            {
                // Disconnect disposes the writer but leaves the field set.
                ReportError(e, "TelnetConnection:SendLine");
                return false;
            }
        }

        public override void Disconnect()
        {
            // Cleared first so that, when disposing the reader breaks a blocked ReadLine, the read
            // thread skips error reporting and leaves its loop.
            Reading = false;

            // Puts the timer on hold so DataTimeout stops firing for this connection.
            if (_timeOutTimer != null)
                _timeOutTimer.Change(Timeout.Infinite, Timeout.Infinite);

            if (_reader != null)
                _reader.Dispose();
            if (_writer != null)
                _writer.Dispose();

            if (_telnetClient != null)
                _telnetClient.Dispose();

            IsConnected = false;
            ReportMessage("Telnet client successfully disconnected.");
            UpdateConnectionState(ConnectionState.Disconnected);
        }

        public override bool Connect(int delayMs = 0)
        {
            try
            {
                lock (_lockConnect)
                {
                    //check the ip address
                    IPAddress.Parse(ServerIPAddress);

                    _telnetClient = new ASyncTcpClient();

                    UpdateConnectionState(ConnectionState.Connecting);
                    // The catch below reports a TimeoutException from here as a timeout and any
                    // other exception with its message.
                    _telnetClient.Connect(ServerIPAddress, ServerPort, 1000);

                    // If the client did not connect, control falls through to the Disconnected
                    // state and a false result.
                    if (_telnetClient.Connected)
                    {
                        //get the streams
                        var stream = _telnetClient.GetStream();
                        _reader = new System.IO.StreamReader(stream, Encoding.ASCII);
                        _writer = new System.IO.StreamWriter(stream, Encoding.ASCII);

                        ReadThread = new Thread(Read)
                        {
                            IsBackground = true
                        };
                        // Set before the thread starts, so Read's loop does not exit on its first
                        // check.
                        Reading = true;
                        ReadThread.Start();

                        _timeOutTimer = new Timer(DataTimeout);
                        // One-shot first check after 30 s with no period. DataTimeout then re-arms
                        // itself every 15 s.
                        _timeOutTimer.Change(30000, 0);
                        ReportMessage("Setting telnet data receive timeout to " + 30 +
                                      " second(s).");
                        _timeOfLastRx = DateTime.UtcNow;

                        IsConnected = true;
                        UpdateConnectionState(ConnectionState.Connected);
                        ReportMessage("Telnet client successfully connected.");

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex is TimeoutException)
                    ReportMessage("Telnet connection attempt to " + ServerIPAddress + " timed out.", LogLevel.Error);
                else
                    ReportMessage(
                        "Telnet connection attempt to " + ServerIPAddress + " failed: " + ex.Message,
                        LogLevel.Error);
            }

            UpdateConnectionState(ConnectionState.Disconnected);
            return false;
        }

        #endregion

        private void Read()
        {
            while (Reading)
            {
                try
                {
                    var toSend = _reader.ReadLine();
                    // ReadLine gives null once the console has closed the link; that ends the
                    // connection like a read error instead of raising empty lines forever.
                    if (toSend == null)
                        throw new System.IO.EndOfStreamException("The console closed the connection.");
                    ProcessNewData(toSend);
                }
                catch (Exception ex)
                {
                    // An exception during shutdown is expected. The loop re-checks Reading, which
                    // is false, and exits.
                    if (!Reading)
                        continue;

                    ReportError(ex, "TelnetConnection:Read");
                    // Any read failure, including the end-of-stream case above, tears down the
                    // whole connection once.
                    Disconnect();
                    break;
                }
            }
        }

        private void ProcessNewData(string data)
        {
            if (data != null)
                //clean up string
                data = data.Replace("\0", "").Replace("\b", "");
            // Guarded because DataTimeout reads this stamp on a timer thread.
            lock (_lockTimeStamp)
            {
                _timeOfLastRx = DateTime.UtcNow;
            }

            RaiseOnNewDataReady(new OnTextEventArgs(data));
        }

        private void DataTimeout(object state)
        {
            double timeDiff;
            lock (_lockTimeStamp)
            {
                timeDiff = (DateTime.UtcNow - _timeOfLastRx).TotalSeconds;
            }

            // Re-arms for another 15 s while timeouts are off, or while data is recent and the
            // link is up. For example, 10 s of silence re-arms, 20 s falls through, and a link no
            // longer connected also falls through even with fresh data.
            if (UseDataTimeout == false || (timeDiff < DisconnectedTimeOut && IsConnected))
            {
                _timeOutTimer.Change(DisconnectedTimeOut * 1000, 0);
                return;
            }

            // The warning is given only for real silence. A plain lost connection disconnects
            // without it.
            if (timeDiff >= DisconnectedTimeOut)
                ReportMessage("No data received from telnet connection for IP " + ServerIPAddress +
                              " for " + timeDiff + " secs. Client will disconnect.",
                    LogLevel.Warn);

            Disconnect();
        }
    }
}
