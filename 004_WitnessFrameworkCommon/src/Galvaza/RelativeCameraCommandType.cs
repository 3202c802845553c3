/*
 * Serializable relative camera motion commands: Stop is 0 and so the default, pan, tilt and zoom
 * directions take 1 to 6, and Compound is 7.
 */
using System.Runtime.Serialization;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public enum RelativeCameraCommandType
    {
        [EnumMember]
        Stop = 0,
        [EnumMember]
        PanLeft = 1,
        [EnumMember]
        PanRight = 2,
        [EnumMember]
        TiltUp = 3,
        [EnumMember]
        TiltDown = 4,
        [EnumMember]
        ZoomTele = 5,
        [EnumMember]
        ZoomWide = 6,
        [EnumMember]
        Compound = 7
    }
}
