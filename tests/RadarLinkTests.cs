/*
 * Tests the radar links over loopback. Radar and RadarCore connect to RadarHead, a local listener
 * that sends every connection one packet, and must parse its mode, FFT length and serial number.
 * TelnetConnection exchanges a line with an accepted console socket and must report when that
 * socket closes. DynamicData is fed firmware fields directly. Socket tests run through OffThePool
 * and wait with Next, both imported from NetworkServiceTests, so every wait is bounded by WaitMs.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Witness.Framework.Common;
using Witness.Framework.Common.Radars;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces.Enums;
using Xunit;
using Xunit.Abstractions;
using static Witness.Tests.NetworkServiceTests;

namespace Witness.Tests
{
    /// <summary>
    /// Job L6: Radar and RadarCore read a packet from a loopback stand-in of the radar head;
    /// TelnetConnection and the serial links talk to a console.
    /// </summary>
    public class RadarLinkTests
    {
        /// <summary>
        /// RadarHead writes these values into its packet and the asserts read them back, so
        /// changing one changes both sides.
        /// </summary>
        private const byte FftLength = 16, Mode = 2;
        private const ushort Serial = 0x1234;
        private readonly ITestOutputHelper _output;

        public RadarLinkTests(ITestOutputHelper output)
        {
            _output = output;
        }

        [Fact]
        public Task RadarReadsAPacketFromTheRadarHead()
        {
            return OffThePool(() =>
            {
                using (var head = new RadarHead())
                {
                    // Another radar, whose head is gone, is already in its reconnect loop.
                    var lost = new Radar { IP = "127.0.0.1", PortNumber = Wire.FreeTcpPort() };
                    // Nothing listens on the lost radar's port, so each of its attempts fails, and
                    // waiting for the first proves its reconnect loop is running before the second
                    // radar connects.
                    var attempts = new BlockingCollection<bool>();
                    lost.OnConnectionAttempt += (s, e) => attempts.Add(true);
                    lost.TryConnect();
                    Next(attempts, "no reconnect attempt from the lost radar");

                    var radar = new Radar { IP = "127.0.0.1", PortNumber = head.Port };
                    var packets = new BlockingCollection<NewRadarDataPacketEventArgs>();
                    radar.OnNewPacketReady += (s, e) => packets.Add(e);
                    radar.TryConnect();
                    try
                    {
                        // The packet is expected to be an RpComposite that passes its own validity
                        // check.
                        Assert.True(((RpComposite)Next(packets, "no packet from Radar").Packet).IsValid);
                        // 56 + 16 = 72, the length RadarHead builds.
                        Assert.Equal(56 + FftLength, radar.PacketLength);
                        Assert.Equal(Mode, radar.RadarMode);
                        // SerialNo is a string here: 0x1234 prints as "4660".
                        Assert.Equal(Serial.ToString(), radar.SerialNo);
                    }
                    finally
                    {
                        // Both radars are disconnected in finally, so their connection threads end
                        // even when an assert fails.
                        radar.Disconnect();
                        lost.Disconnect();
                    }
                }
            });
        }

        [Fact]
        public Task RadarCoreReadsAPacketFromTheRadarHead()
        {
            return OffThePool(() =>
            {
                using (var head = new RadarHead())
                {
                    var core = new RadarCore { IpAddress = "127.0.0.1", Port = head.Port };
                    var packets = new BlockingCollection<NewRadarDataPacketEventArgs>();
                    // The handler is attached before Connect, so a packet read straight after
                    // connecting is not missed.
                    core.OnNewPacketReady += (s, e) => packets.Add(e);
                    try
                    {
                        // Connect gives up after 1.5 s; a caller tries again.
                        for (var attempt = 0; attempt < 3 && !core.IsConnected; attempt++)
                        {
                            // Called at most three times, and the loop stops as soon as
                            // IsConnected is true.
                            core.Connect();
                        }
                        var packet = (RpComposite)Next(packets, "no packet from RadarCore").Packet;
                        // FftData must hold FftLength (16) bytes.
                        Assert.Equal(FftLength, packet.FftData.Length);
                        Assert.Equal(Mode, core.RadarMode);
                        // Firmware.SerialNo is compared as a number, unlike Radar's string
                        // SerialNo.
                        Assert.Equal(Serial, core.Firmware.SerialNo);
                    }
                    finally
                    {
                        core.Disconnect();
                    }
                }
            });
        }

        [Fact]
        public Task TelnetConnectionTalksToAConsoleAndSeesItHangUp()
        {
            return OffThePool(() =>
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                var telnet = new TelnetConnection { ServerIPAddress = "127.0.0.1", ServerPort = ((IPEndPoint)listener.LocalEndpoint).Port };
                var lines = new BlockingCollection<string>();
                var states = new BlockingCollection<ConnectionState>();
                // Subscribed before connecting, so the console's first line cannot be missed.
                telnet.OnNewDataReady += (s, e) => lines.Add(e.Text);
                try
                {
                    // Connect gives up after 1 s and a caller tries again; attempts that gave up
                    // may still have reached the listener, so the last one accepted is live.
                    Assert.True(Enumerable.Range(0, 5).Any(attempt => telnet.Connect()), "TelnetConnection did not connect");
                    // Subscribed only after the connect, so the Disconnected state awaited below
                    // comes from the hang-up and not from a failed attempt.
                    telnet.OnConnectionStateChanged += (s, e) => states.Add(e.State);
                    TcpClient console = null;
                    while (listener.Pending())
                    {
                        // Every earlier accepted socket is closed; only the last one pending stays
                        // open as the console.
                        console?.Close();
                        console = listener.AcceptTcpClient();
                    }
                    using (console)
                    {
                        console.ReceiveTimeout = WaitMs;
                        // Prompt, a NUL byte, then text and CRLF: the expected line "RADAR> status
                        // ok" has the NUL and the line break removed.
                        new StreamWriter(console.GetStream()) { AutoFlush = true }.Write("RADAR>\0 status ok\r\n");
                        Assert.Equal("RADAR> status ok", Next(lines, "no line from TelnetConnection"));
                        // ReadLine on the console only succeeds if SendLine ends the text with a
                        // line break.
                        Assert.True(telnet.SendLine("reboot"));
                        Assert.Equal("reboot", new StreamReader(console.GetStream()).ReadLine());
                    }

                    // The console has hung up: the connection must notice and report it.
                    while (Next(states, "TelnetConnection did not report the hang-up") != ConnectionState.Disconnected)
                    {
                    }
                    // Once disconnected, SendLine is expected to return false rather than throw.
                    Assert.False(telnet.IsConnected);
                    Assert.False(telnet.SendLine("status"));
                }
                finally
                {
                    // Disconnect and listener.Stop run in finally, so a failed assert leaves no
                    // open socket or thread.
                    telnet.Disconnect();
                    listener.Stop();
                }
            });
        }

        [Fact]
        public void DynamicDataCountsNoZeroServiceDateAsAChange()
        {
            var firmware = new FirmwareBase();
            // DynamicData writes the values it parses into the firmware object it was given.
            var data = new DynamicData(firmware);
            // A head with no service date sends zero fields in every status cycle.
            for (var cycle = 0; cycle < 20; cycle++)
            {
                // Each update is one field-id byte followed by a 4-byte value, here all zero.
                data.UpdateProperties(new byte[] { (byte)FirmwareData.LastServiceDate, 0, 0, 0, 0 });
            }
            // 20, 0, 0, 0 is 20 in little-endian order. It must still be applied to the firmware
            // after the twenty zero service-date updates before it.
            data.UpdateProperties(new byte[] { (byte)FirmwareData.ExpectedPacketRate, 20, 0, 0, 0 });
            Assert.Equal((ushort)20, firmware.ExpectedPacketRate);
        }

        /// <summary>
        /// Stand-in for the radar head: sends each connection two bytes of noise, then one packet
        /// of signature, data version 3 (length = FFT length + 56), radar mode and DR data
        /// carrying the radar's serial number.
        /// </summary>
        private sealed class RadarHead : IDisposable
        {
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// A concurrent bag is needed because Accepted runs on callback threads while Dispose
            /// runs on the test thread.
            /// </summary>
            private readonly ConcurrentBag<TcpClient> _clients = new ConcurrentBag<TcpClient>();

            public RadarHead()
            {
                _listener.Start();
                // Accepting starts in the constructor, so Port can be used at once and a connect
                // is answered.
                _listener.BeginAcceptTcpClient(Accepted, null);
            }

            public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

            private void Accepted(IAsyncResult result)
            {
                try
                {
                    var client = _listener.EndAcceptTcpClient(result);
                    _clients.Add(client);
                    // The next accept begins before the write, so a later connection, such as a
                    // reconnect, is served too.
                    _listener.BeginAcceptTcpClient(Accepted, null);
                    // 56 + 16 = 72 bytes, zero everywhere except the offsets set below.
                    var packet = new byte[56 + FftLength];
                    ProtocolData.ExpectedSig.CopyTo(packet, 0);
                    packet[18] = 3;
                    packet[32] = FftLength;
                    packet[46] = Mode;
                    packet[57] = (byte)FirmwareData.RadarOemSerialNumber;
                    // The two Serial bytes go at offsets 58 and 59, in BitConverter's machine byte
                    // order.
                    BitConverter.GetBytes(Serial).CopyTo(packet, 58);
                    // The two leading bytes come before the signature, so the reader has to skip
                    // them; 74 bytes are written in all.
                    var sent = new byte[] { 0xAA, 0x55 }.Concat(packet).ToArray();
                    client.GetStream().Write(sent, 0, sent.Length);
                }
                catch (Exception)
                {
                    // The head has been stopped.
                }
            }

            public void Dispose()
            {
                // Stopping the listener first means no new connection is accepted; closing each
                // accepted client then shows the radar that its link has ended.
                _listener.Stop();
                foreach (var client in _clients)
                {
                    client.Close();
                }
            }
        }
    }
}
