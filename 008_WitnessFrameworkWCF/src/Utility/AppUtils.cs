/*
 * Builds net.tcp endpoint addresses for a fixed set of named services on a single host.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Discovery;

namespace Witness.Framework.WCF.Utility
{
    public sealed class AppUtils
    {
        public class ChannelEndpoints
        {
            public ChannelEndpoints(String piccadillyAddress)
            {
                _address = piccadillyAddress;
            }

            private EndpointAddress SeviceUrl(String name)
            {
                if (_address == null)
                    _address = "localhost";

                return new EndpointAddress(new Uri("net.tcp://" + _address + "/" + name));
            }

            /// <summary>
            /// Each of these properties builds a new EndpointAddress on every read, with the
            /// service name as a fixed path segment.
            /// </summary>
            public EndpointAddress ConfigServiceUrl
            {
                get { return SeviceUrl("ConfigurationService"); }
            }

            public EndpointAddress DiscoveryServiceUrl
            {
                get { return SeviceUrl("DiscoveryService"); }
            }

            public EndpointAddress TrackerServiceUrl
            {
                get { return SeviceUrl("TrackerSessionService"); }
            }

            public EndpointAddress AreaServiceUrl
            {
                get { return SeviceUrl("AreaService"); }
            }

            public EndpointAddress RuleServiceUrl
            {
                get { return SeviceUrl("RuleService"); }
            }

            public EndpointAddress RulePluginConfigServiceUrl
            {
                get { return SeviceUrl("RulePluginConfigService"); }
            }

            public EndpointAddress CameraServiceUrl
            {
                get { return SeviceUrl("CameraService"); }
            }

            public EndpointAddress LogServiceUrl
            {
                get { return SeviceUrl("LogServices"); }
            }

            public EndpointAddress LaneBlockServiceUrl
            {
                get { return SeviceUrl("LaneBlockServices"); }
            }

            /// <summary>
            /// Host part of every URI built here; the constructor sets it, and it changes
            /// afterwards only when it is null and becomes localhost.
            /// </summary>
            private String _address;
        }
    }
}
