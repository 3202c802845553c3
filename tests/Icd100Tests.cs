/*
 * Hosts the ICD100 plugin and reads its reports on loopback, one XML document per UDP datagram or
 * per TCP line. One test checks that the default configuration sends a DeviceStatusReport to UDP
 * port 10000; the other feeds tracks through the host callbacks and checks buffered output,
 * grouped per radar and capped per message, over UDP and TCP, then restarts the plugin unbuffered
 * and checks that a track goes out alone. The private helpers bind the UDP receiver, turn its
 * bound port into the plugin's UdpServer setting, parse one datagram, and find a child element by
 * local name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using Witness.Canary.Common.Config;
using Witness.Plugin.ICD100Interface;
using Xunit;
using Icd100Config = Witness.Plugin.ICD100Interface.PluginConfig;

namespace Witness.Tests
{
    /// <summary>
    /// ICD100 (job P4) hosted on the simulator's CanaryPluginServer; its reports are read on
    /// 127.0.0.1 over UDP (one document a datagram) and TCP (one document a line).
    /// </summary>
    [Collection("Plugins")]
    public class Icd100Tests
    {
        [Fact]
        public void ExportedPluginSendsItsStatusToThisMachineOnTheDefaultUdpPort()
        {
            // The receiver is bound before the host starts so the first status datagram has
            // somewhere to land.
            using (var udp = Udp(10000))
            using (var host = new PluginHost(typeof(ICD100Interface).Assembly, "ICD100Interface"))
            {
                host.Start();
                Assert.Equal("DeviceStatusReport", Receive(udp).Name.LocalName);
            }
        }

        [Fact]
        public void TracksAndStatusesGoOutAsDeviceReportsOverUdpAndTcp()
        {
            var port = Wire.FreeTcpPort();
            // Udp() binds to port 0, so the system picks a free port and To(udp) hands that number
            // to the plugin.
            using (var udp = Udp())
            using (var host = new PluginHost(typeof(ICD100Interface).Assembly, "ICD100Interface", new Icd100Config { PumpTimerInterval = 100, TrackTransmitInterval = 200, MaxTracksPerMessage = 2, TcpServer = new TcpServer { Enabled = true, Port = port }, UdpServer = To(udp) }))
            {
                host.Start();
                var radars = host.Configuration.Radars;
                using (var client = Wire.Connect(port))
                {
                    Assert.True(host.WaitForLog(": Connected"));
                    // Three tracks from radars[0] and one from radars[1]; with MaxTracksPerMessage
                    // 2, radars[0] needs at least two reports (2 + 1) and radars[1] one.
                    var tracks = new[] { radars[0], radars[0], radars[0], radars[1] }.Select(r => PluginHost.NewTrack(r.ObjectId)).ToList();
                    tracks.ForEach(host.Callbacks.NewTrack);
                    // Updating radars[0] is what should produce the DeviceStatusReport for that
                    // device that the loop below waits for.
                    host.Configuration.UpdateRadar(radars[0]);

                    // Buffered: each radar's tracks in reports of at most MaxTracksPerMessage.
                    var radarOf = tracks.ToDictionary(t => t.UniqueId.ToString(), t => t.SenderId.ToString());
                    var seen = new HashSet<string>();
                    var status = false;
                    // Ends once all four track ids and the status report are seen, or after 5 s;
                    // Receive itself throws if no datagram comes within its 5 s timeout.
                    for (var until = DateTime.UtcNow.AddSeconds(5); (seen.Count < 4 || !status) && DateTime.UtcNow < until;)
                    {
                        var report = Receive(udp);
                        // Reports without a Device child give a null device here.
                        var device = Child(report, "Device")?.Attribute("DeviceId").Value;
                        status |= report.Name.LocalName == "DeviceStatusReport" && device == radars[0].ObjectId.ToString();
                        var detections = report.Elements().Where(e => e.Name.LocalName == "Detection").Select(d => d.Attribute("UniqueId").Value).ToList();
                        Assert.True(detections.Count <= 2);
                        // Every detection in a report must come from the radar named in that
                        // report's Device element.
                        Assert.All(detections, id => Assert.Equal(radarOf[id], device));
                        seen.UnionWith(detections);
                    }
                    Assert.Equal(4, seen.Count);
                    Assert.True(status);

                    var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                    var expected = new[] { "DeviceDetectionReport", "DeviceStatusReport" };
                    // The TCP reader yields one parsed root per line; both report kinds must
                    // appear on this connection too.
                    Wire.AssertSeen(() => XDocument.Parse(reader.ReadLine()).Root, expected);

                    // A client that connects after one radar changed still gets every radar's status.
                    using (var late = Wire.Connect(port))
                    {
                        var lateReader = new StreamReader(late.GetStream(), Encoding.UTF8);
                        var devices = new HashSet<string>();
                        // No deadline here: ReadLine blocks until the late client has one
                        // DeviceStatusReport per radar, and the set ignores repeats.
                        while (devices.Count < radars.Count)
                        {
                            var report = XDocument.Parse(lateReader.ReadLine()).Root;
                            if (report.Name.LocalName == "DeviceStatusReport")
                                devices.Add(Child(report, "Device").Attribute("DeviceId").Value);
                        }
                    }
                }

                // Live: each track as it comes, in a report of its own.
                host.Plugin.Stop();
                // The plugin is stopped before its config is rewritten and started again
                // afterwards, so it comes back up unbuffered.
                host.WriteConfig(new Icd100Config { BufferTrackOutput = false, UdpServer = To(udp) });
                host.Plugin.Start();
                var live = PluginHost.NewTrack(radars[1].ObjectId);
                host.Callbacks.NewTrack(live);
                XElement liveReport = null;
                // Datagrams without the new track's id, such as status reports, are skipped until
                // one carries it.
                Assert.True(Wire.Until(() => (liveReport = Receive(udp)).ToString().Contains(live.UniqueId.ToString())));
                Assert.Single(liveReport.Elements().Where(e => e.Name.LocalName == "Detection"));
                Assert.Equal(radars[1].ObjectId.ToString(), Child(liveReport, "Device").Attribute("DeviceId").Value);
            }
        }

        /// <summary>
        /// A receiver on 127.0.0.1 whose reads time out after 5 s.
        /// </summary>
        private static UdpClient Udp(int port = 0)
        {
            // Port 0 lets the system choose; the loopback address keeps the receiver local.
            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            // With a 5000 ms ReceiveTimeout, Receive throws a SocketException instead of waiting
            // forever.
            udp.Client.ReceiveTimeout = 5000;
            return udp;
        }

        private static UdpServer To(UdpClient udp)
        {
            // The port comes from the bound endpoint, so it is the real number even when the
            // receiver was bound to 0.
            return new UdpServer { Enabled = true, Port = ((IPEndPoint)udp.Client.LocalEndPoint).Port };
        }

        private static XElement Receive(UdpClient udp)
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            return XDocument.Parse(Encoding.UTF8.GetString(udp.Receive(ref from))).Root;
        }

        private static XElement Child(XElement element, string name)
        {
            // Matches by local name only, ignoring any namespace, and returns null when there is
            // no such child.
            return element.Elements().FirstOrDefault(e => e.Name.LocalName == name);
        }
    }
}
