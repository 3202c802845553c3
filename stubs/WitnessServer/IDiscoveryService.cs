// Plain stand-in for the Witness communications server, which is not part of this repository.
// The server side of 008's IDiscoveryChannel, written for this repository from the client's contract.
using System.ServiceModel;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.WCF.Interfaces;

namespace WitnessServer
{
    /// <summary>
    /// The server's copy of <see cref="IDiscoveryChannel"/>: same contract name, session mode, callback
    /// contract, and the operations and actions the clients call, so 008's client talks to it unchanged.
    /// GetServerDetails is left out: the client calls it only on addresses found by UDP discovery,
    /// which Mono does not provide.
    /// </summary>
    /// <remarks>
    /// It does not inherit IDiscoveryChannel: Mono's contract builder fails to host any contract that
    /// inherits IReportClientConnection ("collection already contains an item of the same type" when
    /// the ServiceHost is created). Register and UnRegister are declared here with the actions they
    /// have in the client's contract, where they are inherited from <see cref="IWcfClient"/>.
    /// </remarks>
    [ServiceContract(Name = "DiscoveryServicesContract", SessionMode = SessionMode.Required, CallbackContract = typeof(IDiscoveryCallback))]
    public interface IDiscoveryService
    {
        /// <summary>
        /// Registers the calling client and keeps its callback channel.
        /// </summary>
        [OperationContract(IsOneWay = false, Action = "http://tempuri.org/IWcfClient/Register",
            ReplyAction = "http://tempuri.org/IWcfClient/RegisterResponse")]
        [NetDataContract]
        bool Register(ApplicationTypes appType, string appName);

        /// <summary>
        /// Unregisters the calling client; ends the session.
        /// </summary>
        [OperationContract(IsTerminating = true, IsInitiating = false, IsOneWay = false,
            Action = "http://tempuri.org/IWcfClient/UnRegister", ReplyAction = "http://tempuri.org/IWcfClient/UnRegisterResponse")]
        [NetDataContract]
        bool UnRegister();

        /// <summary>
        /// The Witness configuration XML.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        string GetWitnessConfig();
    }
}
