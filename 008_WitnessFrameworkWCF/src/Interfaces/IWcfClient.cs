/*
 * Register is initiating and reports success; UnRegister cannot start a session and closes it once
 * it returns, so calls follow that order.
 */
using Witness.Framework.Interfaces.Enums;
using System.ServiceModel;

namespace Witness.Framework.WCF.Interfaces
{
    [ServiceContract]
    public interface IWcfClient
    {
        [NetDataContract]
        [OperationContract(IsOneWay = false)]
        bool Register(ApplicationTypes appType, string appName);

        [OperationContract(IsTerminating = true, IsInitiating = false, IsOneWay = false)]
        [NetDataContract]
        bool UnRegister();
    }
}
