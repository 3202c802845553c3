using System.Runtime.Serialization;

namespace Witness.Framework.Interfaces
{
    /// <summary>
    /// Direction of an IO communication channel
    /// </summary>
    [DataContract]
    public enum IOComDirection
    {
        /// <summary>
        /// Channel only receives.
        /// </summary>
        [EnumMember]
        Input = 0,

        /// <summary>
        /// Channel only sends.
        /// </summary>
        [EnumMember]
        Output = 1,

        /// <summary>
        /// Channel both receives and sends.
        /// </summary>
        [EnumMember]
        InputAndOutput = 2,
    }
}
