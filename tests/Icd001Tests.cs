using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Config;
using Witness.Canary.Common.Interfaces;
using Witness.Canary.Simulator.Canary;
using Witness.Canary.Simulator.Configuration;
using Witness.Framework.Common.Extensions;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.WCF.Interfaces;
using Witness.Plugin.ICD001Interface;
using Witness.Plugin.ICD001Interface.Commands;
using Xunit;
using YAXLib;
using Icd001Config = Witness.Plugin.ICD001Interface.PluginConfig;

namespace Witness.Tests
{
    /// <summary>
    /// ICD001 (jobs P1 and P2) hosted on the simulator's CanaryPluginServer as FrmMain hosts it,
    /// with plain TCP/UDP clients on 127.0.0.1.
    /// </summary>
    [Collection("Plugins")]
    public class Icd001Tests
    {
        [Fact]
        public void ExportedPluginWritesDefaultConfigOnFirstStartAndReadsItBackOnTheNext()
        {
            using (var host = new PluginHost(typeof(ICD001Interface).Assembly, "ICD001Interface"))
            {
                host.Start();
                var config = XDocument.Load(host.ConfigFile);
                Assert.Equal("10000", config.Root.Element("TcpServer").Attribute("Port").Value);
                using (Wire.Connect(10000))
                {
                    Assert.True(host.WaitForLog(": Connected"));
                }
                host.Stop();
                Wire.WaitUntilClosed(10000);

                var port = Wire.FreeTcpPort();
                config.Root.Element("TcpServer").SetAttributeValue("Port", port);
                config.Save(host.ConfigFile);
                host.Start();
                using (Wire.Connect(port))
                {
                    Assert.True(host.WaitForLog(": Connected", 2));
                }
            }
        }

        [Fact]
        public void ReportsAndHeartbeatsGoFramedToEveryClientAndOverUdp()
        {
            var port = Wire.FreeTcpPort();
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (var host = new PluginHost(typeof(ICD001Interface).Assembly, "ICD001Interface", new Icd001Config
            {
                AutoSendAlarmReport = true, AutoSendCameraReport = true, AutoSendStatusReport = true,
                PumpTimerInterval = 100, HeartbeatInterval = 1, StatusReportInterval = 1,
                TcpServer = new TcpServer { Enabled = true, Port = port },
                UdpServer = new UdpServer { Enabled = true, Port = ((IPEndPoint)udp.Client.LocalEndPoint).Port }
            }))
            {
                udp.Client.ReceiveTimeout = 5000;
                host.Start();
                using (var first = Wire.Connect(port))
                using (var second = Wire.Connect(port))
                {
                    Assert.True(Wire.Until(() => host.LogCount(": Connected") == 2));
                    var radar = host.Configuration.Radars[0];
                    host.Callbacks.NewTrack(PluginHost.NewTrack(radar.ObjectId));
                    host.Callbacks.AlarmUpdated(new AlarmUpdatedEventArgs(PluginHost.NewAlarm(radar)));
                    host.Callbacks.CameraFacingUpdated(new CameraFacingUpdateArgs { CameraId = 7, IsActive = true });
                    host.Configuration.UpdateRadar(radar);

                    var expected = new[] { "TrackReport", "AlarmReport", "CameraReport", "StatusReport", "Heartbeat" };
                    foreach (var client in new[] { first, second })
                    {
                        Wire.AssertSeen(() => Wire.ReadIcd001(client.GetStream()), expected);
                    }
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    Wire.AssertSeen(() => Wire.ReadIcd001(new MemoryStream(udp.Receive(ref from))), expected);
                }
            }
        }

