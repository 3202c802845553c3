using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Config;
using Witness.Canary.Common.Enums;
using Witness.Canary.Common.Interfaces;
using Witness.Canary.Simulator.Canary;
using Witness.Canary.Simulator.Configuration;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Plugin.ICD001Interface;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// Jobs L1 and L4 for 001: the Canary track handler, and plug-in settings kept through the
    /// simulator's plug-in server in a file beside its executable.
    /// </summary>
    public class CanaryCommonTests : IDisposable
    {
        private readonly CanaryPluginServer _server = new CanaryPluginServer(new CanaryWitnessCallbacks(), new ConfigurationManager(), new List<IAlarmInstance>());
        private readonly string _name = "CanaryCommonTests-" + Guid.NewGuid().ToString("N");

        private string ConfigFile => Path.Combine(Path.GetDirectoryName(typeof(CanaryPluginServer).Assembly.Location), _name + ".xml");

        public void Dispose()
        {
            File.Delete(ConfigFile);
        }

        private static TrackBase Track(TrackStatus status, Guid? uniqueId = null, double x = 0)
        {
            var track = new TrackBase(new Vector3 { X = x }) { Status = status };
            track.UniqueId = uniqueId ?? track.UniqueId;
            return track;
        }

        [Fact]
        public void TrackHandlerKeepsConfirmedTracksRemovesDroppedOnesAndSweepsOldOnes()
        {
            var handler = new TrackHandler { SweepTime = 50, ExpireTime = 30000 };
            var beforeStart = Track(TrackStatus.Confirmed);
            handler.Add(beforeStart);
            handler.Start();
            try
            {
                var kept = Track(TrackStatus.Confirmed, x: 1);
                var dropped = Track(TrackStatus.Confirmed);
                var old = Track(TrackStatus.Confirmed);
                old.RecordedTime = DateTime.UtcNow.AddMinutes(-1);
                var keptAgain = Track(TrackStatus.Confirmed, kept.UniqueId, 2);
                foreach (var track in new[] { kept, dropped, old, keptAgain, Track(TrackStatus.Updated, kept.UniqueId, 3), Track(TrackStatus.Dropped, dropped.UniqueId) })
                {
                    handler.Add(track);
                }

                // One track left, and no longer the first one sent: the Dropped track, sent last,
                // has been handled.
                SpinWait.SpinUntil(() =>
                {
                    // One snapshot, so count and contents are read at the same moment.
                    var all = handler.Values;
                    return all.Count == 1 && !all.Any(t => ReferenceEquals(t, kept));
                }, 20000);
                Assert.Same(keptAgain, Assert.Single(handler.Values));
                Assert.False(handler.ContainsKey(beforeStart.UniqueId));
            }
            finally
            {
                handler.Stop();
            }
        }

        [Fact]
        public void CanaryPluginSavesItsConfigThroughTheServerAndLoadsItBack()
        {
            var first = new ConfigPlugin(_server, _name);
            first.Load();
            // No file yet: nothing is loaded, and the plug-in falls back on its own defaults.
            Assert.Null(first.Config);

            first.Save(new PluginConfig
            {
                PumpTimerInterval = 250,
                TrackOutputMode = CanaryTrackOutputMode.AlarmOnly,
                TcpServer = new TcpServer { Enabled = false, Port = 10500 },
                UdpServer = new UdpServer { Enabled = true, RemoteIPAddress = "127.0.0.2" }
            });
            Assert.True(File.Exists(ConfigFile));

            var second = new ConfigPlugin(_server, _name);
            second.Load();
            var loaded = Assert.IsType<PluginConfig>(second.Config);
            Assert.Equal(new object[] { 250, CanaryTrackOutputMode.AlarmOnly, false, 10500, true, "127.0.0.2", 10 },
                new object[] { loaded.PumpTimerInterval, loaded.TrackOutputMode, loaded.TcpServer.Enabled, loaded.TcpServer.Port,
                    loaded.UdpServer.Enabled, loaded.UdpServer.RemoteIPAddress, loaded.HeartbeatInterval });
        }

        [Fact]
        public void PluginBaseWritesDefaultsWhenTheServerHasNoneAndLoadsWhatIsStored()
        {
            var plugin = new BasePlugin(_server);
            var defaults = plugin.Load(_name);
            Assert.Equal(new object[] { 500, 10000 }, new object[] { defaults.PumpTimerInterval, defaults.TcpServer.Port });

            var stored = XDocument.Load(ConfigFile);
            stored.Root.Element("PumpTimerInterval").Value = "750";
            stored.Root.Element("TcpServer").SetAttributeValue("Port", "10100");
            stored.Save(ConfigFile);

            var loaded = plugin.Load(_name);
            Assert.Equal(new object[] { 750, 10100, true, 1000 },
                new object[] { loaded.PumpTimerInterval, loaded.TcpServer.Port, loaded.TcpServer.Enabled, loaded.TrackTransmitInterval });
        }

        private class ConfigPlugin : CanaryPlugin
        {
            private readonly string _configName;

            public ConfigPlugin(ICanaryPluginServer server, string configName) : base(new PluginParameter { PluginServer = server })
            {
                _configName = configName;
                TypeOfConfig = typeof(PluginConfig);
            }

            protected override string ConfigName => _configName;

            public object Config => PluginConfig;

            public void Load() => GetPluginConfig();

            public void Save(IPluginConfig config) => UpdatePluginConfig(config);
        }

        private class BasePlugin : PluginBase<PluginConfig>
        {
            private readonly ICanaryPluginServer _server;

            public BasePlugin(ICanaryPluginServer server)
            {
                _server = server;
            }

            public PluginConfig Load(string name) => GetPluginConfig(name);

            protected override string GetCentralConfig(string name) => _server.GetPluginConfig(name);

            protected override void UpdateCentralConfig(string name, string config) => _server.UpdatePluginConfig(name, config);
        }
    }
}
