/*
 * Carries one camera command as raw bytes with a zoom factor, a move source and a Convert flag,
 * each marked as a data contract member.
 */
using System.Runtime.Serialization;

namespace Witness.Framework.Interfaces
{
    public interface ICameraCommand
    {
        [DataMember]
        double ZoomFactor { get; set; }

        [DataMember]
        CameraMoveSourceType MoveSource { get; set; }

        [DataMember]
        byte[] Data { get; set; }

        [DataMember]
        bool Convert { get; set; }
    }
}
