/*
 * Serializable radar kind, with None at 0 as the default value.
 */
using System.Runtime.Serialization;

namespace Witness.Framework.Common.Galvaza
{
    [DataContract]
    public enum RadarTypes
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        RadarBase = 1
    }
}
