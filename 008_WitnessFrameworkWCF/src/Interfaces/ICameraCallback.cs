/*
 * Declares the one-way messages a camera service pushes to session clients. They cover changes to
 * cameras, groups and providers, mode and facing updates, commands to carry out and a request to
 * return to the home position. The server gets no reply or confirmation for any of them.
 */
using Witness.Framework.Interfaces;
using System.ServiceModel;

namespace Witness.Framework.WCF.Interfaces
{
    public interface ICameraCallback
    {
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void CameraUpdated(CameraUpdatedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void CameraGroupUpdated(CameraGroupUpdatedEventArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void ProviderUpdated(ProviderUpdatedEventArgs e);

        /// <summary>
        /// Only the camera id and the new mode are sent, so the client must already hold that
        /// camera to apply the change.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void CameraModeUpdated(int cameraId, CameraModes mode);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void NewCameraCommand(ICameraCommand command);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void CameraFacingUpdated(CameraFacingUpdateArgs e);

        [OperationContract(IsOneWay = true)]
        [NetDataContract]
        void GotoHomePosition(int cameraId);
    }
}
