/*
 * Server-to-client callbacks for the rule plugin channel, carrying rule configuration changes,
 * alarm updates and playback requests. Each is one-way, so the service does not wait for the
 * client to handle it.
 */
using Witness.Framework.Interfaces.EventArgs;
using System.ServiceModel;
using Witness.Framework.Common.Events;

namespace Witness.Framework.WCF.Interfaces
{
    public interface IRulePluginConfigCallback
    {
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void RulePluginConfigUpdated(RulePluginConfigUpdatedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void AlarmUpdated(AlarmUpdatedEventArgs e);

        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void VMSPlaybackRequest(OnVMSPlaybackRequestEventArgs e);
    }
}
