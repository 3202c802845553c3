/*
 * Checks two parts of the Canary side against real instances. The first test feeds a TrackHandler
 * tracks before and after Start, waits until its contents settle, and asserts which single track
 * survives. The second drives a PluginBase subclass through the CanaryPluginServer field. Its
 * first load must write defaults to a settings file; the test then edits that file, and a second
 * load must return the edited values. The settings file is named from _name, so each test instance
 * has its own, and Dispose deletes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Witness.Canary.Common.Common;
using Witness.Canary.Common.Interfaces;
using Witness.Canary.Simulator.Canary;
using Witness.Canary.Simulator.Configuration;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Plugin.ICD001Interface;
using Xunit;
using static Witness.Tests.TrackHandlingTests;

namespace Witness.Tests
{
    /// <summary>
    /// Jobs L4 and L1 for 001: the Canary track handler, and PluginBase settings kept through the
    /// simulator's plug-in server in a file beside its executable.
    /// </summary>
    public class CanaryCommonTests : IDisposable
    {
        /// <summary>
        /// Built with empty callbacks, configuration and alarm list; only the PluginBase test uses
        /// it, through BasePlugin.
        /// </summary>
        private readonly CanaryPluginServer _server = new CanaryPluginServer(new CanaryWitnessCallbacks(), new ConfigurationManager(), new List<IAlarmInstance>());
        /// <summary>
        /// The GUID suffix keeps this instance's settings file apart from the files of other runs
        /// and other instances.
        /// </summary>
        private readonly string _name = "CanaryCommonTests-" + Guid.NewGuid().ToString("N");

        /// <summary>
        /// The test reads and rewrites this path directly, relying on the server keeping settings
        /// under this name beside the simulator assembly.
        /// </summary>
        private string ConfigFile => Path.Combine(Path.GetDirectoryName(typeof(CanaryPluginServer).Assembly.Location), _name + ".xml");

        public void Dispose()
        {
            // File.Delete does nothing when the file is absent, so this is harmless after the
            // track test, which writes no file.
            File.Delete(ConfigFile);
        }

        [Fact]
        public void TrackHandlerKeepsConfirmedTracksRemovesDroppedOnesAndSweepsOldOnes()
        {
            var handler = new TrackHandler { SweepTime = 50, ExpireTime = 30000 };
            var beforeStart = Track(0, 0, TrackStatus.Confirmed);
            // Added before Start; the final check requires it to be gone by UniqueId.
            handler.Add(beforeStart);
            handler.Start();
            try
            {
                var kept = Track(1, 0, TrackStatus.Confirmed);
                var dropped = Track(0, 0, TrackStatus.Confirmed);
                var old = Track(0, 0, TrackStatus.Confirmed, ageSeconds: 60);
                var keptAgain = Track(2, 0, TrackStatus.Confirmed, kept);
                // The last two entries take kept and dropped as their fourth argument; the
                // assertions below require that, once all six are handled, keptAgain is the only
                // track left.
                foreach (var track in new[] { kept, dropped, old, keptAgain, Track(3, 0, TrackStatus.Updated, kept), Track(0, 0, TrackStatus.Dropped, dropped) })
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
                // Assert.Single fails unless a fresh snapshot holds exactly one track, and
                // Assert.Same checks that it is the keptAgain object itself, not an equal copy.
                Assert.Same(keptAgain, Assert.Single(handler.Values));
                Assert.False(handler.ContainsKey(beforeStart.UniqueId));
            }
            finally
            {
                // In finally so Stop runs even when the wait or an assertion fails.
                handler.Stop();
            }
        }

        [Fact]
        public void PluginBaseWritesDefaultsWhenTheServerHasNoneAndLoadsWhatIsStored()
        {
            var plugin = new BasePlugin(_server);
            // No settings exist under this fresh name yet, so this must return the defaults 500
            // and 10000 and also create the file that the next step loads.
            var defaults = plugin.Load(_name);
            Assert.Equal(new object[] { 500, 10000 }, new object[] { defaults.PumpTimerInterval, defaults.TcpServer.Port });

            var stored = XDocument.Load(ConfigFile);
            stored.Root.Element("PumpTimerInterval").Value = "750";
            stored.Root.Element("TcpServer").SetAttributeValue("Port", "10100");
            stored.Save(ConfigFile);

            // Reads the edited file back: the two edited values become 750 and 10100, while
            // Enabled and TrackTransmitInterval, left untouched, still come back as true and 1000.
            var loaded = plugin.Load(_name);
            Assert.Equal(new object[] { 750, 10100, true, 1000 },
                new object[] { loaded.PumpTimerInterval, loaded.TcpServer.Port, loaded.TcpServer.Enabled, loaded.TrackTransmitInterval });
        }

        private class BasePlugin : PluginBase<PluginConfig>
        {
            private readonly ICanaryPluginServer _server;

            public BasePlugin(ICanaryPluginServer server)
            {
                _server = server;
            }

            /// <summary>
            /// Exposes the protected GetPluginConfig so the test can call it.
            /// </summary>
            public PluginConfig Load(string name) => GetPluginConfig(name);

            /// <summary>
            /// Both central-config hooks go straight to the server, so reads and writes of settings
            /// use the same store the test inspects on disk.
            /// </summary>
            protected override string GetCentralConfig(string name) => _server.GetPluginConfig(name);

            protected override void UpdateCentralConfig(string name, string config) => _server.UpdatePluginConfig(name, config);
        }
    }
}
