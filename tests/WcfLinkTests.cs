/*
 * Runs one round trip over a real WCF link: a test host is started on a free local TCP port, and a
 * client connection manager connects to its discovery service. The test then checks three things:
 * the client registered under its module name, a direct call returns the host's configuration, and
 * a configuration the host publishes comes back through the duplex callback. Connection-state
 * events and a blocking queue in the callback handler let the test thread wait on these
 * asynchronous steps with a timeout.
 */
using System.Collections.Concurrent;
using System.ServiceModel;
using System.Threading;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.WCF;
using Witness.Framework.WCF.Interfaces;
using WitnessServer;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// Job L9: a ClientConnectionManagerBase whose BaseConnection opens the discovery service of the plain
    /// stand-in server (stubs/WitnessServer) on 127.0.0.1.
    /// </summary>
    public class WcfLinkTests
    {
        /// <summary>
        /// Upper bound in milliseconds for each wait below; a timed-out wait returns false, which
        /// fails the assertion instead of hanging the test.
        /// </summary>
        private const int WaitMs = 10000;

        [Fact]
        public void ManagerConnectsRegistersCallsAndReceivesACallback()
        {
            using (var server = new WitnessServerHost(Wire.FreeTcpPort()))
            {
                server.Discovery.WitnessConfig = "<WitnessConfig />";
                var settings = new Settings { PiccadillyAddress = server.Address, ModuleName = "L9 client" };
                var callback = new Callback();
                using (var manager = new Manager(settings, callback))
                {
                    var connected = new ManualResetEventSlim();
                    // Subscribed before Connect so that a Connected event raised during the
                    // connect attempt is not missed.
                    manager.OnConnectionStateChange += (s, e) =>
                    {
                        if (e.State == WCFConnectionState.Connected)
                        {
                            connected.Set();
                        }
                    };
                    manager.Connect();

                    Assert.True(connected.Wait(WaitMs), "the manager did not connect");
                    // Exactly one registration is expected, carrying the ModuleName set in the
                    // settings above.
                    Assert.Equal(new[] { "L9 client" }, server.Discovery.RegisteredClients);
                    var channel = manager.Discovery.Channel;
                    Assert.Equal("<WitnessConfig />", channel.GetWitnessConfig());

                    // With the one client registered, the host's publish call is expected to
                    // return 1.
                    Assert.Equal(1, server.Discovery.PublishWitnessConfig("<WitnessConfig Name=\"new\" />"));
                    string config;
                    // The callback runs on a WCF thread, so the queue hands the value to the test
                    // thread, blocking up to WaitMs.
                    Assert.True(callback.Configs.TryTake(out config, WaitMs), "no WitnessConfigUpdated callback");
                    Assert.Equal("<WitnessConfig Name=\"new\" />", config);

                    // Aborted, so that disposing the manager does not wait out the 30 s close timeout.
                    ((IClientChannel)channel).Abort();
                }
            }
        }

        private sealed class Settings : BaseSettings
        {
        }

        private sealed class Callback : WitnessCallbackHandler
        {
            public readonly BlockingCollection<string> Configs = new BlockingCollection<string>();

            public override void WitnessConfigUpdated(string witnessConfig)
            {
                Configs.Add(witnessConfig);
            }
        }

        /// <summary>
        /// Opens one channel, to the discovery service at the address the base class builds.
        /// </summary>
        private sealed class Manager : ClientConnectionManagerBase
        {
            public Manager(BaseSettings settings, IWitnessCallbackHandler callback)
                : base(settings, ApplicationTypes.Canary, callback)
            {
            }

            public BaseConnection<IDiscoveryChannel> Discovery { get; private set; }

            protected override bool OpenChannels()
            {
                Discovery = new BaseConnection<IDiscoveryChannel>("DiscoveryService", EndpointUrls.DiscoveryServiceUrl,
                    Context, ModuleType, ModuleSettings.ModuleName);
                // Attached before Connect so that a fault while opening already reaches the base
                // class's handler.
                Discovery.OnChannelFault += ChannelFaultHandler;
                return Discovery.Connect(true);
            }
        }
    }
}
