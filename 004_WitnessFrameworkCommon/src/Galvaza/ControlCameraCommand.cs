/*
 * Camera command that sends a control action and an option index to one camera, tagged as a
 * relative move.
 */
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract()]
    public class ControlCameraCommand : CameraCommandBase
    {
        [DataMember]
        public int CameraId { get; set; }

        [DataMember]
        public ControlCameraCommandType ControlCommand { get; set; }

        [DataMember]
        public int OptionIndex { get; set; }

        public ControlCameraCommand()
        {
            MoveSource = CameraMoveSourceType.Relative;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so MoveSource is Relative before the camera id
        /// and command are assigned.
        /// </summary>
        public ControlCameraCommand(int cameraId, ControlCameraCommandType commandType)
            : this()
        {
            CameraId = cameraId;
            ControlCommand = commandType;
        }
    }
}
