/*
 * Serializable camera control commands numbered from None at 0 to CameraOption at 7; None is also
 * default(ControlCameraCommandType), so an unset field reads as None.
 */
using System.Runtime.Serialization;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public enum ControlCameraCommandType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        MenuStart = 1,
        [EnumMember]
        MenuAccept = 2,
        [EnumMember]
        Thermal = 3,
        [EnumMember]
        Wiper = 4,
        [EnumMember]
        IRLamp = 5,
        [EnumMember]
        WhiteLamp = 6,
        [EnumMember]
        CameraOption = 7
    }
}