        [Fact]
        public void CommandsReachTheServerAndEachGetsASuccessReport()
        {
            var port = Wire.FreeTcpPort();
            using (var host = new PluginHost(typeof(ICD001Interface).Assembly, "ICD001Interface", new Icd001Config { TcpServer = new TcpServer { Enabled = true, Port = port } }))
            {
                host.Start();
                var tracker = host.Server.Trackers.First();
                using (var client = Wire.Connect(port))
                {
                    var stream = client.GetStream();
                    Assert.Equal("1:Success", Send(stream, new TrackerCommand { MsgId = 1, CommandType = TrackerCommandType.HideTracks, TrackerId = tracker.Id }));
                    Assert.False(tracker.ShowTracks);
                    Assert.Equal("2:Success", Send(stream, new TrackerCommand { MsgId = 2, CommandType = TrackerCommandType.ShowTracks, TrackerId = tracker.Id }));
                    Assert.True(tracker.ShowTracks);
                    var move = new TrackerCommandPayloadMove { Offset = 12.5, Latitude = 57.7, Longitude = 11.9 };
                    Assert.Equal("3:Success", Send(stream, new TrackerCommand { MsgId = 3, CommandType = TrackerCommandType.MoveRadar, TrackerId = tracker.Id, Payload = move }));
                    Assert.Equal(12.5, tracker.RadarOffset);
                    Assert.Equal(3, host.LogCount("A Tracker Command message has been received"));

                    var update = new TrackCommandPayloadUpdate { Tag = "suspect", Severity = 2 };
                    Assert.Equal("4:Success", Send(stream, new TrackCommand { MsgId = 4, UniqueId = Guid.NewGuid(), Payload = update }));
                    Assert.True(host.WaitForLog("Tag: suspect"));
                    Assert.Equal("5:Success", Send(stream, new CameraCommand { MsgId = 5, CommandType = CameraCommandType.ManualOverride, CameraId = 3 }));
                    Assert.True(host.WaitForLog("Camera Id: 3 " + Environment.NewLine + "Camera Mode: ManualOverride"));
                }
            }
        }

        [Fact]
        public void BadCommandsGetFailureAndAClosedClientIsDropped()
        {
            var port = Wire.FreeTcpPort();
            using (var host = new PluginHost(typeof(ICD001Interface).Assembly, "ICD001Interface", new Icd001Config { TcpServer = new TcpServer { Enabled = true, Port = port } }))
            {
                host.Start();
                using (var client = Wire.Connect(port))
                {
                    var stream = client.GetStream();
                    // Well-formed, but no TrackerCommand: the command type is not one of the schema's.
                    Assert.Equal("0:Failure", Send(stream, "<TrackerCommand xmlns=\"ICDNAV001-TrackerCommand\" MsgId=\"6\" CommandType=\"Explode\" TrackerId=\"1\" />"));
                    Assert.True(host.WaitForLog("CommandParser:"));
                    Assert.Equal("7:Failure", Send(stream, new TrackerCommand { MsgId = 7, CommandType = TrackerCommandType.ShowTracks, TrackerId = 999 }));

                    client.Client.Shutdown(SocketShutdown.Both);
                    client.Close();
                    // The read loop sees the close and the server drops the client.
                    Assert.True(host.WaitForLog(": Disconnected"));
                }
            }
        }

        /// <summary>
        /// Sends a command (or XML text) in one frame and returns the "MsgId:Status" of the
        /// CommandReport that answers it.
        /// </summary>
        private static string Send(NetworkStream stream, object command)
        {
            var body = Encoding.UTF8.GetBytes(command as string ?? command.ToXMLDocument().ToStringWithDeclaration());
            var frame = Encoding.ASCII.GetBytes("AA55").Concat(new byte[] { 1, 0 }).Concat(Wire.BigEndian(body.Length)).Concat(body).ToArray();
            stream.Write(frame, 0, frame.Length);
            XElement report;
            while ((report = Wire.ReadIcd001(stream)).Name.LocalName != "CommandReport")
            {
            }
            return report.Attribute("MsgId").Value + ":" + report.Attribute("Status").Value;
        }
    }

