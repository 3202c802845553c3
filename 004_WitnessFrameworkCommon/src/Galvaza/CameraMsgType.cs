/*
 * Serializable message-type enum whose values start at 2, so default(CameraMsgType), which is 0,
 * names no member.
 */
using System.Runtime.Serialization;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public enum CameraMsgType
    {
        [EnumMember]
        MoveToTarget = 2,
        [EnumMember]
        MoveClosestToTarget = 3,
        [EnumMember]
        MoveAllToTarget = 4
    }
}
