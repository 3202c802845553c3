/*
 * Camera command for a relative move of one camera, carrying a control type, a value, and pan,
 * tilt and zoom amounts.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract()]
    public class RelativeCameraCommand : CameraCommandBase
    {
        [DataMember]
        public int CameraId { get; set; }

        [DataMember]
        public double Value { get; set; }

        [DataMember]
        public double Pan { get; set; }

        [DataMember]
        public double Tilt { get; set; }

        [DataMember]
        public double Zoom { get; set; }

        [DataMember]
        public RelativeCameraCommandType ControlCommand { get; set; }

        public RelativeCameraCommand()
        {
            // Only MoveSource is set here; Value, Pan, Tilt and Zoom start at 0, while the base
            // ZoomFactor starts at 1.
            MoveSource = CameraMoveSourceType.Relative;
        }
    }
}
