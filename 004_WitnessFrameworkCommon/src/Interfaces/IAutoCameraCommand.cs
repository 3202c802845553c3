/*
 * Extends a camera command with a target object and a follow flag, both marked as serializable
 * data members.
 */
using System.Runtime.Serialization;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Common.Interfaces
{
    public interface IAutoCameraCommand : ICameraCommand
    {
        [DataMember]
        IFollowObject FollowObject { get; set; }

        [DataMember]
        bool Follow { get; set; }
    }
}
