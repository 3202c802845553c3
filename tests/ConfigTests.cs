/*
 * Exercises the configuration model and the module-info plumbing without a running service. The
 * save-and-load test writes a WitnessConfig with one Canary and one Cyclops module to XML in a
 * temporary folder. It checks the file's shape, then loads the file back and compares fields. A
 * second test reads two resource texts through Globals. The third feeds ModuleInfoHelper update,
 * send and remove calls over a RealProxy that records each SendModuleInfo, then inspects what was
 * sent. The constructor creates the folder and Dispose deletes it with everything in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml.Linq;
using Witness.Config;
using Witness.Config.Modules;
using Witness.Framework.Common.Utilities;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.WCF.Interfaces;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// Job L2: the 003 configuration model saves and loads back, its titles come from the embedded
    /// resources, and ModuleInfoHelper raises module info over the config channel.
    /// </summary>
    public class ConfigTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each test instance its own folder under the temp path.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "WitnessConfig-" + Guid.NewGuid().ToString("N"));

        public ConfigTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void WitnessConfigWithTwoModulesSavesAndLoadsBackItsValues()
        {
            var file = Path.Combine(_folder, "Witness.xml");
            // Saves to and loads from the same path, so the assertions below see exactly what Save
            // produced.
            var storage = new XmlFileStorage<WitnessConfig>(file, true);
            var canary = new CanaryModule
            {
                Name = "Canary 1", HostName = "host-a", IPAddresses = new List<string> { "10.0.0.1", "10.0.0.2" },
                SweepTime = 250, TelnetPort = 2323, TraceModuleOutput = true
            };
            var cyclops = new CyclopsModule { Name = "Cyclops 1", PauseTimeout = 7000, OnScreenDisplaySpeedUnit = SpeedUnits.MilesPerHour, EditMode = true };
            storage.Save(new WitnessConfig { LastSaved = "2024-05-01 10:00", Version = 3, Modules = new List<IModuleConfig> { canary, cyclops } });

            // Checks the raw XML first: a root named Witness, Version stored as an attribute, and
            // one Module element per module under Modules.
            var root = XDocument.Load(file).Root;
            Assert.Equal("Witness", root.Name.LocalName);
            Assert.Equal("3", (string)root.Attribute("Version"));
            Assert.Equal(2, root.Element("Modules").Elements("Module").Count());

            var loaded = storage.Load();
            // List order survives the round trip: the Canary module comes back first and the
            // Cyclops module second.
            Assert.Equal(new object[] { "2024-05-01 10:00", 3, 2 }, new object[] { loaded.LastSaved, loaded.Version, loaded.Modules.Count });
            var c = Assert.IsType<CanaryModule>(loaded.Modules[0]);
            // UniqueId matches the saved object's, App follows the module type, and ExpireTime,
            // never set, comes back as 2000.
            Assert.Equal(new object[] { canary.UniqueId, "Canary 1", ApplicationTypes.Canary, "host-a", 250, 2000, 2323, true },
                new object[] { c.UniqueId, c.Name, c.App, c.HostName, c.SweepTime, c.ExpireTime, c.TelnetPort, c.TraceModuleOutput });
            Assert.Equal(canary.IPAddresses, c.IPAddresses);
            var y = Assert.IsType<CyclopsModule>(loaded.Modules[1]);
            // OverrideTimeout, never set, loads as 10000; EditMode was saved as true, yet the test
            // expects false after the round trip.
            Assert.Equal(new object[] { "Cyclops 1", ApplicationTypes.Cyclops, 7000, 10000, SpeedUnits.MilesPerHour, false },
                new object[] { y.Name, y.App, y.PauseTimeout, y.OverrideTimeout, y.OnScreenDisplaySpeedUnit, y.EditMode });
        }

        [Fact]
        public void GlobalsReadTheirTextsFromTheEmbeddedResources()
        {
            Assert.Equal("WITNESS Integrated Traffic-Monitoring Suite", Globals.WitnessTitle);
            Assert.Equal("HYDRA river level sensor", Globals.HydraDescription);
        }

        [Fact]
        public void ModuleInfoHelperSendsFirstTimeOnceAndDropsRemovedChildrenAfterReportingThem()
        {
            var channel = new RecordingChannel();
            var moduleId = Guid.NewGuid();
            var radarId = Guid.NewGuid();
            // The transparent proxy implements IConfigChannel and routes every call made on it to
            // RecordingChannel.Invoke.
            var helper = new ModuleInfoHelper((IConfigChannel)channel.GetTransparentProxy(), moduleId, 1, "Canary", ModuleInfoType.Module);

            // Adds a radar child, sends, removes the child, then sends twice; each send leaves one
            // entry in channel.Sent.
            helper.UpdateInfo(radarId, 2, "Radar 2", ModuleInfoType.Radar, null);
            helper.SendModuleInfo();
            helper.RemoveInfo(radarId);
            helper.SendModuleInfo();
            helper.SendModuleInfo();

            // Only the first send is marked FirstTime; the two later sends are not.
            Assert.Equal(new[] { true, false, false }, channel.Sent.Select(i => i.FirstTime));
            Assert.Equal(moduleId, channel.Sent[0].UniqueId);
            var radar = channel.Sent[0].Children.Single();
            Assert.Equal(new object[] { radarId, "Radar 2", ModuleInfoType.Radar, true }, new object[] { radar.UniqueId, radar.Name, radar.Type, radar.FirstTime });
            // The send after RemoveInfo still carries the radar, flagged Remove, and the send
            // after that has no children, so the helper forgets a removed child only once it has
            // reported it.
            Assert.True(channel.Sent[1].Children.Single().Remove);
            Assert.Empty(channel.Sent[2].Children);
            Assert.False(helper.ModuleExists(radarId));
        }

        /// <summary>
        /// Stands in for the WCF config channel: records each SendModuleInfo call.
        /// </summary>
        private class RecordingChannel : RealProxy
        {
            public readonly List<IModuleInfo> Sent = new List<IModuleInfo>();

            public RecordingChannel() : base(typeof(IConfigChannel))
            {
            }

            /// <summary>
            /// Calls other than SendModuleInfo are accepted and ignored; every call gets a
            /// ReturnMessage with a null return value and no out arguments.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName == "SendModuleInfo")
                {
                    // The first argument is the IModuleInfo being sent.
                    Sent.Add((IModuleInfo)call.Args[0]);
                }
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
