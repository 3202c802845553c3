/*
 * Serializable command codes whose numbers are explicit and non-contiguous, with Activity at -1
 * and EditExclusionZone at 20, so code must not assume the values run in sequence.
 */
using System.Runtime.Serialization;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public enum CommandMsgType
    {
        [EnumMember]
        Activity = -1,
        [EnumMember]
        Home = 0,
        [EnumMember]
        GetSystemConfigFile = 1,
        [EnumMember]
        ChangeCameraMode = 2,
        [EnumMember]
        ChangeStatusReporting = 3,
        [EnumMember]
        RequestStatusReport = 4,
        [EnumMember]
        EditExclusionZone = 20
    }
}
