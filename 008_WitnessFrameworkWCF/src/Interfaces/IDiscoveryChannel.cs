/*
 * Defines the discovery contract, through which a client reads the server details and the core
 * config as a string; later changes arrive through IDiscoveryCallback.
 */
using System.ServiceModel;

namespace Witness.Framework.WCF.Interfaces
{
    [ServiceContract(Name = "DiscoveryServicesContract", SessionMode = SessionMode.Required, CallbackContract = typeof(IDiscoveryCallback))]
    public interface IDiscoveryChannel : IWcfClient, IReportClientConnection
    {
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        new IServerDetails GetServerDetails();

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        string GetWitnessConfig();
    }
}
