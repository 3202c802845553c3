/*
 * Serializable point categories; value 1 has no member, so numbers jump from 0 to 2 and casting 1
 * yields an unnamed value.
 */
using System.Runtime.Serialization;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public enum PointTypes
    {
        [EnumMember]
        CarriageWayAreaTopPoint = 0,
        [EnumMember]
        CarriageWayAreaBottomPoint = 2, 
        [EnumMember]
        CarriageWayLaneLine = 3, 
        [EnumMember]
        CarriageWaySection = 4
    }
}
