/*
 * Defines the camera service contract that clients call. Changes to cameras, groups, providers,
 * modes and facing, and camera commands, go up as one-way calls with no reply. Cameras, groups,
 * providers, COM port names and camera models are read back through request-reply calls. Several
 * operations take the same argument types as ICameraCallback messages: UpdateCameraMode matches
 * CameraModeUpdated, and GotoHomePosition appears on both contracts.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.WCF.Interfaces
{
    [ServiceContract(Name = "CyclopsContract", SessionMode = SessionMode.Required, CallbackContract = typeof(ICameraCallback))]
    public interface ICameraChannel : IWcfClient, IReportClientConnection
    {
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateCamera(Witness.Framework.Interfaces.ICamera camera, ServiceUpdateAction action);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateCameraGroup(Witness.Framework.Interfaces.ICameraGroup group, ServiceUpdateAction action);

        /// <summary>
        /// Sends several group updates in one message, each with its own arguments, instead of
        /// making one call per group.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateCameraGroups(List<CameraGroupUpdatedEventArgs> groupsArgs);

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        Witness.Framework.Interfaces.ICamera[] GetCameras();

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        ICameraGroup[] GetCameraGroups();

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        IConnectionProvider[] GetProviders();

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateProvider(ProviderUpdatedEventArgs args);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void UpdateCameraMode(int cameraId, CameraModes mode);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void SendCameraCommand(ICameraCommand command);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void CameraFacingUpdate(CameraFacingUpdateArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void GotoHomePosition(int cameraId);

        /// <summary>
        /// Reports the COM port names found by the named module; because the call is one-way, the
        /// sender gets no confirmation.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void AvailableCyclopsComPorts(string moduleName, List<string> comPorts);

        /// <summary>
        /// Takes no module name, so the caller cannot choose whose ports are returned.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        List<string> GetAvailableCyclopsComPorts();

        [OperationContract(IsOneWay = false)]
        [NetDataContract]
        List<ICameraModel> GetCameraModels();
    }
}
