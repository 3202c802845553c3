using System.Runtime.Serialization;

namespace Witness.Framework.WCF.Enums
{
    /// <summary>
    /// General enum for applications to indicate their status in a simple manner.
    /// </summary>
    [DataContract]
    public enum ApplicationStatus
    {
        /// <summary>
        /// Serialized by member name, so renaming a member breaks peers on the wire.
        /// </summary>
        [EnumMember]
        Unknown,
        [EnumMember]
        Good,
        [EnumMember]
        Bad
    }
}
