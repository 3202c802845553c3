/*
 * Keeps one TCP link to a radar unit, reads its packets and turns their status records into
 * change-notifying properties. TryConnect runs a retry loop on a pool thread that calls Connect,
 * which opens the socket and starts a read thread plus a one-shot watchdog timer. The read thread
 * frames each packet from the stream and queues the bytes to a TaskQueueThread, whose worker
 * parses the packet, updates properties, stamps the receive time and raises OnNewPacketReady. The
 * watchdog checks that stamp and calls Disconnect, then TryConnect again when AutoReconnect is
 * set, while Cleanup closes the socket whenever reading fails.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Witness.Framework.Core;
using Witness.Framework.Core.Common;
using Witness.Framework.Core.Network;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Radars
{
    using System.Diagnostics;

    public class Radar : INotifyPropertyChanged, IRadar
    {
        /// <summary>
        /// Milliseconds, used both as the connect wait handed to the client and as the stream's
        /// read timeout.
        /// </summary>
        private const int ConnectiontimeOut = 1500;
        /// <summary>
        /// Seconds, not milliseconds: PacketTimeout compares it with elapsed seconds and multiplies
        /// it by 1000 when rearming the timer.
        /// </summary>
        private const int DisconnectedTimeOut = 4;
        #region Radar Information Properties

        public event PropertyChangedEventHandler PropertyChanged;
        // To preserve old version/date during a sof update
        protected string NiosVersion, SofDate;

        #region Private Member Variables

        #region Connection

        [Browsable(false)]
        public int ObjectId { get; set; }

        [Browsable(false)]
        public string Name { get; set; }

        [Browsable(false)]
        public bool Connected { get; set; }

        /// <summary>
        /// Set to null by Cleanup, so IsConnected reports false after a read failure.
        /// </summary>
        private ASyncTcpClient _connectionToRadar;

        #endregion

        #region Packet

        /// <summary>
        /// Allocated anew by each Connect and reused for the header of every packet that the read
        /// thread frames.
        /// </summary>
        private byte[] _headerData;
        /// <summary>
        /// Read by the read thread and written by Write. Cleanup closes it but does not null it.
        /// </summary>
        private Stream _radarFftDataStream;

        #endregion

        #endregion

        [Browsable(false)]
        public Vector3 Position { get; set; }

        /// <summary>
        /// Returns true whenever the stored value is null, so the first value to arrive is always
        /// stored and announced, even when it too is null.
        /// </summary>
        private static bool CheckDifference<T>(T first, T second) where T : class, IEquatable<T>
        {
            if (first == null)
                return true;
            return !first.Equals(second);
        }

        /// <summary>
        /// drData[0] picks the record type and bytes 1 to 4 carry its payload, so every handled
        /// case needs at least five bytes. Unknown type codes are ignored, and each property raises
        /// PropertyChanged only when its value differs.
        /// </summary>
        private void UpdateProperties(byte[] drData)
        {
            switch (drData[0])
            {
                // Nios version
                case 0:
                    // A record of all zeros carries no version and leaves the stored one in place.
                    if (drData[1] == 0 && drData[2] == 0 && drData[3] == 0 && drData[4] == 0)
                        break;
                    // Two little-endian 16-bit words: bytes 1..4 = 2,0,5,0 give 2 and 5, so the
                    // version is "2.5".
                    int nios1 = (drData[2] << 8) + drData[1], nios2 = (drData[4] << 8) + drData[3];
                    var niosVersion = nios1.ToString("D") + '.' + nios2;
                    if (CheckDifference(NiosVersion, niosVersion))
                    {
                        NiosVersion = niosVersion; NotifyPropertyChanged("NiosVersion");
                    }
                    break;
                // Fpga date
                case 1:
                    // No range check and no zero padding here: bytes 7,3,21 become "7/3/21".
                    string day = drData[1].ToString("D"), month = drData[2].ToString("D"), year = drData[3].ToString("D");
                    var sofDate = day + '/' + month + '/' + year;
                    if (CheckDifference(SofDate, sofDate))
                    {
                        SofDate = sofDate; NotifyPropertyChanged("SofDate");
                    }
                    break;
                // IP
                case 4:
                    string ip1 = drData[1].ToString("D"), ip2 = drData[2].ToString("D"), ip3 = drData[3].ToString("D"), ip4 = drData[4].ToString("D");
                    var ip = ip1 + '.' + ip2 + '.' + ip3 + '.' + ip4;
                    if (CheckDifference(IP, ip))
                    {
                        IP = ip; NotifyPropertyChanged("IP");
                    }
                    break;
                // Port
                case 5:
                    // PortNumber is stored without a change notification. Only the MAC string is
                    // announced.
                    PortNumber = (drData[2] << 8) + drData[1];
                    // The last two MAC octets print as lower-case hex with no padding, so 0x0A
                    // becomes "a".
                    string mac1 = drData[3].ToString("X").ToLower(), mac2 = drData[4].ToString("X").ToLower();
                    var macAddress = "00-50-c2-69-" + mac1 + '-' + mac2;
                    if (CheckDifference(MacAddress, macAddress))
                    {
                        MacAddress = macAddress; NotifyPropertyChanged("MacAddress");
                    }
                    break;
                // Subnet
                case 6:
                    string mask1 = drData[1].ToString("D"), mask2 = drData[2].ToString("D"), mask3 = drData[3].ToString("D"), mask4 = drData[4].ToString("D");
                    var mask = mask1 + '.' + mask2 + '.' + mask3 + '.' + mask4;
                    if (CheckDifference(SubnetMask, mask))
                    {
                        SubnetMask = mask; NotifyPropertyChanged("SubnetMask");
                    }
                    break;
                // Default GW
                case 7:
                    // For a byte, the invariant-culture text matches the "D" format used in the
                    // other address cases.
                    string gateway1 = drData[1].ToString(CultureInfo.InvariantCulture),
                        gateway2 = drData[2].ToString(CultureInfo.InvariantCulture),
                        gateway3 = drData[3].ToString(CultureInfo.InvariantCulture),
                        gateway4 = drData[4].ToString(CultureInfo.InvariantCulture);
                    var defaultGw = gateway1 + '.' + gateway2 + '.' + gateway3 + '.' + gateway4;
                    if (CheckDifference(DefaultGW, defaultGw))
                    {
                        DefaultGW = defaultGw; NotifyPropertyChanged("DefaultGW");
                    }
                    break;
                // Serial-number
                case 8:
                    int serialNum = (drData[2] << 8) + drData[1];
                    var serialNo = serialNum.ToString("D");
                    if (CheckDifference(SerialNo, serialNo))
                    {
                        SerialNo = serialNo; NotifyPropertyChanged("SerialNo");
                    }
                    break;
                // Frontend serial-number
                case 9:
                    // Four bytes, little-endian, into a signed int, so a byte 4 of 128 or more
                    // gives a negative serial string.
                    int fnum = (drData[4] << 24) + (drData[3] << 16) + (drData[2] << 8) + drData[1];
                    var fSerial = fnum.ToString("D");
                    if (CheckDifference(FrontendSerial, fSerial))
                    {
                        FrontendSerial = fSerial; NotifyPropertyChanged("FrontendSerial");
                    }
                    break;
                // PCBs information - REQ207
                case 16:
                    int anum = (drData[2] << 8) + drData[1];
                    var aSerial = anum.ToString("D");
                    if (CheckDifference(AnalogueSerial, aSerial))
                    {
                        AnalogueSerial = aSerial; NotifyPropertyChanged("AnalogueSerial");
                    }
                    int dnum = (drData[4] << 8) + drData[3];
                    var dSerial = dnum.ToString("D");
                    if (CheckDifference(DigitalSerial, dSerial))
                    {
                        DigitalSerial = dSerial; NotifyPropertyChanged("DigitalSerial");
                    }
                    break;
                // Encoder info - REQ207
                case 17:
                    int num1 = (drData[2] << 8) + drData[1];
                    if (EncoderMax != num1)
                    {
                        EncoderMax = num1; NotifyPropertyChanged("EncoderMax");
                    }
                    int num3 = (drData[4] << 8) + drData[3];
                    if (EncoderOffset != num3)
                    {
                        EncoderOffset = num3; NotifyPropertyChanged("EncoderOffset");
                    }
                    break;
                // Build date - REQ207
                case 18:
                    // Days must be 1..31 and months 1..12, while the year byte goes unchecked. Any
                    // other date is dropped and the old value kept.
                    if (drData[1] > 31 || drData[1] == 0 || drData[2] > 12)
                        break;
                    if (drData[2] == 0)
                        break;
                    // Zero-padded, unlike case 1: bytes 7,3,21 give "07/03/21".
                    string num18A = drData[1].ToString("00"), num18B = drData[2].ToString("00"), num18C = drData[3].ToString("00");
                    var num18 = num18A + '/' + num18B + '/' + num18C;
                    if (CheckDifference(BuildDate, num18))
                    {
                        BuildDate = num18; NotifyPropertyChanged("BuildDate");
                    }
                    break;
                // Last Service date - REQ207
                case 19:
                    // Same validation and two-digit format as the build date.
                    if (drData[1] > 31 || drData[1] == 0 || drData[2] > 12)
                        break;
                    if (drData[2] == 0)
                        break;
                    string num19A = drData[1].ToString("00"), num19B = drData[2].ToString("00"), num19C = drData[3].ToString("00");
                    var num19 = num19A + '/' + num19B + '/' + num19C;
                    if (CheckDifference(LastServiceDate, num19))
                    {
                        LastServiceDate = num19; NotifyPropertyChanged("LastServiceDate");
                    }
                    break;
            }
        }

        private void NotifyPropertyChanged(string name)
        {
            // Raised on whichever thread calls it, usually the packet-queue worker.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public virtual string SerialNo { get; set; }

        public virtual string RadarModel { get; set; }

        /// <summary>
        /// Combines the two version fields: "2.5" and "7/3/21" give "2.5 - 7/3/21", and either one
        /// alone is returned as is. The setter discards its value.
        /// </summary>
        public virtual string FirmwareVersion
        {
            get
            {
                if (SofDate == null && NiosVersion == null)
                    return null;
                if (SofDate != null && NiosVersion == null)
                    return SofDate;
                if (NiosVersion != null && SofDate == null)
                    return NiosVersion;
                return NiosVersion + " - " + SofDate;
            }
            set { }
        }

        public virtual int PacketLength { get; set; }

        public virtual string FrontendSerial { get; set; }
        public virtual string AnalogueSerial { get; set; }
        public virtual string DigitalSerial { get; set; }
        public virtual int EncoderMax { get; set; }
        public virtual int EncoderOffset { get; set; }
        public virtual string BuildDate { get; set; }
        public virtual string LastServiceDate { get; set; }

        public virtual int RadarMode { get; set; }

        #endregion

        #region Network Information Properties

        public virtual string IP { get; set; }
        public virtual string SubnetMask { get; set; }
        public virtual string DefaultGW { get; set; }
        public virtual int PortNumber { get; set; }
        public virtual string MacAddress { get; set; }

        #endregion

        #region Connectivity Information

        [Browsable(false)]
        public bool IsConnected
        {
            get
            {
                // The field is read twice and can be cleared by Cleanup on the read thread between
                // the null check and the Connected call, so a NullReferenceException there also
                // counts as not connected.
                try { return (_connectionToRadar != null) && _connectionToRadar.Connected; }
                catch (NullReferenceException) { return false; }
            }
        }

        [Browsable(false)]
        public bool AutoReconnect { get; set; }

        [Browsable(false)]
        public int MaxReconnectAttempts { get; set; }

        #endregion

        public Radar()
        {
            // With a 500 ms pause after each failed attempt except the last, 150 attempts sleep
            // 74.5 s in total, plus the time each Connect takes.
            MaxReconnectAttempts = 150; // 1.25 minutes
            // The queue is built once and its worker reused across reconnects. Connect starts it
            // and Disconnect stops it.
            _packetQueue = new TaskQueueThread<byte[]>
            { WorkOnTask = ProcessNewPacketBytes, Name = "ProcessNewPacketBytes" };
        }

        private bool Connect()
        {
            try
            {
                // A malformed IP throws FormatException, and a null IP throws an ArgumentException
                // subtype. The outer handlers log both and return false.
                IPAddress radarIp = IPAddress.Parse(IP);
                if (PortNumber == 0)
                    throw new ArgumentException("PortNumber Must be set!");
                // Any read thread from an earlier connection is aborted and joined first, so two
                // threads never read the same stream field.
                if (_readThread != null)
                {
                    _readThread.Abort();
                    _readThread.Join();
                    _readThread = null;
                }
                _headerData = new byte[ProtocolData.HeaderLength];
                try
                {
                    _connectionToRadar = new ASyncTcpClient {
                        ExclusiveAddressUse = true,
                        ReceiveBufferSize = 47355264
                    };

                    _connectionToRadar.Connect(radarIp, PortNumber, ConnectiontimeOut);

                    // A client that fails to connect without throwing returns false here, leaving
                    // no cleanup.
                    if (!_connectionToRadar.Connected)
                        return false;

                    _radarFftDataStream = _connectionToRadar.GetStream();
                    _radarFftDataStream.ReadTimeout = ConnectiontimeOut;
                    // The timer is created with no due time and is armed only once the read thread
                    // is running.
                    _timeOutTimer = new Timer(PacketTimeout);
                    _packetQueue.Start();
                    _readThread = new Thread(ReadData)
                    {
                        IsBackground = true,
                        Name = "RadarRx Thread",
                        Priority = ThreadPriority.AboveNormal
                    };
                    _readThread.Start();
                    EventLog.WriteEntry("Galvaza Observer", "Radar " + SerialNo
                        + " has been connected (after " + _connectAttempts + " attempt(s)).", EventLogEntryType.Information);
                    // The first check waits 12 s, so a fresh link gets a longer grace period than
                    // the 4 s used for later rearms.
                    _timeOutTimer.Change(12000, 0);
                    _timeOfLastRx = DateTime.UtcNow;
                    return true;
                }
                catch (Exception ex)
                {
                    EventLog.WriteEntry("Galvaza Observer", "Radar Connect Error for Radar " +
                        SerialNo + ": " + ex.Message, EventLogEntryType.Error);
                    // Any failure after the client is created closes whatever was opened, and the
                    // method then falls through to return false.
                    Cleanup();
                }
            }
            catch (ArgumentException ex)
            {
                EventLog.WriteEntry("Galvaza Observer", "Radar Connect Error for Radar " + SerialNo +
                    ": " + ex.Message, EventLogEntryType.Error);
            }
            catch (FormatException ex)
            {
                EventLog.WriteEntry("Galvaza Observer", "Radar Connect Error for Radar " + SerialNo +
                    ": " + ex.Message, EventLogEntryType.Error);
            }
            return false;
        }

        public virtual void Disconnect()
        {
            // The order matters: stopping the queue and timer first keeps the worker and watchdog
            // from acting on a link that is being torn down.
            _packetQueue.Stop(false);
            // Change(-1, -1) is Timeout.Infinite for both values, which disables the timer.
            if (_timeOutTimer != null)
                _timeOutTimer.Change(-1, -1);
            if (IsConnected) Cleanup();
            if (_readThread != null && _readThread.ThreadState == System.Threading.ThreadState.Running)
                _readThread.Abort();
            // Clearing this flag makes a running retry loop in TryConnect(object) exit at its next
            // check.
            _connecting = false;
            EventLog.WriteEntry("Galvaza Observer", @"Radar " + SerialNo + " has been disconnected.", EventLogEntryType.Warning);
            UpdateConnectionState(ConnectionState.Disconnected);
        }

        #region Connectivity Member Variables

        /// <summary>
        /// An initial and maximum count of one, so it works as a per-radar lock around the retry
        /// loop.
        /// </summary>
        private readonly Semaphore _reconnectionGate = new Semaphore(1, 1);
        private Thread _readThread;
        /// <summary>
        /// Written by the queue worker in MakeNewPacket and read by the timer thread in
        /// PacketTimeout.
        /// </summary>
        private DateTime _timeOfLastRx;
        private Timer _timeOutTimer;
        private bool _connecting;
        private int _connectAttempts;
        private readonly TaskQueueThread<byte[]> _packetQueue;

        #endregion

        /// <summary>
        /// One-shot check. If the last packet came 2.5 s ago and the link is up, the timer is
        /// rearmed for 4000 ms. At 4 s or more, or once the socket is gone, the radar is
        /// disconnected.
        /// </summary>
        private void PacketTimeout(object unused)
        {
            var disconnectedTime = (DateTime.UtcNow - _timeOfLastRx).TotalSeconds;
            if (disconnectedTime < DisconnectedTimeOut && IsConnected)
            {
                _timeOutTimer.Change((int)(1000 * DisconnectedTimeOut), 0);
                return;
            }
            // A dropped socket within the window disconnects without this log entry. Only silence
            // logs it.
            if (disconnectedTime >= DisconnectedTimeOut)
                EventLog.WriteEntry("Galvaza Observer", "No packets received from Radar " + SerialNo
                    + " for " + disconnectedTime + " secs. Radar will be disconnected.", EventLogEntryType.Warning);
            Disconnect();
            // TryConnect returns at once and retries on a pool thread, so this timer callback does
            // not block.
            if (AutoReconnect) TryConnect();
        }

        public event EventHandler<OnConnectionStateChangeEventArgs> OnConnectionStateChanged;

        public event EventHandler<EventArgs> OnConnectionAttempt;

        private void ReadData()
        {
        restart:
            try
            {
                // The byte-wise signature scan runs only before the first packet. After that each
                // packet is assumed to follow the previous one directly.
                var firstRun = true;
                while (true)
                {
                    _headerData.Initialize();
                    int i = 0;

                    while (i < ProtocolData.SignatureLength && firstRun)
                    {
                        // we can get out of sync here, so to counter, we will
                        // go byte-by-byte looking for packets headers but will
                        // then put it back into block reading mode
                        var val = _radarFftDataStream.ReadByte();
                        // On a mismatch the scan restarts at index 0 without testing the
                        // mismatched byte as a possible first signature byte.
                        if (val != ProtocolData.ExpectedSig[i])
                        {
                            i = 0; _headerData.Initialize();
                        }
                        else
                        {
                            _headerData[i] = (byte)val;
                            i++;
                        }
                    }
                    firstRun = false;

                    int bytesRead = i;
                    // Stream.Read may return fewer bytes than requested, so this loops until the
                    // full 56-byte header is in. A closed stream returns 0, which ends the loop
                    // with an IOException.
                    while (bytesRead < ProtocolData.HeaderLength)
                    {
                        var n = _radarFftDataStream.Read(_headerData, bytesRead, ProtocolData.HeaderLength - bytesRead);
                        if (n == 0)
                            throw new IOException("Connection closed by radar.");
                        bytesRead += n;
                    }
                    // The header alone gives version, mode, type and FFT length, which fix the
                    // total packet length, so the rest of the packet can be read in one block.
                    var newPack = new RpComposite(_headerData);
                    var radarInfo = (RadarInfo)newPack.Info;

                    PacketLength = RadarPacketLength.GetRadarPacketLength(newPack.Header.Version,
                        radarInfo.RadarMode, radarInfo.RadarType, newPack.Info.FftLength);
                    var buffer = new byte[PacketLength];
                    // The queued buffer holds the whole packet, header included, because
                    // MakeNewPacket parses it again from the start.
                    _headerData.CopyTo(buffer, 0);
                    while (bytesRead < PacketLength)
                        bytesRead += _radarFftDataStream.Read(buffer, bytesRead, PacketLength - bytesRead);

                    // Packets read after Disconnect has stopped the queue are dropped.
                    if (_packetQueue.IsRunning)
                        _packetQueue.EnqueueTask(buffer, false, false);
                }
            }
            catch (TcpSynchException ex)
            {
                EventLog.WriteEntry("Galvaza Observer", "ReadData Error for Radar " + SerialNo + ": "
                    + ex.Message, EventLogEntryType.Error);
                // A sync error restarts the read loop, which starts again with firstRun true and a
                // fresh signature scan.
                goto restart;
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("Galvaza Observer", "ReadData Error for Radar " + SerialNo + ": "
                    + ex.Message, EventLogEntryType.Error);
                // The thread then ends. The next watchdog check sees IsConnected false and
                // disconnects.
                Cleanup();
            }
        }

        /// <summary>
        /// Runs on the queue's worker thread, one packet at a time in arrival order.
        /// </summary>
        private void ProcessNewPacketBytes(byte[] data)
        {
            if (data != null)
                MakeNewPacket(data);
        }

        private void MakeNewPacket(byte[] dataToProcess)
        {
            var pack = new RpComposite(dataToProcess);
            byte[] drData = pack.DrData;
            // A packet without DrData returns before _timeOfLastRx is updated, so it does not hold
            // off the watchdog.
            if (drData == null) return;

            UpdateProperties(drData);

            var radarInfo = (RadarInfo)pack.Info;
            if (RadarMode != radarInfo.RadarMode)
            {
                RadarMode = radarInfo.RadarMode;
                NotifyPropertyChanged("RadarMode");
            }
            _timeOfLastRx = DateTime.UtcNow;
            // Subscribers are called on the queue's worker thread, not on the read thread or the
            // UI.
            if (OnNewPacketReady != null)
                OnNewPacketReady(this, new NewRadarDataPacketEventArgs(pack));
        }

        public void TryConnect()
        {
            // dont make a whole stack of async calls
            if (_connecting)
                return;
            // The flag is set only once the pool work item runs, so calls made before then can
            // queue more than one loop. The semaphore runs them one after another.
            ThreadPool.QueueUserWorkItem(TryConnect);
        }

        /// <summary>
        /// Only one reconnect loop of this radar runs at a time, because the semaphore admits one
        /// holder. Each radar has its own gate, so other radars reconnect meanwhile.
        /// </summary>
        private void TryConnect(object args)
        {
            _reconnectionGate.WaitOne();
            // Attempts are counted per loop, and Connect logs the count on success.
            _connectAttempts = 0;
            _connecting = true;
            UpdateConnectionState(ConnectionState.Connecting);
            while (_connecting)
            {
                if (Connect())
                {
                    UpdateConnectionState(ConnectionState.Connected);
                    break;
                }
                _connectAttempts++;
                // An exact match, so with MaxReconnectAttempts at zero or below the loop runs
                // until Disconnect clears _connecting.
                if (_connectAttempts == MaxReconnectAttempts)
                {
                    EventLog.WriteEntry("Galvaza Observer", "Failed to reconnect to Radar " + SerialNo
                        + " after " + _connectAttempts + " attempts.", EventLogEntryType.Warning);
                    UpdateConnectionState(ConnectionState.Disconnected);
                    break;
                }
                if (OnConnectionAttempt != null)
                    OnConnectionAttempt(this, System.EventArgs.Empty);
                Thread.Sleep(500);
            }
            // Released before the flag is cleared, so a waiting loop can start and set _connecting
            // true before this line sets it false.
            _reconnectionGate.Release();
            _connecting = false;
        }

        public event EventHandler<NewRadarDataPacketEventArgs> OnNewPacketReady;

        #region Loggin' Stuffs

        /// <summary>
        /// Raised synchronously on the calling thread, which may be a pool, timer or caller thread.
        /// </summary>
        private void UpdateConnectionState(ConnectionState state)
        {
            if (OnConnectionStateChanged != null) OnConnectionStateChanged(this, new OnConnectionStateChangeEventArgs(state));
        }

        #endregion

        #region Connection clean up

        /// <summary>
        /// Called from Connect, ReadData and Disconnect. Nulling the client is what turns
        /// IsConnected false.
        /// </summary>
        private void Cleanup()
        {
            if (_radarFftDataStream != null)
            {
                _radarFftDataStream.Flush();
                _radarFftDataStream.Close();
            }
            if (_connectionToRadar != null)
            {
                _connectionToRadar.Close();
                _connectionToRadar = null;
            }
        }

        #endregion

        /// <summary>
        /// Does nothing before the first connection, and any write error, including one on a stream
        /// that Cleanup closed, is swallowed.
        /// </summary>
        public void Write(byte[] data)
        {
            if (_radarFftDataStream != null)
                try { _radarFftDataStream.Write(data, 0, data.Length); }
                catch (Exception) { }
        }

        /// <summary>
        /// These location values are set and read on their own. Nothing in this class ties them to
        /// Position.
        /// </summary>
        [Browsable(false)]
        public float LocationX { get; set; }

        [Browsable(false)]
        public float LocationY { get; set; }

        [Browsable(false)]
        public float LocationZ { get; set; }

        [Browsable(false)]
        public float LocationRotate { get; set; }
    }
}
