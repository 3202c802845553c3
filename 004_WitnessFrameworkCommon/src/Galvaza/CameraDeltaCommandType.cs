/*
 * Data-contract enum of camera delta commands; EnumMember makes each member serialize by its name.
 */
using System.Runtime.Serialization;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public enum CameraDeltaCommandType
    {
        [EnumMember]
        MoveDelta = 0,
        [EnumMember]
        BiasDelta = 1,
        [EnumMember]
        ResetOffset = 2
    }
}
