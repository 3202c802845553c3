/*
 * Data contract pairing discovered radar entries with tracker module configurations, so both lists
 * serialize together as one IAutoDiscovery result.
 */
using System.Collections.Generic;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.UdpNetworkData;

namespace Witness.Framework.WCF
{
    using System.Runtime.Serialization;

    [DataContract]
    public class AutoDiscovery : IAutoDiscovery
    {
        [DataMember]
        public IEnumerable<IDiscoveryData> Radars { get; set; }

        [DataMember]
        public IEnumerable<IModuleConfig> Trackers { get; set; }
    }
}
