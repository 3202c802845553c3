/*
 * Declares the one-way pushes from the discovery service: updated core config and plugin config as
 * strings, and a heartbeat with no payload.
 */
using System.ServiceModel;

namespace Witness.Framework.WCF.Interfaces
{
    public interface IDiscoveryCallback
    {
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void WitnessConfigUpdated(string witnessConfig);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void PluginConfigUpdated(string pluginConfig);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void HeartbeatToSlave();
    }
}
