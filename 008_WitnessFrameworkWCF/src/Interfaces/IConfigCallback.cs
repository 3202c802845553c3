/*
 * Declares the one-way messages a config service pushes to session clients. They cover module and
 * global config changes, a new system origin, edit mode changes, restart and refresh requests for
 * an application type, module status lists and a system profile to apply.
 */
using Witness.Framework.Interfaces;
using System.Collections.Generic;
using System.ServiceModel;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.WCF.Interfaces
{
    public interface IConfigCallback
    {
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void ModuleUpdated(ModuleUpdatedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void GlobalConfigUpdated(GlobalConfigUpdatedEventArgs e);

        /// <summary>
        /// Here the attributes appear in a different order from the other operations; attribute
        /// order has no effect.
        /// </summary>
        [NetDataContract]
        [OperationContract(IsOneWay = true)]
        void SystemOriginUpdated(ICoordinates newOrigin);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void SentinelEditModeChanged(EditModeChangedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void SystemRestartRequested(ApplicationTypes appType);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void SendModuleInfoStatusList(List<IModuleInfoStatus> statuses);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void RefreshConfig(ApplicationTypes appType);

        /// <summary>
        /// Has the same signature as IConfigChannel.ApplySystemProfile, so a profile received by
        /// the server can be sent back to clients in the same form.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void ApplySystemProfile(IMenuOption systemProfile);
    }
}
