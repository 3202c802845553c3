/*
 * Keeps a TCP link to a radar. Connect opens the socket, starts a background thread that reads
 * framed packets and raises OnNewPacketReady for each one, and arms a timer that disconnects once
 * packets stop arriving. Each header becomes an RpComposite, and a valid one also feeds a
 * DynamicData object that signals when firmware details are known. The read thread and the timer
 * share the last-receive timestamp under a lock. Write and SendData reach the radar only while
 * Connect's stream or client exist.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Network;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using EventArgs = System.EventArgs;

namespace Witness.Framework.Common.Radars
{
    public class RadarCore : IRadarCore, IRadarDataReceiver
    {
        /// <summary>
        /// Milliseconds, used for both the connect attempt and each stream read.
        /// </summary>
        private const int ConnectiontimeOut = 1500;
        /// <summary>
        /// Seconds of silence before the timer disconnects. Multiplied by 1000, it is also the
        /// re-arm interval.
        /// </summary>
        private const int DisconnectedTimeOut = 4;
        /// <summary>
        /// Guards _timeOfLastRx, which the read thread writes and the timer callback reads.
        /// </summary>
        private readonly object _lockTimeStamp = new object();
        private ASyncTcpClient _connectionToRadar;
        private Stream _radarFftDataStream;
        private Thread _readThread;
        private volatile bool _reading;
        private DateTime _timeOfLastRx;
        private Timer _timeOutTimer;
        private DynamicData _dynamicData;
        private bool _firmwareReceived;

        #region IRadarCore Members

        public event EventHandler<OnConnectionStateChangeEventArgs> OnConnectionStateChanged;
        public event EventHandler<NewRadarDataPacketEventArgs> OnNewPacketReady;
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;
        public event EventHandler OnFirmwareReceived;

        public string IpAddress { get; set; }
        public int Port { get; set; }
        public int RadarMode { get; set; }
        public IFirmware Firmware { get; private set; }

        public bool IsConnected { get; private set; }

        public bool FirmwareReceived
        {
            get { return _firmwareReceived; }
            // Only a change of value acts: true raises OnFirmwareReceived, and false resets the
            // dynamic data. Repeated true values from the firmware handler therefore raise the
            // event once per connection.
            private set
            {
                if (_firmwareReceived == value)
                    return;

                _firmwareReceived = value;

                if (_firmwareReceived)
                {
                    OnFirmwareReceived?.Invoke(this, System.EventArgs.Empty);
                }
                else
                {
                    _dynamicData.Reset();
                }
            }
        }

        /// <summary>
        /// Clears _reading so the read loop stops at its next check, then stops the timer and
        /// closes the socket if Connect succeeded. It reports Disconnected whether or not a
        /// connection was open, and PacketTimeout also calls it.
        /// </summary>
        public void Disconnect()
        {
            _reading = false;

            ReportMessage("Packet thread queue stopped.");
            if (_dynamicData != null)
                _dynamicData.OnFirmwareReceived -= FirmwareReceivedHandler;

            // Passing Timeout.Infinite for both arguments disables the timer so PacketTimeout
            // stops firing.
            if (_timeOutTimer != null)
                _timeOutTimer.Change(Timeout.Infinite, Timeout.Infinite);

            if (IsConnected)
                Cleanup();

            if (_readThread != null && _readThread.ThreadState == ThreadState.Running)
                _readThread.Abort();

            IsConnected = false;

            ReportMessage("Radar " + Firmware.SerialNo + " has been disconnected.");
            UpdateConnectionState(ConnectionState.Disconnected);
        }

        /// <summary>
        ///     Sends a line directly over the TCP socket.
        /// </summary>
        /// <param name="data"></param>
        public void Write(byte[] data)
        {
            //send the IP specific command to the radar
            if (_radarFftDataStream != null)
            {
                // Send failures are reported as errors instead of being thrown. With no open
                // stream, the call does nothing.
                try
                {
                    _radarFftDataStream.Write(data, 0, data.Length);
                }
                catch (Exception ex)
                {
                    ReportMessage("Error sending IP command to radar " + Firmware.SerialNo + ": " + ex.Message,
                        LogLevel.Error);
                }
            }
        }

        /// <summary>
        /// Firmware and dynamic data are recreated and subscribed before the socket opens, so the
        /// first packet can update them. A previous read thread is aborted and joined before its
        /// client is replaced. Every failure, such as a bad IP string, a zero Port or a timed-out
        /// connect, is caught: the socket is closed and Disconnected is raised instead of an
        /// exception. If the client ends up not connected without throwing, no state after
        /// Connecting is raised.
        /// </summary>
        public void Connect(int delayMs = 0, ThreadPriority readThreadPriority = ThreadPriority.AboveNormal)
        {
            try
            {
                UpdateConnectionState(ConnectionState.Connecting);
                if (delayMs > 0)
                    Thread.Sleep(delayMs);

                Firmware = new FirmwareBase();
                _dynamicData = new DynamicData(Firmware);
                _dynamicData.OnFirmwareReceived += FirmwareReceivedHandler;

                FirmwareReceived = false;
                var ip = IPAddress.Parse(IpAddress);
                if (Port == 0)
                    throw new ArgumentException("TCP Port Number must be set.");

                if (_readThread != null)
                {
                    _readThread.Abort();
                    _readThread.Join();
                    _readThread = null;
                }

                _connectionToRadar = new ASyncTcpClient
                {
                    ExclusiveAddressUse = true,
                    ReceiveBufferSize = 47355264
                };

                _connectionToRadar.Connect(ip, Port, ConnectiontimeOut);

                if (_connectionToRadar.Connected)
                {
                    _radarFftDataStream = _connectionToRadar.GetStream();
                    _radarFftDataStream.ReadTimeout = ConnectiontimeOut;
                    _timeOutTimer = new Timer(PacketTimeout);

                    ReportMessage("Packet thread queue started.");
                    _readThread = new Thread(ReadData)
                    {
                        IsBackground = true,
                        Name = "RadarRx Thread",
                        Priority = readThreadPriority
                    };
                    _reading = true;
                    _readThread.Start();

                    ReportMessage("Successfully connected to radar IP " + IpAddress);

                    // The first check comes 12 seconds after connecting. A period of 0 makes the
                    // timer one-shot, so PacketTimeout re-arms it itself.
                    _timeOutTimer.Change(12000, 0);
                    ReportMessage("Setting radar packet receive timeout to " + 12 +
                                  " second(s).");
                    // Starts the silence measurement from connection time rather than from an
                    // earlier session.
                    _timeOfLastRx = DateTime.UtcNow;

                    IsConnected = true;
                    UpdateConnectionState(ConnectionState.Connected);
                }
            }
            catch (Exception ex)
            {
                if (ex is TimeoutException)
                    ReportMessage("Radar connection for radar " + IpAddress + " timed out.", LogLevel.Error);
                else
                    ReportMessage("Radar connect error for radar " + IpAddress + ": " + ex.Message, LogLevel.Error);

                Cleanup();
                UpdateConnectionState(ConnectionState.Disconnected);
            }
        }

        /// <summary>
        /// Sends the bytes on the raw socket, bypassing the stream used by Write. Does nothing when
        /// no client exists.
        /// </summary>
        public void SendData(IRawData data)
        {
            if (_connectionToRadar == null)
                return;

            _connectionToRadar.Client.Send(data.RawData);
        }

        /// <summary>
        /// Runs on the receive thread. Each pass matches the signature, fills the rest of the
        /// fixed-length header, and, for a valid header, reads a payload whose total length depends
        /// on header version, radar mode, radar type and FFT length. The timestamp is updated and
        /// OnNewPacketReady is raised for every header, valid or not. A TcpSynchException restarts
        /// the loop at retry; any other exception closes the stream and client.
        /// </summary>
        private void ReadData()
        {
            retry:
            try
            {
                var isValid = true;

                while (_reading == true)
                {
                    var header = new byte[ProtocolData.HeaderLength];
                    var i = 0;
                    // Signature bytes must arrive consecutively. A mismatch sends i back to 0.
                    while (i < ProtocolData.SignatureLength && isValid != false)
                    {
                        var b = _radarFftDataStream.ReadByte();
                        if (b != ProtocolData.ExpectedSig[i])
                        {
                            i = 0;
                            header.Initialize();
                        }
                        else
                        {
                            header[i] = (byte) b;
                            i++;
                        }
                    }
                    isValid = false;

                    var j = i;
                    // Read can return fewer bytes than requested, so reading resumes at offset j.
                    // A return of 0 means the radar closed the socket.
                    while (j < ProtocolData.HeaderLength)
                    {
                        var n = _radarFftDataStream.Read(header, j, ProtocolData.HeaderLength - j);
                        if (n == 0)
                            throw new IOException("Connection closed by radar.");
                        j += n;
                    }

                    var composite = new RpComposite(header);
                    if (composite.IsValid)
                    {
                        var info = (RadarInfo) composite.Info;
                        var length = RadarPacketLength.GetRadarPacketLength(composite.Header.Version, info.RadarMode,
                            info.RadarType, composite.Info.FftLength);

                        // j now equals HeaderLength, so the buffer holds only what follows the
                        // header: a packet length of 1000 with a 40-byte header gives 960 bytes.
                        composite.FftData = new byte[length - j];
                        var k = 0;
                        while (k < length - j)
                            k += _radarFftDataStream.Read(composite.FftData, k, length - j - k);

                        RadarMode = info.RadarMode;

                        _dynamicData.UpdateProperties(composite.DrData);
                    }

                    lock (_lockTimeStamp)
                    {
                        _timeOfLastRx = DateTime.UtcNow;
                    }

                    //Fire Event
                    OnNewPacketReady?.Invoke(this, new NewRadarDataPacketEventArgs(composite));
                }
            }
            catch (TcpSynchException ex)
            {
                ReportMessage("ReadData error for radar " + Firmware.SerialNo + ": " + ex.Message, LogLevel.Error);
                goto retry;
            }
            catch (Exception ex)
            {
                ReportMessage("ReadData error for radar " + Firmware.SerialNo + ": " + ex.Message, LogLevel.Error);
                Cleanup();
            }
        }

        /// <summary>
        /// The first call runs 12 s after connecting. If the last packet came 1.5 s ago and the
        /// link is up, the timer is re-armed for 4000 ms. At 4.2 s, a warning is logged and
        /// Disconnect runs. When IsConnected is already false, Disconnect runs without the warning.
        /// </summary>
        private void PacketTimeout(object unused)
        {
            double timeDiff;
            lock (_lockTimeStamp)
            {
                timeDiff = (DateTime.UtcNow - _timeOfLastRx).TotalSeconds;
            }

            if (timeDiff < DisconnectedTimeOut && IsConnected)
            {
                _timeOutTimer.Change(DisconnectedTimeOut*1000, 0);
                return;
            }

            if (timeDiff >= DisconnectedTimeOut)
                ReportMessage("No packets received from radar " + Firmware.SerialNo + " for " +
                              timeDiff + " secs. Radar will be disconnected.", LogLevel.Warn);

            Disconnect();
        }

        private void UpdateConnectionState(ConnectionState state)
        {
            OnConnectionStateChanged?.Invoke(this, new OnConnectionStateChangeEventArgs(state));
        }

        private void ReportMessage(string msg, LogLevel level = LogLevel.Info)
        {
            OnReportMessage?.Invoke(this, new OnTextMessageEventArgs(msg, level));
        }

        private void FirmwareReceivedHandler(object sender, EventArgs e)
        {
            FirmwareReceived = true;
            ReportMessage("Firmware details received: " + Firmware);
        }

        /// <summary>
        /// Flushes and closes the stream before the client, then nulls both so Write and SendData
        /// do nothing. A second call finds both null.
        /// </summary>
        private void Cleanup()
        {
            if (_radarFftDataStream != null)
            {
                _radarFftDataStream.Flush();
                _radarFftDataStream.Close();
                _radarFftDataStream = null;
            }

            if (_connectionToRadar != null)
            {
                _connectionToRadar.Close();
                _connectionToRadar = null;
            }
        }

        #endregion
    }
}