    /// <summary>
    /// Hosts a plug-in as FrmMain does: resolved by MEF contract name with a CanaryPluginServer
    /// (over the simulator's callbacks, configuration manager and alarm list) as its parameter, and
    /// started in FrmMain's order. Its settings file, where the server keeps it (beside the
    /// simulator assembly, in the test output), is removed on Dispose.
    /// </summary>
    internal sealed class PluginHost : IDisposable
    {
        private readonly ConcurrentQueue<string> _log = new ConcurrentQueue<string>();
        private bool _started;

        public PluginHost(Assembly pluginAssembly, string contractName, object config = null)
        {
            Server = new CanaryPluginServer(Callbacks, Configuration, Alarms);
            Server.OnReportMessage += (s, e) => _log.Enqueue(e.Message);
            var container = new CompositionContainer(new AssemblyCatalog(pluginAssembly));
            container.ComposeExportedValue<IPluginParameter>(new PluginParameter { PluginServer = Server });
            Plugin = container.GetExportedValue<ICanaryPlugin>(contractName);
            Plugin.OnReportMessage += (s, e) => _log.Enqueue(e.Message);
            ConfigFile = Path.Combine(Path.GetDirectoryName(typeof(CanaryPluginServer).Assembly.Location), Plugin.GetType().Name + ".xml");
            File.Delete(ConfigFile);
            if (config != null)
            {
                WriteConfig(config);
            }
        }

        public CanaryWitnessCallbacks Callbacks { get; } = new CanaryWitnessCallbacks();
        public ConfigurationManager Configuration { get; } = new ConfigurationManager();
        public List<IAlarmInstance> Alarms { get; } = new List<IAlarmInstance>();
        public CanaryPluginServer Server { get; }
        public ICanaryPlugin Plugin { get; }
        public string ConfigFile { get; }

        /// <summary>
        /// Stores the settings the plug-in reads on Start, serialised as the plug-in base does.
        /// </summary>
        public void WriteConfig(object config)
        {
            var serializer = new YAXSerializer(config.GetType(), YAXExceptionHandlingPolicies.DoNotThrow, YAXExceptionTypes.Ignore, YAXSerializationOptions.DontSerializeNullObjects);
            Server.UpdatePluginConfig(Plugin.GetType().Name, serializer.Serialize(config));
        }

        public void Start()
        {
            _started = true;
            Configuration.Load();
            Plugin.Start();
            Server.Start();
        }

        public void Stop()
        {
            _started = false;
            Plugin.Stop();
            Server.Stop();
        }

        public int LogCount(string fragment)
        {
            return _log.Count(m => m.Contains(fragment));
        }

        public bool WaitForLog(string fragment, int count = 1)
        {
            return Wire.Until(() => LogCount(fragment) >= count);
        }

        public void Dispose()
        {
            try
            {
                if (_started)
                {
                    Stop();
                }
            }
            finally
            {
                File.Delete(ConfigFile);
            }
        }

        /// <summary>
        /// A confirmed track of the given radar, as the track dialog builds it.
        /// </summary>
        public static ITrack NewTrack(int radarId)
        {
            return new TrackBase(new Vector3 { X = 10, Y = 20 })
            {
                Threat = new ThreatBase("Simulated Threat", ThreatTypes.None), SenderId = radarId, Status = TrackStatus.Confirmed,
                RecordedTime = DateTime.UtcNow, NtpDateTime = DateTime.Now, TrackId = 1, ExpiryPeriod = 1000,
                GeoCoordinates = new Coordinates(1.0, 0.2)
            };
        }

        /// <summary>
        /// An active fence-rule alarm on the given radar, as the alarm dialog builds it.
        /// </summary>
        public static IAlarmInstance NewAlarm(IRadar radar)
        {
            var source = new AlarmSource { AlarmSourceType = AlarmSourceType.FenceRule, Id = 1, SensorId = radar.ObjectId, AssetCode = radar.AssetCode, TriggerGuid = radar.UniqueId };
            return new AlarmInstance(1, new AlarmConfig { Description = "Fence alarm", Priority = AlarmPriority.High }, source);
        }
    }

