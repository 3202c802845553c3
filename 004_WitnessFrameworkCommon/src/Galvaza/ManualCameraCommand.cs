/*
 * Camera command that moves one camera to a 3D position with a message type; the constructor tags
 * it as a manual move.
 */
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract()]
    public class ManualCameraCommand : CameraCommandBase
    {
        [DataMember]
        public Vector3 Position { get; set; }

        [DataMember]
        public CameraMsgType MessageType { get; set; }

        [DataMember]
        public int CameraId { get; set; }

        public ManualCameraCommand()
        {
            MoveSource = CameraMoveSourceType.Manual;
        }
    }
}
