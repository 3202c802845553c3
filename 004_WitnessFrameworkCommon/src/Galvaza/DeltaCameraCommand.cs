/*
 * Camera command carrying a spherical-coordinate change for one camera and its delta type;
 * MoveSource stays at its default and ZoomFactor at 1.
 */
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract()]
    public class DeltaCameraCommand : CameraCommandBase

    {
        [DataMember]
        public int CameraId { get; set; }

        [DataMember]
        public CameraDeltaCommandType CommandType{ get; set; }

        [DataMember]
        public SphericalCoordinate Delta { get; set; }

    }
}