    /// <summary>
    /// Loopback client helpers with bounded waits.
    /// </summary>
    internal static class Wire
    {
        public static int FreeTcpPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static bool Until(Func<bool> condition, int milliseconds = 5000)
        {
            for (var deadline = DateTime.UtcNow.AddMilliseconds(milliseconds); !condition(); Thread.Sleep(20))
            {
                if (DateTime.UtcNow > deadline)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Connects once the plug-in's listen thread is up, trying for at most the given time; reads
        /// on the stream time out after that time as well.
        /// </summary>
        public static TcpClient Connect(int port, int milliseconds = 5000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (true)
            {
                var client = new TcpClient();
                try
                {
                    client.Connect(IPAddress.Loopback, port);
                    client.GetStream().ReadTimeout = milliseconds;
                    return client;
                }
                catch (SocketException) when (DateTime.UtcNow < deadline)
                {
                    client.Close();
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Waits until nothing listens on the port any more and the stopped listener's pending
        /// accept has ended, so that a restart does not meet it.
        /// </summary>
        public static void WaitUntilClosed(int port, int milliseconds = 5000)
        {
            Assert.True(Until(() =>
            {
                try
                {
                    new TcpClient(IPAddress.Loopback.ToString(), port).Close();
                    return false;
                }
                catch (SocketException)
                {
                    return true;
                }
            }, milliseconds), "something still listens on " + port);
            Thread.Sleep(200);
        }

        public static byte[] BigEndian(int value)
        {
            return BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value));
        }

        public static byte[] ReadExactly(Stream stream, int count)
        {
            // The reader is left open: disposing it would close the stream.
            var bytes = new BinaryReader(stream).ReadBytes(count);
            Assert.Equal(count, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Reads one ICD001 frame, checking its header ("AA55", version 1, type, big-endian
        /// length), and returns its XML root, or an element named Heartbeat for a heartbeat.
        /// </summary>
        public static XElement ReadIcd001(Stream stream)
        {
            var header = ReadExactly(stream, 10);
            Assert.Equal("AA55", Encoding.ASCII.GetString(header, 0, 4));
            Assert.Equal(1, header[4]);
            var body = ReadExactly(stream, IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 6)));
            Assert.InRange(header[5], 0, 1);
            return header[5] == 1 && body.Length == 0 ? new XElement("Heartbeat") : XDocument.Parse(Encoding.UTF8.GetString(body)).Root;
        }

        /// <summary>
        /// Reads one ICD002 frame: a 4-byte big-endian length, then that many bytes of UTF-8 XML;
        /// a zero length is a heartbeat, returned as an element named Heartbeat.
        /// </summary>
        public static XElement ReadIcd002(Stream stream)
        {
            var length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ReadExactly(stream, 4), 0));
            return length == 0 ? new XElement("Heartbeat") : XDocument.Parse(Encoding.UTF8.GetString(ReadExactly(stream, length))).Root;
        }

        /// <summary>
        /// Writes a report (or XML text) as one ICD002 frame: its length, then the UTF-8 XML.
        /// </summary>
        public static void WriteIcd002(Stream stream, object report)
        {
            var body = Encoding.UTF8.GetBytes(report as string ?? report.ToXMLDocument().ToStringWithDeclaration());
            var frame = BigEndian(body.Length).Concat(body).ToArray();
            stream.Write(frame, 0, frame.Length);
        }

        /// <summary>
        /// Reads messages until every wanted root name has been seen, for at most 10 s.
        /// </summary>
        public static void AssertSeen(Func<XElement> next, params string[] wanted)
        {
            var seen = new HashSet<string>();
            for (var deadline = DateTime.UtcNow.AddSeconds(10); !wanted.All(seen.Contains) && DateTime.UtcNow < deadline;)
            {
                seen.Add(next().Name.LocalName);
            }
            Assert.Superset(new HashSet<string>(wanted), seen);
        }
    }
}
